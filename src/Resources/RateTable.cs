// The rate tables' units of measure, by rate element.
using System;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Resources.RateTable
{
    public interface IRateTableDetailCollection : IComponentCollection { Result LoadUOMList(string elementName, ref DataTable uomList); }

    public class RateTableDetail : Component
    {
        public int RateTableDetailKey { get; set; }
        public string ElementName { get; set; }
        public string UOM { get; set; }
    }

    public class RateTableDetailCollection : ComponentCollection<RateTableDetail>, IRateTableDetailCollection
    {
        /// <summary>The units of measure of the element, one row each in the column gcUOMID.</summary>
        public Result LoadUOMList(string elementName, ref DataTable uomList)
        {
            Result result = LoadWhere(d => string.Equals(d.ElementName, elementName, StringComparison.OrdinalIgnoreCase));
            uomList = new DataTable();
            uomList.Columns.Add("gcUOMID");
            foreach (string uom in Items.Select(d => d.UOM).Distinct()) uomList.Rows.Add(uom);
            return result;
        }
    }
}

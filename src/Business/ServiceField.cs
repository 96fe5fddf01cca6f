// Service fields 1-3 of a service option.
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
    public class ServiceField : Component, IServiceField
    {
        public int ServiceFieldKey { get; set; }

        public Result ModifyServiceField(DataSet serviceFieldTables, int serviceOptionsKey, int titleOrder)
        {
            throw new NotImplementedException();
        }

        /// <summary>Deletes the field with its values, options and help links.</summary>
        internal Result DeleteCascade() { return ServiceFieldKey > 1 ? Delete() : Result.Success; }
    }
}

/*
 * Code-behind for a user control that holds a trade waste type grid in a group area, declaring the
 * grid and its six columns; it runs no logic of its own.
 */
using Welririx.UI.Web.Controls;
using System;

namespace Welririx.Billing
{
    public class ServiceDefinitionTradeWasteTypeGrid : System.Web.UI.UserControl
    {
        protected GroupArea gaTradeWasteType;
        protected Grid gdTradeWasteType;
        protected GridColumn gcTradeWasteFieldKey;
        protected GridColumn gcTradeWasteParentKey;
        protected GridColumn gcServiceOption;
        protected GridColumn gcTradeWasteType;
        protected GridColumn gcTitle;
        protected GridColumn gcDescription;

        protected void Page_Load(object sender, System.EventArgs e)
        {

        }
    }
}

/*
 * Declares a page class with the same edit-box fields as the sub-category page under shorter
 * names, plus a grid and its column fields, a navigation bar and three buttons. The class holds no
 * logic: the load handler is empty and no control has a handler attached here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Welririx.Billing
{
    public class ServiceDefinitionTradeWasteField : Welririx.UI.Web.Controls.Page
    {
        /// <summary>
        /// ASP.NET assigns each field from the server control with the matching ID; a field with no
        /// such control stays null.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Welririx.UI.Web.Controls.GroupArea gaTradeWasteType;
        protected Welririx.UI.Web.Controls.EditBox ebTradeWasteType;
        protected Welririx.UI.Web.Controls.EditBox ebTitle;
        protected Welririx.UI.Web.Controls.EditBox ebEffective;
        protected Welririx.UI.Web.Controls.EditBox ebExpire;
        protected Welririx.UI.Web.Controls.EditBox ebMinReading;
        protected Welririx.UI.Web.Controls.EditBox ebEPACategory;
        protected Welririx.UI.Web.Controls.EditBox ebDisposalArea;
        protected Welririx.UI.Web.Controls.EditBox ebDescription;
        protected Welririx.UI.Web.Controls.EditBox ebFixedRate;
        protected Welririx.UI.Web.Controls.Label lblOr;
        protected Welririx.UI.Web.Controls.EditBox ebFlatCharge;
        /// <summary>
        /// The grid and each of its columns are held as separate fields, so code can reach a column
        /// directly rather than by index into the grid.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid gdTradeWasteType;
        protected Welririx.UI.Web.Controls.GridColumn gcTradeWasteFieldID;
        protected Welririx.UI.Web.Controls.GridColumn gcChildTradeWasteFieldKey;
        protected Welririx.UI.Web.Controls.GridColumn gcTradeWasteParentKey;
        protected Welririx.UI.Web.Controls.GridColumn gcTradeWasteTypeCode;
        protected Welririx.UI.Web.Controls.GridColumn gcTradeWasteTypeTitle;
        protected Welririx.UI.Web.Controls.GridColumn gcTradeWasteEffective;
        protected Welririx.UI.Web.Controls.GridColumn gcTradeWasteExpire;
        protected Welririx.UI.Web.Controls.GridColumn gcTradeWasteRateToShow;
        protected Welririx.UI.Web.Controls.GridColumn gcTradeWasteDescription;
        protected Welririx.UI.Web.Controls.GridColumn gcStatus;
        protected Welririx.UI.Web.Controls.NavigationBar navBar;
        protected Welririx.UI.Web.Controls.Button Button1;
        protected Welririx.UI.Web.Controls.Button Button2;
        protected Welririx.UI.Web.Controls.Button Button3;


        /// <summary>
        /// As on the sub-category page, this method runs only if handlers are wired by name, since
        /// the class never subscribes it to Load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

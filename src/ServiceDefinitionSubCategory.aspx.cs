/*
 * Declares a page class holding fields for its form, edit boxes, label, navigation bar and three
 * buttons, with a load handler that does nothing; no event handlers are attached to the buttons
 * here.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Welririx.Billing
{
    public class ServiceDefinitionSubCategory : Welririx.UI.Web.Controls.Page
    {
        /// <summary>
        /// ASP.NET assigns these fields from server controls whose IDs match the field names, so
        /// renaming a field without its control leaves the field null.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Welririx.UI.Web.Controls.GroupArea gaTradeWasteType;
        protected Welririx.UI.Web.Controls.EditBox ebSubCatTradeWasteType;
        protected Welririx.UI.Web.Controls.EditBox ebSubCatTitle;
        protected Welririx.UI.Web.Controls.EditBox ebSubCatEffective;
        protected Welririx.UI.Web.Controls.EditBox ebSubCatExpire;
        protected Welririx.UI.Web.Controls.EditBox ebSubCatMinReading;
        protected Welririx.UI.Web.Controls.EditBox ebSubCatFixedRate;
        protected Welririx.UI.Web.Controls.EditBox ebSubCatDescription;
        protected Welririx.UI.Web.Controls.EditBox ebSubCatEPACategory;
        protected Welririx.UI.Web.Controls.EditBox ebSubCatDisposalArea;
        protected Welririx.UI.Web.Controls.Label lblSubCatOr;
        protected Welririx.UI.Web.Controls.EditBox ebSubCatFlatCharge;
        protected Welririx.UI.Web.Controls.NavigationBar navBar;
        protected Welririx.UI.Web.Controls.Button Button1;
        protected Welririx.UI.Web.Controls.Button Button2;
        protected Welririx.UI.Web.Controls.Button Button3;


        /// <summary>
        /// Nothing in this class subscribes this method to Load; it is called only when the page
        /// wires handlers by name.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

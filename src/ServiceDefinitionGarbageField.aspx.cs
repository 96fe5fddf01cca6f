/*
 * Code-behind for the garbage field definition page. It declares a protected field for each
 * control the page uses, including group areas, edit boxes, grids, grid columns, a drop down and a
 * user control container, and wires one event. OnInit calls InitializeComponent, which attaches
 * Page_Load to Load, before calling base.OnInit. Page_Load and ebContents_TextChanged have empty
 * bodies, so the page adds no behavior of its own beyond its base class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web;

namespace Welririx.Billing
{
    /// <summary> 
    /// Form for garbage Field definition. 
    /// </summary> 
    public class ServiceDefinitionGarbageField : Welririx.UI.Web.Controls.Page
    {

        #region Headers.
        #endregion

        #region Declarations
        /// <summary>
        /// ASP.NET assigns these fields by matching their names to control IDs in the page markup,
        /// so renaming a field without renaming its control leaves the field null at run time.
        /// </summary>
        protected Welririx.UI.Web.Controls.NavigationBar nbGargabeField;
        protected Welririx.UI.Web.Controls.GroupArea gaGarbageField;
        protected Welririx.UI.Web.Controls.GridColumn gcLinkText;
        protected Welririx.UI.Web.Controls.GridColumn gcKnowledgeBase;
        protected Welririx.UI.Web.Controls.GroupArea gaPromptQuestion;
        protected Welririx.UI.Web.Controls.GroupArea gaGarbageItems;
        protected Welririx.UI.Web.Controls.GroupArea gaLink;
        protected Welririx.UI.Web.Controls.GroupArea gaMoveOutSetup;
        protected Welririx.UI.Web.Controls.GroupArea gaGFMoveOutHelp;
        protected Welririx.UI.Web.Controls.EditBox ebPickupText;
        protected Welririx.UI.Web.Controls.EditBox ebTitle;
        protected Welririx.UI.Web.Controls.EditBox ebDescription;
        protected Welririx.UI.Web.Controls.EditBox ebContents;
        protected Welririx.UI.Web.Controls.EditBox ebDefaultQuantity;
        protected Welririx.UI.Web.Controls.EditBox ebMinimumQuantity;
        protected Welririx.UI.Web.Controls.EditBox ebMaximumQuantity;
        protected Welririx.UI.Web.Controls.EditBox ebIncrementService;
        protected Welririx.UI.Web.Controls.EditBox ebSwapService;
        protected Welririx.UI.Web.Controls.EditBox ebDecrementService;
        protected Welririx.UI.Web.Controls.EditBox ebPromptQuestion;
        protected Welririx.UI.Web.Controls.EditBox ebMoveOutNotes;
        protected Welririx.UI.Web.Controls.Grid gdGarbageItems;
        protected Welririx.UI.Web.Controls.Grid gdHelpLink;
        protected Welririx.UI.Web.Controls.Grid gdMoveOutHelpLink;
        protected Welririx.UI.Web.Controls.DropDownBox drpPromptType;
        protected Welririx.UI.Web.Controls.UserControlContainer uccText;
        protected Welririx.UI.Web.Controls.GridColumn gcGarbageItemKey;
        protected Welririx.UI.Web.Controls.Label lblPickupDayText;
        protected Welririx.UI.Web.Controls.GridColumn gcDescriptionCode;
        protected Welririx.UI.Web.Controls.GroupArea gaPickupDay;
        protected Welririx.UI.Web.Controls.GridColumn gcDisplayOrder;
        protected Welririx.UI.Web.Controls.GridColumn gcGarbageFieldKey;
        protected Welririx.UI.Web.Controls.GridColumn gcGarbageKey;
        protected Welririx.UI.Web.Controls.GridColumn gcItemDisplayOrder;
        protected Welririx.UI.Web.Controls.GridColumn gcGarbageFieldHelpKey;
        protected Welririx.UI.Web.Controls.GroupArea gaHelpLink;
        protected Welririx.UI.Web.Controls.EditBox ebNumberOfPickups;
        #endregion

        #region Page Events
        /// <summary>
        /// Empty, so loading the page does nothing beyond what the base page does.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load handler is attached during
        /// initialization, ahead of the Load event.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
        #endregion

        #region Routine Events
        /// <summary>
        /// Empty handler; text changes in ebContents take no action here.
        /// </summary>
        private void ebContents_TextChanged(object sender, System.EventArgs e)
        {

        }
        #endregion Events

        #region Helpers
        #endregion Helpers
    }
}

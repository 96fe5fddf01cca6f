/*
 * Code-behind for a web page in the billing area: it declares the page's edit boxes, grids, grid
 * columns, check boxes, labels, group areas and navigation bar as fields. During initialization it
 * subscribes an empty Page_Load handler to the Load event, so the page adds no loading logic of
 * its own.
 */
using System;

namespace Welririx.Billing
{
	public class ServiceDefinitionServiceField : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// In an ASP.NET code-behind, the page framework fills a protected control field only when
		/// its name matches a control ID in the markup, so renaming one breaks that link.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebFieldTitle;
		protected Welririx.UI.Web.Controls.EditBox ebDescription;
		protected Welririx.UI.Web.Controls.EditBox ebDefaultvalue;
		protected Welririx.UI.Web.Controls.EditBox ebMoveOutNotes;
		protected Welririx.UI.Web.Controls.GridColumn gcValue;
		protected Welririx.UI.Web.Controls.GridColumn gcDescription;
		protected Welririx.UI.Web.Controls.GridColumn gcBlank;
		protected Welririx.UI.Web.Controls.EditBox ebPromptQuestion;
		protected Welririx.UI.Web.Controls.Grid gdPromptQuestionOption;
		protected Welririx.UI.Web.Controls.CheckBox cbValueOnService;
		protected Welririx.UI.Web.Controls.Label Label1;
		protected Welririx.UI.Web.Controls.Label lblPromptQuestionOption;
		protected Welririx.UI.Web.Controls.GroupArea gaServiceFieldValue;
		protected Welririx.UI.Web.Controls.GroupArea gaValidateValue;
		protected Welririx.UI.Web.Controls.GroupArea gaPromptQuestion;
		protected Welririx.UI.Web.Controls.GroupArea gaPromptQuestionOption1;
		protected Welririx.UI.Web.Controls.GroupArea gaValueOnService;
		protected Welririx.UI.Web.Controls.GroupArea gaHelpLinks;
		protected Welririx.UI.Web.Controls.GroupArea gaHelpLinks1;
		protected Welririx.UI.Web.Controls.GroupArea gaPromptQuestionOption;
		protected Welririx.UI.Web.Controls.GroupArea gaMoveOutOptions;
		protected Welririx.UI.Web.Controls.GroupArea ga11;
		protected Welririx.UI.Web.Controls.GroupArea gaMoveOutHelp;
		protected Welririx.UI.Web.Controls.GridColumn gcPromptQuestionOrder;
		protected Welririx.UI.Web.Controls.Grid gdHelpLinks;
		protected Welririx.UI.Web.Controls.GridColumn gcHelpLinksId;
		protected Welririx.UI.Web.Controls.GridColumn gcServiceFieldsId;
		protected Welririx.UI.Web.Controls.CheckBox cbValidateValue;
		protected Welririx.UI.Web.Controls.GridColumn gridColumn1;
		protected Welririx.UI.Web.Controls.Grid gdServiceFieldValue;
		protected Welririx.UI.Web.Controls.Grid gdMoveOutHelp;
		protected Welririx.UI.Web.Controls.GridColumn gcPromptQuestionRBOptionKey;
		protected Welririx.UI.Web.Controls.GridColumn gcKnowledgeBaseKey;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

		/// <summary>
		/// Runs on each Load event once OnInit has subscribed it; its empty body leaves loading to
		/// the base page.
		/// </summary>
		private void Page_Load(object sender, EventArgs e)
		{
		}

		protected override void OnInit(EventArgs e)
		{
			// Subscribing here, in the Init phase, ensures Page_Load is attached before Load is
			// raised.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Each call adds one more Load subscription, so it should run once per page instance.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
	}
}

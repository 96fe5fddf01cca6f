namespace Welririx.Billing
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.UI.Web.Controls;

	/// <summary>
	/// Code-behind for the item type page; field names must match the control IDs in the markup for
	/// the controls to be assigned.
	/// </summary>
	public class ServiceDefinitionItemType : Page
	{
	    protected EditBox ebTitle;
	    protected EditBox ebFieldDescription;
	    protected EditBox ebDefaultQuantity;
	    protected EditBox ebMinimumQuantity;
	    protected GroupArea gaItemType;
	    protected GroupArea gaMoveInSetup;
	    protected UserControlContainer uccMoveInSetup;
	    protected GroupArea gaHelpLinks;
	    protected NavigationBar navBar;
	    protected GridColumn gcQuantityItemHelpKey;
	    protected GridColumn gcQuantityItemKey;
	    protected GridColumn gcKnowledgeBaseKey;
	    protected GridColumn gcDisplayOrder;
	    protected Grid grdItemHelpLinks;
        protected EditBox ebMaximumQuantity;


		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Handlers are wired here, ahead of base.OnInit, so Page_Load is already attached when the
		/// page raises Load.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.Load += new System.EventHandler(Page_Load);
        }

	}
}

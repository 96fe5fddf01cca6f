/*
 * Code-behind for a page whose controls edit a quantity field: a title, descriptions, default,
 * minimum and maximum quantities, a prompt question and prompt type, move-out notes, and grids of
 * item types, help links and a move-out help link. No control is read or written here. OnInit only
 * attaches the empty Page_Load to the Load event, so the page shows whatever its markup sets.
 */
namespace Welririx.Billing
{
	using System;
	using System.Web;
	using System.Web.UI.HtmlControls;
	using Welririx.UI.Web.Controls;

	public class ServiceDefinitionQuantityField : Page
	{
	    protected EditBox ebFieldTitle;
	    protected EditBox ebQuantityFieldDescriptions;
	    protected EditBox ebQuantityFieldDefaultQuantity;
	    protected EditBox ebQuantityFieldMinimumQuantity;
	    protected EditBox ebQuantityFieldMaximumQuantity;
	    protected EditBox ebMoveOutNotes;
	    protected GridColumn gcMin;
	    protected GridColumn gcMax;
	    protected UserControlContainer uccPromptType;
	    /// <summary>
	    /// Nothing in this class reads its selection or links it to the three DropDownItem fields
	    /// below.
	    /// </summary>
	    protected DropDownBox ddPromptType;
	    protected Button button1;
	    protected DropDownItem ddiTextLink;
	    protected DropDownItem ddiRadioButton;
	    protected DropDownItem ddiShowAll;
	    protected NavigationBar navBar;
	    protected Grid grdItemTypes;
	    protected Grid grdHelpLinks;
	    protected Grid grdMoveOutHelpLink;
	    protected EditBox ebPromptQuestion;
	    protected GroupArea gaHelpLinks;
	    protected GroupArea gaMoveOutSetup;
	    protected GroupArea gaQFMoveOutHelp;
	    protected GridColumn gcQuantityFieldKey;
	    protected GridColumn gcQuantityFieldHelpKey;
	    protected GridColumn gcDisplayOrder;
	    protected GridColumn gcQuantityItemKey;
	    protected GridColumn gcQuantityItemQuantityFieldKey;
	    protected GridColumn gcKnowledgeBaseKey;
	    protected GridColumn gcMode;
	    protected GridColumn gcQIDisplayOrder;
        protected GroupArea gaQuantityField;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so Page_Load is attached before the Init
		/// stage completes.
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

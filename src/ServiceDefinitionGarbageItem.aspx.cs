/*
 * Code-behind for a page whose controls edit a capacity with a measurement choice, a description,
 * quantity limits, increment and decrement texts and a help link grid. It has no logic of its own:
 * OnInit calls InitializeComponent, which attaches empty handlers to Load and to the TextChanged
 * event of ebDecrementText.
 */
namespace Welririx.Billing
{
	using System;
	using System.Web;
	using System.Web.UI.HtmlControls;
	using Welririx.UI.Web.Controls;

	public class ServiceDefinitionGarbageItem : Page
	{
	    protected NavigationBar NavigationBar1;
	    protected Button btnSave;
	    protected Button btnSpacer;
	    protected Button btnClose;
	    protected GroupArea gaGarbageItem;
	    protected EditBox ebCapacity;
	    protected DropDownBox ddbMeasurement;
	    protected EditBox ebDesc;
	    protected EditBox ebDefaultQty;
	    protected EditBox ebMinQty;
	    protected EditBox ebMaxQty;
	    protected GroupArea gaServiceReqInstructs;
	    protected EditBox ebIncrementText;
	    protected Label lblIncrementText;
	    protected GroupArea gaHelpLinkGarbageItem;
	    protected Label lblDecrementText;
	    protected Grid gdHelpLinkGarbageItem;
	    protected UserControlContainer uccMoveInSetup;
	    /// <summary>
	    /// Must already be set when OnInit runs, since InitializeComponent subscribes to its
	    /// TextChanged event and would throw a NullReferenceException on null.
	    /// </summary>
	    protected EditBox ebDecrementText;
	    protected GridColumn gcGarbageItemHelpKey;
	    protected GridColumn gcDisplayOrder;
	    protected GridColumn gcKnowledgeBaseKey;
	    protected GridColumn gcGarbageItemKey;
        protected Button btnHelp;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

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
		    ebDecrementText.TextChanged += new System.EventHandler(EditBox1_TextChanged);
            this.Load += new System.EventHandler(Page_Load);
        }

        /// <summary>
        /// Empty, so a change to ebDecrementText on postback raises this handler but changes
        /// nothing on the server.
        /// </summary>
        private void EditBox1_TextChanged(object sender, System.EventArgs e)
        {

        }
    }
}

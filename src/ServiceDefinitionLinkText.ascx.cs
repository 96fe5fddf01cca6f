namespace Welririx.Billing
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using Welririx.UI.Web.Controls;

	/// <summary>
	/// User control holding the increment, decrement and post-increment link text boxes; each field
	/// must match a control ID in the markup.
	/// </summary>
	public class ServiceDefinitionLinkText : System.Web.UI.UserControl
	{
	    protected GroupArea gaLinkText;
	    protected EditBox ebDecrementLink;
	    protected EditBox ebPostIncrement;
	    protected EditBox ebIncrementLink;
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
		    ebIncrementLink.TextChanged += new System.EventHandler(ebIncrementLink_TextChanged);
            this.Load += new System.EventHandler(Page_Load);
        }

        /// <summary>
        /// Raised on postback only when the increment link text changed; currently empty.
        /// </summary>
        private void ebIncrementLink_TextChanged(object sender, System.EventArgs e)
        {

        }
	}
}

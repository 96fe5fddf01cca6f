/*
 * Code-behind for a service option editing control. It declares the controls for the service
 * definition, the option settings, the start and stop service (move-in and move-out) settings,
 * three custom service fields and a garbage fields group. Its only logic is event wiring: OnInit
 * calls InitializeComponent, which hooks an empty TextChanged handler to ebMoveInRequest and the
 * empty Page_Load to Load. No control values are read or written here.
 */
using System;

namespace Welririx.Billing
{
	public class ServiceOptionPage : System.Web.UI.UserControl
	{
        /// <summary>
        /// ASP.NET fills these protected fields from the controls in the markup that have the same
        /// IDs.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebService;
        protected Welririx.UI.Web.Controls.EditBox ebDistrict;
        protected Welririx.UI.Web.Controls.EditBox ebAccountClass;
        protected Welririx.UI.Web.Controls.EditBox ebEffectiveDate;
        protected Welririx.UI.Web.Controls.EditBox ebExpireDate;
        protected Welririx.UI.Web.Controls.GroupArea gaOptions;
        protected Welririx.UI.Web.Controls.DropDownBox ddAvailiability;
        protected Welririx.UI.Web.Controls.DropDownBox ddAsset;
        protected Welririx.UI.Web.Controls.CheckBox chkForTenant;
        protected Welririx.UI.Web.Controls.CheckBox chkConsumptionGraph;
        protected Welririx.UI.Web.Controls.CheckBox chkOutputHistoricalUsage;
        protected Welririx.UI.Web.Controls.EditBox ebMoveInRequest;
        protected Welririx.UI.Web.Controls.EditBox ebMoveOutRequest;
        protected Welririx.UI.Web.Controls.EditBox ebMoveOutNotes;
        protected Welririx.UI.Web.Controls.EditBox ebMoveInNotes;
        protected Welririx.UI.Web.Controls.EditBox ebLearnMoreLink;
        protected Welririx.UI.Web.Controls.EditBox ebMoveOutLearnMoreLink;
        protected Welririx.UI.Web.Controls.GroupArea gaServiceFields;
        protected Welririx.UI.Web.Controls.EditBox ebFieldTitle1;
        protected Welririx.UI.Web.Controls.EditBox ebFieldTitle2;
        protected Welririx.UI.Web.Controls.EditBox ebFieldTitle3;
        /// <summary>
        /// Fields 1 and 2 each have a text template with modify and remove labels, but field 3 has
        /// only a template here.
        /// </summary>
        protected Welririx.UI.Web.Controls.TextTemplate ttField1;
        protected Welririx.UI.Web.Controls.Label lblModifyField1;
        protected Welririx.UI.Web.Controls.Label lblRemoveField1;
        protected Welririx.UI.Web.Controls.Label lblMoveOutLearnMore;
        protected Welririx.UI.Web.Controls.Label lblLearnMore;
        protected Welririx.UI.Web.Controls.TextTemplate ttField3;
        protected Welririx.UI.Web.Controls.UserControlContainer uccGarbageFields;
        protected Welririx.UI.Web.Controls.GroupArea gaGarbageFields;
        protected Welririx.UI.Web.Controls.GroupArea gaStopServices;
        protected Welririx.UI.Web.Controls.GroupArea gaStartServices;
        protected Welririx.UI.Web.Controls.TextTemplate ttField2;
        protected Welririx.UI.Web.Controls.Label lblModifyField2;
        protected Welririx.UI.Web.Controls.Label lblRemoveField2;
        protected Welririx.UI.Web.Controls.Label Label2;
        protected Welririx.UI.Web.Controls.DropDownBox ddMoveInColor;
        protected Welririx.UI.Web.Controls.GroupArea gaServiceDefinition;
        protected Welririx.UI.Web.Controls.DropDownBox ddServiceType;
        protected Welririx.UI.Web.Controls.EditBox ebClass1;
        protected Welririx.UI.Web.Controls.EditBox ebClass2;
        protected Welririx.UI.Web.Controls.EditBox ebConsumptionBillable;
        protected Welririx.UI.Web.Controls.CheckBox chkBillImpAreaOnly;
        protected Welririx.UI.Web.Controls.CheckBox chkDoNotProrateMoveIn;
        protected Welririx.UI.Web.Controls.CheckBox chkWinterAveraging;
        protected Welririx.UI.Web.Controls.EditBox ebWinterAvgSetup;

		/// <summary>
		/// Runs on every Load, postbacks included, through the explicit subscription in
		/// InitializeComponent; with an empty body, the controls keep only what the markup and view
		/// state give them.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

		}
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent dereferences ebMoveInRequest, so that field must already be assigned
		/// when Init runs, or a NullReferenceException is thrown.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The handlers are attached before base.OnInit raises Init, so both subscriptions are
			// in place before Load and any later events.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
		this.ebMoveInRequest.TextChanged += new System.EventHandler(this.ebMoveInRequest_TextChanged);
		this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        /// <summary>
        /// Attached to ebMoveInRequest.TextChanged in InitializeComponent; its body is empty, so
        /// raising the event has no effect here.
        /// </summary>
        private void ebMoveInRequest_TextChanged(object sender, System.EventArgs e)
        {

        }
    }
}

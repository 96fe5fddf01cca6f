/*
 * Declares a page class whose only runtime behavior is attaching an empty handler to its Load
 * event during initialization. The protected control fields are never read or written in this
 * code.
 */
namespace Welririx.Billing {
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Welririx.UI.Web.Controls;

    public class ManageServiceDefinition : Welririx.UI.Web.Controls.Page {

        #region page controls declarations

        protected Welririx.UI.Web.Controls.Tree trServiceDefinitionSetup;
        protected Welririx.UI.Web.Controls.GroupBox gbServiceDefinitionSetupTree;
        protected Welririx.UI.Web.Controls.GroupBox GroupArea1;
        protected Welririx.UI.Web.Controls.Splitter Splitter1;
        protected Welririx.UI.Web.Controls.Button button1;
        protected Welririx.UI.Web.Controls.Button button2;
        protected Welririx.UI.Web.Controls.Button button3;
        protected Welririx.UI.Web.Controls.UserControlContainer uccServiceDefinition;
        protected Welririx.UI.Web.Controls.NavigationBar nbServiceDefinition;

        #endregion

        #region code from the form

        /// <summary>
        /// Has an empty body, so the Load event currently has no effect on the page.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {

        }

        #endregion

        #region initialization code

        /// <summary>
        /// Calls InitializeComponent before base.OnInit, so the Load handler is attached before the
        /// base initialization runs.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {    
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

    }
}

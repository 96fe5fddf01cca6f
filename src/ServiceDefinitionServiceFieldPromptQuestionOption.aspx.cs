/*
 * Declares a page class whose protected fields receive its server controls and whose
 * initialization attaches an empty load handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.Billing
{
    public class ServiceDefinitionServiceFieldPromptQuestionOption : Welririx.UI.Web.Controls.Page
    {
        /// <summary>
        /// ASP.NET fills each protected field from the server control whose ID matches the field
        /// name.
        /// </summary>
        protected Welririx.UI.Web.Controls.GroupArea gaPromptQuestionOption;
        protected Welririx.UI.Web.Controls.EditBox ebOptionValue;
        protected Welririx.UI.Web.Controls.CheckBox cbDefaultToThisOption;
        protected Welririx.UI.Web.Controls.Label lblHelpLinksForOption;
        protected Welririx.UI.Web.Controls.Grid gdPromptQuestionOptionHelpLinks;
        protected Welririx.UI.Web.Controls.EditBox ebOptionText;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

        override protected void OnInit(EventArgs e)
        {
            // Attaching the Load handler during Init puts it in place before the Load phase raises
            // the event; attached any later, it would never be called.
            InitializeComponent();

            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

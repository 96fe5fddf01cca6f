using System.Linq;
using System.Reflection;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Xunit;

namespace Welririx.Billing.Tests
{
    public class ViewTests
    {
        [Theory]
        [InlineData("ManageServiceDefinition.aspx")]
        [InlineData("ServiceOptionPage.ascx")]
        [InlineData("ServiceDefinitionLinkText.ascx")]
        [InlineData("ServiceDefinitionTradeWasteTypeGrid.ascx")]
        [InlineData("ServiceDefinitionGarbageField.aspx")]
        [InlineData("ServiceDefinitionGarbageItem.aspx")]
        [InlineData("ServiceDefinitionQuantityField.aspx")]
        [InlineData("ServiceDefinitionItemType.aspx")]
        [InlineData("ServiceDefinitionServiceField.aspx")]
        [InlineData("ServiceDefinitionServiceFieldPromptQuestionOption.aspx")]
        [InlineData("ServiceDefinitionSubCategory.aspx")]
        [InlineData("ServiceDefinitionTradeWasteField.aspx")]
        public void EveryDeclaredControlIsBoundAndTheViewIsWired(string view)
        {
            Control loaded = ViewLoader.Load("~/Billing/" + view);

            var fields = loaded.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .Where(f => typeof(Control).IsAssignableFrom(f.FieldType)).ToList();
            Assert.NotEmpty(fields);
            foreach (FieldInfo field in fields)
            {
                object control = field.GetValue(loaded);
                Assert.True(control != null, view + ": " + field.Name + " is not bound");
                Assert.IsAssignableFrom(field.FieldType, control);
            }
            // InitializeComponent ran: the TextChanged handlers it attaches are there.
            foreach (string id in new[] { "ebMoveInRequest", "ebIncrementLink", "ebDecrementText" })
            {
                EditBox box = loaded.FindControl(id) as EditBox;
                if (box != null)
                    Assert.NotNull(typeof(EditBox).GetField("TextChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
            }
        }
    }
}

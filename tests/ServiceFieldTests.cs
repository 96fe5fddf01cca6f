/*
 * Drives the service-option page's field editor through the harness. Each test seeds XML rows,
 * opens option 4 at node 2@ACCOUNTCLASS@4, and raises the click for one field slot. It then types
 * values, raises grid and save events, and reads the stored rows back through Saved. Data is
 * shared by all tests. Field is appended only where a test needs an existing field with key 7, one
 * value and one default option. OpenField, AddValue and AddOption bundle the event sequences a
 * user triggers, so each test reads as a list of user steps.
 */
using System.Linq;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Xunit;
using static Welririx.Billing.Tests.Harness;

namespace Welririx.Billing.Tests
{
    public class ServiceFieldTests
    {
        /// <summary>
        /// Seeds definition 2 and option 4 under it. The Replace adds IsForOwners after each
        /// closing Class tag in the option rows, and later tests splice a ServiceField1 or
        /// ServiceField2 reference into Data the same way.
        /// </summary>
        private static readonly string Data = Definition(2, "Water", "Address") + Shipped
            + Option(4, 2, "", "RES").Replace("</Class>", "</Class><IsForOwners>True</IsForOwners>");

        /// <summary>
        /// Existing field 7, titled Meter size, with one value of 20 and one radio-button option
        /// that is the default. Both child rows point back through ServiceField 7. The option's key
        /// 3 is what the help-link test's rows refer to.
        /// </summary>
        private const string Field = "<Welririx.Billing.ServiceField><ServiceFieldKey>7</ServiceFieldKey><Title>Meter size</Title></Welririx.Billing.ServiceField>"
            + "<Welririx.Billing.ServiceFieldValue><ServiceFieldValueKey>2</ServiceFieldValueKey><ServiceField>7</ServiceField><Value>20</Value><Description>20 mm</Description></Welririx.Billing.ServiceFieldValue>"
            + "<Welririx.Billing.ServiceFieldRBOption><ServiceFieldRBOptionKey>3</ServiceFieldRBOptionKey><ServiceField>7</ServiceField><OptionText>Small</OptionText><Value>20</Value><IsDefault>True</IsDefault><DisplayOrder>1</DisplayOrder></Welririx.Billing.ServiceFieldRBOption>";

        /// <summary>
        /// The slot number is appended to the event name, so slot 2 raises OnClickServiceField2 and
        /// edits that position of the option.
        /// </summary>
        private static AppletRuntime OpenField(string rows, int slot = 1)
        {
            var runtime = OpenOption(rows, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Raise("OnClickServiceField" + slot));
            return runtime;
        }

        /// <summary>
        /// Puts the value and description into a new value-grid row, passed under key 0, before
        /// raising the row-add event for it.
        /// </summary>
        private static void AddValue(AppletRuntime runtime, string value, string description)
        {
            Ok(EditGrid(runtime, "gdServiceFieldValue", "add", "0", "gcValue=" + value, "gcDescription=" + description));
            Ok(runtime.Raise("OnRowAddServiceFieldValue"));
        }

        /// <summary>
        /// Opens the option sub-form, types each name=value pair, then saves it. Tests use this
        /// both for valid options and for ones the save must refuse, and check the messages
        /// afterwards.
        /// </summary>
        private static void AddOption(AppletRuntime runtime, params string[] values)
        {
            Ok(runtime.Raise("OnRowAddPromptQuestionOption"));
            Type(runtime, values);
            Ok(runtime.Raise("OnSaveServiceFieldPromptQuestionOption"));
        }

        [Fact]
        public void ServiceFieldOneIsCreatedWithTwoValuesAndAnOption()
        {
            var runtime = OpenField(Data);
            // The remove link is hidden before anything is saved, and the group title names the
            // slot being edited.
            Assert.False(Find<Label>(runtime, "lblRemoveField1").Visible);
            Assert.Equal("ServiceField1", Find<GroupArea>(runtime, "gaServiceField").Title);
            Type(runtime, "ebFieldTitle=Bin size");
            AddValue(runtime, "120", "Small bin");
            AddValue(runtime, "240", "Large bin");
            AddOption(runtime, "ebOptionText=Small", "ebOptionValue=120", "cbDefaultToThisOption=true");
            // The help link's article is picked by clicking the knowledge-base cell and selecting
            // row 4 in the search, before the row is added. The saved help row then carries
            // KnowledgeBase 4.
            Ok(EditGrid(runtime, "gdHelpLinks", "add", "0", "gcLinkText=Sizes"));
            Ok(runtime.Raise("OnClickKnowledgeBase@gdHelpLinks!gcKnowledgeBaseDescription"));
            Ok(runtime.Raise("OnSelectRow", "4"));
            Ok(runtime.Raise("OnRowAddHelpLinks"));
            Ok(runtime.Raise("OnSaveServiceField"));

            // Saving returns to the definition page, where slot 1's title box and remove link now
            // reflect the saved field.
            Assert.Equal("ManageServiceDefinition", runtime.OpenView.Root.ID);
            Assert.Equal("Bin size", Find<EditBox>(runtime, "ebFieldTitle1").Text);
            Assert.True(Find<Label>(runtime, "lblRemoveField1").Visible);
            var field = Saved("ServiceField").Single();
            Assert.Equal("Bin size", field["Title"]);
            Assert.Equal(new[] { "Small bin", "Large bin" }, Saved("ServiceFieldValue").Select(r => r["Description"].ToString()));
            Assert.Equal("True", Saved("ServiceFieldRBOption").Single()["IsDefault"]);
            Assert.Equal("4", Saved("ServiceFieldHelp").Single()["KnowledgeBase"]);
            // The option row refers to the new field by its generated key, which links the two
            // saved rows.
            Assert.Equal(field["ServiceFieldKey"], Saved("ServiceOptions").Single()["ServiceField1"]);
        }

        [Fact]
        public void AFieldIsReopenedChangedAndRemoved()
        {
            // Splicing ServiceField2 = 7 into the option and opening slot 2 makes the editor load
            // the existing field with its single value row.
            var runtime = OpenField(Data.Replace("</Class>", "</Class><ServiceField2>7</ServiceField2>") + Field, 2);
            Assert.Equal("Meter size", Find<EditBox>(runtime, "ebFieldTitle").Text);
            Assert.Single(Rows(runtime, "gdServiceFieldValue"));
            Type(runtime, "ebFieldTitle=Meter diameter");
            Ok(runtime.Raise("OnSaveServiceField"));
            Assert.Equal("Meter diameter", Saved("ServiceField").Single()["Title"]);
            // Once an existing field is saved, the slot's link reads Modify Field.
            Assert.Equal("Modify Field", Find<Label>(runtime, "lblModifyField2").Text);

            // Removal first shows a confirmation box. After Yes, the field, its value and its
            // option rows are all gone, and the option's ServiceField2 holds 1.
            Ok(runtime.Raise("OnRemoveServiceField2"));
            Assert.Equal("DeleteServiceFieldConfirmation", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("Yes"));
            Assert.Empty(Saved("ServiceField"));
            Assert.Empty(Saved("ServiceFieldValue"));
            Assert.Empty(Saved("ServiceFieldRBOption"));
            Assert.Equal("1", Saved("ServiceOptions").Single()["ServiceField2"]);
        }

        [Fact]
        public void AnOptionsHelpLinkKeepsItsArticleWhenChanged()
        {
            var help = "<Welririx.Billing.ServiceFieldRBOptionHelp><ServiceFieldRBOptionHelpKey>5</ServiceFieldRBOptionHelpKey><ServiceFieldRBOption>3</ServiceFieldRBOption><HelpLinkText>Sizes</HelpLinkText><KnowledgeBase>3</KnowledgeBase><DisplayOrder>1</DisplayOrder></Welririx.Billing.ServiceFieldRBOptionHelp>";
            // Help row 5 belongs to option 3 and points at article 3. Only its link text is
            // changed. The change is committed by the option sub-form save and then the field
            // save, and the article must survive both.
            var runtime = OpenField(Data.Replace("</Class>", "</Class><ServiceField1>7</ServiceField1>") + Field + help);
            Ok(runtime.Raise("OnRowChangePromptQuestionOption", 3));
            Ok(EditGrid(runtime, "gdPromptQuestionOptionHelpLinks", "change", "5", "gcRBHelpLinkText=Bin sizes"));
            Ok(runtime.Raise("OnRowChangeRBOptionHelp"));
            Ok(runtime.Raise("OnSaveServiceFieldPromptQuestionOption"));
            Ok(runtime.Raise("OnSaveServiceField"));
            var saved = Saved("ServiceFieldRBOptionHelp").Single();
            Assert.Equal("Bin sizes", saved["HelpLinkText"]);
            Assert.Equal("3", saved["KnowledgeBase"]);
        }

        /// <summary>
        /// In each row the value grid holds 120 and the option's value is 240. An empty title fails
        /// first. With validation on, 999 and large match no value. In the third row the default
        /// 120 matches, so the refusal comes from the option's 240.
        /// </summary>
        [Theory]
        [InlineData("", false, "120", "RequiredFieldTitle")]
        [InlineData("Bin size", true, "999", "InvalidDefaultValue")]
        [InlineData("Bin size", true, "120", "InvalidGridOptionValue")]
        [InlineData("Bin size", true, "large", "InvalidDefaultValue")]
        public void SavingAFieldRefusesInvalidInputAndSavesNothing(string title, bool validate, string defaultValue, string message)
        {
            var runtime = OpenField(Data);
            Type(runtime, "ebFieldTitle=" + title, "cbValidateValue=" + validate, "ebDefaultvalue=" + defaultValue);
            AddValue(runtime, "120", "Small bin");
            AddOption(runtime, "ebOptionText=Large", "ebOptionValue=240", "cbDefaultToThisOption=true");
            Ok(runtime.Raise("OnSaveServiceField"));
            // The error may appear in either list, so both are searched, and only the end of each
            // message is compared.
            Assert.Contains(runtime.Messages.Concat(runtime.ValidationMessages), m => m.EndsWith(message));
            // A refused save leaves no field row in the store.
            Assert.Empty(Saved("ServiceField"));
        }

        [Fact]
        public void ASaveTheStoreRefusedSavesWhenTriedAgain()
        {
            var runtime = OpenField(Data);
            Type(runtime, "ebFieldTitle=Bin size");
            // Changing the stored option row's key to 40 makes the first save fail. Restoring 4
            // lets a second save from the same page state succeed and link exactly one field.
            var option = Welririx.Core.Data.DataStore.Table("Welririx.Billing.ServiceOptions", false).Rows[0];
            option["ServiceOptionsKey"] = "40";
            Assert.False(runtime.Raise("OnSaveServiceField").IsSuccess);
            option["ServiceOptionsKey"] = "4";
            Ok(runtime.Raise("OnSaveServiceField"));
            Assert.Equal(Saved("ServiceField").Single()["ServiceFieldKey"], Saved("ServiceOptions").Single()["ServiceField1"]);
        }

        [Fact]
        public void OptionsNeedATextOneDefaultAndConfirmationToBeDeleted()
        {
            var runtime = OpenField(Data);
            Type(runtime, "ebFieldTitle=Bin size");
            // An option with a value but no text is refused at the sub-form save.
            AddOption(runtime, "ebOptionValue=120");
            Assert.Contains(runtime.ValidationMessages, m => m.EndsWith("RequiredServiceOptionText"));
            Type(runtime, "ebOptionText=Small");
            Ok(runtime.Raise("OnSaveServiceFieldPromptQuestionOption"));
            // A field whose only option is not a default is refused with RequiredDefault.
            Ok(runtime.Raise("OnSaveServiceField"));
            Assert.Contains(runtime.Messages.Concat(runtime.ValidationMessages), m => m.EndsWith("RequiredDefault"));

            AddOption(runtime, "ebOptionText=Large", "ebOptionValue=240", "cbDefaultToThisOption=true");
            // A second option marked as default is refused with RepeatedDefaultOption. Closing the
            // sub-form and answering Yes leaves Huge out of the saved options.
            AddOption(runtime, "ebOptionText=Huge", "ebOptionValue=360", "cbDefaultToThisOption=true");
            Assert.Contains(runtime.Messages.Concat(runtime.ValidationMessages), m => m.EndsWith("RepeatedDefaultOption"));
            Ok(runtime.Raise("OnCloseServiceFieldPromptQuestionOption"));
            Ok(runtime.Answer("Yes"));

            // Deleting the first option row, Small, shows a confirmation box. After Yes, Large is
            // the one option saved.
            object key = Rows(runtime, "gdPromptQuestionOption").First()["gcPromptQuestionRBOptionKey"];
            Ok(EditGrid(runtime, "gdPromptQuestionOption", "delete", key.ToString()));
            Ok(runtime.Raise("OnRowDeletePromptQuestionOption"));
            Assert.Equal("DeletePromptQuestionOptionConfirmation", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("Yes"));
            Ok(runtime.Raise("OnSaveServiceField"));
            Assert.Equal(new[] { "Large" }, Saved("ServiceFieldRBOption").Select(r => r["OptionText"].ToString()));
        }
    }
}

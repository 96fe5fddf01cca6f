/*
 * Exercises the option editor's lookup popups. Each test opens option 4 under definition 2 and
 * raises a popup handler named as handler@box. It then picks a search-grid row by raising
 * OnSelectRow with the row's key or code, and checks the option component, the box text and, after
 * OnSaveServiceOption, the saved column. The shipped data file supplies the rows the popups list.
 * Options reads the ServiceOptions component of the first view, so it sees values not yet saved,
 * while Saved reads option 4's row from the file.
 */
using System.Linq;
using Welririx.UI.Web.Controls;
using Xunit;
using static Welririx.Billing.Tests.Harness;

namespace Welririx.Billing.Tests
{
    public class LookupTests
    {
        /// <summary>
        /// IsForOwners is set because, as OptionTests shows, a save with the owner box clear is
        /// refused with ServiceOwnerRequired.
        /// </summary>
        private static readonly string Data = Definition(2, "Water", "Address") + Option(4, 2, "", "RES").Replace("</Class>", "</Class><IsForOwners>True</IsForOwners>")
            + Shipped;

        private static IServiceOptions Options(Welririx.UI.Web.AppletRuntime runtime) { return (IServiceOptions)runtime.Views[0].Applet.CompList.GetByID("ServiceOptions"); }

        private static string Saved(string column) { return Harness.Saved("ServiceOptions").Single(r => r["ServiceOptionsKey"].ToString() == "4")[column].ToString(); }

        private static Grid SearchGrid(Welririx.UI.Web.AppletRuntime runtime) { return Find<Grid>(runtime, "grdSearch"); }

        [Fact]
        public void ARequestTypeIsPickedFromTheRowsThatHoldTheTextAndSaved()
        {
            var runtime = OpenOption(Data, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            // Typing "ST" before the popup makes it list only rows whose code holds that text,
            // here START and STOP in that order.
            Ok(runtime.Set("ebMoveOutRequest", "ST"));
            Ok(runtime.Raise("OnRequestTypePopup@ebMoveOutRequest"));
            Assert.Equal(new[] { "START", "STOP" }, SearchGrid(runtime).Data.Rows.Cast<System.Data.DataRow>().Select(r => r["Code"].ToString()));
            Ok(runtime.Raise("OnSelectRow", "STOP"));
            Assert.Equal("STOP", Options(runtime).MoveOutRequestType.RequestType);
            Assert.Equal("STOP", Find<EditBox>(runtime, "ebMoveOutRequest").Text);
            Ok(runtime.Raise("OnSaveServiceOption"));
            // The file stores the request type's key, 3, not its code.
            Assert.Equal("3", Saved("MoveOutRequestType"));
        }

        [Fact]
        public void AKnowledgeBaseArticleBecomesTheLearnMoreLinkAndIsCleared()
        {
            var runtime = OpenOption(Data, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            // The Learn more label stays hidden until an article is chosen.
            Assert.False(Find<Label>(runtime, "lblLearnMore").Visible);
            Ok(runtime.Raise("OnClickKnowledgeBase@ebLearnMoreLink"));
            Ok(runtime.Raise("OnSelectRow", "3"));
            Assert.Equal("Stopping a service", Find<EditBox>(runtime, "ebLearnMoreLink").Text);
            Assert.True(Find<Label>(runtime, "lblLearnMore").Visible);
            // The move-out popup then picks article 2, yet the move-in link keeps its text, so
            // each popup writes only to the box that opened it.
            Ok(runtime.Raise("OnClickMoveOutKnowledgeBase@ebMoveOutLearnMoreLink"));
            Ok(runtime.Raise("OnSelectRow", "2"));
            Assert.Equal("Stopping a service", Find<EditBox>(runtime, "ebLearnMoreLink").Text);
            // The link box takes a value only from the lookup; typing into it is refused.
            Assert.False(runtime.Set("ebLearnMoreLink", "typed").IsSuccess);
            Ok(runtime.Raise("OnSaveServiceOption"));
            Assert.Equal("3", Saved("MoveInKnowledgeBase"));
            // Clearing leaves the move-in key at 1 and hides the label again.
            Ok(runtime.Raise("OnClickClearLearnMoreLink"));
            Assert.Equal(1, Options(runtime).MoveInKnowledgeBase.KnowledgeBaseKey);
            Assert.False(Find<Label>(runtime, "lblLearnMore").Visible);
        }

        [Fact]
        public void WithoutTheWorkManagementLicenceNoActivityCanBePickedNorAStandardWorkOrder()
        {
            var runtime = OpenOption(Data, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            // With the access ids that Start passes, the activity box is hidden and its popup
            // fails outright. The standard work order popup raises without error but records
            // StandardWorkOrderCannotBeSelected against its box.
            Assert.False(Find<EditBox>(runtime, "ebMoveInWOActivity").Visible);
            Assert.False(runtime.Raise("OnWorkOrderActivityClick@ebMoveInWOActivity").IsSuccess);
            Ok(runtime.Raise("OnStandardWorkOrderPopup@ebMoveInStandardWorkOrder"));
            Assert.Contains("ServiceOptionPage_ebMoveInStandardWorkOrder: StandardWorkOrderCannotBeSelected", runtime.ValidationMessages);
        }

        [Fact]
        public void AStandardWorkOrderOfTheOptionsActivityIsPicked()
        {
            // With MoveInWOActivity 2 stored on the option, the popup lists only Meter install.
            var runtime = OpenOption(Data.Replace("</Class>", "</Class><MoveInWOActivity>2</MoveInWOActivity>"), "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Raise("OnStandardWorkOrderPopup@ebMoveInStandardWorkOrder"));
            Assert.Equal(new[] { "Meter install" }, SearchGrid(runtime).Data.Rows.Cast<System.Data.DataRow>().Select(r => r["Name"].ToString()));
            Ok(runtime.Raise("OnSelectRow", "2"));
            Assert.Equal(2, Options(runtime).MoveInStandardWorkOrder.StandardWorkOrderKey);
        }

        [Fact]
        public void AFormulaBecomesTheConditionOfTheBoxThatOpenedIt()
        {
            var runtime = OpenOption(Data, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            // Only the move-out formula takes key 3; the move-in formula stays 0.
            Ok(runtime.Raise("OnClickSrWoGenerateConditionPopup@ebStopSrWoGenerateCondition"));
            Ok(runtime.Raise("OnSelectRow", "3"));
            Assert.Equal(3, Options(runtime).MoveOutSrWoConditionFormula.HandlerKey);
            Assert.Equal(0, Options(runtime).MoveInSrWoConditionFormula.HandlerKey);
            Assert.Equal("Property is vacant", Find<EditBox>(runtime, "ebStopSrWoGenerateCondition").Text);

            // The condition needs a service request or a work order.
            Ok(runtime.Raise("OnSaveServiceOption"));
            // The raise succeeds even though the save is refused, and the refusal shows only as
            // the MoveOutSROrWORequired message.
            Assert.Equal(new[] { "MoveOutSROrWORequired" }, runtime.Messages);
            // Picking the STOP request type meets that rule, after which the formula key is saved.
            Ok(runtime.Raise("OnRequestTypePopup@ebMoveOutRequest"));
            Ok(runtime.Raise("OnSelectRow", "STOP"));
            Ok(runtime.Raise("OnSaveServiceOption"));
            Assert.Equal("3", Saved("MoveOutSrWoConditionFormula"));
        }

        [Fact]
        public void AWinterAveragingSetupAndAUnitOfMeasureArePicked()
        {
            var runtime = OpenOption(Data, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Raise("OnClickWASetupPopup"));
            // WINTER-NORTH is selected by its node name, and the option keeps both its key, 3, and
            // that name.
            Ok(runtime.Raise("OnSelectRow", "WINTER-NORTH"));
            Assert.Equal(3, Options(runtime).WinterAverageSetup.WASetupKey);
            Assert.Equal("WINTER-NORTH", Options(runtime).WinterAverageSetup.NodeName);

            Ok(runtime.Raise("OnClickUOMPopup"));
            // The unit of measure popup lists Litre before Cubic metre.
            Assert.Equal(new[] { "Litre", "Cubic metre" }, SearchGrid(runtime).Data.Rows.Cast<System.Data.DataRow>().Select(r => r["UOM"].ToString()));
            Ok(runtime.Raise("OnSelectRow", "Litre"));
            // One view is left after the pick, so the popup has closed.
            Assert.Single(runtime.Views);
        }
    }
}

/*
 * Exercises the trade-waste part of the service-option page. Each test seeds waste definition 2,
 * three trade-waste types and option 4, opens the option, and ticks chkUseTradeWaste before
 * raising its select event. It then adds, changes or deletes types and sub-categories. A
 * sub-category is a field whose Parent is another field's key. Edits are made on a type page and
 * carried back to the definition page, and the store is checked after OnSaveServiceOption.
 * Refusals are checked through the messages and the grid contents they leave.
 */
using System.Data;
using System.Linq;
using Welririx.UI.Web.Controls;
using Xunit;
using static Welririx.Billing.Tests.Harness;

namespace Welririx.Billing.Tests
{
    public class TradeWasteTests
    {
        /// <summary>
        /// Seeds FOOD, GREASE and OIL, each titled with its lowercase code. The search popup is
        /// expected to list them in this order.
        /// </summary>
        private static readonly string Types = string.Concat(new[] { "FOOD", "GREASE", "OIL" }.Select(c =>
            "<Welririx.Billing.TradeWasteType><Code>" + c + "</Code><Title>" + c.ToLower() + "</Title></Welririx.Billing.TradeWasteType>"));

        /// <summary>
        /// Splices the asset type into the option rows, defaulting to None, along with a
        /// TradeWasteRate of NA. With None the rate box shows NA and is disabled; with Collection
        /// it is enabled.
        /// </summary>
        private static string Data(string asset = "None")
        {
            return Definition(2, "Waste", "Account") + Types + Option(4, 2, "", "COM").Replace("</Class>",
                "</Class><IsForOwners>True</IsForOwners><AssetType>" + asset + "</AssetType><TradeWasteRate>NA</TradeWasteRate>");
        }

        /// <summary>
        /// An existing OIL type, keyed 7, on option 4. Tests that need a sub-category add a GREASE
        /// row keyed 8 with Parent 7.
        /// </summary>
        private static readonly string UsedField = "<Welririx.Billing.TradeWasteField><TradeWasteFieldKey>7</TradeWasteFieldKey><Parent>1</Parent><ServiceOption>4</ServiceOption><TradeWasteType>OIL</TradeWasteType></Welririx.Billing.TradeWasteField>";

        /// <summary>
        /// The checkbox is set before its select event is raised, so the handler sees it ticked.
        /// </summary>
        private static Welririx.UI.Web.AppletRuntime TradeWasteOn(string rows)
        {
            var runtime = OpenOption(rows, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Set("chkUseTradeWaste", "true"));
            Ok(runtime.Raise("OnSelectUseTradeWaste"));
            return runtime;
        }

        /// <summary>
        /// Lists the gcTradeWasteTypeCode column in row order. On a type page, these rows are that
        /// type's sub-categories.
        /// </summary>
        private static string[] Codes(Grid grid) { return grid.Data.Rows.Cast<DataRow>().Select(r => r["gcTradeWasteTypeCode"].ToString()).ToArray(); }

        [Fact]
        public void ATypeWithASubCategoryIsAddedChangedAndSavedWithTheOption()
        {
            var runtime = TradeWasteOn(Data());
            Assert.Equal("NA", Find<DropDownBox>(runtime, "ddTradeWasteRate").SelectedValue);
            Assert.False(Find<DropDownBox>(runtime, "ddTradeWasteRate").Enabled);
            Ok(runtime.Raise("OnAddTradeWasteField"));
            // Selecting FOOD from the popup fills the type box and disables the title box. A code
            // not in the list, as in the next test, leaves the title box enabled.
            Ok(runtime.Raise("onClickTradeWasteTypePopup"));
            Assert.Equal(new[] { "FOOD", "GREASE", "OIL" }, Rows(runtime, "grdSearch").Select(r => r["Code"].ToString()));
            Ok(runtime.Raise("OnSelectRow", "FOOD"));
            Assert.Equal("FOOD", Find<EditBox>(runtime, "ebTradeWasteType").Text);
            Assert.False(Find<EditBox>(runtime, "ebTitle").Enabled);
            Ok(runtime.Set("ebFixedRate", "12.5"));
            // GREASE is added as a sub-category from inside the FOOD page. After its own save, it
            // is the only row in that page's grid.
            Ok(runtime.Raise("OnAddSubCategory"));
            Ok(runtime.Set("ebSubCatTradeWasteType", "GREASE"));
            Ok(runtime.Raise("OnTextChangedSubCatTradeWasteType"));
            Ok(runtime.Raise("OnClickSubCatTradeWasteFieldSave"));
            Assert.Equal(new[] { "GREASE" }, Codes(Find<Grid>(runtime, "gdTradeWasteType")));
            // Saving the type returns to the definition page, whose grid lists only the top-level
            // FOOD.
            Ok(runtime.Raise("OnClickTradeWasteFieldSave"));
            Assert.Equal("ManageServiceDefinition", runtime.OpenView.Root.ID);
            Assert.Equal(new[] { "FOOD" }, Find<Grid>(runtime, "gdTradeWasteType").Data.Rows.Cast<DataRow>().Select(r => r["gcTradeWasteType"].ToString()));

            // Change the type's rate, then save the option with it.
            int key = (int)Find<Grid>(runtime, "gdTradeWasteType").Data.Rows[0]["gcTradeWasteFieldKey"];
            // The field is reopened by its grid key and still shows the rate of 12.5 entered
            // before.
            Ok(runtime.Raise("OnChangeTradeWasteField", key));
            Assert.Equal("12.5", Find<EditBox>(runtime, "ebFixedRate").Text);
            Ok(runtime.Set("ebFixedRate", "20"));
            Ok(runtime.Raise("OnClickTradeWasteFieldSave"));
            Ok(runtime.Raise("OnSaveServiceOption"));
            // The parent row comes first. GREASE's Parent is FOOD's generated key, the changed
            // rate 20 is stored as ResultValue, and the option is marked IsTradeWaste.
            var fields = Saved("TradeWasteField");
            Assert.Equal(new[] { "FOOD", "GREASE" }, fields.Select(r => r["TradeWasteType"].ToString()));
            Assert.Equal("20", fields[0]["ResultValue"]);
            Assert.Equal(fields[0]["TradeWasteFieldKey"], fields[1]["Parent"]);
            Assert.Equal("True", Saved("ServiceOptions").Single()["IsTradeWaste"]);
        }

        [Fact]
        public void TheTypePageRefusesBadDatesADuplicateAndAnUnknownType()
        {
            var runtime = TradeWasteOn(Data() + UsedField);
            Ok(runtime.Raise("OnAddTradeWasteField"));
            Ok(runtime.Set("ebTradeWasteType", "NEWTYPE"));
            Ok(runtime.Raise("OnTextChangedTradeWasteType"));
            Assert.True(Find<EditBox>(runtime, "ebTitle").Enabled);
            // An expiry earlier than the effective date is refused with InValidDates.
            Ok(runtime.Set("ebEffective", "2024-05-01"));
            Ok(runtime.Set("ebExpire", "2024-01-01"));
            Ok(runtime.Raise("OnClickTradeWasteFieldSave"));
            Assert.Contains("InValidDates", runtime.Messages);
            // With the expiry cleared, choosing OIL is refused at the type box, because field 7
            // already uses OIL on this option.
            Ok(runtime.Set("ebExpire", ""));
            Ok(runtime.Set("ebTradeWasteType", "OIL"));
            Ok(runtime.Raise("OnClickTradeWasteFieldSave"));
            Assert.Contains("ebTradeWasteType: TWTypeAlreadyExists", runtime.ValidationMessages);

            // Cancel drops what the page changed.
            Ok(runtime.Raise("OnClickTradeWasteFieldClose"));
            Assert.Equal("ManageServiceDefinition", runtime.OpenView.Root.ID);
            // Reopening field 7 and entering a code that is not among the seeded types is refused
            // with InValidTradeWasteType.
            Ok(runtime.Raise("OnChangeTradeWasteField", 7));
            Ok(runtime.Set("ebTradeWasteType", "NOSUCH"));
            Ok(runtime.Raise("OnClickTradeWasteFieldSave"));
            Assert.Contains("ebTradeWasteType: InValidTradeWasteType", runtime.ValidationMessages);
        }

        [Fact]
        public void ASubCategoryIsEditedAndDeleted()
        {
            var runtime = TradeWasteOn(Data() + UsedField + "<Welririx.Billing.TradeWasteField><TradeWasteFieldKey>8</TradeWasteFieldKey><Parent>7</Parent><ServiceOption>4</ServiceOption><TradeWasteType>GREASE</TradeWasteType></Welririx.Billing.TradeWasteField>");
            // Opening field 7 shows its one sub-category, field 8 (GREASE).
            Ok(runtime.Raise("OnChangeTradeWasteField", 7));
            var grid = Find<Grid>(runtime, "gdTradeWasteType");
            Assert.Equal(new[] { "GREASE" }, Codes(grid));
            // Sub-category rows are addressed by gcTradeWasteFieldID, both for changing and for
            // deleting.
            object id = grid.Data.Rows[0]["gcTradeWasteFieldID"];
            Ok(runtime.Raise("OnChangeSubCategory", id));
            // The changed flat charge shows in the grid's gcTradeWasteFlatCharges column after the
            // sub-category save.
            Ok(runtime.Set("ebSubCatFlatCharge", "5"));
            Ok(runtime.Raise("OnClickSubCatTradeWasteFieldSave"));
            Assert.Equal("5", Find<Grid>(runtime, "gdTradeWasteType").Data.Rows[0]["gcTradeWasteFlatCharges"].ToString());
            // The grid delete is followed by its event. The deletion reaches the store through the
            // type save and then the option save, after which only OIL remains.
            Ok(runtime.EditGrid("gdTradeWasteType", "delete", id.ToString(), new System.Collections.Generic.Dictionary<string, string>()));
            Ok(runtime.Raise("OnDeleteSubCategory"));
            Ok(runtime.Raise("OnClickTradeWasteFieldSave"));
            Ok(runtime.Raise("OnSaveServiceOption"));
            Assert.Equal(new[] { "OIL" }, Saved("TradeWasteField").Select(r => r["TradeWasteType"].ToString()));
        }

        [Fact]
        public void ATypeWithSubCategoriesOrInUseIsNotDeletedNorIsTradeWasteTurnedOff()
        {
            // Field 8 is also referenced by an AccountTWField row.
            var runtime = TradeWasteOn(Data() + UsedField + "<Welririx.Billing.TradeWasteField><TradeWasteFieldKey>8</TradeWasteFieldKey><Parent>7</Parent><ServiceOption>4</ServiceOption><TradeWasteType>GREASE</TradeWasteType></Welririx.Billing.TradeWasteField>"
                + "<Welririx.Billing.AccountTWField><AccountTWFieldKey>2</AccountTWFieldKey><TradeWasteFieldKey>8</TradeWasteFieldKey></Welririx.Billing.AccountTWField>");
            // Type 7 has a sub-category, so deleting it is refused with ChildRowExists.
            Ok(runtime.EditGrid("gdTradeWasteType", "delete", "7", new System.Collections.Generic.Dictionary<string, string>()));
            Ok(runtime.Raise("OnDeleteTradeWasteField"));
            Assert.Contains("ChildRowExists", runtime.Messages);
            // Unticking trade waste is refused with CannotUnCheckTradeWaste.
            Ok(runtime.Set("chkUseTradeWaste", "false"));
            Ok(runtime.Raise("OnDeselectUseTradeWaste"));
            Assert.Contains("CannotUnCheckTradeWaste", runtime.Messages);

            // Deleting sub-category 8, which the AccountTWField row references, is refused with
            // TWFieldBeingUsed, and GREASE stays in the grid.
            Ok(runtime.Raise("OnChangeTradeWasteField", 7));
            object id = Find<Grid>(runtime, "gdTradeWasteType").Data.Rows[0]["gcTradeWasteFieldID"];
            Ok(runtime.EditGrid("gdTradeWasteType", "delete", id.ToString(), new System.Collections.Generic.Dictionary<string, string>()));
            Ok(runtime.Raise("OnDeleteSubCategory"));
            Assert.Contains("TWFieldBeingUsed", runtime.Messages);
            Assert.Equal(new[] { "GREASE" }, Codes(Find<Grid>(runtime, "gdTradeWasteType")));
        }

        [Fact]
        public void TurningTradeWasteOffAsksThenMarksEveryTypeForDeletion()
        {
            // With one unreferenced type and no sub-category, unticking asks
            // DeleteAllTradeWasteFields. After Yes, the option save removes every field and stores
            // IsTradeWaste as False.
            var runtime = TradeWasteOn(Data() + UsedField);
            Ok(runtime.Set("chkUseTradeWaste", "false"));
            Ok(runtime.Raise("OnDeselectUseTradeWaste"));
            Assert.Equal("DeleteAllTradeWasteFields", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("Yes"));
            Ok(runtime.Raise("OnSaveServiceOption"));
            Assert.Empty(Saved("TradeWasteField"));
            Assert.Equal("False", Saved("ServiceOptions").Single()["IsTradeWaste"]);
        }

        [Fact]
        public void KeepingTradeWasteTicksTheBoxAgainAndItsNextTickShowsTheTypes()
        {
            var runtime = TradeWasteOn(Data() + UsedField);
            Ok(runtime.Set("chkUseTradeWaste", "false"));
            Ok(runtime.Raise("OnDeselectUseTradeWaste"));
            // Answering No puts the tick back in the box.
            Ok(runtime.Answer("No"));
            Assert.True(Find<CheckBox>(runtime, "chkUseTradeWaste").Checked);
            // After a second untick answered Yes, ticking again loads the type-grid control as the
            // first child of uccGarbageFields.
            Ok(runtime.Set("chkUseTradeWaste", "false"));
            Ok(runtime.Raise("OnDeselectUseTradeWaste"));
            Ok(runtime.Answer("Yes"));
            Ok(runtime.Set("chkUseTradeWaste", "true"));
            Ok(runtime.Raise("OnSelectUseTradeWaste"));
            Assert.Equal("ServiceDefinitionTradeWasteTypeGrid", Find<UserControlContainer>(runtime, "uccGarbageFields").Controls[0].ID);
        }

        [Fact]
        public void ATradeWasteServiceKeepsItsTradeWasteAssetType()
        {
            // Seeds asset TradeWaste with IsTradeWaste True and opens the option without ticking
            // the box through TradeWasteOn.
            var runtime = OpenOption(Data("TradeWaste").Replace("</AssetType>", "</AssetType><IsTradeWaste>True</IsTradeWaste>"), "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            // Changing the asset to None is refused with UnCheckTradeWasteType without a
            // confirmation box, and the drop-down is set back to TradeWaste.
            Ok(runtime.Set("ddAsset", "None"));
            Ok(runtime.Raise("OnChangeAssetType"));
            Assert.Contains("UnCheckTradeWasteType", runtime.Messages);
            Assert.Empty(runtime.Boxes);
            Assert.Equal("TradeWaste", Find<DropDownBox>(runtime, "ddAsset").SelectedValue);
        }

        [Fact]
        public void ARateTypeOtherAssetsCannotHaveFallsBackToPerUnit()
        {
            var runtime = TradeWasteOn(Data("Collection"));
            Assert.True(Find<DropDownBox>(runtime, "ddTradeWasteRate").Enabled);
            // Choosing Select is refused with InvalidRateType, and the rate box is set to PerUnit.
            Ok(runtime.Set("ddTradeWasteRate", "Select"));
            Ok(runtime.Raise("OnChangeRateType"));
            Assert.Contains("InvalidRateType", runtime.Messages);
            Assert.Equal("PerUnit", Find<DropDownBox>(runtime, "ddTradeWasteRate").SelectedValue);
        }
    }
}

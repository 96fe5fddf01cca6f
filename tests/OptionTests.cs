/*
 * Checks the option editor beyond its lookups. It covers how an opened option fills the form, what
 * a save writes and which invalid inputs stop a save. It also covers the confirmation boxes raised
 * before the service or asset type changes, and how the form's own handlers enable, clear or set
 * related controls. Data adds a START request type with key 2, so a typed request code can be
 * matched and saved as that key. Each test changes controls with Set, raises the handler that
 * reacts to them, then reads the controls, the ServiceOptions component or the saved row.
 */
using System.Linq;
using Welririx.UI.Web.Controls;
using Xunit;
using static Welririx.Billing.Tests.Harness;

namespace Welririx.Billing.Tests
{
    public class OptionTests
    {
        private static readonly string Data = Definition(2, "Water", "Address") + Option(4, 2, "", "RES")
            + "<Welririx.CRM.RequestType><RequestTypeKey>2</RequestTypeKey><Code>START</Code></Welririx.CRM.RequestType>";

        /// <summary>
        /// Reads one column of option 4's saved row. Single fails if the file holds no such row or
        /// more than one.
        /// </summary>
        private static string Saved(string column) { return Harness.Saved("ServiceOptions").Single(r => r["ServiceOptionsKey"].ToString() == "4")[column].ToString(); }

        [Fact]
        public void OpeningAnOptionFillsTheEditor()
        {
            var runtime = OpenOption(Data, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Assert.Equal("Water", Find<EditBox>(runtime, "ebService").Text);
            Assert.Equal("RES", Find<EditBox>(runtime, "ebAccountClass").Text);
            // The stored 2020-01-01T00:00:00 is shown as a date only.
            Assert.Equal("2020-01-01", Find<EditBox>(runtime, "ebEffectiveDate").Text);
            // With only these rows, the asset list offers None alone and the service type list has
            // no Trade entry.
            Assert.Equal(new[] { "None" }, Find<DropDownBox>(runtime, "ddAsset").Items.Select(i => i.Value));
            Assert.Equal(new[] { "Optional", "Required" }, Find<DropDownBox>(runtime, "ddAvailiability").Items.Select(i => i.Value));
            Assert.DoesNotContain("Trade", Find<DropDownBox>(runtime, "ddServiceType").Items.Select(i => i.Value));
            // The activity box is hidden under the access ids that Start passes.
            Assert.False(Find<EditBox>(runtime, "ebMoveInWOActivity").Visible);
            // The first field label offers to create a field and routes its click to
            // OnClickServiceField1.
            Assert.Equal("Create Field", Find<Label>(runtime, "lblModifyField1").Text);
            Assert.Equal("OnClickServiceField1", Find<Label>(runtime, "lblModifyField1").InfoViewer);
        }

        [Fact]
        public void SavingAnOptionWritesWhatWasChanged()
        {
            var runtime = OpenOption(Data, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Set("ebExpireDate", "2099-12-31"));
            Ok(runtime.Set("ddAvailiability", "Required"));
            Ok(runtime.Set("ebMoveInRequest", "START"));
            Ok(runtime.Set("chkForOwner", "true"));
            Ok(runtime.Raise("OnSaveServiceOption"));
            Assert.Contains("RECORDSaved", runtime.Messages);
            // A date typed as 2099-12-31 is saved with a midnight time.
            Assert.Equal("2099-12-31T00:00:00", Saved("ExpireDate"));
            Assert.Equal("Required", Saved("Availability"));
            // START is saved as key 2, from the RequestType row in Data.
            Assert.Equal("2", Saved("MoveInRequestType"));
            // The saved Code joins the service and the class, Water and RES, with three spaces
            // between them.
            Assert.Equal("Water   RES", Saved("Code"));
            // The applet reports itself clean once the save has gone through.
            Assert.True(runtime.Views[0].Applet.IsClean);
        }

        /// <summary>
        /// Expiry dates of 2019-06-30, before the 2020-01-01 effective date, and 2021-06-30 are
        /// each refused, with the two different messages listed.
        /// </summary>
        [Theory]
        [InlineData("", "ebExpireDate=2019-06-30", "ServiceOptionPage_ebExpireDate: INVALIDExpireDate")]
        [InlineData("", "ebExpireDate=2021-06-30", "ServiceOptionPage_ebExpireDate: INCORRECTExpireDate")]
        [InlineData("<Availability>NotSet</Availability>", "ebClass1=A", "ServiceOptionPage_ddAvailiability: INCORRECTAvailability")]
        [InlineData("", "ebMoveInRequest=NOSUCH", "ServiceOptionPage_ebMoveInRequest: InCorrectRequestType")]
        [InlineData("", "ddServiceType=Quantity", "ServiceOptionPage_ddAsset: INCORRECTAsset1")]
        [InlineData("<AssetType>Meter</AssetType>", "ddServiceType=Ondemand", "ServiceOptionPage_ddAsset: INCORRECTAsset")]
        [InlineData("", "chkForOwner=false", "ServiceOwnerRequired")]
        [InlineData("", "ebEffectiveDate=", "ServiceOptionPage_ebEffectiveDate: Required")]
        public void SavingRefusesInvalidInputAndSavesNothing(string stored, string change, string message)
        {
            // The stored Availability is removed first and the case's own elements are added after
            // Class, so the NotSet case can store an availability that the form then refuses.
            var runtime = OpenOption(Data.Replace("<Availability>Optional</Availability>", "").Replace("</Class>", "</Class>" + stored), "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            // Every other case picks a valid availability, and every case checks the owner box, so
            // the case's change is the input under test.
            if (!stored.Contains("NotSet")) Ok(runtime.Set("ddAvailiability", "Required"));
            Ok(runtime.Set("chkForOwner", "true"));
            // Splitting on every '=' works here because no value holds one; "ebEffectiveDate="
            // gives an empty value.
            var set = change.Split('=');
            Ok(runtime.Set(set[0], set[1]));
            Ok(runtime.Raise("OnSaveServiceOption"));
            // A message may come from a field's validation or from the applet, so both lists are
            // searched.
            Assert.Contains(message, runtime.ValidationMessages.Concat(runtime.Messages));
            Assert.DoesNotContain("RECORDSaved", runtime.Messages);
            // Rows built by Option carry no Code element and a successful save writes one, so a
            // missing Code column shows the option was not saved.
            Assert.False(Harness.Saved("ServiceOptions").Single().Table.Columns.Contains("Code"));
        }

        [Fact]
        public void AWinterAveragingOptionNeedsAKnownSetup()
        {
            // A metered service with a meter asset, marked for owners, plus one WASetup row named
            // WINTER with key 2.
            string meter = Data.Replace("</Class>", "</Class><AssetType>Meter</AssetType><ServiceType>Metered</ServiceType><IsForOwners>True</IsForOwners>")
                + "<Welririx.Billing.WASetup><WASetupKey>2</WASetupKey><NodeName>WINTER</NodeName></Welririx.Billing.WASetup>";
            var runtime = OpenOption(meter, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            // The winter averaging box is shown for this metered option.
            Assert.True(Find<CheckBox>(runtime, "chkWinterAveraging").Visible);
            Ok(runtime.Set("chkWinterAveraging", "true"));
            Ok(runtime.Raise("OnCheckWinterAverage"));
            // Checking it makes the setup box required.
            Assert.True(Find<EditBox>(runtime, "ebWinterAvgSetup").Required);
            Ok(runtime.Set("ebWinterAvgSetup", "SUMMER"));
            Ok(runtime.Raise("OnSaveServiceOption"));
            // SUMMER matches no setup, so the save is refused with INVALIDWASetup.
            Assert.Contains("ServiceOptionPage_ebWinterAvgSetup: INVALIDWASetup", runtime.ValidationMessages);
            Ok(runtime.Set("ebWinterAvgSetup", "WINTER"));
            Ok(runtime.Raise("OnSaveServiceOption"));
            // The matched setup is saved by its key, 2.
            Assert.Equal("2", Saved("WinterAverageSetup"));
        }

        [Fact]
        public void ChangingTheServiceTypeAsksFirst()
        {
            var runtime = OpenOption(Data, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            var option = (IServiceOptions)runtime.Views[0].Applet.CompList.GetByID("ServiceOptions");
            Ok(runtime.Set("ddServiceType", "Consumption"));
            Ok(runtime.Raise("OnChangeServiceType"));
            // A new service type raises a ChangeServiceType box first, and answering No keeps
            // Metered.
            Assert.Equal("ChangeServiceType", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("No"));
            Assert.Equal(ServiceDefinitionType.Metered, option.ServiceType);
            Ok(runtime.Set("ddServiceType", "Ondemand"));
            Ok(runtime.Raise("OnChangeServiceType"));
            // Yes applies the pick, here Ondemand.
            Ok(runtime.Answer("Yes"));
            Assert.Equal(ServiceDefinitionType.Ondemand, option.ServiceType);
        }

        [Fact]
        public void ChangingTheAssetTypeAsksFirst()
        {
            var runtime = OpenOption(Data.Replace("</Class>", "</Class><AssetType>Meter</AssetType><IsForOwners>True</IsForOwners>"), "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Set("ddAsset", "None"));
            Ok(runtime.Raise("OnChangeAssetType"));
            // Answering Yes to ChangeAssetType applies None, which the save then writes.
            Assert.Equal("ChangeAssetType", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("Yes"));
            Ok(runtime.Raise("OnSaveServiceOption"));
            Assert.Equal("None", Saved("AssetType"));
        }

        [Fact]
        public void TheFormsOwnHandlersEnableWhatGoesWithTheirBox()
        {
            var runtime = OpenOption(Data, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            var option = (IServiceOptions)runtime.Views[0].Applet.CompList.GetByID("ServiceOptions");
            // Prorate stays disabled until fixed charge in advance is checked, and that check also
            // enables the frequency list.
            Assert.False(Find<CheckBox>(runtime, "chkProrateAmount").Enabled);
            Ok(runtime.Set("chkFixedCharge", "true"));
            Ok(runtime.Raise("OnClickFixedChargeInAdvance"));
            Assert.True(Find<CheckBox>(runtime, "chkProrateAmount").Enabled);
            Assert.True(Find<DropDownBox>(runtime, "ddFrequency").Enabled);

            // Tenant stays disabled until the owner box is checked.
            Assert.False(Find<CheckBox>(runtime, "chkForTenant").Enabled);
            Ok(runtime.Set("chkForOwner", "true"));
            Ok(runtime.Raise("OnSelectForOwnerCheckBox"));
            Assert.True(Find<CheckBox>(runtime, "chkForTenant").Enabled);
            // Tenant and builder are checked and then owner is cleared. The handler clears tenant
            // but leaves builder, as the saved False and True show.
            Type(runtime, "chkForTenant=true", "chkForBuilder=true", "chkForOwner=false");
            Ok(runtime.Raise("OnSelectForOwnerCheckBox"));
            Assert.False(Find<CheckBox>(runtime, "chkForTenant").Checked);

            Ok(runtime.Set("chkBillImpAreaOnly", "true"));
            // Billing impervious area only sets the service type to Consumption and disables the
            // billable consumption box.
            Ok(runtime.Raise("OnSelectBillImperviousAreaOnly"));
            Assert.Equal(ServiceDefinitionType.Consumption, option.ServiceType);
            Assert.False(Find<EditBox>(runtime, "ebConsumptionBillable").Enabled);
            Ok(runtime.Raise("OnSaveServiceOption"));
            // Saved is passed as a method group, so each column name maps to option 4's saved
            // value.
            Assert.Equal(new[] { "False", "True" }, new[] { "IsForTenants", "IsForBuilders" }.Select(Saved));
        }
    }
}

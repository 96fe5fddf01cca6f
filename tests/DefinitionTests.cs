/*
 * Drives the service definition tree of the billing module through the harness. Each test starts a
 * runtime on XML rows, clicks tree nodes by id with a named event, types into controls, raises
 * events and answers message boxes, then checks the open view, the posted messages and the saved
 * rows. Node ids join a definition key with a branch word and an option key or district, as in
 * 2@ACCOUNTCLASS@4 or 3@DISTRICT@NORTH. Messages are matched by key words such as
 * DuplicateService.
 */
using System.Linq;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Xunit;
using static Welririx.Billing.Tests.Harness;

namespace Welririx.Billing.Tests
{
    public class DefinitionTests
    {
        /// <summary>
        /// Rows 2, 3 and 6 are definitions, and 6 has no options. Going by the assertions below,
        /// option 4 is the RES class of definition 2, and options 5 and 7 both sit in district
        /// NORTH under definition 3, with 7 also in class RES.
        /// </summary>
        private static readonly string Data = Definition(2, "Water", "Address") + Definition(3, "Rates", "Account") + Definition(6, "Empty", "Account")
            + Option(4, 2, "", "RES") + Option(5, 3, "NORTH", "") + Option(7, 3, "NORTH", "RES");

        [Fact]
        public void CreateADefinitionUnderItsBranchAndRefuseADuplicateOrEmptyName()
        {
            var runtime = Start(Data);
            // Creating from the AccountBased branch opens ServiceDefinitionPage, and the new row
            // takes that branch's category, Account.
            Ok(Click(runtime, "AccountBased", "OnClickCreateServiceDefinition"));
            Assert.Equal("ServiceDefinitionPage", runtime.OpenView.Root.ID);
            Ok(runtime.Raise("OnSaveServiceDefinition"));
            // Saving with an empty name stays on the page and reports Required against ebService.
            Assert.Contains(runtime.ValidationMessages, m => m.EndsWith("ebService: Required"));
            // "water" clashes with the stored "Water", so the duplicate check ignores case.
            Ok(runtime.Set("ebService", "water"));
            Ok(runtime.Raise("OnSaveServiceDefinition"));
            Assert.Contains(runtime.ValidationMessages, m => m.EndsWith("ebService: DuplicateService"));
            // A new name saves, returns to ManageServiceDefinition and adds a Sewer node under the
            // AccountBased branch.
            Ok(runtime.Set("ebService", "Sewer"));
            Ok(runtime.Raise("OnSaveServiceDefinition"));
            Assert.Equal("ManageServiceDefinition", runtime.OpenView.Root.ID);
            Assert.Equal("Account", Saved("ServiceDefinition").Single(r => r["Service"].ToString() == "Sewer")["ServiceCategory"]);
            Assert.Contains(Node(runtime, "AccountBased").Children, n => n.Text == "Sewer");
        }

        [Fact]
        public void ModifyADefinitionAndRemoveOnlyOneWithoutOptions()
        {
            var runtime = Start(Data);
            // Renaming definition 2 to Rates, the name of definition 3, is refused as a validation
            // message while the event itself still succeeds.
            Ok(Click(runtime, "2", "OnClickModifyServiceDefinition"));
            Ok(runtime.Set("ebService", "Rates"));
            Ok(runtime.Raise("OnSaveServiceDefinition"));
            Assert.Contains(runtime.ValidationMessages, m => m.EndsWith("DuplicateService"));
            Ok(runtime.Set("ebService", "Potable Water"));
            Ok(runtime.Raise("OnSaveServiceDefinition"));
            Assert.Equal("Potable Water", Node(runtime, "2").Text);

            // Definition 3 has options 5 and 7, so its removal fails. Definition 6 has none, so it
            // leaves both the store and the tree, and only keys 2 and 3 remain.
            Assert.False(Click(runtime, "3", "OnClickRemoveServiceDefinition").IsSuccess);
            Ok(Click(runtime, "6", "OnClickRemoveServiceDefinition"));
            Assert.Equal(new[] { "2", "3" }, Column("ServiceDefinition", "ServiceDefinitionKey"));
            Assert.Null(Node(runtime, "6"));
        }

        [Fact]
        public void CreateAndRemoveAnAccountClassUnlessAServiceUsesIt()
        {
            // The AddressService row points at option 4, the RES class of definition 2, which
            // later blocks that class's removal.
            var runtime = Start(Data + "<Welririx.Billing.AddressService><AddressServiceKey>2</AddressServiceKey><ServiceOptions>4</ServiceOptions></Welririx.Billing.AddressService>");
            Ok(Click(runtime, "2@ACCOUNTCLASS", "OnClickCreateAccountClass"));
            // RES already exists under definition 2, so this save reports DuplicateAccountClass.
            Ok(runtime.Set("ebClass", "RES"));
            Ok(runtime.Raise("OnSaveAccountDistrict"));
            Assert.Contains(runtime.ValidationMessages, m => m.EndsWith("DuplicateAccountClass"));
            Ok(runtime.Set("ebClass", "COM"));
            Ok(runtime.Raise("OnSaveAccountDistrict"));
            // The new class hangs under definition 2 with Availability Everyone, and its stored
            // key is read back for the removal below.
            var com = Saved("ServiceOptions").Single(r => r["Class"].ToString() == "COM");
            Assert.Equal("2", com["ServiceDefinition"]);
            Assert.Equal("Everyone", com["Availability"]);

            // The branch's OnClickStaticNodes runs first so that its option nodes, such as
            // 2@ACCOUNTCLASS@4, are in the tree to be clicked.
            Ok(Click(runtime, "2@ACCOUNTCLASS", "OnClickStaticNodes"));
            Ok(Click(runtime, "2@ACCOUNTCLASS@4", "OnClickRemoveAccountClass"));
            // Option 4 is used by an address service, so the removal only posts
            // AccountClassRecordFoundInAddressService.
            Assert.Contains("AccountClassRecordFoundInAddressService", runtime.Messages);
            Ok(Click(runtime, "2@ACCOUNTCLASS@" + com["ServiceOptionsKey"], "OnClickRemoveAccountClass"));
            Assert.Equal(new[] { "RES" }, Saved("ServiceOptions").Where(r => r["ServiceDefinition"].ToString() == "2").Select(r => r["Class"].ToString()));
        }

        [Fact]
        public void CreateModifyAndRemoveADistrict()
        {
            var runtime = Start(Data);
            Ok(Click(runtime, "3@DISTRICT", "OnClickCreateDistrict"));
            // "north" clashes with the stored NORTH, so district names are also compared without
            // case.
            Ok(runtime.Set("ebClass", "north"));
            Ok(runtime.Raise("OnSaveAccountDistrict"));
            Assert.Contains(runtime.ValidationMessages, m => m.EndsWith("DuplicateDistrict"));
            Ok(runtime.Set("ebClass", "SOUTH"));
            Ok(runtime.Raise("OnSaveAccountDistrict"));
            Ok(Click(runtime, "3@DISTRICT", "OnClickStaticNodes"));
            Assert.NotNull(Node(runtime, "3@DISTRICT@SOUTH"));

            // Renaming a district rewrites every option in it: options 5 and 7 were both NORTH,
            // and both become EAST.
            Ok(Click(runtime, "3@DISTRICT@NORTH", "OnClickModifyDistrict"));
            Ok(runtime.Set("ebClass", "EAST"));
            Ok(runtime.Raise("OnSaveAccountDistrict"));
            Assert.Equal(new[] { "EAST", "EAST" }, Saved("ServiceOptions").Where(r => r["ServiceDefinition"].ToString() == "3").Select(r => r["ServiceDistrict"].ToString()));

            Ok(Click(runtime, "3@DISTRICT", "OnClickStaticNodes"));
            // Removing EAST removes both of its options, leaving definition 3 with none.
            Ok(Click(runtime, "3@DISTRICT@EAST", "OnClickRemoveDistrict"));
            Assert.DoesNotContain(Saved("ServiceOptions"), r => r["ServiceDefinition"].ToString() == "3");
        }

        [Fact]
        public void ADistrictInUseWarnsBeforeItsChangeAndIsNotRemoved()
        {
            // This AccountService row points at option 5, a NORTH option of definition 3.
            var runtime = Start(Data + "<Welririx.Billing.AccountService><AccountServiceKey>2</AccountServiceKey><ServiceOptions>5</ServiceOptions></Welririx.Billing.AccountService>");
            Ok(Click(runtime, "3@DISTRICT", "OnClickStaticNodes"));
            Ok(Click(runtime, "3@DISTRICT@NORTH", "OnClickModifyDistrict"));
            Ok(runtime.Set("ebClass", "EAST"));
            // Option 5 is in use, so the save asks WarningForAccountService first, and answering
            // No leaves both rows NORTH.
            Ok(runtime.Raise("OnSaveAccountDistrict"));
            Assert.Equal("WarningForAccountService", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("No"));
            Assert.All(Saved("ServiceOptions").Where(r => r["ServiceDefinition"].ToString() == "3"), r => Assert.Equal("NORTH", r["ServiceDistrict"]));
            // Raising the same save again and answering Yes renames both rows to EAST.
            Ok(runtime.Raise("OnSaveAccountDistrict"));
            Ok(runtime.Answer("Yes"));
            Assert.All(Saved("ServiceOptions").Where(r => r["ServiceDefinition"].ToString() == "3"), r => Assert.Equal("EAST", r["ServiceDistrict"]));

            Ok(Click(runtime, "3@DISTRICT", "OnClickStaticNodes"));
            // The district is still used through option 5, so removal posts a message starting
            // with DistrictRecordFoundIn and both rows stay.
            Ok(Click(runtime, "3@DISTRICT@EAST", "OnClickRemoveDistrict"));
            Assert.Contains(runtime.Messages, m => m.StartsWith("DistrictRecordFoundIn"));
            Assert.Equal(2, Saved("ServiceOptions").Count(r => r["ServiceDefinition"].ToString() == "3"));
        }

        [Fact]
        public void CreateAndRemoveTheDefault()
        {
            var runtime = Start(Data);
            // The default is an option of definition 2 with an empty class and Availability Daily,
            // and ServiceOptionPage is loaded into the first view's uccServiceDefinition
            // container.
            Ok(Click(runtime, "2@DEFAULT", "OnClickCreateDefault"));
            var def = Saved("ServiceOptions").Single(r => r["ServiceDefinition"].ToString() == "2" && r["Class"].ToString() == "");
            Assert.Equal("Daily", def["Availability"]);
            Assert.Equal("ServiceOptionPage", runtime.Views[0].Root.FindControl("uccServiceDefinition").Controls[0].ID);

            // A default node's id puts the option key straight before DEFAULT, as in
            // 3@DISTRICT@NORTH@5DEFAULT. Removing this default leaves option 4 as the only option
            // of definition 2.
            Ok(Click(runtime, "2@" + def["ServiceOptionsKey"] + "DEFAULT", "OnClickRemoveDefault"));
            Assert.Single(Saved("ServiceOptions"), r => r["ServiceDefinition"].ToString() == "2");
        }

        [Fact]
        public void CloneAnAccountClassADefaultAndADistrict()
        {
            var runtime = Start(Data);
            Ok(Click(runtime, "2@ACCOUNTCLASS", "OnClickStaticNodes"));
            // Cloning class 4 with its name unchanged is refused with DuplicateCloneAccountClass.
            // Renamed to COM, the clone is stored after RES.
            Ok(Click(runtime, "2@ACCOUNTCLASS@4", "OnClickCloneAccountClass"));
            Ok(runtime.Raise("OnSaveCloneService"));
            Assert.Contains("DuplicateCloneAccountClass", runtime.Messages);
            Ok(runtime.Set("ebCloneClass", "COM"));
            Ok(runtime.Raise("OnSaveCloneService"));
            Assert.Equal(new[] { "RES", "COM" }, Saved("ServiceOptions").Where(r => r["ServiceDefinition"].ToString() == "2").Select(r => r["Class"].ToString()));

            Ok(Click(runtime, "3@DISTRICT", "OnClickStaticNodes"));
            Ok(Click(runtime, "3@DISTRICT@NORTH", "OnClickStaticNodes"));
            // Option 5 is the classless default in NORTH. Cloning it into its own district is
            // refused, while cloning it into SOUTH adds one SOUTH row.
            Ok(Click(runtime, "3@DISTRICT@NORTH@5DEFAULT", "OnClickCloneDefault"));
            Ok(runtime.Raise("OnSaveCloneService"));
            Assert.Contains("DuplicateCloneDefaultClass", runtime.Messages);
            Ok(runtime.Set("ebCloneDistrict", "SOUTH"));
            Ok(runtime.Raise("OnSaveCloneService"));

            Ok(Click(runtime, "3@DISTRICT", "OnClickStaticNodes"));
            // SOUTH holds only the clone of option 5, so cloning SOUTH to NORTH clashes, and
            // cloning it to WEST adds one row. Definition 3 then has the districts NORTH, NORTH,
            // SOUTH and WEST.
            Ok(Click(runtime, "3@DISTRICT@SOUTH", "OnClickCloneDistrict"));
            Ok(runtime.Set("ebCloneDistrict", "NORTH"));
            Ok(runtime.Raise("OnSaveCloneService"));
            Assert.Contains("DuplicateCloneDistrict", runtime.Messages);
            Ok(runtime.Set("ebCloneDistrict", "WEST"));
            Ok(runtime.Raise("OnSaveCloneService"));
            Assert.Equal(new[] { "NORTH", "NORTH", "SOUTH", "WEST" }, Saved("ServiceOptions").Where(r => r["ServiceDefinition"].ToString() == "3").Select(r => r["ServiceDistrict"].ToString()));
        }

        [Fact]
        public void AnUncleanPageAsksBeforeTheNodeChanges()
        {
            var runtime = Start(Data);
            // Opening option 4 and typing into ebMoveInNotes leaves the option page with an
            // unsaved change.
            Ok(Click(runtime, "2@ACCOUNTCLASS", "OnClickStaticNodes"));
            Ok(Click(runtime, "2@ACCOUNTCLASS@4", "OnClickServiceDefinitionNode"));
            Ok(runtime.Set("ebMoveInNotes", "Call first"));
            // With that change pending, moving to another node asks NODEChange. Answering No keeps
            // the single view, and raising the event again and answering Yes opens
            // ServiceDefinitionPage.
            Ok(Click(runtime, "2", "OnClickModifyServiceDefinition"));
            Assert.Equal("NODEChange", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("No"));
            Assert.Single(runtime.Views);
            Ok(runtime.Raise("OnClickModifyServiceDefinition"));
            Ok(runtime.Answer("Yes"));
            Assert.Equal("ServiceDefinitionPage", runtime.OpenView.Root.ID);
        }

        /// <summary>Another module's applet that picks a service option for an address template.</summary>
        public class TemplateCaller : ChildVisualApplet
        {
            /// <summary>
            /// A static field, so it keeps the first callback argument of the latest pick across
            /// tests.
            /// </summary>
            public static object Picked;
            /// <summary>
            /// Starts ManageServiceDefinitionApplet as a child with OnPicked as its callback and
            /// "Address" as its argument; the test below sees it open as
            /// ServiceDefinitionAddressTemplate.
            /// </summary>
            public override Result InitView() { return CallChildApplet("Welririx.Billing.ManageServiceDefinitionApplet", new EventDelegate(OnPicked), "Address"); }
            public Result OnPicked(params object[] args) { Picked = args[0]; return Result.Success; }
        }

        [Fact]
        public void AnAddressTemplatePicksAnOptionFromTheAddressTree()
        {
            var runtime = Start(Data);
            Ok(runtime.Start(typeof(TemplateCaller).FullName));
            Assert.Equal("ServiceDefinitionAddressTemplate", runtime.OpenView.Root.ID);
            Ok(Click(runtime, "2@ACCOUNTCLASS", "OnClickStaticNodes"));
            // In this picking view the tree's nodes carry no context-menu items.
            Assert.Empty(Tree(runtime).Root.Children.SelectMany(n => n.ContextMenu));
            // Double-clicking option node 2@ACCOUNTCLASS@4 hands the option key 4 to the caller's
            // callback.
            Ok(Click(runtime, "2@ACCOUNTCLASS@4", "OnDoubleClickServiceDefinitionNode"));
            Assert.Equal(4, TemplateCaller.Picked);
            Assert.Equal("ManageServiceDefinition", runtime.OpenView.Root.ID);
        }
    }
}

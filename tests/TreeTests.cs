/*
 * Checks the service-definition tree drawn at start and which menu handlers it lets run. Start
 * seeds definitions and options. Node ids join a definition key and its branch names with @, as in
 * 2@ACCOUNTCLASS@4 for option 4 on definition 2's account-class branch. A branch gains children
 * when OnClickStaticNodes is raised with that node selected. Clicks are checked against the node
 * they come from, and the tests confirm that refused clicks or failed events open no extra view.
 */
using System.Linq;
using Xunit;
using static Welririx.Billing.Tests.Harness;

namespace Welririx.Billing.Tests
{
    public class TreeTests
    {
        [Fact]
        public void TheTreeShowsEachDefinitionUnderItsBranchWithItsOptionsAndMenus()
        {
            // Definition 2 is address-based with option 4 on account class RES. Definition 3 is
            // account-based with option 5 in district NORTH.
            var runtime = Start(Definition(2, "Water", "Address") + Definition(3, "Rates", "Account")
                + Option(4, 2, "", "RES") + Option(5, 3, "NORTH", ""));

            Assert.Equal(new[] { "AddressBased", "AccountBased" }, Node(runtime, "Root").Children.Select(n => n.NodeId));
            Assert.Equal(new[] { "2" }, Node(runtime, "AddressBased").Children.Select(n => n.NodeId));
            Assert.Equal(new[] { "3" }, Node(runtime, "AccountBased").Children.Select(n => n.NodeId));
            Assert.Equal(new[] { "2@ACCOUNTCLASS", "2@DISTRICT", "2@DEFAULT" }, Node(runtime, "2").Children.Select(n => n.NodeId));
            Assert.Equal(new[] { "OnClickCreateServiceDefinition" }, Menu(runtime, "AddressBased"));
            Assert.Equal(new[] { "OnClickModifyServiceDefinition" }, Menu(runtime, "2"));
            // MightHaveChildren follows where options sit: definition 2 has one under ACCOUNTCLASS
            // and none under DISTRICT, and definition 3's option is under DISTRICT.
            Assert.True(Node(runtime, "2@ACCOUNTCLASS").MightHaveChildren);
            Assert.False(Node(runtime, "2@DISTRICT").MightHaveChildren);
            Assert.True(Node(runtime, "3@DISTRICT").MightHaveChildren);
            Assert.Equal(new[] { "OnClickCreateDefault" }, Menu(runtime, "3@DEFAULT"));

            // Expanding the static nodes adds the account-class leaf and the district.
            Ok(runtime.SelectNode("2@ACCOUNTCLASS"));
            Ok(runtime.Raise("OnClickStaticNodes"));
            Assert.Equal(new[] { "OnClickCloneAccountClass", "OnClickRemoveAccountClass" }, Menu(runtime, "2@ACCOUNTCLASS@4"));
            Ok(runtime.SelectNode("3@DISTRICT"));
            Ok(runtime.Raise("OnClickStaticNodes"));
            Assert.Equal(new[] { "OnClickModifyDistrict", "OnClickCloneDistrict", "OnClickRemoveDistrict" }, Menu(runtime, "3@DISTRICT@NORTH"));
            // Expanding district NORTH adds an ACCOUNTDISTRICT branch and a default node whose id
            // embeds option 5.
            Ok(runtime.SelectNode("3@DISTRICT@NORTH"));
            Ok(runtime.Raise("OnClickStaticNodes"));
            Assert.Equal(new[] { "3@DISTRICT@NORTH@ACCOUNTDISTRICT", "3@DISTRICT@NORTH@5DEFAULT" }, Node(runtime, "3@DISTRICT@NORTH").Children.Select(n => n.NodeId));
        }

        [Fact]
        public void AMenuHandlerRunsOnlyFromTheSelectedNodesMenuAndAFaultLeavesTheProgramRunning()
        {
            // Started with a second argument, both clicks below are refused, and only the first
            // view stays open.
            var runtime = Start(Definition(2, "Water", "Address") + Option(4, 2, "", "RES"), "9939");
            Assert.False(Click(runtime, "2", "OnClickModifyServiceDefinition").IsSuccess);
            Assert.False(Click(runtime, "AddressBased", "OnClickCreateAccountClass").IsSuccess);
            Assert.Single(runtime.Views);

            // The option's component stays behind the blank page of its definition.
            Ok(Click(runtime, "2@ACCOUNTCLASS", "OnClickStaticNodes"));
            Ok(Click(runtime, "2@ACCOUNTCLASS@4", "OnClickServiceDefinitionNode"));
            Ok(Click(runtime, "2", "OnClickServiceDefinitionNode"));
            // Once the definition's page is shown, saving the option fails. A later menu click
            // still opens the new-definition page.
            Assert.False(runtime.Raise("OnSaveServiceOption").IsSuccess);
            Ok(Click(runtime, "AddressBased", "OnClickCreateServiceDefinition"));
            Assert.Equal("ServiceDefinitionPage", runtime.OpenView.Root.ID);
        }

        [Fact]
        public void AMenuHandlerThatNoNodeOffersAnyMoreIsRefused()
        {
            var runtime = Start(Definition(2, "Water", "Address"));
            // After definition 2's remove handler runs, a create-account-class event that no node
            // offers is refused and opens no view.
            Ok(Click(runtime, "2", "OnClickRemoveServiceDefinition"));
            Assert.False(runtime.Raise("OnClickCreateAccountClass").IsSuccess);
            Assert.Single(runtime.Views);
        }

        [Fact]
        public void WithoutCreateAccessNoTreeIsDrawn()
        {
            // Started with this second argument, the root has no children.
            var runtime = Start(Definition(2, "Water", "Address"), "9940");
            Assert.Empty(Node(runtime, "Root").Children);
        }
    }
}

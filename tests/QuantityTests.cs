/*
 * Drives the quantity field editor of an option. A field holds ordered item types, each with
 * optional help links, and the field carries its own help links and limits. NewField reaches the
 * editor by creating an account class under definition 2 and adding a field. Tests built on Stored
 * plus Field instead open option 4 and change its existing field 2. Checks go against the editor's
 * grids for unsaved state and against the file for what saves, deletions and confirmations wrote,
 * including the refusals that arise when an address uses the option or an item.
 */
using System.Linq;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Xunit;
using static Welririx.Billing.Tests.Harness;

namespace Welririx.Billing.Tests
{
    public class QuantityTests
    {
        /// <summary>
        /// Definition 2 is named Units, and the shipped rows supply what the knowledge base popups
        /// list.
        /// </summary>
        private static readonly string Data = Definition(2, "Units", "Address") + Shipped;

        /// <summary>A stored option with no asset.</summary>
        private static readonly string Stored = Data + Option(4, 2, "", "RES").Replace("</Class>", "</Class><IsForOwners>True</IsForOwners>");

        /// <summary>
        /// Field 2 on option 4 has prompt type TextLinks and two item types: 5 Small, marked
        /// default, and 6 Large, in display order 1 and 2.
        /// </summary>
        private const string Field = "<Welririx.Billing.QuantityField><QuantityFieldKey>2</QuantityFieldKey><ServiceOptions>4</ServiceOptions><DisplayOrder>1</DisplayOrder><Title>Units</Title><PromptType>TextLinks</PromptType></Welririx.Billing.QuantityField>"
            + "<Welririx.Billing.QuantityItem><QuantityItemKey>5</QuantityItemKey><QuantityField>2</QuantityField><DisplayOrder>1</DisplayOrder><Title>Small</Title><IsDefault>True</IsDefault></Welririx.Billing.QuantityItem>"
            + "<Welririx.Billing.QuantityItem><QuantityItemKey>6</QuantityItemKey><QuantityField>2</QuantityField><DisplayOrder>2</DisplayOrder><Title>Large</Title></Welririx.Billing.QuantityItem>";

        /// <summary>A new field on a new account class, which the tree creates with no asset.</summary>
        private static AppletRuntime NewField(string promptType = "TextLinks")
        {
            // Starts on Data alone, so the account class, option and field are all created through
            // the tree and the editor.
            var runtime = Start(Data);
            Ok(Click(runtime, "2@ACCOUNTCLASS", "OnClickCreateAccountClass"));
            // Saving account class RES creates the option that the new field then belongs to.
            Type(runtime, "ebClass=RES");
            Ok(runtime.Raise("OnSaveAccountDistrict"));
            Ok(runtime.Raise("OnClickRowAddQuantityField"));
            Type(runtime, "ebFieldTitle=Units");
            // A null prompt type leaves the field without one. Otherwise the swap handler is
            // raised after the pick.
            if (promptType != null)
            {
                Type(runtime, "ddPromptType=" + promptType);
                Ok(runtime.Raise("OnSelectDropDownSwapPromptType"));
            }
            return runtime;
        }

        private static void AddItem(AppletRuntime runtime, params string[] values)
        {
            // Opens a blank item, fills it from "id=value" pairs and saves it to the field's item
            // grid.
            Ok(runtime.Raise("OnClickItemTypeNewItem"));
            Type(runtime, values);
            Ok(runtime.Raise("OnClickItemHelpSave"));
        }

        /// <summary>
        /// Returns the titles as the item grid shows them, in its row order.
        /// </summary>
        private static string[] Titles(AppletRuntime runtime) { return Rows(runtime, "grdItemTypes").Select(r => r["gcItemType"].ToString()).ToArray(); }

        [Fact]
        public void AFieldWithTwoItemTypesAndHelpLinksIsAddedToTheOption()
        {
            var runtime = NewField();
            Ok(runtime.Raise("OnClickItemTypeNewItem"));
            Type(runtime, "ebTitle=Small", "ebMaximumQuantity=3", "chkDefault=true");
            // A help link row is added with key 0, and its article, 4, is chosen through that grid
            // cell's popup before OnClickItemHelpAdd and the item save.
            Ok(EditGrid(runtime, "grdItemHelpLinks", "add", "0", "gcLinkText=Sizes"));
            Ok(runtime.Raise("OnClickKnowledgeBase@grdItemHelpLinks!gcKnowledgeBaseDescription"));
            Ok(runtime.Raise("OnSelectRow", "4"));
            Ok(runtime.Raise("OnClickItemHelpAdd"));
            Ok(runtime.Raise("OnClickItemHelpSave"));
            // Large is added with no maximum and no default.
            AddItem(runtime, "ebTitle=Large");
            Assert.Equal(new[] { "Small", "Large" }, Titles(runtime));
            // The field's own help link takes article 2 in the same way, and then the field is
            // saved.
            Ok(EditGrid(runtime, "grdHelpLinks", "add", "0", "gcLinkText=About units"));
            Ok(runtime.Raise("OnClickKnowledgeBase@grdHelpLinks!gcKnowledgeBaseDescription"));
            Ok(runtime.Raise("OnSelectRow", "2"));
            Ok(runtime.Raise("OnClickQuantityFieldHelpAdd"));
            Ok(runtime.Raise("OnClickQuantityFieldSave"));

            Assert.Equal(new[] { "Units" }, Rows(runtime, "grdQuantityField").Select(r => r["gcTitle"].ToString()));
            var field = Saved("QuantityField").Single();
            // The saved field points at the only option, the one created by saving RES.
            Assert.Equal(Saved("ServiceOptions").Single()["ServiceOptionsKey"], field["ServiceOptions"]);
            var items = Saved("QuantityItem");
            Assert.Equal(new[] { "Small", "Large" }, items.Select(r => r["Title"].ToString()));
            // Each item row points at the saved field's key.
            Assert.All(items, i => Assert.Equal(field["QuantityFieldKey"], i["QuantityField"]));
            Assert.Equal("About units", Saved("QuantityFieldHelp").Single()["HelpLinkText"]);
            var itemHelp = Saved("QuantityItemHelp").Single();
            // The item help belongs to the first item, Small, and keeps article 4.
            Assert.Equal(items[0]["QuantityItemKey"], itemHelp["QuantityItem"]);
            Assert.Equal("4", itemHelp["KnowledgeBase"]);
        }

        [Fact]
        public void AFieldIsChangedAndDeletedUnlessItIsTheLastOneOfAnOptionInUse()
        {
            var runtime = OpenOption(Stored + Field, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            // The change handler takes field key 2 and loads its title and both items.
            Ok(runtime.Raise("OnClickRowChangeQuantityField", 2));
            Assert.Equal("Units", Find<EditBox>(runtime, "ebFieldTitle").Text);
            Assert.Equal(new[] { "Small", "Large" }, Titles(runtime));
            Type(runtime, "ebFieldTitle=Bedrooms");
            Ok(runtime.Raise("OnClickQuantityFieldSave"));
            Assert.Equal("Bedrooms", Saved("QuantityField").Single()["Title"]);
            // Renaming the field rewrites its row and leaves both item rows in place.
            Assert.Equal(2, Saved("QuantityItem").Length);

            // Marking grid row 2 for deletion and raising the delete handler asks
            // DeleteQuantityFieldConfirmation. Yes removes the field and its items from the file.
            Ok(EditGrid(runtime, "grdQuantityField", "delete", "2"));
            Ok(runtime.Raise("OnClickRowDeleteQuantityField"));
            Assert.Equal("DeleteQuantityFieldConfirmation", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("Yes"));
            Assert.Empty(Saved("QuantityField"));
            Assert.Empty(Saved("QuantityItem"));
        }

        [Fact]
        public void TheLastFieldOfAnOptionAnAddressUsesIsKept()
        {
            // An AddressService row uses option 4, and field 2 is its only field. Deletion is
            // therefore refused with RemoveQuantityField after Yes, and the field stays.
            var runtime = OpenOption(Stored + Field + "<Welririx.Billing.AddressService><AddressServiceKey>2</AddressServiceKey><ServiceOptions>4</ServiceOptions></Welririx.Billing.AddressService>", "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(EditGrid(runtime, "grdQuantityField", "delete", "2"));
            Ok(runtime.Raise("OnClickRowDeleteQuantityField"));
            Ok(runtime.Answer("Yes"));
            Assert.Contains("RemoveQuantityField", runtime.Messages);
            Assert.Single(Saved("QuantityField"));
        }

        /// <summary>
        /// Each case runs on a new field holding Small with maximum 2. The cases are minimum 3 over
        /// maximum 2, default 5 over maximum 2, a prompt question alone, and a field maximum of 1
        /// below the item's 2.
        /// </summary>
        [Theory]
        [InlineData("ebQuantityFieldMinimumQuantity=3;ebQuantityFieldMaximumQuantity=2", "INVALIDMinimumQuantity")]
        [InlineData("ebQuantityFieldDefaultQuantity=5;ebQuantityFieldMaximumQuantity=2", "DEFAULTQuantity")]
        [InlineData("ebPromptQuestion=How many units?", "ISDEFAULTSelected")]
        [InlineData("ebQuantityFieldMaximumQuantity=1", "INVALIDQuantityItemMaximumQuantity")]
        public void SavingAFieldRefusesInvalidInputAndSavesNothing(string changes, string message)
        {
            var runtime = NewField();
            AddItem(runtime, "ebTitle=Small", "ebMaximumQuantity=2");
            // Changes are "id=value" pairs joined by ';' and typed in order.
            Type(runtime, changes.Split(';'));
            Ok(runtime.Raise("OnClickQuantityFieldSave"));
            // Messages are matched by their ending, since validation messages carry a control
            // prefix.
            Assert.Contains(runtime.Messages.Concat(runtime.ValidationMessages), m => m.EndsWith(message));
            Assert.Empty(Saved("QuantityField"));
        }

        [Fact]
        public void AFieldNeedsAnItemType()
        {
            var runtime = NewField();
            // With no item types, the save is refused with REQUIREDQuantityItem.
            Ok(runtime.Raise("OnClickQuantityFieldSave"));
            Assert.Contains("REQUIREDQuantityItem", runtime.Messages);
            Assert.Empty(Saved("QuantityField"));
        }

        [Fact]
        public void AnItemTypeNeedsAPromptTypeFirst()
        {
            var runtime = NewField(null);
            // Without a prompt type, adding an item is refused and no row joins the grid.
            Ok(runtime.Raise("OnClickItemTypeNewItem"));
            Assert.Contains(runtime.Messages.Concat(runtime.ValidationMessages), m => m.EndsWith("NOTFOUNDPROMPTType"));
            Assert.Empty(Rows(runtime, "grdItemTypes"));
        }

        [Fact]
        public void ChangingThePromptTypeWithItemTypesAsksFirst()
        {
            var runtime = NewField();
            AddItem(runtime, "ebTitle=Small");
            Type(runtime, "ddPromptType=NumericFields");
            // With an item present, a new prompt type asks PROMPTTypeSelection first. No keeps
            // TextLinks on the QuantityField component of the open view.
            Ok(runtime.Raise("OnSelectDropDownSwapPromptType"));
            Assert.Equal("PROMPTTypeSelection", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("No"));
            Assert.Equal(MoveInItemPromptType.TextLinks, ((IQuantityField)runtime.OpenView.Applet.CompList.GetByID("QuantityField")).PromptType);
            Type(runtime, "ddPromptType=NumericFields");
            Ok(runtime.Raise("OnSelectDropDownSwapPromptType"));
            Ok(runtime.Answer("Yes"));
            // Yes swaps the prompt type control for the numeric one.
            Assert.Equal("ServiceDefinitionPromptTypeShowAllNumeric", Find<UserControlContainer>(runtime, "uccPromptType").Controls[0].ID);
        }

        [Fact]
        public void AnItemTypeIsDeletedAfterItsConfirmationUnlessAnAddressHasIt()
        {
            // An AddressQuantityItem row uses item 5, Small.
            var runtime = OpenOption(Stored + Field + "<Welririx.Billing.AddressQuantityItem><AddressQuantityItemKey>2</AddressQuantityItemKey><QuantityItemKey>5</QuantityItemKey></Welririx.Billing.AddressQuantityItem>", "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Raise("OnClickRowChangeQuantityField", 2));
            Ok(EditGrid(runtime, "grdItemTypes", "delete", "5"));
            Ok(runtime.Raise("OnClickItemTypeDeleteItem"));
            Assert.Equal("DELETEQuantityItemConfirmation", runtime.Boxes.Single().Text);
            // The confirmation comes first; only after Yes is the address use reported, and Small
            // is kept.
            Ok(runtime.Answer("Yes"));
            Assert.Contains("VALIDATEQuantityItemForAddress", runtime.Messages);
            // Large is unused, so it goes after its confirmation, leaving Small alone in the grid
            // and, once the field is saved, in the file.
            Ok(EditGrid(runtime, "grdItemTypes", "delete", "6"));
            Ok(runtime.Raise("OnClickItemTypeDeleteItem"));
            Ok(runtime.Answer("Yes"));
            Assert.Equal(new[] { "Small" }, Titles(runtime));
            Ok(runtime.Raise("OnClickQuantityFieldSave"));
            Assert.Equal(new[] { "5" }, Column("QuantityItem", "QuantityItemKey"));
        }

        [Fact]
        public void AnItemTypeMarkedDeletedCountsNotAgainstTheFieldMaximum()
        {
            // Replace changes every match, so both items get a minimum of 2, under a field maximum
            // of 4.
            var field = Field.Replace("<Title>Units</Title>", "<Title>Units</Title><MaximumQuantity>4</MaximumQuantity>")
                .Replace("<QuantityField>2</QuantityField>", "<QuantityField>2</QuantityField><MinumumQuantity>2</MinumumQuantity>");
            var runtime = OpenOption(Stored + field, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Raise("OnClickRowChangeQuantityField", 2));
            Ok(EditGrid(runtime, "grdItemTypes", "delete", "6"));
            Ok(runtime.Raise("OnClickItemTypeDeleteItem"));
            Ok(runtime.Answer("Yes"));
            // Small's minimum of 2 plus Medium's 2 makes 4, within the field maximum of 4.
            // Counting the deleted Large's 2 as well would make 6 and exceed it.
            AddItem(runtime, "ebTitle=Medium", "ebMinimumQuantity=2");
            Assert.Empty(runtime.ValidationMessages);
            Assert.Equal(new[] { "Small", "Medium" }, Titles(runtime));
        }

        [Fact]
        public void ClosingAFieldAsksAndSavesNothing()
        {
            var runtime = NewField();
            AddItem(runtime, "ebTitle=Small");
            // Closing with an unsaved item asks CONFIRMClose. Yes returns to the
            // ManageServiceDefinition view without writing the field.
            Ok(runtime.Raise("OnClickQuantityFieldClose"));
            Assert.Equal("CONFIRMClose", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("Yes"));
            Assert.Equal("ManageServiceDefinition", runtime.OpenView.Root.ID);
            Assert.Empty(Saved("QuantityField"));
        }
    }
}

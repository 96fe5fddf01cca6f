/*
 * Drives the garbage field and item pages of a service option. Each test opens option 4 of
 * definition 2 through its branch and node, adds or changes a field with its items and help links,
 * then checks the messages, the grids and the saved rows. NewField and AddItem give the usual
 * order of steps: the field page opens from the option page, and each item page opens from the
 * field page and saves back into it. Typed values take the form control=value.
 */
using System.Linq;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Xunit;
using static Welririx.Billing.Tests.Harness;

namespace Welririx.Billing.Tests
{
    public class GarbageTests
    {
        /// <summary>
        /// The Replace adds IsForOwners and an AssetType of SolidWaste to option 4's row, right
        /// after its Class element.
        /// </summary>
        private static readonly string Data = Definition(2, "Waste", "Address") + Shipped
            + Option(4, 2, "", "RES").Replace("</Class>", "</Class><IsForOwners>True</IsForOwners><AssetType>SolidWaste</AssetType>");

        /// <summary>
        /// Stored field 2 belongs to option 4 and has items 5 and 6, and item 5 is the default.
        /// </summary>
        private const string Field = "<Welririx.Billing.GarbageField><GarbageFieldKey>2</GarbageFieldKey><ServiceOptions>4</ServiceOptions><DisplayOrder>1</DisplayOrder><Title>Bins</Title><Contents>GENERAL</Contents><PromptType>TextLinks</PromptType></Welririx.Billing.GarbageField>"
            + "<Welririx.Billing.GarbageItem><GarbageItemKey>5</GarbageItemKey><GarbageField>2</GarbageField><DisplayOrder>1</DisplayOrder><Description>240 litre</Description><IsDefault>True</IsDefault></Welririx.Billing.GarbageItem>"
            + "<Welririx.Billing.GarbageItem><GarbageItemKey>6</GarbageItemKey><GarbageField>2</GarbageField><DisplayOrder>2</DisplayOrder><Description>120 litre</Description></Welririx.Billing.GarbageItem>";

        /// <summary>
        /// Clicks the account-class branch and then option 4's node, and starts a new field, which
        /// lands on ServiceDefinitionGarbageField.
        /// </summary>
        private static AppletRuntime NewField(string rows)
        {
            var runtime = OpenOption(rows, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Raise("OnClickRowAddGarbageField"));
            return runtime;
        }

        /// <summary>
        /// Values are typed between opening and saving the item page, so a refused save leaves that
        /// page open.
        /// </summary>
        private static void AddItem(AppletRuntime runtime, params string[] values)
        {
            Ok(runtime.Raise("OnClickAddGarbageItem"));
            Type(runtime, values);
            Ok(runtime.Raise("OnSaveGarbageItem"));
        }

        [Fact]
        public void AFieldWithTwoItemsAndAHelpLinkIsAddedToTheOption()
        {
            var runtime = NewField(Data);
            Assert.Equal("ServiceDefinitionGarbageField", runtime.OpenView.Root.ID);
            Type(runtime, "ebTitle=Bins", "ebContents=GENERAL");
            AddItem(runtime, "ebDesc=240 litre", "ebCapacity=240", "ddbMeasurement=Litre", "chkDefaultIncrement=true");
            AddItem(runtime, "ebDesc=120 litre", "ebCapacity=120");
            // The field page's item grid lists the items in the order they were added.
            Assert.Equal(new[] { "240 litre", "120 litre" }, Rows(runtime, "gdGarbageItems").Select(r => r["gcDescription"].ToString()));
            // A new help row at grid key 0 gets its link text. The knowledge base event on that
            // row's gcKnowledgeBase column is answered by OnSelectRow with key 4, which is the
            // value the saved help holds.
            Ok(EditGrid(runtime, "gdHelpLink", "add", "0", "gcLinkText=Bin sizes"));
            Ok(runtime.Raise("OnClickKnowledgeBase@gdHelpLink!gcKnowledgeBase"));
            Ok(runtime.Raise("OnSelectRow", "4"));
            Ok(runtime.Raise("OnClickAddGarbageFieldHelp"));
            Assert.Equal("Bin sizes", Rows(runtime, "gdHelpLink").Single()["gcKnowledgeBase"]);
            Ok(runtime.Raise("OnSaveGarbageField"));

            // Saving the field returns to ManageServiceDefinition, where the field is listed by
            // its title.
            Assert.Equal("ManageServiceDefinition", runtime.OpenView.Root.ID);
            Assert.Equal(new[] { "Bins" }, Rows(runtime, "grdGarbageField").Select(r => r["gcTitle"].ToString()));
            var field = Saved("GarbageField").Single();
            Assert.Equal("4", field["ServiceOptions"]);
            var items = Saved("GarbageItem");
            Assert.Equal(new[] { "240 litre", "120 litre" }, items.Select(r => r["Description"].ToString()));
            // Every item points at the new field's key, and only the first item, given Litre, has
            // a unit.
            Assert.All(items, i => Assert.Equal(field["GarbageFieldKey"], i["GarbageField"]));
            Assert.Equal("Litre", items[0]["CapacityUOM"]);
            var help = Saved("GarbageFieldHelp").Single();
            Assert.Equal("4", help["KnowledgeBase"]);
            Assert.Equal("Bin sizes", help["HelpLinkText"]);
        }

        [Fact]
        public void AFieldIsChangedAndDeletedUnlessItIsTheLastOneOfAnOptionInUse()
        {
            var runtime = OpenOption(Data + Field, "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            // Field 2 opens by its key, and its page shows the stored title and both items.
            Ok(runtime.Raise("OnClickRowChangeGarbageField", 2));
            Assert.Equal("Bins", Find<EditBox>(runtime, "ebTitle").Text);
            Assert.Equal(2, Rows(runtime, "gdGarbageItems").Length);
            Type(runtime, "ebTitle=Wheelie bins");
            Ok(runtime.Raise("OnSaveGarbageField"));
            Assert.Equal("Wheelie bins", Saved("GarbageField").Single()["Title"]);

            // Deleting a field asks DeleteGarbageFieldConfirmation. On Yes, the field and both of
            // its items are gone from the store.
            Ok(EditGrid(runtime, "grdGarbageField", "delete", "2"));
            Ok(runtime.Raise("OnClickRowDeleteGarbageField"));
            Assert.Equal("DeleteGarbageFieldConfirmation", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("Yes"));
            Assert.Empty(Saved("GarbageField"));
            Assert.Empty(Saved("GarbageItem"));
        }

        [Fact]
        public void TheLastFieldOfAnOptionAnAddressUsesIsKept()
        {
            // An address service uses option 4, so even after Yes its last field is kept and
            // RemoveGarbageField is posted.
            var runtime = OpenOption(Data + Field + "<Welririx.Billing.AddressService><AddressServiceKey>2</AddressServiceKey><ServiceOptions>4</ServiceOptions></Welririx.Billing.AddressService>", "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(EditGrid(runtime, "grdGarbageField", "delete", "2"));
            Ok(runtime.Raise("OnClickRowDeleteGarbageField"));
            Ok(runtime.Answer("Yes"));
            Assert.Contains("RemoveGarbageField", runtime.Messages);
            Assert.Single(Saved("GarbageField"));
        }

        /// <summary>
        /// Each case starts from a valid field with one item and then types one or two values split
        /// at ';'. Examples are a minimum of 3 over a maximum of 2, or increment and decrement
        /// requests with no swap request. The key word may come as a message or a validation
        /// message, and no field row may be saved.
        /// </summary>
        [Theory]
        [InlineData("ebIncrementService=NOSUCH", "InvalidServiceRequest")]
        [InlineData("ebIncrementService=BINADD;ebDecrementService=BINREMOVE", "BlankSwapServiceReq")]
        [InlineData("ebContents=NOSUCH", "SelectContents")]
        [InlineData("ebMinimumQuantity=3;ebMaximumQuantity=2", "GarbageFieldInvalidMinQty")]
        [InlineData("ebPromptQuestion=How many bins?", "SelectDefaultFlag")]
        public void SavingAFieldRefusesInvalidInputAndSavesNothing(string changes, string message)
        {
            var runtime = NewField(Data);
            Type(runtime, "ebTitle=Bins", "ebContents=GENERAL");
            AddItem(runtime, "ebDesc=240 litre");
            Type(runtime, changes.Split(';'));
            Ok(runtime.Raise("OnSaveGarbageField"));
            Assert.Contains(runtime.Messages.Concat(runtime.ValidationMessages), m => m.EndsWith(message));
            Assert.Empty(Saved("GarbageField"));
        }

        [Fact]
        public void SavingAnItemRefusesASecondDefaultAndItemsOverTheFieldsMaximum()
        {
            var runtime = NewField(Data);
            Type(runtime, "ebTitle=Bins", "ebContents=GENERAL");
            AddItem(runtime, "ebDesc=240 litre", "chkDefaultIncrement=true");
            // A second item also flagged default is refused with IsDefaultFlag, and its page stays
            // open for correction.
            AddItem(runtime, "ebDesc=120 litre", "chkDefaultIncrement=true");
            Assert.Contains("IsDefaultFlag", runtime.Messages);
            Assert.Equal("ServiceDefinitionGarbageItem", runtime.OpenView.Root.ID);
            Type(runtime, "chkDefaultIncrement=false", "ebMaxQty=5");
            Ok(runtime.Raise("OnSaveGarbageItem"));
            // The item's maximum of 5 is over the field's maximum of 3, so the field save posts
            // InvalidMaxQty and stores nothing.
            Type(runtime, "ebMaximumQuantity=3");
            Ok(runtime.Raise("OnSaveGarbageField"));
            Assert.Contains("InvalidMaxQty", runtime.Messages);
            Assert.Empty(Saved("GarbageField"));
        }

        [Fact]
        public void ChangingThePromptTypeWithItemsAsksFirst()
        {
            var runtime = NewField(Data);
            Type(runtime, "ebTitle=Bins", "ebContents=GENERAL");
            AddItem(runtime, "ebDesc=240 litre");
            // Changing the prompt type once items exist asks PromptType. Answering Yes switches to
            // NumericField and loads ServiceDefinitionRangeText into uccText.
            Type(runtime, "drpPromptType=NumericField");
            Ok(runtime.Raise("OnClickPromptType"));
            Assert.Equal("PromptType", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("Yes"));
            Assert.Equal("ServiceDefinitionRangeText", Find<UserControlContainer>(runtime, "uccText").Controls[0].ID);
            // Answering No to the next change puts the dropdown back to NumericField, which is
            // what gets saved.
            Type(runtime, "drpPromptType=RadioButtons");
            Ok(runtime.Raise("OnClickPromptType"));
            Ok(runtime.Answer("No"));
            Assert.Equal("NumericField", Find<DropDownBox>(runtime, "drpPromptType").SelectedValue);
            Ok(runtime.Raise("OnSaveGarbageField"));
            Assert.Equal("NumericField", Saved("GarbageField").Single()["PromptType"]);
        }

        [Fact]
        public void TheRequestTypesAndContentsArePickedFromTheirLookups()
        {
            var runtime = NewField(Data);
            Type(runtime, "ebTitle=Bins");
            AddItem(runtime, "ebDesc=240 litre");
            // Each request-type popup is raised for its edit box and answered by OnSelectRow with
            // a code, which then shows in that box.
            foreach (string pick in new[] { "ebIncrementService=BINADD", "ebDecrementService=BINREMOVE", "ebSwapService=BINSWAP" })
            {
                Ok(runtime.Raise("OnRequestTypePopup@" + pick.Split('=')[0]));
                Ok(runtime.Raise("OnSelectRow", pick.Split('=')[1]));
            }
            Assert.Equal("BINREMOVE", Find<EditBox>(runtime, "ebDecrementService").Text);
            // Contents are picked the same way, and the box keeps the picked text RECYCLE.
            Ok(runtime.Raise("OnClickContentsPopup@ebContents"));
            Ok(runtime.Raise("OnSelectRow", "RECYCLE"));
            Assert.Equal("RECYCLE", Find<EditBox>(runtime, "ebContents").Text);
            Ok(runtime.Raise("OnSaveGarbageField"));
            var field = Saved("GarbageField").Single();
            // The field stores request types by key rather than by code: BINADD, BINREMOVE and
            // BINSWAP are saved as 4, 5 and 6.
            Assert.Equal(new[] { "4", "5", "6" }, new[] { "IncrementRequestType", "DecrementRequestType", "SwapRequestType" }.Select(c => field[c].ToString()));
        }

        [Fact]
        public void AStoredItemIsEditedWithItsValues()
        {
            // The stored item 5 is given a capacity of 240 and quantities from 1 to 3.
            var runtime = OpenOption(Data + Field.Replace("<IsDefault>True</IsDefault>", "<IsDefault>True</IsDefault><Capacity>240</Capacity><MinimumQuantity>1</MinimumQuantity><MaximumQuantity>3</MaximumQuantity>"), "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Raise("OnClickRowChangeGarbageField", 2));
            // Item 5 opens with its stored values. Changing only its description keeps the
            // capacity, the quantities and the default flag when it is saved.
            Ok(runtime.Raise("OnClickUpdateGarbageItem", 5));
            Assert.Equal("240", Find<EditBox>(runtime, "ebCapacity").Text);
            Type(runtime, "ebDesc=240 litre bin");
            Ok(runtime.Raise("OnSaveGarbageItem"));
            Ok(runtime.Raise("OnSaveGarbageField"));
            var item = Saved("GarbageItem").First();
            Assert.Equal(new[] { "240 litre bin", "240", "1", "3", "True" }, new[] { "Description", "Capacity", "MinimumQuantity", "MaximumQuantity", "IsDefault" }.Select(c => item[c].ToString()));
        }

        [Fact]
        public void AnItemIsDeletedAfterItsConfirmationUnlessAnAddressHasIt()
        {
            // An address holds item 5, so after Yes its delete posts VALIDATEGarbageItemForAddress
            // and the item stays. Item 6 leaves both the grid and the store.
            var runtime = OpenOption(Data + Field + "<Welririx.Billing.AddressGarbageItem><AddressGarbageItemKey>2</AddressGarbageItemKey><GarbageItemKey>5</GarbageItemKey></Welririx.Billing.AddressGarbageItem>", "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Raise("OnClickRowChangeGarbageField", 2));
            Ok(EditGrid(runtime, "gdGarbageItems", "delete", "5"));
            Ok(runtime.Raise("OnClickDeleteGarbageItem"));
            Assert.Equal("DeleteGarbageItemConfirm", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("Yes"));
            Assert.Contains("VALIDATEGarbageItemForAddress", runtime.Messages);
            Ok(EditGrid(runtime, "gdGarbageItems", "delete", "6"));
            Ok(runtime.Raise("OnClickDeleteGarbageItem"));
            Ok(runtime.Answer("Yes"));
            Assert.Equal(new[] { "240 litre" }, Rows(runtime, "gdGarbageItems").Select(r => r["gcDescription"].ToString()));
            Ok(runtime.Raise("OnSaveGarbageField"));
            Assert.Equal(new[] { "5" }, Column("GarbageItem", "GarbageItemKey"));
        }

        [Fact]
        public void AnItemFlaggedDeleteIsLeftOutOfTheFieldsLimits()
        {
            // string.Replace acts on every match, so both items get a minimum of 2, and the field
            // gets a maximum of 3.
            var runtime = OpenOption(Data + Field.Replace("<PromptType>", "<MaximumQuantity>3</MaximumQuantity><PromptType>").Replace("</Description>", "</Description><MinimumQuantity>2</MinimumQuantity>"), "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Raise("OnClickRowChangeGarbageField", 2));
            // Item 6 is flagged delete first. With it left out, neither the edit of item 5 nor a
            // new item with minimum 1 raises a validation message, and the saved items are item 5
            // and the new one.
            Ok(EditGrid(runtime, "gdGarbageItems", "delete", "6"));
            Ok(runtime.Raise("OnClickDeleteGarbageItem"));
            Ok(runtime.Answer("Yes"));
            Ok(runtime.Raise("OnClickUpdateGarbageItem", 5));
            Type(runtime, "ebDesc=240 litre bin");
            Ok(runtime.Raise("OnSaveGarbageItem"));
            Assert.Empty(runtime.ValidationMessages);
            AddItem(runtime, "ebDesc=60 litre", "ebMinQty=1");
            Assert.Empty(runtime.ValidationMessages);
            Ok(runtime.Raise("OnSaveGarbageField"));
            Assert.Equal(new[] { "240 litre bin", "60 litre" }, Column("GarbageItem", "Description"));
        }

        [Fact]
        public void AnItemsHelpIsChangedThoughAnotherItemHasAHelpOfTheSameKey()
        {
            // Template for a help row: its key, its item's key and its link text, all on knowledge
            // base 4.
            string help = "<Welririx.Billing.GarbageItemHelp><GarbageItemHelpKey>{0}</GarbageItemHelpKey><GarbageItem>{1}</GarbageItem><HelpLinkText>{2}</HelpLinkText><KnowledgeBase>4</KnowledgeBase><DisplayOrder>1</DisplayOrder></Welririx.Billing.GarbageItemHelp>";
            var runtime = OpenOption(Data + Field + string.Format(help, 2, 5, "Sizes") + string.Format(help, 3, 6, "Colours"), "2@ACCOUNTCLASS", "2@ACCOUNTCLASS@4");
            Ok(runtime.Raise("OnClickRowChangeGarbageField", 2));
            Ok(runtime.Raise("OnClickUpdateGarbageItem", 5));
            Ok(EditGrid(runtime, "gdHelpLinkGarbageItem", "add", "0", "gcLinkText=Bins", "gcKnowledgeBaseKey=4", "gcKnowledgeBaseDesc=Bin sizes"));
            Ok(runtime.Raise("OnClickAddGarbageItemHelp"));
            // The change targets grid key 3 on item 5's page, which is also the stored key of item
            // 6's help. Item 6's Colours must stay, and the new link is saved as Bin sizes.
            Ok(EditGrid(runtime, "gdHelpLinkGarbageItem", "change", "3", "gcLinkText=Bin sizes"));
            Ok(runtime.Raise("OnClickUpdateGarbageItemHelp"));
            Ok(runtime.Raise("OnSaveGarbageItem"));
            Ok(runtime.Raise("OnSaveGarbageField"));
            Assert.Equal(new[] { "Sizes", "Colours", "Bin sizes" }, Column("GarbageItemHelp", "HelpLinkText"));
        }

        [Fact]
        public void ClosingAnItemAsksAndLeavesItUnsaved()
        {
            var runtime = NewField(Data);
            Ok(runtime.Raise("OnClickAddGarbageItem"));
            Type(runtime, "ebDesc=240 litre");
            // Closing an item page with typed values asks ConfirmClose. Answering Yes returns to
            // the field page and adds nothing to its item grid.
            Ok(runtime.Raise("OnClickGarbageItemClose"));
            Assert.Equal("ConfirmClose", runtime.Boxes.Single().Text);
            Ok(runtime.Answer("Yes"));
            Assert.Equal("ServiceDefinitionGarbageField", runtime.OpenView.Root.ID);
            Assert.Empty(Rows(runtime, "gdGarbageItems"));
        }
    }
}

<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionGarbageField" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar id="nbGargabeField" runat="server" />
<wx:GroupArea id="gaGarbageField" runat="server" Title="Garbage Field">
  <wx:EditBox id="ebTitle" runat="server" LabelText="Title" Required="true" />
  <wx:EditBox id="ebDescription" runat="server" LabelText="Description" />
  <wx:EditBox id="ebContents" runat="server" LabelText="Contents" />
  <wx:EditBox id="ebDefaultQuantity" runat="server" LabelText="Default quantity" Format="Numeric" />
  <wx:EditBox id="ebMinimumQuantity" runat="server" LabelText="Minimum quantity" Format="Numeric" />
  <wx:EditBox id="ebMaximumQuantity" runat="server" LabelText="Maximum quantity" Format="Numeric" />
  <wx:EditBox id="ebIncrementService" runat="server" LabelText="Increment service request" />
  <wx:EditBox id="ebDecrementService" runat="server" LabelText="Decrement service request" />
  <wx:EditBox id="ebSwapService" runat="server" LabelText="Swap service request" />
</wx:GroupArea>
<wx:GroupArea id="gaPickupDay" runat="server">
  <wx:Label id="lblPickupDayText" runat="server" />
  <wx:EditBox id="ebPickupText" runat="server" LabelText="Pickup text" />
  <wx:EditBox id="ebNumberOfPickups" runat="server" LabelText="Number of pickups" Format="Numeric" />
</wx:GroupArea>
<wx:GroupArea id="gaPromptQuestion" runat="server" Title="Move-in Setup">
  <wx:EditBox id="ebPromptQuestion" runat="server" LabelText="Prompt question" />
  <wx:DropDownBox id="drpPromptType" runat="server" LabelText="Prompt type" />
  <wx:UserControlContainer id="uccText" runat="server" />
</wx:GroupArea>
<wx:GroupArea id="gaGarbageItems" runat="server" Title="Items">
  <wx:Grid id="gdGarbageItems" runat="server" PrimaryColumn="gcGarbageItemKey">
    <wx:GridColumn id="gcGarbageItemKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcGarbageKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcItemDisplayOrder" runat="server" HideAlways="true" />
  </wx:Grid>
</wx:GroupArea>
<wx:GroupArea id="gaHelpLink" runat="server" Title="Help Links">
  <wx:GroupArea id="gaLink" runat="server">
    <wx:Grid id="gdHelpLink" runat="server" PrimaryColumn="gcGarbageFieldHelpKey">
      <wx:GridColumn id="gcGarbageFieldHelpKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcGarbageFieldKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcLinkText" runat="server" Header="Link Text" />
      <wx:GridColumn id="gcKnowledgeBase" runat="server" Header="Knowledge Base" />
      <wx:GridColumn id="gcDescriptionCode" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcDisplayOrder" runat="server" HideAlways="true" />
    </wx:Grid>
  </wx:GroupArea>
</wx:GroupArea>
<wx:GroupArea id="gaMoveOutSetup" runat="server" Title="Move-out Setup">
  <wx:EditBox id="ebMoveOutNotes" runat="server" LabelText="Notes" Format="MultiLine" />
  <wx:GroupArea id="gaGFMoveOutHelp" runat="server">
    <wx:Grid id="gdMoveOutHelpLink" runat="server" />
  </wx:GroupArea>
</wx:GroupArea>

<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionGarbageField" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar id="nbGargabeField" runat="server" />
<wx:GroupArea id="gaGarbageField" runat="server" Title="Garbage Field">
  <wx:EditBox id="ebTitle" runat="server" LabelText="Title" Bind="GarbageField.Title" Required="true" />
  <wx:EditBox id="ebDescription" runat="server" LabelText="Description" Bind="GarbageField.Description" />
  <wx:EditBox id="ebContents" runat="server" LabelText="Contents" Bind="GarbageField.Contents" />
  <wx:EditBox id="ebDefaultQuantity" runat="server" LabelText="Default quantity" Format="Numeric" />
  <wx:EditBox id="ebMinimumQuantity" runat="server" LabelText="Minimum quantity" Bind="GarbageField.MinimumQuantity" Format="Numeric" />
  <wx:EditBox id="ebMaximumQuantity" runat="server" LabelText="Maximum quantity" Bind="GarbageField.MaximumQuantity" Format="Numeric" />
  <wx:EditBox id="ebIncrementService" runat="server" LabelText="Increment service request" Bind="GarbageField.IncrementRequestType.Code" />
  <wx:EditBox id="ebDecrementService" runat="server" LabelText="Decrement service request" Bind="GarbageField.DecrementRequestType.Code" />
  <wx:EditBox id="ebSwapService" runat="server" LabelText="Swap service request" Bind="GarbageField.SwapRequestType.Code" />
</wx:GroupArea>
<wx:GroupArea id="gaPickupDay" runat="server">
  <wx:Label id="lblPickupDayText" runat="server" />
  <wx:EditBox id="ebPickupText" runat="server" LabelText="Pickup text" />
  <wx:EditBox id="ebNumberOfPickups" runat="server" LabelText="Number of pickups" Format="Numeric" />
</wx:GroupArea>
<wx:GroupArea id="gaPromptQuestion" runat="server" Title="Move-in Setup">
  <wx:EditBox id="ebPromptQuestion" runat="server" LabelText="Prompt question" Bind="GarbageField.MoveInPrompt" />
  <wx:DropDownBox id="drpPromptType" runat="server" LabelText="Prompt type" Bind="GarbageField.PromptType" />
  <wx:UserControlContainer id="uccText" runat="server" />
</wx:GroupArea>
<wx:GroupArea id="gaGarbageItems" runat="server" Title="Items">
  <wx:Grid id="gdGarbageItems" runat="server" PrimaryColumn="gcGarbageItemKey">
    <wx:GridColumn id="gcGarbageItemKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcGarbageKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcItemDisplayOrder" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcCapacity" runat="server" Header="Capacity" />
    <wx:GridColumn id="gcUom" runat="server" Header="Unit" />
    <wx:GridColumn id="gcDescription" runat="server" Header="Description" />
    <wx:GridColumn id="gcDefault" runat="server" Header="Default" />
    <wx:GridColumn id="gcMin" runat="server" Header="Min" />
    <wx:GridColumn id="gcMax" runat="server" Header="Max" />
  </wx:Grid>
</wx:GroupArea>
<wx:GroupArea id="gaHelpLink" runat="server" Title="Help Links">
  <wx:GroupArea id="gaLink" runat="server">
    <wx:Grid id="gdHelpLink" runat="server" PrimaryColumn="gcGarbageFieldHelpKey">
      <wx:GridColumn id="gcGarbageFieldHelpKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcGarbageFieldKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcDisplayOrder" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcDescriptionCode" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcLinkText" runat="server" Header="Link Text" />
      <wx:GridColumn id="gcKnowledgeBase" runat="server" Header="Knowledge Base" />
    </wx:Grid>
  </wx:GroupArea>
</wx:GroupArea>
<wx:GroupArea id="gaMoveOutSetup" runat="server" Title="Move-out Setup">
  <wx:EditBox id="ebMoveOutNotes" runat="server" LabelText="Notes" Format="MultiLine" />
  <wx:GroupArea id="gaGFMoveOutHelp" runat="server">
    <wx:Grid id="gdMoveOutHelpLink" runat="server" PrimaryColumn="gcGarbageFieldMoveOutHelpKey">
      <wx:GridColumn id="gcGarbageFieldMoveOutHelpKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcMoveOutGarbageFieldKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcGFMoveOutDisplayOrder" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcGFMoveOutDescriptionCode" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcGFMoveOutLinkText" runat="server" Header="Link Text" />
      <wx:GridColumn id="gcGFMoveOutKnowledgeBase" runat="server" Header="Knowledge Base" />
    </wx:Grid>
  </wx:GroupArea>
</wx:GroupArea>

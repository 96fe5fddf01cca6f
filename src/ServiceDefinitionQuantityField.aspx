<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionQuantityField" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar id="navBar" runat="server">
  <wx:Button id="button1" runat="server" />
</wx:NavigationBar>
<wx:DropDownItem id="ddiTextLink" runat="server" Text="Text Links" Value="TextLinks" />
<wx:DropDownItem id="ddiRadioButton" runat="server" Text="Radio Buttons" Value="RadioButtons" />
<wx:DropDownItem id="ddiShowAll" runat="server" Text="Show All" Value="NumericFields" />
<wx:GroupArea id="gaQuantityField" runat="server" Title="Quantity Field">
  <wx:EditBox id="ebFieldTitle" runat="server" LabelText="Title" Bind="QuantityField.Title" Required="true" />
  <wx:EditBox id="ebQuantityFieldDescriptions" runat="server" LabelText="Description" Bind="QuantityField.Description" />
  <wx:EditBox id="ebQuantityFieldDefaultQuantity" runat="server" LabelText="Default quantity" Bind="QuantityField.DefaultQuantity" Format="Numeric" />
  <wx:EditBox id="ebQuantityFieldMinimumQuantity" runat="server" LabelText="Minimum quantity" Bind="QuantityField.MinimumQuantity" Format="Numeric" />
  <wx:EditBox id="ebQuantityFieldMaximumQuantity" runat="server" LabelText="Maximum quantity" Bind="QuantityField.MaximumQuantity" Format="Numeric" />
  <wx:EditBox id="ebPromptQuestion" runat="server" LabelText="Prompt question" Bind="QuantityField.MoveInPrompt" />
  <wx:DropDownBox id="ddPromptType" runat="server" LabelText="Prompt type" Bind="QuantityField.PromptType" />
  <wx:UserControlContainer id="uccPromptType" runat="server" />
</wx:GroupArea>
<wx:Grid id="grdItemTypes" runat="server" PrimaryColumn="gcQuantityItemKey">
  <wx:GridColumn id="gcQIDisplayOrder" runat="server" HideAlways="true" />
  <wx:GridColumn id="gcQuantityItemKey" runat="server" HideAlways="true" />
  <wx:GridColumn id="gcQuantityItemQuantityFieldKey" runat="server" HideAlways="true" />
  <wx:GridColumn id="gcItemType" runat="server" Header="Item Type" />
  <wx:GridColumn id="gcDescription" runat="server" Header="Description" />
  <wx:GridColumn id="gcDefault" runat="server" Header="Default" />
  <wx:GridColumn id="gcMin" runat="server" Header="Min" />
  <wx:GridColumn id="gcMax" runat="server" Header="Max" />
  <wx:GridColumn id="gcMode" runat="server" HideAlways="true" />
</wx:Grid>
<wx:GroupArea id="gaHelpLinks" runat="server" Title="Help Links">
  <wx:Grid id="grdHelpLinks" runat="server" PrimaryColumn="gcQuantityFieldHelpKey">
    <wx:GridColumn id="gcQuantityFieldHelpKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcQuantityFieldKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcKnowledgeBaseKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcDisplayOrder" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcLinkText" runat="server" Header="Link Text" />
    <wx:GridColumn id="gcKnowledgeBaseDescription" runat="server" Header="Knowledge Base" />
    <wx:GridColumn id="gcStatus" runat="server" HideAlways="true" />
  </wx:Grid>
</wx:GroupArea>
<wx:GroupArea id="gaMoveOutSetup" runat="server" Title="Move-out Setup">
  <wx:EditBox id="ebMoveOutNotes" runat="server" LabelText="Notes" Format="MultiLine" />
  <wx:GroupArea id="gaQFMoveOutHelp" runat="server">
    <wx:Grid id="grdMoveOutHelpLink" runat="server" PrimaryColumn="gcQuantityFieldMoveOutHelpKey">
      <wx:GridColumn id="gcQuantityFieldMoveOutHelpKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcMoveOutQuantityFieldKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcQFMoveOutKnowledgeBaseKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcQFMoveOutDisplayOrder" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcQFMoveOutLinkText" runat="server" Header="Link Text" />
      <wx:GridColumn id="gcQFMoveOutKnowledgeBaseDescription" runat="server" Header="Knowledge Base" />
      <wx:GridColumn id="gcStatus" runat="server" HideAlways="true" />
    </wx:Grid>
  </wx:GroupArea>
</wx:GroupArea>

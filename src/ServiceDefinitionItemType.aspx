<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionItemType" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar id="navBar" runat="server" />
<wx:GroupArea id="gaItemType" runat="server" Title="Item Type">
  <wx:EditBox id="ebTitle" runat="server" LabelText="Title" Bind="QuantityItem.Title" Required="true" />
  <wx:EditBox id="ebFieldDescription" runat="server" LabelText="Description" Bind="QuantityItem.Description" />
  <wx:EditBox id="ebDefaultQuantity" runat="server" LabelText="Default quantity" Bind="QuantityItem.DefaultQuantity" Format="Numeric" />
  <wx:EditBox id="ebMinimumQuantity" runat="server" LabelText="Minimum quantity" Bind="QuantityItem.MinumumQuantity" Format="Numeric" />
  <wx:EditBox id="ebMaximumQuantity" runat="server" LabelText="Maximum quantity" Bind="QuantityItem.MaximumQuantity" Format="Numeric" />
</wx:GroupArea>
<wx:GroupArea id="gaMoveInSetup" runat="server" Title="Move-in Setup">
  <wx:UserControlContainer id="uccMoveInSetup" runat="server" />
</wx:GroupArea>
<wx:GroupArea id="gaHelpLinks" runat="server" Title="Help Links">
  <wx:Grid id="grdItemHelpLinks" runat="server" PrimaryColumn="gcQuantityItemHelpKey">
    <wx:GridColumn id="gcQuantityItemHelpKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcQuantityItemKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcKnowledgeBaseKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcDisplayOrder" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcLinkText" runat="server" Header="Link Text" />
    <wx:GridColumn id="gcKnowledgeBaseDescription" runat="server" Header="Knowledge Base" />
    <wx:GridColumn id="gcStatus" runat="server" HideAlways="true" />
  </wx:Grid>
</wx:GroupArea>

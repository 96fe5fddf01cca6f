<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionItemType" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar id="navBar" runat="server" />
<wx:GroupArea id="gaItemType" runat="server" Title="Item Type">
  <wx:EditBox id="ebTitle" runat="server" LabelText="Title" Required="true" />
  <wx:EditBox id="ebFieldDescription" runat="server" LabelText="Description" />
  <wx:EditBox id="ebDefaultQuantity" runat="server" LabelText="Default quantity" Format="Numeric" />
  <wx:EditBox id="ebMinimumQuantity" runat="server" LabelText="Minimum quantity" Format="Numeric" />
  <wx:EditBox id="ebMaximumQuantity" runat="server" LabelText="Maximum quantity" Format="Numeric" />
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
  </wx:Grid>
</wx:GroupArea>

<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionGarbageItem" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="btnSave" runat="server" Text="Save" />
  <wx:Button id="btnSpacer" runat="server" />
  <wx:Button id="btnClose" runat="server" Text="Close" />
  <wx:Button id="btnHelp" runat="server" Text="Help" />
</wx:NavigationBar>
<wx:GroupArea id="gaGarbageItem" runat="server" Title="Garbage Item">
  <wx:EditBox id="ebCapacity" runat="server" LabelText="Capacity" Format="Numeric" />
  <wx:DropDownBox id="ddbMeasurement" runat="server" LabelText="Unit" />
  <wx:EditBox id="ebDesc" runat="server" LabelText="Description" />
  <wx:EditBox id="ebDefaultQty" runat="server" LabelText="Default quantity" Format="Numeric" />
  <wx:EditBox id="ebMinQty" runat="server" LabelText="Minimum quantity" Format="Numeric" />
  <wx:EditBox id="ebMaxQty" runat="server" LabelText="Maximum quantity" Format="Numeric" />
</wx:GroupArea>
<wx:GroupArea id="gaServiceReqInstructs" runat="server" Title="Service Request Instructions">
  <wx:Label id="lblIncrementText" runat="server" />
  <wx:EditBox id="ebIncrementText" runat="server" />
  <wx:Label id="lblDecrementText" runat="server" />
  <wx:EditBox id="ebDecrementText" runat="server" />
</wx:GroupArea>
<wx:UserControlContainer id="uccMoveInSetup" runat="server" />
<wx:GroupArea id="gaHelpLinkGarbageItem" runat="server" Title="Help Links">
  <wx:Grid id="gdHelpLinkGarbageItem" runat="server" PrimaryColumn="gcGarbageItemHelpKey">
    <wx:GridColumn id="gcGarbageItemHelpKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcGarbageItemKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcKnowledgeBaseKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcDisplayOrder" runat="server" HideAlways="true" />
  </wx:Grid>
</wx:GroupArea>

<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionGarbageItem" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="btnSave" runat="server" Text="Save" />
  <wx:Button id="btnSpacer" runat="server" />
  <wx:Button id="btnClose" runat="server" Text="Close" />
  <wx:Button id="btnHelp" runat="server" Text="Help" />
</wx:NavigationBar>
<wx:GroupArea id="gaGarbageItem" runat="server" Title="Garbage Item">
  <wx:EditBox id="ebCapacity" runat="server" LabelText="Capacity" Bind="GarbageItem.Capacity" Format="Numeric" />
  <wx:DropDownBox id="ddbMeasurement" runat="server" LabelText="Unit" Bind="GarbageItem.CapacityUOM" />
  <wx:EditBox id="ebDesc" runat="server" LabelText="Description" Bind="GarbageItem.Description" Required="true" />
  <wx:EditBox id="ebDefaultQty" runat="server" LabelText="Default quantity" Bind="GarbageItem.DefaultQuantity" Format="Numeric" />
  <wx:EditBox id="ebMinQty" runat="server" LabelText="Minimum quantity" Bind="GarbageItem.MinimumQuantity" Format="Numeric" />
  <wx:EditBox id="ebMaxQty" runat="server" LabelText="Maximum quantity" Bind="GarbageItem.MaximumQuantity" Format="Numeric" />
</wx:GroupArea>
<wx:GroupArea id="gaServiceReqInstructs" runat="server" Title="Service Request Instructions">
  <wx:Label id="lblIncrementText" runat="server" Text="Increment" />
  <wx:EditBox id="ebIncrementText" runat="server" Bind="GarbageItem.IncrementServiceRequestText" />
  <wx:Label id="lblDecrementText" runat="server" Text="Decrement" />
  <wx:EditBox id="ebDecrementText" runat="server" Bind="GarbageItem.DecrementServiceRequestText" />
</wx:GroupArea>
<wx:Label id="lblSetup" runat="server" />
<wx:UserControlContainer id="uccMoveInSetup" runat="server" />
<wx:GroupArea id="gaHelpLinkGarbageItem" runat="server" Title="Help Links">
  <wx:Grid id="gdHelpLinkGarbageItem" runat="server" PrimaryColumn="gcGarbageItemHelpKey">
    <wx:GridColumn id="gcGarbageItemHelpKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcGarbageItemKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcKnowledgeBaseKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcDisplayOrder" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcLinkText" runat="server" Header="Link Text" />
    <wx:GridColumn id="gcKnowledgeBaseDesc" runat="server" Header="Knowledge Base" />
    <wx:GridColumn id="gcMode" runat="server" HideAlways="true" />
  </wx:Grid>
</wx:GroupArea>

<%@ Control Language="c#" Inherits="Welririx.Billing.ServiceDefinitionTradeWasteTypeGrid" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupArea id="gaTradeWasteType" runat="server" Title="Trade Waste Types">
  <wx:Grid id="gdTradeWasteType" runat="server" PrimaryColumn="gcTradeWasteFieldKey">
    <wx:GridColumn id="gcTradeWasteFieldKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcTradeWasteParentKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcServiceOption" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcTradeWasteType" runat="server" Header="Type" />
    <wx:GridColumn id="gcTitle" runat="server" Header="Title" />
    <wx:GridColumn id="gcDescription" runat="server" Header="Description" />
  </wx:Grid>
</wx:GroupArea>

<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionTradeWasteField" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<form id="form1" runat="server">
<wx:NavigationBar id="navBar" runat="server">
  <wx:Button id="Button1" runat="server" />
  <wx:Button id="Button2" runat="server" />
  <wx:Button id="Button3" runat="server" />
</wx:NavigationBar>
<wx:GroupArea id="gaTradeWasteType" runat="server" Title="Trade Waste Type">
  <wx:EditBox id="ebTradeWasteType" runat="server" Bind="TradeWasteField.TradeWasteType.Code" LabelText="Type" Required="true" />
  <wx:EditBox id="ebTitle" runat="server" Bind="TradeWasteField.TradeWasteType.Title" LabelText="Title" />
  <wx:EditBox id="ebEffective" runat="server" Bind="TradeWasteField.TradeWasteType.EffectiveDate" LabelText="Effective" Format="Date" />
  <wx:EditBox id="ebExpire" runat="server" Bind="TradeWasteField.TradeWasteType.ExpireDate" LabelText="Expire" Format="Date" />
</wx:GroupArea>
<wx:GroupArea id="gaBottomSpace" runat="server">
  <wx:EditBox id="ebMinReading" runat="server" Bind="TradeWasteField.TradeWasteType.MinReading" LabelText="Minimum reading" Format="Numeric" />
  <wx:EditBox id="ebFixedRate" runat="server" Bind="TradeWasteField.ResultValue" LabelText="Fixed rate" Format="Numeric" />
  <wx:Label id="lblOr" runat="server" Text="or" />
  <wx:EditBox id="ebFlatCharge" runat="server" Bind="TradeWasteField.FlatCharge" LabelText="Flat charge" Format="Numeric" />
  <wx:EditBox id="ebDescription" runat="server" Bind="TradeWasteField.TradeWasteType.Description" LabelText="Description" />
  <wx:EditBox id="ebEPACategory" runat="server" Bind="TradeWasteField.TradeWasteType.EPACategory" LabelText="EPA category" />
  <wx:EditBox id="ebDisposalArea" runat="server" Bind="TradeWasteField.TradeWasteType.DisposalArea" LabelText="Disposal area" />
</wx:GroupArea>
<wx:Grid id="gdTradeWasteType" runat="server" PrimaryColumn="gcTradeWasteFieldID">
  <wx:GridColumn id="gcTradeWasteFieldID" runat="server" HideAlways="true" />
  <wx:GridColumn id="gcChildTradeWasteFieldKey" runat="server" HideAlways="true" />
  <wx:GridColumn id="gcTradeWasteParentKey" runat="server" HideAlways="true" />
  <wx:GridColumn id="gcTradeWasteTypeCode" runat="server" Header="Type" />
  <wx:GridColumn id="gcTradeWasteTypeTitle" runat="server" Header="Title" />
  <wx:GridColumn id="gcTradeWasteEffective" runat="server" Header="Effective" />
  <wx:GridColumn id="gcTradeWasteExpire" runat="server" Header="Expire" />
  <wx:GridColumn id="gcTradeWasteRateToShow" runat="server" Header="Rate" />
  <wx:GridColumn id="gcTradeWasteDescription" runat="server" Header="Description" />
  <wx:GridColumn id="gcStatus" runat="server" HideAlways="true" />
</wx:Grid>
</form>

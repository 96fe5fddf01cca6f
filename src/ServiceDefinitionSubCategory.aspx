<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionSubCategory" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<form id="form1" runat="server">
<wx:NavigationBar id="navBar" runat="server">
  <wx:Button id="Button1" runat="server" />
  <wx:Button id="Button2" runat="server" />
  <wx:Button id="Button3" runat="server" />
</wx:NavigationBar>
<wx:GroupArea id="gaTradeWasteType" runat="server" Title="Sub-category">
  <wx:EditBox id="ebSubCatTradeWasteType" runat="server" Bind="SubCatTradeWasteField.TradeWasteType.Code" LabelText="Type" Required="true" />
  <wx:EditBox id="ebSubCatTitle" runat="server" Bind="SubCatTradeWasteField.TradeWasteType.Title" LabelText="Title" />
  <wx:EditBox id="ebSubCatEffective" runat="server" Bind="SubCatTradeWasteField.TradeWasteType.EffectiveDate" LabelText="Effective" Format="Date" />
  <wx:EditBox id="ebSubCatExpire" runat="server" Bind="SubCatTradeWasteField.TradeWasteType.ExpireDate" LabelText="Expire" Format="Date" />
</wx:GroupArea>
<wx:GroupArea id="gaSubCatBottomSpace" runat="server">
  <wx:EditBox id="ebSubCatMinReading" runat="server" Bind="SubCatTradeWasteField.TradeWasteType.MinReading" LabelText="Minimum reading" Format="Numeric" />
  <wx:EditBox id="ebSubCatFixedRate" runat="server" Bind="SubCatTradeWasteField.ResultValue" LabelText="Fixed rate" Format="Numeric" />
  <wx:Label id="lblSubCatOr" runat="server" Text="or" />
  <wx:EditBox id="ebSubCatFlatCharge" runat="server" Bind="SubCatTradeWasteField.FlatCharge" LabelText="Flat charge" Format="Numeric" />
  <wx:EditBox id="ebSubCatDescription" runat="server" Bind="SubCatTradeWasteField.TradeWasteType.Description" LabelText="Description" />
  <wx:EditBox id="ebSubCatEPACategory" runat="server" Bind="SubCatTradeWasteField.TradeWasteType.EPACategory" LabelText="EPA category" />
  <wx:EditBox id="ebSubCatDisposalArea" runat="server" Bind="SubCatTradeWasteField.TradeWasteType.DisposalArea" LabelText="Disposal area" />
</wx:GroupArea>
</form>

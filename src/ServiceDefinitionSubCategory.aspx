<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionSubCategory" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<form id="form1" runat="server">
<wx:NavigationBar id="navBar" runat="server">
  <wx:Button id="Button1" runat="server" />
  <wx:Button id="Button2" runat="server" />
  <wx:Button id="Button3" runat="server" />
</wx:NavigationBar>
<wx:GroupArea id="gaTradeWasteType" runat="server" Title="Sub-category">
  <wx:EditBox id="ebSubCatTradeWasteType" runat="server" LabelText="Type" Required="true" />
  <wx:EditBox id="ebSubCatTitle" runat="server" LabelText="Title" />
  <wx:EditBox id="ebSubCatEffective" runat="server" LabelText="Effective" Format="Date" />
  <wx:EditBox id="ebSubCatExpire" runat="server" LabelText="Expire" Format="Date" />
  <wx:EditBox id="ebSubCatMinReading" runat="server" LabelText="Minimum reading" Format="Numeric" />
  <wx:EditBox id="ebSubCatFixedRate" runat="server" LabelText="Fixed rate" Format="Numeric" />
  <wx:Label id="lblSubCatOr" runat="server" Text="or" />
  <wx:EditBox id="ebSubCatFlatCharge" runat="server" LabelText="Flat charge" Format="Numeric" />
  <wx:EditBox id="ebSubCatDescription" runat="server" LabelText="Description" />
  <wx:EditBox id="ebSubCatEPACategory" runat="server" LabelText="EPA category" />
  <wx:EditBox id="ebSubCatDisposalArea" runat="server" LabelText="Disposal area" />
</wx:GroupArea>
</form>

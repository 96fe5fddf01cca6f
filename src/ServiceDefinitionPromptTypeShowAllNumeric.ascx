<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebFieldTotal" runat="server" LabelText="Total field text" Bind="QuantityField.TotalFieldText" />
<wx:CheckBox id="chkFieldRange" runat="server" Text="Show the minimum and maximum" Bind="QuantityField.IsShowMinMaxRange" />

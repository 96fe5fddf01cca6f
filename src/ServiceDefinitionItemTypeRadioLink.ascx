<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:CheckBox id="chkDefault" runat="server" Text="Default" Bind="QuantityItem.IsDefault" />
<wx:EditBox id="ebRadioButtonText" runat="server" LabelText="Radio button text" Bind="QuantityItem.RadioButtonText" />

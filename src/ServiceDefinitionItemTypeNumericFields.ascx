<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebNumericFieldText" runat="server" LabelText="Numeric field text" Bind="QuantityItem.NumericFieldText" />

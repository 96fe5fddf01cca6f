<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebNumFieldText" runat="server" LabelText="Numeric field text" Bind="GarbageItem.NumericFieldText" />

<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebFieldIncrementLink" runat="server" LabelText="Increment link text" Bind="QuantityField.IncrementLinkText" />
<wx:EditBox id="ebFieldPostIncrement" runat="server" LabelText="Post-increment text" Bind="QuantityField.PostIncrementLinkText" />
<wx:EditBox id="ebFieldDecrementLink" runat="server" LabelText="Decrement link text" Bind="QuantityField.DecrementLinkText" />

<%@ Control Language="c#" Inherits="Welririx.Billing.ServiceDefinitionLinkText" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupArea id="gaLinkText" runat="server">
  <wx:EditBox id="ebIncrementLink" runat="server" LabelText="Increment link text" Bind="GarbageField.IncrementLinkText" />
  <wx:EditBox id="ebPostIncrement" runat="server" LabelText="Post-increment text" Bind="GarbageField.PostIncrementLinkText" />
  <wx:EditBox id="ebDecrementLink" runat="server" LabelText="Decrement link text" Bind="GarbageField.DecrementLinkText" />
</wx:GroupArea>

<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:CheckBox id="chkDefaultIncrement" runat="server" Text="Default" Bind="GarbageItem.IsDefault" />
<wx:EditBox id="ebIncrementLinkText" runat="server" LabelText="Increment link text" Bind="GarbageItem.IncrementLinkText" />
<wx:EditBox id="ebPostIncrementText" runat="server" LabelText="Post-increment text" Bind="GarbageItem.PostIncrementLinkText" />

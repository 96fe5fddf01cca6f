<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:CheckBox id="chkDefault" runat="server" Text="Default" Bind="QuantityItem.IsDefault" />
<wx:EditBox id="ebIncrementLinkText" runat="server" LabelText="Increment link text" Bind="QuantityItem.IncrementLinkText" />
<wx:EditBox id="ebPostIncrementText" runat="server" LabelText="Post-increment text" Bind="QuantityItem.PostIncrementLinkText" />

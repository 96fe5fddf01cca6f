<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:CheckBox id="chkDefaultIncrement" runat="server" Text="Default" Bind="GarbageItem.IsDefault" />
<wx:EditBox id="ebRdoButtonText" runat="server" LabelText="Radio button text" Bind="GarbageItem.RadioButtonText" />

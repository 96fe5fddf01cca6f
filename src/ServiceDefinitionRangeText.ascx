<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebTotalField" runat="server" LabelText="Total field text" Bind="GarbageField.TotalFieldText" />
<wx:CheckBox id="chkRange" runat="server" Text="Show the minimum and maximum" Bind="GarbageField.IsShowMinMaxRange" />

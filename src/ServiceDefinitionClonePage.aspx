<%@ Page Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebCloneDistrict" runat="server" LabelText="District" Bind="ServiceOptions.ServiceDistrict.Code" MaxLength="10" />
<wx:EditBox id="ebCloneClass" runat="server" LabelText="Account Class" Bind="ServiceOptions.Class.Code" MaxLength="10" />

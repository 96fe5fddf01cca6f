<%@ Page Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:EditBox id="ebClass" runat="server" LabelText="District" Bind="ServiceOptions.ServiceDistrict.Code" Required="true" MaxLength="10" />

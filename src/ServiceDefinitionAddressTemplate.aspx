<%@ Page Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:Tree id="trServiceDefinitionSetup" runat="server" />

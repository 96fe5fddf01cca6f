<%@ Page Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<%@ Register TagPrefix="uc" TagName="ServiceDefinitionControl" Src="ServiceDefinitionControl.ascx" %>
<uc:ServiceDefinitionControl id="ucSD" runat="server" />

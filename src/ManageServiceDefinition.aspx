<%@ Page Language="c#" Inherits="Welririx.Billing.ManageServiceDefinition" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar id="nbServiceDefinition" runat="server" />
<wx:Splitter id="Splitter1" runat="server">
  <wx:GroupBox id="gbServiceDefinitionSetupTree" runat="server" Title="Service Definitions">
    <wx:Tree id="trServiceDefinitionSetup" runat="server" />
  </wx:GroupBox>
  <wx:GroupBox id="GroupArea1" runat="server">
    <wx:UserControlContainer id="uccServiceDefinition" runat="server" />
  </wx:GroupBox>
</wx:Splitter>
<wx:Button id="btnSave" runat="server" Text="Save" />
<wx:Button id="button1" runat="server" />
<wx:Button id="button2" runat="server" />
<wx:Button id="button3" runat="server" />

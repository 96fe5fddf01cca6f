<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupArea id="gaServiceDefinition" runat="server" Title="Service Definition">
  <wx:Label id="lblAddressBased" runat="server" Text="Address-Based" />
  <wx:Label id="lblAccountBased" runat="server" Text="Account-Based" />
  <wx:EditBox id="ebService" runat="server" LabelText="Service" Bind="ServiceDefinition.Service" Required="true" MaxLength="30" />
</wx:GroupArea>

<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionServiceFieldPromptQuestionOption" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:GroupArea id="gaPromptQuestionOption" runat="server" Title="Prompt Question Option">
  <wx:EditBox id="ebOptionText" runat="server" LabelText="Option text" />
  <wx:EditBox id="ebOptionValue" runat="server" LabelText="Option value" Format="Numeric" />
  <wx:CheckBox id="cbDefaultToThisOption" runat="server" Text="Default to this option" />
  <wx:Label id="lblHelpLinksForOption" runat="server" Text="Help links for this option" />
  <wx:Grid id="gdPromptQuestionOptionHelpLinks" runat="server" PrimaryColumn="gcRBHelpLinkKey">
    <wx:GridColumn id="gcRBHelpLinkText" runat="server" Header="Link Text" />
    <wx:GridColumn id="gcRBHelpKnowledgeBaseDescription" runat="server" Header="Knowledge Base" />
    <wx:GridColumn id="gcRBHelpKnowledgeBaseID" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcRBHelpDisplayOrder" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcRBHelpLinkKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcRBHelpRBOKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcActionMode" runat="server" HideAlways="true" />
  </wx:Grid>
</wx:GroupArea>

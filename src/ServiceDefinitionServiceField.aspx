<%@ Page Language="c#" Inherits="Welririx.Billing.ServiceDefinitionServiceField" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:GroupArea id="gaServiceField" runat="server">
  <wx:EditBox id="ebFieldTitle" runat="server" LabelText="Field title" Bind="ServiceField.Title" />
  <wx:EditBox id="ebDescription" runat="server" LabelText="Description" Bind="ServiceField.Description" />
  <wx:EditBox id="ebDefaultvalue" runat="server" LabelText="Default value" Bind="ServiceField.DefaultValue" />
</wx:GroupArea>
<wx:GroupArea id="gaValidateValue" runat="server">
  <wx:CheckBox id="cbValidateValue" runat="server" Text="Validate value" Bind="ServiceField.IsValidateValue" />
  <wx:GroupArea id="gaServiceFieldValue" runat="server" Title="Allowed Values">
    <wx:Grid id="gdServiceFieldValue" runat="server" PrimaryColumn="gcServiceFieldValueKey">
      <wx:GridColumn id="gcValue" runat="server" Header="Value" />
      <wx:GridColumn id="gcDescription" runat="server" Header="Description" />
      <wx:GridColumn id="gcBlank" runat="server" />
      <wx:GridColumn id="gcServiceFieldValueKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcServiceFieldsId" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcActionMode" runat="server" HideAlways="true" />
    </wx:Grid>
  </wx:GroupArea>
</wx:GroupArea>
<wx:GroupArea id="gaValueOnService" runat="server">
  <wx:CheckBox id="cbValueOnService" runat="server" Text="Value on service" Bind="ServiceField.IsValueOnService" />
</wx:GroupArea>
<wx:GroupArea id="gaPromptQuestion" runat="server" Title="Prompt Question">
  <wx:EditBox id="ebPromptQuestion" runat="server" LabelText="Prompt question" Bind="ServiceField.PromptQuestion" />
  <wx:GroupArea id="gaPromptQuestionOption" runat="server">
    <wx:GroupArea id="gaPromptQuestionOption1" runat="server">
      <wx:Label id="lblPromptQuestionOption" runat="server" Text="Options" />
      <wx:Grid id="gdPromptQuestionOption" runat="server" PrimaryColumn="gcPromptQuestionRBOptionKey">
        <wx:GridColumn id="gcOptionText" runat="server" Header="Option" />
        <wx:GridColumn id="gcOptionValue" runat="server" Header="Value" />
        <wx:GridColumn id="gcDefault" runat="server" Header="Default" />
        <wx:GridColumn id="gcPromptQuestionOrder" runat="server" HideAlways="true" />
        <wx:GridColumn id="gcPromptQuestionRBOptionKey" runat="server" HideAlways="true" />
        <wx:GridColumn id="gcActionMode" runat="server" HideAlways="true" />
      </wx:Grid>
    </wx:GroupArea>
  </wx:GroupArea>
</wx:GroupArea>
<wx:GroupArea id="gaHelpLinks" runat="server" Title="Help Links">
  <wx:GroupArea id="gaHelpLinks1" runat="server">
    <wx:Label id="Label1" runat="server" />
    <wx:Grid id="gdHelpLinks" runat="server" PrimaryColumn="gcServiceFieldHelpLinkKey">
      <wx:GridColumn id="gcHelpLinksId" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcServiceFieldHelpLinkKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcLinkText" runat="server" Header="Link Text" />
      <wx:GridColumn id="gcKnowledgeBaseDescription" runat="server" Header="Knowledge Base" />
      <wx:GridColumn id="gcKnowledgeBaseKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcDisplayOrder" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcActionMode" runat="server" HideAlways="true" />
      <wx:GridColumn id="gridColumn1" runat="server" />
    </wx:Grid>
  </wx:GroupArea>
</wx:GroupArea>
<wx:GroupArea id="gaMoveOutOptions" runat="server" Title="Move-out">
  <wx:EditBox id="ebMoveOutNotes" runat="server" LabelText="Notes" Bind="ServiceField.MoveOutNotes" Format="MultiLine" />
  <wx:GroupArea id="ga11" runat="server" />
  <wx:GroupArea id="gaMoveOutHelp" runat="server">
    <wx:Grid id="gdMoveOutHelp" runat="server" PrimaryColumn="gcMoveOutHelpLinkKey">
      <wx:GridColumn id="gcMoveOutHelpLinkKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcMoveOutLinkText" runat="server" Header="Link Text" />
      <wx:GridColumn id="gcMoveOutKnowledgeBaseDescription" runat="server" Header="Knowledge Base" />
      <wx:GridColumn id="gcMoveOutKnowledgeBaseKey" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcMoveOutDisplayOrder" runat="server" HideAlways="true" />
      <wx:GridColumn id="gcActionMode" runat="server" HideAlways="true" />
    </wx:Grid>
  </wx:GroupArea>
</wx:GroupArea>

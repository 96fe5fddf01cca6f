<%@ Control Language="c#" Inherits="Welririx.Billing.ServiceOptionPage" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupArea id="gaServiceDefinition" runat="server" Title="Service Option">
  <wx:EditBox id="ebService" runat="server" LabelText="Service" Bind="ServiceOptions.ServiceDefinition.Service" Format="Static" />
  <wx:EditBox id="ebDistrict" runat="server" LabelText="District" Bind="ServiceOptions.ServiceDistrict.Code" Format="Static" />
  <wx:EditBox id="ebAccountClass" runat="server" LabelText="Account Class" Bind="ServiceOptions.Class.Code" Format="Static" />
  <wx:EditBox id="ebEffectiveDate" runat="server" LabelText="Effective" Bind="ServiceOptions.EffectiveDate" Format="Date" Required="true" />
  <wx:EditBox id="ebExpireDate" runat="server" LabelText="Expire" Bind="ServiceOptions.ExpireDate" Format="Date" />
  <wx:DropDownBox id="ddServiceType" runat="server" LabelText="Service Type" Bind="ServiceOptions.ServiceType" />
  <wx:DropDownBox id="ddAsset" runat="server" LabelText="Asset" Bind="ServiceOptions.AssetType" />
  <wx:DropDownBox id="ddAvailiability" runat="server" LabelText="Availability" Bind="ServiceOptions.Availability" />
  <wx:EditBox id="ebClass1" runat="server" LabelText="Service Class 1" Bind="ServiceOptions.ServiceClass1.Code" MaxLength="10" />
  <wx:EditBox id="ebClass2" runat="server" LabelText="Service Class 2" Bind="ServiceOptions.ServiceClass2.Code" MaxLength="10" />
  <wx:EditBox id="ebConsumptionBillable" runat="server" LabelText="Consumption Billable %" Bind="ServiceOptions.ConsumptionPercentage" Format="Numeric" />
  <wx:CheckBox id="chkBillImpAreaOnly" runat="server" Text="Bill impervious area only" Bind="ServiceOptions.IsBillImperviousAreaOnly" />
  <wx:CheckBox id="chkConsumptionGraph" runat="server" Text="Graph consumption" Bind="ServiceOptions.IsGraphable" />
  <wx:CheckBox id="chkOutputHistoricalUsage" runat="server" Text="Output historical usage" Bind="ServiceOptions.IsOutputHistoricalUsage" />
  <wx:CheckBox id="chkFixedCharge" runat="server" Text="Fixed charge in advance" Bind="ServiceOptions.IsFixedChargeInAdvance" />
  <wx:DropDownBox id="ddFrequency" runat="server" LabelText="Frequency" Bind="ServiceOptions.Frequency">
    <wx:DropDownItem runat="server" Text="Yearly" Value="Yearly" />
  </wx:DropDownBox>
  <wx:CheckBox id="chkProrateAmount" runat="server" Text="Prorate when service starts" Bind="ServiceOptions.IsProratedWhenServiceStarts" />
  <wx:CheckBox id="chkProrateAmountServiecStops" runat="server" Text="Prorate when service stops" Bind="ServiceOptions.IsProratedWhenServiceStops" />
  <wx:CheckBox id="chkDoNotProrateMoveIn" runat="server" Text="Do not prorate move-in" Bind="ServiceOptions.DoNotProrateMoveInFlag" />
  <wx:CheckBox id="chkWinterAveraging" runat="server" Text="Winter averaging" Bind="ServiceOptions.IsWinterAveraging" />
  <wx:EditBox id="ebWinterAvgSetup" runat="server" LabelText="Winter averaging setup" Bind="ServiceOptions.WinterAverageSetup.NodeName" />
</wx:GroupArea>
<wx:GroupArea id="gaOptions" runat="server" Title="Who may have the service">
  <wx:CheckBox id="chkForOwner" runat="server" Text="Owners" Bind="ServiceOptions.IsForOwners" />
  <wx:CheckBox id="chkForTenant" runat="server" Text="Tenants" Bind="ServiceOptions.IsForTenants" />
  <wx:CheckBox id="chkForBuilder" runat="server" Text="Builders" Bind="ServiceOptions.IsForBuilders" />
  <wx:DropDownBox id="ddMoveInColor" runat="server" />
  <wx:Label id="Label2" runat="server" />
</wx:GroupArea>
<wx:GroupArea id="gaStartServices" runat="server" Title="Start Service">
  <wx:EditBox id="ebMoveInRequest" runat="server" LabelText="Service request type" Bind="ServiceOptions.MoveInRequestType.Code" />
  <wx:EditBox id="ebMoveInWOActivity" runat="server" LabelText="Work order activity" Bind="ServiceOptions.MoveInWOActivity.ActivityCode" />
  <wx:EditBox id="ebMoveInStandardWorkOrder" runat="server" LabelText="Standard work order" Bind="ServiceOptions.MoveInStandardWorkOrder.Name" />
  <wx:EditBox id="ebStartSrWoGenerateCondition" runat="server" LabelText="SR/WO generate condition" Bind="ServiceOptions.MoveInSrWoConditionFormula.HandlerDisplayName" Format="Static" />
  <wx:EditBox id="ebMoveInNotes" runat="server" LabelText="Notes" Bind="ServiceOptions.MoveInNotes" Format="MultiLine" />
  <wx:Label id="lblLearnMore" runat="server" Text="Clear" />
  <wx:EditBox id="ebLearnMoreLink" runat="server" LabelText="Learn more link" Bind="ServiceOptions.MoveInKnowledgeBase.Description" Format="Static" />
</wx:GroupArea>
<wx:GroupArea id="gaStopServices" runat="server" Title="Stop Service">
  <wx:EditBox id="ebMoveOutRequest" runat="server" LabelText="Service request type" Bind="ServiceOptions.MoveOutRequestType.Code" />
  <wx:EditBox id="ebMoveOutWOActivity" runat="server" LabelText="Work order activity" Bind="ServiceOptions.MoveOutWOActivity.ActivityCode" />
  <wx:EditBox id="ebMoveOutStandardWorkOrder" runat="server" LabelText="Standard work order" Bind="ServiceOptions.MoveOutStandardWorkOrder.Name" />
  <wx:EditBox id="ebStopSrWoGenerateCondition" runat="server" LabelText="SR/WO generate condition" Bind="ServiceOptions.MoveOutSrWoConditionFormula.HandlerDisplayName" Format="Static" />
  <wx:EditBox id="ebMoveOutNotes" runat="server" LabelText="Notes" Bind="ServiceOptions.MoveOutNotes" Format="MultiLine" />
  <wx:Label id="lblMoveOutLearnMore" runat="server" Text="Clear" />
  <wx:EditBox id="ebMoveOutLearnMoreLink" runat="server" LabelText="Learn more link" Bind="ServiceOptions.MoveOutKnowledgeBase.Description" Format="Static" />
</wx:GroupArea>
<wx:GroupArea id="gaServiceFields" runat="server" Title="Service Fields">
  <wx:EditBox id="ebFieldTitle1" runat="server" LabelText="Field 1" Format="Static" />
  <wx:TextTemplate id="ttField1" runat="server"><wx:Label id="lblModifyField1" runat="server" /><wx:Label id="lblRemoveField1" runat="server" Text="Remove Field" InfoViewer="OnRemoveServiceField1" /></wx:TextTemplate>
  <wx:EditBox id="ebFieldTitle2" runat="server" LabelText="Field 2" Format="Static" />
  <wx:TextTemplate id="ttField2" runat="server"><wx:Label id="lblModifyField2" runat="server" /><wx:Label id="lblRemoveField2" runat="server" Text="Remove Field" InfoViewer="OnRemoveServiceField2" /></wx:TextTemplate>
  <wx:EditBox id="ebFieldTitle3" runat="server" LabelText="Field 3" Format="Static" />
  <wx:TextTemplate id="ttField3" runat="server"><wx:Label id="lblModifyField3" runat="server" /><wx:Label id="lblRemoveField3" runat="server" Text="Remove Field" InfoViewer="OnRemoveServiceField3" /></wx:TextTemplate>
</wx:GroupArea>
<wx:GroupArea id="gaGarbageFields" runat="server" Title="Fields">
  <wx:CheckBox id="chkUseTradeWaste" runat="server" Text="Use trade waste" Bind="ServiceOptions.IsTradeWaste" SelectHandler="OnSelectUseTradeWaste" DeselectHandler="OnDeselectUseTradeWaste" />
  <wx:DropDownBox id="ddTradeWasteRate" runat="server" LabelText="Trade waste rate" Bind="ServiceOptions.TradeWasteRate">
    <wx:DropDownItem runat="server" Text="N/A" Value="NA" />
    <wx:DropDownItem runat="server" Text="Select" Value="Select" />
    <wx:DropDownItem runat="server" Text="Per unit" Value="PerUnit" />
    <wx:DropDownItem runat="server" Text="Rate" Value="Rate" />
    <wx:DropDownItem runat="server" Text="Fixed rate" Value="FixedRate" />
    <wx:DropDownItem runat="server" Text="Fixed" Value="Fixed" />
  </wx:DropDownBox>
  <wx:EditBox id="ebWasteMax" runat="server" LabelText="Maximum" Bind="ServiceOptions.TradeWasteMax" Format="Numeric" />
  <wx:UserControlContainer id="uccGarbageFields" runat="server" />
</wx:GroupArea>

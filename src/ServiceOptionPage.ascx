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
  <wx:EditBox id="ebClass1" runat="server" LabelText="Service Class 1" Bind="ServiceOptions.ServiceClass1.Code" />
  <wx:EditBox id="ebClass2" runat="server" LabelText="Service Class 2" Bind="ServiceOptions.ServiceClass2.Code" />
  <wx:EditBox id="ebConsumptionBillable" runat="server" LabelText="Consumption Billable %" Bind="ServiceOptions.ConsumptionPercentage" Format="Numeric" />
  <wx:CheckBox id="chkBillImpAreaOnly" runat="server" Text="Bill impervious area only" Bind="ServiceOptions.IsBillImperviousAreaOnly" />
  <wx:CheckBox id="chkConsumptionGraph" runat="server" Text="Graph consumption" Bind="ServiceOptions.IsGraphable" />
  <wx:CheckBox id="chkOutputHistoricalUsage" runat="server" Text="Output historical usage" Bind="ServiceOptions.IsOutputHistoricalUsage" />
  <wx:CheckBox id="chkFixedCharge" runat="server" Text="Fixed charge in advance" Bind="ServiceOptions.IsFixedChargeInAdvance" />
  <wx:DropDownBox id="ddFrequency" runat="server" LabelText="Frequency" Bind="ServiceOptions.Frequency" />
  <wx:CheckBox id="chkProrateAmount" runat="server" Text="Prorate when service starts" Bind="ServiceOptions.IsProratedWhenServiceStarts" />
  <wx:CheckBox id="chkProrateAmountServiecStops" runat="server" Text="Prorate when service stops" Bind="ServiceOptions.IsProratedWhenServiceStops" />
  <wx:CheckBox id="chkDoNotProrateMoveIn" runat="server" Text="Do not prorate move-in" Bind="ServiceOptions.DoNotProrateMoveInFlag" />
  <wx:CheckBox id="chkWinterAveraging" runat="server" Text="Winter averaging" Bind="ServiceOptions.IsWinterAveraging" />
  <wx:EditBox id="ebWinterAvgSetup" runat="server" LabelText="Winter averaging setup" Bind="ServiceOptions.WinterAverageSetup.NodeName" />
</wx:GroupArea>
<wx:GroupArea id="gaOptions" runat="server" Title="Options">
  <wx:CheckBox id="chkDefaultToTenant" runat="server" Text="For tenants" Bind="ServiceOptions.IsForTenants" />
  <wx:DropDownBox id="ddMoveInColor" runat="server" />
  <wx:Label id="Label2" runat="server" />
</wx:GroupArea>
<wx:GroupArea id="gaStartServices" runat="server" Title="Start Service">
  <wx:EditBox id="ebMoveInRequest" runat="server" LabelText="Request type" Bind="ServiceOptions.MoveInRequestType.RequestType" />
  <wx:EditBox id="ebMoveInNotes" runat="server" LabelText="Notes" Bind="ServiceOptions.MoveInNotes" Format="MultiLine" />
  <wx:Label id="lblLearnMore" runat="server" Text="Learn more" />
  <wx:EditBox id="ebLearnMoreLink" runat="server" LabelText="Learn more link" Bind="ServiceOptions.MoveInKnowledgeBase.Description" Format="Static" />
</wx:GroupArea>
<wx:GroupArea id="gaStopServices" runat="server" Title="Stop Service">
  <wx:EditBox id="ebMoveOutRequest" runat="server" LabelText="Request type" Bind="ServiceOptions.MoveOutRequestType.RequestType" />
  <wx:EditBox id="ebMoveOutNotes" runat="server" LabelText="Notes" Bind="ServiceOptions.MoveOutNotes" Format="MultiLine" />
  <wx:Label id="lblMoveOutLearnMore" runat="server" Text="Learn more" />
  <wx:EditBox id="ebMoveOutLearnMoreLink" runat="server" LabelText="Learn more link" Bind="ServiceOptions.MoveOutKnowledgeBase.Description" Format="Static" />
</wx:GroupArea>
<wx:GroupArea id="gaServiceFields" runat="server" Title="Service Fields">
  <wx:EditBox id="ebFieldTitle1" runat="server" LabelText="Field 1" Format="Static" />
  <wx:TextTemplate id="ttField1" runat="server"><wx:Label id="lblModifyField1" runat="server" /><wx:Label id="lblRemoveField1" runat="server" /></wx:TextTemplate>
  <wx:EditBox id="ebFieldTitle2" runat="server" LabelText="Field 2" Format="Static" />
  <wx:TextTemplate id="ttField2" runat="server"><wx:Label id="lblModifyField2" runat="server" /><wx:Label id="lblRemoveField2" runat="server" /></wx:TextTemplate>
  <wx:EditBox id="ebFieldTitle3" runat="server" LabelText="Field 3" Format="Static" />
  <wx:TextTemplate id="ttField3" runat="server"><wx:Label id="lblModifyField3" runat="server" /><wx:Label id="lblRemoveField3" runat="server" /></wx:TextTemplate>
</wx:GroupArea>
<wx:GroupArea id="gaGarbageFields" runat="server">
  <wx:UserControlContainer id="uccGarbageFields" runat="server" />
</wx:GroupArea>

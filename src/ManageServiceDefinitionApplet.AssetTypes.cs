/*
 * Part of the service definition applet that handles a service option's asset type, its quantity
 * and garbage fields, and the service definition and district tree nodes. Each method builds a
 * Result by adding each step's outcome with +=, and runs the next step only while IsSuccess holds.
 * The applet shares state between methods through the component list (CompList), session and state
 * values, and the selected tree node. Before quantity or garbage fields are deleted, their item
 * keys are collected and checked for address references, and deletion goes ahead only when no
 * reference is found.
 */
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
	/// <summary>
	/// This applet is used to create, modify, delete the Service Definition
	/// </summary>
	public partial class ManageServiceDefinitionApplet : ChildVisualApplet
	{
		#region Private Methods

		/// <summary>
		/// This methods deletes the Quantity Field based on the given Service Definition key
		/// </summary>
		/// <param name="p_iServiceOptionKey">The Service Option key</param>
		/// <param name="p_bReferenceFoundForQuantityItem">Reference found for quantity item</param>
		/// <returns>Result object to the grid adhoc page</returns>		
		private Result DeleteQuantityFieldForAssetType(int p_iServiceOptionKey, ref bool p_bReferenceFoundForQuantityItem)
		{
			// The reference flag comes in by ref and is only read or passed on here, so a value
			// already true from an earlier call blocks the removal at the end.
			Result funcResult = Result.Success;

			// All three components must be created before any work starts; if any of them is null,
			// the method returns a NULLComponent error and deletes nothing.
			IQuantityFieldCollection quantityFields = NewComponent(m_QUANTITYFIELDS_Moniker, CurrentUser) as IQuantityFieldCollection;
			IQuantityItemCollection quantityItems = NewComponent("Welririx.Billing.QuantityItemCollection", CurrentUser) as IQuantityItemCollection;
			IQuantityItem quantityItem = NewComponent("Welririx.Billing.QuantityItem", CurrentUser) as IQuantityItem;

			if (quantityFields!=null && quantityItems!=null && quantityItem!=null)
			{
				// Loads the quantity fields that belong to the given service option key into the
				// collection that is removed further down.
				funcResult += LoadQuantityFields(quantityFields, p_iServiceOptionKey);
				if(funcResult.IsSuccess)
				{
					// Collects the quantity item keys of every field, with no duplicates, so that
					// the item references can be checked in a single validation call.
					System.Collections.ArrayList alQuantityItem = new System.Collections.ArrayList();
					foreach(IQuantityField objQuantityField in quantityFields)
					{
						// The same item collection is reloaded for each field, and the keys it
						// yields are added to the shared list; on the first failure the loop
						// stops.
						funcResult += GetQuantityItemKeys(quantityItems, objQuantityField.QuantityFieldKey, alQuantityItem);
						if(!funcResult.IsSuccess)
						{
							break;
						}
					}
					if(funcResult.IsSuccess)
					{
						// Validation runs only when the key list holds more than
						// NullDefault.IntDefault entries; otherwise the reference flag keeps its
						// incoming value.
						if(alQuantityItem.Count > NullDefault.IntDefault)
						{
							// The validator may set the ref flag, which tells both this method and
							// its caller that a quantity item is still referenced by an address.
							funcResult += quantityItem.ValidateQuantityItemForAddress(alQuantityItem,ref p_bReferenceFoundForQuantityItem);
						}						
					}
				}
				// The fields are removed only if every earlier step succeeded and no reference was
				// found, so a failed load or validation leaves the data in place.
				if(funcResult.IsSuccess && !p_bReferenceFoundForQuantityItem)
				{
					funcResult += quantityFields.RemoveQuantityFields();
				}
			}
			else
			{
				funcResult += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null Quantity Field Collection object in DeleteQuantityFieldForAssetType()");
			}
			return funcResult;
		}

		/// <summary>
		/// This method sets controls on delete service field page
		/// </summary>
		/// <param name="p_sControlNumber">The control number to be set</param>
		/// <returns>Result object to the grid adhoc page</returns>
		private Result SetControlsOnDeleteServiceField(string p_sControlNumber)
		{
			Result funcResult = Result.Success;
			// The number is appended to each control name, so "2" clears ebFieldTitle2, sets
			// lblModifyField2 to "Create Field" and hides lblRemoveField2. The text box is matched
			// by partial name, while the two labels go through GetDecoratedName.
			funcResult += SetControlValueContaining("ebFieldTitle" + p_sControlNumber, "");
			if(funcResult.IsSuccess)
			{
				funcResult += SetControlValue(GetDecoratedName("lblModifyField" + p_sControlNumber), "Create Field");
				if(funcResult.IsSuccess)
				{
					funcResult += SetControlAttribute(GetDecoratedName("lblRemoveField" + p_sControlNumber), "Visible", false);
				}
			}
			return funcResult;
		}

		/// <summary>
		/// This methods set the prorate amounts control in case of fixed service charge is required to be
		/// prorated or not
		/// </summary>
		/// <returns>Result object to the grid adhoc page</returns>
		private Result SetFixedChargeInAdvanceControl()
		{
			Result funcResult = Result.Success;

			// All three controls must be found; otherwise the method returns FAILEDOperation and
			// leaves every control's Enabled state as it was.
			CheckBox objProrateAmount=FindControl(m_PRORATEAMOUNTCheckBox) as CheckBox;
			CheckBox objProrateAmountServiceStops=FindControl(m_PRORATEAMOUNTSERVIECSTOPSCheckBox) as CheckBox;
			DropDownBox objFrequency=FindControl(m_FREQUENCYDropDown) as DropDownBox;
			
			if(objProrateAmount != null && objProrateAmountServiceStops != null && objFrequency != null)
			{
				IServiceOptions objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
				if(objServiceOption !=null)
				{
					// The two prorate check boxes and the frequency drop-down are enabled only
					// when the service option on the page charges its fixed amount in advance, and
					// are disabled otherwise.
					if(objServiceOption.IsFixedChargeInAdvance)
					{
						objProrateAmount.Enabled = true;
						objProrateAmountServiceStops.Enabled = true;						
						objFrequency.Enabled = true;
					}
					else
					{
						objProrateAmount.Enabled = false;
						objProrateAmountServiceStops.Enabled = false;						
						objFrequency.Enabled = false;
					}
				}
				else
				{
					funcResult += new Result(this,ResultCodesApplet.NULLComponent,ResultSeverity.Error,"NULL ServiceOption object in SetFixedChargeInAdvanceControl().");
				}
			}
			else
			{
				funcResult += new Result(this,ResultCodesApplet.FAILEDOperation,ResultSeverity.Error,"Controls not found in SetFixedChargeInAdvanceControl().");
			}
			return funcResult;
		}

		/// <summary>
		/// This method gets the selected Service Field from the ServiceField Modal Dialog Box
		/// </summary>
		/// <param name="p_iServiceFieldToRemove">ServiceFieldtoRemove</param>
		/// <returns>Result object to the grid adhoc page</returns>
		private Result GetServiceFieldToRemove(out int p_iServiceFieldToRemove)
		{
			Result funcResult = Result.Success;
			int iServiceField = NullDefault.IntDefault;
			string sServiceField = NullDefault.StringDefault;
			object objServiceField = null;

			// The selected field title is read from session state under m_SVSERVICEData and turned
			// into a string before it is matched.
			GetSessionStateValue(m_SVSERVICEData, "str", out objServiceField);
			sServiceField = Converter.CastToString(objServiceField);
			
			// Maps "Field Title 1" to 1, "Field Title 2" to 2 and "Field Title 3" to 3. Any other
			// text, an empty value included, leaves NullDefault.IntDefault in place, and the
			// method still reports success.
			switch(sServiceField)
			{
				case "Field Title 1":
				{	
					iServiceField = 1;
					break;
				}
				case "Field Title 2":
				{	
					iServiceField = 2;
					break;
				}
				case "Field Title 3":
				{	
					iServiceField = 3;
					break;
				}
			}
			p_iServiceFieldToRemove = iServiceField; 
			return funcResult;
		}	

		/// <summary>
		/// This methods deletes the Garbage Field based on the given Service Definition key
		/// </summary>
		/// <param name="p_iServiceOptionKey">The Service Option key</param>
		/// <param name="p_bReferenceFoundForGarbageItem">Reference found for Garbage item</param>
		/// <returns>Result object to the grid adhoc page</returns>		
		private Result DeleteGarbageFieldForAssetType(int p_iServiceOptionKey, ref bool p_bReferenceFoundForGarbageItem)
		{
			// Follows the same steps as DeleteQuantityFieldForAssetType, but for garbage fields
			// and items, and it ends with the collection's Delete call.
			Result funcResult = Result.Success;

			// If any of the three components is null, a NULLComponent error is returned and
			// nothing is loaded or deleted.
			IGarbageFieldCollection objGarbageFields = NewComponent(m_GARBAGEFIELDS_Moniker, CurrentUser) as IGarbageFieldCollection;
			IGarbageItemCollection objGarbageItems = NewComponent("Welririx.Billing.GarbageItemCollection", CurrentUser) as IGarbageItemCollection;
			IGarbageItem objGarbageItem = NewComponent("Welririx.Billing.GarbageItem", CurrentUser) as IGarbageItem;

			if (objGarbageFields!=null && objGarbageItems!=null && objGarbageItem != null)
			{
				funcResult += LoadGarbageFields(objGarbageFields, p_iServiceOptionKey);
				if(funcResult.IsSuccess)
				{
					System.Collections.ArrayList alGarbageItem = new System.Collections.ArrayList();
					// Each field's garbage items are loaded into the shared item collection, and
					// their keys are merged into one list without duplicates; on the first failure
					// the loop stops.
					foreach(IGarbageField objGarbageField in objGarbageFields)
					{
						funcResult += GetGarbageItemKeys(objGarbageItems,objGarbageField.GarbageFieldKey,alGarbageItem);
						if(!funcResult.IsSuccess)
						{
							break;
						}
					}
					if(funcResult.IsSuccess)
					{
						// The address reference check runs only when more than
						// NullDefault.IntDefault keys were gathered.
						if(alGarbageItem.Count > NullDefault.IntDefault)
						{
							funcResult += objGarbageItem.ValidateGarbageItemForAddress(alGarbageItem,ref p_bReferenceFoundForGarbageItem);
						}						
					}
				}
				// Deletion needs both a successful run so far and a reference flag that is false,
				// whether it was false on entry or was left false by validation.
				if(funcResult.IsSuccess && !p_bReferenceFoundForGarbageItem)
				{
					funcResult += objGarbageFields.Delete();							
				}
			}
			else
			{
				funcResult += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null Garabge Field Collection object in DeleteGarbageFieldForAssetType");
			}
			return funcResult;
		}

		/// <summary>
		/// This methods loads the Service Definition based on the given selected key
		/// </summary>
		/// <param name="p_objServiceDefinition">The Service Definition object</param>
		/// <returns>Result object</returns>
		private Result LoadServiceDefinition(IServiceDefinition p_objServiceDefinition)
		{
			Result funcResult = Result.Success;

			// The caller must set ServiceDefinitionKey before this call, because LoadByKey loads
			// the record for that key.
			funcResult += p_objServiceDefinition.LoadByKey();
			if(funcResult.IsSuccess)
			{
				// A load that succeeds but finds no data gets an extra NODATAFound error result
				// added to it.
				if(funcResult.IsNoDataFound)
				{
					funcResult += new Result(this, ResultCodesApplet.NODATAFound, ResultSeverity.Error, "No data found for service definition in LoadServiceDefinition()");
				}
			}
			else
			{
				// A failed load gets a FAILEDLoad error result added on top of the load's own
				// result.
				funcResult += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Load failed on Service definition object in LoadServiceDefinition()");
			}
			return funcResult;
		}

		/// <summary>
		/// This methods updates the service option based on the displayed layout on the service
		/// definition page
		/// </summary>
		/// <param name="p_objServiceOption">The Service Option object</param>
		/// <returns>Result object</returns>
		private Result UpdateServiceOptionObject(IServiceOptions p_objServiceOption)
		{
			Result funcResult = Result.Success;
			// A fresh option is loaded from the database by key, and the page's edited values are
			// copied onto it, so any persisted property not assigned below keeps its stored value.
			IServiceOptions serviceOptions = NewComponent(m_SERVICEOPTION_Moniker, CurrentUser) as IServiceOptions;
			if (serviceOptions != null)
			{
				serviceOptions.ServiceOptionsKey = p_objServiceOption.ServiceOptionsKey;
				funcResult += LoadServiceOption(serviceOptions);

				if(funcResult.IsSuccess)
				{
					serviceOptions.ServiceDefinition.ServiceDefinitionKey = p_objServiceOption.ServiceDefinition.ServiceDefinitionKey;
					serviceOptions.ServiceDistrict.Code = p_objServiceOption.ServiceDistrict.Code;
					serviceOptions.Class.Code = p_objServiceOption.Class.Code;
					// If the district or class code equals NullDefault.StringDefault, a single
					// space takes its place in the composed code. For example, service "WTR",
					// district "D1" and a default class give "WTR" + " " + "D1" + " " + " ", which
					// is "WTR D1  ".
					string sServiceDistrictCode = (p_objServiceOption.ServiceDistrict.Code == NullDefault.StringDefault)?(" "):(p_objServiceOption.ServiceDistrict.Code);
					string sClassCode = (p_objServiceOption.Class.Code == NullDefault.StringDefault)?(" "):(p_objServiceOption.Class.Code);
					serviceOptions.Code = p_objServiceOption.ServiceDefinition.Service + " " + sServiceDistrictCode + " " + sClassCode;
					serviceOptions.EffectiveDate = p_objServiceOption.EffectiveDate;
					serviceOptions.ExpireDate = p_objServiceOption.ExpireDate;
					serviceOptions.Availability = p_objServiceOption.Availability;
					serviceOptions.AssetType = p_objServiceOption.AssetType;
					serviceOptions.IsWinterAveraging = p_objServiceOption.IsWinterAveraging;
					serviceOptions.WinterAverageSetup.WASetupKey = p_objServiceOption.WinterAverageSetup.WASetupKey;
					serviceOptions.ServiceType = p_objServiceOption.ServiceType;
					serviceOptions.ServiceClass1.Code = p_objServiceOption.ServiceClass1.Code;
					serviceOptions.ServiceClass2.Code = p_objServiceOption.ServiceClass2.Code;
					serviceOptions.ConsumptionPercentage = p_objServiceOption.ConsumptionPercentage;
					serviceOptions.IsBillImperviousAreaOnly = p_objServiceOption.IsBillImperviousAreaOnly;
					serviceOptions.IsForOwners = p_objServiceOption.IsForOwners;
					serviceOptions.Frequency = p_objServiceOption.Frequency;
					serviceOptions.IsFixedChargeInAdvance = p_objServiceOption.IsFixedChargeInAdvance;
					serviceOptions.IsProratedWhenServiceStarts = p_objServiceOption.IsProratedWhenServiceStarts;
					serviceOptions.IsProratedWhenServiceStops = p_objServiceOption.IsProratedWhenServiceStops;
					serviceOptions.IsGraphable = p_objServiceOption.IsGraphable;
					serviceOptions.IsOutputHistoricalUsage = p_objServiceOption.IsOutputHistoricalUsage;
					serviceOptions.DoNotProrateMoveInFlag =	p_objServiceOption.DoNotProrateMoveInFlag;

					// The request type and activity keys are copied only when their text is not
					// empty; otherwise the key is set to 1, so each of these four references
					// always gets a key.
					if(p_objServiceOption.MoveInRequestType.RequestType.Length>0)
					{
						serviceOptions.MoveInRequestType.RequestTypeKey = p_objServiceOption.MoveInRequestType.RequestTypeKey;
					}
					else
					{
						serviceOptions.MoveInRequestType.RequestTypeKey =1;
					}
					if(p_objServiceOption.MoveOutRequestType.RequestType.Length>0)
					{
						serviceOptions.MoveOutRequestType.RequestTypeKey = p_objServiceOption.MoveOutRequestType.RequestTypeKey;
					}
					else
					{
						serviceOptions.MoveOutRequestType.RequestTypeKey =1;
					}
					if(p_objServiceOption.MoveInWOActivity.ActivityCode.Length>0)
					{
						serviceOptions.MoveInWOActivity.ActivityDefinitionKey = p_objServiceOption.MoveInWOActivity.ActivityDefinitionKey;
					}
					else
					{
						serviceOptions.MoveInWOActivity.ActivityDefinitionKey = 1;
					}
					if(p_objServiceOption.MoveOutWOActivity.ActivityCode.Length>0)
					{
						serviceOptions.MoveOutWOActivity.ActivityDefinitionKey = p_objServiceOption.MoveOutWOActivity.ActivityDefinitionKey;
					}
					else
					{
						serviceOptions.MoveOutWOActivity.ActivityDefinitionKey = 1;
					}
					serviceOptions.MoveInSrWoConditionFormula.HandlerKey = p_objServiceOption.MoveInSrWoConditionFormula.HandlerKey;
					serviceOptions.MoveOutSrWoConditionFormula.HandlerKey = p_objServiceOption.MoveOutSrWoConditionFormula.HandlerKey;
					serviceOptions.MoveInStandardWorkOrder = p_objServiceOption.MoveInStandardWorkOrder;
					serviceOptions.MoveOutStandardWorkOrder = p_objServiceOption.MoveOutStandardWorkOrder;
					serviceOptions.MoveInNotes = p_objServiceOption.MoveInNotes;
					serviceOptions.MoveInKnowledgeBase.KnowledgeBaseKey = p_objServiceOption.MoveInKnowledgeBase.KnowledgeBaseKey;
					serviceOptions.MoveOutNotes = p_objServiceOption.MoveOutNotes;
					serviceOptions.MoveOutKnowledgeBase.KnowledgeBaseKey = p_objServiceOption.MoveOutKnowledgeBase.KnowledgeBaseKey;
					serviceOptions.ServiceField1.ServiceFieldKey = p_objServiceOption.ServiceField1.ServiceFieldKey;
					serviceOptions.ServiceField2.ServiceFieldKey = p_objServiceOption.ServiceField2.ServiceFieldKey;
					serviceOptions.ServiceField3.ServiceFieldKey = p_objServiceOption.ServiceField3.ServiceFieldKey;
					serviceOptions.IsTradeWaste = p_objServiceOption.IsTradeWaste;
					serviceOptions.TradeWasteMax = p_objServiceOption.TradeWasteMax;
					serviceOptions.TradeWasteRate = p_objServiceOption.TradeWasteRate;
					serviceOptions.IsForBuilders = p_objServiceOption.IsForBuilders;
					serviceOptions.IsForOwners = p_objServiceOption.IsForOwners;
					serviceOptions.IsForTenants = p_objServiceOption.IsForTenants;
					// The follow-up display order update matches the new asset type: Property
					// options reorder their quantity fields, Address options reorder their garbage
					// fields, and other asset types get no reorder.
					funcResult += serviceOptions.Update();
					if(funcResult.IsSuccess)
					{
						if(serviceOptions.AssetType == ServiceDefinitionAssetType.Property)
						{
							funcResult += ModifyQuantityFieldForDisplayOrder();
						}
						else if(serviceOptions.AssetType == ServiceDefinitionAssetType.Address)
						{
							funcResult += ModifyGarbageFieldForDisplayOrder();
						}
					}
					if(funcResult.IsSuccess)
					{
						// The saved asset type is the value that SyncronizeAssetTypeInformation
						// later reads back from m_SVASSETType as the previous asset type. These
						// state values and the saved message are only written after the update and
						// the reorder succeed.
						SaveStateValue(m_SVASSETType, p_objServiceOption.AssetType); 
						SaveStateValue(m_SVSERVICEType, p_objServiceOption.ServiceType);
						funcResult += DisplayMessage("RECORDSaved");
					}
				}
			}
			else
			{
				funcResult += new Result(this,ResultCodesApplet.NULLComponent,ResultSeverity.Error,"Null Service option object in UpdateServiceOptionObject");
			}
			return funcResult;
		}

		/// <summary>
		/// This method gets the Service Option for a Address Service
		/// </summary>
		/// <returns>Result object</returns>		
		private Result GetServiceOptionForAddressService()
		{
			Result funcResult = Result.Success;
				
			// Uses the service option already held in the component list under m_SERVICEOPTION,
			// and renders its page with the flags false and true.
			IServiceOptions objServiceOption=CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
			if(objServiceOption!=null)
			{
				funcResult += RenderServiceOptionPage(objServiceOption, false, true);
			}
			else
			{
				funcResult += new Result(this,ResultCodesApplet.NULLComponent,ResultSeverity.Error,"NULL ServiceOption object in GetServiceOptionForAddressService().");
			}
			return funcResult;
		}

		/// <summary>
		/// This method renders the Service Definition page based on the current mode 
		/// </summary>
		/// <param name="p_sMode">The current mode</param>
		/// <param name="p_sPageTitle">The Page Title for the modal window</param>
		/// <returns>Result object</returns>		
		private Result RenderServiceDefinitionPage(string p_sMode, string p_sPageTitle)
		{
			Result funcResult = Result.Success;
			string sNodeId = NullDefault.StringDefault;
			// Two definition objects are used: the one on the page receives the data shown in the
			// dialog, and the new component is used only to look up the category of the selected
			// tree node.
			IServiceDefinition objServiceDefinition = NewComponent(m_SERVICEDEFINITION_Moniker, CurrentUser) as IServiceDefinition;
			IServiceDefinition objServiceDefinitionInPage = CompList.GetByID(m_SERVICEDEFINITION) as IServiceDefinition;
			
			if(objServiceDefinitionInPage != null && objServiceDefinition != null)
			{
				// The mode is upper-cased before it is compared with m_MODIFY. In modify mode the
				// selected node's id is converted to the key that is loaded; in any other mode the
				// page object is cleared for a new entry.
				if(p_sMode.ToUpper() == m_MODIFY)
				{
					funcResult += GetSelectedNodeId(out sNodeId);
					if(funcResult.IsSuccess)
					{
						objServiceDefinitionInPage.ServiceDefinitionKey = Converter.CastToInt(sNodeId);
						funcResult += LoadServiceDefinition(objServiceDefinitionInPage);
					}
				}
				else
				{
					funcResult += objServiceDefinitionInPage.Clear();
				}
				if(funcResult.IsSuccess)
				{
					// The detail view is swapped to the blank page before the modal dialog opens.
					funcResult += SwapView(m_SERVICEDEFINITIONUcc, this.PagePath + this.m_SERVICEDEFINITIONBlankPage);
				}
				if(funcResult.IsSuccess)
				{
					funcResult += OpenModalWindow(this.PagePath + m_SERVICEDEFINITIONPage, m_WIDTHSERVICEDEFINITIONPage, m_HEIGHTSERVICEDEFINITIONPage, p_sPageTitle);

					if(funcResult.IsSuccess)
					{
						string sNodeSelected = NullDefault.StringDefault;
						// The selected node is read again after the dialog opens, to record which
						// category the user is working in.
						funcResult += GetSelectedNodeId(out sNodeSelected);
						if(funcResult.IsSuccess)
						{
							if(sNodeSelected.Length > 0)
							{ 
								// The address-based and account-based nodes are grouping nodes,
								// not definition keys, so a definition is loaded only for other
								// node ids.
								if(!(sNodeSelected.Equals(m_ADDRESSBASED) || sNodeSelected.Equals(m_ACCOUNTBASED)))
								{
									objServiceDefinition.ServiceDefinitionKey = Converter.CastToInt(sNodeSelected);
									funcResult += objServiceDefinition.LoadByKey();
								}
								if(funcResult.IsSuccess)
								{
									// The category is taken from the loaded definition or from the
									// grouping node itself, and saved under
									// m_SVSERVICEDEFINITIONCATEGORY. If it is neither Address nor
									// Account, nothing is saved.
									if(objServiceDefinition.ServiceCategory == ServiceDefinitionCategory.Address ||sNodeSelected.Equals(m_ADDRESSBASED))
									{									
										SaveStateValue(m_SVSERVICEDEFINITIONCATEGORY,m_ADDRESSBASED);
									}
									else if(objServiceDefinition.ServiceCategory == ServiceDefinitionCategory.Account ||sNodeSelected.Equals(m_ACCOUNTBASED))
									{
										SaveStateValue(m_SVSERVICEDEFINITIONCATEGORY,m_ACCOUNTBASED);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				funcResult += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to create Service definition object in RenderServiceDefinitionPage()");
			}
			// This command is added after the if/else, so the save button is disabled whatever the
			// outcome, including after a failure.
			funcResult += Page.AddCommand(new CmdSetInternalButtonDisabled(m_SAVEButton, true)); 
			return funcResult;
		}

		/// <summary>
		/// This method removes the selected district node from the tree if it is not
		/// referenced by any other service
		/// </summary>
		/// <returns>Result object</returns>
		private Result RemoveSelectedDistrict()
		{
			Result funcResult = Result.Success;
			int iServiceOptionKey = NullDefault.IntDefault;
			int iServiceDefinitionKey= NullDefault.IntDefault;
			string sNodeID = NullDefault.StringDefault;
			string sServiceDistrict = NullDefault.StringDefault;

			funcResult += GetSelectedNodeId(out sNodeID);
			if(funcResult.IsSuccess)
			{
				// Splits the selected node id into the service definition key, the service option
				// key and the district code.
				funcResult += GetServiceAndServiceOptionKey(sNodeID, out iServiceDefinitionKey, out iServiceOptionKey, out sServiceDistrict);
			}			
			if(funcResult.IsSuccess)
			{
				IServiceOptionsCollection objServiceOptions = NewComponent(m_SERVICEOPTIONS_Moniker, CurrentUser) as IServiceOptionsCollection;
				if(objServiceOptions!=null)
				{
					// Loads the definition's service options for that district, with
					// "EXCLUDECLASS" passed as the filter.
					funcResult += LoadServiceOptions(objServiceOptions, Converter.CastToString(iServiceDefinitionKey), sServiceDistrict, "EXCLUDECLASS");
					bool bRfoundAddressTemplateService = NullDefault.BoolDefault;
					bool bRfoundAddressService = NullDefault.BoolDefault;
					bool bRfoundAccountService = NullDefault.BoolDefault;

					if(funcResult.IsSuccess)
					{
						// Sets three flags that show whether the district is still referenced by
						// an address template service, an address service or an account service.
						funcResult += ValidateDistrictForAddressService(objServiceOptions,out bRfoundAddressTemplateService,out bRfoundAddressService,out bRfoundAccountService);
					}
					if(funcResult.IsSuccess)
					{
						// The checks run in a fixed order, so only the first reference found is
						// reported, and the district is kept whenever any flag is set.
						if(bRfoundAddressTemplateService)
						{
							funcResult += DisplayMessage("DistrictRecordFoundInAddressTemplateService");
						}
						else if(bRfoundAddressService)
						{
							funcResult += DisplayMessage("DistrictRecordFoundInAddressService");
						}
						else if(bRfoundAccountService)
						{
							funcResult += DisplayMessage("DistrictRecordFoundInAccountService");
						}
						else
						{
							// The node action is set to delete before the options are deleted, so
							// it stays in state even if the Delete call fails.
							SaveStateValue(m_SVNODEAction,m_DELETE);
							funcResult += objServiceOptions.Delete();				
							if(funcResult.IsSuccess)
							{
								// Once the options are deleted, the cached district table, the
								// tree node, the save button and the detail view are updated in
								// that order, and each step runs only if the one before it
								// succeeded.
								funcResult += UpdateDistrictDataTable(NullDefault.StringDefault,sServiceDistrict,iServiceDefinitionKey,sServiceDistrict);
							}
							if(funcResult.IsSuccess)
							{
								funcResult += Page.AddCommand(new CmdTreeDeleteNode(m_TREESERVICEDEFINITIONSetupId,sNodeID));
							}									
							if(funcResult.IsSuccess)
							{
								funcResult += Page.AddCommand(new CmdSetInternalButtonDisabled(m_SAVEButton, true));
								if(funcResult.IsSuccess)
								{
									funcResult += SwapView(m_SERVICEDEFINITIONUcc, this.PagePath + m_SERVICEDEFINITIONBlankPage);
								}
							}
						}
					}
				}
				else
				{
					funcResult += new Result(this,ResultCodesApplet.NULLComponent,ResultSeverity.Error,"NULL ServiceOption object in RemoveSelectedDistrict().");
				}
			}
			return funcResult;
		}

		/// <summary>
		/// This method ensures that the correct information is in place should the asset type change.
		/// </summary>
		/// <param name="p_bReferenceFoundInAddress">True if the service is used in an address contract</param>
		/// <returns>Result object</returns>
		private Result SyncronizeAssetTypeInformation(ref bool p_bReferenceFoundInAddress)
		{
			Result funcResult = Result.Success;
			// Reads the asset type that UpdateServiceOptionObject saved in state under
			// m_SVASSETType.
			ServiceDefinitionAssetType oldAssetType = (ServiceDefinitionAssetType)GetStateValue(m_SVASSETType);
			 
			IServiceOptions objServiceOption=CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
			if(objServiceOption!=null)
			{
				// Removes the fields that the current asset type does not use: Property drops
				// garbage fields, Address drops quantity fields, and any other asset type drops
				// both kinds.
				if(objServiceOption.AssetType == ServiceDefinitionAssetType.Property)
				{
					funcResult += DeleteGarbageFieldForAssetType(objServiceOption.ServiceOptionsKey,ref p_bReferenceFoundInAddress);
				}
				else if(objServiceOption.AssetType == ServiceDefinitionAssetType.Address)
				{
					funcResult += DeleteQuantityFieldForAssetType(objServiceOption.ServiceOptionsKey,ref p_bReferenceFoundInAddress);
				}
				else
				{
					// Both deletions share the same ref flag, so a quantity item reference found
					// here is still set when the garbage step begins, and the garbage Delete runs
					// only if the flag is false after that step's own validation.
					funcResult += DeleteQuantityFieldForAssetType(objServiceOption.ServiceOptionsKey,ref p_bReferenceFoundInAddress);
					if(funcResult.IsSuccess)
					{
						funcResult += DeleteGarbageFieldForAssetType(objServiceOption.ServiceOptionsKey,ref p_bReferenceFoundInAddress);
					}
				}
			}
			else
			{
				funcResult += new Result(this,ResultCodesApplet.NULLComponent,ResultSeverity.Error,"NULL ServiceOption object in SyncronizeAssetTypeInformation().");
			}
			return funcResult;
		}

		/// <summary>
		/// This method gets the data in asset type grid state to retrieve the modified values
		/// </summary>
		/// <param name="dTableAssetType">Grid Data Source </param>
		/// <param name="p_sGridName">Name of the Data Grid </param>
		/// <returns>Result object </returns>
		private Result GetAssetTypeDataTable(ref DataTable dTableAssetType, string p_sGridName)
		{
			Result funcResult = Result.Success;
			try
			{
				// Reads the grid's state from the control whose name contains the given grid name.
				// If no GridState comes back, the ref table is left unchanged.
				GridState gridState = GetControlValueContaining(p_sGridName) as GridState;
				if (gridState != null)
				{
					// If the grid's DataSource is not a DataTable, the as cast sets the ref table
					// to null.
					dTableAssetType= gridState.DataSource as DataTable;
				}
			}
			catch
			{
				// Any exception from the lookup becomes a NULLGridState error instead of being
				// thrown to the caller.
				funcResult += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Grid state null in GetAssetTypeDataTable()");
			}
			return funcResult;
		}

		/// <summary>
		/// This methods deletes the Garbage Field based on the given Service Definition key
		/// </summary>
		/// <param name="p_objGarbageItems">Garbage Item Collection</param>
		/// <param name="p_iGarbageFieldKey">Garbage Field Key</param>
		/// <param name="p_alGarbageItemKey">Garbage Item Keys encountered</param>
		/// <returns>Result object to the grid adhoc page</returns>		
		private Result GetGarbageItemKeys(IGarbageItemCollection p_objGarbageItems,int p_iGarbageFieldKey,System.Collections.ArrayList p_alGarbageItemKey)
		{
			Result funcResult = Result.Success;
			// Reloads the given collection with the items of a single garbage field, replacing
			// what it held for the previous field.
			funcResult += p_objGarbageItems.LoadByGarbageField(p_iGarbageFieldKey);
			if(funcResult.IsSuccess)
			{
				foreach(IGarbageItem objGarbageItem in p_objGarbageItems)
				{
					// The key list is passed in by the caller and kept across calls, so checking
					// Contains keeps it free of duplicates when items appear under more than one
					// field.
					if(!(p_alGarbageItemKey.Contains(objGarbageItem.GarbageItemKey)))
					{
						p_alGarbageItemKey.Add(objGarbageItem.GarbageItemKey);                      
					}
				}
			}
			else
			{
				// A failed load is reported with Critical severity, and the key list keeps
				// whatever it held before this call.
				funcResult += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, "Unable to get the Garabge Item Key in GetGarbageItemKeys()");
			}
			return funcResult;
		}

		/// <summary>
		/// This methods deletes the Quantity Field based on the given Service Definition key
		/// </summary>
		/// <param name="p_objQuantityItems">Quantity Item Collection</param>
		/// <param name="p_iQuantityFieldKey">Quantity Field Key</param>
		/// <param name="p_alQuantityItemKey">Quantity Item Keys encountered</param>
		/// <returns>Result object to the grid adhoc page</returns>
		private Result GetQuantityItemKeys(IQuantityItemCollection p_objQuantityItems,int p_iQuantityFieldKey,System.Collections.ArrayList p_alQuantityItemKey)
		{
			Result funcResult = Result.Success;
			// Reloads the given collection with the items of a single quantity field, using the
			// same pattern as GetGarbageItemKeys.
			funcResult += p_objQuantityItems.LoadQuantityItem(p_iQuantityFieldKey);
			if(funcResult.IsSuccess)
			{
				foreach(IQuantityItem objQuantityItem in p_objQuantityItems)
				{
					// A key is added only if it is not already in the list, so items found under
					// several fields are validated only once.
					if(!(p_alQuantityItemKey.Contains(objQuantityItem.QuantityItemKey)))
					{
						p_alQuantityItemKey.Add(objQuantityItem.QuantityItemKey);                      
					}
				}
			}
			else
			{
				// On a failed load, a Critical FAILEDOperation result is added and the key list is
				// left unchanged.
				funcResult += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, "Unable to get the Quantity Item Key in GetQuantityItemKeys()");
			}
			return funcResult;
		}
		#endregion
	}
}

using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Billing
{
	/// <summary>
	/// Applet to manage the options of a service definition.
	/// </summary>
	public partial class ManageServiceDefinitionApplet : ChildVisualApplet
	{
		#region Save Applet Method

		/// <summary>
		/// Method to save account class and district code entered.
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnSaveAccountDistrict()
		{
			Result result = Result.Success;

			if(base.ValidatePageControls())
			{
				IServiceOptions serviceOptions = (IServiceOptions)base.CompList.GetByID(m_SERVICEOPTION);
				IServiceOptionsCollection serviceOptionsCollection = (IServiceOptionsCollection)NewComponent(m_SERVICEOPTIONS_Moniker, base.CurrentUser);

				if(serviceOptions != null && serviceOptionsCollection != null)
				{
					// get the action from session
					object oRetVal		= null;
					// The node action and the selected district come from session state. They
					// drive which branch below runs. OnConfirmModifyDistrictForAddressService
					// reads the same two values again after the confirmation round trip.
					GetSessionStateValue(m_SVNODEAction, "str", out oRetVal);
					string strAction	= Converter.CastToString(oRetVal);

					// get selected distric from session
					object oSelectedDistrict		= null;
					GetSessionStateValue(m_SVSERVICEData, "str", out oSelectedDistrict);
					string strSelectedDistrict		= Converter.CastToString(oSelectedDistrict);

					// ValidateServiceOption sets bFlag when the entry is rejected. The save below
					// runs only while bFlag stays false and every result so far has succeeded.
					bool bFlag = NullDefault.BoolDefault;

					// check if the record has already been entered
					if(strAction == m_ADDACCOUNT)	// if add account class, there should not be any duplicate record
					{
						// Each step adds to result instead of replacing it, so an earlier error is
						// kept and stops the later steps.
						result = result + ValidateServiceOption(serviceOptionsCollection,
							serviceOptions.ServiceDefinition.ServiceDefinitionKey, 
							serviceOptions.ServiceDistrict.Code,
							serviceOptions.Class.Code,
							"DuplicateAccountClass",
							m_CLASSEditBox, ref bFlag);
					}
					else if(serviceOptions.ServiceDistrict.Code.ToUpper().CompareTo(strSelectedDistrict.ToUpper()) != 0)
					{	// if not modifying the current displayed district
						result = result + ValidateServiceOption(serviceOptionsCollection,
							serviceOptions.ServiceDefinition.ServiceDefinitionKey, 
							serviceOptions.ServiceDistrict.Code,"EXCLUDECLASS",
							"DuplicateDistrict",
							m_CLASSEditBox, ref bFlag);
					}
						
					// save the record only if it is NOT a duplicate record
					if(result.IsSuccess && !bFlag)
					{
						if(strAction == m_MODIFYDISTRICT)
						{
							// delete all account classes with selected district code
							result = result + LoadServiceOptions(serviceOptionsCollection, Converter.CastToString(serviceOptions.ServiceDefinition.ServiceDefinitionKey), strSelectedDistrict, "EXCLUDECLASS"); 
							
							// Check all district for the specified service defination in the address template service table
							bool bRecordFoundInAddressService			= NullDefault.BoolDefault;
							bool bRecordFoundInAddressTemplateService	= NullDefault.BoolDefault;
							bool bRecordFoundInAccountService			= NullDefault.BoolDefault;

							if (result.IsSuccess)
							{
								// All three flags are filled in one call. If any of them is set,
								// the district is not changed here; the user is asked first.
								result = result + ValidateDistrictForAddressService(serviceOptionsCollection, out bRecordFoundInAddressTemplateService, out bRecordFoundInAddressService, out bRecordFoundInAccountService);
							}

							if (result.IsSuccess)
							{
								// The district is changed directly only when no address template,
								// address or account service refers to it.
								if (!bRecordFoundInAddressTemplateService && !bRecordFoundInAddressService && !bRecordFoundInAccountService)
								{									
									// save the district code into all account classes
									result = result + ModifyServiceDistrict(serviceOptionsCollection, strSelectedDistrict, serviceOptions.ServiceDistrict.Code, serviceOptions.ServiceDefinition.ServiceDefinitionKey,strAction);
								}
								else
								{
									// Only one warning is shown. Address template usage is
									// reported first, then account usage, then address usage. All
									// three warnings lead to the same confirmation handler.
									if (bRecordFoundInAddressTemplateService)
									{
										result = result + DisplayMessage("WarningForAddressTemplateService", NullDefault.StringDefault, new EventDelegate(OnConfirmModifyDistrictForAddressService));
									}
									else
									{
										if (bRecordFoundInAccountService)
										{
											result = result + DisplayMessage("WarningForAccountService", NullDefault.StringDefault, new EventDelegate(OnConfirmModifyDistrictForAddressService));
										}
										else
										{
											result = result + DisplayMessage("WarningForAddressService", NullDefault.StringDefault, new EventDelegate(OnConfirmModifyDistrictForAddressService));
										}
									}
								}
							}
						}
						else if (strAction == m_ADDDISTRICT)
						{	// add district
							// A new district is stored through the district table and not through
							// serviceOptions.Add(). The tree is reloaded only if that update
							// succeeded.
							result = result + UpdateDistrictDataTable(strAction, NullDefault.StringDefault, serviceOptions.ServiceDefinition.ServiceDefinitionKey, serviceOptions.ServiceDistrict.Code);
							if (result.IsSuccess)
							{
								result = result + CloseModalView(VContext.InstanceId, VContext.Moniker.MonikerName, "ReloadTree", m_ADDDISTRICT);
							}
						}
						else	
						{	// add or modify account class
							// A new or changed account class is saved with fixed defaults. The
							// user sets asset, knowledge base and winter averaging later on the
							// option page.
							serviceOptions.AssetType					= ServiceDefinitionAssetType.None;
							serviceOptions.Availability					= ServiceAvailability.Everyone;
							serviceOptions.IsForOwners					= true;
							serviceOptions.IsGraphable					= false;
							// The knowledge base callbacks accept only keys greater than 1, so a
							// user selection never sets the value used here.
							serviceOptions.MoveInKnowledgeBase.KnowledgeBaseKey	= 1;
							serviceOptions.IsOutputHistoricalUsage		= false;
							serviceOptions.WinterAverageSetup.WASetupKey = 0;

							result = result + serviceOptions.Add();
							if (result.IsSuccess)
							{
								result = result + CloseModalView(VContext.InstanceId, VContext.Moniker.MonikerName, "ReloadTree", m_ACCOUNTCLASS);
							}
						}
					}
				}
				else
				{
					// A missing component is returned as an error result and nothing is saved.
					result = result + new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Service Option object in OnSaveAccountDistrict().");
				}
			}
			return result;
		} // end OnSaveAccounDistrict()

		/// <summary>
		/// Method to display confirmation message, before creating a defalut service option.
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnClickCreateDefault()
		{
			Result result = Result.Success;

			// When the page has unsaved changes, the user confirms first and the confirmation
			// handler does the work. Otherwise the work runs at once. The same pattern is used by
			// the remove and modify handlers below.
			if (result.IsSuccess && !this.IsClean)
			{
				result = result + DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmCreateDefault));
			}
			else
			{
				result = result + CreateDefaultServiecOption();
			}
			
			return result;
		} // end OnClickCreateDefault()

		/// <summary>
		/// Method to confirm saving of record
		/// </summary>
		/// <param name="p_objYesNo">User input from confirmation window</param>
		/// <returns>Result object</returns>
		public Result OnConfirmCreateDefault(params object[] p_objYesNo)
		{
			Result result = Result.Success;

			// Only an answer of "YES", in any case, goes ahead. Any other answer leaves everything
			// unchanged.
			if (Converter.CastToString(p_objYesNo[0]).ToUpper() == "YES")
			{
				result = result + CreateDefaultServiecOption();
			}
			return result;
		} // end OnConfirmCreateDefault()

		/// <summary>
		/// To validate and save the selected service option's 
		/// configuration detail.
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnSaveServiceOption()
		{
			Result result	= Result.Success;
			// bFlag starts as true so that a failed page or work order validation keeps the page
			// marked as not clean.
			bool bFlag		= true;

			if(base.ValidatePageControls() && ValidStandardWorkOrders())		// validates the data entry field for null and correct data type
			{
				IServiceOptions serviceOptions = (IServiceOptions)base.CompList.GetByID(m_SERVICEOPTION);

				// From here on, each validator sets bFlag when it rejects the input. A rejection
				// skips all the later validators and the object update.
				bFlag = false;

				if(serviceOptions != null)
				{
					// validate user input data
					result = result + ValidateUserInput(serviceOptions, ref bFlag);

					// validate asset type
					if(result.IsSuccess && !bFlag)
					{
						result = result + ValidateAssetType(serviceOptions, ref bFlag);
					}

					// validate request type
					if(result.IsSuccess && !bFlag)
					{
						result = result + ValidateRequestType(serviceOptions, ref bFlag);
					}

					// validate service
					if(result.IsSuccess && !bFlag)
					{
						result = result + ValidateService(serviceOptions, ref bFlag);
					}

					// validate tradewaste
					if(result.IsSuccess && !bFlag)
					{
						result = result + ValidateTradeWasteRate(serviceOptions, ref bFlag);
					}

					// validate service owners
					if(result.IsSuccess && !bFlag)
					{
						result = result + ValidateServiceOwners(serviceOptions, ref bFlag);
					}

					// validate winter average node
					if(result.IsSuccess && !bFlag)
					{
						// Winter averaging setup is validated only when the option is ticked. When
						// it is not ticked, the stored setup is cleared so that old values are not
						// kept.
						if(serviceOptions.IsWinterAveraging)
						{
							result = result + ValidateWinterAverageNode(serviceOptions, ref bFlag);
						}
						else	// clear old values when winter average service is not ticked
						{
							result = result + serviceOptions.WinterAverageSetup.Clear();
						}
					}

					// update service option object property
					if(result.IsSuccess && !bFlag)
					{
						result = result + UpdateServiceOptionObject(serviceOptions);
					}

					// update tradewaste fields
					if(result.IsSuccess)
					{
						// Trade waste fields are updated whenever the result is a success, even
						// when a validator has set bFlag.
						result = result + UpdateTradeWasteFields(serviceOptions);
					}
				}
				else
				{
					result = result + new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnSaveServiceOption().");
				}
			}

			// The page is marked clean only after a full save with no rejected input.
			if(result.IsSuccess && !bFlag)	
			{
				this.IsClean = true;
			}
			return result;
		} // end OnSaveServiceOption()
		#endregion

		#region Remove Applet Method

		/// <summary>
		/// To delete the current selected service option using account class
		/// as criteria.
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnClickRemoveAccountClass()
		{
			Result result = Result.Success;

			if (result.IsSuccess && !this.IsClean)
			{
				result = result + DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmRemoveAccountClass));
			}
			else
			{
				// The three message names are shown when the account class is still used by an
				// address template service, an address service or an account service.
				result = result + DeleteServiceOption(m_ACCOUNTCLASS, "AccountClassRecordFoundInAddressTemplateService", "AccountClassRecordFoundInAddressService", "AccountClassRecordFoundInAccountService");
			}
			return result;
		} // end OnClickRemoveAccountClass()

		/// <summary>
		/// Method to confirm delete
		/// </summary>
		/// <param name="objYesNo">User input from confirmation window</param>
		/// <returns>Result object</returns>
		public Result OnConfirmRemoveAccountClass(params object[] objYesNo)
		{
			Result result = Result.Success;

			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				result = result + DeleteServiceOption(m_ACCOUNTCLASS, "AccountClassRecordFoundInAddressTemplateService", "AccountClassRecordFoundInAddressService", "AccountClassRecordFoundInAccountService");
			}
			return result;
		} // end OnConfirmRemoveAccountClass()

		/// <summary>
		/// To delete the current selected service option using district
		/// code as criteria.
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnClickRemoveDistrict()
		{
			Result result = Result.Success;

			if (result.IsSuccess && !this.IsClean)
			{
				result = result + DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmRemoveDistrict));
			}
			else
			{
				result = result + RemoveSelectedDistrict();
			}
			return result;
		} // end OnClickRemoveDistrict()

		/// <summary>
		/// Method to confirm delete district
		/// </summary>
		/// <param name="objYesNo">User input from confirmation window</param>
		/// <returns>Result object</returns>
		public Result OnConfirmRemoveDistrict(params object[] objYesNo)
		{
			Result result = Result.Success;

			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				result = result + RemoveSelectedDistrict();
			}
			return result;
		} // end OnConfirmRemoveDistrict()

		/// <summary>
		/// Method to modify the district for the specified service definition in address template service table
		/// </summary>
		/// <param name="objYesNo">User input from confirmation window</param>
		/// <returns>Result object</returns>
		public Result OnConfirmModifyDistrictForAddressService(params object[] objYesNo)
		{
			Result result = Result.Success;

			// The user has agreed to change a district that is still in use. The same load and
			// rename steps as in OnSaveAccountDistrict run here, without the usage check.
			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				IServiceOptions serviceOptions					= (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);
				IServiceOptionsCollection serviceOptionsCollection	= (IServiceOptionsCollection)NewComponent(m_SERVICEOPTIONS_Moniker, CurrentUser);

				if(serviceOptions != null && serviceOptionsCollection != null)
				{
					// get the action from session
					object oRetVal		= null;
					GetSessionStateValue(m_SVNODEAction, "str", out oRetVal);
            		string strAction	= Converter.CastToString(oRetVal);

					// get selected distric from session
					object oSelectedDistrict		= null;
					GetSessionStateValue(m_SVSERVICEData, "str", out oSelectedDistrict);
					string strSelectedDistrict		= Converter.CastToString(oSelectedDistrict);

					// delete all account classes with selected district code
					result = result + LoadServiceOptions(serviceOptionsCollection, Converter.CastToString(serviceOptions.ServiceDefinition.ServiceDefinitionKey), strSelectedDistrict, "EXCLUDECLASS"); 

					if (result.IsSuccess)
					{
						// save the district code into all account classes
						result = result + ModifyServiceDistrict(serviceOptionsCollection, strSelectedDistrict, serviceOptions.ServiceDistrict.Code, serviceOptions.ServiceDefinition.ServiceDefinitionKey,strAction);
					}	
				}
				else
				{
					result = result + new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Service Option object in OnConfirmModifyDistrictForAddressService().");
				}
			}
			return result;
		} // end OnConfirmModifyDistrictForAddressService()

		#endregion

		#region Modify Applet Methods

		/// <summary>
		/// Method to display confirmation message, before render modification panel for district.
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnClickModifyDistrict()
		{
			Result result = Result.Success;

			if (result.IsSuccess && !this.IsClean)
			{
				result = result + DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmModifyDistrict));
			}
			else
			{
				result = result + RenderAccountDistrictPage("Modify District");
				if (result.IsSuccess)
				{
					// The action is stored only after the panel has rendered.
					// OnSaveAccountDistrict then takes the modify district branch.
					SaveStateValue(m_SVNODEAction, m_MODIFYDISTRICT);
				}
			}
			return result;
		} // end OnClickModifyDistrict()

		/// <summary>
		/// Method to confirm modification
		/// </summary>
		/// <param name="objYesNo">User input from confirmation window</param>
		/// <returns>Result object</returns>
		public Result OnConfirmModifyDistrict(params object[] objYesNo)
		{
			Result result = Result.Success;

			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				result = result + RenderAccountDistrictPage("Modify District");
				SaveStateValue(m_SVNODEAction, m_MODIFYDISTRICT);
			}
			return result;
		} // end OnConfirmModifyDistrict()

		#endregion

		#region Remove Default Applet Methods
		/// <summary>
		/// To delete the selected default service option record.
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnClickRemoveDefault()
		{
			Result result = Result.Success;

			if (result.IsSuccess && !this.IsClean)
			{
				result = result + DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmRemoveDefault));
			}
			else
			{
				// The default option is removed with the same usage checks as an account class,
				// using the messages for defaults.
				result = result + DeleteServiceOption(m_DEFAULT, "DefaultRecordFoundInAddressTemplateService", "DefaultRecordFoundInAddressService", "DefaultRecordFoundInAccountService");
			}
			return result;
		} // end OnClickRemoveDefault()

		/// <summary>
		/// Method to confirm delete
		/// </summary>
		/// <param name="objYesNo">User input from confirmation window</param>
		/// <returns>Result object</returns>
		public Result OnConfirmRemoveDefault(params object[] objYesNo)
		{
			Result result = Result.Success;

			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				result = result + DeleteServiceOption(m_DEFAULT, "DefaultRecordFoundInAddressTemplateService", "DefaultRecordFoundInAddressService", "DefaultRecordFoundInAccountService");
			}
			return result;
		} // end OnConfirmRemoveDefault()
		#endregion

		#region Misc Applet Methods

		/// <summary>
		/// Called by the configuration manager to render the default 
		/// close service page. This method will close the view.
		/// </summary>
		/// <returns>Result object</returns>
		public override Result DefaultCloseRule()
		{
			Result result = Result.Success;

			// The view closes without further checks.
			result = result + CloseView(false, null);
			return result;
		} // end DefaultCloseRule()

		/// <summary>
		/// Method to perform the database lookup based on the service option selected by user
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnSelectServiceOption()
		{
			Result result = Result.Success;

			result = result + GetServiceOptionForAddressService();					

			return result;
		}// end OnSelectServiceOption()

		/// <summary>
		/// Method to open KnowledgeBaseSearch applet for Move In
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnClickKnowledgeBase()
		{
			Result result = Result.Success;
			result = result + CallChildApplet(m_KNOWLEDGEBASEApplet, new EventDelegate(OnCloseKnowledgeBase), null);

			return result;
		} // end OnClickKnowledgeBase()

		/// <summary>
		/// Method to set control state depending on Fixed Charge In Advance checkbox state.
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnClickFixedChargeInAdvance()
		{
			Result result = Result.Success;
			IServiceOptions serviceOptions = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);

			if (serviceOptions != null)
			{
				// Proration and frequency apply only to fixed charges in advance. Their controls
				// are enabled or disabled together with this option.
				if (serviceOptions.IsFixedChargeInAdvance)
				{
					result = result + base.SetControlAttribute(GetDecoratedName(m_PRORATEAMOUNTCheckBox), "enabled", true);
					
					// Each control is changed only if the change before it succeeded.
					if (result.IsSuccess)
					{
						result = result + base.SetControlAttribute(GetDecoratedName(m_PRORATEAMOUNTSERVIECSTOPSCheckBox), "enabled", true);
					}

					if (result.IsSuccess)
					{
						result = result + base.SetControlAttribute(GetDecoratedName(m_FREQUENCYDropDown), "enabled", true);
					}
				}
				else
				{
					// When the option is not ticked, the dependent values are reset before their
					// controls are disabled. This keeps stale proration or frequency values from
					// being saved.
					serviceOptions.IsProratedWhenServiceStarts		= false;
					serviceOptions.IsProratedWhenServiceStops		= false;
					serviceOptions.Frequency						= FixedChargesFrequency.Yearly;

					result = result + base.SetControlAttribute(GetDecoratedName(m_PRORATEAMOUNTCheckBox), "enabled", false);
					
					if (result.IsSuccess)
					{
						result = result + base.SetControlAttribute(GetDecoratedName(m_PRORATEAMOUNTSERVIECSTOPSCheckBox), "enabled", false);
					}

					if (result.IsSuccess)
					{
						result = result + base.SetControlAttribute(GetDecoratedName(m_FREQUENCYDropDown), "enabled", false);
					}
				}
			}
			else
			{
				result = result + new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in SetFixedChargeInAdvanceControl().");
			}

			return result;
		} // end OnClickFixedChargeInAdvance()

		/// <summary>
		/// Method to open KnowledgeBaseSearch applet for Move Out
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnClickMoveOutKnowledgeBase()
		{
			Result result = Result.Success;

			result = result + CallChildApplet(m_KNOWLEDGEBASEApplet, new EventDelegate(OnCloseMoveOutKnowledgeBase), null);

			return result;
		} // end OnClickMoveOutKnowledgeBase()

		/// <summary>
		/// Method to connect back to Parent Applet from Knowledge Base Search Applet for Move In
		/// </summary>
		/// <param name="p_objKnowledgeBase">Array containing GridState</param>
		/// <returns>Result object</returns>
		public Result OnCloseKnowledgeBase(params object[] p_objKnowledgeBase)
		{
			Result result = Result.Success;

			// Only a GridState passed back as the first argument is handled. If nothing was
			// passed, the method returns success and changes nothing.
			if(p_objKnowledgeBase != null && p_objKnowledgeBase.Length > 0 && p_objKnowledgeBase[0] is GridState)
			{
				GridState selectedRow		= (GridState)p_objKnowledgeBase[0];
				int iKey					= Converter.CastToInt(selectedRow.SelectedKey);

				// A key of 1 or less is treated as no valid selection and gives an error result.
				if(iKey > 1)
				{
					IServiceOptions serviceOptions = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);
					
					if(serviceOptions != null)
					{
						// The description is read from the first selected row and shown in the
						// control that opened the search.
						object oDesc = selectedRow.SelectedRows[0].Cells["KnowledgeBase.Description"].Value;
						result = result + base.SetControlValueContaining(VContext.SourceID,oDesc);

						// assign knowledgebase key into serviceoption
						serviceOptions.MoveInKnowledgeBase.KnowledgeBaseKey     = iKey;
						result = result + base.SetControlAttribute(GetDecoratedName(m_LEARNMORELINKLabel),    "Visible", true);
						// The link label is shown and the edit box is given a width of 517 after a
						// knowledge base has been chosen.
						result = result + base.SetControlAttribute(GetDecoratedName(m_LEARNMORELINKEditBox), "outerWidth", 517);
					}
				}
				else
				{
					result = result + new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to assign KnowledgeBase values to calling grid, error in OnCloseKnowledgeBase().");
				}
			}		
			return result;
		} // end OnCloseKnowledgeBase()

		/// <summary>
		/// Method to connect back to Parent Applet from Knowledge Base Search Applet for Move Out
		/// </summary>
		/// <param name="p_objKnowledgeBase">Array containing GridState</param>
		/// <returns>Result object</returns>
		public Result OnCloseMoveOutKnowledgeBase(params object[] p_objKnowledgeBase)
		{
			Result result = Result.Success;

			if(p_objKnowledgeBase != null && p_objKnowledgeBase.Length > 0 && p_objKnowledgeBase[0] is GridState)
			{
				GridState selectedRow		= (GridState)p_objKnowledgeBase[0];
				int iKey					= Converter.CastToInt(selectedRow.SelectedKey);

				// The same rule as for move in applies: a key of 1 or less is rejected.
				if(iKey > 1)
				{
					IServiceOptions serviceOptions = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);
					
					if(serviceOptions != null)
					{
						object oDesc = selectedRow.SelectedRows[0].Cells["KnowledgeBase.Description"].Value;
						result = result + base.SetControlValueContaining(VContext.SourceID,oDesc);

						// assign knowledgebase key into serviceoption
						serviceOptions.MoveOutKnowledgeBase.KnowledgeBaseKey     = iKey;
						result = result + base.SetControlAttribute(GetDecoratedName(m_MOVEOUTLEARNMORELINKLabel),    "Visible", true);
						result = result + base.SetControlAttribute(GetDecoratedName(m_MOVEOUTLEARNMORELINKEditBox), "outerWidth", 517);
					}
				}
				else
				{
					result = result + new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to assign KnowledgeBase values to calling grid, error in OnCloseMoveOutKnowledgeBase().");
				}
			}		
			return result;
		} // end OnCloseMoveOutKnowledgeBase()

		/// <summary>
		/// Method to handle popup button on selected textbox for selecting request type
		/// </summary>
		/// <returns>Result Object</returns>
		public Result OnRequestTypePopup()
		{
			Result result = Result.Success;
			
			string strRequestType = NullDefault.StringDefault;
			
			// get the value from source control
			object oRetVal = base.GetControlValue(VContext.SourceID);
			// The current text of the source control is passed to the lookup as its starting
			// value. When the control is empty, the default string is passed.
			if(oRetVal != null)
			{
				strRequestType = Converter.CastToString(oRetVal);
			}

			// add request type 
			result = CallChildApplet(m_REQUESTTYPELookApplet, new EventDelegate(OnSelectRequestType), strRequestType);

			return result;
		} // end OnRequestTypePopup()

		/// <summary>
		/// Method to get the seleced request type based on which control was selected
		/// </summary>
		/// <param name="p_objRequestType">Array containing request type</param>
		/// <returns>Result object</returns>
		public Result OnSelectRequestType(params object[] p_objRequestType)
		{
			Result result = Result.Success;

			if(p_objRequestType != null && p_objRequestType.Length > 0)
			{
				string strRequestType = Converter.CastToString(p_objRequestType[0]);
				IServiceOptions serviceOptions = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);

				if(serviceOptions != null)
				{
					// The source control ID decides the target. An ID containing "ebMoveInRequest"
					// sets the move in request type; any other ID sets the move out request type.
					if(base.VContext.SourceID.Contains("ebMoveInRequest"))
					{
						serviceOptions.MoveInRequestType.RequestType = strRequestType;
						// The request type is reloaded by its ID so that its other fields match
						// the chosen code.
						result = result + serviceOptions.MoveInRequestType.LoadByID();
					}
					else
					{
						serviceOptions.MoveOutRequestType.RequestType = strRequestType;
						result = result + serviceOptions.MoveOutRequestType.LoadByID();
					}
				}
			}

			return result;
		} // end OnSelectRequestType

		/// <summary>
		/// Method to setup default value for service type, assetype & consumption billable 
		/// when the IsBillImperviousAreaOnly checkbox is checked.
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnSelectBillImperviousAreaOnly()
		{
			Result result = Result.Success;
			IServiceOptions serviceOptions = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);

			if (serviceOptions != null)
			{
				// Values are forced only when the box is ticked. Unticking it leaves the current
				// values as they are.
				if (serviceOptions.IsBillImperviousAreaOnly)
				{
					// An impervious area only service is billed as consumption and has no asset.
					// The consumption billable box is disabled to match.
					serviceOptions.ServiceType							= ServiceDefinitionType.Consumption;
					serviceOptions.AssetType							= ServiceDefinitionAssetType.None;

					if (result.IsSuccess)
					{
						result = result + this.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONBILLABLEEditBox), "enabled", false));

						// render winter averaging for new UI layout
						result = result + RenderWinterAveraging(serviceOptions);
					}
				}
			}
			else
			{
				result = result + new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in CompList in OnSelectBillImperviousAreaOnly().");
			}

			return result;
		} // end OnSelectBillImperviousAreaOnly()

		/// <summary>
		/// Method to prompt notification message when IsTradeWaste type
		/// has been un-check.
		/// </summary>
		/// <returns>Result object</returns>
		public Result OnChangeAssetType()
		{
			Result result = Result.Success;
			IServiceOptions serviceOptions = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);

			if (serviceOptions != null)
			{
				// A service that bills impervious area only cannot have an asset. The choice is
				// reported and set back to None.
				if (serviceOptions.IsBillImperviousAreaOnly)
				{
					result = result + DisplayMessage("UnableToAssociateAssetToService", NullDefault.StringDefault, null);

					// change the AssetType back to NONE
					serviceOptions.AssetType = ServiceDefinitionAssetType.None;
				}
				else
				{
					// A trade waste service cannot leave the trade waste asset type this way. The
					// asset type is put back to the value stored in m_SVASSETType.
					if (serviceOptions.IsTradeWaste && serviceOptions.AssetType != ServiceDefinitionAssetType.TradeWaste)
					{
						result = result + DisplayMessage("UnCheckTradeWasteType", NullDefault.StringDefault, null);

						if (result.IsSuccess)
						{
							// change back sth to old value
							serviceOptions.AssetType = (ServiceDefinitionAssetType)GetStateValue(m_SVASSETType);
							result = result + this.Page.AddCommand(new CmdSetControlValue(GetDecoratedName(m_ASSETTYPEDropDownBox), Converter.CastToString(serviceOptions.AssetType)));

							// enable consumption graph, historical usage only if the asset type is meter
							if (serviceOptions.AssetType == ServiceDefinitionAssetType.Meter)
							{
								result = result + this.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONGRAPHCheckBox), "enabled", true));
								result = result + this.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_OUTPUTHISTORICALUSAGECheckBox), "enabled", true));
							}
							else
							{
								result = result + this.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONGRAPHCheckBox), "enabled", false));
								result = result + base.SetControlValueContaining(m_CONSUMPTIONGRAPHCheckBox, false);
								result = result + this.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_OUTPUTHISTORICALUSAGECheckBox), "enabled", false));
								result = result + base.SetControlValueContaining(m_OUTPUTHISTORICALUSAGECheckBox, false);
							}
						}
					}
					else
					{
						// Any other change to the asset type needs confirmation through
						// OnConfirmDeleteAssetType.
						result = result + DisplayMessage("ChangeAssetType", NullDefault.StringDefault, new EventDelegate(OnConfirmDeleteAssetType));
					}
				}
			}
			else
			{
				result = result + new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in CompList in OnChangeAssetType().");
			}

			return result;
		} //end OnChangeAssetType()
		#endregion 
	}
}

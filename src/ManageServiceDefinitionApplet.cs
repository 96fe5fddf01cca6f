using System ;
using System.Web ;

using Welririx.Core ;
using Welririx.Core.Business ;
using Welririx.UI.Web ;
using Welririx.UI.Web.Events ;

using Welririx.UI.Web.Controls ;


namespace Welririx.Billing
{
	public partial class ManageServiceDefinitionApplet : ChildVisualApplet
	{
        #region EventNames
        private const string GenerateSrWoEventName = "GenerateSrWoConditionFormula";
        private const string FormulaPopup = "FORMULAPopup";
        private const string MoveInSROrWORequired = "MoveInSROrWORequired";
        /// <summary>
        /// Message ids for the required move-in and move-out SR/WO checks.
        /// </summary>
        private const string MoveOutSROrWORequired = "MoveOutSROrWORequired";
        #endregion EventNames

		#region SessionValue
		private const string m_SERVICEDEFINITION = "ServiceDefinition";
		private const string m_SERVICEOPTION = "ServiceOptions";
		private const string m_TRADEWASTEFIELDSFORSUBCATEGORY = "TradeWasteFieldsForSubCategory";
		private const string m_TRADEWASTETYPES = "TradeWasteTypes";
		#endregion

		#region Components
		#region Monikers
		private const string m_SERVICEDEFINITION_Moniker = "Welririx.Billing.ServiceDefinition";
		private const string m_SERVICEDEFINITIONS_Moniker = "Welririx.Billing.ServiceDefinitionCollection";
		private const string m_SERVICEOPTION_Moniker = "Welririx.Billing.ServiceOptions";
		private const string m_TRADEWASTEFIELD_Moniker = "Welririx.Billing.TradeWasteField";
		private const string m_TRADEWASTEFIELDS_Moniker = "Welririx.Billing.TradeWasteFieldCollection";
		private const string m_TRADEWASTETYPES_Moniker = "Welririx.Billing.TradeWasteTypeCollection";
		private const string m_SERVICEOPTIONS_Moniker = "Welririx.Billing.ServiceOptionsCollection";
		private const string m_GARBAGEFIELDS_Moniker = "Welririx.Billing.GarbageFieldCollection";
		private const string m_GARBAGEFIELD_Moniker = "Welririx.Billing.GarbageField";
		private const string m_SERVICEFIELD_Moniker = "Welririx.Billing.ServiceField";
		private const string m_QUANTITYFIELDS_Moniker = "Welririx.Billing.QuantityFieldCollection";
		private const string m_QUANTITYFIELD_Moniker = "Welririx.Billing.QuantityField";
        private const string m_WASETUPMoniker = "Welririx.Billing.WASetup";
		#endregion

		#region Applet Names
        private const string FormulaPopupApplet = "Welririx.EventMaintenance.FormulaPopupApplet";
		private const string m_SERVICEFIELDApplet = "Welririx.Billing.ServiceDefinitionServiceFieldApplet"; 
		private const string m_KNOWLEDGEBASEApplet = "Welririx.CRM.CRMKnowledgeBaseSearchApplet";
        private const string m_REQUESTTYPELookApplet = "Welririx.CRM.RequestTypeLookupApplet";
		private const string m_TRADEWASTEFIELDApplet = "Welririx.Billing.ServiceDefinitionTradeWasteFieldApplet";
		private const string m_WASETUPPopupApplet = "Welririx.Billing.WinterAverageSchemesPopupApplet";
		#endregion
		#endregion

		#region Constant Definitions

		#region Size of the Popup Window
		// Service Definition page size
		private const int m_WIDTHSERVICEDEFINITIONPage = 400;
		private const int m_HEIGHTSERVICEDEFINITIONPage = 550;

		// Clone ServiceDefinition
		private const int m_WIDTHSERVICEOPTIONCLONEPage = 340;
		private const int m_HEIGHTSERVICEOPTIONCLONEPage = 160;

		// Add account/district
		private const int m_WIDTHACCOUNTDISTRICTPage = 270;
		private const int m_HEIGHTACCOUNTDISTRICTPage = 150;

		// Address Template
		private const int m_WIDTHADDRESSTEMPLATEPage = 290;
		private const int m_HEIGHTADDRESSTEMPLATEPage = 580;
		#endregion

		#region NodeImages
		// Account nodes
		private const string m_IMAGEACCOUNTCLASSNode = "none";
		private const string m_IMAGEACCOUNTCLASSEXPIRENode = "none";
		private const string m_IMAGEDISTRICTeNode = "none";
		private const string m_IMAGEACCOUNTCHILDNode = "none";

		// Service nodes
		private const string m_IMAGEDEFAULTNode = "none";
		private const string m_IMAGEDEFAULTEXPIRENode = "none";

		// Service child nodes
		private const string m_IMAGESERVICEDEFAULTEXPIRENode = "none";
		private const string m_IMAGESERVICEDEFAULTNode = "none";
		#endregion

		#region State Value
		private const string m_SVNODEAction = "Action";
		private const string m_SVDISTRICTData = "ServiceData";
		private const string m_SVSERVICEData = "ServiceFieldToRemove";
		/// <summary>
		/// The state key here is the literal text "false". InitView(object) stores true under it.
		/// </summary>
		private const string m_SVFROMADDRESSTemplate = "false";
		private const string m_SVASSETType = "AssetType";
		private const string m_SVTRADEWASTECHILDDataTable = "dtChild";
		private const string m_SVTRADEWASTEMASTERDataTable = "dtMaster";
		private const string m_SVTRADEWASTESELECTEDOPTION = "USETRADEWASTESELECTEDOPTION";
		private const string m_SVCurrentNodeId = "CurrentNodeId";
		private const string m_SVSERVICEDEFINITIONCATEGORY = "ServiceDefinitionCategory";
        private const string m_SVSERVICEType = "ServiceType";
		#endregion

		#region Operation Constants
		private const string m_ADD = "ADD";
		private const string m_EDITSERVICE = "EDITSERVICEOPTION";
		private const string m_ADDACCOUNT = "ADDACCOUNT";
		private const string m_ADDDISTRICT = "ADDDISTRICT";
		private const string m_MODIFYDISTRICT = "MODIFYDISTRICT";
		private const string m_DELETE = "DELETE";
		private const string m_CLONEDISTRICT = "CloneDistrict";
		private const string m_CLONEACCOUNTCLASS = "CloneAccountClass";
		private const string m_CLONEDEFAULT = "CloneDefaultClass";
		private const string m_ADDDEFAULT = "ADDDEFAULT";
		private const string M_ADDSERVICEOPTIONS = "ADDSERVICEOPTIONS"; // Constant for the state value to indicate user has choosed "Service Definition > Create Service Definition > Add..."
		private const string m_MODIFY = "MODIFY";
		private const string m_ACCOUNTCLASS = "ACCOUNTCLASS";
		private const string m_DISTRICT = "DISTRICT";
		private const string m_DEFAULT = "DEFAULT";
		private const string m_ACCOUNTDISTRICT = "ACCOUNTDISTRICT";

		// Behavior to process Address Template
		private const string m_OPTIONAL = "Optional";
		private const string m_REQUIRED = "Required";

		//Service option definition Category
		private const string m_ADDRESSBASED = "AddressBased";
		private const string m_ACCOUNTBASED = "AccountBased";

		// Access ID
		private const int m_ADDACCESSId = 9939;
		private const int m_MODIFYACCESSId = 9940;
		private const int m_REMOVEACCESSId = 9941;
		#endregion

        #region DateCondition
        private const string m_MOVEINSRWOCONDITION = "ebStartSrWoGenerateCondition";
        private const string m_MOVEOUTSRWOCONDITION = "ebStopSrWoGenerateCondition";    
        #endregion DateCondition

		#region UserControl

		#region Unique Control IDs
		private const string m_SERVICEDEFINITIONUcc = "uccServiceDefinition";
		private const string m_GARBAGEFIELDUcc = "uccGarbageFields";

		// Contol ID for NavigationBar 
		private const string m_NAVIGATIONBar = "nbServiceDefinition";

		// Contol ID for Save Button
		private const string m_SAVEButton = "btnSave";

		// Default Service Type ID
		private const string m_TREESERVICEDEFINITIONSetupId="trServiceDefinitionSetup";

		// Node ID
		private const string m_ROOTNodeId = "Root";
		#endregion

		#region Page Controls
		private const string m_SERVICEEditBox = "ebService";
		private const string m_CLONECLASSEditBox = "ebCloneClass";
		private const string m_CLASSEditBox = "ebClass";
		private const string m_EXPIREDATEEditBox = "ebExpireDate";
		private const string m_AVAILABILITYDropDown = "ddAvailiability";
		private const string m_CONSUMPTIONGRAPHCheckBox = "chkConsumptionGraph";
		private const string m_OUTPUTHISTORICALUSAGECheckBox = "chkOutputHistoricalUsage";
		private const string m_LEARNMORELINKLabel = "lblLearnMore";
		private const string m_LEARNMORELINKEditBox = "ebLearnMoreLink";
		private const string m_MOVEINCOLORDropDown = "ddMoveInColor";	
		private const string m_PRORATEAMOUNTCheckBox = "chkProrateAmount";
		private const string m_PRORATEAMOUNTSERVIECSTOPSCheckBox = "chkProrateAmountServiecStops";
		private const string m_FREQUENCYDropDown = "ddFrequency";
		private const string m_ASSETTYPEDropDownBox = "ddAsset";
		private const string m_ACCOUNTBASEDLabel = "lblAccountBased";
		private const string m_ADDRESSBASEDLabel = "lblAddressBased";
        private const string m_CONSUMPTIONBILLABLEEditBox = "ebConsumptionBillable";
        private const string m_SERVICETYPEDropDown = "ddServiceType";
        private const string m_BILLIMPERVIOUSAREAONLYCheckBox = "chkBillImpAreaOnly";
        private const string m_CANNOTREMOVEDefinition = "CANNOTREMOVEDefinition";
		private const string m_MOVEOUTLEARNMORELINKLabel = "lblMoveOutLearnMore";
		private const string m_MOVEOUTLEARNMORELINKEditBox = "ebMoveOutLearnMoreLink";
		
		// Structure for WO Activities
		private const string m_ACTIVITYDEFINITIONLookupApplet = "Welririx.WorkManagement.ActivityDefnPopupApplet";
		private const string m_MOVEINWORKORDERACTIVITYEditBox = "ebMoveInWOActivity";
		private const string m_MOVEOUTWORKORDERACTIVITYEditBox = "ebMoveOutWOActivity";

        // Billing Structures for WA Setup
        private const string m_WINTERAVGSETUPNODEEditBox = "ebWinterAvgSetup";
        private const string m_WINTERAVGSETUPCheckBox = "chkWinterAveraging";

        // Secure Work Order controls
        private const string _standardMoveInWorkOrderEditBox = "ebMoveInStandardWorkOrder";
        private const string _standardMoveOutWorkOrderEditBox = "ebMoveOutStandardWorkOrder";
        private const string _errMsgIdCannotBeSelected = "StandardWorkOrderCannotBeSelected";
        private const string _errMsgIdNotValidForActivity = "StandardWorOrderNotValidForActivity";
        private const string _errMsgIdSWOInvalid = "StandardWorkOrderInvalid";
        private const string _errMsgIdSWORequiresActivity = "StandardWorkOrderRequiresActivity";
		#endregion
		#endregion
		
		#region Page URl

		#region Page Definition
		private string m_PAGEURL = "ManageServiceDefinition.aspx";
		private string m_SERVICEDEFINITIONPage = "/ServiceDefinitionPage.aspx";
		private string m_SERVICEDEFINITIONBlankPage = "/ServiceDefinitionBlankPage.ascx";
		private string m_ACCOUNTCLASS_DISTRICTPAGE = "/ServiceDefinitionAccountClasssDistrictPage.aspx";
		private string m_CLONESERVICEPage = "/ServiceDefinitionClonePage.aspx";
		private string m_ADDRESSSERVICEAspx = "/ServiceDefinitionAddressTemplate.aspx";

		// Users Control Path
		private string m_SERVICEOPTIONSPage = "/ServiceOptionPage.ascx";
		private string m_GARBAGEFIELDGRIDAscx = "/ServiceDefinitionWasteContainerAssetType.ascx";
		private string m_QUANTITYFIELDGRIDAscx = "/ServiceDefinitionNoneAssetType.ascx";
        #endregion

        
      
        #endregion

        #endregion
        #region Property
        protected override string PageUrl
        {
            // The page url is built from the base page path and the page file name.
            get { return base.PagePath + "/" + m_PAGEURL; }
        }
        #endregion

		#region Applet Overrides
		/// <summary>
		/// This function is used to set the default values of the Page and also any Business component if required.
		/// </summary>
		protected override Result SetDefaultValues() 
		{     
			Result l_result = Result.Success;
			// Complete validation is set before the base defaults run. Both components are created
			// for the current user and kept in CompList under their state names, and the handlers
			// below look them up there.
			this.PageValidationMode = PageValidationMode.CompleteValidation;
			l_result += base.SetDefaultValues();
			if (l_result.IsSuccess)
			{
				IServiceDefinition l_objServiceDefinition = NewComponent(m_SERVICEDEFINITION_Moniker, this.CurrentUser) as IServiceDefinition;
				// A component that cannot be created is skipped here. Handlers that fetch it later
				// report a null component error.
				if( l_objServiceDefinition != null )
				{
					this.CompList.Add(l_objServiceDefinition, m_SERVICEDEFINITION);
				}
				IServiceOptions l_objServiceOption = NewComponent(m_SERVICEOPTION_Moniker, this.CurrentUser) as IServiceOptions;
				if( l_objServiceOption != null )
				{
					this.CompList.Add(l_objServiceOption, m_SERVICEOPTION);
				}
			}
			
			return l_result;

		}

		/// <summary>
		/// Clears the state values used by this applet.
		/// </summary>
		protected override void CleanUpStateSettings() 
		{
			// Every state key written by this applet is cleared here. A new state value needs a
			// matching clear so that it does not carry over to the next use of the applet.
			base.CleanUpStateSettings();
			ClearStateValue(m_SVNODEAction);
			ClearStateValue(m_SVSERVICEData);
			ClearStateValue(m_SVDISTRICTData);
			ClearStateValue(m_SVFROMADDRESSTemplate);
			ClearStateValue(m_SVASSETType);
			ClearStateValue(m_SVTRADEWASTECHILDDataTable);
			ClearStateValue(m_SVTRADEWASTEMASTERDataTable);
			ClearStateValue(m_SVTRADEWASTESELECTEDOPTION);
            ClearStateValue(m_SVSERVICEType);
			ClearStateValue(m_SVSERVICEDEFINITIONCATEGORY);
			ClearStateValue(m_SVCurrentNodeId);
		}

		public override Result InitView()
		{
			Result l_result = Result.Success;
			
			// The view is always the main manage page. Modal pages are opened separately by the
			// handlers.
			l_result += SetViewPage(this.PageUrl);

			return l_result;
		}

		/// <summary>
		/// This function will be called when need to pass the obj between applets
		/// </summary>
		/// <param name="p_obj"></param>
		/// <returns></returns>
		public Result InitView(object p_obj)
		{
			Result l_result = Result.Success;

			// A null argument opens nothing. Otherwise the flag and the category are saved before
			// the address template window opens, so the modal page can read them when it loads.
			if(p_obj != null)
			{
				SaveStateValue(m_SVFROMADDRESSTemplate, true);
				SaveStateValue(m_SVSERVICEDEFINITIONCATEGORY, p_obj);
                l_result += OpenModalWindow(this.PagePath + m_ADDRESSSERVICEAspx, m_WIDTHADDRESSTEMPLATEPage, m_HEIGHTADDRESSTEMPLATEPage, "Service Definition");
			}
			return l_result;
		}

        /// <summary>		
        /// This function is used to do the specific actions based on the page load status.		
        /// </summary>		
        protected override Result InitialLoad()
        {
           Result l_result = Result.Success;

			l_result += base.InitialLoad();
			
			if (l_result.IsSuccess)
			{
				// Set the tab title based on security access
				l_result += SetTabTitle();
			}
			
            if (l_result.IsSuccess)
            {
				// Build the treeview with the service option list as nodes
					l_result += RenderServiceOptionTree();
				
			}
			return l_result;
        }

		/// <summary>		
		/// This function is used to do the specific actions based on the page load status and the passed id.		
		/// </summary>		
		protected override Result InitialLoad(string id)
		{
			Result l_result = Result.Success;

			l_result += base.InitialLoad(id);
			
			if(l_result.IsSuccess)
			{
				object l_objNodeAction = null;
				GetSessionStateValue(m_SVNODEAction,"str", out l_objNodeAction );
				string l_strNodeAction = Converter.CastToString(l_objNodeAction);
				// The edit fields are filled only when the service definition control loads during
				// an edit-service action. For any other action or control, the page only adjusts
				// which category label is visible.
				if(l_strNodeAction == m_EDITSERVICE && id == m_SERVICEDEFINITIONUcc)
				{
					//************************************************
					// Need to populate service type for addressBased
					//************************************************
                    l_result += PopulateServiceType();
                    //************************************************
					// Need to populate asset type for addressBased
					//************************************************
					if(l_result.IsSuccess)
					{
						// Service type is filled before asset type and availability, and each
						// later step runs only if the earlier ones succeeded. If one fails, the
						// service option is not loaded into a half-filled page.
						l_result += PopulateAssetType();
					}
                    
                    // Populate Availability drop down
                    if (l_result.IsSuccess)
                    {
                        l_result += PopulateAvailability();
                    }

					if (l_result.IsSuccess)
					{
						IServiceOptions l_objServiceOptions = this.CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
						if (l_objServiceOptions != null)
						{
							l_result += LoadServiceOption(l_objServiceOptions);
							if (l_result.IsSuccess)
							{
                                // An unset trade waste maximum is shown as 1, so the edit page
                                // never displays the null default.
                                if (l_objServiceOptions.TradeWasteMax == NullDefault.IntDefault)
                                { l_objServiceOptions.TradeWasteMax = 1; }

								// Need to refresh for Owner checkbox; 
								l_result += OnSelectForOwnerCheckBox();
							}
						}
						else
						{
							l_result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to create Service options object in InitialLoad()"); 
						}
					}
                    
                    // If 'SR/WO Activity' Ability is being used then do some proccessing
                    if(l_result.IsSuccess)
                    {
                        // The work order license is checked last, after the service option and its
                        // controls are loaded.
                        l_result += CheckWOLicense();
                    }
				}
				else
				{
					string l_strIdentifier = NullDefault.StringDefault;
					object l_objIdentifier = GetStateValue(m_SVSERVICEDEFINITIONCATEGORY);
					if (l_objIdentifier != null)
					{
						l_strIdentifier = Converter.CastToString(l_objIdentifier);
					}
					// "Address" and an empty identifier leave both labels visible. For
					// "AddressBased" the account-based label is hidden, and for "AccountBased" the
					// address-based label is hidden.
					if ((l_result.IsSuccess) && (l_strIdentifier.Length > 0) && !l_strIdentifier.Equals("Address"))
					{
						if (l_strIdentifier.Equals(m_ADDRESSBASED))
						{
							l_result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_ACCOUNTBASEDLabel), "Visible", false));
						}
						else if (l_strIdentifier.Equals(m_ACCOUNTBASED))
						{
							l_result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_ADDRESSBASEDLabel), "Visible", false));
						}
					}
				}
			}
			return l_result;
		}
		#endregion

        #region Custom Methods
        /// <summary>
        /// This function is used to open the formula popup for the SR/WO generate condition
        /// </summary>
        /// <returns></returns>
        public Result OnClickSrWoGenerateConditionPopup()
        {
            Result result = Result.Success;
            // Both move-in and move-out conditions open the same popup. OnFormulaPopupClose tells
            // them apart using the id of the source control.
            result += CallChildApplet(FormulaPopupApplet, new EventDelegate(OnFormulaPopupClose), true, m_SERVICEOPTION_Moniker, GenerateSrWoEventName, -1, Welririx.Core.ServerApplication.Strings.LoadLocalString(FormulaPopup, this), 0, 0, 0);
            return result;
        }


        /// <summary>
        /// This function is used to handle the closing of the formula popup
        /// </summary>
        /// <param name="p_objFormulaGridState"></param>
        /// <returns></returns>
        public Result OnFormulaPopupClose(params object[] p_objFormulaGridState)
        {
            Result result = Result.Success;
            // The formula popup must return exactly two values, the formula id and its preview
            // text. Any other shape is ignored and the service option stays unchanged.
            if (p_objFormulaGridState != null && p_objFormulaGridState.Length == 2)
            {
                int formulaId = Welririx.Core.Converter.CastToInt(p_objFormulaGridState[0]);
                string formulaPreview = Welririx.Core.Converter.CastToString(p_objFormulaGridState[1]);

                IServiceOptions options = this.CompList.GetById<IServiceOptions>(m_SERVICEOPTION);

                // The control that raised the popup decides which condition receives the formula:
                // the move-in or the move-out SR/WO generate condition. A source matching neither
                // is ignored.
                if (VContext.SourceID.Equals(GetDecoratedName(m_MOVEINSRWOCONDITION)))
                {
                   // Only the handler key is stored on the component. The preview text is written
                   // back to the same edit box so the user sees the chosen formula.
                   options.MoveInSrWoConditionFormula.HandlerKey = formulaId;
                   result += SetControlValue(VContext.SourceID, formulaPreview);
                }
                else if (VContext.SourceID.Equals(GetDecoratedName(m_MOVEOUTSRWOCONDITION)))
                {
                    options.MoveOutSrWoConditionFormula.HandlerKey = formulaId;
                    result += SetControlValue(VContext.SourceID, formulaPreview);
                }
            }
            
            return result;
        }
        #endregion

        #region Private Events
		#region Service Definition
		/// <summary>
		/// This function will be called when the ServiceDefinition Node had been clicked
		/// </summary>
		/// <returns></returns>
		public Result OnClickServiceDefinitionNode()
		{
			Result l_result = Result.Success;

			IServiceOptions l_objServiceOption = this.CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
			if (l_objServiceOption != null)
			{
				// Unsaved changes on the current page trigger the "NODEChange" prompt, and the
				// action is carried out in the confirm handler. A clean page renders straight
				// away.
				if(l_result.IsSuccess && !this.IsClean)
				{
					l_result += DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmClickServiceDefinitionNode));
				}
				else
				{
					l_result += RenderServiceOptionPage(l_objServiceOption, false, false);
				}
			}
			else
			{
				l_result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOptionCollection object in OnClickServiceDefinitionNode().");
			}
			return l_result;
		}
		
		/// <summary>
		/// This function is used to pop up the form for address templates
		/// </summary>
		/// <returns></returns>
		public Result OnDoubleClickServiceDefinitionNode()
		{
			Result l_result = Result.Success;
			l_result += GetServiceOptionForAddressService();
			return l_result;
		}

		/// <summary>
		/// This function is used to popup the service definition page
		/// </summary>
		/// <param name="objYesNo"></param>
		/// <returns></returns>
		public Result OnConfirmClickServiceDefinitionNode(params object[] objYesNo)
		{
			Result l_result = Result.Success;
			// The prompt callback gets the user's answer as its first argument. Only "YES",
			// compared without regard to case, goes ahead.
			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				IServiceOptions l_objServiceOption = this.CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
				if (l_objServiceOption != null)
				{
					l_result += RenderServiceOptionPage(l_objServiceOption, false, false);
				}
				else
				{
					l_result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnConfirmClickServiceDefinitionNode().");
				}
			}
			else
			{
				//restore previous status
				l_result += Page.AddCommand(new CmdTreeSelectNode(m_TREESERVICEDEFINITIONSetupId, Convert.ToString(GetStateValue(m_SVCurrentNodeId) )));
			}
			return l_result;
		}
	
		/// <summary>
		/// This function is used to create new service under accountClass, District or service type
		/// </summary>
		/// <returns></returns>
		public Result OnClickStaticNodes()
		{
			Result l_result = Result.Success;
			// Service Definition
			string l_strServiceClassKey = NullDefault.StringDefault;
			// District
			string l_strDistrictKey = NullDefault.StringDefault;
			// AccountClass
			string l_strAccountClassKey = NullDefault.StringDefault;

			string l_strNodeId = NullDefault.StringDefault;
			bool l_blnIsAddService = true;

			l_result += GetSelectedNodeId(out l_strNodeId);

			if(l_result.IsSuccess)
			{
				string[] l_strNodeIDs = null;
				// Node ids are '@'-separated paths whose first segment is the service key, e.g.
				// "Water@DISTRICT@D1" splits to ["Water", "DISTRICT", "D1"]. String.Split always
				// returns at least one element, so index 0 exists even when there is no '@'.
				l_strNodeIDs = l_strNodeId.Split("@".ToCharArray());
				if(l_strNodeIDs.Length > 0)
				{
					l_strServiceClassKey = l_strNodeIDs[0];
				}

				// The suffix checks run from most specific to least. An id ending in
				// ACCOUNTDISTRICT also ends in DISTRICT, so testing DISTRICT first would send
				// account-district nodes down the district path.
				if(l_strNodeId.EndsWith(m_ACCOUNTCLASS))
				{
					// An account class node only opens the account class branch, so the
					// add-service flag is cleared and no service option is created directly under
					// it.
					l_strAccountClassKey = m_ACCOUNTCLASS;
					l_blnIsAddService = false;
				}
				else if(l_strNodeId.EndsWith(m_ACCOUNTDISTRICT))
				{
					l_strAccountClassKey = m_ACCOUNTCLASS;
					if (l_strNodeIDs.Length > 0)
					{
						// For an account-district node the district key is the segment just before
						// the suffix, e.g. "Water@D1@ACCOUNTDISTRICT" gives "D1".
						l_strDistrictKey = l_strNodeIDs[l_strNodeIDs.Length - 2];
						l_blnIsAddService = false;
					}
				}
				else if(l_strNodeId.EndsWith(m_DISTRICT))
				{
					// "SERVICEDISTRICT" is a sentinel used only inside this method. It sends a
					// click on a plain district node to AddDistrictNode instead of adding a
					// service option.
					l_strDistrictKey = "SERVICEDISTRICT";
				}
				else if ( l_strNodeIDs.Length > 1 )
				{
					// Find where the last distric node is, just when the content is service
					string l_strtemp = l_strNodeIDs[l_strNodeIDs.Length - 2];				
					// A service under a district has "DISTRICT" as its second-to-last segment and
					// the district key last, e.g. "Water@DISTRICT@D1" gives district "D1". Such a
					// service is also treated as belonging to the account class branch.
					if(l_strtemp == m_DISTRICT)
					{
						l_strDistrictKey = l_strNodeIDs[l_strNodeIDs.Length - 1];
						l_strAccountClassKey = m_ACCOUNTCLASS;
					}
				}
				
				// The root node carries no service key, so clicking it adds nothing.
				if(l_result.IsSuccess && l_strNodeId != m_ROOTNodeId)
				{
					if(l_strDistrictKey == "SERVICEDISTRICT")
					{
						l_result += AddDistrictNode(l_strNodeId,l_strServiceClassKey);
					}
					else
					{
						l_result += AddServiceOptionForServiceDefinition(l_strNodeId,l_strServiceClassKey,l_strDistrictKey,l_strAccountClassKey,l_blnIsAddService);
					}
				}
			}
			return l_result;
		}

		/// <summary>
		/// This function will be called when the create Srevice definition clicked
		/// </summary>
		/// <returns></returns>
		public Result OnClickCreateServiceDefinition()
		{
			Result l_result = Result.Success;
	
			if(l_result.IsSuccess && !this.IsClean)
			{
				l_result += DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmCreateServiceDefinition));
			}
			else
			{
				string strTitle = NullDefault.StringDefault;
				l_result += LoadLocalString(ref strTitle, this, "CreateServiceDefinition");
				l_result += RenderServiceDefinitionPage(m_ADD,strTitle);

				if (l_result.IsSuccess)
				{
					// The action is recorded only after the page has rendered successfully, so a
					// failed render does not leave a stale "ADD" action in state.
					this.SaveStateValue(m_SVNODEAction,m_ADD);
					// Save Service Definition Category
					// This state is used to control the visibility of the field to enter when add a new Service Definition.
					string l_strNodeClicked = NullDefault.StringDefault;
					// The clicked node id is saved as the service definition category.
					// OnSaveServiceDefinition reads it back when it adds the definition, and an
					// empty id saves nothing.
					l_result += GetSelectedNodeId(out l_strNodeClicked);
					if (l_result.IsSuccess && l_strNodeClicked.Length > 0)
					{
						SaveStateValue(m_SVSERVICEDEFINITIONCATEGORY,l_strNodeClicked);
					}
				}
			}
			return l_result;
		}

		/// <summary>
		/// This function is used to pop up the create service definition page
		/// </summary>
		/// <param name="objYesNo"></param>
		/// <returns></returns>
		public Result OnConfirmCreateServiceDefinition(params object[] objYesNo)
		{
			Result l_result = Result.Success;
			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				l_result += RenderServiceDefinitionPage(m_ADD,Welririx.Core.ServerApplication.Strings.LoadLocalString("CreateServiceDefinition", this));
				// Unlike the direct path, this confirm path does not record the selected node as
				// the category. A definition added through it keeps its default category.
				this.SaveStateValue(m_SVNODEAction,m_ADD);
			}
			return l_result;
		}

		/// <summary>
		/// This function will be called when the modify serive definition has been clicked
		/// </summary>
		/// <returns></returns>
		public Result OnClickModifyServiceDefinition()
		{
			Result l_result = Result.Success;
	
			if(l_result.IsSuccess && !this.IsClean)
			{
				l_result += DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmModifyServiceDefinition));
			}
			else
			{
				l_result += RenderServiceDefinitionPage(m_MODIFY,Welririx.Core.ServerApplication.Strings.LoadLocalString("ModifyServiceDefinition", this));
				if (l_result.IsSuccess)
				{
					this.SaveStateValue(m_SVNODEAction,m_MODIFY);
				}
			}

			return l_result;
		}

		/// <summary>
		/// This function will be called when the user want to modify service definition
		/// </summary>
		/// <param name="objYesNo"></param>
		/// <returns></returns>
		public Result OnConfirmModifyServiceDefinition(params object[] objYesNo)
		{
			Result l_result = Result.Success;
			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				l_result += RenderServiceDefinitionPage(m_MODIFY,Welririx.Core.ServerApplication.Strings.LoadLocalString("ModifyServiceDefinition", this));
				this.SaveStateValue(m_SVNODEAction,m_MODIFY);
			}
			return l_result;
		}
		
		/// <summary>
		/// This function will be called when the remove service definition has been clicked
		/// </summary>
		/// <returns></returns>
		public Result OnClickRemoveServiceDefinition()
		{
			Result l_result = Result.Success;
				if(l_result.IsSuccess && !this.IsClean)
				{
					l_result += DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmRemoveServiceDefinition));
				}
				else
				{
					// With no unsaved changes the delete runs at once. Otherwise it runs only
					// after the user confirms leaving the current page.
					l_result += DeleteServiceDefinition();
				}
			return l_result;
		}
		
		/// <summary>
		/// This function will be called when user trying to remove a service definition
		/// </summary>
		/// <param name="objYesNo"></param>
		/// <returns></returns>
		public Result OnConfirmRemoveServiceDefinition(params object[] objYesNo)
		{
			Result l_result = Result.Success;
			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				l_result += DeleteServiceDefinition();
			}
			return l_result;
		}
		
		/// <summary>
		/// This function will be called when the save Service Definition has been clicked
		/// </summary>
		/// <returns></returns>
		public Result OnSaveServiceDefinition()
		{
			Result l_result = Result.Success;
			// Nothing is loaded or saved unless every control on the page passes validation.
			if (this.ValidatePageControls())
			{
				IServiceDefinition l_objServiceDefinition = this.CompList.GetByID(m_SERVICEDEFINITION) as IServiceDefinition;
				IServiceDefinitionCollection l_objServiceDefinitions = this.NewComponent(m_SERVICEDEFINITIONS_Moniker, this.CurrentUser) as IServiceDefinitionCollection;

				if (l_objServiceDefinition != null && l_objServiceDefinitions != null)
				{
					bool l_blnDuplicated = NullDefault.BoolDefault;

					// Check for duplicated key
					l_result += l_objServiceDefinitions.LoadServiceDefinitions(l_objServiceDefinition.Service);
					if (l_result.IsSuccess)
					{
						// Check for the case of add new ServiceDefinition and of saving changes
						if(l_objServiceDefinition.ServiceDefinitionKey <= 1)
						{
							if(l_objServiceDefinitions.Count > 0)
							{
								l_blnDuplicated = true;
								l_result += DisplayMessage("DuplicateService", m_SERVICEEditBox);
							}
							else
							{
								// This is necessary to reset the ServiceCategory 
								//   before Add. It doesn't have to set to Modify.
								object l_objIdentifier = GetStateValue(m_SVSERVICEDEFINITIONCATEGORY);
								if (l_objIdentifier != null)
								{
									string l_strIdentifier = Converter.CastToString(l_objIdentifier);

									if (l_strIdentifier.Equals(m_ADDRESSBASED))
									{
										l_objServiceDefinition.ServiceCategory = ServiceDefinitionCategory.AddressBased;
									}
									else if (l_strIdentifier.Equals(m_ACCOUNTBASED))
									{
										l_objServiceDefinition.ServiceCategory = ServiceDefinitionCategory.AccountBased;
									}
								}
								l_result += l_objServiceDefinition.Add();
							}
						}
						else //Saving changes
						{
							// When saving changes to an existing definition, one match is allowed
							// only if it is this definition itself, e.g. key 12 loading a single
							// row with key 12. One row with a different key, or more than one row,
							// counts as a duplicate.
							if(l_objServiceDefinitions.Count <= 1)
							{
								if(l_objServiceDefinitions.Count == 1 && 
									l_objServiceDefinition.ServiceDefinitionKey != l_objServiceDefinitions[0].ServiceDefinitionKey)
								{
									l_blnDuplicated = true;
									l_result += DisplayMessage("DuplicateService", m_SERVICEEditBox);
								}
								else
								{
									l_result += l_objServiceDefinition.Update();
								}
							}
							else if(l_objServiceDefinitions.Count > 0)
							{
								l_blnDuplicated = true;
								l_result += DisplayMessage("DuplicateService", m_SERVICEEditBox);
							}
						}
						// The modal closes and the tree reloads only after a successful add or
						// update. On a duplicate the dialog stays open with the message against
						// the service edit box.
						if(l_result.IsSuccess && !l_blnDuplicated)
						{
							l_result += CloseModalView(this.VContext.InstanceId, this.VContext.Moniker.MonikerName, "ReloadTree",m_ADD);
						}
					}
					else
					{
						l_result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null Service Definition object in OnSaveServiceDefinition()");
					}
				}
			}

			return l_result;
		}

		/// <summary>
		/// This function will be called when the UOMpopup clicked.
		/// </summary>
		/// <returns></returns>
		public Result OnClickUOMPopup()
		{
			Result l_result = Result.Success;
			
			// The unit-of-measure popup is opened with no arguments, and its selection comes back
			// through OnUOMPopupClosed.
			l_result += this.CallChildApplet("Welririx.Billing.LineItemUnitOfMeasureApplet", new EventDelegate(OnUOMPopupClosed), null);
						
			return l_result;
		}

		/// <summary>
		/// This function will be called when the UOM popup has been closed.
		/// </summary>
		/// <param name="p_SelectedUOM"></param>
		/// <returns></returns>
		public Result OnUOMPopupClosed(params object[] p_SelectedUOM)
		{
			Result l_result = Result.Success;
			
			if( p_SelectedUOM != null && p_SelectedUOM.Length > 0 )
			{
				// Only the first value returned by the unit-of-measure popup is used. It is
				// written into the UOM column of the business type grid, and an empty or null
				// result leaves the grid unchanged.
				l_result += SetControlValueContaining("grdBusinessType!gcUOM", Converter.CastToString(p_SelectedUOM[0]));
			}
			return l_result;
		}
		#endregion

		#region Account Class/District
		/// <summary>
		/// This function will be called when the create accountClass and the tenant had been clicked on
		/// </summary>
		/// <returns></returns>
		public Result OnClickCreateAccountClass()
		{
			Result l_result = Result.Success;
	
			if(l_result.IsSuccess && !this.IsClean)
			{
				l_result += DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmCreateAccountClass));
			}
			else
			{
				string strTitle = NullDefault.StringDefault;
				l_result += LoadLocalString(ref strTitle, this, "CreateAccountClass");
				l_result += RenderAccountDistrictPage(strTitle);
				if (l_result.IsSuccess)
				{
					// "ADDACCOUNT" and "ADDDISTRICT" share the same account/district page. This
					// saved action is what tells the two apart once the page is submitted.
					this.SaveStateValue(m_SVNODEAction,m_ADDACCOUNT);
				}
			}
			return l_result;
		}
	
		/// <summary>
		/// This function is needed to create a new account class and tenant type
		/// </summary>
		/// <param name="objYesNo"></param>
		/// <returns></returns>
		public Result OnConfirmCreateAccountClass(params object[] objYesNo)
		{
			Result l_result = Result.Success;
			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				l_result += RenderAccountDistrictPage(Welririx.Core.ServerApplication.Strings.LoadLocalString("CreateAccountClass", this));
				// The action is saved even if rendering fails, unlike the direct path, which saves
				// it only on success.
				this.SaveStateValue(m_SVNODEAction,m_ADDACCOUNT);
			}
			return l_result;
		}
		
		/// <summary>
		/// This function will be called when the create district clicked
		/// </summary>
		/// <returns></returns>
		public Result OnClickCreateDistrict()
		{
			Result l_result = Result.Success;
		
			if(l_result.IsSuccess && !this.IsClean)
			{
				l_result += DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(OnConfirmCreateDistrict));
			}
			else
			{
                // The district page title is a literal string, while the account class title is
                // loaded as a local string.
                l_result += RenderAccountDistrictPage("Create District");
				if (l_result.IsSuccess)
				{
					this.SaveStateValue(m_SVNODEAction,m_ADDDISTRICT);
				}
			}
			return l_result;
		}
		
		/// <summary>
		/// This function will be called when the create district has been clicked
		/// </summary>
		/// <param name="objYesNo"></param>
		/// <returns></returns>
		public Result OnConfirmCreateDistrict(params object[] objYesNo)
		{
			Result l_result = Result.Success;
			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
                l_result += RenderAccountDistrictPage("Create District");
				this.SaveStateValue(m_SVNODEAction,m_ADDDISTRICT);
			}
			return l_result;
		}
		#endregion
		#endregion
	}
}

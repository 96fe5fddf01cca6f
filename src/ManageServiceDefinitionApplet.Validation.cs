/*
 * Validates and renders service options for the service-definition setup screen: it reads the
 * selected tree node, checks user input against date, availability, request-type, asset-type and
 * work-order rules, and blocks deleting an option that is still referenced elsewhere. Each method
 * builds up a Result with += and tests IsSuccess before later steps run, so an early failure skips
 * most of the work that follows. Validators report problems through a ref flag plus a message
 * chosen by message id, and they only ever set that flag, never clear it. The tree node id, split
 * by GetServiceAndServiceOptionKey, decides which option is loaded, shown or deleted, and any key
 * of 1 or below means no option. Rendering sends client commands through Page.AddCommand and keeps
 * values for later requests with SaveStateValue.
 */
using System;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.CRM;
using Welririx.WorkManagement;

namespace Welririx.Billing
{
    //Applet Class ManageServiceDefinitionApplet which Displays Service Setup.
    public partial class ManageServiceDefinitionApplet : ChildVisualApplet
    {
        #region Validation related functions

        #region Validate a ServiceOption
        /// <summary>
        /// Flags the option as invalid when it clashes with existing data. First,
        /// LoadServiceOptions fills p_objServiceOptions with options that match the service key,
        /// district and account class, and any match counts as a clash. Second, for the two
        /// district message ids only, it checks the district table kept in state. The message for
        /// p_sMessageId is shown against p_sControlId whenever the flag ends up true.
        /// </summary>
        private Result ValidateServiceOption(IServiceOptionsCollection p_objServiceOptions, int p_iServiceDefinitionKey, string p_sServiceDistrict, string p_sAccountClass, string p_sMessageId, string p_sControlId, ref bool p_bInValidUserInput) //True indicates an invalid ServiceOption
        {
            Result result = Result.Success;
            // Check that the effective and expire dates do not overlap - get all service options matching service,account class,district and effective date between and load collection
            result += LoadServiceOptions(p_objServiceOptions, Converter.CastToString(p_iServiceDefinitionKey), p_sServiceDistrict, p_sAccountClass);

            // If the load fails, no check runs and the flag is left as the caller passed it.
            if (result.IsSuccess)
            {
                // if the collection has items , Service option found.. display error and set return to true
                if (p_objServiceOptions.Count > 0)
                {
                    // Any matching option is enough. The collection is left filled for the caller.
                    p_bInValidUserInput = true;
                }
                // for district: No overlapping but duplicates?
                else if (p_sMessageId.ToUpper() == "DUPLICATEDISTRICT" || p_sMessageId.ToUpper() == "DUPLICATECLONEDISTRICT")
                {
                    // The cast yields null if the state value is missing or is not a DataTable,
                    // and in that case the district check is skipped quietly.
                    DataTable dt = GetStateValue(m_SVDISTRICTData) as DataTable;
                    if (dt != null)
                    {
                        // Builds a DataTable.Select filter expression. Single quotes are doubled
                        // so that a district such as Bay's End becomes 'Bay''s End' and does not
                        // end the string literal early.
                        string sSelectData = "dColumnServicekey = " + p_iServiceDefinitionKey + "  and dColumnDistrict ='" + (p_sServiceDistrict ?? string.Empty).Replace("'", "''") + "'";
                        DataRow[] dr = dt.Select(sSelectData);
                        // Any row with the same service key and district is a duplicate that has
                        // not been saved yet.
                        if (dr.Length > 0)
                        {
                            p_bInValidUserInput = true;
                        }
                    }
                }
                // The flag is tested rather than the local result, so a flag that is already true
                // on entry also shows this message.
                if (p_bInValidUserInput)
                {
                    result += DisplayMessage(p_sMessageId, p_sControlId, null);
                }
            }
            return result;
        }

        #endregion

        #region Validate ServiceOption presence in Address/AddressTemplate
		
        /// <summary>
        /// Checks, in order, whether the option key is used by an address template service, an
        /// address service or an account service, and stops at the first hit. A later check runs
        /// only when the earlier ones succeeded and found nothing, so at most one out flag can be
        /// set by a real lookup. A flag whose check was skipped keeps NullDefault.BoolDefault.
        /// </summary>
        private Result ValidateServiceOptionForAddressService(int p_iServiceOptionKey, out bool p_bRecordInAddressTemplateService, out bool p_bRecordInAddressService, out bool p_bRecordInAccountService)
        {
            Result result = Result.Success;
            bool bRecordFound = NullDefault.BoolDefault;
            bool bRecordInAddressService = NullDefault.BoolDefault;
            bool bRecordInAccountService = NullDefault.BoolDefault;
            // Validate for address template service
            result += ValidateForAddressTemplateService(p_iServiceOptionKey, out bRecordFound);
            // The address lookup runs only after the template lookup succeeded and found nothing.
            if (result.IsSuccess && bRecordFound == false)
            {
                // Validate for address service
                result += ValidateForAddressService(p_iServiceOptionKey, out bRecordInAddressService);
            }
            // Validate for account service
            if (result.IsSuccess && bRecordInAddressService == false && bRecordFound == false)
            {
                // The account lookup also requires that both earlier lookups found nothing.
                // DeleteServiceOption relies on this order to choose which message to show.
                result += ValidateForAccountService(p_iServiceOptionKey, out bRecordInAccountService);
            }
            // Out parameters are assigned only at the end, from locals, so they are set on every
            // path, including failures.
            p_bRecordInAddressTemplateService = bRecordFound;
            p_bRecordInAddressService = bRecordInAddressService;
            p_bRecordInAccountService = bRecordInAccountService;
            return result;
        }
        #endregion

        #region Validate user Input from Form/browser

        /// <summary>
        /// Applies the date and availability rules to a filled-in option. Only a set expire date is
        /// checked: it must fall after the effective date, it requires an effective date, and it
        /// must fall after today. Availability must also be chosen.
        /// </summary>
        private Result ValidateUserInput(IServiceOptions p_objServiceOption, ref bool p_bInValidUserInput)
        {
            Result result = Result.Success;
            // An expire date on or before the effective date is rejected. For example, an
            // effective date a week ahead with an expire date of tomorrow fails here.
            if (p_objServiceOption.ExpireDate <= p_objServiceOption.EffectiveDate && (p_objServiceOption.ExpireDate != NullDefault.DateTimeDefault))
            {
                p_bInValidUserInput = true;
                result += DisplayMessage("INVALIDExpireDate", GetDecoratedName(m_EXPIREDATEEditBox), null);
            }

            // An expire date without an effective date is rejected with the same message.
            if (p_objServiceOption.ExpireDate != NullDefault.DateTimeDefault && p_objServiceOption.EffectiveDate == NullDefault.DateTimeDefault)
            {
                p_bInValidUserInput = true;
                result += DisplayMessage("INVALIDExpireDate", GetDecoratedName(m_EXPIREDATEEditBox), null);
            }

            // An expire date of today or earlier is rejected.
            if (p_objServiceOption.ExpireDate <= DateTime.Today && (p_objServiceOption.ExpireDate != NullDefault.DateTimeDefault))
            {
                // This message appears only if no earlier rule, and no caller, has already marked
                // the input invalid, so the user sees one expire-date message instead of two.
                if (!p_bInValidUserInput)
                {
                    p_bInValidUserInput = true;
                    result += DisplayMessage("INCORRECTExpireDate", GetDecoratedName(m_EXPIREDATEEditBox), null);
                }
            }

            // Availability is checked only while the result is still successful, so a failed
            // DisplayMessage above skips this check.
            if (result.IsSuccess && p_objServiceOption.Availability == ServiceAvailability.NotSet)
            {
                p_bInValidUserInput = true;
                result += DisplayMessage("INCORRECTAvailability", GetDecoratedName(m_AVAILABILITYDropDown), null);
            }

            return result;
        }
        #endregion

        #region ValidateRequestType
        /// <summary>
        /// Checks that each request type entered for move-in and move-out exists, by loading it by
        /// id. A load that succeeds but finds no data marks the input invalid and points at the
        /// matching edit box. A load that fails adds a FAILEDLoad error instead of a user message.
        /// </summary>
        private Result ValidateRequestType(IServiceOptions p_objServiceOption, ref bool p_bInValidUserInput)
        {
            Result result = Result.Success;
            // An unset request type is not looked up and is not an error.
            if (!p_objServiceOption.MoveInRequestType.RequestType.Equals(NullDefault.StringDefault))
            {
                result += p_objServiceOption.MoveInRequestType.LoadByID();
                if (result.IsSuccess)
                {
                    // IsNoDataFound is a success state here, which is why it is tested inside the
                    // IsSuccess branch.
                    if (result.IsNoDataFound)
                    {
                        p_bInValidUserInput = true;
                        result += DisplayMessage("InCorrectRequestType", GetDecoratedName("ebMoveInRequest"), null);
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Load Operation Failed on MoveInRequestType Object in ValidateRequestType()");
                }
            }
            // Move-out is checked only if move-in passed cleanly, and only if the caller had not
            // already flagged the input. At most one request-type message is shown.
            if (!p_objServiceOption.MoveOutRequestType.RequestType.Equals(NullDefault.StringDefault) && result.IsSuccess && !p_bInValidUserInput)
            {
                result += p_objServiceOption.MoveOutRequestType.LoadByID();
                if (result.IsSuccess)
                {
                    if (result.IsNoDataFound)
                    {
                        p_bInValidUserInput = true;
                        result += DisplayMessage("InCorrectRequestType", GetDecoratedName("ebMoveOutRequest"), null);
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Load Operation Failed on MoveOutRequestType Object in ValidateRequestType()");
                }
            }
            return result;
        }
        #endregion

        #region ValidateService
        /// <summary>
        /// Enforces the rules linking the start and stop SR/WO condition formulas to a work order
        /// activity or a service request. A formula needs one of the two, and the two cannot both
        /// be set. Each rule runs only while the input is still valid, so at most one message text
        /// is added before a single AbortRetryIgnore message box is opened.
        /// </summary>
        private Result ValidateService(IServiceOptions p_objServiceOption, ref bool p_bInValidUserInput)
        {
            Result result = Result.Success;
            string sMessageBoxText = NullDefault.StringDefault;
            // A move-in formula whose handler name has text other than whitespace requires either
            // a move-in work order activity or a move-in request type.
            if (!p_bInValidUserInput && p_objServiceOption.MoveInSrWoConditionFormula.HandlerDisplayName.Trim().Length > 0 && p_objServiceOption.MoveInWOActivity.ActivityCode.Length == 0 && p_objServiceOption.MoveInRequestType.RequestType.Length == 0)
            {
                p_bInValidUserInput = true;
                sMessageBoxText = sMessageBoxText + ServerApplication.Strings.LoadLocalString(MoveInSROrWORequired, this);
            }

            // The same requirement applies to the move-out formula.
            if (!p_bInValidUserInput && p_objServiceOption.MoveOutSrWoConditionFormula.HandlerDisplayName.Trim().Length > 0 && p_objServiceOption.MoveOutWOActivity.ActivityCode.Length == 0 && p_objServiceOption.MoveOutRequestType.RequestType.Length == 0)
            {
                p_bInValidUserInput = true;
                sMessageBoxText = sMessageBoxText + ServerApplication.Strings.LoadLocalString(MoveOutSROrWORequired, this);
            }

            // Setting both a move-in work order activity and a move-in request type is rejected.
            if (!p_bInValidUserInput && p_objServiceOption.MoveInWOActivity.ActivityCode.Length > 0 && p_objServiceOption.MoveInRequestType.RequestType.Length > 0)
            {
                p_bInValidUserInput = true;
                sMessageBoxText = sMessageBoxText + "Either a service request or work order can be specified to start a service but not both. ";
            }

            // Setting both a move-out work order activity and a move-out request type is rejected.
            if (!p_bInValidUserInput && p_objServiceOption.MoveOutWOActivity.ActivityCode.Length > 0 && p_objServiceOption.MoveOutRequestType.RequestType.Length > 0)
            {
                p_bInValidUserInput = true;
                sMessageBoxText = sMessageBoxText + "Either a service request or work order can be specified to stop a service but not both.";
            }

            if (p_bInValidUserInput)
            {
                result += OpenMessageBox(sMessageBoxText, CmdShowMessageBox.MessageBoxType.AbortRetryIgnore);
            }

            return result;
        }
        #endregion

        #region Validate ServiceOption presence in Address/AddressTemplate
        /// <summary>
        /// Creates the address template service collection by its type name and asks it whether any
        /// row uses the option key. If the component cannot be created, a FAILEDLoad error is added
        /// and the out flag stays NullDefault.BoolDefault.
        /// </summary>
        private Result ValidateForAddressTemplateService(int p_iServiceOptionKey, out bool p_bRecordFound)
        {
            Result result = Result.Success;
            IAddressTemplateServiceCollection addressTemplateServiceCollection = NewComponent("Welririx.Billing.AddressTemplateServiceCollection", CurrentUser) as IAddressTemplateServiceCollection;
            bool bRecordFound = NullDefault.BoolDefault;
            if (addressTemplateServiceCollection != null)
            {
                result += addressTemplateServiceCollection.GetAddressTemplateServiceCount(p_iServiceOptionKey, ref bRecordFound);
            }
            else
            {
                result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Null component Address Template Service Collection in ValidateForAddressTemplateService()");
            }
            p_bRecordFound = bRecordFound;
            return result;
        }

        /// <summary>
        /// Same pattern as the template lookup, but against the address service collection.
        /// </summary>
        private Result ValidateForAddressService(int p_iServiceOptionKey, out bool p_bRecordFound)
        {
            Result result = Result.Success;
            IAddressServiceCollection addressServiceCollection = NewComponent("Welririx.Billing.AddressServiceCollection", CurrentUser) as IAddressServiceCollection;
            bool bRecordFound = NullDefault.BoolDefault;
            if (addressServiceCollection != null)
            {
                result += addressServiceCollection.GetAddressServiceCount(p_iServiceOptionKey, ref bRecordFound);
            }
            else
            {
                result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Null component Address  Service Collection in ValidateForAddressService()");
            }
            p_bRecordFound = bRecordFound;
            return result;
        }

        /// <summary>
        /// Same pattern again, against the account service collection.
        /// </summary>
        private Result ValidateForAccountService(int p_iServiceOptionKey, out bool p_bRecordFound)
        {
            Result result = Result.Success;
            IAccountServiceCollection accountServiceCollection = NewComponent("Welririx.Billing.AccountServiceCollection", CurrentUser) as IAccountServiceCollection;
            bool bRecordFound = NullDefault.BoolDefault;
            if (accountServiceCollection != null)
            {
                result += accountServiceCollection.GetAccountServiceCount(p_iServiceOptionKey, ref bRecordFound);
            }
            else
            {
                result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Null component Account Service Collection in ValidateForAccountService()");
            }
            p_bRecordFound = bRecordFound;
            return result;
        }
        /// <summary>
        /// Runs the in-use check for each option in the collection and stops at the first option
        /// that is in use. The out flags therefore describe the option where the loop stopped, or
        /// the last option when none is in use. For an empty collection they stay
        /// NullDefault.BoolDefault.
        /// </summary>
        private Result ValidateDistrictForAddressService(IServiceOptionsCollection p_objServiceOptions, out bool p_bRecordInAddressTemplateService, out bool p_bRecordInAddressService, out bool p_bRecordInAccountService)
        {
            Result result = Result.Success;
            bool bRecordInAddressService = NullDefault.BoolDefault;
            bool bRecordInAddressTemplateService = NullDefault.BoolDefault;
            bool bRecordInAccountService = NullDefault.BoolDefault;
            foreach (IServiceOptions serviceOption in p_objServiceOptions)
            {
                // The flags are reset for each option so that one option's result cannot carry
                // over to the next.
                bRecordInAddressService = NullDefault.BoolDefault;
                bRecordInAddressTemplateService = NullDefault.BoolDefault;
                bRecordInAccountService = NullDefault.BoolDefault;
                result += ValidateServiceOptionForAddressService(serviceOption.ServiceOptionsKey, out bRecordInAddressTemplateService, out bRecordInAddressService, out bRecordInAccountService);
                // The loop stops only on a successful lookup that found a use. After a failed
                // lookup it keeps going, with the failure kept in result.
                if (result.IsSuccess && (bRecordInAddressService || bRecordInAddressTemplateService || bRecordInAccountService))
                {
                    break;
                }
            }
            p_bRecordInAddressService = bRecordInAddressService;
            p_bRecordInAddressTemplateService = bRecordInAddressTemplateService;
            p_bRecordInAccountService = bRecordInAccountService;
            return result;
        }
        #endregion
	
        /// <summary>
        /// Checks that the asset type matches the service type, unless the
        /// bill-impervious-area-only box is ticked. On-demand services allow only None, DailyRental
        /// or VolumetricSewerage, and quantity services allow any asset type except those three.
        /// The two sets are exact complements.
        /// </summary>
        private Result ValidateAssetType(IServiceOptions p_objServiceOption, ref bool p_bInValidUserInput)  
        {
            Result result = Result.Success;

            // Unboxes the checkbox value directly, so the control must return a boxed bool. A null
            // or non-bool value throws.
            bool bBillImpAreaOnly = (bool) GetControlValueContaining(m_BILLIMPERVIOUSAREAONLYCheckBox);

            if (!bBillImpAreaOnly && !p_objServiceOption.ServiceType.Equals(NullDefault.StringDefault))
            {
                // Any other asset type on an on-demand service shows INCORRECTAsset.
                if (p_objServiceOption.ServiceType == ServiceDefinitionType.Ondemand && p_objServiceOption.AssetType != ServiceDefinitionAssetType.None && p_objServiceOption.AssetType != ServiceDefinitionAssetType.DailyRental && p_objServiceOption.AssetType != ServiceDefinitionAssetType.VolumetricSewerage)
                {
                    p_bInValidUserInput = true;
                    result += DisplayMessage("INCORRECTAsset", GetDecoratedName(m_ASSETTYPEDropDownBox), null);
                }

                if (p_objServiceOption.ServiceType == ServiceDefinitionType.Quantity)
                {
                    // A quantity service with one of the on-demand asset types shows
                    // INCORRECTAsset1.
                    if (p_objServiceOption.AssetType == ServiceDefinitionAssetType.None || p_objServiceOption.AssetType == ServiceDefinitionAssetType.DailyRental
                        || p_objServiceOption.AssetType == ServiceDefinitionAssetType.VolumetricSewerage)
                    {
                        p_bInValidUserInput = true;
                        result += DisplayMessage("INCORRECTAsset1", GetDecoratedName(m_ASSETTYPEDropDownBox), null);
                    }
                }
            }
            return result;
        }
        #endregion

        #region Render Related functions

        /// <summary>
        /// Sets up the service field links and the asset-dependent controls for the option being
        /// edited, then swaps in the matching asset grid by calling RenderSectionForAssetType with
        /// the usual decorated name.
        /// </summary>
        private Result RenderServiceFieldValue(IServiceOptions p_objServiceOption) //Add /Modify option for service fields
        {
            Result result = Result.Success;
            TextTemplate txtTemplateField1 = FindControl("ttField1") as TextTemplate;
            TextTemplate txtTemplateField2 = FindControl("ttField2") as TextTemplate;
            TextTemplate txtTemplateField3 = FindControl("ttField3") as TextTemplate;

            // The field links are updated only when all three templates are found. If one is
            // missing, all three are left alone.
            if (txtTemplateField1 != null && txtTemplateField2 != null && txtTemplateField3 != null)
            {
                // A field key of 1 or below means no field exists yet, so the first label becomes
                // a create link and the second label is hidden.
                if (p_objServiceOption.ServiceField1.ServiceFieldKey <= 1)
                {
                    txtTemplateField1.Labels[1].IsVisible = false;
                    txtTemplateField1.Labels[0].Text = "Create Field";
                    txtTemplateField1.Labels[0].InfoViewer = "OnClickServiceField1";
                }
                else
                {
                    // In the modify case the second label's visibility is not changed here.
                    txtTemplateField1.Labels[0].Text = "Modify Field";
                    txtTemplateField1.Labels[0].InfoViewer = "OnClickServiceField1";
                }
                if (p_objServiceOption.ServiceField2.ServiceFieldKey <= 1)
                {
                    txtTemplateField2.Labels[1].IsVisible = false;
                    txtTemplateField2.Labels[0].Text = "Create Field";
                    txtTemplateField2.Labels[0].InfoViewer = "OnClickServiceField2";
                }
                else
                {
                    txtTemplateField2.Labels[0].Text = "Modify Field";
                    txtTemplateField2.Labels[0].InfoViewer = "OnClickServiceField2";
                }
                if (p_objServiceOption.ServiceField3.ServiceFieldKey <= 1)
                {
                    txtTemplateField3.Labels[1].IsVisible = false;
                    txtTemplateField3.Labels[0].Text = "Create Field";
                    txtTemplateField3.Labels[0].InfoViewer = "OnClickServiceField3";
                }
                else
                {
                    txtTemplateField3.Labels[0].Text = "Modify Field";
                    txtTemplateField3.Labels[0].InfoViewer = "OnClickServiceField3";
                }

            }
            CheckBox chkConsumptionGraph = FindControl(m_CONSUMPTIONGRAPHCheckBox) as CheckBox;
            if (chkConsumptionGraph != null)
            {
                // The consumption graph box is disabled for any asset type other than
                // VolumetricSewerage. Nothing in this method enables it again.
                if (p_objServiceOption.AssetType != ServiceDefinitionAssetType.VolumetricSewerage)
                    chkConsumptionGraph.Enabled = false;
            }
            CheckBox chkOutPutHistorical = FindControl(m_OUTPUTHISTORICALUSAGECheckBox) as CheckBox;
            if (chkOutPutHistorical != null)
            {
                // Same rule for the output-historical-usage box.
                if (p_objServiceOption.AssetType != ServiceDefinitionAssetType.VolumetricSewerage)
                    chkOutPutHistorical.Enabled = false;
            }
            result += RenderSectionForAssetType(p_objServiceOption, false);

            return result;
        }
        
        /// <summary>
        /// Loads the asset-specific grid into the garbage field section: SolidWaste and None
        /// have their own grids, and any other asset type gets the blank page. When the caller
        /// needs it, the control name is built from the appender id instead of the usual decorated
        /// name.
        /// </summary>
        private Result RenderSectionForAssetType(IServiceOptions p_objServiceOption, bool p_bRequireAppenderId)
        {
            Result result = Result.Success;
            string sDecoratedName = NullDefault.StringDefault;
            // Builds the control name from the appender id plus the raw control id instead of the
            // usual decorated name. If the lookup fails, the name is still built, and SwapView
            // receives whatever sAppenderId holds.
            if (p_bRequireAppenderId)
            {
                string sAppenderId = NullDefault.StringDefault;
                result += GetDecoratorAppenderName(out sAppenderId);
                sDecoratedName = sAppenderId + m_GARBAGEFIELDUcc;
            }
            else
            {
                sDecoratedName = GetDecoratedName(m_GARBAGEFIELDUcc);
            }
            if (p_objServiceOption.AssetType == ServiceDefinitionAssetType.SolidWaste)
            {
                 result += SwapView(sDecoratedName, PagePath + m_GARBAGEFIELDGRIDAscx);
                // The grid is filled only after its view has been swapped in.
                if (result.IsSuccess)
                {
                    result += FillGarbageFieldGrid(p_objServiceOption.ServiceOptionsKey, false);
                }
            }
            else if (p_objServiceOption.AssetType == ServiceDefinitionAssetType.None)
            {
                result += SwapView(sDecoratedName, PagePath + m_QUANTITYFIELDGRIDAscx);
                if (result.IsSuccess)
                {
                    result += FillQuantityFieldGrid(p_objServiceOption.ServiceOptionsKey, false);
                }
            }
            else
            {
                result += SwapView(sDecoratedName, PagePath + m_SERVICEDEFINITIONBlankPage);
            }
            // Runs after every branch, even after a failed swap or fill, so the trade waste
            // section always follows the option's state.
            result += ShowHideTradeWasteSection(p_objServiceOption);
            return result;
        }

        #endregion
       
        #region CRUD Method

        #region Load
        /// <summary>
        /// Reloads the option from storage by its current key and then enables or disables the
        /// consumption-billable edit box on the client.
        /// </summary>
        private Result LoadServiceOption(IServiceOptions p_objServiceOption)
        {
            Result result = Result.Success;
            // The key is saved before Clear, and restored afterwards, because Clear may reset it
            // and LoadByKey needs it.
            int iServiceOptionKey = p_objServiceOption.ServiceOptionsKey;
            // Clear the component
            result += p_objServiceOption.Clear();
            if (result.IsSuccess)
            {
                p_objServiceOption.ServiceOptionsKey = iServiceOptionKey;
                result += p_objServiceOption.LoadByKey();
                //Set consumption billble field visibility
                if (result.IsSuccess)
                {
                    EditBox ebConsumptionBillable = FindControl(m_CONSUMPTIONBILLABLEEditBox) as EditBox;
                    if (ebConsumptionBillable != null)
                    {
                        // Consumption billable is enabled for the same three asset types that
                        // on-demand services allow, and disabled for every other asset type.
                        if (p_objServiceOption.AssetType == ServiceDefinitionAssetType.None
                            || p_objServiceOption.AssetType == ServiceDefinitionAssetType.DailyRental
                            || p_objServiceOption.AssetType == ServiceDefinitionAssetType.VolumetricSewerage)
                        {
                            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONBILLABLEEditBox), "enabled", true));
                        }
                        else
                        {
                            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONBILLABLEEditBox), "enabled", false));
                        }
                    }
                }
                // Any failure in the clear, the load or the command adds one more generic
                // FAILEDLoad error.
                if (!result.IsSuccess)
                {
                    result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "FAIL load operation on ServiceOptions in LoadServiceOption() ");
                }
            }
            return result;
        }
        #endregion

        #region RenderDAOList
        /// <summary>
        /// Shows the edit page for the option selected in the tree, or the blank page when no
        /// option applies. When p_bHasServiceOptionKey is false, the key comes from the tree node;
        /// when it is true, it comes from the component. When the applet was opened from the
        /// address template service screen, a valid key closes the modal window instead, but only
        /// if p_bCloseWindow is set.
        /// </summary>
        private Result RenderServiceOptionPage( //Showing edit servicedefinition page 
            IServiceOptions p_objServiceOption, bool p_bHasServiceOptionKey, bool p_bCloseWindow)
        {
            Result result = Result.Success;
            // bValidNode starts true and is cleared only when a real option key is found. It
            // therefore selects the blank-page fallback further down.
            bool bValidNode = true;
            int iServiceOptionKey = NullDefault.IntDefault, iServiceDefinitionKey = NullDefault.IntDefault;
            string sServiceDistrict = NullDefault.StringDefault;
            bool bShowSave = true;
            if (!p_bHasServiceOptionKey)
            {
                result += GetServiceAndServiceOptionKey(NullDefault.StringDefault, out iServiceDefinitionKey, out iServiceOptionKey, out sServiceDistrict);
            }
            else
            {
                iServiceOptionKey = p_objServiceOption.ServiceOptionsKey;
            }
            // Get the value of the from address template state property to check if the applet has been opened from
            // EditAddressTemplate service applet or not
            object objFromServiceTemplate = null;
            // Cast straight to bool, so the session value must be a boxed bool.
            GetSessionStateValue(m_SVFROMADDRESSTemplate, "bool", out objFromServiceTemplate);
            bool bFromServiceTemplate = (bool)objFromServiceTemplate;
            // A key of 1 or below, or an earlier failure, skips the whole option page and falls
            // through to the blank-page branch.
            if (result.IsSuccess && iServiceOptionKey > 1)
            {
                bShowSave = false;
                bValidNode = false;
                if (bFromServiceTemplate)
                {
                    if (p_bCloseWindow)
                    {
                        // Close the Modal window and refresh the applet from which this applet has been launched
                        CloseModalView(true, iServiceOptionKey);
                    }
                }
                else
                {
                    // The same command with bShowSave true is sent in the blank-page branch, so
                    // the save button state differs between the two pages.
                    result += Page.AddCommand(new CmdSetInternalButtonDisabled(m_SAVEButton, bShowSave));
                    if (result.IsSuccess)
                    {
                        // Records the edit action in state so that later requests know the tree
                        // node is being edited.
                        this.SaveStateValue(m_SVNODEAction, m_EDITSERVICE);
                        // Render the Service option page and associate the service option to a node
                        p_objServiceOption.ServiceOptionsKey = iServiceOptionKey;
                        result += this.SwapView(m_SERVICEDEFINITIONUcc, PagePath + m_SERVICEOPTIONSPage);
                        if (result.IsSuccess)
                        {
                            string sServiceDefinitionNode = NullDefault.StringDefault;
                            // Stores the node under the category state key only when a non-empty
                            // node id came back.
                            result += GetSelectedNodeId(out sServiceDefinitionNode);
                            if (result.IsSuccess && sServiceDefinitionNode.Length > 0)
                            {
                                this.SaveStateValue(m_SVSERVICEDEFINITIONCATEGORY, sServiceDefinitionNode);
                            }
                        }
                        if (result.IsSuccess)
                        {
                            // Clears any trade waste child table kept from an option shown
                            // earlier.
                            this.SaveStateValue(m_SVTRADEWASTECHILDDataTable, null);
                        }
                        if (result.IsSuccess)
                        {
                            result += CheckWOLicense();
                        }
                    }
                    if (result.IsSuccess)
                    {
                        result += CheckLearnMoreLinkVisibility();
                    }
                    if (result.IsSuccess)
                    {
                        result += SetFixedChargeInAdvanceControl();
                    }

                    if (result.IsSuccess)
                    {
                        // The asset type and service type are saved before the fields are
                        // rendered, so later requests can compare them with new input.
                        this.SaveStateValue(m_SVASSETType, p_objServiceOption.AssetType);
                        this.SaveStateValue(m_SVSERVICEType, p_objServiceOption.ServiceType);
                        result += RenderServiceFieldValue(p_objServiceOption);
                    }
                    if (result.IsSuccess)
                    {
                        result += RenderWinterAveraging(p_objServiceOption); //enable/disable fields as per selection
                    }
                }
            }

            // Reached when no valid option key was found or the lookup failed. The blank page is
            // shown, except when the applet was opened from the address template screen.
            if (bValidNode && !bFromServiceTemplate)
            {
                result += Page.AddCommand(new CmdSetInternalButtonDisabled(m_SAVEButton, bShowSave));
                if (result.IsSuccess)
                {
                    result += this.SwapView(m_SERVICEDEFINITIONUcc, PagePath + m_SERVICEDEFINITIONBlankPage);
                }
            }

            if (result.IsSuccess)
            {
                // Marks the applet as having no unsaved changes once the page has rendered.
                this.IsClean = true;
            }
            return result;
        }
        #endregion

        #region GetServiceAndServiceOptionKey
        /// <summary>
        /// Splits a tree node id on '@' to find the service definition key, the service option key
        /// and the district. The first segment is always read as the service definition key: a node
        /// "12@..." gives 12. The other values depend on which marker constant ends the node id or
        /// the second-to-last segment. When no node id is passed, the one currently selected in the
        /// tree is read and saved as the current node.
        /// </summary>
        private Result GetServiceAndServiceOptionKey(string p_sSelectedNodeId, out int p_iServiceDefinitionKey, out int p_iServiceOptionKey, out string p_sServiceDistrict)
        {
            Result result = Result.Success;
            if (p_sSelectedNodeId == NullDefault.StringDefault)
            {
                result += GetSelectedNodeId(out p_sSelectedNodeId);
                // Saved even when the lookup failed, in which case the stored value is whatever
                // GetSelectedNodeId returned.
                SaveStateValue(m_SVCurrentNodeId, p_sSelectedNodeId);
            }

            int iServiceOptionKey = NullDefault.IntDefault;
            int iServiceDefinitionKey = NullDefault.IntDefault;
            string sServiceDistrict = NullDefault.StringDefault;
            if (result.IsSuccess)
            {
                string[] nodeIds = null;
                nodeIds = p_sSelectedNodeId.Split('@');

                if (nodeIds.Length > 0)
                {
                    iServiceDefinitionKey = Converter.CastToInt(nodeIds[0]);
                }
                if (nodeIds.Length > 1)
                {
                    // A node ending in the default marker has that suffix removed and is split
                    // again. The last remaining segment then becomes the option key. The checks
                    // below use this new array.
                    if (p_sSelectedNodeId.EndsWith(m_DEFAULT))
                    {
                        nodeIds = p_sSelectedNodeId.Remove(p_sSelectedNodeId.Length - m_DEFAULT.Length, m_DEFAULT.Length).Split('@');
                        iServiceOptionKey = Converter.CastToInt(nodeIds[nodeIds.Length - 1]);
                    }
                    else if (Converter.CastToString(nodeIds[nodeIds.Length - 2]).EndsWith(m_ACCOUNTCLASS))
                    {
                        iServiceOptionKey = Converter.CastToInt(nodeIds[nodeIds.Length - 1]);
                    }

                    // A segment before the last one that ends with the district marker makes the
                    // last segment the district.
                    if (nodeIds[nodeIds.Length - 2].EndsWith(m_DISTRICT))
                    {
                        sServiceDistrict = nodeIds[nodeIds.Length - 1];
                    }
                }

                // A node ending with the account district marker takes the district from the
                // second-to-last segment instead. This runs last, so it overrides the assignment
                // above.
                if (p_sSelectedNodeId.EndsWith(m_ACCOUNTDISTRICT))
                {
                    sServiceDistrict = nodeIds[nodeIds.Length - 2];
                }
            }
            // Assigned from locals at the end, so when the lookup fails the outputs keep their
            // NullDefault values.
            p_iServiceOptionKey = iServiceOptionKey;
            p_iServiceDefinitionKey = iServiceDefinitionKey;
            p_sServiceDistrict = sServiceDistrict;
            return result;
        }
        #endregion

        #region GetSelectedNodeId
        /// <summary>
        /// Reads the action node id from the service definition tree's selection state. If that
        /// state is missing, it returns NullDefault.StringDefault along with a NULLTreeState error.
        /// </summary>
        private Result GetSelectedNodeId(out string p_sSelectedNodeId)
        {
            Result result = Result.Success;
            TreeSelectionState tss =
            GetControlValue(m_TREESERVICEDEFINITIONSetupId) as TreeSelectionState;
            string nodeValue = NullDefault.StringDefault;
            if (tss != null)
            {
                nodeValue = tss.ActionNodeId;
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLTreeState, ResultSeverity.Error, "NULL TreeSelectionState object in GetSelectedNodeId()");
            }
            p_sSelectedNodeId = nodeValue;
            return result;
        }
        #endregion

        #region DeleteServiceOption
        /// <summary>
        /// Deletes the option behind the selected tree node unless it is still used. A use by an
        /// address template, an address or an account shows the caller's message for that kind of
        /// use and deletes nothing. A key of 1 or below, or a failed lookup, adds a FAILEDOperation
        /// error instead.
        /// </summary>
        private Result DeleteServiceOption(string p_sNodeAction, string p_sMessageIdForAddressTemplateService,
            string p_sMessageIdForAddressService, string p_sMessageIdForAccountService)
        {
            Result result = Result.Success;
            int iServiceOptionKey = NullDefault.IntDefault;
            int iServiceDefinitionKey = NullDefault.IntDefault;
            string sSelectedNodeId = NullDefault.StringDefault;
            string sServiceDistrict = NullDefault.StringDefault;
            result += GetSelectedNodeId(out sSelectedNodeId);
            if (result.IsSuccess)
            {
                result += GetServiceAndServiceOptionKey(sSelectedNodeId, out iServiceDefinitionKey, out iServiceOptionKey, out sServiceDistrict);
            }
            if (result.IsSuccess && iServiceOptionKey > 1)
            {
                bool bRecordInAddressTemplate = NullDefault.BoolDefault;
                bool bRecordInAddress = NullDefault.BoolDefault;
                bool bRecordInAccount = NullDefault.BoolDefault;
                result += ValidateServiceOptionForAddressService(iServiceOptionKey, out bRecordInAddressTemplate, out bRecordInAddress, out bRecordInAccount);
                if (result.IsSuccess)
                {
                    // Only one message is shown, chosen in the same template, address, account
                    // order as the lookup.
                    if (bRecordInAddressTemplate)
                    {
                        result += DisplayMessage(p_sMessageIdForAddressTemplateService, NullDefault.StringDefault, null);
                    }
                    else if (bRecordInAddress)
                    {
                        result += DisplayMessage(p_sMessageIdForAddressService, NullDefault.StringDefault, null);
                    }
                    else if (bRecordInAccount)
                    {
                        result += DisplayMessage(p_sMessageIdForAccountService, NullDefault.StringDefault, null);
                    }
                    else
                    {
                        // Works on the shared service option component taken from the component
                        // list, not on a new instance.
                        IServiceOptions objOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
                        if (objOption != null)
                        {
                            objOption.ServiceOptionsKey = iServiceOptionKey;
                            // The option is loaded first so that the delete acts on the stored
                            // record.
                            result += LoadServiceOption(objOption);
                            if (result.IsSuccess)
                            {
                                // The delete action is written to state before the delete call, so
                                // it is set even if the delete fails.
                                this.SaveStateValue(m_SVNODEAction, m_DELETE);
                                result += objOption.Delete();
                                if (result.IsSuccess)
                                {
                                    result += objOption.Clear();
                                }
                                // A default node is redrawn in place instead of being removed from
                                // the tree.
                                if (p_sNodeAction == m_DEFAULT)
                                {
                                    result += RenderServiceOptionForDefaultNode(objOption, true, sSelectedNodeId);
                                }
                                else
                                {
                                    result += Page.AddCommand(new CmdTreeDeleteNode(m_TREESERVICEDEFINITIONSetupId, sSelectedNodeId));
                                    // Render Service Option Page
                                    if (result.IsSuccess)
                                    {
                                        // Passes true for the key flag, so RenderServiceOptionPage
                                        // takes the key from the cleared component rather than
                                        // from the tree. It shows the options page only when that
                                        // key is above 1, and the blank page otherwise.
                                        result += RenderServiceOptionPage(objOption, true, false);
                                    }
                                }
                            }
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in DeleteServiceOption().");
                        }
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Service Option Key is not correct in DeleteServiceOption().");
            }
            return result;
        }
        #endregion
        #endregion
    }
}

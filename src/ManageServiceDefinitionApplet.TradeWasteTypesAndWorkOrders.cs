/*
 * Drives the trade waste, owner and standard work order parts of the service definition editor. It
 * queues client commands through Page.AddCommand and adds each step's outcome into one Result with
 * +=, so a caller sees a single combined status. Shared state comes from three places: applet
 * state values read with GetStateValue (the asset type and the trade waste child table), the
 * service options component fetched from CompList by m_SERVICEOPTION, and control values read by
 * name. The standard work order popup and its close handler work as a pair, since both choose
 * move-in or move-out from the same VContext.SourceID test.
 */
using System;
using System.Linq;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.WorkManagement;




namespace Welririx.Billing
{
    /// <summary> 
    /// Summary description for ManageServiceDefinitionApplet. 
    /// </summary> 
    public partial class ManageServiceDefinitionApplet : Welririx.UI.Web.ChildVisualApplet
    {
 
        #region Helpers
        /// <summary>
        /// For trade waste options, works out the container name to swap, runs the two asset type
        /// field deletions, and then either shows the trade waste grid or reports why it cannot.
        /// For other options, forces the rate to NA and the waste maximum to 0 and locks both.
        /// Within the trade waste branch, steps after the prefix lookup run only while the Result
        /// is still a success, but a failure is still returned.
        /// </summary>
        private Welririx.Core.Result ShowHideTradeWasteSection(IServiceOptions p_objServiceOptions)
        {
            Result l_rResult = Result.Success;
            if (p_objServiceOptions.IsTradeWaste)
            {
                string l_sDecoratorPrefix;
                string l_sPageToSwap = NullDefault.StringDefault;
                l_rResult += GetDecoratorID(m_SERVICEEditBox, out l_sDecoratorPrefix);
                if (l_rResult.IsSuccess)
                {
                    // If the decorator prefix equals the edit box name itself, the container name
                    // is used bare; otherwise the prefix is put in front of m_GARBAGEFIELDUcc.
                    if (l_sDecoratorPrefix == m_SERVICEEditBox)
                    {
                        l_sPageToSwap = m_GARBAGEFIELDUcc;
                    }
                    else
                    {
                        l_sPageToSwap = l_sDecoratorPrefix + m_GARBAGEFIELDUcc;
                    }
                    // One flag is passed by reference through both deletions, so whatever the
                    // quantity field call leaves in it is what the garbage field call receives,
                    // and its final value picks the branch below.
                    bool l_bIsExisting = false;
                    l_rResult += DeleteQuantityFieldForAssetType(p_objServiceOptions.ServiceOptionsKey, ref l_bIsExisting);
                    if (l_rResult.IsSuccess)
                    {
                        l_rResult += DeleteGarbageFieldForAssetType(p_objServiceOptions.ServiceOptionsKey, ref l_bIsExisting);
                    }
                    // With no existing field, the rate dropdown is set by asset type, the trade
                    // waste type grid control is swapped in, and then its data table is loaded, in
                    // that order.
                    if (l_rResult.IsSuccess && !l_bIsExisting)
                    {
                        l_rResult += ShowHideTradeWasteEditBoxes(p_objServiceOptions);
                        if (l_rResult.IsSuccess)
                        {
                            l_rResult += SwapView(l_sPageToSwap, this.PagePath + @"/ServiceDefinitionTradeWasteTypeGrid.ascx");
                        }
                        if (l_rResult.IsSuccess)
                        {
                            l_rResult += LoadTradeWasteFieldDataTable();
                        }
                        if (l_rResult.IsSuccess)
                        {
                            // A Fixed rate leaves the waste maximum editable; any other rate
                            // writes 0 into it between an enable and a disable, the same enable,
                            // write, disable sequence used by the resets below.
                            if (p_objServiceOptions.TradeWasteRate == TradeWasteRate.Fixed)
                            {
                                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "enabled", true));
                            }
                            else
                            {
                                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "enabled", true));
                                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "TextValue", "0"));
                                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "enabled", false));
                            }
                            // The fixed charge box is cleared and locked for either rate whenever
                            // the trade waste grid is shown.
                            l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("chkFixedCharge"), "checked", false));
                            l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("chkFixedCharge"), "enabled", false));
                        }
                    }
                    else if (l_rResult.IsSuccess)
                    {
                        // The asset type is read back from applet state and written onto the
                        // options object before a message is chosen. Garbage shows
                        // AssetTypeGarbageField and Garden shows AssetTypeQuantityField. Any other
                        // type shows no message but still gets the NA rate and zero maximum below.
                        p_objServiceOptions.AssetType = (ServiceDefinitionAssetType)GetStateValue(m_SVASSETType);
                        if (p_objServiceOptions.AssetType == ServiceDefinitionAssetType.Garbage)
                        {
                            l_rResult += DisplayMessage("AssetTypeGarbageField", NullDefault.StringDefault, null);
                        }
                        else if (p_objServiceOptions.AssetType == ServiceDefinitionAssetType.Garden)
                        {
                            l_rResult += DisplayMessage("AssetTypeQuantityField", NullDefault.StringDefault, null);
                        }
                        l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "enabled", true));
                        l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "Text", TradeWasteRate.NA));
                        l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "enabled", false));
                        l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "enabled", true));
                        l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "TextValue", "0"));
                        l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "enabled", false));
                    }
                }
            }
            else
            {
                // Options that are not trade waste get the same locked NA rate and zero maximum as
                // the existing field branch, with no view swap.
                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "enabled", true));
                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "Text", TradeWasteRate.NA));
                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "enabled", false));
                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "enabled", true));
                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "TextValue", "0"));
                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "enabled", false));
            }
            return l_rResult;
        }

        /// <summary>
        /// Adds one sub column, bound to the ChildTradeWasteFields table, to the gdTradeWasteType
        /// grid and fills it with four display columns, key first. If the grid cannot be found, an
        /// error Result with code NULLGridState is returned and nothing is added.
        /// </summary>
        private Result BindChildGridForWasteType()
        {
            Result l_rResult = Result.Success;
            Grid l_grdTradeWasteType = FindControl("gdTradeWasteType") as Grid;
            if (l_grdTradeWasteType != null)// Grid exists.
            {
                GridSubColumnBind l_gscGridCol = new GridSubColumnBind();
                l_grdTradeWasteType.Columns.Add(l_gscGridCol);
                l_gscGridCol.Bind = "ChildTradeWasteFields"; // Binding to sub grid Datatable.

                CreateChildGridColumns(l_gscGridCol, "gcChildTradeWasteFieldKey", "Trade Waste Field Key", "TradeWasteField.TradeWasteFieldKey", "Trade Waste Field", 70, EditBox.TextFormats.Numeric, DataType.xs_string, false);
                // The key column is set as primary, so this ID must match the one given to the
                // first CreateChildGridColumns call.
                l_gscGridCol.PrimaryColumn = "gcChildTradeWasteFieldKey";

                CreateChildGridColumns(l_gscGridCol, "gcTradeWasteTypeCode", "Sub Category Code", "TradeWasteField.TradeWasteType.Code", "Sub Category Code", 70, EditBox.TextFormats.Standard, DataType.xs_token, false);

                CreateChildGridColumns(l_gscGridCol, "gcTradeWasteTypeTitle", "Title", "TradeWasteField.TradeWasteType.Title", "Title", 85, EditBox.TextFormats.Standard, DataType.xs_token, false);

                CreateChildGridColumns(l_gscGridCol, "gcTradeWasteDescription", "Description", "TradeWasteField.TradeWasteType.Description", "Description.", 120, EditBox.TextFormats.Standard, DataType.xs_token, false);
            }
            else
            {
                l_rResult += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Unable to find Control " + "gdTradeWasteType" + " (Grid) in BindChildGridForRoutes().");
            }
            return l_rResult;
        }

        /// <summary>
        /// Sub  set column for sub grid.
        /// </summary>
        /// <param name="p_gscbSubGrid">Sub grid</param>
        /// <param name="p_sGridColumnID">Sub Grid Column ID</param>
        /// <param name="p_sDisplayName">Column displayed name</param>
        /// <param name="p_sBind">Column data bind</param>
        /// <param name="p_sToolTip">Column tooltip</param>
        /// <param name="p_iWidth">Column width</param>
        /// <param name="p_eDataType">Data Type</param>
        /// <param name="p_eTextFormat">Data Format.</param>
        /// <param name="p_bIsHideAlways">Hide Always</param>
        private void CreateChildGridColumns(GridSubColumnBind p_gscbSubGrid, string p_sGridColumnID, string p_sDisplayName, string p_sBind, string p_sToolTip,
                                        int p_iWidth, EditBox.TextFormats p_eTextFormat, DataType p_eDataType, bool p_bIsHideAlways)
        {
            // Builds a column from the ID, caption and bind path, sets tooltip, pixel width (70
            // becomes Unit.Pixel(70)), format, data type and hide flag, then appends it after any
            // columns already on the sub column.
            GridColumn l_gcGridColumn = new GridColumn(p_sGridColumnID, p_sDisplayName, p_sBind);
            l_gcGridColumn.ToolTip = p_sToolTip;
            l_gcGridColumn.Width = Unit.Pixel(p_iWidth);
            l_gcGridColumn.Format = p_eTextFormat;
            l_gcGridColumn.DataType = p_eDataType;
            l_gcGridColumn.HideAlways = p_bIsHideAlways;
            p_gscbSubGrid.Columns.Add(l_gcGridColumn);
        }

        /// <summary>
        /// Chooses between refusing and confirming the removal of all trade waste fields. If a
        /// checked row is in use, a message refuses the change; otherwise a confirmation message is
        /// shown with OnConfirmDeleteAllTradeWasteType as its callback. Without the child table in
        /// state or the grid state, it returns success and shows nothing.
        /// </summary>
        private Result ValidateAndDeleteAllTradeWasteFields()
        {
            Result l_rResult = Result.Success;
            DataTable l_dtChildDataTable = GetStateValue(m_SVTRADEWASTECHILDDataTable) as DataTable;
            if (l_dtChildDataTable != null)
            {
                GridState l_gsTradeWasteState = GetControlValueContaining("gdTradeWasteType") as GridState;
                if (l_gsTradeWasteState != null)
                {
                    bool l_bIsTradeWasteFieldInUse = NullDefault.BoolDefault;
                    foreach (DataRow l_dataRow in l_dtChildDataTable.Rows)
                    {
                        // The flag is reset for each row so that, after the loop, it reflects only
                        // the row that caused the break, or false if none did.
                        l_bIsTradeWasteFieldInUse = NullDefault.BoolDefault;

                        // Rows whose gcStatus equals m_ADD are skipped, so a table holding only
                        // such rows, or no rows at all, goes straight to the confirmation message.
                        if (Converter.CastToString(l_dataRow["gcStatus"]) != m_ADD)
                        {
                            l_rResult += IsTWFieldBiengUsed(ref l_bIsTradeWasteFieldInUse, l_dataRow);
                            if (l_rResult.IsSuccess)
                            {
                                if (l_bIsTradeWasteFieldInUse)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // A failed usage check suppresses both messages, because the loop keeps adding
                    // to the same Result and this test then fails.
                    if (l_rResult.IsSuccess)
                    {
                        if (l_bIsTradeWasteFieldInUse)
                        {
                            l_rResult += DisplayMessage("CannotUnCheckTradeWaste", NullDefault.StringDefault, null);
                        }
                        else
                        {
                            l_rResult += DisplayMessage("DeleteAllTradeWasteFields", NullDefault.StringDefault, new EventDelegate(OnConfirmDeleteAllTradeWasteType));
                        }
                    }
                }
            }
            return l_rResult;
        }

        /// <summary>
        /// Only the Collection, Portable and CollectionService asset types leave the rate dropdown
        /// enabled. Every other type, Garbage and Garden included, gets NA written and the dropdown
        /// disabled.
        /// </summary>
        private Result ShowHideTradeWasteEditBoxes(IServiceOptions p_objServiceOptions)
        {
            Result l_rResult = Result.Success;
            if (p_objServiceOptions.AssetType == ServiceDefinitionAssetType.Collection || p_objServiceOptions.AssetType == ServiceDefinitionAssetType.Portable || p_objServiceOptions.AssetType == ServiceDefinitionAssetType.CollectionService)
            {
                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "enabled", true));
            }
            else
            {
                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "Text", TradeWasteRate.NA));
                l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "enabled", false));
            }

            return l_rResult;
        }
        /// <summary>
        /// Enables or disables the tenant check box according to the owner selection. 
        /// </summary>
        /// <returns></returns>
        public Result OnSelectForOwnerCheckBox()
        {
            // Reads IsForOwners from the service options component. True enables the tenant box;
            // false first clears its value and then disables it, so the tenant box is not left
            // checked while disabled. A missing component yields a NULLComponent error Result and
            // no command.
            Result l_rResult = Result.Success;
            IServiceOptions l_soServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
            if (l_soServiceOption != null)
            {
                if (l_soServiceOption.IsForOwners)
                {
                    l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("chkForTenant"), "enabled", true));
                }
                else
                {
                    l_rResult += SetControlValue(GetDecoratedName("chkForTenant"), false);
                    l_rResult += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("chkForTenant"), "enabled", false));
                }
            }
            else
            {
                l_rResult += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to retrieve Service options object in OnSelectForOwnerCheckBox()");
            }
            return l_rResult;
        }

        /// <summary>
        /// Sets the caller's flag to true and shows ServiceOwnerRequired only when neither
        /// IsForBuilders nor IsForOwners is set. It never sets the flag to false, so the caller
        /// must start it as false.
        /// </summary>
        private Result ValidateServiceOwners(IServiceOptions p_objServiceOption, ref bool p_bInValidUserInput)
        {
            Welririx.Core.Result l_rResult = Welririx.Core.Result.Success;
            if (!p_objServiceOption.IsForBuilders && !p_objServiceOption.IsForOwners)
            {
                p_bInValidUserInput = true;
                l_rResult += DisplayMessage("ServiceOwnerRequired", NullDefault.StringDefault, null);
            }
            return l_rResult;
        }

        /// <summary>
        /// Shows the optional selection popup 
        /// </summary>
        /// <returns></returns>
        public Result OnStandardWorkOrderPopup()
        {
            // Whether the source control ID contains the move-in edit box name decides which pair
            // of controls is read; any other source uses the move-out pair.
            Result l_rResult = Result.Success;
            string l_sCurrText = "";
            string l_sActivityCode = "";
            string l_sCtrlId = "";

            //get the current text value
            if (VContext.SourceID.Contains(_standardMoveInWorkOrderEditBox))  
            {
                l_sCurrText = (string)GetControlValueContaining(_standardMoveInWorkOrderEditBox);
                l_sActivityCode = (string)GetControlValueContaining(m_MOVEINWORKORDERACTIVITYEditBox);
                l_sCtrlId = GetDecoratedName(_standardMoveInWorkOrderEditBox);
            }
            else
            {
                l_sCurrText = (string)GetControlValueContaining(_standardMoveOutWorkOrderEditBox);
                l_sActivityCode = (string)GetControlValueContaining(m_MOVEOUTWORKORDERACTIVITYEditBox);
                l_sCtrlId = GetDecoratedName(_standardMoveOutWorkOrderEditBox);
            }

            // A non-empty activity code opens the standard work order popup with the current text
            // and activity code and registers OnStandardWorkOrderPopupClosed for its close. A null
            // or empty code instead puts a localized validation message on the work order box.
            if ((l_sActivityCode != null) && (l_sActivityCode.Length > 0))
            {                
                l_rResult = CallChildApplet(
                                "Welririx.WorkManagement.StandardWorkOrderPopupApplet",
                                new EventDelegate(OnStandardWorkOrderPopupClosed),
                                new object[] { l_sCurrText, l_sActivityCode });
            }
            else 
            {
                string l_errMsg = NullDefault.StringDefault;
                l_rResult += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref l_errMsg, this, _errMsgIdCannotBeSelected);
                Page.AddCommand(new CmdSetValidationMsg(l_sCtrlId, l_errMsg));
            }
            return l_rResult;
        }

        /// <summary>
        /// Processes the child applet popup closed event 
        /// </summary>
        /// <param name="parameters">stanardWorkOrderKey, seletedText, activityCode</param>
        /// <returns></returns>
        public Result OnStandardWorkOrderPopupClosed(params object[] parameters)
        {
            // Copies the chosen key into the move-in or move-out standard work order of the
            // service options component and reloads it with LoadByKey, using the same SourceID
            // test as OnStandardWorkOrderPopup. parameters[0] must be a boxed int and
            // parameters[1] must exist; a null or empty array changes nothing and returns success.
            Result l_rResult = Result.Success;

            if ((parameters != null) && (parameters.Length > 0))
            {
                int stdwoKey = (int)parameters[0];
                String selectedText = parameters[1].ToString();

                IServiceOptions l_soServiceOption = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);
                if (l_soServiceOption != null)
                {
                    if (VContext.SourceID.Contains(_standardMoveInWorkOrderEditBox))  
                    {
                        l_soServiceOption.MoveInStandardWorkOrder.StandardWorkOrderKey = stdwoKey;
                        l_rResult += l_soServiceOption.MoveInStandardWorkOrder.LoadByKey();
                    } else {
                        l_soServiceOption.MoveOutStandardWorkOrder.StandardWorkOrderKey = stdwoKey;
                        l_rResult += l_soServiceOption.MoveOutStandardWorkOrder.LoadByKey();
                    }
                }
            }

            return l_rResult;
        }

        /// <summary>
        /// Move-out is checked only if move-in passes, so at most one validation message is posted
        /// per call.
        /// </summary>
        private bool ValidStandardWorkOrders()
        {
            bool retVal = true;
            
            String swIdMoveIn = GetDecoratedName(_standardMoveInWorkOrderEditBox);
            String swIdMoveOut = GetDecoratedName(_standardMoveOutWorkOrderEditBox);

            retVal = ValidStandardWorkOrder(swIdMoveIn);
            if (retVal) retVal = ValidStandardWorkOrder(swIdMoveOut);

            return retVal;
        }

        /// <summary>
        /// Returns true without checks when the Work Management license is absent or the named box
        /// is empty. Otherwise the activity code comes from the service options component, not the
        /// edit box, and the name must load a standard work order that accepts that activity.
        /// Example: if the component is missing, the activity code stays empty, so any typed name
        /// fails with the requires-activity message. The Result is used only for branching and is
        /// not returned.
        /// </summary>
        private bool ValidStandardWorkOrder(String standardWorkOrderCtrlId)
        {
            Result l_rResult = Result.Success;
            bool retVal = true;

            String activityCode = "";
            IServiceOptions l_soServiceOption = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);
            if (l_soServiceOption != null)
            {
                // The control ID is compared with the decorated move-in name to pick the activity;
                // any other ID is treated as move-out.
                if (standardWorkOrderCtrlId == GetDecoratedName(_standardMoveInWorkOrderEditBox))
                {
                    activityCode = l_soServiceOption.MoveInWOActivity.ActivityCode;
                } else {
                    activityCode = l_soServiceOption.MoveOutWOActivity.ActivityCode;
                }
            }

            //if no WM license dont do the validations
            if (CurrentUser.HasPurchasedServerLicense("Work Management"))
            {
                String stdwoName = (string)GetControlValue(standardWorkOrderCtrlId);

                if ((stdwoName != null) && (stdwoName.Length > 0))
                {
                    if ((activityCode != null) && (activityCode.Length > 0))
                    {
                        Welririx.WorkManagement.IStandardWorkOrder stdwo = (Welririx.WorkManagement.IStandardWorkOrder)NewComponent("Welririx.WorkManagement.StandardWorkOrder", CurrentUser);
                        stdwo.Name = stdwoName;
                        l_rResult = stdwo.LoadByID();
                        // Both a failed load and a load that finds no data post the invalid work
                        // order message.
                        if (l_rResult.IsSuccess && !l_rResult.IsNoDataFound)
                        {
                            if (stdwo.ValidActivity(activityCode))
                            {
                                retVal = true;
                            }
                            else
                            {
                                retVal = false;
                                String errMsg = NullDefault.StringDefault;
                                l_rResult += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref errMsg, this, _errMsgIdNotValidForActivity);
                                Page.AddCommand(new CmdSetValidationMsg(standardWorkOrderCtrlId, errMsg));
                            }
                        }
                        else
                        {
                            retVal = false;
                            String errMsg = NullDefault.StringDefault;
                            l_rResult += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref errMsg, this, _errMsgIdSWOInvalid);
                            Page.AddCommand(new CmdSetValidationMsg(standardWorkOrderCtrlId, errMsg));
                        }
                    }
                    else
                    {
                        retVal = false;
                        String errMsg = NullDefault.StringDefault;
                        l_rResult += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref errMsg, this, _errMsgIdSWORequiresActivity);
                        Page.AddCommand(new CmdSetValidationMsg(standardWorkOrderCtrlId, errMsg));
                    }
                }
            }

            return retVal;
        }
        #endregion
        #region Navigation
        #endregion Navigation
        #region Events
        #endregion Events
        #region Structs_n_Enums
        /// <summary>
        /// Result codes of the applet.
        /// </summary>
        public struct ResultCodesApplet
        {
            /// <summary>
            /// These codes are plain numbers 0 to 5 handed to the Result constructor. This part
            /// uses NULLGridState (3) for a missing grid and NULLComponent (0) for a missing
            /// service options component.
            /// </summary>
            public static long NULLComponent = 0; // Custom Result: Component is null.
            public static long FAILEDOperation = 1; // Custom Result: Operation Failed.

            public static long NULLTreeState = 2; // Custom Result: TreeState is null.
            public static long NULLGridState = 3; // Custom Result: GridState is null.

            public static long FAILEDLoad = 4; // Custom Result: Load Failed.
            public static long NODATAFound = 5; // Custom Result: No Records found.
        }
        #endregion Structs_n_Enums

        #region UI Codebehinds 
        #endregion UI Codebehinds 
    } // End of Class ManageServiceDefinitionApplet.
} // End of Namespace Welririx.Billing.

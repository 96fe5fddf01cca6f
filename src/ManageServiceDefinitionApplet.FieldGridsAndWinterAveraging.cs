/*
 * Part of the service definition applet: it moves quantity and garbage field lists between their
 * collection components and the page grids, fills the service type and availability drop-downs,
 * deletes service definitions, and drives the winter averaging and trade waste controls. Most
 * methods build a Result with += so every failure message is kept. They act on the page in two
 * ways: directly on a server control found with FindControl, or by queuing a client command with
 * Page.AddCommand. Shared state comes from CompList (the service option and service definition
 * components), from state and session values, and from cached DataTables such as the trade waste
 * child table.
 */
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
namespace Welririx.Billing
{
    public partial class ManageServiceDefinitionApplet : ChildVisualApplet
    {
        #region Private member variables

        #endregion Private member variables

        #region Private Methods

        /// <summary>
        /// Sends the garbage field grid back to storage so that reordered rows are saved. A new
        /// collection component is created but not loaded. GetAssetTypeDataTable reads the
        /// "grdGarbageField" grid into a table, and only a successful read is handed to
        /// ModifyGarbageFields.
        /// </summary>
        private Result ModifyGarbageFieldForDisplayOrder()
        {
            Result result = Result.Success;

            // NewComponent with the moniker may give back something that is not an
            // IGarbageFieldCollection. The "as" cast then yields null, which the else branch
            // reports as a NULLComponent error.
            IGarbageFieldCollection objGarbageFields = NewComponent(m_GARBAGEFIELDS_Moniker, CurrentUser) as IGarbageFieldCollection;

            if (objGarbageFields != null)
            {
                DataTable dtGarbageFields = new DataTable();
                result += GetAssetTypeDataTable(ref dtGarbageFields, "grdGarbageField");

                if (result.IsSuccess)
                {
                    result += objGarbageFields.ModifyGarbageFields(dtGarbageFields);
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null Garabge Field Collection object in ModifyGarbageFieldForDisplayOrder()");
            }

            return result;
        }

        /// <summary>
        /// Does the same for quantity fields as ModifyGarbageFieldForDisplayOrder does for garbage
        /// fields, reading from the "grdQuantityField" grid and calling ModifyQuantityFields.
        /// </summary>
        private Result ModifyQuantityFieldForDisplayOrder()
        {
            Result result = Result.Success;

            IQuantityFieldCollection objQuantityFields = NewComponent(m_QUANTITYFIELDS_Moniker, CurrentUser) as IQuantityFieldCollection;

            if (objQuantityFields != null)
            {
                DataTable dtQuantityFields = new DataTable();
                result += GetAssetTypeDataTable(ref dtQuantityFields, "grdQuantityField");

                if (result.IsSuccess)
                {
                    result += objQuantityFields.ModifyQuantityFields(dtQuantityFields);
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null Quantity Field Collection object in ModifyQuantityFieldForDisplayOrder()");
            }

            return result;
        }

        /// <summary>
        /// Moves a service option to a new district. It runs three steps in a fixed order: save the
        /// options, update the cached district table, then close the modal view with "ReloadTree".
        /// Each step runs only if the earlier ones succeeded, so the modal stays open when the
        /// update fails.
        /// </summary>
        private Result ModifyServiceDistrict(IServiceOptionsCollection p_objServiceOptions, string p_sOldServiceDistrict, string p_sNewServiceDistrict, int p_iServiceDefinitionKey, string p_sNodeAction)
        {
            Result result = Result.Success;
            // The caller must pass a non-null options component. Its ServiceDistrict is changed in
            // memory before Update is called, and the old district string is kept only for
            // UpdateDistrictDataTable.
            p_objServiceOptions.ServiceDistrict = p_sNewServiceDistrict;
            result += p_objServiceOptions.Update();

            if (result.IsSuccess)
            {
                result += UpdateDistrictDataTable(p_sNodeAction, p_sOldServiceDistrict, p_iServiceDefinitionKey, p_sNewServiceDistrict);
                if (result.IsSuccess)
                {
                    result += CloseModalView(this.InstanceId, this.Context.Moniker.MonikerName, "ReloadTree", m_MODIFYDISTRICT);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads a flag from session saying whether the view was opened from the address page. Only
        /// when it is false does it set the tab title to "Service" and queue a command that
        /// disables the save button.
        /// </summary>
        private Result SetTabTitle()
        {
            Result result = Result.Success;
            object objIsFromAddressPage = null;
            GetSessionStateValue(m_SVFROMADDRESSTemplate, "bool", out objIsFromAddressPage);
            // The session value is unboxed straight to bool, so this relies on the session entry
            // holding a boolean.
            bool bIsFromAddressPage = (bool)objIsFromAddressPage;

            if (!bIsFromAddressPage)
            {
                result += SetViewTabTitle("Service");

                if (result.IsSuccess)
                {
                    result += Page.AddCommand(new CmdSetInternalButtonDisabled(m_SAVEButton, true));
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps the collection's LoadServiceOptions call for a definition key, district and
        /// account class. On failure it adds a FAILEDLoad error on top of the collection's own
        /// result, so both messages reach the caller.
        /// </summary>
        private Result LoadServiceOptions(IServiceOptionsCollection p_objServiceOptions, string p_sServiceDefinitionKey, string p_sServiceDistrict, string p_sAccountClass)
        {
            Result result = Result.Success;

            result += p_objServiceOptions.LoadServiceOptions(p_sServiceDefinitionKey, p_sServiceDistrict, p_sAccountClass);

            if (!result.IsSuccess)
            {
                result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "FAIL load operation on ServiceOptionsCollection in LoadServiceOptions() ");
            }

            return result;
        }

        /// <summary>
        /// Prepares and loads the garbage fields of one service option. It filters by the option
        /// key and sorts ascending by DisplayOrder before Load, so the fill methods get rows in
        /// display order.
        /// </summary>
        private Result LoadGarbageFields(IGarbageFieldCollection p_objGarbageFields, int p_iServiceOptionKey)
        {
            Result result = Result.Success;
            p_objGarbageFields.ServiceOptions = p_iServiceOptionKey;          
            result += p_objGarbageFields.SetOrderBy("DisplayOrder", OrderByDirection.Ascending);

            if (result.IsSuccess)
            {
                result += p_objGarbageFields.Load();
            }

            // This check covers both a failed SetOrderBy, where Load is skipped, and a failed
            // Load, so either one adds the FAILEDLoad message.
            if (!result.IsSuccess)
            {
                result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Load Operation Failed on  Garabge Field Collection object in LoadGarbageFields()");
            }

            return result;
        }

        /// <summary>
        /// Does the same for quantity fields as LoadGarbageFields does for garbage fields: it
        /// filters by service option key, orders by DisplayOrder, then loads.
        /// </summary>
        private Result LoadQuantityFields(IQuantityFieldCollection p_objQuantityFields, int p_iServiceOptionKey)
        {
            Result result = Result.Success;
            p_objQuantityFields.ServiceOptions = p_iServiceOptionKey;            
            result += p_objQuantityFields.SetOrderBy("DisplayOrder", OrderByDirection.Ascending);

            if (result.IsSuccess)
            {
                result += p_objQuantityFields.Load();
            }

            if (!result.IsSuccess)
            {
                result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Load Operation Failed on  Quantity Field Collection object in LoadQuantityFields()");
            }

            return result;
        }

        /// <summary>
        /// Builds a table of the quantity fields of one service option and puts it into the
        /// "grdQuantityField" grid. With p_bIsRefresh true, it replaces the data in the grid's
        /// posted GridState and reports an error if that state is missing. Otherwise it adds the
        /// data to the server-side Grid control, and does nothing if that control is not found.
        /// </summary>
        private Result FillQuantityFieldGrid(int p_iServiceOptionKey, bool p_bIsRefresh)
        {
            Result result = Result.Success;
            IQuantityFieldCollection objQuantityFields = NewComponent(m_QUANTITYFIELDS_Moniker, CurrentUser) as IQuantityFieldCollection;
            DataTable dtQuantityFields = new DataTable();
            // The schema is created even when the component turns out to be null, so the table
            // always has its columns before any rows are added.
            result += CreateAssetTypeDataTableSchema(dtQuantityFields);

            if (objQuantityFields != null)
            {
                result += LoadQuantityFields(objQuantityFields, p_iServiceOptionKey);
                if (result.IsSuccess)
                {
                    // Rows are numbered with a running counter, not the stored DisplayOrder.
                    // Whenever the counter is 0, it is set to the current field's DisplayOrder
                    // plus one, and after that it goes up by one for each row. Example: if the
                    // counter starts at 0 and the fields have DisplayOrder 4, 7 and 9, the rows
                    // get 5, 6 and 7.
                    int iDisplayOrder = NullDefault.IntDefault;
                    foreach (IQuantityField objQuantityField in objQuantityFields)
                    {
                        if (iDisplayOrder == 0)
                        {
                            iDisplayOrder = objQuantityField.DisplayOrder + 1;
                        }
                        // The values are positional: counter, key, title, description, and a fifth
                        // slot. Quantity fields have no contents, so that slot gets the default
                        // string.
                        dtQuantityFields.Rows.Add(new object[] { iDisplayOrder, objQuantityField.QuantityFieldKey, objQuantityField.Title, objQuantityField.Description, NullDefault.StringDefault });
                        iDisplayOrder++;
                    }
                    // AcceptChanges marks the new rows as unchanged, so the table does not hold
                    // them as pending additions when it is given to the grid.
                    dtQuantityFields.AcceptChanges();
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null Quantity Field Collection object in FillQuantityFieldGrid()");
            }

            if (result.IsSuccess)
            {
                if (p_bIsRefresh)
                {
                    // A refresh happens on a later request, where the grid exists as client state
                    // rather than as a control tree entry. Its old rows are cleared first so the
                    // new rows replace them and are not added to them.
                    GridState gridState = GetControlValueContaining("grdQuantityField") as GridState;
                    if (gridState != null)
                    {
                        gridState.ClearData();
                        gridState.AddData(dtQuantityFields);
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Null Grid State in FillQuantityFieldGrid().");
                    }
                }
                else
                {
                    Grid grdFields = FindControl("grdQuantityField") as Grid;
                    if (grdFields != null)
                    {
                        grdFields.AddData(dtQuantityFields);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Does the same for garbage fields as FillQuantityFieldGrid does for quantity fields, but
        /// fills the fifth column with each field's Contents and calls AddData with a second
        /// argument of false. Here the result of ClearData is also added to the Result.
        /// </summary>
        private Result FillGarbageFieldGrid(int p_iServiceOptionKey, bool p_bIsRefresh)
        {
            Result result = Result.Success;
            IGarbageFieldCollection objGarbageFields = NewComponent(m_GARBAGEFIELDS_Moniker, CurrentUser) as IGarbageFieldCollection;
            DataTable dtGarbageFields = new DataTable();
            result += CreateAssetTypeDataTableSchema(dtGarbageFields);

            if (objGarbageFields != null)
            {
                result += LoadGarbageFields(objGarbageFields, p_iServiceOptionKey);
                if (result.IsSuccess)
                {
                    // Uses the same numbering as the quantity grid: when the counter is 0, it is
                    // set from the current field's DisplayOrder plus one, then goes up by one per
                    // row.
                    int iDisplayOrder = NullDefault.IntDefault;
                    foreach (IGarbageField objGarbageField in objGarbageFields)
                    {
                        if (iDisplayOrder == 0)
                        {
                            iDisplayOrder = objGarbageField.DisplayOrder + 1;
                        }
                        dtGarbageFields.Rows.Add(new object[] { iDisplayOrder, objGarbageField.GarbageFieldKey, objGarbageField.Title, objGarbageField.Description, objGarbageField.Contents });
                        iDisplayOrder++;
                    }
                    dtGarbageFields.AcceptChanges();
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null Garabge Field Collection object in LoadGarbageFields()");
            }

            if (result.IsSuccess)
            {
                if (p_bIsRefresh)
                {
                    GridState gridState = GetControlValueContaining("grdGarbageField") as GridState;
                    if (gridState != null)
                    {
                        result += gridState.ClearData();
                        gridState.AddData(dtGarbageFields, false);
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Null Grid State in FillGarbageFieldGrid().");
                    }
                }
                else
                {
                    Grid grdFields = FindControl("grdGarbageField") as Grid;
                    if (grdFields != null)
                    {
                        grdFields.AddData(dtGarbageFields, false);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the service type drop-down with every ServiceDefinitionType name except Trade.
        /// Each name is used as both text and value. If the drop-down is not found, nothing is
        /// added and the method still returns success.
        /// </summary>
        private Result PopulateServiceType()
        {
            Result result = Result.Success;
            DropDownBox ddlServiceType = FindControl(m_SERVICETYPEDropDown) as DropDownBox;

            if (ddlServiceType != null)
            {
                string[] sServiceTypes = Enum.GetNames(typeof(ServiceDefinitionType));

                foreach (string sServiceType in sServiceTypes)
                {
                    // Each name comes from Enum.GetNames, so parsing it back always gives a
                    // defined member. The member is needed to compare against Trade.
                    ServiceDefinitionType eServiceType = (ServiceDefinitionType)Enum.Parse(typeof(ServiceDefinitionType), sServiceType);
                    if (!eServiceType.Equals(ServiceDefinitionType.Trade))
                    {
                        ddlServiceType.Items.Add(new DropDownItem(sServiceType, sServiceType ,NullDefault.StringDefault));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds exactly two availability items, Optional and Required, each with its enum value
        /// converted to a string. Any exception while adding is turned into a FAILEDOperation
        /// result carrying the exception message, so it is not thrown to the caller.
        /// </summary>
        private Result PopulateAvailability()
        {
            Result result = Result.Success;

            try
            {
                DropDownBox ddlServiceAvailability = FindControl(m_AVAILABILITYDropDown) as DropDownBox;

                if (ddlServiceAvailability != null)
                {
                    ddlServiceAvailability.Items.Add(new DropDownItem(m_OPTIONAL, Converter.CastToString(ServiceAvailability.Optional), NullDefault.StringDefault));
                    ddlServiceAvailability.Items.Add(new DropDownItem(m_REQUIRED, Converter.CastToString(ServiceAvailability.Required), NullDefault.StringDefault));
                }
            }
            catch (Exception ex)
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ex.Message);
            }

            return result;  
        }

        /// <summary>
        /// Deletes the service definition selected in the tree, but only if no service options
        /// refer to it. It loads the options for the selected node's key. If any exist, it shows
        /// the m_CANNOTREMOVEDefinition message and deletes nothing. Otherwise it deletes the
        /// definition, records a delete node action in state, and reloads the tree.
        /// </summary>
        private Result DeleteServiceDefinition()
        {
            Result result = Result.Success;

            string sSelectedNodeId = NullDefault.StringDefault;

            // The ServiceDefinition component must already be in CompList. It is reused for the
            // delete after its key is set from the selected node id.
            IServiceDefinition objServiceDefinition = CompList.GetByID(m_SERVICEDEFINITION) as IServiceDefinition;

            if (objServiceDefinition != null)
            {
                result += GetSelectedNodeId(out sSelectedNodeId);

                if (result.IsSuccess)
                {
                    IServiceOptionsCollection objServiceOptions = NewComponent(m_SERVICEOPTIONS_Moniker, CurrentUser) as IServiceOptionsCollection;
                    if (objServiceOptions != null)
                    {
                        objServiceOptions.ServiceDefinition = Converter.CastToInt(sSelectedNodeId);
                        result += objServiceOptions.Load();

                        if (result.IsSuccess)
                        {
                            // Any option count above NullDefault.IntDefault blocks the delete.
                            if (objServiceOptions.Count > NullDefault.IntDefault)
                            {
                                result += DisplayMessage(m_CANNOTREMOVEDefinition, NullDefault.StringDefault, null);
                            }
                            else
                            {
                                objServiceDefinition.ServiceDefinitionKey = Converter.CastToInt(sSelectedNodeId);

                                result += objServiceDefinition.Delete();
                                if (result.IsSuccess)
                                {
                                    // The node action is saved before ReloadTree so that code run
                                    // during the reload can read that a delete took place.
                                    SaveStateValue(m_SVNODEAction, m_DELETE);
                                    result += ReloadTree(m_DELETE);
                                }
                            }
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to create object of ServiceOptionsCollection component in DeleteServiceDefinition().");
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null object ServiceDefinition in CompList in DeleteServiceDefinition().");
            }

            return result;
        }

        /// <summary>
        /// Hides both work order activity edit boxes when the user has no "Work Management"
        /// license. For each box it uses the server control when found, and otherwise queues a
        /// client command that sets visible to false. With the license, the page is left as it is.
        /// </summary>
        private Result CheckWOLicense()
        {
            Result result = Result.Success;
            if (!CurrentUser.HasLicense("Work Management"))
            {
                EditBox ebMoveInWOActivity = FindControl(m_MOVEINWORKORDERACTIVITYEditBox) as EditBox;

                if (ebMoveInWOActivity != null)
                {
                    ebMoveInWOActivity.Visible = false;
                }
                else
                {
                    result += Page.AddCommand(new CmdSetControlAttribute(m_MOVEINWORKORDERACTIVITYEditBox, "visible", false));
                }

                EditBox ebMoveOutWOActivity = FindControl(m_MOVEOUTWORKORDERACTIVITYEditBox) as EditBox;

                if (ebMoveOutWOActivity != null)
                {
                    ebMoveOutWOActivity.Visible = false;
                }
                else
                {
                    result += Page.AddCommand(new CmdSetControlAttribute(m_MOVEOUTWORKORDERACTIVITYEditBox, "visible", false));
                }
            }
            return result;
        }
        #endregion Private methods

        /// <summary>
        /// Runs when the winter averaging checkbox changes. The setup node edit box is made
        /// required and enabled to match the option's IsWinterAveraging value. When averaging is
        /// off, the option's WinterAverageSetup is also cleared so no old setup stays attached.
        /// </summary>
        public Result OnCheckWinterAverage()
        {
            Result result = Result.Success;
            IServiceOptions objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
            if (objServiceOption != null)
            {
                result += ToggleWinterAverageSetupEligible(objServiceOption.IsWinterAveraging);           
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOptions Component in OnCheckWinterAverage().");
            }

            if (result.IsSuccess && (!objServiceOption.IsWinterAveraging))
            {
                result += objServiceOption.WinterAverageSetup.Clear();
            }

            return result;
        }

        /// <summary>
        /// Opens the winter average setup popup as a child applet, passing the node name currently
        /// on the option. OnCloseWASetupPopup is registered as the callback that receives the
        /// user's choice.
        /// </summary>
        public Result OnClickWASetupPopup()
        {
            Result result = Result.Success;

            IServiceOptions objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

            if (objServiceOption != null)
            {
                result += CallChildApplet(m_WASETUPPopupApplet, new EventDelegate(OnCloseWASetupPopup), objServiceOption.WinterAverageSetup.NodeName);
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOptions Component in OnClickWASetupPopup().");
            }

            return result;
        }

        /// <summary>
        /// Callback for the setup popup. It acts only when the first argument is a GridState, and
        /// then copies the setup key and node name from the first selected row into the option's
        /// WinterAverageSetup. Any other argument, such as a cancelled popup passing nothing, is
        /// ignored and the method returns success.
        /// </summary>
        public Result OnCloseWASetupPopup(params object[] p_objWASetup)
        {
            Result result = Result.Success;

            if (p_objWASetup != null && p_objWASetup.Length > 0 && p_objWASetup[0] is GridState)
            {
                GridState gridState = p_objWASetup[0] as GridState;
                IServiceOptions objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
                if (objServiceOption != null)
                {
                    // This reads SelectedRows[0], so it expects the popup to return a GridState
                    // with at least one selected row.
                    objServiceOption.WinterAverageSetup.WASetupKey = Converter.CastToInt(gridState.SelectedRows[0].Cells["WASetup.WASetupKey"].Value);
                    objServiceOption.WinterAverageSetup.NodeName = Converter.CastToString(gridState.SelectedRows[0].Cells["WASetup.NodeName"].Value);
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOptions Component in OnCloseWASetupPopup().");
                }
            }
           
            return result;
        }

        /// <summary>
        /// Checks the node name typed for winter averaging by loading a WASetup with that name. If
        /// no record is found, it sets p_bInValidUserInput and shows INVALIDWASetup for the node
        /// edit box. If one is found and its key differs from the option's, the loaded setup is
        /// copied into the option.
        /// </summary>
        private Result ValidateWinterAverageNode(IServiceOptions p_objServiceOption, ref bool p_bInValidUserInput )
        {
            Result result = Result.Success;
            IWASetup objWASetup = NewComponent(m_WASETUPMoniker, CurrentUser) as IWASetup;
            if (objWASetup != null)
            {
                result += objWASetup.LoadWASetupByNodeName(p_objServiceOption.WinterAverageSetup.NodeName);
                // A successful load can still report that no data was found. That case is tested
                // first so it does not fall through to the key comparison.
                if (result.IsSuccess && result.IsNoDataFound)
                {
                    // The flag is only ever set to true here and never reset, so the caller must
                    // start it at false and can collect it over several checks.
                    p_bInValidUserInput = true;
                    result += DisplayMessage("INVALIDWASetup", GetDecoratedName(m_WINTERAVGSETUPNODEEditBox), null);
                }
                else if (result.IsSuccess)
                {
                    if ((p_objServiceOption.WinterAverageSetup.WASetupKey != objWASetup.WASetupKey))
                    {
                        result += p_objServiceOption.WinterAverageSetup.CopyFrom(objWASetup);
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL WASetup Component in VaidateWinterAverageNode().");
            }

            return result;
        }   

        /// <summary>
        /// Shows the winter averaging checkbox and node edit box only for options whose asset type
        /// is Meter and whose service type is Metered. In that case it also sets whether the edit
        /// box is required and enabled from IsWinterAveraging. For any other combination both
        /// controls are hidden.
        /// </summary>
        private Result RenderWinterAveraging(IServiceOptions p_objServiceOptions)
        {
            Result result = Result.Success;

            if ((p_objServiceOptions.AssetType == ServiceDefinitionAssetType.Meter) && (p_objServiceOptions.ServiceType == ServiceDefinitionType.Metered))
            {
                result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_WINTERAVGSETUPCheckBox), "visible", true));
                result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_WINTERAVGSETUPNODEEditBox), "Visible", true));
                result += ToggleWinterAverageSetupEligible(p_objServiceOptions.IsWinterAveraging);
            }
            else
            {
                result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_WINTERAVGSETUPCheckBox), "visible", false));
                result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_WINTERAVGSETUPNODEEditBox), "Visible", false));
            }

            return result;
        }

        /// <summary>
        /// Queues two client commands for the setup node edit box. One uses m_REQUIRED as the
        /// attribute name, the other sets enabled, and both take the same flag, so the box is
        /// either required and editable or neither.
        /// </summary>
        private Result ToggleWinterAverageSetupEligible(bool p_bIsWinterAveraging)
        {
            Result result = Result.Success;
            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_WINTERAVGSETUPNODEEditBox), m_REQUIRED, p_bIsWinterAveraging));
            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_WINTERAVGSETUPNODEEditBox), "enabled", p_bIsWinterAveraging));
            return result;
        }

        /// <summary>
        /// Adds a node under the root of the service definition tree through a client command. The
        /// node carries a "Create Service Definition" context menu item wired to
        /// OnClickCreateServiceDefinition, and has no icon.
        /// </summary>
        private Result AddNodeToRoot(string p_sNodeId, string p_sNodeName, bool p_bHasChildren)
        {
            Result result = Result.Success;
            TreeNodeWeb NodeToAdd = new TreeNodeWeb(p_sNodeId, p_sNodeName);
            result += AddContextMenuAndEventName(NodeToAdd, "Create Service Definition", "OnClickCreateServiceDefinition");
            NodeToAdd.IconUrl = "none";
            // MightHaveChildren tells the tree this node may have child nodes to load even though
            // none are added here.
            NodeToAdd.MightHaveChildren = p_bHasChildren;
            result += Page.AddCommand(new CmdAddTreeNode(m_TREESERVICEDEFINITIONSetupId, m_ROOTNodeId, NodeToAdd));
            return result;
        }

        /// <summary>
        /// Handles the use trade waste checkbox. A value stored under m_SVTRADEWASTESELECTEDOPTION
        /// works as a one-time skip: when it is set, it is cleared and nothing else happens.
        /// Otherwise, an option whose asset type is TradeWaste gets a message, and its trade waste
        /// controls are reset and the checkbox unchecked. Any other asset type goes to
        /// ShowHideTradeWasteSection.
        /// </summary>
        public Result OnSelectUseTradeWaste()
        {
            Result result = Result.Success;
            object objPreviousOption = GetStateValue(m_SVTRADEWASTESELECTEDOPTION);
            if (objPreviousOption == null)
            {
                IServiceOptions objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

                if (objServiceOption != null)
                {
                    if (objServiceOption.AssetType == ServiceDefinitionAssetType.TradeWaste)
                    {
                        result += DisplayMessage("UnCheckTradeWasteType", NullDefault.StringDefault, null);
                        if (result.IsSuccess)
                        {
                            // Each control is enabled, given its reset value (rate None, waste
                            // maximum "0"), and then disabled again, so it ends showing the reset
                            // value while staying read-only.
                            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "enabled", true));
                            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "Text", TradeWasteRate.None));
                            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ddTradeWasteRate"), "enabled", false));
                            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "enabled", true));
                            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "TextValue", "0"));
                            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("ebWasteMax"), "enabled", false));
                            result += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("chkUseTradeWaste"), "checked", false));
                        }
                    }
                    else
                    {
                        result += ShowHideTradeWasteSection(objServiceOption);
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOptionCollection object in OnSelectUseTradeWaste().");
                }
            }
            else
            {
                SaveStateValue(m_SVTRADEWASTESELECTEDOPTION, null);
            }
            return result;
        }

        /// <summary>
        /// Opens the trade waste field editor for the first updated key, but only when the page
        /// controls pass validation and at least one key was passed. The key is looked up in the
        /// cached child DataTable. If a row matches, its gcTradeWasteFieldID, the option's
        /// TradeWasteRate and the whole table are passed to the child applet, with
        /// OnCloseTradeWasteField as the callback.
        /// </summary>
        public Result OnChangeTradeWasteField(params object[] p_objUpdatedTradeWasteTypeKeys)
        {
            Result result = Result.Success;
            if (ValidatePageControls() && p_objUpdatedTradeWasteTypeKeys != null && p_objUpdatedTradeWasteTypeKeys.Length > 0)
            {
                IServiceOptions objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
                if (objServiceOption != null)
                {
                    object objDataTable = GetStateValue(m_SVTRADEWASTECHILDDataTable);
                    if (objDataTable is DataTable)
                    {
                        DataTable dtTradeWasteFields = objDataTable as DataTable;
                        int iTradeWasteFieldKey = Converter.CastToInt(p_objUpdatedTradeWasteTypeKeys[0]);
                        // The filter is built from the integer key. Example: key 12 gives
                        // "gcChildTradeWasteFieldKey = 12". Only the first matching row is used.
                        DataRow[] drSelected = dtTradeWasteFields.Select("gcChildTradeWasteFieldKey = " + iTradeWasteFieldKey);
                        if (drSelected.Length > 0)
                        {
                            // AcceptChanges runs on the whole cached table before it is handed to
                            // the child applet, so every pending row state in it is committed at
                            // that point.
                            dtTradeWasteFields.AcceptChanges();
                            result += CallChildApplet(m_TRADEWASTEFIELDApplet, new EventDelegate(OnCloseTradeWasteField), Converter.CastToInt(drSelected[0]["gcTradeWasteFieldID"]), objServiceOption.TradeWasteRate, objDataTable);
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOptionCollection object in OnChangeTradeWasteField().");
                }
            }
            return result;
        }


        /// <summary>
        /// Handles a deleted row in the "gdTradeWasteType" grid using the first key in the grid
        /// state's DeletedKeys. A field that still has child rows not marked DELETE cannot be
        /// removed: the ChildRowExists message is shown and OnCloseTradeWasteField is called with
        /// null. Otherwise the field's row in the cached table is removed or marked deleted,
        /// provided IsTWFieldBiengUsed does not report it as in use.
        /// </summary>
        public Result OnDeleteTradeWasteField(params object[] p_objDeletedTradeWasteTypeKeys)
        {
            Result result = Result.Success;

            object objDataTable = GetStateValue(m_SVTRADEWASTECHILDDataTable);
            if(objDataTable is DataTable)
            {
                GridState gridState = GetControlValueContaining("gdTradeWasteType") as GridState;

                if(gridState != null)
                {
                    int iDeletedKey = Converter.CastToInt(gridState.DeletedKeys[0]);
                    if(iDeletedKey != NullDefault.IntDefault)
                    {
                        DataTable dtTradeWasteFields = objDataTable as DataTable;

                        // Child rows already marked DELETE are left out of this filter. So a
                        // parent whose children have all been deleted in this session can itself
                        // be deleted.
                        DataRow[] drNotDeleted = dtTradeWasteFields.Select("gcTradeWasteParentKey = " + iDeletedKey + " AND  gcStatus <> 'DELETE'");
                        // The delete goes ahead only when the number of remaining child rows
                        // equals NullDefault.IntDefault.
                        if(drNotDeleted.Length == NullDefault.IntDefault)
                        {
                            DataRow drTradeWasteType = dtTradeWasteFields.Select("gcChildTradeWasteFieldKey = " + iDeletedKey)[0];
                            
                            if(drTradeWasteType != null)
                            {
                                bool bIsFieldUsed = NullDefault.BoolDefault;
                                // The usage check is skipped for rows with status m_ADD.
                                // bIsFieldUsed then stays at its default, and such rows reach the
                                // removal branch unless that default is true.
                                if (Converter.CastToString(drTradeWasteType["gcStatus"]) != m_ADD)
                                {
                                    result += IsTWFieldBiengUsed(ref bIsFieldUsed, drTradeWasteType);
                                }

                                if (result.IsSuccess && !bIsFieldUsed)
                                {
                                    // A row that was added in this session (status m_ADD) is
                                    // simply removed from the table. Any other row is kept with
                                    // status m_DELETE, which also takes it out of the child count
                                    // filter above.
                                    if (Converter.CastToString(drTradeWasteType["gcStatus"]) == m_ADD)
                                    {
                                        dtTradeWasteFields.Rows.Remove(drTradeWasteType);
                                    }
                                    else
                                    {
                                        drTradeWasteType["gcStatus"] = m_DELETE;
                                        
                                    }
                                }
                            }
                        }
                        else
                        {
                            result += DisplayMessage("ChildRowExists", NullDefault.StringDefault, null);
                            if(result.IsSuccess)
                            {
                                result += OnCloseTradeWasteField(null);
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}

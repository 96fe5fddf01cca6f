using System;
using System.Data;
using System.Web;

using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.CRM;
using Welririx.WorkManagement;
using IComponent = Welririx.Core.Business.IComponent;
using IComponentProperty = Welririx.Core.Business.IComponentProperty;

namespace Welririx.Billing
{
    /// <summary>
    /// Applet for managing the Service Definition component.
    /// </summary>
    public partial class ManageServiceDefinitionApplet : ChildVisualApplet
    {
        #region Servicefield Detail Methods

        /// <summary>
        /// Public method which is used to handle remove service field 3 event, which will prompt a confirmation dialog
        /// </summary>
        /// <returns></returns>
        public Result OnRemoveServiceField3()
        {
            Result result = Result.Success;
            //record the servicefield to be removed in the session
            SaveStateValue(m_SVSERVICEData, "Field Title 3");
            // The delegate makes this a Yes/No box. The delete only happens if the user answers
            // Yes in the callback.
            result += DisplayMessage("DeleteServiceFieldConfirmation", NullDefault.StringDefault, new EventDelegate(OnConfirmDeleteServiceField));
            return result;
        }

        /// <summary>
        /// public method, which is used to handle close event of the servicefield dialog
        /// </summary>
        /// <param name="p_objServiceField"></param>
        /// <returns></returns>
        public Result OnCloseServiceField(params Object[] p_objServiceField)
        {
            Result result = Result.Success;
            // The child applet sends back the title, the display text and the field key, in that
            // order. A dialog closed with no arguments changes nothing, and a title that is not
            // one of the three known titles is ignored.
            if (p_objServiceField.Length > 0)
            {
                /// get the ServiceOption component
                Billing.IServiceOptions objServiceOptions = CompList.GetByID(m_SERVICEOPTION) as Billing.IServiceOptions;
                if (objServiceOptions != null)
                {
                    if (Converter.CastToString(p_objServiceField[0]) == "Field Title 1")
                    {
                        result += SetControlValueContaining("ebFieldTitle1", Converter.CastToString(p_objServiceField[1]));
                        if (result.IsSuccess)
                        {
                            result += SetControlValue(GetDecoratedName("lblModifyField1"), "Modify Field");
                        }
                        if (result.IsSuccess)
                        {
                            result += SetControlAttribute(GetDecoratedName("lblRemoveField1"), "Visible", true);
                        }
                        if (result.IsSuccess)
                        {
                            // The key is stored only after the controls update without error, so
                            // the UI and the component stay in step.
                            objServiceOptions.ServiceField1.ServiceFieldKey = Converter.CastToInt(p_objServiceField[2]);
                        }
                    }
                    else if (Converter.CastToString(p_objServiceField[0]) == "Field Title 2")
                    {
                        result += SetControlValueContaining("ebFieldTitle2", Converter.CastToString(p_objServiceField[1]));
                        if (result.IsSuccess)
                        {
                            result += SetControlValue(GetDecoratedName("lblModifyField2"), "Modify Field");
                        }
                        if (result.IsSuccess)
                        {
                            result += SetControlAttribute(GetDecoratedName("lblRemoveField2"), "Visible", true);
                        }
                        if (result.IsSuccess)
                        {
                            objServiceOptions.ServiceField2.ServiceFieldKey = Converter.CastToInt(p_objServiceField[2]);
                        }
                    }
                    else if (Converter.CastToString(p_objServiceField[0]) == "Field Title 3")
                    {
                        result += SetControlValueContaining("ebFieldTitle3", Converter.CastToString(p_objServiceField[1]));
                        if (result.IsSuccess)
                        {
                            result += SetControlValue(GetDecoratedName("lblModifyField3"), "Modify Field");
                        }
                        if (result.IsSuccess)
                        {
                            result += SetControlAttribute(GetDecoratedName("lblRemoveField3"), "Visible", true);
                        }
                        if (result.IsSuccess)
                        {
                            objServiceOptions.ServiceField3.ServiceFieldKey = Converter.CastToInt(p_objServiceField[2]);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Public method which is used to handle Service Field 2 hyperlink event
        /// </summary>
        /// <returns></returns>
        public Result OnClickServiceField2()
        {
            Result result = Result.Success;
            /// get the ServiceOption component
            Billing.IServiceOptions objServiceOptions = CompList.GetByID(m_SERVICEOPTION) as Billing.IServiceOptions;
            if (objServiceOptions != null)
            {
                result += CallChildApplet(m_SERVICEFIELDApplet, new Welririx.UI.Web.Events.EventDelegate(OnCloseServiceField), "Field Title 2", objServiceOptions.ServiceOptionsKey, objServiceOptions.ServiceField2.ServiceFieldKey); ;
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnClickServiceField2().");
            }
            return result;
        }

        /// <summary>
        /// Public method which is used to handle Service Field 3 hyperlink event
        /// </summary>
        /// <returns></returns>
        public Result OnClickServiceField3()
        {
            Result result = Result.Success;
            /// get the ServiceOption component
            Billing.IServiceOptions objServiceOptions = CompList.GetByID(m_SERVICEOPTION) as Billing.IServiceOptions;
            if (objServiceOptions != null)
            {
                result += CallChildApplet(m_SERVICEFIELDApplet, new Welririx.UI.Web.Events.EventDelegate(OnCloseServiceField), "Field Title 3", objServiceOptions.ServiceOptionsKey, objServiceOptions.ServiceField3.ServiceFieldKey); ;
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnClickServiceField3().");
            }
            return result;

        }

        /// <summary>
        /// This is called back with the choice of "YES" or "NO" when a user chooses to delete a service field
        /// </summary>
        /// <param name="objYesNo"></param>
        /// <returns></returns>
        public Result OnConfirmDeleteServiceField(params Object[] objYesNo)
        {
            Result result = Result.Success;
            // The answer is compared without regard to case. Any answer other than "YES", or no
            // arguments at all, cancels without changes.
            if (objYesNo.Length > 0 && Converter.CastToString(objYesNo[0]).ToUpper().Equals("YES"))
            {

                // get the ServiceOption component
                Billing.IServiceOptions objServiceOptions = CompList.GetByID(m_SERVICEOPTION) as Billing.IServiceOptions;
                int iServiceFieldToRemove = NullDefault.IntDefault;
                if (objServiceOptions != null)
                {
                    /// get the field to remove from session
                    iServiceFieldToRemove = NullDefault.IntDefault;
                    result += GetServiceFieldToRemove(out iServiceFieldToRemove);
                    if (result.IsSuccess)
                    {
                        // The cascade delete runs on a fresh copy loaded from the database, not on
                        // the component being edited, so unsaved edits on the page are not
                        // included. Only the three field keys are then copied back.
                        Billing.IServiceOptions objServiceOptionsRemoved = NewComponent(m_SERVICEOPTION_Moniker, CurrentUser) as Billing.IServiceOptions;
                        if (objServiceOptionsRemoved != null)
                        {
                            objServiceOptionsRemoved.ServiceOptionsKey = objServiceOptions.ServiceOptionsKey;
                            result += LoadServiceOption(objServiceOptionsRemoved);
                            if (result.IsSuccess)
                            {
                                result += objServiceOptionsRemoved.DeleteServiceFieldCascade(iServiceFieldToRemove);
                            }

                            /// update the ServicefieldKeys in the current 
                            if (result.IsSuccess)
                            {
                                objServiceOptions.ServiceField1.ServiceFieldKey = objServiceOptionsRemoved.ServiceField1.ServiceFieldKey;
                                objServiceOptions.ServiceField2.ServiceFieldKey = objServiceOptionsRemoved.ServiceField2.ServiceFieldKey;
                                objServiceOptions.ServiceField3.ServiceFieldKey = objServiceOptionsRemoved.ServiceField3.ServiceFieldKey;
                            }
                        }
                    }
                }

                //enable the of the service field depending what to remove
                if (result.IsSuccess)
                {
                    // Controls are reset only for fields 1 to 3. If no field could be resolved,
                    // iServiceFieldToRemove keeps its default and no case matches.
                    switch (iServiceFieldToRemove)
                    {
                        case 1:
                            result += SetControlsOnDeleteServiceField("1");
                            break;
                        case 2:
                            result += SetControlsOnDeleteServiceField("2");
                            break;
                        case 3:
                            result += SetControlsOnDeleteServiceField("3");
                            break;
                    }
                }
            }
            return result;
        }
        #endregion

        #region Work Order Activities Methods
        /// <summary>
        /// If the WO activity hyperlink is clicked, open the WO Activity Definition Lookup Applet
        /// </summary>
        /// <returns></returns>
        public Result OnWorkOrderActivityClick()
        {
            Result result = Result.Success;
            string strWOActivityCode = NullDefault.StringDefault;


            // The clicked control's current code is passed to the lookup, presumably so the lookup
            // can open on it. A null value passes the empty default instead.
            object oActivityCode = GetControlValue(VContext.SourceID);
            if (oActivityCode != null)
            {
                strWOActivityCode = Converter.CastToString(oActivityCode);
            }
            result = CallChildApplet(m_ACTIVITYDEFINITIONLookupApplet, new EventDelegate(OnSelectWOActivityDefinition), strWOActivityCode);


            return result;
        }

        /// <summary>
        /// This is called back when the Work Order Activity Definition Lookup selection is complete.
        /// Then we get the selected WO Activity Definition which is stored in the closed event
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        public Result OnSelectWOActivityDefinition(params Object[] keys)
        {
            Result result = Result.Success;
            if (keys != null && keys.Length > 0)
            {
                // This throws if the first key is null, since ToString is called on it directly.
                string strWOActivityCode = keys[0].ToString().Trim();
                IServiceOptions objServiceOptions = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);
                if (objServiceOptions != null)
                {
                    // Which edit box raised the event decides between move in and move out. Any
                    // source that does not contain the move-in box ID is treated as move out.
                    if (VContext.SourceID.Contains(m_MOVEINWORKORDERACTIVITYEditBox))
                    {
                        objServiceOptions.MoveInWOActivity.ActivityCode = strWOActivityCode;
                        result += objServiceOptions.MoveInWOActivity.LoadByID();
                        if (result.IsSuccess)
                        {
                            // The standard work order is copied from the activity only after it
                            // loads successfully, so a failed lookup keeps the previous work
                            // order.
                            objServiceOptions.MoveInStandardWorkOrder = objServiceOptions.MoveInWOActivity.StandardWorkOrder;
                        }
                    }
                    else
                    {
                        objServiceOptions.MoveOutWOActivity.ActivityCode = strWOActivityCode;
                        result += objServiceOptions.MoveOutWOActivity.LoadByID();
                        if (result.IsSuccess)
                        {
                            objServiceOptions.MoveOutStandardWorkOrder = objServiceOptions.MoveOutWOActivity.StandardWorkOrder;
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Meter reader Code component in OnSelectWOActivityDefinition().");
                }
            }
            return result;
        }

        /// <summary>
        /// If the WO activity field is changed, load the WOActivity component
        /// </summary>
        /// <returns></returns>
        public Result OnWorkOrderActivityChange()
        {
            Result result = Result.Success;
            IServiceOptions objServiceOptions = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);
            if (objServiceOptions != null)
            {
                if (VContext.SourceID.Contains(m_MOVEINWORKORDERACTIVITYEditBox))
                {
                    // An empty or default code clears the activity instead of loading it, which
                    // avoids a lookup with no ID.
                    if ((objServiceOptions.MoveInWOActivity.ActivityCode.Length < 1) || (objServiceOptions.MoveInWOActivity.ActivityCode == NullDefault.StringDefault))
                    {
                        objServiceOptions.MoveInWOActivity.Clear();
                    }
                    else
                    {
                        result += objServiceOptions.MoveInWOActivity.LoadByID();
                    }
                }
                else if ((objServiceOptions.MoveOutWOActivity.ActivityCode.Length < 1) || (objServiceOptions.MoveOutWOActivity.ActivityCode == NullDefault.StringDefault))
                {
                    objServiceOptions.MoveOutWOActivity.Clear();
                }
                else
                {
                    result += objServiceOptions.MoveOutWOActivity.LoadByID();
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null component in OnWorkOrderActivityChange().");
            }
            return result;
        }
        #endregion

        #region Service Request Type Methods
        /// <summary>
        /// If the Service Request Type Field is changed, load the ServiceRequestType component
        /// </summary>
        /// <returns></returns>
        public Result OnRequestTypeChange()
        {
            Result result = Result.Success;
            IServiceOptions objServiceOptions = (IServiceOptions)CompList.GetByID(m_SERVICEOPTION);
            if (objServiceOptions != null)
            {
                // As with work order activities, any source other than the move-in request box is
                // treated as move out.
                if (VContext.SourceID.Contains("ebMoveInRequest"))
                {
                    if ((objServiceOptions.MoveInRequestType.RequestType.Length < 1) || (objServiceOptions.MoveInRequestType.RequestType == NullDefault.StringDefault))
                    {
                        objServiceOptions.MoveInRequestType.Clear();
                    }
                    else
                    {
                        result += objServiceOptions.MoveInRequestType.LoadByID();
                    }
                }
                else if ((objServiceOptions.MoveOutRequestType.RequestType.Length < 1) || (objServiceOptions.MoveOutRequestType.RequestType == NullDefault.StringDefault))
                {
                    objServiceOptions.MoveOutRequestType.Clear();
                }
                else
                {
                    result += objServiceOptions.MoveOutRequestType.LoadByID();
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null component in OnRequestTypeChange().");
            }
            return result;
        }
        #endregion

        #region OnClickStaticNodes & RenderTree & ReloadTree

        /// <summary>
        /// Displays a message to the user
        /// </summary>
        /// <param name="p_sMessageID">MessageID to display</param>
        /// <param name="p_sControlId">Controlid or use "", to display a message Box</param>
        /// <returns></returns>
        private Result DisplayMessage(string p_sMessageID, string p_sControlId, EventDelegate p_eDelegate)
        {
            /// Setup result for this method  
            Result result = Result.Success;

            string sMessage = NullDefault.StringDefault;

            /// LoadLocalString the message that corresponds to the messageId 
            result += ServerApplication.Strings.LoadLocalString(ref sMessage, this, p_sMessageID);

            /// validate if the local string could be loaded
            if (result.IsSuccess)
            {

                /// check if the message should be displayed on the top of the screen or in a message block
                if (p_sControlId == NullDefault.StringDefault)
                {
                    if (p_eDelegate != null)
                    {
                        result += OpenMessageBox(sMessage, CmdShowMessageBox.MessageBoxType.YesNo, "Service Definition", NullDefault.StringDefault, p_eDelegate, CmdShowMessageBox.MessageBoxButton.OK);
                    }
                    else
                    {
                        result += OpenMessageBox("Service Definition", sMessage, Page);
                    }
                }
                else
                {
                    /// Display that the message 
                    result += Page.AddCommand(new CmdSetValidationMsg(p_sControlId, sMessage));
                }



                if (!result.IsSuccess)
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Display Message failed in DisplayMessage().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to read resource file in DisplayMessage().");
            }

            return result;
        }


        /// <summary>
        /// retrieve sessionState value
        /// </summary>
        /// <param name="p_SessionVarName"></param>
        /// <param name="p_DataType"></param>
        /// <param name="p_objValue"></param>
        private void GetSessionStateValue(string p_SessionVarName, string p_DataType, out Object p_objValue)
        {
            Object defaultObject = null;
            Object sessionValueObject = null;
            // An unrecognised type code leaves the default null. The stored value is returned as
            // it is, without converting it to the named type.
            switch (p_DataType)
            {
                case "dt":
                    defaultObject = NullDefault.DateTimeDefault;
                    break;
                case "str":
                    defaultObject = NullDefault.StringDefault;
                    break;
                case "int":
                    defaultObject = NullDefault.IntDefault;
                    break;
                case "bool":
                    defaultObject = NullDefault.BoolDefault;
                    break;
            }
            sessionValueObject = GetStateValue(p_SessionVarName);
            if (sessionValueObject != null)
            {
                defaultObject = sessionValueObject;
            }
            p_objValue = defaultObject;
        }

        /// <summary>
        /// this method is used to  poplulate the asset type drop down box
        /// </summary>
        private Result PopulateAssetType()
        {
            Result result = Result.Success;

            DropDownBox ddAssetType = this.FindControl(m_ASSETTYPEDropDownBox) as DropDownBox;
            if (ddAssetType != null)
            {
                ServiceDefinitionAssetType assetType;
                /// loop through all the available asset types and if the user has the license, show the asset types
                /// in the dropdown box
                foreach (string assetCode in System.Enum.GetNames(typeof(ServiceDefinitionAssetType)))
                {
                    assetType = (ServiceDefinitionAssetType)System.Enum.Parse(typeof(ServiceDefinitionAssetType), assetCode);
                    /// check for No asset type
                    if (assetType == ServiceDefinitionAssetType.None)
                    {
                        ddAssetType.Items.Add(new DropDownItem("No Asset", assetCode, NullDefault.StringDefault));
                        continue;
                    }
                    /// check for water meter
                    if ((assetType == ServiceDefinitionAssetType.Water) && CurrentUser.HasPurchasedServerLicense("Asset Water"))
                    {
                        ddAssetType.Items.Add(new DropDownItem("Water Meter", assetCode, NullDefault.StringDefault));
                        continue;
                    }
                    /// check for sewer meter
                    if ((assetType == ServiceDefinitionAssetType.Sewer) && CurrentUser.HasPurchasedServerLicense("Asset Sewer"))
                    {
                        ddAssetType.Items.Add(new DropDownItem("Sewer Meter", assetCode, NullDefault.StringDefault));
                        continue;
                    }

                    /// check for storm meter
                    if ((assetType == ServiceDefinitionAssetType.Storm) && CurrentUser.HasPurchasedServerLicense("Asset Storm"))
                    {
                        ddAssetType.Items.Add(new DropDownItem("Storm Meter", assetCode, NullDefault.StringDefault));
                        continue;
                    }

                    /// check for solid waste container
                    if ((assetType == ServiceDefinitionAssetType.SolidWaste) && CurrentUser.HasPurchasedServerLicense("Asset Solid Waste"))
                    {
                        ddAssetType.Items.Add(new DropDownItem("Waste Container", assetCode, NullDefault.StringDefault));
                        continue;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// populates the  DataTable with only records relating to each
        /// service definition key.
        /// </summary>
        /// <param name="p_objServiceOptions">ServiceOptionCollection of the SD</param>
        /// <param name="p_dTableDistrict">A DataTable of districts</param>
        /// <returns></returns>
        private Result CreateDistrictDataTable(IServiceOptionsCollection p_objServiceOptions, DataTable p_dTableDistrict)
        {
            Result result = Result.Success;
            try
            {
                foreach (IServiceOptions rSDInfo in p_objServiceOptions)
                {
                    // Same quoting rule as the update path: single quotes in the district code are
                    // doubled so the Select expression stays valid. The filter matches on both key
                    // and district, so a pair already in the table is skipped and each definition
                    // lists a district once even when several service options share it.
                    string filter = "dColumnServicekey = " + rSDInfo.ServiceDefinition.ServiceDefinitionKey +
                        "  and dColumnDistrict ='" + Converter.CastToString(rSDInfo.ServiceDistrict.Code).Replace("'", "''") + "'";

                    DataRow[] found = p_dTableDistrict.Select(filter);
                    if (found.Length == 0)
                    {
                        // Row values must follow the column order set in
                        // CreateDistrictDataTableSchema: the service definition key first, then
                        // the district code.
                        p_dTableDistrict.Rows.Add(new object[] { rSDInfo.ServiceDefinition.ServiceDefinitionKey,
                                                                 rSDInfo.ServiceDistrict.Code });
                    }
                }
                //accept the changes so they will be recorded 
                p_dTableDistrict.AcceptChanges();
                //save the datatable for district into session          
                this.SaveStateValue(m_SVDISTRICTData, p_dTableDistrict);
            }
            catch (Exception error)
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Could not load service definition in CreateDistrictDataTable()", error);
            }
            return result;
        }

        /// <summary>
        /// Creates a temporary table with no data to store ServiceDefinition
        /// </summary>
        /// <param name="p_dTableDistrict"></param>
        /// <returns></returns>
        private Result CreateDistrictDataTableSchema(DataTable p_dTableDistrict)
        {
            Result result = Result.Success;
            try
            {
                p_dTableDistrict.Columns.Add(new DataColumn("dColumnServicekey", typeof(int)));
                p_dTableDistrict.Columns.Add(new DataColumn("dColumnDistrict", typeof(string)));
                //save the datatable for district into session          
                this.SaveStateValue(m_SVDISTRICTData, p_dTableDistrict);
            }
            catch (Exception error)
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Could not create schema for district in CreateDistrictDataTableSchema()", error);
            }
            return result;
        }

        /// <summary>
        /// Creates a temporary table with no data to store asset types.
        /// </summary>
        /// <param name="p_dTableAssetType"></param>
        /// <returns></returns>
        private Result CreateAssetTypeDataTableSchema(DataTable p_dTableAssetType)
        {
            Result result = Result.Success;
            try
            {
                p_dTableAssetType.Columns.Add(new DataColumn("gcDisplayOrder", typeof(int)));
                p_dTableAssetType.Columns.Add(new DataColumn("gcPrimaryKey", typeof(int)));
                p_dTableAssetType.Columns.Add(new DataColumn("gcTitle", typeof(string)));
                p_dTableAssetType.Columns.Add(new DataColumn("gcDescription", typeof(string)));
                p_dTableAssetType.Columns.Add(new DataColumn("gcContents", typeof(string)));
            }
            catch (Exception error)
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Could not create schema for asset type in CreateAssetTypeDataTableSchema()", error);
            }
            return result;
        }

        /// <summary>
        /// Updates the DataSource of the grid with the appropriate action.
        /// Modifies,adds and deletes of active grids.
        /// </summary>
        /// <param name="p_sNodeAction">Action -modify, add or delete action</param>
        /// <param name="p_sPreviousDistrict">Previous district</param>
        /// <param name="p_iServiceDefinitionKey">Service Definition Key</param>
        /// <param name="p_sNewDistrict">New  district</param>
        /// <returns></returns>
        private Result UpdateDistrictDataTable(string p_sNodeAction, string p_sPreviousDistrict, int p_iServiceDefinitionKey, string p_sNewDistrict)
        {
            Result result = Result.Success;
            try
            {
                /// get the data source of the grid from session
                DataTable dTableDistrict = this.GetStateValue(m_SVDISTRICTData) as DataTable;
                if (dTableDistrict != null)
                {
                    // The district code has every single quote doubled so it can sit inside a
                    // quoted DataTable.Select filter; without this a code such as O'Neil would
                    // break the filter expression. The key is an int and needs no quoting.
                    string filter = "dColumnServicekey = " + p_iServiceDefinitionKey +
                        "  and dColumnDistrict ='" + Converter.CastToString(p_sPreviousDistrict).Replace("'", "''") + "'";

                    DataRow[] found = dTableDistrict.Select(filter);

                    /// modify the district node
                    if (p_sNodeAction == m_MODIFYDISTRICT)
                    {
                        if (found.Length > 0)
                        {
                            //begin edit the datarow
                            found[0].BeginEdit();
                            //modify the district with the the new one                        
                            found[0]["dColumnDistrict"] = p_sNewDistrict;
                            //end editing the datarow
                            found[0].EndEdit();
                        }
                    }
                    /// add the district node
                    else if (p_sNodeAction == m_ADDDISTRICT)
                    {
                        //add the new district along with the service definition key into the table
                        dTableDistrict.Rows.Add(new object[] { p_iServiceDefinitionKey, p_sNewDistrict });
                    }
                    else //delete the district node
                    {
                        if (found.Length > 0)
                        {
                            //begin edit the datarow
                            found[0].BeginEdit();
                            //reemove the matching row from the table
                            dTableDistrict.Rows.Remove(found[0]);
                            //end editing the datarow
                            found[0].EndEdit();
                        }
                    }
                    //accept the changes so they will be recorded 
                    dTableDistrict.AcceptChanges();
                    //save the datatable for district into session          
                    this.SaveStateValue(m_SVDISTRICTData, dTableDistrict);
                }
            }
            catch (Exception error)
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, error.Message);
            }
            return result;
        }

        /// <summary>
        /// This method is used to get the selected decorator name and return it
        /// </summary>
        /// <param name="p_sDecoratedControlID">Service Option ID that has been decorated</param>
        /// <returns></returns>
        private Result GetDecoratorAppenderName(out string p_sDecoratedControlID)
        {
            Result result = Result.Success;
            string sDecoratedControlID = Converter.CastToString(GetDecoratedName(m_SERVICEEditBox));
            string sDecoratorName = NullDefault.StringDefault;
            // The decorated name is taken as prefix plus the control ID. Index 0 means there is no
            // prefix and -1 means the ID was not found; both leave the returned name empty. For
            // example "ucSD_ebService" with ID "ebService" gives "ucSD_".
            int iIndex = sDecoratedControlID.IndexOf(m_SERVICEEditBox);
            // A prefix exists only when the ID appears after the start of the decorated name.
            if (iIndex > 0)
            {
                sDecoratorName = sDecoratedControlID.Substring(0, iIndex);
            }
            p_sDecoratedControlID = sDecoratorName;
            return result;
        }


        /// <summary>
        /// Renders the tree. Based on the ServiceDefinitionCategory, either renders the Address-based tree
        /// or the account-based tree one after another.
        /// </summary>
        /// <returns></returns>
        private Result RenderTree()
        {
            Result result = Result.Success;

            //check if the address based tree render has occurred before, if other it will not be rendered again
            Object objValue = null;
            GetSessionStateValue(m_SVFROMADDRESSTemplate, "bool", out objValue);
            // The unboxing cast is safe only when the stored value is a bool. When nothing is
            // stored, GetSessionStateValue falls back to NullDefault.BoolDefault.
            bool blnIsTemplateRenderedFirst = (bool)objValue;

            // get the service definition category from session
            string sServiceDefinitionCategory = NullDefault.StringDefault;
            Object sessionValueObject = this.GetStateValue(m_SVSERVICEDEFINITIONCATEGORY);
            if (sessionValueObject != null)
            {
                sServiceDefinitionCategory = Converter.CastToString(sessionValueObject);
            }

            bool blnDisplayRoot = false;
            // get ServiceDefinitionCollection object from the database
            Billing.IServiceDefinitionCollection objServiceDefinitionCollection = NewComponent(m_SERVICEDEFINITIONS_Moniker, CurrentUser) as Billing.IServiceDefinitionCollection;
            if (objServiceDefinitionCollection != null)
            {

                //create the Address-based tree
                if (!blnIsTemplateRenderedFirst || !sServiceDefinitionCategory.Equals("Address"))
                {
                    //check for add access before adding Address-based node
                    if (CurrentUser.HasAccess(m_ADDACCESSId))
                    {
                        result += objServiceDefinitionCollection.LoadServiceDefinitionsByServiceCategory(ServiceDefinitionCategory.Address);
                        if (result.IsSuccess)
                        {
                            if (objServiceDefinitionCollection.Count > 0)
                            {
                                blnDisplayRoot = true;
                            }

                            result += AddNodeToRoot(m_ADDRESSBASED, "Address-Based", blnDisplayRoot);
                        }


                        if (result.IsSuccess)
                        {
                            //load account class for service definitions for address based tree
                            result += LoadServiceDefinitionNode(objServiceDefinitionCollection, ServiceDefinitionCategory.Address);
                        }


                        //create the account-based tree
                        if (result.IsSuccess)
                        {
                            // The same collection is reused for the Account load, so it is cleared
                            // first to keep Address definitions out of the Account branch.
                            objServiceDefinitionCollection.Clear();
                            result += objServiceDefinitionCollection.LoadServiceDefinitionsByServiceCategory(ServiceDefinitionCategory.Account);
                            if (result.IsSuccess)
                            {
                                // blnDisplayRoot is reset in both directions here because it still
                                // holds the Address result from above.
                                if (objServiceDefinitionCollection.Count > 0)
                                {
                                    blnDisplayRoot = true;
                                }
                                else
                                {
                                    blnDisplayRoot = false;
                                }
                                result += AddNodeToRoot(m_ACCOUNTBASED, "Account-Based", blnDisplayRoot);
                                if (result.IsSuccess)
                                {
                                    //load account class for service definitions for account-based tree
                                    result += LoadServiceDefinitionNode(objServiceDefinitionCollection, ServiceDefinitionCategory.Account);
                                }
                            }
                        }
                    }
                }
                else if (sServiceDefinitionCategory.Equals("Address"))
                {
                    result += objServiceDefinitionCollection.LoadServiceDefinitionsByServiceCategory(ServiceDefinitionCategory.Address);
                    if (result.IsSuccess)
                    {
                        if (objServiceDefinitionCollection.Count > 0)
                        {
                            blnDisplayRoot = true;
                        }
                        else
                        {
                            blnDisplayRoot = false;
                        }

                        result += AddNodeToRoot(m_ADDRESSBASED, "Address-Based", blnDisplayRoot);
                    }


                    if (result.IsSuccess)
                    {
                        //load account class for service definitions for address based tree
                        result += LoadServiceDefinitionNode(objServiceDefinitionCollection, ServiceDefinitionCategory.Address);
                    }

                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null ServiceDefinitionCollection object in RenderTree() ");
            }
            return result;
        }

        /// <summary>
        /// this method is called before any 2 nodeaction methods -modify and add account class.
        /// This is used to reselect the last selected node
        /// </summary>
        /// <param name="p_objNode"></param>
        /// <returns></returns>
        public Result ReloadTree(params Object[] p_objNode)
        {
            Result result = Result.Success;
            if (p_objNode.Length > 0)
            {



                string sServiceDefinitionKey = NullDefault.StringDefault;
                result += GetSelectedNodeId(out sServiceDefinitionKey);

                if (!result.IsSuccess || sServiceDefinitionKey == NullDefault.StringDefault)
                {
                    return result;
                }
                /// split in the selectedNodeID, because at the node "category@district@serviceID"
                string[] splitSID = sServiceDefinitionKey.Split('@');
                string sCategory = NullDefault.StringDefault;
                if (splitSID.Length > 0)
                {
                    sCategory = splitSID[0];
                }

                // node action -account class 
                if (Converter.CastToString(p_objNode[0]) == m_ACCOUNTCLASS)
                {


                    // The node is reset before OnClickStaticNodes so that the handler reads the
                    // reselected node. Then the options page is redrawn from the component held in
                    // CompList.
                    result += Page.AddCommand(new CmdResetNode(m_TREESERVICEDEFINITIONSetupId, sServiceDefinitionKey));

                    if (result.IsSuccess)
                    {
                        result += OnClickStaticNodes();
                    }

                    IServiceOptions objServiceOptions = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
                    if (objServiceOptions != null)
                    {

                        result += RenderServiceOptionPage(objServiceOptions, true, false);
                    }

                }

                    // if add district is the node action
                else if (Converter.CastToString(p_objNode[0]) == m_ADDDISTRICT)
                {


                    /// reset the node to the selected one
                    result += Page.AddCommand(new CmdResetNode(m_TREESERVICEDEFINITIONSetupId, sServiceDefinitionKey));

                    /// add the district node to the selected node in the tree
                    if (result.IsSuccess)
                    {
                        result += AddDistrictNode(sServiceDefinitionKey, sCategory);
                    }


                }
                    //if the node action is modify
                else if (Converter.CastToString(p_objNode[0]) == m_MODIFYDISTRICT)
                {
                    // After a modify, the tree is reset to the category's district container node,
                    // "category@DISTRICT", instead of the edited node, because the edited node's
                    // ID may contain the old district.
                    sServiceDefinitionKey = sCategory + "@DISTRICT";

                    /// reset the node to the selected one
                    result += Page.AddCommand(new CmdResetNode(m_TREESERVICEDEFINITIONSetupId, sServiceDefinitionKey));

                    /// add the district node to the selected node in the tree
                    if (result.IsSuccess)
                    {
                        result += AddDistrictNode(sServiceDefinitionKey, sCategory);
                    }
                }
                    /// if the node action is add or delete
                else if ((Converter.CastToString(p_objNode[0]) == m_ADD) ||
                    (Converter.CastToString(p_objNode[0]) == m_DELETE))
                {


                    /// reset the node to root
                    result += Page.AddCommand(new CmdResetNode(m_TREESERVICEDEFINITIONSetupId, m_ROOTNodeId));

                    //render tree
                    if (result.IsSuccess)
                    {
                        result += RenderTree();
                    }
                }
            }
            return result;
        }
        #endregion
    }
}

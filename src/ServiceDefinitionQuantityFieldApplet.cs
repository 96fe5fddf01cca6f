using System;
using System.Data;
using System.Collections;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using System.Web;
using Welririx.CRM;
using System.Collections.Generic;


namespace Welririx.Billing
{
    #region class ServiceDefinitionQuantityFieldApplet
    /// <summary>
    /// Applet behind the quantity field and item type modal pages. The quantity field, the item
    /// being edited and the item collection live in CompList under fixed IDs, and the three help
    /// lists live in state as DataTables until the field is saved.
    /// </summary>
    public class ServiceDefinitionQuantityFieldApplet : ChildVisualApplet
    {
        ///////////////////////////////////////////////////////////////////////////
        // Used const
        ///////////////////////////////////////////////////////////////////////////
        #region Used Const

        private const string m_QUANTITYFIELD = "QuantityField";
        private const string m_QUANTITYITEM = "QuantityItem";
        private const string m_QUANTITYITEMS = "QuantityItems";

        private const string m_REDIRECTPAGEQuantityItem = "ServiceDefinitionItemType";

        private const string m_QUANTITYFIELDMoniker = "Welririx.Billing.QuantityField";
        private const string m_QUANTITYFIELDSMoniker = "Welririx.Billing.QuantityFieldCollection";
        private const string m_QUANTITYFIELDHELPSMoniker = "Welririx.Billing.QuantityFieldHelpCollection";
        private const string m_QUANTITYITEMMoniker = "Welririx.Billing.QuantityItem";
        private const string m_QUANTITYITEMSMoniker = "Welririx.Billing.QuantityItemCollection";
        private const string m_QUANTITYITEMHELPSMoniker = "Welririx.Billing.QuantityItemHelpCollection";
        private const string m_QUANTITYFIELDMOVEOUTHELPSMoniker = "Welririx.Billing.QuantityFieldMoveOutHelpCollection";

        private const string m_PAGEURL = "ServiceDefinitionQuantityField.aspx";
        private const string m_PAGEITEMTYPE = "ServiceDefinitionItemType.aspx";

        private const string m_PAGETEXTLINK = "ServiceDefinitionPromptTypeTextAndRadioLink.ascx";
        private const string m_PAGENUMERICLINK = "ServiceDefinitionPromptTypeShowAllNumeric.ascx";
        private const string m_PAGEITEMTYPETEXTLINK = "ServiceDefinitionItemTypeTextLink.ascx";
        private const string m_PAGEITEMTYPERADIOLINK = "ServiceDefinitionItemTypeRadioLink.ascx";
        private const string m_PAGEITEMTYPENUMERICLINK = "ServiceDefinitionItemTypeNumericFields.ascx";
        private const string m_SERVICEDEFINITIONBLANKPAGE = "ServiceDefinitionBlankPage.ascx";

        private const string m_PAGETITLE = "Quantity Field";
        private const string m_PAGETITLEITEMTYPE = "Item Type";

        private const int m_WIDTHQUANTITYFIELDPAGE = 640;
        private const int m_HEIGHTQUANTITYFIELDPAGE = 810;
        private const int m_WIDTHITEMTYPEPAGE = 630;
        private const int m_HEIGHTITEMTYPEPAGE = 650;

        private const string m_PROMPTTYPEDropDownBox = "ddPromptType";
        private const string m_TitleEditBox = "ebTitle";
        private const string m_DescriptionEditBox = "ebFieldDescription";
        private const string m_DefaultQuantityEditBox = "ebDefaultQuantity";
        private const string m_MinimumQuantityEditBox = "ebMinimumQuantity";
        private const string m_MaximumQuantityEditBox = "ebMaximumQuantity";
        private const string m_IsDefaultCheckBox = "chkDefault";
        private const string m_IncrementLinkTextEditBox = "ebIncrementLinkText";
        private const string m_PostIncrementTextEditBox = "ebPostIncrementText";
        private const string m_RadioButtonTextEditBox = "ebRadioButtonText";
        private const string m_NumericFieldTextEditBox = "ebNumericFieldText";

        private const string m_QuantityFieldItemTypeGrid = "grdItemTypes";
        private const string m_QuantityFieldHelpGrid = "grdHelpLinks";
        private const string m_QuantityItemHelpGrid = "grdItemHelpLinks";
        private const string m_FieldTitleEditBox = "ebFieldTitle";
        private const string m_QuantityFieldDescriptionEditBox = "ebQuantityFieldDescriptions";
        private const string m_QuantityFieldDefaultQuantityEditBox = "ebQuantityFieldDefaultQuantity";
        private const string m_QuantityFieldMinimumQuantityEditBox = "ebQuantityFieldMinimumQuantity";
        private const string m_QuantityFieldMaximumQuantityEditBox = "ebQuantityFieldMaximumQuantity";
        private const string m_QuantityFieldMoveOutHelpGrid = "grdMoveOutHelpLink";


        private const string m_ADD = "ADD";
        private const string m_UPDATE = "UPDATE";
        private const string m_DELETE = "DELETE";
        private const string m_DeletedLocally = "DeletedLocally";
        private const string m_PromptTypeUCC = "uccPromptType";

        private const string m_MoveInSetupUCC = "uccMoveInSetup";
        private const string m_MODENew = "NEW";
        private const string m_MODEEdit = "EDIT";

        private const string m_sQuantityItemKeyLocallyGenerated = "gcQuantityItemKey";
        private const string m_sQuantityItemDisplayOrder = "gcQuantityItemDisplayOrder";
        //
        private const string m_TextLinks = "Increment one item at a time using text links";
        private const string m_RadioButtons = "Increment one item at a time using radio buttons";
        private const string m_NumericFields = "Show all items at a time using numeric fields";

        const int iQuantityFieldKeyLocallyGenerated = 1001;

        #endregion Used Const

        ///////////////////////////////////////////////////////////////////////////
        // Used for CmdShowMessageBox
        ///////////////////////////////////////////////////////////////////////////
        #region Message Box Define

        private const string m_QuantityItemClose = "CloseQuantityItemPage";
        private const string m_QuantityFieldClose = "CloseQuantityFieldPage";
        private const string m_QuantityItemDelete = "DeleteQuantityItem";
        private const string m_PromptTypeWarning = "PromptTypeWarning";

        #endregion Message Box Define

        ///////////////////////////////////////////////////////////////////////////
        // Used for AppletResultCodes
        ///////////////////////////////////////////////////////////////////////////
        #region AppletResultCodes Defaults

        public struct AppletResultCodes
        {
            public const long NULLCompList = 0;
            public const long NULLComponent = 1;
            public const long FAILEDOperation = 2;
            public const long NULLGridState = 4;
            public const long NOTFOUNDControl = 5;
            public const long DEFAULTQUANTITYFailed = 6;
            public const long MINIMUMQUANTITYFailed = 7;
            public const long MAXIMUMQUANTITYFailed = 8;
            public const long ISDEFAULTFailed = 9;
            public const long REQUIREDItemType = 10;
            public const long INVALIDMinimumQuantity = 11;
            public const long NULLSTATEValue = 12;
        }

        #endregion AppletResultCodes Defaults

        ///////////////////////////////////////////////////////////////////////////
        // Used State variables
        ///////////////////////////////////////////////////////////////////////////
        #region State variables

        private const string m_SVQUANTITYFIELDHELPDataTable = "dtQuantityFieldHelp";
        private const string m_SVQUANTITYITEMHELPDataTable = "dtQuantityItemHelp";
        private const string m_SVPROMPTTYPE = "PromptType";
        private const string m_SVQUANTITYFIELDMOVEOUTHELPDataTable = "dtQuantityFieldMoveOutHelp";

        /// <summary>
        /// Holds NullDefault.StringDefault, so every read and save of this state value uses that
        /// string as its key. It carries which page to render next: the item page marker, or
        /// nothing for the field page.
        /// </summary>
        private string m_SVRENDERPAGE = NullDefault.StringDefault;
        #endregion

        ///////////////////////////////////////////////////////////////////////////
        // Constructor
        ///////////////////////////////////////////////////////////////////////////
        #region Construction

        ////////////////////////////////////////////////////////////
        // Overriden Fields
        ////////////////////////////////////////////////////////////
        #region Overriden Fields

        protected override string PageUrl
        {
            get
            {
                return PagePath + "/" + m_PAGEURL;
            }
        }

        #endregion

        #endregion Construction

        ///////////////////////////////////////////////////////////////////////////
        // Used Result Functions
        ///////////////////////////////////////////////////////////////////////////
        #region Used Result Functions

        ////////////////////////////////////////////////////////////
        // Calling Function In Client
        ////////////////////////////////////////////////////////////
        #region Calling Function In Client

        /// <summary>
        /// Initialize View - This Function Is Called In Client Side
        /// </summary>
        /// 
        /// <param name="p_objServiceOptionOrQuantityFieldKey">
        ///     p_objServiceOptionOrQuantityFieldKey
        /// </param>
        /// 
        /// <param name="p_sAddEditMode">
        ///     p_sAddEditMode
        /// </param>
        /// 
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result InitView(object p_objServiceOptionOrQuantityFieldKey,
            string p_sAddEditMode)
        {
            // Each step runs only if the previous one succeeded, so the modal opens only once the
            // mode and the three help tables are in place.
            Result res = Result.Success;
            
            //Set QuantityField Mode
            res += SetQuantityFieldMode(p_objServiceOptionOrQuantityFieldKey, p_sAddEditMode);

            //If the operation id successful, then create datatable
            if (res.IsSuccess)
            {
                //Set Table Schema
                res += SetTableSchema();

                //If the operation id successful, then call popup page
                if (res.IsSuccess)
                {
                    //Call Popup Page
                    res += OpenModalWindow(this.PageUrl, m_WIDTHQUANTITYFIELDPAGE,
                        m_HEIGHTQUANTITYFIELDPAGE, m_PAGETITLE);

                }//End if (res.IsSuccess)
            }//End if (res.IsSuccess)

            return res;
        }//End InitView()

        #endregion Calling Function In Client

        ////////////////////////////////////////////////////////////
        // Override Base Class Function
        ////////////////////////////////////////////////////////////
        #region Override Base Class Function

        /// <summary>
        /// In this function we Fill Various Drop Down And Control In View.
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        protected override Result InitialLoad()
        {
            // The prompt type list is filled before rendering so the field page can read the
            // selected prompt type.
            Result res = Result.Success;

            //Fill PromptType
            res += FillPromptType();

            if (res.IsSuccess)
            {
                res += RendersPage();
            }//End if (res.IsSuccess)

            return res;
        }//End InitialLoad()

        /// <summary>
        /// In this function we Set All Required Values
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        protected override Result SetDefaultValues()
        {
            Result res = Result.Success;

            //base Class
            res += base.SetDefaultValues();

            if (res.IsSuccess)
            {
                //QuantityField
                IQuantityField objQuantityField = NewComponent(
                                                      m_QUANTITYFIELDMoniker, CurrentUser)
                                                      as IQuantityField;

                if (objQuantityField != null)
                {
                    //Add
                    CompList.Add(objQuantityField, m_QUANTITYFIELD);
                }//End if 
                else
                {
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityField not found " +
                        "in SetDefaultValues().");
                }//End else

                if (res.IsSuccess)
                {
                    //QuantityItem
                    IQuantityItem objQuantityItem = NewComponent(
                                                        m_QUANTITYITEMMoniker, CurrentUser)
                                                        as IQuantityItem;

                    if (objQuantityItem != null)
                    {
                        //Add
                        CompList.Add(objQuantityItem, m_QUANTITYITEM);
                    }//End if 
                    else
                    {
                        res += new Result(this, AppletResultCodes.NULLComponent,
                            ResultSeverity.Error, "QuantityItem not found " +
                            "in SetDefaultValues().");
                    }//End else
                }//End if (res.IsSuccess)

                if (res.IsSuccess)
                {
                    //QuantityItemCollection
                    IQuantityItemCollection objQuantityItems = NewComponent(
                                                    m_QUANTITYITEMSMoniker, CurrentUser)
                                                    as IQuantityItemCollection;

                    if (objQuantityItems != null)
                    {
                        //Add
                        CompList.Add(objQuantityItems, m_QUANTITYITEMS);
                    }//End if 
                    else
                    {
                        res += new Result(this, AppletResultCodes.NULLComponent,
                            ResultSeverity.Error, "QuantityItems not found " +
                            "in SetDefaultValues().");
                    }//End else
                }//End if (res.IsSuccess)
            }//End if (res.IsSuccess)

            return res;
        }//End SetDefaultValues()

        /// <summary>
        /// Cleans Up State Settings To Maintain Application State
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        protected override void CleanUpStateSettings()
        {
            //Remove State Values
            base.CleanUpStateSettings();

            //Clear state
            this.ClearStateValue(m_SVRENDERPAGE);
            this.ClearStateValue(m_SVQUANTITYFIELDHELPDataTable);
            this.ClearStateValue(m_SVQUANTITYITEMHELPDataTable);
            this.ClearStateValue(m_SVPROMPTTYPE);
            this.ClearStateValue(m_SVQUANTITYFIELDMOVEOUTHELPDataTable);
        }//End CleanUpStateSettings()

        #endregion Override Base Class Function

        ////////////////////////////////////////////////////////////
        // "Click Event Functions"
        ////////////////////////////////////////////////////////////
        #region Click Event Functions

        /// <summary>
        /// Click new on QueryItem Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickItemTypeNewItem()
        {
            Result res = Result.Success;

            //QuantityField
            IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                        as IQuantityField;

            if (objQuantityField != null)
            {
                // Adding an item is refused while the prompt type is None, and the
                // user is sent back to the prompt type drop-down.
                if (objQuantityField.PromptType != MoveInItemPromptType.None)
                {
                    //Set QuantityItem display order
                    res += SetRearrangedQuantityItemDisplayOrder();

                    if (res.IsSuccess)
                    {
                        //Rendering QuantityItem Page
                        this.SaveStateValue(m_SVRENDERPAGE, m_REDIRECTPAGEQuantityItem);

                        //QuantityItem
                        IQuantityItem objQuantityItem = CompList.GetByID(m_QUANTITYITEM)
                                                as IQuantityItem;

                        if (objQuantityItem != null)
                        {
                            int iIncrementValue = NullDefault.IntDefault;

                            //Get Incremented QuantityItemKey
                            res += GetIncrementedValueQuantityItem(m_sQuantityItemKeyLocallyGenerated,
                                    out iIncrementValue);

                            if (res.IsSuccess)
                            {
                                //Clear QuantityItem
                                res += objQuantityItem.Clear();
                            }//End if (res.IsSuccess)

                            if (res.IsSuccess)
                            {
                                //Set QuantityItemKey
                                res += SetQuantityItemKey(iIncrementValue);

                                if (res.IsSuccess)
                                {
                                    objQuantityItem.Mode = m_ADD;
                                }//End if (res.IsSuccess)
                            }//End if (res.IsSuccess)

                            if (res.IsSuccess)
                            {
                                //Open QuantityItem Page
                                res += OpenModalWindow(PagePath + "/" + m_PAGEITEMTYPE,
                                m_WIDTHITEMTYPEPAGE, m_HEIGHTITEMTYPEPAGE, m_PAGETITLEITEMTYPE);
                            }//End if (res.IsSuccess)
                        }//End if (objQuantityItem != null)
                        else
                        {
                            res += new Result(this, AppletResultCodes.NULLCompList,
                                ResultSeverity.Error, "QuantityItem not found in " +
                                "OnClickItemTypeNewItem().");
                        }//End else
                    }//End if (res.IsSuccess)
                }//End if (objQuantityField.PromptType != MoveInItemPromptType.None)
                else
                {
                    res += DisplayPopupMessage("NOTFOUNDPROMPTType", m_PROMPTTYPEDropDownBox);
                }//End else
            }//End if (objQuantityField != null)
            else
            {
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityField not found in " +
                    "OnClickItemTypeNewItem().");
            }//End else

            return res;
        }//End OnClickItemTypeNewItem()

        /// <summary>
        /// Click Delete on QueryItem Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickItemTypeDeleteItem()
        {
            Result res = Result.Success;

            //Oblect obtained from key
            Object objControlValue = GetControlValueContaining(m_QuantityFieldItemTypeGrid);

            //Check for null object
            if (objControlValue != null)
            {
                //Casting with GridState
                GridState gState = objControlValue as GridState;

                //Check for null GridState object
                if (gState != null)
                {
                    //Set QuantityItemKey
                    res += SetQuantityItemKey(Converter.CastToInt(gState.DeletedKeys[0]));

                    if (res.IsSuccess)
                    {
                        res += DisplayMessageBox("DELETEQuantityItemConfirmation",
                        CmdShowMessageBox.MessageBoxType.Information_Yes_No,
                        m_QuantityItemDelete);
                    }//End if (res.IsSuccess)

                }//End if (gState != null)
                else
                {
                    //NULL object
                    res += new Result(this, AppletResultCodes.NULLGridState,
                        ResultSeverity.Error, "ItemType not found in " +
                        "OnClickItemTypeDeleteItem().");
                }//End else
            }//End if (objControlValue != null)
            else
            {
                //NULL object
                res += new Result(this, AppletResultCodes.NULLGridState,
                    ResultSeverity.Error, "QuantityFieldItemTypeGrid not found in " +
                    "OnClickItemTypeDeleteItem().");
            }//End else

            return res;
        }//End OnClickItemTypeDeleteItem()

        /// <summary>
        /// Click Item Help "Add" on QueryItem Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickItemHelpAdd()
        {
            Result res = Result.Success;

            //Get DataTable State
            Object objQuantityItemHelpDataTable = GetStateValue(m_SVQUANTITYITEMHELPDataTable);

            //Check for null object
            if (objQuantityItemHelpDataTable != null)
            {
                //Casting with DataTable
                System.Data.DataTable dtQuantityItemHelps = objQuantityItemHelpDataTable as System.Data.DataTable;

                int iQuantityItemHelpKey = NullDefault.IntDefault;

                //Set Display Order
                res += SetDisplayOrderForQuantityItemHelp(dtQuantityItemHelps);

                if (res.IsSuccess)
                {
                    //Get new QuantityItemKey
                    res += GetQuantityItemKey(ref iQuantityItemHelpKey);

                    if (res.IsSuccess)
                    {
                        //Oblect obtained from key
                        Object objControlValue = GetControlValueContaining(m_QuantityItemHelpGrid);

                        //Check for null object
                        if (objControlValue != null)
                        {
                            //Casting with GridState
                            GridState gState = objControlValue as GridState;

                            //Check for null GridState object
                            if (gState != null)
                            {
                                int iKnowledgeBaseKey = NullDefault.IntDefault;
                                int iIncrementDisplayOrder = NullDefault.IntDefault;

                                //Get IncrementedValue
                                res += GetIncrementedValue(dtQuantityItemHelps,
                                        "gcQuantityItemHelpKey", NullDefault.IntDefault,
                                        NullDefault.StringDefault, out iIncrementDisplayOrder);

                                if (res.IsSuccess)
                                {
                                    //Get VAlue From GridState And Add In DataTable
                                    res += GetIncrementedValue(dtQuantityItemHelps,
                                            "gcDisplayOrder", iQuantityItemHelpKey,
                                            m_sQuantityItemKeyLocallyGenerated,
                                            out iKnowledgeBaseKey);

                                    try
                                    {
                                        if (res.IsSuccess)
                                        {
                                            //Add Data In DataTable From GridState
                                            dtQuantityItemHelps.Rows.Add(
                                                                        iIncrementDisplayOrder,//QuantityItemHelpKey(locally generated);
                                                                        iQuantityItemHelpKey,//QuantityItemKey       
                                                                        Converter.CastToInt(gState.AddedRows[0].Cells["gcKnowledgeBaseKey"].Value),//KnowledgeBaseKey
                                                                        iKnowledgeBaseKey,//DisplayOrder
                                                                        Converter.CastToString(gState.AddedRows[0].Cells["gcLinkText"].Value),//HelpLinkText  
                                                                        Converter.CastToString(gState.AddedRows[0].Cells["gcKnowledgeBaseDescription"].Value),//KnowledgeBase Description
                                                                        m_ADD);//Added Mode
                                        }//End if (res.IsSuccess)
                                    }//End try
                                    catch
                                    {
                                        res += new Result(this, AppletResultCodes.FAILEDOperation,
                                            ResultSeverity.Error, "Unable to add records in " +
                                            "QuantityItemHelp DataTable in OnClickItemHelpAdd().");
                                    }//End catch

                                }//End if (res.IsSuccess)

                            }//End if (gState != null)
                            else
                            {
                                //NULL object
                                res += new Result(this, AppletResultCodes.NULLGridState,
                                    ResultSeverity.Error, "QuantityItemHelp not found in " +
                                    "OnClickItemHelpAdd().");
                            }//End else if (gState != null)

                        }//End if (objControlValue != null)
                        else
                        {
                            //NULL object
                            res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                ResultSeverity.Error, "QuantityItemHelpGrid not found in " +
                                "OnClickItemHelpAdd().");
                        }//End else

                        if (res.IsSuccess)
                        {
                            //Save DataTable In State
                            this.SaveStateValue(m_SVQUANTITYITEMHELPDataTable, dtQuantityItemHelps);

                            //Fill Grid
                            res += FillQuantityItemHelpGrid(iQuantityItemHelpKey);
                        }//End if (res.IsSuccess)

                    }//End if (res.IsSuccess)

                }//End if (res.IsSuccess)

            }//End if (objQuantityItemHelpDataTable != null)
            else
            {
                //NULL object
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "QuantityItemHelps not found in " +
                    "OnClickItemHelpAdd().");
            }//End else

            return res;
        }//End OnClickItemHelpAdd()

        /// <summary>
        /// Click Quantity Field Help "Add" on QuantityField Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickQuantityFieldHelpAdd()
        {
            Result res = Result.Success;

            //Get DataTable State
            Object objQuantityFieldHelpDataTable = GetStateValue(
                                                   m_SVQUANTITYFIELDHELPDataTable);

            //Check for null object
            if (objQuantityFieldHelpDataTable != null)
            {
                //Casting with DataTable
                System.Data.DataTable dtQuantityFieldHelps = objQuantityFieldHelpDataTable as System.Data.DataTable;

                //Set Display Order
                res += SetDisplayOrderForQuantityFieldHelp(dtQuantityFieldHelps);

                if (res.IsSuccess)
                {
                    //Oblect obtained from key
                    Object objControlValue = GetControlValueContaining(m_QuantityFieldHelpGrid);

                    //Check for null object
                    if (objControlValue != null)
                    {
                        //Casting with GridState
                        GridState gState = objControlValue as GridState;

                        //Check for null GridState object
                        if (gState != null)
                        {
                            int iQuantityFieldHelpKey = NullDefault.IntDefault;
                            int iDisplayOrder = NullDefault.IntDefault;
                            int iQuantityFieldKey = NullDefault.IntDefault;

                            //Get IncrementedValue
                            res += GetIncrementedValue(dtQuantityFieldHelps,
                                        "gcQuantityFieldHelpKey", NullDefault.IntDefault,
                                        NullDefault.StringDefault, out iQuantityFieldHelpKey);

                            if (res.IsSuccess)
                            {
                                res += GetIncrementedValue(dtQuantityFieldHelps,
                                            "gcDisplayOrder", NullDefault.IntDefault,
                                            NullDefault.StringDefault, out iDisplayOrder);

                                if (res.IsSuccess)
                                {
                                    //Get QuantityFieldKey
                                    res += GetQuantityFieldKey(ref iQuantityFieldKey);

                                    try
                                    {
                                        if (res.IsSuccess)
                                        {
                                            //Add Data In DataTable From GridState
                                            dtQuantityFieldHelps.Rows.Add(
                                                            iQuantityFieldHelpKey,//QuantityFieldHelpKey(locally generated);
                                                            iQuantityFieldKey,//QuantityFieldKey       
                                                            Converter.CastToInt(gState.AddedRows[0].Cells["gcKnowledgeBaseKey"].Value),//KnowledgeBaseKey
                                                            iDisplayOrder,//DisplayOrder
                                                            Converter.CastToString(gState.AddedRows[0].Cells["gcLinkText"].Value),//HelpLinkText 
                                                            Converter.CastToString(gState.AddedRows[0].Cells["gcKnowledgeBaseDescription"].Value),//KnowledgeBase Description
                                                            m_ADD);//Added Mode
                                        }//End if (res.IsSuccess)
                                    }//End try
                                    catch
                                    {
                                        res += new Result(this, AppletResultCodes.FAILEDOperation,
                                            ResultSeverity.Error, "Unable to add records in " +
                                            "QuantityFieldHelp DataTable in OnClickQuantityFieldHelpAdd().");
                                    }//End catch
                                }//End if (res.IsSuccess)

                            }//End if (res.IsSuccess)

                        }//End if (gState != null)
                        else
                        {
                            //NULL object
                            res += new Result(this, AppletResultCodes.NULLGridState,
                                ResultSeverity.Error, "QuantityFieldHelp not found in " +
                                "OnClickQuantityFieldHelpAdd().");
                        }//End else if (gState != null)

                    }//End if (objControlValue != null)
                    else
                    {
                        //NULL object
                        res += new Result(this, AppletResultCodes.NULLComponent,
                            ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                            "OnClickQuantityFieldHelpAdd().");
                    }//End else

                }//End  if (res.IsSuccess)

                if (res.IsSuccess)
                {
                    //Save DataTable into State
                    this.SaveStateValue(m_SVQUANTITYFIELDHELPDataTable, dtQuantityFieldHelps);

                    //Refresh Grid
                    res += FillQuantityFieldHelpGrid();
                }//End if (res.IsSuccess)

            }//End if (objQuantityFieldHelpDataTable != null)
            // When no help table is found in state, nothing is added and success is returned.
            return res;
        }//End OnClickQuantityFieldHelpAdd()

        /// <summary>
        /// Click MoveOut Quantity Field Help "Add" on QuantityField Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickMoveOutQuantityFieldHelpAdd()
        {
            Result res = Result.Success;

            //Get DataTable State
            Object objQuantityFieldMoveOutHelpDataTable = GetStateValue(
                                                    m_SVQUANTITYFIELDMOVEOUTHELPDataTable);

            //Check for null object
            if (objQuantityFieldMoveOutHelpDataTable != null)
            {
                //Casting with DataTable
                System.Data.DataTable dtQuantityFieldMoveOutHelps = objQuantityFieldMoveOutHelpDataTable as System.Data.DataTable;

                //Set Display Order
                res += SetDisplayOrderForQuantityFieldMoveOutHelp(dtQuantityFieldMoveOutHelps);

                if (res.IsSuccess)
                {
                    //Oblect obtained from key
                    Object objControlValue = GetControlValueContaining(m_QuantityFieldMoveOutHelpGrid);

                    //Check for null object
                    if (objControlValue != null)
                    {
                        //Casting with GridState
                        GridState gState = objControlValue as GridState;

                        //Check for null GridState object
                        if (gState != null)
                        {
                            int iQuantityFieldMoveOutHelpKey = NullDefault.IntDefault;
                            int iDisplayOrder = NullDefault.IntDefault;
                            int iQuantityFieldKey = NullDefault.IntDefault;

                            //Get IncrementedValue
                            res += GetMoveOutHelpIncrementedValue(dtQuantityFieldMoveOutHelps,
                                        "gcQuantityFieldMoveOutHelpKey", NullDefault.IntDefault,
                                        NullDefault.StringDefault, out iQuantityFieldMoveOutHelpKey);

                            if (res.IsSuccess)
                            {
                                res += GetMoveOutHelpIncrementedValue(dtQuantityFieldMoveOutHelps,
                                               "gcQFMoveOutDisplayOrder", NullDefault.IntDefault,
                                               NullDefault.StringDefault, out iDisplayOrder);

                                if (res.IsSuccess)
                                {
                                    //Get QuantityFieldKey
                                    res += GetQuantityFieldKey(ref iQuantityFieldKey);

                                    try
                                    {
                                        if (res.IsSuccess)
                                        {
                                            //Add Data In DataTable From GridState
                                            dtQuantityFieldMoveOutHelps.Rows.Add(
                                                            iQuantityFieldMoveOutHelpKey,//QuantityFieldMoveOutHelpKey(locally generated);
                                                            iQuantityFieldKey,//QuantityFieldKey       
                                                            Converter.CastToInt(gState.AddedRows[0].Cells["gcQFMoveOutKnowledgeBaseKey"].Value),//KnowledgeBaseKey
                                                            iDisplayOrder,//DisplayOrder
                                                            Converter.CastToString(gState.AddedRows[0].Cells["gcQFMoveOutLinkText"].Value),//HelpLinkText 
                                                            Converter.CastToString(gState.AddedRows[0].Cells["gcQFMoveOutKnowledgeBaseDescription"].Value),//KnowledgeBase Description
                                                            m_ADD);//Added Mode
                                        }//End if (res.IsSuccess)
                                    }//End try
                                    catch
                                    {
                                        res += new Result(this, AppletResultCodes.FAILEDOperation,
                                            ResultSeverity.Error, "Unable to add records in " +
                                            "QuantityFieldHelp DataTable in OnClickMoveOutQuantityFieldHelpAdd().");
                                    }//End catch
                                }//End if (res.IsSuccess)

                            }//End if (res.IsSuccess)

                        }//End if (gState != null)
                        else
                        {
                            //NULL object
                            res += new Result(this, AppletResultCodes.NULLGridState,
                                ResultSeverity.Error, "QuantityFieldHelp not found in " +
                                "OnClickMoveOutQuantityFieldHelpAdd().");
                        }//End else if (gState != null)

                    }//End if (objControlValue != null)
                    else
                    {
                        //NULL object
                        res += new Result(this, AppletResultCodes.NULLComponent,
                            ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                            "OnClickMoveOutQuantityFieldHelpAdd().");
                    }//End else

                }//End  if (res.IsSuccess)

                if (res.IsSuccess)
                {
                    //Save DataTable into State
                    this.SaveStateValue(m_SVQUANTITYFIELDMOVEOUTHELPDataTable, dtQuantityFieldMoveOutHelps);

                    //Refresh Grid
                    res += FillQuantityFieldMoveOutHelpGrid();
                }//End if (res.IsSuccess)

            }//End if (objQuantityFieldMoveOutHelpDataTable != null)
            return res;
        }//End OnClickMoveOutQuantityFieldHelpAdd()

        /// <summary>
        /// Click Item Help Edit on QueryItem Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickItemHelpEdit()
        {
            Result res = Result.Success;

            //Get DataTable State
            Object objDataTable = GetStateValue(m_SVQUANTITYITEMHELPDataTable);

            //Check for null object
            if (objDataTable != null)
            {
                //Casting with DataTable
                System.Data.DataTable dtQuantityItemHelps = objDataTable as System.Data.DataTable;

                //Oblect obtained from key
                Object objControlValue = GetControlValue(m_QuantityItemHelpGrid);

                //Check for null object
                if (objControlValue != null)
                {
                    //Casting with GridState
                    GridState gState = objControlValue as GridState;

                    try
                    {
                        // The row is matched by the first updated grid row's help key.
                        foreach (System.Data.DataRow dr in dtQuantityItemHelps.Rows)
                        {
                            if (Converter.CastToInt(dr["gcQuantityItemHelpKey"]) ==
                                Converter.CastToInt(gState.UpdatedRows[0].Cells["gcQuantityItemHelpKey"].Value))
                            {
                                //Assign Value To DataTable
                                dr.BeginEdit();

                                dr["gcLinkText"] = Converter.CastToString(
                                                gState.UpdatedRows[0].Cells["gcLinkText"].Value);

                                // This value is stored as a string in an int column. ADO.NET
                                // converts it and throws on a non-numeric value, which the catch
                                // reports.
                                dr["gcKnowledgeBaseKey"] = Converter.CastToString(
                                                gState.UpdatedRows[0].Cells["gcKnowledgeBaseKey"].Value);

                                dr["gcKnowledgeBaseDescription"] = Converter.CastToString(
                                                gState.UpdatedRows[0].Cells["gcKnowledgeBaseDescription"].Value);

                                // Only an unchanged row becomes UPDATE. An ADD row stays ADD so it
                                // is still inserted on save.
                                if (Converter.CastToString(dr["gcStatus"]).Equals(NullDefault.StringDefault))
                                {
                                    dr["gcStatus"] = m_UPDATE;
                                }//End if (Converter.CastToString( dr["gcStatus"]) == NullDefault.StringDefault)

                                dr.EndEdit();
                            }//End if (Converter.CastToInt(dr["gcQuantityItemHelpKey"]) == )

                        }//End foreach (System.Data.DataRow dr in dtQuantityItemHelps.Rows)
                    }//End try
                    catch
                    {
                        res += new Result(this, AppletResultCodes.FAILEDOperation,
                            ResultSeverity.Error, "Unable to add records in " +
                            "QuantityFieldHelp DataTable in OnClickItemHelpEdit().");
                    }//End catch

                }//End if (objControlValue != null)
                else
                {
                    //NULL object
                    res += new Result(this, AppletResultCodes.NULLGridState,
                        ResultSeverity.Error, "QuantityItemHelpGrid not found in " +
                        "OnClickItemHelpEdit().");
                }//End else

            }//End if (objDataTable != null)
            else
            {
                //NULL object
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "QuantityItemHelps not found in " +
                    "OnClickItemHelpEdit().");
            }//End else

            return res;
        }//End OnClickItemHelpEdit()

        /// <summary>
        /// Click Quantity Field Help Edit on QuantityField Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickQuantityFieldHelpEdit()
        {
            Result res = Result.Success;

            //Get DataTable State
            Object objQuantityFieldHelpDataTable = GetStateValue(
                                                   m_SVQUANTITYFIELDHELPDataTable);

            //Check for null object
            if (objQuantityFieldHelpDataTable != null)
            {
                //Casting with DataTable
                System.Data.DataTable dtQuantityFieldHelps = objQuantityFieldHelpDataTable as System.Data.DataTable;

                //Oblect obtained from key
                Object objControlValue = GetControlValue(m_QuantityFieldHelpGrid);

                //Check for null object
                if (objControlValue != null)
                {
                    //Casting with GridState
                    GridState gState = objControlValue as GridState;

                    foreach (System.Data.DataRow dr in dtQuantityFieldHelps.Rows)
                    {
                        // The try is inside the loop, so a failure on one row is recorded and the
                        // loop continues.
                        if (Converter.CastToInt(dr["gcQuantityFieldHelpKey"]) ==
                            Converter.CastToInt(gState.UpdatedRows[0].Cells["gcQuantityFieldHelpKey"].Value))
                        {
                            try
                            {
                                //Assign Value To DataTable
                                dr.BeginEdit();

                                dr["gcLinkText"] = Converter.CastToString(
                                                gState.UpdatedRows[0].Cells["gcLinkText"].Value);

                                dr["gcKnowledgeBaseKey"] = Converter.CastToInt(
                                                gState.UpdatedRows[0].Cells["gcKnowledgeBaseKey"].Value);

                                dr["gcKnowledgeBaseDescription"] = Converter.CastToString(
                                                gState.UpdatedRows[0].Cells["gcKnowledgeBaseDescription"].Value);

                                if (Converter.CastToString(dr["gcStatus"]).Equals(NullDefault.StringDefault))
                                {
                                    dr["gcStatus"] = m_UPDATE;
                                }//End if (Converter.CastToString( dr["gcStatus"]) == NullDefault.StringDefault)

                                dr.EndEdit();
                            }//End try
                            catch
                            {
                                res += new Result(this, AppletResultCodes.FAILEDOperation,
                                    ResultSeverity.Error, "Unable to edit DataTable in " +
                                    "OnClickQuantityFieldHelpEdit().");
                            }//End catch
                        }//End if (Converter.CastToInt(dr["gcQuantityFieldHelpKey"]) == )
                    }//End foreach 
                }//End if (objControlValue != null)
                else
                {
                    //NULL object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                        "OnClickQuantityFieldHelpEdit().");
                }//End else
            }//End if (objQuantityFieldHelpDataTable != null)
            else
            {
                //NULL object
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "QuantityItemHelps not found in " +
                    "OnClickQuantityFieldHelpEdit().");
            }//End else

            return res;
        }//End OnClickQuantityFieldHelpEdit()

        /// <summary>
        /// Click MoveOut Quantity Field Help Edit on QuantityField Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickMoveOutQuantityFieldHelpEdit()
        {
            Result res = Result.Success;

            //Get DataTable State
            Object objQuantityFieldMoveOutHelpDataTable = GetStateValue(
                                                        m_SVQUANTITYFIELDMOVEOUTHELPDataTable);

            //Check for null object
            if (objQuantityFieldMoveOutHelpDataTable != null)
            {
                //Casting with DataTable
                System.Data.DataTable dtQuantityFieldMoveOutHelps = objQuantityFieldMoveOutHelpDataTable as System.Data.DataTable;

                //Oblect obtained from key
                Object objControlValue = GetControlValue(m_QuantityFieldMoveOutHelpGrid);

                //Check for null object
                if (objControlValue != null)
                {
                    //Casting with GridState
                    GridState gState = objControlValue as GridState;

                    foreach (System.Data.DataRow dr in dtQuantityFieldMoveOutHelps.Rows)
                    {
                        if (Converter.CastToInt(dr["gcQuantityFieldMoveOutHelpKey"]) ==
                            Converter.CastToInt(gState.UpdatedRows[0].Cells["gcQuantityFieldMoveOutHelpKey"].Value))
                        {
                            try
                            {
                                //Assign Value To DataTable
                                dr.BeginEdit();

                                dr["gcQFMoveOutLinkText"] = Converter.CastToString(
                                                gState.UpdatedRows[0].Cells["gcQFMoveOutLinkText"].Value);

                                dr["gcQFMoveOutKnowledgeBaseKey"] = Converter.CastToInt(
                                                gState.UpdatedRows[0].Cells["gcQFMoveOutKnowledgeBaseKey"].Value);

                                dr["gcQFMoveOutKnowledgeBaseDescription"] = Converter.CastToString(
                                                gState.UpdatedRows[0].Cells["gcQFMoveOutKnowledgeBaseDescription"].Value);

                                if (Converter.CastToString(dr["gcStatus"]).Equals(NullDefault.StringDefault))
                                {
                                    dr["gcStatus"] = m_UPDATE;
                                }//End if (Converter.CastToString( dr["gcStatus"]) == NullDefault.StringDefault)

                                dr.EndEdit();
                            }//End try
                            catch
                            {
                                res += new Result(this, AppletResultCodes.FAILEDOperation,
                                    ResultSeverity.Error, "Unable to edit DataTable in " +
                                    "OnClickMoveOutQuantityFieldHelpEdit().");
                            }//End catch
                        }//End if (Converter.CastToInt(dr["gcQuantityFieldMoveOutHelpKey"]) == )
                    }//End foreach 
                }//End if (objControlValue != null)
                else
                {
                    //NULL object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                        "OnClickMoveOutQuantityFieldHelpEdit().");
                }//End else
            }//End if (objQuantityFieldMoveOutHelpDataTable != null)
            else
            {
                //NULL object
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "QuantityItemHelps not found in " +
                    "OnClickMoveOutQuantityFieldHelpEdit().");
            }//End else

            return res;
        }//End OnClickMoveOutQuantityFieldHelpEdit()

        /// <summary>
        /// Click Item Help Delete on QueryItem Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickItemHelpDelete()
        {
            Result res = Result.Success;

            //Get DataTable State
            Object objDataTable = GetStateValue(m_SVQUANTITYITEMHELPDataTable);

            //Check for null object
            if (objDataTable != null)
            {
                //Casting with DataTable
                System.Data.DataTable dtQuantityItemHelps = objDataTable as System.Data.DataTable;

                //Oblect obtained from key
                Object objControlValue = GetControlValue(m_QuantityItemHelpGrid);

                //Check for null object
                if (objControlValue != null)
                {
                    //Casting with GridState
                    GridState gState = objControlValue as GridState;

                    foreach (System.Data.DataRow dr in dtQuantityItemHelps.Rows)
                    {
                        try
                        {
                            // Delete status rules: an unchanged row becomes DELETE so the stored
                            // record is removed on save, an ADD row is dropped since it was never
                            // stored, and an UPDATE row becomes DELETE.
                            if (Converter.CastToInt(dr["gcQuantityItemHelpKey"]) == Converter.CastToInt(gState.DeletedKeys[0]))
                            {
                                if (Converter.CastToString(dr["gcStatus"]).Equals(NullDefault.StringDefault))
                                {
                                    //Mode Delete
                                    dr["gcStatus"] = m_DELETE;
                                }//End if
                                else
                                {
                                    if (Converter.CastToString(dr["gcStatus"]).Equals(m_ADD))
                                    {
                                        //Delete Row
                                        dr.Delete();
                                    }//End if
                                    else
                                    {
                                        if (Converter.CastToString(dr["gcStatus"]).Equals(m_UPDATE))
                                        {
                                            //Mode Delete
                                            dr["gcStatus"] = m_DELETE;
                                        }//End if
                                    }//End else
                                }//End else

                                // Keys are unique, so the search stops once the row is found,
                                // which also avoids enumerating after Delete.
                                break;
                            }//End if (Converter.CastToInt(dr["gcQuantityItemHelpKey"]) == )
                        }//End try
                        catch
                        {
                            res += new Result(this, AppletResultCodes.FAILEDOperation,
                                ResultSeverity.Error, "Unable to delete row in DataTable in " +
                                "OnClickItemHelpDelete().");
                        }//End catch

                    }//End foreach (System.Data.DataRow dr in dtQuantityItemHelps.Rows)

                    if (res.IsSuccess)
                    {
                        int iQuantityItemKey = NullDefault.IntDefault;

                        //Get QuantityItemKey
                        res += GetQuantityItemKey(ref iQuantityItemKey);

                        // The renumber and refill are skipped when no item key is set.
                        if ((iQuantityItemKey > NullDefault.IntDefault) && res.IsSuccess)
                        {
                            //Set Display Order
                            res += SetDisplayOrderForQuantityItemHelp(dtQuantityItemHelps);

                            if (res.IsSuccess)
                            {
                                //Set Display Order On Change
                                res += SetDisplayOrderOnDelete(dtQuantityItemHelps,
                                   m_sQuantityItemKeyLocallyGenerated, iQuantityItemKey,
                                   m_SVQUANTITYITEMHELPDataTable);
                            }//End if (res.IsSuccess)

                            if (res.IsSuccess)
                            {
                                //Refresh Grid
                                res += FillQuantityItemHelpGrid(
                                              Converter.CastToInt(iQuantityItemKey));
                            }//End if (res.IsSuccess)
                        }//End if (iQuantityItemKey > NullDefault.IntDefault)

                    }//End if (res.IsSuccess)

                }//End if (objControlValue != null)
                else
                {
                    //NULL object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityItemHelpGrid not found in " +
                        "OnClickItemHelpDelete().");
                }//End else

            }//End if (objDataTable != null)
            else
            {
                //NULL object
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "QuantityItemHelps not found in " +
                    "OnClickItemHelpDelete().");
            }//End else

            return res;
        }//End OnClickItemHelpDelete()

        /// <summary>
        /// Click Quantity Field Help Delete on QuantityField Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickQuantityFieldHelpDelete()
        {
            Result res = Result.Success;

            // One try covers the whole method, since the row loop and the renumbering can both
            // throw.
            try
            {
                //Get DataTable State
                Object objQuantityFieldHelpDataTable = GetStateValue(
                                                        m_SVQUANTITYFIELDHELPDataTable);

                //Check for null object
                if (objQuantityFieldHelpDataTable != null)
                {
                    //Casting with DataTable
                    System.Data.DataTable dtQuantityFieldHelps = objQuantityFieldHelpDataTable as System.Data.DataTable;

                    //Oblect obtained from key
                    Object objControlValue = GetControlValue(m_QuantityFieldHelpGrid);

                    //Check for null object
                    if (objControlValue != null)
                    {
                        //Casting with GridState
                        GridState gState = objControlValue as GridState;

                        foreach (System.Data.DataRow dr in dtQuantityFieldHelps.Rows)
                        {
                            if (Converter.CastToInt(dr["gcQuantityFieldHelpKey"]) ==
                                Converter.CastToInt(gState.DeletedKeys[0]))
                            {
                                //Mode Delete
                                if (Converter.CastToString(dr["gcStatus"]).Equals(NullDefault.StringDefault))
                                {
                                    //Mode Delete
                                    dr["gcStatus"] = m_DELETE;

                                    // Each status branch breaks out of the loop. A row with any
                                    // other status still ends the search at the outer break.
                                    break;
                                }//End if
                                else
                                {
                                    //Delete Row
                                    if (Converter.CastToString(dr["gcStatus"]).Equals(m_ADD))
                                    {
                                        //Delete Row
                                        dr.Delete();

                                        break;
                                    }//End if
                                    else
                                    {
                                        if (Converter.CastToString(dr["gcStatus"]).Equals(m_UPDATE))
                                        {
                                            //Delete Row
                                            dr["gcStatus"] = m_DELETE;

                                            break;
                                        }//End if
                                    }//End else
                                }//End else

                                break;
                            }//End if (Converter.CastToInt(dr["gcQuantityFieldHelpKey"]) == )

                        }//End foreach

                        //Get QuantityFieldKey
                        int iQuantityFieldKey = NullDefault.IntDefault;
                        res += GetQuantityFieldKey(ref iQuantityFieldKey);

                        if (res.IsSuccess)
                        {
                            //Set Display Order
                            res += SetDisplayOrderForQuantityFieldHelp(dtQuantityFieldHelps);
                        }//End if (res.IsSuccess)

                        if (res.IsSuccess)
                        {
                            //Set Display Order On Change
                            res += SetDisplayOrderOnDelete(dtQuantityFieldHelps,
                                "gcQuantityFieldKey", iQuantityFieldKey,
                                m_SVQUANTITYFIELDHELPDataTable);
                        }//End if (res.IsSuccess)

                        if (res.IsSuccess)
                        {
                            //Refresh Grid
                            res += FillQuantityFieldHelpGrid();
                        }//End if (res.IsSuccess)

                    }//End if (objControlValue != null)
                    else
                    {
                        //NULL opject
                        res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                            ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                            "OnClickQuantityFieldHelpDelete().");
                    }//End else

                }//End if (objQuantityFieldHelpDataTable != null)
                else
                {
                    //NUl object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                           ResultSeverity.Error, "QuantityFieldHelps not found in " +
                           "OnClickQuantityFieldHelpDelete().");
                }//End else
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to delete records from DataTable in " +
                    "OnClickQuantityFieldHelpDelete().");
            }//End catch

            return res;
        }//End OnClickQuantityFieldHelpDelete()

        /// <summary>
        /// Click MoveOut Quantity Field Help Delete on QuantityField Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickMoveOutQuantityFieldHelpDelete()
        {
            Result res = Result.Success;

            try
            {
                //Get DataTable State
                Object objQuantityFieldMoveOutHelpDataTable = GetStateValue(
                                                            m_SVQUANTITYFIELDMOVEOUTHELPDataTable);

                //Check for null object
                if (objQuantityFieldMoveOutHelpDataTable != null)
                {
                    //Casting with DataTable
                    System.Data.DataTable dtQuantityFieldMoveOutHelps = objQuantityFieldMoveOutHelpDataTable as System.Data.DataTable;

                    //Oblect obtained from key
                    Object objControlValue = GetControlValue(m_QuantityFieldMoveOutHelpGrid);

                    //Check for null object
                    if (objControlValue != null)
                    {
                        //Casting with GridState
                        GridState gState = objControlValue as GridState;

                        foreach (System.Data.DataRow dr in dtQuantityFieldMoveOutHelps.Rows)
                        {
                            if (Converter.CastToInt(dr["gcQuantityFieldMoveOutHelpKey"]) ==
                                Converter.CastToInt(gState.DeletedKeys[0]))
                            {
                                //Mode Delete
                                if (Converter.CastToString(dr["gcStatus"]).Equals(NullDefault.StringDefault))
                                {
                                    //Mode Delete
                                    dr["gcStatus"] = m_DELETE;

                                    break;
                                }//End if
                                else
                                {
                                    //Delete Row
                                    if (Converter.CastToString(dr["gcStatus"]).Equals(m_ADD))
                                    {
                                        //Delete Row
                                        dr.Delete();

                                        break;
                                    }//End if
                                    else
                                    {
                                        if (Converter.CastToString(dr["gcStatus"]).Equals(m_UPDATE))
                                        {
                                            //Delete Row
                                            dr["gcStatus"] = m_DELETE;

                                            break;
                                        }//End if
                                    }//End else
                                }//End else

                                break;
                            }//End if (Converter.CastToInt(dr["gcQuantityFieldMoveOutHelpKey"]) == )

                        }//End foreach

                        //Get QuantityFieldKey
                        int iQuantityFieldKey = NullDefault.IntDefault;
                        res += GetQuantityFieldKey(ref iQuantityFieldKey);

                        if (res.IsSuccess)
                        {
                            //Set Display Order
                            res += SetDisplayOrderForQuantityFieldMoveOutHelp(dtQuantityFieldMoveOutHelps);
                        }//End if (res.IsSuccess)

                        if (res.IsSuccess)
                        {
                            //Set Display Order On Change
                            res += SetMoveOutDisplayOrderOnDelete(dtQuantityFieldMoveOutHelps,
                                "gcMoveOutQuantityFieldKey", iQuantityFieldKey,
                                m_SVQUANTITYFIELDMOVEOUTHELPDataTable);
                        }//End if (res.IsSuccess)

                        if (res.IsSuccess)
                        {
                            //Refresh Grid
                            res += FillQuantityFieldMoveOutHelpGrid();
                        }//End if (res.IsSuccess)

                    }//End if (objControlValue != null)
                    else
                    {
                        //NULL opject
                        res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                            ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                            "OnClickMoveOutQuantityFieldHelpDelete().");
                    }//End else

                }//End if (objQuantityFieldMoveOutHelpDataTable != null)
                else
                {
                    //NUl object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                           ResultSeverity.Error, "QuantityFieldHelps not found in " +
                           "OnClickMoveOutQuantityFieldHelpDelete().");
                }//End else
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to delete records from DataTable in " +
                    "OnClickMoveOutQuantityFieldHelpDelete().");
            }//End catch

            return res;
        }//End OnClickMoveOutQuantityFieldHelpDelete()

        /// <summary>
        /// Click OnClickItemTypeEdit on QueryItem Page
        /// </summary>
        /// <param name="p_QuantityItemKey">
        /// p_QuantityItemKey
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickItemTypeEdit(params object[] p_QuantityItemKey)
        {
            Result res = Result.Success;
            // The key arrives as the first parameter from the client. A value that is not positive
            // is rejected.
            int iQuantityItemKey = Converter.CastToInt(p_QuantityItemKey[0]);

            if (iQuantityItemKey > NullDefault.IntDefault)
            {
                    //Set QuantityItem display order
                    res += SetRearrangedQuantityItemDisplayOrder();

                    if (res.IsSuccess)
                    {
                        //Set QuantityItem Mode
                        IQuantityItem objQuantityItem = CompList.GetByID(m_QUANTITYITEM)
                                                as IQuantityItem;

                        if (objQuantityItem != null)
                        {
                            // The shared item object gets only the mode and key here. Its other
                            // values are copied from the collection when the item page renders in
                            // edit mode.
                            objQuantityItem.Mode = m_UPDATE;
                            objQuantityItem.QuantityItemKey = iQuantityItemKey;
                        }//End if (objQuantityItem != null)
                        else
                        {
                            res += new Result(this, AppletResultCodes.NULLCompList,
                                ResultSeverity.Error, "Unable to find QuantityItem for edit in " +
                                "OnClickItemTypeEdit().");
                        }//End else

                        if (res.IsSuccess)
                        {
                            //Rendering QuantityItem Page
                            this.SaveStateValue(m_SVRENDERPAGE, m_REDIRECTPAGEQuantityItem);

                            //Open QuantityItem Page
                            res += OpenModalWindow(PagePath + "/" + m_PAGEITEMTYPE,
                            m_WIDTHITEMTYPEPAGE, m_HEIGHTITEMTYPEPAGE, m_PAGETITLEITEMTYPE);
                        }//End if (res.IsSuccess)

                    }//End if (res.IsSuccess)
            }//End if (iQuantityItemKey > NullDefault.IntDefault)
            else
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to find QuantityItemKey for edit in " +
                    "OnClickItemTypeEdit().");
            }//End else

            return res;
        }//End OnClickItemTypeEdit()

        /// <summary>
        /// OnClick On Save On QueryItem Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickItemHelpSave()
        {
            Result res = Result.Success;

            //Validation
            res += ValidateQuantityItemUserInput();

            if (res.IsSuccess)
            {
                // Page control validation runs only after the item passes its own min/default/max
                // checks.
                if (ValidatePageControls())
                {
                    //QuantityField
                    IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                                as IQuantityField;

                    if (objQuantityField != null)
                    {
                        //Set State Value
                        this.SaveStateValue(m_SVPROMPTTYPE, Converter.CastToString(
                                            objQuantityField.PromptType));

                    }//End if (objQuantityField != null)

                    //Quantity Item
                    IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                                    m_QUANTITYITEMS)
                                                    as IQuantityItemCollection;

                    IQuantityItem objQuantityItem = CompList.GetByID(
                                                m_QUANTITYITEM)
                                                as IQuantityItem;

                    bool bIsMoveInItemCheck = true;
                    bool bMaxUnlimited = false;

                    // The totals check runs only when the field sets a minimum or a maximum.
                    // Otherwise bIsMoveInItemCheck stays true and the save goes ahead.
                    if (objQuantityField.MinimumQuantity != NullDefault.IntDefault
                        || objQuantityField.MaximumQuantity != NullDefault.IntDefault)
                    {
                        //Intialize Integers To 0
                        int iMaxQty = NullDefault.IntDefault;
                        int iMinQty = NullDefault.IntDefault;

                        // In update mode the item being edited is skipped in the loop and added
                        // once below, so its old values are not counted twice. Items marked
                        // deleted are not counted.
                        if (objQuantityItem.Mode.Equals(m_UPDATE))
                        {
                            foreach (IQuantityItem objExistingQuantityItem in objQuantityItems)
                            {
                                if ((objQuantityItem.QuantityItemKey !=
                                    objExistingQuantityItem.QuantityItemKey)
                                    && (objExistingQuantityItem.Mode != m_DELETE))
                                {
                                    //Tally Up Maximum Quantities
                                    iMaxQty = iMaxQty + objExistingQuantityItem.MaximumQuantity;

                                    //Tally Up Minimum Quantities
                                    iMinQty = iMinQty + objExistingQuantityItem.MinumumQuantity;

                                    // A maximum of zero means no limit, so the tallied maximum is
                                    // then not a real ceiling.
                                    if (objExistingQuantityItem.MaximumQuantity ==
                                        NullDefault.IntDefault)
                                    {
                                        //Set Flag
                                        bMaxUnlimited = true;
                                    }//End if (objExistingQuantityItem.MaximumQuantity == " +
                                    //   "NullDefault.IntDefault)
                                }//End if ((objQuantityItem.QuantityItemKey != " +
                                //    "objExistingQuantityItem.QuantityItemKey)
                                //    && (objExistingQuantityItem.Mode != m_DELETE))
                            }//End foreach (IQuantityItem objExistingQuantityItem in objQuantityItems)
                        }//End if (objQuantityItem.Mode.Equals("UPDATE"))
                        else
                        {
                            foreach (IQuantityItem objExistingQuantityItem in objQuantityItems)
                            {
                                if (objExistingQuantityItem.Mode != m_DELETE)
                                {
                                    //Tally Up Maximum Quantities
                                    iMaxQty = iMaxQty + objExistingQuantityItem.MaximumQuantity;

                                    //Tally Up Minimum Quantities
                                    iMinQty = iMinQty + objExistingQuantityItem.MinumumQuantity;

                                    if (objExistingQuantityItem.MaximumQuantity == NullDefault.IntDefault)
                                    {
                                        //Set Flag
                                        bMaxUnlimited = true;
                                    }//End if (objExistingQuantityItem.MaximumQuantity ==
                                     // NullDefault.IntDefault)
                                }//End if (objExistingQuantityItem.Mode != m_DELETE)

                            }//End foreach
                        }//End else

                        //Include Field Level Values In Min & Max DropDown Computation
                        iMaxQty = iMaxQty + objQuantityItem.MaximumQuantity;

                        //Tally Up Minimum Quantities
                        iMinQty = iMinQty + objQuantityItem.MinumumQuantity;

                        if (objQuantityItem.MaximumQuantity == NullDefault.IntDefault)
                        {
                            //Set Flag
                            bMaxUnlimited = true;

                        }//End if (objQuantityItem.MaximumQuantity == NullDefault.IntDefault)

                        //Validate Quantity Field
                        res += ValidateQuantityField(iMaxQty, iMinQty, bMaxUnlimited,
                                out bIsMoveInItemCheck);
                    }//End if (objQuantityField.MinimumQuantity != NullDefault.IntDefault 
                    //     || objQuantityField.MaximumQuantity != NullDefault.IntDefault)

                    if (res.IsSuccess)
                    {
                        // When the totals fail, no save or close happens. The validation messages
                        // are already on the page and the result stays a success.
                        if (bIsMoveInItemCheck == true)
                        {
                            //Validation Passed - Save Quantity Item Info
                            res += PerformQuantityItemSave();

                            if (res.IsSuccess)
                            {
                                //Get Item Help
                                Object objQuantityItemHelpDataTable = GetStateValue(
                                                            m_SVQUANTITYITEMHELPDataTable);

                                if (objQuantityItemHelpDataTable != null)
                                {
                                    //Casting with DataTable
                                    System.Data.DataTable dtQuantityItemHelps = objQuantityItemHelpDataTable as System.Data.DataTable;

                                    //Accept Change To State
                                    dtQuantityItemHelps.AcceptChanges();

                                    //Set Display Order
                                    res += SetDisplayOrderForQuantityItemHelp(dtQuantityItemHelps);

                                    if (res.IsSuccess)
                                    {
                                        //Set Object In State
                                        this.SaveStateValue(
                                            m_SVQUANTITYITEMHELPDataTable, dtQuantityItemHelps);

                                        res += CloseModalView("RefreshQuantityItemGrid");
                                    }//End if (res.IsSuccess)
                                }//End if (objQuantityItemHelpDataTable != null)
                                else
                                {
                                    //Null object
                                    res += new Result(this, AppletResultCodes.NULLComponent,
                                        ResultSeverity.Error, "QuantityItemHelps not found in " +
                                        "OnClickItemHelpSave().");
                                }//End else
                            }//End if (res.IsSuccess)
                        }//End if (bIsMoveInItemCheck == true)
                    }//End if (res.IsSuccess)

                }//End if (ValidatePageControls())
            }//End if (res.IsSuccess)
            else
                if (res.Code == AppletResultCodes.DEFAULTQUANTITYFailed
                    || res.Code == AppletResultCodes.MINIMUMQUANTITYFailed
                    || res.Code == AppletResultCodes.MAXIMUMQUANTITYFailed
                    || res.Code == AppletResultCodes.ISDEFAULTFailed)
                {
                    res = Result.Success;
                }//End if (res.Code == AppletResultCodes.DEFAULTQUANTITYFailed)

            return res;
        }//End OnClickItemHelpSave()

        /// <summary>
        /// OnClick On Save On QuantityField Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickQuantityFieldSave()
        {
            Result res = Result.Success;

            //Validation
            res += ValidateUserInput();

            if (res.IsSuccess)
            {
                //Validation - QuantityItem object is available on QuantityField page Save
                res += ValidateQuantityItemOnQuantityFieldSave();
            }//End if (res.IsSuccess)

            if ((ValidatePageControls()) && (res.IsSuccess))
            {
                //QuantityField
                IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                                as IQuantityField;

                if (objQuantityField != null)
                {
                    try
                    {
                        DataTable dtQuantityFieldHelps = new DataTable();
                        DataTable dtQuantityItemsHelps = new DataTable();
                        DataTable dtQuantityFieldMoveOutHelps = new DataTable();

                        // A new field is placed after the existing fields of the same service
                        // option. For example, with 4 fields loaded its DisplayOrder becomes 5.
                        if (objQuantityField.Mode != m_UPDATE)
                        {
                            IQuantityFieldCollection objQuantityFieldCollection = NewComponent(
                                                  m_QUANTITYFIELDSMoniker, CurrentUser)
                                                  as IQuantityFieldCollection;

                            if (objQuantityFieldCollection != null)
                            {
                                //Set Quantity Order By
                                res += objQuantityFieldCollection.SetOrderBy(
                                                "DisplayOrder", OrderByDirection.Descending);
                            }//End if (objQuantityFieldCollection != null)

                            if (res.IsSuccess)
                            {
                                //Get ServiceOptions
                                objQuantityFieldCollection.ServiceOptions = objQuantityField.ServiceOptions.ServiceOptionsKey;

                                //Load QuantityField
                                res += objQuantityFieldCollection.Load();
                            }//End if (res.IsSuccess)

                            if ((res.IsSuccess) && (objQuantityFieldCollection.Count > NullDefault.IntDefault))
                            {
                                objQuantityField.DisplayOrder = objQuantityFieldCollection.Count + 1;
                            }//End if (objQuantityFieldCollection.Count > NullDefault.IntDefault)
                            else
                            {
                                //Increment By 1
                                objQuantityField.DisplayOrder = objQuantityField.DisplayOrder + 1;
                            }//End if (objQuantityFieldCollection.Count <= NullDefault.IntDefault)
                        }//End if (objQuantityField.Mode != m_UPDATE)

                        if (res.IsSuccess)
                        {
                            //Get QuantityFieldHelp
                            //Query
                            Object objQuantityFieldHelpDataTable = GetStateValue(
                                                        m_SVQUANTITYFIELDHELPDataTable);

                            if (objQuantityFieldHelpDataTable != null)
                            {
                                //Casting with DataTable
                                dtQuantityFieldHelps = objQuantityFieldHelpDataTable as System.Data.DataTable;

                                //TO Accept All Chages In DataTable
                                dtQuantityFieldHelps.AcceptChanges();

                                //Set Display Order
                                res += SetDisplayOrderForQuantityFieldHelp(dtQuantityFieldHelps);
                            }//End if (objQuantityFieldHelpDataTable != null)

                            //MoveOut QuantityFieldHelp
                            //Query
                            Object objQuantityFieldMoveOutHelpDataTable = GetStateValue(
                                                            m_SVQUANTITYFIELDMOVEOUTHELPDataTable);

                            if (objQuantityFieldMoveOutHelpDataTable != null)
                            {
                                //Casting with DataTable
                                dtQuantityFieldMoveOutHelps = objQuantityFieldMoveOutHelpDataTable as System.Data.DataTable;

                                //TO Accept All Chages In DataTable
                                dtQuantityFieldMoveOutHelps.AcceptChanges();

                                //Set Display Order
                                res += SetDisplayOrderForQuantityFieldMoveOutHelp(dtQuantityFieldMoveOutHelps);
                            }//End if (objQuantityFieldMoveOutHelpDataTable != null)
                        }//End if (res.IsSuccess)

                        if (res.IsSuccess)
                        {
                            //Set Display Order
                            res += SetRearrangedQuantityItemDisplayOrder();
                        }//End if (res.IsSuccess)

                        if (res.IsSuccess)
                        {
                            //Get QuantityItems
                            IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                                     m_QUANTITYITEMS)
                                                     as IQuantityItemCollection;

                            //Get QuantityItems Help
                            Object objQuantityItemHelpDataTable = GetStateValue(
                                                                  m_SVQUANTITYITEMHELPDataTable);

                            if (objQuantityItemHelpDataTable != null)
                            {
                                //Casting With DataTable
                                dtQuantityItemsHelps = objQuantityItemHelpDataTable as System.Data.DataTable;
                            }//End if (objQuantityItemHelpDataTable != null)

                            // The field, its items and all three help tables are written in a
                            // single call. Help tables not found in state are passed as empty
                            // tables.
                            res += objQuantityField.CreateQuantityField(objQuantityItems,
                                            dtQuantityFieldHelps, dtQuantityFieldMoveOutHelps,
                                            dtQuantityItemsHelps);
                        }//End if (res.IsSuccess)

                        if (res.IsSuccess)
                        {
                            res += this.CloseModalView();
                        }//End res.IsSuccess
                    }//End try
                    catch
                    {
                        res += new Result(this, AppletResultCodes.FAILEDOperation,
                                ResultSeverity.Error, "Operation Faield in OnClickQuantityFieldSave().");
                    }//End catch
                }//End if (objQuantityField != null)
            }//End if (ValidatePageControls())
            else
                if (res.Code == AppletResultCodes.DEFAULTQUANTITYFailed
                    || res.Code == AppletResultCodes.MINIMUMQUANTITYFailed
                    || res.Code == AppletResultCodes.ISDEFAULTFailed
                    || res.Code == AppletResultCodes.REQUIREDItemType
                    || res.Code == AppletResultCodes.INVALIDMinimumQuantity
                    || res.Code == AppletResultCodes.MAXIMUMQUANTITYFailed)
                {
                    res = Result.Success;
                }//End if (res.Code == AppletResultCodes.DEFAULTQUANTITYFailed)

            return res;
        }//End OnClickQuantityFieldSave()

        /// <summary>
        /// Click Know Base Lookup
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickKnowledgeBase()
        {
            Result res = Result.Success;

            res += CallChildApplet("Welririx.CRM.CRMKnowledgeBaseSearchApplet",
                    new EventDelegate(OnCloseKnowledgeBase), null);
            return res;
        }//End OnClickKnowledgeBase()

        ////////////////////////////////////////////////////////////
        // "Close Event Functions"
        ////////////////////////////////////////////////////////////
        #region Close Event Functions

        /// <summary>
        /// Click Close event QuantityItem Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickQuantityItemTypeClose()
        {
            Result res = Result.Success;
            res += DisplayMessageBox("CONFIRMClose",
                CmdShowMessageBox.MessageBoxType.Information_Yes_No, m_QuantityItemClose);

            return res;
        }//End OnClickQuantityItemTypeClose()

        /// <summary>
        /// Click Close event QuantityField Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnClickQuantityFieldClose()
        {
            Result res = Result.Success;
            res += DisplayMessageBox("CONFIRMClose" , CmdShowMessageBox.MessageBoxType.Information_Yes_No,
                m_QuantityFieldClose);

            return res;
        }//End OnClickQuantityFieldClose()

        /// <summary>
        /// "Yes" to Cancel QuantityItem
        /// </summary>
        /// <param name="p_objYesNo">
        /// p_objYesNo
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnConfirmCloseQuantityItem(params object[] p_objYesNo)
        {
            Result res = Result.Success;

            //Check Yes Or No
            if (Converter.CastToString(p_objYesNo[0]) == "Yes")
            {
                Object objQuantityItemHelpDataTable = GetStateValue(
                                                        m_SVQUANTITYITEMHELPDataTable);

                if (objQuantityItemHelpDataTable != null)
                {
                    try
                    {
                        //Casting with DataTable
                        System.Data.DataTable dtQuantityItemHelps = objQuantityItemHelpDataTable as System.Data.DataTable;

                        //Cances Cahnges From DataTable
                        dtQuantityItemHelps.RejectChanges();

                        //Set Object In State
                        this.SaveStateValue(m_SVQUANTITYITEMHELPDataTable, dtQuantityItemHelps);
                    }//End try
                    catch
                    {
                        res += new Result(this, AppletResultCodes.FAILEDOperation,
                            ResultSeverity.Error, "Operation Faield in OnConfirmCloseQuantityItem().");
                    }//End catch
                }//End if (objQuantityItemHelpDataTable != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityItemHelps object not found in " +
                        "OnConfirmCloseQuantityItem().");
                }//End else

                //Close View
                if (res.IsSuccess)
                {
                    res += this.CloseView(false);
                }//End if (res.IsSuccess)
            }//End if (Converter.CastToString(p_objYesNo[0]) == "Yes")

            return res;
        }//End OnConfirmCloseQuantityItem()

        /// <summary>
        /// "yes" to Exit QuantityField
        /// </summary>
        /// <param name="p_objYesNo">
        /// p_objYesNo
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnConfirmCloseQuantityField(params object[] p_objYesNo)
        {
            Result res = Result.Success;

            //Check Yes Or No
            if (Converter.CastToString(p_objYesNo[0]) == "Yes")
            {
                Object objQuantityFieldHelpDataTable = GetStateValue(
                                                                m_SVQUANTITYFIELDHELPDataTable);

                if (objQuantityFieldHelpDataTable != null)
                {
                    //Casting with DataTable
                    System.Data.DataTable dtQuantityFieldHelps = objQuantityFieldHelpDataTable as System.Data.DataTable;

                    //RejectChanges
                    dtQuantityFieldHelps.RejectChanges();

                    //Set Object In State
                    this.SaveStateValue(m_SVQUANTITYFIELDHELPDataTable, dtQuantityFieldHelps);

                }//End if (objQuantityFieldHelpDataTable != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityFieldHelps object not found in " +
                        "OnConfirmCloseQuantityField().");
                }//End else

                //Close View
                if (res.IsSuccess)
                {
                    res += this.CloseView(false);
                }//End if (res.IsSuccess)
            }//End if (Converter.CastToString(p_objYesNo[0]) == "Yes")

            return res;
        }//End OnConfirmCloseQuantityField()

        #endregion Close Event Functions

        /// <summary>
        /// Click "Yes" In Delete QuantityItem.
        /// </summary>
        /// <param name="p_objYesNo">
        /// p_objYesNo
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnConfirmDeleteQuantityItem(params object[] p_objYesNo)
        {
            Result res = Result.Success;

            //Check Yes Or No
            if (Converter.CastToString(p_objYesNo[0]) == "Yes")
            {
                //Get QuantityItems
                IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                                m_QUANTITYITEMS)
                                                as IQuantityItemCollection;

                if (objQuantityItems != null)
                {
                    //Initialize Integer To 0
                    int iQuantityItemKey = NullDefault.IntDefault;
                    int iIncrement = NullDefault.IntDefault;
                    bool bIsExist = NullDefault.BoolDefault;

                    //Get QuantityItemKey
                    res += GetQuantityItemKey(ref iQuantityItemKey);

                    if (res.IsSuccess)
                    {
                        // The item is found by the key set in OnClickItemTypeDeleteItem.
                        foreach (IQuantityItem QuantityItem in objQuantityItems)
                        {

                            if (QuantityItem.QuantityItemKey == iQuantityItemKey)
                            {
                                //Array list
                                ArrayList alDeleteRow = new ArrayList();

                                // An item added in this session was never stored, so it is removed
                                // from the collection outright.
                                if (QuantityItem.Mode.Equals(m_ADD))
                                {
                                    //Remove
                                    res += objQuantityItems.Remove(QuantityItem);

                                    //Set Display Order On Change
                                    iIncrement = QuantityItem.DisplayOrder;

                                    //Breal
                                    break;

                                }//End if (QuantityItem.Mode.Equals(m_ADD))
                                else
                                {
                                    if (QuantityItem.Mode.Equals(m_UPDATE)
                                        || QuantityItem.Mode.Equals(NullDefault.StringDefault))
                                    {
                                        alDeleteRow.Add(iQuantityItemKey);

                                        //Validate security access
                                        res += QuantityItem.ValidateQuantityItemForAddress(
                                            alDeleteRow, ref bIsExist);

                                        if (!res.IsSuccess)
                                        {
                                            break;
                                        }//End if (!res.IsSuccess)

                                        if (bIsExist)
                                        {
                                            //Display Message Box
                                            res += DisplayMessageBox("VALIDATEQuantityItemForAddress",
                                                CmdShowMessageBox.MessageBoxType.Information_OK,
                                                NullDefault.StringDefault);
                                            break;
                                        }//End if (bIsExist)

                                        //Delete Mode
                                        QuantityItem.Mode = m_DELETE;

                                        //Set Display Order On Change
                                        iIncrement = QuantityItem.DisplayOrder;

                                        //Break
                                        break;

                                    }//End if (QuantityItem.Mode.Equals(m_UPDATE) ||
                                     //    QuantityItem.Mode.Equals(NullDefault.StringDefault))

                                    //Break
                                    break;
                                }//End else

                            }//End if (QuantityItem.QuantityItemKey == iQuantityItemKey)
                        }//End foreach (QuantityItem in objQuantityItems)

                        if (res.IsSuccess)
                        {
                            //Set QuantityItem display order
                            res += SetRearrangedQuantityItemDisplayOrder();
                        }//End if (res.IsSuccess)

                        if (res.IsSuccess)
                        {
                            //Fill
                            res += FillQuantityItemGrid(objQuantityItems, iIncrement);
                        }//End if (res.IsSuccess)
                    }//End if (res.IsSuccess)
                }//End if (objQuantityItems != null)
                else
                {
                    //Null Object
                    res += new Result(this, AppletResultCodes.NULLCompList,
                     ResultSeverity.Error, "QuantityItemCollection not found in " +
                     "OnConfirmDeleteQuantityItem().");
                }//End else
            }//End if (Converter.CastToString(p_objYesNo[0]) == "Yes")
            else
            {
                //Set QuantityItem Display Order
                IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                                            m_QUANTITYITEMS)
                                                            as IQuantityItemCollection;

                if (objQuantityItems != null)
                {
                    //Set QuantityItem Display Order
                    res += SetRearrangedQuantityItemDisplayOrder();

                    if (res.IsSuccess)
                    {
                        //Fill
                        res += FillQuantityItemGrid(objQuantityItems, NullDefault.IntDefault);
                    }// End if (res.IsSuccess)
                }//End if (objQuantityItems != null)
                else
                {
                    //Null Object
                    res += new Result(this, AppletResultCodes.NULLCompList,
                                    ResultSeverity.Error, "QuantityItemCollection not found in " +
                                    "OnConfirmDeleteQuantityItem().");
                }//End else
            }//End else

            return res;
        }//End OnConfirmDeleteQuantityItem()

        /// <summary>
        /// Prompt String For Warning.
        /// </summary>
        /// <param name="p_objYesNo">
        /// p_objYesNo
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnPromptTypeWarning(params object[] p_objYesNo)
        {
            Result res = Result.Success;

            //QuantityField
            IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                        as IQuantityField;

            if (objQuantityField != null)
            {
                //Check Yes Or No
                if (Converter.CastToString(p_objYesNo[0]) == "Yes")
                {
                    //Reset already selected values.
                    res += ResetValueForPromptType();

                    if (res.IsSuccess)
                    {
                        //Reset PromptType
                        res += RendersQuantityField(objQuantityField.PromptType);
                    }//End if (res.IsSuccess)
                }//End if (Converter.CastToString(p_objYesNo[0]) == "Yes")
                else
                {
                    //Rest PromptType
                    object objPromptType = this.GetStateValue(m_SVPROMPTTYPE);

                    if (objPromptType != null)
                    {
                        // On "No" the prompt type is put back to the value saved in state. A saved
                        // value that does not parse makes Enum.Parse throw.
                        objQuantityField.PromptType = (MoveInItemPromptType)Enum.Parse(
                            typeof(MoveInItemPromptType), Converter.CastToString(objPromptType));
                    }//End if (objPromptType != null)
                }//End else

            }//End if (objQuantityField != null)

            return res;
        }//End OnPromptTypeWarning()

        /// <summary>
        /// OnSelectDropDownSwapPromptType
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnSelectDropDownSwapPromptType()
        {
            Result res = Result.Success;

            //Oblect obtained from key
            Object objControlValue = GetControlValueContaining(m_QuantityFieldItemTypeGrid);

            if (objControlValue != null)
            {
                //Casting with GridState
                GridState gState = objControlValue as GridState;

                //DataView From GridState
                System.Data.DataView dvQuantityItems = gState.DataSource as System.Data.DataView;

                //QuantityField
                IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                        as IQuantityField;

                if (objQuantityField != null)
                {
                    // When the grid already has items, the user is asked before the prompt type
                    // change clears item settings. With no items, the reset happens at once.
                    if (dvQuantityItems != null && dvQuantityItems.Count > NullDefault.IntDefault)
                    {
                        //Promt
                        object objPromptType = objQuantityField.PromptType;

                        // The prompt type is boxed into an object, so this check never sees null
                        // and the else branch cannot run.
                        if (objPromptType != null)
                        {
                            res += DisplayMessageBox("PROMPTTypeSelection",
                                   CmdShowMessageBox.MessageBoxType.Information_Yes_No, m_PromptTypeWarning);
                        }
                        else
                        {
                            res += new Result(this, AppletResultCodes.FAILEDOperation,
                                   ResultSeverity.Error, "PromptType not found in " +
                                   "OnSelectDropDownSwapPromptType().");

                        }//End 
                    }//End if (dvQuantityItems != null)
                    else
                    {
                        //Prompt
                        object objPromptType = objQuantityField.PromptType;

                        if (objPromptType != null)
                        {
                            //Reset already selected values.
                            res += ResetValueForPromptType();

                            if (res.IsSuccess)
                            {
                                //Reset PromptType
                                res += RendersQuantityField(objPromptType);
                            }//End if (res.IsSuccess)
                        }//End if (objPromptType != null)
                        else
                        {
                            res += new Result(this, AppletResultCodes.FAILEDOperation,
                                ResultSeverity.Error, "PromptType not found in " +
                                "OnSelectDropDownSwapPromptType().");
                        }//End else
                    }//End else
                }//End if (objQuantityField != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLCompList,
                        ResultSeverity.Error, "QuantityField not found in " +
                        "OnSelectDropDownSwapPromptType().");
                }//End else
            }//End if (objControlValue != null)
            else
            {
                //Null object
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "QuantityFieldItemTypeGrid not found in " +
                    "OnSelectDropDownSwapPromptType().");
            }//End else

            return res;
        }//End OnSelectDropDownSwapPromptType();

        /// <summary>
        /// OnCloseKnowledgeBase
        /// </summary>
        /// <param name="p_objKnowledgeBase">
        /// p_objKnowledgeBase
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result OnCloseKnowledgeBase(params object[] p_objKnowledgeBase)
        {
            Result res = Result.Success;

            //Check Object
            if ((p_objKnowledgeBase != null) && (p_objKnowledgeBase.Length > NullDefault.IntDefault)
                && (p_objKnowledgeBase[0] is GridState))
            {
                //Cast to GridState
                GridState gsKnowledgeBase = p_objKnowledgeBase[0] as GridState;

                //Get Key
                int iKnowledgeBaseKey = Converter.CastToInt(gsKnowledgeBase.SelectedKey);

                // Keys of 1 or less are treated as no selection.
                if (iKnowledgeBaseKey > 1)
                {
                    //Get Value
                    object objKnowledgeBaseDescription = gsKnowledgeBase.SelectedRows[0].Cells["KnowledgeBase.Description"].Value;

                    //Set value for View context
                    res += SetControlValueContaining(VContext.SourceID, objKnowledgeBaseDescription);

                    if (res.IsSuccess)
                    {
                        //Get caller id
                        string[] sControlName = VContext.SourceID.Split(
                                            System.Convert.ToChar("!"));

                        if (sControlName[NullDefault.IntDefault].Equals(m_QuantityFieldHelpGrid))
                        {
                            //Set Kbase key in hidden working textbox in Grid
                            res += SetKnowledgeBaseKey(iKnowledgeBaseKey,
                                    Converter.CastToString(sControlName[
                                    NullDefault.IntDefault]), "gcKnowledgeBaseKey");
                        }//End if (sControlName[NullDefault.IntDefault].Equals(m_QuantityFieldHelpGrid))
                        else
                            if (sControlName[NullDefault.IntDefault].Equals(m_QuantityItemHelpGrid))
                        {
                            //Set Kbase key in hidden working textbox in Grid
                            res += SetKnowledgeBaseKey(iKnowledgeBaseKey,
                                    Converter.CastToString(sControlName[
                                    NullDefault.IntDefault]), "gcKnowledgeBaseKey");
                        }//End if (sControlName[NullDefault.IntDefault].Equals(m_QuantityItemHelpGrid))
                        else
                            if (sControlName[NullDefault.IntDefault].Equals(m_QuantityFieldMoveOutHelpGrid))
                        {
                            //Set Kbase key in hidden working textbox in Grid
                            res += SetKnowledgeBaseKey(iKnowledgeBaseKey,
                                    Converter.CastToString(sControlName[
                                    NullDefault.IntDefault]), "gcQFMoveOutKnowledgeBaseKey");
                        }//End if (sControlName[NullDefault.IntDefault].Equals(m_QuantityFieldMoveOutHelpGrid))
                    }//End if (res.IsSuccess)
                }//End if (iKnowledgeBaseKey > 1)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.FAILEDOperation,
                        ResultSeverity.Error, "Unable to assign KnowledgeBase values " +
                        "to calling grid, error in OnCloseKnowledgeBase().");
                }//End else
            }//End if (p_objKnowledgeBase != null)

            return res;
        }//End OnCloseKnowledgeBase()

        /// <summary>
        /// RenderingPromptTypePageOnEdit
        /// </summary>
        /// <param name="p_objQuantityField">
        /// p_objQuantityField
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result RenderingPromptTypePageOnEdit(IQuantityField p_objQuantityField)
        {
            Result res = Result.Success;

            //GetPromptType
            object objPromptType = p_objQuantityField.PromptType;

            if (objPromptType != null)
            {
                //Rendering PromptType
                res += RendersQuantityField(objPromptType);
            }//End if (objPromptType != null)
            else
            {
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "PromptType not found in " +
                    "RenderingPromptTypePageOnEdit().");
            }//End else

            return res;
        }//End RenderingPromptTypePageOnEdit()

        /// <summary>
        /// RefreshQuantityItemGrid
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result RefreshQuantityItemGrid()
        {
            Result res = Result.Success;
            IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                   m_QUANTITYITEMS)
                                   as IQuantityItemCollection;

            if (objQuantityItems != null)
            {
                res += FillQuantityItemGrid(objQuantityItems, NullDefault.IntDefault);
            }//End if (objQuantityItems != null)
            else
            {
                //NULL object
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "QuantityItems not found in " +
                    "RefreshQuantityItemGrid().");
            }//End else

            return res;
        }//End RefreshQuantityItemGrid()

        #endregion Click Event Functions
        
        ///////////////////////////////////////////////////////////////////////////
        // Used Normal Functions
        ///////////////////////////////////////////////////////////////////////////
        #region Sub Functions

        /// <summary>
        /// ValidateQuantity
        /// </summary>
        /// <param name="iMaxQty">
        /// iMaxQty
        /// </param>
        /// <param name="iMinQty">
        /// iMinQty
        /// </param>
        /// <param name="maxUnlimited">
        /// maxUnlimited
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result ValidateQuantityField(int iMaxQty, int iMinQty,
                                             bool maxUnlimited, out bool bMaxMinQtyCheck)
        {
            Result res = Result.Success;
            bMaxMinQtyCheck = true;

            // Set default values
            IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                        as IQuantityField;

            //Validate max/min quantity.
            if (objQuantityField.MinimumQuantity
                != NullDefault.IntDefault)
            {
                // The field minimum must be at least the items' summed minimums. For example,
                // field min 2 with item mins 1 + 2 = 3 fails.
                if (objQuantityField.MinimumQuantity < iMinQty)
                {
                    bMaxMinQtyCheck = false;
                    res += base.SetValidationMessage(m_MinimumQuantityEditBox,
                                ServerApplication.Strings.LoadLocalString("QuantityFieldMintoohighMin", this));

                }//End if (objQuantityField.MinimumQuantity < iMinQty )
                else
                    if ((objQuantityField.MinimumQuantity > iMaxQty)
                        && (!maxUnlimited))
                {
                    bMaxMinQtyCheck = false;
                    res += base.SetValidationMessage(m_MaximumQuantityEditBox,
                                ServerApplication.Strings.LoadLocalString("QuantityFieldMaxtoolow", this));
                }//End if ((objQuantityField.MinimumQuantity > iMaxQty && !maxUnlimited))
            }//End if (objQuantityField.MinimumQuantity != NullDefault.IntDefault)

            // The field maximum is checked only when the minimum checks passed. It must be at
            // least the summed item minimums.
            if ((objQuantityField.MaximumQuantity != NullDefault.IntDefault)
                && (res.IsSuccess))
            {
                if ((objQuantityField.MaximumQuantity < iMinQty))
                {
                    bMaxMinQtyCheck = false;
                    res += base.SetValidationMessage(m_MinimumQuantityEditBox,
                                ServerApplication.Strings.LoadLocalString("QuantityFieldMintoohigh", this));

                }//End if (objQuantityField.MaximumQuantity < iMinQty)
            }//End if ((objQuantityField.MaximumQuantity != NullDefault.IntDefault)
             //      && (res.IsSuccess))
            return res;
        }//End ValidateQuantityField()

        /// <summary>
        /// Add New QuantityItem
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result AddNewQuantityItem()
        {
            Result res = Result.Success;

            //Get QuantityItems
            IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                   m_QUANTITYITEMS)
                                   as IQuantityItemCollection;

            if (objQuantityItems != null)
            {
                //New QuantityItem
                IQuantityItem objQuantityItem = CompList.GetByID(
                                              m_QUANTITYITEM)
                                              as IQuantityItem;

                if (objQuantityItem != null)
                {
                    //Initialize Integer To 0
                    int iDisplayOrder = NullDefault.IntDefault;
                    int iQuantityFieldKey = NullDefault.IntDefault;

                    //Get new QuantityFieldKey
                    res += GetQuantityFieldKey(ref iQuantityFieldKey);

                    if (res.IsSuccess)
                    {
                        //Incremented value
                        res += GetIncrementedValueQuantityItem(m_sQuantityItemDisplayOrder,
                                out iDisplayOrder);

                        if (res.IsSuccess)
                        {
                            // The staged item is tied to the current field key and placed after
                            // the highest display order.
                            objQuantityItem.QuantityField.QuantityFieldKey = iQuantityFieldKey;

                            objQuantityItem.DisplayOrder = iDisplayOrder;

                            objQuantityItem.Mode = m_ADD;
                        }//End if (res.IsSuccess)

                        //New QuanlityItem
                        IQuantityItem objNewQuantityItem = NewComponent(
                                              m_QUANTITYITEMMoniker, CurrentUser)
                                              as IQuantityItem;

                        if (objNewQuantityItem != null)
                        {
                            //Mode
                            objNewQuantityItem.Mode = m_ADD;

                            //Copy From
                            objNewQuantityItem.CopyFrom(objQuantityItem);

                            //Add
                            res += objQuantityItems.Add(objNewQuantityItem);
                        }//End if (objNewQuantityItem != null)
                        else
                        {
                            //NULL object
                            res += new Result(this, AppletResultCodes.NULLComponent,
                                ResultSeverity.Error, "QuantityItem not found in " +
                                "AddNewQuantityItem().");
                        }//End else
                    }//End if (res.IsSuccess)
                }//End if (objQuantityItem != null)
                else
                {
                    //NULL objex
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityItems not found in " +
                        "AddNewQuantityItem().");
                }//End else
            }//End if (objQuantityItems != null)

            return res;
        }//End AddNewQuantityItem();

        /// <summary>
        /// Display Message Box
        /// </summary>
        /// <param name="p_sMsgID">
        /// p_sMsgID
        /// </param>
        /// <param name="p_msgType">
        /// p_msgType
        /// </param>
        /// <param name="p_sEventMessage">
        /// p_sEventMessage
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result DisplayMessageBox(string p_sMsgID,
            CmdShowMessageBox.MessageBoxType p_msgType,
            string p_sEventMessage)
        {
            Result res = Result.Success;

            string sMessage = NullDefault.StringDefault;

            //Load Local Strings
            if (ServerApplication.Strings != null)
            {
                // No message is shown when the strings service is missing or the ID has no text.
                // The result can still be a success.
                res += ServerApplication.Strings.LoadLocalString(ref sMessage, this,
                        p_sMsgID);
            }

            if (res.IsSuccess && sMessage != null
                && sMessage.Length > NullDefault.IntDefault)
            {
                if (p_msgType == CmdShowMessageBox.MessageBoxType.Information_Yes_No)
                {

                    //Check For QuantityItem
                    if (p_sEventMessage.Equals(m_QuantityItemClose))
                    {
                        //Diplay Message Box
                        res = res + OpenMessageBox(sMessage, p_msgType, "Service Definition",
                            NullDefault.StringDefault, new EventDelegate(OnConfirmCloseQuantityItem),
                            CmdShowMessageBox.MessageBoxButton.No);

                    }//End if (p_sEventMessage == m_QuantityItemClose)
                    else
                    //Check Close Quantityfield
                    if (p_sEventMessage.Equals(m_QuantityFieldClose))
                    {
                        //Diplay Message Box
                        res = res + OpenMessageBox(sMessage, p_msgType, "Service Definition",
                            NullDefault.StringDefault, new EventDelegate(OnConfirmCloseQuantityField),
                            CmdShowMessageBox.MessageBoxButton.No);

                    }//End if (p_sEventMessage.Equals(m_QuantityFieldClose))
                    else
                    //Check For Deleting QuantityItem
                    if (p_sEventMessage.Equals(m_QuantityItemDelete))
                    {
                        //Diplay Message Box
                        res = res + OpenMessageBox(sMessage, p_msgType, "Service Definition",
                            NullDefault.StringDefault, new EventDelegate(OnConfirmDeleteQuantityItem),
                            CmdShowMessageBox.MessageBoxButton.No );

                    }//End if (p_sEventMessage.Equals(m_QuantityItemDelete))
                    else
                    //PromptType changed Warning
                    if (p_sEventMessage.Equals(m_PromptTypeWarning))
                    {
                        //Diplay Message Box
                        res = res + OpenMessageBox(sMessage, p_msgType, "Service Definition",
                            NullDefault.StringDefault, new EventDelegate(OnPromptTypeWarning),
                            CmdShowMessageBox.MessageBoxButton.No);
                    }//End if (p_sEventMessage.Equals(m_PromptTypeWarning))
                }//End if (p_msgType == CmdShowMessageBox.MessageBoxType.Information_Yes_No)
                else
                {
                    //Display Ok MsgBox
                    res = res + VisualApplet.OpenMessageBox("Service Definition",
                                sMessage, Page);
                }//End else
            }//End if (res.IsSuccess && sMessage != null...)

            return res;
        }//End DisplayMessageBox()

        /// <summary>
        /// Display PopUps
        /// </summary>
        /// <param name="p_sMsgID">
        /// p_sMsgID
        /// </param>
        /// <param name="p_sControlName">
        /// p_sControlName
        /// </param>
        /// <param name="p_sReturnMessage">
        /// p_sReturnMessage
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result DisplayPopupMessage(string p_sMsgID, string p_sControlName,
                                         out string p_sReturnMessage)
        {
            Result res = Result.Success;
            string sMessage = NullDefault.StringDefault;

            //Load Local Strings
            if (ServerApplication.Strings != null)
            {
                res += ServerApplication.Strings.LoadLocalString(ref sMessage, this,
                        p_sMsgID);
            }

            if (res.IsSuccess && sMessage != null
                && sMessage.Length > NullDefault.IntDefault)
            {
                // The message is shown beside the named control rather than as a dialog.
                res += Page.AddCommand(new CmdSetValidationMsg(p_sControlName, sMessage));
            }//End if (sMessage != null && sMessage.Length > NullDefault.IntDefault)
            
            // The loaded text is handed back so the caller can put it in the error result.
            p_sReturnMessage = sMessage;
            return res;
        }//End DisplayPopupMessage()

        /// <summary>
        /// Display PopUps
        /// </summary>
        /// <param name="p_sMsgID">
        /// p_sMsgID
        /// </param>
        /// <param name="p_sControlName">
        /// p_sControlName
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result DisplayPopupMessage(string p_sMsgID, string p_sControlName)
        {
            Result res = Result.Success;
            string sMessage = NullDefault.StringDefault;

            //Load Local Strings
            if (ServerApplication.Strings != null)
            {
                res += ServerApplication.Strings.LoadLocalString(ref sMessage, this,
                        p_sMsgID);
            }

            if (res.IsSuccess && sMessage != null
                && sMessage.Length > NullDefault.IntDefault)
            {
                res += Page.AddCommand(new CmdSetValidationMsg(p_sControlName, sMessage));
            }//End if (sMessage != null && sMessage.Length > NullDefault.IntDefault)
            return res;
        }//End DisplayPopupMessage()

        /// <summary>
        /// Define QuantityFieldHelp DataTable
        /// </summary>
        /// <param name="p_dtQuantityFieldHelp">
        /// p_dtQuantityFieldHelp
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result DefineQuantityFieldHelpDataTable(System.Data.DataTable p_dtQuantityFieldHelp)
        {
            Result res = Result.Success;

            try
            {
                //Define DataTable
                if (p_dtQuantityFieldHelp != null)
                {
                    // Column order here is the order that Rows.Add calls across the applet rely
                    // on.
                    p_dtQuantityFieldHelp.Columns.Add(new System.Data.DataColumn("gcQuantityFieldHelpKey",
                                                    typeof(int)));
                    p_dtQuantityFieldHelp.Columns.Add(new System.Data.DataColumn("gcQuantityFieldKey",
                                                    typeof(int)));
                    p_dtQuantityFieldHelp.Columns.Add(new System.Data.DataColumn("gcKnowledgeBaseKey",
                                                    typeof(int)));
                    p_dtQuantityFieldHelp.Columns.Add(new System.Data.DataColumn("gcDisplayOrder",
                                                    typeof(int)));
                    p_dtQuantityFieldHelp.Columns.Add(new System.Data.DataColumn("gcLinkText",
                                                    typeof(string)));
                    p_dtQuantityFieldHelp.Columns.Add(new System.Data.DataColumn("gcKnowledgeBaseDescription",
                                                    typeof(string)));
                    p_dtQuantityFieldHelp.Columns.Add(new System.Data.DataColumn("gcStatus",
                                                    typeof(string)));
                }//End if (p_dtQuantityFieldHelp != null)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Operation Faield in DefineQuantityFieldHelpDataTable().");
            }//End catch

            return res;
        }//End DefineQuantityFieldHelpDataTable()

        /// <summary>
        /// Define QuantityFieldMoveOutHelp DataTable
        /// </summary>
        /// <param name="p_dtQuantityFieldMoveOutHelp">
        /// p_dtQuantityFieldMoveOutHelp
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result DefineQuantityFieldMoveOutHelpDataTable(System.Data.DataTable p_dtQuantityFieldMoveOutHelp)
        {
            Result res = Result.Success;

            try
            {
                //Define DataTable
                if (p_dtQuantityFieldMoveOutHelp != null)
                {
                    p_dtQuantityFieldMoveOutHelp.Columns.Add(new System.Data.DataColumn("gcQuantityFieldMoveOutHelpKey",
                                                    typeof(int)));
                    p_dtQuantityFieldMoveOutHelp.Columns.Add(new System.Data.DataColumn("gcMoveOutQuantityFieldKey",
                                                    typeof(int)));
                    p_dtQuantityFieldMoveOutHelp.Columns.Add(new System.Data.DataColumn("gcQFMoveOutKnowledgeBaseKey",
                                                    typeof(int)));
                    p_dtQuantityFieldMoveOutHelp.Columns.Add(new System.Data.DataColumn("gcQFMoveOutDisplayOrder",
                                                    typeof(int)));
                    p_dtQuantityFieldMoveOutHelp.Columns.Add(new System.Data.DataColumn("gcQFMoveOutLinkText",
                                                    typeof(string)));
                    p_dtQuantityFieldMoveOutHelp.Columns.Add(new System.Data.DataColumn("gcQFMoveOutKnowledgeBaseDescription",
                                                    typeof(string)));
                    p_dtQuantityFieldMoveOutHelp.Columns.Add(new System.Data.DataColumn("gcStatus",
                                                    typeof(string)));
                }//End if (p_dtQuantityFieldMoveOutHelp != null)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Operation Faield in DefineQuantityFieldMoveOutHelpDataTable().");
            }//End catch

            return res;
        }//End DefineQuantityFieldMoveOutHelpDataTable()

        /// <summary>
        /// Define QuantityItem DataTable
        /// </summary>
        /// <param name="p_dtQuantityItem">
        /// p_dtQuantityItem
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result DefineQuantityItemDataTable(System.Data.DataTable p_dtQuantityItem)
        {
            Result res = Result.Success;

            try
            {
                //Define DataTable
                if (p_dtQuantityItem != null)
                {
                    // Column order must match the Rows.Add call in FillQuantityItemGrid.
                    p_dtQuantityItem.Columns.Add(new System.Data.DataColumn("gcQIDisplayOrder",
                                                    typeof(int)));
                    p_dtQuantityItem.Columns.Add(new System.Data.DataColumn(m_sQuantityItemKeyLocallyGenerated,
                                                    typeof(int)));
                    p_dtQuantityItem.Columns.Add(new System.Data.DataColumn("gcQuantityItemQuantityFieldKey",
                                                    typeof(int)));
                    p_dtQuantityItem.Columns.Add(new System.Data.DataColumn("gcItemType",
                                                    typeof(string)));
                    p_dtQuantityItem.Columns.Add(new System.Data.DataColumn("gcDescription",
                                                    typeof(string)));
                    p_dtQuantityItem.Columns.Add(new System.Data.DataColumn("gcDefault",
                                                    typeof(string)));
                    p_dtQuantityItem.Columns.Add(new System.Data.DataColumn("gcMin",
                                                    typeof(int)));
                    p_dtQuantityItem.Columns.Add(new System.Data.DataColumn("gcMax",
                                                    typeof(int)));
                }//End if (p_dtQuantityItem != null)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Operation Faield in DefineQuantityItemDataTable().");
            }//End catch

            return res;
        }//End DefineQuantityItemDataTable()

        /// <summary>
        /// Define QuantityItemHelp DataTable
        /// </summary>
        /// <param name="p_dtQuantityItemHelp">
        /// p_dtQuantityItemHelp
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result DefineQuantityItemHelpDataTable(System.Data.DataTable p_dtQuantityItemHelp)
        {
            Result res = Result.Success;

            try
            {
                //Define DataTable
                if (p_dtQuantityItemHelp != null)
                {
                    // Column order must match the Rows.Add calls for item help rows.
                    p_dtQuantityItemHelp.Columns.Add(new System.Data.DataColumn("gcQuantityItemHelpKey",
                                                    typeof(int)));
                    p_dtQuantityItemHelp.Columns.Add(new System.Data.DataColumn(m_sQuantityItemKeyLocallyGenerated,
                                                    typeof(int)));
                    p_dtQuantityItemHelp.Columns.Add(new System.Data.DataColumn("gcKnowledgeBaseKey",
                                                    typeof(int)));
                    p_dtQuantityItemHelp.Columns.Add(new System.Data.DataColumn("gcDisplayOrder",
                                                    typeof(int)));
                    p_dtQuantityItemHelp.Columns.Add(new System.Data.DataColumn("gcLinkText",
                                                    typeof(string)));
                    p_dtQuantityItemHelp.Columns.Add(new System.Data.DataColumn("gcKnowledgeBaseDescription",
                                                    typeof(string)));
                    p_dtQuantityItemHelp.Columns.Add(new System.Data.DataColumn("gcStatus",
                                                    typeof(string)));
                }//End if (p_dtQuantityItemHelp != null)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Operation Faield in DefineQuantityItemHelpDataTable().");
            }//End catch

            return res;
        }//End DefineQuantityItemHelpDataTable()

        /// <summary>
        /// Edit QuantityItem
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result EditQuantityItem()
        {
            Result res = Result.Success;

          //Get objQuantityItems
            IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                   m_QUANTITYITEMS)
                                   as IQuantityItemCollection;

            if (objQuantityItems != null)
            {
                //New QuantityItem
                IQuantityItem objQuantityItem = CompList.GetByID(
                                              m_QUANTITYITEM)
                                              as IQuantityItem;

                if (objQuantityItem != null)
                {
                    foreach (IQuantityItem objExistingQuantityItem in objQuantityItems)
                    {
                        //Check for required QuantityItem
                        if (objExistingQuantityItem.QuantityItemKey
                            == objQuantityItem.QuantityItemKey)
                        {
                            //Check for 2nd Time Update
                            if (objExistingQuantityItem.Mode.Equals(NullDefault.StringDefault))
                            {
                                //Mode
                                objExistingQuantityItem.Mode = m_UPDATE;
                            }//End if 

                            //Assign Common Value
                            objExistingQuantityItem.Title = objQuantityItem.Title;
                            objExistingQuantityItem.Description = objQuantityItem.Description;
                            objExistingQuantityItem.DefaultQuantity =
                                                objQuantityItem.DefaultQuantity;
                            objExistingQuantityItem.MinumumQuantity =
                                                objQuantityItem.MinumumQuantity;
                            objExistingQuantityItem.MaximumQuantity =
                                                objQuantityItem.MaximumQuantity;

                            //QuantityField
                            IQuantityField objQuantityField = CompList.GetByID(
                                                  m_QUANTITYFIELD)
                                                  as IQuantityField;

                            if (objQuantityField != null)
                            {
                                string sPromptType = Converter.CastToString(
                                    objQuantityField.PromptType).ToUpper();

                                // Only the text fields that belong to the current prompt type are
                                // copied.
                                if (sPromptType.Equals(Converter.CastToString(
                                    MoveInItemPromptType.TextLinks).ToUpper()))
                                {
                                    objExistingQuantityItem.IsDefault = objQuantityItem.IsDefault;
                                    objExistingQuantityItem.IncrementLinkText =
                                                        objQuantityItem.IncrementLinkText;
                                    objExistingQuantityItem.PostIncrementLinkText =
                                                        objQuantityItem.PostIncrementLinkText;

                                    break;
                                }//End if (sPromptType == TextLinks)
                                else
                                    if (sPromptType.Equals(Converter.CastToString(
                                    MoveInItemPromptType.RadioButtons).ToUpper()))
                                {
                                    objExistingQuantityItem.IsDefault = objQuantityItem.IsDefault;
                                    objExistingQuantityItem.RadioButtonText =
                                                objQuantityItem.RadioButtonText;

                                    break;
                                }//End else if (sPromptType == RadioButtons)
                                else
                                    if (sPromptType.Equals(Converter.CastToString(
                                    MoveInItemPromptType.NumericFields).ToUpper()))
                                {
                                    objExistingQuantityItem.NumericFieldText =
                                                objQuantityItem.NumericFieldText; ;

                                    break;
                                }//End else if (sPromptType == NumericFields)
                            }//End if (objQuantityField != null)
                            else
                            {
                                //NULL Object
                                res += new Result(this, AppletResultCodes.NULLCompList,
                                    ResultSeverity.Error, "QuantityField not found in " +
                                    "EditQuantityItem().");
                            }//End else

                            break;
                        }//End if (objExistingQuantityItem.QuantityItemKey == objQuantityItem.QuantityItemKey)
                    }//End foreach (IQuantityItem objExistingQuantityItem in objQuantityItems)

                }//End if (objQuantityItem != null)
                else
                {
                    //NULL Object
                    res += new Result(this, AppletResultCodes.NULLCompList,
                        ResultSeverity.Error, "QuantityItem not found in " +
                        "EditQuantityItem().");
                }//End else
            }//End if (objQuantityItems != null)
            else
            {
                //NULL objex
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityItems not found in " +
                    "EditQuantityItem().");
            }//End else
            return res;
        }//End EditQuantityItem();

        /// <summary>
        /// Fill Quantity Item Grid
        /// </summary>
        /// <param name="p_objQuantityItems">
        /// p_objQuantityItems
        /// </param>
        /// <param name="p_iDisplayOrder">
        /// p_iDisplayOrder
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        public Result FillQuantityItemGrid(IQuantityItemCollection p_objQuantityItems,
                                           int p_iDisplayOrder)
        {
            Result res = Result.Success;

            try
            {
                //Table
                System.Data.DataTable dtQuantityItem = new DataTable();

                //Define Used
                res += DefineQuantityItemDataTable(dtQuantityItem);

                if (res.IsSuccess)
                {
                    //Begin for
                    foreach (IQuantityItem objQuantityItem in p_objQuantityItems)
                    {
                        if (objQuantityItem.Mode != m_DELETE)
                        {
                            // A display order of 0 means no removal, so nothing is shifted.
                            // Otherwise each item after the removed position moves up one.
                            if ((objQuantityItem.DisplayOrder > p_iDisplayOrder)
                                && (p_iDisplayOrder != 0))
                            {
                                objQuantityItem.DisplayOrder = objQuantityItem.DisplayOrder - 1;

                                // A stored item that is moved is marked UPDATE so its new order is
                                // saved.
                                if (objQuantityItem.Mode != m_ADD)
                                {
                                    //Set UPDate, Insted of ADD for rearrange
                                    objQuantityItem.Mode = m_UPDATE;
                                }//End if (objQuantityItem.Mode != m_ADD)
                            }//End if ((objQuantityItem.DisplayOrder > p_iDisplayOrder)
                             //   && (p_iDisplayOrder != 0))

                            dtQuantityItem.Rows.Add(
                                objQuantityItem.DisplayOrder,
                                objQuantityItem.QuantityItemKey,
                                objQuantityItem.QuantityField.QuantityFieldKey,
                                objQuantityItem.Title,
                                objQuantityItem.Description,
                                objQuantityItem.DefaultQuantity,
                                objQuantityItem.MinumumQuantity,
                                objQuantityItem.MaximumQuantity);
                        }//End
                    }//End foreach (IQuantityItem objQuantityItem in p_objQuantityItems)

                    // Assign Our View with this DataTable
                    Grid gdControl = FindControl(m_QuantityFieldItemTypeGrid)
                                    as Grid;

                    // The grid control exists only on a full page render. On a callback the grid's
                    // posted state is filled instead.
                    if (gdControl != null)
                    {
                        //Bind Grid
                        res += gdControl.AddData(dtQuantityItem);
                    }//End if (gdControl != null)
                    else
                    {
                        //Oblect obtained from key
                        Object objControlValue = GetControlValueContaining(m_QuantityFieldItemTypeGrid);

                        if (objControlValue != null)
                        {
                            //Casting with GridState
                            GridState gState = objControlValue as GridState;
                            //Bind Grid
                            res += gState.AddData(dtQuantityItem);
                        }//End if (objControlValue != null)
                        else
                        {
                            //Null object
                            res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                ResultSeverity.Error, "QuantityFieldItemTypeGrid not found in " +
                                "FillQuantityItemGrid().");
                        }//End else
                    }//End else
                }//End if (res.IsSuccess)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Operation Faield in FillQuantityItemGrid().");
            }//End catch

            return res;
        }//End FillQuantityItemGrid()

        /// <summary>
        /// Fill DropDownBox PromptType
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result FillPromptType()
        {
            Result res = Result.Success;

            DropDownBox ddPromptType = FindControl(m_PROMPTTYPEDropDownBox)
                                    as DropDownBox;

            if (ddPromptType != null)
            {
                // Adding attribute Types
                ddPromptType.Items.Add(new DropDownItem(m_TextLinks,
                    Converter.CastToString(MoveInItemPromptType.TextLinks),
                    NullDefault.StringDefault));

                ddPromptType.Items.Add(new DropDownItem(m_RadioButtons,
                    Converter.CastToString(MoveInItemPromptType.RadioButtons),
                    NullDefault.StringDefault));

                ddPromptType.Items.Add(new DropDownItem(m_NumericFields,
                    Converter.CastToString(MoveInItemPromptType.NumericFields),
                    NullDefault.StringDefault));
            }//End if (ddPromptType != null)

            return res;
        }//End Fill DropDownBox PromptType

        /// <summary>
        /// Fill QuantityFieldHelp Grid
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : NULL Or "UNABLE TO SORT SEARCH OPTION DataTable"
        /// </returns>
        private Result FillQuantityFieldHelpGrid()
        {
            Result res = Result.Success;

            try
            {
                //Get DataTable State
                Object objQuantityFieldHelpDataTable = GetStateValue(m_SVQUANTITYFIELDHELPDataTable);

                //Check for null object
                if (objQuantityFieldHelpDataTable != null)
                {
                    //Casting with DataTable
                    System.Data.DataTable dtQuantityFieldHelpGridData = objQuantityFieldHelpDataTable as System.Data.DataTable;

                    //Table
                    System.Data.DataTable dtQuantityFieldHelp = new DataTable();

                    //Define Used
                    res += DefineQuantityFieldHelpDataTable(dtQuantityFieldHelp);

                    if (res.IsSuccess)
                    {
                        int iQuantityFieldKey = NullDefault.IntDefault;
                        res += GetQuantityFieldKey(ref iQuantityFieldKey);

                        if (res.IsSuccess)
                        {
                            //Get Live Rows
                            string sFilter = "gcStatus <> 'DELETE' and " + 
                                "gcStatus <> 'DeletedLocally'";
                            DataRow[] drQuantityFieldHelpResultCollection =
                                            dtQuantityFieldHelpGridData.Select(
                                            sFilter, "gcDisplayOrder ASC");

                            foreach (DataRow dr in drQuantityFieldHelpResultCollection)
                            {
                                dtQuantityFieldHelp.Rows.Add(
                                                Converter.CastToString(
                                                dr["gcQuantityFieldHelpKey"]),
                                                Converter.CastToString(
                                                dr["gcQuantityFieldKey"]),
                                                Converter.CastToInt(
                                                dr["gcKnowledgeBaseKey"]),
                                                Converter.CastToInt(
                                                dr["gcDisplayOrder"]),
                                                Converter.CastToString(
                                                dr["gcLinkText"]),
                                                Converter.CastToString(
                                                dr["gcKnowledgeBaseDescription"]),
                                                Converter.CastToString(
                                                dr["gcStatus"]));
                            }//End foreach (DataRow dr in drQuantityFieldHelpResultCollection)
                            // Assign Our View with this DataTable
                            Grid gdControl = FindControl(m_QuantityFieldHelpGrid)
                                            as Grid;

                            if (gdControl != null)
                            {
                                //Bind Grid
                                res += gdControl.AddData(dtQuantityFieldHelp);
                            }//End if (gdControl != null)
                            else
                            {
                                //Oblect obtained from key
                                Object objControlValue = GetControlValueContaining(m_QuantityFieldHelpGrid);

                                //Check for null object
                                if (objControlValue != null)
                                {
                                    //Casting with GridState
                                    GridState grid = objControlValue as GridState;

                                    if (grid != null)
                                    {
                                        //Bind Grid
                                        res += grid.AddData(dtQuantityFieldHelp);
                                    }//End if (grid != null)
                                    else
                                    {
                                        //Null object
                                        res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                            ResultSeverity.Error, "Grid not found in " +
                                            "FillQuantityFieldHelpGrid().");
                                    }//End else
                                }//End if (objControlValue != null)
                                else
                                {
                                    //Null object
                                    res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                        ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                                        "FillQuantityFieldHelpGrid().");
                                }//End else
                            }//End else
                        }//End if (res.IsSuccess)

                    }//End if (res.IsSuccess)
                    else
                    {
                        res += new Result(this, AppletResultCodes.FAILEDOperation,
                            ResultSeverity.Error, "Unable to define DataTable in " +
                            "FillQuantityFieldHelpGrid().");
                    }//End else
                }//End if (objQuantityFieldHelpDataTable != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLSTATEValue,
                        ResultSeverity.Error, "Unable to find DataTable in " +
                        "FillQuantityFieldHelpGrid().");
                }//End else
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to sort Search Option DataTable in " +
                    "FillQuantityFieldHelpGrid().");
            }//End catch

            return res;
        }//End FillQuantityFieldHelpGrid()

        /// <summary>
        /// Fill QuantityFieldMoveOutHelp Grid
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : NULL Or "UNABLE TO SORT SEARCH OPTION DataTable"
        /// </returns>
        private Result FillQuantityFieldMoveOutHelpGrid()
        {
            Result res = Result.Success;

            try
            {
                //Get DataTable State
                Object objQuantityFieldMoveOutHelpDataTable = GetStateValue(m_SVQUANTITYFIELDMOVEOUTHELPDataTable);

                //Check for null object
                if (objQuantityFieldMoveOutHelpDataTable != null)
                {
                    //Casting with DataTable
                    System.Data.DataTable dtQuantityFieldMoveOutHelpGridData =
                                    objQuantityFieldMoveOutHelpDataTable as System.Data.DataTable;

                    //Table
                    System.Data.DataTable dtQuantityFieldMoveOutHelp =
                                            new DataTable();

                    //Define Used
                    res += DefineQuantityFieldMoveOutHelpDataTable(
                                                dtQuantityFieldMoveOutHelp);

                    if (res.IsSuccess)
                    {
                        int iQuantityFieldKey = NullDefault.IntDefault;
                        res += GetQuantityFieldKey(ref iQuantityFieldKey);

                        if (res.IsSuccess)
                        {
                            //Get Live Rows
                            string sFilter = "gcStatus <> 'DELETE' and " +
                                "gcStatus <> 'DeletedLocally'";
                            DataRow[] drQuantityFieldMoveOutHelpResultCollection =
                                            dtQuantityFieldMoveOutHelpGridData.Select(sFilter,
                                            "gcQFMoveOutDisplayOrder ASC");

                            foreach (DataRow dr in drQuantityFieldMoveOutHelpResultCollection)
                            {
                                dtQuantityFieldMoveOutHelp.Rows.Add(
                                                Converter.CastToString(
                                                dr["gcQuantityFieldMoveOutHelpKey"]),
                                                Converter.CastToString(
                                                dr["gcMoveOutQuantityFieldKey"]),
                                                Converter.CastToInt(
                                                dr["gcQFMoveOutKnowledgeBaseKey"]),
                                                Converter.CastToInt(
                                                dr["gcQFMoveOutDisplayOrder"]),
                                                Converter.CastToString(
                                                dr["gcQFMoveOutLinkText"]),
                                                Converter.CastToString(
                                                dr["gcQFMoveOutKnowledgeBaseDescription"]),
                                                Converter.CastToString(
                                                dr["gcStatus"]));
                            }//End foreach (DataRow dr in drQuantityFieldMoveOutHelpResultCollection)
                            // Assign Our View with this DataTable
                            Grid gdControl = FindControl(m_QuantityFieldMoveOutHelpGrid)
                                            as Grid;

                            if (gdControl != null)
                            {
                                //Bind Grid
                                res += gdControl.AddData(dtQuantityFieldMoveOutHelp);
                            }//End if (gdControl != null)
                            else
                            {
                                //Oblect obtained from key
                                Object objControlValue = GetControlValueContaining(m_QuantityFieldMoveOutHelpGrid);

                                //Check for null object
                                if (objControlValue != null)
                                {
                                    //Casting with GridState
                                    GridState grid = objControlValue as GridState;

                                    if (grid != null)
                                    {
                                        //Bind Grid
                                        res += grid.AddData(dtQuantityFieldMoveOutHelp);
                                    }//End if (grid != null)
                                    else
                                    {
                                        //Null object
                                        res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                            ResultSeverity.Error, "Grid not found in " +
                                            "FillQuantityFieldMoveOutHelpGrid().");
                                    }//End else
                                }//End if (objControlValue != null)
                                else
                                {
                                    //Null object
                                    res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                        ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                                        "FillQuantityFieldMoveOutHelpGrid().");
                                }//End else
                            }//End else
                        }//End if (res.IsSuccess)

                    }//End if (res.IsSuccess)
                    else
                    {
                        res += new Result(this, AppletResultCodes.FAILEDOperation,
                            ResultSeverity.Error, "Unable to define DataTable in " +
                            "FillQuantityFieldMoveOutHelpGrid().");
                    }//End else
                }//End if (objQuantityFieldMoveOutHelpDataTable != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLSTATEValue,
                        ResultSeverity.Error, "Unable to find DataTable in " +
                        "FillQuantityFieldMoveOutHelpGrid().");
                }//End else
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to sort Search Option DataTable in " +
                    "FillQuantityFieldMoveOutHelpGrid().");
            }//End catch

            return res;
        }//End FillQuantityFieldMoveOutHelpGrid()

        /// <summary>
        /// Fill QuantityFieldHelpCollection to QuantityFieldHelp DataTable
        /// </summary>
        /// <param name="p_objQuantityFieldHelps">
        /// p_objQuantityFieldHelps
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result FillQuantityFieldHelpGridCollection(
                                IQuantityFieldHelpCollection p_objQuantityFieldHelps)
        {
            Result res = Result.Success;

            try
            {
                //Table
                System.Data.DataTable dtQuantityFieldHelp = new DataTable();

                //Define Used
                res += DefineQuantityFieldHelpDataTable(dtQuantityFieldHelp);

                if (res.IsSuccess)
                {
                    //Begin for
                    foreach (IQuantityFieldHelp objQuantityFieldHelp in p_objQuantityFieldHelps)
                    {
                        if( objQuantityFieldHelp.Mode != m_DELETE)
                        {
                        // Loaded rows get an empty status, which marks them as unchanged until an
                        // edit, delete or renumber sets one.
                        dtQuantityFieldHelp.Rows.Add(objQuantityFieldHelp.QuantityFieldHelpKey,
                                              objQuantityFieldHelp.QuantityField.QuantityFieldKey,
                                              objQuantityFieldHelp.KnowledgeBase.KnowledgeBaseKey,
                                              objQuantityFieldHelp.DisplayOrder,
                                              objQuantityFieldHelp.HelpLinkText,
                                              objQuantityFieldHelp.KnowledgeBase.Description,
                                              NullDefault.StringDefault);
                           }//End if
                    }//End foreach (IQuantityFieldHelp objQuantityFieldHelp in p_objQuantityFieldHelps)

                    //Accept Change
                    dtQuantityFieldHelp.AcceptChanges();

                    //Save In State
                    this.SaveStateValue(m_SVQUANTITYFIELDHELPDataTable, dtQuantityFieldHelp);

                    // Assign Our View with this DataTable
                    Grid gdControl = FindControl(m_QuantityFieldHelpGrid)
                                    as Grid;

                    if (gdControl != null)
                    {
                        //Bind Grid
                        res += gdControl.AddData(dtQuantityFieldHelp);
                    }//End if (gdControl != null)
                    else
                    {
                        //Oblect obtained from key
                        Object objControlValue = GetControlValueContaining(m_QuantityFieldHelpGrid);

                        if (objControlValue != null)
                        {
                            //Casting with GridState
                            GridState gState = objControlValue as GridState;

                            //Bind Grid
                            res += gState.AddData(dtQuantityFieldHelp);
                        }//End if (objControlValue != null)
                        else
                        {
                            //Null object
                            res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                                "FillQuantityFieldHelpGridCollection().");
                        }//End else
                    }//End else
                }//End if (res.IsSuccess)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Operation Faield in " +
                    "FillQuantityFieldHelpGridCollection().");
            }//End catch

            return res;
        }//End FillQuantityFieldHelpGridCollection()

        /// <summary>
        /// Fill QuantityFieldMoveOutHelpCollection to QuantityFieldMoveOutHelp DataTable
        /// </summary>
        /// <param name="p_objQuantityFieldMoveOutHelps">
        /// p_objQuantityFieldMoveOutHelps
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result FillQuantityFieldMoveOutHelpGridCollection(
                                IQuantityFieldMoveOutHelpCollection p_objQuantityFieldMoveOutHelps)
        {
            Result res = Result.Success;

            try
            {
                //Table
                System.Data.DataTable dtQuantityFieldMoveOutHelp = new DataTable();

                //Define Used
                res += DefineQuantityFieldMoveOutHelpDataTable(dtQuantityFieldMoveOutHelp);

                if (res.IsSuccess)
                {
                    //Begin for
                    foreach (IQuantityFieldMoveOutHelp objQuantityFieldMoveOutHelp in
                        p_objQuantityFieldMoveOutHelps)
                    {
                        if (objQuantityFieldMoveOutHelp.Mode != m_DELETE)
                        {
                            dtQuantityFieldMoveOutHelp.Rows.Add(
                                                  objQuantityFieldMoveOutHelp.QuantityFieldMoveOutHelpKey,
                                                  objQuantityFieldMoveOutHelp.QuantityField.QuantityFieldKey,
                                                  objQuantityFieldMoveOutHelp.KnowledgeBase.KnowledgeBaseKey,
                                                  objQuantityFieldMoveOutHelp.DisplayOrder,
                                                  objQuantityFieldMoveOutHelp.HelpLinkText,
                                                  objQuantityFieldMoveOutHelp.KnowledgeBase.Description,
                                                  NullDefault.StringDefault);
                        }//End if
                    }//End foreach (IQuantityFieldMoveOutHelp objQuantityFieldMoveOutHelp in p_objQuantityFieldMoveOutHelps)

                    //Accept Change
                    dtQuantityFieldMoveOutHelp.AcceptChanges();

                    //Save In State
                    this.SaveStateValue(m_SVQUANTITYFIELDMOVEOUTHELPDataTable, dtQuantityFieldMoveOutHelp);

                    // Assign Our View with this DataTable
                    Grid gdControl = FindControl(m_QuantityFieldMoveOutHelpGrid)
                                    as Grid;

                    if (gdControl != null)
                    {
                        //Bind Grid
                        res += gdControl.AddData(dtQuantityFieldMoveOutHelp);
                    }//End if (gdControl != null)
                    else
                    {
                        //Oblect obtained from key
                        Object objControlValue = GetControlValueContaining(m_QuantityFieldMoveOutHelpGrid);

                        if (objControlValue != null)
                        {
                            //Casting with GridState
                            GridState gState = objControlValue as GridState;

                            //Bind Grid
                            res += gState.AddData(dtQuantityFieldMoveOutHelp);
                        }//End if (objControlValue != null)
                        else
                        {
                            //Null object
                            res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                                "FillQuantityFieldMoveOutHelpGridCollection().");
                        }//End else
                    }//End else
                }//End if (res.IsSuccess)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Operation Faield in " +
                    "FillQuantityFieldMoveOutHelpGridCollection().");
            }//End catch

            return res;
        }//End FillQuantityFieldMoveOutHelpGridCollection()

        /// <summary>
        /// Fill QuantityItemHelp To Grid
        /// </summary>
        /// <param name="p_iQuantityItemKey">
        /// p_iQuantityItemKey
        /// </param>
        /// <returns>
        /// Result  : NULL Or "UNABLE TO SORT SEARCH OPTION DataTable"
        /// </returns>
        private Result FillQuantityItemHelpGrid(int p_iQuantityItemKey)
        {
            Result res = Result.Success;

            //Get DataTable State
            Object objQuantityItemHelpDataTable = GetStateValue(m_SVQUANTITYITEMHELPDataTable);

            //Check for null object
            if (objQuantityItemHelpDataTable != null)
            {
                //Casting with DataTable
                System.Data.DataTable dtQuantityItemHelpGridData = objQuantityItemHelpDataTable as System.Data.DataTable;

                try
                {
                    //Get Live Rows that matches QuantityItemKey
                    string sFilter = m_sQuantityItemKeyLocallyGenerated + " = " + 
                        p_iQuantityItemKey + " and "  +
                        "gcStatus <> 'DELETE' and " + 
                        "gcStatus <> 'DeletedLocally'";

                    DataRow[] drQuantityItemHelpResultCollection = 
                         dtQuantityItemHelpGridData.Select(sFilter,
                         "gcDisplayOrder ASC");
                    
                     //Query
                    System.Data.DataTable dtQuantityItemHelp = new DataTable();

                    //Define Used
                    res += DefineQuantityItemHelpDataTable(dtQuantityItemHelp);

                    if (res.IsSuccess)
                    {
                        //Foreach
                        foreach (DataRow dr in drQuantityItemHelpResultCollection)
                        {
                            try
                            {
                                dtQuantityItemHelp.Rows.Add(Converter.CastToString(
                                                dr["gcQuantityItemHelpKey"]),
                                                Converter.CastToString(
                                                dr[m_sQuantityItemKeyLocallyGenerated]),
                                                Converter.CastToInt(
                                                dr["gcKnowledgeBaseKey"]),
                                                Converter.CastToInt(
                                                dr["gcDisplayOrder"]),
                                                Converter.CastToString(
                                                dr["gcLinkText"]),
                                                Converter.CastToString(
                                                dr["gcKnowledgeBaseDescription"]),
                                                Converter.CastToString(
                                                dr["gcStatus"]));
                            }//End try
                            catch
                            {
                                res += new Result(this, AppletResultCodes.FAILEDOperation,
                                    ResultSeverity.Error, "Unable to add rows in DataTable " +
                                    "in FillQuantityItemHelpGrid().");
                            }//End catch
                        }//End foreach (DataRow dr in drQuantityItemHelpResultCollection)
                        // Assign Our View with this DataTable
                        if (res.IsSuccess)
                        {
                            Grid gdControl = FindControl(m_QuantityItemHelpGrid)
                                            as Grid;

                            if (gdControl != null)
                            {
                                //Bind Grid
                                res += gdControl.AddData(dtQuantityItemHelp);
                            }//End if (gdControl != null)
                            else
                            {
                                //Oblect obtained from key
                                Object objControlValue = GetControlValueContaining(m_QuantityItemHelpGrid);

                                if (objControlValue != null)
                                {
                                    //Casting with GridState
                                    GridState gState = objControlValue as GridState;

                                    //Bind Grid
                                    res += gState.AddData(dtQuantityItemHelp);
                                }//End if (objControlValue != null)
                                else
                                {
                                    //Null object
                                    res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                        ResultSeverity.Error, "QuantityItemHelpGrid  not found in " +
                                        "FillQuantityItemHelpGrid().");
                                }//End else
                            }//End else
                        }//End if (res.IsSuccess)
                    }//End if (res.IsSuccess)
                }//End try
                catch
                {
                    res += new Result(this, AppletResultCodes.FAILEDOperation,
                        ResultSeverity.Error, "Unable to add rows in DataTable " +
                        "in FillQuantityItemHelpGrid().");
                }//End catch
            }//End if (objQuantityItemHelpDataTable != null)
            else
            {
                //Null Object
                res += new Result(this, AppletResultCodes.NULLSTATEValue,
                    ResultSeverity.Error, "QuantityItemHelps  not found in " +
                    "FillQuantityItemHelpGrid().");
            }//End else

            return res;
        }//End FillQuantityItemHelpGrid()

        /// <summary>
        /// Fill QuantityItemHelpCollection To QuantityItemHelp DataTable
        /// </summary>
        /// <param name="p_objQuantityItemHelps">
        /// p_objQuantityItemHelps
        /// </param>
        /// <param name="p_dtQuantityItemHelps">
        /// p_dtQuantityItemHelps
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result FillQuantityItemHelpGridCollection(
                            IQuantityItemHelpCollection p_objQuantityItemHelps,
                            System.Data.DataTable p_dtQuantityItemHelps)
        {
            Result res = Result.Success;

            try
            {
                // res is always a success at this point, so the loop always runs. Loaded rows are
                // appended to the table passed in, which is then saved to state.
                if (res.IsSuccess)
                {
                    //Begin for
                    foreach (IQuantityItemHelp objQuantityItemHelp in p_objQuantityItemHelps)
                    {
                        p_dtQuantityItemHelps.Rows.Add(
                                              objQuantityItemHelp.QuantityItemHelpKey,
                                              objQuantityItemHelp.QuantityItem.QuantityItemKey,
                                              objQuantityItemHelp.KnowledgeBase.KnowledgeBaseKey,
                                              objQuantityItemHelp.DisplayOrder,
                                              objQuantityItemHelp.HelpLinkText,
                                              objQuantityItemHelp.KnowledgeBase.Description,
                                              NullDefault.StringDefault);
                    }//End foreach (IQuantityItemHelp objQuantityItemHelp in p_objQuantityItemHelps)

                    //Save In State
                    this.SaveStateValue(m_SVQUANTITYITEMHELPDataTable, p_dtQuantityItemHelps);
                }//End if (res.IsSuccess)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to add rows in DataTable in " +
                    "FillQuantityItemHelpGridCollection().");
            }//End catch

            return res;
        }//End FillQuantityItemHelpGridCollection()

        /// <summary>
        /// Fill Quantity Item
        /// </summary>
        /// <param name="p_iQuantityItemKey">
        /// p_iQuantityItemKey
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result FillQuantityItem(int p_iQuantityItemKey)
        {
            Result res = Result.Success;

            //Get QuantityItems
            IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                   m_QUANTITYITEMS)
                                   as IQuantityItemCollection;

            //New QuantityItem
            IQuantityItem objQuantityItem = CompList.GetByID(
                                          m_QUANTITYITEM)
                                          as IQuantityItem;

            if ((objQuantityItems != null) && (objQuantityItem != null))
            {
                foreach (IQuantityItem objExistingQuantityItem in objQuantityItems)
                {
                    //check for required QuantityItem
                    if (objExistingQuantityItem.QuantityItemKey == p_iQuantityItemKey)
                    {
                        objQuantityItem.QuantityItemKey = p_iQuantityItemKey;

                        objQuantityItem.Title = objExistingQuantityItem.Title;

                        objQuantityItem.Description = objExistingQuantityItem.Description;

                        objQuantityItem.DefaultQuantity =
                                            objExistingQuantityItem.DefaultQuantity;

                        objQuantityItem.MinumumQuantity =
                                            objExistingQuantityItem.MinumumQuantity;

                        objQuantityItem.MaximumQuantity =
                                            objExistingQuantityItem.MaximumQuantity;

                        //QuantityField
                        IQuantityField objQuantityField = CompList.GetByID(
                                              m_QUANTITYFIELD)
                                              as IQuantityField;

                        if (objQuantityField != null)
                        {
                            string sPromptType = Converter.CastToString(
                                    objQuantityField.PromptType).ToUpper();

                            if (sPromptType.Equals(Converter.CastToString(
                                MoveInItemPromptType.TextLinks).ToUpper()))
                            {
                                objQuantityItem.IsDefault = objExistingQuantityItem.IsDefault;

                                objQuantityItem.IncrementLinkText =
                                                    objExistingQuantityItem.IncrementLinkText;

                                objQuantityItem.PostIncrementLinkText =
                                                    objExistingQuantityItem.PostIncrementLinkText;

                                break;
                            }//End if (sPromptType == TextLinks)
                            else
                                if (sPromptType.Equals(Converter.CastToString(
                                MoveInItemPromptType.RadioButtons).ToUpper()))
                            {
                                objQuantityItem.IsDefault = objExistingQuantityItem.IsDefault;

                                objQuantityItem.RadioButtonText =
                                            objExistingQuantityItem.RadioButtonText;

                                break;
                            }//End else if (sPromptType == RadioButtons)
                            else
                                if (sPromptType.Equals(Converter.CastToString(
                                MoveInItemPromptType.NumericFields).ToUpper()))
                            {
                                objQuantityItem.NumericFieldText =
                                            objExistingQuantityItem.NumericFieldText;

                                break;
                            }//End else if (sPromptType == NumericFields)
                        }//End if (objQuantityField != null)
                        else
                        {
                            //NULL Object
                            res += new Result(this, AppletResultCodes.NULLComponent,
                                ResultSeverity.Error, "QuantityField not found in " +
                                "FillQuantityItem().");
                        }//End else

                        break;
                    }//End if (objExistingQuantityItem.QuantityItemKey == p_iQuantityItemKey)
                }//End foreach (IQuantityItem objExistingQuantityItem in objQuantityItems)

            }//End if (objQuantityItems != null)
            else
            {
                //Null object
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "Null Quantity Item object in " +
                    "FillQuantityItem().");
            }//End else

            return res;
        }//End FillQuantityItem()

        /// <summary>
        /// Get QuantityFieldKey
        /// </summary>
        /// <param name="p_iQuantityFieldKey">
        /// p_iQuantityFieldKey
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result GetQuantityFieldKey(ref int p_iQuantityFieldKey)
        {
            Result res = Result.Success;

            IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                        as IQuantityField;

            if (objQuantityField != null)
            {
                //Query
                p_iQuantityFieldKey = objQuantityField.QuantityFieldKey;
            }//End if (objQuantityField != null)
            else
            {
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityField not found in " +
                    "GetQuantityFieldKey().");
            }//End else

            return res;
        }//End GetQuantityFieldKey()

        /// <summary>
        /// Get QuantityItemKey
        /// </summary>
        /// <param name="p_iQuantityItemKey">
        /// p_iQuantityItemKey
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result GetQuantityItemKey(ref int p_iQuantityItemKey)
        {
            Result res = Result.Success;

            IQuantityItem objQuantityItem = CompList.GetByID(m_QUANTITYITEM)
                                        as IQuantityItem;

            if (objQuantityItem != null)
            {
                //Query
                p_iQuantityItemKey = objQuantityItem.QuantityItemKey;
            }//End if (objQuantityItem != null)
            else
            {
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityItem not found in " +
                    "GetQuantityItemKey().");
            }//End else

            return res;
        }//End GetQuantityItemKey()

        /// <summary>
        /// Get IncrementedValue
        /// </summary>
        /// <param name="p_dtDataTable">
        /// p_dtDataTable
        /// </param>
        /// <param name="p_sMaxColumnName">
        /// p_sMaxColumnName
        /// </param>
        /// <param name="p_iSearchKey">
        /// p_iSearchKey
        /// </param>
        /// <param name="p_sSearchColumnName">
        /// p_sSearchColumnName
        /// </param>
        /// <param name="p_iIncrementedValue">
        /// p_iIncrementedValue
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result GetIncrementedValue(System.Data.DataTable p_dtDataTable,
                                           string p_sMaxColumnName, int p_iSearchKey,
                                           string p_sSearchColumnName,
                                           out int p_iIncrementedValue)
        {
            Result res = Result.Success;

            p_iIncrementedValue = NullDefault.IntDefault;

            try
            {
                //Query
                string sKeyValue = NullDefault.StringDefault;

                if ((p_sSearchColumnName.Equals(NullDefault.StringDefault))
                    && p_iSearchKey == NullDefault.IntDefault)
                {
                    // The MAX is taken over the whole table. MAX on an empty table gives DBNull,
                    // which CastToInt is relied on to read as zero, so the first value is 1.
                    p_iIncrementedValue = Converter.CastToInt(
                    p_dtDataTable.Compute("MAX(" + p_sMaxColumnName + ")", null)) + 1;
                }//End if ((p_sSearchColumnName.Equals(NullDefault.StringDefault)) && p_iSearchKey == NullDefault.IntDefault)
                else
                {
                    // The search column and key build a Select filter, and the highest
                    // gcDisplayOrder in that group + 1 is returned.
                    sKeyValue = p_sSearchColumnName + " = " + p_iSearchKey;

                    DataRow[] drQuantityFieldHelpResultCollection = p_dtDataTable.
                                    Select(sKeyValue, "gcDisplayOrder DESC");

                    if (drQuantityFieldHelpResultCollection.Length > NullDefault.IntDefault)
                    {
                        p_iIncrementedValue = Converter.CastToInt(
                                            drQuantityFieldHelpResultCollection[0]["gcDisplayOrder"]) + 1;
                    }//End if (drQuantityFieldHelpResultCollection.Length > NullDefault.IntDefault)
                    else
                    {
                        // When no row matches, 0 + 1 = 1.
                        p_iIncrementedValue = p_iIncrementedValue + 1;
                    }//End else
                }//End else
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to increment value in " +
                    "GetIncrementedValue().");
            }//End catch

            return res;
        }//End GetIncrementedValue()

        /// <summary>
        /// Get MoveOutHelp IncrementedValue
        /// </summary>
        /// <param name="p_dtDataTable">
        /// p_dtDataTable
        /// </param>
        /// <param name="p_sMaxColumnName">
        /// p_sMaxColumnName
        /// </param>
        /// <param name="p_iSearchKey">
        /// p_iSearchKey
        /// </param>
        /// <param name="p_sSearchColumnName">
        /// p_sSearchColumnName
        /// </param>
        /// <param name="p_iIncrementedValue">
        /// p_iIncrementedValue
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result GetMoveOutHelpIncrementedValue(System.Data.DataTable p_dtDataTable,
                                           string p_sMaxColumnName, int p_iSearchKey,
                                           string p_sSearchColumnName,
                                           out int p_iIncrementedValue)
        {
            Result res = Result.Success;

            p_iIncrementedValue = NullDefault.IntDefault;

            try
            {
                //Query
                string sKeyValue = NullDefault.StringDefault;

                if ((p_sSearchColumnName.Equals(NullDefault.StringDefault))
                    && p_iSearchKey == NullDefault.IntDefault)
                {
                    p_iIncrementedValue = Converter.CastToInt(
                    p_dtDataTable.Compute("MAX(" + p_sMaxColumnName + ")", null)) + 1;
                }//End if ((p_sSearchColumnName.Equals(NullDefault.StringDefault)) && p_iSearchKey == NullDefault.IntDefault)
                else
                {
                    sKeyValue = p_sSearchColumnName + " = " + p_iSearchKey;

                    DataRow[] drQuantityFieldHelpResultCollection = p_dtDataTable.
                                    Select(sKeyValue, "gcQFMoveOutDisplayOrder DESC");

                    if (drQuantityFieldHelpResultCollection.Length > NullDefault.IntDefault)
                    {
                        p_iIncrementedValue = Converter.CastToInt(
                                            drQuantityFieldHelpResultCollection[0]["gcQFMoveOutDisplayOrder"]) + 1;
                    }//End if (drQuantityFieldHelpResultCollection.Length > NullDefault.IntDefault)
                    else
                    {
                        p_iIncrementedValue = p_iIncrementedValue + 1;
                    }//End else
                }//End else
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to increment value in " +
                    "GetMoveOutHelpIncrementedValue().");
            }//End catch

            return res;
        }//End GetMoveOutHelpIncrementedValue()

        /// <summary>
        /// Get Incrimented For QuantityItem
        /// </summary>
        /// <param name="p_sSearchColumnName">
        /// p_sSearchColumnName
        /// </param>
        /// <param name="p_iIncrementedValue">
        /// p_iIncrementedValue
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result GetIncrementedValueQuantityItem(string p_sSearchColumnName,
                                          out int p_iIncrementedValue)
        {
            Result res = Result.Success;
            p_iIncrementedValue = NullDefault.IntDefault;

            //Get QuantityItems
            IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                    m_QUANTITYITEMS)
                                    as IQuantityItemCollection;

            if (objQuantityItems != null)
            {
                try
                {
                    p_iIncrementedValue = NullDefault.IntDefault;
                    foreach (IQuantityItem objQuantityItem in objQuantityItems)
                    {
                        if (p_sSearchColumnName.ToUpper().Equals(
                                m_sQuantityItemKeyLocallyGenerated.ToUpper()))
                        {
                            if (objQuantityItem.QuantityItemKey > p_iIncrementedValue)
                            {
                                p_iIncrementedValue = objQuantityItem.QuantityItemKey;
                            }//End if (objQuantityItem.QuantityItemKey > p_iIncrementedValue)
                        }//End if (p_sSearchColumnName.ToUpper().Equals(
                        //    m_sQuantityItemKeyLocallyGenerated.ToUpper()))
                        else
                            if (p_sSearchColumnName.ToUpper().Equals(
                                m_sQuantityItemDisplayOrder.ToUpper()))
                        {
                            if (objQuantityItem.DisplayOrder > p_iIncrementedValue)
                            {
                                p_iIncrementedValue = objQuantityItem.DisplayOrder;
                            }//End if (objQuantityItem.DisplayOrder > p_iIncrementedValue)
                        }//End if (p_sSearchColumnName.ToUpper().Equals(
                        //    m_sQuantityItemDisplayOrder.ToUpper()))
                    }//End foreach (IQuantityItem objQuantityItem in objQuantityItems)

                    // Works for both keys and display orders. For example, items with keys 3 and 7
                    // give 8, and an empty collection gives 1.
                    p_iIncrementedValue = p_iIncrementedValue + 1;
                }//End try
                catch
                {
                    res += new Result(this, AppletResultCodes.FAILEDOperation,
                        ResultSeverity.Error, "Unable to increment value in " +
                        "GetIncrementedValueQuantityItem().");
                }//End catch
            }//End if (objQuantityItems != null)
            else
            {
                //Null object
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityItems not found in " +
                    "GetIncrementedValueQuantityItem().");
            }//End else

            return res;
        }//End GetIncrementedValueQuantityItem()

        /// <summary>
        /// PerformQuantityItemSave
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result PerformQuantityItemSave()
        {
            Result res = Result.Success;

            //Check for "ADD" and "Update"
            //New QuantityItem
            IQuantityItem objQuantityItem = CompList.GetByID(
                                          m_QUANTITYITEM)
                                          as IQuantityItem;

            if (objQuantityItem != null)
            {
                //Check for "ADD".
                if (objQuantityItem.Mode.Equals(m_ADD))
                {
                    res += AddNewQuantityItem();
                }//End if (objQuantityItem.Mode.Equals("ADD"))
                else
                    //Check for "UPDATE"
                    if (objQuantityItem.Mode.Equals(m_UPDATE))
                {
                    res += EditQuantityItem();
                }//End if (objQuantityItem.Mode.Equals("UPDATE"))
            }//End if (objQuantityItem != null)
            else
            {
                //Null object
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityItem not found in " +
                    "PerformQuantityItemSave().");
            }//End else

            return res;
        }//End PerformQuantityItemSave()

        /// <summary>
        /// Rendering 
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result RendersPage()
        {
            Result res = Result.Success;

            //Get State Value
            Object objStateValue = GetStateValue(m_SVRENDERPAGE);

            if (objStateValue != null)
            {
                DropDownBox ddPromptType = FindControl(m_PROMPTTYPEDropDownBox)
                                    as DropDownBox;

                // The item page marker shows the item page. Any other saved value renders nothing.
                if (Converter.CastToString(objStateValue).Equals(m_REDIRECTPAGEQuantityItem))
                {
                    res += Page.AddCommand(new CmdSetFocus(m_TitleEditBox));

                    if (res.IsSuccess)
                    {
                        //Rendering QuantityItem
                        res += RenderQuantityItemPage();
                    }//End if (res.IsSuccess)
                }//End if (res.IsSuccess)
            }//End if (objStateValue != null)
            else
            {
                res += Page.AddCommand(new CmdSetFocus(m_FieldTitleEditBox));

                if (res.IsSuccess)
                {
                    //Rendering QuantityField
                    res += RenderQuantityFieldPage();
                }//End if (res.IsSuccess)
            }//End else

            return res;
        }//End RendersPage()

        /// <summary>
        /// Render QuantityItem Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result RenderQuantityItemPageNewItem()
        {
            Result res = Result.Success;

            IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                        as IQuantityField;

            if (objQuantityField != null)
            {

                try
                {
                    //New DataTable
                    DataTable dtQuantityItemHelp = new DataTable();

                    //Define Used
                    res += DefineQuantityItemHelpDataTable(dtQuantityItemHelp);

                    //Refresh Grid
                    if (res.IsSuccess)
                    {
                        // A new item starts with an empty help grid.
                        res += RefreshDataGrid(m_QuantityItemHelpGrid, dtQuantityItemHelp);
                    }//End if (res.IsSuccess)
                    if (res.IsSuccess)
                    {
                        //Rendering QuantityField
                        res += RenderQuantityFieldPromptType(objQuantityField);

                        if (res.IsSuccess)
                        {
                            //Save State Vlaue On New
                            this.SaveStateValue(m_SVRENDERPAGE, NullDefault.StringDefault);
                        }//End if (res.IsSuccess)
                    }//End if (res.IsSuccess)
                }//End try
                catch
                {
                    res += new Result(this, AppletResultCodes.FAILEDOperation,
                        ResultSeverity.Error, "Error rendering Quantity Item Page in " +
                        "RenderQuantityItemPageNewItem().");
                }//End catch
            }//End if (objQuantityField != null)
            else
            {
                //Null object
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityField object not found in " +
                    "RenderQuantityItemPageNewItem().");
            }//End else

            return res;
        }//End RenderQuantityItemPageNewItem()

        /// <summary>
        /// Refresh Datagrid
        /// </summary>
        /// <param name="p_SelectedGridName">
        /// p_SelectedGridName
        /// </param>
        /// <param name="p_BindedDataTable">
        /// p_BindedDataTable
        /// </param>
        /// <returns></returns>
        private Result RefreshDataGrid(string p_SelectedGridName, System.Data.DataTable p_BindedDataTable)
        {
            Result res = Result.Success;

            Grid dgdBinded = FindControl(p_SelectedGridName) as Grid;

            if (dgdBinded != null)
            {
                // The result of AddData is not checked.
                dgdBinded.AddData(p_BindedDataTable);
            }//End  if (dgdBinded != null)
            else
            {
                //Null Object
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "Grid Control not found in " +
                    "RefreshDataGrid().");
            }//End else
            return res;
        }//End RefreshDataGrid()

        /// <summary>
        /// Rendering QuantityItem view for the prompt type
        /// of the QuantityField
        /// </summary>
        /// <param name="p_objQuantityField">
        /// p_objQuantityField
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result RenderQuantityFieldPromptType(IQuantityField p_objQuantityField)
        {
            Result res = Result.Success;

            string sPromptType = Converter.CastToString(
                p_objQuantityField.PromptType).ToUpper();

            // The prompt type is compared by its upper-cased enum name. Types with no item page
            // get the blank page.
            if (sPromptType.Equals(Converter.CastToString(
                MoveInItemPromptType.TextLinks).ToUpper()))
            {
                //Swap View
                res += SwapView(m_MoveInSetupUCC, PagePath + "/" + m_PAGEITEMTYPETEXTLINK);
            }//End if (sPromptType == TextLinks)
            else
                if (sPromptType.Equals(Converter.CastToString(
                MoveInItemPromptType.RadioButtons).ToUpper()))
            {
                //Swap View
                res += SwapView(m_MoveInSetupUCC, PagePath + "/" + m_PAGEITEMTYPERADIOLINK);
            }//End else if (sPromptType == RadioButtons)
            else
                if (sPromptType.Equals(Converter.CastToString(
                MoveInItemPromptType.NumericFields).ToUpper()))
            {
                //Swap View
                res += SwapView(m_MoveInSetupUCC, PagePath + "/" + m_PAGEITEMTYPENUMERICLINK);
            }//End else if (sPromptType == NumericFields)
            else
            {
                //Swap View
                res += SwapView(m_MoveInSetupUCC, PagePath + "/" + m_SERVICEDEFINITIONBLANKPAGE);
            }//End else

            return res;
        }//End RenderQuantityFieldPromptType()

        /// <summary>
        /// Render QuantityItem Page - Edit Item.
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result RenderQuantityItemPageEditItem()
        {
            Result res = Result.Success;

            int iQuantityItemKey = NullDefault.IntDefault;

            //Get Current QuantityItemKey
            res += GetQuantityItemKey(ref iQuantityItemKey);

            if (res.IsSuccess)
            {
                IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                                as IQuantityField;

                if (objQuantityField != null)
                {
                    res += FillQuantityItem(iQuantityItemKey);

                    if (res.IsSuccess)
                    {
                        //Rendering QuantityField
                        res += RenderQuantityFieldPromptType(objQuantityField);
                    }//End if (res.IsSuccess)

                    if (res.IsSuccess)
                    {
                        //Save State Vlaue On New
                        this.SaveStateValue(m_SVRENDERPAGE, NullDefault.StringDefault);
                    }//End if (res.IsSuccess)
                }//End if (objQuantityField != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityField object not found in " +
                        "RenderQuantityItemPageEditItem().");
                }//End else

                if (res.IsSuccess)
                {
                    //Get DataTable State
                    Object objQuantityItemHelpDataTable = GetStateValue(
                                                        m_SVQUANTITYITEMHELPDataTable);

                    if (objQuantityItemHelpDataTable != null)
                    {
                        //Casting with DataTable
                        System.Data.DataTable dtQuantityItemHelp = objQuantityItemHelpDataTable as System.Data.DataTable;

                        string sFilter = " gcQuantityItemKey = " + iQuantityItemKey;

                        // Help rows are loaded from the store only the first time an item is
                        // opened. After that the rows in state, including unsaved edits, are used.
                        DataRow[] drQuantityFieldHelp = dtQuantityItemHelp.Select(sFilter);

                        if (drQuantityFieldHelp.Length == NullDefault.IntDefault)
                        {
                            //Get QuantityItemHelp
                            IQuantityItemHelpCollection objQuantityItemHelps = NewComponent(
                                                            m_QUANTITYITEMHELPSMoniker, CurrentUser)
                                                            as IQuantityItemHelpCollection;

                            if (objQuantityItemHelps != null)
                            {
                                //Get QuantityItemKey
                                objQuantityItemHelps.QuantityItem = iQuantityItemKey;

                                //Load Operation
                                res += objQuantityItemHelps.Load();
                            }//End if (objQuantityItemHelps != null)

                            if (res.IsSuccess)
                            {
                                //Fill Collection
                                res += FillQuantityItemHelpGridCollection(
                                                        objQuantityItemHelps, dtQuantityItemHelp);
                            }//End if (res.IsSuccess)

                            if (res.IsSuccess)
                            {
                                //Fill Grid
                                res += FillQuantityItemHelpGrid(iQuantityItemKey);
                            }//End if (res.IsSuccess)
                        }//End if (drQuantityFieldHelp.Length == NullDefault.IntDefault)
                        else
                        {
                            //Fill Grid
                            res += FillQuantityItemHelpGrid(iQuantityItemKey);
                        }//End else
                    }//End if (objQuantityItemHelpDataTable)
                    else
                    {
                        //Null object
                        res += new Result(this, AppletResultCodes.NULLSTATEValue,
                            ResultSeverity.Error, "QuantityItemHelpDataTable object not found in " +
                            "RenderQuantityItemPageEditItem().");
                    }//End else

                }//End if (res.IsSuccess)

            }//End if (res.IsSuccess)

            return res;
        }//End RenderQuantityItemPageEditItem()

        /// <summary>
        /// Render QuantityField Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result RenderQuantityFieldPage()
        {
            Result res = Result.Success;

            //QuantityField
            IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                        as IQuantityField;

            if (objQuantityField != null)
            {
                if (objQuantityField.Mode.Equals(m_UPDATE))
                {
                    res += QuantityFieldUpdateMode(objQuantityField);
                }//End if (objQuantityField.Mode.Equals(m_UPDATE))
                else
                    if (objQuantityField.Mode.Equals(m_ADD))
                {
                    res += QuantityFieldAddMode(objQuantityField);
                }//End if (objQuantityField.Mode.Equals(m_ADD))
            }//End if (objQuantityField != null)
            else
            {
                //Query
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityField not found in " +
                    "RenderQuantityFieldPage().");
            }//End else

            return res;
        }//End RenderQuantityFieldPage()

        /// <summary>
        /// Render QuantityItem Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns></returns>
        private Result RenderQuantityItemPage()
        {
            Result res = Result.Success;

            //New QuantityItem
            IQuantityItem objQuantityItem = CompList.GetByID(
                                          m_QUANTITYITEM)
                                          as IQuantityItem;

            if (objQuantityItem != null)
            {
                if (objQuantityItem.Mode.Equals(m_ADD))
                {
                    //Call For Rendering QuantityItem On New
                    res += RenderQuantityItemPageNewItem();
                }//End if (objQuantityItem.Mode.Equals(m_ADD))
                else
                    if (objQuantityItem.Mode.Equals(m_UPDATE))
                    {
                        //Call For Rendering QuantityItem On Edit
                        res += RenderQuantityItemPageEditItem();
                    }//End if (objQuantityItem.Mode.Equals(m_UPDATE))
            }//End if (objQuantityItem != null)
            else
            {
                //Query
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityItem not found in " +
                    "RenderQuantityItemPage().");
            }//End else

            return res;
        }//End RenderQuantityItemPage()

        /// <summary>
        /// Rendering For Promt Type
        /// </summary>
        /// <param name="p_objPromptType">
        /// p_objPromptType
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result RendersQuantityField(object p_objPromptType)
        {
            Result res = Result.Success;

            string sPromptType = NullDefault.StringDefault;
            // Text links and radio buttons share one field settings page.
            sPromptType = Converter.CastToString(p_objPromptType).ToUpper();

            if ((sPromptType.Equals(Converter.CastToString(
                MoveInItemPromptType.RadioButtons).ToUpper()))
                || (sPromptType.Equals(Converter.CastToString(
                MoveInItemPromptType.TextLinks).ToUpper())))
            {
                //Swap View
                res += SwapView(m_PromptTypeUCC, PagePath + "/" + m_PAGETEXTLINK);
            }//End if (sPromptType == RadioButtons || sPromptType == TextLinks)
            else
                if (sPromptType.Equals(Converter.CastToString(
                MoveInItemPromptType.NumericFields).ToUpper()))
            {
                //Swap View
                res += SwapView(m_PromptTypeUCC, PagePath + "/" + m_PAGENUMERICLINK);
            }//End else if (sPromptType == NumericFields)
            else
            {
                //SWWAP Default View
                res += SwapView(m_PromptTypeUCC, PagePath + "/" + m_SERVICEDEFINITIONBLANKPAGE);
            }//End else

            return res;
        }//End RendersQuantityField()

        /// <summary>
        /// Set Set KnowledgeBaseKey
        /// </summary>
        /// <param name="p_iKnowledgeBaseKey">
        /// p_iKnowledgeBaseKey
        /// </param>
        /// <param name="p_sGridID">
        /// p_sGridID
        /// </param>
        /// <param name="p_sGridColumn">
        /// p_sGridColumn
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result SetKnowledgeBaseKey(int p_iKnowledgeBaseKey, string p_sGridID,
                                           string p_sGridColumn)
        {
            Result res = Result.Success;
            GridState gState = null;

            try
            {
                IDictionaryEnumerator de = VContext.ControlValues.GetEnumerator();

                while (de.MoveNext())
                {
                    // The posted control values are searched for the grid that called the
                    // knowledge base search.
                    if ((Converter.CastToString(de.Key).Equals(p_sGridID))
                        && (de.Value is GridState))
                    {
                        gState = de.Value as GridState;
                        break;
                    }//End if (Converter.CastToString(de.Key).Equals(p_sGridID)).
                }//End while (de.MoveNext())
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error,
                    "Error setting the KnowledgeBase Key in SetKnowledgeBaseKey().");
            }//End catch

            if ((res.IsSuccess)
            && (gState != null))
            {
                //"_EDITOR_RECORD_" is the buit in textbox created in
                //the data grid by CRMKnowledgeBaseSearch applet's viewport
                res += gState.SetCellValue("_EDITOR_RECORD_",
                                gState.Columns[p_sGridColumn], p_iKnowledgeBaseKey);
            }//End if (res.IsSuccess)

            return res;
        }//End SetKnowledgeBaseKey()

        /// <summary>
        /// Set Display Order For QuantityItemHelp
        /// </summary>
        /// <param name="p_dtQuantityItemHelp">
        /// p_dtQuantityItemHelp
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result SetDisplayOrderForQuantityItemHelp(System.Data.DataTable p_dtQuantityItemHelp)
        {
            Result res = Result.Success;

            try
            {
                //If more then 1 row found
                if (p_dtQuantityItemHelp.Rows.Count > 1)
                {
                    int iQuantityItemKey = NullDefault.IntDefault;

                    //QuantityItemKey
                    res += GetQuantityItemKey(ref iQuantityItemKey);

                    if (res.IsSuccess)
                    {
                        //Object
                        DataView dvQuantityItemHelp = null;

                        //Setfilter and sort
                        string sFilter = m_sQuantityItemKeyLocallyGenerated + " = " + 
                            iQuantityItemKey + " and "  +
                            "gcStatus <> 'DELETE' and " + 
                            "gcStatus <> 'DeletedLocally'";

                        System.Data.DataRow[] drRows = p_dtQuantityItemHelp.Select(
                                                       sFilter, "gcDisplayOrder ASC");

                        //Oblect obtained from key
                        Object objControlValue = GetControlValueContaining(m_QuantityItemHelpGrid);

                        if (objControlValue != null)
                        {
                            //Casting with GridState
                            GridState gState = objControlValue as GridState;

                            dvQuantityItemHelp = gState.DataSource as System.Data.DataView;

                            foreach (System.Data.DataRow dr in drRows)
                            {
                                string sFilterText = " gcQuantityItemHelpKey = " +
                                                        Converter.CastToInt(
                                                        dr["gcQuantityItemHelpKey"]);

                                // The order the user set in the grid is copied into the state
                                // table. An unchanged row that moves becomes UPDATE.
                                System.Data.DataRow[] drGridRows = 
                                    dvQuantityItemHelp.Table.Select(sFilterText);

                                if (drGridRows.Length > NullDefault.IntDefault
                                    && !dr["gcDisplayOrder"].Equals(
                                       Converter.CastToInt(
                                       drGridRows[NullDefault.IntDefault]
                                       ["gcDisplayOrder"])))
                                {
                                    dr.BeginEdit();
                                    dr["gcDisplayOrder"] = Converter.CastToInt(
                                                          drGridRows[
                                                          NullDefault.IntDefault]
                                                          ["gcDisplayOrder"]);

                                    if (Converter.CastToString(dr["gcStatus"])
                                        .Equals(NullDefault.StringDefault))
                                    {
                                        dr["gcStatus"] = m_UPDATE;
                                    }//End if (Converter.CastToString(dr["gcStatus"])
                                     // .Equals(NullDefault.StringDefault))
                                    dr.EndEdit();
                                }// End if (drGridRows.Length > 0)
                            }//End foreach
                        }//End if (objControlValue != null)
                        else
                        {
                            //Null object
                            res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                ResultSeverity.Error, "QuantityItemHelpGrid not found in " +
                                "SetDisplayOrderForQuantityItemHelp().");
                        }//End else


                    }//End if (res.IsSuccess)
                }//End if (p_dtQuantityItemHelp.Rows.Count > 1)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to set Display Order in SetDisplayOrderForQuantityItemHelp().");
            }//End catch

            return res;
        }//End SetDisplayOrderForQuantityItemHelp()

        /// <summary>
        /// Set Display Order On Delete QuantityFieldHelp, QuantityItemHelp
        /// </summary>
        /// <param name="p_dtSearchTable">
        /// p_dtSearchTable
        /// </param>
        /// <param name="p_sSearchColumn">
        /// p_sSearchColumn
        /// </param>
        /// <param name="p_iSearchKey">
        /// p_iSearchKey
        /// </param>
        /// <param name="p_svDataTable">
        /// p_svDataTable
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result SetDisplayOrderOnDelete(System.Data.DataTable p_dtSearchTable,
                                               string p_sSearchColumn, int p_iSearchKey,
                                               string p_svDataTable)
        {
            Result res = Result.Success;
            int iDisplayOrder = NullDefault.IntDefault;

            try
            {
                //Setfilter and sort
                string sFilter = p_sSearchColumn + " = " + p_iSearchKey + " and " + 
                    "gcStatus <> 'DELETE' and " + "gcStatus <> 'DeletedLocally'";

                System.Data.DataRow[] drRows = p_dtSearchTable.Select(
                                               sFilter, "gcDisplayOrder ASC");

                foreach (System.Data.DataRow dr in drRows)
                {
                    //Increment Display Order By 1
                    iDisplayOrder = iDisplayOrder + 1;

                    // The comparison is between boxed values. It matches only when the stored
                    // value is a boxed int equal to iDisplayOrder, so any other type counts as
                    // changed and the row is rewritten.
                    if (!dr["gcDisplayOrder"].Equals(iDisplayOrder))
                    {
                        dr.BeginEdit();

                        dr["gcDisplayOrder"] = iDisplayOrder;

                        if (Converter.CastToString(dr["gcStatus"]).Equals(NullDefault.StringDefault))
                        {
                            dr["gcStatus"] = m_UPDATE;
                        }//End if (Converter.CastToString(dr["gcStatus"]).Equals(NullDefault.StringDefault))

                        dr.EndEdit();
                    }//End if(!dr["gcDisplayOrder"].Equals(iDisplayOrder))

                }//End foreach (System.Data.DataRow dr in drRows)

                //Save Object In State
                this.SaveStateValue(p_svDataTable, p_dtSearchTable);
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to set Display Order in SetDisplayOrderOnDelete().");
            }//End catch

            return res;
        }//End SetDisplayOrderOnDelete()

        /// <summary>
        /// Set Display Order On Delete QuantityFieldMoveOutHelp
        /// </summary>
        /// <param name="p_dtSearchTable">
        /// p_dtSearchTable
        /// </param>
        /// <param name="p_sSearchColumn">
        /// p_sSearchColumn
        /// </param>
        /// <param name="p_iSearchKey">
        /// p_iSearchKey
        /// </param>
        /// <param name="p_svDataTable">
        /// p_svDataTable
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result SetMoveOutDisplayOrderOnDelete(System.Data.DataTable p_dtSearchTable,
                                               string p_sSearchColumn, int p_iSearchKey,
                                               string p_svDataTable)
        {
            Result res = Result.Success;
            int iDisplayOrder = NullDefault.IntDefault;

            try
            {
                //Setfilter and sort
                string sFilter = p_sSearchColumn + " = " + p_iSearchKey + " and " +
                    "gcStatus <> 'DELETE' and " + "gcStatus <> 'DeletedLocally'";

                System.Data.DataRow[] drRows = p_dtSearchTable.Select(
                                               sFilter, "gcQFMoveOutDisplayOrder ASC");

                foreach (System.Data.DataRow dr in drRows)
                {
                    //Increment Display Order By 1
                    iDisplayOrder = iDisplayOrder + 1;

                    if (!dr["gcQFMoveOutDisplayOrder"].Equals(iDisplayOrder))
                    {
                        dr.BeginEdit();

                        dr["gcQFMoveOutDisplayOrder"] = iDisplayOrder;

                        if (Converter.CastToString(dr["gcStatus"]).Equals(NullDefault.StringDefault))
                        {
                            dr["gcStatus"] = m_UPDATE;
                        }//End if (Converter.CastToString(dr["gcStatus"]).Equals(NullDefault.StringDefault))

                        dr.EndEdit();
                    }//End if(!dr["gcQFMoveOutDisplayOrder"].Equals(iDisplayOrder))

                }//End foreach (System.Data.DataRow dr in drRows)

                //Save Object In State
                this.SaveStateValue(p_svDataTable, p_dtSearchTable);
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to set Display Order in SetMoveOutDisplayOrderOnDelete().");
            }//End catch

            return res;
        }//End SetMoveOutDisplayOrderOnDelete()

        /// <summary>
        /// Reset Value For PromptType
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result ResetValueForPromptType()
        {
            Result res = Result.Success;

            IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                       as IQuantityField;

            if (objQuantityField != null)
            {
                //Reset already selected values.
                objQuantityField.IncrementLinkText = NullDefault.StringDefault;

                objQuantityField.PostIncrementLinkText = NullDefault.StringDefault;

                objQuantityField.DecrementLinkText = NullDefault.StringDefault;

                objQuantityField.TotalFieldText = NullDefault.StringDefault;

                objQuantityField.IsShowMinMaxRange = NullDefault.BoolDefault;

            }//End if (objQuantityField != null)
            else
            {
                //Null object
                res += new Result(this, AppletResultCodes.NULLComponent,
                    ResultSeverity.Error, "objQuantityField object not found in " +
                    "ResetValueForPromptType().");
            }//End else

            if (res.IsSuccess)
            {
                IQuantityItemCollection objQuantityItems = CompList.GetByID(m_QUANTITYITEMS)
                                                        as IQuantityItemCollection;

                if (objQuantityItems != null)
                {
                    foreach (IQuantityItem objQuantityItem in objQuantityItems)
                    {
                        objQuantityItem.IncrementLinkText = NullDefault.StringDefault;

                        objQuantityItem.PostIncrementLinkText = NullDefault.StringDefault;

                        objQuantityItem.RadioButtonText = NullDefault.StringDefault;

                        objQuantityItem.NumericFieldText = NullDefault.StringDefault;

                        objQuantityItem.IsDefault = NullDefault.BoolDefault;
                    }//End foreach (IQuantityItem objQuantityItem in objQuantityItems)
                }//End if (objQuantityItems != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "objQuantityItems object not found in " +
                        "ResetValueForPromptType().");
                }//End else
            }//End if (res.IsSuccess)

            return res;
        }//End ResetValueForPromptType()

        /// <summary>
        /// Set DataTable Schema
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result SetTableSchema()
        {
            Result res = Result.Success;

            try
            {
                //Table
                System.Data.DataTable dtQuantityItemHelp = new DataTable();

                //Define Used
                res += DefineQuantityItemHelpDataTable(dtQuantityItemHelp);

                if (res.IsSuccess)
                {
                    //Save In State
                    this.SaveStateValue(m_SVQUANTITYITEMHELPDataTable, dtQuantityItemHelp);
                }//End if (res.IsSuccess)

                //Table
                System.Data.DataTable dtQuantityFieldHelp = new DataTable();

                //Define Used
                res += DefineQuantityFieldHelpDataTable(dtQuantityFieldHelp);

                if (res.IsSuccess)
                {
                    //Save In State
                    this.SaveStateValue(m_SVQUANTITYFIELDHELPDataTable, dtQuantityFieldHelp);
                }//End if (res.IsSuccess)

                //Table
                System.Data.DataTable dtQuantityFieldMoveOutHelp = new DataTable();

                //Define Used
                res += DefineQuantityFieldMoveOutHelpDataTable(dtQuantityFieldMoveOutHelp);

                if (res.IsSuccess)
                {
                    //Save In State
                    this.SaveStateValue(m_SVQUANTITYFIELDMOVEOUTHELPDataTable,
                                        dtQuantityFieldMoveOutHelp);

                }//End if (res.IsSuccess)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to create DataTable in SetTableSchema().");
            }//End catch

            return res;
        }//End SetTableSchema()

        /// <summary>
        /// Set QuantityItemKey
        /// </summary>
        /// <param name="p_iQuantityItemKey">
        /// p_iQuantityItemKey
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result SetQuantityItemKey(int p_iQuantityItemKey)
        {
            Result res = Result.Success;

            //New QuantityItem
            IQuantityItem objQuantityItem = CompList.GetByID(
                                          m_QUANTITYITEM)
                                          as IQuantityItem;

            if (objQuantityItem != null)
            {
                objQuantityItem.QuantityItemKey = p_iQuantityItemKey;
            }//End if (objQuantityItem != null)
            else
            {
                //NUll object
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityItem not found in " +
                    "SetQuantityItemKey().");
            }//End else

            return res;
        }//End SetQuantityItemKey()

        /// <summary>
        /// Set QuantityField Mode
        /// </summary>
        /// <param name="p_objServiceOptionOrQuantityFieldKey">
        /// p_objServiceOptionOrQuantityFieldKey
        /// </param>
        /// <param name="p_sAddEditMode">
        /// p_sAddEditMode
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result SetQuantityFieldMode(object p_objServiceOptionOrQuantityFieldKey,
                                            string p_sAddEditMode)
        {
            Result res = Result.Success;

            IQuantityField objQuantityField = CompList.GetByID(m_QUANTITYFIELD)
                                        as IQuantityField;

            if (objQuantityField != null)
            {
                if (p_objServiceOptionOrQuantityFieldKey != null)
                {
                    //Take Key From Object
                    int iServiceOptionOrQuantityFieldKey = Converter.CastToInt(
                                                           p_objServiceOptionOrQuantityFieldKey);

                    // NEW treats the key as a service option key for a new field. EDIT treats it
                    // as an existing field key. Any other mode leaves the field unchanged.
                    if (p_sAddEditMode.ToUpper().Equals(m_MODENew.ToUpper()))
                    {
                        // Set operation Details:
                        objQuantityField.ServiceOptions.ServiceOptionsKey = iServiceOptionOrQuantityFieldKey;
                        objQuantityField.Mode = m_ADD;
                    }//End if (p_sAddEditMode.ToUpper().Equals(m_MODENew.ToUpper()))
                    else
                    {
                        if (p_sAddEditMode.ToUpper().Equals(m_MODEEdit.ToUpper()))
                        {
                            // Set operation Details:
                            objQuantityField.QuantityFieldKey = iServiceOptionOrQuantityFieldKey;
                            objQuantityField.Mode = m_UPDATE;
                        }//End if (p_sAddEditMode.ToUpper().Equals(m_MODEEdit.ToUpper()))
                    }//End elseif (p_sAddEditMode.ToUpper().Equals(m_MODEEdit.ToUpper()))
                }//End if (p_objServiceOptionOrQuantityFieldKey != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "ServiceOptionOrQuantityFieldKey not found in " +
                        "SetQuantityFieldMode().");
                }//End else
            }//End if (objQuantityField != null)
            else
            {
                //Null object
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityField not found in " +
                    "SetQuantityFieldMode().");
            }//End else

            return res;
        }//End SetQuantityFieldMode()

        /// <summary>
        /// Set Display Order For QuantityFieldHelp
        /// </summary>
        /// <param name="p_dtQuantityFieldHelp">
        /// p_dtQuantityFieldHelp
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result SetDisplayOrderForQuantityFieldHelp(System.Data.DataTable p_dtQuantityFieldHelp)
        {
            Result res = Result.Success;

            try
            {
                int iQuantityFieldKey = NullDefault.IntDefault;

                //QuantityFieldKey
                res += GetQuantityFieldKey(ref iQuantityFieldKey);

                if (res.IsSuccess)
                {
                    //Object
                    DataView dvQuantityFieldHelp = null;

                    //Setfilter and sort
                    string sFilter = "gcStatus <> 'DELETE' and " + 
                        "gcStatus <> 'DeletedLocally'";

                    System.Data.DataRow[] drRows = p_dtQuantityFieldHelp.Select(
                                                   sFilter, "gcDisplayOrder ASC");

                    //Oblect obtained from key
                    Object objControlValue = GetControlValueContaining(m_QuantityFieldHelpGrid);

                    if (objControlValue != null)
                    {
                        //Casting with GridState
                        GridState gState = objControlValue as GridState;

                        // This is a direct cast, so a grid source that is not a DataView throws
                        // and the catch reports it.
                        dvQuantityFieldHelp = (System.Data.DataView)gState.DataSource;

                        foreach (System.Data.DataRow dr in drRows)
                        {
                            string sFilterText = " gcQuantityFieldHelpKey = " +
                                                    Converter.CastToInt(
                                                    dr["gcQuantityFieldHelpKey"]);

                            System.Data.DataRow[] drGridRows =
                                dvQuantityFieldHelp.Table.Select(sFilterText);

                            if (drGridRows.Length > NullDefault.IntDefault
                                && !dr["gcDisplayOrder"].Equals(
                                   Converter.CastToInt(
                                   drGridRows[NullDefault.IntDefault]
                                   ["gcDisplayOrder"])))
                            {
                                dr.BeginEdit();
                                dr["gcDisplayOrder"] = Converter.CastToInt(
                                                      drGridRows[
                                                      NullDefault.IntDefault]
                                                      ["gcDisplayOrder"]);

                                if (Converter.CastToString(dr["gcStatus"])
                                    .Equals(NullDefault.StringDefault))
                                {
                                    dr["gcStatus"] = m_UPDATE;
                                }//End if (Converter.CastToString(dr["gcStatus"])
                                 // .Equals(NullDefault.StringDefault))
                                dr.EndEdit();
                            }// End if (drGridRows.Length > 0)
                        }//End foreach
                    }//End if (objControlValue != null)
                    else
                    {
                        //Null object
                        res += new Result(this, AppletResultCodes.NULLComponent,
                            ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                            "SetDisplayOrderForQuantityFieldHelp().");
                    }//End else
                }//End if (res.IsSuccess)

            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to set display order in " +
                    "SetDisplayOrderForQuantityFieldHelp().");
            }//End catch

            return res;
        }//End SetDisplayOrderForQuantityFieldHelp()

        /// <summary>
        /// Set Display Order For QuantityFieldMoveOutHelp
        /// </summary>
        /// <param name="p_dtQuantityFieldMoveOutHelp">
        /// p_dtQuantityFieldMoveOutHelp
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result SetDisplayOrderForQuantityFieldMoveOutHelp(System.Data.DataTable p_dtQuantityFieldMoveOutHelp)
        {
            Result res = Result.Success;

            try
            {
                int iQuantityFieldKey = NullDefault.IntDefault;

                //QuantityFieldKey
                res += GetQuantityFieldKey(ref iQuantityFieldKey);

                if (res.IsSuccess)
                {
                    //Object
                    DataView dvQuantityFieldMoveOutHelp = null;

                    //Setfilter and sort
                    string sFilter = "gcStatus <> 'DELETE' and " + 
                        "gcStatus <> 'DeletedLocally'";

                    System.Data.DataRow[] drRows =
                                    p_dtQuantityFieldMoveOutHelp.Select(sFilter,
                                    "gcQFMoveOutDisplayOrder ASC");

                    //Oblect obtained from key
                    Object objControlValue = GetControlValueContaining(m_QuantityFieldMoveOutHelpGrid);

                    if (objControlValue != null)
                    {
                        //Casting with GridState
                        GridState gState = objControlValue as GridState;

                        dvQuantityFieldMoveOutHelp = (System.Data.DataView)gState.DataSource;

                        foreach (System.Data.DataRow dr in drRows)
                        {
                            string sFilterText = " gcQuantityFieldMoveOutHelpKey = " +
                                                    Converter.CastToInt(
                                                    dr["gcQuantityFieldMoveOutHelpKey"]);

                            System.Data.DataRow[] drGridRows =
                                dvQuantityFieldMoveOutHelp.Table.Select(sFilterText);

                            if (drGridRows.Length > NullDefault.IntDefault
                                && !dr["gcQFMoveOutDisplayOrder"].Equals(
                                   Converter.CastToInt(
                                   drGridRows[NullDefault.IntDefault]
                                   ["gcQFMoveOutDisplayOrder"])))
                            {
                                dr.BeginEdit();
                                dr["gcQFMoveOutDisplayOrder"] = Converter.CastToInt(
                                                      drGridRows[
                                                      NullDefault.IntDefault]
                                                      ["gcQFMoveOutDisplayOrder"]);

                                if (Converter.CastToString(dr["gcStatus"])
                                    .Equals(NullDefault.StringDefault))
                                {
                                    dr["gcStatus"] = m_UPDATE;
                                }//End if (Converter.CastToString(dr["gcStatus"])
                                 // .Equals(NullDefault.StringDefault))
                                dr.EndEdit();
                            }// End if (drGridRows.Length > 0)
                        }//End foreach
                    }//End if (objControlValue != null)
                    else
                    {
                        //Null object
                        res += new Result(this, AppletResultCodes.NULLComponent,
                            ResultSeverity.Error, "QuantityFieldHelpGrid not found in " +
                            "SetDisplayOrderForQuantityFieldMoveOutHelp().");
                    }//End else
                }//End if (res.IsSuccess)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to set display order in " +
                    "SetDisplayOrderForQuantityFieldMoveOutHelp().");
            }//End catch

            return res;
        }//End SetDisplayOrderForQuantityFieldMoveOutHelp()

        /// <summary>
        /// SetRearrangedQuantityItemDisplayOrder
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : NULL Or "UNABLE TO SORT SEARCH OPTION DataTable"
        /// </returns>
        private Result SetRearrangedQuantityItemDisplayOrder()
        {
            Result res = Result.Success;

            //Get objQuantityItems Collection
            IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                   m_QUANTITYITEMS)
                                   as IQuantityItemCollection;

            try
            {
                if (objQuantityItems != null)
                {
                    //Oblect obtained from key
                    Object objControlValue = GetControlValueContaining(m_QuantityFieldItemTypeGrid);

                    if (objControlValue != null)
                    {
                        //Casting with GridState
                        GridState gState = objControlValue as GridState;
                        DataView dvQuantityItems = null;

                        //Getting Data From GridState's Object
                        dvQuantityItems = gState.DataSource as System.Data.DataView;

                        foreach (IQuantityItem objQuantityItem in objQuantityItems)
                        {
                            // Items marked DELETE or DeletedLocally keep their order. The live
                            // ones take the order shown in the grid.
                            if ((Converter.CastToString(objQuantityItem.Mode) != m_DELETE)
                                && (Converter.CastToString(objQuantityItem.Mode) != m_DeletedLocally))
                            {
                                string sFilterText = " gcQuantityItemKey = " +
                                                    Converter.CastToInt(
                                                    objQuantityItem.QuantityItemKey);

                                System.Data.DataRow[] drGridRows =
                                    dvQuantityItems.Table.Select(sFilterText);

                                if (drGridRows.Length > NullDefault.IntDefault)
                                {
                                    if (!objQuantityItem.DisplayOrder.Equals(
                                            Converter.CastToInt(
                                                drGridRows[NullDefault.IntDefault]
                                                ["gcQIDisplayOrder"])))
                                    {
                                        objQuantityItem.DisplayOrder =  
                                            Converter.CastToInt(drGridRows[
                                                NullDefault.IntDefault]["gcQIDisplayOrder"]);

                                        // An unchanged stored item that is moved is marked UPDATE.
                                        if (Converter.CastToString(objQuantityItem.Mode).Equals(
                                            NullDefault.StringDefault))
                                        {
                                            objQuantityItem.Mode = m_UPDATE;
                                        }//End if (Converter.CastToString(objQuantityItem.Mode).Equals(
                                         //NullDefault.StringDefault))
                                    }//End if (!objQuantityItem.DisplayOrder.Equals(
                                     // Converter.CastToInt(
                                     //       drGridRows[NullDefault.IntDefault]
                                     //       ["gcQIDisplayOrder"])))

                                }// End if (drGridRows.Length > 0)
                            }//End if ((Converter.CastToString(
                        }//End foreach (IQuantityItem objQuantityItem in objQuantityItems)
                    }//End if (objControlValue != null)
                    else
                    {
                        //Null Object
                        res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                            ResultSeverity.Error, "QuantityFieldItemTypeGrid objects are not found " +
                            "in SetRearrangedQuantityItemDisplayOrder().");
                    }//End else
                }//End if (objQuantityItems != null)
                else
                {
                    //Null Object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityItems objects are not found in " +
                        "SetRearrangedQuantityItemDisplayOrder().");
                }//End else
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Unable to sort Search Option DataTable in " +
                    "SetRearrangedQuantityItemDisplayOrder().");
            }//End catch

            return res;
        }//End SetRearrangedQuantityItemDisplayOrder()

        /// <summary>
        /// Set QuantityField update mode
        /// </summary>
        /// <param name="p_objQuantityField">
        /// p_objQuantityField
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result QuantityFieldUpdateMode(IQuantityField p_objQuantityField)
        {
            Result res = Result.Success;

            // The field is loaded before the prompt type page is picked, because the choice
            // depends on the stored prompt type.
            res += p_objQuantityField.LoadByKey();

            if (res.IsSuccess)
            {
                //Rendering For PromptType
                res += RenderingPromptTypePageOnEdit(p_objQuantityField);
            }//End if (res.IsSuccess)

            if (res.IsSuccess)
            {
                //Get QuantityItem
                IQuantityItemCollection objQuantityItems = CompList.GetByID(m_QUANTITYITEMS)
                                                        as IQuantityItemCollection;

                if (objQuantityItems != null)
                {
                    //Fill
                    res += objQuantityItems.LoadQuantityItem(p_objQuantityField.QuantityFieldKey);

                    if (res.IsSuccess)
                    {
                        //Fill Grid
                        res += FillQuantityItemGrid(objQuantityItems,
                                                    NullDefault.IntDefault);
                    }//End if (res.IsSuccess)

                    //SET State For PromptType
                    if ((objQuantityItems.Count > NullDefault.IntDefault)
                        && (res.IsSuccess))
                    {
                        // The prompt type is remembered only when items exist, so that a declined
                        // prompt type change can be put back.
                        this.SaveStateValue(m_SVPROMPTTYPE,
                        Converter.CastToString(p_objQuantityField.PromptType));
                    }//End if ((objQuantityItems.Count > NullDefault.IntDefault)
                     //   && (res.IsSuccess))
                }//End  if (objQuantityItems != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLCompList,
                        ResultSeverity.Error, "QuantityItems objects are not found in " +
                        "QuantityFieldUpdateMode().");
                }//End else
            }//End if (res.IsSuccess)

            if (res.IsSuccess)
            {
                //Get QuantityFieldHelps
                IQuantityFieldHelpCollection objQuantityFieldHelps = NewComponent(
                                                m_QUANTITYFIELDHELPSMoniker, CurrentUser)
                                                as IQuantityFieldHelpCollection;

                if (objQuantityFieldHelps != null)
                {
                    //Fill
                    res += objQuantityFieldHelps.LoadQuantityFieldHelp(
                                                p_objQuantityField.QuantityFieldKey);

                    if (res.IsSuccess)
                    {
                        //Fill Grid
                        res += FillQuantityFieldHelpGridCollection(
                                            objQuantityFieldHelps);
                    }//End if (res.IsSuccess)

                }//End if (objQuantityFieldHelps != null)
                else
                {
                    //NULL object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityFieldHelps objects are not found in " +
                        "QuantityFieldUpdateMode().");
                }//End else
            }//End if (res.IsSuccess)

            if (res.IsSuccess)
            {
                //Get QuantityFieldMoveOutHelps
                IQuantityFieldMoveOutHelpCollection objQuantityFieldMoveOutHelps = NewComponent(
                                                m_QUANTITYFIELDMOVEOUTHELPSMoniker, CurrentUser)
                                                as IQuantityFieldMoveOutHelpCollection;

                if (objQuantityFieldMoveOutHelps != null)
                {
                    //Fill
                    res += objQuantityFieldMoveOutHelps.LoadQuantityFieldMoveOutHelp(
                                                p_objQuantityField.QuantityFieldKey,
                                                MoveOutHelpLines.ShowAtQuantityFieldLevel);

                    if (res.IsSuccess)
                    {
                        //Fill Grid
                        res += FillQuantityFieldMoveOutHelpGridCollection(
                                            objQuantityFieldMoveOutHelps);
                    }//End if (res.IsSuccess)

                }//End if (objQuantityFieldMoveOutHelps != null)
                else
                {
                    //NULL object
                    res += new Result(this, AppletResultCodes.NULLComponent,
                        ResultSeverity.Error, "QuantityFieldMoveOutHelps objects are not found in " +
                        "QuantityFieldUpdateMode().");
                }//End else
            }//End if (res.IsSuccess)
            return res;
        }//End QuantityFieldUpdateMode()

        /// <summary>
        /// Set QuantityField add mode
        /// </summary>
        /// <param name="p_objQuantityField">
        /// p_objQuantityField
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result QuantityFieldAddMode(IQuantityField p_objQuantityField)
        {
            Result res = Result.Success;

            try
            {
                //Table
                System.Data.DataTable dtQuantityFieldHelp = new DataTable();

                //Define Used
                res += DefineQuantityFieldHelpDataTable(dtQuantityFieldHelp);

                if (res.IsSuccess)
                {
                    //Refresh Grid
                    res += RefreshDataGrid(m_QuantityFieldHelpGrid,
                            dtQuantityFieldHelp);
                }//End if (res.IsSuccess)

                //Table
                System.Data.DataTable dtQuantityFieldMoveOutHelp = new DataTable();

                //Define Used
                res += DefineQuantityFieldMoveOutHelpDataTable(dtQuantityFieldMoveOutHelp);

                if (res.IsSuccess)
                {
                    //Refresh Grid
                    res += RefreshDataGrid(m_QuantityFieldMoveOutHelpGrid,
                            dtQuantityFieldMoveOutHelp);
                }//End if (res.IsSuccess)

                //Table
                System.Data.DataTable dtQuantityItem = new DataTable();

                //Define Used
                res += DefineQuantityItemDataTable(dtQuantityItem);

                if (res.IsSuccess)
                {
                    //Refresh Grid
                    res += RefreshDataGrid(m_QuantityFieldItemTypeGrid,
                            dtQuantityItem);
                }//End if (res.IsSuccess)

                if (res.IsSuccess)
                {
                    p_objQuantityField.QuantityFieldKey = iQuantityFieldKeyLocallyGenerated;

                    //Get PromptType
                    Object objControlValue = GetControlValueContaining(m_PROMPTTYPEDropDownBox);

                    //Check for null object
                    if (objControlValue != null)
                    {
                        //Render
                        res += RendersQuantityField(objControlValue);
                    }//End if (objControlValue != null)
                    else
                    {
                        //Null object
                        res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                            ResultSeverity.Error, "PromptType not found in " +
                            "QuantityFieldAddMode().");
                    }//End else

                }//End if (res.IsSuccess)
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "Can't Fill data in add mode in " +
                    "QuantityFieldAddMode().");
            }//End catch-

            return res;
        }//End QuantityFieldAddMode()

        /// <summary>
        /// Validate User Input On QuantityField Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result ValidateUserInput()
        {
            Result res = Result.Success;

            try
            {
              //Initialize Boolean To "False"
                bool bIsDefaultValidate = NullDefault.BoolDefault;

                //Get QuantityItem
                IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                       m_QUANTITYITEMS)
                                       as IQuantityItemCollection;

                if (objQuantityItems != null)
                {
                    IQuantityField objQuantityField = CompList.GetByID(
                                                  m_QUANTITYFIELD)
                                                  as IQuantityField;

                    if (objQuantityField != null)
                    {
                        //Initialize Integer
                        int iDefaultQty = objQuantityField.DefaultQuantity;

                        int iMinQty = objQuantityField.MinimumQuantity;

                        int iMaxQty = objQuantityField.MaximumQuantity;

                        string sMoveInPrompt = objQuantityField.MoveInPrompt;

                        //Intialize string
                        string sMessage = NullDefault.StringDefault;

                        foreach (IQuantityItem objQuantityItem in objQuantityItems)
                        {
                            if (objQuantityItem.Mode != m_DELETE)
                            {
                                //Validate Is Default
                                if (objQuantityItem.IsDefault == true)
                                {
                                    bIsDefaultValidate = true;
                                }//End if (objQuantityItem.IsDefault == true)
                            }//End if (objQuantityItem.Mode != m_DELETE)
                        }//End foreach (IQuantityItem objQuantityItem in objQuantityItems)

                        // A maximum of zero means no limit, so the minimum is checked against the
                        // maximum only when a maximum is set.
                        if ((iMinQty > iMaxQty) && (iMaxQty != NullDefault.IntDefault))
                        {
                            res += DisplayPopupMessage("INVALIDMinimumQuantity", 
                                    m_QuantityFieldMinimumQuantityEditBox, out sMessage);

                            if (res.IsSuccess)
                            {
                                res += new Result(this, AppletResultCodes.INVALIDMinimumQuantity,
                                        ResultSeverity.Error, sMessage);
                            }//End if (res.IsSuccess)
                        }//End if (iMinQty > iMaxQty)
                        else
                        {
                            //Validation Of Default Quantity
                            if ((iDefaultQty != NullDefault.IntDefault)
                                && ((iDefaultQty < iMinQty) || ((iDefaultQty > iMaxQty)
                                && (iMaxQty != NullDefault.IntDefault))))
                            {
                                res += DisplayPopupMessage("DEFAULTQuantity", 
                                        m_QuantityFieldDefaultQuantityEditBox, out sMessage);

                                if (!res.IsSuccess)
                                {
                                    return res;
                                }//End if (!res.IsSuccess)

                                res += new Result(this, AppletResultCodes.DEFAULTQUANTITYFailed,
                                        ResultSeverity.Error, sMessage);
                            }//End if (iDefaultQty > iMaxQty || iDefaultQty < iMinQty)
                            else
                            {
                                //Validate ISDefault In QuantityItem
                                if (bIsDefaultValidate == false)
                                {
                                    // Text link and radio button fields need a default item, but
                                    // only when a move-in prompt is entered. When the grid has no
                                    // items, at least one is required.
                                    if ((objQuantityField.PromptType
                                            != MoveInItemPromptType.None)
                                        && (objQuantityField.PromptType
                                            != MoveInItemPromptType.NumericFields))
                                    {
                                        //Oblect obtained from key
                                        Object objControlValue = GetControlValueContaining
                                                                 (m_QuantityFieldItemTypeGrid);

                                        //Check for null object
                                        if (objControlValue != null)
                                        {
                                            //Casting with GridState
                                            GridState gState = objControlValue as GridState;
                                            //DataView From GridState
                                            System.Data.DataView dvQuantityItems = null;
                                            dvQuantityItems = gState.DataSource as System.Data.DataView;

                                            if ((dvQuantityItems != null)
                                                &&  (dvQuantityItems.Table.Rows.Count > 0))
                                            {
                                                if (sMoveInPrompt.Trim().Length > NullDefault.IntDefault)
                                                {
                                                    res += DisplayMessageBox("ISDEFAULTSelected", 
                                                             CmdShowMessageBox.MessageBoxType.Information_OK,
                                                            NullDefault.StringDefault);

                                                    res += new Result(this, AppletResultCodes.ISDEFAULTFailed,
                                                           ResultSeverity.Error, "You must check IsDefault" +
                                                           " for Quantity Item.");
                                                }//End if (sMoveInPrompt.Trim().Length > NullDefault.IntDefault)
                                            }//End if (dvQuantityItems != null && dvQuantityItems.Table.Rows.Count > 0)
                                            else
                                            {
                                                //Check for ItemType
                                                res += DisplayMessageBox("REQUIREDQuantityItem", 
                                                        CmdShowMessageBox.MessageBoxType.Information_OK,
                                                            NullDefault.StringDefault);

                                                //End Result
                                                res += new Result(this, AppletResultCodes.REQUIREDItemType,
                                                      ResultSeverity.Error, "At least one quantity item must be selected");
                                            }//End else
                                        }//End if (objControlValue != null)
                                        else
                                        {
                                            //Null object
                                            res += new Result(this, AppletResultCodes.NULLComponent,
                                                ResultSeverity.Error, "QuantityItemGrid object not found in " +
                                                "ValidateUserInput().");
                                        }//End else
                                    }//End if ((objQuantityField.PromptType
                                     //       != MoveInItemPromptType.None)
                                     //   && (objQuantityField.PromptType
                                     //       != MoveInItemPromptType.NumericFields))
                                    else
                                    {
                                        //Oblect obtained from key
                                        Object objControlValue = GetControlValueContaining
                                                                  (m_QuantityFieldItemTypeGrid);

                                        //Check for null object
                                        if (objControlValue != null)
                                        {
                                            //Casting with GridState
                                            GridState gState = objControlValue as GridState;
                                            //DataView From GridState
                                            System.Data.DataView dvQuantityItems = null;
                                            dvQuantityItems = gState.DataSource as System.Data.DataView;

                                            // Numeric and always-visible fields need at least one
                                            // item but no default.
                                            if ((dvQuantityItems != null)
                                                && (dvQuantityItems.Table.Rows.Count <= 0))
                                            {
                                                //Check for ItemType
                                                res += DisplayMessageBox("REQUIREDQuantityItem", 
                                                        CmdShowMessageBox.MessageBoxType.Information_OK,
                                                            NullDefault.StringDefault);

                                                //End Result
                                                res += new Result(this, AppletResultCodes.REQUIREDItemType,
                                                      ResultSeverity.Error, "At least one quantity item must be selected");
                                            }//End  if (dvQuantityItems.Table.Rows.Count <= 0)
                                            else
                                                if (dvQuantityItems == null)
                                            {
                                                //Check for ItemType
                                                res += DisplayMessageBox("REQUIREDQuantityItem", 
                                                        CmdShowMessageBox.MessageBoxType.Information_OK,
                                                            NullDefault.StringDefault);

                                                //End Result
                                                res += new Result(this, AppletResultCodes.REQUIREDItemType,
                                                      ResultSeverity.Error, "At least one quantity item must be selected");
                                            }//End if (dvQuantityItems == null)
                                        }//End if (objControlValue != null)
                                        else
                                        {
                                            //Null object
                                            res += new Result(this, AppletResultCodes.NOTFOUNDControl,
                                                ResultSeverity.Error, "QuantityFieldItemTypeGrid object not found in " +
                                                "ValidateUserInput().");
                                        }//End else
                                    }//End else
                                }//End if (bIsDefaultValidate == false)
                            }//End else
                        }//End else
                    }//End if (objQuantityField != null)
                    else
                    {
                        //NUll object
                        res += new Result(this, AppletResultCodes.NULLCompList,
                            ResultSeverity.Error, "QuantityField object not found in " +
                            "ValidateUserInput().");
                    }//End else
                }//End if (objQuantityItems != null)
                else
                {
                    //NUll object
                    res += new Result(this, AppletResultCodes.NULLCompList,
                        ResultSeverity.Error, "QuantityItems object not found in " +
                        "ValidateUserInput().");
                }//End else
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "User Inout is wrong in ValidUserInout().");
            }//End catch

            return res;
        }//End ValidateUserInput()

        /// <summary>
        /// Validate "Quantity Items" Present While Save "QuantityField"
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result ValidateQuantityItemOnQuantityFieldSave()
        {
            Result res = Result.Success;

            //Get QuantityItems
            IQuantityItemCollection objQuantityItems = CompList.GetByID(
                                   m_QUANTITYITEMS)
                                   as IQuantityItemCollection;

            if (objQuantityItems != null)
            {
                IQuantityField objQuantityField = CompList.GetByID(
                                              m_QUANTITYFIELD)
                                              as IQuantityField;

                if (objQuantityField != null)
                {
                    //Take Default Quantity, Max Quantity From QuantityField
                    int iDefaultQty = objQuantityField.DefaultQuantity;

                    int iMaxQty = objQuantityField.MaximumQuantity;

                    //Intailize
                    int iTotalSumMin = NullDefault.IntDefault;
                    int iTotalSumDefault = NullDefault.IntDefault;

                    //Initalize Boolean
                    bool bMinMax = true;

                    //Foreach QuantityItem
                    foreach (IQuantityItem objQuantityItem in objQuantityItems)
                    {
                        if (objQuantityItem.Mode != m_DELETE)
                        {
                            //Tallu Up Minimum QUantity
                            iTotalSumMin = iTotalSumMin + objQuantityItem.MinumumQuantity;

                            //Tally Up Default QUantity
                            iTotalSumDefault = iTotalSumDefault + objQuantityItem.DefaultQuantity;

                            //QuantityItem Maximum QUantity
                            if ((objQuantityItem.MaximumQuantity > iMaxQty) &&
                                (iMaxQty != NullDefault.IntDefault))
                            {
                                //Set Boolean
                                bMinMax = false;

                                //Show MessageBox
                                res += DisplayMessageBox("INVALIDQuantityItemMaximumQuantity", 
                                        CmdShowMessageBox.MessageBoxType.Information_OK,
                                        NullDefault.StringDefault);

                                if (!res.IsSuccess)
                                {
                                    break;
                                }//End if (!res.IsSuccess)

                                //Validate
                                res += new Result(this, AppletResultCodes.MAXIMUMQUANTITYFailed,
                                       ResultSeverity.Error, NullDefault.StringDefault);

                                //Break
                                break;
                            }//End if (objQuantityItem.MaximumQuantity > iMaxQty && iMaxQty != 0)
                        }//End if (objQuantityItem.Mode != m_DELETE)

                    }//End foreach (IQuantityItem objQuantityItem in objQuantityItems)

                    if (res.IsSuccess)
                    {
                        if (bMinMax == true)
                         {
                            // The summed item minimums must not be more than the field maximum,
                            // and the summed item defaults must not be more than the field
                            // default. For example, defaults 2 + 3 against a field default of 4
                            // fail.
                            if ((iMaxQty != NullDefault.IntDefault &&
                                  iTotalSumMin > iMaxQty))
                            {
                                //Set Boolean
                                bMinMax = false;

                                res += DisplayMessageBox("INVALIDQuantityItemMinimumQuantityGTQIMaximum",
                                    CmdShowMessageBox.MessageBoxType.Information_OK,
                                    NullDefault.StringDefault);

                                if (res.IsSuccess)
                                {
                                    //Validate
                                    res += new Result(this, AppletResultCodes.MINIMUMQUANTITYFailed,
                                            ResultSeverity.Error, NullDefault.StringDefault);
                                }//End if (res.IsSuccess)
                            }//End if (iMaxQty != NullDefault.IntDefault && iTotalSumMin > iMaxQty)
                            else
                                if (iTotalSumDefault > iDefaultQty &&
                                     iDefaultQty != NullDefault.IntDefault)
                            {
                                res += DisplayMessageBox("INVALIDQuantityItemDefaultQuantity",
                                    CmdShowMessageBox.MessageBoxType.Information_OK,
                                    NullDefault.StringDefault);

                                if (res.IsSuccess)
                                {
                                    res += new Result(this, AppletResultCodes.DEFAULTQUANTITYFailed,
                                        ResultSeverity.Error, NullDefault.StringDefault);
                                }//End if (res.IsSuccess)
                            }//End if (iDefaultQty != NullDefault.IntDefault && iTotalSumDefault > iDefaultQty)
                        }//End if (bMinMax == true)
                    }//End if (res.IsSuccess)
                }//End if (objQuantityField != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLCompList,
                        ResultSeverity.Error, "QuantityField object not found in " +
                        "ValidateQuantityItemOnQuantityFieldSave().");
                }//End else
            }//End if (objQuantityItems != null)
            else
            {
                //Null object
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityItems object not found in " +
                    "ValidateQuantityItemOnQuantityFieldSave().");
            }//End else

            return res;
        }//End ValidateQuantityItemOnQuantityFieldSave()

        /// <summary>
        /// Validate User Input On QuantityItem Page
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result ValidateQuantityItemUserInput()
        {
            Result res = Result.Success;

            //Get QuantityItem Object
            IQuantityItem objQuantityItem = CompList.GetByID(
                                          m_QUANTITYITEM)
                                          as IQuantityItem;

            if (objQuantityItem != null)
            {
                try
                {
                    int iDefaultQty = objQuantityItem.DefaultQuantity;

                    int iMinQty = objQuantityItem.MinumumQuantity;

                    int iMaxQty = objQuantityItem.MaximumQuantity;

                    //Intialize string
                    string sMessage = NullDefault.StringDefault;

                    //Validation of Minimum,Default,Maximum Values.
                    if ((iMinQty > iMaxQty) && (iMaxQty != NullDefault.IntDefault))
                    {
                        res += DisplayPopupMessage("MINIMUMQuantity", 
                                m_MinimumQuantityEditBox, out sMessage);

                        if (res.IsSuccess)
                        {
                            res += new Result(this, AppletResultCodes.MINIMUMQUANTITYFailed,
                                    ResultSeverity.Error, sMessage);
                        }//End if (res.IsSuccess)
                    }//End if (iMinQty > iMaxQty)
                    else
                    {
                        if (iDefaultQty != NullDefault.IntDefault)
                        {
                            if (iDefaultQty < iMinQty)
                            {
                                res += DisplayPopupMessage("DEFAULTQuantity", 
                                        m_DefaultQuantityEditBox, out sMessage);

                                if (res.IsSuccess)
                                {
                                    res += new Result(this, AppletResultCodes.DEFAULTQUANTITYFailed,
                                            ResultSeverity.Error, sMessage);
                                }//End if (res.IsSuccess)
                            }//End if (iDefaultQty < iMinQty)
                            else
                                if ((iDefaultQty > iMaxQty) 
                                && (iMaxQty != NullDefault.IntDefault))
                            {
                                res += DisplayPopupMessage("DEFAULTQuantity", 
                                        m_DefaultQuantityEditBox, out sMessage);

                                if (res.IsSuccess)
                                {
                                    res += new Result(this, AppletResultCodes.DEFAULTQUANTITYFailed,
                                            ResultSeverity.Error, sMessage);
                                }//End if (res.IsSuccess)
                            }//End Else If (objQuantityItem.DefaultQuantity > objQuantityItem.MaximumQuantity
                             //    && objQuantityItem.MaximumQuantity != NullDefault.IntDefault)
                        }//End if (objQuantityItem.DefaultQuantity != NullDefault.IntDefault)
                    }//End else
                }//End try
                catch
                {
                    res += new Result(this, AppletResultCodes.FAILEDOperation,
                        ResultSeverity.Error, "User Inout is wrong in ValidateQuantityItemUserInput().");
                }//End catch
            }//End if (objQuantityItem != null)
            else
            {
                //Null object
                res += new Result(this, AppletResultCodes.NULLCompList,
                    ResultSeverity.Error, "QuantityItem object not found in " +
                    "ValidateQuantityItemUserInput().");
            }//End else

            //Validation For IsDefault.
            if (res.IsSuccess)
            {
                // The single-default check runs only after the item's own ranges pass.
                res += ValidateIsDefault();
            }//End if (res.IsSuccess)

            return res;
        }//End ValidateQuantityItemUserInput()

        /// <summary>
        /// Validate that no more than one default QuantityItem is selected
        /// </summary>
        /// <param name="Null">
        /// NULL
        /// </param>
        /// <returns>
        /// Result  : SUCCESS Or FAILED
        /// </returns>
        private Result ValidateIsDefault()
        {
            Result res = Result.Success;

            try
            {
                //New QuantityItem
                IQuantityItem objQuantityItem = CompList.GetByID(
                                              m_QUANTITYITEM)
                                              as IQuantityItem;

                if (objQuantityItem != null)
                {
                    //Query
                    bool bIsDefault = objQuantityItem.IsDefault;

                    bool bIsDefaultPresent = NullDefault.BoolDefault;

                    int iExistingDefaultItemKey = NullDefault.IntDefault;

                    //Get QuantityItems
                    IQuantityItemCollection objQuantityItems= CompList.GetByID(
                                                      m_QUANTITYITEMS)
                                                      as IQuantityItemCollection;

                    if (objQuantityItems != null)
                    {
                        //Initailize
                        int iQuantityFieldKey = NullDefault.IntDefault;

                        //Get QuantityFieldKey
                        res += GetQuantityFieldKey(ref iQuantityFieldKey);

                        if (res.IsSuccess)
                        {
                            foreach (IQuantityItem QuantityItem in objQuantityItems)
                            {
                                // The first live default item of this field is found.
                                if ((QuantityItem.QuantityField.QuantityFieldKey == iQuantityFieldKey)
                                    && (QuantityItem.IsDefault)
                                    && (QuantityItem.Mode != m_DELETE))
                                {
                                    bIsDefaultPresent = true;
                                    iExistingDefaultItemKey = QuantityItem.QuantityItemKey;
                                    break;
                                }//End if (QuantityItem.QuantityField.QuantityFieldKey == iQuantityFieldKey)
                            }//End foreach (IQuantityItem QuantityItem in objQuantityItems)
                        }//End if (res.IsSuccess)

                        if (objQuantityItem.Mode.Equals(m_ADD))
                        {
                            //Check For ISDEFAULT
                            if (bIsDefaultPresent)
                            {
                                if (bIsDefault)
                                {
                                    res += DisplayMessageBox("ISDEFAULTSelection", 
                                            CmdShowMessageBox.MessageBoxType.Information_OK,
                                            NullDefault.StringDefault);

                                    res += new Result(this, AppletResultCodes.ISDEFAULTFailed,
                                           ResultSeverity.Error, "Can't Select more then one " +
                                           "Default Quantity Item");
                                }//End if (bIsDefault)
                            }//End if (bIsDefaultPresent)
                        }//End if (objQuantityItem.Mode.Equals("ADD"))
                        else
                        {
                            if (objQuantityItem.Mode.Equals(m_UPDATE))
                            {
                                int iQuantityItemKey = NullDefault.IntDefault;

                                res += GetQuantityItemKey(ref iQuantityItemKey);

                                // When editing, the existing default is allowed if it is this same
                                // item. Only a default on another item blocks this one.
                                if ((res.IsSuccess) && (iExistingDefaultItemKey != iQuantityItemKey))
                                {
                                    if (bIsDefaultPresent)
                                    {
                                        if (bIsDefault)
                                        {
                                            res += DisplayMessageBox("ISDEFAULTSelection", 
                                            CmdShowMessageBox.MessageBoxType.Information_OK,
                                            NullDefault.StringDefault);

                                            res += new Result(this, AppletResultCodes.ISDEFAULTFailed,
                                                   ResultSeverity.Error, "Can't Select more then one " +
                                               "Default Quantity Item");
                                        }//End if (bIsDefault)
                                    }//End if (bIsDefaultPresent)
                                }//End if ((res.IsSuccess) 
                            }//End if (objQuantityItem.Mode.Equals("UPDATE"))
                        }//End else
                    }//End if (objQuantityItems != null)
                    else
                    {
                        //Null object
                        res += new Result(this, AppletResultCodes.NULLComponent,
                            ResultSeverity.Error, "QuantityItems object not found in " +
                            "ValidateIsDefault().");
                    }//End else
                }//End if (objQuantityItem != null)
                else
                {
                    //Null object
                    res += new Result(this, AppletResultCodes.NULLCompList,
                          ResultSeverity.Error, "QuantityItem object not found in " +
                          "ValidateIsDefault().");
                }//End else
            }//End try
            catch
            {
                res += new Result(this, AppletResultCodes.FAILEDOperation,
                    ResultSeverity.Error, "User Inout is wrong in ValidateIsDefault().");
            }//End catch

            return res;
        }//End ValidateIsDefault()

        #endregion Sub Functions

        #endregion Used Result Functions
    }//End class ServiceDefinitionQuantityFieldApplet()

    #endregion class ServiceDefinitionQuantityFieldApplet
}//End namespace Welririx.Billing

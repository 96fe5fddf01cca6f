/*
 * Edits a service definition's trade waste type and its sub-category rows in modal pages, working
 * on a DataTable of rows that the caller passes to InitView and that is kept in view state between
 * postbacks. Two instances of the same trade-waste-field component are kept: one backs the main
 * type page and one backs the sub-category popup, and both are fetched by ID from CompList. Rows
 * carry a gcStatus of ADD, UPDATE or DELETE rather than being written to the database, and edits
 * are committed with AcceptChanges only when the main page is saved, which then hands the table to
 * the parent applet. The page-to-open state value decides which page is being served: when it is
 * set, control names get the SubCat prefix and the grid is not loaded on initial load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using System.Linq;

namespace Welririx.Billing
{
    public class ServiceDefinitionTradeWasteFieldApplet : ChildVisualApplet
    {
        #region Private Constant Fileds
        /// <summary>
        /// Page paths are appended to PagePath when a modal window is opened; the first is the main
        /// trade waste type page and the second is the sub-category popup.
        /// </summary>
        private string m_PAGEURL = "/ServiceDefinitionTradeWasteField.aspx";
        private string m_SUBCATPAGEURL = "/ServiceDefinitionSubCategory.aspx";
        private const int m_WIDTHADDRESSTEMPLATEPage = 290;
        private const int m_HEIGHTADDRESSTEMPLATEPage = 380;
        /// <summary>
        /// Keys under which values are kept in view state between postbacks; CleanUpStateSettings
        /// clears all five of them.
        /// </summary>
        private const string m_SVTRADEWASTEFIELDID = "TWFieldID";
        private const string m_SVTRADEWASTEType = "TradeWasteType";
        private const string m_SVPAGEMODE = "PageMode";
        private const string m_SVSUBCATEGORYDataTable = "dtSubCategory";
        private const string m_SVPAGETOOPEN = "sPageToOpen";
        /// <summary>
        /// IDs under which the two component instances are registered in CompList by
        /// SetDefaultValues and later fetched with GetByID.
        /// </summary>
        private const string m_TRADEWASTEFIELD = "TradeWasteField";
        private const string m_SUBCATTRADEWASTEFIELD = "SubCatTradeWasteField";
        /// <summary>
        /// Control IDs: the main and sub-category type edit boxes, read through
        /// GetControlValueContaining, and the sub-category grid.
        /// </summary>
        private const string m_TWTYPEEditBox = "ebTradeWasteType";
        private const string m_TWSUBCATTYPEEditBox = "ebSubCatTradeWasteType";
        private const string m_TWTYPEGrid = "gdTradeWasteType";
        /// <summary>
        /// SaveTradeWasteField treats a component key greater than m_DEFAULTParentKey as an edit of
        /// an existing row; m_TWSUBCATParentKey (-1) marks sub-category rows that are not yet
        /// attached to a saved parent row, and UpdateParentKey later reassigns them.
        /// </summary>
        private const int m_DEFAULTParentKey = 1;
        private const int m_TWSUBCATParentKey = -1;
        #endregion

        #region Result Code

        /// <summary>
        /// Result codes passed to new Result instances so that a caller can tell which kind of
        /// failure occurred.
        /// </summary>
        public struct ResultCodesApplet
        {
            public static long NULLComponent = 0;
            public static long NULLControl = 1;
            public static long FAILEDOperation = 2;
        }

        #endregion

        #region "Overrides"

        /// <summary>
        /// Overriden method SetDefaultValues - called when view starts.
        /// </summary>
        /// <returns></returns>
        protected override Result SetDefaultValues()
        {
            // The base defaults run first, and the components are only created if that succeeds.
            // The two creations are independent, so a failure of the first still lets the second
            // be attempted, and each failure adds its own critical result.
            Result result = Result.Success;
            result += base.SetDefaultValues();
            if (result.IsSuccess)
            {
                // Create instance of main component TradeWasteField.
                ITradeWasteField tradeWasteField = NewComponent("Welririx.Billing.TradeWasteField", CurrentUser) as ITradeWasteField;
                if (tradeWasteField != null)
                {
                    CompList.Add(tradeWasteField, m_TRADEWASTEFIELD);
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to create Trade waste field object in SetDefaultValues()");
                }
                // Instantiate another instance of component TradeWasteField
                // to hold the sub category fileds.
                ITradeWasteField tradeWasteFieldSubCat = NewComponent("Welririx.Billing.TradeWasteField", CurrentUser) as ITradeWasteField;
                if (tradeWasteFieldSubCat != null)
                {
                    CompList.Add(tradeWasteFieldSubCat, m_SUBCATTRADEWASTEFIELD);
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to create Trade waste field object for sub categories in SetDefaultValues()");
                }
            }
            return result;
        }

        /// <summary>
        /// Overridden method: CleanUpStateSettings.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            // cleanup all the state values.
            base.CleanUpStateSettings();
            // The page-to-open value has to be cleared here, because while it is set
            // ShowHideEditBoxes switches to SubCat-prefixed controls and InitialLoad skips loading
            // the grid.
            this.ClearStateValue(m_SVTRADEWASTEFIELDID);
            this.ClearStateValue(m_SVTRADEWASTEType);
            this.ClearStateValue(m_SVSUBCATEGORYDataTable);
            this.ClearStateValue(m_SVPAGETOOPEN);
            this.ClearStateValue(m_SVPAGEMODE);
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Entry point used by the parent: it stores the row ID and the sub-category table, sets
        /// the rate type on the main component, and opens the main page. Rows.Find needs the table
        /// to have a primary key and returns null when no row matches p_iTWFieldID. A miss keeps
        /// ADD mode with the "Add" title, and a hit switches to UPDATE and copies the row's
        /// charges, key and type code into the component before loading the type.
        /// </summary>
        public Result InitView(int p_iTWFieldID, TradeWasteRate p_iTradeWasteRate, DataTable p_dtSubCategory)
        {
            Result result = Result.Success;
            ITradeWasteField tradeWasteField = CompList.GetByID(m_TRADEWASTEFIELD) as ITradeWasteField;
            if (tradeWasteField != null)
            {
                // The rate type stored here is what ShowHideEditBoxes parses to decide which
                // charge fields to show, and what the sub-category save paths use to pick the rate
                // to show.
                tradeWasteField.ServiceOption.TradeWasteRate = p_iTradeWasteRate;
                SaveStateValue(m_SVTRADEWASTEFIELDID, p_iTWFieldID);
                string sModalTitle = "Add Trade Waste Type";
                SaveStateValue(m_SVPAGEMODE, "ADD");
                DataRow rowTrade = p_dtSubCategory.Rows.Find(p_iTWFieldID);
                if (rowTrade != null)
                {
                    SaveStateValue(m_SVTRADEWASTEType, rowTrade["gcTradeWasteTypeCode"]);
                    // Change the mode here to Update instead of ADD
                    // to disable Key fields such as code, Title and 
                    // to enable the other fields.
                    SaveStateValue(m_SVPAGEMODE, "UPDATE");

                    // Load the other data into the tradeWasteField component.
                    tradeWasteField.FlatCharge = Converter.CastToDouble(rowTrade["gcTradeWasteFlatCharges"]);
                    tradeWasteField.ResultValue = Converter.CastToDouble(rowTrade["gcTradeWasteFixedRate"]);
                    tradeWasteField.TradeWasteFieldKey = Converter.CastToInt(rowTrade["gcChildTradeWasteFieldKey"]);
                    tradeWasteField.TradeWasteType.Code = Converter.CastToString(rowTrade["gcTradeWasteTypeCode"]);
                    sModalTitle = "Edit Trade Waste Type";
                    // Loading the type by its code fills the remaining type fields, such as title
                    // and dates, that the row does not carry. A failed load stops the page from
                    // opening.
                    result += tradeWasteField.TradeWasteType.LoadByKey();
                }
                if (result.IsSuccess)
                {
                    GetStateValue(m_SVPAGETOOPEN);

                    // The table is stored only after a successful load, so that Close, Save and
                    // the sub-category handlers can all work on this same table.
                    SaveStateValue(m_SVSUBCATEGORYDataTable, p_dtSubCategory);
                    result += OpenModalWindow(PagePath + m_PAGEURL, 820, 466, sModalTitle);
                    
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in InitView()");
            }
            return result;
        }
        
        #endregion

        #region "Overriden Methods"

        /// <summary>
        /// Overridden method: InitialLoad called when page loads.
        /// </summary>
        /// <returns></returns>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;
            result += base.InitialLoad();
            if (result.IsSuccess)
            {
                // The controls are shown or hidden before any data is bound, and binding is
                // skipped if that step fails.
                result += ShowHideEditBoxes();
                if (result.IsSuccess)
                {
                    string sPageToOpen = GetStateValue(m_SVPAGETOOPEN) as string;
                    // The page-to-open value is null only on the main page, so only the main page
                    // binds the sub-category grid.
                    if (sPageToOpen == null)
                    {
                        result += LoadSubCatGrid();	
                    }
                }
            }
            return result;
        }

        #endregion

        #region "LOSTFOCUS"

        /// <summary>
        /// OnTextChangedTradeWasteType
        /// </summary>
        /// <returns></returns>
        public Result OnTextChangedTradeWasteType()
        {
            Result result = Result.Success;
            // Re-reads the type code the user typed into the main edit box and enables or disables
            // the type fields according to whether that code exists.
            result += LoadTradeWasteField(m_TRADEWASTEFIELD);
            return result;
        }

        /// <summary>
        /// OnTextChangedSubCatTradeWasteType
        /// </summary>
        /// <returns></returns>
        public Result OnTextChangedSubCatTradeWasteType()
        {
            Result result = Result.Success;
            // Does the same as the handler above, but for the sub-category edit box and the
            // sub-category component.
            result += LoadTradeWasteField(m_SUBCATTRADEWASTEFIELD);
            return result;
        }

        #endregion

        #region "OnClick Methods"

        /// <summary>
        /// Cancels the main page. RejectChanges reverts every row added, edited or marked since the
        /// last AcceptChanges, so nothing done in this session reaches the parent. If no table is
        /// in state, the view is not closed.
        /// </summary>
        public Result OnClickTradeWasteFieldClose()
        {
            Result result = Result.Success;
            DataTable dtSubCat = GetStateValue(m_SVSUBCATEGORYDataTable) as DataTable;
            if (dtSubCat != null)
            {
                dtSubCat.RejectChanges();
                SaveStateValue(m_SVSUBCATEGORYDataTable, dtSubCat);
                result += CloseView(false, false, new object[0]);
            }
            return result;
        }
        /// <summary>
        /// Saves only when the effective and expiry dates are in order. When they are not,
        /// ValidateEffExpDates has already shown the message, and the result stays successful so
        /// that the page remains open.
        /// </summary>
        public Result OnClickTradeWasteFieldSave()
        {
            Result result = Result.Success;
            ITradeWasteField tradeWasteField = CompList.GetByID(m_TRADEWASTEFIELD) as ITradeWasteField;
            if (tradeWasteField != null)
            {
                bool bIsValidData = true;
                result += ValidateEffExpDates(tradeWasteField, ref bIsValidData);
                if (result.IsSuccess)
                {
                    if (bIsValidData)
                    {
                        result += SaveTradeWasteField();
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in OnClickTradeWasteFieldSave()");
            }
            return result;
        }

        /// <summary>
        /// Starts a new sub-category. The sub-category component is cleared first, so that
        /// SaveSubCatTradeWaste follows its add path, which it takes when the component's key
        /// equals NullDefault.IntDefault.
        /// </summary>
        public Result OnAddSubCategory()
        {
            Result result = Result.Success;
            ITradeWasteField tradeWasteField = CompList.GetByID(m_SUBCATTRADEWASTEFIELD) as ITradeWasteField;
            if (tradeWasteField != null)
            {
                result += tradeWasteField.Clear();
                if (result.IsSuccess)
                {
                    // This value makes the popup page use SubCat-prefixed controls and skip the
                    // grid load, and it stays set until CleanUpStateSettings runs.
                    SaveStateValue(m_SVPAGETOOPEN, "SubCategoryPage");
                    // Open the Sub category page as modal window.
                    result += OpenModalWindow(PagePath + m_SUBCATPAGEURL, 820, 266, "Add Sub Category");
                    if (result.IsSuccess)
                    {
                        // Enable the sub category fields.
                        SaveStateValue(m_SVPAGEMODE, "ADD");
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in OnAddSubCategory()");
            }
            return result;
        }

        /// <summary>
        /// Deletes the grid's selected sub-category using the first key in the grid state's
        /// DeletedKeys. A row still in ADD status exists only in this table, so it is removed
        /// outright without a usage check. Any other row is first checked against accounts, and if
        /// it is unused it is marked DELETE, which hides it from the grid filter while keeping it
        /// so the parent can act on it.
        /// </summary>
        public Result OnDeleteSubCategory(params object[] p_objDeletedTradeWasteTypeKeys)
        {
            Result result = Result.Success;
            DataTable dtSubCat = GetStateValue(m_SVSUBCATEGORYDataTable) as DataTable;
            if (dtSubCat != null)
            {
                GridState gstTradeWasteType = GetControlValueContaining(m_TWTYPEGrid) as GridState;
                if (gstTradeWasteType != null)
                {
                    DataRow drDelete = dtSubCat.Rows.Find(Converter.CastToInt(gstTradeWasteType.DeletedKeys[0]));
                    string sStatus = Converter.CastToString(drDelete["gcStatus"]);
                    bool bIsTWFieldBeingUsed = NullDefault.BoolDefault;
                    // NullDefault.BoolDefault is the starting value, and only IsTWFieldBiengUsed
                    // can set it to true. A row that is in use stays unchanged after the message.
                    if (sStatus != "ADD")
                    {
                        result += IsTWFieldBiengUsed(ref bIsTWFieldBeingUsed, drDelete); 
                    }
                    if (result.IsSuccess)
                    {
                        if (!bIsTWFieldBeingUsed)
                        {
                            if (sStatus == "ADD")
                            {
                                dtSubCat.Rows.Remove(drDelete);
                            }
                            else
                            {
                                drDelete["gcStatus"] = "DELETE";
                            }
                        }                        
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the popup to edit an existing sub-category. The key passed in, taken from its
        /// first element, is used to find the row and is also stored as the component's
        /// TradeWasteFieldKey. Because that key is not NullDefault.IntDefault, SaveSubCatTradeWaste
        /// later takes the update path, and UpdateSubCatTradeWaste finds the same row again with
        /// it.
        /// </summary>
        public Result OnChangeSubCategory(params object[] p_objUpdatedTradeWasteTypeKeys)
        {
            Result result = Result.Success;
            // This is set before the component check, so the popup page uses the SubCat prefix
            // even if the handler returns early.
            SaveStateValue(m_SVPAGETOOPEN, "SubCategoryPage");
            ITradeWasteField tradeWasteField = CompList.GetByID(m_SUBCATTRADEWASTEFIELD) as ITradeWasteField;
            if (tradeWasteField != null)
            {
                DataTable dtSubCat = GetStateValue(m_SVSUBCATEGORYDataTable) as DataTable;
                if (dtSubCat != null)
                {
                    DataRow drUpdated = dtSubCat.Rows.Find(Converter.CastToInt(p_objUpdatedTradeWasteTypeKeys[0]));
                    if (drUpdated != null)
                    {
                        tradeWasteField.ResultValue = Converter.CastToDouble(drUpdated["gcTradeWasteFixedRate"]);
                        tradeWasteField.FlatCharge = Converter.CastToDouble(drUpdated["gcTradeWasteFlatCharges"]);
                        tradeWasteField.TradeWasteFieldKey = Converter.CastToInt(p_objUpdatedTradeWasteTypeKeys[0]);
                        tradeWasteField.TradeWasteType.Code = Converter.CastToString(drUpdated["gcTradeWasteTypeCode"]);
                        // The type is reloaded by its code to fill the title, dates and
                        // description that the grid row holds only as display values.
                        result += tradeWasteField.TradeWasteType.LoadByKey();                     
                        if (result.IsSuccess)
                        {
                            result += OpenModalWindow(PagePath + m_SUBCATPAGEURL, 820, 266, "Edit Sub Category");
                        }
                        if (result.IsSuccess)
                        {
                            // Change the mode from Add to Update to enable the fields
                            // based on the settings for the Trade waste rates in
                            // popup window.
                            SaveStateValue(m_SVPAGEMODE, "UPDATE");
                        }                        
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in OnChangeSubCategory()");
            }
            return result;
        }

        /// <summary>
        /// Saves the popup's sub-category into the shared table; SaveSubCatTradeWaste decides
        /// whether to add or update and closes the popup.
        /// </summary>
        public Result OnClickSubCatTradeWasteFieldSave()
        {
            Result result = Result.Success;
            result += SaveSubCatTradeWaste();
            return result;
        }

        #endregion

        #region "Local Private Methods"

        /// <summary>
        /// Chooses which parent's rows to show. With the stored ID, rows whose gcChildTWParentID
        /// matches it are shown. When the ID equals NullDefault.IntDefault, the -1 rows are shown
        /// instead, which are sub-categories not yet attached to a parent. Nothing is bound when no
        /// ID is in state.
        /// </summary>
        public Result LoadSubCatGrid()
        {
            Result result = Result.Success;
            object objID = GetStateValue(m_SVTRADEWASTEFIELDID);
            if (objID != null)
            {
                int iID = Converter.CastToInt(objID);
                if (iID != NullDefault.IntDefault)
                {
                    result += LoadSubCatGrid(iID);
                }
                else
                {
                    result += LoadSubCatGrid(m_TWSUBCATParentKey);
                }
            }
            return result;
        }

        public Result OnCloseSubCatPage()
        {
            Result result = Result.Success;
            // Callback named in SaveSubCatTradeWaste's CloseModalView, so the grid is refiltered
            // and rebound after the popup saves.
            result += LoadSubCatGrid();
            return result;
        }

        /// <summary>
        /// Callback from the generic search opened by onClickTradeWasteTypePopup; info[0] is
        /// expected to be a GridState. When no key was selected, nothing happens. In ADD mode the
        /// type fields are enabled only when the selected code is not found, so a new type can be
        /// described. An existing code disables the fields to keep its stored values, and outside
        /// ADD mode the second argument is true in every case.
        /// </summary>
        public Result onCloseTradeWasteTypePopup(params object[] info)
        {
            Result result = Result.Success;
            if (info.Length > 0)
            {
                GridState grid = info[0] as GridState;
                if (grid != null && Converter.CastToString(grid.SelectedKey) != NullDefault.StringDefault)
                {
                    ITradeWasteField tradeWasteField = CompList.GetByID(m_TRADEWASTEFIELD) as ITradeWasteField;
                    if (tradeWasteField != null)
                    {
                        tradeWasteField.TradeWasteType.Code = Converter.CastToString(grid.SelectedKey);
                        result += tradeWasteField.TradeWasteType.LoadByKey();
                        // if are in ADD Mode then set components accordingly
                        if (Converter.CastToString(GetStateValue(m_SVPAGEMODE)) == "ADD")
                        {
                            // Data found or Not found in database
                            if (result.IsNoDataFound)
                            {
                                result += EnableDisableTradeWasteTypeEditBoxes(false, true); 
                            }
                            else
                            {
                                result += EnableDisableTradeWasteTypeEditBoxes(false, false); 
                            }
                        }
                        else
                        { 
                            // Always disable
                            result += EnableDisableTradeWasteTypeEditBoxes(false, true); 
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in LoadTradeWasteField()");
                    }
                }
            }
            return result;
        }

        public Result onClickTradeWasteTypePopup()
        {
            Result result = Result.Success;
            // The delegate routes the user's selection back to onCloseTradeWasteTypePopup; the
            // search is over the TradeWasteType.Code property of the TradeWasteField component.
            result += OpenGenericSearchWindow(new EventDelegate(onCloseTradeWasteTypePopup), true, true, "Welririx.Billing.TradeWasteField", "TradeWasteField.TradeWasteType.Code", "Trade Waste Type Popup");
            return result;
        }

        /// <summary>
        /// Mirrors onCloseTradeWasteTypePopup for the popup's component and SubCat-prefixed boxes.
        /// Unlike the main handler, the boxes are only changed when LoadByKey reports success.
        /// </summary>
        public Result onCloseSubCatTradeWasteTypePopup(params object[] info)
        {
            Result result = Result.Success;
            if (info.Length > 0)
            {
                GridState grid = info[0] as GridState;
                if (grid != null && Converter.CastToString(grid.SelectedKey) != NullDefault.StringDefault)
                {
                    ITradeWasteField tradeWasteField = CompList.GetByID(m_SUBCATTRADEWASTEFIELD) as ITradeWasteField;
                    if (tradeWasteField != null)
                    {
                        tradeWasteField.TradeWasteType.Code = Converter.CastToString(grid.SelectedKey);
                        result += tradeWasteField.TradeWasteType.LoadByKey();
                        if (result.IsSuccess)
                        {
                            if (Converter.CastToString(GetStateValue(m_SVPAGEMODE)) == "ADD")
                            {
                                    // Data found or not found in database.
                                    if (result.IsNoDataFound)
                                    {
                                        result += EnableDisableTradeWasteTypeEditBoxes(true, true);
                                    }
                                    else
                                    {
                                        result += EnableDisableTradeWasteTypeEditBoxes(true, false);
                                    }                                
                            }
                            else
                            {
                                result += EnableDisableTradeWasteTypeEditBoxes(true, true);
                            }
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in LoadTradeWasteField()");
                    }
                }
            }
            return result;
        }

        public Result onClickSubCatTradeWasteTypePopup()
        {
            Result result = Result.Success;
            // Same search as the main popup, but the result returns to the sub-category handler,
            // and no window title is passed.
            result += OpenGenericSearchWindow(new EventDelegate(onCloseSubCatTradeWasteTypePopup), true, true, "Welririx.Billing.TradeWasteField", "TradeWasteField.TradeWasteType.Code");
            return result;
        }

        public Result OnClickSubCatTradeWasteFieldClose()
        {
            Result result = Result.Success;
            // Closes the popup without touching the table, so rows added or changed earlier in the
            // session stay pending until the main page is saved or closed.
            result += CloseView(false, false, new object[0]);
            return result;
        }

        /// <summary>
        /// Adapts the charge fields to the rate type. The prefix is SubCat when the page-to-open
        /// value is set. Element hides the flat charge and the "Or" label. NoRate and Volume hide
        /// both charge fields and the label and move the grid up to 170px. SIC relabels the fixed
        /// rate as "SIC Rate". Element and SIC also move the bottom group to 200px. Any control
        /// that is not found is skipped.
        /// </summary>
        private Result ShowHideEditBoxes()
        {
            Result result = Result.Success;
            ITradeWasteField tradeWasteField = CompList.GetByID(m_TRADEWASTEFIELD) as ITradeWasteField;
            if (tradeWasteField != null)
            {
                string sPrefix = NullDefault.StringDefault;
                string sPageToOpen = GetStateValue(m_SVPAGETOOPEN) as string;
                if (sPageToOpen != null)
                {
                    sPrefix = "SubCat";
                }
                // The rate is converted to a string and parsed back into TradeWasteRate, so a
                // value that does not name a member makes Enum.Parse throw.
                TradeWasteRate twRate = (TradeWasteRate)Enum.Parse(typeof(TradeWasteRate), Converter.CastToString(tradeWasteField.ServiceOption.TradeWasteRate));
                if (twRate == TradeWasteRate.Element)
                {
                    EditBox ebFlatCharges = FindControl("eb" + sPrefix + "FlatCharge") as EditBox;
                    if (ebFlatCharges != null)
                    {
                        ebFlatCharges.Visible = false;
                    }
                    Label lblOR = FindControl("lbl" + sPrefix + "Or") as Label;
                    if (lblOR != null)
                    {
                        lblOR.Visible = false;
                    }
                }
                else if (twRate == TradeWasteRate.NoRate || twRate == TradeWasteRate.Volume)
                {
                    EditBox ebFixedRate = FindControl("eb" + sPrefix + "FixedRate") as EditBox;
                    if (ebFixedRate != null)
                    {
                        ebFixedRate.Visible = false;
                    }
                    Label lblOR = FindControl("lbl" + sPrefix + "Or") as Label;
                    if (lblOR != null)
                    {
                        lblOR.Visible = false;
                    }
                    EditBox ebFlatCharge = FindControl("eb" + sPrefix + "FlatCharge") as EditBox;
                    if (ebFlatCharge != null)
                    {
                        ebFlatCharge.Visible = false;
                    }
                    Grid grTWType = FindControl(m_TWTYPEGrid) as Grid;
                    if(grTWType != null)
                    {
                        grTWType.Style["top"] = "170px";
                    }
                }
                else if (twRate == TradeWasteRate.SIC)
                {
                    EditBox ebFixedRate = FindControl("eb" + sPrefix + "FixedRate") as EditBox;
                    if (ebFixedRate != null)
                    {
                        ebFixedRate.LabelText = "SIC Rate";
                    }
                }
                // Move the group area for no min readings etc..
                if (twRate == TradeWasteRate.Element || twRate == TradeWasteRate.SIC)
                {
                    GroupArea gaBottom = FindControl("ga" + sPrefix + "BottomSpace") as GroupArea;
                    if (gaBottom != null)
                    {
                        gaBottom.Style["top"] = "200px";
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in ShowHideEditBoxes()");
            }
            return result;
        }

        /// <summary>
        /// Shared by both text-changed handlers. The main ID reads the main edit box and uses false
        /// as the first argument, and any other ID is treated as the sub-category case. ADD mode
        /// enables the fields only for a code not found in the database. UPDATE mode passes true as
        /// the second argument without checking whether the code exists.
        /// </summary>
        private Result LoadTradeWasteField(string p_sTradeWasteField)
        {
            Result result = Result.Success;
            if (p_sTradeWasteField == m_TRADEWASTEFIELD)
            {
                string sTradeWasteType = Converter.CastToString(GetControlValueContaining(m_TWTYPEEditBox));
                ITradeWasteField tradeWasteField = CompList.GetByID(p_sTradeWasteField) as ITradeWasteField;
                if (tradeWasteField != null)
                {
                    tradeWasteField.TradeWasteType.Code = sTradeWasteType;
                    result += tradeWasteField.TradeWasteType.LoadByKey();
                    if (result.IsSuccess)
                    {
                        // if are in ADD Mode then set components accordingly
                        if (Converter.CastToString(GetStateValue(m_SVPAGEMODE)) == "ADD")
                        {
                            // Data found or Not found in database
                            if (result.IsNoDataFound)
                            {
                                result += EnableDisableTradeWasteTypeEditBoxes(false, true);
                            }
                            else
                            {
                                result += EnableDisableTradeWasteTypeEditBoxes(false, false);
                            }
                        }
                        else
                        {
                            // Always disable
                            result += EnableDisableTradeWasteTypeEditBoxes(false, true);
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in LoadTradeWasteField()");
                }
            }
            else
            {
                string sTradeWasteType = Converter.CastToString(GetControlValueContaining(m_TWSUBCATTYPEEditBox));
                ITradeWasteField tradeWasteField = CompList.GetByID(p_sTradeWasteField) as ITradeWasteField;
                if (tradeWasteField != null)
                {
                    tradeWasteField.TradeWasteType.Code = sTradeWasteType;
                    // A failed load on the sub-category path adds its own FAILEDOperation result;
                    // the main path returns the load's result without adding one.
                    result += tradeWasteField.TradeWasteType.LoadByKey();
                    if (result.IsSuccess)
                    {
                        // If we are in ADD mode then
                        if (Converter.CastToString(GetStateValue(m_SVPAGEMODE)) == "ADD")
                        {
                            // Data found or not found in database.
                            if (result.IsNoDataFound)
                            {
                                result += EnableDisableTradeWasteTypeEditBoxes(true, true);
                            }
                            else
                            {
                                result += EnableDisableTradeWasteTypeEditBoxes(true, false);
                            }
                        }
                        else
                        { 
                            result += EnableDisableTradeWasteTypeEditBoxes(true, true); 
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, "Unable to Load Trade waste Type object in LoadTradeWasteField()");
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in LoadTradeWasteField()");
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up the localized text for p_sMessageID and shows it. An empty control ID gives a
        /// Yes/No box with No as the default when a delegate is supplied, and a plain box
        /// otherwise. A control ID instead attaches the text as a validation message on that
        /// control. A failed lookup or display adds a FAILEDOperation result.
        /// </summary>
        private Result DisplayMessage(string p_sMessageID, string p_sControlId, EventDelegate p_eDelegate)
        {
            Result result = Result.Success;
            string sLocalString = NullDefault.StringDefault;
            result += ServerApplication.Strings.LoadLocalString(ref sLocalString, this, p_sMessageID);
            if (result.IsSuccess)
            {
                if (p_sControlId == NullDefault.StringDefault)
                {
                    string sTitle = "Service Definition";
                    if (p_eDelegate != null)
                    {
                        result += OpenMessageBox(sLocalString, CmdShowMessageBox.MessageBoxType.YesNo, sTitle, NullDefault.StringDefault, p_eDelegate, CmdShowMessageBox.MessageBoxButton.No);
                    }
                    else
                    {
                        result += VisualApplet.OpenMessageBox(sTitle, sLocalString, base.Page);
                    }
                }
                else
                {
                    result += base.Page.AddCommand(new CmdSetValidationMsg(p_sControlId, sLocalString));
                }
                if (!result.IsSuccess)
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, "Display Message failed in DisplayMessage().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, "Unable to read resource file in DisplayMessage().");
            }
            return result;
        }

        /// <summary>
        /// This method updates the values of the created parent id.
        /// </summary>
        /// <param name="p_dtSubCat"></param>
        /// <param name="p_iParentKey"></param>
        private Result UpdateParentKey(DataTable p_dtSubCat, int p_iParentKey)
        {
            Result result = Result.Success;
            // Finds every row still holding the -1 placeholder in gcChildTWParentID, that is,
            // sub-categories added before their parent row existed. It sets both parent columns to
            // the new key so that the grid filter for that parent picks them up. For example,
            // after a parent row with ID 6 is added, each -1 row gets 6 in both columns.
            DataRow[] drs = p_dtSubCat.Select("gcChildTWParentID = " + Converter.CastToString(m_TWSUBCATParentKey));
            foreach (DataRow dr in drs)
            {
                dr["gcTradeWasteParentKey"] = p_iParentKey;
                dr["gcChildTWParentID"] = p_iParentKey;
            }
            return result;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted DataTable filter expression.
        /// </summary>
        /// <param name="p_sValue"></param>
        /// <returns></returns>
        private static string EscapeFilterValue(string p_sValue)
        {
            // Doubling single quotes keeps a type code such as O'Neil inside the quoted literal of
            // a Select filter; a null code stays null.
            return p_sValue == null ? null : p_sValue.Replace("'", "''");
        }

        #endregion

        #region "More Private Methods"

        private Result LoadSubCatGrid(int p_iTWFieldID)
        {
            Result result = Result.Success;
            DataTable dtSubCat = GetStateValue(m_SVSUBCATEGORYDataTable) as DataTable;
            if (dtSubCat != null)
            {
                // The filter for ID 7 reads "gcChildTWParentID = 7 AND gcStatus <> 'DELETE'", so
                // rows marked deleted stay in the table for the parent but are not shown.
                dtSubCat.DefaultView.RowFilter = "gcChildTWParentID = " + p_iTWFieldID + " AND gcStatus <> 'DELETE'";
                result += BindSubCatGrid(dtSubCat.DefaultView);
            }
            return result;
        }

        /// <summary>
        /// Bind the grid data source.
        /// </summary>
        /// <param name="p_dvSubCat"></param>
        /// <returns></returns>
        private Result BindSubCatGrid(DataView p_dvSubCat)
        {
            Result result = Result.Success;
            // ToTable copies only the rows visible through the filtered view. When the grid
            // control exists on the current page, the copy is bound to it; otherwise it goes into
            // the grid's state object, and an error is added when neither is available.
            Grid tradeWasteGrid = FindControl(m_TWTYPEGrid) as Grid;
            if (tradeWasteGrid != null)
            {
                result += tradeWasteGrid.AddData(p_dvSubCat.ToTable());
            }
            else
            {
                GridState gsTradeWasteType = GetControlValueContaining(m_TWTYPEGrid) as GridState;
                if (gsTradeWasteType != null)
                {
                    gsTradeWasteType.AddData(p_dvSubCat.ToTable());
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Null Grid State in BindSubCatGrid()");
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the account collection for the row's gcChildTradeWasteFieldKey. A count above
        /// NullDefault.IntDefault marks the row as in use, shows the "TWFieldBeingUsed" message
        /// box, and refreshes the grid state. A failed load leaves the flag unchanged, and
        /// OnDeleteSubCategory then skips the delete because the result is not successful.
        /// </summary>
        private Result IsTWFieldBiengUsed(ref bool p_bIsTWFieldBeingUsed, DataRow drDeletedRow)
        {
            Result result = Result.Success;
            IAccountTWFieldCollection accountTwFieldCol = NewComponent("Welririx.Billing.AccountTWFieldCollection", CurrentUser) as IAccountTWFieldCollection;
            if (accountTwFieldCol != null)
            {
                accountTwFieldCol.TradeWasteFieldKey = Converter.CastToInt(drDeletedRow["gcChildTradeWasteFieldKey"]);
                result += accountTwFieldCol.Load();
                if (result.IsSuccess)
                {
                    if (accountTwFieldCol.Count > NullDefault.IntDefault)
                    {
                        p_bIsTWFieldBeingUsed = true;
                        result += DisplayMessage("TWFieldBeingUsed", NullDefault.StringDefault, null);
                        if (result.IsSuccess)
                        {
                            GridState gsTradeWasteType = GetControlValueContaining(m_TWTYPEGrid) as GridState;
                            if (gsTradeWasteType != null)
                            {
                                result += gsTradeWasteType.Refresh(true);
                            }
                            else
                            {
                                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Null Grid State in IsTWFieldBiengUsed()");
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up trade waste types by code and adds the component's type only when the lookup
        /// returns no rows, so an existing type is reused unchanged and never duplicated.
        /// </summary>
        private Result VerifyAndAddWasteType(ITradeWasteField p_objTradeWasteField)
        {
            Result result = Result.Success;
            ITradeWasteTypeCollection tradeWasteTypeColl = NewComponent("Welririx.Billing.TradeWasteTypeCollection", CurrentUser) as ITradeWasteTypeCollection;
            if (tradeWasteTypeColl != null)
            {
                tradeWasteTypeColl.Code = p_objTradeWasteField.TradeWasteType.Code;
                // Load the collection to verify the existence of record.
                result += tradeWasteTypeColl.Load();
                if (result.IsSuccess)
                {
                    // means no data was found.
                    if (tradeWasteTypeColl.Count < 1)
                    {
                        result += p_objTradeWasteField.TradeWasteType.Add();
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to create TradeWasteType object in VerifyAndAddWasteType()");
            }
            return result;
        }

        /// <summary>
        /// Updates the stored type only when its code already exists. Otherwise the data is flagged
        /// invalid, and the "InValidTradeWasteType" validation message is attached to the popup's
        /// or the main page's type edit box, depending on p_bIsSubCategoryPage.
        /// </summary>
        private Result VerifyAndUpdateWasteType(ITradeWasteField p_objTradeWasteField, bool p_bIsSubCategoryPage, ref bool p_bIsValidData)
        {
            Result result = Result.Success;
            ITradeWasteTypeCollection tradeWasteTypeColl = NewComponent("Welririx.Billing.TradeWasteTypeCollection", CurrentUser) as ITradeWasteTypeCollection;
            if (tradeWasteTypeColl != null)
            {
                tradeWasteTypeColl.Code = p_objTradeWasteField.TradeWasteType.Code;
                // Load the collection to verify the existence of record.
                result += tradeWasteTypeColl.Load();
                if (result.IsSuccess)
                {
                    // If Data found
                    if(tradeWasteTypeColl.Count > 0)
                    {
                        p_bIsValidData = true;
                        result += p_objTradeWasteField.TradeWasteType.Update();
                    }
                    else
                    {
                        p_bIsValidData = false;
                        if (p_bIsSubCategoryPage)
                       {
                           result += DisplayMessage("InValidTradeWasteType", GetDecoratedName(m_TWSUBCATTYPEEditBox), null);
                       }
                       else
                       {
                           result += DisplayMessage("InValidTradeWasteType", GetDecoratedName(m_TWTYPEEditBox), null);
                       }
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to create TradeWasteType object in VerifyAndUpdateWasteType()");
            }
            return result;
        }

        /// <summary>
        /// EnableDisableTradeWasteTypeEditBoxes()
        /// </summary>
        /// <param name="p_bIsSubCategoryPage"></param>
        /// <param name="p_bEnable"></param>
        private Result EnableDisableTradeWasteTypeEditBoxes(bool p_bIsSubCategoryPage, bool p_bEnable)
        {
            Result result = Result.Success;
            string sPrefix = NullDefault.StringDefault;
            if (p_bIsSubCategoryPage)
            {
                sPrefix = "SubCat";
            }
            // Each call queues a client command that sets "enabled" on one of seven type edit
            // boxes. The names get the SubCat prefix for the popup and are decorated to match the
            // rendered control IDs.
            result += base.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("eb" + sPrefix + "Title"), "enabled", p_bEnable));
            result += base.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("eb" + sPrefix + "Effective"), "enabled", p_bEnable));
            result += base.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("eb" + sPrefix + "Expire"), "enabled", p_bEnable));
            result += base.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("eb" + sPrefix + "MinReading"), "enabled", p_bEnable));
            result += base.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("eb" + sPrefix + "EPACategory"), "enabled", p_bEnable));
            result += base.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("eb" + sPrefix + "DisposalArea"), "enabled", p_bEnable));
            result += base.Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName("eb" + sPrefix + "Description"), "enabled", p_bEnable));
            return result;
        }

        /// <summary>
        /// Checks the order only when both dates differ from NullDefault.DateTimeDefault, so a
        /// missing date always passes. The test is strictly greater-than, so equal dates are
        /// accepted. An effective date later than the expiry shows "InValidDates" and clears
        /// p_bIsValidData.
        /// </summary>
        private Result ValidateEffExpDates(ITradeWasteField p_objTradeWasteField, ref bool p_bIsValidData)
        {
            Result result = Result.Success;
            if (p_objTradeWasteField.TradeWasteType.EffectiveDate != NullDefault.DateTimeDefault && p_objTradeWasteField.TradeWasteType.ExpireDate != NullDefault.DateTimeDefault)
            {
                if (p_objTradeWasteField.TradeWasteType.EffectiveDate > p_objTradeWasteField.TradeWasteType.ExpireDate)
                {
                    result += DisplayMessage("InValidDates", NullDefault.StringDefault, null);
                    p_bIsValidData = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the main type into the table, then hands the table to the parent. A key above
        /// m_DEFAULTParentKey means an existing row: the duplicate check excludes that row, the
        /// type must already exist, and the row is updated in place. Otherwise a new row is added
        /// after creating the type if it is missing. Once there is no duplicate and the data is
        /// valid, changes are accepted, OnCloseTradeWasteFieldMain is raised on the parent with the
        /// table, and the modal closes.
        /// </summary>
        private Result SaveTradeWasteField()
        {
            Result result = Result.Success;
            ITradeWasteField tradeWasteField = CompList.GetByID(m_TRADEWASTEFIELD) as ITradeWasteField;
            if (tradeWasteField != null)
            {
                bool bAlreadyExists = NullDefault.BoolDefault;
                bool bIsValidData = true;
                DataTable dtSubCat = GetStateValue(m_SVSUBCATEGORYDataTable) as DataTable;
                if (dtSubCat != null)
                {
                    if (tradeWasteField.TradeWasteFieldKey > m_DEFAULTParentKey)
                    {
                        // The duplicate check ignores the row being edited and rows marked DELETE,
                        // so a code freed by a deletion can be reused.
                        DataRow[] drs = dtSubCat.Select("gcChildTradeWasteFieldKey <> " + tradeWasteField.TradeWasteFieldKey + 
                            " AND gcTradeWasteTypeCode = '" + EscapeFilterValue(tradeWasteField.TradeWasteType.Code) + "' AND gcStatus <> 'DELETE'");
                        if (drs.Length <= 0)
                        {
                            result += VerifyAndUpdateWasteType(tradeWasteField, false, ref bIsValidData);
                            if (result.IsSuccess)
                            {
                                if (bIsValidData)
                                {
                                    DataRow rowToUpdate = dtSubCat.Select("gcChildTradeWasteFieldKey = " + tradeWasteField.TradeWasteFieldKey)[0];
                                    string sStatus = Converter.CastToString(rowToUpdate["gcStatus"]);
                                    rowToUpdate["gcTradeWasteTypeCode"] = tradeWasteField.TradeWasteType.Code;
                                    rowToUpdate["gcTradeWasteTypeTitle"] = tradeWasteField.TradeWasteType.Title;
                                    rowToUpdate["gcTradeWasteDescription"] = tradeWasteField.TradeWasteType.Description;
                                    rowToUpdate["gcTradeWasteEffective"] = tradeWasteField.TradeWasteType.EffectiveDate;
                                    rowToUpdate["gcTradeWasteExpire"] = tradeWasteField.TradeWasteType.ExpireDate;
                                    rowToUpdate["gcTradeWasteFixedRate"] = tradeWasteField.ResultValue;
                                    rowToUpdate["gcTradeWasteFlatCharges"] = tradeWasteField.FlatCharge;
                                    rowToUpdate["gcTradeWasteTypeCode"] = tradeWasteField.TradeWasteType.Code;
                                    // A row that was never committed keeps its ADD status, so the
                                    // parent still treats it as an insert rather than an update.
                                    rowToUpdate["gcStatus"] = sStatus == "ADD" ? "ADD" : "UPDATE";
                                }
                            }
                        }
                        else
                        {
                            bAlreadyExists = true;
                            result += DisplayMessage("TWTypeAlreadyExists", m_TWTYPEEditBox, null);
                        }
                    }
                    else
                    {
                        DataRow[] drs = dtSubCat.Select("gcTradeWasteTypeCode = '" + EscapeFilterValue(tradeWasteField.TradeWasteType.Code) + "' AND gcStatus <> 'DELETE'");
                        if (drs.Length <= 0)
                        {
                            result += VerifyAndAddWasteType(tradeWasteField);
                            // The new ID is the current maximum gcTradeWasteFieldID plus one, with
                            // NullDefault.IntDefault replaced by 1. For example, a maximum of 5
                            // gives a row with ID 6, and a table with no IDs gives ID 2.
                            int iParentKey = Converter.CastToInt(dtSubCat.Compute("Max(gcTradeWasteFieldID)", "1=1"));
                            iParentKey = iParentKey == NullDefault.IntDefault ? 1 : iParentKey;
                            // The values are positional, so their order must match the table's
                            // column order exactly.
                            dtSubCat.Rows.Add(iParentKey + 1, tradeWasteField.TradeWasteType.Code, tradeWasteField.TradeWasteType.Title,
                                     tradeWasteField.TradeWasteType.Description, 1, Converter.CastToString(tradeWasteField.TradeWasteType.EffectiveDate),
                                     Converter.CastToString(tradeWasteField.TradeWasteType.ExpireDate), tradeWasteField.ResultValue, tradeWasteField.FlatCharge,
                                     NullDefault.DoubleDefault, "ADD", 1, iParentKey + 1);
                            // Any sub-categories added before this parent was saved still hold -1,
                            // so they are attached to the new row's ID here.
                            result += UpdateParentKey(dtSubCat, iParentKey + 1);
                        }
                        else
                        {
                            bAlreadyExists = true;
                            result += DisplayMessage("TWTypeAlreadyExists", m_TWTYPEEditBox, null);
                        }
                    }
                }
                if (!bAlreadyExists)
                {
                    if (bIsValidData)
                    {
                        if (result.IsSuccess)
                        {
                            // Accepting changes here marks the current rows as the new baseline,
                            // so a later RejectChanges from Close no longer undoes them.
                            dtSubCat.AcceptChanges();
                            if (dtSubCat.Rows.Count > 0)
                            {
                                result += VisualApplet.CallEventProc(new VisualContext(VContext.InstanceId, VContext.Page, null, ParentDelegate.AppletID, ParentDelegate.Moniker, null, null), "OnCloseTradeWasteFieldMain", null, dtSubCat);
                            }
                        }
                        if (result.IsSuccess)
                        {
                            result += CloseModalView();
                        }
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in OnClickTradeWasteFieldSave()");
            }
            return result;
        }

        /// <summary>
        /// Validates the popup's dates, then adds a new row when the component's key equals
        /// NullDefault.IntDefault and updates the matching row otherwise. Only when there is no
        /// duplicate and the type is valid is the component cleared, the table stored back in
        /// state, and the popup closed with OnCloseSubCatPage, which rebinds the grid. On the add
        /// path the validity flag stays true.
        /// </summary>
        private Result SaveSubCatTradeWaste()
        {
            Result result = Result.Success;
            DataTable dtSubCat = GetStateValue(m_SVSUBCATEGORYDataTable) as DataTable;
            ITradeWasteField tradeWasteFieldSubCat = CompList.GetByID(m_SUBCATTRADEWASTEFIELD) as ITradeWasteField;
            if (tradeWasteFieldSubCat != null)
            {
                bool bIsValidData = true;
                result += ValidateEffExpDates(tradeWasteFieldSubCat, ref bIsValidData);
                if (result.IsSuccess)
                {
                    if (bIsValidData)
                    {
                        bool bWasteTypeAlreadyExists = NullDefault.BoolDefault;
                        bool bIsValidWasteType = true;
                        if (tradeWasteFieldSubCat.TradeWasteFieldKey == NullDefault.IntDefault)
                        {
                            result += AddSubCatTradeWaste(ref bWasteTypeAlreadyExists);
                        }
                        else
                        {
                            result += UpdateSubCatTradeWaste(ref bWasteTypeAlreadyExists, ref bIsValidWasteType);
                        }
                        if (!bWasteTypeAlreadyExists)
                        {
                            if (bIsValidWasteType)
                            {
                                tradeWasteFieldSubCat.Clear();
                                SaveStateValue(m_SVSUBCATEGORYDataTable, dtSubCat);
                                result += CloseModalView("OnCloseSubCatPage");
                            }
                        }
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field object in SaveSubCatTradeWaste()");
            }
            return result;
        }

        /// <summary>
        /// Adds a sub-category row under the parent whose ID is stored in state. For example,
        /// stored ID 4 finds the row with gcTradeWasteFieldID 4 and uses its
        /// gcChildTradeWasteFieldKey, say 12, as the parent reference. A table whose maximum ID is
        /// 9 gives the new row ID 10. When no positive ID is stored, both parent values become -1
        /// so that UpdateParentKey can attach the row later.
        /// </summary>
        private Result AddSubCatTradeWaste(ref bool p_bWasteTypeAlreadyExists)
        {
            Result result = Result.Success;
            DataTable dtSubCat = GetStateValue(m_SVSUBCATEGORYDataTable) as DataTable;
            if (dtSubCat != null)
            {
                ITradeWasteField tradeWasteField = CompList.GetByID(m_TRADEWASTEFIELD) as ITradeWasteField;
                ITradeWasteField tradeWasteFieldSubCat = CompList.GetByID(m_SUBCATTRADEWASTEFIELD) as ITradeWasteField;
                if (tradeWasteField != null && tradeWasteFieldSubCat != null)
                {
                    int iParentKey = Converter.CastToInt(GetStateValue(m_SVTRADEWASTEFIELDID));
                    int iParentID = NullDefault.IntDefault;
                    if (iParentKey > 0)
                    {
                        // The first matching row is taken without checking for an empty result, so
                        // a stored ID with no matching row throws.
                        iParentID = Converter.CastToInt(dtSubCat.Select("gcTradeWasteFieldID = " + iParentKey)[0]["gcChildTradeWasteFieldKey"]);
                    }
                    else
                    {
                        iParentID = m_TWSUBCATParentKey;
                    }
                    if (iParentKey == NullDefault.IntDefault)
                    {
                        iParentKey = m_TWSUBCATParentKey;
                    }
                    DataRow[] drs = dtSubCat.Select("gcTradeWasteTypeCode = '" + EscapeFilterValue(tradeWasteFieldSubCat.TradeWasteType.Code) + "' AND gcStatus <> 'DELETE'");
                    if (drs.Length <= 0)
                    {
                        result += VerifyAndAddWasteType(tradeWasteFieldSubCat);
                        if (result.IsSuccess)
                        {
                            // The rate to show depends on the parent's rate type. SIC uses the
                            // flat charge unless it equals NullDefault.IntDefault, and otherwise
                            // the fixed rate. Element uses the fixed rate, and Volume and any
                            // other type keep NullDefault.DoubleDefault.
                            double dRateToShow = NullDefault.DoubleDefault;
                            if (tradeWasteField.ServiceOption.TradeWasteRate == TradeWasteRate.SIC)
                            {
                                if (tradeWasteFieldSubCat.FlatCharge != NullDefault.IntDefault)
                                {
                                    dRateToShow = tradeWasteFieldSubCat.FlatCharge;
                                }
                                else
                                {
                                    dRateToShow = tradeWasteFieldSubCat.ResultValue;
                                }                                
                            }
                            else if (tradeWasteField.ServiceOption.TradeWasteRate == TradeWasteRate.Element)
                            {
                                dRateToShow = tradeWasteFieldSubCat.ResultValue;
                            }
                            else if (tradeWasteField.ServiceOption.TradeWasteRate == TradeWasteRate.Volume)
                            {
                                dRateToShow = NullDefault.DoubleDefault;
                            }
                            int iTWKey = Converter.CastToInt(dtSubCat.Compute("Max(gcTradeWasteFieldID)", "1=1"));
                            iTWKey = iTWKey == NullDefault.IntDefault ? 1 : iTWKey; 
                            // An unset expiry is stored as NullDefault.StringDefault rather than
                            // as the converted default date.
                            string sExpireDate = NullDefault.StringDefault;
                            if (tradeWasteFieldSubCat.TradeWasteType.ExpireDate != NullDefault.DateTimeDefault)
                            {
                                sExpireDate = Converter.CastToString(tradeWasteFieldSubCat.TradeWasteType.ExpireDate);
                            }
                            dtSubCat.Rows.Add(iTWKey + 1, tradeWasteFieldSubCat.TradeWasteType.Code,
                                tradeWasteFieldSubCat.TradeWasteType.Title, tradeWasteFieldSubCat.TradeWasteType.Description, iParentID,
                                Converter.CastToString(tradeWasteFieldSubCat.TradeWasteType.EffectiveDate),
                                sExpireDate, tradeWasteFieldSubCat.ResultValue,
                                tradeWasteFieldSubCat.FlatCharge, dRateToShow, "ADD", iParentKey, iTWKey + 1);
                        }
                    }
                    else
                    {
                        p_bWasteTypeAlreadyExists = true;
                        result += DisplayMessage("TWTypeAlreadyExists", m_TWSUBCATTYPEEditBox, null);
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field objects in AddSubCatTradeWaste()");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Datatable  object in AddSubCatTradeWaste()");
            }
            return result;
        }

        /// <summary>
        /// Updates the popup's row in place. The duplicate check excludes the row by
        /// gcTradeWasteFieldID, and Rows.Find then locates it by the same key. The type must
        /// already exist in the database, so a new code entered while editing is rejected with a
        /// validation message. The rate to show is derived exactly as when adding.
        /// </summary>
        private Result UpdateSubCatTradeWaste(ref bool p_bWasteTypeAlreadyExists, ref bool p_bIsValidWasteType)
        {
            Result result = Result.Success;
            DataTable dtSubCat = GetStateValue(m_SVSUBCATEGORYDataTable) as DataTable;
            if (dtSubCat != null)
            {
                ITradeWasteField tradeWasteField = CompList.GetByID(m_TRADEWASTEFIELD) as ITradeWasteField;
                ITradeWasteField tradeWasteFieldSubCat = CompList.GetByID(m_SUBCATTRADEWASTEFIELD) as ITradeWasteField;
                if (tradeWasteField != null && tradeWasteFieldSubCat != null)
                {
                    DataRow[] drs = dtSubCat.Select("gcTradeWasteFieldID <> " + tradeWasteFieldSubCat.TradeWasteFieldKey +
                    " AND gcTradeWasteTypeCode = '" + EscapeFilterValue(tradeWasteFieldSubCat.TradeWasteType.Code) + "' AND gcStatus <> 'DELETE'");
                    if (drs.Length <= 0)
                    {
                        result += VerifyAndUpdateWasteType(tradeWasteFieldSubCat, true, ref p_bIsValidWasteType);
                        if (result.IsSuccess)
                        {
                            if (p_bIsValidWasteType)
                            {
                                DataRow drToUpdate = dtSubCat.Rows.Find(Converter.CastToInt(tradeWasteFieldSubCat.TradeWasteFieldKey));
                                drToUpdate["gcTradeWasteTypeCode"] = tradeWasteFieldSubCat.TradeWasteType.Code;
                                drToUpdate["gcTradeWasteTypeTitle"] = tradeWasteFieldSubCat.TradeWasteType.Title;
                                drToUpdate["gcTradeWasteDescription"] = tradeWasteFieldSubCat.TradeWasteType.Description;
                                drToUpdate["gcTradeWasteEffective"] = Converter.CastToString(tradeWasteFieldSubCat.TradeWasteType.EffectiveDate);
                                string sExpireDate = NullDefault.StringDefault;
                                if (tradeWasteFieldSubCat.TradeWasteType.ExpireDate != NullDefault.DateTimeDefault)
                                {
                                    sExpireDate = Converter.CastToString(tradeWasteFieldSubCat.TradeWasteType.ExpireDate);
                                }                                
                                drToUpdate["gcTradeWasteExpire"] = sExpireDate;
                                drToUpdate["gcTradeWasteFixedRate"] = tradeWasteFieldSubCat.ResultValue;
                                drToUpdate["gcTradeWasteFlatCharges"] = tradeWasteFieldSubCat.FlatCharge;
                                if (tradeWasteField.ServiceOption.TradeWasteRate == TradeWasteRate.SIC)
                                {
                                    if (tradeWasteFieldSubCat.FlatCharge != NullDefault.IntDefault)
                                    {
                                        drToUpdate["gcTradeWasteRateToShow"] = tradeWasteFieldSubCat.FlatCharge;
                                    }
                                    else
                                    {
                                        drToUpdate["gcTradeWasteRateToShow"] = tradeWasteFieldSubCat.ResultValue;
                                    }
                                }
                                else if (tradeWasteField.ServiceOption.TradeWasteRate == TradeWasteRate.Element)
                                {
                                    drToUpdate["gcTradeWasteRateToShow"] = tradeWasteFieldSubCat.ResultValue;
                                }
                                else if (tradeWasteField.ServiceOption.TradeWasteRate == TradeWasteRate.Volume)
                                {
                                    drToUpdate["gcTradeWasteRateToShow"] = NullDefault.DoubleDefault;
                                }
                                // set to "ADD" if the status was ADD, otherwise set to "UPDATE".
                                drToUpdate["gcStatus"] = Converter.CastToString(drToUpdate["gcStatus"]) == "ADD" ? "ADD" : "UPDATE";
                            }
                        }
                    }
                    else
                    {
                        p_bWasteTypeAlreadyExists = true;
                        result += DisplayMessage("TWTypeAlreadyExists", m_TWSUBCATTYPEEditBox, null);
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Trade waste field objects in UpdateSubCatTradeWaste()");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "Unable to retrieve Datatable  object in UpdateSubCatTradeWaste()");
            }
            return result;
        }

        #endregion
    }
}

/*
 * Drives a modal service-definition dialog that edits one garbage field, its garbage items, and
 * three lists of knowledge-base help links (field help, move-out help and per-item help). InitView
 * puts the key and an ADD or UPDATE mode on the garbage-field component in CompList, stores which
 * page to draw in state and opens the dialog; InitialLoad then calls RenderGarbageField, which
 * draws the field page or, after OnClickAddGarbageItem or OnClickUpdateGarbageItem have stored the
 * item page mode, the item page. Components built in SetDefaultValues stay in CompList between
 * postbacks. Item help links and the chosen prompt type are held in state values. Edits are not
 * written one at a time: each object or help row carries an ADD, UPDATE or DELETE mode, grid
 * display orders are copied back before each check, and OnSaveGarbageField passes every collection
 * to CreateGarbageField or ModifyGarbageField in one call.
 */
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Core;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System;

using Welririx.Resources.RateTable;
using Welririx.AssetManagement.SolidWaste;

namespace Welririx.Billing
{
    /// <summary>
    /// ServiceDefinitionGarbageFieldApplet class contains all the events
    /// to open or update an GarbageField fields using ServiceDefinitionGarbageField<br></br>
    /// page
    /// </summary>
    public class ServiceDefinitionGarbageFieldApplet : ChildVisualApplet
    {
        #region "constants"

        /// <summary>
        /// Codes attached to the Result objects this applet builds so callers can tell failures
        /// apart. NULLCompList is a const and the others are static fields. The values skip 3.
        /// </summary>
        public struct ResultCodesApplet
        {
            /// <summary>
            /// Used when CompList.GetByID, or a collection created by NewComponent, returns null.
            /// </summary>
            public const Int64 NULLCompList = 0;
            /// <summary>
            /// Used when a newly created component or a required state value is missing.
            /// </summary>
            public static Int64 NULLComponent = 1;
            /// <summary>
            /// Used when a try block catches an exception or an object cannot be added to a
            /// collection.
            /// </summary>
            public static Int64 FAILEDOperation = 2;
            /// <summary>
            /// Used when a grid's GridState cannot be found or has no rows of the kind a handler
            /// needs.
            /// </summary>
            public static Int64 NULLGridState = 4;
            /// <summary>
            /// Used by the grid-fill methods when neither the grid control nor its GridState can be
            /// found.
            /// </summary>
            public static Int64 NOCONTROLFound = 5;
            /// <summary>
            /// Raised by LoadPromptType and by ValidateServiceRequest when a request-type load
            /// fails.
            /// </summary>
            public static Int64 FAILEDLoad = 6;
            /// <summary>
            /// Raised when the item-help DataTable is missing from state or the garbage field has
            /// no stored row.
            /// </summary>
            public static Int64 NODATAFound = 7;
            /// <summary>
            /// Raised by DisplayMessage when a localized string cannot be loaded.
            /// </summary>
            public static Int64 UNABLEToReadResourceFile = 8;
            public static Int64 FAILEDValidation = 9;
        }

        #region "Com List Constants"

        /// <summary>
        /// CompList IDs. SetDefaultValues registers one component under each ID, and every handler
        /// later fetches the same instance with GetByID, so changes made in one postback are still
        /// there in the next.
        /// </summary>
        private const string m_GARBAGEITEM = "GarbageItem";
        private const string m_GARBAGEITEMS = "GarbageItemCollection";
        private const string m_GARBAGEFIELD = "GarbageField";
        private const string m_GARBAGEFIELDHELPS = "GarbageFieldHelpCollection";
        private const string m_GARBAGEFIELDMOVEOUTHELPS = "GarbageFieldMoveOutHelpCollection";
        private const string m_GARBAGEITEMHELPS = "GarbageItemHelpCollection";

        #region "Monikers"

        /// <summary>
        /// Monikers passed to NewComponent. The collection and single-object monikers are used both
        /// in SetDefaultValues and whenever a new help or item object is created on demand.
        /// </summary>
        private const string m_GARBAGEITEMMoniker = "Welririx.Billing.GarbageItem";
        private const string m_GARBAGEITEMSMoniker = "Welririx.Billing.GarbageItemCollection";
        private const string m_GARBAGEFIELDHELPMoniker = "Welririx.Billing.GarbageFieldHelp";
        private const string m_GARBAGEFIELDHELPSMoniker = "Welririx.Billing.GarbageFieldHelpCollection";
        private const string m_GARBAGEFIELDMOVEOUTHELPSMoniker = "Welririx.Billing.GarbageFieldMoveOutHelpCollection";
        private const string m_GARBAGEFIELDMOVEOUTHELPMoniker = "Welririx.Billing.GarbageFieldMoveOutHelp";
        private const string m_GARBAGEFIELDMoniker = "Welririx.Billing.GarbageField";
        private const string m_GARBAGEFIELDSMoniker = "Welririx.Billing.GarbageFieldCollection";
        private const string m_GARBAGEITEMHELPSMoniker = "Welririx.Billing.GarbageItemHelpCollection";
        /// <summary>
        /// Creates the rate-table collection whose LoadUOMList fills the unit-of-measure dropdown
        /// on the item page.
        /// </summary>
        private const string m_RATETABLEDETAILMoniker = "Welririx.Resources.RateTable.RateTableDetailCollection";
        /// <summary>
        /// Creates the contents collection that ValidateContents uses to check the contents code
        /// typed on the field page.
        /// </summary>
        private const string m_CONTENTSMoniker = "Welririx.AssetManagement.SolidWaste.WasteContainerContentsCollection";

        #endregion

        #endregion

        #region "Applet Constants"

        /// <summary>
        /// Child applet opened by both knowledge-base buttons. Its close event returns a GridState
        /// to OnCloseKnowledgeBase.
        /// </summary>
        private const string m_KNOWLEDGEBASEApplet = "Welririx.CRM.CRMKnowledgeBaseSearchApplet";
        private const string m_GARBAGEFIELDApplet = "Welririx.Billing.ServiceDefinitionGarbageFieldApplet";
        private const string m_CONTENTSEARCHApplet = "Welririx.Billing.ServiceDefinitionContentSearchApplet";
        /// <summary>
        /// Lookup applet opened by OnRequestTypePopup. Its result comes back through
        /// OnSelectRequestType.
        /// </summary>
        private const string m_REQUESTTYPELookupApplet = "Welririx.CRM.RequestTypeLookupApplet";
        /// <summary>
        /// Applet name passed to SystemPopupSearch to choose a waste-container contents code.
        /// </summary>
        private const string m_WasteContentsSearchApplet = "Welririx.AssetManagement.SolidWaste.WasteContainerContents";

        #endregion

        #region "Context Services Constants"

        /// <summary>
        /// Page and user-control file names. Each one is joined to PagePath with a slash before it
        /// is opened or swapped in.
        /// </summary>
        private const string m_GARBAGEFIELDPageUrl = "ServiceDefinitionGarbageField.aspx";
        private const string m_GARBAGEITEMPageUrl = "ServiceDefinitionGarbageItem.aspx";
        /// <summary>
        /// Swapped into uccText by LoadPromptType when the prompt type is NumericField.
        /// </summary>
        private const string m_GARBAGEFIELDSERVICEDEFINITIONRANGETEXTAscx = "ServiceDefinitionRangeText.ascx";
        /// <summary>
        /// Swapped into uccText by LoadPromptType for the TextLinks and RadioButtons prompt types.
        /// </summary>
        private const string m_GARABAGEFIELDSERVICEDEFINITIONLINKTEXTAscx = "ServiceDefinitionLinkText.ascx";
        private const string m_GARBAGEFIELDSERVICEDEFINITIONBLANKPAGEAscx = "ServiceDefinitionBlankPage.ascx";
        /// <summary>
        /// The three setup controls that SwapMoveInSetupPages loads into uccMoveInSetup, one for
        /// each prompt type.
        /// </summary>
        private const string m_GARBAGEITEMINCREMENTBYTEXTLINKSAscx = "ServiceDefinitionGarbageItemIncrementByTextLinks.ascx";
        private const string m_GARBAGEITEMINCREMENTBYRADIOBUTTONAscx = "ServiceDefinitionGarbageItemIcrementByRadionButton.ascx";
        private const string m_GARBAGEITEMSHOWBYNUMFILEDSAscx = "ServiceDefinitionGarbageItemShowItemsByNumericFields.ascx";

        #endregion

        #region "Control Constants"

        /// <summary>
        /// Field-page contents box. It is read with GetDecoratedName and validated through
        /// ValidateContents when the field is saved.
        /// </summary>
        private const string m_CONTENTSEditbox = "ebContents";
        /// <summary>
        /// Items grid. Its GridState supplies display order, deleted keys and row counts to several
        /// handlers.
        /// </summary>
        private const string m_GARBAGEITEMSGrid = "gdGarbageItems";
        /// <summary>
        /// Field help-link grid. Its columns use the gc prefix without the GFMoveOut part.
        /// </summary>
        private const string m_HELPLINKGrid = "gdHelpLink";
        /// <summary>
        /// Move-out help-link grid. Its column names carry a GFMoveOut or MoveOut prefix, which the
        /// grid-fill and rearrange methods must match.
        /// </summary>
        private const string m_MOVEOUTHELPLINKGrid = "gdMoveOutHelpLink";
        /// <summary>
        /// Item-page controls. SetGarbageItemByCtrlsValue reads them into an item and
        /// FillControlsByGarbageItem writes an item back into them.
        /// </summary>
        private const string m_MEASUREMENTDropdownbox = "ddbMeasurement";
        private const string m_CAPACITYEditbox = "ebCapacity";
        private const string m_DESCRIPTIONEditbox = "ebDesc";
        private const string m_DEFAULTQUANTITYEditbox = "ebDefaultQty";
        private const string m_MINIMUMQUANTITYEditbox = "ebMinQty";
        private const string m_MAXIMUMQUANTITYEditbox = "ebMaxQty";

        /// <summary>
        /// Field-page quantity boxes. These IDs differ from the item-page quantity boxes above, and
        /// ValidateGarbageFieldQty reads them through GetDecoratedName.
        /// </summary>
        private const string m_DEFAULTQUANTITUEditbox = "ebDefaultQuantity";
        private const string m_MINIMUMQTYEditbox = "ebMinimumQuantity";
        private const string m_MAXIMUMQTYEditbox = "ebMaximumQuantity";

        #region "Prompt Type Controls"

        /// <summary>
        /// Item-page controls that exist only in the setup control loaded for the current prompt
        /// type, so only the matching group is read or written.
        /// </summary>
        private const string m_INCREMENTTEXTEditbox = "ebIncrementText";
        private const string m_DECREMENTTEXTEditbox = "ebDecrementText";
        private const string m_DEFAULTINCREMENTCheckbox = "chkDefaultIncrement";
        private const string m_INCREMENTLINKTEXTEditbox = "ebIncrementLinkText";
        private const string m_POSTINCREMENTTEXTEditbox = "ebPostIncrementText";
        private const string m_RADIOBUTTONTEXTEditbox = "ebRdoButtonText";
        private const string m_NUMERICFIELDTEXTEditbox = "ebNumFieldText";
        /// <summary>
        /// Item help-link grid. Its rows mirror the current item's rows in the state DataTable.
        /// </summary>
        private const string m_HELPLINKGARBAGEITEMGrid = "gdHelpLinkGarbageItem";

        #endregion

        /// <summary>
        /// Field-page controls. The prompt dropdown drives which text controls are loaded, and the
        /// three service boxes are checked by ValidateSwapServiceRequest.
        /// </summary>
        private const string m_PROMPTTYPEDropdown = "drpPromptType";
        private const string m_INCREMENTSERVICEEditbox = "ebIncrementService";
        private const string m_DECREMENTSERVICEEditbox = "ebDecrementService";
        private const string m_SWAPSERVICEEditbox = "ebSwapService";
        private const string m_TITLEEditbox = "ebTitle";
        private const string m_TOTALFIELDEditbox = "ebTotalField";
        private const string m_RANGECheckbox = "chkRange";
        private const string m_INCREMENTLINKEditbox = "ebIncrementLink";
        private const string m_POSTINCREMENTEditbox = "ebPostIncrement";
        private const string m_DECREMENTLINKEditbox = "ebDecrementLink";
        /// <summary>
        /// Container into which SwapMoveInSetupPages swaps the prompt-specific item setup control.
        /// </summary>
        private const string m_MOVEINSETUPUcc = "uccMoveInSetup";
        #endregion

        #region "State Variables"
        /// <summary>
        /// State keys. The page-mode value holds m_GARBAGEFIELDPage or m_GARBAGEITEMPage and
        /// decides which branch RenderGarbageField draws.
        /// </summary>
        private const string m_SVGarbageFieldOrGarbageItemPageMode = "PageInfo";
        /// <summary>
        /// Holds the DataTable of every item help row, with a gcMode column that records ADD,
        /// UPDATE or DELETE.
        /// </summary>
        private const string m_SVGarbageItemHelpTable = "GarbageItemHelp";
        /// <summary>
        /// Holds the MoveInItemPromptType saved by LoadPromptType. The item-page methods cast it
        /// back to that enum.
        /// </summary>
        private const string m_SVPromptType = "SelectedPromptType";
        /// <summary>
        /// Holds the next key to give a new garbage item. InitView seeds it and
        /// OnClickAddGarbageItem reads and advances it.
        /// </summary>
        private const string m_SVGarbageItemKey = "GarbageItemKey";
        #endregion

        #region "Constants"
        /// <summary>
        /// Modal sizes: the first pair is used for the field page and the second pair for the item
        /// page.
        /// </summary>
        private const int m_WIDTHGarbageField = 620;
        private const int m_HEIGHTGarbageField = 710;
        private const int m_WIDTH = 620;
        private const int m_HEIGHT = 700;
        #endregion
        #region "Common Const"
        /// <summary>
        /// Element name passed to LoadUOMList so that only units of that kind fill the measurement
        /// dropdown.
        /// </summary>
        private const string m_UOMElemetName = "volume";
        /// <summary>
        /// These texts serve both as modal window titles and as the page-mode values compared in
        /// RenderGarbageField.
        /// </summary>
        private const string m_GARBAGEFIELDPage = "Garbage Field";
        private const string m_GARBAGEITEMPage = "Garbage Item";
        #endregion
        #region Enum

        /// <summary>
        /// Values that represent PageStatus.
        /// </summary>
        private enum PageStatus
        {
            /// <summary>
            /// Indicates that ADDGarbageField used in popup.
            /// </summary>
            GarbageFieldAdd,

            /// <summary>
            /// Indicates that UPDATEGarbageField used in popup.
            /// </summary>
            GarbageFieldUpdate,

            /// <summary>
            /// Indicates that ADDGarbageItem used in popup.
            /// </summary>
            GarbageItemAdd,

            /// <summary>
            /// Indicates that UPDATEGarbageItem used in popup.
            /// </summary>
            GarbageItemUpdate
        }

        /// <summary>
        /// Values that represent Mode.
        /// </summary>
        private enum Mode
        {
            /// <summary>
            /// Indicates the product is added successfully
            /// </summary>
            ADD,

            /// <summary>
            /// Indicates the product is Updated successfully
            /// </summary>
            UPDATE,

            /// <summary>
            /// Indicates the product is Deleted successfully
            /// </summary>
            DELETE
        }

        #endregion

        #region Prompt Type

        /// <summary>
        /// Display texts for the three prompt types. FillPromptType uses them as dropdown labels
        /// and SwapMoveInSetupPages puts them in the setup label.
        /// </summary>
        const string m_TextLinks = "Increment one item at a time using text links";
        const string m_RadioButtons = "Increment one item at a time using radio buttons";
        const string m_NumericFields = "Show all items at a time using numeric fields";

        #endregion


        #region " Page Url "

        /// <summary>
        /// Method to override PageUrl
        /// </summary>
        protected override string PageUrl
        {
            // InitView opens this URL for the field page. The item page URL is built the same way
            // inline by the item handlers.
            get
            {
                return this.PagePath + "/" + m_GARBAGEFIELDPageUrl;
            }
        }

        #endregion

        #endregion

        #region "Constructor"

        
        /// <summary>
        /// ServiceDefinitionGarbageFieldApplet()
        /// </summary>
        public ServiceDefinitionGarbageFieldApplet()
		{
        }
		
        #endregion

        #region "Event Handlers"

        #region "Page Events"
        /// <summary>
        /// Method to override SetDefaultValues
        /// </summary>
        protected override Result SetDefaultValues()
        {
            // Creates one instance of each business component and registers it in CompList, but
            // only after the base defaults succeed. If a cast fails, that component is simply not
            // registered and later GetByID lookups report NULLCompList.
            Result result = Result.Success;

            // Base defaults run first, so a base failure leaves CompList without any of this
            // applet's components.
            result += base.SetDefaultValues();

            if (result.IsSuccess)
            {
                // Each component is created for the current user and registered under its ID. The
                // ID, not the moniker, is what later lookups use.
                IGarbageItemCollection garbageItems = this.NewComponent(m_GARBAGEITEMSMoniker, this.CurrentUser) as IGarbageItemCollection;

                if (garbageItems != null)
                {
                    this.CompList.Add(garbageItems, m_GARBAGEITEMS);
                }

                IGarbageItem garbageItem = this.NewComponent(m_GARBAGEITEMMoniker, this.CurrentUser) as IGarbageItem;

                if (garbageItem != null)
                {
                    this.CompList.Add(garbageItem, m_GARBAGEITEM);
                }

                IGarbageFieldHelpCollection garbageFieldHelps = this.NewComponent(m_GARBAGEFIELDHELPSMoniker, this.CurrentUser) as IGarbageFieldHelpCollection;

                if (garbageFieldHelps != null)
                {
                    this.CompList.Add(garbageFieldHelps, m_GARBAGEFIELDHELPS);
                }

                IGarbageFieldMoveOutHelpCollection garbageFieldMoveOutHelps = this.NewComponent(m_GARBAGEFIELDMOVEOUTHELPSMoniker, this.CurrentUser) as IGarbageFieldMoveOutHelpCollection;

                if (garbageFieldMoveOutHelps != null)
                {
                    this.CompList.Add(garbageFieldMoveOutHelps, m_GARBAGEFIELDMOVEOUTHELPS);
                }

                IGarbageField garbageField = this.NewComponent(m_GARBAGEFIELDMoniker, this.CurrentUser) as IGarbageField;

                if (garbageField != null)
                {
                    this.CompList.Add(garbageField, m_GARBAGEFIELD);
                }

                IGarbageItemHelpCollection garbageItemHelps = this.NewComponent(m_GARBAGEITEMHELPSMoniker, this.CurrentUser) as IGarbageItemHelpCollection;

                if (garbageItemHelps != null)
                {
                    this.CompList.Add(garbageItemHelps, m_GARBAGEITEMHELPS);
                }
            }

            return result;
        }

        /// <summary>
        /// Method to override CleanUpStateSettings
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            // Clears the four applet state values after the base cleanup, so the next opening of
            // the dialog does not reuse the page mode, help table, prompt type or item key
            // counter.
            base.CleanUpStateSettings();
            this.ClearStateValue(m_SVGarbageFieldOrGarbageItemPageMode);
            this.ClearStateValue(m_SVGarbageItemHelpTable);
            this.ClearStateValue(m_SVPromptType);
            this.ClearStateValue(m_SVGarbageItemKey);
        }

        #endregion

        /// <summary>
        /// Method that loads the page with the SeviceOptionKey
        /// </summary>
        public Result InitView(int p_iKey, string p_sMode)
        {
            // Entry point from the parent. It prepares the garbage-field component, seeds state
            // and opens the modal field page, where InitialLoad finishes the work.
            Result result = Result.Success;

            // The component must already be in CompList, so SetDefaultValues has to have run
            // before this call.
            IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;

            if (garbageField != null)
            {
                // Seed for new item keys. OnClickAddGarbageItem gives the first new item this
                // value and stores the next one, so items added in order get 2, 3, 4.
                int intInitialGarbageItemKey =2;
                // In ADD mode p_iKey is a service option key; in UPDATE mode it is the garbage
                // field's own key. Any other mode string sets neither key nor ActionMode, but
                // still saves state and opens the window.
                if (p_sMode.Equals(Converter.CastToString(Mode.ADD)))
                {
                    garbageField.ServiceOptions.ServiceOptionsKey = p_iKey;
                    garbageField.ActionMode = Converter.CastToString(Mode.ADD);
                }
                else if (p_sMode.Equals(Converter.CastToString(Mode.UPDATE)))
                {
                    garbageField.GarbageFieldKey = p_iKey;
                    garbageField.ActionMode = Converter.CastToString(Mode.UPDATE);
                }

                // RenderGarbageField reads this value to decide that the field page, not the item
                // page, is being drawn.
                this.SaveStateValue(m_SVGarbageFieldOrGarbageItemPageMode, m_GARBAGEFIELDPage);
                this.SaveStateValue(m_SVGarbageItemKey, intInitialGarbageItemKey);
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageField complist is null in InitView().");
            }

            if (result.IsSuccess)
            {
                // The window opens only when the component was found, so a failed lookup leaves
                // only the error result.
                result += this.OpenModalWindow
                    (this.PageUrl, m_WIDTHGarbageField, m_HEIGHTGarbageField, m_GARBAGEFIELDPage);
            }

            return result;
        }

        /// <summary>
        /// Method for Loading the page
        /// </summary>
        protected override Result InitialLoad()
        {
            // Base load runs first; RenderGarbageField then draws whichever page the saved page
            // mode names.
            Result result = Result.Success;
            
            result += base.InitialLoad();

            if (result.IsSuccess)
            {
                // Runs only if the base load succeeded.
                result += this.RenderGarbageField();
            }

            return result;
        }

        #region "GarbageField Events"

        /// <summary>
        /// Method to override OnSaveGarbageField
        /// </summary>
        public Result OnSaveGarbageField()
        {
            // Saves the whole field through a chain of checks, each gated on the previous one:
            // page control validation, request-type lookups, the swap-service rule, copying grid
            // order into items, the default-item flag, the contents code, the field quantities,
            // and copying grid order into both help collections. Only then is the field created or
            // modified, and the dialog closes only if every step succeeded. Any failed check
            // leaves the dialog open with its message.
            Result result = Result.Success;

            if (base.ValidatePageControls())
            {
                // Starts from ShortDefault and ends up holding the highest display order among the
                // service option's existing fields, not a key.
                Int32 intGarbageFieldKey = NullDefault.ShortDefault;
                Boolean bDisplayOrderRearrange = NullDefault.BoolDefault;
                Boolean bInvalidUserInput = NullDefault.BoolDefault;
                // The out flag is true when a typed request type has no matching row. That message
                // has already been shown, so the save stops silently.
                result += this.ValidateServiceRequest(out bInvalidUserInput);
                if (result.IsSuccess && !bInvalidUserInput)
                {
                    Boolean bProceedFurther = true;
                    // The out flag is false when increment and decrement services are both filled
                    // but the swap service is blank.
                    result += this.ValidateSwapServiceRequest(out bProceedFurther);
                    if (result.IsSuccess)
                    {
                        if (bProceedFurther)
                        {
                            IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;

                            if (garbageItems != null)
                            {
                                // Index 2 tells RearrangeGarbageItems that an empty items grid is
                                // an error. It then shows BlankGarbageItem and returns false,
                                // stopping the save.
                                Int32 intSaveIndex = 2;
                                // Rearrange the DisplayOrder in Collection

                                result += this.RearrangeGarbageItems(garbageItems, intSaveIndex, out bDisplayOrderRearrange);

                                if (result.IsSuccess)
                                {
                                    if (bDisplayOrderRearrange)
                                    {
                                        // The prompt type from state is cast directly to the enum.
                                        // The numeric-field prompt skips the default check because
                                        // only TextLinks and RadioButtons items carry an IsDefault
                                        // flag from the form.
                                        if ((MoveInItemPromptType)this.GetStateValue(m_SVPromptType) != 
                                                MoveInItemPromptType.NumericField)
                                        {
                                            // With bSaveCheck true, the check requires at least
                                            // one default item when the field's MoveInPrompt text
                                            // is not blank.
                                            result += this.ValidateISDefault(garbageItems, true, out bProceedFurther);
                                        }


                                        if (result.IsSuccess)
                                        {
                                            if (bProceedFurther)
                                            {
                                                // Looks the typed contents code up as a key. Only
                                                // the NoDataFound flag of the accumulated result is
                                                // tested afterwards.
                                                result += this.ValidateContents(
                                                    Converter.CastToString(
                                                        this.GetControlValueContaining(
                                                            this.GetDecoratedName(m_CONTENTSEditbox))));
                                                // An unknown contents code ends the save with a
                                                // SelectContents validation message on the contents
                                                // box.
                                                if (!result.IsNoDataFound)
                                                {
                                                    // Checks the field's own min, default and max boxes,
                                                    // then checks the sum of item quantities against
                                                    // them.
                                                    result += this.ValidateGarbageFieldQty(out bProceedFurther);
                                                    if (result.IsSuccess)
                                                    {
                                                        if(bProceedFurther)
                                                        {
                                                            IGarbageFieldHelpCollection garbageFieldHelps
                                                                = this.CompList.GetByID(m_GARBAGEFIELDHELPS)
                                                                    as IGarbageFieldHelpCollection;
                                                            IGarbageFieldMoveOutHelpCollection garbageFieldMoveOutHelps
                                                                = this.CompList.GetByID(m_GARBAGEFIELDMOVEOUTHELPS)
                                                                    as IGarbageFieldMoveOutHelpCollection;

                                                            // Both help collections are required. If either is
                                                            // missing, nothing is saved and NULLCompList is
                                                            // returned.
                                                            if ( garbageFieldHelps != null && garbageFieldMoveOutHelps != null)
                                                            {
                                                                // RearrangeGarbageFieldHelps
                                                                result += this.RearrangeGarbageFieldHelps(garbageFieldHelps);
                                                                if (result.IsSuccess)
                                                                {
                                                                    result += this.RearrangeGarbageFieldMoveOutHelps(garbageFieldMoveOutHelps);
                                                                }

                                                                if (result.IsSuccess)
                                                                {
                                                                    IGarbageField garbageField
                                                                        = this.CompList.GetByID(m_GARBAGEFIELD)
                                                                            as IGarbageField;
                                                                    // The item help table is built from loaded helps by
                                                                    // RenderGarbageField on first render and changed by
                                                                    // the item-help handlers. It is passed to create or
                                                                    // modify alongside the collections.
                                                                    DataTable dataTableGarbageItemHelps = this.GetStateValue(m_SVGarbageItemHelpTable) as DataTable;

                                                                    if (dataTableGarbageItemHelps != null && garbageField != null)
                                                                    {
                                                                        // For a new field, the display order is one more
                                                                        // than the highest display order among fields
                                                                        // already under the same service option. For
                                                                        // example, existing orders 1, 2 and 4 give the new
                                                                        // field order 5.
                                                                        if (garbageField.ActionMode.Equals(Converter.CastToString(Mode.ADD)))
                                                                        {
                                                                            IGarbageFieldCollection garbageFields 
                                                                                = this.NewComponent(m_GARBAGEFIELDSMoniker,
                                                                                    this.CurrentUser) 
                                                                                        as IGarbageFieldCollection;
                                                                            if (garbageFields != null)
                                                                            {
                                                                                garbageFields.ServiceOptions = garbageField.ServiceOptions.ServiceOptionsKey;
                                                                                // If the load fails, the loop is skipped and the
                                                                                // order becomes ShortDefault plus one, but the
                                                                                // failed result still blocks the later close.
                                                                                result += garbageFields.Load();
                                                                                if (result.IsSuccess)
                                                                                {
                                                                                    foreach (IGarbageField currentGarbageField in garbageFields)
                                                                                    {
                                                                                        if (currentGarbageField.DisplayOrder > intGarbageFieldKey)
                                                                                        {
                                                                                            intGarbageFieldKey
                                                                                                = currentGarbageField.DisplayOrder;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                intGarbageFieldKey++;
                                                                                garbageField.DisplayOrder = intGarbageFieldKey;
                                                                                // A single call that passes the field together with
                                                                                // its help lists, items and item help table.
                                                                                result += garbageField.CreateGarbageField(garbageFieldHelps, garbageFieldMoveOutHelps, garbageItems, dataTableGarbageItemHelps);
                                                                            }
                                                                            else
                                                                            {
                                                                                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldCollection complist is null in OnClickSave().");
                                                                            }
                                                                        }
                                                                        else if (garbageField.ActionMode.Equals(Converter.CastToString(Mode.UPDATE)))
                                                                        {
                                                                            // Before modifying, clears the texts that do not
                                                                            // belong to the chosen prompt type. A numeric-field
                                                                            // setup drops the link texts, and a link or radio
                                                                            // setup drops the range flag and total-field text.
                                                                            if (garbageField.PromptType == MoveInItemPromptType.NumericField)
                                                                            {
                                                                                garbageField.IncrementLinkText = null;
                                                                                garbageField.PostIncrementLinkText = null;
                                                                                garbageField.DecrementLinkText = null;
                                                                            }
                                                                            else if(garbageField.PromptType == MoveInItemPromptType.RadioButtons || garbageField.PromptType == MoveInItemPromptType.TextLinks)
                                                                            {
                                                                                garbageField.IsShowMinMaxRange = false;
                                                                                garbageField.TotalFieldText = null;
                                                                            }

                                                                            // ModifyGarbageField receives the same four sets as
                                                                            // CreateGarbageField. The ADD, UPDATE and DELETE
                                                                            // mode on each entry describes what changed.
                                                                            result += garbageField.ModifyGarbageField(garbageFieldHelps, garbageFieldMoveOutHelps, garbageItems, dataTableGarbageItemHelps);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Raised when either the state help table or the
                                                                        // field component is missing. This blocks the close.
                                                                        result += new Result(this, ResultCodesApplet.NODATAFound, ResultSeverity.Error, "No data found for Datatable in OnClickSave().");
                                                                    }

                                                                    if (result.IsSuccess)
                                                                    {
                                                                        // The dialog closes only after the create or modify
                                                                        // call and every earlier step succeeded.
                                                                        result += this.CloseModalView();
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelpCollection complist is null in OnClickSave().");
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Reached when the contents lookup finds no row. The
                                                    // message is attached to the contents box.
                                                    result += this.DisplayMessage("SelectContents", m_CONTENTSEditbox);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
           
            return result;
        }

        /// <summary>
        /// Method to override OnClickGarbageFieldClose
        /// </summary>
        public Result OnClickGarbageFieldClose()
        {
            // Asks for confirmation before closing the field page. If the ConfirmClose string is
            // missing or empty, no box opens and the page stays. The answer goes to
            // OnConfirmClose.
            Result result = Result.Success;
            if (ServerApplication.Strings != null)
            {
                String strConfirmationMsg = NullDefault.StringDefault;
                result += ServerApplication.Strings.LoadLocalString(ref strConfirmationMsg, this, "ConfirmClose");
                if (result.IsSuccess)
                {
                    if(strConfirmationMsg != null && strConfirmationMsg.Length > NullDefault.IntDefault)
                    {
                        result += this.OpenMessageBox
                            (strConfirmationMsg, CmdShowMessageBox.MessageBoxType.YesNo,
                            "Service Definition", NullDefault.StringDefault,
                            new EventDelegate(this.OnConfirmClose),
                            CmdShowMessageBox.MessageBoxButton.No);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Method to override OnClickAddGarbageFieldHelp
        /// </summary>
        public Result OnClickAddGarbageFieldHelp()
        {
            Result result = Result.Success;

            // The GridState is cast directly, so a value of another type throws here rather than
            // yielding null.
            GridState gsKnowledgeBase = (GridState)this.GetControlValueContaining(m_HELPLINKGrid);

            // Only acts when the help grid reports at least one added row. Otherwise it returns
            // NULLGridState.
            if (gsKnowledgeBase!=null && gsKnowledgeBase.AddedRows.Count > NullDefault.IntDefault)
            {
                IGarbageFieldHelpCollection garbageFieldHelps = this.CompList.GetByID(m_GARBAGEFIELDHELPS) as IGarbageFieldHelpCollection;

                if (garbageFieldHelps != null)
                {
                    // Grid order is copied into the collection first, so the maximum display order
                    // computed below reflects what the user currently sees.
                    result += this.RearrangeGarbageFieldHelps(garbageFieldHelps);

                    if (result.IsSuccess)
                    {
                        IGarbageFieldHelp garbageFieldHelp = this.NewComponent(m_GARBAGEFIELDHELPMoniker, this.CurrentUser) as IGarbageFieldHelp;

                        if (garbageFieldHelp != null)
                        {
                            Int32 intDisplayOrder = NullDefault.IntDefault;
                            Int32 intGarbageFieldHelpKey = NullDefault.IntDefault;

                            // Scans every help, including DELETE-marked ones, for the highest
                            // display order and the highest key.
                            foreach(IGarbageFieldHelp currentGarbageFieldHelp in garbageFieldHelps)
                            {
                                if (intDisplayOrder < currentGarbageFieldHelp.DisplayOrder)
                                {
                                    intDisplayOrder = currentGarbageFieldHelp.DisplayOrder;
                                }

                                if (intGarbageFieldHelpKey < currentGarbageFieldHelp.GarbageFieldHelpKey)
                                {
                                    intGarbageFieldHelpKey = currentGarbageFieldHelp.GarbageFieldHelpKey;
                                }
                            }

                            // When the highest key found is 0 it is raised to 1, so the first help
                            // added to an empty list gets key 2. With existing keys 5 and 7 and
                            // orders 1 and 2, the new help gets key 8 and order 3.
                            if (intGarbageFieldHelpKey == 0)
                            {
                                intGarbageFieldHelpKey = 1;
                            }
                            intDisplayOrder++;
                            intGarbageFieldHelpKey++;

                            garbageFieldHelp.ActionMode = Converter.CastToString(Mode.ADD);

                            // Only the first added grid row is copied into the new help, which
                            // keeps the ADD mode set just above.
                            result += this.FillGarbageFieldHelp(garbageFieldHelp, gsKnowledgeBase.AddedRows[0], intGarbageFieldHelpKey, intDisplayOrder, Mode.ADD);
                            result += garbageFieldHelps.Add(garbageFieldHelp);
                            if (result.IsSuccess)
                            {
                                // Redraws the grid from the collection. Passing
                                // NullDefault.IntDefault means no display orders are shifted.
                                result += this.FillGarbageFieldHelpGrid(garbageFieldHelps, NullDefault.IntDefault);
                            }
                            else
                            {
                                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to add GarbageFieldHelp object to Collection in OnClickAddGarbageFieldHelp().");
                            }
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelp complist is null in OnClickAddGarbageFieldHelp().");
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelpCollection complist is null in OnClickAddGarbageFieldHelp().");
                }
            }
            else
            {
                result += result + new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "GridState is null in OnClickAddGarbageFieldHelp().");
            }
            return result;
        }

        /// <summary>
        /// Method to  override OnClickAddMoveOutGarbageFieldHelp
        /// </summary>
        public Result OnClickAddMoveOutGarbageFieldHelp()
        {
            Result result = Result.Success;

            // Mirrors OnClickAddGarbageFieldHelp for the move-out help grid and collection, with
            // its own key sequence.
            GridState gsKnowledgeBase = (GridState)this.GetControlValueContaining(m_MOVEOUTHELPLINKGrid);

            if (gsKnowledgeBase != null && gsKnowledgeBase.AddedRows.Count > NullDefault.IntDefault)
            {
                IGarbageFieldMoveOutHelpCollection garbageFieldMoveOutHelps = this.CompList.GetByID(m_GARBAGEFIELDMOVEOUTHELPS) as IGarbageFieldMoveOutHelpCollection;

                if (garbageFieldMoveOutHelps != null)
                {
                    result += this.RearrangeGarbageFieldMoveOutHelps(garbageFieldMoveOutHelps);

                    if (result.IsSuccess)
                    {
                        IGarbageFieldMoveOutHelp garbageFieldMoveOutHelp = this.NewComponent(m_GARBAGEFIELDMOVEOUTHELPMoniker, this.CurrentUser) as IGarbageFieldMoveOutHelp;

                        if (garbageFieldMoveOutHelp != null)
                        {
                            Int32 intDisplayOrder = NullDefault.IntDefault;
                            Int32 intGarbageFieldMoveOutHelpKey = NullDefault.IntDefault;

                            foreach (IGarbageFieldMoveOutHelp currentGarbageFieldMoveOutHelp in garbageFieldMoveOutHelps)
                            {
                                if (intDisplayOrder < currentGarbageFieldMoveOutHelp.DisplayOrder)
                                {
                                    intDisplayOrder = currentGarbageFieldMoveOutHelp.DisplayOrder;
                                }

                                if (intGarbageFieldMoveOutHelpKey < currentGarbageFieldMoveOutHelp.GarbageFieldMoveOutHelpKey)
                                {
                                    intGarbageFieldMoveOutHelpKey = currentGarbageFieldMoveOutHelp.GarbageFieldMoveOutHelpKey;
                                }
                            }

                            // Same rule as for field helps: a highest key of 0 becomes 1, so the
                            // first move-out help gets key 2.
                            if (intGarbageFieldMoveOutHelpKey == 0)
                            {
                                intGarbageFieldMoveOutHelpKey = 1;
                            }
                            intDisplayOrder++;
                            intGarbageFieldMoveOutHelpKey++;

                            garbageFieldMoveOutHelp.ActionMode = Converter.CastToString(Mode.ADD);
                            // Every move-out help added here is a Header line, which matches
                            // UpdateGarbageField loading only Header lines.
                            garbageFieldMoveOutHelp.LineType = (int)MoveOutHelpLines.Header;
                            result += this.FillGarbageFieldMoveOutHelp(garbageFieldMoveOutHelp, gsKnowledgeBase.AddedRows[0], intGarbageFieldMoveOutHelpKey, intDisplayOrder, Mode.ADD);
                            result += garbageFieldMoveOutHelps.Add(garbageFieldMoveOutHelp);
                            if (result.IsSuccess)
                            {
                                result += this.FillGarbageFieldMoveOutHelpGrid(garbageFieldMoveOutHelps, NullDefault.IntDefault);
                            }
                            else
                            {
                                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to add GarbageFieldHelp object to Collection in OnClickAddMoveOutGarbageFieldHelp().");
                            }
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelp complist is null in OnClickAddMoveOutGarbageFieldHelp().");
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelpCollection complist is null in OnClickAddMoveOutGarbageFieldHelp().");
                }
            }
            else
            {
                result += result + new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "GridState is null in OnClickAddMoveOutGarbageFieldHelp().");
            }
            return result;
        }
		
        /// <summary>
        /// Method to override OnClickUpdateGarbageFieldHelp
        /// </summary>
        public Result OnClickUpdateGarbageFieldHelp()
        {
            Result result = Result.Success;

            // Handles an edit of an existing field help row. It finds the help with the same key
            // as the first updated grid row and copies that row into it.
            GridState gsKnowledgeBase = (GridState)this.GetControlValueContaining(m_HELPLINKGrid);

            // Requires at least one updated row; only UpdatedRows[0] is used.
            if (gsKnowledgeBase!=null && gsKnowledgeBase.UpdatedRows.Count > 0)
            {
                const string GCGARBAGEFIELDHELPKEY = "gcGarbageFieldHelpKey";
                const string GCDISPLAYORDER = "gcDisplayOrder";
                IGarbageFieldHelpCollection garbageFieldHelps = this.CompList.GetByID(m_GARBAGEFIELDHELPS) as IGarbageFieldHelpCollection;

                if (garbageFieldHelps != null)
                {
                    foreach (IGarbageFieldHelp currentGarbageFieldHelp in garbageFieldHelps)
                    {
                            // Matches on help key only. If no help matches, nothing changes and
                            // the result stays successful.
                            if (currentGarbageFieldHelp.GarbageFieldHelpKey == Converter.CastToInt(gsKnowledgeBase.UpdatedRows[0].Cells[GCGARBAGEFIELDHELPKEY].Value))
                            {
                                // Key and display order are taken from the grid row itself.
                                // FillGarbageFieldHelp keeps ADD helps as ADD and turns any other
                                // mode into UPDATE.
                                result += this.FillGarbageFieldHelp(currentGarbageFieldHelp, 
                                    gsKnowledgeBase.UpdatedRows[0], 
                                    Converter.CastToInt(gsKnowledgeBase.UpdatedRows[0].Cells[GCGARBAGEFIELDHELPKEY].Value),
                                    Converter.CastToInt(gsKnowledgeBase.UpdatedRows[0].Cells[GCDISPLAYORDER].Value), 
                                    Mode.UPDATE);
                            break;
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelpCollection complist is null in OnClickUpdateGarbageFieldHelp().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Unable to find GarbageFieldHelp GridState in OnClickUpdateGarbageFieldHelp().");
            }

            return result;
        }

         /// <summary>
        /// Method to override OnClickUpdateMoveOutGarbageFieldHelp
        /// </summary>
        public Result OnClickUpdateMoveOutGarbageFieldHelp()
        {
            Result result = Result.Success;

            // Same pattern as OnClickUpdateGarbageFieldHelp, using the move-out grid and its
            // GFMoveOut column names.
            GridState gsKnowledgeBase = (GridState)this.GetControlValueContaining(m_MOVEOUTHELPLINKGrid);

            if (gsKnowledgeBase!=null && gsKnowledgeBase.UpdatedRows.Count > 0)
            {
                const string GCGARBAGEFIELDMOVEOUTHELPKEY = "gcGarbageFieldMoveOutHelpKey";
                const string GCDISPLAYORDER = "gcGFMoveOutDisplayOrder";
                IGarbageFieldMoveOutHelpCollection garbageFieldMoveOutHelps = this.CompList.GetByID(m_GARBAGEFIELDMOVEOUTHELPS) as IGarbageFieldMoveOutHelpCollection;

                if (garbageFieldMoveOutHelps != null)
                {
                    foreach (IGarbageFieldMoveOutHelp currentGarbageFieldMoveOutHelp in garbageFieldMoveOutHelps)
                    {
                        if (currentGarbageFieldMoveOutHelp.GarbageFieldMoveOutHelpKey == Converter.CastToInt(gsKnowledgeBase.UpdatedRows[0].Cells[GCGARBAGEFIELDMOVEOUTHELPKEY].Value))
                            {
                                // Copies the matched move-out help from the first updated row. An
                                // ADD help stays ADD and any other becomes UPDATE.
                                result += this.FillGarbageFieldMoveOutHelp(currentGarbageFieldMoveOutHelp, 
                                    gsKnowledgeBase.UpdatedRows[0], 
                                    Converter.CastToInt(gsKnowledgeBase.UpdatedRows[0].Cells[GCGARBAGEFIELDMOVEOUTHELPKEY].Value),
                                    Converter.CastToInt(gsKnowledgeBase.UpdatedRows[0].Cells[GCDISPLAYORDER].Value), 
                                    Mode.UPDATE);
                            break;
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelpCollection complist is null in OnClickUpdateMoveOutGarbageFieldHelp().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Unable to find GarbageFieldHelp GridState in OnClickUpdateMoveOutGarbageFieldHelp().");
            }

            return result;
        }

        #region Deleting garbagefield helplines

        /// <summary>
        /// Method to override OnClickDeleteGarbageFieldHelp
        /// </summary>
        public Result OnClickDeleteGarbageFieldHelp()
        {
            Result result = Result.Success;

            // Removes the help named by the grid's first deleted key from the field help list and
            // closes the gap in display order.
            GridState gsKnowledgeBase = (GridState)this.GetControlValueContaining(m_HELPLINKGrid);

            if (gsKnowledgeBase != null && gsKnowledgeBase.DeletedKeys.Count > NullDefault.IntDefault)
            {
                IGarbageFieldHelpCollection garbageFieldHelps = this.CompList.GetByID(m_GARBAGEFIELDHELPS) as IGarbageFieldHelpCollection;

                if (garbageFieldHelps != null)
                {
                    // Grid order is copied in first so the deleted help's display order, used to
                    // shift the others, is current.
                    result += this.RearrangeGarbageFieldHelps(garbageFieldHelps);

                    if (result.IsSuccess)
                    {
                        Int32 intDeleteDisplayOrder = NullDefault.IntDefault;

                        foreach (IGarbageFieldHelp currentGarbageFieldHelp in garbageFieldHelps)
                        {
                            if (currentGarbageFieldHelp.GarbageFieldHelpKey == Converter.CastToInt(gsKnowledgeBase.DeletedKeys[NullDefault.IntDefault]))
                            {
                                // A help added in this session is also passed to Delete() on the
                                // component. Both kinds are marked DELETE, so the grid fill skips
                                // them and the later save sees the mode.
                                if (currentGarbageFieldHelp.ActionMode.Equals(Converter.CastToString(Mode.ADD)))
                                {
                                    intDeleteDisplayOrder = currentGarbageFieldHelp.DisplayOrder;
                                    result += currentGarbageFieldHelp.Delete();
                                    currentGarbageFieldHelp.ActionMode = Converter.CastToString(Mode.DELETE);
                                    break;
                                }
                                else
                                {
                                    intDeleteDisplayOrder = currentGarbageFieldHelp.DisplayOrder;
                                    currentGarbageFieldHelp.ActionMode = Converter.CastToString(Mode.DELETE);
                                    break;
                                }
                            }
                        }

                        if (result.IsSuccess)
                        {
                            // Helps above the deleted order move down one. For example, orders 1,
                            // 2, 3 and 4 with 2 deleted become 1, 2 and 3. If no key matched, the
                            // order stays NullDefault.IntDefault and nothing shifts.
                            result += this.FillGarbageFieldHelpGrid(garbageFieldHelps, intDeleteDisplayOrder);
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelpCollection complist is null in OnClickDeleteGarbageFieldHelp().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Unable to find GarbageFieldHelp GridState in OnClickDeleteGarbageFieldHelp().");
            }
            return result;
        }

        /// <summary>
        /// Method to  override OnClickDeleteMoveOutGarbageFieldHelp
        /// </summary>
        public Result OnClickDeleteMoveOutGarbageFieldHelp()
        {
            Result result = Result.Success;

            // Move-out counterpart of OnClickDeleteGarbageFieldHelp, with the same delete, mark
            // and shift rules.
            GridState gsKnowledgeBase = (GridState)this.GetControlValueContaining(m_MOVEOUTHELPLINKGrid);

            if (gsKnowledgeBase != null && gsKnowledgeBase.DeletedKeys.Count > NullDefault.IntDefault)
            {
                IGarbageFieldMoveOutHelpCollection garbageFieldMoveOutHelps = this.CompList.GetByID(m_GARBAGEFIELDMOVEOUTHELPS) as IGarbageFieldMoveOutHelpCollection;

                if (garbageFieldMoveOutHelps != null)
                {
                    result += this.RearrangeGarbageFieldMoveOutHelps(garbageFieldMoveOutHelps);

                    if (result.IsSuccess)
                    {
                        Int32 intDeleteDisplayOrder = NullDefault.IntDefault;

                        foreach (IGarbageFieldMoveOutHelp currentGarbageFieldMoveOutHelp in garbageFieldMoveOutHelps)
                        {
                            if (currentGarbageFieldMoveOutHelp.GarbageFieldMoveOutHelpKey == Converter.CastToInt(gsKnowledgeBase.DeletedKeys[NullDefault.IntDefault]))
                            {
                                if (currentGarbageFieldMoveOutHelp.ActionMode.Equals(Converter.CastToString(Mode.ADD)))
                                {
                                    intDeleteDisplayOrder = currentGarbageFieldMoveOutHelp.DisplayOrder;
                                    result += currentGarbageFieldMoveOutHelp.Delete();
                                    currentGarbageFieldMoveOutHelp.ActionMode = Converter.CastToString(Mode.DELETE);
                                    break;
                                }
                                else
                                {
                                    intDeleteDisplayOrder = currentGarbageFieldMoveOutHelp.DisplayOrder;
                                    currentGarbageFieldMoveOutHelp.ActionMode = Converter.CastToString(Mode.DELETE);
                                    break;
                                }
                            }
                        }

                        if (result.IsSuccess)
                        {
                            // Closes the gap left by the deleted move-out help in the same way as
                            // for field helps.
                            result += this.FillGarbageFieldMoveOutHelpGrid(garbageFieldMoveOutHelps, intDeleteDisplayOrder);
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelpCollection complist is null in OnClickDeleteMoveOutGarbageFieldHelp().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Unable to find GarbageFieldHelp GridState in OnClickDeleteMoveOutGarbageFieldHelp().");
            }
            return result;
        }

        #endregion

        #endregion

        #region "GarbageItem Events"

        /// <summary>
        /// Method to override OnClickAddGarbageItem
        /// </summary>
        public Result OnClickAddGarbageItem()
        {
            Result result = Result.Success;
            // The page mode is set to the item page first, so the RenderGarbageField call for the
            // new modal draws the item branch.
            this.SaveStateValue(m_SVGarbageFieldOrGarbageItemPageMode, m_GARBAGEITEMPage);

            IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;

            if (garbageItem != null)
            {
                // The shared item component is cleared and reused only to carry the key and mode
                // of the item being edited. The actual item added to the collection is created
                // later in OnSaveGarbageItem.
                garbageItem.Clear();
                // Takes the next key from state and stores key plus one. The counter advances even
                // if the window is not opened below.
                Int32 intGarbageItemKey = Converter.CastToInt(this.GetStateValue(m_SVGarbageItemKey));
                garbageItem.GarbageItemKey = intGarbageItemKey;
                intGarbageItemKey++;
                this.SaveStateValue(m_SVGarbageItemKey,intGarbageItemKey);
                
                garbageItem.ActionMode = Converter.CastToString(Mode.ADD);

                // Valid Garbage fields
                if (Converter.CastToString(this.GetControlValue(m_PROMPTTYPEDropdown)) != Converter.CastToString(MoveInItemPromptType.None))
                {
                    IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;
                    if (garbageItems != null)
                    {
                        // Index 1 lets an empty items grid pass, so the proceed flag is always
                        // true here and the item page opens after grid order is copied back.
                        Int32 intSaveIndex = 1;
                        bool bDisplayOrderRearrange;
                        result += this.RearrangeGarbageItems(garbageItems, intSaveIndex, out bDisplayOrderRearrange);
                        if (bDisplayOrderRearrange)
                        {
                            result += this.OpenModalWindow(this.PagePath + "/" + m_GARBAGEITEMPageUrl, m_WIDTH, m_HEIGHT, m_GARBAGEITEMPage);
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItemCollection complist is null in OnClickAddGarbageItem().");
                    }
                }
                else
                {
                    // Select Prompt Type
                    result += this.DisplayMessage("SelectPromptType", m_PROMPTTYPEDropdown);
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItem complist is null in OnClickAddGarbageItem().");
            }
            
            return result;
        }

        /// <summary>
        /// Method to override OnClickUpdateGarbageItem
        /// </summary>
        public Result OnClickUpdateGarbageItem(params object[] p_objGarbageItemKey)
        {
            Result result = Result.Success;
            // Like OnClickAddGarbageItem, but the key comes from the clicked row and the mode is
            // UPDATE. No prompt-type check is made.
            this.SaveStateValue(m_SVGarbageFieldOrGarbageItemPageMode, m_GARBAGEITEMPage);

            IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;

            if (garbageItem != null)
            {
                // Only the first event argument is used as the item key.
                garbageItem.GarbageItemKey = Converter.CastToInt(p_objGarbageItemKey[0]);
                garbageItem.ActionMode = Converter.CastToString(Mode.UPDATE);
                

                IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;

                if (garbageItems != null)
                {
                    // Index 1 keeps the proceed flag true, so the item page always opens once grid
                    // order has been copied.
                    Int32 intSaveIndex = 1;
                    bool bDisplayOrderRearrange;
                    result += this.RearrangeGarbageItems(garbageItems, intSaveIndex, out bDisplayOrderRearrange);
                    if (bDisplayOrderRearrange)
                    {
                        result += this.OpenModalWindow(this.PagePath + "/" + m_GARBAGEITEMPageUrl, m_WIDTH, m_HEIGHT, m_GARBAGEITEMPage);
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItemCollection complist is null in OnClickUpdateGarbageItem().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItem complist is null in OnClickUpdateGarbageItem().");
            }

            return result;
        }

        /// <summary>
        /// Method to override OnClickDeleteGarbageItem
        /// </summary>
        public Result OnClickDeleteGarbageItem()
        {
            Result result = Result.Success;

            // Stores the grid's first deleted key on the shared item component and asks for
            // confirmation. DeleteGarbageItem later reads the key back from that component.
            GridState gsGarbageItems = this.GetControlValueContaining(this.GetDecoratedName(m_GARBAGEITEMSGrid)) as GridState;

            if (gsGarbageItems != null)
            {
                IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;

                if (garbageItem != null)
                {
                    garbageItem.GarbageItemKey = Converter.CastToInt(gsGarbageItems.DeletedKeys[0]);

                    if (ServerApplication.Strings != null)
                    {
                        String strConfirmationMsg = NullDefault.StringDefault;
                        // If the DeleteGarbageItemConfirm string is empty or missing, no box opens
                        // and nothing is deleted.
                        result += ServerApplication.Strings.LoadLocalString(ref strConfirmationMsg, this, "DeleteGarbageItemConfirm");
                        if (result.IsSuccess)
                        {
                            if (strConfirmationMsg != null && strConfirmationMsg.Length > NullDefault.IntDefault)
                            {
                                result += this.OpenMessageBox
                                    (strConfirmationMsg, CmdShowMessageBox.MessageBoxType.YesNo,
                                    "Service Definition", NullDefault.StringDefault,
                                    new EventDelegate(this.OnConfirmDeleteGarbageItem),
                                    CmdShowMessageBox.MessageBoxButton.No);
                            }
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItem complist is null in OnClickDeleteGarbageItem().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Null GridState on deletion of Garbage Item");
            }
            return result;
        }

        /// <summary>
        /// Method to override OnConfirmDeleteGarbageItem
        /// </summary>
        public Result OnConfirmDeleteGarbageItem(params object[] objYesNo)
        {
            Result result = Result.Success;
            // An empty answer array does nothing.
            if (objYesNo.Length > NullDefault.IntDefault)
            {
                // Only the exact answer Yes deletes. Any other answer copies grid order back and
                // refills the grid from the collection, which still holds the item.
                if (Converter.CastToString(objYesNo[NullDefault.IntDefault]).Equals("Yes"))
                {
                    result += this.DeleteGarbageItem();
                }
                else
                {
                    IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;
                    Int32 intSaveIndex = 1;
                    bool bDisplayOrderRearrange;
                    result += this.RearrangeGarbageItems(garbageItems, intSaveIndex, out bDisplayOrderRearrange);
                    if (bDisplayOrderRearrange)
                    {
                        result += this.FillGarbageItemsGrid(garbageItems, NullDefault.IntDefault);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Method to override DeleteGarbageItem
        /// </summary>
        public Result DeleteGarbageItem()
        {
            // Deletes the item whose key OnClickDeleteGarbageItem put on the shared component. The
            // item's helps are deleted with it, and the items grid is then redrawn with the gap
            // closed.
            Result result = Result.Success;

            IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;

            if (garbageItems != null)
            {
                Int32 intSaveIndex = 1;
                bool bDisplayOrderRearrange;

                result += this.RearrangeGarbageItems(garbageItems, intSaveIndex, out bDisplayOrderRearrange);

                // Always true with index 1, so the delete runs even on an empty grid.
                if (bDisplayOrderRearrange)
                {
                    Int32 intDeletedDisplayOrder = NullDefault.IntDefault;
                    Int32 intGarbageItemKey = NullDefault.IntDefault;

                    IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;

                    if (garbageItem != null)
                    {
                        intGarbageItemKey = garbageItem.GarbageItemKey;
                    }

                    foreach (IGarbageItem currentGarbageItem in garbageItems)
                    {
                        // The result check stops any further work once an earlier step has failed.
                        if (currentGarbageItem.GarbageItemKey == intGarbageItemKey && result.IsSuccess)
                        {
                            // An item added in this session is removed from the collection
                            // outright after its help rows are dropped. The loop ends right after
                            // Remove, so enumeration does not continue over the changed
                            // collection.
                            if (currentGarbageItem.ActionMode.Equals(Converter.CastToString(Mode.ADD)))
                            {
                                result += this.DeleteGarbageItemHelps(intGarbageItemKey);
                                if (!result.IsSuccess)
                                {
                                    break;
                                }
                                intDeletedDisplayOrder = currentGarbageItem.DisplayOrder;
                                result += garbageItems.Remove(currentGarbageItem);
                                break;
                            }
                            else
                            {
                                bool blnLinkedToAddress = NullDefault.BoolDefault;
                                ArrayList objList = new ArrayList();
                                objList.Add(intGarbageItemKey);

                                // An item that already exists is first checked for links to
                                // addresses. A linked item shows a message and is left as it is,
                                // so the grid fill below shifts nothing.
                                result += currentGarbageItem.ValidateGarbageItemForAddress(objList, ref blnLinkedToAddress);
                                if (!result.IsSuccess)
                                {
                                    break;
                                }
                                if (blnLinkedToAddress)
                                {
                                    result += this.DisplayMessage("VALIDATEGarbageItemForAddress", NullDefault.StringDefault);
                                    break;
                                }
                                else
                                {
                                    // An unlinked existing item has its help rows marked DELETE
                                    // and is itself marked DELETE, so the field save can remove
                                    // it.
                                    result += this.DeleteGarbageItemHelps(intGarbageItemKey);
                                    if (!result.IsSuccess)
                                    {
                                        break;
                                    }

                                    intDeletedDisplayOrder = currentGarbageItem.DisplayOrder;
                                    currentGarbageItem.ActionMode = Converter.CastToString(Mode.DELETE);
                                    break;
                                }
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // Items above the deleted order move down one. Because a display order is
                        // passed, every remaining item that is not ADD is also marked UPDATE by
                        // FillGarbageItemsGrid.
                        result += this.FillGarbageItemsGrid(garbageItems, intDeletedDisplayOrder);
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItemCollection complist is null in DeleteGarbageItem().");
            }
            return result;
        }

        /// <summary>
        /// Method to Validate On Save
        /// </summary>
        public Result OnSaveGarbageItem()
        {
            Result result = Result.Success;

            // Saves the item page into the items collection. It checks the item's own quantities,
            // the default flag and the sums against the field's limits, adds or updates the item,
            // then commits the item help rows and closes the item page.
            if (base.ValidatePageControls())
            {
                Boolean bMaxMinQtyCheck = true;
                // Checks min, default and max on the item form alone before any totals are formed.
                result += this.ValidateGarbageItemQty(out bMaxMinQtyCheck);
                if (result.IsSuccess)
                {
                    if (bMaxMinQtyCheck)
                    {
                        IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;
                        if (garbageItems != null)
                        {
                            object objStatePromptType = this.GetStateValue(m_SVPromptType);
                            // Without a saved prompt type, nothing further runs and the save
                            // silently does nothing.
                            if (objStatePromptType != null)
                            {
                                if ((MoveInItemPromptType)objStatePromptType != MoveInItemPromptType.NumericField)
                                {
                                    // With bSaveCheck false, the form's default checkbox is
                                    // counted with the other defaults, and more than one default
                                    // is refused.
                                    result += this.ValidateISDefault(garbageItems, false, out bMaxMinQtyCheck);
                                }

                                if (result.IsSuccess)
                                {
                                    if (bMaxMinQtyCheck)
                                    {

                                        IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;
                                        if (garbageItem != null)
                                        {
                                            Int32 intGarbageItemKey = garbageItem.GarbageItemKey;
                                            Boolean bisEntryValid = true;
                                            Boolean bHasZeroMax = false;
                                            // The totals start with the form's own min and max. A
                                            // form max of zero counts as unlimited and turns off
                                            // the field-minimum-versus-total-max check.
                                            Int32 totalMaxQty = NullDefault.IntDefault;
                                            Int32 totalMinQty = NullDefault.IntDefault;

                                            totalMaxQty += Converter.CastToInt(this.GetControlValueContaining(m_MAXIMUMQUANTITYEditbox));
                                            totalMinQty += Converter.CastToInt(this.GetControlValueContaining(m_MINIMUMQUANTITYEditbox));
                                            if (totalMaxQty == NullDefault.IntDefault)
                                            {
                                                bHasZeroMax = true;
                                            }

                                            if (garbageItem.ActionMode.Equals(Converter.CastToString(Mode.UPDATE)))
                                            {

                                                // A key of NullDefault.IntDefault skips the update
                                                // entirely.
                                                if(intGarbageItemKey != NullDefault.IntDefault)
                                                {

                                                    foreach (IGarbageItem currentGarbageItem in garbageItems)
                                                    {
                                                        if (currentGarbageItem.GarbageItemKey == intGarbageItemKey)
                                                        {
                                                            IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;
                                                            // The field limits come from the field component.
                                                            // When both are zero, no totals are checked and the
                                                            // entry stays valid.
                                                            if (garbageField.MinimumQuantity != NullDefault.IntDefault || garbageField.MaximumQuantity != NullDefault.IntDefault)
                                                            {
                                                                // For an update, the item being edited is left out
                                                                // because its form values are already in the totals,
                                                                // and DELETE items are skipped. For example, other
                                                                // maximums 2 and 3 plus a form maximum of 4 give 9.
                                                                foreach (IGarbageItem currentGarbageItemQty in garbageItems)
                                                                {
                                                                    if (currentGarbageItemQty.GarbageItemKey != intGarbageItemKey && currentGarbageItemQty.ActionMode != Converter.CastToString(Mode.DELETE))
                                                                    {
                                                                        totalMaxQty += currentGarbageItemQty.MaximumQuantity;
                                                                        totalMinQty += currentGarbageItemQty.MinimumQuantity;
                                                                        if (currentGarbageItemQty.MaximumQuantity == NullDefault.IntDefault)
                                                                        {
                                                                            bHasZeroMax = true;
                                                                        }
                                                                    }
                                                                }
                                                                // Compares the field minimum and maximum with the
                                                                // combined totals. On failure, bisEntryValid is
                                                                // false and messages are set on the quantity boxes.
                                                                result += this.ValidateGarbageField(totalMaxQty, totalMinQty, bHasZeroMax, out bisEntryValid);
                                                            }
                                                            if (result.IsSuccess)
                                                            {
                                                                if (bisEntryValid)
                                                                {
                                                                    currentGarbageItem.GarbageItemKey = intGarbageItemKey;

                                                                    // An item still marked ADD keeps that mode so the
                                                                    // field save still inserts it.
                                                                    if (!currentGarbageItem.ActionMode.Equals(Converter.CastToString(Mode.ADD)))
                                                                    {
                                                                        currentGarbageItem.ActionMode = Converter.CastToString(Mode.UPDATE);
                                                                    }

                                                                    // Form values are written into the item in the
                                                                    // collection, not into the shared item component.
                                                                    result += this.SetGarbageItemByCtrlsValue(currentGarbageItem);
                                                                }
                                                            }

                                                        }
                                                    }
                                                }

                                            }
                                            else if (garbageItem.ActionMode.Equals(Converter.CastToString(Mode.ADD)))
                                            {
                                                // The new item goes after the highest display order
                                                // among non-deleted items. With orders 1 and 3
                                                // present, it gets 4.
                                                Int32 intDisplayOrder = NullDefault.IntDefault;
                                                foreach(IGarbageItem currentGarbageItem in garbageItems)
                                                {
                                                    if (currentGarbageItem.DisplayOrder > intDisplayOrder && currentGarbageItem.ActionMode != Converter.CastToString(Mode.DELETE))
                                                    {
                                                        intDisplayOrder = currentGarbageItem.DisplayOrder;
                                                    }
                                                }
                                                intDisplayOrder++;
                                                IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;

                                                if (garbageField.MinimumQuantity != NullDefault.IntDefault || garbageField.MaximumQuantity != NullDefault.IntDefault)
                                                {
                                                    // For a new item, the form values were added above
                                                    // and every item in the collection not flagged DELETE
                                                    // is added here. For example, existing maximums 3 and
                                                    // 4 plus a form maximum of 2 give a combined maximum of 9.
                                                    foreach (IGarbageItem currentGarbageItem in garbageItems)
                                                    {
                                                        if (currentGarbageItem.ActionMode == Converter.CastToString(Mode.DELETE)) continue;

                                                        totalMaxQty += currentGarbageItem.MaximumQuantity;
                                                        totalMinQty += currentGarbageItem.MinimumQuantity;

                                                        if (currentGarbageItem.MaximumQuantity == NullDefault.IntDefault)
                                                        {
                                                            bHasZeroMax = true;
                                                        }
                                                    }
                                                    
                                                    result += this.ValidateGarbageField(totalMaxQty, totalMinQty, bHasZeroMax, out bisEntryValid);
                                                }

                                                if (result.IsSuccess)
                                                {
                                                    if (bisEntryValid)
                                                    {
                                                        // A new component is created for the collection
                                                        // entry, while the shared item component keeps
                                                        // serving as the holder of the edit key.
                                                        IGarbageItem newGarbageItem = this.NewComponent(m_GARBAGEITEMMoniker, this.CurrentUser) as IGarbageItem;

                                                        if (newGarbageItem != null)
                                                        {
                                                            // Uses the key handed out by OnClickAddGarbageItem,
                                                            // so the help rows already stored under that key
                                                            // stay linked to the new item.
                                                            newGarbageItem.GarbageItemKey = intGarbageItemKey;
                                                            newGarbageItem.DisplayOrder = intDisplayOrder;
                                                            newGarbageItem.ActionMode = Converter.CastToString(Mode.ADD);
                                                            newGarbageItem.GarbageField.GarbageFieldKey = 2;

                                                            result += this.SetGarbageItemByCtrlsValue(newGarbageItem);
                                                            if (result.IsSuccess)
                                                            {
                                                                result += garbageItems.Add(newGarbageItem);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null object GarbageItem  in OnClickSaveGarbageItem().");
                                                        }
                                                    }
                                                }
                                            }
                                            // Insert Garbage Item Helps in Collection

                                            {
                                                // Runs for both add and update once the entry is
                                                // valid. It commits this item's help-row edits and
                                                // closes the item page.
                                                if (result.IsSuccess)
                                                {
                                                    if (bisEntryValid)
                                                    {
                                                        // Getting the datatable from state
                                                        object objStateDataTable = this.GetStateValue(m_SVGarbageItemHelpTable);
                                                        if (objStateDataTable != null)
                                                        {
                                                            DataTable dataTableGarbageItemHelps = (DataTable)objStateDataTable;

                                                            if (dataTableGarbageItemHelps != null)
                                                            {
                                                                // Copies the item help grid's current order into the
                                                                // state table rows for this item before committing.
                                                                result += this.RearrangeGarbageItemHelps(dataTableGarbageItemHelps);
                                                                if (result.IsSuccess)
                                                                {
                                                                    if (dataTableGarbageItemHelps.Rows.Count > NullDefault.IntDefault)
                                                                    {
                                                                        // AcceptChanges fixes the table's current contents
                                                                        // as its new baseline, so a later RejectChanges from
                                                                        // OnConfirmClose cannot undo this item's help edits.
                                                                        dataTableGarbageItemHelps.AcceptChanges();
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                result += new Result(this, ResultCodesApplet.NODATAFound, ResultSeverity.Error, "No datafound in datatable in OnClickSaveGarbageItem().");
                                                            }
                                                            if (result.IsSuccess)
                                                            {
                                                                // Closes the item modal and names
                                                                // OnCloseAddGarbageItem as the handler to run, which
                                                                // redraws the items grid on the field page. The
                                                                // close is reached only when the help table exists
                                                                // in state.
                                                                result += this.CloseModalView("OnCloseAddGarbageItem");
                                                            }
                                                        }
                                                    }




                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null object GarbageItemCollection  in OnClickSaveGarbageItem().");
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Method to override OnClickGarbageItemClose
        /// </summary>
        public Result OnClickGarbageItemClose()
        {
            Result result = Result.Success;
            // Same confirmation as on the field page. A Yes goes to OnConfirmClose, which rolls
            // back uncommitted item help changes and closes.
            if (ServerApplication.Strings != null)
            {
                String strConfirmationMsg = NullDefault.StringDefault;
                result += ServerApplication.Strings.LoadLocalString(ref strConfirmationMsg, this, "ConfirmClose");
                if (result.IsSuccess)
                {
                    if (strConfirmationMsg != null && strConfirmationMsg.Length > NullDefault.IntDefault)
                    {
                        result += this.OpenMessageBox
                            (strConfirmationMsg, CmdShowMessageBox.MessageBoxType.YesNo,
                            "Service Definition", NullDefault.StringDefault,
                            new EventDelegate(this.OnConfirmClose),
                            CmdShowMessageBox.MessageBoxButton.No);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Method to override OnCloseAddGarbageItem
        /// </summary>
        public Result OnCloseAddGarbageItem(params object[] p_objGarbageItem)
        {
            // Redraws the field page's items grid after the item page closes. No display order is
            // passed, so no items are shifted or re-marked.
            Result result = Result.Success;
            IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;
            if(garbageItems!=null)
            {
            result += this.FillGarbageItemsGrid(garbageItems, NullDefault.IntDefault);
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItemCollection complist is null in OnCloseAddGarbageItem().");
            }
            return result;
        }

        /// <summary>
        /// Method to override OnClickAddGarbageItemHelp
        /// </summary>
        public Result OnClickAddGarbageItemHelp()
        {
            Result result = Result.Success;
            // Adds the first added row of the item help grid to the state table under the current
            // item's key, then redraws that grid. Any exception in the try block becomes a
            // FAILEDOperation result.
            GridState gsKnowledgeBase = this.GetControlValueContaining(this.GetDecoratedName(m_HELPLINKGARBAGEITEMGrid)) as GridState;
            if (gsKnowledgeBase != null)
            {
                try
                {
                    IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;
                    if (garbageItem != null)
                    {
                        Int32 intGarbageItemHelpKey = NullDefault.IntDefault;
                        Int32 intDisplayOrder = NullDefault.IntDefault;
                        Int32 intGarbageItemKey = garbageItem.GarbageItemKey;

                        // Getting the datatable from state
                        object objStateDataTable = this.GetStateValue(m_SVGarbageItemHelpTable);
                        if (objStateDataTable != null)
                        {
                            DataTable dataTableGarbageItemHelps = (DataTable)objStateDataTable;

                            if (dataTableGarbageItemHelps != null)
                            {
                                // The next order is one more than the highest order among this
                                // item's non-deleted rows. Rows with no mode count as non-deleted
                                // through isnull. The next key is one more than the highest key
                                // for this item, deleted rows included. For example, orders 1 and
                                // 2 with keys 4 and 5 give order 3 and key 6.
                                intDisplayOrder = Converter.CastToInt(dataTableGarbageItemHelps.Compute("MAX(gcDisplayOrder)", "gcGarbageItemKey = '" + intGarbageItemKey + "' and isnull(gcMode,'None') <> '" + Converter.CastToString(Mode.DELETE) + "'")) + 1;
                                intGarbageItemHelpKey = Converter.CastToInt(dataTableGarbageItemHelps.Compute("MAX(gcGarbageItemHelpKey)", "gcGarbageItemKey = '" + intGarbageItemKey + "'")) + 1;

                                // Adding row into the datatable
                                dataTableGarbageItemHelps.Rows.Add(Converter.CastToString(gsKnowledgeBase.AddedRows[NullDefault.IntDefault].Cells["gcLinkText"].Value),
                                    Converter.CastToString(gsKnowledgeBase.AddedRows[NullDefault.IntDefault].Cells["gcKnowledgeBaseDesc"].Value),
                                    Converter.CastToInt(gsKnowledgeBase.AddedRows[NullDefault.IntDefault].Cells["gcKnowledgeBaseKey"].Value),
                                                intGarbageItemHelpKey, intDisplayOrder, intGarbageItemKey, Converter.CastToString(Mode.ADD));
                            }

                            // Saving the state value
                            this.SaveStateValue(m_SVGarbageItemHelpTable, dataTableGarbageItemHelps);

                            // The grid's current order is copied into the table before redrawing,
                            // so the redraw shows the latest order.
                            result += this.RearrangeGarbageItemHelps(dataTableGarbageItemHelps);

                            if (result.IsSuccess)
                            {
                                result += this.UpdateGarbageItemHelp();
                            }
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItem complist is null in OnClickAddGarbageItemHelp().");
                    }
                }
                catch
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Operation failed in OnClickAddGarbageItemHelp().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "HelpLinkGarbageItem GridState Control not found in OnClickAddGarbageItemHelp().");
            }

            return result;
        }

        /// <summary>
        /// Method to override OnClickUpdateGarbageItemHelp
        /// </summary>
        public Result OnClickUpdateGarbageItemHelp()
        {
            Result result = Result.Success;
            // Applies the first updated row of the item help grid to the matching state-table row,
            // found by item key and help key together.
            GridState gsKnowledgeBase = this.GetControlValueContaining(this.GetDecoratedName(m_HELPLINKGARBAGEITEMGrid)) as GridState;
            if (gsKnowledgeBase != null)
            {
                try
                {
                    // Getting the datatable from state
                    object objStateDataTable = this.GetStateValue(m_SVGarbageItemHelpTable);
                    if (objStateDataTable != null)
                    {
                        DataTable dataTableGarbageHelps = (DataTable)objStateDataTable;

                        if (dataTableGarbageHelps != null)
                        {
                            // Help keys are counted per item, so the filter needs both keys. If no
                            // row matches, indexing the empty array throws and the catch reports
                            // FAILEDOperation.
                            DataRow[] dataRows = dataTableGarbageHelps.Select(" gcGarbageItemKey = " + Converter.CastToInt(gsKnowledgeBase.UpdatedRows[NullDefault.IntDefault].Cells["gcGarbageItemKey"].Value) + " and gcGarbageItemHelpKey = " + Converter.CastToInt(gsKnowledgeBase.UpdatedRows[NullDefault.IntDefault].Cells["gcGarbageItemHelpKey"].Value));

                            // When mode is not "Delete" say the corresponding row is in "UPDATE" mode
                            if (dataRows[NullDefault.IntDefault].RowState != DataRowState.Deleted)
                            {
                                dataRows[NullDefault.IntDefault]["gcLinkText"] = Converter.CastToString(gsKnowledgeBase.UpdatedRows[NullDefault.IntDefault].Cells["gcLinkText"].Value);

                                dataRows[NullDefault.IntDefault]["gcKnowledgeBaseDesc"] = Converter.CastToString(gsKnowledgeBase.UpdatedRows[NullDefault.IntDefault].Cells["gcKnowledgeBaseDesc"].Value);
                                dataRows[NullDefault.IntDefault]["gcKnowledgeBaseKey"] = Converter.CastToInt(gsKnowledgeBase.UpdatedRows[NullDefault.IntDefault].Cells["gcKnowledgeBaseKey"].Value);
                                // A row with no mode, or any mode other than ADD, becomes UPDATE.
                                // ADD rows stay ADD so they are still inserted on save.
                                if (dataRows[NullDefault.IntDefault]["gcMode"] == DBNull.Value || !Converter.CastToString(dataRows[NullDefault.IntDefault]["gcMode"]).Equals(Converter.CastToString(Mode.ADD)))
                                {

                                    dataRows[NullDefault.IntDefault]["gcMode"] = Converter.CastToString(Mode.UPDATE);
                                }
                            }

                            // Saving the state value for the datatable
                            this.SaveStateValue(m_SVGarbageItemHelpTable, dataTableGarbageHelps);

                            // Method to update GarbageItemHelps grid
                            result += this.UpdateGarbageItemHelp();
                        }
                    }
                }
                catch
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, " Operation failed in OnClickUpdateGarbageItemHelp().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "HelpLinkGarbageItem GridState Control not found in OnClickUpdateGarbageItemHelp().");
            }
            return result;
        }

        /// <summary>
        /// Method to override OnClickDeleteGarbageItemHelp
        /// </summary>
        public Result OnClickDeleteGarbageItemHelp()
        {
            Result result = Result.Success;
            // Marks or removes the state-table row named by the grid's first deleted key for the
            // current item, renumbers the remaining rows and redraws the grid.
            GridState gsKnowledgeBase = this.GetControlValueContaining(this.GetDecoratedName(m_HELPLINKGARBAGEITEMGrid)) as GridState;
            if (gsKnowledgeBase != null)
            {
                try
                {
                    // Getting the datatable from state
                    object objStateDataTable = this.GetStateValue(m_SVGarbageItemHelpTable);
                    if (objStateDataTable != null)
                    {
                        DataTable dataTableGarbageHelps = (DataTable)objStateDataTable;

                        if (dataTableGarbageHelps != null)
                        {
                            // Assigning intGarbageItemKey from IGarbageItem Object
                            IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;
                            if (garbageItem != null)
                            {
                                Int32 intGarbageItemKey = garbageItem.GarbageItemKey;

                                DataRow[] dataRows = dataTableGarbageHelps.Select(" gcGarbageItemKey = " + intGarbageItemKey + " and gcGarbageItemHelpKey = " + Converter.CastToInt(gsKnowledgeBase.DeletedKeys[NullDefault.IntDefault]));

                                // When mode is not "Delete" say the corresponding row is in "DELETE" mode
                                if (dataRows[NullDefault.IntDefault].RowState != DataRowState.Deleted)
                                {
                                    // An ADD row is removed with DataRow.Delete. If the table has
                                    // not been committed since the row was added, the row leaves
                                    // the table at once; otherwise it stays with RowState Deleted.
                                    // A stored row, with or without a mode, is marked DELETE
                                    // instead.
                                    if (dataRows[NullDefault.IntDefault]["gcMode"] != DBNull.Value)
                                    {
                                        if (Converter.CastToString(dataRows[NullDefault.IntDefault]["gcMode"]).Equals(Converter.CastToString(Mode.ADD)))
                                        {
                                            dataRows[NullDefault.IntDefault].Delete();
                                        }
                                        else
                                        {
                                            dataRows[NullDefault.IntDefault]["gcMode"] = Converter.CastToString(Mode.DELETE);
                                        }
                                    }
                                    else
                                    {
                                        dataRows[NullDefault.IntDefault]["gcMode"] = Converter.CastToString(Mode.DELETE);
                                    }
                                }

                                // Saving the state value
                                this.SaveStateValue(m_SVGarbageItemHelpTable, dataTableGarbageHelps);

                                // Renumbers this item's remaining rows so the display orders have
                                // no gap before the grid is redrawn.
                                result += this.SetDisplayOrder();

                                result += this.UpdateGarbageItemHelp();
                            }
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, " Unable to retrieve state value in OnClickDeleteGarbageItemHelp().");
                    }
                }
                catch
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, " Operation failed in OnClickDeleteGarbageItemHelp().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "GridState is null in OnClickAddGarbageItemHelp().");
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Method to override OnClickKnowledgeBase
        /// </summary>
        public Result OnClickKnowledgeBase()
        {
            // Both help grids open the same knowledge-base child applet with the same close
            // handler. OnCloseKnowledgeBase tells the grids apart by the event's source control
            // ID.
            Result result = Result.Success;
            result += this.CallChildApplet(m_KNOWLEDGEBASEApplet, new EventDelegate(this.OnCloseKnowledgeBase), null);
            return result;
        }

        /// <summary>
        /// Method to override OnClickMoveOutKnowledgeBase
        /// </summary>
        public Result OnClickMoveOutKnowledgeBase()
        {
            Result result = Result.Success;
            result += this.CallChildApplet(m_KNOWLEDGEBASEApplet, new EventDelegate(this.OnCloseKnowledgeBase), null);
            return result;
        }

        /// <summary>
        /// Method to override OnCloseKnowledgeBase
        /// </summary>
        public Result OnCloseKnowledgeBase(params object[] p_objKnowledgeBase)
        {
            Result result = Result.Success;

            // Acts only when the child returned a GridState as its first argument; otherwise
            // nothing happens.
            if (p_objKnowledgeBase != null && p_objKnowledgeBase.Length > NullDefault.IntDefault
                && p_objKnowledgeBase[NullDefault.IntDefault] is GridState)
            {
                GridState gsKnowledgeBase = (GridState)p_objKnowledgeBase[NullDefault.IntDefault];
                Int32 intKnowledgeKey = Converter.CastToInt(gsKnowledgeBase.SelectedKey);
                // Only keys greater than 1 are applied. Any other key returns a FAILEDOperation
                // result.
                if (intKnowledgeKey > 1)
                {
                    Object objDescription = gsKnowledgeBase.SelectedRows[NullDefault.IntDefault].Cells["KnowledgeBase.Description"].Value;
                    // The selected description is written into the control that raised the event.
                    result += this.SetControlValueContaining(this.VContext.SourceID, objDescription);
                    if (result.IsSuccess)
                    {
                        // The part of the source ID before the first exclamation mark names the
                        // grid. For example, a source starting with gdMoveOutHelpLink sets the
                        // gcGFMoveOutDescriptionCode column.
                        String[] strControlID = this.VContext.SourceID.Split(Convert.ToChar("!"));
                        if (result.IsSuccess)
                        {
                            if (strControlID[NullDefault.IntDefault].Equals(m_HELPLINKGrid))
                            {
                                result += this.SetKnowledgeBaseKey(intKnowledgeKey, Converter.CastToString(strControlID[NullDefault.IntDefault]), "gcDescriptionCode");
                            }
                            else if (strControlID[NullDefault.IntDefault].Equals(m_HELPLINKGARBAGEITEMGrid))
                            {
                                result += this.SetKnowledgeBaseKey(intKnowledgeKey, Converter.CastToString(strControlID[NullDefault.IntDefault]), "gcKnowledgeBaseKey");
                            }
                            else if (strControlID[NullDefault.IntDefault].Equals(m_MOVEOUTHELPLINKGrid))
                            {
                                result += this.SetKnowledgeBaseKey(intKnowledgeKey, Converter.CastToString(strControlID[NullDefault.IntDefault]), "gcGFMoveOutDescriptionCode");
                            }
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to assign KnowledgeBase values to calling grid, error in OnCloseKnowledgeBase().");
                }
            }
            return result;
        }

        /// <summary>
        /// Method to override OnClickPromptType
        /// </summary>
        public Result OnClickPromptType()
        {
            Result result = Result.Success;
            // Changing the prompt type is free while the items grid is empty. Otherwise the user
            // must confirm, because existing items lose their prompt-specific texts.
            GridState gsGarbageItems = this.GetControlValueContaining(m_GARBAGEITEMSGrid) as GridState;
            if (gsGarbageItems != null)
            {
                DataView dataView = (DataView)gsGarbageItems.DataSource;
                if (dataView.Table.Rows.Count == NullDefault.IntDefault)
                {
                    // LoadPromptType swaps the text control to match the field's PromptType and
                    // stores that type in state. The field's prompt texts are then cleared.
                    result += this.LoadPromptType();

                    if (result.IsSuccess)
                    {
                        result += this.ClearGarbageFieldPromptValues();
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to Load prompt type in OnClickPromptType().");
                    }
                }
                else
                {
                    if (ServerApplication.Strings != null)
                    {
                        String strConfirmationMsg = NullDefault.StringDefault;
                        result += ServerApplication.Strings.LoadLocalString(ref strConfirmationMsg, this, "PromptType");
                        if (result.IsSuccess)
                        {
                            if (strConfirmationMsg != null && strConfirmationMsg.Length > NullDefault.IntDefault)
                            {
                                result += this.OpenMessageBox
                                    (strConfirmationMsg, CmdShowMessageBox.MessageBoxType.YesNo,
                                    "Service Definition", NullDefault.StringDefault,
                                    new EventDelegate(this.OnConfirmChangePromptType),
                                    CmdShowMessageBox.MessageBoxButton.No);
                            }
                        }
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Unable to find GarbageItem GridState in OnClickPromptType().");
            }
            return result;
        }

        /// <summary>
        /// Method to override OnConfirmChangePromptType
        /// </summary>
        public Result OnConfirmChangePromptType(params object[] objYesNo)
        {
            Result result = Result.Success;

            if (objYesNo.Length > NullDefault.IntDefault)
            {
                // On Yes, the new type is loaded and prompt texts are cleared on both the field
                // and every item. On any other answer, the dropdown is reset to the type saved in
                // state.
                if (Converter.CastToString(objYesNo[NullDefault.IntDefault]).Equals("Yes"))
                {
                    result += this.LoadPromptType();
                    if (result.IsSuccess)
                    {
                        result += this.ClearGarbageFieldPromptValues();
                        result += this.ClearGarbageItemPromptValues();
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to Load prompt type in OnConfirmChangePromptType().");
                    }
                }
                else
                {
                    object objStatePromptType = this.GetStateValue(m_SVPromptType);
                    if (objStatePromptType != null)
                    {
                        result += this.SetControlValueContaining(m_PROMPTTYPEDropdown,Converter.CastToString((MoveInItemPromptType)objStatePromptType));
                    }
                }
            }
            return result;
        }

            /// <summary>
            /// Method to override OnClickContentsPopup
            /// </summary>
            public Result OnClickContentsPopup()
            {
                Result result = Result.Success;


                // Assign the input value from the original control.

                String strValue = Converter.CastToString(this.GetControlValue(this.GetDecoratedName(m_CONTENTSEditbox)));


                // Call service to open the setup and pass in the value to modify.

                result += base.SystemPopupSearch(m_WasteContentsSearchApplet, "WasteContainerContents.Code");


                return result;
            }

        /// <summary>
        /// Method to override OnConfirmClose
        /// </summary>
        public Result OnConfirmClose(params object[] p_objYesNo)
        {
            Result result = Result.Success;

            // Only the answer Yes closes. The first argument is read without checking the array
            // length.
            if (Converter.CastToString(p_objYesNo[NullDefault.IntDefault]).Equals("Yes"))
            {                
                object objStateDataTable = this.GetStateValue(m_SVGarbageItemHelpTable);
                if (objStateDataTable != null)
                {
                    DataTable dataTableGarbageHelps = (DataTable)objStateDataTable;

                    if (dataTableGarbageHelps != null)
                    {
                        // RejectChanges rolls the item help table back to its last AcceptChanges,
                        // dropping uncommitted adds, edits and deletes.
                        dataTableGarbageHelps.RejectChanges();
                    }
                    // The view closes only when the help table is present in state.
                    result += base.CloseView(false, null);
                }
            }
            return result;
        }

        #region "RequestType"
            /// <summary>
            /// Method to open RequestType
            /// </summary>
            public Result OnRequestTypePopup()
            {

                Result result = Result.Success;

                String value = NullDefault.StringDefault;
                // The current value of the service box that raised the event is passed to the
                // lookup as its starting value.
                object objRequestType = this.GetControlValue(VContext.SourceID);
                if(objRequestType != null)
                {
                    value = Converter.CastToString(objRequestType);
                }
                result += this.CallChildApplet(m_REQUESTTYPELookupApplet, new EventDelegate(this.OnSelectRequestType), value);
               
                return result;
            }

            /// <summary>
            /// Method to set the selected Request Type
            /// </summary>
            public Result OnSelectRequestType(params object[] p_objRequestType)
            {
                Result result = Result.Success;
                if (p_objRequestType != null && p_objRequestType.Length > NullDefault.IntDefault)
                {
                    String strRequestType = Converter.CastToString(p_objRequestType[NullDefault.IntDefault]);
                    IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;
                    if (garbageField != null)
                    {
                        // The source control ID picks which request type is set. Anything that is
                        // neither the increment nor the decrement box sets the swap request type.
                        if (VContext.SourceID.Contains(m_INCREMENTSERVICEEditbox))
                        {
                            garbageField.IncrementRequestType.RequestType = strRequestType;
                            // Loading by ID fills the rest of the request type from the chosen
                            // code. The accumulated result carries any failure back.
                            result += garbageField.IncrementRequestType.LoadByID();
                        }
                        else if (VContext.SourceID.Contains(m_DECREMENTSERVICEEditbox))
                        {
                            garbageField.DecrementRequestType.RequestType = strRequestType;
                            result += garbageField.DecrementRequestType.LoadByID();
                        }
                        else
                        {
                            garbageField.SwapRequestType.RequestType = strRequestType;
                            result += garbageField.SwapRequestType.LoadByID();
                        }
                    }
                }
                return result;
            }
        #endregion
        #endregion

        #region "User Methods"

        #region "GarbageField"

        /// <summary>
        /// Method to override AddGarbageField
        /// </summary>
        private Result AddGarbageField()
        {
            // Prepares the field page for a new field: both help collections are emptied and their
            // grids drawn empty. The items collection is emptied only if it was never loaded, so
            // items already held are drawn in the grid.
            Result result = Result.Success;

            IGarbageFieldHelpCollection garbageFieldHelps = this.CompList.GetByID(m_GARBAGEFIELDHELPS) as IGarbageFieldHelpCollection;
            IGarbageFieldMoveOutHelpCollection garbageFieldMoveOutHelps = this.CompList.GetByID(m_GARBAGEFIELDMOVEOUTHELPS) as IGarbageFieldMoveOutHelpCollection;
            if (garbageFieldHelps != null && garbageFieldMoveOutHelps != null)
            {
                result += garbageFieldHelps.Clear();
                if (result.IsSuccess)
                {
                    result += this.FillGarbageFieldHelpGrid(garbageFieldHelps, NullDefault.IntDefault);
                    if (result.IsSuccess)
                    {
                        IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;
                        if (garbageItems != null)
                        {
                            if (!garbageItems.IsLoaded)
                            {
                                result += garbageItems.Clear();
                            }
                            if (result.IsSuccess)
                            {
                                result += FillGarbageItemsGrid(garbageItems, NullDefault.IntDefault);
                            }
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItemCollection CompList is null in AddGarbageField().");
                        }
                    }
                }

                // The move-out list is cleared only if the field-help and items steps succeeded.
                if (result.IsSuccess)
                {
                    result += garbageFieldMoveOutHelps.Clear();
                    if (result.IsSuccess)
                    {
                        result += this.FillGarbageFieldMoveOutHelpGrid(garbageFieldMoveOutHelps, NullDefault.IntDefault);
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelpCollection or GarbageFieldMoveOutHelpCollection CompList is null in AddGarbageField().");
            }

            return result;
        }

        /// <summary>
        /// Method to override UpdateGarbageField
        /// </summary>
        private Result UpdateGarbageField()
        {
            Result result = Result.Success;

            IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;

            if (garbageField != null)
            {
                // Loads the field by the key InitView set. A NoDataFound result stops everything
                // else with NODATAFound.
                result += garbageField.LoadByKey();

                if (!result.IsNoDataFound)
                {
                    
                    // Rearrange PromptType
                    result += this.LoadPromptType();

                    if (result.IsSuccess)
                    {
                        IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;
                        if (garbageItems != null)
                        {
                            // Items, field helps and then move-out helps are loaded for this
                            // field, each step gated on the one before. Every grid is filled with
                            // no order shift.
                            result += garbageItems.LoadByGarbageField(garbageField.GarbageFieldKey);
                            if (result.IsSuccess)
                            {
                                result += this.FillGarbageItemsGrid(garbageItems, NullDefault.IntDefault);
                                if (result.IsSuccess)
                                {
                                    IGarbageFieldHelpCollection garbageFieldHelps = this.CompList.GetByID(m_GARBAGEFIELDHELPS) as IGarbageFieldHelpCollection;
                                    IGarbageFieldMoveOutHelpCollection garbageFieldMoveOutHelps = this.CompList.GetByID(m_GARBAGEFIELDMOVEOUTHELPS) as IGarbageFieldMoveOutHelpCollection;
                                    if (garbageFieldHelps != null && garbageFieldMoveOutHelps != null)
                                    {
                                        result += garbageFieldHelps.LoadByGarbageField(Converter.CastToInt(garbageField.GarbageFieldKey));
                                        if (result.IsSuccess)
                                        {
                                            result += this.FillGarbageFieldHelpGrid(garbageFieldHelps, NullDefault.IntDefault);

                                            // Setting the focus to first control
                                            if (result.IsSuccess)
                                            {
                                                // Focus moves to the title box once the field helps
                                                // are shown.
                                                result += base.Page.AddCommand(new CmdSetFocus(m_TITLEEditbox));
                                            }
                                        }
                                        else
                                        {
                                            result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, " Unable to retrieve state value from m_SVServiceOptionOrGarbageFieldKey variable in UpdateGarbageField().");
                                        }
                                    }else
                                    {
                                        result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageFieldHelpCollection CompList is null in UpdateGarbageField().");   
                                    }

                                    if (result.IsSuccess)
                                    {
                                        // Only Header lines are loaded for the move-out list,
                                        // which matches the Header line type given to new move-out
                                        // helps.
                                        result += garbageFieldMoveOutHelps.LoadGarbageFieldMoveOutHelp(Converter.CastToInt(garbageField.GarbageFieldKey),MoveOutHelpLines.Header);
                                        if (result.IsSuccess)
                                        {
                                            result += this.FillGarbageFieldMoveOutHelpGrid(garbageFieldMoveOutHelps, NullDefault.IntDefault);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, " Unable to retrieve state value from m_SVServiceOptionOrGarbageFieldKey variable in UpdateGarbageField().");
                            }
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItemCollection CompList is null in UpdateGarbageField().");
                        }                        
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NODATAFound, ResultSeverity.Error, "No data found on load of GarbageField in UpdateGarbageField().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageField CompList is null in UpdateGarbageField().");
            }
            return result;
        }

        /// <summary>
        /// Method to override FillGarbageFieldHelpGrid
        /// </summary>
        private Result FillGarbageFieldHelpGrid(IGarbageFieldHelpCollection p_objGarbageFieldHelps, Int32 p_iDisplayOrder)
        {
            // Draws the field help grid from the collection, skipping DELETE helps. With a
            // non-default p_iDisplayOrder, helps ordered above it first move down one, and any
            // moved help not marked ADD becomes UPDATE.
            Result result = Result.Success;

            DataTable dataTableKnowledgeBase = new DataTable();
            
            const string GCGARBAGEFIELDHELPKEY = "gcGarbageFieldHelpKey";
            const string GCGARBAGEFIELDKEY = "gcGarbageFieldKey";
            const string GCDISPLAYORDER = "gcDisplayOrder";
            const string GCDESCRIPTIONCODE = "gcDescriptionCode";
            const string GCLINKTEXT = "gcLinkText";
            const string GCKNOWLEDGEBASE = "gcKnowledgeBase";
                
            try
            {
                // The column order must match the positional values in the Rows.Add call below.
                dataTableKnowledgeBase.Columns.Add(new DataColumn(GCGARBAGEFIELDHELPKEY, typeof(Int32)));
                dataTableKnowledgeBase.Columns.Add(new DataColumn(GCGARBAGEFIELDKEY, typeof(Int32)));
                dataTableKnowledgeBase.Columns.Add(new DataColumn(GCDISPLAYORDER, typeof(Int32)));
                dataTableKnowledgeBase.Columns.Add(new DataColumn(GCDESCRIPTIONCODE, typeof(Int32)));
                dataTableKnowledgeBase.Columns.Add(new DataColumn(GCLINKTEXT, typeof(String)));
                dataTableKnowledgeBase.Columns.Add(new DataColumn(GCKNOWLEDGEBASE, typeof(String)));

                foreach (IGarbageFieldHelp garbageFieldHelp in p_objGarbageFieldHelps)
                {
                    if (garbageFieldHelp.ActionMode != Converter.CastToString(Mode.DELETE))
                    {
                        // For example, with p_iDisplayOrder 2, helps at 3 and 4 become 2 and 3,
                        // while a help at 1 is untouched.
                        if (p_iDisplayOrder != NullDefault.IntDefault && garbageFieldHelp.DisplayOrder > p_iDisplayOrder)
                        {
                            garbageFieldHelp.DisplayOrder -= 1;

                            if (garbageFieldHelp.ActionMode != Converter.CastToString(Mode.ADD))
                            {
                                garbageFieldHelp.ActionMode = Converter.CastToString(Mode.UPDATE);
                            }
                        }
                        dataTableKnowledgeBase.Rows.Add(
                            garbageFieldHelp.GarbageFieldHelpKey,
                            garbageFieldHelp.GarbageField.GarbageFieldKey,
                            garbageFieldHelp.DisplayOrder,
                            garbageFieldHelp.KnowledgeBase.KnowledgeBaseKey,
                            garbageFieldHelp.HelpLinkText,
                            garbageFieldHelp.KnowledgeBase.Description);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while building the table leaves the grid unchanged and returns
                // FAILEDOperation with the exception text.
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Operation failed in binding of GarbageFieldHelp in FillGarbageFieldHelpGrid()" + ex.Message);
            }

            if (result.IsSuccess)
            {
                // On a render pass the grid control is found directly. Otherwise the data goes
                // through the posted GridState, which is emptied first.
                Grid gdKnowledgeBase = (Grid)this.FindControl(m_HELPLINKGrid);
                if (gdKnowledgeBase != null)
                {
                    result += gdKnowledgeBase.AddData(dataTableKnowledgeBase);
                }
                else
                {
                    GridState gsKnowledgeBase = (GridState)this.GetControlValueContaining(this.GetDecoratedName(m_HELPLINKGrid));
                    if (gsKnowledgeBase != null)
                    {
                        gsKnowledgeBase.ClearData();
                        result += gsKnowledgeBase.AddData(dataTableKnowledgeBase);
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NOCONTROLFound, ResultSeverity.Error, "GarbageItem Grid control not found in FillGarbageFieldHelpGrid().");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Method to override FillGarbageFieldMoveOutHelpGrid
        /// </summary>
        private Result FillGarbageFieldMoveOutHelpGrid(IGarbageFieldMoveOutHelpCollection p_objGarbageFieldMoveOutHelps, Int32 p_iDisplayOrder)
        {
            // Move-out counterpart of FillGarbageFieldHelpGrid. It has the same skip, shift and
            // re-mark rules but its own column names.
            Result result = Result.Success;

            DataTable dataTableMoveOutKnowledge = new DataTable();
            
            const string GCGARBAGEFIELDMOVEOUTHELPKEY = "gcGarbageFieldMoveOutHelpKey";
            const string GCGARBAGEFIELDKEY = "gcMoveOutGarbageFieldKey";
            const string GCDISPLAYORDER = "gcGFMoveOutDisplayOrder";
            const string GCDESCRIPTIONCODE = "gcGFMoveOutDescriptionCode";
            const string GCLINKTEXT = "gcGFMoveOutLinkText";
            const string GCKNOWLEDGEBASE = "gcGFMoveOutKnowledgeBase";
                
            try
            {
                dataTableMoveOutKnowledge.Columns.Add(new DataColumn(GCGARBAGEFIELDMOVEOUTHELPKEY, typeof(Int32)));
                dataTableMoveOutKnowledge.Columns.Add(new DataColumn(GCGARBAGEFIELDKEY, typeof(Int32)));
                dataTableMoveOutKnowledge.Columns.Add(new DataColumn(GCDISPLAYORDER, typeof(Int32)));
                dataTableMoveOutKnowledge.Columns.Add(new DataColumn(GCDESCRIPTIONCODE, typeof(Int32)));
                dataTableMoveOutKnowledge.Columns.Add(new DataColumn(GCLINKTEXT, typeof(String)));
                dataTableMoveOutKnowledge.Columns.Add(new DataColumn(GCKNOWLEDGEBASE, typeof(String)));

                foreach (IGarbageFieldMoveOutHelp garbageFieldMoveOutHelp in p_objGarbageFieldMoveOutHelps)
                {
                    if (garbageFieldMoveOutHelp.ActionMode != Converter.CastToString(Mode.DELETE))
                    {
                        // A help ordered above the removed order moves down one. One that is not
                        // ADD becomes UPDATE so the save writes its new order.
                        if (p_iDisplayOrder != NullDefault.IntDefault && garbageFieldMoveOutHelp.DisplayOrder > p_iDisplayOrder)
                        {
                            garbageFieldMoveOutHelp.DisplayOrder -= 1;

                            if (garbageFieldMoveOutHelp.ActionMode != Converter.CastToString(Mode.ADD))
                            {
                                garbageFieldMoveOutHelp.ActionMode = Converter.CastToString(Mode.UPDATE);
                            }
                        }
                        dataTableMoveOutKnowledge.Rows.Add(
                            garbageFieldMoveOutHelp.GarbageFieldMoveOutHelpKey,
                            garbageFieldMoveOutHelp.GarbageField.GarbageFieldKey,
                            garbageFieldMoveOutHelp.DisplayOrder,
                            garbageFieldMoveOutHelp.KnowledgeBase.KnowledgeBaseKey,
                            garbageFieldMoveOutHelp.HelpLinkText,
                            garbageFieldMoveOutHelp.KnowledgeBase.Description);
                    }
                }
            }
            catch (Exception ex)
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Operation failed in binding of GarbageFieldHelp in FillGarbageFieldMoveOutHelpGrid()" + ex.Message);
            }

            if (result.IsSuccess)
            {
                // Uses the grid control when rendering, otherwise the emptied posted GridState.
                Grid gdMoveOutKnowledge = (Grid)this.FindControl(m_MOVEOUTHELPLINKGrid);
                if (gdMoveOutKnowledge != null)
                {
                    result += gdMoveOutKnowledge.AddData(dataTableMoveOutKnowledge);
                }
                else
                {
                    GridState gsKnowledgeBase = (GridState)this.GetControlValueContaining(this.GetDecoratedName(m_MOVEOUTHELPLINKGrid));
                    if (gsKnowledgeBase != null)
                    {
                        gsKnowledgeBase.ClearData();
                        result += gsKnowledgeBase.AddData(dataTableMoveOutKnowledge);
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NOCONTROLFound, ResultSeverity.Error, "GarbageItem Grid control not found in FillGarbageFieldMoveOutHelpGrid().");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the display order shown in the field help grid, which the user can rearrange,
        /// into the help objects with the same key. A help whose order changed becomes UPDATE
        /// unless it is marked DELETE or ADD. An empty grid or a help missing from it changes
        /// nothing.
        /// </summary>
        private Result RearrangeGarbageFieldHelps(IGarbageFieldHelpCollection p_objGarbageFieldHelps)
        {
            Result result = Result.Success;
            GridState gsKnowledgeBase = this.GetControlValueContaining(m_HELPLINKGrid) as GridState;
            if (gsKnowledgeBase != null)
            {
                DataView dataView = (DataView)gsKnowledgeBase.DataSource;
                if (dataView.Table.Rows.Count != NullDefault.IntDefault)
                {
                    foreach (IGarbageFieldHelp garbageFieldHelp in p_objGarbageFieldHelps)
                    {
                        DataRow[] dataRows = dataView.Table.Select("gcGarbageFieldHelpKey = " + garbageFieldHelp.GarbageFieldHelpKey);
                        if (dataRows.Length > NullDefault.IntDefault && garbageFieldHelp.DisplayOrder != Converter.CastToInt(dataRows[NullDefault.IntDefault]["gcDisplayOrder"]))
                        {
                            garbageFieldHelp.DisplayOrder = Converter.CastToInt(dataRows[NullDefault.IntDefault]["gcDisplayOrder"]);
                            if ((garbageFieldHelp.ActionMode != Converter.CastToString(Mode.DELETE) && garbageFieldHelp.ActionMode != Converter.CastToString(Mode.ADD)) || garbageFieldHelp.ActionMode.Equals(DBNull.Value))
                            {
                                garbageFieldHelp.ActionMode = Converter.CastToString(Mode.UPDATE);
                            }
                        }
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Unable to load gridstate in RearrangeGarbageFieldHelps().");
            }
            return result;
        }

        /// <summary>
        /// Move-out counterpart of RearrangeGarbageFieldHelps. It matches on move-out help key and
        /// reads the GFMoveOut display-order column.
        /// </summary>
        private Result RearrangeGarbageFieldMoveOutHelps(IGarbageFieldMoveOutHelpCollection p_objGarbageFieldMoveOutHelps)
        {
            Result result = Result.Success;
            GridState gsKnowledgeBase = this.GetControlValueContaining(m_MOVEOUTHELPLINKGrid) as GridState;
            if (gsKnowledgeBase != null)
            {
                DataView dataView = (DataView)gsKnowledgeBase.DataSource;
                if (dataView.Table.Rows.Count != NullDefault.IntDefault)
                {
                    foreach (IGarbageFieldMoveOutHelp garbageFieldMoveOutHelp in p_objGarbageFieldMoveOutHelps)
                    {
                        DataRow[] dataRows = dataView.Table.Select("gcGarbageFieldMoveOutHelpKey = " + garbageFieldMoveOutHelp.GarbageFieldMoveOutHelpKey);
                        if (dataRows.Length > NullDefault.IntDefault && garbageFieldMoveOutHelp.DisplayOrder != Converter.CastToInt(dataRows[NullDefault.IntDefault]["gcGFMoveOutDisplayOrder"]))
                        {
                            garbageFieldMoveOutHelp.DisplayOrder = Converter.CastToInt(dataRows[NullDefault.IntDefault]["gcGFMoveOutDisplayOrder"]);
                            if ((garbageFieldMoveOutHelp.ActionMode != Converter.CastToString(Mode.DELETE) && garbageFieldMoveOutHelp.ActionMode != Converter.CastToString(Mode.ADD)) || garbageFieldMoveOutHelp.ActionMode.Equals(DBNull.Value))
                            {
                                garbageFieldMoveOutHelp.ActionMode = Converter.CastToString(Mode.UPDATE);
                            }
                        }
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Unable to load gridstate in RearrangeGarbageFieldMoveOutHelps().");
            }
            return result;
        }

        /// <summary>
        /// Copies one grid row into a help object. Key and order come from the arguments, the field
        /// key, knowledge-base key, link text and description come from the row's cells, and an ADD
        /// help stays ADD while any other becomes UPDATE.
        /// </summary>
        private Result FillGarbageFieldHelp(IGarbageFieldHelp p_objGarbageFieldHelp,
                                                GridState.GridRow p_gsKnowledgeBase, 
                                                Int32 p_iGarbageFieldHelpKey, 
                                                Int32 p_iDisplayOrder, 
                                                Mode p_eActionMode)
        {
            Result result = Result.Success;

            p_objGarbageFieldHelp.GarbageFieldHelpKey = p_iGarbageFieldHelpKey;
            p_objGarbageFieldHelp.DisplayOrder = p_iDisplayOrder;
            p_objGarbageFieldHelp.GarbageField.GarbageFieldKey = Converter.CastToInt(p_gsKnowledgeBase.Cells["gcGarbageFieldKey"].Value);
            // The knowledge-base key is read from the description-code column, which
            // SetKnowledgeBaseKey fills when a knowledge-base entry is chosen.
            p_objGarbageFieldHelp.KnowledgeBase.KnowledgeBaseKey = Converter.CastToInt(p_gsKnowledgeBase.Cells["gcDescriptionCode"].Value);
            p_objGarbageFieldHelp.HelpLinkText = Converter.CastToString(p_gsKnowledgeBase.Cells["gcLinkText"].Value);           
            p_objGarbageFieldHelp.KnowledgeBase.Description = Converter.CastToString(p_gsKnowledgeBase.Cells["gcKnowledgeBase"].Value);            
            if (p_objGarbageFieldHelp.ActionMode != Converter.CastToString(Mode.ADD))
            {
                p_objGarbageFieldHelp.ActionMode = Converter.CastToString(Mode.UPDATE);
            }
            else
            {
                p_objGarbageFieldHelp.ActionMode = Converter.CastToString(Mode.ADD);
            }
            return result;
        }

        /// <summary>
        /// Move-out counterpart of FillGarbageFieldHelp. It reads the MoveOut and GFMoveOut cells
        /// with the same mode rule.
        /// </summary>
        private Result FillGarbageFieldMoveOutHelp(IGarbageFieldMoveOutHelp p_objGarbageFieldMoveOutHelp,
                                                GridState.GridRow p_gsKnowledgeBase, 
                                                Int32 p_iGarbageFieldMoveOutHelpKey, 
                                                Int32 p_iDisplayOrder, 
                                                Mode p_eActionMode)
        {
            Result result = Result.Success;

            p_objGarbageFieldMoveOutHelp.GarbageFieldMoveOutHelpKey = p_iGarbageFieldMoveOutHelpKey;
            p_objGarbageFieldMoveOutHelp.DisplayOrder = p_iDisplayOrder;
            p_objGarbageFieldMoveOutHelp.GarbageField.GarbageFieldKey = Converter.CastToInt(p_gsKnowledgeBase.Cells["gcMoveOutGarbageFieldKey"].Value);
            p_objGarbageFieldMoveOutHelp.KnowledgeBase.KnowledgeBaseKey = Converter.CastToInt(p_gsKnowledgeBase.Cells["gcGFMoveOutDescriptionCode"].Value);
            p_objGarbageFieldMoveOutHelp.HelpLinkText = Converter.CastToString(p_gsKnowledgeBase.Cells["gcGFMoveOutLinkText"].Value);
            p_objGarbageFieldMoveOutHelp.KnowledgeBase.Description = Converter.CastToString(p_gsKnowledgeBase.Cells["gcGFMoveOutKnowledgeBase"].Value);            
            if (p_objGarbageFieldMoveOutHelp.ActionMode != Converter.CastToString(Mode.ADD))
            {
                p_objGarbageFieldMoveOutHelp.ActionMode = Converter.CastToString(Mode.UPDATE);
            }
            else
            {
                p_objGarbageFieldMoveOutHelp.ActionMode = Converter.CastToString(Mode.ADD);
            }
            return result;
        }

        /// <summary>
        /// Method to override ValidateGarbageField
        /// </summary>
        private Result ValidateGarbageField(Int32 iMaxQty, Int32 iMinQty,Boolean maxUnlimited,out Boolean bMaxMinQtyCheck)
        {
            // Checks item totals against the field limits, where a limit of zero means none. The
            // out flag starts true and any failed rule clears it and sets a message on a quantity
            // box.
            Result result = Result.Success;

            bMaxMinQtyCheck = true;
            IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;

            if (garbageField.MinimumQuantity != NullDefault.IntDefault)
            {
                // The field minimum may not be below the total item minimum. For example, a field
                // minimum of 5 with item minimums summing to 7 fails.
                if (garbageField.MinimumQuantity < iMinQty)
                {
                    bMaxMinQtyCheck = false;
                    result += base.SetValidationMessage(m_MINIMUMQUANTITYEditbox, ServerApplication.Strings.LoadLocalString("GarbageFieldMintoohighMin", this));

                }
                else
                {
                    // Only checked when the first rule passes. The field minimum must be reachable
                    // by the total maximum unless some item has an unlimited maximum. For example,
                    // a field minimum of 5 with maximums summing to 3 and none zero fails.
                    if (garbageField.MinimumQuantity > iMaxQty && !maxUnlimited)
                    {
                        bMaxMinQtyCheck = false;
                        result += base.SetValidationMessage(m_MAXIMUMQUANTITYEditbox, ServerApplication.Strings.LoadLocalString("GarbageFieldMintoolow", this));

                    }
                }

            }

                // The field maximum may not be below the total item minimum. For example, a field
                // maximum of 4 with minimums summing to 6 fails.
                if (result.IsSuccess && garbageField.MaximumQuantity != NullDefault.IntDefault)
                {
                    if (garbageField.MaximumQuantity < iMinQty)
                    {
                        bMaxMinQtyCheck = false;
                        result += base.SetValidationMessage(m_MINIMUMQUANTITYEditbox, ServerApplication.Strings.LoadLocalString("GarbageFieldMintoohigh", this));
                    }

                }

            return result;
        }
        #endregion

        #region "GarbageItem"

        /// <summary>
        /// Method to override FillGarbageItemsGrid which has the code to bind datatable with grid
        /// </summary>
        private Result FillGarbageItemsGrid(IGarbageItemCollection p_objGarbageItems, Int32 p_iDisplayOrder)
        {
            // Draws the items grid from the collection, skipping DELETE items. With a non-default
            // p_iDisplayOrder, items above it move down one, and every drawn item not marked ADD
            // becomes UPDATE, whether it moved or not.
            Result result = Result.Success;

            DataTable dataTableGarbageItems = new DataTable();

            const string GCGARBAGEITEMKEY = "gcGarbageItemKey";
            const string GCGARBAGEKEY = "gcGarbageKey";
            const string GCITEMDISPLAYORDER = "gcItemDisplayOrder";
            const string GCCAPACITY = "gcCapacity";
            const string GCUOM = "gcUom";
            const string GCDESCRIPTION = "gcDescription";
            const string GCDEFAULT = "gcDefault";
            const string GCMIN = "gcMin";
            const string GCMAX = "gcMax";

            try
            {
                // The column order must match the positional values added per item below.
                dataTableGarbageItems.Columns.Add(new DataColumn(GCGARBAGEITEMKEY, typeof(Int32)));
                dataTableGarbageItems.Columns.Add(new DataColumn(GCGARBAGEKEY, typeof(Int32)));
                dataTableGarbageItems.Columns.Add(new DataColumn(GCITEMDISPLAYORDER, typeof(Int32)));
                dataTableGarbageItems.Columns.Add(new DataColumn(GCCAPACITY, typeof(Double)));
                dataTableGarbageItems.Columns.Add(new DataColumn(GCUOM, typeof(String)));
                dataTableGarbageItems.Columns.Add(new DataColumn(GCDESCRIPTION, typeof(String)));
                dataTableGarbageItems.Columns.Add(new DataColumn(GCDEFAULT, typeof(Int32)));
                dataTableGarbageItems.Columns.Add(new DataColumn(GCMIN, typeof(Int32)));
                dataTableGarbageItems.Columns.Add(new DataColumn(GCMAX, typeof(Int32)));

                foreach (IGarbageItem garbageItem in p_objGarbageItems)
                {
                    if (garbageItem.ActionMode != Converter.CastToString(Mode.DELETE))
                    {
                        if (p_iDisplayOrder != NullDefault.IntDefault)
                        {
                            if (garbageItem.DisplayOrder > p_iDisplayOrder)
                            {
                                garbageItem.DisplayOrder -= 1;
                            }
                            if (garbageItem.ActionMode != Converter.CastToString(Mode.ADD))
                            {
                                garbageItem.ActionMode = Converter.CastToString(Mode.UPDATE);
                            }
                        }
                        dataTableGarbageItems.Rows.Add(
                            garbageItem.GarbageItemKey,
                            garbageItem.GarbageField.GarbageFieldKey,
                            garbageItem.DisplayOrder,
                            garbageItem.Capacity,
                            garbageItem.CapacityUOM,
                            garbageItem.Description,
                            garbageItem.DefaultQuantity,
                            garbageItem.MinimumQuantity,
                            garbageItem.MaximumQuantity);
                    }
                }
            }
            catch
            {
                // Any exception leaves the grid as it was and returns FAILEDOperation.
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Operation failed in binding of GarbageItemDataTable in FillGarbageItemsGrid()");
            }

            if (result.IsSuccess)
            {
                // Uses the grid control when it exists on a render pass; otherwise it clears and
                // refills the posted GridState.
                Grid gdGarbageItems = (Grid)this.FindControl(m_GARBAGEITEMSGrid);
                if (gdGarbageItems != null)
                {
                    result += gdGarbageItems.AddData(dataTableGarbageItems);
                }
                else
                {
                    GridState gsGarbageItems = (GridState)this.GetControlValueContaining(this.GetDecoratedName(m_GARBAGEITEMSGrid));
                    if (gsGarbageItems != null)
                    {
                        result += gsGarbageItems.ClearData();
                        result += gsGarbageItems.AddData(dataTableGarbageItems);
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NOCONTROLFound, ResultSeverity.Error, "GarbageItem Grid control not found in FillGarbageItemsGrid().");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Method to override UpdateGarbageItem
        /// </summary>
        private Result UpdateGarbageItem()
        {
            // Used when the item page opens for an existing item. It finds that item in the
            // collection, marks it UPDATE unless it is ADD, and fills the item page controls from
            // it.
            Result result = Result.Success;

            IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;

            if (garbageItem != null)
            {
                Int32 intGarbageItemKey = garbageItem.GarbageItemKey;
                IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;

                if (garbageItems != null)
                {
                    foreach (IGarbageItem currentGarbageItem in garbageItems)
                    {
                        if (currentGarbageItem.GarbageItemKey == intGarbageItemKey)
                        {
                            if (!currentGarbageItem.ActionMode.Equals(Converter.CastToString(Mode.ADD)))
                            {
                                currentGarbageItem.ActionMode = Converter.CastToString(Mode.UPDATE);
                            }
                            result += this.FillControlsByGarbageItem(currentGarbageItem);
                            break;
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItemCollection complist is null in UpdateGarbageItem().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItem complist is null in UpdateGarbageItem().");
            }
            return result;
        }

        /// <summary>
        /// Method to override FillControlsByGarbageItem
        /// </summary>
        private Result FillControlsByGarbageItem(IGarbageItem p_objGarbageItem)
        {
            Result result = Result.Success;
            // The prompt type in state decides which prompt-specific controls exist on the item
            // page. Without it, nothing is filled.
            object objStatePromptType = this.GetStateValue(m_SVPromptType);
            if (objStatePromptType != null)
            {
                MoveInItemPromptType promptTypeValue = (MoveInItemPromptType)objStatePromptType;

                // Common Controls
                result += this.SetControlValue(m_CAPACITYEditbox, p_objGarbageItem.Capacity);

                IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;
                if (garbageItem != null)
                {
                    // The unit of measure is set on the shared item component rather than through
                    // a control.
                    garbageItem.CapacityUOM = p_objGarbageItem.CapacityUOM;
                }

                result += this.SetControlValue(m_DESCRIPTIONEditbox, p_objGarbageItem.Description);
                result += this.SetControlValue(m_DEFAULTQUANTITYEditbox, p_objGarbageItem.DefaultQuantity);
                result += this.SetControlValue(m_MINIMUMQUANTITYEditbox, p_objGarbageItem.MinimumQuantity);
                result += this.SetControlValue(m_MAXIMUMQUANTITYEditbox, p_objGarbageItem.MaximumQuantity);
                result += this.SetControlValue(m_INCREMENTTEXTEditbox, p_objGarbageItem.IncrementServiceRequestText);
                result += this.SetControlValue(m_DECREMENTTEXTEditbox, p_objGarbageItem.DecrementServiceRequestText);
                // Only the controls of the current prompt type are written. A prompt type with no
                // case here writes only the common controls.
                switch (promptTypeValue)
                {
                    case MoveInItemPromptType.TextLinks:
                        result += this.SetControlValue(m_DEFAULTINCREMENTCheckbox, p_objGarbageItem.IsDefault);
                        result += this.SetControlValue(m_INCREMENTLINKTEXTEditbox, p_objGarbageItem.IncrementLinkText);
                        result += this.SetControlValue(m_POSTINCREMENTTEXTEditbox, p_objGarbageItem.PostIncrementLinkText);
                        break;
                    case MoveInItemPromptType.RadioButtons:
                        result += this.SetControlValue(m_DEFAULTINCREMENTCheckbox, p_objGarbageItem.IsDefault);
                        result += this.SetControlValue(m_RADIOBUTTONTEXTEditbox, p_objGarbageItem.RadioButtonText);
                        break;

                    case MoveInItemPromptType.NumericField:
                        result += this.SetControlValue(m_NUMERICFIELDTEXTEditbox, p_objGarbageItem.NumericFieldText);
                        break;
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, " Unable to retrieve state value from m_SVPromptType variable in FillControlsByGarbageItem().");
            }

            return result;
        }

        /// <summary>
        /// Method to override RearrangeGarbageItems
        /// </summary>
        private Result RearrangeGarbageItems(IGarbageItemCollection p_objGarbageItems, Int32 p_iSaveIndex, out bool p_bProceed)
        {
            // Copies the items grid's display order into the item objects with matching keys. A
            // changed item becomes UPDATE unless it is DELETE or ADD. p_bProceed is false only
            // when the grid is empty and p_iSaveIndex is 2, in which case BlankGarbageItem is
            // shown.
            Result result = Result.Success;
            bool bIsValid = true;
            GridState gsGarbageItems = this.GetControlValueContaining(m_GARBAGEITEMSGrid) as GridState;
            if (gsGarbageItems != null)
            {
                DataView dataView = (DataView)gsGarbageItems.DataSource;
                if (dataView.Table.Rows.Count != NullDefault.IntDefault)
                {
                    foreach (IGarbageItem garbageItem in p_objGarbageItems)
                    {
                        DataRow[] dataRows = dataView.Table.Select(" gcGarbageItemKey = " + garbageItem.GarbageItemKey);
                        if (dataRows.Length > NullDefault.IntDefault && garbageItem.DisplayOrder != Converter.CastToInt(dataRows[NullDefault.IntDefault]["gcItemDisplayOrder"]))
                        {
                            garbageItem.DisplayOrder = Converter.CastToInt(dataRows[NullDefault.IntDefault]["gcItemDisplayOrder"]);
                            if ((garbageItem.ActionMode != Converter.CastToString(Mode.DELETE) && garbageItem.ActionMode != Converter.CastToString(Mode.ADD)) || garbageItem.ActionMode.Equals(DBNull.Value))
                            {
                                garbageItem.ActionMode = Converter.CastToString(Mode.UPDATE);
                            }
                        }
                    }
                }
                else
                {
                    if (p_iSaveIndex == 2)
                    {
                        result += this.DisplayMessage("BlankGarbageItem", NullDefault.StringDefault);
                        bIsValid = false;
                    }
                }
            }
            else
            {
                // A missing grid state returns an error but leaves p_bProceed true.
                result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Unable to load gridstate in RearrangeGarbageItems().");
            }
            p_bProceed = bIsValid;
            return result;
        }

        /// <summary>
        /// Method to override SetGarbageItemByCtrlsValue
        /// </summary>
        private Result SetGarbageItemByCtrlsValue(IGarbageItem p_objGarbageItem)
        {
            // Reverse of FillControlsByGarbageItem: reads the common item-page controls and then
            // the controls of the current prompt type into the given item.
            Result result = Result.Success;
            object objStatePromptType = this.GetStateValue(m_SVPromptType);
            if (objStatePromptType != null)
            {
                MoveInItemPromptType promptTypeValue = (MoveInItemPromptType)objStatePromptType;
                if (p_objGarbageItem != null)
                {
                    p_objGarbageItem.Capacity = Converter.CastToDouble(this.GetControlValueContaining(m_CAPACITYEditbox));

                    // The unit of measure is read from the measurement dropdown filled by
                    // LoadUnitOfMeasurements.
                    p_objGarbageItem.CapacityUOM = Converter.CastToString(this.GetControlValueContaining(m_MEASUREMENTDropdownbox));
                    p_objGarbageItem.Description = Converter.CastToString(this.GetControlValueContaining(m_DESCRIPTIONEditbox));
                    p_objGarbageItem.DefaultQuantity = Converter.CastToInt(this.GetControlValueContaining(m_DEFAULTQUANTITYEditbox));
                    p_objGarbageItem.MinimumQuantity = Converter.CastToInt(this.GetControlValueContaining(m_MINIMUMQUANTITYEditbox));
                    p_objGarbageItem.MaximumQuantity = Converter.CastToInt(this.GetControlValueContaining(m_MAXIMUMQUANTITYEditbox));
                    p_objGarbageItem.IncrementServiceRequestText = Converter.CastToString(this.GetControlValueContaining(m_INCREMENTTEXTEditbox));
                    p_objGarbageItem.DecrementServiceRequestText = Converter.CastToString(this.GetControlValueContaining(m_DECREMENTTEXTEditbox));
                    switch (promptTypeValue)
                    {
                        case MoveInItemPromptType.TextLinks:
                            // The checkbox value is unboxed directly as Boolean.
                            p_objGarbageItem.IsDefault = (Boolean)this.GetControlValueContaining(m_DEFAULTINCREMENTCheckbox);
                            p_objGarbageItem.IncrementLinkText = Converter.CastToString(this.GetControlValueContaining(m_INCREMENTLINKTEXTEditbox));
                            p_objGarbageItem.PostIncrementLinkText = Converter.CastToString(this.GetControlValueContaining(m_POSTINCREMENTTEXTEditbox));
                            break;
                        case MoveInItemPromptType.RadioButtons:
                            p_objGarbageItem.IsDefault = (Boolean)this.GetControlValueContaining(m_DEFAULTINCREMENTCheckbox);
                            p_objGarbageItem.RadioButtonText = Converter.CastToString(this.GetControlValueContaining(m_RADIOBUTTONTEXTEditbox));
                            break;

                        case MoveInItemPromptType.NumericField:
                            p_objGarbageItem.NumericFieldText = Converter.CastToString(this.GetControlValueContaining(m_NUMERICFIELDTEXTEditbox));
                            break;
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null object GarbageItem  in SetGarbageItemByCtrlsValue().");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, " Unable to retrieve state value from m_SVPromptType variable in SetGarbageItemByCtrlsValue().");
            }
            return result;
        }

        #region "or GarbageItemHelp"

        /// <summary>
        /// Method to override FillGarbageItemHelpsDataTable
        /// </summary>
        private Result FillGarbageItemHelpsDataTable(IGarbageItemHelpCollection p_objGarbageItemHelps)
        {
            // Builds the state table from every item help that the collection's Load returned,
            // skipping DELETE ones. Loaded rows get only six values, so their gcMode is DBNull.
            // AcceptChanges makes these rows the baseline that RejectChanges returns to.
            Result result = Result.Success;
            DataTable dataTableGarbageItemHelps = new DataTable();

            result += GetGarbageItemHelpDataTableSchema(ref dataTableGarbageItemHelps);

            if (result.IsSuccess)
            {
                try
                {
                    foreach (IGarbageItemHelp garbageItemHelp in p_objGarbageItemHelps)
                    {
                        if (garbageItemHelp.ActionMode != Converter.CastToString(Mode.DELETE))
                        {
                            dataTableGarbageItemHelps.Rows.Add(
                            garbageItemHelp.HelpLinkText,
                            garbageItemHelp.KnowledgeBase.Description,
                            garbageItemHelp.KnowledgeBase.KnowledgeBaseKey,
                            garbageItemHelp.GarbageItemHelpKey,
                            garbageItemHelp.DisplayOrder,
                            garbageItemHelp.GarbageItem.GarbageItemKey);
                        }
                    }
                    dataTableGarbageItemHelps.AcceptChanges();
                }
                catch
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Error in Datatable in FillGarbageItemHelpsDataTable().");
                }
                // The table is saved to state even when a row add failed, so the item-help
                // handlers always find a table after the first render.
                this.SaveStateValue(m_SVGarbageItemHelpTable, dataTableGarbageItemHelps);
            }

            return result;
        }

        /// <summary>
        /// Method to override GetGarbageItemHelpDataTableSchema
        /// </summary>
        private Result GetGarbageItemHelpDataTableSchema(ref DataTable p_dtGarbageItemHelp)
        {
            // Defines the item help table's columns. Their order is positional for every Rows.Add
            // on this table, with gcMode last.
            Result result = Result.Success;

            try
            {
                p_dtGarbageItemHelp.Columns.Add(new DataColumn("gcLinkText", typeof(string)));
                p_dtGarbageItemHelp.Columns.Add(new DataColumn("gcKnowledgeBaseDesc", typeof(string)));
                p_dtGarbageItemHelp.Columns.Add(new DataColumn("gcKnowledgeBaseKey", typeof(int)));
                p_dtGarbageItemHelp.Columns.Add(new DataColumn("gcGarbageItemHelpKey", typeof(int)));
                p_dtGarbageItemHelp.Columns.Add(new DataColumn("gcDisplayOrder", typeof(int)));
                p_dtGarbageItemHelp.Columns.Add(new DataColumn("gcGarbageItemKey", typeof(int)));
                p_dtGarbageItemHelp.Columns.Add(new DataColumn("gcMode", typeof(string)));
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Error in creating schema for datatable in GetGarbageItemHelpDataTableSchema().");
            }

            return result;
        }

        /// <summary>
        /// Method to override DeleteGarbageItemHelps
        /// </summary>
        private Result DeleteGarbageItemHelps(Int32 p_iGarbageItemKey)
        {
            // Drops all help rows of one item from the state table. Rows that are ADD are removed
            // with Delete, and rows with no mode or any other mode are marked DELETE so the field
            // save can remove them.
            Result result = Result.Success;
            try
            {
                // Getting the data table
                object objStateDataTable = this.GetStateValue(m_SVGarbageItemHelpTable);
                if (objStateDataTable != null)
                {
                    DataTable dataTableGarbageItemHelp = (DataTable)objStateDataTable;
                    // An empty table is left as it is and counts as success.
                    if (dataTableGarbageItemHelp.Rows.Count > NullDefault.IntDefault && dataTableGarbageItemHelp != null)
                    {
                        foreach (DataRow dataRow in dataTableGarbageItemHelp.Rows)
                        {
                            // Rows already removed with Delete are skipped, as are rows of other
                            // items.
                            if (dataRow.RowState != DataRowState.Deleted && Converter.CastToInt(dataRow["gcGarbageItemKey"]) == p_iGarbageItemKey)
                            {
                                if (dataRow["gcMode"] != DBNull.Value)
                                {
                                    if (Converter.CastToString(dataRow["gcMode"]).Equals(Converter.CastToString(Mode.ADD)))
                                    {
                                        dataRow.Delete();
                                    }
                                    else
                                    {
                                        dataRow["gcMode"] = Converter.CastToString(Mode.DELETE);
                                    }
                                }
                                else
                                {
                                    dataRow["gcMode"] = Converter.CastToString(Mode.DELETE);
                                }
                            }
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, " Unable to retrieve state value from m_SVGarbageItemHelpTable variable in DeleteGarbageItemHelps().");
                }
            }
            catch (Exception ex)
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Opearation failed in DeleteGarbageItemHelps()." + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Method to override RearrangeGarbageItemHelps
        /// </summary>
        private Result RearrangeGarbageItemHelps(DataTable p_dtGarbageItemHelps)
        {
            // Copies the item help grid's current order into the state-table rows of the current
            // item, matched by help key. A changed row becomes UPDATE unless it is DELETE or ADD.
            // Without a grid state or data view, nothing is changed.
            Result result = Result.Success;
            GridState gsKnowledgeBase = this.GetControlValueContaining(m_HELPLINKGARBAGEITEMGrid) as GridState;
            try
            {
                if (gsKnowledgeBase != null)
                {
                    DataView dataView = null;

                    dataView = gsKnowledgeBase.DataSource as DataView;

                    if (dataView != null)
                    {
                        IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;
                        if (garbageItem != null)
                        {
                            Int32 intGarbageItemKey = garbageItem.GarbageItemKey;

                            DataRow[] dataRows = p_dtGarbageItemHelps.Select(" gcGarbageItemKey = " + intGarbageItemKey);
                            if (dataRows.Length > NullDefault.IntDefault)
                            {
                                foreach (DataRow dataRow in dataRows)
                                {
                                    if (dataRow.RowState != DataRowState.Deleted)
                                    {
                                        DataRow[] dataRowsDGrid = dataView.Table.Select(" gcGarbageItemHelpKey = " + dataRow["gcGarbageItemHelpKey"]);
                                        if (dataRowsDGrid.Length > NullDefault.IntDefault && Converter.CastToInt(dataRowsDGrid[NullDefault.IntDefault]["gcDisplayOrder"]) != Converter.CastToInt(dataRow["gcDisplayOrder"]))
                                        {
                                            dataRow["gcDisplayOrder"] = Converter.CastToInt(dataRowsDGrid[NullDefault.IntDefault]["gcDisplayOrder"]);
                                            if ((Converter.CastToString(dataRow["gcMode"]) != Converter.CastToString(Mode.DELETE) && Converter.CastToString(dataRow["gcMode"]) != Converter.CastToString(Mode.ADD)) || dataRow["gcMode"].Equals(DBNull.Value))
                                            {
                                                dataRow["gcMode"] = Converter.CastToString(Mode.UPDATE);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, " Unable to retrieve state value from m_SVGarbageItemKey variable in RearrangeGarbageItemHelps().");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Operation failed in RearrangeGarbageItemHelps()." + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Method to override UpdateGarbageItemHelp
        /// </summary>
        private Result UpdateGarbageItemHelp()
        {
            // Redraws the item help grid with the current item's rows from state, leaving out
            // removed rows and DELETE-marked rows. A copy of the table's schema receives the rows,
            // so the grid never holds the shared state table itself.
            Result result = Result.Success;

            // Getting the data table from the state variable
            object objStateDataTable = this.GetStateValue(m_SVGarbageItemHelpTable);
            if (objStateDataTable != null)
            {
                DataTable dataTableGarbageItemHelps = (DataTable)objStateDataTable;

                if (dataTableGarbageItemHelps != null)
                {
                    IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;

                    if (garbageItem != null)
                    {
                        Int32 intGarbageItemKey = garbageItem.GarbageItemKey;

                        try
                        {
                            // Select the help citeria belongs to corresponding garbage item
                            DataRow[] dataRows = dataTableGarbageItemHelps.Select("gcGarbageItemKey = '" + intGarbageItemKey + "'");

                            // Clone the source data table to destination
                            DataTable dataTableDestination = new DataTable();
                            dataTableDestination = dataTableGarbageItemHelps.Clone();

                            if (dataRows.Length > NullDefault.IntDefault)
                            {
                                foreach (DataRow rowData in dataRows)
                                {
                                    if (rowData.RowState != DataRowState.Deleted && !rowData["gcMode"].Equals(Converter.CastToString(Mode.DELETE)))
                                    {

                                        dataTableDestination.Rows.Add(rowData["gcLinkText"],
                                            rowData["gcKnowledgeBaseDesc"],
                                            rowData["gcKnowledgeBaseKey"],
                                            rowData["gcGarbageItemHelpKey"],
                                            rowData["gcDisplayOrder"],
                                            rowData["gcGarbageItemKey"],
                                            rowData["gcMode"]);

                                    }
                                }
                            }
                            // Grid value refresh
                            {
                                // On a render pass the grid control is found directly; on a
                                // postback the data goes through the posted GridState.
                                Grid gdHelpLinkGarbageItem = this.FindControl(m_HELPLINKGARBAGEITEMGrid) as Grid;
                                {
                                    if (gdHelpLinkGarbageItem == null)
                                    {
                                        GridState gsKnowledgeBase = this.GetControlValueContaining(this.GetDecoratedName(m_HELPLINKGARBAGEITEMGrid)) as GridState;
                                        result += gsKnowledgeBase.AddData(dataTableDestination);
                                    }
                                    else
                                    {
                                        result += gdHelpLinkGarbageItem.AddData(dataTableDestination);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Error in Datatable in UpdateGarbageItemHelp()." + ex.Message);
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Error in Datatable in UpdateGarbageItemHelp().");
                }

            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, " Unable to retrieve state value from m_SVGarbageItemHelpTable variable in UpdateGarbageItemHelp().");
            }

            return result;
        }

        /// <summary>
        /// Method to override SetDisplayOrder
        /// </summary>
        private Result SetDisplayOrder()
        {
            // Renumbers the current item's remaining help rows in ascending gcDisplayOrder. Each
            // row that is neither removed nor DELETE receives the next number counted up from
            // NullDefault.IntDefault, so a gap left by a delete closes. A row whose number changes
            // becomes UPDATE unless it is ADD.
            Result result = Result.Success;

            try
            {
                // State value
                object objStateDataTable = this.GetStateValue(m_SVGarbageItemHelpTable);
                if (objStateDataTable != null)
                {

                    DataTable dataTableGarbageItemHelp = (DataTable)objStateDataTable;
                    if (dataTableGarbageItemHelp.Rows.Count > NullDefault.IntDefault)
                    {
                        IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;

                        if (garbageItem != null)
                        {
                            Int32 intGarbageItemKey = garbageItem.GarbageItemKey;
                            Int32 intDisplayOrder = NullDefault.IntDefault;

                            // The second argument sorts the selected rows by display order, so the
                            // renumbering keeps the user's order.
                            DataRow[] dataRowEntries = dataTableGarbageItemHelp.Select(" gcGarbageItemKey = " + intGarbageItemKey, "gcDisplayOrder");

                            intDisplayOrder = NullDefault.IntDefault;
                            foreach (DataRow dataRowEntry in dataRowEntries)
                            {
                                if (dataRowEntry.RowState != DataRowState.Deleted)
                                {
                                    if (!dataRowEntry["gcMode"].Equals(Converter.CastToString(Mode.DELETE)) || dataRowEntry["gcMode"] == DBNull.Value)
                                    {
                                        intDisplayOrder = intDisplayOrder + 1;
                                    }

                                    if (!dataRowEntry["gcMode"].Equals(Converter.CastToString(Mode.DELETE)) || dataRowEntry["gcMode"] == DBNull.Value)
                                    {
                                        if (!dataRowEntry["gcDisplayOrder"].Equals(intDisplayOrder))
                                        {
                                            dataRowEntry["gcDisplayOrder"] = intDisplayOrder;
                                            if (!dataRowEntry["gcMode"].Equals(Converter.CastToString(Mode.ADD)))
                                            {
                                                dataRowEntry["gcMode"] = Converter.CastToString(Mode.UPDATE);
                                            }
                                        }
                                    }
                                }
                            }
                            // The changed table is saved back to state for the next handler.
                            this.SaveStateValue(m_SVGarbageItemHelpTable, dataTableGarbageItemHelp);
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, " Unable to retrieve state value from m_SVGarbageItemHelpTable variable in SetDisplayOrder().");
                }
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to sort Search Option DataTable in SetDisplayOrder().");
            }

            return result;
        }
        #endregion

        #endregion

        #region "Common"

        /// <summary>
        /// Method to override RenderGarbageField
        /// </summary>
        private Result RenderGarbageField()
        {
            // Called from InitialLoad for both pages. On first use it builds the item help table
            // from the loaded helps. It then draws the field page, with prompt setup and ADD or
            // UPDATE loading, or the item page, with its setup control, units, helps and control
            // values, according to the page mode in state.
            Result result = Result.Success;
            if (result.IsSuccess)
            {
                object objPageInfo = this.GetStateValue(m_SVGarbageFieldOrGarbageItemPageMode);
                if (objPageInfo != null)
                {
                    string sMode = Converter.CastToString(objPageInfo);
                    IGarbageItemHelpCollection garbageItemHelps = this.CompList.GetByID(m_GARBAGEITEMHELPS) as IGarbageItemHelpCollection;
                    // The IsLoaded check means the help table is built only once per component, so
                    // later renders keep the edits held in state.
                    if (garbageItemHelps != null && !garbageItemHelps.IsLoaded)
                    {
                        result += garbageItemHelps.Load();
                        if (result.IsSuccess)
                        {
                            result += this.FillGarbageItemHelpsDataTable(garbageItemHelps);
                        }
                    }

                    if (sMode.Equals(m_GARBAGEFIELDPage))
                    {
                        // Fill prompt type
                        result += this.FillPromptType();
                        if (result.IsSuccess)
                        {
                            IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;
                            if (garbageField != null)
                            {
                                // Runs before UpdateGarbageField loads the stored field, so a new
                                // field's None prompt type becomes TextLinks here.
                                result += this.LoadPromptType();
                                if (garbageField.ActionMode.Equals(Converter.CastToString(Mode.ADD)))
                                {
                                    result += this.AddGarbageField();
                                }
                                else if (garbageField.ActionMode.Equals(Converter.CastToString(Mode.UPDATE)))
                                {
                                    result += this.UpdateGarbageField();
                                }
                                result += base.Page.AddCommand(new CmdSetFocus(m_TITLEEditbox));
                            }
                            else
                            {
                                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageField complist is null in RenderGarbageField().");
                            }


                        }
                    }
                    else if (sMode.Equals(m_GARBAGEITEMPage))
                    {
                        if (result.IsSuccess)
                        {
                            // The setup control for the prompt type is swapped in first, so the
                            // prompt-specific controls exist before units and values are filled.
                            result += this.SwapMoveInSetupPages();
                            if (result.IsSuccess)
                            {
                                result += this.LoadUnitOfMeasurements();
                            }

                            if (result.IsSuccess)
                            {
                                result += this.UpdateGarbageItemHelp();
                            }
                        }
                        IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;
                        if (garbageItem != null)
                        {
                            // For an existing item the controls are filled from the collection
                            // entry. A new item starts with empty controls.
                            if (garbageItem.ActionMode.Equals(Converter.CastToString(Mode.UPDATE)))
                            {
                                result += this.UpdateGarbageItem();
                            }
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageItem complist is null in RenderGarbageField().");
                        }
                    result += base.Page.AddCommand(new CmdSetFocus(m_CAPACITYEditbox));

                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, " Unable to retrieve state value in RenderPage().");
                }
            }
            return result;
        }

        /// <summary>
        /// Method to override DisplayMessage
        /// </summary>
        private Result DisplayMessage(string p_sMsgID, string p_sControlID)
        {
            // Shows a localized message. A control ID equal to NullDefault.StringDefault opens an
            // error message box; any other ID puts the text on that control as a validation
            // message. A missing or empty string shows nothing.
            Result result = Result.Success;

            if (ServerApplication.Strings != null)
            {
                String strMsg = NullDefault.StringDefault;
                result += ServerApplication.Strings.LoadLocalString(ref strMsg, this, p_sMsgID);
                if (result.IsSuccess)
                {
                    if (strMsg != null && strMsg.Length > NullDefault.IntDefault)
                    {
                        if (p_sControlID.Equals(NullDefault.StringDefault))
                        {
                            result += this.OpenMessageBox(strMsg, CmdShowMessageBox.MessageBoxType.Error, "Service Definition", NullDefault.StringDefault, null, null);
                        }
                        else
                        {
                            result += base.Page.AddCommand(new CmdSetValidationMsg(p_sControlID, strMsg));
                        }
                    }
                }
                else
                {
                    // Only a failed string load is reported. A missing string table returns
                    // success without showing anything.
                    result += new Result(this, ResultCodesApplet.UNABLEToReadResourceFile, ResultSeverity.Error, "Unable to read resource file	in	DisplayMessage().");
                }
            }
            return result;
        }

        /// <summary>
        /// Method to override LoadUnitOfMeasurements
        /// </summary>
        private Result LoadUnitOfMeasurements()
        {
            // Fills the measurement dropdown with each gcUOMID from the volume unit list, using
            // the ID as both text and value.
            Result result = Result.Success;
            IRateTableDetailCollection rateTables = this.NewComponent(m_RATETABLEDETAILMoniker, this.CurrentUser) as IRateTableDetailCollection;
            DataTable dataTable = null;
            if (rateTables != null)
            {
                result += rateTables.LoadUOMList(m_UOMElemetName, ref dataTable);
                // No rows means no items are added and no error is raised.
                if (dataTable.Rows.Count > NullDefault.IntDefault)
                {
                    DropDownBox ddbMeasurement = this.FindControl(m_MEASUREMENTDropdownbox) as DropDownBox;
                    if (ddbMeasurement != null)
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            ddbMeasurement.Items.Add(new DropDownItem(Converter.CastToString(dataRow["gcUOMID"]), Converter.CastToString(dataRow["gcUOMID"]), NullDefault.StringDefault));
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NOCONTROLFound, ResultSeverity.Error, "DropDownBox Control not found in LoadUnitOfMeasurements().");
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null RateTableDetailCollection object in LoadUnitOfMeasurements().");
            }
            return result;
        }

        /// <summary>
        /// Method to override SetKnowledgeBaseKey
        /// </summary>
        private Result SetKnowledgeBaseKey(Int32 p_iKnowledgeBaseKey, String p_sGridID, String p_sGridColumn)
        {
            // Writes the chosen knowledge-base key into the given column of the editor record of a
            // grid. The grid is found by scanning all posted control values for the exact grid ID;
            // if several match, the last wins, and if none match nothing is set.
            Result result = Result.Success;
            GridState gsKnowledgeBase = null;
            try
            {
                IDictionaryEnumerator controlEnumerator = this.VContext.ControlValues.GetEnumerator();
                while (controlEnumerator.MoveNext())
                {
                    if (Converter.CastToString(controlEnumerator.Key).Equals(p_sGridID) && controlEnumerator.Value is GridState)
                    {
                        gsKnowledgeBase = (GridState)controlEnumerator.Value;
                    }
                }
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Error setting the KnowledgeBase Key in SetKnowledgeBaseKey().");
            }
            if (result.IsSuccess && gsKnowledgeBase != null)
            {
                result += gsKnowledgeBase.SetCellValue("_EDITOR_RECORD_", gsKnowledgeBase.Columns[p_sGridColumn], p_iKnowledgeBaseKey);
            }
            return result;
        }

        /// <summary>
        /// Method to override SwapMoveInSetupPages
        /// </summary>
        private Result SwapMoveInSetupPages()
        {
            // Loads the item setup control and the setup label that match the prompt type stored
            // in state. Without a stored prompt type, this fails with NULLComponent.
            Result result = Result.Success;

            // check the prompt type
            object objStatePromptType = this.GetStateValue(m_SVPromptType);
            if (objStatePromptType != null)
            {
                String controlAscx = NullDefault.StringDefault;
                String sPromptType = NullDefault.StringDefault;
                MoveInItemPromptType promptTypeValue = (MoveInItemPromptType)objStatePromptType;
                switch (promptTypeValue)
                {
                    case MoveInItemPromptType.TextLinks:
                        {
                            controlAscx = m_GARBAGEITEMINCREMENTBYTEXTLINKSAscx;
                            sPromptType = m_TextLinks;
                            break;
                        }
                    case MoveInItemPromptType.RadioButtons:
                        {
                            controlAscx = m_GARBAGEITEMINCREMENTBYRADIOBUTTONAscx;
                            sPromptType = m_RadioButtons;
                            break;
                        }
                    case MoveInItemPromptType.NumericField:
                        {
                            controlAscx = m_GARBAGEITEMSHOWBYNUMFILEDSAscx;
                            sPromptType = m_NumericFields;
                            break;
                        }
                }
                result += this.SwapView(m_MOVEINSETUPUcc, this.PagePath + "/" + controlAscx);

                if (result.IsSuccess)
                {
                    // The label shows the prompt type's display text in bold.
                    result += this.SetControlValue("lblSetup", "<b> Setup for " + sPromptType + " </b>");
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, " Unable to retrieve state value from m_SVPromptType variable in SwapMoveInSetupPages().");
            }

            return result;
        }

        /// <summary>
        /// Method to override FillPromptType
        /// </summary>
        private Result FillPromptType()
        {
            // Adds the three prompt types to the dropdown, each with its display text and the enum
            // name as value. None is not offered.
            Result result = Result.Success;

            DropDownBox ddbPromptType = this.FindControl(m_PROMPTTYPEDropdown) as DropDownBox;

            if (ddbPromptType != null)
            {
                ddbPromptType.Items.Add(new DropDownItem(m_TextLinks, Converter.CastToString(MoveInItemPromptType.TextLinks), NullDefault.StringDefault));
                ddbPromptType.Items.Add(new DropDownItem(m_RadioButtons, Converter.CastToString(MoveInItemPromptType.RadioButtons), NullDefault.StringDefault));
                ddbPromptType.Items.Add(new DropDownItem(m_NumericFields, Converter.CastToString(MoveInItemPromptType.NumericField), NullDefault.StringDefault));
            }

            return result;
        }

        /// <summary>
        /// Method to override LoadPromptType
        /// </summary>
        private Result LoadPromptType()
        {
            // Turns the field's PromptType into page state: None becomes TextLinks, the
            // numeric-field type swaps in the range text control, the other two swap in the link
            // text control, and the result is saved in state for the item-page methods.
            Result result = Result.Success;

            IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;
            if (garbageField != null)
            {
                if (garbageField.PromptType == MoveInItemPromptType.None)
                {
                    garbageField.PromptType = MoveInItemPromptType.TextLinks;
                }
                if (garbageField.PromptType == MoveInItemPromptType.NumericField)
                {
                    // in show by Numeric Fields
                    result += this.SwapView("uccText", this.PagePath + "/" + m_GARBAGEFIELDSERVICEDEFINITIONRANGETEXTAscx);
                }
                else if (garbageField.PromptType == MoveInItemPromptType.RadioButtons || garbageField.PromptType == MoveInItemPromptType.TextLinks)
                {
                    // in show  by TextLinks / Radio Buttons fields
                    result += this.SwapView("uccText", this.PagePath + "/" + m_GARABAGEFIELDSERVICEDEFINITIONLINKTEXTAscx);
                }
                // The stored value is the MoveInItemPromptType itself, which other methods cast
                // back to the enum.
                this.SaveStateValue(m_SVPromptType, garbageField.PromptType);
            }
            else
            {
                result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Unable to load the prompt type control in	LoadPromptType().");
            }
            return result;
        }

        /// <summary>
        /// Method to override ClearGarbageFieldPromptValues
        /// </summary>
        private Result ClearGarbageFieldPromptValues()
        {
            // Resets the field's prompt-specific values and their controls to empty, so texts from
            // the previous prompt type are not kept.
            Result result = Result.Success;

            IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;
            if (garbageField != null)
            {
                // Link One Items  Prompt type controls

                garbageField.TotalFieldText = NullDefault.StringDefault;
                garbageField.IsShowMinMaxRange = false;
                // Link Text Prompt type controls
                garbageField.IncrementLinkText = NullDefault.StringDefault;
                garbageField.PostIncrementLinkText = NullDefault.StringDefault;
                garbageField.DecrementLinkText = NullDefault.StringDefault;

                result += this.SetControlValue(m_TOTALFIELDEditbox, NullDefault.StringDefault);
                result += this.SetControlValue(m_RANGECheckbox, false);
                result += this.SetControlValue(m_INCREMENTLINKEditbox, NullDefault.StringDefault);
                result += this.SetControlValue(m_POSTINCREMENTEditbox, NullDefault.StringDefault);
                result += this.SetControlValue(m_DECREMENTLINKEditbox, NullDefault.StringDefault);
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error, "GarbageField complist is null in ClearGarbageFieldPromptValues().");
            }
            return result;
        }

        /// <summary>
        /// Method to override ClearGarbageItemPromptValues
        /// </summary>
        private Result ClearGarbageItemPromptValues()
        {
            // Clears the prompt-specific texts and the default flag on every item in the
            // collection after the prompt type changes.
            Result result = Result.Success;

            IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;
            if (garbageItems != null)
            {
                foreach (IGarbageItem currentGarbageItem in garbageItems)
                {
                    // RadioButtons Prompt type controls

                    currentGarbageItem.RadioButtonText = NullDefault.StringDefault;
                    // NumericField Prompt type controls
                    currentGarbageItem.NumericFieldText = NullDefault.StringDefault;
                    // TextLinks Prompt type controls
                    currentGarbageItem.IncrementLinkText = NullDefault.StringDefault;
                    currentGarbageItem.PostIncrementLinkText = NullDefault.StringDefault;
                    currentGarbageItem.IsDefault = false;
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null object GarbageItemCollection  in ClearGarbageItemPromptValues().");
            }

            return result;
        }
        #endregion

        #region "Validations"

        /// <summary>
        /// Method to override ValidateContents
        /// </summary>
        private Result ValidateContents(String p_Contents)
        {
            // Looks the contents code up by key. The caller tests NoDataFound on the returned
            // result rather than any output value.
            Result result = Result.Success;

            IWasteContainerContentsCollection wasteContainerContents = this.NewComponent(m_CONTENTSMoniker, this.CurrentUser) as IWasteContainerContentsCollection;

            wasteContainerContents.Code = p_Contents;
            result += wasteContainerContents.LoadByKey();
            
            return result;
        }

        /// <summary>
        /// Method to override ValidateGarbageItemQty
        /// </summary>
        private Result ValidateGarbageItemQty(bool p_skipMinCheck, int p_iGarbageFieldMinimumQuantity, int p_iGarbageFieldMaximumQuantity, int p_iGarbageFieldDefaultQuantity, int p_iMinimumQuantity, int p_iDefaultQuantity, out bool p_bValid)
        {
            // Compares summed item quantities with the field's limits, where zero means no limit.
            // The first failing rule shows its message and clears p_bValid. p_skipMinCheck turns
            // off the lower-bound rule. For example, a field minimum of 10 against item minimums
            // summing to 6 fails unless that rule is skipped.
            Result result = Result.Success;

            Boolean bproceed = true;
            // ValidateData 
            if (!p_skipMinCheck && p_iMinimumQuantity < p_iGarbageFieldMinimumQuantity)
            {
                result += this.DisplayMessage("InvalidMinQtyLTGFMinimum", NullDefault.StringDefault);
                bproceed = false;
            }
            else if (p_iGarbageFieldMaximumQuantity != NullDefault.IntDefault && p_iMinimumQuantity > p_iGarbageFieldMaximumQuantity)
            {
                result += this.DisplayMessage("InvalidMinQtyGTGFMaximum", NullDefault.StringDefault);
                bproceed = false;
            }
            else if (p_iGarbageFieldDefaultQuantity != NullDefault.IntDefault && p_iDefaultQuantity > p_iGarbageFieldDefaultQuantity)
            {
                result += this.DisplayMessage("InvalidDefaultQty", NullDefault.StringDefault);
                bproceed = false;
            }

            p_bValid = bproceed;
            return result;
        }

        /// <summary>
        /// Method to override ValidateGarbageFieldQty
        /// </summary>
        private Result ValidateGarbageFieldQty(out bool p_bProceedFurther)
        {
            Result result = Result.Success;
            Boolean bproceed = true;
            // Reads the field-page quantity boxes through their decorated names. These are
            // different boxes from the item-page quantity controls.
            int iDefaultQty = Converter.ConvertToInt32(this.GetControlValueContaining(this.GetDecoratedName(m_DEFAULTQUANTITUEditbox)));
            int iMinQuantity = Converter.ConvertToInt32(this.GetControlValueContaining(this.GetDecoratedName(m_MINIMUMQTYEditbox)));
            int iMaxQuantity = Converter.ConvertToInt32(this.GetControlValueContaining(this.GetDecoratedName(m_MAXIMUMQTYEditbox)));
            // The field's own boxes are checked first. Minimum above a non-zero maximum, default
            // below minimum, or default above a non-zero maximum each stop with a message on the
            // box concerned.
            if (iMinQuantity > iMaxQuantity && iMaxQuantity != NullDefault.IntDefault)
            {
                result += DisplayMessage("GarbageFieldInvalidMinQty", m_MINIMUMQTYEditbox);
                bproceed = false;
            }
            else if (iMaxQuantity < iMinQuantity && iMaxQuantity != NullDefault.IntDefault)
            {
                result += DisplayMessage("GarbageFieldInvalidMaxQty", m_MAXIMUMQTYEditbox);
                bproceed = false;
            }
            else if (iDefaultQty < iMinQuantity && iDefaultQty != NullDefault.IntDefault)
            {
                result += DisplayMessage("GarbageFieldInvalidDefaultQty", m_DEFAULTQUANTITUEditbox);
                bproceed = false;
            }
            else if (iDefaultQty > iMaxQuantity && iMaxQuantity != NullDefault.IntDefault)
            {
                result += DisplayMessage("GarbageFieldInvalidDefaultQty", m_DEFAULTQUANTITUEditbox);
                bproceed = false;
            }
            else
            {
                // Then each non-deleted item is checked against the field maximum while item
                // minimums and defaults are summed. The first item over the limit stops the loop.
                IGarbageItemCollection garbageItems = this.CompList.GetByID(m_GARBAGEITEMS) as IGarbageItemCollection;
                Int32 totalMinQty = NullDefault.IntDefault;
                bool hasZeroMax = false;
                Int32 totalDefaultQty = NullDefault.IntDefault;
                foreach (IGarbageItem currentGarbageItem in garbageItems)
                {
                    if (currentGarbageItem.ActionMode != Converter.CastToString(Mode.DELETE))
                    {
                        totalMinQty += currentGarbageItem.MinimumQuantity;
                        totalDefaultQty += currentGarbageItem.DefaultQuantity;

                        // An item with a minimum of zero sets the flag that is later passed as the
                        // skip flag for the lower-bound rule.
                        if (currentGarbageItem.MinimumQuantity == 0)
                        {
                            hasZeroMax = true;
                        }
                        if (currentGarbageItem.MaximumQuantity > iMaxQuantity && iMaxQuantity != NullDefault.IntDefault)
                        {
                            result += this.DisplayMessage("InvalidMaxQty", NullDefault.StringDefault);
                            bproceed = false;
                            break;
                        }

                        if (currentGarbageItem.MinimumQuantity > iMaxQuantity && iMaxQuantity != NullDefault.IntDefault)
                        {
                            result += this.DisplayMessage("InvalidMinZeroQty", NullDefault.StringDefault);
                            bproceed = false;
                            break;

                        }


                    }
                }

                if (bproceed)
                    {
                        // The summed values are checked only if every item passed, and the out
                        // flag then takes the outcome of that check.
                        result += ValidateGarbageItemQty(hasZeroMax, iMinQuantity, iMaxQuantity, iDefaultQty, totalMinQty, totalDefaultQty, out bproceed);

                    }

            }
            
            p_bProceedFurther = bproceed;
            return result;

        }

        /// <summary>
        /// Method to override ValidateGarbageItemQty
        /// </summary>
        private Result ValidateGarbageItemQty(out bool p_bProceedFurther)
        {
            // Checks the item page's own min, default and max boxes, where a zero maximum or zero
            // default means unset. The first failing rule shows its message. For example, minimum
            // 5 with maximum 3 fails on the minimum box, and default 8 with maximum 6 fails on the
            // default box.
            Result result = Result.Success;

            Boolean bproceed = true;
            Int32 intDefaultQty = Converter.CastToInt(this.GetControlValueContaining(m_DEFAULTQUANTITYEditbox));
            Int32 intMinQuantity = Converter.CastToInt(this.GetControlValueContaining(m_MINIMUMQUANTITYEditbox));
            Int32 intMaxQuantity = Converter.CastToInt(this.GetControlValueContaining(m_MAXIMUMQUANTITYEditbox));

            if (intMaxQuantity != NullDefault.IntDefault && intMinQuantity > intMaxQuantity)
            {
                result += DisplayMessage("GarbageFieldInvalidMinQty", m_MINIMUMQUANTITYEditbox);
                bproceed = false;
            }
            else if (intDefaultQty != NullDefault.IntDefault && intDefaultQty < intMinQuantity)
            {
                result += DisplayMessage("GarbageFieldInvalidDefaultQty", m_DEFAULTQUANTITYEditbox);
                bproceed = false;
            }
            else if (intMaxQuantity != NullDefault.IntDefault && intDefaultQty > intMaxQuantity)
            {
                result += DisplayMessage("GarbageFieldInvalidDefaultQty", m_DEFAULTQUANTITYEditbox);
                bproceed = false;
            }

            p_bProceedFurther = bproceed;

            return result;
        }

        /// <summary>
        /// Method to override ValidateISDefault
        /// </summary>
        private Result ValidateISDefault(IGarbageItemCollection p_objGarbageItems, bool bSaveCheck, out bool p_bProceedFurther)
        {
            // Counts non-deleted items flagged as default. On the field save, bSaveCheck is true
            // and zero defaults is refused when the field's MoveInPrompt is not blank. On the item
            // save, the form's checkbox is also counted and more than one default is refused.
            Result result = Result.Success;
            Int32 intIsDefault = NullDefault.IntDefault;
            Int32 intGarbageItemKey = NullDefault.IntDefault;
            Boolean isDefault = NullDefault.BoolDefault;

            IGarbageItem garbageItem = this.CompList.GetByID(m_GARBAGEITEM) as IGarbageItem;

            Boolean bproceed = true;

            if (garbageItem != null)
            {
                intGarbageItemKey = garbageItem.GarbageItemKey;
            }

            foreach (IGarbageItem currentGarbageItem in p_objGarbageItems)
            {
                if (currentGarbageItem.ActionMode != Converter.CastToString(Mode.DELETE))
                {
                    if (currentGarbageItem.IsDefault)
                    {
                        intIsDefault++;
                    }

                    // Notes whether the item being edited is already a default in the collection,
                    // so its checkbox is not counted twice.
                    if (currentGarbageItem.IsDefault && currentGarbageItem.GarbageItemKey == intGarbageItemKey)
                    {
                        isDefault = true;
                    }
                }
            }

            if (intIsDefault == NullDefault.IntDefault && bSaveCheck != false)
            {
                IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;

                if (garbageField != null)
                {
                    if (garbageField.MoveInPrompt.Trim().Length > NullDefault.IntDefault)
                    {
                        result += this.DisplayMessage("SelectDefaultFlag", NullDefault.StringDefault);
                        bproceed = false;
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "GarbageField Complist not found in ValidateISDefault().");
                }
            }
            else if (!bSaveCheck)
            {
                // For example, another item is default and the form ticks a different item, so the
                // count becomes 2 and IsDefaultFlag is shown. Re-ticking an item that is already
                // default keeps the count at 1.
                Boolean booChkDefaultIncrement = Converter.StringToBoolean(Converter.CastToString(this.GetControlValueContaining(this.GetDecoratedName(m_DEFAULTINCREMENTCheckbox))));

                if (booChkDefaultIncrement && !isDefault)
                {
                    intIsDefault++;
                }
                if (intIsDefault > 1)
                {
                    result += this.DisplayMessage("IsDefaultFlag", NullDefault.StringDefault);
                    bproceed = false;
                }
            }
            p_bProceedFurther = bproceed;
            return result;
        }

        /// <summary>
        /// Method to override ValidateSwapServiceRequest
        /// </summary>
        private Result ValidateSwapServiceRequest(out bool p_bProceedFurther)
        {
            // Reads the three service boxes. When increment and decrement are both filled, a blank
            // swap box stops the save with BlankSwapServiceReq.
            Result result = Result.Success;
            Boolean bproceed = true;
            string strIncrementService = Converter.CastToString(this.GetControlValue(m_INCREMENTSERVICEEditbox));
            string strDecrementService = Converter.CastToString(this.GetControlValue(m_DECREMENTSERVICEEditbox));
            string strSwapService = Converter.CastToString(this.GetControlValue(m_SWAPSERVICEEditbox));

            IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;
            if (garbageField != null)
            {
                if (strIncrementService.Length > NullDefault.IntDefault && strDecrementService.Length > NullDefault.IntDefault)
                {
                    if (strSwapService.Length.Equals(NullDefault.IntDefault))
                    {
                        result += this.DisplayMessage("BlankSwapServiceReq", m_SWAPSERVICEEditbox);
                        bproceed = false;
                    }
                }
                else
                {
                    // When the increment box is blank, the request-type key 1 is set for it and
                    // for whichever of the decrement and swap boxes is blank. When increment is
                    // filled but decrement is blank, nothing is changed.
                    if (strIncrementService.Length.Equals(NullDefault.IntDefault))
                    {
                        garbageField.IncrementRequestType.RequestTypeKey = 1;
                        if (strDecrementService.Length.Equals(NullDefault.IntDefault))
                        {
                            garbageField.DecrementRequestType.RequestTypeKey = 1;
                        }
                        if (strSwapService.Length.Equals(NullDefault.IntDefault))
                        {
                            garbageField.SwapRequestType.RequestTypeKey = 1;
                        }
                    }
                }
            }
            p_bProceedFurther = bproceed;
            return result;
        }

        /// <summary>
        /// Method to override ValidateServiceRequest
        /// </summary>
        private Result ValidateServiceRequest(out bool p_bInValidUserInput)
        {
            // Checks each non-empty request type code on the field by loading it, in the order
            // increment, decrement, swap. The first code with no row shows InvalidServiceRequest
            // on its box, sets the out flag and skips the rest. A failed load adds FAILEDLoad.
            Result result = Result.Success;

            Boolean bInvalidUserInput = NullDefault.BoolDefault;
            p_bInValidUserInput = NullDefault.BoolDefault;

            IGarbageField garbageField = this.CompList.GetByID(m_GARBAGEFIELD) as IGarbageField;

            if (garbageField != null)
            {
                // The codes are compared with NullDefault.StringDefault; a code equal to it is not
                // checked.
                if (!garbageField.IncrementRequestType.RequestType.Equals(NullDefault.StringDefault))
                {
                    result += garbageField.IncrementRequestType.LoadByID();
                    if (result.IsSuccess)
                    {
                        if (result.IsNoDataFound)
                        {
                            bInvalidUserInput = true;
                            result += this.DisplayMessage("InvalidServiceRequest", this.GetDecoratedName(m_INCREMENTSERVICEEditbox));
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Load Operation Failed on IncrementRequestType Object in ValidateServiceRequest()");
                    }
                }

                // Each later check runs only if everything so far succeeded and found data.
                if (!garbageField.DecrementRequestType.RequestType.Equals(NullDefault.StringDefault) && result.IsSuccess && !bInvalidUserInput)
                {
                    result += garbageField.DecrementRequestType.LoadByID();
                    if (result.IsSuccess)
                    {
                        if (result.IsNoDataFound)
                        {
                            bInvalidUserInput = true;
                            result += this.DisplayMessage("InvalidServiceRequest", this.GetDecoratedName(m_DECREMENTSERVICEEditbox));
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Load Operation Failed on DecrementRequestType Object in ValidateServiceRequest()");
                    }
                }

                if (!garbageField.SwapRequestType.RequestType.Equals(NullDefault.StringDefault) && result.IsSuccess && !bInvalidUserInput)
                {
                    result += garbageField.SwapRequestType.LoadByID();
                    if (result.IsSuccess)
                    {
                        if (result.IsNoDataFound)
                        {
                            bInvalidUserInput = true;
                            result += this.DisplayMessage("InvalidServiceRequest", this.GetDecoratedName(m_SWAPSERVICEEditbox));
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Load Operation Failed on SwapRequestType Object in ValidateServiceRequest()");
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "GarbageField Complist not found in ValidateServiceRequest().");
            }
            // The out flag is written only at the end, so it reports the first code found invalid,
            // if any.
            p_bInValidUserInput = bInvalidUserInput;
            return result;
        }

    #endregion

        #endregion
    }
}

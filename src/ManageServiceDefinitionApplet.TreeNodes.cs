/*
 * Builds and refreshes the service-definition tree by queuing page commands that add or delete
 * tree nodes, and prepares the shared service-option record and modal pages that the tree's
 * context menus open. Node ids are strings joined with '@' (service definition key, markers such
 * as ACCOUNTCLASS or DISTRICT, a district code, an option key, a default suffix), and
 * GetSelectedDefaultNodeDetails splits them back apart, so the formats built here and the parsing
 * must stay in step. LoadServiceDefinitionNode calls AddServiceDefinitionNode for each definition,
 * which adds Account Class, District and Default children; expanding those goes through
 * AddServiceOptionForServiceDefinition and AddDistrictNode. Each method accumulates a Result with
 * +=, and most later steps run only while it is still a success.
 */
using System;
using Welririx.Core;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
namespace Welririx.Billing
{
	public partial class ManageServiceDefinitionApplet : ChildVisualApplet
	{
		#region private methods

		/// <summary>
		/// Adds one service-definition node with the plain key as its id, then queues its fixed
		/// children: an Account Class group, a District group and a Default node. A Remove menu is
		/// offered only when neither account-class nor district options were found for the key.
		/// </summary>
		private Result AddServiceDefinitionNode(string p_sNodeId, string p_sNodeName, ServiceDefinitionCategory p_eServiceDefinitionCategory)
		{
			Result resultReturned = Result.Success;
			TreeNodeWeb trNodeService = new TreeNodeWeb(p_sNodeId, p_sNodeName);
            string sParentServiceFor = NullDefault.StringDefault;
			string sServiceClass = NullDefault.StringDefault;
			resultReturned += AddContextMenuAndEventName(trNodeService, "Modify Service Definition", "OnClickModifyServiceDefinition");
            trNodeService.IconUrl = "page";
            // Chooses the parent grouping node by category: AccountBased goes under
            // m_ACCOUNTBASED, either address-based category goes under m_ADDRESSBASED, and any
            // other category goes under the root node.
            if (p_eServiceDefinitionCategory == ServiceDefinitionCategory.AccountBased)
            {
                sParentServiceFor = m_ACCOUNTBASED;
            }
            else if (p_eServiceDefinitionCategory == ServiceDefinitionCategory.AddressBasedCustomer || p_eServiceDefinitionCategory == ServiceDefinitionCategory.AddressBasedRecipient)
            {
                sParentServiceFor = m_ADDRESSBASED;
            }
            else
            {
                sParentServiceFor = m_ROOTNodeId;
            }
            resultReturned += this.Page.AddCommand(new CmdAddTreeNode(m_TREESERVICEDEFINITIONSetupId, sParentServiceFor, trNodeService));
			// Child nodes name p_sNodeId as their parent, so they are only queued once the
			// definition node's own add command succeeded.
			if (resultReturned.IsSuccess)
			{
				bool bHasChildren = false;
				bool bHasOtherChildren = false;
				//After adding service definition node, if children node exists then add children serviceoption node
				IServiceOptionsCollection objServiceOptions = NewComponent(m_SERVICEOPTIONS_Moniker, CurrentUser) as IServiceOptionsCollection;
				if (objServiceOptions != null)
				{
					// The first check loads options with an empty district and the m_ACCOUNTCLASS
					// class filter; its out value is copied into bHasChildren so the second check
					// can reuse bHasOtherChildren.
					resultReturned += this.CheckChildrenForServiceDefinition(objServiceOptions, p_sNodeId, NullDefault.StringDefault, m_ACCOUNTCLASS, out bHasOtherChildren);
                    bHasChildren = bHasOtherChildren;
					//Account Class static node
					if (resultReturned.IsSuccess)
					{
						// For key "42" this queues "42@ACCOUNTCLASS"; MightHaveChildren comes from
						// the check above so the tree shows an expander only when account-class
						// options exist.
						resultReturned += AddStaticChildrenForServiceDefinition(p_sNodeId + "@ACCOUNTCLASS", "Account Class", p_sNodeId, "Create Account Class", "OnClickCreateAccountClass", bHasOtherChildren, "none");
					}

					//District static node
					resultReturned += this.CheckChildrenForServiceDefinition(objServiceOptions, p_sNodeId, "SERVICEDISTRICT", "EXCLUDECLASS", out bHasOtherChildren);
                    // bHasChildren ends up true if either the account-class check or the district
                    // check found options.
                    if (!bHasChildren)
                    {
                        bHasChildren = bHasOtherChildren;
                    }
					if (resultReturned.IsSuccess)
					{
						resultReturned += AddStaticChildrenForServiceDefinition(p_sNodeId + "@DISTRICT", "District", p_sNodeId, "Create District", "OnClickCreateDistrict", bHasOtherChildren, "none");
					}

					//Add Default service option
					if (resultReturned.IsSuccess)
					{
						// The definition key and the parent id are both p_sNodeId because the
						// definition node's id is the bare key; the empty district makes this a
						// definition-level default.
						resultReturned += AddServiceDefinitionDefaultNode(objServiceOptions, NullDefault.StringDefault, p_sNodeId, p_sNodeId);
					}

					if (resultReturned.IsSuccess)
					{
                        // Only a definition with no account-class and no district options gets the
                        // Remove Service Definition menu item.
                        if (!bHasChildren)
                        {
                            resultReturned += AddContextMenuAndEventName(trNodeService, "Remove Service Definition", "OnClickRemoveServiceDefinition");
                            trNodeService.IconUrl = "page"; 
                        }
					}
				}
				else
				{
					resultReturned += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null service option collection object in AddServiceDefinitionNode()");
				}
			}
			return resultReturned;
		}
        
        /// <summary>
        /// Loads options for the key and district with no class filter and adds one Default node
        /// under p_sParentNodeId. When options exist, the first option's key is embedded in the
        /// node id and the menu becomes Clone and Remove; otherwise the node offers Create Default
        /// with a fixed id. For key "42", district "N1" and first option key 7 the id is
        /// "42@DISTRICT@N1@7" followed by m_DEFAULT; with no options it is
        /// "42@DISTRICT@N1@DEFAULT", or "42@DEFAULT" when the district is empty.
        /// </summary>
        private Result AddServiceDefinitionDefaultNode(IServiceOptionsCollection p_objServiceOptions, string p_sServiceDistrict, string p_sServiceDefinitionKey, string p_sParentNodeId)
        {
            Result resultReturned = Result.Success;
            string sDefaultImageUrl = NullDefault.StringDefault;
            string sDefaultMenuMessage = NullDefault.StringDefault;
            string sServiceDefaultKey = NullDefault.StringDefault;
			bool bExpiredDateFlag = false;
            resultReturned += LoadServiceOptions(p_objServiceOptions, p_sServiceDefinitionKey, p_sServiceDistrict, NullDefault.StringDefault);
            if (resultReturned.IsSuccess)
            {
                if (p_objServiceOptions.Count > 0)
                {
                    // An option counts as expired only when its expiry date lies before today and
                    // is not the null-default date, which stands for no expiry.
                    if (p_objServiceOptions[0].ExpireDate < DateTime.Today && p_objServiceOptions[0].ExpireDate != NullDefault.DateTimeDefault)
                    {
                        bExpiredDateFlag = true;
                    }
                    sDefaultMenuMessage = "Clone Default";
                    // An empty district produces a definition-level default id; a non-empty
                    // district inserts "@DISTRICT@" and the district code after the key.
                    if (p_sServiceDistrict != NullDefault.StringDefault)
                    {
                        if (bExpiredDateFlag)
                        {
                            sDefaultImageUrl = "none";
                        }
                        else
                        {
                            sDefaultImageUrl = "none";
                        }
                        sServiceDefaultKey = p_sServiceDefinitionKey + "@DISTRICT@" + p_sServiceDistrict + "@" + p_objServiceOptions[0].ServiceOptionsKey + m_DEFAULT;
                    }
                    else
                    {
                        if (bExpiredDateFlag)
                        {
                            sDefaultImageUrl = "none";
                        }
                        else
                        {
                            sDefaultImageUrl = "none";
                        }
                        sServiceDefaultKey = p_sServiceDefinitionKey + "@" + p_objServiceOptions[0].ServiceOptionsKey + m_DEFAULT;
                    }
                    // Passing "Clone Default" as the menu text makes
                    // AddStaticChildrenForServiceDefinition attach both Clone and Remove items;
                    // MightHaveChildren is false because a default node is a leaf.
                    resultReturned += AddStaticChildrenForServiceDefinition(sServiceDefaultKey, "Default", p_sParentNodeId, sDefaultMenuMessage, "OnClickCloneDefault", false, sDefaultImageUrl);
                }
                else
                {
                    sDefaultMenuMessage = "Create Default";
                    if (p_sServiceDistrict != NullDefault.StringDefault)
                    {
                        sDefaultImageUrl = "none";
                        sServiceDefaultKey = p_sServiceDefinitionKey + "@DISTRICT@" + p_sServiceDistrict + "@DEFAULT";
                    }
                    else
                    {
                        sDefaultImageUrl = "none";
                        sServiceDefaultKey = p_sServiceDefinitionKey + "@DEFAULT";
                    }
                    resultReturned += AddStaticChildrenForServiceDefinition(sServiceDefaultKey, "Default", p_sParentNodeId, sDefaultMenuMessage, "OnClickCreateDefault", false, sDefaultImageUrl);
                }
            }
            return resultReturned;
        }
        /// <summary>
        /// Splits a default node id on '@'. The parent id is the id with its last segment and the
        /// separator before it removed, the definition key is the first segment, and the district
        /// is the second-to-last segment only when the id ends with m_DEFAULT and has more than two
        /// segments. For "42@DISTRICT@N1@DEFAULT" the parent is "42@DISTRICT@N1" and the key is
        /// "42"; for "42@DEFAULT" the parent and key are both "42" and the district is not set.
        /// Unset ref values keep whatever the caller passed in.
        /// </summary>
        private Result GetSelectedDefaultNodeDetails(string p_sSelectedNodeId, ref string p_sParentNodeId, ref string p_sServiceDefinitionKey, ref string p_sServiceDistrict)
        {
            Result resultReturned = Result.Success;
            if (p_sSelectedNodeId != NullDefault.StringDefault)
            {
                string[] sNodeIdSegments = p_sSelectedNodeId.Split('@');
                if (sNodeIdSegments.Length > 0)
                {
                    // The remove count is the last segment's length plus one for its '@';
                    // "DEFAULT" removes eight characters from the end.
                    p_sParentNodeId = p_sSelectedNodeId.Remove(p_sSelectedNodeId.Length - sNodeIdSegments[sNodeIdSegments.Length - 1].Length - 1, sNodeIdSegments[sNodeIdSegments.Length - 1].Length + 1);
                    p_sServiceDefinitionKey = sNodeIdSegments[0];
                    if (p_sSelectedNodeId.EndsWith(m_DEFAULT) && sNodeIdSegments.Length > 2)
                    {
                        p_sServiceDistrict = sNodeIdSegments[sNodeIdSegments.Length - 2];
                    }
                }
            }
            else
            {
                resultReturned += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Selected node is null in GetSelectedDefaultNodeDetails()");
            }
            return resultReturned;
        }

        /// <summary>
        /// Renders the option page, then replaces the selected default node.
        /// AddServiceDefinitionDefaultNode reloads the options, so a default created just now comes
        /// back with Clone and Remove menus and an id that carries the new option key.
        /// </summary>
        private Result RenderServiceOptionForDefaultNode(IServiceOptions p_objServiceOption, bool p_bHasServiceOptionKey, string p_sSelectedNodeId)
        {
            Result resultReturned = Result.Success;
         	string sDefaultServiceDefinitionKey = NullDefault.StringDefault;
            string sDefaultServiceDistrict = NullDefault.StringDefault;
            string sParentNodeId = NullDefault.StringDefault;

            resultReturned += GetSelectedDefaultNodeDetails(p_sSelectedNodeId, ref sParentNodeId, ref sDefaultServiceDefinitionKey, ref sDefaultServiceDistrict);
            resultReturned += RenderServiceOptionPage(p_objServiceOption, true, false);
            if (resultReturned.IsSuccess)
            {
                IServiceOptionsCollection objServiceOptions = NewComponent(m_SERVICEOPTIONS_Moniker, CurrentUser) as IServiceOptionsCollection;
                if (objServiceOptions != null)
                {
                    // The old node is deleted before the new one is added because its id no longer
                    // matches the id the reload will build.
                    resultReturned += this.Page.AddCommand(new CmdTreeDeleteNode(m_TREESERVICEDEFINITIONSetupId, p_sSelectedNodeId));
                    if (resultReturned.IsSuccess)
                    {
                        resultReturned += AddServiceDefinitionDefaultNode(objServiceOptions, sDefaultServiceDistrict, sDefaultServiceDefinitionKey, sParentNodeId);
                    }
                }
                else
                {
                    resultReturned += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null service option collection object in RenderServiceOptionForDefaultNode()");
                }
            }
            return resultReturned;
        }
        
        /// <summary>
        /// Creates a static child node with one context menu item, or with Clone Default and Remove
        /// Default when the menu text is "Clone Default", in which case p_sEventName is not used.
        /// The node is queued under p_sParentNodeId only if the menu items were added successfully.
        /// </summary>
        private Result AddStaticChildrenForServiceDefinition(string p_sNodeId, string p_sNodeName, string p_sParentNodeId, string p_sMenuMessage, string p_sEventName, bool p_bHasChildren, string p_sImageUrl)
		{
			Result resultReturned = Result.Success;

			//To display right click menu for clone & remove button for default tree node inside account class
			TreeNodeWeb trNodeStatic = new TreeNodeWeb(p_sNodeId, p_sNodeName);
			if (p_sMenuMessage == "Clone Default")
			{
				resultReturned += AddContextMenuAndEventName(trNodeStatic, "Clone Default", "OnClickCloneDefault");
				resultReturned += AddContextMenuAndEventName(trNodeStatic, "Remove Default", "OnClickRemoveDefault");
			}
			else
			{
				resultReturned += AddContextMenuAndEventName(trNodeStatic, p_sMenuMessage, p_sEventName);
			}
			if (resultReturned.IsSuccess)
			{
				//need to check if there are children nodes
				trNodeStatic.MightHaveChildren = p_bHasChildren;
                trNodeStatic.IconUrl = p_sImageUrl;
				resultReturned += this.Page.AddCommand(new CmdAddTreeNode(m_TREESERVICEDEFINITIONSetupId, p_sParentNodeId, trNodeStatic));
			}
			return resultReturned;
		}
        
        /// <summary>
        /// Loads options into the given collection with the key, district and class filters, and
        /// reports through p_bHasChildren whether any were found. The out value is false when the
        /// load fails or returns nothing.
        /// </summary>
        private Result CheckChildrenForServiceDefinition(IServiceOptionsCollection p_objServiceOptions, string p_sServiceDefinitionKey, string p_sServiceDistrict, string p_sServiceClass, out bool p_bHasChildren)
        {
            Result resultReturned = Result.Success;
            bool bHasChildren = false;

            resultReturned += LoadServiceOptions(p_objServiceOptions, p_sServiceDefinitionKey, p_sServiceDistrict, p_sServiceClass);
            if (resultReturned.IsSuccess && p_objServiceOptions.Count > 0)
                bHasChildren = true;

            p_bHasChildren = bHasChildren;
            return resultReturned;
        }

		/// <summary>
		/// Shows each learn-more label only when its knowledge-base description, once trimmed, is
		/// longer than NullDefault.IntDefault; otherwise it hides the label and sets the matching
		/// edit box to 560 pixels. The move-in and move-out pairs are handled independently, so a
		/// missing label adds an error but the other pair is still processed.
		/// </summary>
		private Result CheckLearnMoreLinkVisibility() 
		{
			Result resultReturned = Result.Success;
			IServiceOptions objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
			if (objServiceOption != null) 
			{
				Welririx.UI.Web.Controls.Label LearnMoreLabel = FindControl(m_LEARNMORELINKLabel) as Welririx.UI.Web.Controls.Label;
				if (LearnMoreLabel != null) 
				{
					if (objServiceOption.MoveInKnowledgeBase.Description.Trim().Length > NullDefault.IntDefault) 
					{
						LearnMoreLabel.IsVisible = true;
					}
					else 
					{
						LearnMoreLabel.IsVisible = false;
						EditBox LearnMoreEditBox = FindControl(m_LEARNMORELINKEditBox) as EditBox;
						LearnMoreEditBox.Width = Unit.Pixel(560);
					}
				}
				else 
				{
					resultReturned += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Control not found in CheckLearnMoreLinkVisibility().");
				}

				Welririx.UI.Web.Controls.Label MoveOutLearnMoreLabel = FindControl(m_MOVEOUTLEARNMORELINKLabel) as Welririx.UI.Web.Controls.Label;
				if (MoveOutLearnMoreLabel != null) 
				{
					if (objServiceOption.MoveOutKnowledgeBase.Description.Trim().Length > NullDefault.IntDefault) 
					{
						MoveOutLearnMoreLabel.IsVisible = true;
					}
					else 
					{
						MoveOutLearnMoreLabel.IsVisible = false;
						EditBox MoveOutLearnMoreEditBox = FindControl(m_MOVEOUTLEARNMORELINKEditBox) as EditBox;
						MoveOutLearnMoreEditBox.Width = Unit.Pixel(560);
					}
				}
				else 
				{
					resultReturned += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Control not found in CheckLearnMoreLinkVisibility().");
				}
			}
			else
			{
				resultReturned += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in CheckLearnMoreLinkVisibility().");
			}			
			return resultReturned;
		}
		
        /// <summary>
        /// Creates a default service option for the selected Default node. It reads the selected
        /// id, parses the key and district from it, clears the shared option, fills fixed default
        /// values, adds the record and then refreshes the node. Each step runs only if the previous
        /// ones succeeded.
        /// </summary>
        private Result CreateDefaultServiecOption()
        {
            Result resultReturned = Result.Success;

            #region Service option population
            IServiceOptions objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
            if (objServiceOption != null)
            {
		        string sSelectedNodeId = NullDefault.StringDefault;
                string sServiceDefinitionKey = NullDefault.StringDefault;
                string sDistrict = NullDefault.StringDefault;
                string sParentNodeId = NullDefault.StringDefault;

                resultReturned += GetSelectedNodeId(out sSelectedNodeId);
                if (resultReturned.IsSuccess)
                {
                    resultReturned += GetSelectedDefaultNodeDetails(sSelectedNodeId, ref sParentNodeId, ref sServiceDefinitionKey, ref sDistrict);
                }

                if (resultReturned.IsSuccess)
                {
                    resultReturned += objServiceOption.Clear();
                }
                
                if (resultReturned.IsSuccess)
                {
                    // Records m_DEFAULT under m_SVNODEAction, the same key that
                    // RenderServiceOptionTree reads to choose its rendering branch.
                    SaveStateValue(m_SVNODEAction, m_DEFAULT);
                    // The key parsed from the node id is converted with CastToInt; for a
                    // definition-level default the district code stays empty.
                    objServiceOption.ServiceDefinition.ServiceDefinitionKey = Welririx.Core.Converter.CastToInt(sServiceDefinitionKey);
                    objServiceOption.ServiceDistrict.Code = sDistrict;
                    objServiceOption.AssetType = ServiceDefinitionAssetType.NoAssets;
                    objServiceOption.Availability = ServiceAvailability.Daily;
                    objServiceOption.IsForOwners = true;
                    objServiceOption.IsGraphable = false;
                    objServiceOption.MoveInKnowledgeBase.KnowledgeBaseKey = 1;

					//would not add workday in case of default Is Output History Usage
                    objServiceOption.IsOutputHistoricalUsage = false;
                    objServiceOption.WinterAverageSetup.WASetupKey = 0;

                    // The tree is refreshed only after the record is added, so the rebuilt Default
                    // node can pick up the new option key.
                    resultReturned += objServiceOption.Add();
                    if (resultReturned.IsSuccess)
                    {
                        resultReturned += RenderServiceOptionForDefaultNode(objServiceOption, true, sSelectedNodeId);
                    }
                }
            }
            else
            {
                resultReturned += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in CreateDefaultServiecOption().");
            }
            #endregion
            
            return resultReturned;
        }

		/// <summary>
		/// Works in two modes chosen by p_bHaveChildren. When true, it queues an "Account Class"
		/// group node under a district, for key "42" and district "N1" with id
		/// "42@DISTRICT@N1@ACCOUNTDISTRICT", followed by that district's Default node. When false,
		/// it loads the matching options and queues one leaf per option, labelled with the option's
		/// class code.
		/// </summary>
		private Result AddServiceOptionForServiceDefinition(string p_sParentNodeId, string p_iServiceDefinitionKey, string p_sServiceDistrict, string p_sAccountClass, bool p_bHaveChildren)
		{
			Result resultReturned = Result.Success;
			IServiceOptionsCollection objServiceOptions = NewComponent(m_SERVICEOPTIONS_Moniker, CurrentUser) as IServiceOptionsCollection;
			if (objServiceOptions != null)
			{
				if (p_bHaveChildren)
				{
					TreeNodeWeb trNodeAccountClassDistrict = new TreeNodeWeb(p_iServiceDefinitionKey + "@DISTRICT@" + p_sServiceDistrict + "@ACCOUNTDISTRICT", "Account Class");
					bool bHasChildren = false;
					trNodeAccountClassDistrict.IconUrl = "none";
					resultReturned += AddContextMenuAndEventName(trNodeAccountClassDistrict, "Create Account Class", "OnClickCreateAccountClass");
					if (resultReturned.IsSuccess)
					{
						//check if the service defination have any children-- account class/district
						resultReturned += CheckChildrenForServiceDefinition(objServiceOptions, p_iServiceDefinitionKey, p_sServiceDistrict, p_sAccountClass, out bHasChildren);
					}
					// MightHaveChildren stays false when the menu step failed and the check was
					// skipped.
					trNodeAccountClassDistrict.MightHaveChildren = bHasChildren;
					if (resultReturned.IsSuccess)
					{
						resultReturned += this.Page.AddCommand(new CmdAddTreeNode(m_TREESERVICEDEFINITIONSetupId, p_sParentNodeId, trNodeAccountClassDistrict));
					}
					if (resultReturned.IsSuccess)
					{
						resultReturned += AddServiceDefinitionDefaultNode(objServiceOptions, p_sServiceDistrict, Welririx.Core.Converter.CastToString(p_iServiceDefinitionKey), p_sParentNodeId);
					}
					
				}
				else 
				{
					//LOAD SERVICE OPTION
					resultReturned += LoadServiceOptions(objServiceOptions, p_iServiceDefinitionKey, p_sServiceDistrict, p_sAccountClass);
					if (resultReturned.IsSuccess)
					{
						string oldExpireService = NullDefault.StringDefault;
						// The loop keeps building nodes after a failure, but a node is only queued
						// while the accumulated result is still a success.
						foreach (IServiceOptions sOption in objServiceOptions)
						{
							TreeNodeWeb trNodeAccountClass;
							if (sOption.ExpireDate < DateTime.Today && sOption.ExpireDate != NullDefault.DateTimeDefault)
							{
								oldExpireService = this.Page.ImagePath + "none";
							}
							else
							{
								oldExpireService = this.Page.ImagePath + "none";
							}
							//if it is service district then add the account class
							if (p_sServiceDistrict == "SERVICEDISTRICT")
							{
								trNodeAccountClass = new TreeNodeWeb(p_iServiceDefinitionKey + "@DISTRICT@" + p_sServiceDistrict + "@ACCOUNTDISTRICT@" + sOption.ServiceOptionsKey, sOption.Class.Code);
								resultReturned += AddContextMenuAndEventName(trNodeAccountClass, "Clone Account Class", "OnClickCloneAccountClass");
								resultReturned += AddContextMenuAndEventName(trNodeAccountClass, "Remove Account Class", "OnClickRemoveAccountClass");
							}
							else
							{
								trNodeAccountClass = new TreeNodeWeb(p_iServiceDefinitionKey + "@ACCOUNTCLASS@" + sOption.ServiceOptionsKey, sOption.Class.Code);
								resultReturned += AddContextMenuAndEventName(trNodeAccountClass, "Clone Account Class", "OnClickCloneAccountClass");
								resultReturned += AddContextMenuAndEventName(trNodeAccountClass, "Remove Account Class", "OnClickRemoveAccountClass");
							}
							if (resultReturned.IsSuccess)
							{
								// p_bHaveChildren is false in this branch, so every account-class
								// node is created as a leaf.
								trNodeAccountClass.MightHaveChildren = p_bHaveChildren;
								trNodeAccountClass.IconUrl = "page";
								resultReturned += this.Page.AddCommand(new CmdAddTreeNode(m_TREESERVICEDEFINITIONSetupId, p_sParentNodeId, trNodeAccountClass));
							}
						}

					}
				}
			}
			else
			{
				resultReturned += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null Service option collection object in AddServiceOptionForServiceDefinition()");
			}
			return resultReturned;
		}
		
		/// <summary>
		/// Loads the district options for the key, merges them into the district DataTable held in
		/// state under m_SVDISTRICTData, and queues one node per district row with Modify, Clone
		/// and Remove menus, using ids like "42@DISTRICT@N1". If no table is in state, no node is
		/// added and success is returned. Any exception becomes a FAILEDOperation error result
		/// carrying its message.
		/// </summary>
		private Result AddDistrictNode(string p_sParentNodeid, string p_sServiceDefinitionKey) 
		{
			Result resultReturned = Result.Success;
			try 
			{
				IServiceOptionsCollection objServiceOptions = NewComponent(m_SERVICEOPTIONS_Moniker, CurrentUser) as IServiceOptionsCollection;
				if (objServiceOptions != null) 
				{
					resultReturned += LoadServiceOptions(objServiceOptions, p_sServiceDefinitionKey, "SERVICEDISTRICT", "EXCLUDECLASS");
					//Get District from statevalue
					TreeNodeWeb trNodeDistrict;
					DataTable dtDistrict = this.GetStateValue(m_SVDISTRICTData) as DataTable;
					if (dtDistrict != null) 
					{
						// create a copy of the datatable to add the objServiceOption  (1st for add loop - 2nd for update loop)
						resultReturned += this.CreateDistrictDataTable(objServiceOptions, dtDistrict);
						// Rows are matched on the integer key and sorted ascending by district, so
						// the nodes appear in district order.
						DataRow[] aDataRow = dtDistrict.Select("dColumnServicekey = " + Welririx.Core.Converter.CastToInt(p_sServiceDefinitionKey), "dColumnDistrict ASC");
						foreach (DataRow drDistrict in aDataRow) 
						{
							string sNodeId = Welririx.Core.Converter.CastToString(drDistrict["dColumnServicekey"]) + "@DISTRICT@" + Welririx.Core.Converter.CastToString(drDistrict["dColumnDistrict"]);
							trNodeDistrict = new TreeNodeWeb(sNodeId, Welririx.Core.Converter.CastToString(drDistrict["dColumnDistrict"]));
							trNodeDistrict.IconUrl = "page";
							resultReturned += this.AddContextMenuAndEventName(trNodeDistrict, "Modify District", "OnClickModifyDistrict");
							resultReturned += this.AddContextMenuAndEventName(trNodeDistrict, "Clone District", "OnClickCloneDistrict");
							resultReturned += this.AddContextMenuAndEventName(trNodeDistrict, "Remove District", "OnClickRemoveDistrict");
							if (resultReturned.IsSuccess) 
							{
								resultReturned += this.Page.AddCommand(new CmdAddTreeNode(m_TREESERVICEDEFINITIONSetupId, p_sParentNodeid, trNodeDistrict));
							}
						}
					}
				}
			}
			catch (Exception exc) 
			{
				resultReturned += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, exc.Message);
			}
			return resultReturned;
		}

		/// <summary>
		/// Adds one menu item to trNode unless the session flag m_SVFROMADDRESSTemplate is set, in
		/// which case no item is added and success is still returned; a null node is skipped the
		/// same way. The label is upper-cased and its prefix chooses the access id: CREATE maps to
		/// add access, m_MODIFY to modify access and REMOVE to remove access. Other labels, such as
		/// the Clone items, get no access id.
		/// </summary>
		private Result AddContextMenuAndEventName(TreeNodeWeb trNode, string p_MenuCreateMessage, string p_OnClickEventName)
		{
			Result resultReturned = Result.Success;
			object objFromAddressTemplateDetails = null;
			//get the value of session whether we are in from Address Template or not
			GetSessionStateValue(m_SVFROMADDRESSTemplate, "bool", out objFromAddressTemplateDetails);
			bool bFromTemplate = (bool)objFromAddressTemplateDetails;

			//if we are in address From and To Template we dont have to add context menu
			if (trNode != null && !bFromTemplate)
			{
				string sMenuCreateMessage = p_MenuCreateMessage;
				MenuCommand objMenu = new MenuCommand(sMenuCreateMessage, p_OnClickEventName);
				if (sMenuCreateMessage.ToUpper().StartsWith("CREATE"))
				{
					objMenu.ViewAccessId = m_ADDACCESSId;
				}
				else if (sMenuCreateMessage.ToUpper().StartsWith(m_MODIFY))
				{
					objMenu.ViewAccessId = m_MODIFYACCESSId;
				}
				else if (sMenuCreateMessage.ToUpper().StartsWith("REMOVE"))
				{
					objMenu.ViewAccessId = m_REMOVEACCESSId;
				}
				trNode.ContextMenu.Add(objMenu);
			}
			return resultReturned;
		}

		/// <summary>
		/// An empty collection returns success without adding nodes. The success check runs before
		/// each add, so the first failing definition's result is returned and the remaining
		/// definitions are skipped.
		/// </summary>
		private Result LoadServiceDefinitionNode(IServiceDefinitionCollection p_objServiceDefinitions, ServiceDefinitionCategory p_eServiceDefinitionCategory)
		{
			Result resultReturned = Result.Success;
			if (p_objServiceDefinitions.Count > 0)
			{
                foreach (IServiceDefinition objServiceDefinition in p_objServiceDefinitions)
                {
                    if (!resultReturned.IsSuccess)
                    {
                        break;
                    }
                    resultReturned += AddServiceDefinitionNode(Welririx.Core.Converter.CastToString(objServiceDefinition.ServiceDefinitionKey), objServiceDefinition.Service, p_eServiceDefinitionCategory);
                }
			}
			return resultReturned;
		}

		/// <summary>
		/// Reads the definition key and district from the selected node, clears the shared option
		/// and swaps the main view to the blank page. It then copies the key and, if present, the
		/// district onto the option before opening the account-class/district modal. When the title
		/// is "Modify District", in any letter case, the district is saved under m_SVSERVICEData.
		/// </summary>
		private Result RenderAccountDistrictPage(string p_sPageTitle)
		{
			Result resultReturned = Result.Success;
			IServiceOptions objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
			if (objServiceOption != null)
			{

				//postion of the service and service options- if we have created it in case of add only
				string sTempPosition = NullDefault.StringDefault;

				//Service Definition key
				int iServiceDefinitionKey = NullDefault.IntDefault;

                //option key
				int iServiceOptionKey = NullDefault.IntDefault;
				
				//Service Account Class
				string sServiceDistrict = NullDefault.StringDefault;
				
				//get the stringdefault separated data
				resultReturned += this.GetServiceAndServiceOptionKey(NullDefault.StringDefault, out iServiceDefinitionKey, out iServiceOptionKey, out sServiceDistrict);				
				if (resultReturned.IsSuccess)
				{
					resultReturned += objServiceOption.Clear();
					if (resultReturned.IsSuccess)
					{
                        resultReturned += this.SwapView(m_SERVICEDEFINITIONUcc, PagePath + m_SERVICEDEFINITIONBlankPage);
					}
				}
				if (resultReturned.IsSuccess)
				{
					//Add
					if (iServiceDefinitionKey > 1)
					{
						objServiceOption.ServiceDefinition.ServiceDefinitionKey = iServiceDefinitionKey;
						if (sServiceDistrict != NullDefault.StringDefault)
						{
							objServiceOption.ServiceDistrict.Code = sServiceDistrict;
						}
					}
					else
					{
						resultReturned += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Service Definition key is not vaild in RenderAccountDistrictPage()");
					}
					resultReturned += base.OpenModalWindow(PagePath + m_ACCOUNTCLASS_DISTRICTPAGE, m_WIDTHACCOUNTDISTRICTPage, m_HEIGHTACCOUNTDISTRICTPage, p_sPageTitle);
				}
				if(p_sPageTitle.ToUpper() == "MODIFY DISTRICT")
				{
					SaveStateValue(m_SVSERVICEData, sServiceDistrict);
				}
			}
			else
			{
				resultReturned += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in RenderAccountDistrictPage().");
			}
			// The save button is disabled on every path, including when the shared option is
			// missing.
			resultReturned += this.Page.AddCommand(new CmdSetInternalButtonDisabled(m_SAVEButton, true));
			return resultReturned;
		}

		/// <summary>
		/// Prepares the shared option for the clone modal. It clears the option, swaps the main
		/// view to the blank page, loads the existing option when the parsed option key is greater
		/// than 1, and then opens the clone page.
		/// </summary>
		private Result RenderServiceClonePage(string p_sPageTitle)
		{
			Result resultReturned = Result.Success;
			IServiceOptions objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;
			if (objServiceOption != null)
			{
				//send only serviceoption key to the page
				//position of the service and service options- if we have created it in case of add only
				string sTempPosition = NullDefault.StringDefault;

				//Service Definition key
				int iServiceDefinitionKey = NullDefault.IntDefault;

				//option key
				int iServiceOptionKey = NullDefault.IntDefault;

				//Service Account Class
				string sServiceDistrict = NullDefault.StringDefault;

				//get the stringdefault separated data
				resultReturned += this.GetServiceAndServiceOptionKey(NullDefault.StringDefault, out iServiceDefinitionKey, out iServiceOptionKey, out sServiceDistrict);
                if (resultReturned.IsSuccess)
                {
                    resultReturned += objServiceOption.Clear();
                    if (resultReturned.IsSuccess)
                    {
                        resultReturned += this.SwapView(m_SERVICEDEFINITIONUcc, PagePath + m_SERVICEDEFINITIONBlankPage);
                    }
                }
                if (resultReturned.IsSuccess)
                {
                    if (iServiceOptionKey > 1)
                    {
                        objServiceOption.ServiceOptionsKey = iServiceOptionKey;
                        //load the serviceoption
                        resultReturned += this.LoadServiceOption(objServiceOption);
                    }
                }
                //Add
				if (resultReturned.IsSuccess)
				{
					resultReturned += base.OpenModalWindow(PagePath + m_CLONESERVICEPage, m_WIDTHSERVICEOPTIONCLONEPage, m_HEIGHTSERVICEOPTIONCLONEPage, p_sPageTitle);
				}
				
				// These values are set after LoadServiceOption, so the node's definition key and
				// district replace the loaded ones on the shared option.
				if (sServiceDistrict != NullDefault.StringDefault)
				{
					SaveStateValue(m_SVSERVICEData, sServiceDistrict);
					objServiceOption.ServiceDefinition.ServiceDefinitionKey = iServiceDefinitionKey;
					objServiceOption.ServiceDistrict.Code = sServiceDistrict;
				}

			}
			resultReturned += this.Page.AddCommand(new CmdSetInternalButtonDisabled(m_SAVEButton, true));
			return resultReturned;
		}

		/// <summary>
		/// Chooses what to render from the node action stored in session. With no action it renders
		/// the whole tree and builds an empty district table schema. m_ADDACCOUNT configures the
		/// class edit box, binding it to ServiceOptions.Class.Code, and m_CLONEDISTRICT hides the
		/// clone-class edit box. Any other action leaves the page unchanged.
		/// </summary>
		private Result RenderServiceOptionTree()
		{
			Result resultReturned = Result.Success;
			object objNodeAction = null;
			GetSessionStateValue(m_SVNODEAction, "str", out objNodeAction);
			string sNodeAction = Welririx.Core.Converter.CastToString(objNodeAction);
			EditBox editBoxClass = FindControl(m_CLASSEditBox) as EditBox;
			EditBox editBoxCloneClass = FindControl(m_CLONECLASSEditBox) as EditBox;
			if (sNodeAction == NullDefault.StringDefault)
			{
				resultReturned += RenderTree();
				if (resultReturned.IsSuccess)
				{
					DataTable dtDistrict = new DataTable();
					resultReturned += this.CreateDistrictDataTableSchema(dtDistrict);
				}
			}
			else if (sNodeAction == m_ADDACCOUNT)
			{
				//editBoxClass
				if (editBoxClass != null)
				{
					// Each setting is applied only when the edit box was found; MaxLength limits
					// the class code to 10 characters.
					editBoxClass.LabelText = "Account Class";
					editBoxClass.LabelTip = "Class associated to this Service Options";
					editBoxClass.Bind = "ServiceOptions.Class.Code";
					editBoxClass.Moniker = m_SERVICEOPTION_Moniker;
					editBoxClass.LabelOffset = Unit.Pixel(95);
					editBoxClass.Width = Unit.Pixel(205);				
					editBoxClass.MaxLength = 10;
				}
			}
			else if (sNodeAction == m_CLONEDISTRICT)
			{
				//editBoxCloneClass
				if (editBoxCloneClass != null)
				{
					editBoxCloneClass.Visible = false;
				}
			}
			return resultReturned;
		}
		#endregion
	}
}

/*
 * Event handlers for the service-definition screen, covering asset-type and service-type
 * confirmation, the garbage-field and quantity-field grids, cloning, clearing knowledge-base
 * links, and removing service fields. Most actions come in two steps: a click handler saves
 * context into a state slot and opens a message with an EventDelegate, and the matching confirm
 * handler reads that slot back once the user answers. The m_SVSERVICEData slot is shared by
 * several flows: it holds a grid delete key, the old district for cloning, or a field title, so
 * each flow must read it before another flow overwrites it. The clone click handlers record the
 * chosen clone kind in m_SVNODEAction, and OnSaveCloneService branches on that value. Every
 * handler accumulates outcomes into one Result with +=, and most later steps run only while
 * IsSuccess holds.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Billing
{
    public partial class ManageServiceDefinitionApplet : ChildVisualApplet
    {

		#region Confirm Delete Asset Type

		/// <summary>
		/// Confirm callback for an asset-type change. The first argument is the user's answer, and
		/// any case of "yes" counts because it is upper-cased before the compare. On yes the new
		/// type is kept unless its fields are still in use, and the dependent controls are redrawn.
		/// On any other answer the type saved in m_SVASSETType is restored on both the component
		/// and the dropdown.
		/// </summary>
		public Result OnConfirmDeleteAssetType(params Object[] objYesNo)
		{
			Result res = Result.Success;

			// With an empty argument array, nothing is done and Success is returned.
			if (objYesNo.Length > 0)
			{
				IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

				if (l_ISO != null)
				{
					if (Converter.CastToString(objYesNo[0]).ToUpper().Equals("YES"))
					{
						bool l_blnAssetTypeChanged = false;

						// Syncs the asset-type details and reports through the ref flag whether
						// an address still uses the option's quantity or garbage items. The UI
						// branches below depend on that flag, so the sync has to run first.
						res += SyncronizeAssetTypeInformation(ref l_blnAssetTypeChanged);

						if (res.IsSuccess)
						{
							// When the flag is set, the change is rejected: the type is reverted
							// and a message names which field kind is blocking it. Only the
							// garbage and waterwaste types have a message, so a revert to any
							// other type shows nothing.
							if (l_blnAssetTypeChanged)
							{
								// The state value holds the last saved asset type. The service
								// option goes back to it when its fields are still in use.
								l_ISO.AssetType = (ServiceDefinitionAssetType)GetStateValue(m_SVASSETType);

								if (l_ISO.AssetType == ServiceDefinitionAssetType.TRWaste_Garbage)
									res += DisplayMessage("AssetTypeGarbageField", NullDefault.StringDefault, null);
								else if (l_ISO.AssetType == ServiceDefinitionAssetType.TRWaste_Waterwaste)
									res += DisplayMessage("AssetTypeQuantityField", NullDefault.StringDefault, null);
							}
							else
							{
								// The accepted type becomes the new baseline, so a later "no" on
								// another change reverts to this value rather than the earlier
								// one.
								this.SaveStateValue(m_SVASSETType, l_ISO.AssetType);

								// Only ConsumptionMeasure keeps the consumption-graph and
								// historical-usage checkboxes usable. For every other type both
								// are unticked and then disabled, so no stale ticked value stays
								// on a box the user can no longer change.
								if (l_ISO.AssetType == ServiceDefinitionAssetType.ConsumptionMeasure)
								{
									res += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONGRAPHCheckBox), "enabled", true));
									res += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_OUTPUTHISTORICALUSAGECheckBox), "enabled", true));
								}
								else
								{
									res += SetControlValueContaining(m_CONSUMPTIONGRAPHCheckBox, false);
									res += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONGRAPHCheckBox), "enabled", false));
									res += SetControlValueContaining(m_OUTPUTHISTORICALUSAGECheckBox, false);
									res += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_OUTPUTHISTORICALUSAGECheckBox), "enabled", false));
								}

								// Render Consumption Billable viewability
								if (res.IsSuccess)
								{
									// Consumption billable is editable for exactly three types:
									// Meter, ANALOGUE and ConsumptionMeasure. For example,
									// switching to TRWaste_Garbage disables it.
									if (l_ISO.AssetType == ServiceDefinitionAssetType.Meter 
										|| l_ISO.AssetType == ServiceDefinitionAssetType.ANALOGUE
										|| l_ISO.AssetType == ServiceDefinitionAssetType.ConsumptionMeasure)
									{
										res += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONBILLABLEEditBox), "enabled", true));
									}
									else
									{
										res += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONBILLABLEEditBox), "enabled", false));
									}
								}

								// If not a TradeWaste Service, hide the TradeWaste EditBoxes and render the Section For the 
								// Selected AssetType
								if (!l_ISO.IsTradeWaste)
								{
									// Trade-waste options skip both the edit-box toggle and the
									// section render. Winter averaging is rendered in either case.
									if (res.IsSuccess)
									{
										res += ShowHideTradeWasteEditBoxes(l_ISO);
									}

									if (res.IsSuccess)
									{
										res += RenderSectionForAssetType(l_ISO, true);
									}
								}

								if (res.IsSuccess)
								{
									res += RenderWinterAveraging(l_ISO);
								}
							}
						}
					}
					else
					{
						// A "no" answer reverts to the baseline type. The dropdown is also set
						// back, because the client still shows the type the user picked.
						l_ISO.AssetType = (ServiceDefinitionAssetType)GetStateValue(m_SVASSETType);

						res += Page.AddCommand(new CmdSetControlValue(GetDecoratedName(m_ASSETTYPEDropDownBox), Converter.CastToString(l_ISO.AssetType)));

						// Render Consumption Graph Checkbox viewability
						if (l_ISO.AssetType == ServiceDefinitionAssetType.ConsumptionMeasure)
						{
							res += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONGRAPHCheckBox), "enabled", true));
							res += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_OUTPUTHISTORICALUSAGECheckBox), "enabled", true));
						}
						else
						{
							res += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_CONSUMPTIONGRAPHCheckBox), "enabled", false));
							res += SetControlValueContaining(m_CONSUMPTIONGRAPHCheckBox, false);
							res += Page.AddCommand(new CmdSetControlAttribute(GetDecoratedName(m_OUTPUTHISTORICALUSAGECheckBox), "enabled", false));
							res += SetControlValueContaining(m_OUTPUTHISTORICALUSAGECheckBox, false);
						}

						// The "no" path renders the section even if an earlier command in this
						// branch failed, since it does not check IsSuccess here.
						res += RenderSectionForAssetType(l_ISO, true);
					}
				}
				else
					res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnConfirmDeleteAssetType().");
			}

			return res;
		}
		#endregion
		#region Garbage Field
		/// <summary>
		/// Opens the garbage-field child applet in add mode for the current service option.
		/// OnCloseGarbageField runs when the child closes, which keeps the grid in step with
		/// whatever the child saved.
		/// </summary>
		public Result OnClickRowAddGarbageField()
		{
			Result res = Result.Success;

			IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

			if (l_ISO != null)
				res += CallChildApplet("Welririx.Billing.ServiceDefinitionGarbageFieldApplet", new EventDelegate(OnCloseGarbageField), l_ISO.ServiceOptionsKey, m_ADD);
			else
				res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnClickRowAddGarbageField().");

			return res;
		}

		/// <summary>
		/// Reloads the garbage-field grid from the service option's key. The arguments from the
		/// closing child are not read.
		/// </summary>
		public Result OnCloseGarbageField(params Object[] p_objQuantity)
		{
			Result res = Result.Success;

			IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

			if (l_ISO != null)
				res += FillGarbageFieldGrid(l_ISO.ServiceOptionsKey, true);
			else
				res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnCloseGarbageField().");

			return res;
		}

		/// <summary>
		/// Opens the same child applet in "UPDATE" mode. The first argument is converted to an int
		/// garbage-field key, whereas the add path passes the service option key.
		/// </summary>
		public Result OnClickRowChangeGarbageField(params Object[] p_objGarbageFieldKey)
		{
			Result res = Result.Success;

			if (p_objGarbageFieldKey.Length > 0)
			{
				int l_intGarbageFieldKey = Converter.CastToInt(p_objGarbageFieldKey[0]);

				res += CallChildApplet("Welririx.Billing.ServiceDefinitionGarbageFieldApplet", new EventDelegate(OnCloseGarbageField), l_intGarbageFieldKey, "UPDATE");
			}
			else
				res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnClickRowChangeGarbageField().");

			return res;
		}

		public Result OnClickRowDeleteGarbageField()
		{
			Result res = Result.Success;

			// The grid state is looked up by a control name containing "grdGarbageField". Only the
			// first deleted key is used, so if several rows are marked, just one is handled per
			// confirmation.
			GridState l_Grid = GetControlValueContaining("grdGarbageField") as GridState;

			if (l_Grid != null)
			{
				int l_intDelKey = NullDefault.IntDefault;

				// With no deleted keys, NullDefault.IntDefault is stored instead. For example,
				// DeletedKeys [42] stores 42, while an empty list stores the default.
				if (l_Grid.DeletedKeys.Count > 0)
				{
					l_intDelKey = Converter.CastToInt(l_Grid.DeletedKeys[0]);
				}

				// The key is parked in the shared data slot because the confirm callback receives
				// only the yes/no answer.
				SaveStateValue(m_SVSERVICEData, l_intDelKey);

				res += DisplayMessage("DeleteGarbageFieldConfirmation", NullDefault.StringDefault, new EventDelegate(OnConfirmDeleteGarbageField));
			}
			else
				res += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Null Grid State in OnClickRowDeleteGarbageField().");

			return res;
		}

		/// <summary>
		/// Deletes the garbage field whose key was saved by OnClickRowDeleteGarbageField. Whatever
		/// the answer, the grid is refilled afterwards, so rows the grid marked as deleted reappear
		/// when the user says no or the delete is refused.
		/// </summary>
		public Result OnConfirmDeleteGarbageField(params Object[] objYesNo)
		{
			Result res = Result.Success;

			if (objYesNo.Length > 0)
			{
				if (Converter.CastToString(objYesNo[0]).ToUpper().Equals("YES"))
				{
					IGarbageField l_IGF = NewComponent(m_GARBAGEFIELD_Moniker, CurrentUser) as IGarbageField;

					object DelKey = null;
					// Reads back the key saved under m_SVSERVICEData, which is requested as an
					// int.
					GetSessionStateValue(m_SVSERVICEData, "int", out DelKey);
					int l_intGarbDelKey = Converter.CastToInt(DelKey);

					bool isLast = false;
					// Sets isLast to report whether deleting this field is blocked for an address.
					// In that case a RemoveGarbageField message is shown and nothing is deleted.
					res += l_IGF.ValidateGarbageFieldForAddress(l_intGarbDelKey, ref isLast);

					if (res.IsSuccess)
					{
						if (!isLast)
						{
							l_IGF.GarbageFieldKey = l_intGarbDelKey;
							res += l_IGF.LoadByKey();

							// The record is loaded first, and Delete runs only when the load
							// succeeded and actually found data. Otherwise a NODATAFound error is
							// added to the result.
							if (res.IsSuccess && !res.IsNoDataFound)
							{
								res += l_IGF.Delete();
							}
							else
								res += new Result(this, ResultCodesApplet.NODATAFound, ResultSeverity.Error, "No data found for GarbageField Object in OnConfirmDeleteGarbageField()");
						}
						else
						{
							res += DisplayMessage("RemoveGarbageField", NullDefault.StringDefault, null);
						}
					}
				}
				
				// The grid is refilled from the service option's key, outside the yes branch, so
				// the refill runs on any answer.
				IServiceOptions l_ISvO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

				if (l_ISvO != null)
					res += FillGarbageFieldGrid(l_ISvO.ServiceOptionsKey, true);
				else
					res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnConfirmDeleteGarbageField().");
			}

			return res;
		}
		#endregion
		#region QuantityField
		/// <summary>
		/// Calls the ServiceDefinitionQuantityFieldApplet when in add mode
		/// </summary>
		public Result OnClickRowAddQuantityField()
		{
			// Passes the service option key with mode "NEW" to the child applet, and
			// OnCloseQuantityField reloads the grid when it closes.
			Result res = Result.Success;

			IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

			if (l_ISO != null)
				res += CallChildApplet("Welririx.Billing.ServiceDefinitionQuantityFieldApplet", new EventDelegate(OnCloseQuantityField), l_ISO.ServiceOptionsKey, "NEW");
			else
				res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnClickRowAddQuantityField().");

			return res;
		}

		/// <summary>
		/// Asks for confirmation to delete a QuantityField
		/// </summary>
		public Result OnClickRowDeleteQuantityField()
		{
			Result res = Result.Success;

			// Mirrors the garbage-field delete: only the first key in DeletedKeys is taken, or
			// NullDefault.IntDefault when none is marked, and it is stored in m_SVSERVICEData for
			// the confirm callback.
			GridState l_Grid = GetControlValueContaining("grdQuantityField") as GridState;

			if (l_Grid != null)
			{
				int l_intDelKey = NullDefault.IntDefault;

				if (l_Grid.DeletedKeys.Count > 0)
				{
					l_intDelKey = Converter.CastToInt(l_Grid.DeletedKeys[0]);
				}

				SaveStateValue(m_SVSERVICEData, l_intDelKey);

				res += DisplayMessage("DeleteQuantityFieldConfirmation", NullDefault.StringDefault, new EventDelegate(OnConfirmDeleteQuantityField));
			}
			else
				res += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Null Grid State in OnClickRowDeleteQuantityField().");

			return res;
		}

		/// <summary>
		/// Confirms a delete of a QuantityField
		/// </summary>
		public Result OnConfirmDeleteQuantityField(params Object[] objYesNo)
		{
			Result res = Result.Success;

			// Same flow as the garbage-field confirm: on yes, validate, then load, then delete; on
			// any answer the grid is refilled whenever an answer argument is present.
			if (objYesNo.Length > 0)
			{
				if (Converter.CastToString(objYesNo[0]).ToUpper().Equals("YES"))
				{
					IQuantityField l_IQF = NewComponent(m_QUANTITYFIELD_Moniker, CurrentUser) as IQuantityField;

					if (l_IQF != null)
					{
						object DelKey = null;
						GetSessionStateValue(m_SVSERVICEData, "int", out DelKey);
						int l_intQuantDelKey = Converter.CastToInt(DelKey);
						bool isLast = false;
						// When isLast is set, RemoveQuantityField is shown and the record is left
						// in place.
						res += l_IQF.ValidateQuantityFieldForAddress(l_intQuantDelKey, ref isLast);

						if (res.IsSuccess)
						{
							if (!isLast)
							{
								l_IQF.QuantityFieldKey = l_intQuantDelKey;
								res += l_IQF.LoadByKey();

								if (res.IsSuccess && !res.IsNoDataFound)
								{
									res += l_IQF.Delete();
								}
								else
									res += new Result(this, ResultCodesApplet.NODATAFound, ResultSeverity.Error, "No data found for QuantityField Object in OnConfirmDeleteQuantityField()");
							}
							else
							{
								res += DisplayMessage("RemoveQuantityField", NullDefault.StringDefault, null);
							}
						}
					}
					else
						res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnConfirmDeleteQuantityField().");
				}

				// The quantity-field grid is refilled on any answer, which restores rows the user
				// marked but did not confirm deleting.
				IServiceOptions l_ISvO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

				if (l_ISvO != null)
					res += FillQuantityFieldGrid(l_ISvO.ServiceOptionsKey, true);
				else
					res += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Null Grid State in OnConfirmDeleteQuantityField().");
			}

			return res;
		}

		/// <summary>
		/// Opens a ServiceDefinitionQuantityFieldApplet in EditMode
		/// </summary>
		public Result OnClickRowChangeQuantityField(params Object[] p_objQuantityFieldKey)
		{
			Result res = Result.Success;

			if (p_objQuantityFieldKey.Length > 0)
			{
				// The key is forwarded unconverted with mode "EDIT". The garbage-field path
				// converts to int first and uses "UPDATE".
				res += CallChildApplet("Welririx.Billing.ServiceDefinitionQuantityFieldApplet", new EventDelegate(OnCloseQuantityField), p_objQuantityFieldKey[0], "EDIT");
			}
			else
				res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnClickRowChangeQuantityField().");

			return res;
		}

		/// <summary>
		/// Reloads the QuantityField Grid
		/// </summary>
		public Result OnCloseQuantityField(params Object[] p_objGarbage)
		{
			Result res = Result.Success;

			IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

			if (l_ISO != null)
				res += FillQuantityFieldGrid(l_ISO.ServiceOptionsKey, true);
			else
				res += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, "Null Grid State in OnCloseQuantityField().");

			return res;
		}
		#endregion

		#region OnChangeServiceType
		/// <summary>
		/// Handles a service-type change. For impervious-area-only billing, no confirmation is
		/// asked: a message is shown and the type is forced to ImperviousArea. Otherwise the user
		/// is asked to confirm, with OnConfirmChangeServiceType as the callback.
		/// </summary>
		public Result OnChangeServiceType()
		{
			Result res = Result.Success;

			IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

			if (l_ISO != null)
			{
				if (l_ISO.IsBillImperviousAreaOnly)
				{
					res += DisplayMessage("SetQuantityToType", NullDefault.StringDefault, null);

					// Set ServiceType
					l_ISO.ServiceType = ServiceDefinitionType.ImperviousArea;
				}
				else
				{
					res += DisplayMessage("ChangeServiceType", NullDefault.StringDefault, new EventDelegate(OnConfirmChangeServiceType));
				}
			}
			else
				res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in CompList in OnChangeServiceType().");

			return res;
		}

		/// <summary>
		/// On yes, the current ServiceType becomes the baseline in m_SVSERVICEType and winter
		/// averaging is redrawn. On any other answer, the component's type is restored from that
		/// baseline.
		/// </summary>
		public Result OnConfirmChangeServiceType(params Object[] objYesNo)
		{
			Result res = Result.Success;

			if (objYesNo.Length > 0)
			{
				IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

				if (l_ISO != null)
				{
					if (Converter.CastToString(objYesNo[0]).ToUpper().Equals("YES"))
					{
						this.SaveStateValue(m_SVSERVICEType, l_ISO.ServiceType);

						if (res.IsSuccess)
						{
							res += RenderWinterAveraging(l_ISO);
						}
					}
					else
					{
						// Only the component is reverted here; no command is queued to reset a
						// control on the page.
						l_ISO.ServiceType = (ServiceDefinitionType)GetStateValue(m_SVSERVICEType);
					}
				}
				else
					res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnConfirmDeleteAssetType().");
			}

			return res;
		}
		#endregion

		#region CloneServiceDefinition
		/// <summary>
		/// Saves a clone of the current service option. The kind of clone comes from
		/// m_SVNODEAction, which one of the clone click handlers set. It runs only when the page
		/// controls validate, and it is blocked when ValidateServiceOption reports a duplicate.
		/// </summary>
		public Result OnSaveCloneService()
		{
			Result res = Result.Success;

			IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

			// Store the ServiceDefinition Key
			int l_intNewServDefKey = NullDefault.IntDefault;

			if (l_ISO != null)
			{
				// The definition key is captured before validation and later passed as a string to
				// LoadServiceOptions in the district branch.
				l_intNewServDefKey = l_ISO.ServiceDefinition.ServiceDefinitionKey;
			}

			// Validate Controls
			if (ValidatePageControls())
			{
				// The collection component is used both for the duplicate check and for the
				// district clone.
				IServiceOptionsCollection l_ISC = NewComponent(m_SERVICEOPTIONS_Moniker, this.CurrentUser) as IServiceOptionsCollection;

				if (l_ISO != null && l_ISC != null)
				{
					object NodeAction = null;
					GetSessionStateValue(m_SVNODEAction, "str", out NodeAction);

					object oldDistKey = null;
					GetSessionStateValue(m_SVSERVICEData, "str", out oldDistKey);

					String oldDistrict = Converter.CastToString(oldDistKey);
					String l_strNodeAction = Converter.CastToString(NodeAction);

					// Assign the message for validation. Check if there is an existing ServiceOption with the same
					// district and Class Code (the Class Code that will be cloned will be changed to a special Class.) If there is, display
					// a proper message.
					String l_strMessage = NullDefault.StringDefault;
					String l_strClassCode = NullDefault.StringDefault;

					// Picks the duplicate message and the class code to check. A district clone
					// checks against "EXCLUDECLASS", while account-class and default clones check
					// the option's own class code. For example, an account-class clone of class
					// code X checks district plus X and reports DuplicateCloneAccountClass.
					if (l_strNodeAction == m_CLONEDISTRICT)
					{
						l_strMessage = "DuplicateCloneDistrict";
						l_strClassCode = "EXCLUDECLASS";
					}
					else if (l_strNodeAction == m_CLONEACCOUNTCLASS)
					{
						l_strMessage = "DuplicateCloneAccountClass";
						l_strClassCode = l_ISO.Class.Code;
					}
					else
					{
						l_strMessage = "DuplicateCloneDefaultClass";
						l_strClassCode = l_ISO.Class.Code;
					}

					bool l_blnResultMessage = NullDefault.BoolDefault;

					// Check if the ServiceDefinition.ServiceDistrictCode.ClassCode already exists.
					res += ValidateServiceOption(l_ISC, l_ISO.ServiceDefinition.ServiceDefinitionKey, l_ISO.ServiceDistrict.Code,
						l_strClassCode, l_strMessage, NullDefault.StringDefault,
						ref l_blnResultMessage);

					// l_blnResultMessage set to true means a duplicate was reported, and no clone
					// is made.
					if (res.IsSuccess && l_blnResultMessage == false)
					{
						if (l_strNodeAction == m_CLONEDISTRICT)
						{
							object oldDistrictKey = null;
							// The old district is read from m_SVSERVICEData again; it is the same
							// slot already read into oldDistrict above.
							GetSessionStateValue(m_SVSERVICEData, "str", out oldDistrictKey);

							String origDistrict = Converter.CastToString(oldDistrictKey);

							// Loads the original district's options with the "EXCLUDECLASS"
							// filter, then points the collection at the target definition and
							// district before cloning.
							res += LoadServiceOptions(l_ISC, Converter.CastToString(l_intNewServDefKey), origDistrict, "EXCLUDECLASS");


							if (res.IsSuccess)
							{
								l_ISC.ServiceDefinition = l_ISO.ServiceDefinition.ServiceDefinitionKey;
								l_ISC.ServiceDistrict = l_ISO.ServiceDistrict.Code; 

								res += l_ISC.CloneServiceDistrict();

								if (res.IsSuccess)
								{
									// After a district clone succeeds, the district table is
									// updated with an m_ADDDISTRICT action for the new definition
									// and district pair.
									res += UpdateDistrictDataTable(m_ADDDISTRICT, NullDefault.StringDefault, l_ISO.ServiceDefinition.ServiceDefinitionKey, l_ISO.ServiceDistrict.Code);
								}
							}
						}
						else
						{
							// Account-class and default clones copy just this one option, rather
							// than a whole district.
							res += l_ISO.CloneServiceOption();
						}
					}

					// Close the modal view if everthing went well.
					if (res.IsSuccess && l_blnResultMessage == false)
					{
						// Closes the modal view with "ReloadTree", only when the clone succeeded
						// and no duplicate was reported.
						res += CloseModalView(VContext.InstanceId, VContext.Moniker.MonikerName, "ReloadTree", m_ADD);
					}
				}
			}

			return res;
		}
		#endregion

		#region Clone Applets Events
		/// <summary>
		/// When IsClean is false, a NODEChange message asks before leaving, and the confirm
		/// callback renders the clone page. Otherwise the clone page renders at once and
		/// m_CLONEACCOUNTCLASS is recorded for OnSaveCloneService. The res.IsSuccess test is always
		/// true at this point.
		/// </summary>
		public Result OnClickCloneAccountClass()
		{
			Result res = Result.Success;

			if (res.IsSuccess && !IsClean)
			{
				res += DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(this.OnConfirmCloneAccountClass));
			}
			else
			{
				res += RenderServiceClonePage("Clone Account Class");

				// Save State
				if (res.IsSuccess)
					this.SaveStateValue(m_SVNODEAction, m_CLONEACCOUNTCLASS);
			}

			return res;
		}

		public Result OnConfirmCloneAccountClass(params Object[] objYesNo)
		{
			Result res = Result.Success;

			// On yes, the page is rendered and the action recorded. Unlike the direct path, the
			// action is saved whether or not the render succeeded.
			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				res += RenderServiceClonePage("Clone Account Class");

				// Save State
				this.SaveStateValue(m_SVNODEAction, m_CLONEACCOUNTCLASS);
			}

			return res;
		}

		/// <summary>
		/// Same pattern as the account-class clone, but it records m_CLONEDEFAULT, which
		/// OnSaveCloneService handles through its final else branch.
		/// </summary>
		public Result OnClickCloneDefault()
		{
			Result res = Result.Success;

			if (res.IsSuccess && !IsClean)
			{
				res += DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(this.OnConfirmCloneDefault));
			}
			else
			{
				res += RenderServiceClonePage("Clone Default");

				// Save State
				if (res.IsSuccess)
					this.SaveStateValue(m_SVNODEAction, m_CLONEDEFAULT);
			}

			return res;
		}

		public Result OnConfirmCloneDefault(params Object[] objYesNo)
		{
			Result res = Result.Success;

			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				res += RenderServiceClonePage("Clone Default");

				// Save State
				this.SaveStateValue(m_SVNODEAction, m_CLONEDEFAULT);
			}

			return res;
		}

		/// <summary>
		/// Same pattern again, recording m_CLONEDISTRICT, which sends OnSaveCloneService down the
		/// whole-district clone path.
		/// </summary>
		public Result OnClickCloneDistrict()
		{
			Result res = Result.Success;

			if (res.IsSuccess && !IsClean)
			{
				res += DisplayMessage("NODEChange", NullDefault.StringDefault, new EventDelegate(this.OnConfirmCloneDistrict));
			}
			else
			{
				res += RenderServiceClonePage("Clone District");

				// Save State
				if (res.IsSuccess)
					this.SaveStateValue(m_SVNODEAction, m_CLONEDISTRICT);
			}

			return res;
		}
		#endregion

		#region Knowledge Base ClearLink
		/// <summary>
		/// Clears the move-in knowledge-base link on the service option, hides its label and
		/// resizes the matching edit box.
		/// </summary>
		public Result OnClickClearLearnMoreLink()
		{
			Result res = Result.Success;
			IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

			if (l_ISO != null)
			{
				res += l_ISO.MoveInKnowledgeBase.Clear();
				if (res.IsSuccess)
				{
					// These steps run only after Clear succeeds. KnowledgeBaseKey is then set to
					// 1, and the result of the width change is not added to res.
					l_ISO.MoveInKnowledgeBase.KnowledgeBaseKey = 1;
					res += SetControlAttribute(GetDecoratedName(m_LEARNMORELINKLabel), "Visible", false);
					SetControlAttribute(GetDecoratedName(m_LEARNMORELINKEditBox), "outerWidth", 560);
				}
			}
			else
				res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnClickClearLearnMoreLink().");

			return res;
		}
		#endregion

		#region Knowledge Base ClearLink For Move Out's KnowledgeBase
		/// <summary>
		/// Same steps as the move-in version, applied to MoveOutKnowledgeBase and the move-out
		/// label and edit box.
		/// </summary>
		public Result OnClickMoveOutClearLearnMoreLink()
		{
			Result res = Result.Success;
			IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

			if (l_ISO != null)
			{
				res += l_ISO.MoveOutKnowledgeBase.Clear();
				if (res.IsSuccess)
				{
					l_ISO.MoveOutKnowledgeBase.KnowledgeBaseKey = 1;
					res += SetControlAttribute(GetDecoratedName(m_MOVEOUTLEARNMORELINKLabel), "Visible", false);
					SetControlAttribute(GetDecoratedName(m_MOVEOUTLEARNMORELINKEditBox), "outerWidth", 560);
				}
			}
			else
				res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnClickMoveOutClearLearnMoreLink().");

			return res;
		}
		#endregion

		/// <summary>
		/// Confirm callback from OnClickCloneDistrict: on yes it renders the district clone page
		/// and records m_CLONEDISTRICT in m_SVNODEAction.
		/// </summary>
		public Result OnConfirmCloneDistrict(params Object[] objYesNo)
		{
			Result res = Result.Success;

			if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
			{
				res += RenderServiceClonePage("Clone District");

				// Save State
				this.SaveStateValue(m_SVNODEAction, m_CLONEDISTRICT);
			}

			return res;
		}

		public Result OnClickServiceField1()
		{
			Result res = Result.Success;
			IServiceOptions l_ISO = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

			// Opens the service-field child applet for "Field Title 1", passing the option key and
			// the current field key. OnCloseServiceField handles the close.
			if (l_ISO != null)
				res += CallChildApplet(m_SERVICEFIELDApplet, new EventDelegate(OnCloseServiceField), "Field Title 1", l_ISO.ServiceOptionsKey, l_ISO.ServiceField1.ServiceFieldKey);
			else
				res += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL ServiceOption object in OnClickServiceField1().");

			return res;
		}

		/// <summary>
		/// Stores the field title in the shared m_SVSERVICEData slot so that
		/// OnConfirmDeleteServiceField knows which of the fields to remove once the user answers.
		/// </summary>
		public Result OnRemoveServiceField1()
		{
			Result res = Result.Success;
						
			SaveStateValue(m_SVSERVICEData, "Field Title 1");

			res += DisplayMessage("DeleteServiceFieldConfirmation", NullDefault.StringDefault, new EventDelegate(OnConfirmDeleteServiceField));

			return res;
		}

		/// <summary>
		/// Same as OnRemoveServiceField1, but stores "Field Title 2" so that the shared confirm
		/// callback targets the second field.
		/// </summary>
		public Result OnRemoveServiceField2()
		{
			Result res = Result.Success;

			SaveStateValue(m_SVSERVICEData, "Field Title 2");

			res += DisplayMessage("DeleteServiceFieldConfirmation", NullDefault.StringDefault, new EventDelegate(OnConfirmDeleteServiceField));

			return res;
		}
    }
}

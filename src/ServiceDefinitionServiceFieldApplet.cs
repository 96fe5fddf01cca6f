using System;
using System.Collections;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Billing
{
	/// <summary>
	/// Summary description for Service Definition Service Field Applet
	/// </summary>
	public class ServiceDefinitionServiceFieldApplet : Welririx.UI.Web.ChildVisualApplet
	{
		#region Member Variables

		/// <summary>
		/// Key under which the service field component is held in CompList. SetPageValues,
		/// LoadServiceFieldGrids, SetDisplayOrder and OnSaveServiceField all fetch it by this ID.
		/// </summary>
		private const string		m_SERVICEFIELD = "ServiceField";
		private const string		m_SERVICEFIELDMoniker = "Welririx.Billing.ServiceField";
		private const string		m_SERVICEFIELDVALUESMoniker = "Welririx.Billing.ServiceFieldValueCollection";
		private const string		m_SERVICEFIELDRBOPTIONSMoniker = "Welririx.Billing.ServiceFieldRBOptionCollection";
		private const string		m_SERVICEFIELDHELPSMoniker = "Welririx.Billing.ServiceFieldHelpCollection";
		private const string		m_SERVICEFIELDRBOPTIONHELPSMoniker = "Welririx.Billing.ServiceFieldRBOptionHelpCollection";
		private const string		m_SERVICEFIELDMOVEOUTHELPSMoniker = "Welririx.Billing.ServiceFieldMoveOutHelpCollection";
		private const string		m_KNOWLEDGEBASEApplet = "Welririx.CRM.CRMKnowledgeBaseSearchApplet";

		//Session variables
		private const string		m_SVSERVICEFIELDVALUEDataTable		= "dtServiceFieldValues";   
		private const string		m_SVSERVICEFIELDHELPLINKSDataTable	= "dtServiceFieldHelp";
		private const string		m_SVSERVICEFIELDPROMPTQUESTIONDataTable = "dtPromptQuestion";
		private const string		m_SVSERVICEFIELDRBOPTIONHELPDataTable = "dtRBOptionHelp";
		/// <summary>
		/// This key holds a value only while the prompt question option dialog is open. InitialLoad
		/// checks for null to choose which page to render.
		/// </summary>
		private const string		m_SVPAGETOOPEN						= "PageToOpen";
		/// <summary>
		/// This key holds the option key reserved for an option that is being added, taken from the
		/// MAX(key) &lt; 1000 rule.
		/// </summary>
		private const string		m_SVRBOPTIONKEYFORNEWROW			= "RBOptionKeyForNewRow";
		/// <summary>
		/// This key holds the key of the option being edited. When it is null, handlers fall back
		/// to the new row key, so code throughout treats "null here" as add mode.
		/// </summary>
		private const string		m_SVRBOPTIONKEYFOREXISTINGROW		= "RBOptionKeyForExistingRow";
		private const string		m_SVSERVICEOPTIONKEY				= "ServiceOptionsKey";
		private const string		m_SVGROUPAREATITLE					= "GroupAreaTitle";
		/// <summary>
		/// This key holds the option key chosen for deletion between the delete request and the
		/// Yes/No answer.
		/// </summary>
		private const string		m_SVDELETEDKEY						= "iDeletedKey";
		private const string		m_SVMOVEOUTHELPDataTable			= "dtMoveOutHelp";

		//For Header display also
		private const string		m_SERVICEFIELDTITLE1	= "Field Title 1";
		private const string		m_SERVICEFIELDTITLE2	= "Field Title 2";
		private const string		m_SERVICEFIELDTITLE3	= "Field Title 3";
		private const string		m_PROMPTQUESTIONOPTIONPAGETITLE	= "Prompt Question Option";
		private const int			m_WIDTHQUESTIONPage = 600;
		private const int			m_HEIGHTQUESTIONPage = 590;
		private const int			m_WIDTHSERVICEFIELDPage = 700;
		private const int			m_HEIGHTSERVICEFIELDPage = 790;


		#endregion

		#region Controls

		private	string		m_PAGEURL						= "ServiceDefinitionServiceField.aspx";
		/// <summary>
		/// Both modal pages are resolved relative to PagePath.
		/// </summary>
		protected override string	PageUrl { get { return (this.PagePath + "/" + m_PAGEURL); } } 
		private	string      m_PROMPTQUESTIONOPTIONPAGE = "ServiceDefinitionServiceFieldPromptQuestionOption.aspx";
		private string		m_SERVICEFIELDGroupArea				= "gaServiceField";
		private	string		m_SERVICEFIELDVALUEGrid				= "gdServiceFieldValue";
		private string		m_PROMPTQUESTIONOPTIONGrid			= "gdPromptQuestionOption";
		private	string		m_HELPLINKSGrid						= "gdHelpLinks";
		private string		m_PROMPTQUESTIONOPTIONHELPLINKSGrid = "gdPromptQuestionOptionHelpLinks";
		private string		m_FIELDTITLEEditBox					= "ebFieldTitle";
		private	string		m_OPTIONTEXTEditBox					= "ebOptionText";
		private	string		m_OPTIONVALUEEditBox				= "ebOptionValue";
		private	string		m_DEFAULTOPTIONCheckBox				= "cbDefaultToThisOption";
		private string		m_VALIDATECheckBox					= "cbValidateValue";
		private string		m_MOVEOUTHELPLINKSGrid				= "gdMoveOutHelp";

		#endregion
		#region Messages

		private string		m_REPEATEDDEFAULTOPTION				= "RepeatedDefaultOption";
		private string		m_REQUIREDSERVICEOPTIONTEXT			= "RequiredServiceOptionText";
		private string		m_DELETEPROMPTQUESTIONOPTIONCONFIRMATION = "DeletePromptQuestionOptionConfirmation";
		private	string		m_REQUIREDDEFAULT					= "RequiredDefault";
		private	string		m_REQUIREDFIELDTITLE				= "RequiredFieldTitle";
		private string		m_CLOSEPAGECONFIRMATION				= "ClosePage";
		private	string		m_INVALIDGRIDOPTIONVALUE			= "InvalidGridOptionValue";
		private	string		m_INVALIDDEFAULTVALUE				= "InvalidDefaultValue";


		#endregion Messages

		#region public Methods

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the ServiceDefinitionServiceFieldApplet class
		/// </summary>
		public ServiceDefinitionServiceFieldApplet() 
        {
        }
		#endregion Constructor

		#region HTTP-Callable Methods

		#region SetDefaultValues()

		/// <summary>
		/// Performs the actions that are required to create a view.
		/// </summary>
		/// <returns>Result.Success</returns>	
		protected override Result SetDefaultValues() 
		{
			// Results are combined with +=, and later steps run only while IsSuccess holds. A
			// failure in an early step therefore skips the steps after it, and the messages from
			// those steps are not added.
			Result		l_eResult = Result.Success;
            
			l_eResult += base.SetDefaultValues();
            
			if ( l_eResult.IsSuccess ) 
			{
				// The component is created empty here. InitView sets its key afterwards, and
				// RenderServiceFieldPage loads it only when that key is not
				// NullDefault.IntDefault.
				IServiceField		l_objSF = ServerApplication.NewComponent(m_SERVICEFIELDMoniker, this.CurrentUser) as IServiceField;

				if (l_objSF != null)
				{
					this.CompList.Add(l_objSF, m_SERVICEFIELD);
				}
			}
			return l_eResult;
		}

		#endregion SetDefaultValues()

		#region LoadData()

		#region CleanUpStateSettings()

		/// <summary>
		/// Clean up the State values on the page to blank
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			// This clears every piece of session state the page uses. Stale tables or option keys
			// from an earlier field would otherwise leak into the next edit.
			base.CleanUpStateSettings ();
			
			//Clean the State variables
			this.ClearStateValue( m_SVSERVICEFIELDVALUEDataTable );
			this.ClearStateValue( m_SVSERVICEFIELDHELPLINKSDataTable );
			this.ClearStateValue( m_SVSERVICEFIELDPROMPTQUESTIONDataTable);
			this.ClearStateValue( m_SVSERVICEFIELDRBOPTIONHELPDataTable);
			this.ClearStateValue( m_SVPAGETOOPEN);
			this.ClearStateValue( m_SVRBOPTIONKEYFORNEWROW);
			this.ClearStateValue( m_SVRBOPTIONKEYFOREXISTINGROW);
			this.ClearStateValue( m_SVSERVICEOPTIONKEY);
			this.ClearStateValue( m_SVGROUPAREATITLE);
			this.ClearStateValue( m_SVDELETEDKEY);
			this.ClearStateValue( m_SVMOVEOUTHELPDataTable);
		}
		#endregion CleanUpStateSettings()

		#region InitView()

		/// <summary>
		/// Initializes Service Field applet
		/// </summary>
		/// <param name="p_sTitle">Group Area Header Title</param>
		/// <param name="p_iServiceOptionsKey">ServiceOption Key</param>
		/// <param name="p_iServiceFieldKey">ServiceField Key</param>
		/// <returns></returns>
		public Result InitView(string p_sTitle, int p_iServiceOptionsKey, int p_iServiceFieldKey)
		{
			Result		l_eResult = Result.Success;

			// The title and keys are written to session state before the window opens, because the
			// page load (InitialLoad) reads them back.
			l_eResult += SetPageValues(p_sTitle, p_iServiceOptionsKey, p_iServiceFieldKey);

			if(l_eResult.IsSuccess)
			{
				l_eResult += base.OpenModalWindow(this.PageUrl, m_WIDTHSERVICEFIELDPage, 
										m_HEIGHTSERVICEFIELDPage, ServerApplication.Strings.LoadLocalString("ServiceField",this));
			}
			
			return l_eResult;
		}

		#endregion InitView()

		#region InitialLoad()

		/// <summary>
		/// Calls HTTP callable methods based on the page to be in Flight
		/// </summary>
		/// <returns></returns>
		protected override Result InitialLoad()
		{
			Result		l_eResult = Result.Success;
			l_eResult += base.InitialLoad();
            
			if( l_eResult.IsSuccess )
			{	
				// The same applet serves two pages. With no PageToOpen value it renders the main
				// field page, and otherwise it renders the prompt question option dialog.
				if( GetStateValue(m_SVPAGETOOPEN) == null )
				{
					l_eResult += RenderServiceFieldPage();
				}
				else
				{
					l_eResult += RenderPromptQuestionOptionSearchPage();
				}
			}

			if( !l_eResult.IsSuccess )
			{
				// This extra error is added only when loading has already failed, so it sits on
				// top of the original failure.
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
										"Unable to load page in InitialLoad().");
			}

			return l_eResult;
		}
		#endregion InitialLoad()
		#endregion LoadData()

		#region Service Field page events

		/// <summary>
		/// HTTP-Callable Method to add a new data row for the ServiceField Value grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowAddServiceFieldValue()
		{
			Result		l_eResult = Result.Success;

			//Get the value of the defalut value grid.
			GridState l_gsSFRBOValue = GetControlValueContaining(m_SERVICEFIELDVALUEGrid) as GridState;

			if(l_gsSFRBOValue != null)
			{
				// Only the first added row is read. The grid is expected to post one new row per
				// callback.
				if(l_gsSFRBOValue.AddedRows.Count > 0)
				{
					DataTable	l_dtSFValues = GetStateValue(m_SVSERVICEFIELDVALUEDataTable) as DataTable;

					if(l_dtSFValues != null)
					{
						try 
						{
							// The argument order must match the column order in
							// CreateServiceFieldValueDataTable: value, description, key, action
							// mode.
							l_dtSFValues.Rows.Add(
								Converter.CastToDouble(l_gsSFRBOValue.AddedRows[0].Cells[ "gcValue" ].Value),
								Converter.CastToString(l_gsSFRBOValue.AddedRows[0].Cells[ "gcDescription" ].Value),                                
								Converter.CastToInt(l_dtSFValues.Compute("MAX(gcServiceFieldValueKey)", "gcServiceFieldValueKey < 1000")) + 1,
								eActionMode.ADD
								);
						}
						catch
						{
							l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Unable to add rows in Datatable in OnRowAddServiceFieldValue().");
						}
					}
					else
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Null Session value in OnRowAddServiceFieldValue()");
					}

					DataTable l_dtSFValuesDisplay = null;

					//Load the Display table with Record to be Deleted filtered off
					if(l_eResult.IsSuccess)
					{
						// The grid is rebuilt from a filtered copy that leaves out rows marked
						// DELETE. The session table keeps those rows so the save can still remove
						// them from the store.
						l_eResult += LoadServiceFieldValuesDataTable(l_dtSFValues, out l_dtSFValuesDisplay);
					}

					if(l_eResult.IsSuccess)
					{
						l_eResult += l_gsSFRBOValue.AddData (l_dtSFValuesDisplay);
					}

					if(l_eResult.IsSuccess)
					{      
						//Load the Session object.
						SaveStateValue( m_SVSERVICEFIELDVALUEDataTable, l_dtSFValues );
					}
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, 
					"Unable to retrieve GridState in OnRowAddServiceFieldValue().");
			}

			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable Method to change a data row for the ServiceField Value Grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowChangeServiceFieldValue()
		{
			Result		l_eResult = Result.Success;

			//Get the value of the defalut value grid.
			GridState l_gsSFRBOValue = GetControlValueContaining(m_SERVICEFIELDVALUEGrid) as GridState;

			if(l_gsSFRBOValue != null)
			{
				if(l_gsSFRBOValue.UpdatedRows.Count > 0)
				{
					DataTable	l_dtSFValues = GetStateValue(m_SVSERVICEFIELDVALUEDataTable) as DataTable;

					if(l_dtSFValues != null)
					{
						try 
						{
							// The grid row is matched to the session row through the primary key
							// column gcServiceFieldValueKey.
							DataRow	l_drSFValues = l_dtSFValues.Rows.Find(l_gsSFRBOValue.UpdatedRows[0].Cells["gcServiceFieldValueKey"].Value);

							if(l_drSFValues != null)
							{
								l_drSFValues.BeginEdit();
								l_drSFValues["gcValue"]			= Converter.CastToDouble(l_gsSFRBOValue.UpdatedRows[0].Cells["gcValue"].Value);
								l_drSFValues["gcDescription"]	= Converter.CastToString(l_gsSFRBOValue.UpdatedRows[0].Cells["gcDescription"].Value);
								// A row added in this session keeps ADD even after it is edited,
								// so the save still inserts it rather than updating a record that
								// does not exist yet.
								if(Converter.CastToString(l_drSFValues["gcActionMode"]) != Converter.CastToString(eActionMode.ADD))
								{
									l_drSFValues["gcActionMode"]	= eActionMode.UPDATE;
								}
								l_drSFValues.EndEdit();
							}
							else
							{
								l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
									"Unable to find row in OnRowChangeServiceFieldValue()");
							}

						}
						catch
						{
							l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Unable to change row in datatable in OnRowChangeServiceFieldValue().");
						}
					}
					else
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Unable to retrieve Datatable from Session in OnRowChangeServiceFieldValue()");
					}
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to retrieve GridState in OnRowChangeServiceFieldValue()");
			}

			return l_eResult;
		}    

		/// <summary>
		/// HTTP-Callable Method to delete a data row for the ServiceField Value grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowDeleteServiceFieldValue()
		{
			Result		l_eResult = Result.Success;

			// This handler looks the grid up with GetControlValue by exact ID, while the add and
			// change handlers use GetControlValueContaining.
			GridState l_gsSFRBOValue = GetControlValue(m_SERVICEFIELDVALUEGrid) as GridState;

			if(l_gsSFRBOValue != null)
			{
				DataTable	l_dtSFValues = GetStateValue(m_SVSERVICEFIELDVALUEDataTable) as DataTable;

				if(l_dtSFValues != null)
				{
					try 
					{
						// Only the first deleted key is handled, so the grid posts one delete per
						// callback.
						DataRow	l_drSFValues = l_dtSFValues.Rows.Find(l_gsSFRBOValue.DeletedKeys[0]);

						if(l_drSFValues != null)
						{                            
							l_drSFValues.BeginEdit();

							// A row that has never been saved is dropped from the table outright,
							// since there is nothing to delete in the store. A saved row is only
							// marked DELETE, so the save can remove it.
							if(Converter.CastToString(l_drSFValues["gcActionMode"]) == Converter.CastToString(eActionMode.ADD))
							{
								l_drSFValues.Delete();
							}
							else
							{
								l_drSFValues["gcActionMode"] = eActionMode.DELETE;
							}
						}
						else
						{
							l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Unable to find row in OnRowDeleteServiceFieldValue()");
						}
					}
					catch
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Unable to Add row in OnRowDeleteServiceFieldValue()");
					}

					//Store the Data table back to session. 
					SaveStateValue( m_SVSERVICEFIELDVALUEDataTable, l_dtSFValues );
				}
				else
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Null Session value in OnRowDeleteServiceFieldValue()");
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Null Session value in OnRowDeleteServiceFieldValue()");
			}

			return l_eResult;
		}
		/// <summary>
		/// HTTP-Callable Method for the save button on the Service Field page.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnSaveServiceField()
		{
			Result		l_eResult = Result.Success;
		
			//Check Mandatory controls
			if(ValidatePageControls())
			{
				bool	l_bIfValid = NullDefault.BoolDefault;

				l_eResult += ValidateFieldTitle(out l_bIfValid);

				if(l_eResult.IsSuccess)
				{
					//Check if a default record exists
					if(l_bIfValid)
					{
						l_eResult += ValidateDefault(out l_bIfValid);

						if(l_eResult.IsSuccess)
						{
							if(l_bIfValid)
							{
								bool	l_bIfValidDefault = NullDefault.BoolDefault;
								bool	l_bIfValidGridValue = NullDefault.BoolDefault;

								// Both flags come back true unless the validate checkbox is
								// ticked. See ValidateRowsInRBOHelpGrid.
								l_eResult += ValidateRowsInRBOHelpGrid(out l_bIfValidDefault, out l_bIfValidGridValue);

								if(l_eResult.IsSuccess)
								{
									if(l_bIfValidDefault)
									{
										//Validate values in grid and default value match
										if(l_bIfValidGridValue)
										{
											DataSet		l_dsService = null;

											//Get all the datatables into a dataset
											l_eResult += LoadServiceFieldDataSet(out l_dsService);

											if(l_eResult.IsSuccess)
											{
												//Check for ReArrangement and set action mode
												l_eResult += CheckForReArrange(l_dsService);
											}

											if (l_eResult.IsSuccess)
											{    
												//Sort and re arrange the display order grids.
												l_eResult += SetDisplayOrder(l_dsService);
											}

											if (l_eResult.IsSuccess)
											{
												int	l_iServiceOption = NullDefault.IntDefault;
												int	l_iTitleOrder = NullDefault.IntDefault;

												// Both keys must be set before ModifyServiceField is
												// called. An unmatched group area title leaves the
												// title order at NullDefault.IntDefault, and the
												// save then reports a null session value.
												l_iServiceOption = Converter.CastToInt(GetStateValue(m_SVSERVICEOPTIONKEY));
												
												//Get the Service display order to which Service Option record is to be rearranged
												l_eResult += GetTitleOrder(ref l_iTitleOrder);

												if (l_eResult.IsSuccess)
												{
													IServiceField		l_objSF = (base.CompList.GetByID(m_SERVICEFIELD)) as IServiceField;

													if(l_objSF != null)
													{
														if(l_iServiceOption != NullDefault.IntDefault
															&& l_iTitleOrder != NullDefault.IntDefault)
														{
															l_eResult += l_objSF.ModifyServiceField(l_dsService, l_iServiceOption, l_iTitleOrder);
														}
														else
														{
															l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
																					"Null Session value in OnSaveServiceField()");
														}
									
														if (l_eResult.IsSuccess)
														{ 
															//Call the Close page because the update is successful
															l_eResult += CloseModalView(true, 
																Converter.CastToString(GetStateValue(m_SVGROUPAREATITLE)),
																Converter.CastToString(GetControlValueContaining(m_FIELDTITLEEditBox)),
																Converter.CastToInt(l_objSF.ServiceFieldKey));
														}
														else
														{
															l_eResult += new Result(this,0, ResultSeverity.Error, 
																					"Error in Updating DataBase in OnSaveServiceField().");
														}
													}
												}
											}   

											// The session tables are released from the set, so a
											// later save can put them into a new one.
											l_dsService.Tables.Clear();
										}
										else
										{
											l_eResult += DisplayMessage(m_INVALIDGRIDOPTIONVALUE, CmdShowMessageBox.MessageBoxType.OK,"gdPromptQuestionOption");
										}									
									}
									else
									{
										l_eResult += DisplayMessage(m_INVALIDDEFAULTVALUE, CmdShowMessageBox.MessageBoxType.OK,"ebDefaultvalue");
									}	
								}
							}
							else
							{
								l_eResult += DisplayMessage(m_REQUIREDDEFAULT, CmdShowMessageBox.MessageBoxType.OK,"gdPromptQuestionOption");
							}
						}
					}
					else
					{
						l_eResult += DisplayMessage(m_REQUIREDFIELDTITLE, CmdShowMessageBox.MessageBoxType.OK,this.m_FIELDTITLEEditBox);
					}
				}
			}
			return l_eResult;
		}

		#endregion Service Field page events

		#region Prompt Question Option events

		/// <summary>
		/// HTTP-Callable method to open the Prompt question page.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowAddPromptQuestionOption()
		{
			Result		l_eResult = Result.Success;

			//Set the next page to be rendered
			SaveStateValue( m_SVPAGETOOPEN, "PromptQuestionOption");
			
			DataTable l_dtSFPromptQuestion = GetStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable) as DataTable;

			if(l_dtSFPromptQuestion != null)
			{
				// Any reordering the user did in the options grid is stored in the session table
				// first. Otherwise the next grid refresh would lose it.
				l_eResult += CheckForReArrangePromptQuestiongrid(l_dtSFPromptQuestion);

				if(l_eResult.IsSuccess)
				{
					//To fetch the Next key to be added in session, used when a new row is added.
					int		l_iNewKey = Converter.CastToInt(l_dtSFPromptQuestion.Compute("MAX(gcPromptQuestionRBOptionKey)", "gcPromptQuestionRBOptionKey < 1000")) + 1;
					SaveStateValue(m_SVRBOPTIONKEYFORNEWROW, l_iNewKey);
				}

				l_eResult += base.OpenModalWindow(this.PagePath + "/" + m_PROMPTQUESTIONOPTIONPAGE, 
												  m_WIDTHQUESTIONPage,
												  m_HEIGHTQUESTIONPage,
												  m_PROMPTQUESTIONOPTIONPAGETITLE);
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Null Session value in OnRowAddPromptQuestionOption()");
			}
			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable method to close the Prompt Question Option page.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnCloseServiceFieldPromptQuestionOption()
		{
			Result		l_eResult = Result.Success;

			l_eResult += DisplayMessage(m_CLOSEPAGECONFIRMATION, CmdShowMessageBox.MessageBoxType.OKCancel, null);

			return l_eResult;
		}

		/// <summary>
		/// Event fired when user clicks Yes for confirmation box being asked for closing the Prompt Question page.
		/// </summary>
		public Result OnConfirmClosePromptQuestionPage(params object[] objYesNo)
		{
			Result		l_eResult = Result.Success;

			//REactivate the RBoption help table from the Session.
			if (objYesNo.Length > 0 && Converter.CastToString(objYesNo[0]).Equals("Yes"))
			{
				try 
				{	
					//Get the RB Option help data table from the Session.
					DataTable	l_dtServiceFieldRBOHelp	= GetStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable) as DataTable;

					if(l_dtServiceFieldRBOHelp != null)
					{
						// RejectChanges reverts the help link table to its last AcceptChanges
						// point. This throws away links added, changed or removed in the dialog
						// since then, but not changes that a reorder or a save already accepted.
						l_dtServiceFieldRBOHelp.RejectChanges();
					}
					else
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error,"Null Session value in OnCloseServiceFieldPromptQuestionOption()");
					}

					if (l_eResult.IsSuccess)
					{
						//Save the Table back to Session
						SaveStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable, l_dtServiceFieldRBOHelp);

						//Clean the State variables
						SaveStateValue(m_SVRBOPTIONKEYFOREXISTINGROW, null);
						SaveStateValue(m_SVRBOPTIONKEYFORNEWROW, null);
						
						//close the window
						l_eResult += base.CloseWindow();
					}
				}
				catch(Exception ex)
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, "Unable to delete row in OnConfirmDeletePromptQuestionOption()" + ex.Message);
					return l_eResult;
				}
			}

			return l_eResult;
		}
        
		/// <summary>
		/// HTTP-callable method to save the PromptQuestionOption page
		/// </summary>
		/// <returns>Result</returns>
		public Result OnSaveServiceFieldPromptQuestionOption()
		{
			Result		l_eResult = Result.Success;

			if(ValidatePageControls())
			{
				//To check whether Service OptionText is not empty
				if(Converter.CastToString(GetControlValueContaining(m_OPTIONTEXTEditBox)) != NullDefault.StringDefault)
				{
					//Get the RB Option help data table from the Session.
					DataTable	l_dtSFRBoptionHelp	= GetStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable) as DataTable;

					if(l_dtSFRBoptionHelp != null)
					{
						//Save RBOption help Links
						l_eResult += SavePromptQuestionOptionHelp(l_dtSFRBoptionHelp);
					}
					else
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, "Null Session value in OnSaveServiceFieldPromptQuestionOption()");
					}

					if(l_eResult.IsSuccess)
					{
						//Get the RB Option datatable from the Session.
						DataTable	l_dtSFPromptQuestion = GetStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable) as DataTable;

						if(l_dtSFPromptQuestion != null)
						{
							bool	l_bDefaultOptionExists = NullDefault.BoolDefault;

							// A missing checkbox control counts as an error. An unticked box skips
							// the duplicate-default check.
							if(GetControlValueContaining(m_DEFAULTOPTIONCheckBox) != null)
							{
								if(Converter.StringToBoolean(Converter.CastToString(GetControlValueContaining(m_DEFAULTOPTIONCheckBox))))
								{
									// If this option is marked default, another option that is
									// already default makes the save fail with the
									// repeated-default message. Only one default option is
									// allowed.
									l_eResult += ValidateDefaultOption(l_dtSFPromptQuestion, out l_bDefaultOptionExists);
								}
							}
							else
							{
								l_eResult += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error,
									"Unable to find Default Option CheckBox control in OnSaveServiceFieldPromptQuestionOption().");
							}

							if(l_eResult.IsSuccess)
							{
								//Check whether the default Option is already selected
								if(!l_bDefaultOptionExists)
								{
									try 
									{
										//If Add occured
										if(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW) == null)
										{
											l_dtSFPromptQuestion.Rows.Add(
												Converter.CastToString(GetControlValueContaining(m_OPTIONTEXTEditBox)),
												Converter.CastToDouble(GetControlValueContaining(m_OPTIONVALUEEditBox)),                                
												((Convert.ToBoolean(GetControlValueContaining(m_DEFAULTOPTIONCheckBox)))? "Y" : "N"),
												Converter.CastToInt(l_dtSFPromptQuestion.Compute("MAX(gcPromptQuestionOrder)", null)) + 1,
												Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFORNEWROW)),
												eActionMode.ADD
												);
										}
										else  //Change Occured
										{
											DataRow	l_drSFPromptQuestion = l_dtSFPromptQuestion.Rows.Find(Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW)));

											if(l_drSFPromptQuestion != null)
											{  
												l_drSFPromptQuestion["gcOptionText"]	= Converter.CastToString(GetControlValueContaining(m_OPTIONTEXTEditBox));
												l_drSFPromptQuestion["gcOptionValue"]	= Converter.CastToDouble(GetControlValueContaining(m_OPTIONVALUEEditBox));
												l_drSFPromptQuestion["gcDefault"]		= ((Convert.ToBoolean(GetControlValueContaining(m_DEFAULTOPTIONCheckBox)))? "Y" : "N");

												if(Converter.CastToString(l_drSFPromptQuestion["gcActionMode"]) != Converter.CastToString(eActionMode.ADD))
												{
													l_drSFPromptQuestion["gcActionMode"]	= eActionMode.UPDATE;
												}
											}
											else
											{
												l_eResult += new Result(this,0, ResultSeverity.Error, 
																		"Unable to find row in OnSaveServiceFieldPromptQuestionOption().");
											}
										}

										// AcceptChanges resets row states to Unchanged.
										// ValidateDefaultOption skips Modified rows, so accepting
										// here lets the next check see rows edited in this
										// session. The add or update intent stays in gcActionMode.
										l_dtSFPromptQuestion.AcceptChanges();

										//Save the gridtable as new values are added.
										SaveStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable, l_dtSFRBoptionHelp);
										SaveStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable, l_dtSFPromptQuestion);

										//Clean the State variables
										SaveStateValue(m_SVRBOPTIONKEYFOREXISTINGROW, null);
										SaveStateValue(m_SVRBOPTIONKEYFORNEWROW, null);
									}
									catch
									{
										l_eResult += new Result(this,0, ResultSeverity.Error, 
																"Unable to Edit data in OnSaveServiceFieldPromptQuestionOption().");
									}
									
									// The dialog is closed even when the edit above failed, and
									// the error is still returned.
									l_eResult += CloseModalView("OnClosePromptQuestionOption");
								}
								else
								{
									l_eResult += DisplayMessage(m_REPEATEDDEFAULTOPTION, CmdShowMessageBox.MessageBoxType.OK, null);
								}
							}
						}
						else
						{
							l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Null Session value in OnSaveServiceFieldPromptQuestionOption()");
						}

					}

				}
				else
				{
					l_eResult += DisplayMessage(m_REQUIREDSERVICEOPTIONTEXT, CmdShowMessageBox.MessageBoxType.OK, this.m_OPTIONTEXTEditBox);
				}
			}

			return l_eResult;
		}

		/// <summary>
		/// HTTP-callable event to Close the Prompt question page.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnClosePromptQuestionOption()
		{
			Result		l_eResult = Result.Success;

			DataTable	l_dtSFPromptQuestionDisplay = null;
			
			l_eResult += LoadPropmtOptionQuestionDataTable(out l_dtSFPromptQuestionDisplay);

			if(l_eResult.IsSuccess)
			{
				GridState gsPromptQuestion = GetControlValueContaining(m_PROMPTQUESTIONOPTIONGrid) as GridState;

				if(gsPromptQuestion != null)
				{
					l_eResult += gsPromptQuestion.AddData(l_dtSFPromptQuestionDisplay);
				}
			}

			return l_eResult;
		}
		/// <summary>
		/// HTTP-callable event to update a existing row in a grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowChangePromptQuestionOption(params object[]	p_objRBOptionKey)
		{
			Result		l_eResult = Result.Success;

			//Save the New key for the row
			SaveStateValue(m_SVRBOPTIONKEYFOREXISTINGROW, p_objRBOptionKey[0]);
			
			DataTable l_dtSFPromptQuestion = GetStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable) as DataTable;

			if(l_dtSFPromptQuestion != null)
			{
				l_eResult += CheckForReArrangePromptQuestiongrid(l_dtSFPromptQuestion);

				if(l_eResult.IsSuccess)
				{
					//Set the next page to be rendered
					SaveStateValue( m_SVPAGETOOPEN, "PromptQuestionOption");

					l_eResult += base.OpenModalWindow(this.PagePath + "/" + m_PROMPTQUESTIONOPTIONPAGE, 
						m_WIDTHQUESTIONPage,
						m_HEIGHTQUESTIONPage,
						m_PROMPTQUESTIONOPTIONPAGETITLE);
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Null Session value in OnRowChangePromptQuestionOption()");
			}

			return l_eResult;
		}
		
		/// <summary>
		/// Event fired when user clicks Yes for confirmation box being asked for deleting a grid row.
		/// </summary>
		public Result OnConfirmDeletePromptQuestionOption(params object[] objYesNo)
		{
			Result		l_eResult = Result.Success;
			
			DataTable	l_dtSFPromptQuestion = GetStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable) as DataTable;

			if(l_dtSFPromptQuestion != null)
			{
				// Grid order is captured here too, so a reorder the user made before deleting is
				// not lost.
				l_eResult += CheckForReArrangePromptQuestiongrid(l_dtSFPromptQuestion);

				if(l_eResult.IsSuccess)
				{
					// An empty answer array does nothing. Any answer other than "Yes" just
					// refreshes the options grid.
					if (objYesNo.Length > 0)
					{
						if (Converter.CastToString(objYesNo[0]).Equals("Yes"))
						{
							//Delete the record from the Grid
							try 
							{
								//Get the DELETED Key from session.
								int l_iPQKey = Converter.CastToInt(GetStateValue(m_SVDELETEDKEY));

								DataRow	    l_drSFPromptQuestion = l_dtSFPromptQuestion.Rows.Find(l_iPQKey);

								if(l_drSFPromptQuestion != null)
								{   
									l_drSFPromptQuestion.BeginEdit();

									// Unsaved options are removed outright, and saved ones are
									// marked DELETE for the save, in the same way as in the value
									// grid.
									if(Converter.CastToString(l_drSFPromptQuestion["gcActionMode"]) == Converter.CastToString(eActionMode.ADD))
									{
										l_drSFPromptQuestion.Delete();
									}
									else
									{
										l_drSFPromptQuestion["gcActionMode"] = eActionMode.DELETE;
									}
									
									l_drSFPromptQuestion.EndEdit();        												
									l_dtSFPromptQuestion.AcceptChanges();
								}
								else
								{
									l_eResult += new Result(this,0, ResultSeverity.Error, 
															"Unable to find row in OnRowDeletePromptQuestionOption().");
								}

								//Save the Updated data back to session
								SaveStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable, l_dtSFPromptQuestion);

								//NOw it is supposed to delete all the records from the Annotation
								//grid which is related to the optionkey

								//Get the RB Option help data table from the Session.
								DataTable l_dtSFRBOptionHelp	= GetStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable) as DataTable;

								if(l_dtSFRBOptionHelp != null)
								{
									// Help links that belong to the removed option follow the same
									// rule, so no link is left pointing at a deleted option. Rows
									// already physically deleted are skipped, because reading a
									// deleted row's fields throws.
									foreach(DataRow l_drSFRBOptionHelp in l_dtSFRBOptionHelp.Rows)
									{
										if(l_drSFRBOptionHelp.RowState != DataRowState.Deleted)
										{
											// The keys are compared as strings, which works for
											// both int and boxed values.
											if(Converter.CastToString(l_drSFRBOptionHelp["gcRBHelpRBOKey"]) == Converter.CastToString(l_iPQKey))
											{
												l_drSFRBOptionHelp.BeginEdit();

												if(Converter.CastToString(l_drSFRBOptionHelp["gcActionMode"]) == Converter.CastToString(eActionMode.ADD))
												{
													l_drSFRBOptionHelp.Delete();
												}
												else
												{
													l_drSFRBOptionHelp["gcActionMode"] = eActionMode.DELETE;
												}
                                    
												l_drSFRBOptionHelp.EndEdit();
											}
										}
									}


									//Save the grid back to session
									SaveStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable, l_dtSFRBOptionHelp);

									//Clean the State variables
									SaveStateValue(m_SVDELETEDKEY, null);
								}
								else
								{
									l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error,
										"Null Session value in OnConfirmDeletePromptQuestionOption()");
								}
							}
							catch(Exception ex)
							{
								l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, "Unable to delete row in OnConfirmDeletePromptQuestionOption()" + ex.Message);
								return l_eResult;
							}                        
						}
						else
						{
							l_eResult += OnClosePromptQuestionOption();
						}
					}

				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
										"Null Session value in OnConfirmDeletePromptQuestionOption.()");
			}
     
			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable method to start the delete row confirmation event
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowDeletePromptQuestionOption()
		{
			Result		l_eResult = Result.Success;

			//Get the value of the defalut value grid.
			GridState l_gsPQOption = GetControlValueContaining(m_PROMPTQUESTIONOPTIONGrid) as GridState;

			if(l_gsPQOption != null)
			{
				// The key is kept in session state because the actual delete happens in a later
				// callback, after the user confirms.
				SaveStateValue(m_SVDELETEDKEY, l_gsPQOption.DeletedKeys[0]);

				l_eResult += DisplayMessage(m_DELETEPROMPTQUESTIONOPTIONCONFIRMATION, CmdShowMessageBox.MessageBoxType.OKCancel, null);
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
										"Null Session value in OnRowDeletePromptQuestionOption().");
			}
			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable method to add a new data row for the Prompt Question option Help grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowAddRBOptionHelp()
		{
			Result		l_eResult = Result.Success;

			DataTable	l_dtSFRBoptionHelp	= GetStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable) as DataTable;

			if(l_dtSFRBoptionHelp != null)
			{
				GridState l_gsPQOHelpLinks = GetControlValueContaining(m_PROMPTQUESTIONOPTIONHELPLINKSGrid) as GridState;
		
				if(l_gsPQOHelpLinks != null)
				{
					if(l_gsPQOHelpLinks.AddedRows.Count > 0)
					{
						// The link is tied to the option being edited or, in add mode, to the
						// reserved new option key.
						int l_iRBOptionKey = NullDefault.IntDefault;
			
						if(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW) != null)
						{
							l_iRBOptionKey = Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW));
						}
						else
						{
							l_iRBOptionKey = Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFORNEWROW));				
						}

						l_eResult += CheckForReArrangeRBOptionHelp (l_dtSFRBoptionHelp, l_gsPQOHelpLinks);

						if (l_eResult.IsSuccess)	
						{
							try
							{
								l_dtSFRBoptionHelp.Rows.Add(
									Converter.CastToString(l_gsPQOHelpLinks.AddedRows[0].Cells[ "gcRBHelpLinkText" ].Value),
									Converter.CastToString(l_gsPQOHelpLinks.AddedRows[0].Cells[ "gcRBHelpKnowledgeBaseDescription" ].Value),                                
									Converter.CastToInt(l_gsPQOHelpLinks.AddedRows[0].Cells[ "gcRBHelpKnowledgeBaseID" ].Value),

									// Check if the Grid Data has been loaded. Since when we add header and zero row records.
									(l_gsPQOHelpLinks.Data == null) ? 0 : Converter.CastToInt(l_gsPQOHelpLinks.Data.Table.Compute("MAX(gcRBHelpDisplayOrder)", null)) + 1,   
									
									Converter.CastToInt(l_dtSFRBoptionHelp.Compute("MAX(gcRBHelpLinkKey)", "gcRBHelpLinkKey < 1000")) + 1,
									l_iRBOptionKey,
									eActionMode.ADD);
								SaveStateValue( m_SVSERVICEFIELDRBOPTIONHELPDataTable, l_dtSFRBoptionHelp );

							}
							catch
							{
								l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
									"Unable to add rows in Datatable in OnRowAddRBOptionHelp().");
							}
						}
					}
				}
				else
				{
					l_eResult += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, 
						"Unable to retrieve GridState in OnRowAddRBOptionHelp().");
				}

				if(l_eResult.IsSuccess)
				{
					DataTable		l_dtSFRBoptionHelpDisplay	= null;

					l_eResult += LoadServiceFieldRBOptionHelpGrid(out l_dtSFRBoptionHelpDisplay);

					// The refreshed grid shows only the links of the current option, filtered by
					// LoadServiceFieldRBOptionHelpGrid.
					l_eResult += l_gsPQOHelpLinks.AddData( l_dtSFRBoptionHelpDisplay );

				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Null Session value in OnRowAddServiceFieldValue()");
			}

			return l_eResult;

		}

		/// <summary>
		/// HTTP-Callable method to delete a data row for the Prompt Question option Help Grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowDeleteRBOptionHelp()
		{
			Result		l_eResult = Result.Success;

			GridState l_gsPQOHelpLinks = GetControlValueContaining(m_PROMPTQUESTIONOPTIONHELPLINKSGrid) as GridState;

			if(l_gsPQOHelpLinks != null)
			{
				DataTable	l_dtSFRBoptionHelp	= GetStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable) as DataTable;

				if(l_dtSFRBoptionHelp != null)
				{
					l_eResult += CheckForReArrangeRBOptionHelp (l_dtSFRBoptionHelp, l_gsPQOHelpLinks);

					if (l_eResult.IsSuccess)	
					{
						// Only the first deleted key is handled.
						DataRow l_drSFRBoptionHelp = l_dtSFRBoptionHelp.Rows.Find(l_gsPQOHelpLinks.DeletedKeys[0]);

						if(l_drSFRBoptionHelp != null)
						{                            
							// An unsaved link is removed outright. A saved link is marked DELETE
							// so that the save removes it.
							if(Converter.CastToString(l_drSFRBoptionHelp["gcActionMode"]) == Converter.CastToString(eActionMode.ADD))
							{
								l_drSFRBoptionHelp.Delete();
							}
							else
							{
								l_drSFRBoptionHelp["gcActionMode"] = eActionMode.DELETE;
							}

							SaveStateValue( m_SVSERVICEFIELDRBOPTIONHELPDataTable, l_dtSFRBoptionHelp );						
						}
						else
						{
							l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
								"Unable to find row in OnRowDeleteRBOptionHelp().");
						}
					}

					if (l_eResult.IsSuccess)	
					{
						DataTable	l_dtSFRBoptionHelpDisplay	= null;

						l_eResult += LoadServiceFieldRBOptionHelpGrid(out l_dtSFRBoptionHelpDisplay);

						if(l_eResult.IsSuccess)
						{
							l_eResult += l_gsPQOHelpLinks.AddData(l_dtSFRBoptionHelpDisplay);
						}
					}
				}
				else
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error,
						"Null Session value in OnRowDeleteRBOptionHelp()");
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, 
					"Unable to retrieve GridState in OnRowDeleteRBOptionHelp().");
			}

			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable method to update a data row for the Prompt Question option Grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowChangeRBOptionHelp()
		{
			Result		l_eResult = Result.Success;
			
			GridState l_gsPQOHelpLinks = GetControlValueContaining(m_PROMPTQUESTIONOPTIONHELPLINKSGrid) as GridState;

			if(l_gsPQOHelpLinks != null)
			{
				if(l_gsPQOHelpLinks.UpdatedRows.Count > 0)
				{
					DataTable	l_dtSFRBoptionHelp	= GetStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable) as DataTable;

					if(l_dtSFRBoptionHelp != null)
					{
						l_eResult += CheckForReArrangeRBOptionHelp (l_dtSFRBoptionHelp, l_gsPQOHelpLinks);

						if (l_eResult.IsSuccess)	
						{
							try 
							{
								DataRow	l_drSFRBoptionHelp = l_dtSFRBoptionHelp.Rows.Find(
									l_gsPQOHelpLinks.UpdatedRows[0].Cells["gcRBHelpLinkKey"].Value);

								if(l_drSFRBoptionHelp != null)
								{
									l_drSFRBoptionHelp.BeginEdit();
									l_drSFRBoptionHelp["gcRBHelpLinkText"]					= Converter.CastToString(l_gsPQOHelpLinks.UpdatedRows[0].Cells["gcRBHelpLinkText"].Value);
									l_drSFRBoptionHelp["gcRBHelpKnowledgeBaseDescription"]	= Converter.CastToString(l_gsPQOHelpLinks.UpdatedRows[0].Cells["gcRBHelpKnowledgeBaseDescription"].Value);
									l_drSFRBoptionHelp["gcRBHelpKnowledgeBaseID"]			= Converter.CastToInt(l_gsPQOHelpLinks.UpdatedRows[0].Cells["gcRBHelpKnowledgeBaseID"].Value);

									if(Converter.CastToString(l_drSFRBoptionHelp["gcActionMode"]) != Converter.CastToString(eActionMode.ADD))
									{
										l_drSFRBoptionHelp["gcActionMode"]	= eActionMode.UPDATE;
									}

									l_drSFRBoptionHelp.EndEdit();
									SaveStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable, l_dtSFRBoptionHelp);
									
									DataTable	l_dtSFRBoptionHelpDisplay	= null;

									l_eResult += LoadServiceFieldRBOptionHelpGrid(out l_dtSFRBoptionHelpDisplay);

									if(l_eResult.IsSuccess)
									{
										l_eResult += l_gsPQOHelpLinks.AddData(l_dtSFRBoptionHelpDisplay);
									}
								}
								else
								{
									l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
										"Unable to find row in OnRowChangeRBOptionHelp().");
								}
							}
							catch
							{
								l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
									"Unable to change row in OnRowChangeRBOptionHelp().");
							}
						}
					}
					else
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error,
							"Null Session value in OnRowChangeRBOptionHelp()");
					}
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to retrieve gridstate in OnRowChangeRBOptionHelp().");
			}
			return l_eResult;
		}

		#endregion Prompt Question option events

		#region Service Field Help events

		/// <summary>
		/// HTTP-Callable method to add a new data row for the ServiceField Help grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowAddHelpLinks()
		{
			Result		l_eResult = Result.Success;
            
			//Get the value of the defalut value grid.
			GridState l_gsSFHelpLinks = GetControlValueContaining(m_HELPLINKSGrid) as GridState;

			if(l_gsSFHelpLinks != null)
			{	
				try 
				{
					if(l_gsSFHelpLinks.AddedRows.Count > 0)
					{
						DataTable l_dtSFHelpLinks = GetStateValue(m_SVSERVICEFIELDHELPLINKSDataTable) as DataTable;

						if(l_dtSFHelpLinks != null)
						{
							// The user's current grid order is stored before the new row is added.
							// Otherwise the rebuilt grid would show the old order.
							l_eResult += CheckForReArrangeHelpLinkGrid(l_dtSFHelpLinks);

							if (l_eResult.IsSuccess)	
							{
								try
								{
									l_dtSFHelpLinks.Rows.Add(
										Converter.CastToInt(l_dtSFHelpLinks.Compute("MAX(gcServiceFieldHelpLinkKey)", "gcServiceFieldHelpLinkKey < 1000")) + 1,
										Converter.CastToString(l_gsSFHelpLinks.AddedRows[0].Cells[ "gcLinkText" ].Value),
										Converter.CastToString(l_gsSFHelpLinks.AddedRows[0].Cells[ "gcKnowledgeBaseDescription" ].Value),                                
										Converter.CastToInt(l_gsSFHelpLinks.AddedRows[0].Cells[ "gcKnowledgeBaseKey" ].Value),                                
										Converter.CastToInt(l_dtSFHelpLinks.Compute("MAX(gcDisplayOrder)", null)) + 1,   
										eActionMode.ADD
										);
									//Save the dataTable to the session.
									SaveStateValue( m_SVSERVICEFIELDHELPLINKSDataTable, l_dtSFHelpLinks );
								}
								catch
								{
									l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
										"Unable to add rows in Datatable in OnRowAddHelpLinks().");
								}

								if(l_eResult.IsSuccess)
								{
									DataTable l_dtSFHelpLinksDisplay = null;

									//Load the Display table with Record to be Deleted filtered off
									l_eResult += LoadServiceFieldHelpDisplayDataTable(l_dtSFHelpLinks, out l_dtSFHelpLinksDisplay);

									if(l_eResult.IsSuccess)
									{
										l_eResult += l_gsSFHelpLinks.AddData (l_dtSFHelpLinksDisplay);
									}

								}
							}
						}
						else
						{
							l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Null Session value in OnRowAddHelpLinks().");
						}
					}
				}
				catch
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Unable to Add row in OnRowAddHelpLinks().");
				}
			}

			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable method to add a new data row for the ServiceField Help grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowAddMoveOutHelp()
		{
			Result		l_eResult = Result.Success;
            
			//Get the value of the defalut value grid.
			GridState l_gsSFMoveOutHelpLinks = GetControlValueContaining(m_MOVEOUTHELPLINKSGrid) as GridState;

			if(l_gsSFMoveOutHelpLinks != null)
			{	
				try 
				{
					if(l_gsSFMoveOutHelpLinks.AddedRows.Count > 0)
					{
						DataTable l_dtSFMoveOutHelpLinks = GetStateValue(m_SVMOVEOUTHELPDataTable) as DataTable;

						if(l_dtSFMoveOutHelpLinks != null)
						{
							// This mirrors OnRowAddHelpLinks for the move-out help table,
							// including the same key and order rules.
							l_eResult += CheckForReArrangeMoveOutHelpGrid(l_dtSFMoveOutHelpLinks);

							if (l_eResult.IsSuccess)	
							{
								try
								{
									l_dtSFMoveOutHelpLinks.Rows.Add(
										Converter.CastToInt(l_dtSFMoveOutHelpLinks.Compute("MAX(gcMoveOutHelpLinkKey)", "gcMoveOutHelpLinkKey < 1000")) + 1,
										Converter.CastToString(l_gsSFMoveOutHelpLinks.AddedRows[0].Cells[ "gcMoveOutLinkText" ].Value),
										Converter.CastToString(l_gsSFMoveOutHelpLinks.AddedRows[0].Cells[ "gcMoveOutKnowledgeBaseDescription" ].Value),                                
										Converter.CastToInt(l_gsSFMoveOutHelpLinks.AddedRows[0].Cells[ "gcMoveOutKnowledgeBaseKey" ].Value),                                
										Converter.CastToInt(l_dtSFMoveOutHelpLinks.Compute("MAX(gcMoveOutDisplayOrder)", null)) + 1,   
										eActionMode.ADD
										);
									//Save the dataTable to the session.
									SaveStateValue( m_SVMOVEOUTHELPDataTable, l_dtSFMoveOutHelpLinks );
								}
								catch
								{
									l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
										"Unable to add rows in Datatable in OnRowAddMoveOutHelp().");
								}

								if(l_eResult.IsSuccess)
								{
									DataTable l_dtSFMoveOutHelpLinksDisplay = null;

									//Load the Display table with Record to be Deleted filtered off
									l_eResult += LoadMoveOutHelpDisplayDataTable(l_dtSFMoveOutHelpLinks, out l_dtSFMoveOutHelpLinksDisplay);

									if(l_eResult.IsSuccess)
									{
										l_eResult += l_gsSFMoveOutHelpLinks.AddData (l_dtSFMoveOutHelpLinksDisplay);
									}

								}
							}
						}
						else
						{
							l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Null Session value in OnRowAddMoveOutHelp().");
						}
					}
				}
				catch
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Unable to Add row in OnRowAddMoveOutHelp().");
				}
			}

			return l_eResult;
		}
		/// <summary>
		/// HTTP-Callable method to edit an existing data row for the ServiceField Help grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowChangeHelpLinks()
		{
			Result		l_eResult = Result.Success;
            
			GridState l_gsSFHelpLinks = GetControlValueContaining( m_HELPLINKSGrid ) as GridState;

			if(l_gsSFHelpLinks != null)
			{
				if(l_gsSFHelpLinks.UpdatedRows.Count > 0)
				{
					DataTable l_dtSFHelpLinks = GetStateValue(m_SVSERVICEFIELDHELPLINKSDataTable) as DataTable;

					if(l_dtSFHelpLinks != null)
					{
						l_eResult += CheckForReArrangeHelpLinkGrid(l_dtSFHelpLinks);

						if (l_eResult.IsSuccess)	
						{
							try 
							{
								DataRow	l_drSFHelpLinks = l_dtSFHelpLinks.Rows.Find(l_gsSFHelpLinks.UpdatedRows[0].Cells["gcServiceFieldHelpLinkKey"].Value);

								if(l_drSFHelpLinks != null)
								{
									l_drSFHelpLinks.BeginEdit();
									l_drSFHelpLinks["gcLinkText"]					= Converter.CastToString(l_gsSFHelpLinks.UpdatedRows[0].Cells["gcLinkText"].Value);
									l_drSFHelpLinks["gcKnowledgeBaseDescription"]	= Converter.CastToString(l_gsSFHelpLinks.UpdatedRows[0].Cells["gcKnowledgeBaseDescription"].Value);
									l_drSFHelpLinks["gcKnowledgeBaseKey"]			= Converter.CastToInt(l_gsSFHelpLinks.UpdatedRows[0].Cells["gcKnowledgeBaseKey"].Value);

									// Rows added in this session stay ADD, and all other rows
									// become UPDATE.
									if(Converter.CastToString(l_drSFHelpLinks["gcActionMode"]) != Converter.CastToString(eActionMode.ADD))
									{
										l_drSFHelpLinks["gcActionMode"]	= eActionMode.UPDATE;
									}
								}
								else
								{
									l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
										"Unable to change row in OnRowChangeHelpLinks()");
								}

								//Load the Display table with Record to be Deleted filtered off
								if (l_eResult.IsSuccess)	
								{
									DataTable l_dtSFHelpLinksDisplay = null;

									l_eResult += LoadServiceFieldHelpDisplayDataTable(l_dtSFHelpLinks, out l_dtSFHelpLinksDisplay);

									if(l_eResult.IsSuccess)
									{
										l_eResult += l_gsSFHelpLinks.AddData (l_dtSFHelpLinksDisplay);
									}
								}
							}
							catch
							{
								l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
									"Unable to Add row in OnRowChangeHelpLinks()");
							}

							//Save the dataTable to the session.
							SaveStateValue( m_SVSERVICEFIELDHELPLINKSDataTable, l_dtSFHelpLinks );
						}
					}
					else
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Null Session value in OnRowChangeHelpLinks()");
					}
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, 
					"Unable to retrieve GridState in OnRowChangeHelpLinks().");
			}

			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable method to edit an existing data row for the MoveOut Help grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowChangeMoveOutHelp()
		{
			Result		l_eResult = Result.Success;
            
			GridState 	l_gsSFMoveOutHelpLinks = GetControlValueContaining( m_MOVEOUTHELPLINKSGrid ) as GridState;

			if(l_gsSFMoveOutHelpLinks != null)
			{
				if(l_gsSFMoveOutHelpLinks.UpdatedRows.Count > 0)
				{
					DataTable l_dtSFMoveOutHelpLinks = GetStateValue(m_SVMOVEOUTHELPDataTable) as DataTable;

					if(l_dtSFMoveOutHelpLinks != null)
					{
						l_eResult += CheckForReArrangeMoveOutHelpGrid(l_dtSFMoveOutHelpLinks);

						if (l_eResult.IsSuccess)	
						{
							try 
							{
								DataRow	l_drSFMoveOutHelpLinks = l_dtSFMoveOutHelpLinks.Rows.Find(l_gsSFMoveOutHelpLinks.UpdatedRows[0].Cells["gcMoveOutHelpLinkKey"].Value);

								if(l_drSFMoveOutHelpLinks != null)
								{
									l_drSFMoveOutHelpLinks.BeginEdit();
									l_drSFMoveOutHelpLinks["gcMoveOutLinkText"]					= Converter.CastToString(l_gsSFMoveOutHelpLinks.UpdatedRows[0].Cells["gcMoveOutLinkText"].Value);
									l_drSFMoveOutHelpLinks["gcMoveOutKnowledgeBaseDescription"]	= Converter.CastToString(l_gsSFMoveOutHelpLinks.UpdatedRows[0].Cells["gcMoveOutKnowledgeBaseDescription"].Value);
									l_drSFMoveOutHelpLinks["gcMoveOutKnowledgeBaseKey"]			= Converter.CastToInt(l_gsSFMoveOutHelpLinks.UpdatedRows[0].Cells["gcMoveOutKnowledgeBaseKey"].Value);

									if(Converter.CastToString(l_drSFMoveOutHelpLinks["gcActionMode"]) != Converter.CastToString(eActionMode.ADD))
									{
										l_drSFMoveOutHelpLinks["gcActionMode"]	= eActionMode.UPDATE;
									}
								}
								else
								{
									l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
										"Unable to change row in OnRowChangeMoveOutHelp()");
								}

								//Load the Display table with Record to be Deleted filtered off
								if (l_eResult.IsSuccess)	
								{
									DataTable l_dtSFMoveOutHelpLinksDisplay = null;

									l_eResult += LoadMoveOutHelpDisplayDataTable(l_dtSFMoveOutHelpLinks, out l_dtSFMoveOutHelpLinksDisplay);

									if(l_eResult.IsSuccess)
									{
										l_eResult += l_gsSFMoveOutHelpLinks.AddData (l_dtSFMoveOutHelpLinksDisplay);
									}
								}
							}
							catch
							{
								l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
									"Unable to Add row in OnRowChangeMoveOutHelp()");
							}

							//Save the dataTable to the session.
							SaveStateValue( m_SVMOVEOUTHELPDataTable, l_dtSFMoveOutHelpLinks );
						}
					}
					else
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Null Session value in OnRowChangeMoveOutHelp()");
					}
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, 
					"Unable to retrieve GridState in OnRowChangeMoveOutHelp().");
			}

			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable method to delete an existing data row for the On Delete grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowDeleteHelpLinks()
		{
			Result		l_eResult = Result.Success;

			GridState l_gsSFHelpLinks = GetControlValueContaining( m_HELPLINKSGrid ) as GridState;

			if(l_gsSFHelpLinks != null)
			{
				DataTable l_dtSFHelpLinks = GetStateValue(m_SVSERVICEFIELDHELPLINKSDataTable) as DataTable;

				if(l_dtSFHelpLinks != null)
				{
					l_eResult += CheckForReArrangeHelpLinkGrid(l_dtSFHelpLinks);

					if (l_eResult.IsSuccess)	
					{
						try 
						{
							DataRow	l_drSFHelpLinks = l_dtSFHelpLinks.Rows.Find(l_gsSFHelpLinks.DeletedKeys[0]);

							if(l_drSFHelpLinks != null)
							{                            
								// An unsaved link is removed outright, and a saved link is marked
								// DELETE for the save.
								if(Converter.CastToString(l_drSFHelpLinks["gcActionMode"]) == Converter.CastToString(eActionMode.ADD))
								{
									l_drSFHelpLinks.Delete();
								}
								else
								{
									l_drSFHelpLinks["gcActionMode"] = eActionMode.DELETE;
								}

								//Save the dataTable to the session.
								SaveStateValue( m_SVSERVICEFIELDHELPLINKSDataTable, l_dtSFHelpLinks );
							}
							else
							{
								l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
									"Unable to find row in OnRowDeleteHelpLinks().");
							}

							if (l_eResult.IsSuccess)	
							{
								DataTable l_dtSFHelpLinksDisplay = null;

								l_eResult += LoadServiceFieldHelpDisplayDataTable(l_dtSFHelpLinks, out l_dtSFHelpLinksDisplay);

								if(l_eResult.IsSuccess)
								{
									l_eResult += l_gsSFHelpLinks.AddData (l_dtSFHelpLinksDisplay);
								}
							}
						}
						catch
						{
							l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Unable to delete row in OnRowDeleteHelpLinks()");
						}
					}
				}
				else
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Null Session value in OnRowDeleteHelpLinks()");
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to delete row in OnRowDeleteHelpLinks().");
			}

			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable method to delete an existing data row for the On Delete grid.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnRowDeleteMoveOutHelp()
		{
			Result		l_eResult = Result.Success;

			GridState l_gsSFMoveOutHelpLinks = GetControlValueContaining( m_MOVEOUTHELPLINKSGrid ) as GridState;

			if(l_gsSFMoveOutHelpLinks != null)
			{
				DataTable l_dtSFMoveOutHelpLinks = GetStateValue(m_SVMOVEOUTHELPDataTable) as DataTable;

				if(l_dtSFMoveOutHelpLinks != null)
				{
					l_eResult += CheckForReArrangeMoveOutHelpGrid(l_dtSFMoveOutHelpLinks);

					if (l_eResult.IsSuccess)	
					{
						try 
						{
							DataRow	l_drSFMoveOutHelpLinks = l_dtSFMoveOutHelpLinks.Rows.Find(l_gsSFMoveOutHelpLinks.DeletedKeys[0]);

							if(l_drSFMoveOutHelpLinks != null)
							{                            
								if(Converter.CastToString(l_drSFMoveOutHelpLinks["gcActionMode"]) == Converter.CastToString(eActionMode.ADD))
								{
									l_drSFMoveOutHelpLinks.Delete();
								}
								else
								{
									l_drSFMoveOutHelpLinks["gcActionMode"] = eActionMode.DELETE;
								}

								//Save the dataTable to the session.
								SaveStateValue( m_SVMOVEOUTHELPDataTable, l_dtSFMoveOutHelpLinks );
							}
							else
							{
								l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
									"Unable to find row in OnRowDeleteMoveOutHelp().");
							}

							if (l_eResult.IsSuccess)	
							{
								DataTable l_dtSFMoveOutHelpLinksDisplay = null;

								l_eResult += LoadMoveOutHelpDisplayDataTable(l_dtSFMoveOutHelpLinks, out l_dtSFMoveOutHelpLinksDisplay);

								if(l_eResult.IsSuccess)
								{
									l_eResult += l_gsSFMoveOutHelpLinks.AddData (l_dtSFMoveOutHelpLinksDisplay);
								}
							}
						}
						catch
						{
							l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Unable to delete row in OnRowDeleteMoveOutHelp()");
						}
					}
				}
				else
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Null Session value in OnRowDeleteMoveOutHelp()");
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Unable to delete row in OnRowDeleteMoveOutHelp().");
			}

			return l_eResult;
		}

		#endregion Service Field Help links events

		#region KnowledgeBase page events

		/// <summary>
		/// HTTP-Callable method to open the Knowledge base page from the Service Field Help grid
		/// </summary>
		/// <returns>Result</returns>
		public Result OnClickKnowledgeBase()
		{
			Result		l_eResult = Result.Success;

			// Both knowledge base buttons share one close handler. The handler finds the calling
			// grid from the SourceID in the view context.
			l_eResult += CallChildApplet(m_KNOWLEDGEBASEApplet, new EventDelegate(this.OnCloseKnowledgeBase));

			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable method to open the Knowledge base page from the Move out Help grid
		/// </summary>
		/// <returns>Result</returns>
		public Result OnClickMoveOutKnowledgeBase()
		{
			Result		l_eResult = Result.Success;

			l_eResult += CallChildApplet(m_KNOWLEDGEBASEApplet, new EventDelegate(this.OnCloseKnowledgeBase));

			return l_eResult;
		}

		/// <summary>
		/// HTTP-Callable method to close the Knowledge base page
		/// </summary>
		/// <returns>Result</returns>
		public Result OnCloseKnowledgeBase(params object[] p_objKnowledgeBase)
		{
			Result l_eResult = Result.Success;

			if(p_objKnowledgeBase != null && p_objKnowledgeBase.Length > 0 && p_objKnowledgeBase[0] is GridState)
			{
				GridState	l_gsKnowledgeBase = (GridState)p_objKnowledgeBase[0];
				int	l_iKey = Converter.CastToInt(l_gsKnowledgeBase.SelectedKey);

				// Only a selected key above 1 is accepted. Any other key is reported as an error,
				// and no value is set.
				if(l_iKey > 1)
				{
					object l_oDescription = l_gsKnowledgeBase.SelectedRows[0].Cells["KnowledgeBase.Description"].Value;

					// The description is written to the control that raised the request. The key
					// is then written to that grid's key column.
					l_eResult += SetControlValueContaining(base.VContext.SourceID, l_oDescription);

					// Checked if the KnowledgeBase description is set.
					if (l_eResult.IsSuccess)
					{
						// The grid ID is the part of SourceID before the first '!'. For example,
						// "gdHelpLinks!row!col" becomes "gdHelpLinks".
						if(base.VContext.SourceID.Split('!')[0] == m_HELPLINKSGrid)//Service Field help
						{
							l_eResult += SetKnowledgeBaseKey(l_iKey, m_HELPLINKSGrid, "gcKnowledgeBaseKey");
						}
						else if(base.VContext.SourceID.Split('!')[0] == m_PROMPTQUESTIONOPTIONHELPLINKSGrid)//Prompt Question Option helpInfo
						{
							l_eResult += SetKnowledgeBaseKey(l_iKey, m_PROMPTQUESTIONOPTIONHELPLINKSGrid, "gcRBHelpKnowledgeBaseID");
						}
						else if(base.VContext.SourceID.Split('!')[0] == m_MOVEOUTHELPLINKSGrid)//Move Out help
						{
							l_eResult += SetKnowledgeBaseKey(l_iKey, m_MOVEOUTHELPLINKSGrid, "gcMoveOutKnowledgeBaseKey");
						}
					}
				}
				else
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error,"Unable to assign KnowledgeBase values to calling grid, error in OnCloseKnowledgeBase().");
				}
			}

			return l_eResult;
		}

		#endregion KnowledgeBase page events

		#endregion HTTP-Callable Methods 

		#endregion public Methods

		#region Private Methods

		/// <summary>
		/// Validates a Service Definition for having only one Default Prompt Qestion Option.
		/// </summary>
		/// <param name="p_dtPromptQuestion">The Data table to be checked for Default value.</param>
		/// <param name="p_bDefaultOptionExists">true if the value exists else false.</param> 
		/// <returns>Result</returns>
		private Result ValidateDefaultOption(DataTable p_dtPromptQuestion, out bool p_bDefaultOptionExists)
		{
			Result		l_eResult	   = Result.Success;
			bool		l_bDefaultOptionExists = false;
			
			int l_iKey = NullDefault.IntDefault;
			
			foreach(DataRow l_drPromptQuestion in p_dtPromptQuestion.Rows)
			{ 
				// Rows already physically deleted cannot be read and are skipped. Modified rows
				// are skipped as well, so this check only sees rows in the state of their last
				// AcceptChanges.
				if(l_drPromptQuestion.RowState != DataRowState.Deleted)
				{
					if(l_drPromptQuestion.RowState != DataRowState.Modified)
					{
						l_iKey  = NullDefault.IntDefault;

						// The option being saved is left out, so re-saving the current default
						// does not count as a second default.
						if(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW) == null)
						{
							l_iKey = Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFORNEWROW));
						}
						else
						{
							l_iKey = Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW));
						}

						// A clash is another option flagged "Y" that is not marked DELETE. The out
						// value true means a default already exists elsewhere.
						if(Converter.CastToString(l_drPromptQuestion["gcDefault"]) == "Y"
							&& Converter.CastToInt(l_drPromptQuestion["gcPromptQuestionRBOptionKey"]) != l_iKey
							&& Converter.CastToString(l_drPromptQuestion["gcActionMode"]) != Converter.CastToString(eActionMode.DELETE)
							)
						{
							l_bDefaultOptionExists = true;
							break;
						}
					}
				}
			}
			
			p_bDefaultOptionExists = l_bDefaultOptionExists;

			if(!l_eResult.IsSuccess)
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to validate Default value in ValidateDefaultOption().");
			}

			return l_eResult;
		}

		/// <summary>
		/// Validates a Service Definition for having only one Default Value.
		/// </summary>
		/// <param name="p_bIsValidDefaultValue">true-If its a valid default otherwise false.</param>
		/// <param name="p_bIsValidGridValue">true-If its a valid choice for default otherwise false</param>
		/// <returns>Result</returns>
		private Result ValidateRowsInRBOHelpGrid(out bool p_bIsValidDefaultValue, out bool p_bIsValidGridValue)
		{
			Result		l_eResult			= Result.Success;

			p_bIsValidDefaultValue				= true;
			p_bIsValidGridValue					= true;
          
			//If check box checked
			if(Converter.StringToBoolean(Converter.CastToString(GetControlValueContaining(m_VALIDATECheckBox))))
			{
				bool	l_bValidDefault = NullDefault.BoolDefault;
				bool	l_IsValid = true;

				DataTable l_dtServiceFieldValues = GetStateValue(m_SVSERVICEFIELDVALUEDataTable) as DataTable;
			
				if(l_dtServiceFieldValues != null)
				{
					// AcceptChanges drops the value rows that were physically deleted. A row in
					// the Deleted state would throw when Select reads it.
					l_dtServiceFieldValues.AcceptChanges();

					// Single quotes in the typed default are doubled so the Select filter stays
					// valid. For example, O'Neil becomes O''Neil. The default must match a value
					// row that is not marked DELETE.
					try
					{
						DataRow[] l_drServiceFieldValues = l_dtServiceFieldValues.Select("gcActionMode <> '" + Converter.CastToString(eActionMode.DELETE) + "' AND gcValue = '" + Converter.CastToString(GetControlValue("ebDefaultvalue")).Replace("'", "''") + "'");
				
						//Validation if default value is not in defaultv alue grid
						if(l_drServiceFieldValues.Length > 0)
						{
							l_bValidDefault = true;
						}
					}
					catch(EvaluateException)
					{
						// A default that is not a number matches no value, so it is refused
						// as an invalid default.
					}
				}

				p_bIsValidDefaultValue = l_bValidDefault;
			
				//Check if replicates in Value grid if there is Repeated Radio button options
				DataTable l_dtSFRBOption = GetStateValue( m_SVSERVICEFIELDPROMPTQUESTIONDataTable) as DataTable;
			
				if(l_dtSFRBOption != null)
				{
					try 
					{
						foreach(DataRow l_drSFRBOption in l_dtSFRBOption.Rows)
						{
							//Get the undeleted rows only-Default value IS Optional
							if(Converter.CastToString(l_drSFRBOption["gcActionMode"]) != Converter.CastToString(eActionMode.DELETE))
							{
								// Every prompt option value that is not marked DELETE must also
								// exist in the value grid. The first one that is missing stops the
								// loop.
								DataRow[] l_drSFValues = l_dtServiceFieldValues.Select("gcActionMode <> '" + Converter.CastToString(eActionMode.DELETE) + "' AND gcValue = '" + Converter.CastToString(l_drSFRBOption["gcOptionValue"]) + "'");
					
								if(l_drSFValues.Length < 1)
								{
									l_IsValid = false;
									break;
								}

							}
						}
					}
					catch
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Unable to validate Default value in ValidateRowsInRBOHelpGrid().");
					}
				}
				p_bIsValidGridValue = l_IsValid;

			}

			return l_eResult;
		}

		/// <summary>
		/// Common function to display messages from the Messagetable
		/// </summary>
		/// <param name="p_sMsgID">Message ID</param>
		/// <param name="p_msgType">Message Type</param>
		/// <param name="p_strControlID">Control ID</param>
		/// <returns>Result</returns>
		private Result DisplayMessage(string p_sMsgID, CmdShowMessageBox.MessageBoxType p_msgType, string p_strControlID)
		{
			Result		l_eResult = Result.Success;

			string l_sMsgText = NullDefault.StringDefault;

			if(ServerApplication.Strings != null)
			{
				l_eResult += ServerApplication.Strings.LoadLocalString(ref l_sMsgText
					, this, p_sMsgID);
			}

			if(l_eResult.IsSuccess && l_sMsgText != null && l_sMsgText.Length > 0)
			{
				// Every OK/Cancel box is a Yes/No confirmation. The message ID decides which
				// handler receives the answer: the close-page confirmation goes to
				// OnConfirmClosePromptQuestionPage, and every other confirmation goes to
				// OnConfirmDeletePromptQuestionOption.
				if(p_msgType == CmdShowMessageBox.MessageBoxType.OKCancel)
				{
					if(p_sMsgID == this.m_CLOSEPAGECONFIRMATION)
					{
						l_eResult += base.OpenMessageBox(l_sMsgText,
							p_msgType,
							ServerApplication.Strings.LoadLocalString("ServiceDefinition", this),
							"",
							new EventDelegate(OnConfirmClosePromptQuestionPage),
							CmdShowMessageBox.MessageBoxButton.YesNo);
					}
					else
					{
						l_eResult += base.OpenMessageBox(l_sMsgText,
						p_msgType,
						ServerApplication.Strings.LoadLocalString("ServiceDefinitionServiceFieldApplet_ServiceDefinition"),
						"",
						new EventDelegate(OnConfirmDeletePromptQuestionOption),
						CmdShowMessageBox.MessageBoxButton.YesNo);
					}
				}
				else
				{
					// When a control ID is given, the message is shown as a validation message on
					// that control instead of in a message box.
					if(p_strControlID != null)
					{
				
						l_eResult += base.Page.AddCommand(new CmdSetValidationMsg(p_strControlID,l_sMsgText));
					}
					else
					{
						l_eResult += base.OpenMessageBox( l_sMsgText, p_msgType, ServerApplication.Strings.LoadLocalString("ServiceDefinition", this) );                                
					}
				}
			}

			return l_eResult;
		}

		/// <summary>
		/// Starts the rendering of Prompt Question Option page on-screen allowing
		/// users to enter new Options, change existing Options and Help links and delete existing Options.
		/// </summary>
		/// <returns>Result</returns>
		private Result RenderPromptQuestionOptionSearchPage()
		{
			Result		l_eResult = Result.Success;

			// Edit mode fills the controls from the stored option row. Add mode starts with an
			// empty help grid of the right shape.
			if(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW) != null)
			{
				DataTable		l_dtSFPromptQuestion = GetStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable) as DataTable;

				if(l_dtSFPromptQuestion != null)
				{
					DataRow l_drPromptQuestion = l_dtSFPromptQuestion.Rows.Find(Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW)));
					if(l_drPromptQuestion != null)
					{
						l_eResult += SetControlValueContaining(m_OPTIONTEXTEditBox, l_drPromptQuestion["gcOptionText"]);
						l_eResult += SetControlValueContaining(m_OPTIONVALUEEditBox, Converter.CastToString(l_drPromptQuestion["gcOptionValue"]));
						// The string "Y" is turned into a checkbox state, and any other value
						// means unchecked.
						l_eResult += SetControlValueContaining(m_DEFAULTOPTIONCheckBox, Convert.ToBoolean(Converter.CastToString(l_drPromptQuestion["gcDefault"]) == "Y" ? 1 : 0));
					}
					else
					{
						l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
							"Unable to find row in RenderPromptQuestionOptionSearchPage().");
					}
				}
				else
				{
					l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
						"Null Session value in RenderPromptQuestionOptionSearchPage().");
				}

				if(l_eResult.IsSuccess)
				{
					//Load the Service Field RBOption Help links to the grid
					DataTable	l_dtSFRBoptionHelpDisplay	= null;

					l_eResult += LoadServiceFieldRBOptionHelpGrid(out l_dtSFRBoptionHelpDisplay);

					if(l_eResult.IsSuccess)
					{
						object l_oPQGrid = FindControl(m_PROMPTQUESTIONOPTIONHELPLINKSGrid);
						if (l_oPQGrid!=null)
						{
							((Grid)l_oPQGrid).AddData(l_dtSFRBoptionHelpDisplay);
						}
					}
				}
			}
			else
			{
				//Create the dataTable as new headers are added as new options are added
				DataTable	l_dtSFRBoptionHelp	= null;

				l_eResult += CreateServiceFieldRBOptionHelpDataTable(out l_dtSFRBoptionHelp);

				if(l_eResult.IsSuccess)
				{
					object l_oPQGrid = FindControl(m_PROMPTQUESTIONOPTIONHELPLINKSGrid);
					if (l_oPQGrid!=null)
					{
						((Grid)l_oPQGrid).AddData(l_dtSFRBoptionHelp);
					}
				}
			}

			return l_eResult;
		}

		/// <summary>
		/// Loads a service Prompt Question Option retrieved from the prompt question object into a data.
		/// </summary>
		/// <param name="p_objServiceFieldRBOptions">Prompt Question Option object.</param>
		/// <param name="p_dtPromptQuestion">The loaded Data Table.</param>
		/// <returns>Result</returns>
		private	Result LoadPropmtOptionQuestionDataTable(IServiceFieldRBOptionCollection p_objServiceFieldRBOptions, out DataTable p_dtPromptQuestion)
		{
			Result		l_eResult = Result.Success;

			DataTable l_dtTemp = new DataTable();

			l_eResult += CreatePromptQuestionDataTable( out l_dtTemp);

			if (l_eResult.IsSuccess)
			{
				try
				{
					foreach (IServiceFieldRBOption l_objServiceFieldRBOption in p_objServiceFieldRBOptions)
					{
						// The argument order must match CreatePromptQuestionDataTable: text,
						// value, default, order, key, action mode. Rows loaded from the store
						// start as NONE.
						l_dtTemp.Rows.Add(
							l_objServiceFieldRBOption.OptionText,
							l_objServiceFieldRBOption.Value,
							((l_objServiceFieldRBOption.IsDefault) ? "Y" : "N"),
							l_objServiceFieldRBOption.DisplayOrder,
							l_objServiceFieldRBOption.ServiceFieldRBOptionKey,
							eActionMode.NONE);
					}
				}
				catch
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Unable to add rows in Datatable in LoadPropmtOptionQuestionDataTable().");
				}

				// Accepting marks the loaded rows Unchanged, so later row-state checks treat them
				// as baseline data.
				l_dtTemp.AcceptChanges();	
			}
			p_dtPromptQuestion = l_dtTemp;
			return l_eResult;
		}

		/// <summary>
		/// Returns a data set that includes all the datatables for the Service Field
		/// </summary>
		/// <param name="p_dsServiceField">The dataset returned.</param>
		/// <returns>Result</returns>
		private	Result LoadServiceFieldDataSet(out DataSet p_dsServiceField)
		{
			Result		l_eResult = Result.Success;

			DataSet l_dsSF = new DataSet();

			try
			{
				DataTable l_dtSFValue = GetStateValue(m_SVSERVICEFIELDVALUEDataTable) as DataTable;

				if(l_dtSFValue != null)
				{
					// A table missing from session state is left out of the set rather than
					// failing the save.
					l_dsSF.Tables.Add(l_dtSFValue);
				}

				DataTable l_dtSFPromptQuestion = GetStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable) as DataTable;

				if(l_dtSFPromptQuestion != null)
				{
					l_dsSF.Tables.Add(l_dtSFPromptQuestion);
				}

				DataTable l_dtSFHelpLinks = GetStateValue(m_SVSERVICEFIELDHELPLINKSDataTable) as DataTable;

				if(l_dtSFHelpLinks != null)
				{
					l_dsSF.Tables.Add(l_dtSFHelpLinks);
				}

				DataTable	l_dtSFRBoptionHelp	= GetStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable) as DataTable;
				
				if(l_dtSFRBoptionHelp != null)
				{					
					l_dsSF.Tables.Add(l_dtSFRBoptionHelp);
				}

				DataTable l_dtSFMoveOutHelpLinks = GetStateValue(m_SVMOVEOUTHELPDataTable) as DataTable;

				if(l_dtSFMoveOutHelpLinks != null)
				{
					l_dsSF.Tables.Add(l_dtSFMoveOutHelpLinks);
				}

			}
			catch( System.Exception ex)
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Null Session value in LoadServiceFieldDataSet()" + ex.Message);
			}

			p_dsServiceField = l_dsSF;
			return l_eResult;
		}

		/// <summary>
		/// Loads Display Prompt Question data table with values other than the one marked for deletion.
		/// </summary>
		/// <param name="p_dtPromptQuestionDisplay">The display data table.</param>
		private	Result LoadPropmtOptionQuestionDataTable( out DataTable p_dtPromptQuestionDisplay)
		{
			Result		l_eResult = Result.Success;
			DataTable l_dtTemp = new DataTable();

			DataTable l_dtSFPromptQuestion = GetStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable) as DataTable;

			if(l_dtSFPromptQuestion != null)
			{
				l_eResult += CreatePromptQuestionDataTable( out l_dtTemp);
			
				if (l_eResult.IsSuccess)
				{
					try
					{
						foreach (DataRow l_drSFPromptQuestion in l_dtSFPromptQuestion.Rows)
						{
							// Options marked DELETE are hidden from the grid but kept in the
							// session table for the save.
							if(Converter.CastToString(l_drSFPromptQuestion["gcActionMode"]) != Converter.CastToString(eActionMode.DELETE))
							{
								l_dtTemp.Rows.Add(
									l_drSFPromptQuestion["gcOptionText"],
									l_drSFPromptQuestion["gcOptionValue"],
									l_drSFPromptQuestion["gcDefault"],
									l_drSFPromptQuestion["gcPromptQuestionOrder"],
									l_drSFPromptQuestion["gcPromptQuestionRBOptionKey"],
									l_drSFPromptQuestion["gcActionMode"]);
							}
						}
					}
					catch
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Unable to add rows in Datatable in LoadPropmtOptionQuestionDataTable().");
					}
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Null Session value in LoadPropmtOptionQuestionDataTable().");
			}
			p_dtPromptQuestionDisplay = l_dtTemp;

			return l_eResult;
		}

		/// <summary>
		/// Loads a Service Field values retrieved from the service object into a data table.
		/// </summary>
		/// <param name="p_objServiceFieldValues">Service Field Values object.</param>
		/// <param name="p_dtServiceFieldValues">The loaded Data Table without rows to be deleted.</param>
		/// <returns>Result</returns>
		private	Result LoadServiceFieldValuesDataTable(IServiceFieldValueCollection p_objServiceFieldValues, out DataTable p_dtServiceFieldValues)
		{
			Result		l_eResult = Result.Success;

			DataTable l_dtTemp = new DataTable();

			l_eResult += CreateServiceFieldValueDataTable( out l_dtTemp);

			if (l_eResult.IsSuccess)
			{
				try
				{
					foreach (IServiceFieldValue l_objServiceFieldValue in p_objServiceFieldValues)
					{
						l_dtTemp.Rows.Add(
							Converter.CastToDouble(l_objServiceFieldValue.Value),
							Converter.CastToString(l_objServiceFieldValue.Description),
							Converter.CastToInt(l_objServiceFieldValue.ServiceFieldValueKey),
							eActionMode.NONE);
					}
				}
				catch
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Unable to add rows in Datatable in LoadServiceFieldValuesDataTable().");
				}

				l_dtTemp.AcceptChanges();
			}
			p_dtServiceFieldValues = l_dtTemp;

			return l_eResult;
		}

		/// <summary>
		/// Validates a Service Definition for having only one Default Prompt Qestion Option.
		/// </summary>
		/// <param name="p_IsValidDefault">true if the value exists else false.</param> 
		/// <returns>Result</returns>
		private Result ValidateDefault(out bool p_IsValidDefault)
		{
			Result		l_eResult	   = Result.Success;
			bool		l_bIsValidDefault = true;
			//Holds the no of defaults
			int			l_iDefaultCount = NullDefault.IntDefault;	
			//Holds no of records
			int			l_iCount     = NullDefault.IntDefault;	

			DataTable l_dtSFPromptQuestion = GetStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable) as DataTable;

			if(l_dtSFPromptQuestion != null)
			{
				try
				{
					foreach(DataRow l_drSFPromptQuestion in l_dtSFPromptQuestion.Rows)
					{
						if(Converter.CastToString(l_drSFPromptQuestion["gcActionMode"]) != Converter.CastToString(eActionMode.DELETE))
						{
							l_iCount++;
							if(Converter.CastToString(l_drSFPromptQuestion["gcDefault"]) == "Y")
							{
								l_iDefaultCount++;
							}
						}
					}
				}
				catch
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Unable to Default value in ValidateDefault().");
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error,
									"Null Session value in ValidateDefault().");
			}

			if(l_eResult.IsSuccess)
			{
				// A field with no options passes this check. As soon as one option exists that is
				// not marked DELETE, at least one of them must be flagged "Y".
				if(l_iDefaultCount < 1 && l_iCount > NullDefault.IntDefault)
				{
					l_bIsValidDefault = false;
				}
				else
				{
					l_bIsValidDefault = true;
				}
			}

			p_IsValidDefault = l_bIsValidDefault;

			return l_eResult;
		}

		/// <summary>
		/// Validates a Service Definition for having a valid Field Title.
		/// </summary>
		/// <param name="p_bIsValidData">true if the value exists else false.</param> 
		/// <returns>Result</returns>
		private Result ValidateFieldTitle(out bool p_bIsValidData)
		{
			Result		l_eResult	   = Result.Success;
			bool		l_bIsValid = NullDefault.BoolDefault;

			// A title equal to NullDefault.StringDefault counts as missing.
			if(Converter.CastToString(GetControlValueContaining(m_FIELDTITLEEditBox)) == NullDefault.StringDefault)
			{
				l_bIsValid = false;
			}
			else
			{
				l_bIsValid = true;
			}

			p_bIsValidData = l_bIsValid;

			return l_eResult;
		}

		/// <summary>
		/// Loads Display Service Field Value data table with values other than the one marked for deletion.
		/// </summary>
		/// <param name="p_dtServiceFieldValues">The displayed data table.</param>
		/// <param name="p_dtServiceFieldValuesDisplay">The data table to be displayed.</param>
		private	Result LoadServiceFieldValuesDataTable( DataTable p_dtServiceFieldValues, out DataTable p_dtServiceFieldValuesDisplay)
		{
			Result		l_eResult = Result.Success;
			DataTable l_dtTemp = null;

			l_eResult += CreateServiceFieldValueDataTable( out l_dtTemp);
			
			if (l_eResult.IsSuccess)
			{
				try
				{
					foreach (System.Data.DataRow l_drServiceFieldValue in p_dtServiceFieldValues.Rows)
					{
						if(Converter.CastToString(l_drServiceFieldValue["gcActionMode"]) != Converter.CastToString(eActionMode.DELETE))
						{
							l_dtTemp.Rows.Add(
								Converter.CastToDouble(l_drServiceFieldValue["gcValue"]),
								Converter.CastToString(l_drServiceFieldValue["gcDescription"]),
								Converter.CastToInt(l_drServiceFieldValue["gcServiceFieldValueKey"]),
								Converter.CastToString(l_drServiceFieldValue["gcActionMode"]));
						}
					}
				}
				catch
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Unable to add rows in Datatable in LoadServiceFieldValuesDataTable().");
				}
			}
			p_dtServiceFieldValuesDisplay = l_dtTemp;

			return l_eResult;
		}

		/// <summary>
		/// Function to sort and re arrange the display order dataTable grids.
		/// </summary>
		/// <param name="p_dsServiceField">The dataset to be re sorted.</param>
		/// <returns>Result</returns>
		private	Result SetDisplayOrder(DataSet p_dsServiceField)
		{
			Result		l_eResult = Result.Success;

			try
			{
				foreach(DataTable l_dtOrder in p_dsServiceField.Tables)
				{
					//to check all the tables which have display order and link key columns
					string	l_sLinkKey = NullDefault.StringDefault;
					string	l_sDisplayOrder = NullDefault.StringDefault;
					DataRow[] l_drfound;

					// Each ordered table is named here together with its order column. Tables not
					// named here are skipped.
					if(l_dtOrder.TableName.Equals(m_SVSERVICEFIELDPROMPTQUESTIONDataTable))//Prompt Question option
					{
						l_sLinkKey		= "gcPromptQuestionOrder";
						l_sDisplayOrder = "gcPromptQuestionOrder";
					}
					else if(l_dtOrder.TableName.Equals(m_SVSERVICEFIELDHELPLINKSDataTable))//Help Links
					{
						l_sLinkKey		= "gcDisplayOrder";
						l_sDisplayOrder = "gcDisplayOrder";
					} 
					else if(l_dtOrder.TableName.Equals(m_SVMOVEOUTHELPDataTable))//Move Out-Help Links
					{
						l_sLinkKey		= "gcMoveOutDisplayOrder";
						l_sDisplayOrder = "gcMoveOutDisplayOrder";
					} 
					else if(l_dtOrder.TableName.Equals(m_SVSERVICEFIELDRBOPTIONHELPDataTable))//Prompt Option help links
					{
						l_sLinkKey		= "gcRBHelpDisplayOrder";
						l_sDisplayOrder = "gcRBHelpDisplayOrder";
					} 

					if(!l_sLinkKey.Equals(NullDefault.StringDefault))
					{
						//Get all undeleted rows sorted by display order from the tables
						if(l_dtOrder.TableName.Equals(m_SVSERVICEFIELDRBOPTIONHELPDataTable))
						{
							//Get the Service Field
							IServiceField l_objSF = base.CompList.GetByID(m_SERVICEFIELD) as IServiceField;
							//Sort the table for those which has Service field as the selected one.
							l_drfound = l_objSF == null ? null : l_dtOrder.Select("gcActionMode <> '" + eActionMode.DELETE + "' AND gcRBHelpRBOKey = '" + l_objSF.ServiceFieldKey + "'", l_sDisplayOrder + " ASC");
						}
						else
						{
							l_drfound = l_dtOrder.Select("gcActionMode <> '" + eActionMode.DELETE + "'", l_sDisplayOrder + " ASC");
						}
						// Rows not marked DELETE are renumbered in their current order, one step
						// at a time starting after NullDefault.IntDefault. This closes gaps such
						// as 2, 5, 9.
						int l_iDisplayOrder = NullDefault.IntDefault;
						foreach(DataRow l_drOrder in l_drfound)
						{
							l_iDisplayOrder ++;
							if(!l_drOrder[l_sDisplayOrder].Equals(l_iDisplayOrder))
							{
								//Set the new DisplayOrder			
								l_drOrder[l_sDisplayOrder] = l_iDisplayOrder;
								// Only rows still in NONE are promoted to UPDATE. ADD rows stay
								// ADD, so they are still inserted.
								if(l_drOrder["gcActionMode"].Equals(Converter.CastToString(eActionMode.NONE)))
								{						
									l_drOrder["gcActionMode"] = eActionMode.UPDATE;
								}
							}
						}
						//Save the Table with accepted changes
						l_dtOrder.AcceptChanges();
					}
				}


			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to sort Search Option DataTable in SetDisplayOrder().");
			}

			return l_eResult;
		}

		/// <summary>
		/// Function to Re arrange the display order dataTable grids.
		/// </summary>
		/// <param name="p_dtRBOptionHelp">The dataTable to be re sorted.</param>
		/// <param name="p_RBOptionKey">the RB Option based on which the data is to be sorted.</param>
		/// <returns>Result</returns>
		private	Result SetDisplayOrderForRBOptionHelp(DataTable p_dtRBOptionHelp, int p_RBOptionKey)
		{
			Result		l_eResult = Result.Success;

			try
			{
				//Sort the table for those which has Annotation grid as in the selected RBO.
				DataRow[] l_drfound  = p_dtRBOptionHelp.Select("gcActionMode <> '" + eActionMode.DELETE + "' AND gcRBHelpRBOKey = '" + p_RBOptionKey + "'", "gcRBHelpDisplayOrder" + " ASC");
				
				int l_iDisplayOrder = NullDefault.IntDefault;

				foreach(DataRow l_drRBOptionHelp in l_drfound)
				{
					l_iDisplayOrder++;
					if(!l_drRBOptionHelp["gcRBHelpDisplayOrder"].Equals(l_iDisplayOrder))
					{
						//Set the new DisplayOrder			
						l_drRBOptionHelp["gcRBHelpDisplayOrder"] = l_iDisplayOrder;
						if(l_drRBOptionHelp["gcActionMode"].Equals(Converter.CastToString(eActionMode.NONE)))
						{						
							l_drRBOptionHelp["gcActionMode"] = eActionMode.UPDATE;
						}
					}
				}
	
				//Save the Table with accepted changes
				p_dtRBOptionHelp.AcceptChanges();
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
				"Unable to sort Search Option DataTable in SetDisplayOrder().");
			}

			return l_eResult;
		}

		/// <summary>
		/// Loads a service field help LinKs retrieved from the Document object into a data.
		/// </summary>
		/// <param name="p_objServiceFieldHelps">Document object.</param>
		/// <param name="p_dtServiceFieldHelp">The loaded Data Table without rows to be deleted.</param>
		/// <returns>Result</returns>
		private	Result LoadServiceFieldHelpDataTable(IServiceFieldHelpCollection p_objServiceFieldHelps, out DataTable p_dtServiceFieldHelp)
		{
			Result		l_eResult = Result.Success;

			DataTable l_dtTemp = new DataTable();

			// A null collection yields an empty DataTable with no columns. Callers then add that
			// table to the grid and to session state.
			if(p_objServiceFieldHelps != null)
			{
				l_eResult += CreateServiceFieldHelpDataTable( out l_dtTemp);

				if (l_eResult.IsSuccess)
				{
					try
					{
						foreach (IServiceFieldHelp l_objServiceFieldHelp in p_objServiceFieldHelps)
						{
							l_dtTemp.Rows.Add(
								Converter.CastToInt(l_objServiceFieldHelp.ServiceFieldHelpKey),
								Converter.CastToString(l_objServiceFieldHelp.HelpLinkText),
								Converter.CastToString(l_objServiceFieldHelp.KnowledgeBase.Description),
								Converter.CastToInt(l_objServiceFieldHelp.KnowledgeBase.KnowledgeBaseKey),
								Converter.CastToInt(l_objServiceFieldHelp.DisplayOrder),
								eActionMode.NONE);
						}
					}
					catch
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Unable to add rows in Datatable in LoadServiceFieldHelpDataTable().");
					}

					l_dtTemp.AcceptChanges();	
				}
			}

			p_dtServiceFieldHelp = l_dtTemp;
			return l_eResult;
		}

		/// <summary>
		/// Loads a service field help LinKs retrieved from the Document object into a data.
		/// </summary>
		/// <param name="p_objMoveOutHelps">Document object.</param>
		/// <param name="p_dtMoveOutHelp">The loaded Data Table without rows to be deleted.</param>
		/// <returns>Result</returns>
		private Result LoadMoveOutHelpDataTable(IServiceFieldMoveOutHelpCollection p_objMoveOutHelps, out DataTable p_dtMoveOutHelp)
		{
			Result		l_eResult = Result.Success;

			DataTable l_dtTemp = new DataTable();

			if(p_objMoveOutHelps != null)
			{
				l_eResult += CreateMoveOutHelpDataTable( out l_dtTemp);

				if (l_eResult.IsSuccess)
				{
					try
					{
						foreach (IServiceFieldMoveOutHelp l_objMoveOutHelp in p_objMoveOutHelps)
						{
							l_dtTemp.Rows.Add(
								Converter.CastToInt(l_objMoveOutHelp.ServiceFieldMoveOutHelpKey),
								Converter.CastToString(l_objMoveOutHelp.HelpLinkText),
								Converter.CastToString(l_objMoveOutHelp.KnowledgeBase.Description),
								Converter.CastToInt(l_objMoveOutHelp.KnowledgeBase.KnowledgeBaseKey),
								Converter.CastToInt(l_objMoveOutHelp.DisplayOrder),
								eActionMode.NONE);
						}
					}
					catch
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Unable to add rows in Datatable in LoadMoveOutHelpDataTable().");
					}

					l_dtTemp.AcceptChanges();	
				}
			}

			p_dtMoveOutHelp = l_dtTemp;
			return l_eResult;
		}


		/// <summary>
		/// Loads Display Service Field Help data table with values other than the one marked for deletion.
		/// </summary>
		/// <param name="p_dtServiceFieldHelp">The displayed data table.</param>
		/// <param name="p_dtServiceFieldHelpDisplay">The data table to be displayed.</param>
		private	Result LoadServiceFieldHelpDisplayDataTable( DataTable p_dtServiceFieldHelp, out DataTable p_dtServiceFieldHelpDisplay)
		{
			Result		l_eResult = Result.Success;
			DataTable l_dtTemp = new DataTable();

			l_eResult += CreateServiceFieldHelpDataTable( out l_dtTemp);
			
			if (l_eResult.IsSuccess)
			{
				try
				{
					foreach (System.Data.DataRow l_drServiceFieldHelp in p_dtServiceFieldHelp.Rows)
					{
						if(Converter.CastToString(l_drServiceFieldHelp["gcActionMode"]) != Converter.CastToString(eActionMode.DELETE))
						{
							l_dtTemp.Rows.Add(
								Converter.CastToInt(l_drServiceFieldHelp["gcServiceFieldHelpLinkKey"]),
								Converter.CastToString(l_drServiceFieldHelp["gcLinkText"]),
								Converter.CastToString(l_drServiceFieldHelp["gcKnowledgeBaseDescription"]),
								Converter.CastToInt(l_drServiceFieldHelp["gcKnowledgeBaseKey"]),
								Converter.CastToInt(l_drServiceFieldHelp["gcDisplayOrder"]),
								Converter.CastToString(l_drServiceFieldHelp["gcActionMode"]));
						}
					}
				}
				catch
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Unable to add rows in Datatable in LoadServiceFieldHelpDisplayDataTable().");
				}
			}
			p_dtServiceFieldHelpDisplay = l_dtTemp;

			return l_eResult;
		}

		/// <summary>
		/// Loads Display Service Field MoveOut Help data table with values other than the one marked for deletion.
		/// </summary>
		/// <param name="p_dtMoveOutHelp">The displayed data table.</param>
		/// <param name="p_dtMoveOutHelpDisplay">The data table to be displayed.</param>
		private	Result LoadMoveOutHelpDisplayDataTable( DataTable p_dtMoveOutHelp, out DataTable p_dtMoveOutHelpDisplay)
		{
			Result		l_eResult = Result.Success;
			DataTable l_dtTemp = new DataTable();

			l_eResult += CreateMoveOutHelpDataTable( out l_dtTemp);
			
			if (l_eResult.IsSuccess)
			{
				try
				{
					foreach (System.Data.DataRow l_drMoveOutHelp in p_dtMoveOutHelp.Rows)
					{
						if(Converter.CastToString(l_drMoveOutHelp["gcActionMode"]) != Converter.CastToString(eActionMode.DELETE))
						{
							l_dtTemp.Rows.Add(
								Converter.CastToInt(l_drMoveOutHelp["gcMoveOutHelpLinkKey"]),
								Converter.CastToString(l_drMoveOutHelp["gcMoveOutLinkText"]),
								Converter.CastToString(l_drMoveOutHelp["gcMoveOutKnowledgeBaseDescription"]),
								Converter.CastToInt(l_drMoveOutHelp["gcMoveOutKnowledgeBaseKey"]),
								Converter.CastToInt(l_drMoveOutHelp["gcMoveOutDisplayOrder"]),
								Converter.CastToString(l_drMoveOutHelp["gcActionMode"]));
						}
					}
				}
				catch
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
						"Unable to add rows in Datatable in LoadMoveOutHelpDisplayDataTable().");
				}
			}
			p_dtMoveOutHelpDisplay = l_dtTemp;

			return l_eResult;
		}


		/// <summary>
		/// Creates the Promot Question Option DataTable
		/// </summary>
		/// <param name="p_dtPromptQuestion">The Created Prompt Question DataTable.</param>
		/// <returns>Result</returns>
		private	Result CreatePromptQuestionDataTable( out DataTable p_dtPromptQuestion)
		{
			Result		l_eResult = Result.Success;

			p_dtPromptQuestion = new DataTable(m_SVSERVICEFIELDPROMPTQUESTIONDataTable);

			try
			{
						p_dtPromptQuestion.Columns.Add(new DataColumn("gcOptionText",typeof(string)));
						p_dtPromptQuestion.Columns.Add(new DataColumn("gcOptionValue",typeof(decimal)));
						p_dtPromptQuestion.Columns.Add(new DataColumn("gcDefault",typeof(string)));
						p_dtPromptQuestion.Columns.Add(new DataColumn("gcPromptQuestionOrder",typeof(int)));
						p_dtPromptQuestion.Columns.Add(new DataColumn("gcPromptQuestionRBOptionKey",typeof(int)));

						DataColumn[] l_DC = new DataColumn[1];
						l_DC[0] = p_dtPromptQuestion.Columns["gcPromptQuestionRBOptionKey"];
						p_dtPromptQuestion.PrimaryKey = l_DC;

						p_dtPromptQuestion.Columns.Add(new DataColumn("gcActionMode",typeof(string)));
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to add columns in datatable in CreatePromptQuestionDataTable().");
			}
			
			return l_eResult;
		}

		/// <summary>
		/// Creates the Service Field Option DataTable
		/// </summary>
		/// <param name="p_dtServiceFieldValue">The Created Service Field Value DataTable.</param>
		/// <returns>Result</returns>
		private	Result CreateServiceFieldValueDataTable( out DataTable p_dtServiceFieldValue)
		{
			Result		l_eResult = Result.Success;

			p_dtServiceFieldValue = new DataTable(m_SVSERVICEFIELDVALUEDataTable);

			try
			{
				p_dtServiceFieldValue.Columns.Add(new DataColumn("gcValue",typeof(double)));
				p_dtServiceFieldValue.Columns.Add(new DataColumn("gcDescription",typeof(string)));
				p_dtServiceFieldValue.Columns.Add(new DataColumn("gcServiceFieldValueKey",typeof(int)));

				DataColumn[] l_DC = new DataColumn[1];
				l_DC[0] = p_dtServiceFieldValue.Columns["gcServiceFieldValueKey"];
				p_dtServiceFieldValue.PrimaryKey = l_DC;

				p_dtServiceFieldValue.Columns.Add(new DataColumn("gcActionMode",typeof(string)));
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
										"Unable to add columns in datatable in CreateServiceFieldValueDataTable().");
			}

			return l_eResult;
		}

		/// <summary>
		/// Based upon the Title Selected in the Parent Applet this helps in
		/// tracking the Display order of the Title
		/// </summary>
		/// <param name="p_iTitleOrder">An integer to hold the value</param>
		/// <returns>Result</returns>
		private Result GetTitleOrder(ref int p_iTitleOrder)
		{
			Result		l_eResult = Result.Success;

			if(GetStateValue(m_SVGROUPAREATITLE) != null)
			{
				switch(Converter.CastToString(GetStateValue(m_SVGROUPAREATITLE)))
				{
					case "Field Title 1" :
						p_iTitleOrder = 1;
						break;
					case "Field Title 2" :
						p_iTitleOrder = 2;
						break;
					case "Field Title 3" :
						p_iTitleOrder = 3;
						break;
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error,
					"Null Session value in GetTitleOrder()");
			}

			return l_eResult;
		}

		/// <summary>
		/// Helps in Setting the Page Title based upon the title selected in parent Page
		/// It also reterives the key of the page and stores in the session
		/// </summary>
		/// <param name="p_sTitle"></param>
		/// <param name="p_iServiceOptionsKey"></param>
		/// <param name="p_iServiceFieldKey"></param>
		/// <returns>Result</returns>
		private Result SetPageValues(string p_sTitle, int p_iServiceOptionsKey, int p_iServiceFieldKey)
		{
			Result		l_eResult = Result.Success;

			//Assign the Semi. Primary key
			IServiceField		l_objSF = (base.CompList.GetByID(m_SERVICEFIELD)) as IServiceField;
			
			if(l_objSF != null)
			{
				l_objSF.ServiceFieldKey = p_iServiceFieldKey;
			}
			this.SaveStateValue(m_SVGROUPAREATITLE, p_sTitle);
			this.SaveStateValue(m_SVSERVICEOPTIONKEY, p_iServiceOptionsKey);

			return l_eResult;
		}
		/// <summary>
		/// Creates the service field help Data Table
		/// </summary>
		/// <param name="p_dtServiceFieldHelp">The Created Service Field Help DataTable</param>
		/// <returns>Result</returns>
		private	Result CreateServiceFieldHelpDataTable( out DataTable p_dtServiceFieldHelp)
		{
			Result		l_eResult = Result.Success;

			p_dtServiceFieldHelp = new DataTable(m_SVSERVICEFIELDHELPLINKSDataTable);

			try
			{
				p_dtServiceFieldHelp.Columns.Add(new DataColumn("gcServiceFieldHelpLinkKey",typeof(int)));

				DataColumn[] l_DC = new DataColumn[1];
				l_DC[0] = p_dtServiceFieldHelp.Columns["gcServiceFieldHelpLinkKey"];
				p_dtServiceFieldHelp.PrimaryKey = l_DC;

				p_dtServiceFieldHelp.Columns.Add(new DataColumn("gcLinkText",typeof(string)));
				p_dtServiceFieldHelp.Columns.Add(new DataColumn("gcKnowledgeBaseDescription",typeof(string)));
				p_dtServiceFieldHelp.Columns.Add(new DataColumn("gcKnowledgeBaseKey",typeof(int)));
				p_dtServiceFieldHelp.Columns.Add(new DataColumn("gcDisplayOrder",typeof(int)));
				p_dtServiceFieldHelp.Columns.Add(new DataColumn("gcActionMode",typeof(string)));
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to add columns in datatable in CreateServiceFieldHelpDataTable().");
			}

			return l_eResult;
		}
		/// <summary>
		/// Creates the Move Out Help Table Object
		/// </summary>
		/// <param name="p_dtMoveOutHelp">The Created Move Out Help Table.</param>
		/// <returns>Result</returns>
		private	Result CreateMoveOutHelpDataTable( out DataTable p_dtMoveOutHelp)
		{
			Result		l_eResult = Result.Success;

			p_dtMoveOutHelp = new DataTable(m_SVMOVEOUTHELPDataTable);

			try
			{
				p_dtMoveOutHelp.Columns.Add(new DataColumn("gcMoveOutHelpLinkKey",typeof(int)));

				DataColumn[] l_DC = new DataColumn[1];
				l_DC[0] = p_dtMoveOutHelp.Columns["gcMoveOutHelpLinkKey"];
				p_dtMoveOutHelp.PrimaryKey = l_DC;

				p_dtMoveOutHelp.Columns.Add(new DataColumn("gcMoveOutLinkText",typeof(string)));
				p_dtMoveOutHelp.Columns.Add(new DataColumn("gcMoveOutKnowledgeBaseDescription",typeof(string)));
				p_dtMoveOutHelp.Columns.Add(new DataColumn("gcMoveOutKnowledgeBaseKey",typeof(int)));
				p_dtMoveOutHelp.Columns.Add(new DataColumn("gcMoveOutDisplayOrder",typeof(int)));
				p_dtMoveOutHelp.Columns.Add(new DataColumn("gcActionMode",typeof(string)));
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to add columns in datatable in CreateMoveOutHelpDataTable().");
			}

			return l_eResult;
		}

		/// <summary>
		/// Common function to set the KnowledgeBase values from the Knowledgebase grid
		/// </summary>
		/// <param name="p_iKnowledgeBaseKey">KnowledgeBase key</param>
		/// <param name="p_sGridID">SourceID of Calling Grid</param>
		/// <param name="p_sGridColumn">Column ID of the Calling Grid</param>
		/// <returns>Result</returns>
		private Result SetKnowledgeBaseKey(int p_iKnowledgeBaseKey, string p_sGridID, string p_sGridColumn)
		{
			Result l_eResult = Result.Success;
			GridState l_gState = null;
            
			try
			{
				IDictionaryEnumerator enumMatches = base.VContext.ControlValues.GetEnumerator();

				while (enumMatches.MoveNext())
				{
					if (Converter.CastToString(enumMatches.Key).Equals(p_sGridID)
						&& (enumMatches.Value is GridState))
					{
						l_gState = (GridState)enumMatches.Value;
						break;
					}
				}
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Error setting the KnowledgeBase Key in SetKnowledgeBaseKey().");
			}

			if (l_eResult.IsSuccess && (l_gState != null))
			{
				//Set the KnowledgeBase key in the Col+lection Grid control
				l_eResult += l_gState.SetCellValue("_EDITOR_RECORD_",
					l_gState.Columns[p_sGridColumn], p_iKnowledgeBaseKey);
			}

			return l_eResult;
		}

		/// <summary>
		/// Loads the Service Field RB Option Help Grid given the key for the Record.
		/// </summary>
		/// <param name="p_dtRBOptionHelpDisplay">The Display Data table</param>
		/// <returns>Result</returns>
		private	Result LoadServiceFieldRBOptionHelpGrid(out DataTable p_dtRBOptionHelpDisplay)
		{
			Result		l_eResult = Result.Success;

			DataTable l_dtTemp = new DataTable();

			DataTable	l_dtSFRBoptionHelp	= GetStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable) as DataTable;

			if(l_dtSFRBoptionHelp != null)
			{
				l_eResult += CreateServiceFieldRBOptionHelpDataTable( out l_dtTemp);

				if (l_eResult.IsSuccess)
				{
					try
					{
						foreach (DataRow l_drServiceFieldHelp in l_dtSFRBoptionHelp.Rows)
						{
							if(l_drServiceFieldHelp.RowState != DataRowState.Deleted)
							{
								if(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW) != null)
								{
									if(Converter.CastToInt(l_drServiceFieldHelp["gcRBHelpRBOKey"]) == Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW))
										&& Converter.CastToString(l_drServiceFieldHelp["gcActionMode"]) != Converter.CastToString(eActionMode.DELETE))
									{
										l_dtTemp.Rows.Add(
											Converter.CastToString(l_drServiceFieldHelp["gcRBHelpLinkText"]),
											Converter.CastToString(l_drServiceFieldHelp["gcRBHelpKnowledgeBaseDescription"]),
											Converter.CastToInt(l_drServiceFieldHelp["gcRBHelpKnowledgeBaseID"]),
											Converter.CastToInt(l_drServiceFieldHelp["gcRBHelpDisplayOrder"]),
											Converter.CastToInt(l_drServiceFieldHelp["gcRBHelpLinkKey"]),
											Converter.CastToInt(l_drServiceFieldHelp["gcRBHelpRBOKey"]),
											Converter.CastToString(l_drServiceFieldHelp["gcActionMode"])
											);
									}
								}
								else
								{
									if(Converter.CastToInt(l_drServiceFieldHelp["gcRBHelpRBOKey"]) == Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFORNEWROW)))
									{
										l_dtTemp.Rows.Add(
											Converter.CastToString(l_drServiceFieldHelp["gcRBHelpLinkText"]),
											Converter.CastToString(l_drServiceFieldHelp["gcRBHelpKnowledgeBaseDescription"]),
											Converter.CastToInt(l_drServiceFieldHelp["gcRBHelpKnowledgeBaseID"]),
											Converter.CastToInt(l_drServiceFieldHelp["gcRBHelpDisplayOrder"]),
											Converter.CastToInt(l_drServiceFieldHelp["gcRBHelpLinkKey"]),
											Converter.CastToInt(l_drServiceFieldHelp["gcRBHelpRBOKey"]),
											Converter.CastToString(l_drServiceFieldHelp["gcActionMode"])
											);
									}
								}
							}
						}
					}
					catch(System.Exception ex)
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Unable to add rows in Datatable in LoadServiceFieldRBOptionHelpGrid()." + ex.Message);
					}
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Null Session value in LoadServiceFieldRBOptionHelpGrid()");
			}


			p_dtRBOptionHelpDisplay = l_dtTemp;
			return l_eResult;
		}

		/// <summary>
		/// Creates the service field RB option help Data Table
		/// </summary>
		/// <param name="p_dtRBOptionHelp">The Created Service Field RB Option Help DataTable</param>
		/// <returns>Result</returns>
		private	Result CreateServiceFieldRBOptionHelpDataTable( out DataTable p_dtRBOptionHelp)
		{
			Result		l_eResult = Result.Success;

			p_dtRBOptionHelp = new DataTable(m_SVSERVICEFIELDRBOPTIONHELPDataTable);

			try
			{
				p_dtRBOptionHelp.Columns.Add(new DataColumn("gcRBHelpLinkText",typeof(string)));
				p_dtRBOptionHelp.Columns.Add(new DataColumn("gcRBHelpKnowledgeBaseDescription",typeof(string)));
				p_dtRBOptionHelp.Columns.Add(new DataColumn("gcRBHelpKnowledgeBaseID",typeof(int)));
				p_dtRBOptionHelp.Columns.Add(new DataColumn("gcRBHelpDisplayOrder",typeof(int)));

				p_dtRBOptionHelp.Columns.Add(new DataColumn("gcRBHelpLinkKey",typeof(int)));
				DataColumn[] l_DC = new DataColumn[1];
				l_DC[0] = p_dtRBOptionHelp.Columns["gcRBHelpLinkKey"];
				p_dtRBOptionHelp.PrimaryKey = l_DC;

				p_dtRBOptionHelp.Columns.Add(new DataColumn("gcRBHelpRBOKey",typeof(int)));
				p_dtRBOptionHelp.Columns.Add(new DataColumn("gcActionMode",typeof(string)));
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to add columns in datatable in CreateServiceFieldRBOptionHelpDataTable().");
			}

			return l_eResult;
		}

		/// <summary>
		/// Loads the Service Field Value grid and its definition.
		/// </summary>
		/// <param name="p_iServiceFieldKey">The Service key.</param>
		/// <returns>Result</returns>
		private Result LoadServiceFieldValueGrid(int p_iServiceFieldKey)
		{
			Result		l_eResult	= Result.Success;

			IServiceFieldValueCollection	l_objSFValues = ServerApplication.NewComponent(m_SERVICEFIELDVALUESMoniker, this.CurrentUser) as IServiceFieldValueCollection;
			
			if (l_objSFValues != null)
			{
				l_objSFValues.ServiceField = p_iServiceFieldKey;
				l_eResult += l_objSFValues.Load();
					
				if (l_eResult.IsSuccess)
				{
					object l_oSFGrid = this.FindControl(m_SERVICEFIELDVALUEGrid);

					if (l_oSFGrid!=null)
					{
						DataTable l_dtTemp = null;

						l_eResult += LoadServiceFieldValuesDataTable(l_objSFValues, out l_dtTemp);
						
						if( l_eResult.IsSuccess)
						{
							//To save the session data
							this.SaveStateValue(m_SVSERVICEFIELDVALUEDataTable, l_dtTemp);
							l_eResult += ((Grid)l_oSFGrid).AddData(l_dtTemp);
						}
					}
				}
				else
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDLoad, ResultSeverity.Error, 
											"Unable to load ServiceFieldValues object in LoadServiceFieldValueGrid().");
				}  
			}
			else 
			{
				l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
										"Unable to create ServiceFieldValues object in LoadServiceFieldValueGrid().");
			}
			return l_eResult;
		}

		/// <summary>
		/// Loads the Service Field RB Option grid and its definition.
		/// The data grid will show the Service Field RB Option records for the Service Field Key
		/// specified in the group area, however if no group area is specified then the grid will
		/// be loaded with all of the Service Optionss in the table.
		/// </summary>
		/// <param name="p_iServiceFieldKey">The Service Service Key.</param>
		/// <returns>Result</returns>
		private Result LoadServiceFieldRBOptionGrid(int p_iServiceFieldKey)
		{
			Result		l_eResult	= Result.Success;

			IServiceFieldRBOptionCollection	l_objSFRBOptions = ServerApplication.NewComponent(m_SERVICEFIELDRBOPTIONSMoniker, this.CurrentUser) as IServiceFieldRBOptionCollection;
			
			if (l_objSFRBOptions != null)
			{
				l_objSFRBOptions.ServiceField = p_iServiceFieldKey;
				l_eResult += l_objSFRBOptions.Load();
					
				if (l_eResult.IsSuccess)
				{
					object l_oSFGrid = this.FindControl(m_PROMPTQUESTIONOPTIONGrid);
					if (l_oSFGrid!=null)
					{
						DataTable l_dtSFPromptQuestion = null;

						l_eResult += LoadPropmtOptionQuestionDataTable(l_objSFRBOptions, out l_dtSFPromptQuestion);
						
						if( l_eResult.IsSuccess)
						{
							//To save the session data
							this.SaveStateValue(m_SVSERVICEFIELDPROMPTQUESTIONDataTable, l_dtSFPromptQuestion);
							l_eResult += ((Grid)l_oSFGrid).AddData(l_dtSFPromptQuestion);
						}
					}
				}
			}
			else 
			{
				l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
					"Unable to load ServiceFieldRBOptions object in InitView().");
			}
			return l_eResult;
		}

		/// <summary>
		/// Loads the Service Field Help grid and its definition.
		/// The data grid will show the Service Field Help records.
		/// </summary>
		/// <param name="p_iServiceFieldKey">The Service Service Key.</param>
		/// <returns>Result</returns>
		private Result LoadServiceFieldHelpGrid(int p_iServiceFieldKey)
		{
			Result		l_eResult	= Result.Success;

			IServiceFieldHelpCollection	l_objSFHelps = ServerApplication.NewComponent(m_SERVICEFIELDHELPSMoniker, this.CurrentUser) as IServiceFieldHelpCollection;
			
			if (l_objSFHelps != null)
			{
				l_objSFHelps.ServiceField = p_iServiceFieldKey;
				l_eResult += l_objSFHelps.Load();
					
				if (l_eResult.IsSuccess)
				{
					object l_oSFGrid = this.FindControl(m_HELPLINKSGrid);

					if (l_oSFGrid!=null)
					{
						DataTable l_dtTemp = null;

						l_eResult += LoadServiceFieldHelpDataTable(l_objSFHelps, out l_dtTemp);
						
						if( l_eResult.IsSuccess)
						{
							//To save the session data
							this.SaveStateValue(m_SVSERVICEFIELDHELPLINKSDataTable, l_dtTemp);
							l_eResult += ((Grid)l_oSFGrid).AddData(l_dtTemp);
						}
					}
				}
				else
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDLoad, ResultSeverity.Error, 
						"Unable to load ServiceFieldHelps object in LoadServiceFieldHelpGrid().");
				}  
			}
			else 
			{
				l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
					"Unable to create ServiceFieldHelps object in LoadServiceFieldHelpGrid().");
			}
			return l_eResult;
		}

		/// <summary>
		/// Loads the Service Field MoveOut Help grid and its definition.
		/// The data grid will show the Service Field MoveOut Help records.
		/// </summary>
		/// <param name="p_iServiceFieldKey">The Service key.</param>
		/// <returns>Result</returns>
		private Result LoadMoveOutHelpGrid(int p_iServiceFieldKey)
		{
			Result		l_eResult	= Result.Success;

			IServiceFieldMoveOutHelpCollection	l_objSFMoveOutHelps = ServerApplication.NewComponent(m_SERVICEFIELDMOVEOUTHELPSMoniker, this.CurrentUser) as IServiceFieldMoveOutHelpCollection;
			
			if (l_objSFMoveOutHelps != null)
			{
				// Only the FIRSTLINEHELP move-out help entries are loaded into this grid.
				l_eResult += l_objSFMoveOutHelps.LoadServiceFieldMoveOutHelp(p_iServiceFieldKey, MoveOutHelpLines.FIRSTLINEHELP);
					
				if (l_eResult.IsSuccess)
				{
					object l_oSFGrid = this.FindControl(m_MOVEOUTHELPLINKSGrid);

					if (l_oSFGrid!=null)
					{
						DataTable l_dtTemp = null;

						l_eResult += LoadMoveOutHelpDataTable(l_objSFMoveOutHelps, out l_dtTemp);
						
						if( l_eResult.IsSuccess)
						{
							//To save the session data
							this.SaveStateValue(m_SVMOVEOUTHELPDataTable, l_dtTemp);
							l_eResult += ((Grid)l_oSFGrid).AddData(l_dtTemp);
						}
					}
				}
				else
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDLoad, ResultSeverity.Error, 
						"Unable to load ServiceFieldHelps object in LoadMoveOutHelpGrid().");
				}  
			}
			else 
			{
				l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
					"Unable to create ServiceFieldHelps object in LoadMoveOutHelpGrid().");
			}
			return l_eResult;
		}

		/// <summary>
		/// Loads the Service Field RB Option Help grid and its definition.
		/// The data grid will show the Service Field RB Option Help records for the Service Field Key
		/// specified in the group area, however if no group area is specified then the grid will
		/// be loaded with all of the Service Optionss in the table.
		/// </summary>
		/// <returns>Result</returns>
		private Result LoadServiceFieldRBOptionHelpGrid()
		{
			Result		l_eResult	= Result.Success;

			IServiceFieldRBOptionHelpCollection	l_objSFRBOptionHelps = ServerApplication.NewComponent (m_SERVICEFIELDRBOPTIONHELPSMoniker, this.CurrentUser) as IServiceFieldRBOptionHelpCollection;
			
			if (l_objSFRBOptionHelps != null)
			{
				DataTable	l_dtRBOptionHelp = null;
				l_eResult += l_objSFRBOptionHelps.Load();
				if (l_eResult.IsSuccess)
				{
					l_eResult += CreateServiceFieldRBOptionHelpDataTable(out l_dtRBOptionHelp);
				}

				if (l_eResult.IsSuccess)
				{
					try
					{
						foreach (IServiceFieldRBOptionHelp l_objSFRBOptionHelp in l_objSFRBOptionHelps)
						{
							l_dtRBOptionHelp.Rows.Add(
								Converter.CastToString(l_objSFRBOptionHelp.HelpLinkText),
								Converter.CastToString(l_objSFRBOptionHelp.KnowledgeBase.Description),
								Converter.CastToInt(l_objSFRBOptionHelp.KnowledgeBase.KnowledgeBaseKey),
								Converter.CastToInt(l_objSFRBOptionHelp.DisplayOrder),
								Converter.CastToInt(l_objSFRBOptionHelp.ServiceFieldRBOptionHelpKey),
								Converter.CastToInt(l_objSFRBOptionHelp.ServiceFieldRBOption.ServiceFieldRBOptionKey),
								eActionMode.NONE);
						}
					}
					catch
					{
						l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
							"Unable to add rows in Datatable in LoadServiceFieldRBOptionHelpGrid().");
					}
					
					l_dtRBOptionHelp.AcceptChanges();
					// The whole help table is kept in session state, and the dialog shows only the
					// rows of one option at a time.
					SaveStateValue(m_SVSERVICEFIELDRBOPTIONHELPDataTable, l_dtRBOptionHelp);
				} 
			}
			else 
			{
				l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error, 
					"Unable to load ServiceFieldHelps object in LoadServiceFieldRBOptionHelpGrid().");
			}

			return l_eResult;
		}

		/// <summary>
		/// Loads the service Field grid and its definition.
		/// The data grid will show the various data grids to be loaded in Service Field.
		/// </summary>
		/// <param name="p_iServiceFieldKey">The Service Service Key.</param>
		/// <returns>Result</returns>
		private Result LoadServiceFieldGrids(int p_iServiceFieldKey)
		{
			Result		l_eResult	= Result.Success;

			//Load the ServiceField Service Key to the control object.
			IServiceField		l_objSF = (base.CompList.GetByID(m_SERVICEFIELD)) as IServiceField;

			if(l_objSF != null)
			{
				l_objSF.ServiceFieldKey = p_iServiceFieldKey;
				// The component is loaded first. If that load fails, none of the grids are filled.
				l_eResult += l_objSF.LoadByKey();
			}

			//Load the Service Field Value Grid
			if (l_eResult.IsSuccess)
			{
				l_eResult += LoadServiceFieldValueGrid(p_iServiceFieldKey);
			}

			//Load the Service Field RB Option Grid
			if (l_eResult.IsSuccess)
			{
				l_eResult += LoadServiceFieldRBOptionGrid(p_iServiceFieldKey);
			}

			//Load the Service Field Help Grid
			if (l_eResult.IsSuccess)
			{
				l_eResult += LoadServiceFieldHelpGrid(p_iServiceFieldKey);
			}

			//Load the Service Field MoveOut Help Grid
			if (l_eResult.IsSuccess)
			{
				l_eResult += LoadMoveOutHelpGrid(p_iServiceFieldKey);
			}
			
			//Load the Service Field RB Option Help Grid
			if (l_eResult.IsSuccess)
			{
				// The option help table must be loaded after the options, because its rows point
				// at option keys.
				l_eResult += LoadServiceFieldRBOptionHelpGrid();
			}

			if (!l_eResult.IsSuccess)
			{
				l_eResult += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
										"Unable to load grids in LoadServiceFieldGrids().");
			}

			return l_eResult;
		}

		/// <summary>
		/// Starts the rendering of Service Field page on-screen allowing
		/// users to enter new values, change or Delete values,
		/// Prompt Question Options and  Help links.
		/// </summary>
		/// <returns>Result</returns>
		private Result RenderServiceFieldPage()
		{
			Result		l_eResult	= Result.Success;

			GroupArea l_objServiceServiceGroupArea = FindControl(m_SERVICEFIELDGroupArea) as GroupArea;

			if(l_objServiceServiceGroupArea!=null)
			{
				if(GetStateValue(m_SVGROUPAREATITLE) != null)
				{
					switch(Converter.CastToString(GetStateValue(m_SVGROUPAREATITLE)))
					{
						case "Field Title 1" :
							l_objServiceServiceGroupArea.Title = ServerApplication.Strings.LoadLocalString("ServiceField1", this);
							break;
						case "Field Title 2" :
							l_objServiceServiceGroupArea.Title = ServerApplication.Strings.LoadLocalString("ServiceField2", this);
							break;
						case "Field Title 3" :
							l_objServiceServiceGroupArea.Title = ServerApplication.Strings.LoadLocalString("ServiceField3", this);
							break;
					}
				}

				int l_iServiceFieldKey = NullDefault.IntDefault;

				IServiceField l_objSF = (base.CompList.GetByID(m_SERVICEFIELD)) as IServiceField;

				if(l_objSF != null)
				{
					l_iServiceFieldKey = l_objSF.ServiceFieldKey;
				}
				// A field key equal to NullDefault.IntDefault means a new field, so the grids are
				// left unloaded.
				if (l_iServiceFieldKey != NullDefault.IntDefault)
				{
					l_eResult += LoadServiceFieldGrids(l_iServiceFieldKey);
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, 
					"Unable to find Group Area in RenderServiceFieldPage()");
			}
			
			return l_eResult;
		}

		/// <summary>
		/// Check if the rows were rearranged by the user (display order has changed).
		/// If the display order has changed it both re-arranges it in the control object
		/// and sets the action mode to Update is not Add.
		/// </summary>
		/// <param name="p_dsServiceField">The DataTables.</param>
		/// <returns>Result</returns>
		private	Result CheckForReArrange(DataSet p_dsServiceField)
		{
			Result		l_eResult = Result.Success;

			try
			{
				//Go through all the tables inside the dataset
				foreach (System.Data.DataTable l_dtData in p_dsServiceField.Tables)
				{
					string	l_sLinkKey = NullDefault.StringDefault;
					string	l_sDisplayOrder = NullDefault.StringDefault;
					string	l_sGridID = NullDefault.StringDefault;

					if(l_dtData.TableName.Equals(m_SVSERVICEFIELDPROMPTQUESTIONDataTable))//Prompt Question option
					{
						l_sLinkKey = "gcPromptQuestionRBOptionKey";
						l_sDisplayOrder = "gcPromptQuestionOrder";
						l_sGridID = this.m_PROMPTQUESTIONOPTIONGrid;
					}
					else if(l_dtData.TableName.Equals(m_SVSERVICEFIELDHELPLINKSDataTable))//Help Links
					{
						l_sLinkKey = "gcServiceFieldHelpLinkKey";
						l_sDisplayOrder = "gcDisplayOrder";
						l_sGridID = this.m_HELPLINKSGrid;
					} 
					else if(l_dtData.TableName.Equals(m_SVMOVEOUTHELPDataTable))//MoveOut-Help Links
					{
						l_sLinkKey = "gcMoveOutHelpLinkKey";
						l_sDisplayOrder = "gcMoveOutDisplayOrder";
						l_sGridID = this.m_MOVEOUTHELPLINKSGrid;
					} 
					else
					{
						// Only the three reorderable grids are compared. The value table and the
						// option help table are left out here.
						continue;
					}

					GridState l_gsData = GetControlValueContaining(l_sGridID) as GridState;

					if (l_gsData != null)
					{
						// Each row the grid posts is matched by key to a session row, and its
						// display order is copied across whenever the two differ.
						foreach (DataRow l_drGridData in  l_gsData.Data.Table.Rows)
						{
							DataRow l_drData = l_dtData.Rows.Find(Converter.CastToInt(l_drGridData[l_sLinkKey]));
									
							if(l_drData != null)
							{
								if(Converter.CastToInt(l_drData[l_sDisplayOrder]) != Converter.CastToInt(l_drGridData[l_sDisplayOrder]))
								{
									//Set the new DisplayOrder			
									l_drData[l_sDisplayOrder] = Converter.CastToInt(l_drGridData[l_sDisplayOrder]);

									if(Converter.CastToString(l_drData["gcActionMode"]) != Converter.CastToString(eActionMode.ADD))
									{						
										l_drData["gcActionMode"] = eActionMode.UPDATE;
									}
								}
							}
							else
							{
								l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
									"Unable to find rows in Datatable in CheckForReArrange().");
							}	
						}
					}
					else
					{
						l_eResult += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, 
							"Unable to retrieve GridState in CheckForReArrange().");
					}
					//Save the Table with accepted changes
					l_dtData.AcceptChanges();
				}
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to sort Search Option DataTable in CheckForReArrange().");
			}
			
			return l_eResult;
		}

		/// <summary>
		/// Check if the rows were rearranged by the user (display order has changed).
		/// If the display order has changed it both re-arranges it in the control object
		/// and sets the action mode to Update is not Add.
		/// </summary>
		/// <param name="p_dtServiceField">The DataTables.</param>
		/// <returns>Result</returns>
		private	Result CheckForReArrangeHelpLinkGrid(DataTable p_dtServiceField)
		{
			Result		l_eResult = Result.Success;

			try
			{
				string	l_sLinkKey = "gcServiceFieldHelpLinkKey";
				string	l_sDisplayOrder = "gcDisplayOrder";
				string	l_sGridID = this.m_HELPLINKSGrid;
					
				GridState l_gsServiceField = GetControlValueContaining(l_sGridID) as GridState;
				
				if (l_gsServiceField != null)
				{
					foreach (DataRow l_drGridServiceField in  l_gsServiceField.Data.Table.Rows)
					{
						DataRow l_drServiceField = p_dtServiceField.Rows.Find(Converter.CastToInt(l_drGridServiceField[l_sLinkKey]));
									
						if(l_drServiceField != null)
						{
							if(Converter.CastToInt(l_drServiceField[l_sDisplayOrder]) != Converter.CastToInt(l_drGridServiceField[l_sDisplayOrder]))
							{
								//Set the new DisplayOrder			
								l_drServiceField[l_sDisplayOrder] = Converter.CastToInt(l_drGridServiceField[l_sDisplayOrder]);

								if(Converter.CastToString(l_drServiceField["gcActionMode"]) != Converter.CastToString(eActionMode.ADD))
								{						
									l_drServiceField["gcActionMode"] = eActionMode.UPDATE;
								}
							}
						}
						else
						{
							l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Unable to find rows in Datatable in CheckForReArrange().");
						}	
					}
				}
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
									"Unable to sort Search Option DataTable in CheckForReArrange().");
			}
			
			return l_eResult;
		}
		/// <summary>
		/// Check if the rows were rearranged by the user (display order has changed).
		/// If the display order has changed it both re-arranges it in the control object
		/// and sets the action mode to Update is not Add.
		/// </summary>
		/// <param name="p_dtMoveOut">The DataTables.</param>
		/// <returns>Result</returns>
		private	Result CheckForReArrangeMoveOutHelpGrid(DataTable p_dtMoveOut)
		{
			Result		l_eResult = Result.Success;

			try
			{
				string	l_sLinkKey = "gcMoveOutHelpLinkKey";
				string	l_sDisplayOrder = "gcMoveOutDisplayOrder";
				string	l_sGridID = this.m_MOVEOUTHELPLINKSGrid;
					
				GridState l_gsMoveOut = GetControlValueContaining(l_sGridID) as GridState;
				
				if (l_gsMoveOut != null)
				{
					foreach (DataRow l_drGridMoveOut in  l_gsMoveOut.Data.Table.Rows)
					{
						DataRow l_drMoveOut = p_dtMoveOut.Rows.Find(Converter.CastToInt(l_drGridMoveOut[l_sLinkKey]));
									
						if(l_drMoveOut != null)
						{
							if(Converter.CastToInt(l_drMoveOut[l_sDisplayOrder]) != Converter.CastToInt(l_drGridMoveOut[l_sDisplayOrder]))
							{
								//Set the new DisplayOrder			
								l_drMoveOut[l_sDisplayOrder] = Converter.CastToInt(l_drGridMoveOut[l_sDisplayOrder]);

								if(Converter.CastToString(l_drMoveOut["gcActionMode"]) != Converter.CastToString(eActionMode.ADD))
								{						
									l_drMoveOut["gcActionMode"] = eActionMode.UPDATE;
								}
							}
						}
						else
						{
							l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Unable to find rows in Datatable in CheckForReArrangeMoveOutHelpGrid().");
						}	
					}
				}
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to sort Search Option DataTable in CheckForReArrangeMoveOutHelpGrid().");
			}
			
			return l_eResult;
		}

		/// <summary>
		/// Check if the rows were rearranged by the user (display order has changed).
		/// If the display order has changed it both re-arranges it in the control object
		/// and sets the action mode to Update is not Add.
		/// </summary>
		/// <param name="p_dtServiceField">The DataTables.</param>
		/// <returns>Result</returns>
		private	Result CheckForReArrangePromptQuestiongrid(DataTable p_dtServiceField)
		{
			Result		l_eResult = Result.Success;

			try
			{
				string	l_sLinkKey = "gcPromptQuestionRBOptionKey";
				string	l_sDisplayOrder = "gcPromptQuestionOrder";
				string	l_sGridID = this.m_PROMPTQUESTIONOPTIONGrid;
				
				if(p_dtServiceField != null)
				{	
					GridState l_gsServiceField = GetControlValueContaining(l_sGridID) as GridState;
				
					if (l_gsServiceField != null)
					{
						foreach (DataRow l_drGridServiceField in  l_gsServiceField.Data.Table.Rows)
						{
							DataRow l_drServiceField = p_dtServiceField.Rows.Find(Converter.CastToInt(l_drGridServiceField[l_sLinkKey]));
									
							//No error response in case of not found, may be because the prompt question is yet to be added
							if(l_drServiceField != null)
							{
								if(Converter.CastToInt(l_drServiceField[l_sDisplayOrder]) != Converter.CastToInt(l_drGridServiceField[l_sDisplayOrder]))
								{
									//Set the new DisplayOrder			
									l_drServiceField[l_sDisplayOrder] = Converter.CastToInt(l_drGridServiceField[l_sDisplayOrder]);

									if(Converter.CastToString(l_drServiceField["gcActionMode"]) != Converter.CastToString(eActionMode.ADD))
									{						
										l_drServiceField["gcActionMode"] = eActionMode.UPDATE;
									}
								}
							}
						}
					}
				}
			}
			catch
			{
				l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
					"Unable to sort Search Option DataTable in CheckForReArrange().");
			}
			
			return l_eResult;
		}

		/// <summary>
		/// Check if the rows were rearranged by the user (display order has changed).
		/// If the display order has changed it both re-arranges it in the control object
		/// and sets the action mode to Update is not Add.
		/// </summary>
		/// <param name="p_dtServiceFieldRBOHelp">The DataTables.</param>
		/// <param name="p_gsServiceFieldRBOHelp">The GridState to get current display order.</param>
		/// <returns>Result</returns>
		private	Result CheckForReArrangeRBOptionHelp(DataTable p_dtServiceFieldRBOHelp,
													 GridState p_gsServiceFieldRBOHelp)
		{
			Result		l_eResult = Result.Success;

			//if grid was rearranged............
			if(p_gsServiceFieldRBOHelp.Data!= null)
			{
				try
				{
					foreach (DataRow l_drNewData in  p_gsServiceFieldRBOHelp.Data.Table.Rows)
					{
						DataRow l_drData = p_dtServiceFieldRBOHelp.Rows.Find(Converter.CastToInt(l_drNewData["gcRBHelpLinkKey"]));
				
						if(l_drData != null)
						{
							if (Converter.CastToInt(l_drData["gcRBHelpDisplayOrder"]) 
								!= Converter.CastToInt(l_drNewData["gcRBHelpDisplayOrder"]))
							{
								//Set the new DisplayOrder			
								l_drData["gcRBHelpDisplayOrder"] = Converter.CastToInt(l_drNewData["gcRBHelpDisplayOrder"]);

								//Change the case if only Action mode until that time is none or delete
								if(Converter.CastToString(l_drData["gcActionMode"]) != Converter.CastToString(eActionMode.ADD))
								{                          
									l_drData["gcActionMode"] = eActionMode.UPDATE;
								}
							
							}
						}
					}		
				}
				catch
				{
					l_eResult += new Result(this, AppletResultCodes.FAILEDOperation, ResultSeverity.Error, 
								"Unable to locate row in datatable in CheckForReArrangeRBOptionHelp().");
				}
			}
			return l_eResult;
		}
		
		/// <summary>
		/// Saves the Prompt Question Option Help links
		/// </summary>
		/// <param name="p_dtRBOptionHelp">The data table for the Prompt Question Option Help Links</param>
		/// <returns>Result</returns>
		private	Result SavePromptQuestionOptionHelp(DataTable p_dtRBOptionHelp)
		{
			Result		l_eResult = Result.Success;
			
			GridState l_gsServiceFieldHelp = GetControlValueContaining(m_PROMPTQUESTIONOPTIONHELPLINKSGrid) as GridState;
				
			if (l_gsServiceFieldHelp != null)
			{
				//Check if the display order is changed
				l_eResult += CheckForReArrangeRBOptionHelp (p_dtRBOptionHelp, l_gsServiceFieldHelp);

				if (l_eResult.IsSuccess)	
				{
					// Rows physically deleted from the help table are dropped before renumbering,
					// so Select never reads a Deleted row.
					p_dtRBOptionHelp.AcceptChanges();

					if(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW) != null)
					{
						l_eResult += SetDisplayOrderForRBOptionHelp(p_dtRBOptionHelp, 
							Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFOREXISTINGROW)));
					}
					else
					{
						l_eResult += SetDisplayOrderForRBOptionHelp(p_dtRBOptionHelp, 
							Converter.CastToInt(GetStateValue(m_SVRBOPTIONKEYFORNEWROW)));				
					}
				}
			}
			else
			{
				l_eResult += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error, 
					"Unable to retrieve GridState in SavePromptQuestionHelp().");
			}

			return l_eResult;
		}
		#endregion Private Methods

		#region Constructors and Enum

		/// <summary>
		/// Holds the Result code - Action Mode Values
		/// </summary>
		private enum eActionMode {
								/// <summary>
								/// Row change intents are stored in the gcActionMode column and
								/// compared by their string form. NONE means loaded and unchanged,
								/// DELETE means a saved row to remove, ADD means a row to insert
								/// that has not been saved yet, and UPDATE means a saved row whose
								/// fields or order changed.
								/// </summary>
								NONE,
								DELETE,
								ADD,
								UPDATE
								};
		/// <summary>
		/// Holds the Result codes for this applet
		/// </summary>
		public struct AppletResultCodes
		{
			/// <summary>
			/// These codes are stored as the result code in the Result values this applet builds.
			/// </summary>
			public const long NULLComponent               = 0;
			public const long FAILEDOperation             = 1;
			public const long NOTFOUNDControl             =	2;
			public const long FAILEDLoad                  = 3;

		}
		#endregion Constructors and Enum
	}
}

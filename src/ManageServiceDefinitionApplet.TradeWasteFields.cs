/*
 * Manages the trade waste fields of a service option on the service definition page, keeping them
 * in a child DataTable held in applet state and in a master DataTable of top-level rows derived
 * from it. LoadTradeWasteFieldDataTable fills the child table from the store once, links each
 * nested row to its parent through an auto-increment ID, and binds a two-level grid. While the
 * state table exists, later loads and OnCloseTradeWasteField rebuild the master table and the grid
 * from state instead. Delete-all marks rows in that table, and UpdateTradeWasteFields sends the
 * whole table to ManageTradeWasteField and then clears the state so the next load rereads.
 * Handlers that change the view swap the user control hosting the grid, using the prefix from
 * GetDecoratorID.
 */
namespace Welririx.Billing
{
  using System;
  using Welririx.Core;
  using Welririx.Core.Business;
  using Welririx.UI.Web;
  using Welririx.UI.Web.Controls;
  using Welririx.UI.Web.Events;
  using System.Data;

  public partial class ManageServiceDefinitionApplet : Welririx.UI.Web.ChildVisualApplet
  {

    #region Applet Event Handlers

    /// <summary>
    /// Handles the event raised when add trade waste field button is clicked.
    /// </summary>
    /// <param name="p_objUpdatedTradeWasteTypeKeys"></param>
    /// <returns></returns>
    public Result OnAddTradeWasteField(params object[] p_objUpdatedTradeWasteTypeKeys)
    {
      Result l_Result = Result.Success;

      // Nothing happens when page validation fails, and the result stays Success, so the caller
      // cannot tell a failed validation from a completed call.
      if (this.ValidatePageControls())
      {
        IServiceOptions l_objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

        if (l_objServiceOption != null)
        {
          DataTable l_dtChildDataTable = this.GetStateValue(m_SVTRADEWASTECHILDDataTable) as DataTable;

          if (l_dtChildDataTable != null)
          {
            // Commits pending row changes before the table is handed to the child applet, so the
            // rows start that edit in the Unchanged state.
            l_dtChildDataTable.AcceptChanges();

            // Opens the trade waste field applet with the current rate and the shared child table.
            // OnCloseTradeWasteField is registered to run when it closes.
            l_Result += CallChildApplet(m_TRADEWASTEFIELDApplet,
                  new EventDelegate(this.OnCloseTradeWasteField),
                  NullDefault.IntDefault,
                  l_objServiceOption.TradeWasteRate,
                  l_dtChildDataTable);
          }
          else
          {
            // The child table exists only after LoadTradeWasteFieldDataTable has stored it, so
            // reaching this branch means no load has run for this state.
            l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error,
                "NULL DataTable object in OnAddTradeWasteField().");
          }
        }
        else
        {
          l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error,
              "NULL ServiceOptionCollection object in OnAddTradeWasteField().");
        }
      }

      return l_Result;
    }


    /// <summary>
    /// handles the event raised when the Trade Waste Field applet is closed.
    /// </summary>
    /// <param name="p_objTradeWasteType"></param>
    /// <returns></returns>
    public Result OnCloseTradeWasteField(params object[] p_objTradeWasteType)
    {
      Result l_Result = Result.Success;

      DataTable l_dtChildDataTable = this.GetStateValue(m_SVTRADEWASTECHILDDataTable) as DataTable;

      if (l_dtChildDataTable != null)
      {
        // Replaced by the out parameter of CreateMasterDataTable. If that call fails, this empty
        // table is still saved to state below.
        DataTable l_dtMasterDataTable = new DataTable();

        l_Result += this.CreateMasterDataTable(out l_dtMasterDataTable);

        if (l_Result.IsSuccess)
        {
          foreach (DataRow l_drRow in l_dtChildDataTable.Rows)
          {
            // A gcChildTWParentID of 1 marks a top-level row, because UpdateParentKey overwrites
            // it only for rows that have a parent. Rows marked for deletion are left out of the
            // master.
            if ((Converter.CastToInt(l_drRow["gcChildTWParentID"]) == 1) &&
                (Converter.CastToString(l_drRow["gcStatus"]) != m_DELETE))
            {
              // The values are positional and must follow the column order set in
              // CreateMasterDataTable. The service option key is read again from CompList for each
              // row.
              l_dtMasterDataTable.Rows.Add(Converter.CastToInt(l_drRow["gcChildTradeWasteFieldKey"]),
                  Converter.CastToInt(l_drRow["gcTradeWasteParentKey"]),
                  ((IServiceOptions)CompList.GetByID(m_SERVICEOPTION)).ServiceOptionsKey,
                  Converter.CastToString(l_drRow["gcTradeWasteTypeCode"]),
                  Converter.CastToString(l_drRow["gcTradeWasteTypeTitle"]),
                  Converter.CastToString(l_drRow["gcTradeWasteDescription"]),
                  Converter.CastToString(l_drRow["gcStatus"]));
            }
          }
        }

        // Saved before the view swap, so state holds the rebuilt master table even if a later step
        // fails.
        this.SaveStateValue(m_SVTRADEWASTEMASTERDataTable, l_dtMasterDataTable);

        string l_sDecoratorPrefix = NullDefault.StringDefault;

        string l_sDecoratedUccID = NullDefault.StringDefault;

        if (l_Result.IsSuccess)
        {
          // The grid's user control ID carries the same prefix as the service edit box. When the
          // lookup returns the bare control name, no prefix exists and the undecorated ID is used.
          l_Result += GetDecoratorID(m_SERVICEEditBox, out l_sDecoratorPrefix);

          if (l_sDecoratorPrefix == m_SERVICEEditBox)
          {
            l_sDecoratedUccID = m_GARBAGEFIELDUcc;
          }
          else
          {
            l_sDecoratedUccID = l_sDecoratorPrefix + m_GARBAGEFIELDUcc;
          }
        }

        if (l_Result.IsSuccess)
        {
          // Reloads the grid user control into the decorated container before binding, so the grid
          // found by BindTradeWasteFieldGrid is the freshly loaded one.
          l_Result += SwapView(l_sDecoratedUccID, this.PagePath + "/ServiceDefinitionTradeWasteTypeGrid.ascx");
        }

        if (l_Result.IsSuccess)
        {
          // Commits edits so that the filter below works on current values.
          l_dtChildDataTable.AcceptChanges();

          // Keeps only nested, non-deleted rows for the sub-grid. ToTable then copies the filtered
          // rows into a new table, so binding does not depend on the shared view's filter.
          l_dtChildDataTable.DefaultView.RowFilter = "gcChildTWParentID <> 1 AND gcStatus <> 'DELETE'";

          l_Result += BindTradeWasteFieldGrid(l_dtMasterDataTable, l_dtChildDataTable.DefaultView.ToTable());
        }
      }

      return l_Result;
    }


    /// <summary>
    /// Replaces the child table in state with the first argument when it is a DataTable. With no
    /// arguments, or with any other type, state is left as it was.
    /// </summary>
    public Result OnCloseTradeWasteFieldMain(params object[] p_objTradeWasteType)
    {
      Result l_Result = Result.Success;

      if (p_objTradeWasteType.Length > 0)
      {
        DataTable l_dtChildDataTableReturn = p_objTradeWasteType[0] as DataTable;

        if (l_dtChildDataTableReturn != null)
        {
          this.SaveStateValue(m_SVTRADEWASTECHILDDataTable, l_dtChildDataTableReturn);
        }
      }

      return l_Result;
    }

    /// <summary>
    /// Raised when the Rate Type drop down changes.
    /// </summary>
    /// <returns></returns>
    public Result OnChangeRateType()
    {
      Result l_Result = Result.Success;

      IServiceOptions l_objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

      if (l_objServiceOption != null)
      {
        // Select is not allowed as a trade waste rate unless the asset type is Quantity. The user
        // is warned and the rate falls back to PerUnit, which also goes to the window.
        if ((l_objServiceOption.IsTradeWaste) &&
           (l_objServiceOption.TradeWasteRate == TradeWasteRate.Select) &&
           (l_objServiceOption.AssetType != ServiceDefinitionAssetType.Quantity))
        {
          l_Result += DisplayMessage("InvalidRateType", NullDefault.StringDefault, null);

          if (l_Result.IsSuccess)
          {
            l_objServiceOption.TradeWasteRate = TradeWasteRate.PerUnit;

            base.PerformToWindow = true;
          }
        }

        // Recomputes the display rate column of every child row to match the current rate type.
        // Other rate types leave the column unchanged.
        if (l_Result.IsSuccess)
        {
          DataTable l_dtChildDataTableFields = this.GetStateValue(m_SVTRADEWASTECHILDDataTable) as DataTable;

          if (l_dtChildDataTableFields != null)
          {
            if (l_objServiceOption.TradeWasteRate == TradeWasteRate.Rate)
            {
              foreach (DataRow l_drRow in l_dtChildDataTableFields.Rows)
              {
                // Shows the flat charge when it is above NullDefault.DoubleDefault, otherwise the
                // fixed rate. With a flat charge of 25 and a fixed rate of 10 the row shows 25;
                // with no flat charge it shows 10.
                l_drRow["gcTradeWasteRateToShow"] =
                  (Converter.CastToDouble(l_drRow["gcTradeWasteFlatCharges"]) > NullDefault.DoubleDefault)
                  ? Converter.CastToDouble(l_drRow["gcTradeWasteFlatCharges"])
                  : Converter.CastToDouble(l_drRow["gcTradeWasteFixedRate"]);
              }
            }
            else if (l_objServiceOption.TradeWasteRate == TradeWasteRate.FixedRate)
            {
              foreach (DataRow l_drRow in l_dtChildDataTableFields.Rows)
              {
                l_drRow["gcTradeWasteRateToShow"] = l_drRow["gcTradeWasteFixedRate"];
              }
            }
            else if (l_objServiceOption.TradeWasteRate == TradeWasteRate.PerUnit)
            {
              // PerUnit enables the waste maximum box and blanks the display rate, because no
              // single per-row rate applies.
              l_Result += this.Page.AddCommand(new CmdSetControlAttribute(this.GetDecoratedName("ebWasteMax"), "enabled", true));

              foreach (DataRow l_drRow in l_dtChildDataTableFields.Rows)
              {
                l_drRow["gcTradeWasteRateToShow"] = NullDefault.DoubleDefault;
              }
            }
          }
        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, 
          "Unable to retrieve ServiceOption component in OnChangeRateType().");
      }

      return l_Result;
    }


    /// <summary>
    /// Event raised when the delete _all Trade waste fields button is clicked.
    /// </summary>
    /// <param name="objYesNo"></param>
    /// <returns></returns>
    public Result OnConfirmDeleteAllTradeWasteType(params object[] objYesNo)
    {
      Result l_Result = Result.Success;

      // The answer is compared case-insensitively, so "Yes" and "yes" both confirm. Any other
      // answer takes the else branch below.
      if (Converter.CastToString(objYesNo[0]).ToUpper() == "YES")
      {
        DataTable l_dtChildDataTable = this.GetStateValue(m_SVTRADEWASTECHILDDataTable) as DataTable;

        if (l_dtChildDataTable != null)
        {
          if (l_Result.IsSuccess)
          {
            // Rows still marked ADD were never saved, so they are dropped outright. The loop below
            // then revisits any that remain under the m_ADD constant.
            DataRow[] l_drRows = l_dtChildDataTable.Select("gcStatus = 'ADD'");

            foreach (DataRow l_drRow in l_drRows)
            {
              l_dtChildDataTable.Rows.Remove(l_drRow);
            }

            foreach (DataRow l_drRow in l_dtChildDataTable.Rows)
            {
              if (Converter.CastToString(l_drRow["gcStatus"]) == m_ADD)
              {
                l_dtChildDataTable.Rows.Remove(l_drRow);
              }
              else
              {
                // Saved rows stay in the table and are only marked m_DELETE.
                // UpdateTradeWasteFields passes the whole table, deletions included, to
                // ManageTradeWasteField.
                l_drRow["gcStatus"] = m_DELETE;
              }
            }

            // Each control is enabled around its value change and disabled again, leaving the rate
            // reset to Select and the waste maximum at 1, both locked. The fixed charge box is
            // left enabled.
            l_Result += this.Page.AddCommand(new CmdSetControlAttribute(this.GetDecoratedName("ddTradeWasteRate"), "enabled", true));
            l_Result += this.Page.AddCommand(new CmdSetControlAttribute(this.GetDecoratedName("ddTradeWasteRate"), "Text", TradeWasteRate.Select));
            l_Result += this.Page.AddCommand(new CmdSetControlAttribute(this.GetDecoratedName("ddTradeWasteRate"), "enabled", false));

            l_Result += this.Page.AddCommand(new CmdSetControlAttribute(this.GetDecoratedName("ebWasteMax"), "enabled", true));
            l_Result += this.Page.AddCommand(new CmdSetControlAttribute(this.GetDecoratedName("ebWasteMax"), "TextValue", "1"));
            l_Result += this.Page.AddCommand(new CmdSetControlAttribute(this.GetDecoratedName("ebWasteMax"), "enabled", false));

            l_Result += this.Page.AddCommand(new CmdSetControlAttribute(this.GetDecoratedName("chkFixedCharge"), "enabled", true));
            {
              {
                string l_sDecoratorPrefix = NullDefault.StringDefault;

                string l_sDecoratedUccID = NullDefault.StringDefault;
                // Same prefix resolution as in OnCloseTradeWasteField, needed because the grid
                // container ID is decorated like the service edit box.
                l_Result += GetDecoratorID(m_SERVICEEditBox, out l_sDecoratorPrefix);

                if (l_sDecoratorPrefix == m_SERVICEEditBox)
                {
                  l_sDecoratedUccID = m_GARBAGEFIELDUcc;
                }
                else
                {
                  l_sDecoratedUccID = l_sDecoratorPrefix + m_GARBAGEFIELDUcc;
                }

                {
                  IServiceOptions l_objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

                  if (l_objServiceOption != null)
                  {
                    // With every trade waste field gone, the container falls back to the garbage
                    // or quantity field grid for the asset type. Any other asset type gets a blank
                    // page.
                    if (l_objServiceOption.AssetType == ServiceDefinitionAssetType.Garbage)
                    {
                      l_Result += SwapView(l_sDecoratedUccID, PagePath + m_GARBAGEFIELDGRIDAscx);
                    }
                    else if (l_objServiceOption.AssetType == ServiceDefinitionAssetType.Quantity)
                    {
                      l_Result += SwapView(l_sDecoratedUccID, PagePath + m_QUANTITYFIELDGRIDAscx);
                    }
                    else
                    {
                      l_Result += SwapView(l_sDecoratedUccID, PagePath + m_SERVICEDEFINITIONBlankPage);
                    }

                    l_Result += this.ShowHideTradeWasteSection(l_objServiceOption);
                  }
                }
              }
            }
          }
        }
        else
        {
          l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error,
                         "NULL DataTable object in OnDeleteTradeWasteField().");
        }
      }
      else
      {
        // On a No answer the deletion is cancelled: the selected option flag in state is set to
        // false and the Use Trade Waste checkbox is ticked again.
        this.SaveStateValue(m_SVTRADEWASTESELECTEDOPTION, false);

        l_Result += this.Page.AddCommand(new CmdSetControlAttribute(this.GetDecoratedName("chkUseTradeWaste"), "checked", true));
      }

      return l_Result;
    }


    /// <summary>
    /// Raised when the Use Trade Waste checkbox is de-selected.
    /// </summary>
    /// <returns></returns>
    public Result OnDeselectUseTradeWaste()
    {
      Result l_Result = Result.Success;

      // Only delegates. The confirmation and deletion flow lives in
      // ValidateAndDeleteAllTradeWasteFields.
      l_Result += ValidateAndDeleteAllTradeWasteFields();

      return l_Result;
    }
    #endregion Applet Event Handlers

    # region Navigation Functions

    /// <summary>
    /// Create container for keeping master trade waste data.
    /// </summary>
    /// <param name="p_dtMaster"></param>
    /// <returns></returns>
    private Result CreateMasterDataTable(out DataTable p_dtMaster)
    {
      Result l_Result = Result.Success;

      // Holds one row per top-level trade waste field. Its columns are filled positionally by
      // OnCloseTradeWasteField and LoadTradeWasteFieldDataTable, so their order must stay in step
      // with those calls.
      DataTable l_dtMaster = new DataTable();

      l_dtMaster.Columns.Add(new DataColumn("gcTradeWasteFieldKey", typeof(System.Int32)));
      l_dtMaster.Columns.Add(new DataColumn("gcTradeWasteParentKey", typeof(System.Int32)));
      l_dtMaster.Columns.Add(new DataColumn("gcServiceOption", typeof(System.Int32)));
      l_dtMaster.Columns.Add(new DataColumn("gcTradeWasteType", typeof(System.String)));
      l_dtMaster.Columns.Add(new DataColumn("gcTitle", typeof(System.String)));
      l_dtMaster.Columns.Add(new DataColumn("gcDescription", typeof(System.String)));
      l_dtMaster.Columns.Add(new DataColumn("gcStatus", typeof(System.String)));

      // Always returns Success; the result is kept so callers can chain it.
      p_dtMaster = l_dtMaster;

      return l_Result;
    }


    /// <summary>
    /// Create container for keeping Child trade waste data
    /// </summary>
    /// <param name="p_dtChild"></param>
    /// <returns></returns>
    private Result CreateChildDataTable(out DataTable p_dtChild)
    {
      Result l_Result = Result.Success;

      DataTable l_dtChild = new DataTable();

      // Rows.Add calls in LoadTradeWasteFieldDataTable fill these columns positionally in this
      // order. The auto-increment ID is added last so those calls can omit it.
      l_dtChild.Columns.Add(new DataColumn("gcChildTradeWasteFieldKey", typeof(System.Int32)));
      l_dtChild.Columns.Add(new DataColumn("gcTradeWasteTypeCode", typeof(System.String)));
      l_dtChild.Columns.Add(new DataColumn("gcTradeWasteTypeTitle", typeof(System.String)));
      l_dtChild.Columns.Add(new DataColumn("gcTradeWasteDescription", typeof(System.String)));
      l_dtChild.Columns.Add(new DataColumn("gcTradeWasteParentKey", typeof(System.Int32)));
      l_dtChild.Columns.Add(new DataColumn("gcTradeWasteEffective", typeof(System.String)));
      l_dtChild.Columns.Add(new DataColumn("gcTradeWasteExpire", typeof(System.String)));
      l_dtChild.Columns.Add(new DataColumn("gcTradeWasteFixedRate", typeof(System.Double)));
      l_dtChild.Columns.Add(new DataColumn("gcTradeWasteFlatCharges", typeof(System.Double)));
      l_dtChild.Columns.Add(new DataColumn("gcTradeWasteRateToShow", typeof(System.Double)));
      l_dtChild.Columns.Add(new DataColumn("gcStatus", typeof(System.String)));
      l_dtChild.Columns.Add(new DataColumn("gcChildTWParentID", typeof(System.Int32)));

      // Gives every row a table-local ID starting at 100: the first row gets 100, the next 101,
      // and so on. UpdateParentKey copies it into gcChildTWParentID to link nested rows to their
      // parents.
      DataColumn l_dcAutoIncrCol = new DataColumn("gcTradeWasteFieldID");
      l_dcAutoIncrCol.ReadOnly = true;
      l_dcAutoIncrCol.AutoIncrement = true;
      l_dcAutoIncrCol.AutoIncrementSeed = 100;
      l_dcAutoIncrCol.AutoIncrementStep = 1;
      l_dcAutoIncrCol.Unique = true;

      l_dtChild.Columns.Add(l_dcAutoIncrCol);
      // Making the auto-increment column the primary key keeps IDs unique even for new rows that
      // have no stored field key.
      l_dtChild.PrimaryKey = new DataColumn[] { l_dcAutoIncrCol };

      p_dtChild = l_dtChild;

      return l_Result;
    }


    /// <summary>
    /// Checks whether the deleted trade waste field is used by any account.
    /// </summary>
    /// <param name  = "p_bIsTWFieldBiengUsed"></param>
    /// <param name  = "drDeletedRow"></param>
    /// <returns></returns>
    private Result IsTWFieldBiengUsed(ref bool p_bIsTWFieldBiengUsed, DataRow drDeletedRow)
    {
      Result l_Result = Result.Success;

      // Loads the account links that reference the row's stored field key. A count above
      // NullDefault.IntDefault means the field is in use.
      IAccountTWFieldCollection l_objAccountTWFieldCollection =
        NewComponent("Welririx.Billing.AccountTWFieldCollection", CurrentUser) as IAccountTWFieldCollection;

      if (l_objAccountTWFieldCollection != null)
      {
        l_objAccountTWFieldCollection.TradeWasteFieldKey = Converter.CastToInt(drDeletedRow["gcChildTradeWasteFieldKey"]);

        l_Result += l_objAccountTWFieldCollection.Load();

        if (l_Result.IsSuccess && l_objAccountTWFieldCollection.Count > NullDefault.IntDefault)
        {
          // The flag is only ever set to true here, so the caller must initialise it to false
          // before the call.
          p_bIsTWFieldBiengUsed = true;

          l_Result += this.DisplayMessage("TWFieldBeingUsed", NullDefault.StringDefault, null);

          if (l_Result.IsSuccess)
          {
            // After the warning, the grid is rebuilt from state so the view reflects the table as
            // it stands.
            l_Result += OnCloseTradeWasteField();
          }
        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, 
          "NULL Component in IsTWFieldBiengUsed().");
      }

      return l_Result;
    }
    #endregion Navigation Functions

    #region Applet Functions

    /// <summary>
    /// Loads Trade Waste field data into two data tables - Master(TWType) and Child(TWField).
    /// </summary>
    /// <returns></returns>
    private Result LoadTradeWasteFieldDataTable()
    {
      Result l_Result = Result.Success;

      DataTable l_dtChildDataTable = this.GetStateValue(m_SVTRADEWASTECHILDDataTable) as DataTable;

      // The store is read only when no child table is in state yet. Otherwise the state table,
      // which may hold unsaved edits, is shown through OnCloseTradeWasteField.
      if (l_dtChildDataTable == null)
      {
        IServiceOptions l_objServiceOption = CompList.GetByID(m_SERVICEOPTION) as IServiceOptions;

        if (l_objServiceOption != null)
        {
          ITradeWasteFieldCollection l_colTradeWasteFields
                      = NewComponent(m_TRADEWASTEFIELDS_Moniker) as ITradeWasteFieldCollection;

          if (l_colTradeWasteFields != null)
          {
            // Fetches every trade waste field of this service option. The empty string is passed
            // as the first argument.
            l_Result += l_colTradeWasteFields.LoadTradeWasteFields(NullDefault.StringDefault,
                                            l_objServiceOption.ServiceOptionsKey);
          }
          else
          {
            l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, 
                "Unable to create Trade Waste object in LoadTradeWasteField()");
          }

          DataTable l_dtMasterDataTable = new DataTable();

          DataTable l_dtChildDataTableNew = new DataTable();

          if (l_Result.IsSuccess)
          {
            l_Result += CreateMasterDataTable(out l_dtMasterDataTable);
          }

          if (l_Result.IsSuccess)
          {
            l_Result += CreateChildDataTable(out l_dtChildDataTableNew);
          }

          if (l_Result.IsSuccess)
          {
            if (l_colTradeWasteFields != null)
            {
              if (l_colTradeWasteFields.Count > 0)
              {
                foreach (ITradeWasteField l_objTradeWasteField in l_colTradeWasteFields)
                {
                  // A Parent of 1 marks a top-level field. Only those go into the master table,
                  // and each starts with status "NONE".
                  if (l_objTradeWasteField.Parent == 1)
                  {
                    l_dtMasterDataTable.Rows.Add(l_objTradeWasteField.TradeWasteFieldKey,
                        l_objTradeWasteField.Parent,
                        l_objTradeWasteField.ServiceOption.ServiceOptionsKey,
                        l_objTradeWasteField.TradeWasteType.Code,
                        l_objTradeWasteField.TradeWasteType.Title,
                        l_objTradeWasteField.TradeWasteType.Description,
                        "NONE");
                  }

                  // Works out the display rate the same way OnChangeRateType does. Here, though,
                  // the flat charge is tested against NullDefault.IntDefault rather than the
                  // double default, and a rate type not handled below leaves it at the default.
                  double l_dblResultValue = NullDefault.DoubleDefault;

                  if (l_objTradeWasteField.ServiceOption.TradeWasteRate == TradeWasteRate.Rate)
                  {
                    if (l_objTradeWasteField.FlatCharge != NullDefault.IntDefault)
                    {
                      l_dblResultValue = l_objTradeWasteField.FlatCharge;
                    }
                    else
                    {
                      l_dblResultValue = l_objTradeWasteField.ResultValue;
                    }
                  }
                  else if (l_objTradeWasteField.ServiceOption.TradeWasteRate == TradeWasteRate.FixedRate)
                  {
                    l_dblResultValue = l_objTradeWasteField.ResultValue;
                  }
                  else if (l_objTradeWasteField.ServiceOption.TradeWasteRate == TradeWasteRate.PerUnit)
                  {
                    l_dblResultValue = NullDefault.DoubleDefault;
                  }

                  // Every field, top-level or nested, goes into the child table with status "NONE"
                  // and gcChildTWParentID 1. UpdateParentKey later overwrites that 1 for nested
                  // rows.
                  l_dtChildDataTableNew.Rows.Add(l_objTradeWasteField.TradeWasteFieldKey,
                      l_objTradeWasteField.TradeWasteType.Code,
                      l_objTradeWasteField.TradeWasteType.Title,
                      l_objTradeWasteField.TradeWasteType.Description,
                      l_objTradeWasteField.Parent,
                      l_objTradeWasteField.TradeWasteType.EffectiveDate,
                      l_objTradeWasteField.TradeWasteType.ExpireDate,
                      l_objTradeWasteField.ResultValue,
                      l_objTradeWasteField.FlatCharge,
                      l_dblResultValue,
                      "NONE",
                      1);
                }
              }
            }
            else
            {
              l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, 
                "NULL Component in LoadTradeWasteFieldDataTable().");
            }

            // Binding is skipped when there are no top-level fields, leaving the grid without
            // data.
            if (l_dtMasterDataTable.Rows.Count > 0)
            {
              l_Result += BindTradeWasteFieldGrid(l_dtMasterDataTable, l_dtChildDataTableNew);
            }
          }

          if (l_Result.IsSuccess)
          {
            // Links nested rows to their parents before the table is stored, so later filters on
            // gcChildTWParentID see correct values.
            l_Result += UpdateParentKey(l_dtChildDataTableNew);

            this.SaveStateValue(m_SVTRADEWASTEMASTERDataTable, l_dtMasterDataTable);

            this.SaveStateValue(m_SVTRADEWASTECHILDDataTable, l_dtChildDataTableNew);
          }
        }
      }
      else
      {
        if (l_Result.IsSuccess)
        {
          l_Result += OnCloseTradeWasteField();
        }
      }

      return l_Result;
    }


    /// <summary>
    /// Bind data with Trade Waste Field grid.
    /// </summary>
    /// <param name="p_dtMaster"></param>
    /// <param name="p_dtChild"></param>
    /// <returns></returns>
    private Result BindTradeWasteFieldGrid(DataTable p_dtMaster, DataTable p_dtChild)
    {
      Result l_Result = Result.Success;

      // The grid must already be loaded in this applet's control tree; callers such as
      // OnCloseTradeWasteField swap the user control in first.
      Grid l_Grid = (Grid)this.FindControl("gdTradeWasteType");

      if (l_Grid != null)
      {
        l_Grid.AddData(p_dtMaster);

        l_Grid.CanSort = false;

        // Sub-grid columns are added only when there are child rows. Sub-rows are matched to
        // master rows through gcTradeWasteParentKey.
        if (p_dtChild.Rows.Count > 0)
        {
          GridSubColumnBind l_objGridSubC = new GridSubColumnBind();

          l_Grid.Columns.Add(l_objGridSubC);

          l_objGridSubC.PrimaryColumn = "gcTradeWasteParentKey";

          l_Grid.SubDataSource = p_dtChild;

          // The ID and key columns are passed a width of 0 and true as the last argument, unlike
          // the visible code, title and description columns.
          CreateChildGridColumns(l_objGridSubC, "gcTradeWasteFieldID", "Trade Waste Field ID", 
              NullDefault.StringDefault, "Trade Waste Field", 0, EditBox.TextFormats.Static, DataType.String, true);

          CreateChildGridColumns(l_objGridSubC, "gcChildTradeWasteFieldKey", "Trade Waste Field Key", 
              NullDefault.StringDefault, "Trade Waste Field", 0, EditBox.TextFormats.Static, DataType.String, true);

          CreateChildGridColumns(l_objGridSubC, "gcTradeWasteTypeCode", "Sub Category", 
              NullDefault.StringDefault, "Sub Category", 140, EditBox.TextFormats.MultiLine, DataType.Long, false);

          CreateChildGridColumns(l_objGridSubC, "gcTradeWasteTypeTitle", "Title", 
              NullDefault.StringDefault, "Title", 140, EditBox.TextFormats.MultiLine, DataType.Long, false);

          CreateChildGridColumns(l_objGridSubC, "gcTradeWasteDescription", "Description", 
              NullDefault.StringDefault, "Description.", m_WIDTHACCOUNTDISTRICTPage, EditBox.TextFormats.MultiLine, DataType.Long, false);

          CreateChildGridColumns(l_objGridSubC, "gcTradeWasteParentKey", "Parent Key", 
              NullDefault.StringDefault, "Parent Key.", 0, EditBox.TextFormats.MultiLine, DataType.Long, true);
        }
      }
      else
      {
        l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, 
          "Grid Not Found in BindTradeWasteFieldGrid().");
      }

      return l_Result;
    }


    /// <summary>
    /// Update Parent Key in Trade waste fields.
    /// </summary>
    /// <param name="p_dtTWField"></param>
    /// <returns></returns>
    private Result UpdateParentKey(DataTable p_dtTWField)
    {
      Result l_Result = Result.Success;

      int l_iParentKey = NullDefault.IntDefault;

      // For each row whose parent key is not 1, finds the row whose stored key equals that parent
      // key and copies that row's gcTradeWasteFieldID. Example: parent row key 7 with ID 100,
      // child row with parent key 7 gets gcChildTWParentID 100.
      foreach (DataRow l_drRow in p_dtTWField.Rows)
      {
        if (Converter.CastToInt(l_drRow["gcTradeWasteParentKey"]) != 1)
        {
          // The first match is indexed directly, so this relies on every referenced parent being
          // loaded into the same table.
          l_iParentKey = Converter.CastToInt(
              p_dtTWField.Select("gcChildTradeWasteFieldKey = " + Converter.CastToInt(l_drRow["gcTradeWasteParentKey"]))[0]["gcTradeWasteFieldID"]);

          l_drRow["gcChildTWParentID"] = l_iParentKey;
        }
      }

      return l_Result;
    }


    /// <summary>
    /// Update Parent Key in Trade waste fields for deleted fields.
    /// </summary>
    /// <param name="p_dtTWField"></param>
    /// <returns></returns>
    private Result UpdateParentKeyForMasterTable(DataTable p_dtTWField)
    {
      Result l_Result = Result.Success;

      int l_iParentKey = NullDefault.IntDefault;

      foreach (DataRow l_drRow in p_dtTWField.Rows)
      {
        // Same linking as UpdateParentKey, but the parent is looked up by gcTradeWasteFieldKey,
        // the key column name used in the master table.
        if (Converter.CastToInt(l_drRow["gcTradeWasteParentKey"]) != 1)
        {
          l_iParentKey = Converter.CastToInt(
                  p_dtTWField.Select("gcTradeWasteFieldKey = " + Converter.CastToInt(l_drRow["gcTradeWasteParentKey"]))[0]["gcTradeWasteFieldID"]);

          l_drRow["gcChildTWParentID"] = l_iParentKey;
        }
      }

      return l_Result;
    }


    /// <summary>
    /// Validate whether tradewaste rate is selected.
    /// </summary>
    /// <param name="p_objServiceOption"></param>
    /// <param name="p_bIsInValidInput"></param>
    /// <returns></returns>
    private Result ValidateTradeWasteRate(IServiceOptions p_objServiceOption, ref bool p_bIsInValidInput)
    {
      Result l_Result = Result.Success;

      // The check applies only to trade waste options with a Garbage, Other or Fee asset type. For
      // any other option the flag is left unchanged.
      if (p_objServiceOption.IsTradeWaste)
      {
        if ((p_objServiceOption.AssetType == ServiceDefinitionAssetType.Garbage) ||
            (p_objServiceOption.AssetType == ServiceDefinitionAssetType.Other) ||
            (p_objServiceOption.AssetType == ServiceDefinitionAssetType.Fee))
        {
          if (p_objServiceOption.TradeWasteRate != TradeWasteRate.Select)
          {
            p_bIsInValidInput = false;
          }
          else
          {
            // Select counts as no rate chosen. The message names the rate drop-down so the page
            // can point the user at it.
            p_bIsInValidInput = true;

            l_Result += DisplayMessage("InValidRateTypeSelected", GetDecoratedName("ddTradeWasteRate"), null);
          }
        }
      }

      return l_Result;
    }


    private Result UpdateTradeWasteFields(IServiceOptions p_objServiceOption)
    {
      Result l_Result = Result.Success;

      DataTable l_dtUpdatedDataTable = this.GetStateValue(m_SVTRADEWASTECHILDDataTable) as DataTable;

      if (l_dtUpdatedDataTable != null)
      {
        ITradeWasteField l_objTradeWasteField =
          ServerApplication.NewComponent(m_TRADEWASTEFIELD_Moniker, CurrentUser) as ITradeWasteField;

        if (l_objTradeWasteField != null)
        {
          // Sends the whole child table, including rows marked m_DELETE, with the service option
          // key so the component can apply every change.
          l_Result += l_objTradeWasteField.ManageTradeWasteField(l_dtUpdatedDataTable, p_objServiceOption.ServiceOptionsKey);

          if (l_Result.IsSuccess)
          {
            DataTable l_dtChildDataTable = this.GetStateValue(m_SVTRADEWASTECHILDDataTable) as DataTable;

            if (l_dtChildDataTable != null)
            {
              // Clearing the state after a successful save makes the next
              // LoadTradeWasteFieldDataTable reread the saved fields from the store.
              this.SaveStateValue(m_SVTRADEWASTECHILDDataTable, null);
            }

            l_Result += ShowHideTradeWasteSection(p_objServiceOption);
          }
        }
      }

      return l_Result;
    }


    /// <summary>
    /// Get Decorator ID for the controls inside ucc.
    /// </summary>
    /// <param name="p_ControlName"></param>
    /// <param name="p_sDecoratorID"></param>
    /// <returns></returns>
    private Result GetDecoratorID(string p_ControlName, out string p_sDecoratorID)
    {
      Result l_Result = Result.Success;

      p_sDecoratorID = NullDefault.StringDefault;

      string l_DecoratedID = NullDefault.StringDefault;

      // The decorated name is the control name with a container prefix in front of it; that prefix
      // is returned.
      l_DecoratedID = GetDecoratedName(p_ControlName);

      if (l_DecoratedID != NullDefault.StringDefault)
      {
        int l_iIndex = l_DecoratedID.IndexOf(p_ControlName);

        // Example: control "ebX" decorated as "pnl1_ebX" gives index 5 and prefix "pnl1_". When
        // the name starts at index 0, the full decorated name is returned, and callers test for
        // that.
        if (l_iIndex > 0)
        {
          l_DecoratedID = l_DecoratedID.Substring(0, l_iIndex);
        }
      }
      else
      {
        // An empty decorated name is an error, and the out value stays empty.
        l_Result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error,
          "Unable to Get Decorator ID in GetDecoratorID().");
      }

      p_sDecoratorID = l_DecoratedID;

      return l_Result;
    }
    #endregion Applet Functions

  }
}

/*
 * Handles the criteria tree on the report configuration form. When focus moves to a criteria row,
 * the event handler chooses the editor for the SELECTED_VALUE column from that row's
 * SELECTION_TYPE. For list-of-values rows it also refills the shared ricCombo drop-down, either
 * with fixed choices keyed by PARM_ID or with rows from the cached data sets oDsWF and
 * oDsSheetSize. The helper methods are pickers: each fills the SELECTED_ID and SELECTED_VALUE
 * cells of xtlCriteria.Selection[0] from a search dialog, a customer lookup, a sort-order query or
 * a custom-property query, so a row must be selected before they run. Several of them read the
 * category and type from cboRptCat and cboRptType, then look up sibling parameter rows in
 * oDsDetails, in RPT_SP_PARAM_DEF for the StoredProcedure category and in RPT_RPT_PARAM_DEF
 * otherwise.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Reports
{
    public partial class frmConfigureReport : Form
    {
        #region Events ----------
        /// <summary>
        /// Runs on every focus change. If there is no data source or no category is chosen, it
        /// stops after only clearing ReadOnly on the combo. Otherwise it configures three things
        /// from the first selected row: the visibility of the second button on repIBtn, the editor
        /// and items for SELECTED_VALUE, and the combo's text edit style together with tlcREP's
        /// AllowEdit.
        /// </summary>
        private void xtlCriteria_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            try
            {
                (this.ricCombo).ReadOnly = false;
                // This instance is used only by the sheet size branch, to load sheet sizes when
                // the cache is empty.
                Reports.CustomReports.cCustomReports oCCustReports = new CustomReports.cCustomReports(ref oTools);
                if (this.xtlCriteria.DataSource == null) return;
                int iCategoryId = -1;
                int iSelectTypeId = -1;
                string sCondition = string.Empty;
                //Condition
                if (cboRptCat.SelectedIndex == -1) return;
                // If the selected value is not an integer, TryParse sets iCategoryId to 0 rather
                // than leaving it at -1. For example, "abc" gives 0, and 0 matches none of the
                // category tests below.
                int.TryParse(cboRptCat.SelectedValue.ToString(), out iCategoryId);
                // With no type selected, iSelectTypeId stays -1, so every test below that needs a
                // specific type id fails.
                if (this.cboRptType.SelectedIndex != -1)
                {
                    int.TryParse(cboRptType.SelectedValue.ToString(), out iSelectTypeId);
                }               
            
                // Every step below reads Selection[0], so the whole block is skipped when no node
                // is selected.
                if (xtlCriteria.Selection.Count > 0)
                {
                    //Name set to Blank/ No
                    if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 1)
                    {
                        // This compares list positions (SelectedIndex), not the parsed ids used
                        // everywhere else. The second button appears only for PARM_ID 1 when the
                        // category combo is at its fifth entry and the type combo at its first.
                        if (cboRptCat.SelectedIndex == 4 && cboRptType.SelectedIndex == 0)
                        {
                            repIBtn.Buttons[1].Visible = true;
                        }
                        else
                        {
                            repIBtn.Buttons[1].Visible = false;
                        }
                    }
                    else
                    {
                        repIBtn.Buttons[1].Visible = false;
                    }
                    // SELECTION_TYPE is compared as text against the enum's integer written as
                    // digits. A cell holding, for example, a padded or zero-prefixed number
                    // matches no branch, and the column keeps the editor from the previously
                    // focused row.
                    if (xtlCriteria.Selection[0]["SELECTION_TYPE"].ToString().Equals(Convert.ToInt32((int)Reports.Components.SELECTION_TYPE.LOV).ToString()))
                    {
                        // Each PARM_ID test below is an independent if that clears and refills the
                        // shared ricCombo item list. A row has one PARM_ID, so at most one list is
                        // built. A PARM_ID with no branch keeps whatever items the last filled row
                        // left behind.
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 9)//Correspondence Mail Type Code
                        {
                            ricCombo.Items.Clear();                            
                            // A leading empty item lets the user choose no value. Most fixed lists
                            // start with one.
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Both");
                            ricCombo.Items.Add("Incoming");
                            ricCombo.Items.Add("Outgoing");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 3)//WSTS Type
                        {
                            ricCombo.Items.Clear();                            
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Work In Progress");
                            ricCombo.Items.Add("Completed");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 19)//Correspondence Link Type Code
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Both");
                            ricCombo.Items.Add("Document Task");
                            ricCombo.Items.Add("Non Document Task");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 20)
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Both");
                            ricCombo.Items.Add("Linked");
                            ricCombo.Items.Add("Referred");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 121)//From
                        {
                            ricCombo.Items.Clear();                            
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("From WBS");
                            ricCombo.Items.Add("From Document Details");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 40)//From
                        {
                            ricCombo.Items.Clear();                            
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("From WBS");
                            ricCombo.Items.Add("Sending History");
                            ricCombo.Items.Add("Created On");
                            ricCombo.Items.Add("Released On");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 41)//From
                        {
                            ricCombo.Items.Clear();                            
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("From WBS");
                            ricCombo.Items.Add("Sending History");
                            ricCombo.Items.Add("Receive Back On");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 42)//From
                        {
                            ricCombo.Items.Clear();                            
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("From WBS");
                            ricCombo.Items.Add("Sending History");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 43)//Total
                        {
                            ricCombo.Items.Clear();                            
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Count");
                            ricCombo.Items.Add("Date");                    
                        }

                        //Correspondence Register
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 46)
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Document");
                            ricCombo.Items.Add("Correspondence");
                        }
                        //Jobpack Registers
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 119)
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Document Deliverables Register");
                            ricCombo.Items.Add("Squad Check Report");
                            ricCombo.Items.Add("Vendor Report");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 47)//Document Status
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Work In Progress");
                            ricCombo.Items.Add("Issued");
                            ricCombo.Items.Add("Released");
                        }
                        //Latest Rev, All Rev, Old Rev
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 50)
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Show Latest Revision");
                            ricCombo.Items.Add("Show All Revisions");
                            ricCombo.Items.Add("Show Old Revisions");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 137)
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Open");
                            ricCombo.Items.Add("Closed");
                            ricCombo.Items.Add("Open And Closed");

                        }
                        // The stage list is first filled from the cached oDsWF. FillStages then
                        // reloads oDsWF for the activity chosen on the AssignedTo parameter and
                        // refills the combo. The cached items remain only when FillStages finds no
                        // AssignedTo row for this category, or fails before clearing the list.
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) ==39)//select Stage
                        {
                            ricCombo.Items.Clear();                             
                            if (oDsWF != null && oDsWF.Tables.Count > 0 && oDsWF.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow dr in oDsWF.Tables[0].Rows)
                                {
                                    // Stage names are upper-cased here and in FillStages, so both
                                    // fills show the same text.
                                    ricCombo.Items.Add(dr["STAGE_NAME"].ToString().ToUpper());
                                }
                            }
                            // There is no empty first item in this list. An empty activity id
                            // makes FillStages clear the list entirely.
                            FillStages();
                           
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 133)
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("PLANNED START");                                 
                            ricCombo.Items.Add("PLANNED FIRST ISSUE");                                 
                            // The extra option depends on the parsed ids, category 4 and type 1.
                            // ExecuteCustomInputs uses the same pair to turn on sequence
                            // configuration.
                            if (iCategoryId == 4 && iSelectTypeId == 1) ricCombo.Items.Add("PLANNED SECOND ISSUE");                                 
                            ricCombo.Items.Add("PLANNED FINAL ISSUE");                                 
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 134)
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("PLANNED");
                            ricCombo.Items.Add("FORECAST");                            
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 54)
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("With physical file");
                            ricCombo.Items.Add("Without physical file");
                            ricCombo.Items.Add("<All types>");
                        }
                        // These seven PARM_IDs share one Both/Yes/No list.
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 75 ||
                            System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 77 ||
                            System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 76 ||
                            System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 74 ||
                            System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 78 ||
                            System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 81 ||
                            System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 91)//JobPack File Type
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Both");
                            ricCombo.Items.Add("Yes");
                            ricCombo.Items.Add("No");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 60)//Sheet Size
                        {
                            ricCombo.Items.Clear();
                            // Sheet sizes are cached in oDsSheetSize. CollectSheetSize is called
                            // only while the cache has no rows, so later focus changes reuse the
                            // loaded table. In this list the empty item goes last instead of
                            // first.
                            if (oDsSheetSize != null && oDsSheetSize.Tables.Count > 0 && oDsSheetSize.Tables[0].Rows.Count > 0)
                            {
                                foreach(DataRow dr in oDsSheetSize.Tables[0].Rows)
                                {
                                    // The cell object is added as it is, not converted to a string
                                    // as with the stage names.
                                    ricCombo.Items.Add(dr["SHT_DESC"]);
                                }
                                ricCombo.Items.Add("");
                            }
                            else
                            {
                                // If CollectSheetSize returns 0 or less, or still leaves no rows,
                                // the combo stays empty after the Clear above.
                                if (oCCustReports.CollectSheetSize(ref oDsSheetSize) > 0)
                                {
                                    if (oDsSheetSize != null && oDsSheetSize.Tables.Count > 0 && oDsSheetSize.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in oDsSheetSize.Tables[0].Rows)
                                        {
                                            ricCombo.Items.Add(dr["SHT_DESC"]);
                                        }
                                        ricCombo.Items.Add("");
                                    }
                                }
                            }
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 136)
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Vertical");
                            ricCombo.Items.Add("Horizontal");
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 135)
                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Yes");
                            ricCombo.Items.Add("No");                            
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 139)//Assign to DocTask Status

                        {
                            ricCombo.Items.Clear();
                            ricCombo.Items.Add("");
                            ricCombo.Items.Add("Created");
                            ricCombo.Items.Add("Submitted");
                            ricCombo.Items.Add("Approved");
                            ricCombo.Items.Add("Rejected");

                        }
                  
                        // ColumnEdit is a column-wide setting. The combo therefore becomes the
                        // editor for SELECTED_VALUE in every row until the next focus change
                        // replaces it.
                        xtlCriteria.Columns["SELECTED_VALUE"].ColumnEdit = this.ricCombo;
                    }
                    else if (xtlCriteria.Selection[0]["SELECTION_TYPE"].ToString().Equals(Convert.ToInt32((int)Reports.Components.SELECTION_TYPE.INPUT_BUTTON).ToString()))
                    {
                        // Button-edit rows get repIBtn, whose second button was shown or hidden at
                        // the top of this block.
                        xtlCriteria.Columns["SELECTED_VALUE"].ColumnEdit = repIBtn;                        
                    }
                    else if (xtlCriteria.Selection[0]["SELECTION_TYPE"].ToString().Equals(Convert.ToInt32((int)Reports.Components.SELECTION_TYPE.DATE_PICK).ToString()))
                    { 
                        xtlCriteria.Columns["SELECTED_VALUE"].ColumnEdit = repDate;
                    }
                    else if (xtlCriteria.Selection[0]["SELECTION_TYPE"].ToString().Equals(Convert.ToInt32((int)Reports.Components.SELECTION_TYPE.NULL).ToString()))
                    { 
                        // NULL selection rows get a plain text box that is made editable.
                        xtlCriteria.Columns["SELECTED_VALUE"].ColumnEdit = repTXT;
                        repTXT.ReadOnly = false;
                    }
                    else if (xtlCriteria.Selection[0]["SELECTION_TYPE"].ToString().Equals(Convert.ToInt32((int)Reports.Components.SELECTION_TYPE.INPUT_UPDOWN).ToString()))
                    {
                        xtlCriteria.Columns["SELECTED_VALUE"].ColumnEdit = repInupd;
                        repTXT.ReadOnly = false;
                    }
                    // From here the code sets how the combo accepts input. HideTextEditor
                    // restricts it to picking from the list, with no typing. PARM_ID 39 is never
                    // switched to that style here, because FillStages sets it to Standard.
                    // Category 2 with type 0 leaves tlcREP's AllowEdit as the last row set it.
                    if (iCategoryId == 2)
                    {
                        if (iSelectTypeId == 0)
                        {
                            if (!(System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 39))// For all task except Total Doc view
                                this.ricCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                        }
                        else
                        {
                            if (!(System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 39))//For Total Doc view
                            {
                                // For the prerequisite parameter Select 'From WBS', 'From Component' etc.
                                if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 126 || System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 127)
                                {
                                    tlcREP.OptionsColumn.AllowEdit = false;
                                }
                                else
                                {
                                    tlcREP.OptionsColumn.AllowEdit = true;
                                }
                                this.ricCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                            }
                        }
                    }
                    else
                    {
                        // For all other categories, each row except PARM_ID 39 gets pick-only
                        // input and an editable tlcREP column. For PARM_ID 39 both are left as
                        // last set.
                        if (!(System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 39))// For all task except Total Doc view
                        {
                            this.ricCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                            tlcREP.OptionsColumn.AllowEdit = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging has its own try, so a logging failure is ignored and the message box
                // still appears.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "xtlCriteria_FocusedNodeChanged", "" + this.Name + "", "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            { 
            }
        }
        #endregion
        #region Functions -------
        /// <summary>
        /// Runs sQuery through oTools.GetData. When rows come back, it opens frmCommonSearch over
        /// them, preselecting the current row's SELECTED_ID and SELECTED_VALUE, and writes the
        /// dialog's selection back into that row. An empty query, or a GetData result of 0 or less,
        /// leaves the row unchanged and shows no message.
        /// </summary>
        private void ExecuteCustomInputs(string sQuery, int iParamID)
        {
            string[] sParam = null;
            string sError = string.Empty;
            string sIDs = string.Empty;
            string sDes = string.Empty;
            DataSet oDsRes = new DataSet();
            DataSet oDs = new DataSet();
            Reports.SPBR.frmCommonSearch oFrmSearch = null;
            // This is reset on every call. It is set again only for category 4 with type 1, so a
            // flag from an earlier search never leaks into other report types.
            bUsernotSpecifySequence = false;
            try
            {
                if (sQuery != string.Empty)
                {
                    int iCategoryId = -1;
                    int iSelectTypeId = -1;
                    // With no category chosen, the method returns before querying. The finally
                    // block still runs.
                    if (cboRptCat.SelectedIndex == -1) return;
                    int.TryParse(cboRptCat.SelectedValue.ToString(), out iCategoryId);
                    if (cboRptType.SelectedIndex != -1)
                    {
                        int.TryParse(cboRptType.SelectedValue.ToString(), out iSelectTypeId);
                    }
                    sParam = new string[] { "*," + sQuery };
                    // The dialog opens only when GetData returns a positive count. Otherwise
                    // sError is not shown and the row keeps its values.
                    if (oTools.GetData(oTools.Native, sParam, ref oDsRes, ref sError) > 0)
                    {
                        // The current cell values are passed by ref as the dialog's starting
                        // selection.
                        sIDs = xtlCriteria.Selection[0]["SELECTED_ID"].ToString();
                        sDes = xtlCriteria.Selection[0]["SELECTED_VALUE"].ToString();

                        oFrmSearch = new Reports.SPBR.frmCommonSearch(ref oTools, oDs, ref oDsRes, ref sIDs, ref sDes, false);
                        
                        //Configure the Sequence
                        if (iCategoryId == 4 && iSelectTypeId == 1)
                        {
                            oFrmSearch.bShowSquence = true;
                            oFrmSearch.iViewID = this.iViewID;
                            oFrmSearch.oDrSelectSequence = this.oDrBasedOnCntSequence;
                        }

                        oFrmSearch.ShowDialog();

                        // These values are read however the dialog was closed. The row receives
                        // whatever the dialog leaves in sSelectedValues and sSelectedIDs.
                        sDes = oFrmSearch.sSelectedValues ;
                        sIDs = oFrmSearch.sSelectedIDs ;
                                                
                        // The edited sequence and the "not specified" flag are copied back to the
                        // form, so the next search for this report starts from them.
                        if (iCategoryId == 4 && iSelectTypeId == 1)
                        {
                            oDrBasedOnCntSequence = oFrmSearch.oDrSelectSequence;
                            bUsernotSpecifySequence = oFrmSearch.bSequencenotspecified;                            
                        }                       

                        // SELECTED_ID and SELECTED_VALUE are written together, keeping the ids and
                        // their display text in step.
                        xtlCriteria.Selection[0]["SELECTED_ID"] = sIDs.ToString();
                        xtlCriteria.Selection[0]["SELECTED_VALUE"] = sDes.ToString();
                    }                    
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmConfigureReport_Load", "" + this.Name + "", "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The dialog is disposed in finally, so it is released even when showing it or
                // reading its results throws.
                if (oFrmSearch != null) oFrmSearch.Dispose();
                oFrmSearch = null;
                sParam = null;
                oDsRes = null;
                oDs = null;
            }
        }
        /// <summary>
        /// FOSearch
        /// </summary>
        /// <param name="iParmID"></param>
        private void FOSearch(int iParmID)
        {
            string strSelectedIDs = String.Empty;
            string strSelectedValues = String.Empty;

            int iNodeID = 0;

            // To call FOSearch 
            oTools.oIShowObj.ShowFOSearch(ref iNodeID, ref strSelectedValues);

            int iSelectedId = -1;
            bool bIsSubType = true;

            // The wait cursor is set after the search returns, so it covers only the row update.
            // The finally block restores it.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // This throws if no node is selected. The catch then shows the message and logs
                // it.
                xtlCriteria.Selection[0]["SELECTED_VALUE"] = strSelectedValues.ToString();
                xtlCriteria.Selection[0]["SELECTED_ID"] = iNodeID.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "FOSearch", "" + this.Name + "", "Custom Reports"); }
                catch { }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
         /// <summary>
         /// Acts only when the selected row's PARM_ID is 39. It finds this category's AssignedTo
         /// parameter row in oDsDetails and uses its SELECTED_ID as the activity id. WFStages then
         /// loads oDsWF for that activity, and the combo is refilled with upper-cased stage names.
         /// The combo's style is set to Standard so that text can be typed.
         /// </summary>
         private void FillStages()
        {
            #region Local Variables
            string sActivityId = string.Empty;
            string sError=string.Empty ;
            #endregion
            try
            {
                int iCategoryId = -1;
                int iSelectTypeId = -1;
                if (cboRptCat.SelectedIndex == -1) return;
                int.TryParse(cboRptCat.SelectedValue.ToString(), out iCategoryId);
                if (this.cboRptType.SelectedIndex != -1)
                {
                    int.TryParse(cboRptType.SelectedValue.ToString(), out iSelectTypeId);
                }

                string sTable = string.Empty;
                string sCondition = string.Empty;
               
                // For the StoredProcedure category the lookup also filters on the selected type's
                // SP_ID. For a category id N without that extra condition, the filter reads
                // "PARM_ID=<AssignedTo value> and RPT_CAT=N".
                if (iCategoryId == (int)Reports.Components.ViewType.StoredProcedure)
                {
                    sTable = "RPT_SP_PARAM_DEF";
                    if (this.cboRptType.SelectedIndex != -1) sCondition = " and SP_ID=" + this.cboRptType.SelectedValue.ToString();
                }
                else
                {
                    sTable = "RPT_RPT_PARAM_DEF";
                }
                // An empty PARM_ID is skipped, because Convert.ToInt32 throws on an empty string.
                if (this.xtlCriteria.Selection[0]["PARM_ID"].ToString() != string.Empty)
                {
                    if (System.Convert.ToInt32(this.xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 39)//select Stage
                    {
                        DataRow[] drSel = this.oDsDetails.Tables[sTable].Select("PARM_ID=" +
                                                                             Convert.ToInt32(Reports.Components.CustRptParams.AssignedTo) +
                                                                             " and RPT_CAT=" + iCategoryId + sCondition);
                        if (drSel != null && drSel.Length > 0)
                        {
                            // Only the first matching AssignedTo row is used. With no match, the
                            // combo keeps the items it already had.
                            sActivityId = drSel[0]["SELECTED_ID"].ToString();
                            if (sActivityId.Length > 0)
                            {
                                // WFStages must return exactly 1. Any other value is turned into
                                // an exception carrying sError, which the catch shows and logs.
                                if (this.WFStages(sActivityId, ref sError) != 1)
                                {
                                    throw new Exception(sError);
                                }
                                // Standard style allows typing, unlike the HideTextEditor style
                                // that the focus handler gives other rows.
                                this.ricCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                                ricCombo.Items.Clear();
                                if (oDsWF != null && oDsWF.Tables.Count > 0 && oDsWF.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow dr in oDsWF.Tables[0].Rows)
                                    {
                                        ricCombo.Items.Add(dr["STAGE_NAME"].ToString().ToUpper());
                                    }
                                }
                            }
                            else
                            {
                                // An empty activity id empties the list, so no stages can be
                                // picked until AssignedTo has a value.
                                ricCombo.Items.Clear();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "FillStages", "" + this.Name + "", "Reports"); }
                catch { }
            }
        }

        /// <summary>
        /// SelectCustomer
        /// </summary>
        /// <param name="iParmID"></param>
        private void SelectCustomer(int iParmID)
        {
            DataSet oDs = new DataSet();
            string sError=string.Empty ;
            string sCustCode = string.Empty;
            string sFoName = string.Empty;
            Search.CommomSearch commomSearch = new Search.CommomSearch(ref oTools);

            try
            {
                if (commomSearch.Get_Customer(ref oDs, ref sError) < 0) throw new Exception(sError);

                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // Only row 0 is read. Any further customers returned are ignored.
                    sFoName = oDs.Tables[0].Rows[0]["NAME"].ToString();
                    sCustCode = oDs.Tables[0].Rows[0]["CUSTOMER_CODE"].ToString();

                    xtlCriteria.Selection[0]["SELECTED_ID"] = sCustCode .ToString();
                    xtlCriteria.Selection[0]["SELECTED_VALUE"] = sFoName.ToString();

                }

            }
            catch (Exception)
            {
            }
            finally
            {
                oDs = null;
                commomSearch = null;
            }

        }

        /// <summary>
        /// SortingOrder
        /// </summary>
        private void SortingOrder(int? iParmID)
        {
            int iCategoryId = -1;
            if (cboRptCat.SelectedIndex == -1) return;
            int.TryParse(cboRptCat.SelectedValue.ToString(), out iCategoryId);
            int iSelectTypeId = -1;
            if (cboRptType.SelectedIndex != -1) int.TryParse(cboRptType.SelectedValue.ToString(), out iSelectTypeId);
            string sTablesNames = String.Empty;
            Reports.CustomReports.cCustomReports oCCustReports = new CustomReports.cCustomReports(ref oTools);

            try
            {
                 if (iParmID != null )
                {
                    string sTable = string.Empty;
                    string sCondition = string.Empty;
                    if (iCategoryId == (int)Reports.Components.ViewType.StoredProcedure)
                    {
                        sTable = "RPT_SP_PARAM_DEF";
                        if (cboRptType.SelectedIndex != -1) sCondition = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                    }
                    else
                    {
                        sTable = "RPT_RPT_PARAM_DEF";
                    }
                    // Uses the same table and condition choice as FillStages, keyed on the
                    // FieldOrder parameter.
                    DataRow[] drSel = this.oDsDetails.Tables[sTable].Select("PARM_ID=" +
                                                                             Convert.ToInt32(Reports.Components.CustRptParams.FieldOrder) +
                                                                             " and RPT_CAT=" + iCategoryId + sCondition);
                    if (drSel.Length != 0)
                    {
                        // The cell object is compared with strings. A DBNull cell equals neither
                        // "NULL" nor "", so sFieldName becomes the empty text of DBNull. A missing
                        // row or a literal "NULL" keeps whatever sFieldName held from earlier
                        // calls.
                        if (!drSel[0]["SELECTED_ID"].Equals("NULL") && !drSel[0]["SELECTED_ID"].Equals(string.Empty)) sFieldName = drSel[0]["SELECTED_ID"].ToString();
                    }
                    // The form fields are passed by ref, so their values persist after the call
                    // even when it does not return 1.
                    if (oCCustReports.SortingOrder(iSelectTypeId, iCategoryId, ref sFieldDesc, ref  sFieldName, ref sTablesNames) == 1)
                    {
                        xtlCriteria.Selection[0]["SELECTED_ID"] = this.sFieldName.ToString();
                        xtlCriteria.Selection[0]["SELECTED_VALUE"] = this.sFieldDesc.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oCCustReports = null;
            }
        }
        /// <summary>
        /// SelectCustomproperty
        /// </summary>
        /// <param name="iParmID"></param>
        private void SelectCustomproperty(int? iParmID)
        {
            string sTablesNames = String.Empty;
            Reports.CustomReports.cCustomReports oCCustReports = new CustomReports.cCustomReports(ref oTools);
            int iBuildORSource = -1;
            bool bSingleSelect = false;
            DataRow[] drArrInner=null;
            string sSelectedID = string.Empty;
            
            DataRow[] drStype = null;
            try
            {
                int iCategoryId = -1;
                if (cboRptCat.SelectedIndex == -1) return;
                int.TryParse(cboRptCat.SelectedValue.ToString(), out iCategoryId);
                string sTable = string.Empty;
                string sCondition = string.Empty;
                if (iCategoryId == (int)Reports.Components.ViewType.StoredProcedure)
                {
                    sTable = "RPT_SP_PARAM_DEF";
                    if (cboRptType.SelectedIndex != -1) sCondition = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                }
                else
                {
                    sTable = "RPT_RPT_PARAM_DEF";
                }
                drStype = this.oDsDetails.Tables[sTable].Select("PARM_ID=" +
                 Convert.ToInt32(Reports.Components.CustRptParams.SortOrder) +
                 " and  RPT_CAT=" + iCategoryId + sCondition);
                

                if (drStype.Length != 0)
                {
                    // As in SortingOrder, a DBNull cell yields an empty sSelectedID. In the
                    // BuildStructure branch that raises the genealogy message.
                    if (!drStype[0]["SELECTED_ID"].Equals("NULL") && !drStype[0]["SELECTED_ID"].Equals(string.Empty)) sSelectedID = drStype[0]["SELECTED_ID"].ToString();
                }
            
                // This lookup filters only on PARM_ID, not on category or SP_ID, so the first
                // matching row in the table is used.
                DataRow[] drSel = this.oDsDetails.Tables[sTable].Select("PARM_ID=" + iParmID.ToString());

                
                if (drSel != null && drSel.Length != 0)
                {
                    // These form fields are the starting values passed by ref to CustomProprty.
                    // When no row matches, they keep the values from the previous call.
                    sCHAR_ID_LOV_ID = drSel[0]["SELECTED_ID"].ToString();
                    sLOV_Values = drSel[0]["SELECTED_VALUE"].ToString();
                }

                    // This branches on the iReportCategory field, not on the iCategoryId parsed
                    // from the combo above. A category matching none of the three branches writes
                    // nothing to the row.
                    if (iReportCategory == Convert.ToInt32((Reports.Components.SelectCatView.BuildStructure)))
                    {


                        // A key of "NULL" or empty stops the call. The message is shown by the
                        // catch below.
                        if (sSelectedID.Equals("NULL") || sSelectedID.Equals(string.Empty))
                        {
                            throw new Exception("Select at least one genealogy" );
                        }
                        oCCustReports.ReportType = iReportCategory;
                        if (oCCustReports.CustomProprty(sSelectedID, ref sCHAR_ID_LOV_ID, ref sLOV_Values, ref sTablesNames) == 1)
                        {
                            // In single-select mode only the first choice is kept: the text before
                            // the first comma, and the id before the first "+". For example, "A,B"
                            // becomes "A" and "10+20" becomes "10".
                            if (bSingleSelect)
                            {
                                string[] sIDs = null;
                                string[] sChkCharID = null;

                                sIDs = sLOV_Values.Split(',');
                                sLOV_Values = string.Empty;
                                sLOV_Values = sIDs[0].ToString();
                                if (sCHAR_ID_LOV_ID.Contains("+"))
                                {
                                    sChkCharID = sCHAR_ID_LOV_ID.Split('+');
                                    sCHAR_ID_LOV_ID = string.Empty;
                                    sCHAR_ID_LOV_ID = sChkCharID[0].ToString();
                                }
                            }
                            // The id and display text are written together so the row's pair stays
                            // consistent.
                            xtlCriteria.Selection[0]["SELECTED_ID"] = sCHAR_ID_LOV_ID.ToString();
                            xtlCriteria.Selection[0]["SELECTED_VALUE"] = sLOV_Values.ToString();
                        }

                    }
                    else if (iReportCategory == Convert.ToInt32((Reports.Components.SelectCatView.Task)))
                    {

                        // The Task category checks the form field sTskGenokey instead of the
                        // SortOrder row's key.
                        if (sTskGenokey.Equals("NULL") || sTskGenokey.Equals(string.Empty)) 
                        {
                            throw new Exception("Select at least one genealogy" );
                        }
                        oCCustReports.ReportType = iReportCategory;
                        if (oCCustReports.CustomProprty(sTskGenokey, ref sCHAR_ID_LOV_ID, ref sLOV_Values, ref sTablesNames) == 1)
                        {
                            if (bSingleSelect)
                            {
                                string[] sIDs = null;
                                string[] sChkCharID = null;

                                sIDs = sLOV_Values.Split(',');
                                sLOV_Values = string.Empty;
                                sLOV_Values = sIDs[0].ToString();
                                if (sCHAR_ID_LOV_ID.Contains("+"))
                                {
                                    sChkCharID = sCHAR_ID_LOV_ID.Split('+');
                                    sCHAR_ID_LOV_ID = string.Empty;
                                    sCHAR_ID_LOV_ID = sChkCharID[0].ToString();//+CHAR_ID
                                }
                            }
                            xtlCriteria.Selection[0]["SELECTED_ID"] = sCHAR_ID_LOV_ID.ToString();
                            xtlCriteria.Selection[0]["SELECTED_VALUE"] = sLOV_Values.ToString();
                        }


                    }
                    else if (iReportCategory == Convert.ToInt32((Reports.Components.SelectCatView.Attach)))
                    {

                        // Attach calls CustomProprty with sTskGenokey without checking that it is
                        // set first.
                        oCCustReports.ReportType = iReportCategory;
                        if (oCCustReports.CustomProprty(sTskGenokey, ref sCHAR_ID_LOV_ID, ref sLOV_Values, ref sTablesNames) == 1)
                        {
                            if (bSingleSelect)
                            {
                                string[] sIDs = null;
                                string[] sChkCharID = null;

                                sIDs = sLOV_Values.Split(',');
                                sLOV_Values = string.Empty;
                                sLOV_Values = sIDs[0].ToString();
                                if (sCHAR_ID_LOV_ID.Contains("+"))
                                {
                                    sChkCharID = sCHAR_ID_LOV_ID.Split('+');
                                    sCHAR_ID_LOV_ID = string.Empty;
                                    sCHAR_ID_LOV_ID = sChkCharID[0].ToString();//+CHAR_ID
                                }
                            }
                            xtlCriteria.Selection[0]["SELECTED_ID"] = sCHAR_ID_LOV_ID.ToString();
                            xtlCriteria.Selection[0]["SELECTED_VALUE"] = sLOV_Values.ToString();
                        }
                    }
            }
            catch (Exception ex)
            {
                // The exception is shown but, unlike in the other handlers, it is not logged.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            finally
            { 
            
            }
        }
    }
    #endregion
}

/*
 * Lets a user fill in the input criteria of one stored-procedure report and saves them as a
 * configured report. FillTreelist loads one row per parameter into oDsConfig, either by querying
 * the header row's SP_ID or by copying saved rows when editing, and both tree lists bind that same
 * table. Editors for typed, combo, date and spin values copy SELECTION through SelectValue, while
 * the button editor opens a search dialog or a picker chosen by PARAM_ID, each writing
 * SELECTED_VALUE and SELECTED_ID. Several pickers read the PARAM_ID 1 project row, so it must be
 * filled first. SaveCriteria turns the rows into one batch of SQL.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Reports.SPBR
{
    public partial class frmSPBRConfigureReports : Form
    {
        /// <summary>
        /// Shared helper passed in by reference; every database read, counter, error log entry and
        /// message box title in this form goes through it.
        /// </summary>
        private Shared.Tools oTools;
        /// <summary>
        /// Saved parameter rows handed in by the edit constructor. FillTreelist copies them into
        /// oDsConfig, SaveCriteria reads CONFIG_REPORT_ID from its first row, and repBtn_Click
        /// passes it to the common search dialog. In create mode it stays an empty DataSet.
        /// </summary>
        DataSet oDs = new DataSet();
        /// <summary>
        /// Filled from the header row's SP_ID in create mode and used as the filter of the
        /// parameter query.
        /// </summary>
        private int? iSP_ID = null;
        /// <summary>
        /// Working table of parameter rows: PARAM_ID, PARAM_NAME, SELECTION_TYPE, SQL, IS_SINGLE,
        /// ICHK, SELECTION, SELECTED_VALUE and SELECTED_ID. Both tree lists bind its first table's
        /// DefaultView, every picker writes its choice into the row whose PARAM_ID matches, and
        /// SaveCriteria writes one detail record per row. Each lookup takes the first match, so one
        /// row per PARAM_ID is expected.
        /// </summary>
        public DataSet oDsConfig = new DataSet();
        /// <summary>
        /// Users chosen by SelectUsers, kept across calls and tagged with PARAM_ID so each user
        /// parameter keeps its own list; those rows are fed back to the user search as the current
        /// choice. It is set to null when a search returns nothing.
        /// </summary>
        public DataSet oDsResTemp = new DataSet();
        /// <summary>
        /// True only when the four-argument constructor is used. It switches FillTreelist to
        /// copying saved rows, SaveCriteria to delete-and-update instead of a new id, and
        /// SelectProject and SelectEnquiry to seed the project list from the saved row.
        /// </summary>
        private bool bIsEdit = false;
        /// <summary>
        /// Header of the report being configured. Row 0 must carry SP_ID, CONFIG_REPORT_NAME,
        /// CONFIG_REPORT_DESC, ACCESSIBILITY, REPORT_TEMPLATE_ID and IS_CONVERT_TO_PDF;
        /// FillTreelist does nothing when it has no rows.
        /// </summary>
        private DataSet oDsViewNameDet = new DataSet();

        /// <summary>
        /// Public so the caller can set it before showing the form. WFStages picks its query on the
        /// value 2, SortingOrder passes it on, and SelectTaskName sets it to 5, which stays in
        /// effect for later calls.
        /// </summary>
        public int iReportType = -1;
        /// <summary>
        /// The string pairs below hold the last code list and display text each picker returned.
        /// Most are passed back by reference to the same dialog as the current choice, so a second
        /// opening starts from the earlier selection; a few are read by other pickers, such as
        /// sDisCode by SelectActivity and sDocOrigin by SelectOriginName.
        /// </summary>
        private string sProjectTye = string.Empty;
        private string sProjectTypeID = string.Empty;
        private string sProjectNo = string.Empty;
        private string sProjectID = string.Empty;
        private string sLoginName = string.Empty;
        private string sUserName = string.Empty;
        private string sDocGenokey = string.Empty;
        private string sDocLevels = string.Empty;
        private string sAreaCodeID = string.Empty;
        private string sAreaDes = string.Empty;
        private string sPlanSatge = string.Empty;
        private string sPlanStageNameList = string.Empty;
        private string sTskGenokey = string.Empty;
        private string sTskLevels = string.Empty;
        private string sSeletedCriteria = string.Empty;
        private string sSeletedValue = string.Empty;
        private string sSystem = string.Empty;
        private string sSystemDes = string.Empty;
        private string sTskStatus = string.Empty;
        private string sTskStatusDes = string.Empty;
        private string sDocOrigin = string.Empty;
        private string sDocOriginDes = string.Empty;
        private string sARCCode = string.Empty;
        private string sARCCodeDes = string.Empty;
        private string sASCCode = string.Empty;
        private string sASCCodeDes = string.Empty;
        private string sVendorName = string.Empty;
        private string sVendorNameList = string.Empty;
        private string sTaskName = string.Empty;
        private string sTaskID = string.Empty;
        private string sDisCode = string.Empty;
        private string sDisName = string.Empty;
        /// <summary>
        /// Shared by SelectProject and SelectEnquiry: sProjectID holds the comma-joined ORDER_ID
        /// list and sProjectNo the matching ORDER_NO text, so whichever picker ran last leaves its
        /// list here.
        /// </summary>
        private string sPTFinalQuery = string.Empty;
        private string sStageName = string.Empty;
        private string sActCodes = string.Empty;
        private string sActDesc = string.Empty;
        private string sActivityCode = string.Empty;
        private string sOriginCode = string.Empty;
        private string sOriginNames = string.Empty;
        private string sLCSCode = string.Empty;
        private string sLCSDes = string.Empty;
        private string sCHAR_ID_LOV_ID = string.Empty;
        private string sLOV_Values = string.Empty;
        private string sFieldName = string.Empty;
        private string sFieldDesc = string.Empty;
        private string sTransTye = string.Empty;
        private string sTransTypeID = string.Empty;
        private string sRevSeriesID = string.Empty;
        private string sRevSeriesDescr = string.Empty;
        private string sDocNo = string.Empty;
        private string sIdocIds = string.Empty;

        /// <summary>
        /// Current choice for a row whose own SQL drives the common search; loaded from the row
        /// before the dialog opens and copied back from the dialog afterwards.
        /// </summary>
        private string sSelectedValues = string.Empty;
        private string sSelectedIDs = string.Empty;
        /// <summary>
        /// Set by reference by the order and enquiry searches; when true the display text is
        /// replaced with "All Projects Selected" while SELECTED_ID still gets the full id list.
        /// </summary>
        private bool bisSelectAlProj = false;


        DataSet oDsTemp = new DataSet();
        /// <summary>
        /// Receives the workflow stage names queried by WFStages.
        /// </summary>
        private DataSet oDsWF = new DataSet();
        /// <summary>
        /// Passed as the report type argument to the document genealogy dialog.
        /// </summary>
        private int iTypeOfReport = 0;
        /// <summary>
        /// BOM id and part number filled by reference from the BOM search shown in BomSearch; they
        /// keep the last result between openings.
        /// </summary>
        private int iBOMId = 0;
        private string sPartNo = string.Empty;
        /// <summary>
        /// Id and number filled by reference from the search shown in FOSearch, kept between
        /// openings like the BOM pair.
        /// </summary>
        private int iFOId = 0;
        private string sFONo = string.Empty;
        /// <summary>
        /// Create mode: only the header is given, oDs stays empty and bIsEdit stays false, so
        /// FillTreelist builds the parameter rows from SP_ID. Fields are set before
        /// InitializeComponent so they are ready when Load fires.
        /// </summary>
        public frmSPBRConfigureReports(ref Shared.Tools roTools, DataSet roDsDetails)
        {
            oTools = roTools;
            oDsViewNameDet = roDsDetails;
            InitializeComponent();

        }
        /// <summary>
        /// Edit mode: roDsParameters holds the saved rows of an existing report, with
        /// CONFIG_REPORT_ID in its first row; rbIsEdit should be true so that SaveCriteria updates
        /// that report instead of creating another.
        /// </summary>
        public frmSPBRConfigureReports(ref Shared.Tools roTools, DataSet roDsDetails, DataSet roDsParameters, bool rbIsEdit)
        {
            oTools = roTools;
            oDs = roDsParameters;
            oDsViewNameDet = roDsDetails;
            bIsEdit = rbIsEdit;
            InitializeComponent();
        }

        /// <summary>
        /// Loading waits for Load rather than the constructor so the tree lists exist and have
        /// handles when they are bound.
        /// </summary>
        private void frmSPBRConfigureReports_Load(object sender, EventArgs e)
        {
            FillTreelist();

        }

        /// <summary>
        /// Reconfigures the SELECTION column for the newly focused row, since one column serves
        /// every parameter and the editor must match that row's SELECTION_TYPE: 0 text, 1 fixed
        /// Yes/No combo, 2 date, 3 combo filled from the row's SQL, 4 button opening a search, 5
        /// spin editor. Any other type leaves the previous editor in place.
        /// </summary>
        private void xtlInputCriteria_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            int reportParamID = 0;
            string sSQLVL = string.Empty;
            string sSearchCondition = string.Empty;
            DataRow[] dr = null;
            string[] sSQLKeyVL = new string[1];
            DataSet oDsTempVl = new DataSet();
            try
            {
                // Selection[0] is the focused row here; with nothing selected no editor is
                // changed.
                if (xtlInputCriteria.Selection.Count > 0)
                {
                    // A row flagged ICHK = 1 gets a read-only SELECTION cell; an empty or 0 flag
                    // makes it editable again. This setting is column-wide, so it is redone each
                    // time the focus moves.
                    if (xtlInputCriteria.Selection[0]["ICHK"].ToString() != string.Empty && Convert.ToInt32(xtlInputCriteria.Selection[0]["ICHK"].ToString()) == 1)
                    {
                        tlcREP.OptionsColumn.AllowEdit = false;
                    }
                    else
                    {
                        tlcREP.OptionsColumn.AllowEdit = true;

                    }

                    // Convert.ToInt32 throws on an empty SELECTION_TYPE; the catch then shows the
                    // message and the editor from the previous row stays.
                    if (Convert.ToInt32(xtlInputCriteria.Selection[0]["SELECTION_TYPE"].ToString()) == 0)
                {
                    xtlInputCriteria.Columns["SELECTION"].ColumnEdit = repITxt;
                }
                // The leading blank item lets the user pick no value; items are cleared first
                // because repCMB is shared with type 3 rows, which load their own list.
                if (Convert.ToInt32(xtlInputCriteria.Selection[0]["SELECTION_TYPE"].ToString()) == 1)
                {
                    repCMB.Items.Clear();
                    repCMB.Items.Add(" ");
                    repCMB.Items.Add("Yes");
                    repCMB.Items.Add("No");
                    xtlInputCriteria.Columns["SELECTION"].ColumnEdit = repCMB;
                }
                if (Convert.ToInt32(xtlInputCriteria.Selection[0]["SELECTION_TYPE"].ToString()) == 1)
                {
                    xtlInputCriteria.Columns["SELECTION"].ColumnEdit = repCMB;
                }
                // Type 3 runs the row's SQL and lists the second column of the result as the combo
                // items; the first column is read but only the text of the second is added, so the
                // stored value is the description.
                if (Convert.ToInt32(xtlInputCriteria.Selection[0]["SELECTION_TYPE"].ToString()) == 3)
                {
                    xtlInputCriteria.Columns["SELECTION"].ColumnEdit = repCMB;
                    sSQLVL = xtlInputCriteria.Selection[0]["SQL"].ToString().Trim();
					// The parsed id is kept in a local and not passed anywhere below.
					int.TryParse(xtlInputCriteria.Selection[0]["PARAM_ID"].ToString(), out reportParamID);
                    if (sSQLVL != string.Empty)
                    {
                        // Every query in this form is handed to GetData as a string starting with
                        // "*,", followed by the SQL text.
                        sSQLKeyVL[0] = "*," + sSQLVL;
                        // The combo keeps its previous items when the query returns nothing, since
                        // Clear is only reached on a positive result.
                        if (oTools.GetData(oTools.Native, sSQLKeyVL, ref oDsTempVl, ref sSearchCondition) > 0)
                        {
                            repCMB.Items.Clear();
                            string sDescCol = string.Empty;
                            string sCodeCol = string.Empty;
                            foreach (DataRow r in oDsTempVl.Tables[0].Rows)
                            {
                                sDescCol = oDsTempVl.Tables[0].Columns[1].ColumnName;
                                sCodeCol = oDsTempVl.Tables[0].Columns[0].ColumnName;
                                repCMB.Items.Add(r[sDescCol]);
                            }
                        }
                    }
                    
                }
                // Date rows use repDTP, which displays and edits in day-month-year with a 12-hour
                // time, as set in the designer.
                if (Convert.ToInt32(xtlInputCriteria.Selection[0]["SELECTION_TYPE"].ToString()) == 2)
                {
                    xtlInputCriteria.Columns["SELECTION"].ColumnEdit = repDTP;
                }
                // Button rows open a search through repBtn_Click rather than accepting typed text.
                if (Convert.ToInt32(xtlInputCriteria.Selection[0]["SELECTION_TYPE"].ToString()) == 4)
                {
                    xtlInputCriteria.Columns["SELECTION"].ColumnEdit = repBtn;
                }
                if (Convert.ToInt32(xtlInputCriteria.Selection[0]["SELECTION_TYPE"].ToString()) == 5)
                {
                    xtlInputCriteria.Columns["SELECTION"].ColumnEdit = repInupd;
                }
            }
            }
            catch (Exception Ex)
            {
                // Errors here are only shown, not logged, unlike most handlers in this form.
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Fires when the ICHK box of a row is toggled; it writes the box value into the row first
        /// so the check below reads the new state, then locks or unlocks the SELECTION column to
        /// match.
        /// </summary>
        private void repICK_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // PostEditor commits the pending editor value to the bound row; without it
                // Selection[0]["ICHK"] would still hold the old value.
                xtlInputCriteria.PostEditor();
                if (Convert.ToInt32(xtlInputCriteria.Selection[0]["ICHK"].ToString()) == 1)
                {
                    tlcREP.OptionsColumn.AllowEdit = false;
                }
                else
                {
                    tlcREP.OptionsColumn.AllowEdit = true;

                }
                // Moving focus to the next row ends the edit and fires FocusedNodeChanged, which
                // sets up that row's editor; on the last row focus stays put.
                if (xtlInputCriteria.FocusedNode.NextNode != null)
                    xtlInputCriteria.FocusedNode = xtlInputCriteria.FocusedNode.NextNode;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repICHK_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Marks all pending row changes as accepted whenever the combo selection changes, so
        /// oDsConfig carries no pending edits.
        /// </summary>
        private void repCMB_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                oDsConfig.AcceptChanges();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "ricCombo_SelectedValueChanged", this.Name, "Custom Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Runs on every change of a text cell: the typed value is committed and then copied into
        /// SELECTED_VALUE and SELECTED_ID, so the read-only list tracks typing. Rows with an empty
        /// PARAM_ID are skipped.
        /// </summary>
        private void repITxt_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                xtlInputCriteria.PostEditor();
                if (xtlInputCriteria.Selection[0]["PARAM_ID"].ToString() != string.Empty)
                {
                    SelectValue(Convert.ToInt32(xtlInputCriteria.Selection[0]["PARAM_ID"].ToString()));
                    xtlSelectedInputCriteria.Refresh();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repTXT_EditValueChanged", this.Name, "Reports");
                }
                catch { }
            }

        }
        /// <summary>
        /// Any value containing an apostrophe is replaced with an empty string before it reaches
        /// the row, so the cell is blanked rather than keeping the typed text. e.NewValue.ToString
        /// throws on null, which the catch reports.
        /// </summary>
        private void repITxt_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                if (e.NewValue.ToString().Contains("'"))
                {
                    e.NewValue = "";
                    oDsConfig.AcceptChanges();
                    xtlInputCriteria.PostEditor();
                    xtlInputCriteria.Refresh();
                    xtlSelectedInputCriteria.Refresh();
                    
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repTXT_EditValueChanging", this.Name, "Reports");
                }
                catch { }
            }

        }
        /// <summary>
        /// Same flow as the text editor: the chosen combo text becomes both SELECTED_VALUE and
        /// SELECTED_ID of the focused row.
        /// </summary>
        private void repCMB_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                xtlInputCriteria.PostEditor();
                if (xtlInputCriteria.Selection[0]["PARAM_ID"].ToString() != string.Empty)
                {
                    SelectValue(Convert.ToInt32(xtlInputCriteria.Selection[0]["PARAM_ID"].ToString()));
                    xtlSelectedInputCriteria.Refresh();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "ricCombo_EditValueChanged_1", this.Name, "Reports");
                }
                catch { }
            }
        }
            

        /// <summary>
        /// The returned id is discarded here; SaveCriteria shows its own result message and closes
        /// the form.
        /// </summary>
        private void btnConfigReport_Click(object sender, EventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>Saves the report as Config Report does and, when it is saved, opens it from its saved rows as the report list's Open does.</summary>
        private void btnGenerateReport_Click(object sender, EventArgs e)
        {
            // SaveCriteria closes the form in its finally block before returning, so the report
            // opens after this form is already closed.
            int iCRSID = SaveCriteria();
            // -1 comes back from every failed path of SaveCriteria, and then nothing is opened.
            if (iCRSID != -1)
                using (frmSPRSelectedReports oReports = new frmSPRSelectedReports(ref oTools))
                    oReports.Open(iCRSID);
        }

        /// <summary>
        /// Closing discards the work in oDsConfig; nothing has been written to the database until a
        /// save.
        /// </summary>
        private void btnCancelRep_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Commits the picked date and copies it into SELECTED_VALUE and SELECTED_ID;
        /// CorrectDateFormat rewrites SELECTED_ID into one fixed text form at save time.
        /// </summary>
        private void repDTP_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                xtlInputCriteria.PostEditor();
                if (xtlInputCriteria.Selection[0]["PARAM_ID"].ToString() != string.Empty)
                {
                    SelectValue(Convert.ToInt32(xtlInputCriteria.Selection[0]["PARAM_ID"].ToString()));
                    xtlSelectedInputCriteria.Refresh();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repTXT_EditValueChanged", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Same apostrophe rule as the text editor, with an extra null check since a cleared date
        /// editor can report a null new value.
        /// </summary>
        private void repDTP_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                if(e.NewValue != null)
                { 
                if (e.NewValue.ToString().Contains("'"))
                {
                    e.NewValue = "";
                    oDsConfig.AcceptChanges();
                    xtlInputCriteria.PostEditor();
                    xtlInputCriteria.Refresh();
                    xtlSelectedInputCriteria.Refresh();

                }
            }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repTXT_EditValueChanging", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Handles the button editor of a type 4 row. A row with its own SQL runs it and opens the
        /// common search on the result; a row without SQL is sent to the picker chosen by
        /// SwitchToSearch. Either way the choice ends up in SELECTED_ID and SELECTED_VALUE of that
        /// row.
        /// </summary>
        private void repBtn_Click(object sender, EventArgs e)
        {
            string sSQL = string.Empty;
            string sErr = string.Empty;
            DataSet oDsTemp = new DataSet();
            int iPDRslt = 1;
            string[] sSQLKey = new string[1];
            DataRow[] dr = null;
            int iParamID = 1;
            bool bIsSingle = false;
            int iIsSingle = -1; 
            try
            {
                // Stops when nothing is focused or the row has no PARAM_ID, since every step below
                // locates the row by that id.
                if(!(xtlInputCriteria.Selection.Count != 0 && xtlInputCriteria.Selection[0] != null)
                   || xtlInputCriteria.Selection[0]["PARAM_ID"].ToString() == string.Empty)
                    return;

                // Whitespace-only SQL passes this check, is trimmed to empty below, and is then
                // handed to GetData.
                if (xtlInputCriteria.Selection[0]["SQL"].ToString() != string.Empty)
                {
                    sSQL = xtlInputCriteria.Selection[0]["SQL"].ToString().Trim();
                    int.TryParse(xtlInputCriteria.Selection[0]["PARAM_ID"].ToString(), out iParamID);                    
                        sSQLKey[0] = "*," + sSQL;
                        if (oTools.GetData(oTools.Native, sSQLKey, ref oDsTemp, ref sErr) > 0)
                        {
                         // IS_SINGLE = 1 opens the search in single-choice mode; the row's current
                         // ids and text are loaded so the dialog starts from the previous choice.
                         DataRow[] foundRows = oDsConfig.Tables[0].Select("PARAM_ID=" + iParamID);

                    if (foundRows != null && foundRows.Length > 0)
                    {
                        if (foundRows[0]["IS_SINGLE"].ToString().Length > 0)
                            if (int.TryParse(foundRows[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                                bIsSingle = true;

                        sSelectedIDs = foundRows[0]["SELECTED_ID"].ToString();
                        sSelectedValues = foundRows[0]["SELECTED_VALUE"].ToString();
                    }

                    // The dialog gets the saved parameter set, the query result and the current
                    // choice; after ShowDialog returns, its public fields are read back regardless
                    // of how it was closed.
                    frmCommonSearch oSearch = new frmCommonSearch(ref oTools, oDs, ref oDsTemp, ref sSelectedIDs, ref sSelectedValues,bIsSingle);
                    oSearch.ShowDialog();

                    sSelectedValues = oSearch.sSelectedValues;
                    sSelectedIDs = oSearch.sSelectedIDs;

                    // The row is looked up again by id and written at index 0, so a missing row
                    // would throw here and be reported by the catch.
                    foundRows = oDsConfig.Tables[0].Select("PARAM_ID=" + iParamID);
                    foundRows[0]["SELECTED_ID"] = sSelectedIDs.ToString();
                    foundRows[0]["SELECTED_VALUE"] = sSelectedValues.ToString();

                    // Accepts the edits so SaveCriteria later reads the committed values.
                    oDsConfig.AcceptChanges();

                            FillSelectedInputCriteria();
                        }
                    
                }
                else
                {
                    // Rows without SQL are handled only when their PARAM_ID is one of the ids
                    // listed in SwitchToSearch; other ids do nothing.
                    SwitchToSearch(Convert.ToInt32(xtlInputCriteria.Selection[0]["PARAM_ID"].ToString()));
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Commits the IS_SINGLE flag as 1 or 0 and moves focus to the next row. Pickers read this
        /// flag when they open, so a change affects only later searches.
        /// </summary>
        private void repIsSingleCHK_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                xtlInputCriteria.PostEditor();
                if (xtlInputCriteria.FocusedNode.NextNode != null)
                    xtlInputCriteria.FocusedNode = xtlInputCriteria.FocusedNode.NextNode;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repICHK_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Copies the row's SELECTION into SELECTED_VALUE and then that text into SELECTED_ID, so
        /// typed, combo, date and spin values keep the same text in both. For example a spin value
        /// of 30 gives "30" in both columns. The row must exist, because dr[0] on an empty result
        /// throws and the catch shows it.
        /// </summary>
        public void SelectValue(int iParmID)
        {

            try
            {

                DataRow[] dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID + "");
                dr[0]["SELECTED_VALUE"] = dr[0]["SELECTION"];
                dr[0]["SELECTED_ID"] = dr[0]["SELECTED_VALUE"].ToString();
                FillSelectedInputCriteria();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "ricCombo_SelectedValueChanged", this.Name, "Custom Reports");
                }
                catch { }
            }
        }

        /// <summary>Saves the report and its criteria rows; its CONFIG_REPORT_ID, or -1 when the save failed.</summary>
        private int SaveCriteria()
        {
            // Relies on FillTreelist having loaded at least one table into oDsConfig, since the
            // array sizes below read Tables[0] before the try block.
            string sViewName = string.Empty;
            string sDescription = string.Empty;
            int iAccessibility = 0;
            int iTemplateID = -1;
            int iCRSID = -1;
            int iGenID = -1;
            // One statement slot per parameter row plus three spare. In create mode slot 0 holds
            // the header INSERT and details fill from slot 1; in edit mode slots 0 and 1 hold the
            // DELETE and UPDATE and details fill from slot 2. With 4 rows the array has 7 slots:
            // create fills 0 to 4, edit fills 0 to 5, and the rest stay null.
            string[] sSQLKeyRepCfgValue = new string[oDsConfig.Tables[0].Rows.Count + 3];
            string[] sSQLKeyRepCfg = new string[oDsConfig.Tables[0].Rows.Count + 3];
            string sSQLCfgKey = string.Empty;
            int iRepVal = 1;
            int iRslt = -1;
            string sSelctedId = string.Empty;
            string sSelctedValue = string.Empty;
            int iPDRslt = 0;
            int IsConvertPDF = 0;
            try
            {
                // A new CONFIG_REPORT_ID is drawn from the SYS_COUNTERS table only for a new
                // report; an edit reuses the saved id read further down.
                if (!bIsEdit)
                {
                    iRslt = oTools.GetNextID("NEXT_CONFIG_REPORT_ID", "SYS_COUNTERS", ref iCRSID, ref sSQLCfgKey);
                    if (iRslt == -1)
                    {
                        throw new Exception(WMsg.MsgManager.GetMessage("M_17314"));
                    }
                    
                }

                // Date rows are normalised before any value is copied into SQL.
                if (oDsConfig != null && oDsConfig.Tables.Count > 0 && oDsConfig.Tables[0].Rows.Count > 0)
                {
                    CorrectDateFormat(ref oDsConfig);
                }

                // Header values come from row 0 of the header set; an empty number column makes
                // Convert.ToInt32 throw and the save stops with that message.
                sViewName = oDsViewNameDet.Tables[0].Rows[0]["CONFIG_REPORT_NAME"].ToString();
                sDescription = oDsViewNameDet.Tables[0].Rows[0]["CONFIG_REPORT_DESC"].ToString();
                iAccessibility = Convert.ToInt32(oDsViewNameDet.Tables[0].Rows[0]["ACCESSIBILITY"].ToString());
                iTemplateID = Convert.ToInt32(oDsViewNameDet.Tables[0].Rows[0]["REPORT_TEMPLATE_ID"].ToString());

                IsConvertPDF = Convert.ToInt32(oDsViewNameDet.Tables[0].Rows[0]["IS_CONVERT_TO_PDF"].ToString());
                // An edit first deletes all detail rows of the report and then re-inserts them, so
                // the saved detail rows are replaced by exactly the current rows of oDsConfig.
                if (bIsEdit)
                {
                    iCRSID = Convert.ToInt32(oDs.Tables[0].Rows[0]["CONFIG_REPORT_ID"].ToString());

                    sSQLKeyRepCfg[0] = " DELETE from SPR_GEN_REPORT_DTLS where CONFIG_REPORT_ID=" + iCRSID;
                    iRepVal = 2;

                    // Text values go through CompileSQL and are written as N'...' literals;
                    // numeric values are concatenated directly.
                    sSQLKeyRepCfg[1] = "UPDATE  SPR_CONFIG_REPORT set CONFIG_REPORT_ID=" + iCRSID + ",CONFIG_REPORT_NAME= N'" + oTools.CompileSQL(sViewName) + "', CONFIG_REPORT_DESC= N'" + oTools.CompileSQL(sDescription) + "',ACCESSIBILITY=" + iAccessibility + ",REPORT_TEMPLATE_ID=" + iTemplateID + ", CREATED_BY= N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "',IS_CONVERT_TO_PDF=" + IsConvertPDF + " WHERE CONFIG_REPORT_ID=" + iCRSID + "";

                }
                else
                {
                    sSQLKeyRepCfg[0] = "INSERT INTO SPR_CONFIG_REPORT (CONFIG_REPORT_ID,CONFIG_REPORT_NAME,CONFIG_REPORT_DESC, ACCESSIBILITY,REPORT_TEMPLATE_ID,CREATED_BY,IS_CONVERT_TO_PDF)values(" + iCRSID + ", N'" + oTools.CompileSQL(sViewName) + "', N'" + oTools.CompileSQL(sDescription) + "'," + iAccessibility + "," + iTemplateID + ", N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "'," + IsConvertPDF + " ) ";
                }

                // Every parameter row gets a new GEN_REPORT_ID from the counter, so a report with
                // 10 parameters draws 10 ids even when the batch later fails.
                foreach (DataRow dr in oDsConfig.Tables[0].Rows)
                {

                    iRslt = oTools.GetNextID("NEXT_GEN_REPORT_ID", "SYS_COUNTERS", ref iGenID, ref sSQLCfgKey);

                    if (iRslt == -1)
                    {
                        throw new Exception(WMsg.MsgManager.GetMessage("M_17314"));
                    }
                    
                    if (!dr["SELECTED_ID"].ToString().Equals(string.Empty))
                    {
                        sSelctedId = dr["SELECTED_ID"].ToString();
                    }
                    else
                    {
                        sSelctedId = "NULL";
                    }
                    if (!dr["SELECTED_VALUE"].ToString().Equals(string.Empty))
                    {
                        sSelctedValue = dr["SELECTED_VALUE"].ToString();
                    }
                    else
                    {
                        sSelctedValue = "NULL";
                    }
                    // Writes one detail row with PARAM_ID, both selected columns, ICHK as
                    // IS_VARIABLE and IS_SINGLE; REPORT_FILE_ID is written as an empty string and
                    // IS_SELECT_ALL as 0. IS_SINGLE is concatenated raw, so the column must hold a
                    // number.
                    sSQLKeyRepCfg[iRepVal] = " INSERT INTO SPR_GEN_REPORT_DTLS (GEN_REPORT_ID,CONFIG_REPORT_ID,PARAM_ID, SELECTED_ID,SELECTED_VALUE,IS_VARIABLE,REPORT_FILE_ID,IS_SELECT_ALL,IS_SINGLE) values (" + iGenID + "," + iCRSID + ", N'" + dr["PARAM_ID"] + "', N'" + oTools.CompileSQL(dr["SELECTED_ID"].ToString()) + "', N'" + oTools.CompileSQL(dr["SELECTED_VALUE"].ToString()) + "', N'" + dr["ICHK"] + "','',0 ," + dr["IS_SINGLE"] + ")";
                    // Advancing the slot index keeps each detail statement after the header
                    // statements.
                    iRepVal = iRepVal + 1;
                }

                // All statements go to ExecuteSQL in one call; a positive result counts as success
                // and returns the report id, anything else raises the error text left in
                // sSQLCfgKey.
                if (oTools.ExecuteSQL(oTools.Native, sSQLKeyRepCfg, ref sSQLKeyRepCfgValue, ref sSQLCfgKey) > 0)
                {
                    if (!bIsEdit)
                        MessageBox.Show("View created successfully", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                    {
                        MessageBox.Show("View updated successfully", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return iCRSID;
                }
                else
                {
                    throw new Exception(sSQLCfgKey);
                }
            }
            catch (Exception Ex)
            {
                // Any failure, from the counter, the header values or the batch, ends here with a
                // message and falls through to return -1.
                MessageBox.Show(Ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The form is closed on success and on failure alike, so the user must reopen it
                // after a failed save.
                sSQLKeyRepCfgValue = null;
                this.Close();
            }
            return -1;

        }

        /// <summary>
        /// Rewrites SELECTED_ID of date rows into one culture-fixed text form before saving;
        /// SELECTED_VALUE keeps the text the user saw.
        /// </summary>
        private void CorrectDateFormat(ref DataSet oDsTemp)
        {
            try
            {
                string sSelVLID = string.Empty;
                if (oDsTemp != null && oDsTemp.Tables.Count > 0 && oDsTemp.Tables[0].Rows.Count > 0)
                {
                    DateTime dt;
                    DataRow[] drs = null;
                    // Only rows with SELECTION_TYPE 2, a non-empty SELECTED_ID and a non-null
                    // SELECTED_VALUE are touched; other rows keep their values.
                    drs = oDsTemp.Tables[0].Select("SELECTION_TYPE=2 and SELECTED_ID <>'' and SELECTED_VALUE IS NOT NULL");
                    foreach (DataRow dr in drs)
                    {
                        try
                        {
                            dt = new DateTime();
                            sSelVLID = string.Empty;
                            sSelVLID = dr["SELECTED_ID"].ToString();
                            // An unparsable value leaves dt at DateTime's default, year 1, which
                            // does not hit the check below, so the Convert call then throws and
                            // the per-row catch leaves that row as it was.
                            DateTime.TryParse(sSelVLID, out dt);
                            bool isDatVal = false;
                            
                            // A first of January 1900 value is treated as no date: SELECTED_ID is
                            // cleared and the row is not reformatted.
                            if(dt.Year == 1900 && dt.Month == 1 && dt.Day == 1)
                            {
                                dr["SELECTED_ID"] = "";
                                continue;
                            }

                            if (sSelVLID != string.Empty)
                            {
                                
                                // The en-US culture fixes the three-letter English month
                                // abbreviation, and HH gives a 24-hour hour, so the stored text
                                // does not depend on the machine's regional settings.
                                sSelVLID = Convert.ToDateTime(sSelVLID).ToString("dd-MMM-yyyy HH:mm:sss", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")).ToString();
                                dr["SELECTED_ID"] = sSelVLID;
                            }
                        }
                        catch
                        {

                        }

                    }
                    // Accepting the changes keeps the rewritten values as the committed row state
                    // that SaveCriteria reads.
                    oDsTemp.Tables[0].AcceptChanges();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "CorrectDateFormat", this.Name, "Custom Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds oDsConfig and binds both tree lists. A new report queries one row per input of
        /// the stored procedure with blank selections and both flags 0; an edit copies the saved
        /// rows. Two parameter names then get fixed defaults, and the first row is focused so its
        /// editor is set up.
        /// </summary>
        private void FillTreelist()
        {
            string[] sKey = new string[2];
            string sErr = string.Empty;
            try
            {
                
                if (oDsViewNameDet != null && oDsViewNameDet.Tables.Count > 0 && oDsViewNameDet.Tables[0].Rows.Count > 0)
                {
                    if (!bIsEdit)
                    {
                        // SP_ID must be a number; an empty value throws and the catch shows the
                        // message, leaving the lists unbound.
                        iSP_ID = Convert.ToInt32(oDsViewNameDet.Tables[0].Rows[0]["SP_ID"].ToString());
                        if (iSP_ID != null)
                        {
                            
                            // The LEFT JOIN keeps an input even without a definition row, in which
                            // case PARAM_NAME, SELECTION_TYPE and SQL are null; SELECTION,
                            // SELECTED_VALUE and SELECTED_ID start as empty strings.
                            sKey[0] = "*," + "SELECT 0 as ICHK,0 as IS_SINGLE, SPI.SP_ID,SPI.PARAM_ID,SIPD.PARAM_NAME,SIPD.FIELD_NAME,SIPD.FIELD_NAME"
                                           + ", SIPD.SELECTION_TYPE,SIPD.SQL,SIPD.INPUT_TYPE,'' as SELECTION,'' as SELECTED_VALUE,'' as SELECTED_ID "
                                           + " FROM SPR_SP_INPUTS SPI"
                                           + " LEFT OUTER JOIN SPR_INPUT_PARM_DEF  SIPD on SPI.PARAM_id=SIPD.PARAM_ID"
                                           + " WHERE SPI.SP_ID= " + iSP_ID + "";

                            if (!(oTools.GetData(oTools.Native, sKey, ref oDsConfig, ref sErr) > 0))
                            {
                                throw new Exception(sErr);
                            }
                        }
                    }
                    else
                    {
                        // Copy gives an independent DataSet, so edits do not change oDs, whose
                        // first row SaveCriteria still uses for CONFIG_REPORT_ID.
                        oDsConfig =  oDs.Copy();
                        FillSelectedInputCriteria();
                    }

                    if (oDsConfig != null && oDsConfig.Tables.Count > 0 && oDsConfig.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in oDsConfig.Tables[0].Rows)
                        {
                            // These defaults are applied in both modes, so a saved report reopens
                            // with "Object" set to Document and "Routing History status" set to
                            // All regardless of what was stored.
                            if (dr["PARAM_NAME"].ToString().Equals("Object"))
                            {
                                dr["SELECTION"] = "Document";
                                dr["SELECTED_VALUE"] = "Document";
                                dr["SELECTED_ID"] = "Document";
                            }
							 if (dr["PARAM_NAME"].ToString().Equals("Routing History status"))
                            {
                                dr["SELECTION"] = "All";
                                dr["SELECTED_VALUE"] = "All";
                                dr["SELECTED_ID"] = "All";
                            }
                        }
                        // Accepting here makes the defaults part of the unchanged state of the
                        // rows.
                        oDsConfig.AcceptChanges ();
                        
                        xtlInputCriteria.KeyFieldName = "PARAM_Id";
                        // Both lists show the same DefaultView, so a value written to a row by any
                        // picker shows up in the read-only list as well.
                        xtlInputCriteria.DataSource = oDsConfig.Tables[0].DefaultView;

                        xtlSelectedInputCriteria.KeyFieldName = "PARAM_Id";
                        xtlSelectedInputCriteria.DataSource = oDsConfig.Tables[0].DefaultView;
                    }

                    if (xtlInputCriteria.Nodes.Count > 0)
                    {
                        // Setting the focus raises FocusedNodeChanged, which gives the first row's
                        // SELECTION cell the editor of its type.
                        xtlInputCriteria.FocusedNode = xtlInputCriteria.Nodes.FirstNode;
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Rebinds the read-only list to the current view of oDsConfig; pickers call it after
        /// writing a row so the list shows the new values. The two locals are not used.
        /// </summary>
        private void FillSelectedInputCriteria()
        {
            try
            {
                DataRow dr = null;
                DataSet oDsTemp = new DataSet();

                xtlSelectedInputCriteria.KeyFieldName = "PARAM_Id";
                xtlSelectedInputCriteria.DataSource = oDsConfig.Tables[0].DefaultView;

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Maps a PARAM_ID to the picker that fills it; each id matches at most one branch, and an
        /// unlisted id opens nothing. The several ids sent to SelectUsers each pass their own id,
        /// so each keeps a separate user list in its own row and in oDsResTemp.
        /// </summary>
        private void SwitchToSearch(int iParamID)
        {
            if (iParamID == 1)
            {
                SelectProject(1);
            }
            if (iParamID == 8)
            {
                SelectUsers(8);
            }
            if (iParamID == 128)
            {
                SelectUsers(128);
            }
            if (iParamID == 10)
            {
                SelectDocGenealogy(10);
            }
            if (iParamID == 22)
            {
                SelectDocOrigin(22);
            }
            if (iParamID == 23)
            {
                SelectARC(23);
            }
            if (iParamID == 24)
            {
                SelectASC(24);
            }
            if (iParamID == 12)
            {
                SelectArea(12);
            }
            if (iParamID == 2)
            {
                SelectProjectType(2);
            }
            if (iParamID == 14)
            {
                SelectTskGenealogy(14);
            }
            if (iParamID == 16)
            {
                SelectSubmission(16);
            }
            if (iParamID == 17)
            {
                SelectSystem(17);
            }
            if (iParamID == 18)
            {
                SelectTaskStatus(18);
            }
            if (iParamID == 25)
            {
                SelectVendor(25);
            }
            if (iParamID == 35)
            {
                SelectTaskName(35);
            }
            if (iParamID == 38)
            {
                SelectDiscipline(38);
            }
            if (iParamID == 44)
            {
                SelectActivity(new int?(44));
            }
            if (iParamID == 45)
            {
                SelectOriginName(new int?(45));
            }
            if (iParamID == 48)
            {
                SelectLCS(new int?(48));
            }
            if (iParamID == 49)
            {
                SelectCustomproperty(new int?(49));
            }
            if (iParamID == 61)
            {
                SelectUsers(61);
            }
            if (iParamID == 65)
            {
                SelectUsers(65);
            }
            if (iParamID == 68)
            {
                SelectUsers(68);
            }
            if (iParamID == 71)
            {
                SelectUsers(71);
            }
            if (iParamID == 90)
            {
                SelectUsers(90);
            }
            if (iParamID == 52)
            {
                SelectUsers(52);
            }
            if (iParamID == 102)
            {
                SelectUsers(102);
            }
            if (iParamID == 120)
            {
                SortingOrder(new int?(120));
            }
            if (iParamID == 122)
            {
                TransmittalType(new int?(122));
            }
            if (iParamID == 124)
            {
                RevisionSeries(new int?(124));
            }
            if(iParamID == 123)
            {
                SelectDocuments(123);
            }
            if(iParamID == 126)
            {
                BomSearch(126);
            }

            if(iParamID == 127)
            {
                SelectEnquiry(127);
            }
			if (iParamID == 129)
            {
                FOSearch(129);
            }
        }
        /// <summary>
        /// Opens the document search through cCustomReports, in single mode when IS_SINGLE is 1,
        /// and writes the returned ids and numbers into the row. The fields sIdocIds and sDocNo go
        /// in by reference as the current choice.
        /// </summary>
        private void SelectDocuments(int iParmID)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            DataRow[] dr = null;
            Reports.CustomReports.cCustomReports oCR = new Reports.CustomReports.cCustomReports(ref oTools);
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {
                bool bIsSelectAlProj = true;
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);

                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSingle = true;
                }

                // dr already holds the row found above, so the assignments below run whatever the
                // result; a failure leaves the earlier values in the fields.
                int iRslt = oCR.SelectDocumetns(ref sIdocIds,ref sDocNo, bIsSingle, ref sErr);
                if (iRslt == 1)
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                
                dr[0]["SELECTED_VALUE"] = sDocNo.ToString();
                dr[0]["SELECTED_ID"] = sIdocIds.ToString();

                // Any exception in this method is caught without a message.
                FillSelectedInputCriteria();
                
            }
            catch { }
            finally
            {

            }
        }
        /// <summary>
        /// Opens the revision series dialog for the projects of the PARAM_ID 1 row. The selection
        /// flag given to the dialog is false when IS_SINGLE is 1 and true otherwise, and bpIDExist
        /// tells it whether the row was found.
        /// </summary>
        private void RevisionSeries(int? iParmID)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            RevisionManagement.RevisionManagement oRev = new RevisionManagement.RevisionManagement(ref oTools);
            bool bIsSingleSelection = true;
            int iIsSingle = -1;
            DataRow[] oDataRow = null;
            bool bpIDExist = false;
            try
            {

                oDataRow = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (oDataRow != null && oDataRow.Length > 0)
                {
                    if (oDataRow[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDataRow[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSingleSelection = false;
                    bpIDExist = true;
                }

                string sProjectId = string.Empty;
                DataRow[] dr = null;

                // The project row must hold a project list; an empty or "NULL" value stops here
                // with a message before any dialog opens.
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + 1);
                if (dr.Length > 0)
                {
                    if (!dr[0]["SELECTED_ID"].Equals("NULL")
                    && !dr[0]["SELECTED_ID"].Equals(string.Empty)) sProjectId = dr[0]["SELECTED_ID"].ToString();
                }
                
                if (sProjectId.Equals("NULL")
                    || sProjectId.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                RevisionManagement.frmShowRevisionSeries oRevOpt = new RevisionManagement.frmShowRevisionSeries(ref oTools, ref sRevSeriesID, bIsSingleSelection, sProjectId,bpIDExist);
                oRevOpt.ShowDialog();
                // The chosen series come back as rows of the dialog's oDsRev; the fields are reset
                // before rebuilding so an empty result clears the row.
                oDs = oRevOpt.oDsRev;

                sRevSeriesDescr = string.Empty;
                sRevSeriesID = string.Empty;

                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr1 in oDs.Tables[0].Rows)
                    {
                        // Each series is added to the text as is and to the id list in quotes. For
                        // two series A and B the loop gives "A,B," and "'A','B',", and the trims
                        // below remove the last comma, leaving "A,B" and "'A','B'".
                        sRevSeriesDescr = sRevSeriesDescr + dr1["EXTERNAL_REV_NO"].ToString() + ",";
                        sRevSeriesID = sRevSeriesID + "'" + dr1["EXTERNAL_REV_NO"].ToString() + "',";
                    }
                    if (!sRevSeriesDescr.Equals(string.Empty))
                    {
                        sRevSeriesDescr = sRevSeriesDescr.Substring(0, sRevSeriesDescr.Length - 1);
                    }
                    if (!sRevSeriesID.Equals(string.Empty))
                    {
                        sRevSeriesID = sRevSeriesID.Substring(0, sRevSeriesID.Length - 1);
                    }
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sRevSeriesDescr.ToString();
                    dr[0]["SELECTED_ID"] = sRevSeriesID.ToString();
                    FillSelectedInputCriteria();
                }
                else
                {
                    // With no rows returned, the row is written with the emptied fields, which
                    // clears an earlier choice.
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sRevSeriesDescr.ToString();
                    dr[0]["SELECTED_ID"] = sRevSeriesID.ToString();

                    FillSelectedInputCriteria();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the transmittal type search for the projects in the PARAM_ID 1 row and stores the
        /// descriptions as text and the quoted TRANS_CODE values as ids. Single mode is requested
        /// by passing false when IS_SINGLE is 1.
        /// </summary>
        private void TransmittalType(int? iParmID)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
            bool bIsSingleSelection = true;
            DataRow[] dr = null;
                int iIsSingle = -1;
            try
            {
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSingleSelection = false;
                }


                string sProjectId = string.Empty;
                DataRow[] drProject = null;

                drProject = oDsConfig.Tables[0].Select("PARAM_ID=" + 1);
                if (drProject.Length > 0)
                {
                    if (!drProject[0]["SELECTED_ID"].Equals("NULL")
                    && !drProject[0]["SELECTED_ID"].Equals(string.Empty)) sProjectId = drProject[0]["SELECTED_ID"].ToString();
                }

                if (sProjectId.Equals("NULL")
                    || sProjectId.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                // sTransTypeID goes in by reference as the current choice before it is cleared and
                // rebuilt from the returned rows; a negative result raises the search's error
                // text.
                int iRslt = oSearch.Get_TransType(ref oDs, ref sTransTypeID, ref sErr, bIsSingleSelection, sProjectId);
                if (iRslt < 0) throw new Exception(sErr);
                sTransTye = string.Empty;
                sTransTypeID = string.Empty;
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr1 in oDs.Tables[0].Rows)
                    {
                        sTransTye = sTransTye + dr1["TRANS_DESC"].ToString() + ",";
                        // Codes are wrapped in quotes and comma-joined so the id list reads as a
                        // list of text values; the last comma is trimmed below.
                        sTransTypeID = sTransTypeID + "'" + dr1["TRANS_CODE"].ToString() + "',";
                    }
                    if (!sTransTye.Equals(string.Empty))
                    {
                        sTransTye = sTransTye.Substring(0, sTransTye.Length - 1);
                    }
                    if (!sTransTypeID.Equals(string.Empty))
                    {
                        sTransTypeID = sTransTypeID.Substring(0, sTransTypeID.Length - 1);
                    }
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sTransTye.ToString();
                    dr[0]["SELECTED_ID"] = sTransTypeID.ToString();
                    FillSelectedInputCriteria();
                }
                else
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sTransTye.ToString();
                    dr[0]["SELECTED_ID"] = sTransTypeID.ToString();
                    FillSelectedInputCriteria();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the sort field chooser of cCustomReports. The PARAM_ID 120 row's SELECTED_ID
        /// becomes the current choice, and the row named 'Report Type' gives the report parameter
        /// id, 0 when empty; if row 120 is missing the id stays -1.
        /// </summary>
        private void SortingOrder(int? iParmID)
        {
            DataRow[] dr = null;
            string sErr = string.Empty;
            Reports.CustomReports.cCustomReports oCR = new Reports.CustomReports.cCustomReports(ref oTools);
            int iReportParamID = -1;
            int iTempReportType = iReportType;
            try
            {
                if (iParmID != null)
                {
                    DataRow[] foundRows = oDsConfig.Tables[0].Select("PARAM_ID=" + 120);
                    if (foundRows.Length > 0)
                    {
                        if (!foundRows[0]["SELECTED_ID"].Equals("NULL")
                && !foundRows[0]["SELECTED_ID"].Equals(string.Empty)) sFieldName = foundRows[0]["SELECTED_ID"].ToString();

                        foundRows = oDsConfig.Tables[0].Select("PARAM_NAME='Report Type'");
                        if (foundRows != null && foundRows.Length > 0)
                        {
                            if (foundRows[0]["SELECTED_ID"].ToString().Length > 0)
                            { 
                                // A non-numeric SELECTED_ID in the 'Report Type' row throws here
                                // and the chooser is not opened.
                                iReportParamID = Convert.ToInt32(foundRows[0]["SELECTED_ID"].ToString());
                            }
                            else
                            {
                                iReportParamID = 0;
                            }
                        }                               
                    }

                    // Only a result of 1 updates the row; other results leave it unchanged without
                    // a message.
                    int iRslt = oCR.SortingOrder(iReportParamID, iTempReportType, ref sFieldDesc, ref sFieldName, ref sErr);
                    if (iRslt == 1)
                    {
                        dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID.Value);
                        dr[0]["SELECTED_VALUE"] = sFieldDesc.ToString();
                        dr[0]["SELECTED_ID"] = sFieldName.ToString();
                        FillSelectedInputCriteria();
                        // The description field is cleared after use while sFieldName keeps the
                        // chosen fields for the next opening.
                        sFieldDesc = string.Empty;
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oCR = null;
                dr = null;
            }
        }
        /// <summary>
        /// Lists custom property values for the item chosen in the PARAM_ID 10 row, which must be
        /// filled first; the codes and values chosen are written to this parameter's row when the
        /// search returns 1.
        /// </summary>
        private void SelectCustomproperty(int? iParmID)
        {
            string sErr = string.Empty;
            Reports.CustomReports.cCustomReports oCustomProp = new Reports.CustomReports.cCustomReports(ref oTools);
            DataRow[] dr = null;
            try
            {
                DataRow[] foundRows = null;
                string sProperty = string.Empty;
                foundRows = oDsConfig.Tables[0].Select("PARAM_ID=" + 10+ "");
                if (foundRows.Length > 0)
                {
                    if (!foundRows[0]["SELECTED_ID"].Equals("NULL")
                    && !foundRows[0]["SELECTED_ID"].Equals(string.Empty)) sProperty = foundRows[0]["SELECTED_ID"].ToString();
                    

                }
                if (sProperty.Equals("NULL")
                        || sProperty.Equals(string.Empty))
                {
                    throw new Exception("Select at least one genealogy");
                }
                
                int iRslt = oCustomProp.CustomProprty(sProperty, ref sCHAR_ID_LOV_ID, ref sLOV_Values, ref sErr);
                if (iRslt == 1)
                { 
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sLOV_Values.ToString();
                    dr[0]["SELECTED_ID"] = sCHAR_ID_LOV_ID.ToString();
                    FillSelectedInputCriteria();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {


            }
        }
        /// <summary>
        /// Opens the LCS search of cCustomReports, single mode when IS_SINGLE is 1, and writes
        /// codes and descriptions to the row only when it returns 1.
        /// </summary>
        private void SelectLCS(int? iParmID)
        {
            string sErr = string.Empty;
            Reports.CustomReports.cCustomReports oLCS = new Reports.CustomReports.cCustomReports(ref oTools);
            DataRow[] dr = null;
            string sSearchCondition = string.Empty;
            DataRow[] foundRows = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {


                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSingle = true;
                }

                int iRslt = oLCS.LCSSearch(ref sLCSCode, ref sLCSDes, bIsSingle, ref sErr);

                if (iRslt == 1)
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sLCSDes.ToString();
                    dr[0]["SELECTED_ID"] = sLCSCode.ToString();
                    FillSelectedInputCriteria();
                    // Only the description is reset; sLCSCode is kept and passed back as the
                    // current choice next time.
                    sLCSDes = string.Empty;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }
        /// <summary>
        /// Lists activities limited by the discipline codes that SelectDiscipline left in sDisCode,
        /// so an activity search before any discipline search passes an empty code list. Returns 1
        /// on success or when the search is cancelled, and -1 after showing an error.
        /// </summary>
        private int SelectActivity(int? iParmID)
        {
            DataRow[] dr = null;
            string sErr = string.Empty;
            Reports.CustomReports.cCustomReports oCR = new Reports.CustomReports.cCustomReports(ref oTools);
            int iIsSingle = -1;
            bool bIsSingle = false;

            try
            {
                if (iParmID != null)
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    if (dr != null && dr.Length > 0)
                    {


                        if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                            if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                                bIsSingle = true;
                    }

                    int iRslt = oCR.SelectActivity(sDisCode, ref sActDesc, ref sActCodes, ref sActivityCode, bIsSingle, ref sErr);
                    if (iRslt == 1)
                    {
                        dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID.Value);
                        dr[0]["SELECTED_VALUE"] = sActDesc.ToString();
                        dr[0]["SELECTED_ID"] = sActCodes.ToString();
                        FillSelectedInputCriteria();
                        sActDesc = string.Empty;
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
            finally
            {
                oCR = null;
                dr = null;
            }
        }
        /// <summary>
        /// Lists origin names for the origins chosen in SelectDocOrigin; sDocOrigin is read from
        /// the field, so the origin picker must have been used in this session, even when the
        /// origin row already holds a saved value.
        /// </summary>
        private int SelectOriginName(int? iParmID)
        {
            DataRow[] dr = null;
            string sErr = string.Empty;
            Reports.CustomReports.cCustomReports oCR = new Reports.CustomReports.cCustomReports(ref oTools);
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {
                
                if (iParmID != null)
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                            if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                                bIsSingle = true;
                    }
                    // An empty origin field raises the message and the method returns -1.
                    if (sDocOrigin.Length > 0)
                    {


                        int iRslt = oCR.CollectOriginName(sDocOrigin, ref sOriginCode, ref sOriginNames, bIsSingle, ref sErr);
                        if (iRslt == 1)
                        {
                            dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID.Value);
                            dr[0]["SELECTED_VALUE"] = sOriginNames.ToString();
                            dr[0]["SELECTED_ID"] = sOriginCode.ToString();
                            FillSelectedInputCriteria();
                            sOriginNames = string.Empty;
                        }
                    }
                    else
                    {
                        throw new Exception("Please select document origin.");
                    }

                }
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
            finally
            {
                oCR = null;
                dr = null;
            }
        }
        /// <summary>
        /// Loads the distinct names of workflow stages with status 0 for the given project ids into
        /// oDsWF. With iReportType 2 it unions stages reached from documents directly and through
        /// their linked WBS tasks; otherwise it follows the projects' WBS tasks, skipping tasks
        /// with status 4. sProjectID is placed inside IN (...), so it must be a comma-joined id
        /// list.
        /// </summary>
        private int WFStages(string sProjectID, ref string sErr)
        {
            string[] sSQLKey = new string[1];
            try
            {
                if (iReportType == 2)
                {
                    sSQLKey[0] = "*,SELECT DISTINCT WTSD.STAGE_NAME  FROM  DOC_INFO DI "
                               + " LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID=DI.IDOC_ID and WRT.OBJECT_TYPE='DOC' "
                               + " LEFT OUTER JOIN WF_RUN_STAGE_STATUS\tWRS ON WRS.RUN_ID=WRT.RUN_ID AND WRS.STATUS = 0 "
                               + " INNER JOIN WF_TEAM_STAGE_DET WTSD  ON WTSD.WF_TEAM_ID = WRT.WF_TEAM_ID AND WTSD.STAGE_ID = WRS.STAGE_ID"
                               + " WHERE DI.ORDER_ID in (" + sProjectID + ")"
                               + " UNION SELECT DISTINCT WTSD.STAGE_NAME  FROM  DOC_INFO DI "
                               + " LEFT OUTER JOIN WBS_OBJECTS WO ON  WO.OBJECT_TYPE=0 AND WO.OBJECT_ID=DI.IDOC_ID AND WO.LINK_TYPE=0"
                               + " LEFT  OUTER JOIN WBS_DETAILS WD ON WD.TASK_ID=WO.TASK_ID"
                               + " LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID= WO.TASK_ID and WRT.OBJECT_TYPE='TSK' "
                               + " LEFT OUTER JOIN WF_RUN_STAGE_STATUS\tWRS ON WRS.RUN_ID=WRT.RUN_ID AND WRS.STATUS = 0  "
                               + " INNER JOIN WF_TEAM_STAGE_DET WTSD  ON WTSD.WF_TEAM_ID = WRT.WF_TEAM_ID AND WTSD.STAGE_ID = WRS.STAGE_ID"
                               + " WHERE DI.ORDER_ID in (" + sProjectID + ")";
                }
                else
                {
                    sSQLKey[0] = "*,SELECT DISTINCT WTSD.STAGE_NAME  FROM ORDER_MASTER OM "
                               + " LEFT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID "
                               + " LEFT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID AND WD.STATUS <> 4"
                               + " LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID=WD.TASK_ID and WRT.OBJECT_TYPE='TSK'"
                               + " LEFT OUTER JOIN WF_RUN_STAGE_STATUS\tWRS ON WRS.RUN_ID=WRT.RUN_ID AND WRS.STATUS = 0"
                               + " INNER JOIN WF_TEAM_STAGE_DET WTSD  ON WTSD.WF_TEAM_ID = WRT.WF_TEAM_ID AND WTSD.STAGE_ID = WRS.STAGE_ID"
                               + " WHERE OM.ORDER_ID in (" + sProjectID + ")";
                }

                // A result of zero or less is turned into an exception so the single catch below
                // sets sErr and returns -1.
                if (!(oTools.GetData(oTools.Native, sSQLKey, ref oDsWF, ref sErr) > 0))
                {
                    throw new Exception(sErr);
                }
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
            finally
            {
                sSQLKey = null;
            }
        }
        /// <summary>
        /// Opens the vendor dialog for the projects held in the row named by the project parameter
        /// constant, which must be filled first; the dialog's flag is true when IS_SINGLE is 1. The
        /// dialog's vendor names become SELECTED_ID and its list text SELECTED_VALUE.
        /// </summary>
        private void SelectVendor(int iParmID)
        {
            DataRow[] dr = null;
            DataRow[] drPT = null;
            bool bIsSelectAlProj = false;
            int iIsSingle = -1;
            try
            {
                drPT = oDsConfig.Tables[0].Select("PARAM_ID=" + cSPBRBizLogics.Parameter.ProjectID);


                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = true;
                }
                // Starts as "NULL" so a missing project row fails the same check as an empty one.
                string sTmpProjectIDList = "NULL";
                if (drPT.Length > 0)
                {
                    if (!drPT[0]["SELECTED_ID"].Equals("NULL")
                    && !drPT[0]["SELECTED_ID"].Equals(string.Empty)) sTmpProjectIDList = drPT[0]["SELECTED_ID"].ToString();
                }

                if (sTmpProjectIDList.Equals("NULL")
                    || sTmpProjectIDList.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                

                Reports.CustomReports.frmVendorDetails oVendorDetails = new Reports.CustomReports.frmVendorDetails(ref oTools, ref sTmpProjectIDList, ref sVendorName, bIsSelectAlProj);
                oVendorDetails.ShowDialog();
                // Results are read back after the dialog closes however it was closed, so the row
                // is always rewritten with the dialog's current values.
                sVendorName = oVendorDetails.sVendorName;
                sVendorNameList = oVendorDetails.sVendorNameList;
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sVendorNameList.ToString();
                dr[0]["SELECTED_ID"] = sVendorName.ToString();
                FillSelectedInputCriteria();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectVendor", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the task name dialog for the chosen projects. Nothing happens when there is no
        /// PARAM_ID 1 row, and the dialog is refused while the "Object" row holds Document, which
        /// FillTreelist sets on load, so that row must be changed first.
        /// </summary>
        private void SelectTaskName(int iParmID)
        {
            DataRow[] dr = null;
            DataRow[] drPT = null;
            int iIsSingle = -1;
            bool bIsSelectAlProj = false;
            string sObj = string.Empty;
            DataRow[] drObj = null;

            try
            {
                string sCurProjectID = string.Empty;
                drPT = oDsConfig.Tables[0].Select("PARAM_ID=" + 1);
                if (drPT.Length > 0)
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    if (dr != null && dr.Length > 0)
                    {


                        if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                            if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                                bIsSelectAlProj = true;

                    }
                    // The report type given to the task dialog is fixed at 5, and because
                    // iReportType is a form field the value stays for later calls such as
                    // SortingOrder.
                    iReportType = 5;

                    if (!drPT[0]["SELECTED_ID"].Equals("NULL")
                    && !drPT[0]["SELECTED_ID"].Equals(string.Empty)) sCurProjectID = drPT[0]["SELECTED_ID"].ToString();

                    if (sCurProjectID.Equals("NULL")
                        || sCurProjectID.Equals(string.Empty))
                    {
                        throw new Exception("Select at least one project");
                    }

                    drObj = oDsConfig.Tables[0].Select("PARAM_NAME = 'Object' ");
                    if (drObj.Length > 0)
                    {
                        if (!drObj[0]["SELECTED_ID"].Equals("NULL")
                        && !drObj[0]["SELECTED_ID"].Equals(string.Empty)) sObj = drObj[0]["SELECTED_ID"].ToString();


                    }
                    if (sObj.Equals("Document"))
                    {
                        System.Windows.Forms.MessageBox.Show("The selected object is a document.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // sTaskID goes in as the current choice, and the dialog's sTaskID and
                    // sTaskName come back as the row's id and text.
                    Reports.CustomReports.frmTaskName oTaskName = new Reports.CustomReports.frmTaskName(ref oTools, ref sCurProjectID, sTaskID, iReportType, bIsSelectAlProj);

                    oTaskName.ShowDialog();
                    sTaskID = oTaskName.sTaskID;
                    sTaskName = oTaskName.sTaskName;
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sTaskName.ToString();
                    dr[0]["SELECTED_ID"] = sTaskID.ToString();
                    FillSelectedInputCriteria();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the discipline search, passing single mode as false when IS_SINGLE is 1, and
        /// stores quoted codes as ids and names as text. The codes are also what SelectActivity
        /// later filters on.
        /// </summary>
        private void SelectDiscipline(int iParmID)
        {
            bool bIsSelectAlProj = true;
            
            DataRow[] dr = null;
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            int iIsSingle = -1;
            try
            {
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {


                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = false;

                }

                Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);

                // The previous sDisCode is passed as the current choice before being cleared and
                // rebuilt; a negative result raises the search's error text.
                int iRslt = oSearch.Get_Discipline(ref oDs, 1, bIsSelectAlProj, sDisCode, ref sErr);
                if (iRslt < 0) throw new Exception(sErr);
                sDisCode = string.Empty;
                sDisName = string.Empty;
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr1 in oDs.Tables[0].Rows)
                    {
                        // Each code goes through CompileSQL and is quoted; for codes C1 and C2 the
                        // id becomes "'C1','C2'" once the trailing comma is trimmed.
                        sDisCode = sDisCode + "'" + oTools.CompileSQL(dr1["DISPLN_CODE"].ToString()) + "',";
                        sDisName = sDisName + dr1["DISPLN_NAME"].ToString() + ",";
                    }
                    if (!sDisCode.Equals(string.Empty))
                    {
                        sDisCode = sDisCode.Substring(0, sDisCode.Length - 1);
                    }
                    if (!sDisName.Equals(string.Empty))
                    {
                        sDisName = sDisName.Substring(0, sDisName.Length - 1);
                    }
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sDisName.ToString();
                    dr[0]["SELECTED_ID"] = sDisCode.ToString();
                    FillSelectedInputCriteria();
                }
                else
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sDisName.ToString();
                    dr[0]["SELECTED_ID"] = sDisCode.ToString();
                    FillSelectedInputCriteria();
                }

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the ASC dialog with the last code and text as the current choice and a flag that
        /// is true when IS_SINGLE is 1, then stores the dialog's code and description in the row.
        /// </summary>
        private void SelectASC(int iParmID)
        {
            DataRow[] dr = null;
            bool bIsSelectAlProj = false;
            int iIsSingle = -1;
            try
            {
                

                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {


                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = true;

                }
                Reports.CustomReports.frmASC oASCCode = new Reports.CustomReports.frmASC(ref oTools, ref sASCCode, ref sASCCodeDes, bIsSelectAlProj);
                oASCCode.ShowDialog();
                sASCCode = oASCCode.sASCCode;
                sASCCodeDes = oASCCode.sASCDes;
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sASCCodeDes.ToString();
                dr[0]["SELECTED_ID"] = sASCCode.ToString();
                FillSelectedInputCriteria();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectASC", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Same flow as SelectASC for the ARC dialog: current choice in, then the dialog's code and
        /// description copied to the row.
        /// </summary>
        private void SelectARC(int iParmID)
        {
            DataRow[] dr = null;
            bool bIsSelectAlProj = false;
            int iIsSingle = -1;
            try
            {
                

                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {


                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = true;

                }

                Reports.CustomReports.frmARC oARCCode = new Reports.CustomReports.frmARC(ref oTools, ref sARCCode, ref sARCCodeDes,bIsSelectAlProj);

                oARCCode.ShowDialog();
                sARCCode = oARCCode.sARCCode;
                sARCCodeDes = oARCCode.sARCDes;

                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sARCCodeDes.ToString();
                dr[0]["SELECTED_ID"] = sARCCode.ToString();
                FillSelectedInputCriteria();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectARC", this.Name, "Custom Reports");
                    
                    try
                    {
                        oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectARC", this.Name, "Custom Reports");
                    }
                    catch { }
                }
                catch { }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the document origin dialog and stores its codes and text. Besides filling the row,
        /// sDocOrigin is the field SelectOriginName needs, so this picker must run before origin
        /// names can be chosen.
        /// </summary>
        private void SelectDocOrigin(int iParmID)
        {
            DataRow[] dr = null;
            int iIsSingle = -1;
            bool bIsSelectAlProj = false;
            try
            {
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {


                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = true;

                }

                Reports.CustomReports.frmDocumentOrigin oDocumentOrigin = new Reports.CustomReports.frmDocumentOrigin(ref oTools, ref sDocOrigin, ref sDocOriginDes, bIsSelectAlProj);

                oDocumentOrigin.ShowDialog();
                sDocOrigin = oDocumentOrigin.sDocOrigin;
                sDocOriginDes = oDocumentOrigin.sDocOriginDes;


                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sDocOriginDes.ToString();
                dr[0]["SELECTED_ID"] = sDocOrigin.ToString();
                FillSelectedInputCriteria();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectDocOrigin", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the task status dialog, whose chosen codes and texts come back through its
        /// sDocStatus and sDocStatusDes fields.
        /// </summary>
        private void SelectTaskStatus(int iParmID)
        {
            int iIsSingle = -1;
            DataRow[] dr = null;
            bool bIsSelectAlProj = false;
            
            try
            {


                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = true;
                }

                Reports.CustomReports.frmTaskStatus oTaskStatus = new Reports.CustomReports.frmTaskStatus(ref oTools, ref sTskStatus, ref sTskStatusDes, bIsSelectAlProj);
                oTaskStatus.ShowDialog();

                sTskStatus = oTaskStatus.sDocStatus;
                sTskStatusDes = oTaskStatus.sDocStatusDes;
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sTskStatusDes.ToString();
                dr[0]["SELECTED_ID"] = sTskStatus.ToString();
                FillSelectedInputCriteria();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectTaskStatus", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the system dialog for the projects in the PARAM_ID 1 row; an empty or "NULL"
        /// project list stops with a message before the dialog opens.
        /// </summary>
        private void SelectSystem(int iParmID)
        {
            DataRow[] dr = null;
            DataRow[] drPT = null;
            bool bIsSelectAlProj = false;
            int iIsSingle = -1;
            try
            {
                

                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = true;
                }

                drPT = oDsConfig.Tables[0].Select("PARAM_ID=" + 1);


                string sTmpProjectIDList = "NULL";
                if (drPT.Length > 0)
                {
                    if (!drPT[0]["SELECTED_ID"].Equals("NULL")
                    && !drPT[0]["SELECTED_ID"].Equals(string.Empty)) sTmpProjectIDList = drPT[0]["SELECTED_ID"].ToString();
                }

                if (sTmpProjectIDList.Equals("NULL")
                    || sTmpProjectIDList.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                

                Reports.CustomReports.frmSystem oSystem = new Reports.CustomReports.frmSystem(ref oTools, ref sTmpProjectIDList, ref sSystem, ref sSystemDes, bIsSelectAlProj);
                oSystem.ShowDialog();
                sSystem = oSystem.sSystem;
                sSystemDes = oSystem.sSystemDes;

                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sSystemDes.ToString();
                dr[0]["SELECTED_ID"] = sSystem.ToString();
                FillSelectedInputCriteria();

            }
            catch ( Exception Ex )
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectSystem", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the submission dialog and stores its criteria text as SELECTED_VALUE and its
        /// values as SELECTED_ID. When the criteria mention Workflow, text cells become editable;
        /// otherwise they become read-only and the PARAM_ID 39 row is blanked.
        /// </summary>
        private void SelectSubmission(int iParmID)
        {

            try
            {
                DataRow[] dr = null;
                DataRow[] drPT = null;
                

                
                Reports.CustomReports.frmSPBRSubmissionDetails oSubCrit = new Reports.CustomReports.frmSPBRSubmissionDetails(ref oTools,ref sSeletedCriteria, ref sSeletedValue);
                oSubCrit.ShowDialog();

                sSeletedCriteria = oSubCrit.sSelectedCriteria;
                sSeletedValue = oSubCrit.sSelectedvalues;
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sSeletedCriteria.ToString();
                dr[0]["SELECTED_ID"] = sSeletedValue.ToString();

                FillSelectedInputCriteria();

                if (sSeletedCriteria.Length > 0)
                {
                    if (sSeletedCriteria.Contains("Workflow"))
                    {

                        // repITxt is the one text editor shared by every type 0 row, so this
                        // read-only switch applies to all text rows, not only PARAM_ID 39.
                        repITxt.ReadOnly = false;
                    }
                    else
                    {
                        repITxt.ReadOnly = true;
                        // Clearing SELECTION too keeps the editable cell consistent with the
                        // emptied SELECTED columns.
                        drPT = oDsConfig.Tables[0].Select("PARAM_ID=39");
                        if(drPT.Length > 0)
                        {
                            drPT[0]["SELECTED_VALUE"] = "";
                            drPT[0]["SELECTED_ID"] = "";
                            drPT[0]["SELECTION"] = "";
                        }
                        
                    }
                }

                else
                {
                    repITxt.ReadOnly = true;
                    drPT = oDsConfig.Tables[0].Select("PARAM_ID=39");
                    if (drPT.Length > 0)
                    {
                        drPT[0]["SELECTED_VALUE"] = "";
                        drPT[0]["SELECTED_ID"] = "";
                        drPT[0]["SELECTION"] = "";
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectSubmission", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the task genealogy dialog with the last key and levels as the current choice; the
        /// key becomes SELECTED_ID and the levels text SELECTED_VALUE.
        /// </summary>
        private void SelectTskGenealogy(int iParmID)
        {
            DataRow[] dr = null;
            bool bIsSelectAlProj = false;
            int iIsSingle = -1;
            try
            {
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = true;
                }
                Reports.CustomReports.frmTaskGenealogy oTskGenealogy = new Reports.CustomReports.frmTaskGenealogy(ref oTools, ref sTskGenokey, ref sTskLevels, bIsSelectAlProj);
                oTskGenealogy.ShowDialog();
                sTskGenokey = oTskGenealogy.sTaskGeno;
                sTskLevels = oTskGenealogy.sTskLevels;
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sTskLevels.ToString();
                dr[0]["SELECTED_ID"] = sTskGenokey.ToString();
                FillSelectedInputCriteria();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the area code dialog for the projects in the PARAM_ID 1 row, which must be filled
        /// first, then stores the area codes as ids and descriptions as text.
        /// </summary>
        private void SelectArea(int iParmID)
        {
            DataRow[] dr = null;
            int iIsSingle = -1;
            bool bIsSelectAlProj = false;
            DataRow[] drPT = null;
            try
            {
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {


                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = true;

                }
                 

                drPT = oDsConfig.Tables[0].Select("PARAM_ID=" + 1);
                string sTmpProjectIDList = "NULL";
                if (drPT.Length > 0)
                {
                    if (!drPT[0]["SELECTED_ID"].Equals("NULL")
                    && !drPT[0]["SELECTED_ID"].Equals(string.Empty)) sTmpProjectIDList = drPT[0]["SELECTED_ID"].ToString();
                }

                if (sTmpProjectIDList.Equals("NULL")
                    || sTmpProjectIDList.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                Reports.CustomReports.frmAreaCode oAreaCode = new Reports.CustomReports.frmAreaCode(ref oTools, ref sAreaCodeID, ref sAreaDes, ref sTmpProjectIDList, bIsSelectAlProj);
                oAreaCode.ShowDialog();

                sAreaCodeID = oAreaCode.sAreaCodeID;
                sAreaDes = oAreaCode.sAreaDes;
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sAreaDes.ToString();
                dr[0]["SELECTED_ID"] = sAreaCodeID.ToString();
                FillSelectedInputCriteria();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the document genealogy dialog with iObject set to 0 and stores its key as
        /// SELECTED_ID and levels as SELECTED_VALUE. The PARAM_ID 10 row filled here is the one
        /// SelectCustomproperty requires.
        /// </summary>
        private void SelectDocGenealogy(int iParmID)
        {
            DataRow[] dr = null;
            bool bIsSelectAlProj = false;
            int iIsSingle = -1;
            try
            {
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = true;
                }
                Utilities.frmDocGenealogy oDocGenealogy = new Utilities.frmDocGenealogy(ref oTools, ref sDocGenokey, ref sDocLevels, iTypeOfReport, bIsSelectAlProj);
                oDocGenealogy.iObject = 0;
                oDocGenealogy.ShowDialog();
                sDocGenokey = oDocGenealogy.sGeno;
                sDocLevels = oDocGenealogy.sDocLevels;
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sDocLevels.ToString();
                dr[0]["SELECTED_ID"] = sDocGenokey.ToString();
                FillSelectedInputCriteria();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Runs the user search and stores quoted login names as ids and user names as text.
        /// Earlier choices for this PARAM_ID are taken from oDsResTemp and passed in as the current
        /// choice; afterwards that parameter's rows in oDsResTemp are replaced with the new result,
        /// each tagged with this PARAM_ID.
        /// </summary>
        private void SelectUsers(int iParmID)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            DataRow[] dr = null;
            int iIsSingle = -1;
            bool bIsSingleSelection = false;
            try
            {
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSingleSelection = true;
                }

                if (oDsResTemp != null && oDsResTemp.Tables.Count > 0 && oDsResTemp.Tables[0].Rows.Count > 0)
                {
                    // In single mode only the first earlier user of this parameter is passed in;
                    // otherwise all of its rows are merged into the empty set.
                    if (bIsSingleSelection)
                    {
                        if (oDsResTemp != null && oDsResTemp.Tables.Count > 0 && oDsResTemp.Tables[0].Rows.Count > 0)
                        {
                            oDs = oDsResTemp.Clone();
                            DataRow[] currentRows = oDsResTemp.Tables[0].Select("PARAM_ID = " + iParmID);
                            foreach (DataRow oDr in currentRows)
                            {
                                oDs.Tables[0].ImportRow(oDr);
                                break;
                            }
                        }
                    }
                    else
                    {
                        oDs.Merge(oDsResTemp.Tables[0].Select("PARAM_ID = " + iParmID));
                    }
                    oDs.AcceptChanges();
                }


                Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);

                // oDs goes in holding the previous users and comes back holding the users now
                // chosen.
                int iRslt = oSearch.Get_SelectUsers(ref oDs, ref sErr, false, null);
                if (iRslt < 0) throw new Exception(sErr);
                sLoginName = string.Empty;
                sUserName = string.Empty;
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // The search result may lack PARAM_ID, so the column is added before the rows
                    // are tagged with this parameter's id.
                    if (!oDs.Tables[0].Columns.Contains("PARAM_ID"))
                    {
                        oDs.Tables[0].Columns.Add("PARAM_ID", typeof(int));
                    }

                    // In single mode only the first returned user is used, even if more rows came
                    // back; a login name L1 gives the id "'L1'" after the trim below.
                    if (bIsSingleSelection)
                    {
                        sLoginName = "'" + oTools.CompileSQL(oDs.Tables[0].Rows[0]["LOGIN_NAME"].ToString()) + "',";
                        sUserName = oDs.Tables[0].Rows[0]["USER_NAME"].ToString() + ",";
                        oDs.Tables[0].Rows[0]["PARAM_ID"] = iParmID;
                    }
                    else
                    {
                        foreach (DataRow dr1 in oDs.Tables[0].Rows)
                        {
                            sLoginName = sLoginName + "'" + oTools.CompileSQL(dr1["LOGIN_NAME"].ToString()) + "',";
                            sUserName = sUserName + dr1["USER_NAME"].ToString() + ",";
                            dr1["PARAM_ID"] = iParmID;
                        }
                    }
                    oDs.AcceptChanges();
                    // Old rows of this parameter are deleted and accepted before the merge, so
                    // other parameters' users stay in oDsResTemp and this one's are replaced
                    // rather than added to.
                    if (oDsResTemp != null && oDsResTemp.Tables.Count > 0 && oDsResTemp.Tables[0].Rows.Count > 0)
                    {
                        DataRow[] currentRows = oDsResTemp.Tables[0].Select("PARAM_ID = " + iParmID);
                        if (currentRows != null && currentRows.Length > 0)
                        {
                            foreach (DataRow dr1 in currentRows)
                            {
                                dr1.Delete();
                            }
                            oDsResTemp.AcceptChanges();
                        }
                        oDsResTemp.Merge(oDs);
                    }
                    else
                    {
                        // With no stored users yet, the result is copied so later changes to oDs
                        // do not reach oDsResTemp.
                        oDsResTemp = oDs.Copy();
                    }
                    oDsResTemp.AcceptChanges();

                    if (!sLoginName.Equals(string.Empty))
                    {
                        sLoginName = sLoginName.Substring(0, sLoginName.Length - 1);
                    }
                    if (!sUserName.Equals(string.Empty))
                    {
                        sUserName = sUserName.Substring(0, sUserName.Length - 1);
                    }
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sUserName.ToString();
                    dr[0]["SELECTED_ID"] = sLoginName.ToString();
                    FillSelectedInputCriteria();

                }
                else
                {
                    // An empty result clears the row and drops every stored user list, including
                    // those of other user parameters, because oDsResTemp is set to null.
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sUserName.ToString();
                    dr[0]["SELECTED_ID"] = sLoginName.ToString();
                    FillSelectedInputCriteria();
                    oDsResTemp = null;
                }

            }
            catch (Exception Ex)
            {
                // Errors with an empty message are not shown.
                if (Ex.Message.Length > 0)
                    MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the project type search, passing single mode as false when IS_SINGLE is 1, and
        /// stores ORDER_TYPE_ID values as ids and descriptions as text. Unlike most pickers here
        /// the ids are not quoted, e.g. "3,7".
        /// </summary>
        private void SelectProjectType(int iParmID)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
            bool bIsSelectAlProj = true;
            
            int iIsSingle = -1;

            DataRow[] dr = null;
            try
            {
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);

                if (dr != null && dr.Length > 0)
                {


                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = false;

                }

                int iRslt = oSearch.Get_OrderType(ref oDs, ref sProjectTypeID, ref sErr, bIsSelectAlProj);
                if (iRslt < 0) throw new Exception(sErr);
                sProjectTye = string.Empty;
                sProjectTypeID = string.Empty;
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr1 in oDs.Tables[0].Rows)
                    {
                        sProjectTye = sProjectTye + dr1["ORDER_TYPE_DESC"].ToString() + ",";
                        sProjectTypeID = sProjectTypeID + dr1["ORDER_TYPE_ID"].ToString() + ",";
                    }
                    if (!sProjectTye.Equals(string.Empty))
                    {
                        sProjectTye = sProjectTye.Substring(0, sProjectTye.Length - 1);
                    }
                    if (!sProjectTypeID.Equals(string.Empty))
                    {
                        sProjectTypeID = sProjectTypeID.Substring(0, sProjectTypeID.Length - 1);
                    }
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sProjectTye.ToString();
                    dr[0]["SELECTED_ID"] = sProjectTypeID.ToString();
                    FillSelectedInputCriteria();
                }
                else
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sProjectTye.ToString();
                    dr[0]["SELECTED_ID"] = sProjectTypeID.ToString();
                    FillSelectedInputCriteria();
                }

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Opens the project search and stores ORDER_ID values as ids and ORDER_NO values as text;
        /// other pickers read this PARAM_ID 1 row for their project list. When exactly one project
        /// is chosen, its AGING_DAYS is also copied into all three value columns of the PARAM_ID
        /// 125 row.
        /// </summary>
        private void SelectProject(int iParmID)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
            DataRow[] dr;
            DataRow[] drS = null;
            bool bIsSelectAlProj = true;
            bool bSetStartendDate = false;
            int iIsSingle = -1;
            try
            {

                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);

                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = false;

                }

                // In edit mode the saved id list seeds the search, so reopening a report starts
                // from its stored projects.
                if (bIsEdit)
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    sProjectID = dr[0]["SELECTED_ID"].ToString();
                }

                // bSetStartendDate is still false when passed; it is only set after the result is
                // known. bisSelectAlProj comes back by reference.
                if (oSearch.Get_Order(ref oDs, ref sProjectID, ref bisSelectAlProj, ref sErr, bIsSelectAlProj,bSetStartendDate) < 0)
                {
                    throw new Exception(sErr);
                }
                sProjectNo = string.Empty;
                sProjectID = string.Empty;
                
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr1 in oDs.Tables[0].Rows)
                    {
                        sProjectNo = sProjectNo + dr1["ORDER_NO"].ToString() + ",";
                        sProjectID = sProjectID + dr1["ORDER_ID"].ToString() + ",";
                    }
                    // A single chosen project turns on the aging-days lookup below; several
                    // projects leave the PARAM_ID 125 row as it was.
                    if (oDs.Tables[0].Rows.Count == 1)
                    {
                        bSetStartendDate = true;
                    }
                    if (!sProjectNo.Equals(string.Empty))
                    {
                        sProjectNo = sProjectNo.Substring(0, sProjectNo.Length - 1);
                    }
                    if (!sProjectID.Equals(string.Empty))
                    {
                        sProjectID = sProjectID.Substring(0, sProjectID.Length - 1);
                    }
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    // When the search reports all projects, the display text becomes "All Projects
                    // Selected" but SELECTED_ID still holds every ORDER_ID.
                    if (bisSelectAlProj)
                    {
                        if (drS != null && drS.Length > 0) drS[0]["IS_SELECT_ALL"] = 1;
                        sProjectNo = "All Projects Selected";
                    }
                    else
                    {
                        if (drS != null && drS.Length > 0) drS[0]["IS_SELECT_ALL"] = 0;
                    }
                    if (bSetStartendDate)
                    {
                        DataSet dsOrd = new DataSet();
                        string[] sSQLKeyOrd = new string[1];
                        // sProjectID holds one id at this point, since this branch only runs for a
                        // single project.
                        sSQLKeyOrd[0] = "*,SELECT AGING_DAYS FROM ORDER_MASTER WHERE ORDER_ID IN (" + sProjectID + ")";
                        if (oTools.GetData(oTools.Native, sSQLKeyOrd, ref dsOrd, ref sErr) > 0)
                        {
                            if (dsOrd != null && dsOrd.Tables.Count > 0 && dsOrd.Tables[0].Rows.Count > 0)
                            {
                                DataRow[] foundRows = oDsConfig.Tables[0].Select("PARAM_ID=" + 125 + "");
                                if (foundRows != null && foundRows.Length > 0)
                                {
                                    // An empty AGING_DAYS leaves the PARAM_ID 125 row unchanged.
                                    if (dsOrd.Tables[0].Rows[0]["AGING_DAYS"].ToString().Length > 0)
                                    {
                                        foundRows[0]["SELECTED_VALUE"] = dsOrd.Tables[0].Rows[0]["AGING_DAYS"].ToString();
                                        foundRows[0]["SELECTED_ID"] = dsOrd.Tables[0].Rows[0]["AGING_DAYS"].ToString();
                                        foundRows[0]["SELECTION"] = dsOrd.Tables[0].Rows[0]["AGING_DAYS"].ToString();
                                    }
                                }
                            }
                        }
                    }
                    dr[0]["SELECTED_VALUE"] = sProjectNo.ToString();
                    dr[0]["SELECTED_ID"] = sProjectID.ToString();

                    FillSelectedInputCriteria();

                }
                else
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sProjectNo.ToString();
                    dr[0]["SELECTED_ID"] = sProjectID.ToString();
                    FillSelectedInputCriteria();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectProject", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
                drS = null;
                dr = null;
            }
        }

        /// <summary>
        /// Opens the enquiry search with the same flow as SelectProject and writes to the shared
        /// sProjectNo and sProjectID fields, so a later project search starts from the enquiry ids
        /// and the other way round.
        /// </summary>
        private void SelectEnquiry(int iParmID)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
            DataRow[] dr;
            DataRow[] drS = null;
            bool bIsSelectAlProj = true;
            int iIsSingle = -1;
            try
            {

                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);

                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = false;

                }

                if (bIsEdit)
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    sProjectID = dr[0]["SELECTED_ID"].ToString();
                }

                // No start or end date step follows, unlike SelectProject.
                if (oSearch.Get_Enquiry(ref oDs, ref sProjectID, ref bisSelectAlProj, ref sErr, bIsSelectAlProj) < 0)
                {
                    throw new Exception(sErr);
                }
                sProjectNo = string.Empty;
                sProjectID = string.Empty;

                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr1 in oDs.Tables[0].Rows)
                    {
                        sProjectNo = sProjectNo + dr1["ORDER_NO"].ToString() + ",";
                        sProjectID = sProjectID + dr1["ORDER_ID"].ToString() + ",";
                    }
                    
                    if (!sProjectNo.Equals(string.Empty))
                    {
                        sProjectNo = sProjectNo.Substring(0, sProjectNo.Length - 1);
                    }
                    if (!sProjectID.Equals(string.Empty))
                    {
                        sProjectID = sProjectID.Substring(0, sProjectID.Length - 1);
                    }
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    if (bisSelectAlProj)
                    {
                        if (drS != null && drS.Length > 0) drS[0]["IS_SELECT_ALL"] = 1;
                        sProjectNo = "All Projects Selected";
                    }
                    else
                    {
                        if (drS != null && drS.Length > 0) drS[0]["IS_SELECT_ALL"] = 0;
                    }
                    
                    dr[0]["SELECTED_VALUE"] = sProjectNo.ToString();
                    dr[0]["SELECTED_ID"] = sProjectID.ToString();

                    FillSelectedInputCriteria();
                    
                }
                else
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                    dr[0]["SELECTED_VALUE"] = sProjectNo.ToString();
                    dr[0]["SELECTED_ID"] = sProjectID.ToString();
                    FillSelectedInputCriteria();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectProject", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
                drS = null;
                dr = null;
            }
        }

        /// <summary>
        /// Shows the BOM search before the try block, so an exception from that call is not caught
        /// here. The returned BOM id becomes SELECTED_ID and the part number SELECTED_VALUE.
        /// </summary>
        private void BomSearch(int iParmID)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            DataRow[] dr;
            DataRow[] drS = null;
            oTools.oIShowObj.ShowBOMSearch(ref iBOMId,ref sPartNo);

            int iIsSingle = -1;
            bool bIsSelectAlProj = false;
            try
            {

                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);

                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = false;

                }

                if (bIsEdit)
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                }

                // The row is written with whatever the search left in the fields, including the
                // earlier choice when nothing new was picked.
                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sPartNo.ToString();
                dr[0]["SELECTED_ID"] = iBOMId.ToString();
                FillSelectedInputCriteria();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "BOMSearch", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
                drS = null;
                dr = null;
            }
        }
        /// <summary>
        /// Same flow as BomSearch for the search shown by ShowFOSearch: the returned id becomes
        /// SELECTED_ID and the number SELECTED_VALUE. That call also sits before the try block.
        /// </summary>
        private void FOSearch(int iParmID)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            DataRow[] dr;
            DataRow[] drS = null;
            oTools.oIShowObj.ShowFOSearch(ref iFOId, ref sFONo);

            int iIsSingle = -1;
            bool bIsSelectAlProj = false;
            try
            {

                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);

                if (dr != null && dr.Length > 0)
                {
                    if (dr[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(dr[0]["IS_SINGLE"].ToString(), out iIsSingle) && iIsSingle == 1)
                            bIsSelectAlProj = false;

                }

                if (bIsEdit)
                {
                    dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                }

                dr = oDsConfig.Tables[0].Select("PARAM_ID=" + iParmID);
                dr[0]["SELECTED_VALUE"] = sFONo.ToString();
                dr[0]["SELECTED_ID"] = iFOId.ToString();
                FillSelectedInputCriteria();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "BOMSearch", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
                drS = null;
                dr = null;
            }
        }
        private void repInupd_Leave(object sender, EventArgs e)
        {
            xtlInputCriteria.PostEditor();
            if((xtlInputCriteria.Selection[0]["PARAM_ID"].ToString() != string.Empty))
            {
                SelectValue(Convert.ToInt32(xtlInputCriteria.Selection[0]["PARAM_ID"].ToString()));
            }
        }

        private void repInupd_EditValueChanged(object sender, EventArgs e)
        {
            try
            {

                xtlInputCriteria.PostEditor();
                if ((xtlInputCriteria.Selection[0]["PARAM_ID"].ToString() != string.Empty))
                {
                    SelectValue(Convert.ToInt32(xtlInputCriteria.Selection[0]["PARAM_ID"].ToString()));
                }

                xtlSelectedInputCriteria.PostEditor();
                xtlSelectedInputCriteria.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "SelectProject", this.Name, "Custom Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Wired to the spin editor's Leave event: commits the spin value and copies it into
        /// SELECTED_VALUE and SELECTED_ID. It has no catch, so an empty Selection makes
        /// Selection[0] throw out of the handler.
        /// </summary>
        private void repInupd_Leave_1(object sender, EventArgs e)
        {
            xtlInputCriteria.PostEditor();
            if ((xtlInputCriteria.Selection[0]["PARAM_ID"].ToString() != string.Empty))
            {
                SelectValue(Convert.ToInt32(xtlInputCriteria.Selection[0]["PARAM_ID"].ToString()));
            }

        }

        /// <summary>
        /// Wired to the spin editor's value change: commits the value, copies it into the selected
        /// columns of the focused row and refreshes the read-only list, so it tracks the value
        /// while it is spun.
        /// </summary>
        private void repInupd_EditValueChanged_1(object sender, EventArgs e)
        {
            try
            {

                xtlInputCriteria.PostEditor();
                if ((xtlInputCriteria.Selection[0]["PARAM_ID"].ToString() != string.Empty))
                {
                    SelectValue(Convert.ToInt32(xtlInputCriteria.Selection[0]["PARAM_ID"].ToString()));
                }

                xtlSelectedInputCriteria.PostEditor();
                xtlSelectedInputCriteria.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "SelectProject", this.Name, "Custom Reports");
                }
                catch { }
            }
        }
    }
}

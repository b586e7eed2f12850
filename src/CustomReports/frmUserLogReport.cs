/*
 * Reports login history, login denials or the users logged in now, and binds the rows to the grid.
 * The filter combo sets iTypeofSelection, the selection button loads the chosen users, groups or
 * disciplines into xtlSelection and records that mode in iFinalSelection, and Generate reads both
 * the tree nodes and iFinalSelection. History mode builds one SQL query with the filter in its
 * WHERE clause. Live mode calls GetCurrentlyLoggedUserReport and filters the rows in memory. The
 * grid's custom group summary then totals the MINS durations and counts distinct logins per group,
 * using form fields as accumulators across its Start, Calculate and Finalize calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using Shared;
using DevExpress.XtraTreeList.Nodes;

namespace Reports.CustomReports
{
    public partial class frmUserLogReport : Form
    {
        /// <summary>
        /// Shared helper passed in by the caller and used for data access, dates, SQL quoting,
        /// error logging and help.
        /// </summary>
        private Tools oTools;

        /// <summary>
        /// Filter mode picked in cboSelection, as a Selection value; btnSelection_Click decides
        /// which list to load from it.
        /// </summary>
        private int iTypeofSelection = 0;
        /// <summary>
        /// Scratch state for gvLog_CustomSummaryCalculate. These values carry the running totals
        /// for one group from the Start call to the Finalize call.
        /// </summary>
        private string s1;
        private int iTotHr = 0;
        private decimal dTotMn = 0;
        private decimal totalSum = 0;
        private decimal dTotTime = 0;
        private int itemp;
        private decimal dtemp;
        /// <summary>
        /// Filter mode the current xtlSelection contents were loaded for. Generate builds its
        /// criteria from this, not from iTypeofSelection, so changing the combo without reloading
        /// the list does not change how the codes are read.
        /// </summary>
        private int iFinalSelection = 0;

        /// <summary>
        /// Reused for the group-to-login lookup and then for the report rows that the grid binds
        /// to.
        /// </summary>
        private DataSet oDsQuery = new DataSet();

        /// <summary>
        /// Users or groups returned by the last search dialog. They are kept unaltered, and copies
        /// with renamed columns are what the tree shows.
        /// </summary>
        private DataSet oDsSelectionUser = null;
        private DataSet oDsSelectionGroup = null;
        /// <summary>
        /// Distinct login names seen in the group being summarised; its Count is the user total in
        /// the group footer.
        /// </summary>
        private ArrayList arUserCount = new ArrayList(0);
        public frmUserLogReport(ref Tools roTools)
        {
            oTools = roTools;

            InitializeComponent();
        }

        /// <summary>
        /// The toolbar Close button; any failure while closing is only logged.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "btnClose_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opens the search dialog for the current filter mode and loads the result into
        /// xtlSelection as CODE/DESCRIPTION rows. These names match the FieldName of the tree's two
        /// columns. In &lt;None&gt; mode, iTypeofSelection is None and nothing happens.
        /// </summary>
        private void btnSelection_Click(object sender, EventArgs e)
        {
            Search.CommomSearch oCommonSearch = new Search.CommomSearch(ref oTools);
            string sError = string.Empty;
            DataSet oDs = null;
            int iRetval = 0;
            bool bSearchPCC = true;

            try
            {
                if (iTypeofSelection == (int)Selection.None) return;

                if (iTypeofSelection == (int)Selection.Users)
                {
                    iRetval = oCommonSearch.Get_SelectUsers(ref oDsSelectionUser, ref sError, bSearchPCC, false);
                    // An empty or cancelled search clears the tree and leaves iFinalSelection
                    // unchanged, so Generate then runs with no filter nodes.
                    if (oDsSelectionUser == null || oDsSelectionUser.Tables.Count == 0 || oDsSelectionUser.Tables[0].Rows.Count == 0)
                    {
                        oDsSelectionUser = null;
                        oDs = null;
                        xtlSelection.Nodes.Clear();
                        xtlSelection.DataSource = null;
                        return;
                    }
                    // A copy is taken so that dropping ROW_STATUS and renaming columns does not
                    // alter oDsSelectionUser.
                    oDs = oDsSelectionUser.Copy();
                    oDs.Tables[0].Columns.Remove("ROW_STATUS");
                    oDs.Tables[0].Columns["LOGIN_NAME"].ColumnName = "CODE";
                    oDs.Tables[0].Columns["USER_NAME"].ColumnName = "DESCRIPTION";

                    xtlSelection.KeyFieldName = "CODe";
                    xtlSelection.DataSource = oDs.Tables[0];


                    iFinalSelection = iTypeofSelection;
                }

                if (iTypeofSelection == (int)Selection.UserGroups)
                {
                    // Same steps as the user branch, but with group code and description renamed
                    // to CODE and DESCRIPTION.
                    iRetval = oCommonSearch.Get_SelectGroups(ref oDsSelectionGroup, ref sError);
                    if (oDsSelectionGroup == null || oDsSelectionGroup.Tables.Count == 0 || oDsSelectionGroup.Tables[0].Rows.Count == 0)
                    {
                        oDsSelectionGroup = null;
                        oDs = null;
                        xtlSelection.Nodes.Clear();
                        xtlSelection.DataSource = null;
                        return;

                    }
                    oDs = oDsSelectionGroup.Copy();
                    oDs.Tables[0].Columns.Remove("ROW_STATUS");
                    oDs.Tables[0].Columns["GROUP_CODE"].ColumnName = "CODE";
                    oDs.Tables[0].Columns["GROUP_DESC"].ColumnName = "DESCRIPTION";

                    xtlSelection.KeyFieldName = "CODe";
                    xtlSelection.DataSource = oDs.Tables[0];

                    iFinalSelection = iTypeofSelection;

                }

                // The discipline dataset is not kept in a field, so its columns are renamed in
                // place. An empty result returns without touching the tree that is already shown.
                if (iTypeofSelection == (int)Selection.Discipline)
                {
                    oDs = null;
                        iRetval = oCommonSearch.Get_Discipline(ref oDs, 1, ref sError);
                    if (oDs == null || oDs.Tables.Count == 0 || oDs.Tables[0].Rows.Count == 0) return;

                    oDs.Tables[0].Columns["DISPLN_CODE"].ColumnName = "CODE";
                    oDs.Tables[0].Columns["DISPLN_NAME"].ColumnName = "DESCRIPTION";
                  
                    xtlSelection.Nodes.Clear();
                    xtlSelection.DataSource = null;
                    xtlSelection.KeyFieldName = "CODe";
                    xtlSelection.DataSource = oDs.Tables[0];

                    iFinalSelection = iTypeofSelection;
                }

                
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "Freamework");
                }
                catch
                {
                }

                if (Ex.Message.Length > 0) MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Switches the filter mode from the combo text. It clears the tree, relabels it, and sets
        /// column captions and visibility for the new mode. It also drops both kept selection
        /// datasets so the next search starts fresh.
        /// </summary>
        private void cboSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cboSelection.Text == "Users")
                {
                    iTypeofSelection = (int)Selection.Users;
                    xtlSelection.DataSource = null;
                    lblCaption.Text = "Users:";

                    treeListColumn3.Caption = "Login Name";
                    treeListColumn3.VisibleIndex = 1;

                    treeListColumn4.Caption = "User Name";
                    treeListColumn4.VisibleIndex = 0;

                    btnSelection.Enabled = true;
                    oDsSelectionUser = null;
                    oDsSelectionGroup = null;
                }
                else if (cboSelection.Text == "User Groups")
                {
                    iTypeofSelection = (int)Selection.UserGroups;
                    xtlSelection.DataSource = null;
                    lblCaption.Text = "User Groups:";

                    // Groups have no separate login column, so the code column is hidden and only
                    // the description shows.
                    treeListColumn3.VisibleIndex = -1;
                    treeListColumn4.Caption = "Description";
                    treeListColumn4.VisibleIndex = 1;

                    btnSelection.Enabled = true;
                    oDsSelectionUser = null;
                    oDsSelectionGroup = null;
                }
                else if (cboSelection.Text == "Discipline")
                {
                    iTypeofSelection = (int)Selection.Discipline;
                    xtlSelection.DataSource = null;
                    lblCaption.Text = "Discipline:";

                    treeListColumn3.Caption = "Discipline Code";
                    treeListColumn4.Caption = "Description";

                    btnSelection.Enabled = true;
                    treeListColumn3.VisibleIndex = 0;
                    treeListColumn3.VisibleIndex = 0;
                    oDsSelectionUser = null;
                    oDsSelectionGroup = null;
                }
                else if (cboSelection.Text == "<None>")
                {
                    iTypeofSelection = (int)Selection.None;
                    xtlSelection.DataSource = null;
                    lblCaption.Text = "Filter List:";

                    treeListColumn3.Caption = "Code";
                    treeListColumn4.Caption = "Description";

                    btnSelection.Enabled = false;
                    treeListColumn3.VisibleIndex = 0;
                    treeListColumn3.VisibleIndex = 0;
                    oDsSelectionUser = null;
                    oDsSelectionGroup = null;
                }
                else
                {
                    // Any text that matches no branch leaves the mode at None and disables the
                    // selection button, so Generate runs unfiltered.
                    iTypeofSelection = (int)Selection.None;
                    xtlSelection.DataSource = null;
                    lblCaption.Text = "Filter List:";
                    btnSelection.Enabled = false;
                    oDsSelectionUser = null;
                    oDsSelectionGroup = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the default range to the whole of today, from 00:00:00 to 23:59:00 on the date that
        /// oTools.GetDate returns. It hides the live-only columns, sets the filter to &lt;None&gt;,
        /// and shows the window buttons only when maximized.
        /// </summary>
        private void frmUserLogReport_Load(object sender, EventArgs e)
        {
            try
            {
                string sLocalDateTime = string.Empty;
                string sSQLDateTime = string.Empty;
                this.Left = 0;
                this.Top = 0;
                int iRetVal = oTools.GetDate(ref sLocalDateTime, ref sSQLDateTime);
                
                dateTimePicker1.Format = DateTimePickerFormat.Custom;
                dateTimePicker1.CustomFormat = "yyyy/MM/dd HH:mm:ss ";
                // Keeps only the first 10 characters of the returned date, then rebuilds the value
                // as yyyy/MM/dd plus midnight.
                sLocalDateTime = Convert.ToDateTime(sLocalDateTime.Substring(0, 10)).ToString("yyyy/MM/dd", CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00";
                dateTimePicker1.Value = Convert.ToDateTime(sLocalDateTime);

                dateTimePicker2.Format = DateTimePickerFormat.Custom;
                dateTimePicker2.CustomFormat = "yyyy/MM/dd HH:mm:ss ";
                // The string from the previous step begins with its yyyy/MM/dd date, so re-parsing
                // its first 10 characters gives the same day for the end value.
                sLocalDateTime = Convert.ToDateTime(sLocalDateTime.Substring(0, 10)).ToString("yyyy/MM/dd", CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:00";
                gcLastAccess.Visible = false;
                gcLastAccess.OptionsColumn.ShowInCustomizationForm = false;
                gcStatus.Visible = false;
                gcStatus.OptionsColumn.ShowInCustomizationForm = false;
                dateTimePicker2.Value = Convert.ToDateTime(sLocalDateTime);

                // With a DropDownList combo, setting Text selects the matching item and raises
                // SelectedIndexChanged, which applies that mode.
                cboSelection.Text = "<None>";



                if (this.WindowState == FormWindowState.Maximized)
                {
                    tsbMinimise.Visible = true;
                    tsbRestore.Visible = true;
                    tsbClose.Visible = true;
                }
                else
                {
                    tsbMinimise.Visible = false;
                    tsbRestore.Visible = false;
                    tsbClose.Visible = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the report. When chkLogDetails is checked it lists live sessions through
        /// GetCurrentlyLoggedUserReport. Otherwise it queries USER_LOG for the date range and log
        /// type. An empty result clears the grid and shows a message. A failure is logged and
        /// shown.
        /// </summary>
        private void tsbtnGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                string[] sSQL = new string[1];
                string sCriteria = string.Empty;
                string sError = string.Empty;
                string sLocalDate = string.Empty;
                int iRetval = -1;
                int iLogType = 0;
                // LOG_TYPE 0 selects logins and 1 selects denials.
                if (rdoDenial.Checked)
                    iLogType = 1;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // This flag is cleared in the finally block, so it never stays set after a
                // failure.
                oTools.bRestrictDirectConnection = true;
                iRetval = oTools.GetDate(ref sLocalDate, ref sError);

                if (chkLogDetails.Checked)
                {
                    string sFilterCriteriaIds = string.Empty;
                    // Builds a quoted list from the tree codes, each passed through CompileSQL;
                    // codes A and B give " N'A', N'B'".
                    if (xtlSelection.Nodes.Count > 0)
                    {
                        foreach (TreeListNode oNode in xtlSelection.Nodes)
                        {
                            if (sFilterCriteriaIds.Length == 0)
                                sFilterCriteriaIds = " N'" + oTools.CompileSQL(oNode["CODE"].ToString()) + "'";
                            else
                                sFilterCriteriaIds = sFilterCriteriaIds + ", N'" + oTools.CompileSQL(oNode["CODE"].ToString()) + "'";
                        }
                        // Live rows carry login names, not group codes, so the chosen groups are
                        // first turned into the logins of their members, and the list is rebuilt
                        // from LOGIN_NAME. If the lookup returns no rows, the group-code list is
                        // kept.
                        if (iFinalSelection == (int)Selection.UserGroups)
                        {
                            sb.Append("*, SELECT DISTINCT USER_MSTR.LOGIN_NAME,USER_GROUP_MSTR.GROUP_DESC FROM USER_MSTR");
                            sb.Append(" INNER JOIN USERS_IN_GROUP ON USERS_IN_GROUP.LOGIN_NAME=USER_MSTR.LOGIN_NAME");
                            sb.Append(" INNER JOIN USER_GROUP_MSTR ON USER_GROUP_MSTR.GROUP_CODE=USERS_IN_GROUP.GROUP_CODE ");
                            sb.Append(" WHERE USER_GROUP_MSTR.GROUP_CODE IN (" + sFilterCriteriaIds + ")");
                            sSQL[0] = sb.ToString();
                            if (oTools.GetData(oTools.Native, sSQL, ref oDsQuery, ref sError) == 1)
                            {
                                if (oDsQuery != null && oDsQuery.Tables.Count > 0 && oDsQuery.Tables[0].Rows.Count > 0)
                                {
                                    sFilterCriteriaIds = string.Empty;
                                    foreach (DataRow oRow in oDsQuery.Tables[0].Rows)
                                    {
                                        if (sFilterCriteriaIds.Length == 0)
                                            sFilterCriteriaIds = " N'" + oRow["LOGIN_NAME"].ToString() + "'";
                                        else
                                            sFilterCriteriaIds = sFilterCriteriaIds + ", N'" + oRow["LOGIN_NAME"].ToString() + "'";
                                    }
                                }
                            }
                        }
                    }
                    // The list is used in a DataTable.Select expression, whose syntax has no N
                    // prefix for string literals, so N'x' becomes 'x'.
                    string sFilterCriteriaIds1 = sFilterCriteriaIds.Replace("N'","'");
                    if ((iRetval = GetCurrentlyLoggedUserReport(sFilterCriteriaIds1, ref oDsQuery, ref sError)) == 1)
                    {
                        if (oDsQuery != null && oDsQuery.Tables.Count > 0 && oDsQuery.Tables[0].Rows.Count > 0)
                        {
                            grdLog.DataSource = oDsQuery.Tables[0].DefaultView;
                        }
                        else
                        {
                            grdLog.DataSource = null;
                            MessageBox.Show("There are no matching results.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {

                        // Failure with an empty error text ends silently, without a message.
                        if (sError.Length > 0) throw new Exception(sError);


                    }
                }
                else
                {
                    // History query. DATE repeats LOGIN_ON so the grid can group by day, and
                    // DISTINCT collapses the copies that the USERS_IN_GROUP join makes for users
                    // in several groups.
                    sb.Append("*,SELECT DISTINCT USER_LOG.LOGIN_NAME,USER_LOG.IP_ADDRESS,USER_LOG.MACHINE_NAME,USER_MSTR.USER_NAME,CONVERT(DATETIME,USER_LOG.LOGIN_ON)LOGIN_ON");
                    // LOGOUT_ON stays NULL while it is null or empty, so the Finish cell is blank
                    // for open sessions.
                    sb.Append(",CASE WHEN ISNULL(USER_LOG.LOGOUT_ON,'')<>'' THEN CONVERT(DATETIME, USER_LOG.LOGOUT_ON ) END LOGOUT_ON ");
                    sb.Append(",USER_LOG.LOGIN_ON as DATE,");
                    // MINS is h:mm text from the minute difference between login and logout, or
                    // the current time for open sessions. For 125 minutes the hours are 125/60 =
                    // 2, the remainder is 125-120 = 5, and since 5 is not above 9 it is padded,
                    // giving "2:05".
                    sb.Append("cast ( (datediff(mi,USER_LOG.LOGIN_ON,case when USER_LOG.LOGOUT_ON IS NULL then getdate()  else USER_LOG.LOGOUT_ON end)/60) as varchar)+ ':' + case when ");
                    sb.Append("datediff(mi,USER_LOG.LOGIN_ON,case when USER_LOG.LOGOUT_ON IS NULL then getdate()  else USER_LOG.LOGOUT_ON end )-((datediff(mi,USER_LOG.LOGIN_ON,case when USER_LOG.LOGOUT_ON IS NULL then getdate()  else USER_LOG.LOGOUT_ON end)/60 ) * 60) > 9 then ");
                    sb.Append("cast ( datediff(mi,USER_LOG.LOGIN_ON,case when USER_LOG.LOGOUT_ON IS NULL then getdate()  else USER_LOG.LOGOUT_ON end )-((datediff(mi,USER_LOG.LOGIN_ON,case when USER_LOG.LOGOUT_ON IS NULL then getdate()  else USER_LOG.LOGOUT_ON end)/60 ) * 60) as varchar)");
                    sb.Append("else ");
                    sb.Append("'0' + cast ( datediff(mi,USER_LOG.LOGIN_ON,case when USER_LOG.LOGOUT_ON IS NULL then getdate()  else USER_LOG.LOGOUT_ON end )-((datediff(mi,USER_LOG.LOGIN_ON,case when USER_LOG.LOGOUT_ON IS NULL then getdate()  else USER_LOG.LOGOUT_ON end)/60 ) * 60) as varchar) end ");
                    sb.Append("as MINS ,");
                    // The discipline name comes from ORIGIN, matched on the user's DISPLN_CODE.
                    sb.Append("ORIGIN.ORIGIN_NAME AS DISPLN_NAME FROM USER_LOG ");
                    sb.Append("INNER JOIN USER_MSTR ON USER_MSTR.LOGIN_NAME=USER_LOG.LOGIN_NAME ");
                    sb.Append("INNER JOIN USERS_IN_GROUP ON USERS_IN_GROUP.LOGIN_NAME=USER_MSTR.LOGIN_NAME ");
                    sb.Append("INNER JOIN USER_GROUP_MSTR ON USER_GROUP_MSTR.GROUP_CODE=USERS_IN_GROUP.GROUP_CODE ");
                    sb.Append("LEFT JOIN ORIGIN ON ORIGIN.ORIGIN_CODE=USER_MSTR.DISPLN_CODE ");
                    sb.Append("LEFT JOIN DISCIPLINE_MSTR ON DISCIPLINE_MSTR.DISPLN_CODE=USER_MSTR.DISPLN_CODE ");
                    // The dates go in as the pickers' displayed text, so the query depends on
                    // their CustomFormat.
                    sb.Append("WHERE LOG_TYPE= " + iLogType + "AND USER_LOG.LOGIN_ON >= N'" + dateTimePicker1.Text + "'AND CASE  WHEN  USER_LOG.LOGOUT_ON IS NULL THEN  GETDATE()  ELSE  USER_LOG.LOGIN_ON END <= N'" + dateTimePicker2.Text + "'");
                    if (xtlSelection.Nodes.Count > 0)
                    {
                        // Each node adds one OR term in the column for the active mode. The
                        // trailing "OR " is cut afterwards, so " AND ( USER_LOG.LOGIN_NAME  = N'a'
                        // OR " ends as " AND ( USER_LOG.LOGIN_NAME  = N'a'  )".
                        sCriteria += " AND (";
                        foreach (TreeListNode oNode in xtlSelection.Nodes)
                        {
                            string sCode = string.Empty;
                            sCode = oNode["CODE"].ToString();
                            if (iFinalSelection == (int)Selection.Discipline)
                            {
                                sCriteria = sCriteria + " DISCIPLINE_MSTR.DISPLN_CODE = N'" + oTools.CompileSQL(sCode) + "' OR ";
                            }
                            if (iFinalSelection == (int)Selection.UserGroups)
                            {
                                // Group codes are written unquoted through Convert.ToInt32. A
                                // non-numeric code raises FormatException, which the outer catch
                                // logs and shows.
                                sCriteria = sCriteria + " USER_GROUP_MSTR.GROUP_CODE =" + Convert.ToInt32(sCode) + " OR ";
                            }
                            if (iFinalSelection == (int)Selection.Users)
                            {
                                sCriteria = sCriteria + " USER_LOG.LOGIN_NAME  = N'" + oTools.CompileSQL(sCode) + "' OR ";
                            }
                        }
                        sCriteria = sCriteria.Substring(0, sCriteria.Length - 3) + " )";
                        sb.Append(sCriteria);
                    }

                    // Ordering by DATE then LOGIN_ON keeps each day's sessions in time order
                    // before the grid groups them.
                    sSQL[0] = sb.ToString() + " ORDER BY DATE,LOGIN_ON ";
                    iRetval = oTools.GetData(oTools.Native, sSQL, ref oDsQuery, ref sError);
                    if (iRetval == 1)
                    {
                        if (oDsQuery != null && oDsQuery.Tables.Count > 0 && oDsQuery.Tables[0].Rows.Count > 0)
                        {

                            grdLog.DataSource = oDsQuery.Tables[0].DefaultView;
                        }
                        else
                        {
                            grdLog.DataSource = null;
                            MessageBox.Show("There are no matching results", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else throw new Exception(sError);
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "Freamework");
                }
                catch
                {
                }
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // Cleared here so that the flag set above is reset on success, on an empty result
                // and on an exception.
                oTools.bRestrictDirectConnection = false;
            }
        }

        /// <summary>
        /// Exports the grid as it is shown, with grouping and summaries, to the chosen file. Only
        /// .xls and .pdf extensions are written, compared without regard to case; any other name
        /// writes nothing, and errors are swallowed.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog oSaveDlg = new SaveFileDialog();
                oSaveDlg.RestoreDirectory = true;
                oSaveDlg.OverwritePrompt = true;
                oSaveDlg.CheckFileExists = false;
                oSaveDlg.CheckPathExists = false;
                oSaveDlg.FileName = "User Log Search Results - " + DateTime.Now.ToString("dd-MMM-yyyy HHmmss") + ".XLS";
                oSaveDlg.Filter = "Excel files (*.xls)|*.xls|PDF files (*.pdf)|*.pdf";

                if (oSaveDlg.ShowDialog() == DialogResult.OK)
                {
                    string strExtension = System.IO.Path.GetExtension(oSaveDlg.FileName).ToUpper();
                    if (strExtension == ".XLS") grdLog.ExportToXls(oSaveDlg.FileName);
                    else if (strExtension == ".PDF") grdLog.ExportToPdf(oSaveDlg.FileName);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets the range to today, with the same date steps as Load but a different display
        /// format. It selects the first filter item, which raises SelectedIndexChanged when the
        /// index changes, and empties the tree and the grid.
        /// </summary>
        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            try
            {
                string sLocalDate = string.Empty;
                string sSQLDate = string.Empty;
                int iRetVal = oTools.GetDate(ref sLocalDate, ref sSQLDate);

                dateTimePicker1.Format = DateTimePickerFormat.Custom;
                dateTimePicker1.CustomFormat = "dd-MMM-yyyy HH:mm tt";
                sLocalDate = Convert.ToDateTime(sLocalDate.Substring(0, 10)).ToString("yyyy/MM/dd", CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00";
                dateTimePicker1.Value = Convert.ToDateTime(sLocalDate);

                dateTimePicker2.Format = DateTimePickerFormat.Custom;
                dateTimePicker2.CustomFormat = "dd-MMM-yyyy HH:mm tt";
                sLocalDate = Convert.ToDateTime(sLocalDate.Substring(0, 10)).ToString("yyyy/MM/dd", CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:00";
                dateTimePicker2.Value = Convert.ToDateTime(sLocalDate);

                cboSelection.SelectedIndex = 0;
                xtlSelection.DataSource = null;
                grdLog.DataSource = null;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes the caption and form to UIOperations.Close; a failure is only logged, so the form
        /// still closes.
        /// </summary>
        private void frmUserLogReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                UIOperations.Close(this.Text, this);
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "frmUserLogReport_FormClosing", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Hides the form after minimising it. tsbRestore_Click makes it visible again.
        /// </summary>
        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Makes the form visible again at normal size. TopMost and BringToFront put it above other
        /// windows.
        /// </summary>
        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Normal;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Visible = true;
                this.TopMost = true;
                this.Refresh();
                this.BringToFront();
            }
            catch (System.Exception)
            {
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsbClose_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The minimise, restore and close toolbar buttons are shown only while the form is
        /// maximized, as in Load.
        /// </summary>
        private void frmUserLogReport_Resize(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    tsbMinimise.Visible = true;
                    tsbRestore.Visible = true;
                    tsbClose.Visible = true;
                }
                else
                {
                    tsbMinimise.Visible = false;
                    tsbRestore.Visible = false;
                    tsbClose.Visible = false;
                }
            }
            catch (Exception Ex)
            {

                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "frmUserLogReport_Resize", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds the group footer text from the MINS column. Start clears the totals, and each
        /// Calculate adds one row's hours and minutes. Finalize carries whole hours out of the
        /// minutes. Only group summaries are totalled.
        /// </summary>
        private void gvLog_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            try
            {
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
                {
                    s1 = string.Empty;

                    iTotHr = 0;
                    dTotMn = 0;
                    totalSum = 0;
                    arUserCount = new ArrayList(0);
                }

                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
                {
                    if (e.FieldValue != null)
                    {
                        string sTime = string.Empty;
                        sTime = e.FieldValue.ToString();
                        // "2:05" becomes "2.05". The part before the dot adds 2 to iTotHr, and the
                        // part from the dot parses as 0.05, which adds to dTotMn, so minutes add
                        // up as hundredths.
                        sTime = sTime.Replace(':', '.');

                        if (e.IsGroupSummary)
                        {
                            // Each login is counted once per group, however many sessions it has
                            // that day.
                            if (!arUserCount.Contains(e.GetValue("LOGIN_NAME").ToString()))
                            {
                                arUserCount.Add(e.GetValue("LOGIN_NAME").ToString());
                            }
                            if (sTime.Length > 1)
                                s1 = sTime.Substring(0, sTime.IndexOf("."));

                            itemp = 0;
                            int.TryParse(s1, out itemp);
                            iTotHr = iTotHr + itemp;

                            s1 = string.Empty;
                            if (sTime.Length > 1)
                                s1 = sTime.Substring(sTime.IndexOf("."));

                            dtemp = 0;
                            decimal.TryParse(s1, out dtemp);
                            dTotMn = dTotMn + dtemp;
                        }
                    }
                }

                // Rows "1:45" and "2:30" leave iTotHr 3 and dTotMn 0.75. Times 100 gives 75
                // minutes, so 75/60 = 1 more hour makes 4. 75 % 60 = 15, divided by 100 gives
                // 0.15, and 4.15 is shown as "4:15".
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
                {
                    if (e.IsGroupSummary)
                    {
                        dTotMn = dTotMn * 100;
                        s1 = string.Empty;
                        int iT = Convert.ToInt32(dTotMn);
                        iTotHr = iTotHr + (iT / 60);
                        dTotMn = dTotMn % 60;
                        dTotMn = dTotMn / 100;
                        dTotTime = dTotMn + iTotHr;
                        s1 = dTotTime.ToString();
                        s1 = s1.Replace('.', ':');
                        e.TotalValue = " Total Duration = " + s1 + " (Hrs:Mins)  Number Of Distinct Users = " + arUserCount.Count;
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any exception in the summary shows this message and is logged; the footer keeps
                // no value for that pass.
                MessageBox.Show("Failed to group by date", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "gvLog_CustomSummaryCalculate", this.Name, "Reports");
                }
                catch
                {

                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Live mode does not use the date range, so the pickers are disabled. The Last Access and
        /// Status columns are shown, and denial mode is switched off and disabled. Clearing the box
        /// undoes all of this except the denial check.
        /// </summary>
        private void chkLogDetails_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {


                if (chkLogDetails.Checked)
                {
                    dateTimePicker1.Enabled = false;
                    dateTimePicker2.Enabled = false;
                    gcLastAccess.Visible = true;
                    gcLastAccess.OptionsColumn.ShowInCustomizationForm = true;
                    gcStatus.Visible = true;
                    gcStatus.OptionsColumn.ShowInCustomizationForm = true;
                    rdoDenial.Checked = false;
                    rdoDenial.Enabled = false;
                }
                else
                {
                    dateTimePicker1.Enabled = true;
                    dateTimePicker2.Enabled = true;
                    gcLastAccess.Visible = false;
                    gcLastAccess.OptionsColumn.ShowInCustomizationForm = false;
                    gcStatus.Visible = false;
                    gcStatus.OptionsColumn.ShowInCustomizationForm = false;
                    rdoDenial.Enabled = true;
                }


            }
            catch
            {
            }
        }

        private void chkLogDetails_CheckedChanged(object sender, EventArgs e)
        {

        }


        #region Misc functions

        /// <summary>
        /// Builds the live-session rows into oDsReport. It starts from the table that
        /// oTools.GetLicenseTable returns, adds user, discipline, status and duration columns, and
        /// then keeps only rows matching sCriteria. It returns 1 on success, or -1 with the message
        /// in rsErr.
        /// </summary>
        private int GetCurrentlyLoggedUserReport(string sCriteria, ref DataSet oDsReport, ref string rsErr)
        {
            int iRetVal = -1;
            string[] sSQL = new string[2];
            DataSet oDs = new DataSet();
            string sClause = string.Empty;
            double iTimeOUTVIPUSER = 0;
            double iTimeOUTNormalUSER = 0;

            try
            {
                // A failed read and a dataset with no tables both end in the same error text.
                if (oTools.GetLicenseTable(ref oDsReport, ref rsErr) != 1) throw new Exception("Failed to read login details.");
                if (oDsReport == null || oDsReport.Tables.Count <= 0) throw new Exception("Failed to read login details.");
                // Rows with no login name are removed before the IN list and the per-row lookups
                // are built.
                DataRow[] oDrSelect = oDsReport.Tables[0].Select("LOGIN_NAME IS NULL");
                if (oDrSelect != null && oDrSelect.Length != 0)
                {
                    foreach (DataRow oDelRow in oDrSelect)
                    {
                        oDsReport.Tables[0].Rows.Remove(oDelRow);
                    }
                    oDsReport.AcceptChanges();
                }
                // Builds a quoted N'...' list of the logged-in names for the USER_MSTR query
                // below.
                foreach (DataRow oDr in oDsReport.Tables[0].Rows)
                {
                    if (oDr["LOGIN_NAME"].ToString() != string.Empty)
                    {
                        if (sClause == string.Empty)
                            sClause = " N'" + oTools.CompileSQL(oDr["LOGIN_NAME"].ToString()) + "'";
                        else sClause = sClause + ", N'" + oTools.CompileSQL(oDr["LOGIN_NAME"].ToString()) + "'";
                    }
                }
                // Added columns match the grid's field names, so live rows bind to the same
                // columns as history rows.
                oDsReport.Tables[0].Columns.Add("USER_NAME", typeof(string));
                oDsReport.Tables[0].Columns.Add("DISPLN_NAME", typeof(string));
                oDsReport.Tables[0].Columns.Add("STATUS", typeof(string));
                oDsReport.Tables[0].Columns.Add("DATE", typeof(DateTime));
                oDsReport.Tables[0].Columns.Add("LOGIN_ON", typeof(string));
                oDsReport.Tables[0].Columns.Add("DISPLN_CODE", typeof(string));
                oDsReport.Tables[0].Columns["LAST_ACCESS_TIME"].DataType = typeof(DateTime);
                oDsReport.Tables[0].Columns.Add("MINS", typeof(string));
                oDsReport.AcceptChanges();

                // Both queries run in one call. Table 0 holds the timeout minutes, and table 1
                // holds the user details for the logged-in names.
                sSQL[0] = "*,SELECT TIMEOUT_NORMAL_USER,TIMEOUT_VIP_USER FROM SYS_CONFIG";
                sSQL[1] = "*,SELECT UM.USER_NAME,UM.LOGIN_NAME,O.ORIGIN_NAME AS DISPLN_NAME, O.ORIGIN_CODE AS DISPLN_CODE,UM.IS_VIP_USER FROM USER_MSTR UM " +
                " LEFT JOIN ORIGIN O ON O.ORIGIN_CODE=UM.DISPLN_CODE LEFT JOIN DISCIPLINE_MSTR DM ON UM.DISPLN_CODE=DM.DISPLN_CODE WHERE LOGIN_NAME IN (" + sClause + ")";
                iRetVal = oTools.GetData(oTools.Native, sSQL, ref oDs, ref rsErr);
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {

                    // A missing or unparsable timeout leaves 0. With 0, any session whose last
                    // access is before the current time counts as Idle.
                    double.TryParse(oDs.Tables[0].Rows[0]["TIMEOUT_NORMAL_USER"].ToString(), out iTimeOUTNormalUSER);
                    double.TryParse(oDs.Tables[0].Rows[0]["TIMEOUT_VIP_USER"].ToString(), out iTimeOUTVIPUSER);
                }
                DataRow[] oDrVIP = null;
                if (oDsReport != null && oDsReport.Tables.Count > 0 && oDsReport.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow oDr in oDsReport.Tables[0].Rows)
                    {
                        oDr["LAST_ACCESS_TIME"] = Convert.ToDateTime(oDr["LAST_ACCESS_TIME"].ToString());
                        // Each login is looked up in table 1, and the code reads oDrVIP[0], so
                        // every logged-in name needs a USER_MSTR row.
                        oDrVIP = oDs.Tables[1].Select("LOGIN_NAME='" + oDr["LOGIN_NAME"].ToString() + "'");
                        oDr["USER_NAME"] = oDrVIP[0]["USER_NAME"].ToString();
                        oDr["DISPLN_NAME"] = oDrVIP[0]["DISPLN_NAME"].ToString();
                        oDr["DISPLN_CODE"] = oDrVIP[0]["DISPLN_CODE"].ToString();
                        oDr["DATE"] = Convert.ToDateTime(oDr["LOGIN_DATE"].ToString());

                        // IS_VIP_USER "1" uses the VIP timeout, and any other value uses the
                        // normal one.
                        if (oDrVIP[0]["IS_VIP_USER"].ToString() == "1")
                        {
                            // With a 15-minute timeout, last access at 10:00 and now at 10:20,
                            // 10:15 is earlier than now, so the row is Idle. Its duration then
                            // runs from login to last access, not to now.
                            if (Convert.ToDateTime(oDr["LAST_ACCESS_TIME"].ToString()).AddMinutes(iTimeOUTVIPUSER) < DateTime.Now)
                            {
                                oDr["STATUS"] = "Idle";
                                DateTime startTime = Convert.ToDateTime(oDr["LOGIN_DATE"].ToString());
                                DateTime EndTime = Convert.ToDateTime(oDr["LAST_ACCESS_TIME"].ToString());
                                TimeSpan timeSpan = EndTime.Subtract(startTime);
                                // Whole hours come from TotalHours, and minutes from the Minutes
                                // part padded to two digits. A span of 26 h 5 m gives "26:05".
                                string duration = ((int)timeSpan.TotalHours).ToString() + ":" + timeSpan.Minutes.ToString("00");
                                oDr["MINS"] = duration;
                            }
                            else
                            {
                                // An Active session is still within its timeout, so its duration
                                // runs from login up to now.
                                oDr["STATUS"] = "Active";
                                DateTime startTime = Convert.ToDateTime(oDr["LOGIN_DATE"].ToString());
                                DateTime EndTime = System.DateTime.Now;
                                TimeSpan timeSpan = EndTime.Subtract(startTime);
                                string duration = ((int)timeSpan.TotalHours).ToString() + ":" + timeSpan.Minutes.ToString("00");
                                oDr["MINS"] = duration;
                            }
                        }
                        else
                        {
                            if (Convert.ToDateTime(oDr["LAST_ACCESS_TIME"].ToString()).AddMinutes(iTimeOUTNormalUSER) < DateTime.Now)
                            {
                                oDr["STATUS"] = "Idle";
                                DateTime startTime = Convert.ToDateTime(oDr["LOGIN_DATE"].ToString());
                                DateTime EndTime = Convert.ToDateTime(oDr["LAST_ACCESS_TIME"].ToString());
                                TimeSpan timeSpan = EndTime.Subtract(startTime);
                                string duration = ((int)timeSpan.TotalHours).ToString() + ":" + timeSpan.Minutes.ToString("00");
                                oDr["MINS"] = duration;
                            }
                            else
                            {
                                oDr["STATUS"] = "Active";
                                DateTime startTime = Convert.ToDateTime(oDr["LOGIN_DATE"].ToString());
                                DateTime EndTime = System.DateTime.Now;
                                TimeSpan timeSpan = EndTime.Subtract(startTime);
                                string duration = ((int)timeSpan.TotalHours).ToString() + ":" + timeSpan.Minutes.ToString("00");
                                oDr["MINS"] = duration;
                            }
                        }
                        // LOGIN_ON is overwritten with time-of-day text in a 24-hour clock, and
                        // LAST_ACCESS_TIME with "hh:mm tt" text. The date stays in DATE
                        // for grouping.
                        oDr["LOGIN_ON"] = Convert.ToDateTime(oDr["LOGIN_DATE"].ToString()).ToString("HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                        oDr["LAST_ACCESS_TIME"] = Convert.ToDateTime(oDr["LAST_ACCESS_TIME"].ToString()).ToString("hh:mm tt", CultureInfo.CreateSpecificCulture("en-US"));
                    }
                    oDsReport.AcceptChanges();
                    // sCriteria is the quoted list from Generate. Discipline mode matches
                    // DISPLN_CODE, and user and group mode match LOGIN_NAME, since groups were
                    // already turned into logins.
                    if (sCriteria.Length > 0)
                    {
                        DataRow[] oDrSelect1 = null;
                        if (iFinalSelection == (int)Selection.Discipline)
                        {
                            oDrSelect1 = oDsReport.Tables[0].Select("DISPLN_CODE IN(" + sCriteria + ")");
                        }
                        else if (iFinalSelection == (int)Selection.Users || iFinalSelection == (int)Selection.UserGroups)
                        {
                            oDrSelect1 = oDsReport.Tables[0].Select("LOGIN_NAME IN(" + sCriteria + ")");
                        }
                        // oDrSelect1 is set only for the three filter modes, so a non-empty
                        // sCriteria is expected only when one of them is active.
                        if (oDrSelect1.Length != 0)
                        {
                            // The table is rebuilt from the matching rows alone, by merging them
                            // into the emptied dataset.
                            oDsReport.Tables.Clear();
                            oDsReport.Merge(oDrSelect1);
                            oDsReport.AcceptChanges();
                        }
                        else
                        {
                            // No match leaves the table with its columns but no rows, which
                            // Generate reports as no matching results.
                            oDsReport.Tables[0].Rows.Clear();
                        }
                    }
                }
                iRetVal = 1;

            }
            catch (Exception Ex)
            {
                rsErr = Ex.Message.ToString();
                iRetVal = -1;

            }
            return iRetVal;
        }

        #endregion
        /// <summary>
        /// Numeric values held in iTypeofSelection and iFinalSelection.
        /// </summary>
        public enum Selection
            : int
        {
            None = 0,
            Users,
            UserGroups,
            Discipline

        }
        /// <summary>
        /// Help is shown through oTools.
        /// </summary>
        private void tsbHelp_Click(object sender, System.EventArgs e)
        {
            oTools.ShowHelp_Event();
        }

        private void rdoDenial_Click(object sender, EventArgs e)
        {
            EnableLoginDenial();

        }

        private void rdoDenial_CheckedChanged(object sender, EventArgs e)
        {
            EnableLoginDenial();
        }

        /// <summary>
        /// Denial mode unchecks and disables chkLogDetails, because live sessions have no denial
        /// form. Together with chkLogDetails_CheckStateChanged this keeps the two options from
        /// being on at the same time. It runs on both Click and CheckedChanged.
        /// </summary>
        private void EnableLoginDenial()
        {
            if (rdoDenial.Checked)
            {
                chkLogDetails.Checked = false;
                chkLogDetails.Enabled = false;
            }
            else
            {
                chkLogDetails.Enabled = true;
            }
        }
    }
}

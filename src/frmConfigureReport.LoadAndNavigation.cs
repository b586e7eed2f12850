/*
 * Loads the lookup data for the report-configuration wizard and moves the user through its tabs.
 * On load the form sets its starting control state and checks whether a report server URL is
 * configured. It then binds the group and viewer-type combos and initialises a CWEIManager with
 * the module and form names. LoadFilterCriteria reads the fields of the table view named in
 * txtFile_View and builds one filter column per field, choosing an editor by selection type. It
 * then passes the same dataset to FillTableViewInputs, which splits the fields into the available
 * and selected input grids. oDsFilterFieldsDtls is shared state that rpiSelection_Click reads to
 * find a field's SQL, while Back and Next step through the pages and the Next button's caption
 * decides whether a click advances or finishes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Shared;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;

namespace Reports
{
    public partial class frmConfigureReport : Form
    {
        #region Filter Function

        /// <summary>
        /// Fills the two input-field grids. When iViewID is above 0 it ignores the passed rows and
        /// queries afresh; otherwise it splits the rows it was given. Rows with IS_VARIABLE 0 go to
        /// oDtInputFields and grdInputFiels, and rows with IS_VARIABLE 1 go to oDtSelInputFields
        /// and grdSelInputFields.
        /// </summary>
        private void FillTableViewInputs(DataSet oDsTemp)
        {
            System.Text.StringBuilder strSql = new StringBuilder();
            string[] strSqlArray = new string[1];
            string strOutMsg = string.Empty;
            int iRetVal = 0;
            try
            {
                // Both tables are reset first. If the query fails or no table comes back, the
                // fields stay null and the grids are not rebound, so they keep whatever they
                // showed before.
                oDtInputFields = null;
                oDtSelInputFields = null;
                if (iViewID > 0) {

                // First half of the union takes the fields of the view's table view that have a
                // REPORT_PARAMETERS row for this view. It keeps that row's IS_VARIABLE, and
                // IS_SINGLE falls back to 0 when null.
                strSql.Append("*,SELECT -1 AS RPT_CAT , TVF.FIELD_ID , TVF.FIELD_ID PARM_ID, TVF.FIELD_DESC PARM_NAME, TVF.FIELD_TYPE SELECTION_TYPE,TVF.SQL,'' SELECTED_ID,'' SELECTED_VALUE, RP.IS_VARIABLE, RP.VIEW_ID,0 AS SP_ID,ISNULL(RP.IS_SINGLE,0) IS_SINGLE ");
                strSql.Append(" FROM REPORT_TABLE_VIEW_FIELDS TVF");
                strSql.Append(" inner join REPORT_PARAMETERS RP on TVF.FIELD_ID=RP.PARM_ID ");
                strSql.Append(" inner JOIN REPORT_CONFIG_VIEW RCV ON RCV.VIEW_ID=RP.VIEW_ID");
                strSql.Append(" where RCV.VIEW_ID=" + iViewID + " and TVF.TABLE_VIEW=RCV.TABLE_VIEW_NAME");

                strSql.Append(" union");
                // Second half takes the fields of the table view named in txtFile_View that have
                // no parameter row for this view. They are fixed at IS_VARIABLE 0, so they always
                // land in the available list. Both halves must keep the same column count and
                // order for the union to run.
                strSql.Append(" SELECT -1 AS RPT_CAT , TVF.FIELD_ID  AS FIELD, TVF.FIELD_ID PARM_ID, TVF.FIELD_DESC PARM_NAME, TVF.FIELD_TYPE SELECTION_TYPE,TVF.SQL,'' SELECTED_ID,'' SELECTED_VALUE, 0 IS_VARIABLE, 198 VIEW_ID,0 AS SP_ID,0 IS_SINGLE");
                strSql.Append(" FROM REPORT_TABLE_VIEW_FIELDS TVF ");
                strSql.Append(" where  NOT exists (");
                strSql.Append(" SELECT PARM_ID from REPORT_PARAMETERS RP");
                strSql.Append(" inner join REPORT_CONFIG_VIEW RCV ON RCV.VIEW_ID=RP.VIEW_ID ");
                strSql.Append(" where RCV.VIEW_ID=" + iViewID + " and TVF.FIELD_ID=RP.PARM_ID )");

                // The second half is matched by the text box and the first by the view's stored
                // TABLE_VIEW_NAME. When the two names differ, the halves draw fields from
                // different table views.
                strSql.Append(" and TVF.TABLE_VIEW = N'" + oTools.CompileSQL(txtFile_View.Text) + "'");
                strSqlArray[0] = strSql.ToString();

                // GetData gets the parameter by reference, so any reassignment it makes only
                // changes this method's copy of the reference, not the caller's variable.
                iRetVal = oTools.GetData(oTools.Native, strSqlArray, ref oDsTemp, ref strOutMsg);
                // Any result other than 1 counts as failure. The warning shows strOutMsg and the
                // method returns before the grids are touched.
                if (iRetVal != 1)
                {
                    MessageBox.Show("Failed to retrieve data. Error : " + strOutMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                }

                // Worked case: called from LoadFilterCriteria with iViewID 0, every row carries
                // IS_VARIABLE 0. All fields go to the available grid, and the selected table comes
                // out with its columns but no rows.
                if (oDsTemp != null && oDsTemp.Tables.Count > 0)
                {
                    // ToTable copies only the rows passing the current filter into a new table, so
                    // the filter is switched between the two copies. The IS_VARIABLE=1 filter is
                    // left on this table's DefaultView afterwards.
                    oDsTemp.Tables[0].DefaultView.RowFilter = " IS_VARIABLE=0";
                    oDtInputFields = oDsTemp.Tables[0].DefaultView.ToTable();

                    oDsTemp.Tables[0].DefaultView.RowFilter = " IS_VARIABLE=1";
                    oDtSelInputFields = oDsTemp.Tables[0].DefaultView.ToTable();

                    grdInputFiels.DataSource = oDtInputFields;
                    grdSelInputFields.DataSource = oDtSelInputFields;
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "FillTableViewInputs", this.Name, "Report");
                }
                catch { }
                // An exception with an empty message is logged but no box is shown.
                if (exp.Message.Length > 0) MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // These assignments only drop local references; the bound grid tables are separate
                // copies and stay as they are.
                oDsTemp = null;
                strSqlArray = null;
                strSql = null;
            }
        }

        /// <summary>
        /// Rebuilds the filter editor's columns for a table view, then refreshes the input-field
        /// grids from the same field list.
        /// </summary>
        private void LoadFilterCriteria(string sTableView)
        {
            string[] strSQL = new string[2];
            string strOutMsg = string.Empty;
            int iRetVal = 0;
            // The shared details dataset is replaced before the empty-name check. Even an early
            // return leaves it without tables, and rpiSelection_Click then fails on Tables[0] and
            // reports the error.
            oDsFilterFieldsDtls = new DataSet();
            try
            {
                // An empty name returns without touching the filter. A null name throws on Length
                // and is logged and shown by the catch below.
                if (sTableView.Length == 0)
                {
                    return;
                }
                // Removing the handler before adding it keeps a single subscription however often
                // this runs, so one button press opens one search dialog.
                rpiSelection.ButtonClick -= new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(rpiSelection_Click);
                rpiSelection.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(rpiSelection_Click);

                // Tag holds the table view last loaded. The != compares object references, so the
                // queries are skipped only when that same string object is passed again.
                if (flcCriteria.Tag == null || flcCriteria.Tag != (object)sTableView)
                {
                    // Both statements filter by txtFile_View.Text rather than by sTableView. The
                    // second reads the LOV values of that view's fields.
                    strSQL[0] = "*, SELECT FIELD_ID as PARM_ID ,FIELD_NAME , FIELD_DESC PARM_NAME, FIELD_TYPE as SELECTION_TYPE,0 as IS_VARIABLE,0 as IS_SINGLE,SQL FROM REPORT_TABLE_VIEW_FIELDS WHERE TABLE_VIEW= N'" + oTools.CompileSQL(txtFile_View.Text) + "' ORDER BY PARM_NAME";
                    strSQL[1] = "*, SELECT LOV.FIELD_ID as PARM_ID, LOV_VALUE, INT_LOV from REPORT_TABLE_VIEW_LOV LOV inner JOIN REPORT_TABLE_VIEW_FIELDS TV on LOV.FIELD_ID=TV.FIELD_ID  WHERE TV.TABLE_VIEW= N'" + oTools.CompileSQL(txtFile_View.Text) + "' ";

                    iRetVal = oTools.GetData(oTools.Native, strSQL, ref oDsFilterFieldsDtls, ref strOutMsg);
                    if (iRetVal != 1)
                    {
                        // Thrown so the catch logs it and shows strOutMsg. The existing filter
                        // columns survive, because clearing happens only after this check.
                        throw new Exception(strOutMsg);
                    }
                    // The filter string and columns are cleared before rebuilding, so no criterion
                    // or column from the previous view survives.
                    flcCriteria.FilterString = string.Empty;
                    flcCriteria.FilterColumns.Clear();
                    rpiLov.ReadOnly = true;
                    if (oDsFilterFieldsDtls != null && oDsFilterFieldsDtls.Tables.Count > 0 && oDsFilterFieldsDtls.Tables[0].Rows.Count > 0)
                    {
                        // Each field row becomes one unbound column, with PARM_NAME as caption and
                        // FIELD_NAME as the field the criteria refer to. SELECTION_TYPE picks the
                        // editor: 2 gives rpiDates, 3 rpiLov, 4 rpiSelection, 0 rpiNum and
                        // anything else rpiString. Every column is typed string with string
                        // clauses.
                        for (int i = 0; i < oDsFilterFieldsDtls.Tables[0].Rows.Count; i++)
                        {
                            if (oDsFilterFieldsDtls.Tables[0].Rows[i]["SELECTION_TYPE"].ToString() == "2")
                            {
                                flcCriteria.FilterColumns.Add(new UnboundFilterColumn(oDsFilterFieldsDtls.Tables[0]
                                    .Rows[i]["PARM_NAME"].ToString(), oDsFilterFieldsDtls.Tables[0]
                                    .Rows[i]["FIELD_NAME"].ToString(), typeof(string), rpiDates, FilterColumnClauseClass.String));
                            }
                            else if (oDsFilterFieldsDtls.Tables[0].Rows[i]["SELECTION_TYPE"].ToString() == "3")
                            {
                                flcCriteria.FilterColumns.Add(new UnboundFilterColumn(oDsFilterFieldsDtls.Tables[0]
                                    .Rows[i]["PARM_NAME"].ToString(), oDsFilterFieldsDtls.Tables[0]
                                    .Rows[i]["FIELD_NAME"].ToString(), typeof(string), rpiLov, FilterColumnClauseClass.String));
                            }
                            else if (oDsFilterFieldsDtls.Tables[0].Rows[i]["SELECTION_TYPE"].ToString() == "4")
                            {
                                flcCriteria.FilterColumns.Add(new UnboundFilterColumn(oDsFilterFieldsDtls.Tables[0]
                                    .Rows[i]["PARM_NAME"].ToString(), oDsFilterFieldsDtls.Tables[0]
                                    .Rows[i]["FIELD_NAME"].ToString(), typeof(string), rpiSelection, FilterColumnClauseClass.String));
                            }
                            else if (oDsFilterFieldsDtls.Tables[0].Rows[i]["SELECTION_TYPE"].ToString() == "0")
                            {
                                flcCriteria.FilterColumns.Add(new UnboundFilterColumn(oDsFilterFieldsDtls.Tables[0]
                                    .Rows[i]["PARM_NAME"].ToString(), oDsFilterFieldsDtls.Tables[0]
                                    .Rows[i]["FIELD_NAME"].ToString(), typeof(string), rpiNum, FilterColumnClauseClass.String));
                            }
                            else
                            {
                                flcCriteria.FilterColumns.Add(new UnboundFilterColumn(oDsFilterFieldsDtls.Tables[0]
                                    .Rows[i]["PARM_NAME"].ToString(), oDsFilterFieldsDtls.Tables[0]
                                    .Rows[i]["FIELD_NAME"].ToString(), typeof(string), rpiString, FilterColumnClauseClass.String));
                            }
                        }
                        // Tag is set and the grids refreshed only when at least one field row
                        // exists. With none, the next call queries again and the input grids keep
                        // their old contents.
                        flcCriteria.Tag = sTableView;
                       
                        // The grids are filled from this dataset, whose rows all carry IS_VARIABLE
                        // 0. When iViewID is above 0, FillTableViewInputs runs its own query
                        // instead.
                        FillTableViewInputs(oDsFilterFieldsDtls);
                    }
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "LoadFilterCriteriea", this.Name, "Report");
                }
                catch { }
                if (exp.Message.Length > 0) MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                strSQL = null;
                strOutMsg = null;
            }
        }
        /// <summary>
        /// Runs when the rpiSelection editor's button is pressed. It finds the row for
        /// sSelFieldName and sSelFieldDesc in the shared details and, if that field has SQL, opens
        /// a search dialog over it.
        /// </summary>
        private void rpiSelection_Click(object sender, EventArgs e)
        {
            DataRow[] Temp = null;
            try
            {
                // Select scans the table's rows directly, so the RowFilter left on its DefaultView
                // does not hide anything here. Only the first match is used.
                Temp = oDsFilterFieldsDtls.Tables[0].Select(" FIELD_NAME='" + oTools.CompileSQL(sSelFieldName) + "' and PARM_NAME ='" + oTools.CompileSQL(sSelFieldDesc) + "'");
                
                if (Temp.Length > 0)
                {
                    // A field whose SQL is empty leaves the filter unchanged.
                    if (Temp[0]["SQL"].ToString().Length > 0)
                    {
                        frmDynamicSearch oDynamicSearch = new frmDynamicSearch(ref oTools, Temp[0]["SQL"].ToString());
                        oDynamicSearch.ShowDialog();
                        // The picked value is written into the filter control's third child
                        // control. It is read before the dialog is disposed.
                        flcCriteria.Controls[2].Text = oDynamicSearch.sSelValue;
                        oDynamicSearch.Dispose();
                    }
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "rpiSelection_Click", this.Name, "Report");
                }
                catch { }
                if (exp.Message.Length > 0) MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Temp = null;
            }
        }

        #endregion
        #region Form Event

        /// <summary>
        /// Sets the starting state before any data loads: the selected-users panel is disabled, the
        /// file/view and URL/viewer controls are hidden, and both template buttons are disabled.
        /// </summary>
        private void frmConfigureReport_Load(object sender, EventArgs e)
        {
            try
            {
                pnlVisibleSelected.Enabled = false;
                xtlCriteria.Dock = DockStyle.Fill;
                lblCaption.Visible = false;
                txtFile_View.Visible = false;
                btnSel.Visible = false;
                btnRemove.Visible = false;
                optWrench.Checked = true;
                btnRemoveRptTempl.Enabled = false;
                btnRptTemplate.Enabled = false;
                txtURL.Visible = false;
                lblURL.Visible = false;
                lblViewer.Visible = false;
                cboViewerType.Visible = false;

                // Order matters here: FillViewerType reads oDsDetails to preselect the viewer, so
                // it is called after FillDetails.
                CheckSSRSConfigured();
                FillReportGroup();
                FillDetails();
                FillViewerType();



                CWEIManager oCWEIManager = null;
                object oFormCaller = null;
                oCWEIManager = new CWEIManager(ref oTools);
                oFormCaller = this;
                string sErrorOut = string.Empty;
                if (oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oFormCaller, ref sErrorOut) != 1)
                {
                }
            }
            catch (Exception exp)
            {
                // FillViewerType rethrows its errors, so they are logged and shown here too.
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "frmConfigureReport_Load", this.Name, "Reports");
                }
                catch { }

                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Sets iSSRSConfigured to true only when the first APPLICATION_CONFIGURATION row has a
        /// non-blank REPORT_SERVER_URL, and to false when the query fails. A successful query with
        /// no row or a blank URL leaves the flag as it was.
        /// </summary>
        private void CheckSSRSConfigured()
        {
            System.Text.StringBuilder strSql = new StringBuilder();
            string[] strSqlArray = new string[1];
            string strOutMsg = string.Empty;
            DataSet oDs = new DataSet();
            int iRetVal = 0;
            try
            {
                oDtInputFields = null;
                oDtSelInputFields = null;
                strSql.Append("*,SELECT TOP 1  REPORT_SERVER_URL  FROM APPLICATION_CONFIGURATION  ");
                strSqlArray[0] = strSql.ToString();

                iRetVal = oTools.GetData(oTools.Native, strSqlArray, ref oDs, ref strOutMsg);
                if (iRetVal != 1)
                {
                    iSSRSConfigured = false;
                }
                else {
                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    {
                        // DBNull is tested before ToString, and a URL made only of spaces counts
                        // as not configured.
                        if (oDs.Tables[0].Rows[0]["REPORT_SERVER_URL"] != DBNull.Value && !string.IsNullOrWhiteSpace(oDs.Tables[0].Rows[0]["REPORT_SERVER_URL"].ToString().Trim()))
                        { 
                            iSSRSConfigured=true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "CheckSSRSConfigured", this.Name, "Report");
                }
                catch { }
                if (exp.Message.Length > 0) MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oDs = null;
                strSqlArray = null;
                strSql = null;
            }
        }
        /// <summary>
        /// Binds cmbGroupName to the stored groups plus an extra row with GROUP_ID -1, then leaves
        /// nothing selected.
        /// </summary>
        private void FillReportGroup()
        {
            string[] strSql = new string[1];
            string strMessage = string.Empty;
            int iRetVal = -1;
            try
            {
                // The -1 row is the New Group entry; UNION ALL keeps duplicate group names as
                // separate rows.
                strSql[0] = @"*,SELECT -1 GROUP_ID,'---- New Group -----' GROUP_NAME
                                   UNION ALL
                                   SELECT GROUP_ID, GROUP_NAME FROM REPORT_GROUPS";
                iRetVal = oTools.GetData(oTools.Native, strSql, ref oDsGroup, ref strMessage);
                // Only a result of -1 is treated as failure here, unlike the != 1 checks elsewhere
                // in this form.
                if (iRetVal == -1) throw new Exception(strMessage);
                // iAllowGroupSelection is 0 while the combo is bound and reset, then 1 afterwards.
                // If binding throws, it stays 0.
                iAllowGroupSelection = 0;
                if (oDsGroup != null && oDsGroup.Tables.Count > 0 && oDsGroup.Tables[0].Rows.Count > 0)
                {
                    cmbGroupName.DataSource = oDsGroup.Tables[0].DefaultView;
                    cmbGroupName.DisplayMember = "GROUP_NAME";
                    cmbGroupName.ValueMember = "GROUP_ID";
                    // Binding would otherwise select the first row. Setting -1 leaves the combo
                    // empty until the user picks a group.
                    cmbGroupName.SelectedIndex = -1;
                }
                iAllowGroupSelection = 1;
            }
            catch (Exception exp)
            {
                // This handler shows the message before logging, and with an information icon.
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, " ", this.Name, " Report");
                }
                catch { }
            }
        }
        /// <summary>
        /// Binds cboViewerType to two fixed entries, ID 0 and ID 1, and preselects the saved
        /// VIEWER_TYPE.
        /// </summary>
        private void FillViewerType()
        {
            int iViewerType = -1;
            try
            {
                DataTable dtDataSource = new DataTable();
                dtDataSource.Clear();

                // Columns added without a type are string columns, so the IDs are held as the
                // strings "0" and "1".
                dtDataSource.Columns.Add("ID");
                dtDataSource.Columns.Add("Name");
                DataRow drTemp = dtDataSource.NewRow();
                drTemp["ID"] = "0";
                drTemp["Name"] = "SSRS Report Viewer";
                dtDataSource.Rows.Add(drTemp);

                drTemp = dtDataSource.NewRow();
                drTemp["ID"] = "1";
                drTemp["Name"] = "Web Browser";
                dtDataSource.Rows.Add(drTemp);

                cboViewerType.DisplayMember = "Name";
                cboViewerType.ValueMember = "ID";
                cboViewerType.DataSource = dtDataSource.DefaultView;

                // The guard tests Tables[0], but the value is read from the first row of the
                // RPT_VIEW table.
                if (oDsDetails != null && oDsDetails.Tables.Count > 0 && oDsDetails.Tables[0].Rows.Count > 0)
                {
                    // TryParse sets iViewerType to 0 on failure, so a blank or non-numeric
                    // VIEWER_TYPE selects value 0. The -1 case remains only when the guard above
                    // fails.
                    int.TryParse(oDsDetails.Tables["RPT_VIEW"].Rows[0]["VIEWER_TYPE"].ToString(), out iViewerType);
                }
                if (iViewerType >= 0)
                {
                    cboViewerType.SelectedValue = iViewerType;
                }
                else
                {
                    cboViewerType.SelectedIndex = -1;
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged so the calling handler logs and shows it.
                throw;
            }
        }
        /// <summary>
        /// Fires both when the option becomes checked and when it becomes unchecked.
        /// </summary>
        private void optToSelectedUsers_CheckedChanged(object sender, EventArgs e)
        {
            DataRow drRow = null;
            try
            {
                if (optToSelectedUsers.Checked)
                {
                    pnlVisibleSelected.Enabled = true;
                    // An empty user list is seeded with one row for the current login and user
                    // name.
                    if (oDsDetails.Tables["RPT_USERS"].Rows.Count == 0)
                    {
                        drRow = oDsDetails.Tables["RPT_USERS"].NewRow();
                        drRow["LOGIN_NAME"] = oTools.LoginName;
                        drRow["USER_NAME"] = oTools.UserName;
                        drRow["ROW_STATUS"] = "A";
                        oDsDetails.Tables["RPT_USERS"].Rows.Add(drRow);
                        // AcceptChanges marks the seeded row as unchanged, so change tracking does
                        // not report it as an added row.
                        oDsDetails.Tables["RPT_USERS"].AcceptChanges();
                    }
                    grdUserGroups.DataSource = oDsDetails.Tables["RPT_GROUPS"];
                    grdUsers.DataSource = oDsDetails.Tables["RPT_USERS"];
                }
                else
                {
                    pnlVisibleSelected.Enabled = false;
                    // The grids are unbound only when another visibility option is checked;
                    // otherwise they keep their sources.
                    if (optToEveryOne.Checked || optToMe.Checked)
                    {
                        grdUserGroups.DataSource = null;
                        grdUsers.DataSource = null;
                    }
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "optToSelectedUsers_CheckedChanged", this.Name, "Report");
                }
                catch { }
                if (exp.Message.Length > 0) MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Runs whenever the selected tab changes and sets the Back and Next state for that page.
        /// Entering the filters or input-parameters page calls FillFilters or FillInputParameters
        /// every time.
        /// </summary>
        private void xtcReports_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (xtcReports.SelectedTabPage == xtpBasic)
            {
                btnBack.Enabled = false;
                btnNext.Enabled = true;
                btnNext.Text = "&Next";
            }
            else if (xtcReports.SelectedTabPage == xtpFilters)
            {
                btnBack.Enabled = true;
                btnNext.Text = "&Next";
                FillFilters();
            }
            else if (xtcReports.SelectedTabPage == xtpInputParameters)
            {
                btnBack.Enabled = true;
                
                btnNext.Text = "&Next";
                FillInputParameters();
            }
            else if (xtcReports.SelectedTabPage == xtpTypeOfRpt)
            {
                btnBack.Enabled = true;
                // SSRS and embedded Power BI reports end at the report-type page, so Next reads
                // Finish there.
                if (optSqlRS.Checked||rdbEmbeddedPowerBI.Checked)
                {
                    btnNext.Text = "&Finish";
                }
                else
                { 
                    btnNext.Text = "&Next";
                }
            }
            else if (xtcReports.SelectedTabPage == xtpOutputFormats)
            {
                btnBack.Enabled = true;
                btnNext.Text = "&Finish";
            }
        }

        /// <summary>
        /// Opens the template picker that suits the selected category. Category value 6 uses the
        /// SPBR template list and first needs a report type; every other category uses the general
        /// list.
        /// </summary>
        private void SelectTemplate()
        {
            try
            {
                string strRptCat = string.Empty;
                strRptCat = "6";

                if (cboRptCat.SelectedIndex == -1)
                {
                    MessageBox.Show("Select a report category.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (cboRptCat.SelectedValue.ToString().Trim().Equals(strRptCat))
                {
                    if (cboRptType.SelectedIndex == -1)
                    {
                        MessageBox.Show("Select a report type.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    SelectSPRRptTemplate();
                }
                else
                {
                    SelectRptTemplate();
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "SelectRptTemplate", this.Name, "Report");
                }
                catch { }
                if (exp.Message.Length > 0) MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Shows the template list modally, then copies the first row's TEMPLATE_NAME into the text
        /// box and its TEMPLATE_ID into the box's Tag.
        /// </summary>
        private void SelectRptTemplate()
        {
            DataSet oTmpDs = new DataSet();
            try
            {
                Reports.CustomReports.frmListOfTemplate frmTemplate = new CustomReports.frmListOfTemplate(ref oTools, ref oTmpDs);
                frmTemplate.ShowDialog();
                // The dialog's dataset is copied before the dialog is disposed. If it has no rows,
                // the current template is kept.
                oTmpDs = frmTemplate.oDsLocal.Copy();
                frmTemplate.Dispose();
                if (oTmpDs != null && oTmpDs.Tables.Count > 0 && oTmpDs.Tables[0].Rows.Count > 0)
                {
                    txtReportTemplate.Text = oTmpDs.Tables[0].Rows[0]["TEMPLATE_NAME"].ToString();
                    txtReportTemplate.Tag = oTmpDs.Tables[0].Rows[0]["TEMPLATE_ID"].ToString();
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "SelectRptTemplate", this.Name, "Report");
                }
                catch { }
                if (exp.Message.Length > 0) MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oTmpDs = null;
            }
        }
        /// <summary>
        /// Works like SelectRptTemplate, but the list is limited to the selected report type and
        /// the chosen template must belong to it.
        /// </summary>
        private void SelectSPRRptTemplate()
        {
            DataSet oTmpDs = new DataSet();
            int iSPID = 0, iTempSPId = 0;
            try
            {
                // A non-numeric report type leaves iSPID at 0.
                Int32.TryParse(cboRptType.SelectedValue.ToString(), out iSPID);
                Reports.SPBR.frmSPBRTemplateList oSPBRTempList = new SPBR.frmSPBRTemplateList(ref oTools, ref oTmpDs, iSPID);
                oSPBRTempList.ShowDialog();
                oTmpDs = oSPBRTempList.oDsLocal.Copy();
                oSPBRTempList.Dispose();
                if (oTmpDs != null && oTmpDs.Tables.Count > 0 && oTmpDs.Tables[0].Rows.Count > 0)
                {
                    Int32.TryParse(oTmpDs.Tables[0].Rows[0]["SP_ID"].ToString(), out iTempSPId);
                    // Example: report type 12 and a template whose SP_ID is 7 show the warning and
                    // clear both the name and the ID.
                    if (iTempSPId != iSPID)
                    {
                        MessageBox.Show(" Please select the valid template corresponding to this report.",oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtReportTemplate.Text = null;
                        txtReportTemplate.Tag = null;
                        return;
                    }
                    txtReportTemplate.Text = oTmpDs.Tables[0].Rows[0]["REPORT_TEMPLATE_NAME"].ToString();
                    txtReportTemplate.Tag = oTmpDs.Tables[0].Rows[0]["REPORT_TEMPLATE_ID"].ToString();
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "SelectSPRRRptTemplate", this.Name, "Report");
                }
                catch { }
                if (exp.Message.Length > 0) MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oTmpDs = null;
            }
        }
        /// <summary>
        /// Tag carries the template ID set by the pickers, so the text and Tag are cleared
        /// together.
        /// </summary>
        private void btnRemoveRptTempl_Click(object sender, EventArgs e)
        {
            try
            {
                txtReportTemplate.Text = string.Empty;
                txtReportTemplate.Tag = null;
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "btnRemoveRptTempl_Click", this.Name, "Report");
                }
                catch { }
                if (exp.Message.Length > 0) MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Moves one page back along the order Basic, report type, filters, input parameters,
        /// output formats. Landing on Basic disables Back, because it is the first page.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                if (xtcReports.SelectedTabPage == xtpTypeOfRpt)
                {
                    xtcReports.SelectedTabPage = xtpBasic;
                    btnBack.Enabled = false;
                    btnNext.Text = "&Next";
                }
                else if (xtcReports.SelectedTabPage == xtpFilters)
                {
                    xtcReports.SelectedTabPage = xtpTypeOfRpt;
                    btnBack.Enabled = true;
                    if (optSqlRS.Checked)
                    {
                        btnNext.Text = "&Finish";
                    }
                    else btnNext.Text = "&Next";
                }
                else if (xtcReports.SelectedTabPage == xtpInputParameters)
                {
                    xtcReports.SelectedTabPage = xtpFilters;
                    btnBack.Enabled = true;
                    btnNext.Text = "&Next";
                }
                else if (xtcReports.SelectedTabPage == xtpOutputFormats)
                {
                    xtcReports.SelectedTabPage = xtpInputParameters;
                    btnBack.Enabled = true;
                    btnNext.Text = "&Next";
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "btnBack_click", this.Name, "Report");
                }
                catch { }
                if (exp.Message.Length > 0) MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Next either advances one page or, when its caption is "&amp;Finish", ends the wizard.
        /// The caption is the state, so any change to the button text must keep these literals
        /// matching.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnNext.Text == "&Finish")
                {
                    // Only an editable report is saved; otherwise Finish just closes the form.
                    if (bCanEdit)
                    {
                        Save();
                    }
                    else
                    { 
                        Close();
                    }
                }
                else
                {
                    if (xtcReports.SelectedTabPage == xtpBasic)
                    {
                        xtcReports.SelectedTabPage = xtpTypeOfRpt;
                        btnBack.Enabled = true;
                        btnNext.Text = "&Next";

                        // Same rule as the page-changed handler: SSRS and embedded Power BI
                        // reports finish from the report-type page.
                        if (optSqlRS.Checked || rdbEmbeddedPowerBI.Checked)
                        {
                            btnNext.Text = "&Finish";
                        }
                        else btnNext.Text = "&Next";
                    }
                    else if (xtcReports.SelectedTabPage == xtpTypeOfRpt)
                    {
                        xtcReports.SelectedTabPage = xtpFilters;
                        btnBack.Enabled = true;
                        btnNext.Text = "&Next";
                    }
                    else if (xtcReports.SelectedTabPage == xtpFilters)
                    {
                        xtcReports.SelectedTabPage = xtpInputParameters;
                        btnBack.Enabled = true;
                        btnNext.Text = "&Next";
                    }
                    else if (xtcReports.SelectedTabPage == xtpInputParameters)
                    {
                        // Output formats is the last page, so Next becomes Finish there.
                        xtcReports.SelectedTabPage = xtpOutputFormats;
                        btnBack.Enabled = true;
                        btnNext.Text = "&Finish";
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors that reach here are shown but not logged.
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
    }
}

/*
 * Loads one report view's saved definition and the lookup lists the form needs, then shapes the
 * form to match, and lets the user replace the project and user lists through search dialogs.
 * FillDetails sends nine queries to oTools.GetData in a single batch. It names the returned tables
 * and binds grids and combos to them. When a saved view row comes back, it locks controls
 * according to ownership and admin access, and switches the layout to the stored report origin
 * (Wrench, hybrid, SQL Server report or Power BI). SelectProject and SelectUser read the
 * RPT_PROJECT and RPT_USERS tables that FillDetails named in the shared oDsDetails, so FillDetails
 * has to run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using WSecurity;
using PowerBIPlay;
using ArchitectSearch;
using Nucleus_GateWay;
namespace Reports
{
    public partial class frmConfigureReport : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads iViewID and fills the shared oDsDetails. It also sets the fields bCanEdit,
        /// iFilterLoaded, oDtSelInputFields and sImgFileName. A view id of zero or less is treated
        /// as a new report: every query is built to return blank selections, and the saved-view
        /// branch is skipped.
        /// </summary>
        private void FillDetails()
        {
            // The slot each query goes into fixes the index of its result table. The renaming
            // block further down assumes this order, slots 0 to 8.
            string[] asMessage = new string[10];
            StringBuilder loStringBuilder = new StringBuilder();
            string lsErrMsg = string.Empty;
            int liReportOrigin = 0;
            int liOutputFormat = 0;
            int liRptcat = 0;
            DataTable oDt = new DataTable();
            int liMode = 0;
            int liAdminAccess = -1;
            string lsAccessResult = string.Empty;
            int liReportGroupID = -1;
            // Used only when a saved view row exists, to look up whether the current login has
            // admin access.
            WSecurity.Tools loWSecurity = new WSecurity.Tools(ref oTools);
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                loStringBuilder.Clear();
                // Query 0 returns the single saved view row. ISNULL takes the template name from
                // whichever join matched. SPR_RPT_TEMPLATE_HDR matches only for the SPR_REPORT
                // category with origin 0, and REPORT_TEMPLATE_MASTER only for other categories.
                // Both joins need a non-null, nonzero TEMPLATE_ID.
                loStringBuilder.Append("*,Select RCV.VIEW_ID, RCV.VIEW_NAME, RCV.VIEW_DES, RCV.MODE,RCV.TEMPLATE_ID,RCV.REPORT_ORGIN, RCV.OUTPUT_FORMAT ");
                loStringBuilder.Append(",RCV.REPORT_CAT_ID, RCV.REPORT_TYPE_ID, RCV.RDL_FILE_ID, RCV.RDL_FILE_NAME,RCV.SQL_REPORT_URL,RCV.TABLE_VIEW_NAME,RCV.FILTER_CRITERIA, RCV.FILTER_CRITERIA_ORG ");
                loStringBuilder.Append(",isnull(STM.REPORT_TEMPLATE_NAME, RTM.TEMPLATE_NAME) TEMPLATE_NAME,RCV.CREATED_BY,IMG_FILE_ID,IMG_FILE_NAME,VIEWER_TYPE,Workspace_id,Report_id,FILTER,Report_group_id ");
                loStringBuilder.Append(" from REPORT_CONFIG_VIEW RCV ");
                loStringBuilder.Append("  LEFT JOIN REPORT_TEMPLATE_MASTER RTM ON RCV.TEMPLATE_ID=RTM.TEMPLATE_ID and RCV.REPORT_CAT_ID<>" + Convert.ToInt32(enumRptCat.SPR_REPORT) + " and (RCV.TEMPLATE_ID is not null and RCV.TEMPLATE_ID<>0)  ");
                loStringBuilder.Append("  LEFT JOIN SPR_RPT_TEMPLATE_HDR STM ON RCV.TEMPLATE_ID=STM.REPORT_TEMPLATE_ID  and  RCV.REPORT_CAT_ID=" + Convert.ToInt32(enumRptCat.SPR_REPORT) + " and RCV.REPORT_ORGIN=0 and (RCV.TEMPLATE_ID is not null and RCV.TEMPLATE_ID<>0) ");
                // For a view id of zero or less no row matches, so RPT_VIEW comes back empty and
                // the whole edit branch below is skipped.
                loStringBuilder.Append(" where RCV.VIEW_ID=" + iViewID);
                asMessage[0] = loStringBuilder.ToString();
                loStringBuilder.Clear();
                // Group, user and project rows are all tagged 'U' in ROW_STATUS. The select
                // dialogs later hide rows whose status is 'D'.
                loStringBuilder.Append("*,Select UG.GROUP_DESC,RG.GROUP_CODE,'U' as ROW_STATUS from REPORT_VIEW_GROUPS  RG ");
                loStringBuilder.Append(" INNER JOIN USER_GROUP_MSTR UG ON UG.GROUP_CODE=RG.GROUP_CODE");
                loStringBuilder.Append(" where VIEW_ID=" + iViewID);
                asMessage[1] = loStringBuilder.ToString();
                loStringBuilder.Clear();
                loStringBuilder.Append("*,Select RU.LOGIN_NAME,UM.USER_NAME,'U' as ROW_STATUS from REPORT_VIEW_USERS  RU ");
                loStringBuilder.Append(" INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME=RU.LOGIN_NAME");
                loStringBuilder.Append("  where VIEW_ID=" + iViewID);
                asMessage[2] = loStringBuilder.ToString();
                loStringBuilder.Clear();
                // The category, report type and stored procedure lists load unfiltered. Stored
                // procedures are aliased to REPORT_TYPE_ID and DESCRIPTION, which gives them the
                // same column names as the report type list.
                loStringBuilder.Append("*,Select REPORT_CAT_ID,DESCRIPTION ,IS_WRENCH_CAT FROM REPORT_CATEGORY ");
                asMessage[3] = loStringBuilder.ToString();
                loStringBuilder.Clear();
                loStringBuilder.Append("*,Select REPORT_TYPE_ID,REPORT_CAT_ID, DESCRIPTION FROM REPORT_TYPE ");
                asMessage[4] = loStringBuilder.ToString();
                loStringBuilder.Clear();
                loStringBuilder.Append("*,Select SP.SP_ID REPORT_TYPE_ID,SP.SP_NAME DESCRIPTION");
                loStringBuilder.Append(" FROM SPR_SP_DETAILS SP  ");
                asMessage[5] = loStringBuilder.ToString();
                loStringBuilder.Clear();
                // A new view gets every parameter definition except 'Report Type', with empty
                // selections and IS_VARIABLE 0. A saved view gets a UNION of two parts: the
                // parameters saved in REPORT_PARAMETERS with their values, and the parameters of
                // the view's category that have no saved row yet.
                if (iViewID <= 0)
                {
                    loStringBuilder.Append("*,Select RPD.REPORT_TYPE as RPT_CAT , RPD.ID AS FIELD_ID,RPD.PARM_ID, RPD.PARM_NAME, RPD.SELECTION_TYPE,RPD.SORT_ID ,RPD.SQL");
                    loStringBuilder.Append(" ,''  SELECTED_ID,''  SELECTED_VALUE,0 IS_VARIABLE , 0 as VIEW_ID, 0 as SP_ID ,0 IS_SINGLE,RPD.IS_DOC_CORRES_PARM,RPD.IS_VISIBLE_FOR_COUNT ");
                    loStringBuilder.Append(" from RPT_PARM_DEF RPD ");
                    loStringBuilder.Append(" where PARM_NAME<>'Report Type' ORDER BY RPD.PARM_NAME ");
                }
                else
                {
                    loStringBuilder.Append("*,Select RPD.REPORT_TYPE as RPT_CAT , RPD.ID AS FIELD_ID,RPD.PARM_ID, RPD.PARM_NAME, RPD.SELECTION_TYPE,RPD.SORT_ID ,RPD.SQL");
                    loStringBuilder.Append(" ,RP.SELECTED_ID, RP.SELECTED_VALUE,ISNULL(  RP.IS_VARIABLE,0) IS_VARIABLE , RP.VIEW_ID, 0 as SP_ID ,ISNULL( RP.IS_SINGLE,0) IS_SINGLE,RPD.IS_DOC_CORRES_PARM,RPD.IS_VISIBLE_FOR_COUNT ");
                    loStringBuilder.Append(" from RPT_PARM_DEF RPD ");
                    loStringBuilder.Append(" inner join REPORT_PARAMETERS RP on RP.REPORT_TYPE =RPD.REPORT_TYPE AND RP.PARM_ID =RPD.PARM_ID " + " AND RP.VIEW_ID=" + iViewID);
                    loStringBuilder.Append(" where PARM_NAME<>'Report Type' AND RP.VIEW_ID=" + iViewID);
                    loStringBuilder.Append(" UNION ");
                    loStringBuilder.Append(" SELECT RPD.REPORT_TYPE AS RPT_CAT , RPD.ID AS FIELD_ID,RPD.PARM_ID, RPD.PARM_NAME,");
                    loStringBuilder.Append(" RPD.SELECTION_TYPE,RPD.SORT_ID ,RPD.SQL ,'' SELECTED_ID, '' SELECTED_VALUE,0 IS_VARIABLE ,");
                    loStringBuilder.Append(iViewID + "  VIEW_ID , 0 AS SP_ID ,0 IS_SINGLE,RPD.IS_DOC_CORRES_PARM,RPD.IS_VISIBLE_FOR_COUNT  FROM RPT_PARM_DEF RPD ");
                    loStringBuilder.Append(" INNER JOIN REPORT_CONFIG_VIEW RC ON RC.REPORT_CAT_ID=RPD.REPORT_TYPE ");
                    loStringBuilder.Append(" WHERE RC.VIEW_ID=" + iViewID + " AND NOT EXISTS(SELECT PARM_ID FROM REPORT_PARAMETERS RP ");
                    loStringBuilder.Append(" WHERE RP.VIEW_ID=RC.VIEW_ID AND RP.PARM_ID=RPD.PARM_ID AND PARM_NAME<>'Report Type') AND PARM_NAME<>'Report Type'");
                    loStringBuilder.Append(" ORDER BY RPD.PARM_NAME ");

                }
                asMessage[6] = loStringBuilder.ToString();
                loStringBuilder.Clear();
                // Stored procedure parameters use the same column layout as report parameters,
                // with RPT_CAT fixed to the SPR_REPORT value. That lets both tables be filtered
                // with the same kind of RowFilter.
                if (iViewID <= 0)
                {
                    loStringBuilder.Append("*,Select " + Convert.ToInt32(enumRptCat.SPR_REPORT) + " as RPT_CAT , 0  AS FIELD_ID, SPD.PARAM_ID PARM_ID, SPD.PARAM_NAME PARM_NAME, SPD.SELECTION_TYPE,SPD.SQL ");
                    loStringBuilder.Append(",'' SELECTED_ID, '' SELECTED_VALUE, 0 as IS_VARIABLE,0 as VIEW_ID,SPI.SP_ID,0 as IS_SINGLE,0 as IS_DOC_CORRES_PARM,0 as IS_VISIBLE_FOR_COUNT ");
                    loStringBuilder.Append(" from SPR_INPUT_PARM_DEF SPD  inner join SPR_SP_INPUTS SPI ON SPI.PARAM_ID=SPD.PARAM_ID  ");
                }
                else
                {
                    loStringBuilder.Append("*,Select " + Convert.ToInt32(enumRptCat.SPR_REPORT) + " as RPT_CAT , 0  AS FIELD_ID, SPD.PARAM_ID PARM_ID, SPD.PARAM_NAME PARM_NAME, SPD.SELECTION_TYPE,SPD.SQL");
                    loStringBuilder.Append(",SP.SELECTED_ID, SP.SELECTED_VALUE, SP.IS_VARIABLE,SP.CONFIG_REPORT_ID AS VIEW_ID,SPI.SP_ID,ISNULL(SP.IS_SINGLE,0) IS_SINGLE,0 as IS_DOC_CORRES_PARM,0 as IS_VISIBLE_FOR_COUNT  ");
                    loStringBuilder.Append(" from SPR_INPUT_PARM_DEF SPD ");
                    loStringBuilder.Append(" inner join SPR_SP_INPUTS SPI ON SPI.PARAM_ID=SPD.PARAM_ID ");
                    loStringBuilder.Append(" inner JOIN SPR_SP_DETAILS SSD ON SPI.SP_ID=SSD.SP_ID");
                    loStringBuilder.Append(" inner join SPR_GEN_REPORT_DTLS SP on SP.PARAM_ID =SPD.PARAM_ID AND SP.CONFIG_REPORT_ID=" + iViewID);
                    loStringBuilder.Append("  UNION ");
                    // This half of the UNION adds the unsaved inputs of one stored procedure only:
                    // the first SP_ID (TOP 1) found among this view's saved SPR_GEN_REPORT_DTLS
                    // rows.
                    loStringBuilder.Append(" SELECT " + Convert.ToInt32(enumRptCat.SPR_REPORT) + " AS RPT_CAT , 0  AS FIELD_ID, SPD.PARAM_ID PARM_ID, SPD.PARAM_NAME PARM_NAME, SPD.SELECTION_TYPE  ,SPD.SQL ,'' SELECTED_ID, '' SELECTED_VALUE, 0 AS IS_VARIABLE," + iViewID + " AS VIEW_ID, SPI.SP_ID,0 AS IS_SINGLE,0 AS IS_DOC_CORRES_PARM,  ");
                    loStringBuilder.Append(" 0 as IS_VISIBLE_FOR_COUNT FROM SPR_INPUT_PARM_DEF SPD    ");
                    loStringBuilder.Append(" INNER JOIN SPR_SP_INPUTS SPI ON SPI.PARAM_ID=SPD.PARAM_ID   ");
                    loStringBuilder.Append(" WHERE  SPI.SP_ID=(SELECT TOP 1 SP_ID FROM SPR_SP_INPUTS SI ");
                    loStringBuilder.Append(" INNER JOIN SPR_GEN_REPORT_DTLS SG ON SG.PARAM_ID=SI.PARAM_ID WHERE SG.CONFIG_REPORT_ID=" + iViewID + ")");
                    loStringBuilder.Append(" AND NOT EXISTS (SELECT PARAM_ID FROM SPR_GEN_REPORT_DTLS SG  WHERE SG.CONFIG_REPORT_ID=" + iViewID + " AND SG.PARAM_ID=SPI.PARAM_ID)");
                }
                asMessage[7] = loStringBuilder.ToString();
                loStringBuilder.Clear();
                // The line breaks and spaces embedded in this string are only whitespace inside
                // the SQL text.
                loStringBuilder.Append("*,SELECT RVP.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,'U' as ROW_STATUS\r\n                                 FROM REPORT_VIEW_PROJECTS RVP\r\n                                 INNER JOIN ORDER_MASTER OM ON OM.ORDER_ID=RVP.ORDER_ID\r\n                                 WHERE VIEW_ID=" + iViewID);
                asMessage[8] = loStringBuilder.ToString();
                // GetData fills oDsDetails by reference. A negative result shows the error and
                // closes the form before any control is bound.
                if (oTools.GetData(oTools.Native, asMessage, ref oDsDetails, ref lsErrMsg) < 0)
                {
                    MessageBox.Show(" Failed to retrieve data. Error : " + lsErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.Close();
                    return;
                }
                if (iViewID <= 0)
                {
                    // For a new report the creator box shows the current login. For a saved view
                    // it is overwritten later with CREATED_BY.
                    txtCreator.Text = oTools.LoginName;
                }
                if (oDsDetails != null && oDsDetails.Tables.Count > 0)
                {
                    // Tables 0 to 8 are indexed directly, so GetData has to return one table per
                    // query, in the same order as asMessage.
                    oDsDetails.Tables[0].TableName = "RPT_VIEW";
                    oDsDetails.Tables[1].TableName = "RPT_GROUPS";
                    oDsDetails.Tables[2].TableName = "RPT_USERS";
                    oDsDetails.Tables[3].TableName = "RPT_CATEGORY";
                    oDsDetails.Tables[4].TableName = "RPT_TYPE";
                    oDsDetails.Tables[5].TableName = "RPT_SPs";
                    oDsDetails.Tables[6].TableName = "RPT_RPT_PARAM_DEF";
                    oDsDetails.Tables[7].TableName = "RPT_SP_PARAM_DEF";
                    oDsDetails.Tables[8].TableName = "RPT_PROJECT";

                    // The primary keys on GROUP_CODE, LOGIN_NAME and ORDER_ID let rows be found by
                    // key. A duplicate key in these tables raises an exception.
                    oDsDetails.Tables["RPT_GROUPS"].PrimaryKey = new DataColumn[] { oDsDetails.Tables["RPT_GROUPS"].Columns["GROUP_CODE"] };
                    grdUserGroups.DataSource = oDsDetails.Tables["RPT_GROUPS"];
                    oDsDetails.Tables["RPT_USERS"].PrimaryKey = new DataColumn[] { oDsDetails.Tables["RPT_USERS"].Columns["LOGIN_NAME"] };
                    grdUsers.DataSource = oDsDetails.Tables["RPT_USERS"];
                    oDsDetails.Tables["RPT_PROJECT"].PrimaryKey = new DataColumn[] { oDsDetails.Tables["RPT_PROJECT"].Columns["ORDER_ID"] };
                    grdProjects.DataSource = oDsDetails.Tables["RPT_PROJECT"];
                    // The finally block attaches cboRptCat's SelectedIndexChanged handler only
                    // after its data source and empty selection are set, so the initial binding
                    // does not run it. The handler is still attached even if binding throws.
                    try
                    {
                        // With the Wrench option, only categories flagged IS_WRENCH_CAT = 1 are
                        // listed. Otherwise every category except SPR_REPORT is listed.
                        if (optWrenchRS.Checked)
                        {
                            oDsDetails.Tables["RPT_CATEGORY"].DefaultView.RowFilter = "IS_WRENCH_CAT =1";
                        }
                        else
                        {
                            oDsDetails.Tables["RPT_CATEGORY"].DefaultView.RowFilter = " REPORT_CAT_ID<>  " + Convert.ToInt32(enumRptCat.SPR_REPORT);
                        }
                        oDt = new DataTable();
                        // oDt is a detached snapshot of the filtered categories for
                        // cmbReportCategory. cboRptCat binds the live DefaultView, so later
                        // RowFilter changes reach cboRptCat but not cmbReportCategory.
                        oDt = oDsDetails.Tables["RPT_CATEGORY"].DefaultView.ToTable();
                        cboRptCat.DisplayMember = "DESCRIPTION";
                        cboRptCat.ValueMember = "REPORT_CAT_ID";
                        cboRptCat.DataSource = oDsDetails.Tables["RPT_CATEGORY"].DefaultView;
                        cboRptCat.SelectedIndex = -1;
                        cmbReportCategory.DisplayMember = "DESCRIPTION";
                        cmbReportCategory.ValueMember = "REPORT_CAT_ID";
                        cmbReportCategory.DataSource = oDt.DefaultView;
                        cmbReportCategory.SelectedIndex = -1;
                    }
                    finally
                    {
                        cboRptCat.SelectedIndexChanged += new System.EventHandler(cboRptCat_SelectedIndexChanged);
                    }
                    cboRptType.Enabled = false;
                    // A saved view row exists, so the form switches to showing and editing that
                    // view.
                    if (oDsDetails.Tables["RPT_VIEW"].Rows.Count > 0)
                    {
                        // Anyone who is not the creator and has an admin access value below 1 gets
                        // a read-only form. bCanEdit = false later keeps the template buttons
                        // disabled as well.
                        liAdminAccess = loWSecurity.GetAdminAccess(oTools.LoginName, ref lsAccessResult);
                        if (!oDsDetails.Tables["RPT_VIEW"].Rows[0]["CREATED_BY"].ToString().Equals(oTools.LoginName) && liAdminAccess < 1)
                        {
                            bCanEdit = false;
                            txtName.Enabled = false;
                            txtDesc.Enabled = false;
                            optToEveryOne.Enabled = false;
                            optToMe.Enabled = false;
                            optToSelectedUsers.Enabled = false;
                            btnUser.Enabled = false;
                            btnGroup.Enabled = false;
                            xtlCriteria.OptionsBehavior.Editable = false;
                            flcCriteria.Enabled = false;
                            gvInputFields.OptionsBehavior.Editable = false;
                            gvSelInputFields.OptionsBehavior.Editable = false;
                            btnSelInput.Enabled = false;
                            btnDeSelInput.Enabled = false;
                            groupBox2.Enabled = false;
                        }
                        txtCreator.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["CREATED_BY"].ToString();
                        // Whatever the permissions, category, type, origin and file selection are
                        // disabled here, so a saved view's source cannot be changed. Some of them
                        // are re-enabled below for specific origins.
                        cboRptCat.Enabled = false;
                        cmbReportCategory.Enabled = false;
                        cboRptType.Enabled = false;
                        optSqlRS.Enabled = false;
                        optWrenchRS.Enabled = false;
                        optHybridOption.Enabled = false;
                        rdbEmbeddedPowerBI.Enabled = false;
                        btnSel.Enabled = false;
                        btnRemove.Enabled = false;

                        txtName.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["VIEW_NAME"].ToString();
                        txtDesc.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["VIEW_DES"].ToString();
                        // Int32.TryParse sets its result to 0 when parsing fails. A DBNull
                        // REPORT_GROUP_ID becomes "" and gives 0, replacing the -1 set at the
                        // start. The group check at the end treats 0 and -1 alike.
                        Int32.TryParse(oDsDetails.Tables["RPT_VIEW"].Rows[0]["MODE"].ToString(), out liMode);
                        Int32.TryParse(oDsDetails.Tables["RPT_VIEW"].Rows[0]["REPORT_GROUP_ID"].ToString(), out liReportGroupID);
                        // MODE 0 checks optToMe, 1 checks optToEveryOne, 2 checks
                        // optToSelectedUsers and 3 checks optToVisibleProjects. Any other value
                        // leaves all four unchecked.
                        if (liMode == 0)
                            optToMe.Checked = true;
                        else if (liMode == 1)
                            optToEveryOne.Checked = true;
                        else if (liMode == 2)
                            optToSelectedUsers.Checked = true;
                        else if (liMode == 3)
                            optToVisibleProjects.Checked = true;
                        // A database NULL arrives as DBNull rather than null, so it is the
                        // trimmed-length test that detects a missing template. DBNull.ToString()
                        // returns an empty string.
                        if (oDsDetails.Tables["RPT_VIEW"].Rows[0]["TEMPLATE_ID"] != null && oDsDetails.Tables["RPT_VIEW"].Rows[0]["TEMPLATE_ID"].ToString().Trim().Length > 0)
                        {
                            // The Tag holds the template id as a string, and null means no
                            // template. The remove and choose template buttons are enabled only
                            // when the user can edit.
                            txtReportTemplate.Tag = oDsDetails.Tables["RPT_VIEW"].Rows[0]["TEMPLATE_ID"].ToString();
                            txtReportTemplate.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["TEMPLATE_NAME"].ToString();
                            if (bCanEdit == true)
                            {
                                btnRemoveRptTempl.Enabled = true;
                                btnRptTemplate.Enabled = true;
                            }
                        }
                        else
                            txtReportTemplate.Tag = null;
                        // REPORT_ORGIN picks one of four layouts. An unmatched value leaves the
                        // layout as the designer set it.
                        Int32.TryParse(oDsDetails.Tables["RPT_VIEW"].Rows[0]["REPORT_ORGIN"].ToString(), out liReportOrigin);
                        // The Wrench layout shows the report type combo, hides the file, URL and
                        // filter inputs, and clears any filter criteria and their columns.
                        if (liReportOrigin == (int)enumRptType.WRENCH)
                        {
                            optWrenchRS.Checked = true;
                            lblCaption.Visible = false;
                            txtFile_View.Visible = false;
                            btnSel.Visible = false;
                            btnRemove.Visible = false;
                            lblReportType.Visible = true;
                            cboRptType.Visible = true;
                            txtURL.Visible = false;
                            lblURL.Visible = false;
                            txtFilter.Visible = false;
                            lblFilter.Visible = false;
                            cmbReportCategory.Visible = false;
                            label14.Visible = false;
                            txtFile_View.Text = string.Empty;
                            txtFile_View.Tag = null;
                            flcCriteria.FilterString = string.Empty;
                            flcCriteria.FilterColumns.Clear();
                        }
                        else if (liReportOrigin == (int)enumRptType.HYBRID)
                        {
                            optHybridOption.Checked = true;
                            lblCaption.Text = "Select Table View : *";
                            lblCaption.Visible = true;
                            txtFile_View.Visible = true;
                            btnSel.Visible = true;
                            btnRemove.Visible = true;
                            lblReportType.Visible = false;
                            cboRptType.Visible = false;
                            optCVS.Enabled = false;
                            optWrench.Enabled = true;

                            lblURL.Visible = false;
                            txtURL.Visible = false;
                            lblViewer.Visible = false;
                            cboViewerType.Visible = false;
                            txtFilter.Visible = false;
                            lblFilter.Visible = false;
                            txtFile_View.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["TABLE_VIEW_NAME"].ToString();
                            txtFile_View.Tag = null;
                            LoadFilterCriteria(txtFile_View.Text);
                            flcCriteria.FilterString = oDsDetails.Tables["RPT_VIEW"].Rows[0]["FILTER_CRITERIA_ORG"].ToString();
                        }
                        else if (liReportOrigin == (int)enumRptType.SQLSERVERREPORT)
                        {
                            // The SQL Server report layout shows the URL and viewer type. The RDL
                            // file name goes into txtFile_View, with its file id in the Tag.
                            // btnSel and btnRemove are enabled again after being disabled above,
                            // although they stay hidden.
                            SetSSRSOptions();
                            optSqlRS.Checked = true;
                            lblCaption.Text = "Select RDL File : *";
                            lblCaption.Visible = false;
                            txtFile_View.Visible = false;
                            txtURL.Visible = true;
                            lblURL.Visible = true;
                            if (!lblViewer.Visible)
                                lblViewer.Visible = true;
                            if (!cboViewerType.Visible)
                                cboViewerType.Visible = true;
                            btnSel.Visible = false;
                            btnRemove.Visible = false;
                            lblReportType.Visible = false;
                            cboRptType.Visible = false;
                            txtFilter.Visible = false;
                            lblFilter.Visible = false;
                            flcCriteria.FilterString = string.Empty;
                            flcCriteria.FilterColumns.Clear();
                            txtURL.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["SQL_REPORT_URL"].ToString();
                            txtFile_View.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["RDL_FILE_NAME"].ToString();
                            txtFile_View.Tag = oDsDetails.Tables["RPT_VIEW"].Rows[0]["RDL_FILE_ID"].ToString();
                            btnSel.Enabled = true;
                            btnRemove.Enabled = true;
                        }
                        else if (liReportOrigin == (int)enumRptType.PowerBI)
                        {
                            // The Power BI layout loads the workspace id, report id and filter
                            // text. It then removes the filter, input parameter and output format
                            // tabs. The Contains checks stop Remove from running on a tab that is
                            // already gone.
                            txtWorkspaceId.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["Workspace_id"].ToString();
                            txtReportID.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["Report_id"].ToString();
                            txtFilter.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["FILTER"].ToString();
                            PnlPowerBI.BringToFront();
                            rdbEmbeddedPowerBI.Checked = true;
                            btnRemove.Enabled = true;
                            btnSel.Enabled = true;
                            txtFilter.Visible = true;
                            lblFilter.Visible = true;
                            if (xtcReports.TabPages.Contains(xtpFilters)) xtcReports.TabPages.Remove(xtpFilters);
                            if (xtcReports.TabPages.Contains(xtpInputParameters)) xtcReports.TabPages.Remove(xtpInputParameters);
                            if (xtcReports.TabPages.Contains(xtpOutputFormats)) xtcReports.TabPages.Remove(xtpOutputFormats);

                        }
                        // liRptcat is reused. First it holds the category id, and in the Wrench
                        // branch it is overwritten with REPORT_TYPE_ID. liRptCatSELECTED keeps the
                        // category. For example, with category SPR_REPORT and type 12, the stored
                        // procedure parameters are filtered on SP_ID=12.
                        int liRptCatSELECTED = -1;
                        Int32.TryParse(oDsDetails.Tables["RPT_VIEW"].Rows[0]["REPORT_CAT_ID"].ToString(), out liRptcat);
                        // A failed parse leaves liRptcat at 0, which still passes this check, so
                        // category 0 is then selected.
                        if (liRptcat >= 0)
                        {
                            liRptCatSELECTED = liRptcat;
                            cboRptType.SelectedIndex = -1;
                            // Power BI reports use the snapshot combo cmbReportCategory, and every
                            // other origin uses cboRptCat.
                            if (rdbEmbeddedPowerBI.Checked)
                            {
                                cmbReportCategory.SelectedValue = liRptcat;
                                cmbReportCategory.Enabled = false;
                            }
                            else
                            {
                                cboRptCat.SelectedValue = liRptcat;
                                cboRptCat.Enabled = false;
                            }
                            if (liReportOrigin == (int)enumRptType.WRENCH)
                            {
                                Int32.TryParse(oDsDetails.Tables["RPT_VIEW"].Rows[0]["REPORT_TYPE_ID"].ToString(), out liRptcat);
                                if (liRptcat >= 0)
                                {
                                    // The type handler is attached before SelectedValue is
                                    // assigned, so the assignment can raise it and load data for
                                    // that type. For stored procedure reports, iFilterLoaded is
                                    // reset to 0 before this happens.
                                    cboRptType.SelectedIndexChanged += new EventHandler(cboRptType_SelectedIndexChanged);
                                    if (liRptCatSELECTED == Convert.ToInt32(enumRptCat.SPR_REPORT))
                                    {
                                        iFilterLoaded = 0;
                                    }
                                    cboRptType.SelectedValue = liRptcat;
                                }
                                // Each branch filters twice. The IS_VARIABLE=1 rows are copied
                                // into oDtSelInputFields for the selected inputs grid, and then
                                // the filter is widened so the default view shows every parameter
                                // of the category or stored procedure.
                                oDtSelInputFields = new DataTable();
                                if (liRptCatSELECTED == Convert.ToInt32(enumRptCat.SPR_REPORT))
                                {
                                    optCVS.Enabled = false;
                                    optWrench.Enabled = false;
                                    oDsDetails.Tables["RPT_SP_PARAM_DEF"].DefaultView.RowFilter = " RPT_CAT=" + Convert.ToInt32(enumRptCat.SPR_REPORT) + " and IS_VARIABLE=1 and SP_ID=" + liRptcat;
                                    oDtSelInputFields = oDsDetails.Tables["RPT_SP_PARAM_DEF"].DefaultView.ToTable();
                                    oDsDetails.Tables["RPT_SP_PARAM_DEF"].DefaultView.RowFilter = " RPT_CAT=" + Convert.ToInt32(enumRptCat.SPR_REPORT) + " and SP_ID=" + liRptcat;

                                }
                                else
                                {
                                    if (liRptcat == 4)
                                    {
                                        optCVS.Enabled = true;
                                        optCVS.Visible = true;
                                    }
                                    else
                                    {
                                        optCVS.Enabled = false;
                                    }
                                    oDsDetails.Tables["RPT_RPT_PARAM_DEF"].DefaultView.RowFilter = " RPT_CAT=" + liRptCatSELECTED + " and IS_VARIABLE=1";
                                    oDtSelInputFields = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].DefaultView.ToTable();
                                    oDsDetails.Tables["RPT_RPT_PARAM_DEF"].DefaultView.RowFilter = " RPT_CAT=" + liRptCatSELECTED;
                                }
                                // The selected inputs grid is bound only when there are rows. With
                                // none, it keeps whatever data source it already had.
                                if (oDtSelInputFields != null && oDtSelInputFields.Rows.Count > 0)
                                {
                                    grdSelInputFields.DataSource = oDtSelInputFields;
                                }
                                // Only the report parameter filter is cleared before
                                // FillWrenchFilters. RPT_SP_PARAM_DEF keeps its SP_ID filter.
                                oDsDetails.Tables["RPT_RPT_PARAM_DEF"].DefaultView.RowFilter = "";
                                FillWrenchFilters();
                            }
                            else
                            {
                                // Origins other than Wrench have no parameter criteria list, so
                                // its data source is cleared.
                                optCVS.Enabled = false;
                                optWrench.Enabled = true;
                                xtlCriteria.DataSource = null;
                            }
                        }
                        // OUTPUT_FORMAT 0 checks optWrench, 1 checks optPDF, 2 checks optExcel and
                        // 3 checks optCVS. Other values leave the choice unchanged.
                        Int32.TryParse(oDsDetails.Tables["RPT_VIEW"].Rows[0]["OUTPUT_FORMAT"].ToString(), out liOutputFormat);
                        // The stored image file name is kept in sImgFileName and shown in
                        // txtImagePath, whose Tag holds the image file id.
                        sImgFileName = oDsDetails.Tables["RPT_VIEW"].Rows[0]["IMG_FILE_NAME"].ToString();
                        txtImagePath.Text = oDsDetails.Tables["RPT_VIEW"].Rows[0]["IMG_FILE_NAME"].ToString();
                        txtImagePath.Tag = oDsDetails.Tables["RPT_VIEW"].Rows[0]["IMG_FILE_ID"].ToString();
                        if (liOutputFormat == 0)
                        {
                            optWrench.Checked = true;
                        }
                        else if (liOutputFormat == 1)
                        {
                            optPDF.Checked = true;
                        }
                        else if (liOutputFormat == 2)
                        {
                            optExcel.Checked = true;
                        }
                        else if (liOutputFormat == 3)
                        {
                            optCVS.Checked = true;
                        }
                        cboRptType.Enabled = false;
                        // A group id of 0 or below, including the 0 a DBNull parses to, clears the
                        // group selection.
                        if (liReportGroupID > 0)
                            cmbGroupName.SelectedValue = liReportGroupID;
                        else
                            cmbGroupName.SelectedIndex = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while logging is swallowed so that the message box still appears.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "FillDetails", this.Name, "Report");
                }
                catch
                {
                }
                if (ex.Message.Length > 0)
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Runs on success, on failure and after the early return, so the cursor always
                // goes back to the default.
                asMessage = null;
                loStringBuilder = null;
                oDt = null;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// This function call Project Select Search to add Projects in this window.
        /// </summary>
        private void SelectProject()
        {
            string lsErrMsg = string.Empty;
            oTools.Msg("Initialising");
            Cursor.Current = Cursors.Default;
            DataSet oDSOtherUsers = new DataSet();
            string projectSelected = string.Empty;
            try
            {
                if (oDsDetails != null && oDsDetails.Tables.Count > 0)
                {
                    // The copy is made only when oDsDetails holds tables. Otherwise the search
                    // starts with an empty DataSet.
                    oDSOtherUsers.Tables.Add(oDsDetails.Tables["RPT_PROJECT"].Copy());
                }
                if ((oDSOtherUsers != null) && (oDSOtherUsers.Tables.Count > 0) && (oDSOtherUsers.Tables["RPT_PROJECT"].Rows.Count > 0))
                {
                    // Collects the current ORDER_IDs as a comma list. For example, rows 5 and 9
                    // give ",5,9", which is trimmed to "5,9" and passed to Get_Order as the
                    // projects already chosen.
                    for (int i = 0; i < oDSOtherUsers.Tables["RPT_PROJECT"].Rows.Count; i++)
                    {
                        projectSelected = projectSelected + "," + oDSOtherUsers.Tables["RPT_PROJECT"].Rows[i]["ORDER_ID"].ToString();
                    }
                }
                projectSelected = projectSelected.TrimStart(new char[] { ',' });
                Search.CommomSearch loCommSearch = new Search.CommomSearch(ref oTools);
                // Any return value other than 1 becomes an exception. The catch block logs and
                // shows it, and oDsDetails keeps its existing project table.
                if (loCommSearch.Get_Order(ref oDSOtherUsers, false, ref lsErrMsg, projectSelected, true) != 1)
                    throw new Exception(lsErrMsg);

                if (oDSOtherUsers == null || oDSOtherUsers.Tables.Count == 0)
                    return;
                // Replaces the project table with a copy of the first returned table, whatever
                // that table was called. Removing by name expects RPT_PROJECT to already exist in
                // oDsDetails.
                oDsDetails.Tables.Remove("RPT_PROJECT");
                oDSOtherUsers.Tables[0].TableName = "RPT_PROJECT";
                oDsDetails.Tables.Add(oDSOtherUsers.Tables["RPT_PROJECT"].Copy());

                // ROW_STATUS marks removed rows as 'D' in a column, not in the row state. The
                // filter hides them, and AcceptChanges marks every row Unchanged. The key is
                // restored because the table was replaced.
                oDsDetails.Tables["RPT_PROJECT"].DefaultView.RowFilter = "ROW_STATUS <> 'D'";
                oDsDetails.Tables["RPT_PROJECT"].AcceptChanges();
                oDsDetails.Tables["RPT_PROJECT"].PrimaryKey = new DataColumn[] { oDsDetails.Tables["RPT_PROJECT"].Columns["ORDER_ID"] };
                // The grid binds the filtered DefaultView rather than the table, so rows marked
                // 'D' stay out of sight.
                grdProjects.DataSource = oDsDetails.Tables["RPT_PROJECT"].DefaultView;
                grdProjects.Refresh();
            }

            #region " CATCH / FINALLY "
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "SelectUSer", this.Name, "Report");
                }
                catch
                {
                }
                if (ex.Message.Length > 0)
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Clears the "Initialising" status message shown at the start.
                oTools.Msg();
                Cursor.Current = Cursors.WaitCursor;
                oDSOtherUsers = null;
            }
            #endregion
        }

        /// <summary>
        /// This function call User Search to add Users in this window.
        /// </summary>
        private void SelectUser()
        {
            string lsErrMsg = string.Empty;
            oTools.Msg("Initialising");
            Cursor.Current = Cursors.Default;
            DataSet oDSOtherUsers = new DataSet();
            try
            {
                if (oDsDetails != null && oDsDetails.Tables.Count > 0)
                {
                    // The search receives a copy, so a failed or cancelled search leaves RPT_USERS
                    // in oDsDetails as it was.
                    oDSOtherUsers.Tables.Add(oDsDetails.Tables["RPT_USERS"].Copy());
                }
                Search.CommomSearch loCommSearch = new Search.CommomSearch(ref oTools);
                // Any return value other than 1 is raised as an exception with the search's error
                // message, then logged and shown by the catch block.
                if (loCommSearch.Get_SelectUsers(ref oDSOtherUsers, ref lsErrMsg, false, null) != 1)
                    throw new Exception(lsErrMsg);

                if (oDSOtherUsers == null || oDSOtherUsers.Tables.Count == 0)
                    return;
                // Removing by name expects RPT_USERS to exist. The first returned table is renamed
                // to RPT_USERS and a copy of it is added.
                oDsDetails.Tables.Remove("RPT_USERS");
                oDSOtherUsers.Tables[0].TableName = "RPT_USERS";
                oDsDetails.Tables.Add(oDSOtherUsers.Tables["RPT_USERS"].Copy());
                // Users marked 'D' in ROW_STATUS are hidden. AcceptChanges resets row states, and
                // the LOGIN_NAME key is set again on the new table.
                oDsDetails.Tables["RPT_USERS"].DefaultView.RowFilter = "ROW_STATUS <> 'D'";
                oDsDetails.Tables["RPT_USERS"].AcceptChanges();
                oDsDetails.Tables["RPT_USERS"].PrimaryKey = new DataColumn[] { oDsDetails.Tables["RPT_USERS"].Columns["LOGIN_NAME"] };
                grdUsers.DataSource = oDsDetails.Tables["RPT_USERS"].DefaultView;
                // The grid's main view is set back to gvUsers after the data source changes.
                grdUsers.MainView = gvUsers;
                grdUsers.Refresh();
            }

            #region " CATCH / FINALLY "
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "SelectUSer", this.Name, "Report");
                }
                catch
                {
                }
                if (ex.Message.Length > 0)
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Clears the status message shown at the start.
                oTools.Msg();
                Cursor.Current = Cursors.WaitCursor;
                oDSOtherUsers = null;
            }
            #endregion
        }
    }
}

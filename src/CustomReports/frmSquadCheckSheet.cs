/*
 * Lets a user pick an order, loads that order's WBS tasks and their linked documents into a
 * check-box tree, narrows the tree by task-name and document-number prefixes, and turns the
 * checked rows into a report. oDsTaskOiginal holds every loaded row and oDsTasks holds the rows
 * currently bound to the tree; KeepTaskChecks copies check marks from the second back to the first
 * before each filter rebuilds oDsTasks. ShowReports collects the document IDs of checked rows,
 * runs a second query, reshapes the result, then shows it in a grid or sends it to an Excel
 * mapping depending on iMappingFileID. Saved views round-trip through an XML file with a "Tasks"
 * table and an "Extra" table of filter texts, read back by FillViews.
 */
using DevExpress.XtraTreeList.Columns;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Shared;
using System.Data.SqlClient;

namespace Reports.CustomReports
{
    public partial class frmSquadCheckSheet : Form
    {
        /// <summary>
        /// Supplies data access, SQL text escaping, error logging and the application name; the
        /// parameterless constructor leaves it null, while every handler's catch block calls into
        /// it.
        /// </summary>
        Tools oTools = null;
        DataSet oDsTemp = new DataSet();
        /// <summary>
        /// Rows bound to the tree right now; replaced by FillTreelist, FilterTask and FillViews,
        /// and the table that check-box edits and child cascades write to.
        /// </summary>
        DataSet oDsTasks = null;      
        /// <summary>
        /// Unfiltered set of loaded rows; FilterTask always selects from this table, so it must be
        /// filled before any filter runs.
        /// </summary>
        DataSet oDsTaskOiginal = new DataSet();
        /// <summary>
        /// Zero means the report opens in a grid; any other value is passed to
        /// CustomReport.MappingToExecl. Opening a saved view sets it from the dialog.
        /// </summary>
        public int iMappingFileID = 0;

        /// <summary>
        /// Filled by frmSaveTemplateView when a view is opened; FillViews reads its first table as
        /// task rows and its "Extra" table as the saved text box values.
        /// </summary>
        public DataSet oDsView = new DataSet();
        frmSaveTemplateView oSaveTmplt = null;
        public bool bClear = false;
        public bool bFromView = false;
        public frmSquadCheckSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the shared tools reference that all searches, queries and error logging in this
        /// form go through.
        /// </summary>
        public frmSquadCheckSheet(ref Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }
        #region Searching

        /// <summary>
        /// Runs the order search dialog, takes the first returned row as the chosen order, and
        /// loads its task tree straight away. Errors here are only logged, with no message shown.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            DataSet oDsOrder = new DataSet();
            string sErrMsg = string.Empty;
            Search.CommomSearch oSearch = new Search.CommomSearch(ref  oTools);

            try
            {
                // A negative result from Get_Order counts as failure; the message it filled in is
                // rethrown so the catch block logs it.
                if (oSearch.Get_Order(ref oDsOrder, false, ref sErrMsg, "", false) < 0)
                    throw new Exception(sErrMsg);

                // An empty result, as when nothing is picked, leaves the current order and tree
                // unchanged.
                if (oDsOrder != null && oDsOrder.Tables.Count > 0 && oDsOrder.Tables[0].Rows.Count > 0)
                {
                    txtProject.Text = oDsOrder.Tables[0].Rows[0]["ORDER_NO"].ToString();
                    // The order ID lives in Tag; FillTreelist parses it back to build its WHERE
                    // clause.
                    txtProject.Tag = Convert.ToInt32(oDsOrder.Tables[0].Rows[0]["ORDER_ID"].ToString());

                    btnDeselectProject.Enabled = true;
                    btnSearchWBS.Enabled = true;
                    FillTreelist();
                }

            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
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
        /// Drops the chosen order and returns the filter controls to their load-time state. Tag
        /// becomes an empty string, which FillTreelist treats as no order; oDsTaskOiginal keeps its
        /// rows.
        /// </summary>
        private void btnDeselectProject_Click(object sender, EventArgs e)
        {
            try
            {
                txtProject.Text = string.Empty;
                txtProject.Tag = string.Empty;
                xtlWBSTAsks.Refresh();
                txtTskName.ReadOnly = true;
                txtDocNo.ReadOnly = true;
                txtTskName.Text = string.Empty;
                txtDocNo.Text = string.Empty;
                btnTaskSearch.Enabled = false;
                btnSearchWBS.Enabled = false;
                // Rows of the bound table are cleared only when the tree has nodes to clear.
                if (xtlWBSTAsks.Nodes.Count > 0)
                {
                    xtlWBSTAsks.ClearNodes();
                    if (oDsTasks != null && oDsTasks.Tables.Count > 0)
                    {
                        oDsTasks.Tables[0].Rows.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// txtProject is only ever set through the search dialog, so it stays read-only; the filter
        /// boxes and task search stay disabled until FillTreelist finds nodes.
        /// </summary>
        private void frmSquadCheckSheet_Load(object sender, EventArgs e)
        {
            try
            {
                txtTskName.Text = string.Empty;
                txtProject.Text = string.Empty;
                txtProject.ReadOnly = true;
                txtTskName.ReadOnly = true;
                txtDocNo.ReadOnly = true;
                btnSearchWBS.Enabled = false;
                btnTaskSearch.Enabled = false;
                btnDeselectProject.Enabled = false;
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
            }
            finally
            {
            }
        }
        private void btnSearchWBS_Click(object sender, EventArgs e)
        {
            FillTreelist();
        }

        /// <summary>
        /// Builds a new oDsTasks on every call. When Tag is empty, iOrderID stays null and no query
        /// runs, leaving the tree as it was. Otherwise a successful load replaces both oDsTasks and
        /// oDsTaskOiginal and rebinds the tree.
        /// </summary>
        private void FillTreelist()
        {
            string sSQL = string.Empty;
            string[] saPara = new string[1];
            int? iOrderID;

            iOrderID = null;
            oDsTasks = new DataSet();
            try
            {

                if (!txtProject.Tag.ToString().Equals(string.Empty))
                {
                    iOrderID = Convert.ToInt32(txtProject.Tag.ToString().Trim());
                }

                if (iOrderID.HasValue)
                {

                    // One row per task and linked document (WBS_OBJECTS with OBJECT_TYPE 0): a
                    // task with two documents yields two rows, and a task with none yields one row
                    // with empty document fields. ICHK starts at 0 on every row so nothing is
                    // checked after a load.
                    saPara[0] = "*,"
                                + "SELECT 0 as ICHK,OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,CM.NAME,WD.TASK_ID,DI.SHEET_NO, WD.TASK_NAME,WD.PARENT_ID, DI.IDOC_ID,DI.DOC_NO,DI.DOC_DESCRIPTION ,DI.REV_NO_VALUE, WD.WF_TEAM_ID  FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0 LEFT OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID LEFT OUTER JOIN CUSTOMER_MSTR CM ON CM.CUSTOMER_CODE=OM.CUSTOMER WHERE OM.ORDER_ID="
                                + iOrderID.Value;



                    // Here a result below 1 counts as failure, and sSQL, filled by reference, is
                    // the text thrown.
                    if (oTools.GetData(oTools.Native, saPara, ref oDsTasks, ref sSQL) < 1)
                        throw new Exception(sSQL);

                    if (oDsTasks != null && oDsTasks.Tables.Count > 0 && oDsTasks.Tables[0].Rows.Count > 0)
                    {
                        // Separate copies keep the full set intact while oDsTasks is later swapped
                        // for filtered subsets.
                        oDsTaskOiginal = oDsTasks.Copy();
                        oDsTemp = oDsTasks.Copy();
                        // The tree builds its hierarchy by matching each row's parent field
                        // against another row's key field.
                        xtlWBSTAsks.KeyFieldName = "TASK_Id";
                        xtlWBSTAsks.ParentFieldName = "PARENT_Id";
                        xtlWBSTAsks.DataSource = oDsTasks.Tables[0].DefaultView;

                    }
                    // Filtering and task search become available only after at least one node was
                    // built.
                    if (xtlWBSTAsks.Nodes.Count > 0)
                    {
                        txtTskName.ReadOnly = false;
                        txtDocNo.ReadOnly = false;
                        btnTaskSearch.Enabled = true;
                        xtlWBSTAsks.FocusedNode = xtlWBSTAsks.Nodes.FirstNode;

                    }
                }
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

        #endregion
        #region Filter

        /// <summary>
        /// Rebuilds the tree from oDsTaskOiginal using prefix matches on task name and document
        /// number. KeepTaskChecks must run before oDsTasks is replaced, or checks made in the
        /// current view would be lost when the next filter draws from the original rows.
        /// </summary>
        private void FilterTask()
        {
            string sSearch = string.Empty;
            string sSearch1 = string.Empty;
            KeepTaskChecks();
            oDsTasks = new DataSet();
            string sFilter = string.Empty;
            DataRow[] dr = null;
            try
            {
                xtlWBSTAsks.ClearNodes();

                // Both texts go through oTools.CompileSQL before they are placed inside the quoted
                // filter expression.
                sSearch = oTools.CompileSQL(txtTskName.Text.ToString());
                sSearch1 = oTools.CompileSQL(txtDocNo.Text.ToString());

                // Example: task box "Pump", doc box empty gives TASK_NAME LIKE 'Pump%' AND
                // ISNULL(DOC_NO, '') LIKE '%'; ISNULL turns a missing document into '', so tasks
                // without documents still match. A doc box of "A1" drops every row without a
                // document.
                sFilter = "TASK_NAME LIKE '" + sSearch.ToString() + "%'"
                                            + " AND ISNULL(DOC_NO, '') LIKE  '" + sSearch1.ToString() + "%'";


                if (!sFilter.Equals(string.Empty))
                {
                    // Selecting from the original, not from the current view, lets a shorter
                    // prefix bring back rows an earlier filter removed.
                    dr = oDsTaskOiginal.Tables[0].Select(sFilter);
                    if (dr.Length != 0)
                    {
                        // Merging rows into an empty DataSet creates a table with the source
                        // schema, so ICHK values saved by KeepTaskChecks come along. With no match
                        // the tree stays cleared and is not rebound.
                        oDsTasks.Merge(dr);
                    }
                    if (oDsTasks != null && oDsTasks.Tables.Count > 0 && oDsTasks.Tables[0].Rows.Count > 0)
                    {
                        xtlWBSTAsks.KeyFieldName = "TASK_Id";
                        xtlWBSTAsks.ParentFieldName = "PARENT_Id";
                        xtlWBSTAsks.DataSource = oDsTasks.Tables[0].DefaultView;
                    }
                }
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
            }
        }
        private void FilterDocumnet()
        {
        }

        /// <summary>
        /// Copies ICHK from each shown row to the matching row in oDsTaskOiginal. Rows are matched
        /// on the TASK_ID and IDOC_ID pair because a task appears once per linked document; rows
        /// with no document match on task alone, since DBNull.Value equals DBNull.Value. Cost is
        /// shown rows times original rows. Returns without work when either set has no table.
        /// </summary>
        private void KeepTaskChecks()
        {
            if (oDsTasks == null || oDsTasks.Tables.Count == 0 || oDsTaskOiginal.Tables.Count == 0)
                return;
            foreach (DataRow drCur in oDsTasks.Tables[0].Rows)
                foreach (DataRow drOrg in oDsTaskOiginal.Tables[0].Rows)
                    if (drOrg["TASK_ID"].Equals(drCur["TASK_ID"]) && drOrg["IDOC_ID"].Equals(drCur["IDOC_ID"]))
                        drOrg["ICHK"] = drCur["ICHK"];
        }
        #endregion

        /// <summary>
        /// Resets the form to its initial selection state and re-enables order search. Clearing the
        /// filter texts raises TextChanged, and so FilterTask, only when a box actually held text.
        /// </summary>
        private void Clear()
        {
            try
            {
                bClear = true;
                txtProject.Text = string.Empty;
                btnDeselectProject.Enabled = false;
                btnSearch.Enabled = true;
                btnSearchWBS.Enabled = false;
                txtTskName.Text = string.Empty;
                txtDocNo.Text = string.Empty;
                txtTskName.ReadOnly = true;
                txtDocNo.ReadOnly = true;
                btnTaskSearch.Enabled = false;
                if (xtlWBSTAsks.Nodes.Count > 0)
                {
                    xtlWBSTAsks.ClearNodes();
                    if (oDsTasks != null && oDsTasks.Tables.Count > 0)
                    {
                        oDsTasks.Tables[0].Rows.Clear();
                    }
                }
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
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
        /// Checks or unchecks every descendant of the given tasks, one level per call. Example:
        /// after task 10 is checked, rows with PARENT_ID IN (10), say 11 and 12, are set to 1; the
        /// next call uses "11,12" and sets their children, say 13; a call with "13" finds no rows
        /// and stops. Only rows in oDsTasks change, so descendants hidden by the current filter
        /// keep their old value.
        /// </summary>
        private void SelectAllChilTask(ref string rsTaskID, ref bool rbSelect)
        {

            string slPorjectIDs = string.Empty;
            try
            {

                DataRow[] dr = oDsTasks.Tables[0].Select("PARENT_ID IN (" + rsTaskID + ")");
                if (dr.Length != 0)
                {

                    foreach (DataRow dr_Task in dr)
                    {
                        if (rbSelect)
                        {
                            dr_Task["ICHK"] = 1;
                        }
                        else
                        {
                            dr_Task["ICHK"] = 0;
                        }
                        // A task with several documents appears several times, so its ID can
                        // repeat in the list; the IN filter accepts repeats.
                        slPorjectIDs = slPorjectIDs + oTools.CompileSQL(dr_Task["TASK_ID"].ToString()) + ",";
                    }
                    // Committing after each level keeps the bound rows unmodified before the next
                    // Select.
                    oDsTasks.AcceptChanges();
                    if (!slPorjectIDs.Equals(string.Empty))
                    {
                        // The trailing comma is dropped so the next level's IN list is well
                        // formed.
                        slPorjectIDs = slPorjectIDs.TrimEnd(',');
                        SelectAllChilTask(ref slPorjectIDs, ref rbSelect);
                    }
                }

            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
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
        /// Binds the rows of an opened view as both the current and the original set, then restores
        /// the saved texts. oDsTaskOiginal must be set before the text boxes change, because those
        /// changes run FilterTask, which re-filters the restored rows by the saved prefixes.
        /// </summary>
        public void FillViews()
        {
            try
            {
                if ( oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[0].Rows.Count > 0)
                {
                    oDsTasks = oDsView.Copy();
                    oDsTaskOiginal = oDsTasks.Copy();
                    xtlWBSTAsks.KeyFieldName = "TASK_Id";
                    xtlWBSTAsks.ParentFieldName = "PARENT_Id";
                    xtlWBSTAsks.DataSource = oDsTasks.Tables[0].DefaultView;
                    oDsView.Tables[0].PrimaryKey = new DataColumn[] { oDsView.Tables[0].Columns["ORDER_ID"] };

                    xtlWBSTAsks.EndCurrentEdit();
                    xtlWBSTAsks.Refresh();
                }

                // Accepts the project text under either a "ProjectName" or a "ProjectTxt" column
                // of the "Extra" table.
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables["Extra"].Rows.Count > 0)
                {
                    if (oDsView.Tables["Extra"].Columns.Contains("ProjectName"))
                    {
                        txtProject.Text = oDsView.Tables["Extra"].Rows[0]["ProjectName"].ToString();
                    }
                    else
                    {
                        txtProject.Text =  oDsView.Tables["Extra"].Rows[0]["ProjectTxt"].ToString();
                    }
                    

                    txtTskName.Text = oDsView.Tables["Extra"].Rows[0]["TaskName"].ToString();
                    txtDocNo.Text = oDsView.Tables["Extra"].Rows[0]["DocNumber"].ToString();
                }
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Gathers document IDs from checked rows, queries workflow and planning data for those
        /// documents, and flattens the result into oDSFinal for display or export. An empty final
        /// set ends without any message.
        /// </summary>
        private void ShowReports()
        {
            DataSet oDsTasksSchedule = new DataSet();
            DataSet oDSFinal = new DataSet();
            string sIdocIDs = string.Empty;
            string sErrMsg = string.Empty;
            string[] saPara = new string[1];
            string sOrderID = string.Empty;
            DataRow drNew = null;
            try
            {
                if (oDsTasks != null && oDsTasks.Tables.Count > 0 && oDsTasks.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drTask in oDsTasks.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(drTask["ICHK"]) == 1)
                        {
                            // Rows without a document have an empty IDOC_ID and are skipped, so
                            // checking a task with no documents adds nothing.
                            if (drTask["IDOC_ID"].ToString() != string.Empty)
                            {
                                sIdocIDs = sIdocIDs + oTools.CompileSQL(drTask["IDOC_ID"].ToString()) + ",";
                            }
                        }
                    }

                    if (!sIdocIDs.Equals(string.Empty))
                    {
                        // Drops the trailing comma; for example "5,9," becomes "5,9".
                        sIdocIDs = sIdocIDs.Substring(0, sIdocIDs.Length - 1);
                    }
                }
                // Thrown so the catch block shows this text to the user.
                if (sIdocIDs.Equals(string.Empty))
                {
                    throw new Exception("Select at least one task with document.");
                }

                // Each CASE ISNULL(WRT.RUN_ID,-1) picks values from the document's workflow run
                // when the task has no run of type 'TSK', and from the task's run otherwise.
                // Stages are limited to APPROVAL_OF_STAGE '2', and the associated document number
                // is joined only for association_type 10 when a routing status equals 2. Rows are
                // ordered by task, document, then SEQUENCE.
                saPara[0] = "*,"
                          + "SELECT  DISTINCT DI.DOC_NO,OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,CM.NAME as CLIENT_NAME,WD.TASK_ID,\tWD.TASK_NAME, WD.PARENT_ID, DI.IDOC_ID,DI.DOC_DESCRIPTION ,DI.REV_NO_VALUE as USER_REV_NO,WRT.RUN_ID,WRD.RUN_ID, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN VPD.STAGE_NAME ELSE VPT.STAGE_NAME END AS STAGE_NAME, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN VPD.FORECAST_FINISH_DATE ELSE VPT.FORECAST_FINISH_DATE END  AS VP_PLAN_DATE, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN VPD.ACT_FINISH_DATE ELSE VPT.ACT_FINISH_DATE END AS COMP_DATE, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRSD.LOGIN_NAME ELSE WRST.LOGIN_NAME END AS LOGIN_NAME, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN UMD.USER_NAME ELSE UMT.USER_NAME END AS USER_NAME, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.SEQUENCE ELSE WRHT.SEQUENCE END AS SEQUENCE, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.LAST_EDITED_ON ELSE WRHT.LAST_EDITED_ON END AS CLOSED_ON_DATE, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.LAST_EDITED_BY ELSE WRHT.LAST_EDITED_BY END AS LAST_EDITED_BY,  CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.SENT_DATE ELSE WRHT.SENT_DATE END AS SENT_DATE_SQUAD,  CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.STATUS ELSE WRHT.STATUS END AS STATUS, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRSD.PLAN_DATE ELSE WRST.PLAN_DATE END AS PLAN_DATE, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN DMD.DISPLN_NAME ELSE DMT.DISPLN_NAME END AS DISPLN_NAME, DI_1_D.DOC_NO AS SQA_DOC_NO  FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0 LEFT OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID LEFT OUTER JOIN CUSTOMER_MSTR CM ON CM.CUSTOMER_CODE=OM.CUSTOMER\t LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID=WD.TASK_ID and WRT.OBJECT_TYPE='TSK' LEFT OUTER JOIN WF_RUN WRD ON WRD.OBJECT_ID=DI.IDOC_ID and WRD.OBJECT_TYPE='DOC' LEFT OUTER JOIN WF_TEAM_STAGE_DET WTST on WTST.WF_TEAM_ID=WRT.WF_TEAM_ID AND WTST.APPROVAL_OF_STAGE='2' LEFT OUTER JOIN WF_TEAM_STAGE_DET WTSD on WTSD.WF_TEAM_ID=WRD.WF_TEAM_ID AND WTSD.APPROVAL_OF_STAGE='2' LEFT OUTER JOIN vPlanningTemplate VPT ON VPT.TASK_ID=WD.TASK_ID AND VPT.STAGE_NAME=WTST.STAGE_NAME LEFT OUTER JOIN vPlanningTemplate VPD ON VPD.TASK_ID=WD.TASK_ID AND VPD.STAGE_NAME=WTSD.STAGE_NAME LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRST ON WRT.RUN_ID=WRST.RUN_ID AND WTST.STAGE_ID=WRST.STAGE_ID LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRSD ON WRD.RUN_ID=WRSD.RUN_ID AND WTSD.STAGE_ID=WRSD.STAGE_ID LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHT ON WRHT.RUN_ID=WRT.RUN_ID AND WRHT.SENT_TO_STAGE_ID=WRST.STAGE_ID AND WRHT.SENT_TO=WRST.LOGIN_NAME LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHD ON WRHD.RUN_ID=WRD.RUN_ID AND WRHD.SENT_TO_STAGE_ID=WRSD.STAGE_ID AND WRHD.SENT_TO=WRSD.LOGIN_NAME LEFT OUTER JOIN USER_MSTR UMT ON UMT.LOGIN_NAME=WRST.LOGIN_NAME  LEFT OUTER JOIN USER_MSTR UMD ON UMD.LOGIN_NAME=WRSD.LOGIN_NAME  LEFT OUTER JOIN DISCIPLINE_MSTR DMT ON DMT.DISPLN_CODE=UMT.DISPLN_CODE  LEFT OUTER JOIN DISCIPLINE_MSTR DMD ON DMD.DISPLN_CODE=UMD.DISPLN_CODE LEFT OUTER JOIN DOC_INFO_ASSO DIA_D ON DIA_D.LINK_OBJECT_ID=DI.IDOC_ID  and ISNULL(DIA_D.LINK_OBJECT_TYPE,0)= "
                          + 0
                          + "and DIA_D.association_type=10 and (WRHT.STATUS=2 or WRHD.STATUS=2) LEFT OUTER JOIN DOC_INFO DI_1_D on DI_1_D.IDOC_ID=DIA_D.DOC_ID_ASSO and DI_1_D.INT_REV_NO=DIA_D.LINK_OBJECT_INT_REV_NO  WHERE DI.IDOC_ID IN ("
                          + sIdocIDs + ") ORDER BY WD.TASK_ID,DI.IDOC_ID,SEQUENCE ASC";

                // Unlike FillTreelist, only a negative result counts as failure here.
                if (oTools.GetData(oTools.Native, saPara, ref oDsTasksSchedule, ref sErrMsg) < 0)
                {
                    throw new Exception(sErrMsg);
                }

                if (oDsTasksSchedule != null && oDsTasksSchedule.Tables.Count > 0 && oDsTasksSchedule.Tables[0].Rows.Count > 0)
                {
                    // Columns are added before Clone so oDSFinal's schema includes them.
                    oDsTasksSchedule.Tables[0].Columns.Add(new DataColumn("CLOSED_DATE", typeof(DateTime)));
                    oDsTasksSchedule.Tables[0].Columns.Add(new DataColumn("SQUAD_DOC_NO", typeof(string)));
                    oDsTasksSchedule.Tables[0].Columns.Add(new DataColumn("ORDER_NAME", typeof(string)));
                    oDSFinal = oDsTasksSchedule.Clone();

                    foreach (DataRow drItem in oDsTasksSchedule.Tables[0].Rows)
                    {
                        // CLOSED_DATE is filled only when the stage's assigned login is the one
                        // that last edited the routing entry and STATUS is 1 or 2. Example:
                        // LOGIN_NAME "u1", LAST_EDITED_BY "u1", STATUS 2 copies CLOSED_ON_DATE;
                        // any other combination leaves it null.
                        if (drItem["LOGIN_NAME"].ToString().Equals(drItem["LAST_EDITED_BY"].ToString()))
                        {
                            if (drItem["STATUS"] != null && drItem["STATUS"] != DBNull.Value && drItem["STATUS"].ToString() != "")
                            {
                                if (Convert.ToInt32(drItem["STATUS"].ToString()) == 2 || Convert.ToInt32(drItem["STATUS"].ToString()) == 1)
                                {
                                    drItem["CLOSED_DATE"] = drItem["CLOSED_ON_DATE"];
                                }
                            }
                        }

                        drNew = oDSFinal.Tables[0].NewRow();
                        // sOrderID holds the last order written, so the order number, name and
                        // client appear only on the first row of each consecutive run of one
                        // ORDER_ID. Example: three rows of order 7 give a header on the first and
                        // blanks on the next two. TASK_ID is not copied in either branch, so it
                        // stays empty in every output row.
                        if (!sOrderID.Equals(drItem["ORDER_ID"].ToString()))
                        {
                            drNew["ORDER_NO"] = drItem["ORDER_NO"];
                            drNew["ORDER_NAME"] = drItem["ORDER_DESCRIPTION"];
                            drNew["CLIENT_NAME"] = drItem["CLIENT_NAME"];
                            sOrderID = drItem["ORDER_ID"].ToString();
                        }
                        else
                        {
                            drNew["ORDER_NO"] = "";
                            drNew["ORDER_NAME"] = "";
                            drNew["CLIENT_NAME"] = "";
                            drNew["TASK_ID"] = DBNull.Value;
                        }
                        drNew["DOC_NO"] = drItem["DOC_NO"];
                        drNew["DOC_DESCRIPTION"] = drItem["DOC_DESCRIPTION"];
                        drNew["USER_REV_NO"] = drItem["USER_REV_NO"];
                        drNew["PLAN_DATE"] = drItem["PLAN_DATE"];
                        drNew["COMP_DATE"] = drItem["COMP_DATE"];
                        drNew["USER_NAME"] = drItem["USER_NAME"];
                        drNew["SEQUENCE"] = drItem["SEQUENCE"];
                        drNew["CLOSED_DATE"] = drItem["CLOSED_DATE"];
                        drNew["DISPLN_NAME"] = drItem["DISPLN_NAME"];
                        drNew["SENT_DATE_SQUAD"] = drItem["SENT_DATE_SQUAD"];
                        drNew["SQA_DOC_NO"] = drItem["SQA_DOC_NO"];
                        oDSFinal.Tables[0].Rows.Add(drNew);
                        oDSFinal.AcceptChanges();
                    }
                }

                if (oDSFinal != null && oDSFinal.Tables.Count > 0 && oDSFinal.Tables[0].Rows.Count > 0)
                {
                    // Zero shows the rows in a modal grid; a mapping ID sends them to the Excel
                    // mapping instead.
                    if (iMappingFileID == 0)
                    {
                        ShowInGrid(oDSFinal);
                    }
                    else
                    {
                        CustomReport cReport = new CustomReport(ref oTools);
                        cReport.MappingToExecl(oDSFinal, ref iMappingFileID);
                    }
                }
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            finally
            {
            }

        }

        /// <summary>
        /// Shows the report rows in a modal results form and disposes it once closed.
        /// </summary>
        private void ShowInGrid(DataSet oDs)
        {
            frmSearchresults oresult = new frmSearchresults(oDs, ref oTools, 5);
            oresult.StartPosition = FormStartPosition.CenterScreen;
            oresult.ShowDialog();
            oresult.Dispose();

        }
        #region Events

        private void btnTaskSearch_Click(object sender, EventArgs e)
        {
            try
            {
                FilterTask();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "btnTaskSearch_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }
        private void tsbClear_Click(object sender, EventArgs e)
        {
            try
            {
                Clear();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "tsbClear_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Cascades a check-box change on a task to all its descendants. PostEditor first writes
        /// the editor's value into the bound row, so the ICHK read below is the new state rather
        /// than the old one. The first selected node is taken as the row that was clicked.
        /// Ancestors are not changed.
        /// </summary>
        private void repICHKTASK_CheckStateChanged(object sender, EventArgs e)
        {
            int? iTaskID;
            iTaskID = null;
            string stTaskIDs = string.Empty;
            bool select = true;

            try
            {
                xtlWBSTAsks.PostEditor();
                oDsTasks.AcceptChanges();

                // ICHK 1 checks every descendant; any other value unchecks them.
                if (Convert.ToInt32(xtlWBSTAsks.Selection[0]["ICHK"].ToString()) == 1)
                {
                    iTaskID = Convert.ToInt32(xtlWBSTAsks.Selection[0]["TASK_ID"].ToString());
                    if (iTaskID.HasValue)
                    {
                        stTaskIDs = iTaskID.ToString();
                        SelectAllChilTask(ref stTaskIDs, ref select);
                    }

                }
                else
                {
                    iTaskID = Convert.ToInt32(xtlWBSTAsks.Selection[0]["TASK_ID"].ToString());
                    if (iTaskID.HasValue)
                    {
                        select = false;
                        stTaskIDs = iTaskID.ToString();
                        SelectAllChilTask(ref stTaskIDs, ref select);
                    }

                }
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
            }
            finally
            {
            }
        }
        private void tsbShowReport_Click(object sender, EventArgs e)
        {
            try
            {
                ShowReports();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "tsbShowReport_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opens the view dialog in "Open" mode; the dialog fills the new oDsView passed by
        /// reference and exposes the mapping ID of the chosen view, and FillViews then rebinds the
        /// tree from it.
        /// </summary>
        private void tsbOpenView_Click(object sender, EventArgs e)
        {
            string sActionType = "Open";
            bFromView = true;
            string sFilePath = string.Empty;
            try
            {
                oDsView = new DataSet();
                oSaveTmplt = new frmSaveTemplateView(sActionType, ref oTools, sFilePath, ref oDsView,ref iMappingFileID, 5);
                oSaveTmplt.ShowDialog();
                    iMappingFileID = oSaveTmplt.iMappingId;
                FillViews();

            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                oSaveTmplt.Dispose();
            }
        }

        /// <summary>
        /// Saves the current state as a view: a "Tasks" table with the rows now shown, checks
        /// included, and an "Extra" one-row table of project, project ID and filter texts. Tasks is
        /// added first, so it is the first table that FillViews later reads as task rows. Since
        /// only shown rows are saved, reopening restores just the filtered set.
        /// </summary>
        private void tsbViews_Click(object sender, EventArgs e)
        {
            string sActionType = "Save";
            string sFilepath = string.Empty;
            DataSet ods = new DataSet();
            DataSet oflg = new DataSet();
            try
            {
                oflg.Tables.Add();
                oflg.Tables[0].Columns.Add("ProjectName");
                oflg.Tables[0].Columns.Add("ProjectID");
                oflg.Tables[0].Columns.Add("TaskName");
                oflg.Tables[0].Columns.Add("DocNumber");
                oflg.AcceptChanges();
                DataRow odr = oflg.Tables[0].NewRow();
                oflg.Tables[0].Rows.Add(odr);
                oflg.Tables[0].Rows[0]["ProjectName"] = txtProject.Text.ToString();
                oflg.Tables[0].Rows[0]["TaskName"] = txtTskName.Text.ToString();
                oflg.Tables[0].Rows[0]["DocNumber"] = txtDocNo.Text.ToString();
                // Tag holds the order ID after a search and an empty string after a deselect; when
                // it is null the column stays empty.
                if (txtProject.Tag != null)
                {
                    oflg.Tables[0].Rows[0]["ProjectID"] = txtProject.Tag.ToString();
                }
                oflg.AcceptChanges();

                // Turning constraint checks off lets the copied task schema merge into the new
                // table without checks during the copy.
                ods.EnforceConstraints = false;

                DataTable oMyTable = new DataTable("Tasks");
                ods.Tables.Add(oMyTable);

                if (oDsTasks != null)
                {
                    if (oDsTasks.Tables.Count > 0 && oDsTasks.Tables[0].Rows.Count > 0)
                        ods.Tables["Tasks"].Merge(oDsTasks.Tables[0]);
                }
                ods.AcceptChanges();

                DataTable oMyTable2 = new DataTable("Extra");
                ods.Tables.Add(oMyTable2);
                ods.Tables["Extra"].Merge(oflg.Tables[0]);
                ods.AcceptChanges();

                sFilepath = oTools.LocalUserAppDataPath + @"\Cache\CurrentSQUADView.xml";

                // Writing the schema keeps column types such as the integer ICHK when the file is
                // read back.
                ods.WriteXml(sFilepath, XmlWriteMode.WriteSchema);
                oSaveTmplt = new frmSaveTemplateView(sActionType, ref oTools, sFilepath, 5);
                oSaveTmplt.ShowDialog();
                oSaveTmplt.Dispose();


            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            finally
            {
            }
        }
       
        /// <summary>
        /// Reruns the filter on every change, including programmatic ones from Clear, deselect and
        /// FillViews.
        /// </summary>
        private void txtTskName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FilterTask();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "txtTskName_TextChanged", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same as the task-name box: each change to the document-number prefix rebuilds the tree
        /// from the original rows.
        /// </summary>
        private void txtDocNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FilterTask();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "txtDocNo_TextChanged", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

    }
}

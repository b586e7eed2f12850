/*
 * Builds the SQL text for the expediting report from the filter controls on the form and hands it
 * back through ref strings rather than a result set. Search first gets stage and level select
 * fragments from NumberOfLevels, then writes five query bases: the main CUSTOMREPORTS_VIEW query,
 * two IDOC_ID-only queries, an ExpeditingView query and a DOCUMENT_ALL_REV query. Each checked
 * tree node, level row, date range or option then adds its condition to most of these bases in
 * step, each with its own table prefix. At the end the revision options pick which base goes into
 * rsSql, and the method returns 1 on success or -1 with a message in sErr.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using Shared;
using System.Linq;
using Microsoft.Reporting.WinForms;
using Enumerators = Shared.Enumerators;

namespace Reports
{
    public partial class frmExpiditingNewRpt : Form
    {
        /// <summary>
        /// Returns 1 when the text was built and -1 when any step threw. rsSql is cleared before
        /// the try, and sSql1 and sSql2 are overwritten with fresh text early in the try, so
        /// callers need not reset them. Only one of rsSql's three shapes is produced per call: the
        /// DOCUMENT_ALL_REV query, the ExpeditingView query, or the main query with an ORDER BY.
        /// </summary>
        private int Search(ref string rsSql, ref string sSql1, ref string sSql2, ref string sErr)
        {
            // Stays 1 on every return inside the try; only the catch sets it to -1.
            int intRetVal = 1;
            System.Data.DataSet dscnt = new System.Data.DataSet();
            string strSql = "";
            #region Declarations
            string sSql3 = "";
            string strwbs_id = string.Empty;
            string strOrgCode = string.Empty;
            string stTsklevel = string.Empty;
            string strDoclevel = string.Empty;
            string strTappr_code = string.Empty;
            string strDappr_code = string.Empty;
            string strTAPP_STATUS = string.Empty;
            string strDAPP_STATUS = string.Empty;
            string stDocStusCode = string.Empty;
            string strSESD = string.Empty;
            string strSEED = string.Empty;
            string strRONFD = string.Empty;
            string strRONTD = string.Empty;
            string strRBFD = string.Empty;
            string strRBTD = string.Empty;
            string strOD1 = string.Empty;
            string strOD2 = string.Empty;
            string strOD3 = string.Empty;
            string strOD4 = string.Empty;
            string strOD5 = string.Empty;
            string strDocTask = string.Empty;
            string strNonDocTask = string.Empty;
            string strSysCode = string.Empty;
            string strPopSql = "INNER JOIN";
            string strPopSql1 = string.Empty;
            string strPopSql2 = string.Empty;
            string strPopSql3 = string.Empty;
            string strPopSql4 = string.Empty;
            string[] stypHName = new string[1];
            string strLn_Count = string.Empty;
            string[] argsHName = new string[3];
            string strAreaPath = string.Empty;
            string strAreaDEsc = string.Empty;
            string strNoRows = string.Empty;
            string strPrevDays = string.Empty;
            string strNextDays = string.Empty;
            string strToDate = string.Empty;
            string strFormDate = string.Empty;
            string strPDFD = string.Empty;
            string strPDTD = string.Empty;
            string strCPFD = string.Empty;
            string strCPTD = string.Empty;
            string strDescSql = string.Empty;
            
            // Cleared because every exit path appends to rsSql rather than assigning it, so any
            // text passed in would otherwise prefix the returned query.
            rsSql = "";
            int iEnvType = -1;
            string sTskStageSelectQry = string.Empty;
            string sDcmntStageSelectQry = string.Empty;
            string sLevelQry = string.Empty;
            string sWFStageSelectQry = string.Empty;
            string sTskStageJoinQry = string.Empty;
            string sTskPstJoinQry = string.Empty;
            string sDcmntStageJoinQry = string.Empty;
            string sDcmntPstJoinQry = string.Empty;
            #endregion
            // Any exception raised while building, including the date-order checks further down,
            // is caught at the end and reported through the return value and sErr.
            try
            {
                // Fills the task and document stage select fragments and the level counts held in
                // the form's fields. The two fragments are spliced into the select lists below, so
                // this call has to come before the queries are written.
                NumberOfLevels(ref sTskStageSelectQry, ref sDcmntStageSelectQry, ref sLevelQry, ref iTskLevelCount, ref iDocLevelCount, ref sErr);
                // The workflow-details option chooses between two pairs of fragments: per-stage
                // workflow columns with their resource and routing-history joins, or
                // planning-template columns with a vPlanningTemplate join. Only one pair is
                // filled; the other stays empty and adds nothing to the text.
                if (chkWFDetails.Checked)
                {
                    // Most columns switch on whether a task run exists: when WR_T.RUN_ID is null
                    // the document-side aliases WRSD and WRHD are read, otherwise the task-side
                    // WRST and WRHT. APPROVAL_OF_STAGE and USER_NAME instead fall back from the
                    // document side to the task side when the document value is null or empty.
                    // Workflow status 0 maps to Open, 1 to Closed and anything else to Forced
                    // Closed. The trailing comma lets CUSTOMREPORTS_VIEW.* follow directly.
                    sWFStageSelectQry = " CASE ISNULL(WRD.STAGE_TYPE,-1) " +
" WHEN -1 THEN CASE WRD_T.APPROVAL_OF_STAGE WHEN 0 THEN 'No'" +
"WHEN 1 THEN 'Yes'" +
"ELSE  'No' END " +
" ELSE CASE WRD.STAGE_TYPE WHEN 0 THEN 'No'" +
"WHEN 1 THEN 'Yes'" +
"ELSE  'No' END END" +
" AS APPROVAL_OF_STAGE," +
" CASE ISNULL(WRSD.LOGIN_NAME,'') " +
"  WHEN '' THEN WRST.LOGIN_NAME" +
"\tELSE WRSD.LOGIN_NAME" +
"\tEND AS USER_NAME," +
"  CASE ISNULL(WR_T.RUN_ID,-1)" +
"\tWHEN -1 THEN WRSD.SEQUENCE" +
"\t\tELSE WRST.SEQUENCE" +
"\t\tEND AS SEQUENCE," +
" CASE ISNULL(WR_T.RUN_ID,-1)" +
"\tWHEN -1  THEN  WRHD.SENT_DATE" +
"\tELSE WRHT.SENT_DATE " +
"\tEND AS WF_RECEIVED_ON," +
" CASE ISNULL(WR_T.RUN_ID,-1)" +
"\tWHEN -1  THEN  WRSD.PLAN_DATE" +
"\tELSE WRST.PLAN_DATE " +
"\tEND AS PLAN_DATE, " +
" CASE ISNULL(WR_T.RUN_ID,-1)" +
"\tWHEN -1  THEN  WRHD.LAST_EDITED_ON" +
"\tELSE WRHT.LAST_EDITED_ON " +
"\tEND AS CLOSED_ON_DATE, " +
" CASE ISNULL(WR_T.RUN_ID,-1)" +
"\tWHEN -1  THEN  WRHD.LAST_EDITED_BY" +
"\tELSE WRHT.LAST_EDITED_BY " +
"\tEND AS LAST_EDITED_BY, " +
" CASE ISNULL(WR_T.RUN_ID,-1)" +
"\tWHEN -1  THEN  WRHD.STATUS" +
"\tELSE WRHT.STATUS " +
"\tEND AS WF_STATUS_SEQ," +
" CASE ISNULL(WR_T.RUN_ID,-1)" +
"\tWHEN -1  THEN  CASE WRHD.STATUS" +
"\t    WHEN 0 THEN 'Open'" +
"WHEN 1 THEN 'Closed' " +
"ELSE  'Forced Closed' END " +
"ELSE CASE WRHT.STATUS " +
"WHEN 0 THEN 'Open'" +
"WHEN 1 THEN 'Closed'" +
"ELSE  'Forced Closed' END" +
"\tEND AS WF_STATUS,";
                    // Supplies the WRSD, WRST, WRHD and WRHT aliases read by the columns above.
                    // Routing history is matched on run, target stage and recipient login, so each
                    // history row lines up with the stage resource it was sent to.
                    sTskStageJoinQry = " LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRSD ON WRSD.RUN_ID=WR.RUN_ID " +
"AND WRD.STAGE_ID=WRSD.STAGE_ID " +
"LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRST ON WRST.RUN_ID=WR_T.RUN_ID " +
"AND WRD_T.STAGE_ID=WRST.STAGE_ID " +
"LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHD ON WRHD.RUN_ID=WR.RUN_ID " +
"AND WRHD.SENT_TO_STAGE_ID=WRSD.STAGE_ID " +
"AND WRHD.SENT_TO=WRSD.LOGIN_NAME  " +
"LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHT ON WRHT.RUN_ID=WR_T.RUN_ID " +
"AND WRHT.SENT_TO_STAGE_ID=WRST.STAGE_ID " +
"AND WRHT.SENT_TO=WRST.LOGIN_NAME ";
                }
                else
                {
                    // A select-list fragment that reads vPlanningTemplate columns; it depends on
                    // the join set just below in this same branch, so the two have to stay
                    // together.
                    sTskPstJoinQry = " ,vPlanningTemplate.FORECAST_FINISH_DATE as PLAN_DATE,vPlanningTemplate.ACT_FINISH_DATE as COMP_DATE,vPlanningTemplate.STAGE_TYPE as INTRIM_STAGE_TYPE, vPlanningTemplate.STAGE_NAME as INTRIM_STAGE_NAME,vPlanningTemplate.RULE_DESCRIPTION as  INTRIM_STAGE_DESCRIPTION,vPlanningTemplate.SL_NO as INTRIM_SL_NO ";
                    // Joined on task and limited to stage type 2, and only where the task's
                    // current workflow stage has that same type, so the plan columns are null on
                    // other rows.
                    sDcmntPstJoinQry = " LEFT OUTER JOIN vPlanningTemplate " +
"on CUSTOMREPORTS_VIEW.TASK_ID= vPlanningTemplate.TASK_ID " +
"AND vPlanningTemplate.STAGE_TYPE=2 AND WRD_T.STAGE_TYPE=vPlanningTemplate.STAGE_TYPE ";
                }
                // Main query. Stage name, id and type come from the document's current stage
                // (stage status rows with STATUS = 0) and fall back to the task's stage when the
                // document has none. DISTINCT collapses identical rows that the left joins can
                // produce. No WHERE is written here; the WBS block below opens it.
                strSql = " SELECT DISTINCT " +
" CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END AS STAGE_NAME," +
" CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID," +
"WR.GUIDED_UNGUIDED," +
" CASE isnull(WRD.STAGE_TYPE,-1) when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE, "
                + sWFStageSelectQry + " CUSTOMREPORTS_VIEW.* " + sTskPstJoinQry + sTskStageSelectQry + sDcmntStageSelectQry
                + " FROM " +
" CUSTOMREPORTS_VIEW" +
" LEFT OUTER JOIN DOC_INFO on DOC_INFO.IDOC_ID=CUSTOMREPORTS_VIEW.IDOC_ID" +
" LEFT OUTER JOIN WBS_DETAILS on WBS_DETAILS.TASK_ID=CUSTOMREPORTS_VIEW.TASK_ID" +
" LEFT OUTER JOIN WF_RUN WR" +
" ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE" +
" LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID" +
" AND CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE" +
" LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS" +
" ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0" +
" LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0" +
" LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)" +
" LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)"

+ sTskStageJoinQry + sDcmntPstJoinQry;

                // ExpeditingView base. Its WHERE is already opened with IDOC_ID IS NOT NULL, so
                // every filter added to it can start with AND. It takes the task stage select
                // fragment but not the document one.
                strPopSql3 = "SELECT * " + sTskStageSelectQry + " FROM ExpeditingView "
                +
" LEFT OUTER JOIN WBS_DETAILS" +
" ON WBS_DETAILS.TASK_ID = ExpeditingView.task_id " +
                    " where ExpeditingView.IDOC_ID IS NOT NULL";

                // DOCUMENT_ALL_REV base, returned when all revisions are shown. It repeats the
                // stage fallback columns and always carries the planning-template columns and
                // join, whatever the workflow-details option.
                strPopSql4 = "SELECT CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END AS STAGE_NAME," +
" CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID," +
"WR.GUIDED_UNGUIDED," +
" CASE isnull(WRD.STAGE_TYPE,-1) when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE,"
                    +
" DOCUMENT_ALL_REV.* " +
", " +
"vPlanningTemplate.FORECAST_FINISH_DATE as PLAN_DATE," +
"vPlanningTemplate.ACT_FINISH_DATE as COMP_DATE," +
"vPlanningTemplate.STAGE_TYPE as INTRIM_STAGE_TYPE," +
" vPlanningTemplate.STAGE_NAME as INTRIM_STAGE_NAME," +
"vPlanningTemplate.RULE_DESCRIPTION as INTRIM_STAGE_DESCRIPTION," +
"vPlanningTemplate.SL_NO as INTRIM_SL_NO" +

" from" +
" DOCUMENT_ALL_REV " +
" LEFT OUTER JOIN WF_RUN WR" +
" ON DOCUMENT_ALL_REV.IDOC_ID = WR.OBJECT_ID" +
" AND DOCUMENT_ALL_REV.OBJECT_TYPE_DOC = WR.OBJECT_TYPE" +
" LEFT OUTER JOIN WF_RUN WR_T" +
" ON DOCUMENT_ALL_REV.TASK_ID = WR_T.OBJECT_ID" +
" AND DOCUMENT_ALL_REV.OBJECT_TYPE = WR_T.OBJECT_TYPE" +
" LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS" +
" ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0" +

" LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0" +
" LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)" +
" LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID" +
" AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)" +
" LEFT OUTER JOIN vPlanningTemplate" +
" on DOCUMENT_ALL_REV.TASK_ID= vPlanningTemplate.TASK_ID " +
" AND vPlanningTemplate.STAGE_TYPE=2 AND WRD_T.STAGE_TYPE=vPlanningTemplate.STAGE_TYPE";

                // IDOC_ID-only query handed back through sSql1. It receives most of the main
                // query's filters, but not the workflow-status condition, the plan-template
                // wrapping or the ORDER BY.
                sSql1 = "SELECT IDOC_ID FROM " +
" CUSTOMREPORTS_VIEW" +
" LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE" +
" LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0" +
" LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON " +
" (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)" +
" LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND " +
" CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE" +
" LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0" +
" LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)";

                // Built from the same text as sSql1 and filtered the same way below, so the two
                // differ only where a caller changes them or the old-revision path blanks both.
                sSql2 = "SELECT IDOC_ID FROM " +
" CUSTOMREPORTS_VIEW" +
" LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE" +
" LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0" +
" LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON " +
" (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)" +
" LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND " +
" CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE" +
" LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0" +
" LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)";

                foreach (TreeListNode nodeOrg in xtlProject.Nodes)
                {
                    // Subordinate documents are shown when a WBS is selected at any level of the tree.
                    if (Convert.ToInt32(nodeOrg.GetValue("ICHK").ToString()) == 1)
                    {
                        // Collects checked WBS ids as a quoted Unicode list with a trailing comma;
                        // for checked ids A and B the text becomes " N'A', N'B',". Each value goes
                        // through oTools.CompileSQL before it is quoted.
                        strwbs_id = strwbs_id + " N'" + oTools.CompileSQL(nodeOrg.GetValue("WBS_ID").ToString()) + "',";
                    }
                }
                // An empty list means no WBS is checked. Only this block opens the WHERE clause of
                // the main, IDOC_ID and DOCUMENT_ALL_REV queries; the filters after it are joined
                // to those with AND.
                if (oTools.CompileSQL(strwbs_id) != "")
                {
                    // Drops the final comma, so " N'A', N'B'," becomes " N'A', N'B'" inside the IN
                    // list.
                    strwbs_id = strwbs_id.Substring(0, strwbs_id.Length - 1);
                    if (chkWFDetails.Checked)
                    {
                        // The workflow-status condition reads the WRHD, WRHT and WRHT.SEQUENCE
                        // aliases, which the join fragment adds only under this same option, so
                        // the two have to change together. DOCUMENT_ALL_REV gets only the WBS
                        // condition in either branch.
                        strSql = strSql + " WHERE (WRHD.STATUS=0 or WRHT.STATUS=0 or WRHT.SEQUENCE is not null ) and CUSTOMREPORTS_VIEW.WBS_ID IN (" + strwbs_id + ")";
                        strPopSql4 = strPopSql4 + " WHERE DOCUMENT_ALL_REV.WBS_ID IN (" + strwbs_id + ")";
                    }
                    else
                    {
                        strSql = strSql + " WHERE CUSTOMREPORTS_VIEW.WBS_ID IN (" + strwbs_id + ")";
                        strPopSql4 = strPopSql4 + " WHERE DOCUMENT_ALL_REV.WBS_ID IN (" + strwbs_id + ")";
                    }
                    // The IDOC_ID queries and the ExpeditingView query take the WBS filter
                    // whatever the workflow option; ExpeditingView uses AND because its WHERE
                    // already exists.
                    sSql1 = sSql1 + " WHERE CUSTOMREPORTS_VIEW.WBS_ID IN (" + strwbs_id + ")";
                    sSql2 = sSql2 + " WHERE CUSTOMREPORTS_VIEW.WBS_ID IN (" + strwbs_id + ")";
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.WBS_ID IN (" + strwbs_id + ")";
                }
                // Checked origin codes follow the same list pattern and filter DOC_ORGIN_CODE on
                // all five bases.
                foreach (TreeListNode node in xtlOrigin.Nodes)
                {
                    if (Convert.ToInt32(node.GetValue("ICHK").ToString()) == 1)
                    {
                        strOrgCode = strOrgCode + " N'" + oTools.CompileSQL(node.GetValue("CODE").ToString()) + "',";
                    }
                }
                if (oTools.CompileSQL(strOrgCode) != "")
                {
                    strOrgCode = strOrgCode.Substring(0, strOrgCode.Length - 1);
                    strSql = strSql + " AND CUSTOMREPORTS_VIEW.DOC_ORGIN_CODE IN (" + strOrgCode + ")";
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.DOC_ORGIN_CODE IN (" + strOrgCode + ")";
                    sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.DOC_ORGIN_CODE IN (" + strOrgCode + ")";
                    sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.DOC_ORGIN_CODE IN (" + strOrgCode + ")";
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.DOC_ORGIN_CODE IN (" + strOrgCode + ")";
                }

                // The DataTable Select only tests whether any level row is checked; the rows are
                // then walked in table order to build the GENO_KEY list.
                var levelsCheckedRows = oDsTaskLevels.Tables[0].Select("ICHK = 1");
                if (levelsCheckedRows.Length != 0)
                {
                    foreach (DataRow oRows in oDsTaskLevels.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(oRows["ICHK"].ToString()) == 1)
                        {
                            stTsklevel = stTsklevel + " N'" + oTools.CompileSQL(oRows["GENO_KEY"].ToString()) + "',";
                        }
                    }
                    // Trims the trailing comma only when something was collected; the outer check
                    // has already seen at least one checked row.
                    if (oTools.CompileSQL(stTsklevel) != string.Empty)
                    {
                        stTsklevel = stTsklevel.Substring(0, stTsklevel.Length - 1);
                    }
                    strSql = strSql + " AND CUSTOMREPORTS_VIEW.GENO_KEY_TASK IN (" + stTsklevel + ")";
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.GENO_KEY_TASK IN (" + stTsklevel + ")";
                    sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_TASK IN (" + stTsklevel + ")";
                    sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_TASK IN (" + stTsklevel + ")";
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.GENO_KEY_TASK IN (" + stTsklevel + ")";
                }
                // Document levels follow the task-level pattern, filtering GENO_KEY_DOC instead of
                // GENO_KEY_TASK.
                var docLevelsCheckedRows = oDsDocLevels.Tables[0].Select("ICHK = 1");
                if (docLevelsCheckedRows.Length != 0)
                {
                    foreach (DataRow oRows in oDsDocLevels.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(oRows["ICHK"].ToString()) == 1)
                        {
                            strDoclevel = strDoclevel + " N'" + oTools.CompileSQL(oRows["GENO_KEY"].ToString()) + "',";
                        }
                    }
                    if (oTools.CompileSQL(strDoclevel) != string.Empty)
                    {
                        strDoclevel = strDoclevel.Substring(0, strDoclevel.Length - 1);
                    }
                    strSql = strSql + " AND CUSTOMREPORTS_VIEW.GENO_KEY_DOC IN (" + strDoclevel + ")";
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.GENO_KEY_DOC IN (" + strDoclevel + ")";
                    sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_DOC IN (" + strDoclevel + ")";
                    sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_DOC IN (" + strDoclevel + ")";
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.GENO_KEY_DOC IN (" + strDoclevel + ")";
                }
                // Approval request codes of checked nodes filter APR_REQ_CODE_DOC on all five
                // bases.
                foreach (TreeListNode nodeTappr in xtlARC.Nodes)
                {
                    if (Convert.ToInt32(nodeTappr.GetValue("ICHK").ToString()) == 1)
                    {
                        strTappr_code = strTappr_code + " N'" + oTools.CompileSQL(nodeTappr.GetValue("APR_REQ_CODE").ToString()) + "',";
                    }
                }
                if (oTools.CompileSQL(strTappr_code) != "")
                {
                    strTappr_code = strTappr_code.Substring(0, strTappr_code.Length - 1);
                    strSql = strSql + " AND CUSTOMREPORTS_VIEW.APR_REQ_CODE_DOC IN (" + strTappr_code + ") ";
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.APR_REQ_CODE_DOC IN (" + strTappr_code + ") ";
                    sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.APR_REQ_CODE_DOC IN (" + strTappr_code + ") ";
                    sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.APR_REQ_CODE_DOC IN (" + strTappr_code + ") ";
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.APR_REQ_CODE_DOC IN (" + strTappr_code + ") ";
                }
                // Approval status codes of checked nodes filter APP_STAT_CODE on all five bases in
                // the same way.
                foreach (TreeListNode nodeTStatus in xtlASC.Nodes)
                {
                    if (Convert.ToInt32(nodeTStatus.GetValue("ICHK").ToString()) == 1)
                    {
                        strTAPP_STATUS = strTAPP_STATUS + " N'" + oTools.CompileSQL(nodeTStatus.GetValue("APP_STAT_CODE").ToString()) + "',";
                    }
                }
                if (oTools.CompileSQL(strTAPP_STATUS) != "")
                {
                    strTAPP_STATUS = strTAPP_STATUS.Substring(0, strTAPP_STATUS.Length - 1);
                    strSql = strSql + " AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IN (" + strTAPP_STATUS + ") ";
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.APP_STAT_CODE IN (" + strTAPP_STATUS + ") ";
                    sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IN (" + strTAPP_STATUS + ") ";
                    sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IN (" + strTAPP_STATUS + ") ";
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.APP_STAT_CODE IN (" + strTAPP_STATUS + ") ";
                }
                // Checked STRUCTURE_ID values filter the structure column; on ExpeditingView the
                // same list is compared with SYSTEM_ID instead.
                foreach (TreeListNode node in xtlSystem.Nodes)
                {

                    if (Convert.ToInt32(node.GetValue("ICHK").ToString()) == 1)
                    {
                        strSysCode = strSysCode + " N'" + oTools.CompileSQL(node.GetValue("STRUCTURE_ID").ToString()) + "',";
                    }
                }
                if (!oTools.CompileSQL(strSysCode).Equals(string.Empty))
                {
                    strSysCode = strSysCode.Substring(0, strSysCode.Length - 1);
                    strSql = strSql + " AND CUSTOMREPORTS_VIEW.STRUCTURE_ID IN (" + strSysCode + ")";
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.STRUCTURE_ID IN (" + strSysCode + ")";
                    sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.STRUCTURE_ID IN (" + strSysCode + ")";
                    sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.STRUCTURE_ID IN (" + strSysCode + ")";
                    strPopSql3 = strPopSql3 + " AND  ExpeditingView.SYSTEM_ID IN (" + strSysCode + ")";
                }
                // Checked AREACODE_ID values filter the area column on all five bases.
                foreach (TreeListNode node in xtlAreaCode.Nodes)
                {
                    if (Convert.ToInt32(node.GetValue("ICHK").ToString()) == 1)
                    {
                        strAreaPath = strAreaPath + " N'" + oTools.CompileSQL(node.GetValue("AREACODE_ID").ToString()) + "',";
                    }
                }
                if (!oTools.CompileSQL(strAreaPath).Equals(string.Empty))
                {
                    strAreaPath = strAreaPath.Substring(0, strAreaPath.Length - 1);
                    strSql = strSql + " AND CUSTOMREPORTS_VIEW.AREACODE_ID IN (" + strAreaPath + ")";
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.AREACODE_ID IN (" + strAreaPath + ")";
                    sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.AREACODE_ID IN (" + strAreaPath + ")";
                    sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.AREACODE_ID IN (" + strAreaPath + ")";
                    strPopSql3 = strPopSql3 + " AND  ExpeditingView.AREACODE_ID IN (" + strAreaPath + ")";
                }
                foreach (TreeListNode node in xtlDocStatus.Nodes)
                {
                    // Document status nodes are read only when oDsTaskStatus has a table with
                    // rows, and a node whose ICHK is null or empty is skipped rather than
                    // converted.
                    if (oDsTaskStatus != null && oDsTaskStatus.Tables.Count > 0 && oDsTaskStatus.Tables[0].Rows.Count > 0)
                    {
                        if (node.GetValue("ICHK") != null && node.GetValue("ICHK").ToString() != string.Empty)
                        {
                            if (Convert.ToInt32(node.GetValue("ICHK").ToString()) == 1)
                            {
                                // Status values are integers written with the invariant culture
                                // and without quotes, unlike the other lists; checked statuses 1
                                // and 3 yield "1,3," before trimming.
                                stDocStusCode = stDocStusCode + Convert.ToInt32(node.GetValue("STATUS").ToString()).ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
                            }
                        }
                    }
                }
                if (oTools.CompileSQL(stDocStusCode) != "")
                {
                    stDocStusCode = stDocStusCode.Substring(0, stDocStusCode.Length - 1);
                    strSql = strSql + " AND CUSTOMREPORTS_VIEW.STATUS IN (" + stDocStusCode + ") ";
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.STATUS IN (" + stDocStusCode + ") ";
                    sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.STATUS IN (" + stDocStusCode + ") ";
                    sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.STATUS IN (" + stDocStusCode + ") ";
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.STATUS IN (" + stDocStusCode + ") ";
                }
                // The forecast filter applies only when both pickers are checked; one checked
                // picker alone adds nothing.
                if (dtpSchStartDate.Checked == true && dtpSchEndDate.Checked == true)
                {
                    // Dates are written as yyyy/MM/dd text with en-US formatting, the start padded
                    // to 00:00:00 and the end to 23:59:59, so a single picked day covers the whole
                    // day. The comparison below parses these strings back with Convert.ToDateTime.
                    strSESD = dtpSchStartDate.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00";
                    strSEED = dtpSchEndDate.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59";
                    // Picking the same day for both passes, because the end time is later than the
                    // start time. An end before the start throws, and the catch turns that into a
                    // -1 return with the message in sErr.
                    if (Convert.ToDateTime(strSESD) <= Convert.ToDateTime(strSEED))
                    {
                        // The start bound is tested against FORECAST_START_DATE and the end bound
                        // against FORECAST_FINISH_DATE, so a row must both start and finish inside
                        // the range.
                        strSql = strSql + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + strSESD + "'AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + strSEED + "'";
                        strPopSql4 = strPopSql4 + "AND DOCUMENT_ALL_REV.FORECAST_START_DATE >= N'" + strSESD + "'AND DOCUMENT_ALL_REV.FORECAST_FINISH_DATE <= N'" + strSEED + "'";
                        sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + strSESD + "'AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + strSEED + "'";
                        sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + strSESD + "'AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + strSEED + "'";
                        strPopSql3 = strPopSql3 + "AND ExpeditingView.FORECAST_START_DATE >= N'" + strSESD + "'AND ExpeditingView.FORECAST_FINISH_DATE <= N'" + strSEED + "'";
                    }
                    else
                    {
                        // GetMessage takes the message text and a number; its result becomes the
                        // exception message that the catch copies into sErr.
                        throw (new Exception(oTools.GetMessage("Forecasted Start Date must be less than Forecasted End Date", 210007, false)));
                    }
                }
                // Released-on range: BETWEEN on RELEASED_ON_DOC, with the same day padding, the
                // same order check and the same rule that both pickers must be checked.
                if (dtpReleasedOnFrm.Checked == true && dtpReleasedTo.Checked == true)
                {
                    strRONFD = dtpReleasedOnFrm.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00";
                    strRONTD = dtpReleasedTo.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59";
                    if (Convert.ToDateTime(strRONFD) <= Convert.ToDateTime(strRONTD))
                    {
                        strSql = strSql + "AND CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN N'" + strRONFD + "'AND N'" + strRONTD + "'";
                        strPopSql4 = strPopSql4 + "AND DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN N'" + strRONFD + "'AND N'" + strRONTD + "'";
                        sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN N'" + strRONFD + "'AND N'" + strRONTD + "'";
                        sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN N'" + strRONFD + "'AND N'" + strRONTD + "'";
                        strPopSql3 = strPopSql3 + "AND ExpeditingView.RELEASED_ON_DOC BETWEEN N'" + strRONFD + "'AND N'" + strRONTD + "'";
                    }
                    else
                    {
                        throw (new Exception(oTools.GetMessage("Released On : From Date must be less than Released On : To Date", 210007, false)));
                    }
                }
                if (dtpReceiveBackFrmDate.Checked == true && dtpReceivedTo.Checked == true)
                {
                    // Reuses strRONFD and strRONTD for the received-back range; the released-on
                    // values were already appended above, so overwriting them here changes no text
                    // already written.
                    strRONFD = dtpReceiveBackFrmDate.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00";
                    strRONTD = dtpReceivedTo.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59";
                    if (Convert.ToDateTime(strRONFD) <= Convert.ToDateTime(strRONTD))
                    {
                        strSql = strSql + "AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC BETWEEN N'" + strRONFD + "'AND N'" + strRONTD + "'";
                        strPopSql4 = strPopSql4 + "AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC BETWEEN N'" + strRONFD + "'AND N'" + strRONTD + "'";
                        sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC BETWEEN N'" + strRONFD + "'AND N'" + strRONTD + "'";
                        sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC BETWEEN N'" + strRONFD + "'AND N'" + strRONTD + "'";
                        strPopSql3 = strPopSql3 + "AND ExpeditingView.RECIVE_BACK_ON_DOC BETWEEN N'" + strRONFD + "'AND N'" + strRONTD + "'";
                    }
                    else
                    {
                        throw (new Exception(oTools.GetMessage(" Received Back : From Date must be less than Received Back : To Date", 210007, false)));
                    }
                }
                // Three parallel OR groups for the status options: strWhereVal for
                // CUSTOMREPORTS_VIEW in the main and IDOC_ID queries, strWhereVal1 for
                // ExpeditingView as a subquery over customreports_view, and strWhereVal2 for
                // DOCUMENT_ALL_REV. Each later option ORs its condition onto whatever earlier
                // options wrote.
                string strWhereVal = string.Empty;
                string strWhereVal1 = string.Empty;
                string strWhereVal2 = string.Empty;
                #region chkCustomerSch
                // Customer-schedule option: IS_CUST_SCH = 1 with STATUS 2 and no approval status
                // code. Being first, it assigns the groups rather than ORing into them.
                if (chkCustomerSch.Checked)
                {
                    strWhereVal2 = " (DOCUMENT_ALL_REV.IS_CUST_SCH = 1 AND DOCUMENT_ALL_REV.STATUS = 2 AND DOCUMENT_ALL_REV.APP_STAT_CODE IS NULL) ";
                    strWhereVal = " (CUSTOMREPORTS_VIEW.IS_CUST_SCH = 1 AND CUSTOMREPORTS_VIEW.STATUS = 2 AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IS NULL) ";
                    strWhereVal1 = " IS_CUST_SCH = 1 AND STATUS = 2 AND APP_STAT_CODE IS NULL ";
                    // The ExpeditingView form opens "ExpeditingView.idoc_id in (select idoc_id
                    // from customreports_view where" and leaves that parenthesis open; later
                    // options OR into the subquery's WHERE, and the closing parenthesis is added
                    // when the group is applied.
                    strWhereVal1 = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + strWhereVal1;
                }
                #endregion

                #region chkPendCustApp
                // Pending customer approval: DOC_STATUS 1 with no received-back date. It is ORed
                // in when an earlier option already started a group; otherwise it starts the
                // group, and for ExpeditingView it also opens the subquery.
                if (chkPendCustApp.Checked)
                {
                    if (strWhereVal2 != string.Empty)
                        strWhereVal2 += " OR (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC IS NULL)";
                    else
                        strWhereVal2 = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC IS NULL)";

                    if (strWhereVal != string.Empty)
                        strWhereVal += " OR (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC IS NULL)";
                    else
                        strWhereVal = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC IS NULL)";

                    // For ExpeditingView the ORed condition lands inside the already-open
                    // subquery, so it filters customreports_view rows whose idoc_id is then
                    // matched, not ExpeditingView columns directly.
                    if (strWhereVal1 != string.Empty)
                        strWhereVal1 += " OR (DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL)";
                    else
                    {
                        strWhereVal1 = " DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL";
                        strWhereVal1 = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + strWhereVal1;
                    }
                }
                #endregion

                #region chkDocPendingForReSub
                // Pending resubmission: a revision above 0 with DOC_STATUS 0, an approval status
                // code and a received-back date, combined with the earlier groups in the same way.
                if (chkDocPendingForReSub.Checked)
                {
                    if (strWhereVal2 != string.Empty)
                        strWhereVal2 += " OR (DOCUMENT_ALL_REV.REVISION_NO > 0 AND DOCUMENT_ALL_REV.DOC_STATUS = 0 AND DOCUMENT_ALL_REV.APP_STAT_CODE IS NOT NULL AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC IS NOT NULL )";
                    else
                        strWhereVal2 = " (DOCUMENT_ALL_REV.REVISION_NO > 0 AND DOCUMENT_ALL_REV.DOC_STATUS = 0 AND DOCUMENT_ALL_REV.APP_STAT_CODE IS NOT NULL AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC IS NOT NULL )";

                    if (strWhereVal != string.Empty)
                        strWhereVal += " OR (CUSTOMREPORTS_VIEW.REVISION_NO > 0 AND CUSTOMREPORTS_VIEW.DOC_STATUS = 0 AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IS NOT NULL AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC IS NOT NULL )";
                    else
                        strWhereVal = " (CUSTOMREPORTS_VIEW.REVISION_NO > 0 AND CUSTOMREPORTS_VIEW.DOC_STATUS = 0 AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IS NOT NULL AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC IS NOT NULL )";

                    if (strWhereVal1 != string.Empty)
                        strWhereVal1 += " OR (REVISION_NO > 0 AND DOC_STATUS = 0 AND APP_STAT_CODE IS NOT NULL AND RECIVE_BACK_ON_DOC IS NOT NULL)";
                    else
                    {
                        strWhereVal1 = " REVISION_NO > 0 AND DOC_STATUS = 0 AND APP_STAT_CODE IS NOT NULL AND RECIVE_BACK_ON_DOC IS NOT NULL";
                        strWhereVal1 = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + strWhereVal1;
                    }
                }
                #endregion

                #region chkAgeingDays-optPending
                // Ageing filter, used only with the pending option. It ORs a released-on date
                // condition for DOC_STATUS 1 rows that have no received-back date.
                if (chkAgeingDays.Checked)
                {
                    if (optPending.Checked)
                    {
                        // On an ORACLE database the ageing option adds nothing to any group.
                        if (oTools.DB_Type != Enumerators.ControlData.DatabaseType.ORACLE)
                        {
                            // Only a from date checked: RELEASED_ON_DOC on or after that day's
                            // 00:00:00.
                            if (dtpAgeingFrom.Checked && !dtpAgeingToDate.Checked)
                            {
                                strFormDate = dtpAgeingFrom.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00";

                                if (strWhereVal2 != string.Empty)
                                    strWhereVal2 = strWhereVal2 + " OR (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC >=  N'" + strFormDate + "') )";
                                else
                                    strWhereVal2 = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC >=  N'" + strFormDate + "') )";

                                if (strWhereVal != string.Empty)
                                    strWhereVal = strWhereVal + " OR (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC >=  N'" + strFormDate + "') )";
                                else
                                    strWhereVal = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC >=  N'" + strFormDate + "') )";

                                if (strWhereVal1 != string.Empty)
                                    strWhereVal1 = strWhereVal1 + " OR (DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC >=  N'" + strFormDate + "') )";
                                else
                                {
                                    strWhereVal1 = " DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC >=  N'" + strFormDate + "') ";
                                    strWhereVal1 = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + strWhereVal1;
                                }
                            }
                            else if (dtpAgeingToDate.Checked && !dtpAgeingFrom.Checked)
                            {
                                // Only a to date checked: RELEASED_ON_DOC on or before that day's
                                // 23:59:59.
                                strToDate = dtpAgeingToDate.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59";

                                if (strWhereVal2 != string.Empty)
                                    strWhereVal2 = strWhereVal2 + " OR (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC <=  N'" + strToDate + "') )";
                                else
                                    strWhereVal2 = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC <=  N'" + strToDate + "') )";

                                if (strWhereVal != string.Empty)
                                    strWhereVal = strWhereVal + " OR (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC <=  N'" + strToDate + "') )";
                                else
                                    strWhereVal = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC <=  N'" + strToDate + "') )";

                                if (strWhereVal1 != string.Empty)
                                    strWhereVal1 = strWhereVal1 + " OR (DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC <=  N'" + strToDate + "') )";
                                else
                                {
                                    strWhereVal1 = " DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC <=  N'" + strToDate + "')";
                                    strWhereVal1 = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + strWhereVal1;
                                }
                            }
                            else if (dtpAgeingFrom.Checked && dtpAgeingToDate.Checked)
                            {
                                // Both dates checked: a BETWEEN range on RELEASED_ON_DOC.
                                strFormDate = dtpAgeingFrom.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00";
                                strToDate = dtpAgeingToDate.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59";

                                // The order check runs before any text is written, so an end
                                // before the start throws instead of leaving a half-built group.
                                if (Convert.ToDateTime(strFormDate) <= Convert.ToDateTime(strToDate))
                                {
                                    if (strWhereVal2 != string.Empty)
                                        strWhereVal2 = strWhereVal2 + " OR (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "') )";
                                    else
                                        strWhereVal2 = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "') )";

                                    if (strWhereVal != string.Empty)
                                        strWhereVal = strWhereVal + " OR (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "') )";
                                    else
                                        strWhereVal = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "') )";

                                    if (strWhereVal1 != string.Empty)
                                        strWhereVal1 = strWhereVal1 + " OR (DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "') )";
                                    else
                                    {
                                        strWhereVal1 = " DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "')";
                                        strWhereVal1 = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + strWhereVal1;
                                    }
                                }
                                else
                                {
                                    throw (new Exception(oTools.GetMessage(" Ageing Days Form Date must be less than Ageing Days To Date", 210007, false)));
                                }
                            }
                            else if (!dtpAgeingFrom.Checked && !dtpAgeingToDate.Checked)
                            {
                                // With neither picker checked the branch still reads both pickers'
                                // current values and filters between them, the same as the
                                // both-checked case including the order check.
                                strFormDate = dtpAgeingFrom.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00";
                                strToDate = dtpAgeingToDate.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59";

                                if (Convert.ToDateTime(strFormDate) <= Convert.ToDateTime(strToDate))
                                {
                                    if (strWhereVal2 != string.Empty)
                                        strWhereVal2 = strWhereVal2 + " OR (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "') )";
                                    else
                                        strWhereVal2 = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "') )";

                                    if (strWhereVal != string.Empty)
                                        strWhereVal = strWhereVal + " OR (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "') )";
                                    else
                                        strWhereVal = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "') )";

                                    if (strWhereVal1 != string.Empty)
                                        strWhereVal1 = strWhereVal1 + " OR (DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "') )";
                                    else
                                    {
                                        strWhereVal1 = " DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC BETWEEN  N'" + strFormDate + "' AND  N'" + strToDate + "')";
                                        strWhereVal1 = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + strWhereVal1;
                                    }
                                }
                                else
                                {
                                    throw (new Exception(oTools.GetMessage(" Ageing Days Form Date must be less than Ageing Days To Date", 210007, false)));
                                }
                            }
                        }
                    }
                }
                #endregion

                #region ChkShowAllRev
                // The DOCUMENT_ALL_REV group is applied only when all revisions are shown, which
                // is the only path that returns that query. It is wrapped in parentheses so its
                // ORs stay apart from the ANDed filters.
                if (chkShowAllRev.Checked)
                {
                    if (strWhereVal2 != string.Empty)
                    {
                        strWhereVal2 = "(" + strWhereVal2 + ")";
                        strPopSql4 = strPopSql4 + " AND " + strWhereVal2;
                    }
                }
                #endregion
                // Wrapping matters: AND binds tighter than OR, so without the parentheses "... AND
                // x OR y" would let y match rows outside every other filter.
                if (strWhereVal != string.Empty)
                {
                    strWhereVal = "(" + strWhereVal + ")";
                    strSql = strSql + " AND " + strWhereVal;
                    sSql1 = sSql1 + " AND " + strWhereVal;
                    sSql2 = sSql2 + " AND " + strWhereVal;
                }
                if (strWhereVal1 != string.Empty)
                {
                    // Adds one parenthesis to open the group and two to close both the subquery
                    // and the group: " ExpeditingView.idoc_id in (select ... where X OR (Y)"
                    // becomes "( ExpeditingView.idoc_id in (select ... where X OR (Y)))".
                    strWhereVal1 = "(" + strWhereVal1 + "))";
                    // Only ExpeditingView takes this group; the main, IDOC_ID and DOCUMENT_ALL_REV
                    // bases received theirs above.
                    strPopSql3 = strPopSql3 + " AND " + strWhereVal1;
                }
                // The current date text from oTools.GetDate is embedded as a literal in the
                // delayed filter, so the database compares against that value rather than its own
                // clock.
                string cur_date = "";
                oTools.GetDate(ref cur_date, ref sErr);
                if (chkIsDelayed.Checked)
                {
                    // Delayed means the forecast finish is before the current date and STATUS is
                    // not 4. The same text goes to the main and IDOC_ID queries, while the other
                    // two bases get copies with their own table prefix.
                    strNoRows = " AND (( N'" + cur_date + "') >(CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE)AND CUSTOMREPORTS_VIEW.STATUS <>4)";
                    strSql = strSql + strNoRows;
                    strPopSql4 = strPopSql4 + " AND(( N'" + cur_date + "') >(DOCUMENT_ALL_REV.FORECAST_FINISH_DATE)AND DOCUMENT_ALL_REV.STATUS <>4)";
                    sSql1 = sSql1 + strNoRows;
                    sSql2 = sSql2 + strNoRows;
                    strPopSql3 = strPopSql3 + " AND(( N'" + cur_date + "') >(ExpeditingView.FORECAST_FINISH_DATE)AND ExpeditingView.STATUS <>4)";
                }
                if (rptLinkedDoc.Checked)
                {
                    // Linked documents: LINK_TYPE 0, or a null LINK_TYPE together with a task
                    // document number. AND binds before OR, so only the null branch requires
                    // DOC_NO_TSK.
                    strPopSql1 = " AND (CUSTOMREPORTS_VIEW.LINK_TYPE=0 OR CUSTOMREPORTS_VIEW.LINK_TYPE IS NULL AND CUSTOMREPORTS_VIEW.DOC_NO_TSK IS NOT NULL)   ";
                    strSql = strSql + strPopSql1;
                    strPopSql4 = strPopSql4 + " AND (DOCUMENT_ALL_REV.LINK_TYPE=0 OR DOCUMENT_ALL_REV.LINK_TYPE IS NULL AND DOCUMENT_ALL_REV.DOC_NO_TSK IS NOT NULL)  ";
                    sSql1 = sSql1 + strPopSql1;
                    sSql2 = sSql2 + strPopSql1;
                    // On ExpeditingView the DOC_NO_TSK test is left out, so any row with LINK_TYPE
                    // 0 or null passes.
                    strPopSql3 = strPopSql3 + " AND (ExpeditingView.LINK_TYPE=0 OR ExpeditingView.LINK_TYPE IS NULL ) ";
                }
                // Referenced documents: LINK_TYPE 1 only, on all five bases.
                if (rptReffDoc.Checked)
                {
                    strPopSql2 = " AND CUSTOMREPORTS_VIEW.LINK_TYPE=1";
                    strSql = strSql + strPopSql2;
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.LINK_TYPE=1";
                    sSql1 = sSql1 + strPopSql2;
                    sSql2 = sSql2 + strPopSql2;
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.LINK_TYPE=1";
                }
                // Choosing both link kinds adds no link-type condition; each query keeps the text
                // built so far.
                if (rptLRBoth.Checked)
                {
                    strSql = strSql ?? "";
                    strPopSql4 = strPopSql4 ?? "";
                    sSql1 = sSql1 ?? "";
                    sSql2 = sSql2 ?? "";
                    strPopSql3 = strPopSql3 ?? "";
                }

                #region Documents Task

                // Document tasks only: IS_DOCUMENTTASK = 1 on all five bases.
                if (rptDocTask.Checked)
                {
                    strDocTask = " AND CUSTOMREPORTS_VIEW.IS_DOCUMENTTASK = 1 ";
                    strSql = strSql + strDocTask;
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.IS_DOCUMENTTASK = 1 ";
                    sSql1 = sSql1 + strDocTask;
                    sSql2 = sSql2 + strDocTask;
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.IS_DOCUMENTTASK = 1 ";
                }
                #endregion

                #region Non Documents Task
                // Non-document tasks only: IS_DOCUMENTTASK = 0 on all five bases.
                if (rptNonDocTask.Checked)
                {
                    strNonDocTask = " AND CUSTOMREPORTS_VIEW.IS_DOCUMENTTASK = 0 ";
                    strSql = strSql + strNonDocTask;
                    strPopSql4 = strPopSql4 + " AND DOCUMENT_ALL_REV.IS_DOCUMENTTASK = 0 ";
                    sSql1 = sSql1 + strNonDocTask;
                    sSql2 = sSql2 + strNonDocTask;
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.IS_DOCUMENTTASK = 0 ";
                }
                #endregion


                #region Both Documents Task and Non Documents Task
                // Both task kinds: no IS_DOCUMENTTASK condition is added.
                if (rptBothDocNonDocTask.Checked)
                {
                    strSql = strSql ?? "";
                    strPopSql4 = strPopSql4 ?? "";
                    sSql1 = sSql1 ?? "";
                    sSql2 = sSql2 ?? "";
                    strPopSql3 = strPopSql3 ?? "";
                }
                #endregion

                // strSql always holds the main query at this point, so checking this option is
                // enough to start the sSql3 wrapper.
                if (chkDocNDBS.Checked)
                {
                    if (!strSql.Equals(string.Empty))
                    {
                        // The text is unbalanced: it closes a FROM ( that is opened later when
                        // strSql is wrapped, filters the wrapped rows on stage type 3, and leaves
                        // its TASK_ID IN ( subquery open for the plan conditions or a bare closing
                        // parenthesis.
                        sSql3 = ")A WHERE A.STAGE_TYPE=3 AND TASK_ID IN  "
                            + "(SELECT TASK_ID FROM vPlanningTemplate WHERE STAGE_TYPE=2 "
                            + "AND COMP_DATE<PLAN_DATE ";
                    }
                }

                // Each plan-template node may carry plan and completion date ranges for one stage.
                // Its conditions are ANDed onto strDescSql, so a task has to satisfy every
                // configured stage at once.
                foreach (TreeListNode node in xtlProjectPlanTemp.Nodes)
                {
                    string strDateVal = string.Empty;
                    string strStageName = string.Empty;
                    // The stage name is matched as a quoted Unicode literal inside each condition
                    // built for this node.
                    strStageName = oTools.CompileSQL(node.GetValue("STAGE_NAME").ToString());
                    string strPDFromDate = oTools.CompileSQL(node.GetValue("PLAN_DATE_FROM").ToString());
                    if (!strPDFromDate.Equals(string.Empty))
                    {
                        // Dates are rewritten as yyyy-MM-dd with a 00:00:00:000 start or
                        // 23:59:59:999 end suffix. An empty cell leaves the variable empty, which
                        // is how the branches below tell which bounds were given.
                        strPDFD = Convert.ToDateTime(strPDFromDate).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00:000";
                    }
                    string strPDToDate = oTools.CompileSQL(node.GetValue("PLAN_DATE_TO").ToString());
                    if (!strPDToDate.Equals(string.Empty))
                    {
                        strPDTD = Convert.ToDateTime(strPDToDate).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59:999";
                    }
                    string strCDFromDate = oTools.CompileSQL(node.GetValue("COMP_DATE_FROM").ToString());
                    if (!strCDFromDate.Equals(string.Empty))
                    {
                        strCPFD = Convert.ToDateTime(strCDFromDate).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00:000";
                    }
                    string strCDToDate = oTools.CompileSQL(node.GetValue("COMP_DATE_TO").ToString());
                    if (!strCDToDate.Equals(string.Empty))
                    {
                        strCPTD = Convert.ToDateTime(strCDToDate).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59:999";
                    }
                    // The chain covers ten of the sixteen bound combinations; the rest, such as a
                    // plan from date with only a completion to date, or no bounds at all, add
                    // nothing for this node. PLAN_DATE, COMP_DATE and STAGE_NAME are read from
                    // vPlanningTemplate, the table each of these conditions runs against.
                    if (!strPDFD.Equals(string.Empty) && strPDTD.Equals(string.Empty) && strCPFD.Equals(string.Empty) && strCPTD.Equals(string.Empty))
                    {
                        strDateVal = "(PLAN_DATE >=  N'" + strPDFD + "' AND STAGE_NAME=  N'" + strStageName + "')";
                        if (!strDescSql.Equals(string.Empty))
                        {
                            strDescSql = strDescSql + " AND " + strDateVal;
                        }
                        else
                        {
                            strDescSql = strDateVal;
                        }

                    }
                    else if (strPDFD.Equals(string.Empty) && !strPDTD.Equals(string.Empty) && strCPFD.Equals(string.Empty) && strCPTD.Equals(string.Empty))
                    {
                        strDateVal = "(PLAN_DATE <=  N'" + strPDTD + "' AND STAGE_NAME=  N'" + strStageName + "')";
                        if (!strDescSql.Equals(string.Empty))
                        {
                            strDescSql = strDescSql + " AND " + strDateVal;
                        }
                        else
                        {
                            strDescSql = strDateVal;
                        }
                    }
                    else if (strPDFD.Equals(string.Empty) && strPDTD.Equals(string.Empty) && !strCPFD.Equals(string.Empty) && strCPTD.Equals(string.Empty))
                    {
                        strDateVal = "(COMP_DATE >=  N'" + strCPFD + "' AND STAGE_NAME=  N'" + strStageName + "')";
                        if (!strDescSql.Equals(string.Empty))
                        {
                            strDescSql = strDescSql + " AND " + strDateVal;
                        }
                        else
                        {
                            strDescSql = strDateVal;
                        }
                    }
                    else if (strPDFD.Equals(string.Empty) && strPDTD.Equals(string.Empty) && strCPFD.Equals(string.Empty) && !strCPTD.Equals(string.Empty))
                    {
                        strDateVal = "(COMP_DATE <=  N'" + strCPTD + "' AND STAGE_NAME=  N'" + strStageName + "')";
                        if (!strDescSql.Equals(string.Empty))
                        {
                            strDescSql = strDescSql + " AND " + strDateVal;
                        }
                        else
                        {
                            strDescSql = strDateVal;
                        }

                    }
                    else if (!strPDFD.Equals(string.Empty) && !strPDTD.Equals(string.Empty) && !strCPFD.Equals(string.Empty) && !strCPTD.Equals(string.Empty))
                    {
                        // All four bounds: two BETWEEN ranges, each repeating the stage-name
                        // match.
                        strDateVal = "(PLAN_DATE BETWEEN  N'" + strPDFD + "' AND  N'" + strPDTD + "' AND STAGE_NAME=  N'" + strStageName + "')" + " AND " + "(COMP_DATE BETWEEN  N'" + strCPFD + "' AND  N'" + strCPTD + "' AND STAGE_NAME=  N'" + strStageName + "')";
                        if (!strDescSql.Equals(string.Empty))
                        {
                            strDescSql = strDescSql + " AND " + strDateVal;
                        }
                        else
                        {
                            strDescSql = strDateVal;
                        }
                    }
                    else if (!strPDFD.Equals(string.Empty) && !strPDTD.Equals(string.Empty) && strCPFD.Equals(string.Empty) && strCPTD.Equals(string.Empty))
                    {
                        strDateVal = "(PLAN_DATE BETWEEN  N'" + strPDFD + "' AND  N'" + strPDTD + "' AND STAGE_NAME=  N'" + strStageName + "')";
                        if (!strDescSql.Equals(string.Empty))
                        {
                            strDescSql = strDescSql + "AND" + strDateVal;
                        }
                        else
                        {
                            strDescSql = strDateVal;
                        }
                    }
                    else if (!strPDFD.Equals(string.Empty) && strPDTD.Equals(string.Empty) && !strCPFD.Equals(string.Empty) && !strCPTD.Equals(string.Empty))
                    {
                        // Plan from date with a full completion range: an open-ended plan test
                        // plus a completion BETWEEN.
                        strDateVal = "(PLAN_DATE >=  N'" + strPDFD + "' AND STAGE_NAME=  N'" + strStageName + "')" + " AND " + "(COMP_DATE BETWEEN  N'" + strCPFD + "' AND  N'" + strCPTD + "' AND STAGE_NAME=  N'" + strStageName + "')";
                        if (!strDescSql.Equals(string.Empty))
                        {
                            strDescSql = strDescSql + " AND " + strDateVal;
                        }
                        else
                        {
                            strDescSql = strDateVal;
                        }

                    }
                    else if (!strPDFD.Equals(string.Empty) && !strCPFD.Equals(string.Empty) && strPDTD.Equals(string.Empty) && strCPTD.Equals(string.Empty))
                    {
                        strDateVal = "(PLAN_DATE >=  N'" + strPDFD + "' AND STAGE_NAME=  N'" + strStageName + "')" + " AND " + "(COMP_DATE >=  N'" + strCPFD + "' AND STAGE_NAME=  N'" + strStageName + "')";
                        if (!strDescSql.Equals(string.Empty))
                        {
                            strDescSql = strDescSql + " AND " + strDateVal;
                        }
                        else
                        {
                            strDescSql = strDateVal;
                        }
                    }
                    else if (!strPDTD.Equals(string.Empty) && !strCPTD.Equals(string.Empty) && strPDFD.Equals(string.Empty) && strCPFD.Equals(string.Empty))
                    {
                        strDateVal = "(PLAN_DATE <=  N'" + strPDTD + "' AND STAGE_NAME=  N'" + strStageName + "')" + " AND " + "(COMP_DATE <=  N'" + strCPTD + "' AND STAGE_NAME=  N'" + strStageName + "')";
                        if (!strDescSql.Equals(string.Empty))
                        {
                            strDescSql = strDescSql + " AND " + strDateVal;
                        }
                        else
                        {
                            strDescSql = strDateVal;
                        }

                    }
                    else if (strPDFD.Equals(string.Empty) && strPDTD.Equals(string.Empty) && !strCPFD.Equals(string.Empty) && !strCPTD.Equals(string.Empty))
                    {
                        strDateVal = " (COMP_DATE BETWEEN  N'" + strCPFD + "' AND  N'" + strCPTD + "' AND STAGE_NAME=  N'" + strStageName + "')";
                        if (!strDescSql.Equals(string.Empty))
                        {
                            strDescSql = strDescSql + " AND " + strDateVal;
                        }
                        else
                        {
                            strDescSql = strDateVal;
                        }
                    }

                    // These variables are declared outside the loop and cleared here; otherwise a
                    // date from one node would count as a bound for the next node's stage.
                    strPDFD = "";
                    strPDTD = "";
                    strCPFD = "";
                    strCPTD = "";
                    strStageName = "";
                }
                // Combines the plan conditions with the sSql3 wrapper in three ways: both present,
                // only the plan conditions, or only the wrapper. With neither, strSql is left
                // unwrapped.
                if (!strDescSql.Equals(string.Empty) && !sSql3.Equals(string.Empty))
                {
                    sSql3 = sSql3 + " AND " + strDescSql + ")";
                    // With both, the main query becomes "SELECT A.* FROM (main)A WHERE
                    // A.STAGE_TYPE=3 AND TASK_ID IN (SELECT TASK_ID FROM vPlanningTemplate WHERE
                    // STAGE_TYPE=2 AND COMP_DATE<PLAN_DATE AND conditions)", the final parenthesis
                    // coming from the line above.
                    strSql = "SELECT A.* FROM (" + strSql + sSql3;
                    // ExpeditingView gets the same TASK_ID subquery but without the stage-type-3
                    // test that the main query's wrapper adds.
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.TASK_ID IN(SELECT TASK_ID FROM vPlanningTemplate WHERE  STAGE_TYPE=2 AND COMP_DATE < PLAN_DATE AND " + strDescSql + " ) ";
                }
                else if (sSql3.Equals(string.Empty) && !strDescSql.Equals(string.Empty))
                {
                    // Only plan conditions: the main query is wrapped as A and kept to tasks that
                    // have a vPlanningTemplate row meeting every condition.
                    strSql = "SELECT A.* FROM (" + strSql + ") A WHERE TASK_ID IN(SELECT TASK_ID FROM  vPlanningTemplate WHERE " + strDescSql + ")";
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.TASK_ID IN(SELECT TASK_ID FROM vPlanningTemplate WHERE " + strDescSql + ")";
                }
                else if (!sSql3.Equals(string.Empty) && strDescSql.Equals(string.Empty))
                {
                    // Only the wrapper: the trailing parenthesis closes the TASK_ID IN ( that
                    // sSql3 left open.
                    strSql = " SELECT A.* FROM (" + strSql + sSql3 + ")";
                    strPopSql3 = strPopSql3 + " AND ExpeditingView.TASK_ID IN(SELECT TASK_ID FROM vPlanningTemplate WHERE STAGE_TYPE=2 AND COMP_DATE<PLAN_DATE ) ";
                }
                // Showing all revisions takes precedence over every other path and returns the
                // DOCUMENT_ALL_REV query; sSql1 and sSql2 keep their filtered text.
                if (chkShowAllRev.Checked == true)
                {
                    // rsSql started empty, so this yields just the DOCUMENT_ALL_REV text, with no
                    // ORDER BY.
                    rsSql = rsSql + strPopSql4;
                    intRetVal = 1;
                    return intRetVal;
                }
                // Showing old revisions returns the ExpeditingView query and blanks sSql1 and
                // sSql2, so the caller receives no IDOC_ID queries on this path.
                if (chkShowOldRevision.Checked == true)
                {
                    sSql1 = "";
                    sSql2 = "";
                    rsSql = rsSql + strPopSql3;
                    intRetVal = 1;
                    return intRetVal;
                }
                // From here the main query is returned alone; clearing strPopSql3 keeps the
                // concatenations below from adding ExpeditingView text.
                strPopSql3 = "";
                // A wrapped query exposes only the alias A, so its sort key must be A.SLNO; the
                // test looks for the text A.* that each wrapping adds.
                if (!strSql.Contains("A.*"))
                {
                    // rsSql is empty here, so the result is the main query with the sort clause
                    // appended straight after its last filter.
                    rsSql = rsSql + strSql + strPopSql3 + "ORDER BY CUSTOMREPORTS_VIEW.SLNO";
                }
                else
                {
                    rsSql = rsSql + strSql + strPopSql3 + "ORDER BY A.SLNO";
                }
                intRetVal = 1;
            }
            catch (Exception eX)
            {
                // Logging has its own try so that a failure while logging cannot replace the
                // original error; that second exception is discarded.
                try
                {
                    oTools.ErrorLog(eX.ToString(), eX.Message, "", this.Name, "Reports");
                }
                catch
                { }
                // Callers see -1 with the exception message in sErr. rsSql is still empty, since
                // it is written only just before a successful return, while sSql1 and sSql2 may
                // hold partly filtered text.
                intRetVal = -1;
                sErr = eX.Message;
            }
            // Reached after the default main-query path or after the catch; the all-revisions and
            // old-revision paths return earlier.
            return intRetVal;
        }//end of Search()
    }
}

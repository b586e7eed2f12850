/*
 * Builds a task-based custom report by running the query returned by Search, narrowing and
 * reshaping it in SQL according to the report option flags, and then enriching each result row in
 * memory. The in-memory steps add custom properties, submission and response-due dates, status
 * texts and genealogy level columns, and the result goes with the template mapping to
 * MappingToExeclShowInGrid. All data flows through one DataSet, oDs: table 0 holds the report
 * rows, and the later tables (first submission, latest submission, previous revisions) are read by
 * position. Class fields steer the work, chiefly the Show* flags, WFDetails, sSubmission and
 * oDsWBS, and the shared oTools helper, which runs SQL and supplies the date format. Order matters
 * throughout: Search comes before any SQL is built, the mapping query before the flags taken from
 * it, REPORT_TEMP_IDS staging before each CollectCustomProperty call, and column creation before
 * the row loops that fill those columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing.Printing;
using WSecurity;
using Masters;
using Utilities;
using Document;
using RevisionManagement;
using SpreadsheetGear;
using Nucleus_GateWay;
using Workflow;
using LevelManager;


namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        #region Methods

        /// <summary>
        /// oDsCriteria is the search criteria set. When the WBS path has rows, its table 0 must
        /// contain a row whose PARM_NAME is 'Attachment Mode', because that row is indexed without
        /// a length check. iTemplate_ID selects the report template; zero or a negative value means
        /// no template, which forces both the CHAR and LEVEL handling on. Nothing is returned: the
        /// outcome is either a call to MappingToExeclShowInGrid or a message box.
        /// </summary>
        private void TaskBasedReport(System.Data.DataSet oDsCriteria, int iTemplate_ID)
        {

            // Holds the status code of the latest helper call. A value of 1 means success, and the
            // final check after the finally block reads it together with sErrorMsg.
            int i = 1;
            string sErrorMsg = "";
            DataSet oDs = new DataSet();
            int iSelDocID = 0;
            // iLinkType and iAgingDays are reused for every row inside the loops below. Each row
            // that uses them overwrites them first, so no value carries from one row into the
            // next.
            int? iLinkType = null;
            // This flag stays true only when Search produced both sWhere1 and sWhere2. It then
            // selects the detailed enrichment path; otherwise the shorter branch near the end is
            // used.
            bool bWBSSelected = true;
            int? iAgingDays = null;
            string[] saSQLNative = new string[1];
            string[] saSQL = new string[2];
            string[] saExecSQL = new string[2];
            string sWhere = string.Empty;
            string sWhere1 = string.Empty;
            string sWhere2 = string.Empty;
            string sWhere3 = string.Empty;
            DataSet oDsDO = new DataSet();
            DataSet oDsDOTemp = new DataSet();
            string sWFValues = string.Empty;
            string[] sSearchResult;
            string[] sLevel = null;
            string[] sLevel2 = null;
            string[] sLevel0 = null;
            string[] sLevel02 = null;
            string sStrLevelNumber = string.Empty;
            string[] sSplitedLevels = null;
            int iLevelCount = -1;
            // Separator used to split every genealogy string into levels. Dashes are removed
            // first, so for example "x>y>z" splits into three parts.
            string[] sLevelValues = new string[] { ">" };
            string sLevelValues2 = string.Empty;
            string[] sLevelArry = null;
            string sRTFValues = string.Empty;
            List<string> oDocIds = new List<string>();
            string sDocIds = string.Empty;
            DataSet oDSCP = new DataSet();
            List<string> oFieldName = new List<string>();
            int iCharHeaderCount = 0;
            int iLevelHeaderCount = 0;
            int iExtraColumns = 0;
            int iCustomPropertyCount = 0;
            // Stays -1 unless sNoofDaysAftrRelease parses as an integer. TryParse sets it to 0
            // when parsing fails, so it cannot be relied on after a failed parse.
            int iNoOfDaysAftrRelease = -1;

            // Forcing this flag true makes the custom-property block further down depend only on
            // whether the template uses CHAR_ fields.
            CustomProperty = true;

            try
            {
                // Search fills the four where clauses and the sort list sRTFValues through ref
                // parameters. Any result other than 1 ends the report at once: the return still
                // runs the finally block, but it skips the final error message check after it.
                i = Search(ref sWhere, ref sWhere1, ref sWhere2, ref sWhere3, ref sErrorMsg, oDsCriteria, iTemplate_ID, ref sRTFValues);

                if (i != 1)
                {
                    return;
                }

                // Query slots: 0 is the main report query, 1 holds the first-submission rows, 2
                // the latest-submission rows, 3 the sWhere3 query and 4 the rule descriptions.
                // Each entry starts with the two-character prefix "*,", and oTools.GetData
                // receives the array as one batch. The later code reads Tables[1], [2] and [3] in
                // these same positions.
                string[] saSQL1 = new string[5];
                saSQL1[0] = "*," + sWhere;
                // Slot 3 is filled only when Search returned a third clause. Otherwise it stays
                // null and table 3 may be absent, which the re-submission block checks before it
                // uses table 3.
                if (sWhere3 != string.Empty)
                { saSQL1[3] = "*," + sWhere3; }
                if (sWhere1 != string.Empty && sWhere2 != string.Empty)
                {
                    saSQL1[1] = "*," + sWhere1;
                    saSQL1[2] = "*," + sWhere2;

                    // Combines released rows from the current-document table and the revision
                    // table, and sorts them by revision ascending. Selecting one document and
                    // taking row 0 therefore gives its earliest released revision, which is used
                    // as the first submission date.
                    saSQL1[1] = "*,SELECT * FROM " +
                                                 " (" +
                                                 " SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO " +
                                                 " WHERE IDOC_ID  IN " +
                                                 "  ( " + sWhere1 + " AND RELEASED_ON_DOC IS NOT NULL " +
                                                 " ) " +
                                                 " UNION" +
                                                 " SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO_REV " +
                                                 " WHERE IDOC_ID IN " +
                                                 " ( " + sWhere1 + "AND RELEASED_ON_DOC IS NOT NULL " +
                                                 " ) " +
                                                 " ) " +
                                                 " T1" +
                                                 " ORDER BY IDOC_ID,INT_REV_NO ASC ";

                    // Same union as slot 1 but sorted by revision descending, so row 0 for a
                    // document is its highest released revision. This feeds the latest submission
                    // date.
                    saSQL1[2] = "*,SELECT * FROM " +
                                               " (" +
                                               " SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO " +
                                               " WHERE IDOC_ID  IN " +
                                               "  ( " + sWhere2 + " AND RELEASED_ON_DOC IS NOT NULL " +
                                               " ) " +
                                               " UNION" +
                                               " SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO_REV " +
                                               " WHERE IDOC_ID IN " +
                                               " ( " + sWhere2 + "AND RELEASED_ON_DOC IS NOT NULL " +
                                               " ) " +
                                               " ) " +
                                               " T1" +
                                               " ORDER BY IDOC_ID,INT_REV_NO DESC ";

                }
                else
                {
                    // Without both submission queries the detailed path has no tables 1 and 2, so
                    // the simpler else branch further down is used instead.
                    bWBSSelected = false;
                }

                if (ShowAllPrevTransRevisions == true && ShowEntireWBS == false)
                {
                    // The trailing ORDER BY is removed first so that the conditions appended next
                    // land in the WHERE clause and not after the sort.
                    saSQL1[0] = saSQL1[0].Replace("ORDER BY SLNO", "");
                    // Keeps only the highest internal revision that has a released transmittal,
                    // and the next condition keeps only its latest release date. Both correlated
                    // subqueries refer to DOCUMENT_ALL_REV, so the main query from Search must
                    // select from that table under that name.
                    saSQL1[0] = saSQL1[0] + " AND INT_REV_NO=(SELECT INT_REV_NO=MAX(INT_REV_NO) FROM TRANS_DOC_DET TDD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TDD.TRANS_ID " +
                                                        " WHERE  TDD.IDOC_ID=DOCUMENT_ALL_REV.IDOC_ID  AND TM.RELEASED_ON IS NOT NULL)";

                    saSQL1[0] = saSQL1[0] + " AND RELEASED_ON_TRANS=(SELECT RELEASED_ON_TRANS=MAX(RELEASED_ON) FROM TRANS_DOC_DET TDD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TDD.TRANS_ID " +
                                                        " WHERE  TDD.IDOC_ID=DOCUMENT_ALL_REV.IDOC_ID  AND TM.RELEASED_ON IS NOT NULL)";
                }
                if (ShowAllPrevTransRevisions == true && ShowEntireWBS == true)
                {
                    saSQL1[0] = saSQL1[0].Replace("ORDER BY SLNO", "");

                    // When the entire WBS is shown, a row passes if it carries the latest released
                    // transmittal date or if the document has no released transmittal at all. The
                    // ISNULL(COUNT) = 0 test keeps documents that were never submitted.
                    saSQL1[0] = saSQL1[0] + " AND (RELEASED_ON_TRANS=(SELECT RELEASED_ON_TRANS=MAX(RELEASED_ON) FROM TRANS_DOC_DET TDD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TDD.TRANS_ID " +
                                                        " WHERE  TDD.IDOC_ID=DOCUMENT_ALL_REV.IDOC_ID  AND TM.RELEASED_ON IS NOT NULL)" +
                                                        " OR ISNULL((SELECT COUNT(*) FROM TRANS_DOC_DET TDD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TDD.TRANS_ID " +
                                                        " WHERE  TDD.IDOC_ID=DOCUMENT_ALL_REV.IDOC_ID  AND TM.RELEASED_ON IS NOT NULL),0) = 0)";
                }

                if (ShowAllRev == true && ShowEntireWBS == false)
                {
                    saSQL1[0] = saSQL1[0].Replace("ORDER BY SLNO", "");
                    // Limits the rows to tasks that appear with at least one released transmittal
                    // of category 2.
                    saSQL1[0] = saSQL1[0] + " AND TASK_ID IN (SELECT TASK_ID FROM DOCUMENT_ALL_REV WHERE RELEASED_ON_TRANS IS NOT NULL AND TRANS_CATEGORY = 2)";
                }

                // Applies only when neither revision-history option is set. The query is wrapped
                // as a derived table so that Elapsed_days, a column of the inner select, can be
                // filtered in an outer WHERE. The ORDER BY variants are removed first because SQL
                // Server does not accept ORDER BY inside a derived table without TOP.
                if (ShowAfterAgeingDays == true && ShowAllRev == false && ShowAllPrevTransRevisions == false)
                {
                    saSQL1[0] = saSQL1[0].Replace("ORDER BY SLNO", "");
                    saSQL1[0] = saSQL1[0].Replace("ORDER BY A.SLNO", "");
                    saSQL1[0] = saSQL1[0].Replace("ORDER BY CUSTOMREPORTS_VIEW.SLNO", "");
                    // The wrap only takes effect if the query text contains "*, SELECT" with that
                    // exact spacing, meaning sWhere starts with " SELECT". Otherwise the closing "
                    // )Tmp" appended next has no matching opening bracket.
                    saSQL1[0] = saSQL1[0].Replace("*, SELECT", "*,SELECT * FROM (SELECT ");
                    saSQL1[0] = saSQL1[0] + " )Tmp WHERE Elapsed_days > 0 ";
                }

                if (ShowBasedonNoofDaysAfterRelease == true)
                {
                    // Like the ageing filter, this wrap is skipped whenever any revision-history
                    // option is on. It filters on NoOf_days_After_Release in an outer query.
                    if (ShowAllPrevTransRevisions == false && ShowAllRev == false && ShowOldRevision == false)
                    {
                        saSQL1[0] = saSQL1[0].Replace("ORDER BY SLNO", "");
                        saSQL1[0] = saSQL1[0].Replace("ORDER BY A.SLNO", "");
                        saSQL1[0] = saSQL1[0].Replace("ORDER BY CUSTOMREPORTS_VIEW.SLNO", "");
                        saSQL1[0] = saSQL1[0].Replace("*, SELECT", "*,SELECT * FROM (SELECT ");
                        // Example: "7" produces "NoOf_days_After_Release >= 7". An empty or
                        // non-numeric value falls back to ">= 0", which keeps every row that has a
                        // non-negative value.
                        if (sNoofDaysAftrRelease.ToString() != string.Empty && int.TryParse(sNoofDaysAftrRelease.ToString(), out iNoOfDaysAftrRelease))
                            saSQL1[0] = saSQL1[0] + " )Tmp WHERE NoOf_days_After_Release >= " + iNoOfDaysAftrRelease;
                        else
                            saSQL1[0] = saSQL1[0] + " )Tmp WHERE NoOf_days_After_Release >= 0 ";
                    }
                }
                if (bShowWorkflowDetails == true)
                {
                    saSQL1[0] = saSQL1[0].Replace("ORDER BY CUSTOMREPORTS_VIEW.SLNO", "");
                    // Wraps the query again and adds WS_ACTIVATE_ON, taking WS_ACTIVE_DATE or else
                    // WF_RECEIVED_ON, only for rows whose SEQCNT is 1. The outer filter then keeps
                    // just those rows and restores the SLNO ordering outside the derived table.
                    saSQL1[0] = saSQL1[0].Replace("*, SELECT", "*,SELECT *,CASE WHEN SEQCNT = 1 THEN ISNULL(WS_ACTIVE_DATE,WF_RECEIVED_ON) END AS WS_ACTIVATE_ON  FROM (SELECT ");
                    saSQL1[0] = saSQL1[0].ToString() + " )Tmp WHERE seqcnt = 1 ORDER BY SLNO ";
                }
                if (saSQL1 != null && saSQL1[0].ToString().Trim() != string.Empty)
                {
                    // The rule-set join is only added when oDsWBS, a class-level set of selected
                    // WBS rows, has at least one row.
                    if (oDsWBS != null && oDsWBS.Tables.Count > 0 && oDsWBS.Tables[0].Rows.Count > 0)
                    {
                        sWFValues = string.Empty;
                        foreach (System.Data.DataRow dr in oDsWBS.Tables[0].Rows)
                        {
                            // Builds a comma list of WBS ids. For example, rows 10 and 12 give
                            // "10,12," and the next step removes the trailing comma to leave
                            // "10,12".
                            sWFValues = sWFValues + oTools.CompileSQL(dr["WBS_ID"].ToString()) + ",";
                        }
                        if (oTools.CompileSQL(sWFValues) != "")
                        { sWFValues = sWFValues.Substring(0, sWFValues.Length - 1); }

                        if (sWFValues.ToString().Trim() != string.Empty)
                        {
                            string sSQLN = string.Empty;
                            // Removes the two-character "*," prefix so that the bare SELECT can be
                            // nested inside the new batch. The prefix is added back on sSQLN.
                            saSQL1[0] = saSQL1[0].Substring(2, saSQL1[0].ToString().Length - 2);
                            // Cuts the query at its last ORDER BY, because it is about to become a
                            // derived table. If ORDER BY is missing (-1) or sits at position 0,
                            // the query is left unchanged.
                            int iIndexPos = saSQL1[0].LastIndexOf("ORDER BY");
                            if (iIndexPos > 0)
                                saSQL1[0] = saSQL1[0].Substring(0, iIndexPos);

                            // One batch first executes SP_REPORT_RULESET with the WBS list and
                            // then selects the report rows left-joined to the global temporary
                            // table ##TEMPRULE on TASK_ID1. The select therefore relies on the
                            // procedure having created that table in the same session.
                            sSQLN = "*,EXEC SP_REPORT_RULESET  N'" + sWFValues + "';SELECT * FROM(" + saSQL1[0] + ") AS TEMP LEFT OUTER JOIN ##TEMPRULE ON TEMP.TASK_ID=##TEMPRULE.TASK_ID1";

                            saSQL1[0] = string.Empty;
                            saSQL1[0] = sSQLN.ToString();

                            // Lists every distinct rule description three times, with the suffixes
                            // (PLANNED), (FORECAST) and (ACTUAL). These match the rule columns
                            // joined from ##TEMPRULE for the selected WBS ids.
                            saSQL1[4] = "*,"
                                + "\r\n                                    SELECT DISTINCT WTR.RULE_DESCRIPTION +'(PLANNED)' AS DESCRIPTION "
                                + "\r\n                                    FROM WBS_HEADER WH INNER JOIN WBS_DETAILS WD ON WH.WBS_ID=WD.WBS_ID"
                                + "\r\n                                    INNER JOIN WBS_TASK_RULES WTR ON WD.TASK_ID= WTR.TASK_ID AND WD.TASK_REVNO= WTR.TASK_REV_NO"
                                + "\r\n                                    INNER JOIN WBS_TASK_RULE_SET WTRD  ON WTRD.TASK_ID = WTR.TASK_ID "
                                + "\r\n                                    INNER JOIN ORDER_RULE_SET_MSTR ORS ON WH.ORDER_ID= ORS.ORDER_ID AND WTRD.RULE_SET_ID= ORS.RULE_SET_ID"
                                + "\r\n                                    WHERE WH.WBS_ID IN (" + sWFValues + ")"
                                + "\r\n                                    UNION"
                                + "\r\n                                    SELECT DISTINCT WTR.RULE_DESCRIPTION +'(FORECAST)' AS DESCRIPTION "
                                + "\r\n                                    FROM WBS_HEADER WH INNER JOIN WBS_DETAILS WD ON WH.WBS_ID=WD.WBS_ID"
                                + "\r\n                                    INNER JOIN WBS_TASK_RULES WTR ON WD.TASK_ID= WTR.TASK_ID AND WD.TASK_REVNO= WTR.TASK_REV_NO"
                                + "\r\n                                    INNER JOIN WBS_TASK_RULE_SET WTRD  ON WTRD.TASK_ID = WTR.TASK_ID "
                                + "\r\n                                    INNER JOIN ORDER_RULE_SET_MSTR ORS ON WH.ORDER_ID= ORS.ORDER_ID AND WTRD.RULE_SET_ID= ORS.RULE_SET_ID"
                                + "\r\n                                    WHERE WH.WBS_ID IN (" + sWFValues + ")"
                                + "\r\n                                    UNION"
                                + "\r\n                                    SELECT DISTINCT WTR.RULE_DESCRIPTION +'(ACTUAL)' AS DESCRIPTION "
                                + "\r\n                                    FROM WBS_HEADER WH INNER JOIN WBS_DETAILS WD ON WH.WBS_ID=WD.WBS_ID"
                                + "\r\n                                    INNER JOIN WBS_TASK_RULES WTR ON WD.TASK_ID= WTR.TASK_ID AND WD.TASK_REVNO= WTR.TASK_REV_NO"
                                + "\r\n                                    INNER JOIN WBS_TASK_RULE_SET WTRD  ON WTRD.TASK_ID = WTR.TASK_ID "
                                + "\r\n                                    INNER JOIN ORDER_RULE_SET_MSTR ORS ON WH.ORDER_ID= ORS.ORDER_ID AND WTRD.RULE_SET_ID= ORS.RULE_SET_ID"
                                + "\r\n                                    WHERE WH.WBS_ID IN (" + sWFValues + ")";

                        }
                    }
                }

                // Runs all five slots. A failure with a message is thrown to the catch below; a
                // failure without a message ends the report silently.
                i = oTools.GetData(oTools.Native, saSQL1, ref oDs, ref sErrorMsg);

                if (i != 1)
                {
                    if (sErrorMsg.Length > 0)
                        throw new System.Exception(sErrorMsg);
                    else
                        return;
                }

                // Rows with DOC_STATUS 5 are removed from the report before any enrichment, so
                // none of the later steps see them.
                System.Data.DataRow[] drSelected = oDs.Tables[0].Select("DOC_STATUS= 5");

                foreach (System.Data.DataRow drDeleted in drSelected)
                {
                    oDs.Tables[0].Rows.Remove(drDeleted);
                }
                oDs.AcceptChanges();

                string[] species = new string[1];
                // Reads the template's field mappings from two sources, the standard mapping table
                // (only rows with a target location) and the QBR template details, for the same
                // template id. The results are sorted by target location, and FIELD_NAME tells the
                // code below which optional columns the template needs.
                species[0] = "*,SELECT * FROM ((SELECT RTM.TEMPLATE_ID,RTM.FIELD_NAME,RTM.FIELD_DESC,RTM.TARGET_LOCATION,RTM.SHEET_NAME_XL, RTM.DETAIL_SECTION,"
                            + "RTMSTR.TEMPLATE_FILE_ID,RTMSTR.TEMPLATE_NAME,INSERT_NEW_ROW, 0 AS IS_VERTICAL,DIF.ORIGINAL_F_NAME FROM REPORT_TEMPLATE_MAPPING RTM LEFT OUTER JOIN "
                            + "REPORT_TEMPLATE_MASTER RTMSTR on RTMSTR.TEMPLATE_ID=RTM.TEMPLATE_ID LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=RTMSTR.TEMPLATE_FILE_ID WHERE RTM.TARGET_LOCATION <>'' and RTM.TEMPLATE_ID=" + iTemplate_ID + ")"
                        + " UNION"
                        + " (SELECT QRTD.REPORT_TEMPLATE_ID AS TEMPLATE_ID,QRTD.FIELD_NAME,QRTD.FIELD_TITLE as FIELD_DESC,QRTD.TARGET_LOCATION,QRTD.SHEET_NAME AS SHEET_NAME_XL, QRTD.DETAIL_SECTION,"
                        + "QRTH.TEMPLATE_FILE_ID,QRTH.REPORT_TEMPLATE_NAME AS TEMPLATE_NAME,'' AS INSERT_NEW_ROW, '' AS IS_VERTICAL, DIF.ORIGINAL_F_NAME FROM QBR_RPT_TEMPLATE_DTLS QRTD LEFT"
                        + " OUTER JOIN QBR_RPT_TEMPLATE_HDR QRTH on QRTH.REPORT_TEMPLATE_ID=QRTD.REPORT_TEMPLATE_ID LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=QRTH.TEMPLATE_FILE_ID WHERE QRTH.REPORT_TEMPLATE_ID=" + iTemplate_ID + "))"
                        + " AA  ORDER BY TARGET_LOCATION ";

                i = 0;
                i = oTools.GetData(oTools.Native, species, ref oDSCP, ref sErrorMsg);


                // Only a negative result aborts here. A zero result continues, and the next check
                // catches a missing table.
                if (i < 0)
                {
                    throw new System.Exception(sErrorMsg);
                }

                if (oDSCP == null || oDSCP.Tables.Count == 0)
                {
                    throw new System.Exception("Mapping details not available.");
                }

                foreach (System.Data.DataRow dr in oDSCP.Tables[0].Rows)
                {
                    oFieldName.Add(dr["FIELD_NAME"].ToString());

                }
                drSelected = null;
                // In a DataTable filter the underscore is an ordinary character, so this matches
                // any field name that contains "LEVEL_". Such names turn on the genealogy level
                // columns.
                drSelected = oDSCP.Tables[0].Select("FIELD_NAME like '%LEVEL_%'");
                if (drSelected != null && drSelected.Length != 0)
                {
                    iLevelHeaderCount = 1;
                }
                drSelected = null;
                // Field names containing "CHAR_" turn on the custom-property merge below.
                drSelected = oDSCP.Tables[0].Select("FIELD_NAME like '%CHAR_%'");
                if (drSelected != null && drSelected.Length != 0)
                {
                    iCharHeaderCount = 1;
                }
                drSelected = null;
                // Records whether the template asks for previous-transmittal or revision-number
                // fields.
                drSelected = oDSCP.Tables[0].Select("FIELD_NAME = 'PREV_TRANS_REF_NO' OR FIELD_NAME = 'PREV_RELEASED_ON'  OR FIELD_NAME = 'PREV_RESPONSE_DUE_DF'  OR FIELD_NAME = 'PREV_RELEASED_ON_DF'  OR FIELD_NAME = 'PRE_RECEIVED_BACK_DATE_DF'  OR FIELD_NAME = 'USER_REV_NO_VALUE'   OR FIELD_NAME = 'TRANS_REV_NO'  ");
                if (drSelected != null && drSelected.Length != 0)
                {
                    iExtraColumns = 1;
                }
                drSelected = null;
                // A template that maps FC_ENG_DATE triggers a refresh of task percentages and
                // summary task status on the server before the report data is enriched.
                drSelected = oDSCP.Tables[0].Select("FIELD_NAME = 'FC_ENG_DATE'");
                if (drSelected != null && drSelected.Length != 0)
                {
                    iCustomPropertyCount = 1;
                }
                // When the report is opened through open-with, or when there is no template, the
                // custom-property merge is forced on regardless of the mapping.
                if (iComingFromOpenWith == 1 || iTemplate_ID <= 0)
                {
                    iCharHeaderCount = 1;
                }

                // Without a template the genealogy level columns are always produced, because
                // there is no mapping to say whether they are needed.
                if (iTemplate_ID <= 0)
                {
                    iLevelHeaderCount = 1;
                }

                if (iCustomPropertyCount == 1)
                {
                    sWFValues = string.Empty;
                    sSearchResult = null;
                    if (oDsWBS != null && oDsWBS.Tables.Count > 0 && oDsWBS.Tables[0].Rows.Count > 0)
                    {
                        // One slot per WBS row plus one. For example, three WBS rows give four
                        // statements: slot 0 for the shared UPDATE_TASK_PERC call and slots 1 to 3
                        // for one UPDATE_SUMMARY_TASK_STATUS call each.
                        int ii = oDsWBS.Tables[0].Rows.Count + 1;
                        sSearchResult = new string[ii];
                        foreach (System.Data.DataRow dr in oDsWBS.Tables[0].Rows)
                        {
                            sWFValues = sWFValues + oTools.CompileSQL(dr["WBS_ID"].ToString()) + ",";
                        }
                        if (oTools.CompileSQL(sWFValues) != "")
                        { sWFValues = sWFValues.Substring(0, sWFValues.Length - 1); }

                        // UPDATE_TASK_PERC receives the whole comma list at once, while the
                        // summary status procedure below is called separately for each WBS id.
                        sSearchResult[0] = "*,EXEC UPDATE_TASK_PERC   N'" + sWFValues + "',0";
                        int jj = 1;
                        foreach (System.Data.DataRow dr in oDsWBS.Tables[0].Rows)
                        {
                            sSearchResult[jj] = "*,EXEC UPDATE_SUMMARY_TASK_STATUS   N'" + oTools.CompileSQL(dr["WBS_ID"].ToString()) + "',0";
                            jj++;
                        }
                        // The procedure results go into the class-level oDsTemp and are not used
                        // further in this method. Only the success code matters here.
                        i = oTools.GetData(oTools.Native, sSearchResult, ref oDsTemp, ref sErrorMsg);
                        if (i != 1)
                        {
                            if (sErrorMsg.Length > 0)
                                throw new System.Exception(sErrorMsg);
                            else
                                return;
                        }
                    }
                }

                if (iCharHeaderCount == 1 && CustomProperty == true)
                {
                    // The merge needs rows in table 0; an empty result skips the whole
                    // custom-property step.
                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    {
                        string sIDOC_ID = string.Empty;
                        string sTaskIds = string.Empty;
                        System.Data.DataTable dtDocIDs = new DataTable();
                        System.Data.DataTable dtTaskIds = new DataTable();
                        System.Data.DataTable dtDocRevs = new DataTable();
                        System.Data.DataTable dtTaskRevs = new DataTable();

                        Workflow.cWorkFlow oWorkFlow = new Workflow.cWorkFlow(ref oTools);
                        //IDOC ID
                        string[] sDistinctColumns1 = new string[1];
                        sDistinctColumns1[0] = "GENO_KEY_DOC";
                        //Task Id
                        string[] sDistinctColumns2 = new string[1];
                        sDistinctColumns2[0] = "GENO_KEY_TASK";

                        string[] sDistinctColumns3 = new string[1];
                        sDistinctColumns3[0] = "IDOC_ID";

                        string[] sDistinctColumns4 = new string[1];
                        sDistinctColumns4[0] = "TASK_ID";

                        // Distinct generation keys for documents and tasks are turned into comma
                        // lists, which are passed to CollectCustomProperty as its id arguments.
                        dtDocIDs = oWorkFlow.SelectDistinct(oDs.Tables[0], sDistinctColumns1);
                        dtTaskIds = oWorkFlow.SelectDistinct(oDs.Tables[0], sDistinctColumns2);

                        // Distinct IDOC_ID values are staged for the server. The column is renamed
                        // ID to match the staging table, and LOGIN_ID is added as a constant
                        // expression column holding the current login id, so each user's rows stay
                        // separate.
                        dtDocRevs = new System.Data.DataView(oDs.Tables[0]).ToTable(true, sDistinctColumns3);
                        dtDocRevs.Columns["IDOC_ID"].ColumnName = "ID";
                        dtDocRevs.Columns.Add("LOGIN_ID", typeof(int), oTools.SloginID.ToString());
                        DataSet dsTemp1 = new DataSet();
                        dsTemp1.Merge(dtDocRevs);

                        string[] sTSQL = new string[1];

                        if (dsTemp1 != null && dsTemp1.Tables.Count > 0 && dsTemp1.Tables[0].Rows.Count > 0)
                        {
                            // Rows with a null ID are removed, walking backwards through the
                            // selected rows. Null ids come from report rows that have no document.
                            System.Data.DataRow[] dRow = dsTemp1.Tables[0].Select("ID IS NULL");
                            if (dRow.Length > 0)
                            {
                                for (int k = dRow.Length - 1; k >= 0; k--)
                                {
                                    dsTemp1.Tables[0].Rows.Remove(dRow[k]);
                                }
                                dsTemp1.Tables[0].AcceptChanges();
                            }
                        }

                        string[] str2 = new string[1];
                        // The staging rows for this login are deleted before the bulk copy so that
                        // ids from an earlier run are not mixed in. Failure is handled like the
                        // other data calls.
                        str2[0] = "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID.ToString();
                        i = oTools.BulkCopy(dsTemp1, str2, sTSQL, "REPORT_TEMP_IDS", ref sErrorMsg);

                        if (i != 1)
                        {
                            if (sErrorMsg.Length > 0)
                                throw new System.Exception(sErrorMsg);
                            else
                                return;
                        }
                        // Restores the original column name on dtDocRevs after staging.
                        dtDocRevs.Columns["ID"].ColumnName = "IDOC_ID";

                        foreach (System.Data.DataRow dr in dtDocIDs.Rows)
                        {
                            if (oTools.CompileSQL(dr["GENO_KEY_DOC"].ToString()).Equals(string.Empty) == false)
                            {
                                sIDOC_ID = sIDOC_ID + oTools.CompileSQL(dr["GENO_KEY_DOC"].ToString()) + ",";
                            }
                        }

                        foreach (System.Data.DataRow dr in dtTaskIds.Rows)
                        {
                            if (oTools.CompileSQL(dr["GENO_KEY_TASK"].ToString()).Equals(string.Empty) == false)
                            {
                                sTaskIds = sTaskIds + oTools.CompileSQL(dr["GENO_KEY_TASK"].ToString()) + ",";
                            }
                        }

                        // Trims the trailing comma from each list, but only when the list is
                        // non-empty, so an empty list stays empty.
                        if (oTools.CompileSQL(sIDOC_ID) != string.Empty)
                        {
                            sIDOC_ID = sIDOC_ID.Substring(0, sIDOC_ID.Length - 1);
                        }
                        if (oTools.CompileSQL(sTaskIds) != string.Empty)
                        {
                            sTaskIds = sTaskIds.Substring(0, sTaskIds.Length - 1);
                        }

                        int iRetVal = -1;
                        System.Data.DataSet oDSData = new System.Data.DataSet();
                        System.Nullable<int> bCustomPropertyType = 0;

                        // Type 0 requests document custom properties. The call fills oDSData with
                        // one row per object and revision, and fills sLevel and sLevel0 with
                        // property column names, which are later passed on to
                        // MappingToExeclShowInGrid.
                        iRetVal = CollectCustomProperty(bCustomPropertyType, ref oDSData, sIDOC_ID, ref sLevel, ref sLevel0);
                        if (oDSData != null && oDSData.Tables.Count > 0 && oDSData.Tables[0].Rows.Count > 0)
                        {
                            // Each report row is compared with every property row, so the cost
                            // grows with rows times properties. A match needs the same document id
                            // (OBJECT_ID) and the same internal revision (OBJECT_REV_NO, compared
                            // as text). Rows without an IDOC_ID are skipped.
                            foreach (System.Data.DataRow dr in oDs.Tables[0].Rows)
                            {
                                foreach (System.Data.DataRow drO in oDSData.Tables[0].Rows)
                                {
                                    if (dr["IDOC_ID"] != null && dr["IDOC_ID"] != DBNull.Value)
                                    {
                                        if (Convert.ToInt32(dr["IDOC_ID"]) == Convert.ToInt32(drO["OBJECT_ID"]) && (dr["INT_REV_NO"].ToString() == drO["OBJECT_REV_NO"].ToString()))
                                        {
                                            if (sLevel.Length != 0)
                                            {
                                                for (int sCnt = 0; sCnt < sLevel.Length; sCnt++)
                                                {
                                                    // A property column is created the first time it is
                                                    // needed. Empty property values never overwrite what
                                                    // the row already holds.
                                                    if (oDs.Tables[0].Columns.Contains(sLevel[sCnt].ToString()) == false)
                                                    {
                                                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn(sLevel[sCnt].ToString(), typeof(string)));
                                                    }
                                                    if (drO[sLevel[sCnt].ToString()].ToString() != string.Empty)
                                                        dr[sLevel[sCnt].ToString()] = drO[sLevel[sCnt].ToString()];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            oDs.AcceptChanges();
                        }

                        iRetVal = -1;
                        oDSData = new System.Data.DataSet();
                        // Type 1 repeats the same staging and merge for tasks. This time TASK_ID
                        // is staged and rows are matched on TASK_ID and TASK_REVNO.
                        bCustomPropertyType = 1;
                        dtTaskRevs = new System.Data.DataView(oDs.Tables[0]).ToTable(true, sDistinctColumns4);
                        dtTaskRevs.Columns["TASK_ID"].ColumnName = "ID";
                        dtTaskRevs.Columns.Add("LOGIN_ID", typeof(int), oTools.SloginID.ToString());

                        dsTemp1 = new DataSet();
                        dsTemp1.Merge(dtTaskRevs);
                        if (dsTemp1 != null && dsTemp1.Tables.Count > 0 && dsTemp1.Tables[0].Rows.Count > 0)
                        {
                            System.Data.DataRow[] dRow = dsTemp1.Tables[0].Select("ID IS NULL");
                            if (dRow.Length > 0)
                            {
                                for (int k = dRow.Length - 1; k >= 0; k--)
                                {
                                    dsTemp1.Tables[0].Rows.Remove(dRow[k]);
                                }
                                dsTemp1.Tables[0].AcceptChanges();
                            }
                        }
                        str2 = new string[1];
                        str2[0] = "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID.ToString();
                        i = oTools.BulkCopy(dsTemp1, str2, sTSQL, "REPORT_TEMP_IDS", ref sErrorMsg);

                        if (i != 1)
                        {
                            if (sErrorMsg.Length > 0)
                                throw new System.Exception(sErrorMsg);
                            else
                                return;
                        }

                        // The staging rows stay in place only during the task
                        // CollectCustomProperty call; they are deleted right after it for this
                        // login.
                        dtTaskRevs.Columns["ID"].ColumnName = "TASK_ID";
                        iRetVal = CollectCustomProperty(bCustomPropertyType, ref oDSData, sTaskIds, ref sLevel2, ref sLevel02);
                        str2 = new string[1];
                        str2[0] = "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID.ToString();
                        i = oTools.ExecuteSQL(oTools.Native, str2, ref sTSQL, ref sErrorMsg);

                        if (i != 1)
                        {
                            if (sErrorMsg.Length > 0)
                                throw new System.Exception(sErrorMsg);
                            else
                                return;
                        }
                        if (oDSData != null && oDSData.Tables.Count > 0 && oDSData.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow dr in oDs.Tables[0].Rows)
                            {
                                foreach (System.Data.DataRow drO in oDSData.Tables[0].Rows)
                                {
                                    if (dr["TASK_ID"] != null && dr["TASK_ID"] != DBNull.Value)
                                    {
                                        if (Convert.ToInt32(dr["TASK_ID"]) == Convert.ToInt32(drO["OBJECT_ID"]) && dr["TASK_REVNO"].ToString() == drO["OBJECT_REV_NO"].ToString())
                                        {
                                            if (sLevel2.Length != 0)
                                            {
                                                for (int sCnt = 0; sCnt < sLevel2.Length; sCnt++)
                                                {
                                                    if (oDs.Tables[0].Columns.Contains(sLevel2[sCnt].ToString()) == false)
                                                    {
                                                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn(sLevel2[sCnt].ToString(), typeof(string)));
                                                    }
                                                    if (drO[sLevel2[sCnt].ToString()].ToString() != string.Empty)
                                                        dr[sLevel2[sCnt].ToString()] = drO[sLevel2[sCnt].ToString()];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            oDs.AcceptChanges();
                        }
                    }
                }

                // The detailed path needs the first and latest submission tables produced by slots
                // 1 and 2.
                if (bWBSSelected == true)
                {
                    #region get first/current submission date custom fields
                    string sCol = string.Empty;
                    // Chooses which date column shows that a row was already submitted. A
                    // one-element sSubmission uses the class flag bDPRBasedOnTransCreatedOn.
                    // Longer arrays use element 14 when element 2 is "1", and the class flag
                    // otherwise. Lengths 2 and 3 leave sCol empty, which skips the re-submission
                    // step.
                    if (sSubmission.Length == 1)
                    {
                        if (bDPRBasedOnTransCreatedOn == true)
                        {
                            sCol = "TRANS_CREATED_ON";
                        }
                        else
                        {
                            sCol = "RELEASED_ON_TRANS";
                        }
                    }
                    else if (sSubmission.Length > 3)
                    {
                        if (sSubmission[2].ToString().Equals("1"))
                        {
                            if (sSubmission[14].ToString().Equals("1"))
                            {
                                sCol = "TRANS_CREATED_ON";
                            }
                            else
                            {
                                sCol = "RELEASED_ON_TRANS";
                            }
                        }
                        else
                        {
                            if (bDPRBasedOnTransCreatedOn == true)
                            {
                                sCol = "TRANS_CREATED_ON";
                            }
                            else
                            {
                                sCol = "RELEASED_ON_TRANS";
                            }
                        }
                    }
                    // Only runs when rows pending re-submission are requested and a date column
                    // was chosen.
                    if (sCol.ToString() != string.Empty && DocPendingForReSub == true)
                    {
                        DataSet dtNewDs = new DataSet();
                        int iLevel = -1;
                        // Table 3 holds the previous-revision rows. If it is missing or empty,
                        // dtNewDs stays an empty DataSet, and oDs is still replaced by it below,
                        // leaving no tables.
                        if (oDs != null && oDs.Tables.Count > 3)
                        {
                            if (oDs.Tables[3].Rows.Count > 0)
                            {
                                // Clone copies only the schema. Table 0 of the new set then
                                // receives only imported rows, so report rows that were already
                                // submitted are dropped.
                                dtNewDs = oDs.Clone();
                                dtNewDs.Tables[0].Rows.Clear();
                                for (int i1 = 0; i1 < oDs.Tables[3].Columns.Count; i1++)
                                {
                                    string sColName = oDs.Tables[3].Columns[i1].ColumnName;
                                    if (dtNewDs.Tables[0].Columns.Contains(sColName))
                                    {
                                        if (dtNewDs.Tables[0].Columns[sColName].DataType != oDs.Tables[3].Columns[sColName].DataType)
                                        {
                                            // A column's DataType can only be changed while its
                                            // table holds no rows, so the rows are cleared first.
                                            // A type that cannot be changed keeps its old type,
                                            // and the error is ignored.
                                            dtNewDs.Tables[0].Rows.Clear();
                                            try
                                            {
                                                dtNewDs.Tables[0].Columns[sColName].DataType = oDs.Tables[3].Columns[sColName].DataType;
                                            }
                                            catch (System.Exception)
                                            { }
                                        }
                                    }

                                }
                                if (dtNewDs.Tables.Count == oDs.Tables.Count)
                                {
                                    DataTable dtTemp = new DataTable();
                                    // Copies tables from the last index down to 1 into the new
                                    // set, so the submission and revision tables survive. The
                                    // break at index 0 ends the loop, and table 0 is rebuilt
                                    // below.
                                    for (int ii = oDs.Tables.Count - 1; ii < oDs.Tables.Count; ii--)
                                    {
                                        if (ii == 0)
                                        {
                                            break;
                                        }
                                        dtTemp = oDs.Tables[ii].Copy();
                                        dtNewDs.Tables[ii].Merge(dtTemp);
                                    }
                                }
                                #region make_0_revision_rows

                                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                                {
                                    foreach (System.Data.DataRow dr in oDs.Tables[0].Rows)
                                    {
                                        if (dr["IDOC_ID"] != null && dr["IDOC_ID"].ToString().Length > 0)
                                        {
                                            // Only rows with no value in the chosen submission
                                            // date column are treated as pending re-submission.
                                            if (dr[sCol] == System.DBNull.Value || dr[sCol].ToString().Length == 0)
                                            {
                                                System.Data.DataRow[] drTemp = oDs.Tables[3].Select("IDOC_ID=" + Convert.ToInt32(dr["IDOC_ID"].ToString()));

                                                if (drTemp != null && drTemp.Length != 0)
                                                {
                                                    if (dr["INT_REV_NO"] != System.DBNull.Value && dr["INT_REV_NO"].ToString().Length > 0)
                                                    {
                                                        // Example: a pending row with IDOC_ID 42 and
                                                        // INT_REV_NO 3 imports the table-3 rows for document
                                                        // 42 with revision 2, so the previous revision
                                                        // appears in the report.
                                                        iLevel = Convert.ToInt32(dr["INT_REV_NO"].ToString());
                                                        iLevel--;
                                                        System.Data.DataRow[] drTemp1 = oDs.Tables[3].Select("IDOC_ID=" + Convert.ToInt32(dr["IDOC_ID"].ToString()) + " AND INT_REV_NO=" + iLevel);

                                                        if (sSubmission.Length > 2 && sSubmission[2].Equals("1"))
                                                        {
                                                            if (oDs.Tables[0].Columns.Contains("PERCENT_COMPLETED"))
                                                            {
                                                                // iLevel is reused to hold the percentage. When
                                                                // element 2 of sSubmission is "1" and the column
                                                                // exists, previous revisions are imported only for
                                                                // rows that are less than 100 percent complete.
                                                                int.TryParse(dr["PERCENT_COMPLETED"].ToString(), out iLevel);
                                                                if (iLevel < 100)
                                                                {
                                                                    foreach (System.Data.DataRow drPC in drTemp1)
                                                                    {
                                                                        dtNewDs.Tables[0].ImportRow(drPC);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                foreach (System.Data.DataRow drEP in drTemp1)
                                                                {
                                                                    dtNewDs.Tables[0].ImportRow(drEP);
                                                                }
                                                            }
                                                        }

                                                        else
                                                        {
                                                            foreach (System.Data.DataRow drOW in drTemp1)
                                                            {
                                                                dtNewDs.Tables[0].ImportRow(drOW);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    dtNewDs.AcceptChanges();
                                }

                                #endregion
                            }
                        }
                        // oDs is replaced by the rebuilt set whether or not rows were imported.
                        oDs = new DataSet();
                        oDs = dtNewDs.Copy();
                        oDs.AcceptChanges();
                    }
                    #endregion
                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    {
                        // Adds the derived output columns filled by the loops below. Only DOC_NO
                        // and TRANS_LCS_REV_NO are checked first, so every other name must not
                        // already come from the query, because Columns.Add throws on a duplicate
                        // name.
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("FIRST_SUBM_DATE_CUST_DF", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("FIRST_SUBM_DATE_CUST", typeof(DateTime)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("SUB_DATE_CUST_LATEST_REV_DF", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("SUB_DATE_CUST_LATEST_REV", typeof(DateTime)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("DOCUMENT_STATUS", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("TASK_STATUS", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("ORGIN_NAME_DES", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("RESPONSE_DUE_DF", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("RESPONSE_DUE", typeof(DateTime)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("INTRIM_FORECAST_DATE_DF", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("INTRIM_FORECAST_DATE", typeof(DateTime)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PRE_RECEIVED_BACK_DATE_DF", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PRE_RECEIVED_BACK_DATE", typeof(DateTime)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PLANNED_RE_SUBMIT_DATE_DF", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PLANNED_RE_SUBMIT_DATE", typeof(DateTime)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("TRANS_REV_NO", typeof(string)));
                        if (oDs.Tables[0].Columns.Contains("DOC_NO") == false)
                            oDs.Tables[0].Columns.Add(new System.Data.DataColumn("DOC_NO", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("CLIENT_DOC_NO", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("VENDOR_DOC_NO", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("REV_NO_APPROVED_DOC", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("DAYS_LAPSE", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("DOC_LINK_TYPE", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("DAYS_TAKEN_APPROVAL", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("CLOSED_DATE_DF", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("CLOSED_DATE", typeof(DateTime)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PLANED_SUB_DATE_DF", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PLANED_SUB_DATE", typeof(DateTime)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PREV_RESPONSE_DUE_DF", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PREV_RESPONSE_DUE", typeof(DateTime)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PREV_TRANS_REF_NO", typeof(string)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PREV_RELEASED_ON", typeof(DateTime)));
                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("PREV_RELEASED_ON_DF", typeof(string)));
                        if (oDs.Tables[0].Columns.Contains("TRANS_LCS_REV_NO") == false)
                            oDs.Tables[0].Columns.Add(new System.Data.DataColumn("TRANS_LCS_REV_NO", typeof(string)));
                        oDs.AcceptChanges();
                    }
                    if (iLevelHeaderCount == 1 && ShowAllRev == true)
                    {
                        if (iTskLevelCount > 0)
                        {
                            // Creates LEVEL_1_0 up to LEVEL_1_(n-1) in advance from the class
                            // counts. For example, iTskLevelCount 3 adds three columns, so every
                            // row has the same columns even when its own genealogy is shorter.
                            for (int iIns = 0; iIns < iTskLevelCount; iIns++)
                            {
                                if (oDs.Tables.Count > 0)
                                {
                                    if (oDs.Tables[0].Columns.Contains("LEVEL_1_" + iIns) == false)
                                    {
                                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("LEVEL_1_" + iIns, typeof(string)));
                                    }
                                }
                            }
                        }
                        if (iDocLevelCount > 0)
                        {
                            for (int iIns = 0; iIns < iDocLevelCount; iIns++)
                            {
                                if (oDs.Tables.Count > 0)
                                {
                                    if (oDs.Tables[0].Columns.Contains("LEVEL_0_" + iIns) == false)
                                    {
                                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("LEVEL_0_" + iIns, typeof(string)));
                                    }
                                }
                            }
                        }
                        oDs.AcceptChanges();
                    }

                    if (oDs != null && oDs.Tables.Count >= 3)
                    {

                        // Both submission tables must have rows. If either is empty, no first or
                        // latest submission date is set.
                        if (oDs.Tables[1].Rows.Count > 0 && oDs.Tables[2].Rows.Count > 0)
                        {

                            #region first and latest submission dates when workflow details are off
                            if (WFDetails == false)
                            {
                                foreach (System.Data.DataRow drTemp in oDs.Tables[0].Rows)
                                {
                                    if (drTemp["IDOC_ID"].ToString() != string.Empty)
                                    {
                                        iSelDocID = Convert.ToInt32(drTemp["IDOC_ID"].ToString());
                                        // Sorting by INT_REV_NO ascending and taking row 0 gives
                                        // the earliest released revision of the document.
                                        DataRow[] drTempFirstSubmDate = oDs.Tables[1].Select("IDOC_ID=" + iSelDocID, "INT_REV_NO");
                                        if (drTempFirstSubmDate.Length != 0)
                                        {
                                            // Dates are written as text using oTools' local format
                                            // with en-US culture, so the value does not depend on
                                            // the machine's regional settings.
                                            if (drTempFirstSubmDate[0]["RELEASED_ON"] != DBNull.Value && drTempFirstSubmDate[0]["RELEASED_ON"].ToString() != string.Empty)
                                                drTemp["FIRST_SUBM_DATE_CUST_DF"] = Convert.ToDateTime(drTempFirstSubmDate[0]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                        }
                                        // Sorting descending and taking row 0 gives the latest
                                        // released revision, which fills both the text column and
                                        // the DateTime column.
                                        DataRow[] drTempSubmDate = oDs.Tables[2].Select("IDOC_ID=" + iSelDocID, "INT_REV_NO DESC");
                                        if (drTempSubmDate.Length != 0)
                                        {
                                            if (drTempSubmDate[0]["RELEASED_ON"] != DBNull.Value && drTempSubmDate[0]["RELEASED_ON"].ToString() != string.Empty)
                                            {
                                                drTemp["SUB_DATE_CUST_LATEST_REV_DF"] = Convert.ToDateTime(drTempSubmDate[0]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                                drTemp["SUB_DATE_CUST_LATEST_REV"] = Convert.ToDateTime(drTempSubmDate[0]["RELEASED_ON"].ToString());
                                            }
                                        }
                                    }
                                    //get days taken for approval
                                    Nullable<int> iDaysTakenForDocumentApproval = null;
                                    // Days taken for approval is the receive-back date minus the
                                    // first submission date. The receive-back date is first
                                    // formatted and then parsed again, so both dates go through
                                    // the same local format. Example: received 12 days after first
                                    // submission gives 12.
                                    if (drTemp["RECIVE_BACK_ON_DOC"].ToString() != "" && drTemp["FIRST_SUBM_DATE_CUST_DF"].ToString() != "")
                                    {
                                        string sRec_Date = Convert.ToDateTime(drTemp["RECIVE_BACK_ON_DOC"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                        DateTime commitDate = Convert.ToDateTime(sRec_Date.ToString());
                                        DateTime orderDate = Convert.ToDateTime(drTemp["FIRST_SUBM_DATE_CUST_DF"].ToString());
                                        iDaysTakenForDocumentApproval = commitDate.Subtract(orderDate).Days;
                                    }
                                    Nullable<int> iDaysTakenForApp = iDaysTakenForDocumentApproval;
                                    int iDTFA = 0;
                                    // A negative difference, meaning received back before the
                                    // first submission, is stored as 0.
                                    if (iDaysTakenForApp < iDTFA)
                                    {
                                        drTemp["DAYS_TAKEN_APPROVAL"] = 0;
                                    }
                                    else
                                    {
                                        drTemp["DAYS_TAKEN_APPROVAL"] = iDaysTakenForDocumentApproval;
                                    }
                                    // The value is stored in its string form, matching the string
                                    // column type.
                                    drTemp["DAYS_TAKEN_APPROVAL"] = drTemp["DAYS_TAKEN_APPROVAL"].ToString();
                                }
                            }
                            #endregion
                            oDs.AcceptChanges();



                        }
                    }


                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    {
                        int iFilter = 1;
                        // iFilter is derived from whether the Attachment Mode criterion has a
                        // selected id; it is not read again in this method.
                        DataRow[] drDCode = oDsCriteria.Tables[0].Select("PARM_NAME='Attachment Mode'");
                        if (drDCode[0]["SELECTED_ID"] == System.DBNull.Value || drDCode[0]["SELECTED_ID"].ToString() == string.Empty)
                        {
                            iFilter = 0;
                        }

                        // FormatDate runs before the row loops, which read the date columns it
                        // prepares.
                        FormatDate(ref oDs);


                        if (WFDetails == true)
                        {
                            // Path used when workflow details are shown. It collects the document
                            // ids for the revision lookup and fills the derived columns row by
                            // row.
                            foreach (System.Data.DataRow drTemp in oDs.Tables[0].Rows)
                            {
                                if (drTemp["IDOC_ID"].ToString().Length > 0)
                                {
                                    if (oDocIds.Contains(drTemp["IDOC_ID"].ToString()) == false)
                                    {
                                        oDocIds.Add(drTemp["IDOC_ID"].ToString());
                                    }
                                }

                                if (oDs.Tables[0].Columns.Contains("PLAN_DATE"))
                                {
                                    if (drTemp["PLAN_DATE"].ToString().Length > 0)
                                        drTemp["PLANED_SUB_DATE_DF"] = Convert.ToDateTime(drTemp["PLAN_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                }

                                // returned to sender logic
                                if (drTemp["LOGIN_NAME"].ToString().Equals(drTemp["LAST_EDITED_BY"].ToString()) == true)
                                {
                                    if (drTemp["WF_STATUS_SEQ"] != null && drTemp["WF_STATUS_SEQ"] != DBNull.Value && drTemp["WF_STATUS_SEQ"].ToString() != "")
                                    {
                                        string ssWFSeq = drTemp["WF_STATUS_SEQ"].ToString();
                                        if (drTemp["WF_STATUS_SEQ"].ToString().Equals("1") || drTemp["WF_STATUS_SEQ"].ToString().Equals("2"))
                                        {
                                            if (drTemp["CLOSED_ON_DATE"].ToString().Length > 0)
                                            {
                                                drTemp["CLOSED_DATE"] = Convert.ToDateTime(drTemp["CLOSED_ON_DATE"].ToString());
                                                drTemp["CLOSED_DATE_DF"] = Convert.ToDateTime(drTemp["CLOSED_ON_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                            }
                                        }
                                    }
                                }


                                // The document number falls back to the task's number when the
                                // document has none. The client and vendor numbers below use the
                                // same rule.
                                if (drTemp["DOC_NO"] != DBNull.Value)
                                {
                                    drTemp["DOC_NO"] = drTemp["DOC_NO"];
                                }
                                else
                                {
                                    if (drTemp["DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        drTemp["DOC_NO"] = drTemp["DOC_NO_TSK"];
                                    }
                                }

                                if (drTemp["CLIENT_DOC_NO_DOC"] != DBNull.Value)
                                {
                                    drTemp["CLIENT_DOC_NO"] = drTemp["CLIENT_DOC_NO_DOC"];
                                }
                                else
                                {
                                    if (drTemp["CLIENT_DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        drTemp["CLIENT_DOC_NO"] = drTemp["CLIENT_DOC_NO_TSK"];
                                    }
                                }

                                if (drTemp["VENDOR_DOC_NO_DOC"] != DBNull.Value)
                                {
                                    drTemp["VENDOR_DOC_NO"] = drTemp["VENDOR_DOC_NO_DOC"];
                                }
                                else
                                {
                                    if (drTemp["VENDOR_DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        drTemp["VENDOR_DOC_NO"] = drTemp["VENDOR_DOC_NO_TSK"];
                                    }
                                }

                                if (drTemp["STATUS"] != null && drTemp["STATUS"] != DBNull.Value && drTemp["STATUS"].ToString() != "")
                                {
                                    // Maps task status codes 0 to 4 to text. This branch uses
                                    // "WIP", while the non-workflow branch uses "Work In
                                    // Progress". Codes outside 0 to 4 leave TASK_STATUS empty.
                                    if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 0)
                                    {
                                        drTemp["TASK_STATUS"] = "UNSCHEDULED";
                                    }
                                    if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 1)
                                    {
                                        drTemp["TASK_STATUS"] = "SCHEDULED";
                                    }
                                    if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 2)
                                    {
                                        drTemp["TASK_STATUS"] = "WIP";
                                    }
                                    if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 3)
                                    {
                                        drTemp["TASK_STATUS"] = "ISSUED";
                                    }
                                    if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 4)
                                    {
                                        drTemp["TASK_STATUS"] = "COMPLETED";
                                    }
                                }
                                if (drTemp["DOC_STATUS"] != null && drTemp["DOC_STATUS"] != DBNull.Value && drTemp["DOC_STATUS"].ToString() != "")
                                {
                                    // In this branch DOC_STATUS 1 becomes "ISSUED" and 3 becomes
                                    // "RELEASED". Code 2 and other values leave the text empty.
                                    if (Convert.ToInt32(drTemp["DOC_STATUS"].ToString()) == 0)
                                    {
                                        drTemp["DOCUMENT_STATUS"] = "WIP";
                                    }
                                    if (Convert.ToInt32(drTemp["DOC_STATUS"].ToString()) == 1)
                                    {
                                        drTemp["DOCUMENT_STATUS"] = "ISSUED";
                                    }
                                    if (Convert.ToInt32(drTemp["DOC_STATUS"].ToString()) == 3)
                                    {
                                        drTemp["DOCUMENT_STATUS"] = "RELEASED";
                                    }
                                }
                                // Origin codes: 0 Customer, 1 Vendor, 2 Internal and 3 Other Unit.
                                if (drTemp["DOC_ORGIN_CODE"].ToString() == "1")
                                {
                                    drTemp["ORGIN_NAME_DES"] = "Vendor";
                                }
                                if (drTemp["DOC_ORGIN_CODE"].ToString() == "2")
                                {
                                    drTemp["ORGIN_NAME_DES"] = "Internal";
                                }
                                if (drTemp["DOC_ORGIN_CODE"].ToString() == "3")
                                {
                                    drTemp["ORGIN_NAME_DES"] = "Other Unit";
                                }
                                if (drTemp["DOC_ORGIN_CODE"].ToString() == "0")
                                {
                                    drTemp["ORGIN_NAME_DES"] = "Customer";
                                }

                                if (iLevelHeaderCount == 1 && drTemp["GENEALOGY_STRING_DOC"].ToString().Equals(string.Empty) == false && drTemp["GENEALOGY_STRING_DOC"] != System.DBNull.Value)
                                {
                                    // Dashes are removed and the genealogy is split on ">". Part 0
                                    // is skipped, and part n goes into LEVEL_(n-1) and
                                    // LEVEL_0_(n-1). Example: "x>y>z" fills LEVEL_0 and LEVEL_0_0
                                    // with y, and LEVEL_1 and LEVEL_0_1 with z.
                                    sStrLevelNumber = drTemp["GENEALOGY_STRING_DOC"].ToString();

                                    sStrLevelNumber = sStrLevelNumber.Replace("-", "");
                                    sSplitedLevels = sStrLevelNumber.Split(sLevelValues, StringSplitOptions.None);

                                    if (sSplitedLevels != null)
                                    {
                                        if (sSplitedLevels.Length != 0)
                                        {
                                            iLevelCount = sSplitedLevels.Length;
                                            for (int ii = 1;
                                                 ii < iLevelCount;
                                                 ii++)
                                            {
                                                if (oDs.Tables[0].Columns.Contains("LEVEL_" + (ii - 1)) == false)
                                                {
                                                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("LEVEL_" + (ii - 1),
                                                                                                         typeof(string)));
                                                }

                                                drTemp["LEVEL_" + (ii - 1)] = sSplitedLevels[ii].ToString();

                                                if (oDs.Tables[0].Columns.Contains("LEVEL_0_" + (ii - 1)) == false)
                                                {
                                                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("LEVEL_0_" + (ii - 1),
                                                                                                         typeof(string)));
                                                }

                                                drTemp["LEVEL_0_" + (ii - 1)] = sSplitedLevels[ii].ToString();
                                            }
                                        }
                                    }
                                }

                                if (drTemp["LINK_TYPE"] != System.DBNull.Value && drTemp["LINK_TYPE"].ToString() != null)
                                {
                                    // Link type 1 reads "Refer" and 0 reads "Link". Any other
                                    // value leaves the column empty.
                                    iLinkType = Convert.ToInt32(drTemp["LINK_TYPE"].ToString());

                                    if (iLinkType == 1)
                                    {
                                        drTemp["DOC_LINK_TYPE"] = "Refer";
                                    }

                                    if (iLinkType == 0)
                                    {
                                        drTemp["DOC_LINK_TYPE"] = "Link";
                                    }
                                }

                                // The approved revision number is the transmittal revision, but
                                // only for documents that have an approver.
                                if (drTemp["APPROVED_BY_DOC"] != System.DBNull.Value)
                                {
                                    if (drTemp["TRANS_REV_NO"] != System.DBNull.Value)
                                    {
                                        drTemp["REV_NO_APPROVED_DOC"] = drTemp["TRANS_REV_NO"];
                                    }
                                }

                                if (drTemp["AGING_DAYS"] != System.DBNull.Value && drTemp["RELEASED_ON_TRANS"] != System.DBNull.Value)
                                {
                                    // Response due is the transmittal release date plus the ageing
                                    // days. For example, a 14-day ageing gives a due date two
                                    // weeks after release. It is stored both as formatted text and
                                    // as a DateTime.
                                    iAgingDays = Convert.ToInt32(drTemp["AGING_DAYS"].ToString());

                                    DateTime dtDays = Convert.ToDateTime(drTemp["RELEASED_ON_TRANS"].ToString());
                                    dtDays = dtDays.AddDays((int)iAgingDays);

                                    drTemp["RESPONSE_DUE_DF"] = Convert.ToDateTime(dtDays.ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                    drTemp["RESPONSE_DUE"] = Convert.ToDateTime(dtDays.ToString());
                                }
                            }
                        }
                        else
                        {
                            // Path used without workflow details. It performs the same clean-up as
                            // the workflow path, and additionally handles transmittal state, task
                            // genealogy and elapsed plan days.
                            foreach (System.Data.DataRow drTemp in oDs.Tables[0].Rows)
                            {
                                if (drTemp["IDOC_ID"].ToString().Length > 0)
                                {
                                    if (oDocIds.Contains(drTemp["IDOC_ID"].ToString()) == false)
                                    {
                                        oDocIds.Add(drTemp["IDOC_ID"].ToString());
                                    }
                                }

                                #region for continued graph

                                // Unlike the workflow path, only LEVEL_0_ columns are filled here
                                // from the document genealogy.
                                if (iLevelHeaderCount == 1 && drTemp["GENEALOGY_STRING_DOC"].ToString().Equals(string.Empty) == false && drTemp["GENEALOGY_STRING_DOC"] != System.DBNull.Value)
                                {
                                    sStrLevelNumber = drTemp["GENEALOGY_STRING_DOC"].ToString();

                                    sStrLevelNumber = sStrLevelNumber.Replace("-", "");
                                    sSplitedLevels = sStrLevelNumber.Split(sLevelValues, StringSplitOptions.None);

                                    if (sSplitedLevels != null)
                                    {
                                        if (sSplitedLevels.Length != 0)
                                        {
                                            iLevelCount = sSplitedLevels.Length;
                                            for (int ii = 1;
                                                 ii < iLevelCount;
                                                 ii++)
                                            {
                                                if (oDs.Tables.Count > 0)
                                                {
                                                    if (oDs.Tables[0].Columns.Contains("LEVEL_0_" + (ii - 1)) == false)
                                                    {
                                                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("LEVEL_0_" + (ii - 1),
                                                                                                             typeof(string)));
                                                    }

                                                    drTemp["LEVEL_0_" + (ii - 1)] = sSplitedLevels[ii].ToString();
                                                }
                                            }
                                        }
                                    }
                                }

                                #endregion //end for graph

                                if (oDs.Tables[0].Columns.Contains("PLAN_DATE"))
                                {
                                    if (drTemp["PLAN_DATE"].ToString().Length > 0)
                                        drTemp["PLANED_SUB_DATE_DF"] = Convert.ToDateTime(drTemp["PLAN_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                }

                                if (ShowAllRev == true)
                                {
                                    // Task genealogy fills the LEVEL_1_ columns in the same way,
                                    // but only when all revisions are shown. Those columns were
                                    // pre-created earlier from iTskLevelCount.
                                    if (iLevelHeaderCount == 1 && drTemp["GENEALOGY_STRING_TASK"].ToString().Equals(string.Empty) == false && drTemp["GENEALOGY_STRING_TASK"] != System.DBNull.Value)
                                    {
                                        sLevelValues2 = drTemp["GENEALOGY_STRING_TASK"].ToString();
                                        sLevelValues2 = sLevelValues2.Replace("-", "");
                                        sLevelArry = sLevelValues2.Split(sLevelValues, StringSplitOptions.None);

                                        if (sLevelArry != null)
                                        {
                                            if (sLevelArry.Length != 0)
                                            {
                                                iLevelCount = sLevelArry.Length;
                                                for (int ii = 1;
                                                     ii < iLevelCount;
                                                     ii++)
                                                {
                                                    if (oDs.Tables[0].Columns.Contains("LEVEL_1_" + (ii - 1)) == false)
                                                    {
                                                        oDs.Tables[0].Columns.Add(new System.Data.DataColumn("LEVEL_1_" + (ii - 1),
                                                                                                             typeof(string)));
                                                    }

                                                    drTemp["LEVEL_1_" + (ii - 1)] = sLevelArry[ii].ToString();
                                                }
                                            }
                                        }
                                    }
                                }

                                if (drTemp["STATUS"] != null && drTemp["STATUS"] != DBNull.Value && drTemp["STATUS"].ToString() != "")
                                {
                                    if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 0)
                                    {
                                        drTemp["TASK_STATUS"] = "UNSCHEDULED";
                                    }
                                    if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 1)
                                    {
                                        drTemp["TASK_STATUS"] = "SCHEDULED";
                                    }
                                    if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 2)
                                    {
                                        drTemp["TASK_STATUS"] = "Work In Progress";
                                    }
                                    if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 3)
                                    {
                                        drTemp["TASK_STATUS"] = "ISSUED";
                                    }
                                    if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 4)
                                    {
                                        drTemp["TASK_STATUS"] = "COMPLETED";
                                    }
                                }
                                if (drTemp["DOC_STATUS"] != null && drTemp["DOC_STATUS"] != DBNull.Value && drTemp["DOC_STATUS"].ToString() != "")
                                {
                                    if (Convert.ToInt32(drTemp["DOC_STATUS"].ToString()) == 0)
                                    {
                                        // Text here differs from the workflow path: 0 becomes
                                        // "Work In Progress", and both 1 and 3 become "RELEASED".
                                        drTemp["DOCUMENT_STATUS"] = "Work In Progress";
                                    }
                                    if (Convert.ToInt32(drTemp["DOC_STATUS"].ToString()) == 1)
                                    {
                                        drTemp["DOCUMENT_STATUS"] = "RELEASED";
                                    }
                                    if (Convert.ToInt32(drTemp["DOC_STATUS"].ToString()) == 3)
                                    {
                                        drTemp["DOCUMENT_STATUS"] = "RELEASED";
                                    }
                                }

                                if (drTemp["DOC_ORGIN_CODE"].ToString() == "1")
                                {
                                    drTemp["ORGIN_NAME_DES"] = "Vendor";
                                }
                                if (drTemp["DOC_ORGIN_CODE"].ToString() == "2")
                                {
                                    drTemp["ORGIN_NAME_DES"] = "Internal";
                                }
                                if (drTemp["DOC_ORGIN_CODE"].ToString() == "3")
                                {
                                    drTemp["ORGIN_NAME_DES"] = "Other Unit";
                                }
                                if (drTemp["DOC_ORGIN_CODE"].ToString() == "0")
                                {
                                    drTemp["ORGIN_NAME_DES"] = "Customer";
                                }

                                if (drTemp["GUIDED_UNGUIDED"] != System.DBNull.Value)
                                {
                                    // A GUIDED_UNGUIDED value of 0 overwrites the stage name to
                                    // mark a manual workflow.
                                    if (Convert.ToInt32(drTemp["GUIDED_UNGUIDED"]) == 0)
                                    {
                                        drTemp["STAGE_NAME"] = "Manual WorkFlow";
                                    }
                                }

                                if (drTemp["AGING_DAYS"] != System.DBNull.Value && drTemp["RELEASED_ON_TRANS"] != System.DBNull.Value)
                                {
                                    iAgingDays = Convert.ToInt32(drTemp["AGING_DAYS"].ToString());

                                    DateTime dtDays = Convert.ToDateTime(drTemp["RELEASED_ON_TRANS"].ToString());
                                    dtDays = dtDays.AddDays((int)iAgingDays);

                                    drTemp["RESPONSE_DUE_DF"] = Convert.ToDateTime(dtDays.ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                    drTemp["RESPONSE_DUE"] = Convert.ToDateTime(dtDays.ToString());
                                }

                                if (drTemp["TASK_REVNO"] != System.DBNull.Value)
                                {
                                    // A task revision above 0 means the plan date is shown as the
                                    // interim forecast date. A document revision above 0 below
                                    // shows it as the planned re-submission date.
                                    if (Convert.ToInt32(drTemp["TASK_REVNO"].ToString()) != 0)
                                    {
                                        if (oDs.Tables[0].Columns.Contains("PLAN_DATE"))
                                        {
                                            if (drTemp["PLAN_DATE"].ToString().Length > 0)
                                                drTemp["INTRIM_FORECAST_DATE_DF"] = Convert.ToDateTime(drTemp["PLAN_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                        }
                                    }
                                }

                                if (drTemp["INT_REV_NO"] != System.DBNull.Value)
                                {
                                    if (Convert.ToInt32(drTemp["INT_REV_NO"].ToString()) != 0)
                                    {
                                        if (oDs.Tables[0].Columns.Contains("PLAN_DATE"))
                                        {
                                            if (drTemp["PLAN_DATE"].ToString().Length > 0)
                                                drTemp["PLANNED_RE_SUBMIT_DATE_DF"] = Convert.ToDateTime(drTemp["PLAN_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                        }
                                    }
                                }

                                // Rows with no transmittal reference have every
                                // transmittal-derived field cleared, including the response due
                                // date set just above, so a due date is never shown without a
                                // transmittal.
                                if (drTemp["TRANS_REF_NO"] == null || drTemp["TRANS_REF_NO"] == DBNull.Value || drTemp["TRANS_REF_NO"].ToString().Equals(string.Empty) == true)
                                {
                                    drTemp["RESPONSE_DUE_DF"] = System.DBNull.Value;
                                    drTemp["RESPONSE_DUE"] = System.DBNull.Value;
                                    drTemp["RES_TRANS_NO_CLIENT_REF"] = string.Empty;
                                    drTemp["RECIVE_BACK_ON_DOC"] = System.DBNull.Value;
                                    drTemp["RECIVE_BACK_ON_DOC_DF"] = string.Empty;
                                    drTemp["SUB_DATE_CUST_LATEST_REV_DF"] = System.DBNull.Value;
                                    drTemp["STATUS_DESC"] = string.Empty;
                                    drTemp["TRANS_DESC"] = string.Empty;
                                    drTemp["CLIENT_CODE"] = string.Empty;
                                    drTemp["APP_STAT_CODE"] = string.Empty;
                                }
                                else
                                {
                                    if (ShowAllRev == true)
                                    {
                                        // With all revisions shown, a row whose document revision
                                        // equals its internal revision shows its own transmittal
                                        // release date as the latest submission date.
                                        if (drTemp["DOC_REV_NO"] != System.DBNull.Value && drTemp["DOC_REV_NO"].ToString().Equals(string.Empty) == false)
                                        {
                                            if (Convert.ToInt32(drTemp["DOC_REV_NO"]) == Convert.ToInt32(drTemp["INT_REV_NO"]))
                                            {
                                                if (drTemp["RELEASED_ON_TRANS"] != DBNull.Value && drTemp["RELEASED_ON_TRANS"].ToString().Length > 0)
                                                    drTemp["SUB_DATE_CUST_LATEST_REV_DF"] = Convert.ToDateTime(drTemp["RELEASED_ON_TRANS"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                            }
                                        }
                                    }
                                    if (drTemp["TRANS_CATEGORY"] != System.DBNull.Value && drTemp["TRANS_CATEGORY"].ToString().Equals(string.Empty) == false && drTemp["TRANS_STATUS"] != System.DBNull.Value && drTemp["TRANS_STATUS"].ToString().Equals(string.Empty) == false)
                                    {
                                        // Transmittal status 1 or 2 with category 3 clears the
                                        // client code and response due, and uses the release date
                                        // as the latest submission. Any other status clears the
                                        // approval and receive-back fields.
                                        if (Convert.ToInt32(drTemp["TRANS_STATUS"].ToString()) == 1 || Convert.ToInt32(drTemp["TRANS_STATUS"].ToString()) == 2)
                                        {
                                            if (Convert.ToInt32(drTemp["TRANS_CATEGORY"].ToString()) == 3)
                                            {
                                                drTemp["CLIENT_CODE"] = string.Empty;
                                                drTemp["RESPONSE_DUE_DF"] = DBNull.Value;
                                                drTemp["RESPONSE_DUE"] = DBNull.Value;
                                                drTemp["SUB_DATE_CUST_LATEST_REV_DF"] = Convert.ToDateTime(drTemp["RELEASED_ON_TRANS"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                            }
                                        }
                                        else
                                        {
                                            drTemp["CLIENT_CODE"] = string.Empty;
                                            drTemp["APP_STAT_CODE"] = string.Empty;
                                            drTemp["APP_STATUS_DESCRIPTION"] = DBNull.Value;
                                            drTemp["RESPONSE_DUE_DF"] = DBNull.Value;
                                            drTemp["RESPONSE_DUE"] = DBNull.Value;
                                            drTemp["RECIVE_BACK_ON_DOC"] = DBNull.Value;
                                            drTemp["RECIVE_BACK_ON_DOC_DF"] = string.Empty;
                                            drTemp["SUB_DATE_CUST_LATEST_REV_DF"] = DBNull.Value;
                                            drTemp["STATUS_DESC"] = string.Empty;
                                        }
                                    }
                                }

                                if (drTemp["DOC_NO"] != DBNull.Value)
                                {
                                    drTemp["DOC_NO"] = drTemp["DOC_NO"];
                                }
                                else
                                {
                                    if (drTemp["DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        drTemp["DOC_NO"] = drTemp["DOC_NO_TSK"];
                                    }
                                }

                                if (drTemp["CLIENT_DOC_NO_DOC"] != DBNull.Value)
                                {
                                    drTemp["CLIENT_DOC_NO"] = drTemp["CLIENT_DOC_NO_DOC"];
                                }
                                else
                                {
                                    if (drTemp["CLIENT_DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        drTemp["CLIENT_DOC_NO"] = drTemp["CLIENT_DOC_NO_TSK"];
                                    }
                                }

                                if (drTemp["VENDOR_DOC_NO_DOC"] != DBNull.Value)
                                {
                                    drTemp["VENDOR_DOC_NO"] = drTemp["VENDOR_DOC_NO_DOC"];
                                }
                                else
                                {
                                    if (drTemp["VENDOR_DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        drTemp["VENDOR_DOC_NO"] = drTemp["VENDOR_DOC_NO_TSK"];
                                    }
                                }

                                if (drTemp["APPROVED_BY_DOC"] != DBNull.Value)
                                {
                                    if (drTemp["TRANS_REV_NO"] != DBNull.Value)
                                    {
                                        drTemp["REV_NO_APPROVED_DOC"] = drTemp["TRANS_REV_NO"];
                                    }
                                }

                                if (oDs.Tables[0].Columns.Contains("PLAN_DATE"))
                                {
                                    if (drTemp["INTRIM_STAGE_TYPE"] != System.DBNull.Value)
                                    {
                                        if (Convert.ToInt32(drTemp["INTRIM_STAGE_TYPE"].ToString()) == 2)
                                        {
                                            if (drTemp["PLAN_DATE"] != DBNull.Value)
                                            {
                                                DateTime PlanDate = Convert.ToDateTime(drTemp["PLAN_DATE"].ToString());

                                                // Today's date is built at midnight, so the day
                                                // count ignores the time of day.
                                                DateTime orderDate2 = Convert.ToDateTime(DateTime.Now.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00");
                                                // Get the difference
                                                TimeSpan ts = orderDate2.Subtract(PlanDate);

                                                // Get the difference in days
                                                int days = ts.Days;

                                                // Days lapsed is recorded only when the plan date
                                                // has passed. For example, a plan date five days ago
                                                // gives 5, while today or a future date leaves the
                                                // column empty.
                                                if (days > 0)
                                                {
                                                    drTemp["DAYS_LAPSE"] = days;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (drTemp["LINK_TYPE"] != System.DBNull.Value && drTemp["LINK_TYPE"].ToString() != null)
                                {
                                    iLinkType = Convert.ToInt32(drTemp["LINK_TYPE"].ToString());

                                    if (iLinkType == 1)
                                    {
                                        drTemp["DOC_LINK_TYPE"] = "Refer";
                                    }

                                    if (iLinkType == 0)
                                    {
                                        drTemp["DOC_LINK_TYPE"] = "Link";
                                    }
                                }
                            }
                            oDs.AcceptChanges();
                        }

                        // Joins the collected document ids, for example "101,205", for the IN
                        // lists of the revision queries.
                        if (oDocIds.Count > 0)
                        {
                            foreach (string oDocId in oDocIds)
                            {
                                sDocIds = sDocIds + oDocId + ",";
                            }

                            if (sDocIds.Length > 0)
                            {
                                sDocIds = sDocIds.Substring(0, sDocIds.Length - 1);
                            }
                        }

                        if (sDocIds.Length > 0)
                        {
                            string[] sSQLRevision = new string[2];

                            DataSet oDSRevisionDetails = new DataSet();
                            // Table 0 holds every transmittal row per document revision, with the
                            // user revision value falling back to the system revision value when
                            // it is blank. It is sorted by document and revision. Table 1 holds
                            // the receive-back date for each revision.
                            sSQLRevision[0] = "*,SELECT TD.IDOC_ID ,TD.INT_REV_NO,TD.TRANS_ID,TM.TRANS_REF_NO, TM.TRANS_CATEGORY,TM.TRANS_STATUS,TM.RELEASED_ON,/*TD.USER_REV_NO_VALUE*/  CASE WHEN ISNULL(TD.USER_REV_NO_VALUE,'') ='' THEN TD.REV_NO_VALUE ELSE TD.USER_REV_NO_VALUE END USER_REV_NO_VALUE  FROM TRANS_DOC_DET TD /*LEFT OUTER*/ INNER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TD.TRANS_ID WHERE TD.IDOC_ID IN(" + sDocIds + ") ORDER BY TD.IDOC_ID,TD.INT_REV_NO";
                            sSQLRevision[1] = "*, SELECT RECIVE_BACK_ON,IDOC_ID,INT_REV_NO FROM DOC_INFO_REV WHERE IDOC_ID IN (" + sDocIds + ")";
                            if (oTools.GetData(oTools.Native, sSQLRevision, ref oDSRevisionDetails, ref sErrorMsg) > 0)
                            {
                                DataRow[] drPrevTrans = null; DataRow[] drRevTrans = null; DataSet tempDsPrevTrans = null; DataRow[] drPrevTrans2 = null;
                                int iMaxREVNO = -1;
                                int iLastSubmRevNo = -1;
                                int iTransStatus = -1;

                                if (oDSRevisionDetails != null && oDSRevisionDetails.Tables.Count > 0 && oDSRevisionDetails.Tables[0].Rows.Count > 0)
                                {
                                    foreach (System.Data.DataRow dr in oDs.Tables[0].Rows)
                                    {
                                        // TryParse sets iTransStatus to 0 when the status is
                                        // blank, so a value from the previous row never carries
                                        // over.
                                        Int32.TryParse(dr["TRANS_STATUS"].ToString(), out iTransStatus);

                                        // Picks the transmittal revision to show: the lifecycle
                                        // revision for a released transmittal, else the revision
                                        // value for a released transmittal, else LCS_USER_REV_NO.
                                        // This runs before LCS_USER_REV_NO is refreshed further
                                        // down, so it reads the value from the main query.
                                        if (dr["TRANS_LCS_REV_NO"].ToString().Trim() != string.Empty && dr["TRANS_REF_NO"].ToString().Trim() != string.Empty && iTransStatus == 1)
                                            dr["TRANS_REV_NO"] = dr["TRANS_LCS_REV_NO"];
                                        else if (dr["TRANS_REF_NO"].ToString().Trim() != string.Empty && iTransStatus == 1)
                                            dr["TRANS_REV_NO"] = dr["REV_NO_VALUE"];
                                        else if (dr["LCS_USER_REV_NO"].ToString().Trim() != string.Empty)
                                            dr["TRANS_REV_NO"] = dr["LCS_USER_REV_NO"];


                                        if (dr["IDOC_ID"].ToString().Equals(string.Empty) == false)
                                        {
                                            if (dr["INT_REV_NO"].ToString().Equals(string.Empty) == false)
                                            {
                                                // Looks up the previous revision. For example,
                                                // INT_REV_NO 3 selects the transmittal rows of
                                                // revision 2, and the last match supplies the
                                                // previous reference and release date.
                                                int iRevNo = Convert.ToInt32(dr["INT_REV_NO"].ToString()) - 1;

                                                drPrevTrans = oDSRevisionDetails.Tables[0].Select("IDOC_ID=" + dr["IDOC_ID"].ToString()
                                                                                                                        + "AND INT_REV_NO=" + iRevNo);
                                                if (drPrevTrans != null && drPrevTrans.Length != 0)
                                                {
                                                    iMaxREVNO = drPrevTrans.Length - 1;

                                                    dr["PREV_TRANS_REF_NO"] = drPrevTrans[iMaxREVNO]["TRANS_REF_NO"];
                                                    dr["PREV_RELEASED_ON"] = drPrevTrans[iMaxREVNO]["RELEASED_ON"];

                                                    // When the row has neither a user revision nor its
                                                    // own transmittal, the previous revision's user
                                                    // value is used, but only if the transmittal status
                                                    // is 1.
                                                    if (dr["LCS_USER_REV_NO"].ToString().Trim() == string.Empty && dr["TRANS_REF_NO"].ToString().Trim() == string.Empty)
                                                    {
                                                        if (iTransStatus == 1)
                                                        {
                                                            dr["TRANS_REV_NO"] = drPrevTrans[iMaxREVNO]["USER_REV_NO_VALUE"];
                                                        }
                                                    }

                                                    if (drPrevTrans[iMaxREVNO]["RELEASED_ON"] != null && drPrevTrans[iMaxREVNO]["RELEASED_ON"].ToString().Length > 0)
                                                    {
                                                        dr["PREV_RELEASED_ON_DF"] = Convert.ToDateTime(drPrevTrans[iMaxREVNO]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                                    }

                                                    // The previous response due date is the previous
                                                    // release date plus this row's ageing days.
                                                    if (dr["AGING_DAYS"] != System.DBNull.Value && drPrevTrans[iMaxREVNO]["RELEASED_ON"] != System.DBNull.Value)
                                                    {
                                                        iAgingDays = Convert.ToInt32(dr["AGING_DAYS"].ToString());

                                                        DateTime dtDays = Convert.ToDateTime(drPrevTrans[iMaxREVNO]["RELEASED_ON"].ToString());
                                                        dtDays = dtDays.AddDays((int)iAgingDays);

                                                        dr["PREV_RESPONSE_DUE_DF"] = Convert.ToDateTime(dtDays.ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                                        dr["PREV_RESPONSE_DUE"] = Convert.ToDateTime(dtDays.ToString());

                                                        // for a category 3 transmittal the response due is based on the latest category 2 transmittal
                                                        if (drPrevTrans[iMaxREVNO]["TRANS_CATEGORY"].ToString() == "3")
                                                        {
                                                            try
                                                            {
                                                                tempDsPrevTrans = new DataSet();
                                                                drPrevTrans2 = oDSRevisionDetails.Tables[0].Select("IDOC_ID=" + dr["IDOC_ID"].ToString());
                                                                tempDsPrevTrans.Merge(drPrevTrans2);

                                                                Int32.TryParse(tempDsPrevTrans.Tables[0].Compute("MAX(INT_REV_NO)", "TRANS_CATEGORY=2 AND IDOC_ID=" + dr["IDOC_ID"].ToString()).ToString(), out iLastSubmRevNo);

                                                                drPrevTrans2 = tempDsPrevTrans.Tables[0].Select("IDOC_ID=" + dr["IDOC_ID"].ToString() + "AND INT_REV_NO=" + iLastSubmRevNo);

                                                                dtDays = Convert.ToDateTime(drPrevTrans2[0]["RELEASED_ON"].ToString());
                                                                dtDays = dtDays.AddDays((int)iAgingDays);

                                                                dr["PREV_RESPONSE_DUE_DF"] = Convert.ToDateTime(dtDays.ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                                                dr["PREV_RESPONSE_DUE"] = Convert.ToDateTime(dtDays.ToString());
                                                            }
                                                            catch
                                                            {
                                                                dr["PREV_RELEASED_ON_DF"] = Convert.ToDateTime(drPrevTrans[iMaxREVNO]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                                                dr["PREV_RELEASED_ON"] = drPrevTrans[iMaxREVNO]["RELEASED_ON"];

                                                                if (drPrevTrans[iMaxREVNO]["RELEASED_ON"] != null && drPrevTrans[iMaxREVNO]["RELEASED_ON"].ToString().Length > 0)
                                                                {
                                                                    dr["PREV_RELEASED_ON_DF"] = Convert.ToDateTime(drPrevTrans[iMaxREVNO]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                                                }
                                                            }
                                                            finally
                                                            {
                                                                tempDsPrevTrans = null;
                                                                drPrevTrans2 = null;
                                                            }

                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // When there is no previous revision, a current
                                                    // category 3 row takes its previous-transmittal
                                                    // fields from the category 2 transmittal of the same
                                                    // revision.
                                                    if (dr["TRANS_CATEGORY"].ToString() == "3")
                                                    {
                                                        drPrevTrans = oDSRevisionDetails.Tables[0].Select("IDOC_ID=" + dr["IDOC_ID"].ToString() + "AND INT_REV_NO=" + dr["INT_REV_NO"].ToString() + "AND TRANS_CATEGORY=2");

                                                        if (drPrevTrans != null && drPrevTrans.Length != 0)
                                                        {
                                                            dr["PREV_TRANS_REF_NO"] = drPrevTrans[0]["TRANS_REF_NO"];
                                                            dr["PREV_RELEASED_ON"] = drPrevTrans[0]["RELEASED_ON"];

                                                            if (drPrevTrans[0]["RELEASED_ON"] != null && drPrevTrans[0]["RELEASED_ON"].ToString().Length > 0)
                                                            {
                                                                dr["PREV_RELEASED_ON_DF"] = Convert.ToDateTime(drPrevTrans[0]["RELEASED_ON"])
                                                                                                                    .ToString(oTools.sLocalDateTimeFormat,
                                                                                                                        System.Globalization.
                                                                                                                            CultureInfo.
                                                                                                                            CreateSpecificCulture("en-US"));
                                                            }
                                                        }
                                                    }
                                                }

                                                // Copies the previous revision's receive-back date
                                                // into both the text column and the DateTime column.
                                                if (oDSRevisionDetails.Tables[1].Rows.Count > 0)
                                                    drRevTrans = oDSRevisionDetails.Tables[1].Select("IDOC_ID=" + dr["IDOC_ID"].ToString()
                                                                                                            + "AND INT_REV_NO=" + iRevNo);
                                                if (drRevTrans != null && drRevTrans.Length != 0)
                                                    if (drRevTrans[0]["RECIVE_BACK_ON"] != null && drRevTrans[0]["RECIVE_BACK_ON"].ToString().Length > 0)
                                                    {
                                                        dr["PRE_RECEIVED_BACK_DATE_DF"] = Convert.ToDateTime(drRevTrans[0]["RECIVE_BACK_ON"].ToString())
                                                                                                                    .ToString(oTools.sLocalDateTimeFormat,
                                                                                                                        System.Globalization.
                                                                                                                            CultureInfo.
                                                                                                                            CreateSpecificCulture("en-US"));
                                                        dr["PRE_RECEIVED_BACK_DATE"] = Convert.ToDateTime(drRevTrans[0]["RECIVE_BACK_ON"].ToString());
                                                    }
                                            }

                                            if (dr["REV_NO_VALUE"] != System.DBNull.Value || dr["REV_NO_VALUE"].Equals(string.Empty) == false)
                                            {

                                                int LCS_Rev = 0;
                                                bool isInt = Int32.TryParse(dr["INT_REV_NO"].ToString(), out LCS_Rev);
                                                // LCS_USER_REV_NO becomes the user revision value of
                                                // the last transmittal row at the current revision,
                                                // and falls back to REV_NO_VALUE when that is blank.
                                                DataRow[] drLcsRevTrans = oDSRevisionDetails.Tables[0].Select("IDOC_ID=" + dr["IDOC_ID"].ToString()
                                                                                                        + " AND INT_REV_NO=" + LCS_Rev);
                                                dr["LCS_USER_REV_NO"] = dr["LCS_USER_REV_NO"].ToString().Trim();
                                                if (drLcsRevTrans != null && drLcsRevTrans.Length != 0)
                                                {
                                                    dr["LCS_USER_REV_NO"] = drLcsRevTrans[drLcsRevTrans.Length - 1]["USER_REV_NO_VALUE"].ToString().Trim();
                                                }


                                                if (dr["LCS_USER_REV_NO"] == System.DBNull.Value || dr["LCS_USER_REV_NO"].Equals(string.Empty))
                                                {
                                                    dr["LCS_USER_REV_NO"] = dr["REV_NO_VALUE"].ToString().Trim();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Runs for every row regardless of who edited it, unlike the workflow path
                        // above. A workflow status sequence of 1 or 2 fills the closed date from
                        // CLOSED_ON_DATE.
                        if (oDs.Tables[0].Columns.Contains("WF_STATUS_SEQ"))
                        {
                            foreach (System.Data.DataRow drTemp in oDs.Tables[0].Rows)
                            {
                                if (drTemp["WF_STATUS_SEQ"] != null && drTemp["WF_STATUS_SEQ"] != DBNull.Value && drTemp["WF_STATUS_SEQ"].ToString() != "")
                                {
                                    string ssWFSeq = drTemp["WF_STATUS_SEQ"].ToString();
                                    if (drTemp["WF_STATUS_SEQ"].ToString().Equals("1") || drTemp["WF_STATUS_SEQ"].ToString().Equals("2"))
                                    {
                                        if (drTemp["CLOSED_ON_DATE"].ToString().Length > 0)
                                        {
                                            drTemp["CLOSED_DATE"] = Convert.ToDateTime(drTemp["CLOSED_ON_DATE"].ToString());
                                            drTemp["CLOSED_DATE_DF"] = Convert.ToDateTime(drTemp["CLOSED_ON_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                        }
                                    }
                                }
                            }
                        }

                        oDs.AcceptChanges();
                    }
                }
                else
                {
                    // Simpler branch used when no submission queries ran. It adds only the columns
                    // it fills, and Columns.Add throws if the query already returned any of these
                    // names.
                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("TRANS_REV_NO", typeof(string)));
                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("TASK_STATUS", typeof(string)));
                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("RESPONSE_DUE_DF", typeof(string)));
                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("RESPONSE_DUE", typeof(DateTime)));
                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("DOC_LINK_TYPE", typeof(string)));
                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("SUB_DATE_CUST_LATEST_REV_DF", typeof(string)));
                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("SUB_DATE_CUST_LATEST_REV", typeof(DateTime)));
                    oDs.AcceptChanges();

                    if (oDs != null && oDs.Tables != null && oDs.Tables[0].Rows.Count > 0)
                    {
                        FormatDate(ref oDs);

                        foreach (System.Data.DataRow drTemp in oDs.Tables[0].Rows)
                        {
                            if (drTemp["STATUS"] != null && drTemp["STATUS"] != DBNull.Value && drTemp["STATUS"].ToString() != "")
                            {
                                if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 0)
                                {
                                    drTemp["TASK_STATUS"] = "UNSCHEDULED";
                                }
                                if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 1)
                                {
                                    drTemp["TASK_STATUS"] = "SCHEDULED";
                                }
                                if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 2)
                                {
                                    drTemp["TASK_STATUS"] = "WIP";
                                }
                                if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 3)
                                {
                                    drTemp["TASK_STATUS"] = "ISSUED";
                                }
                                if (Convert.ToInt32(drTemp["STATUS"].ToString()) == 4)
                                {
                                    drTemp["TASK_STATUS"] = "COMPLETED";
                                }
                            }
                            // The transmittal revision shows the user revision value when one
                            // exists, and the system revision value otherwise.
                            if (drTemp["REV_NO_VALUE"] != System.DBNull.Value || drTemp["REV_NO_VALUE"].Equals(string.Empty) == false)
                            {
                                if (drTemp["USER_REV_NO_VALUE"] == System.DBNull.Value || drTemp["USER_REV_NO_VALUE"].Equals(string.Empty) == true)
                                {
                                    drTemp["TRANS_REV_NO"] = drTemp["REV_NO_VALUE"];
                                }
                                else
                                {
                                    drTemp["TRANS_REV_NO"] = drTemp["USER_REV_NO_VALUE"];
                                }
                            }
                            // Here the response due date counts the ageing days from the document
                            // release date, because this branch has no transmittal date.
                            if (drTemp["AGING_DAYS"] != System.DBNull.Value && drTemp["RELEASED_ON_DOC"] != System.DBNull.Value)
                            {
                                iAgingDays = Convert.ToInt32(drTemp["AGING_DAYS"].ToString());

                                DateTime dtDays = Convert.ToDateTime(drTemp["RELEASED_ON_DOC"].ToString());
                                dtDays = dtDays.AddDays((int)iAgingDays);

                                drTemp["RESPONSE_DUE_DF"] = Convert.ToDateTime(dtDays.ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                drTemp["RESPONSE_DUE"] = Convert.ToDateTime(dtDays.ToString());
                            }

                            if (drTemp["LINK_TYPE"] != System.DBNull.Value && drTemp["LINK_TYPE"].ToString() != null)
                            {
                                iLinkType = Convert.ToInt32(drTemp["LINK_TYPE"].ToString());

                                if (iLinkType == 1)
                                {
                                    drTemp["DOC_LINK_TYPE"] = "Refer";
                                }

                                if (iLinkType == 0)
                                {
                                    drTemp["DOC_LINK_TYPE"] = "Link";
                                }
                                oDs.AcceptChanges();
                            }

                            if (iLevelHeaderCount == 1 && drTemp["GENEALOGY_STRING_DOC"].ToString().Equals(string.Empty) == false && drTemp["GENEALOGY_STRING_DOC"] != System.DBNull.Value)
                            {
                                sStrLevelNumber = drTemp["GENEALOGY_STRING_DOC"].ToString();

                                sStrLevelNumber = sStrLevelNumber.Replace("-", "");
                                sSplitedLevels = sStrLevelNumber.Split(sLevelValues, StringSplitOptions.None);

                                if (sSplitedLevels != null)
                                {
                                    if (sSplitedLevels.Length != 0)
                                    {
                                        iLevelCount = sSplitedLevels.Length;
                                        for (int ii = 1;
                                             ii < iLevelCount;
                                             ii++)
                                        {
                                            if (oDs.Tables[0].Columns.Contains("LEVEL_0_" + (ii - 1)) == false)
                                            {
                                                oDs.Tables[0].Columns.Add(new System.Data.DataColumn("LEVEL_0_" + (ii - 1),
                                                                                                     typeof(string)));
                                            }

                                            drTemp["LEVEL_0_" + (ii - 1)] = sSplitedLevels[ii].ToString();
                                        }
                                        oDs.AcceptChanges();
                                    }
                                }
                            }

                            // The latest submission date in this branch is simply the document
                            // release date.
                            if (drTemp["RELEASED_ON_DOC"] != System.DBNull.Value && drTemp["RELEASED_ON_DOC"].ToString().Equals(string.Empty) == false)
                            {
                                drTemp["SUB_DATE_CUST_LATEST_REV_DF"] = Convert.ToDateTime(drTemp["RELEASED_ON_DOC"].ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            }

                            if (drTemp["CLIENT_DOC_NO_DOC"] != DBNull.Value)
                            {
                                drTemp["CLIENT_DOC_NO"] = drTemp["CLIENT_DOC_NO_DOC"];
                            }
                            else
                            {
                                if (drTemp["CLIENT_DOC_NO_TSK"] != DBNull.Value)
                                {
                                    drTemp["CLIENT_DOC_NO"] = drTemp["CLIENT_DOC_NO_TSK"];
                                }
                            }

                            if (drTemp["VENDOR_DOC_NO_DOC"] != DBNull.Value)
                            {
                                drTemp["VENDOR_DOC_NO"] = drTemp["VENDOR_DOC_NO_DOC"];
                            }
                            else
                            {
                                if (drTemp["VENDOR_DOC_NO_TSK"] != DBNull.Value)
                                {
                                    drTemp["VENDOR_DOC_NO"] = drTemp["VENDOR_DOC_NO_TSK"];
                                }
                            }
                        }

                        oDs.AcceptChanges();
                    }
                }

                int iResult;

                // Level reports get a report date from oTools.GetDate, written only into the first
                // row. TaskGenealogyLevelUpdation then adjusts the level columns.
                if (iLevelHeaderCount == 1 && oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    string sYourDate = string.Empty;
                    iResult = oTools.GetDate(ref sYourDate, ref sErrorMsg);

                    if (iResult == -1)
                    {
                        throw new System.Exception(sErrorMsg);
                    }

                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("REPORT_AS_ON", typeof(DateTime)));
                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("REPORT_AS_ON_DF", typeof(string)));
                    oDs.Tables[0].Rows[0]["REPORT_AS_ON_DF"] = Convert.ToDateTime(sYourDate.ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

                    TaskGenealogyLevelUpdation(ref oDs, ref sErrorMsg);

                    oDs.AcceptChanges();
                }

                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    string[] saSQL2 = new string[2];
                    string sErrorMsgN = string.Empty;
                    int iResultNN = -1;
                    DataSet oDsTempMax = new DataSet();
                    DataSet oDsTempI = new DataSet();
                    DataRow dr = null;

                    for (int i1 = 0; i1 < oDs.Tables[0].Rows.Count; i1++)
                    {

                        dr = oDs.Tables[0].Rows[i1];
                        // Rows with no transmittal reference, release date or approval code are
                        // completed from their most recent transmittal. TOP 1 with RELEASED_ON
                        // descending picks the latest release for that document revision, and each
                        // such row costs one query.
                        if (oDs.Tables[0].Rows[i1]["TRANS_REF_NO"].ToString().Equals(string.Empty) && oDs.Tables[0].Rows[i1]["RELEASED_ON_TRANS"].ToString().Equals(string.Empty) && oDs.Tables[0].Rows[i1]["APP_STAT_CODE"].ToString().Equals(string.Empty))
                        {
                            saSQL2[0] = "*,SELECT TOP 1 TM.TRANS_REF_NO,TM.RELEASED_ON,TDD.APP_STAT_CODE " +
                                                     " from TRANS_DOC_DET TDD INNER JOIN TRANSMITTAL_MST TM ON TDD.TRANS_ID = TM.TRANS_ID" +
                                                   " where IDOC_ID =" + oDs.Tables[0].Rows[i1]["IDOC_ID"] + " AND INT_REV_NO = " + oDs.Tables[0].Rows[i1]["INT_REV_NO"].ToString() + " ORDER BY TM.RELEASED_ON DESC";
                            iResultNN = oTools.GetData(oTools.Native, saSQL2, ref oDsTempMax, ref sErrorMsgN);

                            if (iResultNN != -1)
                            {
                                if (oDsTempMax != null && oDsTempMax.Tables.Count > 0 && oDsTempMax.Tables[0].Rows.Count > 0)
                                {
                                    oDs.Tables[0].Rows[i1]["TRANS_REF_NO"] = oDsTempMax.Tables[0].Rows[0]["TRANS_REF_NO"].ToString();

                                    if (oDsTempMax.Tables[0].Rows[0]["RELEASED_ON"] != System.DBNull.Value && oDsTempMax.Tables[0].Rows[0]["RELEASED_ON"].ToString().Trim().Length > 0)
                                    {
                                        try
                                        {
                                            // The release date is written as formatted text. A
                                            // value that cannot be stored leaves the column
                                            // unchanged, because the error is ignored.
                                            oDs.Tables[0].Rows[i1]["RELEASED_ON_TRANS"] = Convert.ToDateTime(oDsTempMax.Tables[0].Rows[0]["RELEASED_ON"].ToString())
                                                                                                            .ToString(oTools.sLocalDateTimeFormat, System.Globalization.
                                                                                                                                                    CultureInfo.
                                                                                                                                                    CreateSpecificCulture
                                                                                                                                                    ("en-US"));
                                        }
                                        catch (System.Exception)
                                        {
                                        }
                                    }
                                    oDs.Tables[0].Rows[i1]["APP_STAT_CODE"] = oDsTempMax.Tables[0].Rows[0]["APP_STAT_CODE"].ToString();
                                }
                            }
                        }
                        iResultNN = -1;
                        sErrorMsgN = string.Empty;
                    }

                    oDs.AcceptChanges();

                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("VIEW_NAME", typeof(string)));
                    oDs.Tables[0].Columns.Add(new System.Data.DataColumn("REPORT_TYPE", typeof(int)));

                    int iDocConcat;

                    try
                    {
                        // sRTFValues is a comma list of sort columns. Only names that exactly
                        // match a column are kept, so "DOC_NO,XYZ,SLNO" with no XYZ column sorts
                        // by "DOC_NO,SLNO". An entry that carries a direction suffix would not
                        // match and would be dropped.
                        if (sRTFValues.Length > 0)
                        {
                            string[] sSortColumns = null;
                            string sSortCols = string.Empty;

                            sSortColumns = sRTFValues.Split(',');

                            foreach (string str1 in sSortColumns)
                            {
                                if (oDs.Tables[0].Columns.Contains(str1))
                                    sSortCols = sSortCols + str1 + ",";
                            }

                            sSortCols = sSortCols.TrimEnd(',');
                            oDs.Tables[0].DefaultView.Sort = sSortCols.ToString();
                            // The sorted copy replaces oDs as its only table. Any other tables are
                            // gone from this point on.
                            DataTable dtSorted = oDs.Tables[0].DefaultView.ToTable();

                            oDs = new DataSet();
                            oDs.Tables.Add(dtSorted);
                        }

                        if (oDs.Tables != null && oDs != null && oDs.Tables[0].Rows.Count > 0)
                        {
                            string sRepAsOn = string.Empty;
                            iResult = oTools.GetDate(ref sRepAsOn, ref sErrorMsg);
                            if (iResult == -1)
                            { throw new System.Exception(sErrorMsg); }

                            // The report date columns are added when missing, because the level
                            // block above may not have run. Any failure in this block is ignored
                            // and the report continues unsorted or undated.
                            if (oDs.Tables[0].Columns.Contains("REPORT_AS_ON") == false)
                                oDs.Tables[0].Columns.Add(new System.Data.DataColumn("REPORT_AS_ON", typeof(DateTime)));

                            if (oDs.Tables[0].Columns.Contains("REPORT_AS_ON_DF") == false)
                                oDs.Tables[0].Columns.Add(new System.Data.DataColumn("REPORT_AS_ON_DF", typeof(string)));

                            oDs.Tables[0].Rows[0]["REPORT_AS_ON_DF"] = Convert.ToDateTime(sRepAsOn.ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            oDs.AcceptChanges();
                        }
                    }
                    catch (Exception) { }

                    // Copies the criteria's view name into the first report row and marks
                    // REPORT_TYPE as 1 for the output step.
                    if (oDsCriteria.Tables[0].Columns.Contains("VIEW_NAME"))
                    {
                        if (oDsCriteria != null && oDsCriteria.Tables.Count > 0 && oDsCriteria.Tables[0].Rows.Count > 0)
                        {
                            oDs.Tables[0].Rows[0]["VIEW_NAME"] = oDsCriteria.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                            oDs.Tables[0].Rows[0]["REPORT_TYPE"] = 1;
                        }
                    }

                    if (oDs.Tables[0].Columns.Contains("DOC_ORGIN_CODE_NAME") == false)
                    {
                        oDs.Tables[0].Columns.Add("DOC_ORGIN_CODE_NAME", typeof(string));
                    }
                    oDs.AcceptChanges();
                    iDocConcat = -1;
                    for (int iDocConcat1 = 0; iDocConcat1 < oDs.Tables[0].Rows.Count; iDocConcat1++)
                    {
                        // Short origin codes: 0 C, 1 V, 2 O and 3 I. A blank or non-numeric code
                        // parses as 0 and becomes "C".
                        Int32.TryParse(oDs.Tables[0].Rows[iDocConcat1]["DOC_ORGIN_CODE"].ToString(), out iDocConcat);
                        switch (iDocConcat)
                        {
                            case 0:
                                oDs.Tables[0].Rows[iDocConcat1]["DOC_ORGIN_CODE_NAME"] = "C";
                                break;
                            case 1:
                                oDs.Tables[0].Rows[iDocConcat1]["DOC_ORGIN_CODE_NAME"] = "V";
                                break;
                            case 2:
                                oDs.Tables[0].Rows[iDocConcat1]["DOC_ORGIN_CODE_NAME"] = "O";
                                break;
                            case 3:
                                oDs.Tables[0].Rows[iDocConcat1]["DOC_ORGIN_CODE_NAME"] = "I";
                                break;
                        }
                        oDs.AcceptChanges();
                    }

                    // Hands the finished rows, the template mapping and the custom-property column
                    // name arrays to the output step.
                    MappingToExeclShowInGrid(oDs, oDSCP, sLevel, sLevel2, sLevel0, sLevel02, iTemplate_ID);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(oTools.GetMessage("\u00A0Such data does not exist.", 1100343, false), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            catch (System.Exception ex)
            {
                // Out-of-memory errors are detected by their message text and shown with a fixed
                // message. Both handlers clear sErrorMsg so the final check below does not show it
                // a second time.
                if (ex.Message.Contains("System.OutOfMemory"))
                {
                    System.Windows.Forms.MessageBox.Show("System is out of memory.Please try again.", oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    i = -1;
                    sErrorMsg = string.Empty;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    i = -1;
                    sErrorMsg = string.Empty;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
            finally
            {
                // Always runs, including on the early returns: oTools.Msg is called, the cursor is
                // restored and a garbage collection is forced after the large DataSets.
                oTools.Msg();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                GC.Collect();
            }
            // Shows any error text that is still left after the try completed normally. After the
            // catch it is already empty, and the early returns never reach this line.
            if (i != 1 && sErrorMsg != "")
            {
                System.Windows.Forms.MessageBox.Show(sErrorMsg, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        #endregion //Methods
    }
}

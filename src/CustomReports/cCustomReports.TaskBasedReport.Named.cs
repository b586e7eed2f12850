/*
 * Builds the task/document custom report from start to finish. Search supplies the base SQL, and
 * flag fields reshape the main query. GetData then returns the main table together with the
 * release-date and other result tables. The rows are enriched in place on oDsReport: custom
 * property columns are staged through REPORT_TEMP_IDS and copied in. Status, date, revision and
 * genealogy-level columns are derived along one of two paths chosen by bIncludeBackTrans, and
 * previous-transmittal details are looked up per document revision. The finished table is sorted,
 * stamped with the report date and view name, and passed to MappingToExeclShowInGrid. Failures end
 * in a message box, never in a thrown exception.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Workflow;

namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        #region TaskBasedReport
        /// <summary>
        /// oDsCriteria carries the report parameters in Tables[0]. When rows reach the formatting
        /// stage it must contain a PARM_NAME 'Attachment Mode' row. iTemplate_ID at or below zero
        /// means no template and forces both custom properties and genealogy levels on.
        /// sReportNames is passed unchanged to Search and to MappingToExeclShowInGrid.
        /// </summary>
        private void TaskBasedReport(DataSet oDsCriteria, int iTemplate_ID, string sReportNames)
        {
            int iRetVal = 1; string sMsg = ""; int iDocId = 0;
            string sDocBackTransIds = string.Empty;
            string sDocTransIds = string.Empty;
            string sTaskBackTransIds = string.Empty;
            // All date strings below are formatted with oTools.sLocalDateTimeFormat under this
            // fixed en-US culture, so month names and separators do not depend on the machine's
            // culture.
            System.IFormatProvider provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            DataSet oDsReport = new DataSet();
            // Stays null when either the receive-back date or the first-submission date is missing
            // for a row. It is reset at the start of each row.
            int? iRecv_back_new = null;
            int? pDocLinkType; pDocLinkType = null;
            bool bIncludeBackTrans = true;
            int? iAgingDays;
            iAgingDays = null;
            string[] ssqlQueries = new string[1];
            string[] ssqlVinculationQueries = new string[2];
            string[] ssqlRevDataQueries = new string[2];
            string sVendorBackTransIds = string.Empty;
            string sVendorIds = string.Empty;
            string sDocIds = string.Empty;
            string sTaskIds = string.Empty;
            string sTaskTransIds = string.Empty;

            DataSet oDsDocBackTrans = new DataSet();
            DataSet oDsRevData = new DataSet();
            bool bMessageThrown = false;
            string[] sHeaderDocHirearchy = null;
            string[] sHeaderTaskHirearchy = null;
            string[] sHeaderDocHirearchy_ForReportMessages = null;
            string[] sHeaderTaskHirearchy_ForReportMessages = null;
            int iRecalFieldMapping_ID = -1;
            // The separator that splits genealogy strings into hierarchy levels.
            string[] sLevelFieldMappingName = { ">" };
            String[] soDocNoHierarchy = null;
            String[] soDocNoHierarchy1 = null;
            String[] soTaskNoHierarchy1 = null;
            String sGenealogyString_Doc = string.Empty;
            String sGenealogyString_Task = string.Empty;
            int iLevelCount = -1;
            int? iType = null;

            string sSearchCriteria = string.Empty;

            System.Collections.Generic.List<string> iDocIDs = new System.Collections.Generic.List<string>();
            DataSet oDsTemp_Mapping = new DataSet();
            System.Collections.Generic.List<string> lstHeaderFields = new System.Collections.Generic.List<string>();
            int iLevelFieldMapping_Caption = 0;
            int iSelectCondField_1 = 0;
            int irvSecondLevel_Client = 0;
            int iPrevTransIndex = -1;
            string sWBSIds = string.Empty;

            // Set here unconditionally, so the custom property step depends only on
            // iLevelFieldMapping_Caption.
            CustomProperty = true;
            try
            {
                #region Prepare the Query for the given criteria

                String sSelect1 = "";
                String sSelect2 = "";
                String sSelect = "";
                String _sWhere = "";


                // Search fills the main select, the two document-ID subselects and the extra where
                // query. Any result other than 1 leaves quietly. The finally block still runs, but
                // the closing message check after it does not.
                iRetVal = Search(ref sSelect, ref sSelect1, ref sSelect2, ref _sWhere, ref sMsg, oDsCriteria, iTemplate_ID, ref sSearchCriteria, sReportNames);
                if (iRetVal != 1) return;

                sSelect = sSelect.Trim();
                ssqlQueries = new string[5];
                // Every query string handed to GetData in this method starts with "*,". The
                // rule-set wrapper below strips those two characters before embedding the query.
                ssqlQueries[0] = "*," + sSelect;
                // When Search returned an extra query, it occupies slot 3, so its result table
                // follows the two release-date tables.
                if (_sWhere != String.Empty) ssqlQueries[3] = "*," + _sWhere;

                // Both subselects must end inside a WHERE clause, because " AND RELEASED_ON_DOC IS
                // NOT NULL" is appended to each. The two queries gather released revisions from
                // both the current and the revision history tables. Slot 1 is ordered by revision
                // ascending and slot 2 descending, so the first matching row later gives the
                // earliest and the latest release respectively.
                if (sSelect1 != string.Empty && sSelect2 != string.Empty)
                {
                    ssqlQueries[1] = "*," + sSelect1; ssqlQueries[2] = "*," + sSelect2;
                    ssqlQueries[1] = "*,SELECT * FROM  (  SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO WHERE IDOC_ID  IN   ( " + sSelect1 + " AND RELEASED_ON_DOC IS NOT NULL  )  UNION " +
                                             " SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO_REV WHERE IDOC_ID IN  ( " + sSelect1 + "AND RELEASED_ON_DOC IS NOT NULL  )  )  T1  ORDER BY IDOC_ID,INT_REV_NO ASC ";
                    ssqlQueries[2] = "*,SELECT * FROM  (  SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO WHERE IDOC_ID  IN   ( " + sSelect2 + " AND RELEASED_ON_DOC IS NOT NULL  )  UNION " +
                                         " SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO_REV WHERE IDOC_ID IN  ( " + sSelect2 + "AND RELEASED_ON_DOC IS NOT NULL  )  )  T1  ORDER BY IDOC_ID,INT_REV_NO DESC ";
                }
                else
                {
                    // Without both subselects there are no release tables, and the report takes
                    // the simpler formatting path near the end.
                    bIncludeBackTrans = false;
                }

                // The trailing ORDER BY is removed so that conditions can be appended. The main
                // query must therefore end in a WHERE clause. The two conditions keep only the row
                // for the document's highest transmitted revision and its latest transmittal
                // release date.
                if (ShowAllPrevTransRevisions && !ShowEntireWBS)
                {
                    ssqlQueries[0] = ssqlQueries[0].Replace("ORDER BY SLNO", "");
                    ssqlQueries[0] = ssqlQueries[0] + " AND DOCUMENT_ALL_REV.INT_REV_NO=(SELECT INT_REV_NO=MAX(INT_REV_NO) FROM TRANS_DOC_DET TDD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TDD.TRANS_ID WHERE  TDD.IDOC_ID=DOCUMENT_ALL_REV.IDOC_ID  AND TM.RELEASED_ON IS NOT NULL)";
                    ssqlQueries[0] = ssqlQueries[0] + " AND RELEASED_ON_TRANS=(SELECT RELEASED_ON_TRANS=MAX(RELEASED_ON) FROM TRANS_DOC_DET TDD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TDD.TRANS_ID WHERE  TDD.IDOC_ID=DOCUMENT_ALL_REV.IDOC_ID  AND TM.RELEASED_ON IS NOT NULL)";
                }

                // Same restriction as above, except that documents with no released transmittal at
                // all (a count of 0) are also kept.
                if (ShowAllPrevTransRevisions && ShowEntireWBS)
                {
                    ssqlQueries[0] = ssqlQueries[0].Replace("ORDER BY SLNO", "");
                    ssqlQueries[0] = ssqlQueries[0] + " AND (RELEASED_ON_TRANS=(SELECT RELEASED_ON_TRANS=MAX(RELEASED_ON) FROM TRANS_DOC_DET TDD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TDD.TRANS_ID WHERE  TDD.IDOC_ID=DOCUMENT_ALL_REV.IDOC_ID  AND TM.RELEASED_ON IS NOT NULL) OR ISNULL((SELECT COUNT(*) FROM TRANS_DOC_DET TDD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TDD.TRANS_ID WHERE  TDD.IDOC_ID=DOCUMENT_ALL_REV.IDOC_ID  AND TM.RELEASED_ON IS NOT NULL),0) = 0)";
                }
                // Limits the report to tasks that have at least one released transmittal of
                // TRANS_CATEGORY 2.
                if (ShowAllRev && !ShowEntireWBS)
                {
                    ssqlQueries[0] = ssqlQueries[0].Replace("ORDER BY SLNO", "");
                    ssqlQueries[0] = ssqlQueries[0] + " AND TASK_ID IN (SELECT TASK_ID FROM DOCUMENT_ALL_REV WHERE RELEASED_ON_TRANS IS NOT NULL AND TRANS_CATEGORY = 2) ";
                }
                // Removes any of the three known ORDER BY forms, which a derived table would not
                // accept. It then wraps the query as SELECT DISTINCT * FROM (...)Tmp, keeping only
                // rows with positive Elapsed_days.
                if (ShowAfterAgeingDays && !ShowAllRev && !ShowAllPrevTransRevisions)
                {
                    ssqlQueries[0] = ssqlQueries[0].Replace("ORDER BY SLNO", "");
                    ssqlQueries[0] = ssqlQueries[0].Replace("ORDER BY A.SLNO", "");
                    ssqlQueries[0] = ssqlQueries[0].Replace("ORDER BY CUSTOMREPORTS_VIEW.SLNO", "");
                    // Replace acts on the "*,SELECT" at the start of the query. When several of
                    // these flags apply, each later block wraps the query produced by the earlier
                    // ones, so the order of these blocks decides the nesting.
                    ssqlQueries[0] = ssqlQueries[0].Replace("*,SELECT", "*,SELECT DISTINCT * FROM (SELECT ");
                    ssqlQueries[0] = ssqlQueries[0] + " )Tmp WHERE Elapsed_days > 0 ";
                }
                if (ShowBasedonNoofDaysAfterRelease)
                {
                    if (!ShowAllPrevTransRevisions && !ShowAllRev && !ShowOldRevision)
                    {
                        ssqlQueries[0] = ssqlQueries[0].Replace("ORDER BY SLNO", "");
                        ssqlQueries[0] = ssqlQueries[0].Replace("ORDER BY A.SLNO", "");
                        ssqlQueries[0] = ssqlQueries[0].Replace("ORDER BY CUSTOMREPORTS_VIEW.SLNO", "");
                        ssqlQueries[0] = ssqlQueries[0].Replace("*,SELECT", "*,SELECT DISTINCT * FROM (SELECT ");

                        // A blank setting falls back to a threshold of 0 days after release.
                        if (sNoofDaysAftrRelease.ToString() != string.Empty)
                        {
                            int iNoofDaysAftrRelease = 0;
                            // Text that does not parse also gives 0. For example, " 7 " gives rows
                            // released 7 or more days ago.
                            int.TryParse(sNoofDaysAftrRelease.ToString().Trim(), out iNoofDaysAftrRelease);
                            ssqlQueries[0] = ssqlQueries[0] + " )Tmp WHERE NoOf_days_After_Release >= " + iNoofDaysAftrRelease;
                        }
                        else
                            ssqlQueries[0] = ssqlQueries[0] + " )Tmp WHERE NoOf_days_After_Release >= 0 ";
                    }
                }

                // Keeps only rows whose seqcnt is 1. For those rows WS_ACTIVATE_ON is
                // WS_ACTIVE_DATE, falling back to WF_RECEIVED_ON. The SLNO order is restored on
                // the outer query.
                if (bShowWorkflowDetails)
                {
                    ssqlQueries[0] = ssqlQueries[0].Replace("ORDER BY CUSTOMREPORTS_VIEW.SLNO", "");
                    ssqlQueries[0] = ssqlQueries[0].Replace("*,SELECT", "*,SELECT *,CASE WHEN SEQCNT = 1 THEN ISNULL(WS_ACTIVE_DATE,WF_RECEIVED_ON) END AS WS_ACTIVATE_ON  FROM (SELECT ");
                    ssqlQueries[0] = ssqlQueries[0] + " )Tmp WHERE seqcnt = 1 ORDER BY SLNO ";

                }

                if (ssqlQueries != null && ssqlQueries[0].ToString().Trim() != string.Empty)
                {
                    // oDsWBS holds the selected WBS rows. Their IDs, each passed through
                    // oTools.CompileSQL, form the comma list for the rule-set procedure.
                    if (oDsWBS != null)
                        if (oDsWBS.Tables.Count > 0)
                            if (oDsWBS.Tables[0].Rows.Count > 0)
                            {
                                sWBSIds = string.Empty;
                                foreach (DataRow oDataRowWBSIDs in oDsWBS.Tables[0].Rows)
                                    sWBSIds = sWBSIds + oTools.CompileSQL(oDataRowWBSIDs["WBS_ID"].ToString()) + ",";
                                // Drops the trailing comma left by the loop.
                                if (oTools.CompileSQL(sWBSIds) != "")
                                    sWBSIds = sWBSIds.Substring(0, sWBSIds.Length - 1);

                                if (sWBSIds.ToString().Trim() != string.Empty)
                                {
                                    string sTempQry = string.Empty;
                                    // Strips the "*," prefix so the query can be embedded as a
                                    // derived table.
                                    ssqlQueries[0] = ssqlQueries[0].Substring(2, ssqlQueries[0].ToString().Length - 2);
                                    int iOrderByIndex = ssqlQueries[0].LastIndexOf("ORDER BY");
                                    // Only an ORDER BY that starts within the last 50 characters
                                    // is treated as the query's own trailing clause and cut. For
                                    // example, in a 900-character query one starting at 870 is
                                    // removed, while one at 400 is kept.
                                    if ((iOrderByIndex + 50) > ssqlQueries[0].Length)
                                    {
                                        if (iOrderByIndex > 0)
                                            ssqlQueries[0] = ssqlQueries[0].Substring(0, iOrderByIndex);
                                    }
                                    // The procedure runs first in the same batch. The main rows
                                    // are then joined to the ##TEMPRULE global temp table on
                                    // TASK_ID = TASK_ID1, so the query relies on that table
                                    // existing after the call.
                                    sTempQry = "*,EXEC SP_REPORT_RULESET  N'" + sWBSIds + "';SELECT DISTINCT * FROM(" + ssqlQueries[0] + ") AS TEMP " +
                                    " LEFT OUTER JOIN ##TEMPRULE ON TEMP.TASK_ID=##TEMPRULE.TASK_ID1";
                                    ssqlQueries[0] = string.Empty;
                                    ssqlQueries[0] = sTempQry.ToString();

                                    // Slot 4 lists each rule description attached to the WBS tasks
                                    // three times, suffixed (PLANNED), (FORECAST) and (ACTUAL).
                                    // Only rules whose rule set is registered for the order of the
                                    // WBS are included.
                                    ssqlQueries[4] = "*,\r\n" +
                                                    "   SELECT DISTINCT WTR.RULE_DESCRIPTION +'(PLANNED)' AS DESCRIPTION \r\n" +
                                                    "   FROM WBS_HEADER WH INNER JOIN WBS_DETAILS WD ON WH.WBS_ID=WD.WBS_ID\r\n" +
                                                    "   INNER JOIN WBS_TASK_RULES WTR ON WD.TASK_ID= WTR.TASK_ID AND WD.TASK_REVNO= WTR.TASK_REV_NO\r\n" +
                                                    "   INNER JOIN WBS_TASK_RULE_SET WTRD  ON WTRD.TASK_ID = WTR.TASK_ID \r\n" +
                                                    "   INNER JOIN ORDER_RULE_SET_MSTR ORS ON WH.ORDER_ID= ORS.ORDER_ID AND WTRD.RULE_SET_ID= ORS.RULE_SET_ID\r\n" +
                                                    "   WHERE WH.WBS_ID IN (" + sWBSIds + ")\r\n" +
                                                    "   UNION\r\n" +
                                                    "   SELECT DISTINCT WTR.RULE_DESCRIPTION +'(FORECAST)' AS DESCRIPTION \r\n" +
                                                    "   FROM WBS_HEADER WH INNER JOIN WBS_DETAILS WD ON WH.WBS_ID=WD.WBS_ID\r\n" +
                                                    "   INNER JOIN WBS_TASK_RULES WTR ON WD.TASK_ID= WTR.TASK_ID AND WD.TASK_REVNO= WTR.TASK_REV_NO\r\n" +
                                                    "   INNER JOIN WBS_TASK_RULE_SET WTRD  ON WTRD.TASK_ID = WTR.TASK_ID \r\n" +
                                                    "   INNER JOIN ORDER_RULE_SET_MSTR ORS ON WH.ORDER_ID= ORS.ORDER_ID AND WTRD.RULE_SET_ID= ORS.RULE_SET_ID\r\n" +
                                                    "   WHERE WH.WBS_ID IN (" + sWBSIds + ")\r\n" +
                                                    "   UNION\r\n" +
                                                    "   SELECT DISTINCT WTR.RULE_DESCRIPTION +'(ACTUAL)' AS DESCRIPTION \r\n" +
                                                    "   FROM WBS_HEADER WH INNER JOIN WBS_DETAILS WD ON WH.WBS_ID=WD.WBS_ID\r\n" +
                                                    "   INNER JOIN WBS_TASK_RULES WTR ON WD.TASK_ID= WTR.TASK_ID AND WD.TASK_REVNO= WTR.TASK_REV_NO\r\n" +
                                                    "   INNER JOIN WBS_TASK_RULE_SET WTRD  ON WTRD.TASK_ID = WTR.TASK_ID \r\n" +
                                                    "   INNER JOIN ORDER_RULE_SET_MSTR ORS ON WH.ORDER_ID= ORS.ORDER_ID AND WTRD.RULE_SET_ID= ORS.RULE_SET_ID\r\n" +
                                                    "   WHERE WH.WBS_ID IN (" + sWBSIds + ")";
                                }
                            }
                }
                // Runs all filled slots in one call. On failure with a message the exception
                // reaches the outer catch, while a failure without a message returns silently.
                iRetVal = oTools.GetData(oTools.Native, ssqlQueries, ref oDsReport, ref sMsg);
                if (iRetVal != 1) //Error...
                {
                    if (sMsg.Length > 0)
                    {
                        // This database error text is swapped for the application's own message
                        // M_9546.
                        if (sMsg.Contains("Maximum length is 128."))
                        {
                            sMsg = WMsg.MsgManager.GetMessage("M_9546");
                        }
                        throw new Exception(sMsg);
                    }
                    else
                    {
                        return;
                    }
                }

                // Rows with DOC_STATUS 5 are dropped from the report. Select returns a separate
                // array, so removing rows while looping over it is allowed.
                DataRow[] oRows = oDsReport.Tables[0].Select("DOC_STATUS= 5");
                foreach (DataRow oDR in oRows)
                {
                    oDsReport.Tables[0].Rows.Remove(oDR);
                }
                oDsReport.AcceptChanges();

                #endregion

                #region Getting the template mapping fields
                ssqlQueries = new string[1];
                // Mapping fields come from two template sources combined with UNION. In
                // REPORT_TEMPLATE_MAPPING only rows with a non-empty target location count. Both
                // sources are filtered to iTemplate_ID and ordered by TARGET_LOCATION. The field
                // names collected below decide which optional processing runs.
                ssqlQueries[0] = "*," + "SELECT * FROM ((SELECT RTM.TEMPLATE_ID,RTM.FIELD_NAME,RTM.FIELD_DESC,RTM.TARGET_LOCATION,RTM.SHEET_NAME_XL, RTM.DETAIL_SECTION,"
                + "RTMSTR.TEMPLATE_FILE_ID,RTMSTR.TEMPLATE_NAME,INSERT_NEW_ROW, 0 AS IS_VERTICAL,DIF.ORIGINAL_F_NAME FROM REPORT_TEMPLATE_MAPPING RTM "
                + "LEFT OUTER JOIN REPORT_TEMPLATE_MASTER RTMSTR on RTMSTR.TEMPLATE_ID=RTM.TEMPLATE_ID "
                + "LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=RTMSTR.TEMPLATE_FILE_ID WHERE RTM.TARGET_LOCATION <>'' and RTM.TEMPLATE_ID=" + iTemplate_ID + ") UNION "
                + "(SELECT QRTD.REPORT_TEMPLATE_ID AS TEMPLATE_ID,QRTD.FIELD_NAME,QRTD.FIELD_TITLE as FIELD_DESC,QRTD.TARGET_LOCATION,QRTD.SHEET_NAME AS SHEET_NAME_XL, QRTD.DETAIL_SECTION,"
                + "QRTH.TEMPLATE_FILE_ID,QRTH.REPORT_TEMPLATE_NAME AS TEMPLATE_NAME,'' AS INSERT_NEW_ROW, '' AS IS_VERTICAL, DIF.ORIGINAL_F_NAME FROM QBR_RPT_TEMPLATE_DTLS QRTD "
                + "LEFT OUTER JOIN QBR_RPT_TEMPLATE_HDR QRTH on QRTH.REPORT_TEMPLATE_ID=QRTD.REPORT_TEMPLATE_ID "
                + "LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=QRTH.TEMPLATE_FILE_ID WHERE QRTH.REPORT_TEMPLATE_ID=" + iTemplate_ID + ")) AA "
                + " ORDER BY TARGET_LOCATION ";

                iRetVal = 0;
                iRetVal = oTools.GetData(oTools.Native, ssqlQueries, ref oDsTemp_Mapping, ref sMsg);

                if (iRetVal < 0)
                    throw new Exception(sMsg);

                // An empty table is accepted here. Only a missing result is an error.
                if (oDsTemp_Mapping == null || oDsTemp_Mapping.Tables.Count == 0)
                    throw new Exception("Mapping details not available.");
                else
                {
                    foreach (DataRow oDR_TemplateFields in oDsTemp_Mapping.Tables[0].Rows)
                    {
                        lstHeaderFields.Add(oDR_TemplateFields["FIELD_NAME"].ToString());
                    }
                }

                DataRow[] ChekLevelFields = null;
                // DataTable LIKE treats the underscore literally, so this matches any mapped field
                // whose name contains "LEVEL_". That turns on the genealogy level columns.
                ChekLevelFields = oDsTemp_Mapping.Tables[0].Select("FIELD_NAME like '%LEVEL_%'");
                if (ChekLevelFields != null && ChekLevelFields.Length > 0) iRecalFieldMapping_ID = 1;


                ChekLevelFields = null;
                // A mapped field containing "CHAR_" turns on custom property collection.
                ChekLevelFields = oDsTemp_Mapping.Tables[0].Select("FIELD_NAME like '%CHAR_%'");
                if (ChekLevelFields != null && ChekLevelFields.Length > 0) iLevelFieldMapping_Caption = 1;

                ChekLevelFields = null;
                ChekLevelFields = oDsTemp_Mapping.Tables[0].Select(
                                                                   "FIELD_NAME = 'PREV_TRANS_REF_NO' OR " +
                                                                   "FIELD_NAME = 'PREV_RELEASED_ON'  OR " +
                                                                   "FIELD_NAME = 'PREV_RESPONSE_DUE_DF'  OR " +
                                                                   "FIELD_NAME = 'PREV_RELEASED_ON_DF'  OR " +
                                                                   "FIELD_NAME = 'PRE_RECEIVED_BACK_DATE_DF'  OR " +
                                                                   "FIELD_NAME = 'USER_REV_NO_VALUE'   OR " +
                                                                   "FIELD_NAME = 'TRANS_REV_NO'  "
                                                                   );
                if (ChekLevelFields != null && ChekLevelFields.Length > 0) iSelectCondField_1 = 1;

                ChekLevelFields = null;
                // A mapped field named exactly '??' triggers the task percentage and summary
                // status updates below.
                ChekLevelFields = oDsTemp_Mapping.Tables[0].Select("FIELD_NAME = '??'");
                if (ChekLevelFields != null && ChekLevelFields.Length > 0) irvSecondLevel_Client = 1;

                // Open-with runs and template-less runs always collect custom properties.
                if (iComingFromOpenWith == 1 || iTemplate_ID <= 0)
                    iLevelFieldMapping_Caption = 1;

                // Without a template, genealogy level columns are always produced.
                if (iTemplate_ID <= 0)
                    iRecalFieldMapping_ID = 1;

                if (irvSecondLevel_Client == 1)
                {
                    sWBSIds = string.Empty;
                    if (oDsWBS != null)
                        if (oDsWBS.Tables.Count > 0)
                            if (oDsWBS.Tables[0].Rows.Count > 0)
                            {
                                // One slot holds UPDATE_TASK_PERC for all WBS IDs, followed by one
                                // UPDATE_SUMMARY_TASK_STATUS call per WBS row. For example, three
                                // WBS rows give four statements.
                                ssqlRevDataQueries = new string[oDsWBS.Tables[0].Rows.Count + 1];
                                foreach (DataRow oDataRowWBSIDs in oDsWBS.Tables[0].Rows)
                                    sWBSIds = sWBSIds + oTools.CompileSQL(oDataRowWBSIDs["WBS_ID"].ToString()) + ",";
                                if (oTools.CompileSQL(sWBSIds) != "")
                                    sWBSIds = sWBSIds.Substring(0, sWBSIds.Length - 1);

                                ssqlRevDataQueries[0] = "*,EXEC UPDATE_TASK_PERC   N'" + sWBSIds + "',0";
                                int iCnt = 1;
                                foreach (DataRow oTemp in oDsWBS.Tables[0].Rows)
                                {
                                    ssqlRevDataQueries[iCnt] = "*,EXEC UPDATE_SUMMARY_TASK_STATUS   N'" + oTools.CompileSQL(oTemp["WBS_ID"].ToString()) + "',0";
                                    iCnt++;
                                }
                                // The statements run before the custom properties are read. Their
                                // result goes into oDsTemp and is not used in this method.
                                iRetVal = oTools.GetData(oTools.Native, ssqlRevDataQueries, ref oDsTemp, ref sMsg);
                                if (iRetVal != 1)
                                {
                                    if (sMsg.Length > 0)
                                        throw new Exception(sMsg);
                                    else
                                        return;
                                }
                            }
                }

                #endregion

                #region Getting Custom Properties
                // Custom properties need object IDs in the server table REPORT_TEMP_IDS. Document
                // IDs are bulk-copied there, the document properties are collected, then the task
                // IDs replace them for the task properties, and the rows for this login are
                // deleted at the end.
                if (iLevelFieldMapping_Caption == 1 && CustomProperty == true)
                {
                    if (oDsReport != null)
                        if (oDsReport.Tables.Count > 0)
                            if (oDsReport.Tables[0].Rows.Count > 0)
                            {
                                DataTable oDtDocs = new DataTable();
                                DataTable oDtTasks = new DataTable();
                                DataTable oDtParent = new DataTable();
                                DataTable oDtTemp = new DataTable();
                                cWorkFlow oWF = new cWorkFlow(ref oTools);

                                string[] sDOCJoinField = { "GENO_KEY_DOC" };
                                string[] sTaskJoinField = { "GENO_KEY_TASK" };
                                string[] sDocIDFields = { "IDOC_ID" };
                                string[] sTaskIDFields = { "TASK_ID" };

                                // Distinct genealogy keys for documents and tasks. They become the
                                // ID lists handed to CollectCustomProperty.
                                oDtDocs = oWF.SelectDistinct(oDsReport.Tables[0], sDOCJoinField);
                                oDtTasks = oWF.SelectDistinct(oDsReport.Tables[0], sTaskJoinField);
                                // ToTable with distinct set to true gives one row per IDOC_ID.
                                oDtParent = new DataView(oDsReport.Tables[0]).ToTable(true, sDocIDFields);

                                if (oDtParent.Rows.Count > 0)
                                {
                                    // Task-only rows have no document, so null and non-positive
                                    // IDs are removed. Iterating backwards keeps removal simple.
                                    DataRow[] drNullDocGeneaks = oDtParent.Select("IDOC_ID is null OR IDOC_ID<=0");
                                    if (drNullDocGeneaks != null && drNullDocGeneaks.Length > 0)
                                    {
                                        for (int Temp = drNullDocGeneaks.Length - 1; Temp >= 0; Temp--)
                                        {
                                            oDtParent.Rows.Remove(drNullDocGeneaks[Temp]);
                                        }
                                    }
                                }
                                // Renamed to ID to match the staging table. LOGIN_ID is added as
                                // an expression column with the login ID as its expression, so
                                // every row carries the current login.
                                oDtParent.Columns["IDOC_ID"].ColumnName = "ID";
                                oDtParent.Columns.Add("LOGIN_ID", typeof(int), oTools.SloginID);

                                DataSet oDsParent = new DataSet();
                                oDsParent.Merge(oDtParent);

                                string[] sqlDeleteQuery = new string[1] { "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID };
                                string[] sqlOutQuery = new string[1];

                                if (oDsParent != null && oDsParent.Tables.Count > 0 && oDsParent.Tables[0].Rows.Count > 0)
                                {
                                    DataRow[] drNullDOCS = oDsParent.Tables[0].Select("ID IS NULL");
                                    if (drNullDOCS != null && drNullDOCS.Length > 0)
                                    {
                                        for (int i = drNullDOCS.Length - 1; i >= 0; i--)
                                        {
                                            oDsParent.Tables[0].Rows.Remove(drNullDOCS[i]);
                                        }
                                        oDsParent.Tables[0].AcceptChanges();
                                    }
                                }
                                // The bulk copy into REPORT_TEMP_IDS is given a delete statement
                                // for the current login's rows. A failure with a message throws,
                                // and one without a message returns silently.
                                iRetVal = oTools.BulkCopy(oDsParent, sqlDeleteQuery, sqlOutQuery, "REPORT_TEMP_IDS", ref sMsg);
                                if (iRetVal != 1)
                                {
                                    if (sMsg.Length > 0)
                                        throw new Exception(sMsg);
                                    else
                                        return;
                                }
                                // Restores the column name after staging.
                                oDtParent.Columns["ID"].ColumnName = "IDOC_ID";
                                // Builds the comma list of non-empty document genealogy keys. The
                                // trailing comma is cut below.
                                foreach (DataRow dr in oDtDocs.Rows)
                                {
                                    if (!oTools.CompileSQL(dr["GENO_KEY_DOC"].ToString()).Equals(string.Empty))
                                        sDocIds = sDocIds + oTools.CompileSQL(dr["GENO_KEY_DOC"].ToString()) + ",";
                                }
                                foreach (DataRow dr in oDtTasks.Rows)
                                {
                                    if (!oTools.CompileSQL(dr["GENO_KEY_TASK"].ToString()).Equals(string.Empty))
                                        sTaskIds = sTaskIds + oTools.CompileSQL(dr["GENO_KEY_TASK"].ToString()) + ",";
                                }
                                if (oTools.CompileSQL(sDocIds) != string.Empty)
                                    sDocIds = sDocIds.Substring(0, sDocIds.Length - 1);
                                if (oTools.CompileSQL(sTaskIds) != string.Empty)
                                    sTaskIds = sTaskIds.Substring(0, sTaskIds.Length - 1);

                                if (oTools.CompileSQL(sVendorIds) != string.Empty)
                                    sVendorIds = sVendorIds.Substring(0, sVendorIds.Length - 1);

                                int iExecResult = -1;
                                DataSet oDsCustpropertyValue = new DataSet();
                                iType = 0;
                                // Type 0 selects document properties. The call returns the
                                // property column names in sHeaderDocHirearchy, and each row of
                                // oDsCustpropertyValue holds OBJECT_ID, OBJECT_REV_NO and one
                                // value per such column.
                                iExecResult = CollectCustomProperty(iType, ref oDsCustpropertyValue, sDocIds, ref sHeaderDocHirearchy, ref sHeaderDocHirearchy_ForReportMessages);

                                if (oDsCustpropertyValue != null)
                                    if (oDsCustpropertyValue.Tables.Count > 0)
                                        if (oDsCustpropertyValue.Tables[0].Rows.Count > 0)
                                        {
                                            // A report row takes values only from the property row
                                            // with the same IDOC_ID and the same revision
                                            // (INT_REV_NO against OBJECT_REV_NO). The work grows
                                            // with report rows times property rows.
                                            foreach (DataRow oDrReport in oDsReport.Tables[0].Rows)
                                            {
                                                foreach (DataRow oDrCustpropertyValue in oDsCustpropertyValue.Tables[0].Rows)
                                                {
                                                    if (oDrReport["IDOC_ID"] != null && oDrReport["IDOC_ID"] != DBNull.Value)
                                                    {
                                                        if (Convert.ToInt32(oDrReport["IDOC_ID"]) == Convert.ToInt32(oDrCustpropertyValue["OBJECT_ID"]) &&
                                                            oDrReport["INT_REV_NO"].ToString() == oDrCustpropertyValue["OBJECT_REV_NO"].ToString())
                                                        {
                                                            if (sHeaderDocHirearchy.Length > 0)
                                                            {
                                                                for (int iCust = 0; iCust < sHeaderDocHirearchy.Length; iCust++)
                                                                {
                                                                    if (!oDsReport.Tables[0].Columns.Contains(sHeaderDocHirearchy[iCust].ToString()))
                                                                    {
                                                                        // Property columns are created as strings on first
                                                                        // use, so names that already exist in the report are
                                                                        // reused rather than added again.
                                                                        oDsReport.Tables[0].Columns.Add(new DataColumn(sHeaderDocHirearchy[iCust].ToString(), typeof(string)));
                                                                    }
                                                                    // Empty property values are not copied, so any value
                                                                    // already in the row stays.
                                                                    if (oDrCustpropertyValue[sHeaderDocHirearchy[iCust].ToString()].ToString() != string.Empty)

                                                                        oDrReport[sHeaderDocHirearchy[iCust].ToString()] = oDrCustpropertyValue[sHeaderDocHirearchy[iCust].ToString()];
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            oDsReport.AcceptChanges();
                                        }


                                int iExecResultTask = -1;
                                oDsCustpropertyValue = new DataSet();
                                iType = 1;
                                // The task pass stages TASK_ID values. Only null IDs are removed,
                                // and non-positive ones are kept.
                                oDtParent = new DataView(oDsReport.Tables[0]).ToTable(true, sTaskIDFields);

                                oDtParent.Columns["TASK_ID"].ColumnName = "ID";
                                oDtParent.Columns.Add("LOGIN_ID", typeof(int), oTools.SloginID);

                                oDsParent = new DataSet();
                                oDsParent.Merge(oDtParent);

                                if (oDsParent != null && oDsParent.Tables.Count > 0 && oDsParent.Tables[0].Rows.Count > 0)
                                {

                                    DataRow[] drNullTasks = oDsParent.Tables[0].Select("ID IS NULL ");
                                    if (drNullTasks != null && drNullTasks.Length > 0)
                                    {
                                        for (int i = drNullTasks.Length - 1; i >= 0; i--)
                                        {
                                            oDsParent.Tables[0].Rows.Remove(drNullTasks[i]);
                                        }
                                        oDsParent.Tables[0].AcceptChanges();
                                    }
                                }
                                // Replaces the staged document IDs with task IDs for the current
                                // login before the task properties are read.
                                iRetVal = oTools.BulkCopy(oDsParent, new string[1] { "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID }, sqlOutQuery, "REPORT_TEMP_IDS", ref sMsg);
                                if (iRetVal != 1)
                                {
                                    if (sMsg.Length > 0)
                                        throw new Exception(sMsg);
                                    else
                                        return;
                                }
                                oDtParent.Columns["ID"].ColumnName = "TASK_ID";


                                // Type 1 selects task properties, keyed by the task genealogy
                                // keys.
                                iExecResultTask = CollectCustomProperty(iType, ref oDsCustpropertyValue, sTaskIds, ref sHeaderTaskHirearchy, ref sHeaderTaskHirearchy_ForReportMessages);

                                // Clears this login's staging rows once both property passes are
                                // done.
                                string[] sqlDeleteQuery1 = new string[1] { "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID };
                                iRetVal = oTools.ExecuteSQL(oTools.Native, sqlDeleteQuery1, ref sqlOutQuery, ref sMsg);
                                if (iRetVal != 1)
                                {
                                    if (sMsg.Length > 0)
                                        throw new Exception(sMsg);
                                    else
                                        return;
                                }

                                if (oDsCustpropertyValue != null)
                                    if (oDsCustpropertyValue.Tables.Count > 0)
                                        if (oDsCustpropertyValue.Tables[0].Rows.Count > 0)
                                        {
                                            foreach (DataRow oDrReport in oDsReport.Tables[0].Rows)
                                            {
                                                foreach (DataRow oDrCustpropertyValue in oDsCustpropertyValue.Tables[0].Rows)
                                                {
                                                    if (oDrReport["TASK_ID"] != null && oDrReport["TASK_ID"] != DBNull.Value)
                                                    {
                                                        // Task properties are matched on TASK_ID and
                                                        // TASK_REVNO, in the same way documents are matched
                                                        // on ID and revision above.
                                                        if (Convert.ToInt32(oDrReport["TASK_ID"]) == Convert.ToInt32(oDrCustpropertyValue["OBJECT_ID"]) &&
                                                            oDrReport["TASK_REVNO"].ToString() == oDrCustpropertyValue["OBJECT_REV_NO"].ToString())
                                                        {
                                                            if (sHeaderTaskHirearchy.Length > 0)
                                                            {
                                                                for (int iCust = 0; iCust < sHeaderTaskHirearchy.Length; iCust++)
                                                                {
                                                                    if (!oDsReport.Tables[0].Columns.Contains(sHeaderTaskHirearchy[iCust].ToString()))
                                                                    {
                                                                        oDsReport.Tables[0].Columns.Add(new DataColumn(sHeaderTaskHirearchy[iCust].ToString(), typeof(string)));
                                                                    }
                                                                    if (oDrCustpropertyValue[sHeaderTaskHirearchy[iCust].ToString()].ToString() != string.Empty)

                                                                        oDrReport[sHeaderTaskHirearchy[iCust].ToString()] = oDrCustpropertyValue[sHeaderTaskHirearchy[iCust].ToString()];
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            oDsReport.AcceptChanges();
                                        }
                            }
                }

                #endregion

                // Taken only when Search supplied both release subselects, so tables 1 and 2
                // exist.
                if (bIncludeBackTrans == true)
                {
                    #region Intrim Documents Format
                    string sRelSort = string.Empty;
                    // sRelSort names the column that shows whether a row has been released:
                    // TRANS_CREATED_ON or RELEASED_ON_TRANS. A one-element sSubmission uses
                    // bDPRBasedOnTransCreatedOn. Two or three elements leave sRelSort empty, which
                    // skips the pending-resubmission block.
                    if (sSubmission.Length == 1)
                    {
                        if (bDPRBasedOnTransCreatedOn == true)
                            sRelSort = "TRANS_CREATED_ON";
                        else
                            sRelSort = "RELEASED_ON_TRANS";
                    }
                    else if (sSubmission.Length > 3)
                    {
                        // When element 2 is "1", element 14 picks the column. Otherwise the
                        // bDPRBasedOnTransCreatedOn setting applies.
                        if (sSubmission[2].ToString().Equals("1"))
                        {
                            if (sSubmission[14].ToString().Equals("1"))
                                sRelSort = "TRANS_CREATED_ON";
                            else
                                sRelSort = "RELEASED_ON_TRANS";
                        }
                        else
                        {
                            if (bDPRBasedOnTransCreatedOn == true)
                                sRelSort = "TRANS_CREATED_ON";
                            else
                                sRelSort = "RELEASED_ON_TRANS";
                        }
                    }

                    // Pending resubmission mode rebuilds oDsReport. Table 0 is replaced by rows
                    // imported from the fourth result table, and the other tables are copied
                    // unchanged.
                    if (sRelSort.ToString() != string.Empty && DocPendingForReSub == true)
                    {
                        DataSet oDsTransNots = new DataSet();
                        int iCnt = -1;
                        if (oDsReport != null)
                            if (oDsReport.Tables.Count > 3)
                            {
                                if (oDsReport.Tables[3].Rows.Count > 0)
                                {
                                    // Clone copies the schema of every table but no rows.
                                    oDsTransNots = oDsReport.Clone();
                                    oDsTransNots.Tables[0].Rows.Clear();
                                    for (int iTemp = 0; iTemp < oDsReport.Tables[3].Columns.Count; iTemp++)
                                    {
                                        string sCollName = oDsReport.Tables[3].Columns[iTemp].ColumnName;
                                        if (oDsTransNots.Tables[0].Columns.Contains(sCollName))
                                        {
                                            // Column types are aligned to the fourth table's so
                                            // that ImportRow keeps its values. The table is
                                            // cleared first because a DataColumn's DataType cannot
                                            // change once it holds rows. A failed change is
                                            // ignored.
                                            if (oDsTransNots.Tables[0].Columns[sCollName].DataType != oDsReport.Tables[3].Columns[sCollName].DataType)
                                            {
                                                oDsTransNots.Tables[0].Rows.Clear();
                                                try
                                                {
                                                    oDsTransNots.Tables[0].Columns[sCollName].DataType = oDsReport.Tables[3].Columns[sCollName].DataType;
                                                }
                                                catch (Exception) { }
                                            }
                                        }
                                    }

                                    if (oDsTransNots.Tables.Count == oDsReport.Tables.Count)
                                    {
                                        DataTable oDtTransNots = new DataTable();
                                        // Walks from the last table down and stops at index 0.
                                        // This copies tables 1 and up into the clone, leaving
                                        // table 0 for the imported rows.
                                        for (int iTemp = oDsReport.Tables.Count - 1; iTemp < oDsReport.Tables.Count; iTemp--)
                                        {
                                            if (iTemp == 0)
                                                break;
                                            else
                                            {
                                                oDtTransNots = oDsReport.Tables[iTemp].Copy();
                                                oDsTransNots.Tables[iTemp].Merge(oDtTransNots);
                                            }
                                        }
                                    }

                                    if (oDsReport != null)
                                        if (oDsReport.Tables.Count > 0)
                                            if (oDsReport.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in oDsReport.Tables[0].Rows)
                                                {
                                                    if (dr["IDOC_ID"] != null && dr["IDOC_ID"].ToString().Length > 0)
                                                    {
                                                        // Only documents with no value in the release column
                                                        // are pending.
                                                        if (dr[sRelSort] == DBNull.Value || dr[sRelSort].ToString().Length == 0)
                                                        {
                                                            // The fourth table must list the document at all
                                                            // before anything is imported for it.
                                                            DataRow[] oDrDocVendorCodes = oDsReport.Tables[3].Select("IDOC_ID=" + Convert.ToInt32(dr["IDOC_ID"].ToString()));
                                                            if (oDrDocVendorCodes != null && oDrDocVendorCodes.Length > 0)
                                                            {
                                                                if (dr["INT_REV_NO"] != DBNull.Value && dr["INT_REV_NO"].ToString().Length > 0)
                                                                {
                                                                    // The previous revision is imported. For example,
                                                                    // INT_REV_NO 4 brings in the fourth table's rows for
                                                                    // revision 3.
                                                                    iCnt = Convert.ToInt32(dr["INT_REV_NO"].ToString());
                                                                    iCnt--;
                                                                    DataRow[] oVendorDrFromOtherRevisions = oDsReport.Tables[3].Select("IDOC_ID=" + Convert.ToInt32(dr["IDOC_ID"].ToString()) + " AND INT_REV_NO=" + iCnt);
                                                                    // When element 2 is "1" and the report has
                                                                    // PERCENT_COMPLETED, rows are imported only below
                                                                    // 100 percent. Text that does not parse counts as 0
                                                                    // and is imported.
                                                                    if (sSubmission[2].Equals("1"))
                                                                    {
                                                                        if (oDsReport.Tables[0].Columns.Contains("PERCENT_COMPLETED"))
                                                                        {
                                                                            int iPercentCompletes = 0;
                                                                            int.TryParse(dr["PERCENT_COMPLETED"].ToString(), out iPercentCompletes);
                                                                            if (iPercentCompletes < 100)
                                                                            {
                                                                                foreach (DataRow drClone in oVendorDrFromOtherRevisions)
                                                                                {
                                                                                    oDsTransNots.Tables[0].ImportRow(drClone);
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            foreach (DataRow drClone in oVendorDrFromOtherRevisions)
                                                                            {
                                                                                oDsTransNots.Tables[0].ImportRow(drClone);
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        foreach (DataRow drClone in oVendorDrFromOtherRevisions)
                                                                        {
                                                                            oDsTransNots.Tables[0].ImportRow(drClone);
                                                                        }
                                                                    }


                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                oDsTransNots.AcceptChanges();

                                            }
                                }
                            }
                        // oDsReport now holds only the imported rows in table 0. When the fourth
                        // table was absent or empty, oDsTransNots is still a DataSet with no
                        // tables, and later steps find no rows.
                        oDsReport = new DataSet();
                        oDsReport = oDsTransNots.Copy();
                        oDsReport.AcceptChanges();
                    }


                    #endregion

                    if (oDsReport != null)
                        if (oDsReport.Tables.Count > 0)
                            if (oDsReport.Tables[0].Rows.Count > 0)
                            {

                                // These derived columns are added without checking whether they
                                // exist, except DOC_NO and TRANS_LCS_REV_NO. The main query must
                                // not already return any of the others.
                                oDsReport.Tables[0].Columns.Add(new DataColumn("FIRST_SUBM_DATE_CUST_DF", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("FIRST_SUBM_DATE_CUST", typeof(DateTime)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("SUB_DATE_CUST_LATEST_REV_DF", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("SUB_DATE_CUST_LATEST_REV", typeof(DateTime)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("DOCUMENT_STATUS", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("TASK_STATUS", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("ORGIN_NAME_DES", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("RESPONSE_DUE_DF", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("RESPONSE_DUE", typeof(DateTime)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("INTRIM_FORECAST_DATE_DF", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("INTRIM_FORECAST_DATE", typeof(DateTime)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PRE_RECEIVED_BACK_DATE_DF", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PRE_RECEIVED_BACK_DATE", typeof(DateTime)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PLANNED_RE_SUBMIT_DATE_DF", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PLANNED_RE_SUBMIT_DATE", typeof(DateTime)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("TRANS_REV_NO", typeof(string)));
                                if (!oDsReport.Tables[0].Columns.Contains("DOC_NO"))
                                    oDsReport.Tables[0].Columns.Add(new DataColumn("DOC_NO", typeof(string)));

                                oDsReport.Tables[0].Columns.Add(new DataColumn("CLIENT_DOC_NO", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("VENDOR_DOC_NO", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("REV_NO_APPROVED_DOC", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("DAYS_LAPSE", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("DOC_LINK_TYPE", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("DAYS_TAKEN_APPROVAL", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("CLOSED_DATE_DF", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("CLOSED_DATE", typeof(DateTime)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PLANED_SUB_DATE_DF", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PLANED_SUB_DATE", typeof(DateTime)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PREV_RESPONSE_DUE_DF", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PREV_RESPONSE_DUE", typeof(DateTime)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PREV_TRANS_REF_NO", typeof(string)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PREV_RELEASED_ON", typeof(DateTime)));
                                oDsReport.Tables[0].Columns.Add(new DataColumn("PREV_RELEASED_ON_DF", typeof(string)));


                                if (!oDsReport.Tables[0].Columns.Contains("TRANS_LCS_REV_NO"))
                                    oDsReport.Tables[0].Columns.Add(new DataColumn("TRANS_LCS_REV_NO", typeof(string)));

                                oDsReport.AcceptChanges();
                            }
                    // Level columns are created up front from the class counts. For example,
                    // iTskLevelCount 3 gives LEVEL_1_0 to LEVEL_1_2, so every row has them even if
                    // its own genealogy is shorter.
                    if (iRecalFieldMapping_ID == 1 && ShowAllRev == true)//showall rev
                    {
                        if (iTskLevelCount > 0)
                        {
                            for (int iCnt1 = 0; iCnt1 < iTskLevelCount; iCnt1++)
                            {
                                if (oDsReport.Tables.Count > 0)
                                {
                                    if (!oDsReport.Tables[0].Columns.Contains("LEVEL_1_" + iCnt1))
                                    {
                                        oDsReport.Tables[0].Columns.Add(new DataColumn("LEVEL_1_" + iCnt1, typeof(string)));
                                    }
                                }

                            }
                        }

                        if (iDocLevelCount > 0)
                        {
                            for (int iCnt1 = 0; iCnt1 < iDocLevelCount; iCnt1++)
                            {
                                if (oDsReport.Tables.Count > 0)
                                {
                                    if (!oDsReport.Tables[0].Columns.Contains("LEVEL_0_" + iCnt1))
                                    {
                                        oDsReport.Tables[0].Columns.Add(new DataColumn("LEVEL_0_" + iCnt1, typeof(string)));
                                    }
                                }

                            }
                        }
                        oDsReport.AcceptChanges();
                    }
                    // Release dates need rows in both release tables, and they are filled only
                    // when WFDetails is off.
                    if (oDsReport != null)
                        if (oDsReport.Tables.Count >= 3)
                            if (oDsReport.Tables[1].Rows.Count > 0 && oDsReport.Tables[2].Rows.Count > 0)
                            {
                                if (WFDetails == false)
                                {
                                    #region populating rows for First & Latest revision release date
                                    foreach (DataRow oDR in oDsReport.Tables[0].Rows)
                                    {
                                        if (oDR["IDOC_ID"].ToString() != string.Empty)
                                        {
                                            #region populating First release date
                                            iDocId = Convert.ToInt32(oDR["IDOC_ID"].ToString());
                                            // Sorting by INT_REV_NO ascending puts the earliest
                                            // released revision first. Only its formatted string
                                            // is stored.
                                            DataRow[] oDrOldRevision = oDsReport.Tables[1].Select("IDOC_ID=" + iDocId, "INT_REV_NO");
                                            if (oDrOldRevision != null && oDrOldRevision.Length > 0)
                                            {
                                                if (oDrOldRevision[0]["RELEASED_ON"] != DBNull.Value && oDrOldRevision[0]["RELEASED_ON"].ToString() != string.Empty)
                                                    oDR["FIRST_SUBM_DATE_CUST_DF"] = Convert.ToDateTime(oDrOldRevision[0]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                            }
                                            #endregion //populating First release date

                                            #region populating Latest release date
                                            // Descending order puts the latest released revision
                                            // first. Both the string and the DateTime columns are
                                            // filled.
                                            DataRow[] oDrLatestRevision = oDsReport.Tables[2].Select("IDOC_ID=" + iDocId, "INT_REV_NO DESC");
                                            if (oDrLatestRevision != null && oDrLatestRevision.Length > 0)
                                            {
                                                if (oDrLatestRevision[0]["RELEASED_ON"] != DBNull.Value && oDrLatestRevision[0]["RELEASED_ON"].ToString() != string.Empty)
                                                {
                                                    oDR["SUB_DATE_CUST_LATEST_REV_DF"] = Convert.ToDateTime(oDrLatestRevision[0]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                                    oDR["SUB_DATE_CUST_LATEST_REV"] = Convert.ToDateTime(oDrLatestRevision[0]["RELEASED_ON"].ToString());
                                                }
                                            }
                                            #endregion //populating Latest release date
                                        }


                                        #region To Get No Days taken for Approval
                                        // The approval time is the receive-back date minus the
                                        // first submission date, in whole days. For example, a
                                        // document received back 12 days after first submission
                                        // gives 12.
                                        iRecv_back_new = null;
                                        if (oDR["RECIVE_BACK_ON_DOC"].ToString() != ""
                               && oDR["FIRST_SUBM_DATE_CUST_DF"].ToString() != "")
                                        {
                                            // The receive-back date is formatted and parsed back,
                                            // so both dates pass through the same format before
                                            // subtracting.
                                            String pRecvFR_DOCUMENT = Convert.ToDateTime(oDR["RECIVE_BACK_ON_DOC"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                            DateTime pRecDoc = Convert.ToDateTime(pRecvFR_DOCUMENT.ToString());
                                            DateTime pFDoc = Convert.ToDateTime(oDR["FIRST_SUBM_DATE_CUST_DF"].ToString());
                                            iRecv_back_new = (pRecDoc.Subtract(pFDoc)).Days;
                                        }
                                        // A receive-back date earlier than the first submission is
                                        // shown as 0.
                                        if (iRecv_back_new < 0)
                                            oDR["DAYS_TAKEN_APPROVAL"] = 0;
                                        else
                                            oDR["DAYS_TAKEN_APPROVAL"] = iRecv_back_new;
                                        // Stored as text, like the other display columns.
                                        oDR["DAYS_TAKEN_APPROVAL"] = oDR["DAYS_TAKEN_APPROVAL"].ToString();

                                        #endregion// To Get No Days taken for Approval
                                    }


                                    #endregion populating rows for First & Latest revision release date

                                }
                                oDsReport.AcceptChanges();
                            }


                    if (oDsReport != null && oDsReport.Tables.Count > 0 && oDsReport.Tables[0].Rows.Count > 0)
                    {
                        #region Formating the Date fields

                        int iIs_DownLoad = 1;
                        // Reads the 'Attachment Mode' parameter row by index. If the row is
                        // missing, indexing [0] throws and the outer catch reports it.
                        DataRow[] oViewRevisionRow = oDsCriteria.Tables[0].Select("PARM_NAME='Attachment Mode'");
                        if (oViewRevisionRow[0]["SELECTED_ID"] == DBNull.Value || oViewRevisionRow[0]["SELECTED_ID"].ToString() == string.Empty)
                        {
                            iIs_DownLoad = 0;
                        }
                        // FormatDate runs on the whole set before the per-row work.
                        FormatDate(ref oDsReport);

                        #endregion

                        // The workflow-details branch fills closing dates, the LEVEL_n genealogy
                        // columns (without the _0_ infix) and simpler status labels. The other
                        // branch also handles transmittal state, interim dates and days lapsed.
                        if (WFDetails == true)
                        {
                            #region Formating/Appending/Masking Fields/Data

                            // Distinct document IDs are gathered for the previous-transmittal
                            // query after this loop.
                            foreach (DataRow oDP in oDsReport.Tables[0].Rows)
                            {
                                if (oDP["IDOC_ID"].ToString().Length > 0)
                                {
                                    if (!iDocIDs.Contains(oDP["IDOC_ID"].ToString()))
                                    {
                                        iDocIDs.Add(oDP["IDOC_ID"].ToString());
                                    }
                                }


                                if (oDsReport.Tables[0].Columns.Contains("PLAN_DATE"))
                                {
                                    if (oDP["PLAN_DATE"].ToString().Length > 0)
                                        oDP["PLANED_SUB_DATE_DF"] = Convert.ToDateTime(oDP["PLAN_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);

                                }

                                // A closing date is set only when the stage assignee also made the
                                // last edit and the workflow status sequence is 1 or 2.
                                if (oDP["LOGIN_NAME"].ToString().Equals(oDP["LAST_EDITED_BY"].ToString()))
                                {
                                    if (oDP["WF_STATUS_SEQ"] != null && oDP["WF_STATUS_SEQ"] != DBNull.Value && oDP["WF_STATUS_SEQ"].ToString() != "")
                                    {
                                        string sSeq = oDP["WF_STATUS_SEQ"].ToString();
                                        if (oDP["WF_STATUS_SEQ"].ToString().Equals("1") || oDP["WF_STATUS_SEQ"].ToString().Equals("2"))
                                        {
                                            if (oDP["CLOSED_ON_DATE"].ToString().Length > 0)
                                            {
                                                oDP["CLOSED_DATE"] = Convert.ToDateTime(oDP["CLOSED_ON_DATE"].ToString());
                                                oDP["CLOSED_DATE_DF"] = Convert.ToDateTime(oDP["CLOSED_ON_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                            }
                                        }
                                    }
                                }

                                #region "Doc No , Cl Doc No , VEn Doc No"
                                // DOC_NO keeps its own value, or falls back to DOC_NO_TSK when it
                                // is null. Client and vendor numbers follow the same
                                // document-then-task order.
                                if (oDP["DOC_NO"] != DBNull.Value)
                                {
                                    oDP["DOC_NO"] = oDP["DOC_NO"];
                                }
                                else
                                {
                                    if (oDP["DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        oDP["DOC_NO"] = oDP["DOC_NO_TSK"];
                                    }
                                }


                                if (oDP["CLIENT_DOC_NO_DOC"] != DBNull.Value)
                                {
                                    oDP["CLIENT_DOC_NO"] = oDP["CLIENT_DOC_NO_DOC"];
                                }
                                else
                                {
                                    if (oDP["CLIENT_DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        oDP["CLIENT_DOC_NO"] = oDP["CLIENT_DOC_NO_TSK"];
                                    }
                                }

                                if (oDP["VENDOR_DOC_NO_DOC"] != DBNull.Value)
                                {
                                    oDP["VENDOR_DOC_NO"] = oDP["VENDOR_DOC_NO_DOC"];
                                }
                                else
                                {
                                    if (oDP["VENDOR_DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        oDP["VENDOR_DOC_NO"] = oDP["VENDOR_DOC_NO_TSK"];
                                    }
                                }
                                #endregion

                                // STATUS 0 to 4 map to the task labels. Any other value leaves
                                // TASK_STATUS empty. This branch uses "WIP" where the other uses
                                // "Work In Progress".
                                if (oDP["STATUS"] != null && oDP["STATUS"] != DBNull.Value && oDP["STATUS"].ToString() != "")
                                {
                                    if (Convert.ToInt32(oDP["STATUS"].ToString()) == 0)
                                    {
                                        oDP["TASK_STATUS"] = "UNSCHEDULED";
                                    }
                                    if (Convert.ToInt32(oDP["STATUS"].ToString()) == 1)
                                    {
                                        oDP["TASK_STATUS"] = "SCHEDULED";
                                    }
                                    if (Convert.ToInt32(oDP["STATUS"].ToString()) == 2)
                                    {
                                        oDP["TASK_STATUS"] = "WIP";
                                    }
                                    if (Convert.ToInt32(oDP["STATUS"].ToString()) == 3)
                                    {
                                        oDP["TASK_STATUS"] = "ISSUED";
                                    }
                                    if (Convert.ToInt32(oDP["STATUS"].ToString()) == 4)
                                    {
                                        oDP["TASK_STATUS"] = "COMPLETED";
                                    }
                                }

                                // DOC_STATUS 0, 1 and 3 get labels, and other values leave
                                // DOCUMENT_STATUS empty.
                                if (oDP["DOC_STATUS"] != null && oDP["DOC_STATUS"] != DBNull.Value && oDP["DOC_STATUS"].ToString() != "")
                                {
                                    if (Convert.ToInt32(oDP["DOC_STATUS"].ToString()) == 0)
                                    {
                                        oDP["DOCUMENT_STATUS"] = "WIP";
                                    }
                                    if (Convert.ToInt32(oDP["DOC_STATUS"].ToString()) == 1)
                                    {
                                        oDP["DOCUMENT_STATUS"] = "ISSUED";
                                    }
                                    if (Convert.ToInt32(oDP["DOC_STATUS"].ToString()) == 3)
                                    {
                                        oDP["DOCUMENT_STATUS"] = "RELEASED";
                                    }
                                }

                                // Origin codes: 0 Customer, 1 Vendor, 2 Internal, 3 Other Unit.
                                if (oDP["DOC_ORGIN_CODE"].ToString() == "1")
                                {
                                    oDP["ORGIN_NAME_DES"] = "Vendor";
                                }
                                if (oDP["DOC_ORGIN_CODE"].ToString() == "2")
                                {
                                    oDP["ORGIN_NAME_DES"] = "Internal";
                                }
                                if (oDP["DOC_ORGIN_CODE"].ToString() == "3")
                                {
                                    oDP["ORGIN_NAME_DES"] = "Other Unit";
                                }
                                if (oDP["DOC_ORGIN_CODE"].ToString() == "0")
                                {
                                    oDP["ORGIN_NAME_DES"] = "Customer";
                                }

                                // Dashes are removed and the string is split on '>'. Part 0 is
                                // skipped, and part i goes to LEVEL_(i-1). For example, "P-1>Q>R"
                                // becomes "P1>Q>R", giving LEVEL_0 Q and LEVEL_1 R.
                                if (iRecalFieldMapping_ID == 1 && !oDP["GENEALOGY_STRING_DOC"].ToString().Equals(string.Empty) && oDP["GENEALOGY_STRING_DOC"] != DBNull.Value)
                                {


                                    sGenealogyString_Doc = oDP["GENEALOGY_STRING_DOC"].ToString();
                                    sGenealogyString_Doc = sGenealogyString_Doc.Replace("-", "");
                                    soDocNoHierarchy1 = sGenealogyString_Doc.Split(sLevelFieldMappingName, StringSplitOptions.None);
                                    if (soDocNoHierarchy1 != null)
                                    {
                                        if (soDocNoHierarchy1.Length > 0)
                                        {
                                            iLevelCount = soDocNoHierarchy1.Length;
                                            for (int i = 1; i < iLevelCount; i++)
                                            {
                                                if (!oDsReport.Tables[0].Columns.Contains("LEVEL_" + (i - 1)))
                                                {
                                                    oDsReport.Tables[0].Columns.Add(new DataColumn("LEVEL_" + (i - 1), typeof(string)));

                                                }
                                                oDP["LEVEL_" + (i - 1)] = soDocNoHierarchy1[i].ToString();

                                            }
                                        }
                                    }
                                }

                                // LINK_TYPE 1 shows as Refer and 0 as Link. Other values leave
                                // DOC_LINK_TYPE empty.
                                if (oDP["LINK_TYPE"] != DBNull.Value && oDP["LINK_TYPE"].ToString() != null)
                                {
                                    pDocLinkType = Convert.ToInt32(oDP["LINK_TYPE"].ToString());
                                    if (pDocLinkType == 1)
                                    {
                                        oDP["DOC_LINK_TYPE"] = "Refer";
                                    }
                                    if (pDocLinkType == 0)
                                    {
                                        oDP["DOC_LINK_TYPE"] = "Link";
                                    }
                                }
                                // The approved revision is shown only when the document has an
                                // approver and a transmittal revision.
                                if (oDP["APPROVED_BY_DOC"] != DBNull.Value)
                                {
                                    if (oDP["TRANS_REV_NO"] != DBNull.Value)
                                    {
                                        oDP["REV_NO_APPROVED_DOC"] = oDP["TRANS_REV_NO"];
                                    }
                                }

                                // The response due date is the transmittal release date plus
                                // AGING_DAYS. For example, a 14-day aging gives a due date 14 days
                                // after release.
                                if (oDP["AGING_DAYS"] != DBNull.Value && oDP["RELEASED_ON_TRANS"] != DBNull.Value)
                                {
                                    iAgingDays = Convert.ToInt32(oDP["AGING_DAYS"].ToString());
                                    DateTime DueDate = Convert.ToDateTime(oDP["RELEASED_ON_TRANS"].ToString());
                                    DueDate = DueDate.AddDays((double)iAgingDays.Value);
                                    oDP["RESPONSE_DUE_DF"] = Convert.ToDateTime(DueDate.ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                    oDP["RESPONSE_DUE"] = Convert.ToDateTime(DueDate.ToString());


                                }
                            }


                            #endregion

                        }
                        else
                        {
                            #region Formatting/appending/masking fields/data

                            // Non-workflow branch, which also handles transmittal state, interim
                            // dates and days lapsed.
                            foreach (DataRow oDR_WBS in oDsReport.Tables[0].Rows)
                            {

                                if (oDR_WBS["IDOC_ID"].ToString().Length > 0)
                                {
                                    if (!iDocIDs.Contains(oDR_WBS["IDOC_ID"].ToString()))
                                    {
                                        iDocIDs.Add(oDR_WBS["IDOC_ID"].ToString());
                                    }
                                }

                                // Same split as the workflow branch, but the columns are named
                                // LEVEL_0_n, matching the pre-created document level columns.
                                if (iRecalFieldMapping_ID == 1 && !oDR_WBS["GENEALOGY_STRING_DOC"].ToString().Equals(string.Empty) && oDR_WBS["GENEALOGY_STRING_DOC"] != DBNull.Value)
                                {


                                    sGenealogyString_Doc = oDR_WBS["GENEALOGY_STRING_DOC"].ToString();
                                    sGenealogyString_Doc = sGenealogyString_Doc.Replace("-", "");
                                    soDocNoHierarchy = sGenealogyString_Doc.Split(sLevelFieldMappingName, StringSplitOptions.None);
                                    if(soDocNoHierarchy != null)
                                    {
                                        if(soDocNoHierarchy.Length > 0)
                                        {
                                            iLevelCount = soDocNoHierarchy.Length;
                                            for (int i = 1; i < iLevelCount; i++)
                                            {
                                                if (oDsReport.Tables.Count > 0)
                                                {
                                                    if (!oDsReport.Tables[0].Columns.Contains("LEVEL_0_" + (i - 1)))
                                                    {

                                                        oDsReport.Tables[0].Columns.Add(new DataColumn("LEVEL_0_" + (i - 1), typeof(string)));
                                                    }
                                                    oDR_WBS["LEVEL_0_" + (i - 1)] = soDocNoHierarchy[i].ToString();

                                                }
                                            }
                                        }
                                    }
                                }

                                if (oDsReport.Tables[0].Columns.Contains("PLAN_DATE"))
                                {
                                    if (oDR_WBS["PLAN_DATE"].ToString().Length > 0)
                                        oDR_WBS["PLANED_SUB_DATE_DF"] = Convert.ToDateTime(oDR_WBS["PLAN_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);

                                }



                                // Task genealogy levels go to LEVEL_1_n only when all revisions
                                // are shown.
                                if (ShowAllRev == true)//showallrev
                                {
                                    if (iRecalFieldMapping_ID == 1 && !oDR_WBS["GENEALOGY_STRING_TASK"].ToString().Equals(string.Empty) && oDR_WBS["GENEALOGY_STRING_TASK"] != DBNull.Value)
                                    {


                                        sGenealogyString_Task = oDR_WBS["GENEALOGY_STRING_TASK"].ToString();
                                        sGenealogyString_Task = sGenealogyString_Task.Replace("-", "");
                                        soTaskNoHierarchy1 = sGenealogyString_Task.Split(sLevelFieldMappingName, StringSplitOptions.None);
                                        if (soTaskNoHierarchy1 != null)
                                        {
                                            if (soTaskNoHierarchy1.Length > 0)
                                            {
                                                iLevelCount = soTaskNoHierarchy1.Length;
                                                for (int i = 1; i < iLevelCount; i++)
                                                {
                                                    if (!oDsReport.Tables[0].Columns.Contains("LEVEL_1_" + (i - 1)))
                                                    {

                                                        oDsReport.Tables[0].Columns.Add(new DataColumn("LEVEL_1_" + (i - 1), typeof(string)));
                                                    }
                                                    oDR_WBS["LEVEL_1_" + (i - 1)] = soTaskNoHierarchy1[i].ToString();

                                                }
                                            }
                                        }
                                    }
                                }



                                if (oDR_WBS["STATUS"] != null && oDR_WBS["STATUS"] != DBNull.Value && oDR_WBS["STATUS"].ToString() != "")
                                {
                                    if (Convert.ToInt32(oDR_WBS["STATUS"].ToString()) == 0)
                                    {
                                        oDR_WBS["TASK_STATUS"] = "UNSCHEDULED";
                                    }
                                    if (Convert.ToInt32(oDR_WBS["STATUS"].ToString()) == 1)
                                    {
                                        oDR_WBS["TASK_STATUS"] = "SCHEDULED";
                                    }
                                    if (Convert.ToInt32(oDR_WBS["STATUS"].ToString()) == 2)
                                    {
                                        oDR_WBS["TASK_STATUS"] = "Work In Progress";
                                    }
                                    if (Convert.ToInt32(oDR_WBS["STATUS"].ToString()) == 3)
                                    {
                                        oDR_WBS["TASK_STATUS"] = "ISSUED";
                                    }
                                    if (Convert.ToInt32(oDR_WBS["STATUS"].ToString()) == 4)
                                    {
                                        oDR_WBS["TASK_STATUS"] = "COMPLETED";
                                    }
                                }

                                if (oDR_WBS["DOC_STATUS"] != null && oDR_WBS["DOC_STATUS"] != DBNull.Value && oDR_WBS["DOC_STATUS"].ToString() != "")
                                {
                                    if (Convert.ToInt32(oDR_WBS["DOC_STATUS"].ToString()) == 0)
                                    {
                                        oDR_WBS["DOCUMENT_STATUS"] = "Work In Progress";
                                    }
                                    if (Convert.ToInt32(oDR_WBS["DOC_STATUS"].ToString()) == 1)
                                    {
                                        oDR_WBS["DOCUMENT_STATUS"] = "ISSUED";
                                    }
                                    if (Convert.ToInt32(oDR_WBS["DOC_STATUS"].ToString()) == 3)
                                    {
                                        oDR_WBS["DOCUMENT_STATUS"] = "RELEASED";
                                    }
                                }

                                if (oDR_WBS["DOC_ORGIN_CODE"].ToString() == "1")
                                {
                                    oDR_WBS["ORGIN_NAME_DES"] = "Vendor";
                                }
                                if (oDR_WBS["DOC_ORGIN_CODE"].ToString() == "2")
                                {
                                    oDR_WBS["ORGIN_NAME_DES"] = "Internal";
                                }
                                if (oDR_WBS["DOC_ORGIN_CODE"].ToString() == "3")
                                {
                                    oDR_WBS["ORGIN_NAME_DES"] = "Other Unit";
                                }
                                if (oDR_WBS["DOC_ORGIN_CODE"].ToString() == "0")
                                {
                                    oDR_WBS["ORGIN_NAME_DES"] = "Customer";
                                }

                                // A GUIDED_UNGUIDED value of 0 replaces the stage name with
                                // "Manual WorkFlow".
                                if (!(oDR_WBS["GUIDED_UNGUIDED"] == DBNull.Value))
                                {
                                    if (Convert.ToInt32(oDR_WBS["GUIDED_UNGUIDED"]) == 0)
                                    {
                                        oDR_WBS["STAGE_NAME"] = "Manual WorkFlow";
                                    }
                                }

                                if (oDR_WBS["AGING_DAYS"] != DBNull.Value && oDR_WBS["RELEASED_ON_TRANS"] != DBNull.Value)
                                {
                                    iAgingDays = Convert.ToInt32(oDR_WBS["AGING_DAYS"].ToString());
                                    DateTime DueDate = Convert.ToDateTime(oDR_WBS["RELEASED_ON_TRANS"].ToString());
                                    DueDate = DueDate.AddDays((double)iAgingDays.Value);
                                    oDR_WBS["RESPONSE_DUE_DF"] = Convert.ToDateTime(DueDate.ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                    oDR_WBS["RESPONSE_DUE"] = Convert.ToDateTime(DueDate.ToString());


                                }
                                // A task revision other than 0 shows PLAN_DATE as the interim
                                // forecast date.
                                if (oDR_WBS["TASK_REVNO"] != DBNull.Value)
                                {
                                    if (Convert.ToInt32(oDR_WBS["TASK_REVNO"].ToString()) != 0)
                                    {
                                        if (oDsReport.Tables[0].Columns.Contains("PLAN_DATE"))
                                        {
                                            if (oDR_WBS["PLAN_DATE"].ToString().Length > 0)
                                                oDR_WBS["INTRIM_FORECAST_DATE_DF"] = Convert.ToDateTime(oDR_WBS["PLAN_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);

                                        }
                                    }
                                }
                                // A document revision other than 0 shows PLAN_DATE as the planned
                                // resubmission date.
                                if (oDR_WBS["INT_REV_NO"] != DBNull.Value)
                                {
                                    if (Convert.ToInt32(oDR_WBS["INT_REV_NO"].ToString()) != 0)
                                    {
                                        if (oDsReport.Tables[0].Columns.Contains("PLAN_DATE"))
                                        {
                                            if (oDR_WBS["PLAN_DATE"].ToString().Length > 0)
                                                oDR_WBS["PLANNED_RE_SUBMIT_DATE_DF"] = Convert.ToDateTime(oDR_WBS["PLAN_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);

                                        }
                                    }
                                }
                                #region"Transmittal Status"

                                // Rows without a transmittal reference get all client-response and
                                // transmittal display fields cleared, including any due date set
                                // just above.
                                if (oDR_WBS["TRANS_REF_NO"] == null || oDR_WBS["TRANS_REF_NO"] == DBNull.Value || (oDR_WBS["TRANS_REF_NO"].ToString().Equals(string.Empty)))
                                {
                                    oDR_WBS["RESPONSE_DUE_DF"] = DBNull.Value;
                                    oDR_WBS["RESPONSE_DUE"] = DBNull.Value;
                                    oDR_WBS["RES_TRANS_NO_CLIENT_REF"] = string.Empty;
                                    oDR_WBS["RECIVE_BACK_ON_DOC"] = DBNull.Value;
                                    oDR_WBS["RECIVE_BACK_ON_DOC_DF"] = string.Empty;

                                    oDR_WBS["SUB_DATE_CUST_LATEST_REV_DF"] = DBNull.Value; /* sub date cust appr rev*/
                                    oDR_WBS["STATUS_DESC"] = string.Empty; /* client status */
                                    oDR_WBS["TRANS_DESC"] = string.Empty;/* transmittal type */
                                    oDR_WBS["CLIENT_CODE"] = string.Empty;/*client code*/
                                    oDR_WBS["APP_STAT_CODE"] = string.Empty;/*client status*/
                                }
                                else
                                {
                                    if (ShowAllRev == true)//showallrev
                                    {
                                        // When all revisions are shown, the latest-revision
                                        // submission date comes from this row's transmittal, but
                                        // only if the row is the document's current revision.
                                        if (oDR_WBS["DOC_REV_NO"] != DBNull.Value && !oDR_WBS["DOC_REV_NO"].ToString().Equals(string.Empty))
                                        {
                                            if (Convert.ToInt32(oDR_WBS["DOC_REV_NO"]) == Convert.ToInt32(oDR_WBS["INT_REV_NO"]))
                                            {
                                                if (oDR_WBS["RELEASED_ON_TRANS"] != DBNull.Value && oDR_WBS["RELEASED_ON_TRANS"].ToString().Length > 0)
                                                    oDR_WBS["SUB_DATE_CUST_LATEST_REV_DF"] = Convert.ToDateTime(oDR_WBS["RELEASED_ON_TRANS"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                            }
                                        }
                                    }

                                    if (oDR_WBS["TRANS_CATEGORY"] != DBNull.Value && !oDR_WBS["TRANS_CATEGORY"].ToString().Equals(string.Empty) && oDR_WBS["TRANS_STATUS"] != DBNull.Value && !oDR_WBS["TRANS_STATUS"].ToString().Equals(string.Empty))
                                    {
                                        // Status 1 or 2 with category 3 clears the client code and
                                        // due dates, and uses the transmittal release as the
                                        // submission date. Any other status clears the client
                                        // response fields and submission date.
                                        if (Convert.ToInt32(oDR_WBS["TRANS_STATUS"].ToString()) == 1 || Convert.ToInt32(oDR_WBS["TRANS_STATUS"].ToString()) == 2)
                                        {
                                            /*Category As PR*/
                                            if (Convert.ToInt32(oDR_WBS["TRANS_CATEGORY"].ToString()) == 3)
                                            {

                                                oDR_WBS["CLIENT_CODE"] = string.Empty;
                                                oDR_WBS["RESPONSE_DUE_DF"] = DBNull.Value;
                                                oDR_WBS["RESPONSE_DUE"] = DBNull.Value;

                                                oDR_WBS["SUB_DATE_CUST_LATEST_REV_DF"] = Convert.ToDateTime(oDR_WBS["RELEASED_ON_TRANS"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider); /* sub date cust appr rev*/


                                            }
                                        }
                                        else
                                        {
                                            oDR_WBS["CLIENT_CODE"] = string.Empty;
                                            oDR_WBS["APP_STAT_CODE"] = string.Empty;
                                            oDR_WBS["APP_STATUS_DESCRIPTION"] = DBNull.Value;
                                            oDR_WBS["RESPONSE_DUE_DF"] = DBNull.Value;
                                            oDR_WBS["RESPONSE_DUE"] = DBNull.Value;
                                            oDR_WBS["RECIVE_BACK_ON_DOC"] = DBNull.Value;
                                            oDR_WBS["RECIVE_BACK_ON_DOC_DF"] = string.Empty;
                                            oDR_WBS["SUB_DATE_CUST_LATEST_REV_DF"] = DBNull.Value; /* sub date cust appr rev*/
                                            oDR_WBS["STATUS_DESC"] = string.Empty;/* client status */
                                        }
                                    }

                                }
                                #endregion"Transmittal Status"

                                #region "Doc No , Cl Doc No , VEn Doc No"
                                if (oDR_WBS["DOC_NO"] != DBNull.Value)
                                {
                                    oDR_WBS["DOC_NO"] = oDR_WBS["DOC_NO"];
                                }
                                else
                                {
                                    if (oDR_WBS["DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        oDR_WBS["DOC_NO"] = oDR_WBS["DOC_NO_TSK"];
                                    }
                                }


                                if (oDR_WBS["CLIENT_DOC_NO_DOC"] != DBNull.Value)
                                {
                                    oDR_WBS["CLIENT_DOC_NO"] = oDR_WBS["CLIENT_DOC_NO_DOC"];
                                }
                                else
                                {
                                    if (oDR_WBS["CLIENT_DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        oDR_WBS["CLIENT_DOC_NO"] = oDR_WBS["CLIENT_DOC_NO_TSK"];
                                    }
                                }

                                if (oDR_WBS["VENDOR_DOC_NO_DOC"] != DBNull.Value)
                                {
                                    oDR_WBS["VENDOR_DOC_NO"] = oDR_WBS["VENDOR_DOC_NO_DOC"];
                                }
                                else
                                {
                                    if (oDR_WBS["VENDOR_DOC_NO_TSK"] != DBNull.Value)
                                    {
                                        oDR_WBS["VENDOR_DOC_NO"] = oDR_WBS["VENDOR_DOC_NO_TSK"];
                                    }
                                }
                                #endregion

                                #region "Approved Rev/Status"
                                if (oDR_WBS["APPROVED_BY_DOC"] != DBNull.Value)
                                {
                                    if (oDR_WBS["TRANS_REV_NO"] != DBNull.Value)
                                    {
                                        oDR_WBS["REV_NO_APPROVED_DOC"] = oDR_WBS["TRANS_REV_NO"];
                                    }
                                }
                                /*days lapse*/
                                if (oDsReport.Tables[0].Columns.Contains("PLAN_DATE"))
                                {
                                    // Days lapsed apply only to interim stage type 2 rows with a
                                    // plan date.
                                    if (oDR_WBS["INTRIM_STAGE_TYPE"] != DBNull.Value)
                                    {
                                        if (Convert.ToInt32(oDR_WBS["INTRIM_STAGE_TYPE"].ToString()) == 2)
                                        {
                                            if (oDR_WBS["PLAN_DATE"] != DBNull.Value)
                                            {
                                                DateTime pRecPerDate = Convert.ToDateTime(oDR_WBS["PLAN_DATE"].ToString());
                                                // Today at midnight minus the plan date, in whole
                                                // days. For example, a plan date 5 days ago at 00:00
                                                // gives 5. One at 18:00 yesterday gives 0.25 days,
                                                // which truncates to 0.
                                                DateTime pRecDoc = Convert.ToDateTime(System.DateTime.Now.ToString("yyyy/MM/dd", provider) + " 00:00:00");
                                                TimeSpan Diff_dates = pRecDoc.Subtract(pRecPerDate);
                                                int DaysCount = Diff_dates.Days;

                                                // Only overdue rows get a value. Future or same-day
                                                // plans leave DAYS_LAPSE empty.
                                                if (DaysCount > 0)
                                                {
                                                    oDR_WBS["DAYS_LAPSE"] = DaysCount;
                                                }
                                            }
                                        }

                                    }
                                }


                                #endregion "Approved Rev/Status"

                                if (oDR_WBS["LINK_TYPE"] != DBNull.Value && oDR_WBS["LINK_TYPE"].ToString() != null)
                                {
                                    pDocLinkType = Convert.ToInt32(oDR_WBS["LINK_TYPE"].ToString());
                                    if (pDocLinkType == 1)
                                    {
                                        oDR_WBS["DOC_LINK_TYPE"] = "Refer";
                                    }
                                    if (pDocLinkType == 0)
                                    {
                                        oDR_WBS["DOC_LINK_TYPE"] = "Link";
                                    }

                                }
                            }
                            oDsReport.AcceptChanges();
                            #endregion
                        }

                        #region Previous transmittal details
                        // Comma list of the distinct document IDs collected in either branch, used
                        // by both lookup queries below.
                        string sDocIdList = string.Empty;
                        if (iDocIDs.Count > 0)
                        {
                            foreach (string sDocIdValue in iDocIDs)
                            {
                                sDocIdList = sDocIdList + sDocIdValue + ",";
                            }
                            if (sDocIdList.Length > 0)
                                sDocIdList = sDocIdList.Substring(0, sDocIdList.Length - 1);
                        }

                        if (sDocIdList.Length > 0)
                        {
                            string[] sPrevTransQueries = new string[2];
                            DataSet oDsPrevTrans = new DataSet();
                            // Lists every released or unreleased transmittal line per document
                            // revision, ordered by document and revision. USER_REV_NO_VALUE falls
                            // back to REV_NO_VALUE when blank.
                            sPrevTransQueries[0] = "*,SELECT TD.IDOC_ID ,TD.INT_REV_NO,TD.TRANS_ID,TM.TRANS_REF_NO, TM.TRANS_CATEGORY,TM.TRANS_STATUS,TM.RELEASED_ON,/*TD.USER_REV_NO_VALUE*/  CASE WHEN ISNULL(TD.USER_REV_NO_VALUE,'') ='' THEN TD.REV_NO_VALUE ELSE TD.USER_REV_NO_VALUE END USER_REV_NO_VALUE  FROM TRANS_DOC_DET TD /*LEFT OUTER*/ INNER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TD.TRANS_ID WHERE TD.IDOC_ID IN(" + sDocIdList + ") ORDER BY TD.IDOC_ID,TD.INT_REV_NO";
                            // Receive-back dates per stored revision, read for the previous
                            // revision below.
                            sPrevTransQueries[1] = "*, SELECT RECIVE_BACK_ON,IDOC_ID,INT_REV_NO FROM DOC_INFO_REV WHERE IDOC_ID IN (" + sDocIdList + ")";
                            // A positive return counts as success. Anything else skips the lookup
                            // and leaves these columns unfilled.
                            if (oTools.GetData(oTools.Native, sPrevTransQueries, ref oDsPrevTrans, ref sMsg) > 0)
                            {
                                DataRow[] oDrPrevTrans = null;
                                DataRow[] oDrPrevRecvBack = null;
                                DataSet oDsCategoryTrans = null;
                                DataRow[] oDrCategoryTrans = null;
                                int iMaxPRRevNo = -1;
                                int iTransStatus = -1;
                                if (oDsPrevTrans != null && oDsPrevTrans.Tables.Count > 0 && oDsPrevTrans.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow oDrRow in oDsReport.Tables[0].Rows)
                                    {
                                        // A non-numeric status parses to 0, so nothing is carried
                                        // over from the previous row.
                                        int.TryParse(oDrRow["TRANS_STATUS"].ToString(), out iTransStatus);
                                        // The revision to show is chosen in order:
                                        // TRANS_LCS_REV_NO when a released transmittal has it,
                                        // then REV_NO_VALUE for a released transmittal, then
                                        // LCS_USER_REV_NO. For example, with a reference, status 1
                                        // and a blank TRANS_LCS_REV_NO, REV_NO_VALUE is used.
                                        if (oDrRow["TRANS_LCS_REV_NO"].ToString().Trim() != string.Empty && oDrRow["TRANS_REF_NO"].ToString().Trim() != string.Empty && iTransStatus == 1)
                                            oDrRow["TRANS_REV_NO"] = oDrRow["TRANS_LCS_REV_NO"];
                                        else if (oDrRow["TRANS_REF_NO"].ToString().Trim() != string.Empty && iTransStatus == 1)
                                            oDrRow["TRANS_REV_NO"] = oDrRow["REV_NO_VALUE"];
                                        else if (oDrRow["LCS_USER_REV_NO"].ToString().Trim() != string.Empty)
                                            oDrRow["TRANS_REV_NO"] = oDrRow["LCS_USER_REV_NO"];

                                        if (!oDrRow["IDOC_ID"].ToString().Equals(string.Empty))
                                        {
                                            if (!oDrRow["INT_REV_NO"].ToString().Equals(string.Empty))
                                            {
                                                // The previous revision is this revision minus 1.
                                                // For example, revision 3 reads the transmittals of
                                                // revision 2.
                                                int iPrevRevNo = Convert.ToInt32(oDrRow["INT_REV_NO"].ToString()) - 1;
                                                oDrPrevTrans = oDsPrevTrans.Tables[0].Select("IDOC_ID=" + oDrRow["IDOC_ID"].ToString() + "AND INT_REV_NO=" + iPrevRevNo);
                                                if (oDrPrevTrans != null && oDrPrevTrans.Length > 0)
                                                {
                                                    // When that revision went out in several
                                                    // transmittals, the last row in the query's order is
                                                    // used.
                                                    iPrevTransIndex = oDrPrevTrans.Length - 1;
                                                    oDrRow["PREV_TRANS_REF_NO"] = oDrPrevTrans[iPrevTransIndex]["TRANS_REF_NO"];
                                                    oDrRow["PREV_RELEASED_ON"] = oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"];
                                                    // Rows with neither a stored user revision nor their
                                                    // own transmittal show the previous transmittal's
                                                    // user revision, provided the status is 1.
                                                    if (oDrRow["LCS_USER_REV_NO"].ToString().Trim() == string.Empty && oDrRow["TRANS_REF_NO"].ToString().Trim() == string.Empty)
                                                    {
                                                        if (iTransStatus == 1)
                                                            oDrRow["TRANS_REV_NO"] = oDrPrevTrans[iPrevTransIndex]["USER_REV_NO_VALUE"];
                                                    }
                                                    if (oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"] != null && oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"].ToString().Length > 0)
                                                    {
                                                        oDrRow["PREV_RELEASED_ON_DF"] = Convert.ToDateTime(oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                                    }
                                                    // The previous response due date is the previous
                                                    // release plus this row's AGING_DAYS.
                                                    if (oDrRow["AGING_DAYS"] != DBNull.Value && oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"] != DBNull.Value)
                                                    {
                                                        iAgingDays = Convert.ToInt32(oDrRow["AGING_DAYS"].ToString());
                                                        DateTime PrevDueDate = Convert.ToDateTime(oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"].ToString());
                                                        PrevDueDate = PrevDueDate.AddDays((double)iAgingDays.Value);
                                                        oDrRow["PREV_RESPONSE_DUE_DF"] = Convert.ToDateTime(PrevDueDate.ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                                        oDrRow["PREV_RESPONSE_DUE"] = Convert.ToDateTime(PrevDueDate.ToString());
                                                        if (oDrPrevTrans[iPrevTransIndex]["TRANS_CATEGORY"].ToString() == "3")
                                                        {
                                                            try
                                                            {
                                                                oDsCategoryTrans = new DataSet();
                                                                oDrCategoryTrans = oDsPrevTrans.Tables[0].Select("IDOC_ID=" + oDrRow["IDOC_ID"].ToString());
                                                                oDsCategoryTrans.Merge(oDrCategoryTrans);
                                                                // For a category 3 previous transmittal, the due
                                                                // date is recalculated from the highest revision
                                                                // sent in a category 2 transmittal. For example,
                                                                // category 2 at revisions 1 and 3 uses revision 3's
                                                                // release.
                                                                int.TryParse(oDsCategoryTrans.Tables[0].Compute("MAX(INT_REV_NO)", "TRANS_CATEGORY=2 AND IDOC_ID=" + oDrRow["IDOC_ID"].ToString()).ToString(), out iMaxPRRevNo);
                                                                oDrCategoryTrans = oDsCategoryTrans.Tables[0].Select("IDOC_ID=" + oDrRow["IDOC_ID"].ToString() + "AND INT_REV_NO=" + iMaxPRRevNo);
                                                                PrevDueDate = Convert.ToDateTime(oDrCategoryTrans[0]["RELEASED_ON"].ToString());
                                                                PrevDueDate = PrevDueDate.AddDays((double)iAgingDays.Value);
                                                                oDrRow["PREV_RESPONSE_DUE_DF"] = Convert.ToDateTime(PrevDueDate.ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                                                oDrRow["PREV_RESPONSE_DUE"] = Convert.ToDateTime(PrevDueDate.ToString());
                                                            }
                                                            catch
                                                            {
                                                                // When no category 2 transmittal exists, MAX gives
                                                                // null, the revision falls to 0 and the lookup
                                                                // throws. This keeps the previous release fields and
                                                                // the due date already set above.
                                                                oDrRow["PREV_RELEASED_ON_DF"] = Convert.ToDateTime(oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                                                oDrRow["PREV_RELEASED_ON"] = oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"];
                                                                if (oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"] != null && oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"].ToString().Length > 0)
                                                                {
                                                                    oDrRow["PREV_RELEASED_ON_DF"] = Convert.ToDateTime(oDrPrevTrans[iPrevTransIndex]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                                                }
                                                            }
                                                            finally
                                                            {
                                                                oDsCategoryTrans = null;
                                                                oDrCategoryTrans = null;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // With no previous-revision transmittal, a category
                                                    // 3 row takes its previous reference from a category
                                                    // 2 transmittal of the same revision.
                                                    if (oDrRow["TRANS_CATEGORY"].ToString() == "3")
                                                    {
                                                        oDrPrevTrans = oDsPrevTrans.Tables[0].Select("IDOC_ID=" + oDrRow["IDOC_ID"].ToString() + "AND INT_REV_NO=" + oDrRow["INT_REV_NO"].ToString() + "AND TRANS_CATEGORY=2");
                                                        if (oDrPrevTrans != null && oDrPrevTrans.Length > 0)
                                                        {
                                                            oDrRow["PREV_TRANS_REF_NO"] = oDrPrevTrans[0]["TRANS_REF_NO"];
                                                            oDrRow["PREV_RELEASED_ON"] = oDrPrevTrans[0]["RELEASED_ON"];
                                                            if (oDrPrevTrans[0]["RELEASED_ON"] != null && oDrPrevTrans[0]["RELEASED_ON"].ToString().Length > 0)
                                                            {
                                                                oDrRow["PREV_RELEASED_ON_DF"] = Convert.ToDateTime(oDrPrevTrans[0]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                                            }
                                                        }
                                                    }
                                                }

                                                // The previous revision's receive-back date, when
                                                // recorded, fills PRE_RECEIVED_BACK_DATE.
                                                if (oDsPrevTrans.Tables[1].Rows.Count > 0)
                                                    oDrPrevRecvBack = oDsPrevTrans.Tables[1].Select("IDOC_ID=" + oDrRow["IDOC_ID"].ToString() + "AND INT_REV_NO=" + iPrevRevNo);
                                                if (oDrPrevRecvBack != null && oDrPrevRecvBack.Length > 0)
                                                {
                                                    if (oDrPrevRecvBack[0]["RECIVE_BACK_ON"] != null && oDrPrevRecvBack[0]["RECIVE_BACK_ON"].ToString().Length > 0)
                                                    {
                                                        oDrRow["PRE_RECEIVED_BACK_DATE_DF"] = Convert.ToDateTime(oDrPrevRecvBack[0]["RECIVE_BACK_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                                        oDrRow["PRE_RECEIVED_BACK_DATE"] = Convert.ToDateTime(oDrPrevRecvBack[0]["RECIVE_BACK_ON"].ToString());
                                                    }
                                                }
                                            }

                                            if (oDrRow["REV_NO_VALUE"] != DBNull.Value || !oDrRow["REV_NO_VALUE"].Equals(string.Empty))
                                            {
                                                int iCurRevNo = 0;
                                                int.TryParse(oDrRow["INT_REV_NO"].ToString(), out iCurRevNo);
                                                // The last transmittal line of the current revision
                                                // supplies LCS_USER_REV_NO.
                                                DataRow[] oDrCurTrans = oDsPrevTrans.Tables[0].Select("IDOC_ID=" + oDrRow["IDOC_ID"].ToString() + " AND INT_REV_NO=" + iCurRevNo);
                                                oDrRow["LCS_USER_REV_NO"] = oDrRow["LCS_USER_REV_NO"].ToString().Trim();
                                                if (oDrCurTrans != null && oDrCurTrans.Length > 0)
                                                {
                                                    oDrRow["LCS_USER_REV_NO"] = oDrCurTrans[oDrCurTrans.Length - 1]["USER_REV_NO_VALUE"].ToString().Trim();
                                                }
                                                // Without such a line, or when it is blank, the
                                                // row's own REV_NO_VALUE is used.
                                                if (oDrRow["LCS_USER_REV_NO"] == DBNull.Value || oDrRow["LCS_USER_REV_NO"].Equals(string.Empty))
                                                {
                                                    oDrRow["LCS_USER_REV_NO"] = oDrRow["REV_NO_VALUE"].ToString().Trim();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        // In both branches, rows with workflow status sequence 1 or 2 get their
                        // closing date here, without the assignee check used in the workflow
                        // branch.
                        if (oDsReport.Tables[0].Columns.Contains("WF_STATUS_SEQ"))
                        {
                            foreach (DataRow oDrWF in oDsReport.Tables[0].Rows)
                            {
                                if (oDrWF["WF_STATUS_SEQ"] != null && oDrWF["WF_STATUS_SEQ"] != DBNull.Value && oDrWF["WF_STATUS_SEQ"].ToString() != "")
                                {
                                    if (oDrWF["WF_STATUS_SEQ"].ToString().Equals("1") || oDrWF["WF_STATUS_SEQ"].ToString().Equals("2"))
                                    {
                                        if (oDrWF["CLOSED_ON_DATE"].ToString().Length > 0)
                                        {
                                            oDrWF["CLOSED_DATE"] = Convert.ToDateTime(oDrWF["CLOSED_ON_DATE"].ToString());
                                            oDrWF["CLOSED_DATE_DF"] = Convert.ToDateTime(oDrWF["CLOSED_ON_DATE"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                        }
                                    }
                                }
                            }
                        }
                        oDsReport.AcceptChanges();
                    }
                }
                else
                {
                    #region Formatting/appending/masking fields/data
                    // Simpler path without release tables. Only the columns this path fills are
                    // added.
                    oDsReport.Tables[0].Columns.Add(new DataColumn("TRANS_REV_NO", typeof(string)));
                    oDsReport.Tables[0].Columns.Add(new DataColumn("TASK_STATUS", typeof(string)));
                    oDsReport.Tables[0].Columns.Add(new DataColumn("RESPONSE_DUE_DF", typeof(string)));
                    oDsReport.Tables[0].Columns.Add(new DataColumn("RESPONSE_DUE", typeof(DateTime)));
                    oDsReport.Tables[0].Columns.Add(new DataColumn("DOC_LINK_TYPE", typeof(string)));
                    oDsReport.Tables[0].Columns.Add(new DataColumn("SUB_DATE_CUST_LATEST_REV_DF", typeof(string)));
                    oDsReport.Tables[0].Columns.Add(new DataColumn("SUB_DATE_CUST_LATEST_REV", typeof(DateTime)));
                    oDsReport.AcceptChanges();
                    if (oDsReport != null && oDsReport.Tables != null && oDsReport.Tables[0].Rows.Count > 0)
                    {

                        FormatDate(ref oDsReport);

                        foreach (DataRow oDP in oDsReport.Tables[0].Rows)
                        {

                            if (oDP["STATUS"] != null && oDP["STATUS"] != DBNull.Value && oDP["STATUS"].ToString() != "")
                            {
                                if (Convert.ToInt32(oDP["STATUS"].ToString()) == 0)
                                {
                                    oDP["TASK_STATUS"] = "UNSCHEDULED";
                                }
                                if (Convert.ToInt32(oDP["STATUS"].ToString()) == 1)
                                {
                                    oDP["TASK_STATUS"] = "SCHEDULED";
                                }
                                if (Convert.ToInt32(oDP["STATUS"].ToString()) == 2)
                                {
                                    oDP["TASK_STATUS"] = "WIP";
                                }
                                if (Convert.ToInt32(oDP["STATUS"].ToString()) == 3)
                                {
                                    oDP["TASK_STATUS"] = "ISSUED";
                                }
                                if (Convert.ToInt32(oDP["STATUS"].ToString()) == 4)
                                {
                                    oDP["TASK_STATUS"] = "COMPLETED";
                                }
                            }
                            // TRANS_REV_NO prefers the user revision and falls back to
                            // REV_NO_VALUE.
                            if (oDP["REV_NO_VALUE"] != DBNull.Value || !oDP["REV_NO_VALUE"].Equals(string.Empty))
                            {
                                if (!(oDP["USER_REV_NO_VALUE"] == DBNull.Value) && !oDP["USER_REV_NO_VALUE"].Equals(string.Empty))
                                    oDP["TRANS_REV_NO"] = oDP["USER_REV_NO_VALUE"];
                                else
                                    oDP["TRANS_REV_NO"] = oDP["REV_NO_VALUE"];
                            }
                            // Here the due date counts AGING_DAYS from the document release
                            // (RELEASED_ON_DOC), not from a transmittal.
                            if (oDP["AGING_DAYS"] != DBNull.Value && oDP["RELEASED_ON_DOC"] != DBNull.Value)
                            {
                                iAgingDays = Convert.ToInt32(oDP["AGING_DAYS"].ToString());
                                DateTime DueDate = Convert.ToDateTime(oDP["RELEASED_ON_DOC"].ToString());
                                DueDate = DueDate.AddDays((double)iAgingDays.Value);
                                oDP["RESPONSE_DUE_DF"] = Convert.ToDateTime(DueDate.ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                oDP["RESPONSE_DUE"] = Convert.ToDateTime(DueDate.ToString());


                            }

                            if (oDP["LINK_TYPE"] != DBNull.Value && oDP["LINK_TYPE"].ToString() != null)
                            {
                                pDocLinkType = Convert.ToInt32(oDP["LINK_TYPE"].ToString());
                                if (pDocLinkType == 1)
                                {
                                    oDP["DOC_LINK_TYPE"] = "Refer";
                                }
                                if (pDocLinkType == 0)
                                {
                                    oDP["DOC_LINK_TYPE"] = "Link";
                                }
                                oDsReport.AcceptChanges();
                            }

                            // Same genealogy split into LEVEL_0_n columns as in the non-workflow
                            // branch.
                            if (iRecalFieldMapping_ID == 1 && !oDP["GENEALOGY_STRING_DOC"].ToString().Equals(string.Empty) && oDP["GENEALOGY_STRING_DOC"] != DBNull.Value)
                            {


                                sGenealogyString_Doc = oDP["GENEALOGY_STRING_DOC"].ToString();
                                sGenealogyString_Doc = sGenealogyString_Doc.Replace("-", "");
                                soDocNoHierarchy1 = sGenealogyString_Doc.Split(sLevelFieldMappingName, StringSplitOptions.None);
                                if (soDocNoHierarchy1 != null)
                                {
                                    if (soDocNoHierarchy1.Length > 0)
                                    {
                                        iLevelCount = soDocNoHierarchy1.Length;
                                        for (int i = 1; i < iLevelCount; i++)
                                        {
                                            if (!oDsReport.Tables[0].Columns.Contains("LEVEL_0_" + (i - 1)))
                                            {
                                                oDsReport.Tables[0].Columns.Add(new DataColumn("LEVEL_0_" + (i - 1), typeof(string)));
                                            }
                                            oDP["LEVEL_0_" + (i - 1)] = soDocNoHierarchy1[i].ToString();

                                        }
                                        oDsReport.AcceptChanges();
                                    }
                                }
                            }
                            // The latest-revision submission date comes from the document's own
                            // release.
                            if (oDP["RELEASED_ON_DOC"] != DBNull.Value && !oDP["RELEASED_ON_DOC"].ToString().Equals(string.Empty))
                            {
                                oDP["SUB_DATE_CUST_LATEST_REV_DF"] = Convert.ToDateTime(oDP["RELEASED_ON_DOC"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider); /* sub date cust appr rev*/
                            }

                            if (oDP["CLIENT_DOC_NO_DOC"] != DBNull.Value)
                            {
                                oDP["CLIENT_DOC_NO"] = oDP["CLIENT_DOC_NO_DOC"];
                            }
                            else
                            {
                                if (oDP["CLIENT_DOC_NO_TSK"] != DBNull.Value)
                                {
                                    oDP["CLIENT_DOC_NO"] = oDP["CLIENT_DOC_NO_TSK"];
                                }
                            }

                            if (oDP["VENDOR_DOC_NO_DOC"] != DBNull.Value)
                            {
                                oDP["VENDOR_DOC_NO"] = oDP["VENDOR_DOC_NO_DOC"];
                            }
                            else
                            {
                                if (oDP["VENDOR_DOC_NO_TSK"] != DBNull.Value)
                                {
                                    oDP["VENDOR_DOC_NO"] = oDP["VENDOR_DOC_NO_TSK"];
                                }
                            }
                        }
                        oDsReport.AcceptChanges();

                    }

                    #endregion

                }

                // Runs only when a mapped field uses genealogy levels, or when there is no
                // template.
                if (iRecalFieldMapping_ID == 1 && oDsReport != null && oDsReport.Tables.Count > 0 && oDsReport.Tables[0].Rows.Count > 0)
                {
                    string sMsg_Query = string.Empty;
                    if (oTools.GetDate(ref sMsg_Query, ref sMsg) == -1)
                        throw new Exception(sMsg);

                    oDsReport.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof(DateTime)));
                    oDsReport.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON_DF", typeof(string)));
                    // The server date from GetDate is stored as the report date on the first row
                    // only.
                    oDsReport.Tables[0].Rows[0]["REPORT_AS_ON_DF"] = Convert.ToDateTime(sMsg_Query.ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                    // TaskGenealogyLevelUpdation works on the table in place and receives the
                    // REPORT_AS_ON columns added just above.
                    TaskGenealogyLevelUpdation(ref oDsReport, ref sMsg);
                    oDsReport.AcceptChanges();
                }

                if (oDsReport != null && oDsReport.Tables.Count > 0 && oDsReport.Tables[0].Rows.Count > 0)
                {



                    string[] oSQLQueries = new string[2];
                    string sRevMsg = string.Empty;
                    int iRevRetVal = -1;

                    DataSet odsRevDetails = new DataSet();
                    foreach (DataRow dr in oDsReport.Tables[0].Rows)
                    {

                        // Rows with no transmittal reference, release date or approval code are
                        // filled from the document revision's most recently released transmittal.
                        // This issues one query per such row.
                        if (dr["TRANS_REF_NO"].ToString().Equals(string.Empty) && dr["RELEASED_ON_TRANS"].ToString().Equals(string.Empty) && dr["APP_STAT_CODE"].ToString().Equals(string.Empty))
                        {
                            if (dr["IDOC_ID"].ToString().Trim().Length > 0 && dr["INT_REV_NO"].ToString().Length > 0)
                            {

                                // TOP 1 with RELEASED_ON DESC picks the latest transmittal of this
                                // exact revision.
                                oSQLQueries[0] = "*,SELECT TOP 1 TM.TRANS_REF_NO,TM.RELEASED_ON,TDD.APP_STAT_CODE  from TRANS_DOC_DET TDD INNER JOIN TRANSMITTAL_MST TM ON TDD.TRANS_ID = TM.TRANS_ID where IDOC_ID =" + dr["IDOC_ID"] + " AND INT_REV_NO = " + dr["INT_REV_NO"].ToString() + " ORDER BY TM.RELEASED_ON DESC";
                                iRevRetVal = oTools.GetData(oTools.Native, oSQLQueries, ref odsRevDetails, ref sRevMsg);
                                if (iRevRetVal != -1)
                                {
                                    if (odsRevDetails != null && odsRevDetails.Tables.Count > 0 && odsRevDetails.Tables[0].Rows.Count > 0)
                                    {
                                        dr["TRANS_REF_NO"] = odsRevDetails.Tables[0].Rows[0]["TRANS_REF_NO"].ToString();
                                        if (odsRevDetails.Tables[0].Rows[0]["RELEASED_ON"] != DBNull.Value && odsRevDetails.Tables[0].Rows[0]["RELEASED_ON"].ToString().Trim().Length > 0)
                                        {
                                            try
                                            {
                                                // Stored as a formatted string. If the column
                                                // rejects it, the exception is ignored and the old
                                                // value stays.
                                                dr["RELEASED_ON_TRANS"] = Convert.ToDateTime(odsRevDetails.Tables[0].Rows[0]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                            }
                                            catch (Exception)
                                            {
                                            }

                                        }


                                        dr["APP_STAT_CODE"] = odsRevDetails.Tables[0].Rows[0]["APP_STAT_CODE"].ToString();
                                    }
                                }
                            }
                        }
                        iRevRetVal = -1;
                        sRevMsg = string.Empty;

                    }
                    oDsReport.AcceptChanges();

                    oDsReport.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                    oDsReport.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                    // With vendor IDs only REPORT_TYPE is set. Otherwise the rows are sorted,
                    // dated, labelled and coded below.
                    if (sVendorIds.Length > 0)
                    {
                        if (!oDsReport.Tables[0].Columns.Contains("VIEW_NAME"))
                        {
                            oDsReport.Tables[0].Rows[0]["VIEW_NAME"] = oDsCriteria.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                        }
                        oDsReport.Tables[0].Rows[0]["REPORT_TYPE"] = 1;
                    }
                    else
                    {

                        try
                        {
                            if (sSearchCriteria.Length > 0)
                            {
                                #region Sorting_Hierarchy Columns
                                string[] arrTempData = null;
                                string sTempData = string.Empty;
                                // sSearchCriteria is a comma list of sort columns. Names missing
                                // from the table are dropped, and an empty result leaves the order
                                // unchanged.
                                arrTempData = sSearchCriteria.Split(',');
                                foreach (string sTempStr in arrTempData)
                                {
                                    if (oDsReport.Tables[0].Columns.Contains(sTempStr))
                                        sTempData = sTempData + sTempStr + ",";
                                }
                                sTempData = sTempData.TrimEnd(',');
                                oDsReport.Tables[0].DefaultView.Sort = sTempData.ToString();

                                // ToTable copies the rows in sorted order, so the DataSet is
                                // rebuilt around the sorted table.
                                DataTable oDataSortTableResult = oDsReport.Tables[0].DefaultView.ToTable();
                                oDsReport = new DataSet();
                                oDsReport.Tables.Add(oDataSortTableResult);
                                #endregion
                            }

                            // Any exception in the sorting or dating is swallowed, so the report
                            // still appears, possibly unsorted or without a date.
                            if (oDsReport.Tables != null && oDsReport != null && oDsReport.Tables[0].Rows.Count > 0)
                            {
                                string sReportDate = string.Empty;
                                if (oTools.GetDate(ref sReportDate, ref sMsg) == -1)
                                    throw new Exception(sMsg);
                                // The report-date columns may already exist from the genealogy
                                // step, hence the checks before adding.
                                if (!oDsReport.Tables[0].Columns.Contains("REPORT_AS_ON"))
                                    oDsReport.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof(DateTime)));
                                if (!oDsReport.Tables[0].Columns.Contains("REPORT_AS_ON_DF"))
                                    oDsReport.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON_DF", typeof(string)));
                                oDsReport.Tables[0].Rows[0]["REPORT_AS_ON_DF"] = Convert.ToDateTime(sReportDate.ToString()).ToString(oTools.sLocalDateTimeFormat, provider);
                                oDsReport.AcceptChanges();
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // The view name and REPORT_TYPE 1 go on the first row only, taken from the
                        // criteria's first row.
                        if (oDsCriteria.Tables[0].Columns.Contains("VIEW_NAME"))
                        {
                            if (oDsCriteria != null && oDsCriteria.Tables.Count > 0 && oDsCriteria.Tables[0].Rows.Count > 0)
                            {
                                oDsReport.Tables[0].Rows[0]["VIEW_NAME"] = oDsCriteria.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                                oDsReport.Tables[0].Rows[0]["REPORT_TYPE"] = 1;
                            }
                        }


                        if (!oDsReport.Tables[0].Columns.Contains("DOC_ORGIN_CODE_NAME"))
                        {
                            oDsReport.Tables[0].Columns.Add("DOC_ORGIN_CODE_NAME", typeof(string));
                        }
                        oDsReport.AcceptChanges();
                        int iOrginCode = -1;
                        for (int Temp = 0; Temp < oDsReport.Tables[0].Rows.Count; Temp++)
                        {
                            // Codes map 0 to C, 1 to V, 2 to O and 3 to I. Text that does not
                            // parse gives 0, so an empty code shows C. Other numbers leave the
                            // letter empty.
                            int.TryParse(oDsReport.Tables[0].Rows[Temp]["DOC_ORGIN_CODE"].ToString(), out iOrginCode);
                            switch (iOrginCode)
                            {
                                case 0:
                                    oDsReport.Tables[0].Rows[Temp]["DOC_ORGIN_CODE_NAME"] = "C";
                                    break;
                                case 1:
                                    oDsReport.Tables[0].Rows[Temp]["DOC_ORGIN_CODE_NAME"] = "V";
                                    break;
                                case 2:
                                    oDsReport.Tables[0].Rows[Temp]["DOC_ORGIN_CODE_NAME"] = "O";
                                    break;
                                case 3:
                                    oDsReport.Tables[0].Rows[Temp]["DOC_ORGIN_CODE_NAME"] = "I";
                                    break;
                            }
                            oDsReport.AcceptChanges();
                        }
                    }
                    // Hands the enriched table, the template mapping and the property column names
                    // to the grid/Excel output.
                    MappingToExeclShowInGrid(oDsReport, oDsTemp_Mapping, sHeaderDocHirearchy, sHeaderTaskHirearchy,sHeaderDocHirearchy_ForReportMessages, sHeaderTaskHirearchy_ForReportMessages, iTemplate_ID, sReportNames);
                }
                else
                {
                    // Reached when no rows survive the filters and rebuilds. The text comes from
                    // GetMessage with message ID 1100343, falling back to the literal.
                    MessageBox.Show(oTools.GetMessage("Such data does not exist.", 1100343, false), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception oException)
            {
                // Out-of-memory is recognised by its message text and shown with a friendlier
                // prompt.
                if (oException.Message.Contains("System.OutOfMemory"))
                {
                    MessageBox.Show("System is out of memory.Please try again.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Marks that the user has already seen the error, so the check after finally
                    // does not show it again.
                    bMessageThrown = true;
                    iRetVal = -1;
                    sMsg = "System is out of memory.Please try again.";
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    MessageBox.Show(oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    bMessageThrown = true;
                    iRetVal = -1;
                    sMsg = oException.Message;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
            finally
            {
                // Runs on every exit from the try, including the early returns, and restores the
                // arrow cursor before forcing a garbage collection.
                oTools.Msg();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                GC.Collect();
            }

            // Reached only after the try completes without returning. It shows a leftover message
            // whose last status was not 1, unless the catch already showed one.
            if (iRetVal != 1 && sMsg != "" && !bMessageThrown)
            {
                MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion TaskBasedReport 
    }
}

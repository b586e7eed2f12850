/*
 * Builds and shows a time sheet report from a table of selected report parameters. The parameter
 * rows are read into filter strings, and these are spliced into SQL text. With an order selected,
 * three SELECTs over one column list are combined by UNION ALL; without an order, a single SELECT
 * over all time logs is used. The rows returned by oTools.GetData are then adjusted in memory:
 * repeated budgets are zeroed and date and time text is tidied. The rows may also be narrowed by
 * discipline and re-sorted, and header columns are filled on the first row. The result goes to the
 * search results form, or into a template when a template id is given, and any failure ends in a
 * message box.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Shared;
using System.Globalization;
namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        #region Custom Reports

        /// <summary>
        /// Reads the parameters in oDs, where each row pairs a PARM_ID with a SELECTED_ID text,
        /// runs the time sheet query and hands the result on. An iTemplate_ID above zero selects
        /// the template export; zero or below opens the search results form. Nothing happens when
        /// oDs is null or has no rows. Every exception raised inside is shown to the user instead
        /// of being thrown to the caller.
        /// </summary>
        private void TimeSheetReport(DataSet oDs, int iTemplate_ID)
        {
            // Each filter string keeps the SELECTED_ID text exactly as given and is spliced
            // unchanged into an IN (...) list, so it has to be in SQL literal list form already.
            string szOrder = string.Empty;
            string szTask = string.Empty;
            string szPersons = string.Empty;
            string szStart_Date = string.Empty;
            string szEnd_Date = string.Empty;
            string szDisciplines = string.Empty;
            string szTL_Dates = string.Empty;
            string szActivity = string.Empty;
            // GetData takes an array of query strings; only element 0 is used, and it is built up
            // from null below.
            string[] szQry = new string[1];
            string szSql = string.Empty;
            // Holds the date range condition shared by every query; it stays empty when neither
            // date is given.
            string szDateFreq = string.Empty;
            // The data finally handed to the form or the export: a copy of oDs1, a filtered clone
            // of it, or a re-sorted copy.
            DataSet oDsHeader = new DataSet();
            string szMsg = string.Empty;
            // Filled by GetData with the raw query result.
            DataSet oDs1 = new DataSet();
            DataRow[] _oDr = null;
            // Sort expression for DataView.Sort; it is applied in memory after the query, not in
            // SQL.
            string szOrderBy = string.Empty;
            try
            {
                // A missing or empty parameter set skips everything and shows no message.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // Rows are checked in order, so when two rows share a PARM_ID the last usable
                    // one wins. A SELECTED_ID of the text NULL or of empty text leaves the earlier
                    // value in place, so none of the filter strings holds NULL after this loop.
                    foreach (DataRow oDr in oDs.Tables[0].Rows)
                    {
                        // Convert.ToInt32 throws on a non-numeric PARM_ID; the catch block turns
                        // that into a message box and no report is produced.
                        if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 1)//ORDER ID
                        {
                            if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                            {
                                szOrder = oDr["SELECTED_ID"].ToString();
                            }
                        }
                        if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 35)//TASK ID
                        {
                            if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                            {
                                szTask = oDr["SELECTED_ID"].ToString();
                            }
                        }
                        if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 123)//TL_DOC_ID
                        {
                            if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                            {
                                szTL_Dates = oDr["SELECTED_ID"].ToString();
                            }
                        }
                        if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 36)//START DATE
                        {
                            if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                            {
                                szStart_Date = oDr["SELECTED_ID"].ToString();
                            }
                        }
                        if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 37)//END DATE
                        {
                            if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                            {
                                szEnd_Date = oDr["SELECTED_ID"].ToString();
                            }
                        }
                        if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 8)//PERSONS
                        {
                            if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                            {
                                szPersons = oDr["SELECTED_ID"].ToString();
                            }
                        }
                        if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 38)//Discipline
                        {
                            if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                            {
                                szDisciplines = oDr["SELECTED_ID"].ToString();
                            }
                        }
                        if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 44)//Activity
                        {
                            if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                            {
                                szActivity = oDr["SELECTED_ID"].ToString();
                            }
                        }
                        if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 120)//Sorting 
                        {
                            if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                            {
                                szOrderBy = oDr["SELECTED_ID"].ToString();
                                // Single quotes are removed so that they do not reach the DataView
                                // sort expression later.
                                szOrderBy = szOrderBy.Replace("'", "");
                            }
                        }
                    }

                    // When both dates are given, a BETWEEN runs from 00:00:00 of the start day to
                    // 23:59:59 of the end day, so the whole end day is included.
                    // Convert.ToDateTime parses with the current culture, and the date is written
                    // back as yyyy-MM-dd, so SQL Server always receives one fixed format.
                    if (!szStart_Date.Equals("NULL") && !szStart_Date.Equals(string.Empty) && !szEnd_Date.Equals("NULL") && !szEnd_Date.Equals(string.Empty))
                    {
                        szDateFreq += " AND TTL.TL_DATE BETWEEN " + " " + "N'" + Convert.ToDateTime(szStart_Date).ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture("en-US")) + " " + "00:00:00 " + "'" + " AND " + " N'" + Convert.ToDateTime(szEnd_Date).ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture("en-US")) + " " + "23:59:59" + "'";
                    }
                    else if (!szStart_Date.Equals("NULL") && !szStart_Date.Equals(string.Empty))
                    {
                        // With only a start date, the range is open-ended from 00:00:00 of that
                        // day.
                        szDateFreq += " AND TTL.TL_DATE >=" + " " + " N'" + Convert.ToDateTime(szStart_Date).ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture("en-US")) + " " + "00:00:00 " + "'";
                    }
                    else if (!szEnd_Date.Equals("NULL") && !szEnd_Date.Equals(string.Empty))
                    {
                        // With only an end date, the range is open-ended up to 23:59:59 of that
                        // day.
                        szDateFreq += " AND TTL.TL_DATE <=" + " " + "N'" + Convert.ToDateTime(szEnd_Date).ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture("en-US")) + " " + "23:59:59" + "'";
                    }

                    // With an order selected, three queries are built that share one column list
                    // so that UNION ALL can combine them. A column added or moved in one of them
                    // must be changed in all three, or the union fails. Each string opens a
                    // parenthesis that is closed only when szQry[0] is assembled, so every filter
                    // has to be appended before that step.
                    if (!szOrder.Equals(string.Empty))
                    {
                        // First part: people listed for a task of the order in
                        // WBS_TASK_RESOURCE_DUR who, per the NOT IN subquery, have no time log on
                        // that task. Their budget is fixed at 0. In all parts, IS_OVERTIME of 1
                        // moves start, end and duration into the _OVT columns, while 0 or null
                        // fills the normal ones. TOTAL_DURATION holds the duration either way,
                        // with '0' when it is null.
                        szSql = "(SELECT DISTINCT TTL.TL_DATE,CONVERT(VARCHAR,TTL.TL_DATE,113) as TL_DATE_DF,TTL.TL_ID,"
                                  + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.START_TIME ELSE NULL END AS START_TIME_NORMAL,"
                                  + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_NORMAL_DT,"
                                  + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.START_TIME ELSE NULL END AS START_TIME_OVT, "
                                  + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_OVT_DT,"
                                  + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.END_TIME ELSE NULL END AS END_TIME_NORMAL,"
                                  + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_NORMAL_DT,"
                                  + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.END_TIME ELSE NULL END AS END_TIME_OVT,"
                                  + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_OVT_DT,"
                                  + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.DURATION ELSE NULL END AS DURATION,"
                                  + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.DURATION ELSE NULL END AS DURATION_OVT,"
                                  + " CASE WHEN TTL.DURATION IS NULL THEN '0' ELSE TTL.DURATION END AS TOTAL_DURATION,"
                                  + " OM.ORDER_DESCRIPTION,TTL.APPROVED_BY,TTL.REMARKS as APP_REMARKS, "
                                  + " CASE TTL.STATUS WHEN 0 THEN 'Created' WHEN 1 THEN 'Submitted' WHEN 2 THEN 'Approved'"
                                  + " WHEN -1 THEN 'Rejected' WHEN 3 THEN 'Booked' "
                                  + " END AS TST_STATUS,"
                                  + " OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,WD.TASK_ID, WD.TASK_NAME, "
                                  + " TTD.SUB_ACTIVITY_DESCRIPTION as SUB_ACTIVITY_DESCRIPTION, CASE ISNULL(TTL.IDOC_ID,0)" + " WHEN 0 THEN WD.DOC_NO ELSE DOC_INFO.DOC_NO END AS DOC_NO, "
                                  + " WD.TASK_CODE , 0  BUDGETED_DURATION,  "
                                  + " TAM.ACTIVITY_CODE AS ACT_DESCR ,TAM.ACTIVITY_DESCRIPTION AS ACTIVITY_DESCRIPTION,TTL.REMARKS, "

                                  + " DM.DISPLN_NAME,UM.LOGIN_NAME, UM.USER_NAME, UM.DESIGNATION, "
                                  + " WBS_TASK_USERS.LOGIN_NAME AS TASK_ACCESS_RES, "
                                  + " CASE WHEN DM.DISPLN_CODE IS NULL then UM.DISPLN_CODE ELSE DM.DISPLN_CODE END DISPLN_CODE,UM.INITIAL,TTD.SUB_ACTIVITY_DESCRIPTION TASK_DESC "

                                  + " FROM ORDER_MASTER OM "

                                  + " INNER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID "

                                  + " INNER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID "
                                  + " LEFT OUTER JOIN  WBS_TASK_RESOURCE_DUR WTRD ON  WTRD.TASK_ID=WD.TASK_ID"
                                  + " LEFT JOIN TSHT_TIME_LOGS TTL ON  TTL.LOGIN_NAME= WTRD.LOGIN_NAME "
                                  + " and  TTL.TASK_ID=WD.TASK_ID "

                                  + " LEFT OUTER JOIN TSHT_ACTIVITY_MASTER TAM ON  TAM.ACTIVITY_ID=TTL.ACTIVITY_ID"
                                  + " LEFT OUTER JOIN TSHT_ACTIVITY_DETAILS TTD ON  TTD.SUB_ACTIVITY_ID=TTL.SUB_ACTIVITY_ID"
                                  + " LEFT JOIN USER_MSTR UM ON UM.LOGIN_NAME = WTRD.LOGIN_NAME "

                                  + " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON  DM.DISPLN_CODE=ISNULL(TTL.DISCIPLINE_CODE,UM.DISPLN_CODE)"
                                  + " LEFT OUTER JOIN WBS_TASK_USERS ON WBS_TASK_USERS.TASK_ID = WD.TASK_ID "

                                  + " LEFT OUTER JOIN DOC_INFO ON TTL.IDOC_ID = DOC_INFO.IDOC_ID "

                                  + " WHERE WTRD.LOGIN_NAME NOT IN "
                                  + " (SELECT TSHT_TIME_LOGS.LOGIN_NAME FROM TSHT_TIME_LOGS where TSHT_TIME_LOGS.TASK_ID=WD.TASK_ID) "
                                  + " AND OM.ORDER_ID" + " in" + "(" + szOrder + ")";

                        // Second part: time logs booked on the order whose TASK_ID is null or 0.
                        // The RIGHT JOIN starts from the time logs, and the WHERE on OM.ORDER_ID
                        // keeps only the logs matched to a selected order. This part has no WBS
                        // join, so task name, task code and budget are filled with empty text or
                        // 0, and DOC_NO comes only from DOC_INFO.
                        string szSql_QC_WF = "(SELECT  TTL.TL_DATE,CONVERT(VARCHAR,TTL.TL_DATE,113) as TL_DATE_DF,TTL.TL_ID,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.START_TIME ELSE NULL END AS START_TIME_NORMAL,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_NORMAL_DT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.START_TIME ELSE NULL END AS START_TIME_OVT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_OVT_DT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.END_TIME ELSE NULL END AS END_TIME_NORMAL,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_NORMAL_DT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.END_TIME ELSE NULL END AS END_TIME_OVT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_OVT_DT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.DURATION ELSE NULL END AS DURATION,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.DURATION ELSE NULL END AS DURATION_OVT,"
                            + " CASE WHEN TTL.DURATION IS NULL THEN '0' ELSE TTL.DURATION END AS TOTAL_DURATION, OM.ORDER_DESCRIPTION,"
                            + " TTL.APPROVED_BY,TTL.REMARKS as APP_REMARKS, "
                            + " CASE TTL.STATUS WHEN 0 THEN 'Created' WHEN 1 THEN 'Submitted' WHEN 2 THEN 'Approved'"
                                  + " WHEN -1 THEN 'Rejected' WHEN 3 THEN 'Booked' "
                                  + " END AS TST_STATUS,"
                                  + " OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,TTL.TASK_ID,'' TASK_NAME, "
                                  + " TTD.SUB_ACTIVITY_DESCRIPTION as SUB_ACTIVITY_DESCRIPTION, CASE ISNULL(TTL.IDOC_ID,0)" + " WHEN 0 THEN '' ELSE DOC_INFO.DOC_NO END AS DOC_NO, "
                                  + " ''TASK_CODE ,0 BUDGETED_DURATION, "
                                  + " TAM.ACTIVITY_CODE AS ACT_DESCR ,TAM.ACTIVITY_DESCRIPTION AS ACTIVITY_DESCRIPTION,TTL.REMARKS, "

                                  + " DM.DISPLN_NAME,UM.LOGIN_NAME, UM.USER_NAME,UM.DESIGNATION, "
                                  + " WBS_TASK_USERS.LOGIN_NAME AS TASK_ACCESS_RES, "
                                  + " CASE WHEN DM.DISPLN_CODE IS NULL then UM.DISPLN_CODE ELSE DM.DISPLN_CODE END DISPLN_CODE ,UM.INITIAL,TTD.SUB_ACTIVITY_DESCRIPTION TASK_DESC"

                                  + " FROM ORDER_MASTER OM "

                                  + " RIGHT OUTER JOIN TSHT_TIME_LOGS TTL ON OM.ORDER_ID=TTL.ORDER_ID and (TTL.TASK_ID is null or TTL.TASK_ID=0)"
                                  + "	LEFT OUTER JOIN TSHT_ACTIVITY_MASTER TAM ON  TAM.ACTIVITY_ID=TTL.ACTIVITY_ID"
                                  + " LEFT OUTER JOIN TSHT_ACTIVITY_DETAILS TTD ON  TTD.SUB_ACTIVITY_ID=TTL.SUB_ACTIVITY_ID "
                                  + " LEFT JOIN USER_MSTR UM ON UM.LOGIN_NAME = TTL.LOGIN_NAME "

                                  + " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON  DM.DISPLN_CODE=ISNULL(TTL.DISCIPLINE_CODE ,UM.DISPLN_CODE)"
                                  + " LEFT OUTER JOIN WBS_TASK_USERS ON WBS_TASK_USERS.TASK_ID = TTL.TASK_ID"

                                  + " LEFT OUTER JOIN DOC_INFO ON TTL.IDOC_ID = DOC_INFO.IDOC_ID "
                                  + " WHERE OM.ORDER_ID" + " in" + "(" + szOrder + ")";

                        // Third part: time logs on the WBS tasks of the order. BUDGETED_DURATION
                        // sums WBS_TASK_RESOURCE_DUR.DURATION for the same task and login, and the
                        // ISNULL-to-'-1' test turns a missing sum into 0.00. The discipline join
                        // here uses only the log's DISCIPLINE_CODE, but the CASE in the select
                        // list still falls back to UM.DISPLN_CODE.
                        string szSql_Quality = "(SELECT  TTL.TL_DATE,CONVERT(VARCHAR,TTL.TL_DATE,113) as TL_DATE_DF,TTL.TL_ID,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.START_TIME ELSE NULL END AS START_TIME_NORMAL,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_NORMAL_DT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.START_TIME ELSE NULL END AS START_TIME_OVT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_OVT_DT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.END_TIME ELSE NULL END AS END_TIME_NORMAL,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_NORMAL_DT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.END_TIME ELSE NULL END AS END_TIME_OVT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_OVT_DT,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.DURATION ELSE NULL END AS DURATION,"
                            + " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.DURATION ELSE NULL END AS DURATION_OVT,"
                            + " CASE WHEN TTL.DURATION IS NULL THEN '0' ELSE TTL.DURATION END AS TOTAL_DURATION, OM.ORDER_DESCRIPTION,"
                            + " TTL.APPROVED_BY,TTL.REMARKS as APP_REMARKS, "
                            + " CASE TTL.STATUS WHEN 0 THEN 'Created' WHEN 1 THEN 'Submitted' WHEN 2 THEN 'Approved'"
                                  + " WHEN -1 THEN 'Rejected' WHEN 3 THEN 'Booked' "
                                  + " END AS TST_STATUS,"
                                  + " OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,WD.TASK_ID, WD.TASK_NAME, "
                                  + " TTD.SUB_ACTIVITY_DESCRIPTION as SUB_ACTIVITY_DESCRIPTION, CASE ISNULL(TTL.IDOC_ID,0)" + " WHEN 0 THEN WD.DOC_NO ELSE DOC_INFO.DOC_NO END AS DOC_NO, "
                                  + " WD.TASK_CODE , case isnull ((SELECT SUM(DURATION) FROM "
                                  + " WBS_TASK_RESOURCE_DUR WTRD WHERE  WTRD.TASK_ID=TTL.TASK_ID AND TTL.LOGIN_NAME= WTRD.LOGIN_NAME ),'-1' ) "
                                  + " when '-1' then 0.00 else (SELECT SUM(DURATION)  FROM  WBS_TASK_RESOURCE_DUR WTRD WHERE  WTRD.TASK_ID=TTL.TASK_ID AND TTL.LOGIN_NAME= WTRD.LOGIN_NAME )"
                                  + " END  AS BUDGETED_DURATION,  "
                                  + " TAM.ACTIVITY_CODE AS ACT_DESCR ,TAM.ACTIVITY_DESCRIPTION AS ACTIVITY_DESCRIPTION,TTL.REMARKS, "

                                  + " DM.DISPLN_NAME, UM.LOGIN_NAME, UM.USER_NAME, UM.DESIGNATION, "
                                  + " WBS_TASK_USERS.LOGIN_NAME AS TASK_ACCESS_RES, "
                                  + " CASE WHEN DM.DISPLN_CODE IS NULL then UM.DISPLN_CODE ELSE DM.DISPLN_CODE END DISPLN_CODE,UM.INITIAL,TTD.SUB_ACTIVITY_DESCRIPTION TASK_DESC "

                                  + " FROM ORDER_MASTER OM "

                                  + " INNER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID "

                                  + " INNER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID"
                                  + " INNER JOIN TSHT_TIME_LOGS TTL ON  TTL.TASK_ID=WD.TASK_ID"
                                  + " LEFT OUTER JOIN TSHT_ACTIVITY_DETAILS TTD ON  TTD.SUB_ACTIVITY_ID=TTL.SUB_ACTIVITY_ID"
                                  + " LEFT OUTER JOIN TSHT_ACTIVITY_MASTER TAM ON  TAM.ACTIVITY_ID=TTL.ACTIVITY_ID "

                                  + " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON  DM.DISPLN_CODE=TTL.DISCIPLINE_CODE "
                                  + " LEFT JOIN USER_MSTR UM ON UM.LOGIN_NAME = TTL.LOGIN_NAME "

                                  + " LEFT OUTER JOIN WBS_TASK_USERS ON WBS_TASK_USERS.TASK_ID = TTL.TASK_ID "

                                  + " LEFT OUTER JOIN DOC_INFO ON TTL.IDOC_ID = DOC_INFO.IDOC_ID "

                                  + " WHERE OM.ORDER_ID" + " in" + "(" + szOrder + ")";

                        // The same task filter goes into each part, but against the table that
                        // part takes the task from: WD in the first and third parts, and TTL in
                        // the second, which has no WD join.
                        if (!szTask.Equals("NULL") && !szTask.Equals(string.Empty))
                        {
                            szSql = szSql + " AND WD.TASK_ID IN(" + ' ' + szTask + ")";
                            szSql_Quality = szSql_Quality + " AND WD.TASK_ID IN(" + ' ' + szTask + ")";
                            szSql_QC_WF = szSql_QC_WF + " AND TTL.TASK_ID IN(" + ' ' + szTask + ")";
                        }
                        // Parameter 123 is matched against TTL.IDOC_ID in every part.
                        if (!szTL_Dates.Equals("NULL") && !szTL_Dates.Equals(string.Empty))
                        {
                            szSql = szSql + " AND TTL.IDOC_ID IN(" + ' ' + szTL_Dates + ")";
                            szSql_QC_WF = szSql_QC_WF + " AND TTL.IDOC_ID IN(" + ' ' + szTL_Dates + ")";
                            szSql_Quality = szSql_Quality + " AND TTL.IDOC_ID IN(" + ' ' + szTL_Dates + ")";
                        }
                        // Each part reads the login from its own source: WTRD for assigned people,
                        // TTL for logged time on tasks, and UM for logs without a task.
                        if (!szPersons.Equals("NULL") && !szPersons.Equals(string.Empty))
                        {
                            szSql = szSql + " AND WTRD.LOGIN_NAME IN(" + ' ' + szPersons + ")";
                            szSql_Quality = szSql_Quality + " AND TTL.LOGIN_NAME IN(" + ' ' + szPersons + ")";
                            szSql_QC_WF = szSql_QC_WF + " AND UM.LOGIN_NAME IN(" + ' ' + szPersons + ")";
                        }
                        if (!szActivity.Equals("NULL") && !szActivity.Equals(string.Empty))
                        {
                            szSql = szSql + " AND TTL. ACTIVITY_ID IN(" + ' ' + szActivity + ")";
                            szSql_QC_WF = szSql_QC_WF + " AND TTL. ACTIVITY_ID IN(" + ' ' + szActivity + ")";
                            szSql_Quality = szSql_Quality + " AND TTL. ACTIVITY_ID IN(" + ' ' + szActivity + ")";
                        }
                        // The date condition always refers to TTL.TL_DATE and is added last in
                        // each part.
                        if (!szDateFreq.Equals(string.Empty))
                        {
                            szSql += szDateFreq;
                            szSql_QC_WF += szDateFreq;
                            szSql_Quality += szDateFreq;
                        }

                        // The final text is '*,' followed by the three parts, each closed with
                        // ')', joined by UNION ALL and ordered by TASK_ID, then LOGIN_NAME.
                        // Concatenation treats the initial null as empty. The ordering matters
                        // because the budget loop after the query compares only neighbouring rows.
                        szQry[0] = szQry[0] + '*' + ',' + szSql + ' ' + ")" + " " + "UNION " + " " + " ALL " + szSql_QC_WF + ' ' + ")" + " " + "UNION " + " " + "ALL" + " " + szSql_Quality + ' ' + ")" + " ORDER BY TASK_ID,LOGIN_NAME";
                    }
                    else
                    {

                        // Without an order, one query runs over all time logs, with order and task
                        // attached by LEFT JOIN so that logs lacking either still appear. This
                        // query has no overtime columns and no UNION, so its column list differs
                        // from the order branch; START_TIME_NORMAL and ORDER_NAME each appear
                        // twice.
                        string szSql_TimeSheet_Only = "(SELECT DISTINCT TTL.TL_DATE as TL_DATE ,CONVERT(VARCHAR,TTL.TL_DATE,113) as TL_DATE_DF,TTL.TL_ID,"
                                 + " TTL.START_TIME AS START_TIME_NORMAL,  "
                                 + " convert(datetime,TTL.START_TIME) as START_TIME_NORMAL_DT, "
                                 + " TTL.END_TIME AS END_TIME_NORMAL,"
                                 + " convert(datetime,TTL.END_TIME) as END_TIME_NORMAL_DT, "
                                  + " '' ORDER_NAME, TTL.APPROVED_BY,TTL.REMARKS as APP_REMARKS, "
                            + " CASE TTL.STATUS WHEN 0 THEN 'Created' WHEN 1 THEN 'Submitted' WHEN 2 THEN 'Approved'"
                                  + " WHEN -1 THEN 'Rejected' WHEN 3 THEN 'Booked' "
                                  + " END AS TST_STATUS,"
                                  + "(TTL.START_TIME) AS START_TIME_NORMAL, OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION ORDER_NAME,WD.TASK_ID,"
                                  + " WD.TASK_NAME, TTD.SUB_ACTIVITY_DESCRIPTION as SUB_ACTIVITY_DESCRIPTION, CASE ISNULL(TTL.IDOC_ID,0)" + " WHEN 0 THEN '' ELSE DOC_INFO.DOC_NO END AS DOC_NO, "
                                  + " ''TASK_CODE , case isnull ((SELECT SUM(DURATION) FROM "
                                  + " WBS_TASK_RESOURCE_DUR WTRD WHERE  WTRD.TASK_ID=TTL.TASK_ID AND TTL.LOGIN_NAME= WTRD.LOGIN_NAME ),'-1' ) "
                                  + " when '-1' then 0.00 else (SELECT SUM(DURATION) FROM  WBS_TASK_RESOURCE_DUR WTRD WHERE  WTRD.TASK_ID=TTL.TASK_ID AND TTL.LOGIN_NAME= WTRD.LOGIN_NAME )"
                                  + " END  AS BUDGETED_DURATION,  "
                                  + " TAM.ACTIVITY_CODE AS ACT_DESCR ,TAM.ACTIVITY_DESCRIPTION AS ACTIVITY_DESCRIPTION,TTL.REMARKS, "
                                  + " TTL.DURATION,  "
                                  + " CASE WHEN DURATION IS NULL THEN '0' ELSE DURATION END  AS TOTAL_DURATION ,"
                                  + " DM.DISPLN_NAME, UM.LOGIN_NAME, UM.USER_NAME, UM.DESIGNATION, "
                                  + " '' TASK_ACCESS_RES, "
                                  + " CASE WHEN DM.DISPLN_CODE IS NULL then UM.DISPLN_CODE ELSE DM.DISPLN_CODE END DISPLN_CODE,UM.INITIAL,TTD.SUB_ACTIVITY_DESCRIPTION TASK_DESC "

                                  + " FROM TSHT_TIME_LOGS TTL"
                                  + "	LEFT OUTER JOIN TSHT_ACTIVITY_MASTER TAM ON  TAM.ACTIVITY_ID=TTL.ACTIVITY_ID"
                                  + " LEFT OUTER JOIN TSHT_ACTIVITY_DETAILS TTD ON  TTD.SUB_ACTIVITY_ID=TTL.SUB_ACTIVITY_ID "
                                  + " LEFT JOIN USER_MSTR UM ON UM.LOGIN_NAME = TTL.LOGIN_NAME "

                                  + " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON  DM.DISPLN_CODE=ISNULL(TTL.DISCIPLINE_CODE ,UM.DISPLN_CODE)"
                                  + " LEFT OUTER JOIN DOC_INFO ON TTL.IDOC_ID = DOC_INFO.IDOC_ID "

                                  + " LEFT JOIN ORDER_MASTER OM ON OM.ORDER_ID = TTL.ORDER_ID "
                                  + " LEFT JOIN WBS_DETAILS WD ON WD.TASK_ID = TTL.TASK_ID ";


                        // The WHERE is added only when some filter exists, and with no filter
                        // every time log is returned. The isnull(TTL.ORDER_ID,0) <> -1 condition
                        // drops only logs whose ORDER_ID is -1, and it gives the following clauses
                        // a WHERE they can join with AND.
                        if (szTask.Length > 0 || szTL_Dates.Length > 0 || szPersons.Length > 0 || szActivity.Length > 0 || szDateFreq.Length > 0)
                        {
                            szSql_TimeSheet_Only += " WHERE isnull(TTL.ORDER_ID,0) <> -1 ";
                            if (!szTask.Equals("NULL") && !szTask.Equals(string.Empty))
                            {
                                szSql_TimeSheet_Only = szSql_TimeSheet_Only + " AND WD.TASK_ID IN(" + ' ' + szTask + ")";
                            }
                            if (!szTL_Dates.Equals("NULL") && !szTL_Dates.Equals(string.Empty))
                            {
                                szSql_TimeSheet_Only = szSql_TimeSheet_Only + " AND TTL.IDOC_ID IN(" + ' ' + szTL_Dates + ")";
                            }
                            if (!szPersons.Equals("NULL") && !szPersons.Equals(string.Empty))
                            {
                                // Persons are matched on UM.LOGIN_NAME here, so a log whose login
                                // has no USER_MSTR row is excluded once this filter is set.
                                szSql_TimeSheet_Only = szSql_TimeSheet_Only + " AND UM.LOGIN_NAME IN(" + ' ' + szPersons + ")";
                            }
                            if (!szActivity.Equals("NULL") && !szActivity.Equals(string.Empty))
                            {
                                szSql_TimeSheet_Only = szSql_TimeSheet_Only + " AND TTL. ACTIVITY_ID IN(" + ' ' + szActivity + ")";
                            }
                            if (!szDateFreq.Equals(string.Empty))
                            {
                                szSql_TimeSheet_Only += szDateFreq;
                            }
                        }
                        // Closes the parenthesis opened at the start of the query text and sorts
                        // by TASK_ID and LOGIN_NAME, which the budget loop below relies on.
                        szQry[0] = szQry[0] + '*' + ',' + szSql_TimeSheet_Only + ")" + " ORDER BY TASK_ID,LOGIN_NAME ";
                    }
                    // A negative result from GetData means failure; its message is thrown so that
                    // it reaches the message box in the catch block.
                    if (oTools.GetData(oTools.Native, szQry, ref oDs1, ref szMsg) < 0)
                    {
                        throw new Exception(szMsg);
                    }


                    // Walks the rows in query order, remembering the task and login of the last
                    // row that had a task.
                    if (oDs1 != null && oDs1.Tables.Count > 0 && oDs1.Tables[0].Rows.Count > 0)
                    {
                        // Starts at -1, so the first row with a task never counts as a repeat.
                        int szTask_ID = -1;
                        string szPrevPerson = string.Empty;
                        foreach (DataRow oDr in oDs1.Tables[0].Rows)
                        {
                            if (oDr["TASK_ID"] != DBNull.Value && !oDr["TASK_ID"].ToString().Equals(string.Empty))
                            {
                                // When a row repeats the task and login of the previous task row,
                                // its budget is cleared, so the budget shows once per person and
                                // task. Example: rows (task 7, A, 8.0), (task 7, A, 8.0), (task 7,
                                // B, 4.0) end as 8.0, 0.0, 4.0. Rows without a TASK_ID are skipped
                                // and do not reset the tracking.
                                if (Convert.ToInt32(oDr["TASK_ID"].ToString()) == szTask_ID)
                                {
                                    if (oDr["LOGIN_NAME"].ToString().Equals(szPrevPerson))
                                    {
                                        oDr["BUDGETED_DURATION"] = 0.0;
                                    }
                                }
                                
                                szPrevPerson = oDr["LOGIN_NAME"].ToString();
                                szTask_ID = Convert.ToInt32(oDr["TASK_ID"].ToString());
                            }
                            // CONVERT style 113 gives the form dd mon yyyy hh:mi:ss:mmm. Cutting
                            // the last 12 characters removes the hh:mi:ss:mmm part and leaves the
                            // date followed by one space.
                            if (oDr["TL_DATE_DF"] != DBNull.Value && oDr["TL_DATE_DF"].ToString().Length > 0)
                                oDr["TL_DATE_DF"] = oDr["TL_DATE_DF"].ToString().Substring(0, oDr["TL_DATE_DF"].ToString().Length - 12);
                            // A start or end time whose text form is exactly 01-Jan-00 12:00:00 AM
                            // is cleared to DBNull, so the cell is left empty.
                            if (oDr["START_TIME_NORMAL"] != null && oDr["START_TIME_NORMAL"] != DBNull.Value && oDr["START_TIME_NORMAL"].ToString() == "01-Jan-00 12:00:00 AM")
                            {
                                oDr["START_TIME_NORMAL"] = DBNull.Value;
                            }
                            if (oDr["END_TIME_NORMAL"] != null && oDr["END_TIME_NORMAL"] != DBNull.Value && oDr["END_TIME_NORMAL"].ToString() == "01-Jan-00 12:00:00 AM")
                            {
                                oDr["END_TIME_NORMAL"] = DBNull.Value;
                            }

                        }

                    }


                    // Checked again so that an empty result ends in the no-data message instead of
                    // an empty report.
                    if (oDs1 != null && oDs1.Tables.Count > 0 && oDs1.Tables[0].Rows.Count > 0)
                    {
                        // When disciplines are selected, only rows whose DISPLN_CODE is in the
                        // list are kept; this filtering happens in memory, not in SQL.
                        if (!szDisciplines.Equals("NULL") && !szDisciplines.Equals(string.Empty))
                        {
                            // Clone copies only the schema, so rows are added one by one with
                            // ImportRow. If nothing matches, the clone stays empty and the no-data
                            // message follows.
                            oDsHeader = oDs1.Clone();
                            // The selected list is in SQL form, and DataTable.Select has no N
                            // prefix, so the regex turns N' into a plain quote wherever it starts
                            // a literal. For example, N'A',N'B' becomes 'A','B'. The lookbehind
                            // leaves an N that follows a letter, digit, underscore or quote
                            // untouched.
                            _oDr = oDs1.Tables[0].Select("DISPLN_CODE in (" + ' ' + System.Text.RegularExpressions.Regex.Replace(szDisciplines, @"(?<![\w'])N'", "'") + ")");
                            if (_oDr.Length != 0)
                            {
                                foreach (DataRow _ZdRow in _oDr)
                                {

                                    oDsHeader.Tables[0].ImportRow(_ZdRow);
                                }
                                oDsHeader.AcceptChanges();

                            }
                        }
                        else
                        {
                            // Without a discipline filter, the whole result is copied, schema and
                            // rows.
                            oDsHeader = oDs1.Copy();
                        }
                        if (oDsHeader != null && oDsHeader.Tables.Count > 0 && oDsHeader.Tables[0].Rows.Count > 0)
                        {
                            // These header columns are added to the schema of every row, but only
                            // the first row receives values below.
                            oDsHeader.Tables[0].Columns.Add(new DataColumn("TIME_ST_REPORT_FROM", typeof(DateTime)));
                            oDsHeader.Tables[0].Columns.Add(new DataColumn("TIME_ST_REPORT_TO", typeof(DateTime)));

                            oDsHeader.Tables[0].Columns.Add(new DataColumn("TIME_ST_REPORT_FROM_DF", typeof(string)));
                            oDsHeader.Tables[0].Columns.Add(new DataColumn("TIME_ST_REPORT_TO_DF", typeof(string)));

                            // DefaultView.ToTable yields a new table in the sorted order, and that
                            // table replaces the data set. The header values are set after this
                            // step, so they land on the first row of the sorted order.
                            if (szOrderBy.Length > 0)
                            {
                                oDsHeader.Tables[0].DefaultView.Sort = szOrderBy.ToString();
                                DataTable dtData = oDsHeader.Tables[0].DefaultView.ToTable();
                                oDsHeader = new DataSet();
                                oDsHeader.Tables.Add(dtData);
                            }


                            // Start and end dates are written again, this time in
                            // oTools.sLocalDateTimeFormat, into the first row only and only when
                            // each date was given.
                            if (!szStart_Date.Equals("NULL") && !szStart_Date.Equals(string.Empty))
                            {
                                oDsHeader.Tables[0].Rows[0]["TIME_ST_REPORT_FROM_DF"] = Convert.ToDateTime(szStart_Date.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));
                            }
                            if (!szEnd_Date.Equals("NULL") && !szEnd_Date.Equals(string.Empty))
                            {
                                oDsHeader.Tables[0].Rows[0]["TIME_ST_REPORT_TO_DF"] = Convert.ToDateTime(szEnd_Date.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));
                            }
                            oDsHeader.AcceptChanges();

                            // VIEW_NAME is copied from the first parameter row and REPORT_TYPE is
                            // set to 5, both only when the parameter table has a VIEW_NAME column;
                            // otherwise both stay null.
                            oDsHeader.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                            oDsHeader.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                            if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                            {
                                oDsHeader.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                                oDsHeader.Tables[0].Rows[0]["REPORT_TYPE"] = 5;
                            }
                            // With no template, the result is recorded through RecentItems and
                            // shown in a modal search results form centred on screen.
                            if (!(iTemplate_ID > 0))
                            {
                                RecentItems(oDsHeader, 9, 5);
                                frmSearchresults frmSrcRes = new frmSearchresults(oDsHeader, ref oTools, 09);
                                frmSrcRes.StartPosition = FormStartPosition.CenterScreen;
                                frmSrcRes.ShowDialog();
                            }
                            else
                            {
                                #region Execl Mapping

                                // The open-with settings of this class are passed to the mapping
                                // form before MappingToExecl runs. bIsOpenWith and bIsPdf are set
                                // only when iComingFromOpenWith is 1; otherwise neither is set
                                // here.
                                CustomReport frmMapping = new CustomReport(ref oTools);
                                if (iComingFromOpenWith == 1)
                                {
                                    frmMapping.bIsOpenWith = true;
                                    if (bIsPdf == false)
                                    {
                                        frmMapping.bIsPdf = false;
                                    }
                                    else
                                        frmMapping.bIsPdf = true;
                                }
                                // iTemplate_ID is passed by ref; any change the call makes to it
                                // is not used further in this method.
                                frmMapping.MappingToExecl(oDsHeader, ref iTemplate_ID);
                                #endregion
                            }

                        }
                        else
                        {
                            // Reached when the discipline filter left no rows.
                            throw new Exception("Such data does not exist.");

                        }
                    }
                    else
                    {
                        // Reached when the query returned no rows.
                        throw new Exception("Such data does not exist.");

                    }

                }
            }
            catch (Exception ex)
            {
                // Every failure above ends here as an information message, including the no-data
                // cases and GetData errors. Nothing is rethrown, so the caller gets no signal of
                // whether the report ran.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // Releases the query array whether the report completed or failed.
                szQry = null;
            }
        }

        #endregion
    }
}

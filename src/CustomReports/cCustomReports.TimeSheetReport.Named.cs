/*
 * Builds and runs a time sheet report from a table of selected report parameters. Each parameter
 * row is matched by its PARM_ID, list values are checked by CheckedLiteralList, and the values
 * become SQL filter clauses. When orders are selected, three SELECTs that share one column layout
 * are joined with UNION ALL; otherwise a single query reads all time logs. The result is walked in
 * SQL order so that each task and login budget counts once, then filtered by discipline, sorted,
 * given header and custom-field columns, and filled with custom values looked up by time log id.
 * The finished table goes either to a modal results form or to a template mapping, and any
 * exception ends the run with a message box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using SpreadsheetGear;

namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        /// <summary>
        /// oDs.Tables[0] holds one row per report parameter, with PARM_ID, SELECTED_ID and, for the
        /// custom-detail parameter, SELECTED_VALUE. iTemplate_ID decides whether the result is
        /// shown in a form (zero or less) or mapped to a template. Nothing is returned: every
        /// failure, including bad parameter lists and empty results, is caught below and shown as a
        /// message.
        /// </summary>
        private void TimeSheetReport(DataSet oDs, int iTemplate_ID, string sReportNames)
        {
            // Each filter string stays empty when its parameter row is absent or holds "NULL", and
            // later checks treat an empty string as "no filter". These strings are read by every
            // query branch below, so they must all be set before any SQL is assembled.
            string sOrder_IDs = string.Empty;
            string sTask_IDs = string.Empty;
            string sDoc_IDs = string.Empty;
            string sFromTStamp = string.Empty;
            string sToTStamp = string.Empty;
            string sLoginNames = string.Empty;
            string sActivityIDs = string.Empty;
            string sSubActivityIDs = string.Empty;
            string sDisciplines = string.Empty;
            string sOrderBy = string.Empty;
            // Query slots handed to oTools.GetData. Each query built here is written into slot 0
            // with a "*," prefix. Slot 1 stays null until the last lookup, which needs two result
            // tables.
            string[] sViewName = new string[2];
            string sBudgetSQL = string.Empty;
            string sActualSQL = string.Empty;
            string sTaskLogsSQL = string.Empty;
            string sDatefromto = string.Empty;
            string sCharID = string.Empty;
            string sCharValue = string.Empty;
            string sSearch = string.Empty;
            string sSearchField = string.Empty;
            string sSearchFieldHeader = string.Empty;
            string Status = string.Empty;
            // oTimetDs receives the raw query result. oBasicColumn is the discipline-filtered copy
            // that later gains the header, view and custom-field columns and is what is finally
            // shown or exported.
            DataSet oTimetDs = new DataSet();
            string sMsg = string.Empty;
            DataSet oBasicColumn = new DataSet();
            DataRow[] dr = null;

            string sCustomFields = string.Empty;
            string sCustomFieldName = string.Empty;
            string SubGroup = string.Empty;
            // Both arrays stay null when no custom field definitions come back, and they are
            // passed by ref to the results form in that state.
            string[] arrCustomFieldsName = null;
            string[] arrCustomFieldsDesc = null;

            string sOrderNo = string.Empty;
            string sTaskCode = string.Empty;
            string sSubActivityDesc = string.Empty;
            try
            {
                // A null or empty parameter set skips the whole report without showing any
                // message.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // Each row is tested against every known PARM_ID, so if two rows share an id,
                    // the later one wins. A PARM_ID that is not numeric makes Convert.ToInt32
                    // throw, which the outer catch reports.
                    foreach (DataRow drow in oDs.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 1)
                        {
                            // The literal text "NULL" is treated the same as an empty selection,
                            // so the filter stays off.
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                // CheckedLiteralList either throws or returns its input unchanged,
                                // so the stored text is exactly what later goes inside an IN (...)
                                // clause, including any N'' prefixes.
                                sOrder_IDs = CheckedLiteralList(drow["SELECTED_ID"].ToString());
                            }
                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 35)
                        {
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                sTask_IDs = CheckedLiteralList(drow["SELECTED_ID"].ToString());
                            }
                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 123)
                        {
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                sDoc_IDs = CheckedLiteralList(drow["SELECTED_ID"].ToString());
                            }
                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 36)
                        {
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                // Date parameters are kept as raw text here. They are parsed with
                                // Convert.ToDateTime, using the current culture, only when the
                                // date clause and the report header are built, and only the
                                // reformatted value reaches the SQL.
                                sFromTStamp = drow["SELECTED_ID"].ToString();
                            }

                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 37)
                        {
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                sToTStamp = drow["SELECTED_ID"].ToString();
                            }
                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 8)
                        {
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                sLoginNames = CheckedLiteralList(drow["SELECTED_ID"].ToString());
                            }
                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 38)
                        {
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                sDisciplines = CheckedLiteralList(drow["SELECTED_ID"].ToString());
                            }
                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 44)
                        {
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                sActivityIDs = CheckedLiteralList(drow["SELECTED_ID"].ToString());
                            }
                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 142)
                        {
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                sSubActivityIDs = CheckedLiteralList(drow["SELECTED_ID"].ToString());
                            }
                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 120)
                        {
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                sOrderBy = drow["SELECTED_ID"].ToString();
                                // Single quotes are stripped because this value is never put into
                                // SQL. It is used later as a DataView sort expression, such as
                                // "LOGIN_NAME ASC, TL_DATE DESC".
                                sOrderBy = sOrderBy.Replace("'", "");
                            }
                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 139)
                        {
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                Status = CheckedLiteralList(drow["SELECTED_ID"].ToString());
                            }
                        }
                        if (Convert.ToInt32(drow["PARM_ID"].ToString()) == 140)
                        {//CUSTOM DETAILS
                            if (!drow["SELECTED_ID"].ToString().Equals("NULL") && drow["SELECTED_ID"].ToString().Length > 0)
                            {
                                // Only this parameter uses SELECTED_VALUE. The characteristic id
                                // and its value together drive the custom-property search built
                                // below.
                                sCharID = drow["SELECTED_ID"].ToString();
                                sCharValue = drow["SELECTED_VALUE"].ToString();
                            }
                        }
                    }
                    if (sCharID.Length > 0)
                    {
                        DataSet oCharField = new DataSet();
                        CustomReport oCus = new CustomReport(ref oTools);
                        // The property search runs with object type 14. A search string is
                        // requested only when that call reports a positive result and returns at
                        // least one row.
                        if (oCus.GenerateCustomePropertyDetails(14, string.Empty, sCharID, sCharValue, ref oCharField) > 0)
                        {
                            if (oCharField != null && oCharField.Tables.Count > 0 && oCharField.Tables[0].Rows.Count > 0)
                                oCus.GetSearchString(5, ref oCharField, ref sSearch, ref sSearchField, ref sSearchFieldHeader, ref sMsg);
                            if (sSearch.Length > 0)
                            {
                                // The returned fragments name the table TSHT_TIME_LOGS, but every
                                // query below aliases it as ttl, so the name is rewritten to the
                                // alias before the fragment is spliced in.
                                sSearch = sSearch.Replace("TSHT_TIME_LOGS", "ttl");
                            }
                            if (sSearchFieldHeader.Length > 0)
                            {
                                sSearchFieldHeader = sSearchFieldHeader.Replace("TSHT_TIME_LOGS", "ttl");
                            }
                        }
                    }
                    // Four cases: both bounds give a BETWEEN, only a start gives >=, only an end
                    // gives <=, and neither leaves sDatefromto empty. Each bound is printed as
                    // yyyy-MM-dd with an en-US culture, so server parsing does not depend on the
                    // client's locale.
                    if (!sFromTStamp.Equals("NULL") && !sFromTStamp.Equals(string.Empty) && !sToTStamp.Equals("NULL") && !sToTStamp.Equals(string.Empty))
                    {
                        // The start bound is extended to 00:00:00 and the end bound to 23:59:59,
                        // so both end days are included in full even when TL_DATE carries a time
                        // part.
                        sDatefromto = @" AND TTL.TL_DATE" + " BETWEEN " + " N'" + Convert.ToDateTime(sFromTStamp).ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00 '" + " AND " + " N'" + Convert.ToDateTime(sToTStamp).ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59'";
                    }
                    else if (!sFromTStamp.Equals("NULL") && !sFromTStamp.Equals(string.Empty))
                    {
                        sDatefromto = " AND TTL.TL_DATE" + " >= " + " N'" + Convert.ToDateTime(sFromTStamp).ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00 '";
                    }
                    else if (!sToTStamp.Equals("NULL") && !sToTStamp.Equals(string.Empty))
                    {
                        sDatefromto = " AND TTL.TL_DATE" + " <= " + "N'" + Convert.ToDateTime(sToTStamp).ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59'";
                    }

                    // From here on, Status holds either an empty string or a complete " AND
                    // TTL.STATUS IN (...) " clause. Both query branches rely on that form and
                    // append it as-is.
                    if (!Status.Equals("NULL") && !Status.Equals(string.Empty))
                    {
                        Status = " AND TTL.STATUS IN (" + Status + ") ";
                    }

                        // With at least one order selected, the report unions three row sources
                        // for those orders; otherwise the else branch reads time logs without
                        // requiring an order.
                        if (!sOrder_IDs.Equals(string.Empty))
                        {
                            // First part: resources assigned to each WBS task of the selected
                            // orders (WBS_TASK_RESOURCE_DUR) who have no time log on that task.
                            // The CASE columns split each log into normal or overtime columns by
                            // IS_OVERTIME, with null counted as normal, so a row fills only one of
                            // the two sets. BUDGETED_DURATION is a constant 0 here. All three
                            // parts must keep the same column count and order for UNION ALL, and
                            // the result's column names come from this first SELECT.
                            sBudgetSQL = "(SELECT TTL.TL_ID,TTL.TL_DATE,CONVERT(VARCHAR,TTL.TL_DATE,113) as TL_DATE_DF," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.START_TIME ELSE NULL END AS START_TIME_NORMAL," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_NORMAL_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.START_TIME ELSE NULL END AS START_TIME_OVT, " +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_OVT_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.END_TIME ELSE NULL END AS END_TIME_NORMAL," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_NORMAL_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.END_TIME ELSE NULL END AS END_TIME_OVT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_OVT_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.DURATION ELSE NULL END AS DURATION," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.DURATION ELSE NULL END AS DURATION_OVT," +
                                " CASE WHEN TTL.DURATION IS NULL THEN '0' ELSE TTL.DURATION END AS TOTAL_DURATION, OM.ORDER_DESCRIPTION,TTL.APPROVED_BY,TTL.REMARKS as APP_REMARKS, " +
                                " CASE TTL.STATUS WHEN 0 THEN 'Created' WHEN 1 THEN 'Submitted' WHEN 2 THEN 'Approved' WHEN -1 THEN 'Rejected' WHEN 3 THEN 'Booked' " +
                                " END AS TST_STATUS," +
                                " OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,WD.TASK_ID, WD.TASK_NAME, TTD.SUB_ACTIVITY_DESCRIPTION as SUB_ACTIVITY_DESCRIPTION," +
                                " CASE ISNULL(TTL.IDOC_ID,0)WHEN 0 THEN WD.DOC_NO ELSE DOC_INFO.DOC_NO END AS DOC_NO, " +
                                " CASE ISNULL(TTL.IDOC_ID,0)WHEN 0 THEN WD.SHEET_NO ELSE DOC_INFO.SHEET_NO END AS SHEET_NO, " +
                                " WD.TASK_CODE ," +
                                " 0  BUDGETED_DURATION,  " +
                                " TAM.ACTIVITY_CODE AS ACT_DESCR ,TAM.ACTIVITY_DESCRIPTION AS ACTIVITY_DESCRIPTION,TTL.REMARKS, " +
                                " DM.DISPLN_NAME,UM.LOGIN_NAME, UM.USER_NAME, UM.DESIGNATION, " +
                                " WBS_TASK_USERS.LOGIN_NAME AS TASK_ACCESS_RES, " +
                                " CASE WHEN DM.DISPLN_CODE IS NULL then UM.DISPLN_CODE ELSE DM.DISPLN_CODE END DISPLN_CODE,UM.INITIAL,TTD.SUB_ACTIVITY_DESCRIPTION TASK_DESC " +
                                " FROM ORDER_MASTER OM " +
                                "   INNER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID " +
                                "  INNER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID " +
                                "   LEFT OUTER JOIN " +
                                " WBS_TASK_RESOURCE_DUR WTRD ON " +
                                " WTRD.TASK_ID=WD.TASK_ID " +
                                " LEFT\u00A0JOIN\u00A0TSHT_TIME_LOGS\u00A0TTL ON\u00A0TTL.LOGIN_NAME\u00A0=\u00A0WTRD.LOGIN_NAME AND TTL.ORDER_ID=OM.ORDER_ID AND\u00A0TTL.TASK_ID\u00A0=\u00A0WD.TASK_ID " +
                                "  LEFT OUTER JOIN TSHT_ACTIVITY_MASTER TAM ON " +
                                " TAM.ACTIVITY_ID=TTL.ACTIVITY_ID " +
                                " LEFT OUTER JOIN TSHT_ACTIVITY_DETAILS TTD ON " +
                                " TTD.SUB_ACTIVITY_ID=TTL.SUB_ACTIVITY_ID " +
                                " LEFT JOIN USER_MSTR UM ON UM.LOGIN_NAME = WTRD.LOGIN_NAME " +
                                "   LEFT OUTER JOIN DISCIPLINE_MSTR DM ON " +
                                " DM.DISPLN_CODE=ISNULL(TTL.DISCIPLINE_CODE,UM.DISPLN_CODE)" +
                                " LEFT OUTER JOIN WBS_TASK_USERS ON WBS_TASK_USERS.TASK_ID = WD.TASK_ID " +
                                " LEFT OUTER JOIN DOC_INFO ON TTL.IDOC_ID = DOC_INFO.IDOC_ID ";

                            // The custom search fragment goes between the last join and the WHERE,
                            // in the same place in all three parts.
                            if (sSearch.Length > 0)
                            {
                                sSearch = sSearch.Replace("TSHT_TIME_LOGS", "ttl");
                                sBudgetSQL += sSearch;
                            }
                            // Keeps only assigned logins that have no TSHT_TIME_LOGS row for the
                            // task. Because of this, the LEFT JOIN to TTL finds no match for these
                            // rows, and the TTL columns come back NULL.
                            sBudgetSQL += " WHERE WTRD.LOGIN_NAME NOT IN " +
                            " (SELECT TSHT_TIME_LOGS.LOGIN_NAME FROM TSHT_TIME_LOGS where TSHT_TIME_LOGS.TASK_ID=WD.TASK_ID) " + " AND OM.ORDER_ID in(" + sOrder_IDs + ")";


                            // Second part: time logs whose TASK_ID is null or 0, attached to an
                            // order through the RIGHT OUTER JOIN. Task name, task code and budget
                            // are blank or zero, and document number and sheet number come only
                            // from DOC_INFO.
                            sActualSQL = "(SELECT TTL.TL_ID, TTL.TL_DATE,CONVERT(VARCHAR,TTL.TL_DATE,113) as TL_DATE_DF," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.START_TIME ELSE NULL END AS START_TIME_NORMAL," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_NORMAL_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.START_TIME ELSE NULL END AS START_TIME_OVT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_OVT_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.END_TIME ELSE NULL END AS END_TIME_NORMAL," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_NORMAL_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.END_TIME ELSE NULL END AS END_TIME_OVT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_OVT_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.DURATION ELSE NULL END AS DURATION," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.DURATION ELSE NULL END AS DURATION_OVT," +
                                " CASE WHEN TTL.DURATION IS NULL THEN '0' ELSE TTL.DURATION END AS TOTAL_DURATION, OM.ORDER_DESCRIPTION,TTL.APPROVED_BY,TTL.REMARKS as APP_REMARKS, " +
                                " CASE TTL.STATUS WHEN 0 THEN 'Created' WHEN 1 THEN 'Submitted' WHEN 2 THEN 'Approved' WHEN -1 THEN 'Rejected' WHEN 3 THEN 'Booked' " +
                                " END AS TST_STATUS," +
                                " OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,TTL.TASK_ID,'' TASK_NAME, TTD.SUB_ACTIVITY_DESCRIPTION as SUB_ACTIVITY_DESCRIPTION, CASE ISNULL(TTL.IDOC_ID,0)" +
                                "WHEN 0 THEN '' ELSE DOC_INFO.DOC_NO END AS DOC_NO, " +
                                " CASE ISNULL(TTL.IDOC_ID,0)" +
                                "WHEN 0 THEN '' ELSE DOC_INFO.SHEET_NO END AS SHEET_NO, " +
                                " ''TASK_CODE ,0 BUDGETED_DURATION, " +
                                "TAM.ACTIVITY_CODE AS ACT_DESCR ,TAM.ACTIVITY_DESCRIPTION AS ACTIVITY_DESCRIPTION,TTL.REMARKS, " +
                                " DM.DISPLN_NAME,UM.LOGIN_NAME, UM.USER_NAME,UM.DESIGNATION, " +
                                " WBS_TASK_USERS.LOGIN_NAME AS TASK_ACCESS_RES, " +
                                " CASE WHEN DM.DISPLN_CODE IS NULL then UM.DISPLN_CODE ELSE DM.DISPLN_CODE END DISPLN_CODE ,UM.INITIAL,TTD.SUB_ACTIVITY_DESCRIPTION TASK_DESC " +
                                " FROM ORDER_MASTER OM   " +
                                " RIGHT OUTER JOIN TSHT_TIME_LOGS TTL ON OM.ORDER_ID=TTL.ORDER_ID and (TTL.TASK_ID is null or TTL.TASK_ID=0)" +
                                " LEFT OUTER JOIN TSHT_ACTIVITY_MASTER TAM ON " +
                                " TAM.ACTIVITY_ID=TTL.ACTIVITY_ID " +
                                " LEFT OUTER JOIN TSHT_ACTIVITY_DETAILS TTD ON " +
                                " TTD.SUB_ACTIVITY_ID=TTL.SUB_ACTIVITY_ID " +
                                "  LEFT JOIN USER_MSTR UM ON UM.LOGIN_NAME = TTL.LOGIN_NAME   " +
                                " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON " +
                                " DM.DISPLN_CODE=ISNULL(TTL.DISCIPLINE_CODE ,UM.DISPLN_CODE) " +
                                " LEFT OUTER JOIN WBS_TASK_USERS ON WBS_TASK_USERS.TASK_ID = TTL.TASK_ID " +
                                " LEFT OUTER JOIN DOC_INFO ON TTL.IDOC_ID = DOC_INFO.IDOC_ID ";

                            if (sSearch.Length > 0)
                            {
                                sSearch = sSearch.Replace("TSHT_TIME_LOGS", "ttl");
                                sActualSQL += sSearch;
                            }
                            // The RIGHT OUTER JOIN keeps logs with no matching order, but this
                            // WHERE then keeps only rows whose order is in the selected list.
                            sActualSQL += " WHERE OM.ORDER_ID in(" + sOrder_IDs + ")";


                            // Third part: time logs booked on WBS tasks of the selected orders.
                            // BUDGETED_DURATION is the sum of WBS_TASK_RESOURCE_DUR.DURATION for
                            // the same task and login, and ISNULL with the '-1' marker turns a
                            // missing sum into 0.00. For example, assigned durations 16 and 24
                            // give 40 on every log row for that task and login, until the row loop
                            // below resets the repeats.
                            sTaskLogsSQL = "(SELECT  TTL.TL_ID,TTL.TL_DATE,CONVERT(VARCHAR,TTL.TL_DATE,113) as TL_DATE_DF," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.START_TIME ELSE NULL END AS START_TIME_NORMAL," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_NORMAL_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.START_TIME ELSE NULL END AS START_TIME_OVT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.START_TIME) ELSE NULL END AS START_TIME_OVT_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.END_TIME ELSE NULL END AS END_TIME_NORMAL," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_NORMAL_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.END_TIME ELSE NULL END AS END_TIME_OVT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN convert(datetime,TTL.END_TIME) ELSE NULL END AS END_TIME_OVT_DT," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 0 THEN TTL.DURATION ELSE NULL END AS DURATION," +
                                " CASE WHEN ISNULL(TTL.IS_OVERTIME,0) = 1 THEN TTL.DURATION ELSE NULL END AS DURATION_OVT," +
                                " CASE WHEN TTL.DURATION IS NULL THEN '0' ELSE TTL.DURATION END AS TOTAL_DURATION, OM.ORDER_DESCRIPTION,TTL.APPROVED_BY,TTL.REMARKS as APP_REMARKS, " +
                                " CASE TTL.STATUS WHEN 0 THEN 'Created' WHEN 1 THEN 'Submitted' WHEN 2 THEN 'Approved' WHEN -1 THEN 'Rejected' WHEN 3 THEN 'Booked' " +
                                " END AS TST_STATUS," +
                                " OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,WD.TASK_ID, WD.TASK_NAME, TTD.SUB_ACTIVITY_DESCRIPTION as SUB_ACTIVITY_DESCRIPTION, CASE ISNULL(TTL.IDOC_ID,0)" +
                                "WHEN 0 THEN WD.DOC_NO ELSE DOC_INFO.DOC_NO END AS DOC_NO, " +
                                " CASE ISNULL(TTL.IDOC_ID,0)" +
                                "WHEN 0 THEN WD.SHEET_NO ELSE DOC_INFO.SHEET_NO END AS SHEET_NO, " +
                                " WD.TASK_CODE ," +
                                " case isnull ((SELECT SUM(DURATION) FROM WBS_TASK_RESOURCE_DUR WTRD WHERE  WTRD.TASK_ID=TTL.TASK_ID AND TTL.LOGIN_NAME= WTRD.LOGIN_NAME ),'-1' ) when '-1' then 0.00 else " +
                                "(SELECT SUM(DURATION) " +
                                "FROM  WBS_TASK_RESOURCE_DUR WTRD WHERE  WTRD.TASK_ID=TTL.TASK_ID AND TTL.LOGIN_NAME= WTRD.LOGIN_NAME ) END " +
                                " AS BUDGETED_DURATION, " +
                                " TAM.ACTIVITY_CODE AS ACT_DESCR ,TAM.ACTIVITY_DESCRIPTION AS ACTIVITY_DESCRIPTION,TTL.REMARKS, " +
                                " DM.DISPLN_NAME, UM.LOGIN_NAME, UM.USER_NAME, UM.DESIGNATION, " +
                                " WBS_TASK_USERS.LOGIN_NAME AS TASK_ACCESS_RES, " +
                                " CASE WHEN DM.DISPLN_CODE IS NULL then UM.DISPLN_CODE ELSE DM.DISPLN_CODE END DISPLN_CODE,UM.INITIAL,TTD.SUB_ACTIVITY_DESCRIPTION TASK_DESC " +
                                " FROM ORDER_MASTER OM   " +
                                " INNER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID   " +
                                " INNER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID " +
                                " INNER JOIN TSHT_TIME_LOGS TTL ON  TTL.TASK_ID=WD.TASK_ID " +
                                " LEFT OUTER JOIN TSHT_ACTIVITY_DETAILS TTD ON " +
                                " TTD.SUB_ACTIVITY_ID=TTL.SUB_ACTIVITY_ID " +
                                " LEFT OUTER JOIN TSHT_ACTIVITY_MASTER TAM ON " +
                                " TAM.ACTIVITY_ID=TTL.ACTIVITY_ID   " +
                                " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON " +
                                " DM.DISPLN_CODE=TTL.DISCIPLINE_CODE  " +
                                " LEFT JOIN USER_MSTR UM ON UM.LOGIN_NAME = TTL.LOGIN_NAME   " +
                                "LEFT OUTER JOIN WBS_TASK_USERS ON WBS_TASK_USERS.TASK_ID = TTL.TASK_ID " +
                                " LEFT OUTER JOIN DOC_INFO ON TTL.IDOC_ID = DOC_INFO.IDOC_ID ";

                            // As in the other parts, the search fragment must go in before the
                            // WHERE, because the filters appended next begin with AND.
                            if (sSearch.Length > 0)
                            {
                                sSearch = sSearch.Replace("TSHT_TIME_LOGS", "ttl");
                                sTaskLogsSQL += sSearch;
                            }
                            sTaskLogsSQL += " WHERE OM.ORDER_ID in(" + sOrder_IDs + ")";

                            // Each filter is appended to all three parts, after their WHERE
                            // clauses. The parts expose different tables, so the column chosen can
                            // differ per part; for example, tasks are filtered through WD in the
                            // first and third parts and through TTL in the second.
                            if (!sTask_IDs.Equals("NULL") && !sTask_IDs.Equals(string.Empty))
                            {
                                sBudgetSQL += " AND WD.TASK_ID IN( " + sTask_IDs + ")";
                                sTaskLogsSQL += " AND WD.TASK_ID IN( " + sTask_IDs + ")";
                                sActualSQL += " AND TTL.TASK_ID IN( " + sTask_IDs + ")";

                            }
                            if (!sDoc_IDs.Equals("NULL") && !sDoc_IDs.Equals(string.Empty))
                            {
                                sBudgetSQL += " AND TTL.IDOC_ID IN( " + sDoc_IDs + ")";
                                sTaskLogsSQL += " AND TTL.IDOC_ID IN( " + sDoc_IDs + ")";
                                sActualSQL += " AND TTL.IDOC_ID IN( " + sDoc_IDs + ")";
                            }
                            // The login filter uses the assigned resource in the first part, the
                            // log owner in the third, and the joined user record in the second.
                            if (!sLoginNames.Equals("NULL") && !sLoginNames.Equals(string.Empty))
                            {
                                sBudgetSQL += " AND WTRD.LOGIN_NAME IN( " + sLoginNames + ")";
                                sTaskLogsSQL += " AND TTL.LOGIN_NAME IN( " + sLoginNames + ")";
                                sActualSQL += " AND UM.LOGIN_NAME IN( " + sLoginNames + ")";
                            }
                            if (!sActivityIDs.Equals("NULL") && !sActivityIDs.Equals(string.Empty))
                            {
                                sBudgetSQL += " AND TTL. ACTIVITY_ID IN( " + sActivityIDs + ")";
                                sTaskLogsSQL += " AND TTL. ACTIVITY_ID IN( " + sActivityIDs + ")";
                                sActualSQL += " AND TTL. ACTIVITY_ID IN( " + sActivityIDs + ")";
                            }
                            if (!sSubActivityIDs.Equals("NULL") && !sSubActivityIDs.Equals(string.Empty))
                            {
                                sBudgetSQL += " AND TTD. SUB_ACTIVITY_ID IN( " + sSubActivityIDs + ")";
                                sTaskLogsSQL += " AND TTD. SUB_ACTIVITY_ID IN( " + sSubActivityIDs + ")";
                                sActualSQL += " AND TTD. SUB_ACTIVITY_ID IN( " + sSubActivityIDs + ")";
                            }
                            // sDatefromto and Status already start with " AND ", so they are
                            // appended without a connector.
                            if (!sDatefromto.Equals(string.Empty))
                            {
                                sBudgetSQL += sDatefromto;
                                sTaskLogsSQL += sDatefromto;
                                sActualSQL += sDatefromto;
                            }
                            if (!Status.Equals("NULL") && !Status.Equals(string.Empty))
                            {
                                sBudgetSQL += Status;
                                sTaskLogsSQL += Status;
                                sActualSQL += Status;
                            }

                            // The search field condition is appended after every other filter, to
                            // all three parts.
                            if (sSearchField.Length > 0)
                            {
                                sSearchField = sSearchField.Replace("TSHT_TIME_LOGS", "ttl");
                                sBudgetSQL += sSearchField;
                                sTaskLogsSQL += sSearchField;
                                sActualSQL += sSearchField;
                            }
                            // Each part opened with "(SELECT" and is closed here with " )". The
                            // result has the form "*,(...) UNION ALL (...) UNION ALL (...) ORDER
                            // BY TASK_ID,LOGIN_NAME". The ORDER BY is needed by the budget-reset
                            // loop below, which only compares neighbouring rows.
                            sViewName[0] += "*," + sBudgetSQL + " ) UNION  ALL " + sActualSQL + " )" +
                             " UNION  ALL " + sTaskLogsSQL + " ) ORDER BY TASK_ID,LOGIN_NAME";

                        }
                        else
                        {
                            // Without orders, one DISTINCT query reads every time log and joins
                            // order, task, user and discipline data loosely. It has no overtime
                            // columns, so any column read after the query must exist in both this
                            // shape and the union shape: TASK_ID, LOGIN_NAME, BUDGETED_DURATION,
                            // TL_DATE_DF, START_TIME_NORMAL, END_TIME_NORMAL, TL_ID and
                            // DISPLN_CODE.
                            string sOtherLogsSQL = "(SELECT DISTINCT TTL.TL_ID,TTL.TL_DATE as TL_DATE " +
                        ",CONVERT(VARCHAR,TTL.TL_DATE,113) as TL_DATE_DF" +
                         ",TTL.START_TIME AS START_TIME_NORMAL, convert(datetime,TTL.START_TIME) as START_TIME_NORMAL_DT, TTL.END_TIME AS END_TIME_NORMAL,convert(datetime,TTL.END_TIME) as END_TIME_NORMAL_DT" +
                       ",  '' ORDER_NAME" +
                       ",TTL.APPROVED_BY,TTL.REMARKS as APP_REMARKS" +
                       ",  CASE TTL.STATUS WHEN 0 THEN 'Created' WHEN 1 THEN 'Submitted' WHEN 2 THEN 'Approved' WHEN -1 THEN 'Rejected' WHEN 3 THEN 'Booked' " +
                       " END AS TST_STATUS" +
                       ", (TTL.START_TIME) AS START_TIME_NORMAL,OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION ORDER_NAME" +
                       ",WD.TASK_ID,WD.TASK_NAME, TTD.SUB_ACTIVITY_DESCRIPTION as SUB_ACTIVITY_DESCRIPTION, CASE ISNULL(TTL.IDOC_ID,0)" +
                        "WHEN 0 THEN '' ELSE DOC_INFO.DOC_NO END AS DOC_NO, " +
                        " CASE ISNULL(TTL.IDOC_ID,0)" +
                        "WHEN 0 THEN '' ELSE DOC_INFO.SHEET_NO END AS SHEET_NO, " +
                        " ''TASK_CODE ," +
                         " case isnull ((SELECT SUM(DURATION) FROM WBS_TASK_RESOURCE_DUR WTRD WHERE  WTRD.TASK_ID=TTL.TASK_ID AND TTL.LOGIN_NAME= WTRD.LOGIN_NAME ),'-1' ) when '-1' then 0.00 else " +
                        "(SELECT SUM(DURATION) " +
                        "FROM  WBS_TASK_RESOURCE_DUR WTRD WHERE  WTRD.TASK_ID=TTL.TASK_ID AND TTL.LOGIN_NAME= WTRD.LOGIN_NAME ) END " +
                        " AS BUDGETED_DURATION, " +
                         " TAM.ACTIVITY_CODE AS ACT_DESCR ,TAM.ACTIVITY_DESCRIPTION AS ACTIVITY_DESCRIPTION,TTL.REMARKS" +
                        ",TTL.DURATION" +
                       ",  CASE WHEN DURATION IS NULL THEN '0' ELSE DURATION END " +
                        " AS TOTAL_DURATION " +
                       ",DM.DISPLN_NAME, UM.LOGIN_NAME, UM.USER_NAME, UM.DESIGNATION" +
                       ",  '' TASK_ACCESS_RES" +
                        ",  CASE WHEN DM.DISPLN_CODE IS NULL then UM.DISPLN_CODE ELSE DM.DISPLN_CODE END DISPLN_CODE,UM.INITIAL,TTD.SUB_ACTIVITY_DESCRIPTION TASK_DESC  " +
                       " FROM TSHT_TIME_LOGS TTL" +
                       "  LEFT OUTER JOIN TSHT_ACTIVITY_MASTER TAM ON " +
                        " TAM.ACTIVITY_ID=TTL.ACTIVITY_ID" +
                         "  LEFT OUTER JOIN TSHT_ACTIVITY_DETAILS TTD ON " +
                         " TTD.SUB_ACTIVITY_ID=TTL.SUB_ACTIVITY_ID  " +
                         " LEFT JOIN USER_MSTR UM ON UM.LOGIN_NAME = TTL.LOGIN_NAME  " +
                         "  LEFT OUTER JOIN DISCIPLINE_MSTR DM ON " +
                        " DM.DISPLN_CODE=ISNULL(TTL.DISCIPLINE_CODE ,UM.DISPLN_CODE)" +
                        "  LEFT OUTER JOIN DOC_INFO ON TTL.IDOC_ID = DOC_INFO.IDOC_ID" +
                         "  LEFT JOIN ORDER_MASTER OM ON OM.ORDER_ID = TTL.ORDER_ID" +
                         "  LEFT JOIN WBS_DETAILS WD ON WD.TASK_ID = TTL.TASK_ID ";

                            if (sSearch.Length > 0)
                            {
                                sOtherLogsSQL += sSearch;
                            }

                            // If any filter is set, a WHERE is opened with a base condition so
                            // each filter can be appended with AND. If no filter is set, the query
                            // is limited only to rows that have a log id.
                            if (sTask_IDs.Length > 0 || sDoc_IDs.Length > 0 || sLoginNames.Length > 0 || sActivityIDs.Length > 0 ||
                            sSubActivityIDs.Length > 0 || sDatefromto.Length > 0 || Status.Length > 0)
                            {
                                // This base condition excludes logs whose ORDER_ID is -1, and a
                                // null ORDER_ID counts as 0, so it is kept.
                                sOtherLogsSQL += " WHERE isnull(TTL.ORDER_ID,0) <> -1 ";
                                if (!sTask_IDs.Equals("NULL") && !sTask_IDs.Equals(string.Empty))
                                {
                                    sOtherLogsSQL += " AND WD.TASK_ID IN( " + sTask_IDs + ")";
                                }
                                if (!sDoc_IDs.Equals("NULL") && !sDoc_IDs.Equals(string.Empty))
                                {
                                    sOtherLogsSQL += " AND TTL.IDOC_ID IN( " + sDoc_IDs + ")";
                                }
                                if (!sLoginNames.Equals("NULL") && !sLoginNames.Equals(string.Empty))
                                {
                                    sOtherLogsSQL += " AND UM.LOGIN_NAME IN( " + sLoginNames + ")";
                                }
                                if (!sActivityIDs.Equals("NULL") && !sActivityIDs.Equals(string.Empty))
                                {
                                    sOtherLogsSQL += " AND TTL. ACTIVITY_ID IN( " + sActivityIDs + ")";
                                }
                                if (!sSubActivityIDs.Equals("NULL") && !sSubActivityIDs.Equals(string.Empty))
                                {
                                    sOtherLogsSQL += " AND TTD. SUB_ACTIVITY_ID IN( " + sSubActivityIDs + ")";
                                }
                                if (!sDatefromto.Equals(string.Empty))
                                {
                                    sOtherLogsSQL += sDatefromto;
                                }
                                if (!Status.Equals(string.Empty))
                                {
                                    sOtherLogsSQL += Status;
                                }
                            }
                            else
                            {
                                sOtherLogsSQL += " WHERE TL_ID IS NOT NULL ";
                            }

                            if (sSearchField.Length > 0)
                            {
                                // In this branch the search field condition goes right after the
                                // WHERE filters and before the closing parenthesis of the
                                // subquery.
                                sViewName[0] += "*," + sOtherLogsSQL + sSearchField + ") ORDER BY TASK_ID,LOGIN_NAME ";
                            }
                            else
                            {
                                sViewName[0] += "*," + sOtherLogsSQL + ") ORDER BY TASK_ID,LOGIN_NAME ";
                            }


                        }

                        // A negative return from GetData is treated as failure and its message is
                        // rethrown for the catch block to display; zero or more continues.
                        if (oTools.GetData(oTools.Native, sViewName, ref oTimetDs, ref sMsg) < 0)
                        {
                            throw new Exception(sMsg);
                        }
                        // Rows arrive sorted by TASK_ID, then LOGIN_NAME. Within a run of rows
                        // with the same task and login, only the first keeps its budget, so sums
                        // over BUDGETED_DURATION count each assignment once even when several
                        // logs, or several WBS_TASK_USERS matches, repeat it.
                        if (oTimetDs != null && oTimetDs.Tables.Count > 0 && oTimetDs.Tables[0].Rows.Count > 0)
                        {
                            // The task tracker starts at -1, so the first row with a task is never
                            // treated as a repeat.
                            int iCurrTaskID = -1;
                            string sCurrLoginID = string.Empty;
                            foreach (DataRow drow in oTimetDs.Tables[0].Rows)
                            {
                                // Rows with a null or empty TASK_ID are never reset, and they do
                                // not update the trackers, so a run of the same task and login
                                // continues past them.
                                if (drow["TASK_ID"] != DBNull.Value && !drow["TASK_ID"].ToString().Equals(string.Empty))
                                {
                                    if (Convert.ToInt32(drow["TASK_ID"].ToString()) == iCurrTaskID)
                                    {
                                        if (drow["LOGIN_NAME"].ToString().Equals(sCurrLoginID))
                                        {
                                            // For example, three rows for task 7 with the same
                                            // login, each carrying 40, end up as 40, 0, 0.
                                            drow["BUDGETED_DURATION"] = 0d;
                                        }
                                    }
                                    sCurrLoginID = drow["LOGIN_NAME"].ToString();
                                    iCurrTaskID = Convert.ToInt32(drow["TASK_ID"].ToString());
                                }

                                // CONVERT style 113 gives "dd mon yyyy hh:mi:ss:mmm", which is 24
                                // characters. Dropping the last 12 leaves the date part with one
                                // trailing space. A value shorter than 12 characters would make
                                // Substring throw.
                                if (drow["TL_DATE_DF"] != DBNull.Value && drow["TL_DATE_DF"].ToString().Length > 0)
                                    drow["TL_DATE_DF"] = drow["TL_DATE_DF"].ToString().Substring(0, drow["TL_DATE_DF"].ToString().Length - 12);


                                // A start or end time whose text form equals this fixed literal is
                                // cleared to DBNull, so it shows blank. The match is made on
                                // ToString output, so it depends on the column type and on the
                                // current culture's formatting.
                                if (drow["START_TIME_NORMAL"] != null && drow["START_TIME_NORMAL"] != DBNull.Value && drow["START_TIME_NORMAL"].ToString() == "01-Jan-00 12:00:00 AM")
                                {
                                    drow["START_TIME_NORMAL"] = DBNull.Value;
                                }
                                if (drow["END_TIME_NORMAL"] != null && drow["END_TIME_NORMAL"] != DBNull.Value && drow["END_TIME_NORMAL"].ToString() == "01-Jan-00 12:00:00 AM")
                                {
                                    drow["END_TIME_NORMAL"] = DBNull.Value;
                                }
                            }

                        }
                        if (oTimetDs != null && oTimetDs.Tables.Count > 0 && oTimetDs.Tables[0].Rows.Count > 0)
                        {
                            // The discipline list may still carry N'' prefixes from the parameter
                            // text. DataTable.Select does not accept that SQL prefix, so the regex
                            // turns N' into ' wherever N is not preceded by a letter, digit,
                            // underscore or quote. For example, N'A',N'B' becomes 'A','B', while
                            // the final N in 'PLAN' stays.
                            if (!sDisciplines.Equals("NULL") && !sDisciplines.Equals(string.Empty))
                            {
                                // Clone copies only the schema. If no row matches, the copy stays
                                // empty and the report ends with the no-data message below.
                                oBasicColumn = oTimetDs.Clone();
                                dr = oTimetDs.Tables[0].Select("DISPLN_CODE in (" + System.Text.RegularExpressions.Regex.Replace(sDisciplines, @"(?<![\w'])N'", "'") + ")");
                                if (dr.Length != 0)
                                {
                                    foreach (DataRow row in dr)
                                    {
                                        oBasicColumn.Tables[0].ImportRow(row);
                                    }

                                    // AcceptChanges marks the imported rows as unchanged, so the
                                    // table handed on has no pending Added state.
                                    oBasicColumn.AcceptChanges();
                                }
                            }
                            else
                            {
                                // With no discipline filter, every queried row is used, through a
                                // full copy that includes the data.
                                oBasicColumn = oTimetDs.Copy();
                            }
                            if (oBasicColumn != null && oBasicColumn.Tables.Count > 0 && oBasicColumn.Tables[0].Rows.Count > 0)
                            {
                                // The FROM and TO DateTime columns are added but are not filled in
                                // this method. Only the _DF string columns receive values below.
                                oBasicColumn.Tables[0].Columns.Add(new DataColumn("TIME_ST_REPORT_FROM", typeof(DateTime)));
                                oBasicColumn.Tables[0].Columns.Add(new DataColumn("TIME_ST_REPORT_TO", typeof(DateTime)));
                                oBasicColumn.Tables[0].Columns.Add(new DataColumn("TIME_ST_REPORT_FROM_DF", typeof(string)));
                                oBasicColumn.Tables[0].Columns.Add(new DataColumn("TIME_ST_REPORT_TO_DF", typeof(string)));

                                // The sort runs after the extra columns are added, so ToTable
                                // carries them over. The table is rebuilt into a new DataSet so
                                // that row order and Rows[0] follow the chosen sort.
                                if (sOrderBy.Length > 0)
                                {
                                    oBasicColumn.Tables[0].DefaultView.Sort = sOrderBy.ToString();
                                    DataTable tblSorted = oBasicColumn.Tables[0].DefaultView.ToTable();
                                    oBasicColumn = new DataSet();
                                    oBasicColumn.Tables.Add(tblSorted);
                                }

                                // The selected date range is written only on the first row, after
                                // sorting, as header values. It uses oTools.sLocalDateTimeFormat
                                // with an en-US culture.
                                if (!sFromTStamp.Equals("NULL") && !sFromTStamp.Equals(string.Empty))
                                {
                                    oBasicColumn.Tables[0].Rows[0]["TIME_ST_REPORT_FROM_DF"] = Convert.ToDateTime(sFromTStamp.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));
                                }
                                if (!sToTStamp.Equals("NULL") && !sToTStamp.Equals(string.Empty))
                                {
                                    oBasicColumn.Tables[0].Rows[0]["TIME_ST_REPORT_TO_DF"] = Convert.ToDateTime(sToTStamp.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));
                                }
                                oBasicColumn.AcceptChanges();

                                // VIEW_NAME and REPORT_TYPE are also set only on the first row,
                                // and only when the parameter table carries a VIEW_NAME column;
                                // otherwise both stay DBNull.
                                oBasicColumn.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));

                                oBasicColumn.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));

                                if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                                {
                                    oBasicColumn.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                                    oBasicColumn.Tables[0].Rows[0]["REPORT_TYPE"] = 5;
                                }


                                DataSet oCusFields = new DataSet();
                                DataSet oCutomfieldsList = new DataSet();
                                string sWhere = string.Empty;


                                // Reads the custom field definitions for object type 14, where the
                                // format argument {2} fills in 14 in both places. Each result row
                                // gives a FIELD_NAME, used as a column name and as a column of the
                                // value table, a FIELD_DESC, and a CHAR_ID, used to find
                                // list-of-values entries.
                                sViewName[0] = string.Format("*,SELECT\tGROUP_DESCRIPTION GROUP_NAME,COT.FIELD_NAME ,CCM.CHAR_NAME AS FIELD_DESC , CCM.FIELD_SIZE AS DATA_SIZE,\r\n" +
                                    "                                        CCM.IS_MANDATORY ,  1 IS_CUSTOM, CM.CLASS_ID,\tCCM.CHAR_ID ,CCM.DATA_TYPE ,\r\n" +
                                    "                                        CASE CCM.LOV_TYPE WHEN 1 THEN 6 ELSE 0 END CONTROL_TYPE ,CCM.DEFAULT_VALUE AS COLUMN_VALUE,0 AS SL_NO,1 as IS_BASIC\r\n" +
                                    "                                        FROM   CUSTOM_CHAR_MSTR CCM \r\n" +
                                    "                                        INNER JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CCM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = 14  \r\n" +
                                    "                                        INNER JOIN CUSTOM_CLASS_CHAR_MSTR CM ON CM.CHAR_ID=CCM.CHAR_ID  \r\n" +
                                    "                                        INNER JOIN CUSTOM_OBJ_TYPE_CLASS_LINK CCL ON CCL.CLASS_ID=CM.CLASS_ID   AND CCL.OBJ_TYPE={2}\r\n" +
                                    "                                        INNER JOIN GENEALOGY G ON G.GENO_KEY=CCL.OBJ_TYPE_ID  \r\n" +
                                    "                                        LEFT JOIN OBJECT_GENO_GROUP OG ON  CUSTOMIZE_GROUP= 7 AND GROUP_DESCRIPTION='CUSTOM DETAILS'  AND IS_BASIC=0   \r\n" +
                                    "                                        WHERE G.OBJECT={2} AND G.LEVEL_NUMBER=-1   \r\n" +
                                    "                                        ORDER BY  IS_BASIC,  GROUP_DESCRIPTION ", 7, 0, 14);
                                // Unlike the first query, this call must return exactly 1; any
                                // other result is rethrown as an ApplicationException.
                                if (!(oTools.GetData(oTools.Native, sViewName, ref oCusFields, ref sMsg) == 1))
                                {
                                    throw new ApplicationException(sMsg);
                                }
                                if ((oCusFields != null && oCusFields.Tables.Count > 0 && oCusFields.Tables[0].Rows.Count > 0))
                                {

                                    for (int i = 0; i < oCusFields.Tables[0].Rows.Count; i++)
                                    {
                                        // One string column is added per distinct FIELD_NAME. A
                                        // name that already exists in the report table is not
                                        // added again, and its values are then written into that
                                        // existing column.
                                        if (!oBasicColumn.Tables[0].Columns.Contains(oCusFields.Tables[0].Rows[i]["FIELD_NAME"].ToString()))
                                        {
                                            oBasicColumn.Tables[0].Columns.Add(new DataColumn(oCusFields.Tables[0].Rows[i]["FIELD_NAME"].ToString(), typeof(string)));
                                        }

                                        // The name and description arrays come from all definition
                                        // rows at once, in row order, so index i of one matches
                                        // index i of the other. They are passed to the results
                                        // form.
                                        sCustomFieldName = string.Join(",", oCusFields.Tables[0].AsEnumerable().Select(r => r.Field<string>("FIELD_NAME")));

                                        arrCustomFieldsName = sCustomFieldName.Split(',');

                                        sCustomFields = string.Join(",", oCusFields.Tables[0].AsEnumerable().Select(r => r.Field<string>("FIELD_DESC")));

                                        arrCustomFieldsDesc = sCustomFields.Split(',');
                                    }

                                    // The TL_ID of every report row is read as a long and joined
                                    // with commas to form the IN list for the two lookups below.
                                    string objectids = string.Join(",", oBasicColumn.Tables[0].AsEnumerable().Select(r => r.Field<long>("TL_ID")));

                                    // Slot 0 fetches stored custom values per time log. Each field
                                    // has its own column, named by FIELD_NAME, in
                                    // CUSTOM_TIMESHEET_CHAR_DETAILS.
                                    sViewName[0] = "*,SELECT * FROM CUSTOM_TIMESHEET_CHAR_DETAILS WHERE OBJECT_TYPE = 14 AND OBJECT_ID IN (" + objectids + ")";

                                    // Slot 1 fetches chosen list-of-values entries per
                                    // characteristic and time log. GetData is expected to return
                                    // them as a second table, which is read as Tables[1] below.
                                    sViewName[1] = "*,select CLM.CHAR_ID,CLM.LOV_ID,CLM.LOV_VALUE,CUSTOM_CHAR_MSTR.LOV_TYPE,COCLV.OBJECT_TYPE,COCLV.OBJECT_ID   \r\n" +
                                            "                                            FROM CUSTOM_LOV_MSTR CLM \r\n" +
                                            "                                            INNER JOIN CUSTOM_CHAR_MSTR ON CUSTOM_CHAR_MSTR.CHAR_ID=CLM.CHAR_ID   \r\n" +
                                            "                                            INNER JOIN CUSTOM_CLASS_MSTR CCM ON CCM.CLASS_ID=CLM.CLASS_ID\r\n" +
                                            "                                            inner join CUSTOM_OBJECT_CHAR_LOV_VALUES COCLV on COCLV.CHAR_ID=CLM.CHAR_ID  and COCLV.LOV_ID = CLM.LOV_ID\r\n" +
                                            "                                            where COCLV.OBJECT_TYPE= 14 and COCLV.OBJECT_ID IN (" + objectids + ")";

                                    // Here any result below 1 counts as failure.
                                    if (oTools.GetData(oTools.Native, sViewName, ref oCutomfieldsList, ref sMsg) < 1)
                                    {
                                        throw new ApplicationException(sMsg);
                                    }

                                    if (oCutomfieldsList != null && oCutomfieldsList.Tables.Count > 0 && oCutomfieldsList.Tables[0].Rows.Count > 0)
                                    {
                                        // For each report row and each custom field, a
                                        // list-of-values entry takes priority over the stored
                                        // detail value. A field is filled only when the time log
                                        // has a detail row; otherwise the cell stays DBNull.
                                        for (int i = 0; i < oBasicColumn.Tables[0].Rows.Count; i++)
                                        {
                                            for (int k = 0; k < oCusFields.Tables[0].Rows.Count; k++)
                                            {
                                                if (oBasicColumn.Tables[0].Columns.Contains(oCusFields.Tables[0].Rows[k]["FIELD_NAME"].ToString()))
                                                {
                                                    // Finds the stored detail rows for this time log.
                                                    // Only the first match, itrow[0], is used as the
                                                    // plain value.
                                                    DataRow[] itrow = oCutomfieldsList.Tables[0].Select("OBJECT_TYPE = 14 AND OBJECT_ID =" + oBasicColumn.Tables[0].Rows[i]["TL_ID"]);
                                                    if (itrow != null)
                                                    {
                                                        if (itrow.Length != 0)
                                                        {
                                                            if (oCutomfieldsList != null && oCutomfieldsList.Tables.Count > 1 && oCutomfieldsList.Tables[1].Rows.Count > 0)
                                                            {
                                                                // List entries are matched by characteristic and
                                                                // time log, so several selections for one field come
                                                                // back as several rows.
                                                                DataRow[] LOVList = oCutomfieldsList.Tables[1].Select("OBJECT_TYPE = 14 AND CHAR_ID = " + oCusFields.Tables[0].Rows[k]["CHAR_ID"] + " AND OBJECT_ID =" + oBasicColumn.Tables[0].Rows[i]["TL_ID"]);
                                                                if (LOVList != null && LOVList.Length != 0)
                                                                {
                                                                    // Multiple list selections are joined with commas
                                                                    // into one cell. For example, entries "Red" and
                                                                    // "Blue" become "Red,Blue".
                                                                    string LovValue = string.Join(",", (from e1 in LOVList
                                                                                                        select e1.Field<string>("LOV_VALUE")).ToArray());

                                                                    oBasicColumn.Tables[0].Rows[i][oCusFields.Tables[0].Rows[k]["FIELD_NAME"].ToString()] = LovValue.ToString();
                                                                }
                                                                else
                                                                {
                                                                    // With no list entry for this field, the raw stored
                                                                    // value is copied from the detail row's column of
                                                                    // the same FIELD_NAME.
                                                                    oBasicColumn.Tables[0].Rows[i][oCusFields.Tables[0].Rows[k]["FIELD_NAME"].ToString()] = itrow[0][oCusFields.Tables[0].Rows[k]["FIELD_NAME"].ToString()];
                                                                }
                                                            }
                                                            else
                                                            {
                                                                oBasicColumn.Tables[0].Rows[i][oCusFields.Tables[0].Rows[k]["FIELD_NAME"].ToString()] = itrow[0][oCusFields.Tables[0].Rows[k]["FIELD_NAME"].ToString()];
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // A non-positive template id shows the data in a modal form after
                                // recording it with RecentItems. A positive id maps the same table
                                // into that template instead.
                                if (iTemplate_ID <= 0)
                                {
                                    RecentItems(oBasicColumn, 9, 5);
                                    frmSearchresults objSearchResult = new frmSearchresults(oBasicColumn, ref oTools, ref arrCustomFieldsName, ref arrCustomFieldsDesc, 9, ref sReportNames);
                                    objSearchResult.StartPosition = FormStartPosition.CenterScreen;
                                    objSearchResult.ShowDialog();
                                }
                                else
                                {

                                    CustomReport oRport = new CustomReport(ref oTools);
                                    // iComingFromOpenWith and bIsPdf are members of the containing
                                    // class. They are copied onto the report object only in this
                                    // case; otherwise its own defaults apply.
                                    if (iComingFromOpenWith == 1)
                                    {
                                        oRport.bIsOpenWith = true;
                                        if (!bIsPdf)
                                        {
                                            oRport.bIsPdf = false;
                                        }
                                        else
                                            oRport.bIsPdf = true;
                                    }
                                    // iTemplate_ID is passed by ref, so MappingToExecl may change
                                    // it.
                                    oRport.MappingToExecl(oBasicColumn, ref iTemplate_ID);
                                }
                            }
                            else
                            {
                                // Reached when the discipline filter left no rows; the message is
                                // shown by the catch below.
                                throw new Exception("Such data does not exist.");
                            }
                        }
                        else
                        {
                            // Reached when the main query returned no rows at all.
                            throw new Exception("Such data does not exist.");
                        }

                    }
            }
            catch (Exception ex)
            {
                // Every failure along the way, including parameter validation, query errors and
                // the no-data cases, ends here as an information message titled with the
                // application name. Nothing is rethrown.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            finally
            {
                // The query array is released whether the report succeeded or failed.
                sViewName = null;
            }
        }

        // Accepts only a comma-separated list of numeric or quoted string literals.
        private static string CheckedLiteralList(string sList)
        {
            // A single left-to-right scan. Each pass reads one item, skips the whitespace around
            // it, and then needs either the end of the string, which returns the input unchanged,
            // or a comma followed by another item.
            int i = 0;
            int n = sList.Length;
            while (true)
            {
                while (i < n && char.IsWhiteSpace(sList[i])) i++;
                // An N or n prefix is skipped only when a quote follows right after it. A lone N
                // falls through to the numeric branch and is rejected there.
                if (i + 1 < n && (sList[i] == 'N' || sList[i] == 'n') && sList[i + 1] == '\'') i++;
                // Inside quotes, any character is allowed. Two quotes in a row stand for one
                // literal quote and do not close the string, so 'O''Brien' is read as one item.
                if (i < n && sList[i] == '\'')
                {
                    i++;
                    while (true)
                    {
                        // A quoted item that reaches the end of the string without a closing quote
                        // is rejected.
                        if (i >= n) throw new ArgumentException("Invalid report parameter value.");
                        if (sList[i] == '\'')
                        {
                            if (i + 1 < n && sList[i + 1] == '\'') { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                }
                else
                {
                    // A number is an optional sign followed by a run of digits and dots. The run
                    // is not otherwise checked, so "1.5", "-3" and "2.0.1" all pass as long as at
                    // least one digit or dot follows the sign.
                    if (i < n && (sList[i] == '-' || sList[i] == '+')) i++;
                    int iDigits = i;
                    while (i < n && ((sList[i] >= '0' && sList[i] <= '9') || sList[i] == '.')) i++;
                    // An empty item is rejected here. That covers an empty or whitespace-only
                    // list, a leading comma, a trailing comma such as "1,2,", and a double comma.
                    if (i == iDigits) throw new ArgumentException("Invalid report parameter value.");
                }
                while (i < n && char.IsWhiteSpace(sList[i])) i++;
                // Reaching the end right after an item means the whole list is valid, and the
                // original text is returned. For example, "N'a''b', 12" returns as-is.
                if (i == n) return sList;
                // Anything other than a comma between items is rejected, so "1 2" and "'a''b" both
                // throw.
                if (sList[i] != ',') throw new ArgumentException("Invalid report parameter value.");
                i++;
            }
        }

    }



}

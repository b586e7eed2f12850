/*
 * Builds the squad check report for a comma-separated list of document ids. It validates and
 * normalises the ids, then runs one SQL query that joins orders, WBS tasks, documents and workflow
 * run data. It reshapes the result rows into a display table in which order details appear only on
 * the first row of each run of rows that share an ORDER_ID. The table is then re-sorted if asked,
 * tagged with the view name, and either mapped to a template export or shown in a modal results
 * form. Every failure along the way ends as an information message box instead of an exception
 * reaching the caller.
 */
using System;
using Search;
using System.Windows.Forms;
using Shared;
using System.Data;
using Reports;
using System.Linq;

namespace Reports.CustomReports
{
    public partial class cCustomReports
    {

        /// <summary>
        /// sDocID is the raw id list; oDs is read only for a VIEW_NAME in its first table's first
        /// row; a positive iTemplate_ID chooses template export over the results form; sSortOrder
        /// is a comma-separated list of column names; sReportNames is passed by reference to the
        /// results form.
        /// </summary>
        private void SquadCheckReport(String sDocID, DataSet oDs, int iTemplate_ID, String sSortOrder, string sReportNames)
        {
            #region Declarations
            DataSet oDsActualData = new DataSet();
            DataSet oDsWFRun = new DataSet();

            String sErrMsg = String.Empty;
            // A one-element command array, because GetData takes an array of command strings; the
            // query text is built into its only slot below.
            String[] szSPs = new String[1];
            // Holds the ORDER_ID of the most recent row written with order details, so that
            // repeated orders in consecutive rows can be blanked.
            string sTmpIDocID = string.Empty;
            string sDocIDList = string.Empty;

            #endregion
            try
            {
                // An empty string or the literal text "NULL" is rejected. A null sDocID throws a
                // NullReferenceException here, which the outer catch shows as a message.
                if (sDocID.Equals(string.Empty) || sDocID.Equals("NULL"))
                {
                    throw new Exception("Select at least one task with document.");
                }

                // Each piece is trimmed and parsed as a long, and the list is rebuilt from the
                // parsed numbers, so only digits and commas reach the IN clause. For example, "
                // 12, 7" becomes "12,7". Any piece that does not parse, including an empty one
                // from "12,,7" or a trailing comma, aborts the whole report.
                foreach (String sID in sDocID.Split(','))
                {
                    long lID;
                    if (!long.TryParse(sID.Trim(), out lID))
                        throw new Exception("Select at least one task with document.");
                    sDocIDList += (sDocIDList.Length > 0 ? "," : "") + lID.ToString();
                }

                // Each CASE column takes the task-level workflow run values (the T-suffixed
                // aliases) when the task has a run, and the document-level run values (D-suffixed)
                // when WRT.RUN_ID is null. Only team stages with APPROVAL_OF_STAGE '2' are joined.
                // SQA_DOC_NO is the associated document with the highest IDOC_ID among association
                // type 10 links. WS_ACTIVE_DATE is the edit date of the status-1 routing entry one
                // sequence step before the current one. CONVERT style 113 yields "dd mon yyyy
                // hh:mi:ss:mmm". Rows come back ordered by task, then document, then sequence.
                szSPs[0] = "*,SELECT DISTINCT DI.DOC_NO,OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,CM.NAME as CLIENT_NAME,WD.TASK_ID,\tWD.TASK_NAME, WD.PARENT_ID, DI.IDOC_ID,DI.DOC_DESCRIPTION ,DI.REV_NO_VALUE,WRT.RUN_ID,WRD.RUN_ID, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN VPD.STAGE_NAME ELSE VPT.STAGE_NAME END AS STAGE_NAME, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN VPD.FORECAST_FINISH_DATE ELSE VPT.FORECAST_FINISH_DATE END  AS VP_PLAN_DATE, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN VPD.ACT_FINISH_DATE ELSE VPT.ACT_FINISH_DATE END AS COMP_DATE, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN CONVERT(VARCHAR, VPD.ACT_FINISH_DATE,113) ELSE CONVERT(VARCHAR, VPT.ACT_FINISH_DATE,113) END AS COMP_DATE_DF, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRSD.LOGIN_NAME ELSE WRST.LOGIN_NAME END AS LOGIN_NAME, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN UMD.USER_NAME ELSE UMT.USER_NAME END AS USER_NAME, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN UMD.INITIAL ELSE UMT.INITIAL END AS INITIAL, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.SEQUENCE ELSE WRHT.SEQUENCE END AS SEQUENCE, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN CONVERT(VARCHAR, WRHD.LAST_EDITED_ON,113) ELSE  CONVERT(VARCHAR,WRHT.LAST_EDITED_ON,113) END AS CLOSED_ON_DATE, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.LAST_EDITED_BY ELSE WRHT.LAST_EDITED_BY END AS LAST_EDITED_BY,  "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.SENT_DATE ELSE WRHT.SENT_DATE END AS SENT_DATE_SQUAD,  "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN CONVERT(VARCHAR, WRHD.SENT_DATE ,113) ELSE CONVERT(VARCHAR,WRHT.SENT_DATE ,113) END AS SENT_DATE_SQUAD_DF,  "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.STATUS ELSE WRHT.STATUS END AS STATUS, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRSD.PLAN_DATE ELSE WRST.PLAN_DATE END AS PLAN_DATE, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN CONVERT(VARCHAR, WRSD.PLAN_DATE ,113) ELSE CONVERT(VARCHAR, WRST.PLAN_DATE,113) END AS PLAN_DATE_DF, "
                    + "CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN DMD.DISPLN_NAME ELSE DMT.DISPLN_NAME END AS DISPLN_NAME, "
                    + "(SELECT TOP 1 DOC_NO  from DOC_INFO_ASSO DIA_D  LEFT JOIN DOC_INFO DDI on DDI.IDOC_ID=DIA_D.DOC_ID_ASSO and DDI.INT_REV_NO=DIA_D.LINK_OBJECT_INT_REV_NO  WHERE DIA_D.LINK_OBJECT_ID=DI.IDOC_ID  and ISNULL(DIA_D.LINK_OBJECT_TYPE,0) =0 and DIA_D.ASSOCIATION_TYPE=10 ORDER BY ddi.IDOC_ID DESC )AS SQA_DOC_NO, "
                    + "(SELECT top 1 convert(varchar,LAST_EDITED_ON,113) FROM WF_RUN_ROUTING_HISTORY WRRHL WHERE (WRRHL.RUN_ID = WRD.RUN_ID OR WRRHL.RUN_ID = WRT.RUN_ID)  AND (WRRHL.ROUTING_ID = WRHD.ROUTING_ID OR WRRHL.ROUTING_ID = WRHT.ROUTING_ID)  AND (WRRHL.SEQUENCE = WRHD.SEQUENCE-1 OR WRRHL.SEQUENCE = WRHT.SEQUENCE -1)  AND WRRHL.STATUS =1  order by WRRHL.SEQUENCE  ) WS_ACTIVE_DATE "
                    + "FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID  "
                    + "LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0 "
                    + "LEFT OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID "
                    + "LEFT OUTER JOIN CUSTOMER_MSTR CM ON CM.CUSTOMER_CODE=OM.CUSTOMER\t "
                    + "LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID=WD.TASK_ID and WRT.OBJECT_TYPE='TSK' "
                    + "LEFT OUTER JOIN WF_RUN WRD ON WRD.OBJECT_ID=DI.IDOC_ID and WRD.OBJECT_TYPE='DOC' "
                    + "LEFT OUTER JOIN WF_TEAM_STAGE_DET WTST on WTST.WF_TEAM_ID=WRT.WF_TEAM_ID AND WTST.APPROVAL_OF_STAGE='2' "
                    + "LEFT OUTER JOIN WF_TEAM_STAGE_DET WTSD on WTSD.WF_TEAM_ID=WRD.WF_TEAM_ID AND WTSD.APPROVAL_OF_STAGE='2' "
                    + "LEFT OUTER JOIN vPlanningTemplate VPT ON VPT.TASK_ID=WD.TASK_ID AND VPT.STAGE_NAME=WTST.STAGE_NAME "
                    + "LEFT OUTER JOIN vPlanningTemplate VPD ON VPD.TASK_ID=WD.TASK_ID AND VPD.STAGE_NAME=WTSD.STAGE_NAME "
                    + "LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRST ON WRT.RUN_ID=WRST.RUN_ID AND WTST.STAGE_ID=WRST.STAGE_ID "
                    + "LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRSD ON WRD.RUN_ID=WRSD.RUN_ID AND WTSD.STAGE_ID=WRSD.STAGE_ID "
                    + "LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHT ON WRHT.RUN_ID=WRT.RUN_ID AND WRHT.SENT_TO_STAGE_ID=WRST.STAGE_ID AND WRHT.SENT_TO=WRST.LOGIN_NAME "
                    + "LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHD ON WRHD.RUN_ID=WRD.RUN_ID AND WRHD.SENT_TO_STAGE_ID=WRSD.STAGE_ID AND WRHD.SENT_TO=WRSD.LOGIN_NAME "
                    + "LEFT OUTER JOIN USER_MSTR UMT ON UMT.LOGIN_NAME=WRST.LOGIN_NAME  "
                    + "LEFT OUTER JOIN USER_MSTR UMD ON UMD.LOGIN_NAME=WRSD.LOGIN_NAME  "
                    + "LEFT OUTER JOIN DISCIPLINE_MSTR DMT ON DMT.DISPLN_CODE=UMT.DISPLN_CODE  "
                    + "LEFT OUTER JOIN DISCIPLINE_MSTR DMD ON DMD.DISPLN_CODE=UMD.DISPLN_CODE "
                    + "WHERE DI.IDOC_ID IN (" + sDocIDList + ") ORDER BY WD.TASK_ID,DI.IDOC_ID,SEQUENCE ASC";

                // A negative return from GetData signals failure, and sErrMsg then carries the
                // reason.
                if (oTools.GetData(oTools.Native, szSPs, ref oDsActualData, ref sErrMsg) < 0)
                {
                    throw new Exception(sErrMsg);
                }

                if (oDsActualData != null && oDsActualData.Tables.Count > 0 && oDsActualData.Tables[0].Rows.Count > 0)
                {
                    // The extra columns are added before the Clone below so that the output
                    // table's schema includes them too.
                    oDsActualData.Tables[0].Columns.Add(new DataColumn("CLOSED_DATE", typeof(DateTime)));
                    oDsActualData.Tables[0].Columns.Add(new DataColumn("CLOSED_DATE_DF", typeof(string)));

                    // Clone copies only the schema, so oDsWFRun starts with the same columns and
                    // no rows.
                    oDsWFRun = oDsActualData.Clone();

                    DataRow dr1 = null;
                    foreach (DataRow dRow in oDsActualData.Tables[0].Rows)
                    {
                        // A closed date is shown only when the stage's assigned login is also the
                        // one that last edited the routing entry, and the status is 1 or 2.
                        // Otherwise CLOSED_DATE_DF stays DBNull. A non-numeric STATUS makes
                        // Convert.ToInt32 throw, which aborts the whole report through the outer
                        // catch.
                        if (dRow["LOGIN_NAME"].ToString().Equals(dRow["LAST_EDITED_BY"].ToString()))
                        {
                            if (dRow["STATUS"] != null && dRow["STATUS"] != DBNull.Value && dRow["STATUS"].ToString() != "")
                            {
                                if (Convert.ToInt32(dRow["STATUS"].ToString()) == 2 || Convert.ToInt32(dRow["STATUS"].ToString()) == 1)
                                {
                                    dRow["CLOSED_DATE_DF"] = dRow["CLOSED_ON_DATE"].ToString();
                                }
                            }
                        }

                        // Drops the last four characters of each style-113 text, which removes the
                        // ":mmm" milliseconds. For example, "dd mon yyyy hh:mi:ss:mmm" becomes "dd
                        // mon yyyy hh:mi:ss".
                        if (dRow["CLOSED_DATE_DF"] != DBNull.Value && dRow["CLOSED_DATE_DF"].ToString().Length > 0) dRow["CLOSED_DATE_DF"] = dRow["CLOSED_DATE_DF"].ToString().Substring(0, dRow["CLOSED_DATE_DF"].ToString().Length - 4);
                        if (dRow["SENT_DATE_SQUAD_DF"] != DBNull.Value && dRow["SENT_DATE_SQUAD_DF"].ToString().Length > 0) dRow["SENT_DATE_SQUAD_DF"] = dRow["SENT_DATE_SQUAD_DF"].ToString().Substring(0, dRow["SENT_DATE_SQUAD_DF"].ToString().Length - 4);
                        if (dRow["PLAN_DATE_DF"] != DBNull.Value && dRow["PLAN_DATE_DF"].ToString().Length > 0) dRow["PLAN_DATE_DF"] = dRow["PLAN_DATE_DF"].ToString().Substring(0, dRow["PLAN_DATE_DF"].ToString().Length - 4);
                        if (dRow["COMP_DATE_DF"] != DBNull.Value && dRow["COMP_DATE_DF"].ToString().Length > 0) dRow["COMP_DATE_DF"] = dRow["COMP_DATE_DF"].ToString().Substring(0, dRow["COMP_DATE_DF"].ToString().Length - 4);


                        // The first row of a run of rows with the same ORDER_ID keeps the order
                        // number, description and client name. Later rows in that run get empty
                        // strings for those fields, so the order shows once at the top of its
                        // group. The comparison is against the previous header only, so an order
                        // that reappears after a different one gets its header again.
                        if (!sTmpIDocID.Equals(dRow["ORDER_ID"].ToString()))
                        {
                            dr1 = oDsWFRun.Tables[0].NewRow();
                            dr1["ORDER_NO"] = dRow["ORDER_NO"];
                            dr1["ORDER_DESCRIPTION"] = dRow["ORDER_DESCRIPTION"];
                            dr1["CLIENT_NAME"] = dRow["CLIENT_NAME"];
                            sTmpIDocID = dRow["ORDER_ID"].ToString();
                            dr1["DOC_NO"] = dRow["DOC_NO"];
                            dr1["DOC_DESCRIPTION"] = dRow["DOC_DESCRIPTION"];
                            dr1["REV_NO_VALUE"] = dRow["REV_NO_VALUE"];
                            dr1["PLAN_DATE_DF"] = dRow["PLAN_DATE_DF"];
                            dr1["COMP_DATE_DF"] = dRow["COMP_DATE_DF"];
                            dr1["USER_NAME"] = dRow["USER_NAME"];
                            dr1["SEQUENCE"] = dRow["SEQUENCE"];
                            dr1["CLOSED_DATE_DF"] = dRow["CLOSED_DATE_DF"];
                            dr1["DISPLN_NAME"] = dRow["DISPLN_NAME"];
                            dr1["INITIAL"] = dRow["INITIAL"];
                            dr1["WS_ACTIVE_DATE"] = dRow["WS_ACTIVE_DATE"];
                            dr1["SENT_DATE_SQUAD_DF"] = dRow["SENT_DATE_SQUAD_DF"];
                            dr1["SQA_DOC_NO"] = dRow["SQA_DOC_NO"];
                            oDsWFRun.Tables[0].Rows.Add(dr1);
                            // Each added row is committed at once, so the output table carries no
                            // pending Added state when it is sorted or passed on.
                            oDsWFRun.AcceptChanges();
                        }
                        else
                        {
                            // A continuation row copies the same document, stage and user fields
                            // as a header row, with the order fields blanked and TASK_ID set to
                            // DBNull.
                            dr1 = oDsWFRun.Tables[0].NewRow();
                            dr1["ORDER_NO"] = "";
                            dr1["ORDER_DESCRIPTION"] = "";
                            dr1["CLIENT_NAME"] = "";
                            dr1["TASK_ID"] = DBNull.Value;
                            dr1["DOC_NO"] = dRow["DOC_NO"];
                            dr1["DOC_DESCRIPTION"] = dRow["DOC_DESCRIPTION"];
                            dr1["REV_NO_VALUE"] = dRow["REV_NO_VALUE"];
                            dr1["PLAN_DATE_DF"] = dRow["PLAN_DATE_DF"];
                            dr1["COMP_DATE_DF"] = dRow["COMP_DATE_DF"];
                            dr1["USER_NAME"] = dRow["USER_NAME"];
                            dr1["SEQUENCE"] = dRow["SEQUENCE"];
                            dr1["CLOSED_DATE_DF"] = dRow["CLOSED_DATE_DF"];
                            dr1["DISPLN_NAME"] = dRow["DISPLN_NAME"];
                            dr1["WS_ACTIVE_DATE"] = dRow["WS_ACTIVE_DATE"];
                            dr1["SENT_DATE_SQUAD_DF"] = dRow["SENT_DATE_SQUAD_DF"];
                            dr1["SQA_DOC_NO"] = dRow["SQA_DOC_NO"];
                            dr1["INITIAL"] = dRow["INITIAL"];
                            oDsWFRun.Tables[0].Rows.Add(dr1);
                            oDsWFRun.AcceptChanges();
                        }
                    }
                }

                if (oDsWFRun != null && oDsWFRun.Tables.Count > 0 && oDsWFRun.Tables[0].Rows.Count > 0)
                {
                    // Additional sort order
                    try
                    {
                        // Only names that match an existing column are kept, so
                        // "DOC_NO,FOO,SEQUENCE" sorts by "DOC_NO,SEQUENCE". A name with a leading
                        // space after a comma does not match and is dropped. If no name matches,
                        // Substring(0, -1) throws, the empty catch swallows it, and the table
                        // stays in query order.
                        if (sSortOrder.Length > 0)
                        {
                            String[] szSortCols = null;
                            String szColumns = string.Empty;

                            szSortCols = sSortOrder.Split(',');

                            foreach (String szSortField in szSortCols)
                            {
                                if (oDsWFRun.Tables[0].Columns.Contains(szSortField))
                                    szColumns += szSortField + ",";
                            }
                            szColumns = szColumns.Substring(0, szColumns.Length - 1);
                            oDsWFRun.Tables[0].DefaultView.Sort = szColumns.ToString();
                            // ToTable writes the view's sorted order into a new table, which then
                            // replaces the dataset, because the DefaultView sort alone does not
                            // reorder the rows.
                            DataTable tmpDataTable = oDsWFRun.Tables[0].DefaultView.ToTable();
                            oDsWFRun = new DataSet();
                            oDsWFRun.Tables.Add(tmpDataTable);
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // Additional fields added for parameter based on view
                    oDsWFRun.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                    // VIEW_NAME and REPORT_TYPE are set on the first row only. REPORT_TYPE stays
                    // DBNull when oDs has no VIEW_NAME column.
                    oDsWFRun.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                    // oDs must have at least one table, and a row whenever VIEW_NAME exists;
                    // otherwise the indexer throws into the outer catch.
                    if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                    {
                        oDsWFRun.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                        oDsWFRun.Tables[0].Rows[0]["REPORT_TYPE"] = 1;
                    }
                    // With a template, the data goes to CustomReport's template mapping instead of
                    // the screen. The open-with and PDF flags are copied from this class's fields
                    // only when iComingFromOpenWith is 1.
                    if (iTemplate_ID > 0)
                    {
                        CustomReport oCustomReport = new CustomReport(ref oTools);
                        if (iComingFromOpenWith == 1)
                        {
                            oCustomReport.bIsOpenWith = true;
                            if (!bIsPdf)
                            {
                                oCustomReport.bIsPdf = false;
                            }
                            else
                                oCustomReport.bIsPdf = true;
                        }
                        oCustomReport.MappingToExecl(oDsWFRun, ref iTemplate_ID);
                    }
                    else
                    {
                        // Saving recent documents list.
                        RecentItems(oDsWFRun, 5, 1);
                        // The results form is modal, and the using block disposes it once the user
                        // closes it.
                        using (frmSearchresults oSearchResults = new frmSearchresults(oDsWFRun, ref oTools, 5, ref sReportNames))
                        {
                            oSearchResults.StartPosition = FormStartPosition.CenterScreen;
                            oSearchResults.ShowDialog();
                        }
                    }
                }
                else
                {
                   // Reached when the query returned no rows. Because an empty input table leaves
                   // oDsWFRun as an empty DataSet with no tables, the check above fails and this
                   // message is shown.
                   throw new Exception("Such data does not exist.");
                }
            }
            catch (Exception err)
            {
                
                // All errors, including validation messages, are shown as an information box
                // titled with the application name. Nothing is rethrown, so the caller cannot tell
                // whether the report succeeded.
                MessageBox.Show(err.Message, oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            finally
            {
                szSPs = null;
            }
        }

    }
	}

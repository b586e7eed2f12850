/*
 * Builds the squad check report for a comma-separated list of document IDs. One SQL query returns,
 * for each document, its order, task, workflow stage and routing details. Each detail comes from
 * the task's own workflow run when one exists and from the document's run otherwise. The rows are
 * then copied into a cloned table: repeated order header fields are blanked, and the millisecond
 * part of the date strings is trimmed. The result is optionally sorted by the caller's column
 * list. It is then either shown in the search results dialog or mapped into an Excel template,
 * depending on iTemplate_ID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shared;
using System.Linq;

namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        /// <summary>
        /// sDocID is a comma list of document IDs. oDs supplies the VIEW_NAME stamped on the first
        /// output row. iTemplate_ID at or below zero selects the grid dialog instead of the
        /// template export. sSortOrder is a comma list of column names. Every error, including the
        /// validation ones thrown below, ends in the catch's message box, so callers never see an
        /// exception.
        /// </summary>
        private void SquadCheckReport(string sDocID, DataSet oDs, int iTemplate_ID, string sSortOrder)
        {
            // Concatenated into the SQA_DOC_NO subquery, so that only association rows whose
            // LINK_OBJECT_TYPE is 0 or null count as the linked squad document.
            int OBJECT_TYPE_DOC = 0;
            DataSet oDsNativeChecklistReport = new DataSet();
            DataSet odsnew = new DataSet();
            string sError = string.Empty;
            string[] aSQLMain = new string[1];
             // Holds the ORDER_ID of the previous output row. Because it starts empty, the first
             // row always opens a new order group with its header fields filled.
             string sorder_id = string.Empty;
            try
            {
                // Code to include squad check documents in report
                if (sDocID.Equals(string.Empty) || sDocID.Equals("NULL"))
                {
                    // Check if at least 1 Task must be selected
                    throw new Exception("Select at least one task with document.");
                }
                // Rebuilds the list from the parts that parse as long, so only numbers reach the
                // IN clause. For example, "12, 7,abc" becomes "12,7".
                string sSafeDocID = string.Empty;
                foreach (string sPart in sDocID.Split(','))
                {
                    long lDocID;
                    if (long.TryParse(sPart.Trim(), out lDocID))
                        sSafeDocID += (sSafeDocID.Length > 0 ? "," : "") + lDocID.ToString();
                }
                // Every part failed to parse, so there is nothing to query.
                if (sSafeDocID.Length == 0)
                {
                    throw new Exception("Select at least one task with document.");
                }
                // The CASE ISNULL(WRT.RUN_ID,-1) pattern picks the task-run aliases (the ...T
                // joins) when the task has a workflow run, and the document-run aliases (...D)
                // otherwise. Only stages with APPROVAL_OF_STAGE '2' join. WS_ACTIVE_DATE is the
                // edit time of the routing step one sequence earlier with STATUS 1. The final
                // ORDER BY task, document and sequence fixes the row order that the grouping loop
                // below relies on.
                aSQLMain[0] = @"*,SELECT DISTINCT DI.DOC_NO,OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,CM.NAME as CLIENT_NAME,WD.TASK_ID,
	WD.TASK_NAME, WD.PARENT_ID, DI.IDOC_ID,DI.DOC_DESCRIPTION ,DI.REV_NO_VALUE,WRT.RUN_ID,WRD.RUN_ID, 
	CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN VPD.STAGE_NAME ELSE VPT.STAGE_NAME END AS STAGE_NAME,
	 CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN VPD.FORECAST_FINISH_DATE ELSE VPT.FORECAST_FINISH_DATE END   AS VP_PLAN_DATE,
	CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN VPD.ACT_FINISH_DATE ELSE VPT.ACT_FINISH_DATE END AS COMP_DATE, 
CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN CONVERT(VARCHAR, VPD.ACT_FINISH_DATE,113) ELSE CONVERT(VARCHAR, VPT.ACT_FINISH_DATE,113) END AS COMP_DATE_DF,
	 CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRSD.LOGIN_NAME ELSE WRST.LOGIN_NAME END AS LOGIN_NAME,
	 CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN UMD.USER_NAME ELSE UMT.USER_NAME END AS USER_NAME,
	 CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN UMD.INITIAL ELSE UMT.INITIAL END AS INITIAL,
CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.SEQUENCE ELSE WRHT.SEQUENCE END AS SEQUENCE,
CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN 	CONVERT(VARCHAR, WRHD.LAST_EDITED_ON,113) ELSE  CONVERT(VARCHAR,WRHT.LAST_EDITED_ON,113) END as CLOSED_ON_DATE, 
CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.LAST_EDITED_BY ELSE WRHT.LAST_EDITED_BY END AS LAST_EDITED_BY, 
CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.SENT_DATE ELSE WRHT.SENT_DATE END AS SENT_DATE_SQUAD, 
CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN 	CONVERT(VARCHAR, WRHD.SENT_DATE ,113) ELSE CONVERT(VARCHAR,WRHT.SENT_DATE ,113) END as SENT_DATE_SQUAD_DF, 
CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRHD.STATUS ELSE WRHT.STATUS END AS STATUS,
	 CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN WRSD.PLAN_DATE ELSE WRST.PLAN_DATE END AS PLAN_DATE, CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN CONVERT(VARCHAR, WRSD.PLAN_DATE ,113) ELSE CONVERT(VARCHAR, WRST.PLAN_DATE,113) END AS PLAN_DATE_DF,
	 CASE ISNULL(WRT.RUN_ID,-1) WHEN -1 THEN DMD.DISPLN_NAME ELSE DMT.DISPLN_NAME END AS DISPLN_NAME,
	(SELECT TOP 1 DOC_NO  from DOC_INFO_ASSO DIA_D  LEFT JOIN DOC_INFO DDI on DDI.IDOC_ID=DIA_D.DOC_ID_ASSO
		and DDI.INT_REV_NO=DIA_D.LINK_OBJECT_INT_REV_NO  WHERE DIA_D.LINK_OBJECT_ID=DI.IDOC_ID 
		and ISNULL(DIA_D.LINK_OBJECT_TYPE,0)=" + OBJECT_TYPE_DOC + @" and DIA_D.ASSOCIATION_TYPE=10 ORDER BY ddi.IDOC_ID DESC )AS SQA_DOC_NO,(select top 1 convert(varchar,LAST_EDITED_ON,113)  from  WF_RUN_ROUTING_HISTORY WRRHL      where (WRRHL.RUN_ID = WRD.RUN_ID OR WRRHL.RUN_ID = WRT.RUN_ID)      and (WRRHL.ROUTING_ID = WRHD.ROUTING_ID OR WRRHL.ROUTING_ID = WRHT.ROUTING_ID)      and (WRRHL.SEQUENCE = WRHD.SEQUENCE-1 OR WRRHL.SEQUENCE = WRHT.SEQUENCE -1) and WRRHL.STATUS =1  order by WRRHL.SEQUENCE ) WS_ACTIVE_DATE         FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID 
	LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0
	LEFT OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID 
	LEFT OUTER JOIN CUSTOMER_MSTR CM ON CM.CUSTOMER_CODE=OM.CUSTOMER
	
	LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID=WD.TASK_ID and WRT.OBJECT_TYPE='TSK'
	LEFT OUTER JOIN WF_RUN WRD ON WRD.OBJECT_ID=DI.IDOC_ID and WRD.OBJECT_TYPE='DOC' 
	
	LEFT OUTER JOIN WF_TEAM_STAGE_DET WTST on WTST.WF_TEAM_ID=WRT.WF_TEAM_ID
	AND WTST.APPROVAL_OF_STAGE='2'	
	LEFT OUTER JOIN WF_TEAM_STAGE_DET WTSD on WTSD.WF_TEAM_ID=WRD.WF_TEAM_ID
	AND WTSD.APPROVAL_OF_STAGE='2' 

	LEFT OUTER JOIN vPlanningTemplate VPT ON VPT.TASK_ID=WD.TASK_ID AND VPT.STAGE_NAME=WTST.STAGE_NAME	
	LEFT OUTER JOIN vPlanningTemplate VPD ON VPD.TASK_ID=WD.TASK_ID AND VPD.STAGE_NAME=WTSD.STAGE_NAME 	
	
	LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRST ON WRT.RUN_ID=WRST.RUN_ID AND WTST.STAGE_ID=WRST.STAGE_ID
	LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRSD ON WRD.RUN_ID=WRSD.RUN_ID AND WTSD.STAGE_ID=WRSD.STAGE_ID	

	LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHT ON WRHT.RUN_ID=WRT.RUN_ID AND WRHT.SENT_TO_STAGE_ID=WRST.STAGE_ID
	AND WRHT.SENT_TO=WRST.LOGIN_NAME
	LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHD ON WRHD.RUN_ID=WRD.RUN_ID AND WRHD.SENT_TO_STAGE_ID=WRSD.STAGE_ID
	AND WRHD.SENT_TO=WRSD.LOGIN_NAME	
	LEFT OUTER JOIN USER_MSTR UMT ON UMT.LOGIN_NAME=WRST.LOGIN_NAME
	LEFT OUTER JOIN USER_MSTR UMD ON UMD.LOGIN_NAME=WRSD.LOGIN_NAME
	LEFT OUTER JOIN DISCIPLINE_MSTR DMT ON DMT.DISPLN_CODE=UMT.DISPLN_CODE
	LEFT OUTER JOIN DISCIPLINE_MSTR DMD ON DMD.DISPLN_CODE=UMD.DISPLN_CODE

	WHERE DI.IDOC_ID IN (" + sSafeDocID + ") ORDER BY WD.TASK_ID,DI.IDOC_ID,SEQUENCE ASC";


                // A negative return is treated as failure, and sError carries the text shown to
                // the user.
                if (oTools.GetData(oTools.Native, aSQLMain, ref oDsNativeChecklistReport, ref sError) < 0)
                {
                    throw new Exception(sError);
                }

                if (oDsNativeChecklistReport != null && oDsNativeChecklistReport.Tables.Count > 0 && oDsNativeChecklistReport.Tables[0].Rows.Count > 0)
                {


                    // The columns are added before Clone, so that odsnew's schema already contains
                    // them when rows are copied across.
                    oDsNativeChecklistReport.Tables[0].Columns.Add(new DataColumn("CLOSED_DATE", typeof(System.DateTime)));
                    oDsNativeChecklistReport.Tables[0].Columns.Add(new DataColumn("CLOSED_DATE_DF", typeof(string)));
                    odsnew = oDsNativeChecklistReport.Clone();
                    DataRow odrnew = null;
                    foreach (DataRow odr in oDsNativeChecklistReport.Tables[0].Rows)
                    {
                        // A closing date is shown only when the stage's assignee is also the last
                        // editor of the routing entry and the status is 1 or 2.
                        if (odr["LOGIN_NAME"].ToString().Equals(odr["LAST_EDITED_BY"].ToString()))
                        {
                            if (odr["STATUS"] != null && odr["STATUS"] != DBNull.Value && odr["STATUS"].ToString() != "")
                            {
                                if (Convert.ToInt32(odr["STATUS"].ToString()) == 2 || Convert.ToInt32(odr["STATUS"].ToString()) == 1)
                                {
                                    odr["CLOSED_DATE_DF"] = odr["CLOSED_ON_DATE"].ToString();
                                }
                            }
                        }
                        // CONVERT style 113 ends in ":mmm" milliseconds, so cutting the last four
                        // characters leaves the time to the second. The same trim is applied to
                        // the sent, plan and completion strings.
                        if (odr["CLOSED_DATE_DF"] != DBNull.Value && odr["CLOSED_DATE_DF"].ToString().Length > 0) odr["CLOSED_DATE_DF"] = odr["CLOSED_DATE_DF"].ToString().Substring(0, odr["CLOSED_DATE_DF"].ToString().Length - 4);
                        if (odr["SENT_DATE_SQUAD_DF"] != DBNull.Value && odr["SENT_DATE_SQUAD_DF"].ToString().Length > 0) odr["SENT_DATE_SQUAD_DF"] = odr["SENT_DATE_SQUAD_DF"].ToString().Substring(0, odr["SENT_DATE_SQUAD_DF"].ToString().Length - 4);
                        if (odr["PLAN_DATE_DF"] != DBNull.Value && odr["PLAN_DATE_DF"].ToString().Length > 0) odr["PLAN_DATE_DF"] = odr["PLAN_DATE_DF"].ToString().Substring(0, odr["PLAN_DATE_DF"].ToString().Length - 4);
                        if (odr["COMP_DATE_DF"] != DBNull.Value && odr["COMP_DATE_DF"].ToString().Length > 0) odr["COMP_DATE_DF"] = odr["COMP_DATE_DF"].ToString().Substring(0, odr["COMP_DATE_DF"].ToString().Length - 4);
                        // A row whose ORDER_ID differs from the previous row's gets the order
                        // number, description and client filled in. Following rows of the same
                        // order leave them blank, so each order heads its group once.
                        if (!sorder_id.Equals(odr["ORDER_ID"].ToString()))
                        {
                            odrnew = odsnew.Tables[0].NewRow();
                            odrnew["ORDER_NO"] = odr["ORDER_NO"];
                            odrnew["ORDER_DESCRIPTION"] = odr["ORDER_DESCRIPTION"];
                            odrnew["CLIENT_NAME"] = odr["CLIENT_NAME"];
                            sorder_id = odr["ORDER_ID"].ToString();
                            odrnew["DOC_NO"] = odr["DOC_NO"];
                            odrnew["DOC_DESCRIPTION"] = odr["DOC_DESCRIPTION"]; odrnew["REV_NO_VALUE"] = odr["REV_NO_VALUE"];
                            odrnew["PLAN_DATE_DF"] = odr["PLAN_DATE_DF"];
                            odrnew["COMP_DATE_DF"] = odr["COMP_DATE_DF"]; odrnew["USER_NAME"] = odr["USER_NAME"];  odrnew["SEQUENCE"] = odr["SEQUENCE"];
                            odrnew["CLOSED_DATE_DF"] = odr["CLOSED_DATE_DF"];
                            odrnew["DISPLN_NAME"] = odr["DISPLN_NAME"]; odrnew["INITIAL"] = odr["INITIAL"]; odrnew["WS_ACTIVE_DATE"] = odr["WS_ACTIVE_DATE"]; odrnew["SENT_DATE_SQUAD_DF"] = odr["SENT_DATE_SQUAD_DF"]; odrnew["SQA_DOC_NO"] = odr["SQA_DOC_NO"]; odsnew.Tables[0].Rows.Add(odrnew); odsnew.AcceptChanges();
                        }
                        else
                        {
                            // Continuation row: the order fields are set to empty strings and
                            // TASK_ID to null, while the document, stage and date fields are
                            // copied as in the header row.
                            odrnew = odsnew.Tables[0].NewRow();
                            odrnew["ORDER_NO"] = "";
                            odrnew["ORDER_DESCRIPTION"] = "";
                            odrnew["CLIENT_NAME"] = "";
                            odrnew["TASK_ID"] = DBNull.Value;
                            odrnew["DOC_NO"] = odr["DOC_NO"];
                            odrnew["DOC_DESCRIPTION"] = odr["DOC_DESCRIPTION"]; odrnew["REV_NO_VALUE"] = odr["REV_NO_VALUE"];
                            odrnew["PLAN_DATE_DF"] = odr["PLAN_DATE_DF"];
                            odrnew["COMP_DATE_DF"] = odr["COMP_DATE_DF"]; odrnew["USER_NAME"] = odr["USER_NAME"];  odrnew["SEQUENCE"] = odr["SEQUENCE"];
                            odrnew["CLOSED_DATE_DF"] = odr["CLOSED_DATE_DF"];
                            odrnew["DISPLN_NAME"] = odr["DISPLN_NAME"]; odrnew["WS_ACTIVE_DATE"] = odr["WS_ACTIVE_DATE"]; odrnew["SENT_DATE_SQUAD_DF"] = odr["SENT_DATE_SQUAD_DF"]; odrnew["SQA_DOC_NO"] = odr["SQA_DOC_NO"]; odrnew["INITIAL"] = odr["INITIAL"];
                            odsnew.Tables[0].Rows.Add(odrnew);
                            odsnew.AcceptChanges();

                        }
                    }
                }
                // Also reached when the query returned no rows. In that case odsnew is still the
                // empty DataSet from the start, and the else branch reports that no data exists.
                if (odsnew != null && odsnew.Tables.Count > 0 && odsnew.Tables[0].Rows.Count > 0)
                {
                    try
                    {
                        if (sSortOrder.Length > 0)
                        {
                            string[] sArraySort = null; string sSortFormat = string.Empty;
                            // Names not present as columns are skipped, and the trailing comma is
                            // removed afterwards. When no name matches, that Substring call
                            // throws, and the empty catch leaves the table unsorted.
                            sArraySort = sSortOrder.Split(',');
                            foreach (string sFieldName in sArraySort)
                            {
                                if(odsnew.Tables[0].Columns.Contains(sFieldName))
                                sSortFormat += sFieldName + ",";
                            }
                            //last char is , remove the same
                            sSortFormat = sSortFormat.Substring(0, sSortFormat.Length - 1);
                            odsnew.Tables[0].DefaultView.Sort = sSortFormat.ToString();
                            DataTable dt = odsnew.Tables[0].DefaultView.ToTable();
                            // DefaultView.ToTable produces a new table in sorted order, so the
                            // DataSet is rebuilt around it.
                            odsnew = new DataSet();


                            odsnew.Tables.Add(dt);
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // VIEW_NAME and REPORT_TYPE are set only on the first row. This happens when
                    // the caller's table has a VIEW_NAME column.
                    odsnew.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                    odsnew.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                    if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                    {
                        odsnew.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                        odsnew.Tables[0].Rows[0]["REPORT_TYPE"] = 1;
                    }
                    // Without a template the rows are recorded with RecentItems and shown modally
                    // in frmSearchresults with mode 5. The form is disposed once the dialog
                    // closes.
                    if (iTemplate_ID <= 0)
                    {
                        RecentItems(odsnew, 5, 1);
                        frmSearchresults form_SearchResultsActiveObjects = new frmSearchresults(odsnew, ref oTools, 5);
                        form_SearchResultsActiveObjects.StartPosition = FormStartPosition.CenterScreen;
                        form_SearchResultsActiveObjects.ShowDialog();
                        form_SearchResultsActiveObjects.Dispose();
                    }
                    else
                    {

                        CustomReport objCustomReport = new CustomReport(ref oTools);
                        // When the report comes through the open-with route, the export is marked
                        // as such and told whether to produce PDF, copied from bIsPdf.
                        if (iComingFromOpenWith == 1)
						{
							objCustomReport.bIsOpenWith = true;
							if(bIsPdf==false)
							{
							objCustomReport.bIsPdf=false;
							}
							else
								objCustomReport.bIsPdf = true;
						}
						objCustomReport.MappingToExecl(odsnew, ref iTemplate_ID);
                    }          
                    
                }
                else
                {
                    // This message reaches the user through the catch block below, like every
                    // other error here.
                    throw new Exception("Such data does not exist.");
                }
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                aSQLMain = null;
            }
        }
    }
}

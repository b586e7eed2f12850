/*
 * Document-based report (REPORT_TYPE 2), the report kind that ShowReport calls and whose split file
 * the first commit lacks. The saved Report Type (DocumentBasedType) chooses between the documents of
 * the projects' tasks (CUSTOMREPORTS_VIEW, or DOCUMENT_ALL_REV for all or old revisions) and the
 * correspondence of the projects (the query of frmCorrespondanceReport). Each saved criterion narrows
 * the rows, Sort Order orders them, and they go to the result grid or into the view's template.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        // A document's workflow is open while a stage of its run is active, closed when it has runs but no active
        // stage; "open and closed" takes any document that has a run.
        private static readonly string WorkflowCriterion = "{0} IN (CASE WHEN EXISTS (SELECT 1 FROM WF_RUN WR INNER JOIN WF_RUN_STAGE_STATUS WRS ON WRS.RUN_ID = WR.RUN_ID AND WRS.STATUS = 0" +
            " WHERE WR.OBJECT_ID = DI.IDOC_ID AND WR.OBJECT_TYPE = 'DOC') THEN " + (int)DocumentReportWorkflowStatus.Open +
            " WHEN EXISTS (SELECT 1 FROM WF_RUN WR WHERE WR.OBJECT_ID = DI.IDOC_ID AND WR.OBJECT_TYPE = 'DOC') THEN " + (int)DocumentReportWorkflowStatus.Closed + " END," +
            " CASE WHEN EXISTS (SELECT 1 FROM WF_RUN WR WHERE WR.OBJECT_ID = DI.IDOC_ID AND WR.OBJECT_TYPE = 'DOC') THEN " + (int)DocumentReportWorkflowStatus.ClosedOpen + " END)";

        // The condition of each criterion that Configure New offers (RPT_PARM_DEF of REPORT_TYPE 2): "({0})" takes
        // the list of selected values, "LIKE {0}" a text, ">= {0}" / "<= {0}" a date. The criteria of both types
        // (IS_DOC_CORRES_PARM 0) read DOC_INFO DI, ORDER_MASTER OM and the tasks of the document; those of documents
        // (1) the view V, those of correspondence (2) DOC_CORRESPONDENCE DC: Configure New saves only the type's own.
        private static readonly Dictionary<int, string> DocumentCriteria = new Dictionary<int, string>
        {
            { (int)Parameter.ProjectID, "OM.ORDER_ID IN ({0})" },
            { (int)Parameter.DocGeno, "DI.GENO_KEY IN ({0})" },
            { (int)Parameter.AreaCodeID, "EXISTS (SELECT 1 FROM CUSTOMREPORTS_VIEW T WHERE T.IDOC_ID = DI.IDOC_ID AND T.ORD_AREA_ID IN ({0}))" },
            { (int)Parameter.DocumentOrigin, "EXISTS (SELECT 1 FROM CUSTOMREPORTS_VIEW T WHERE T.IDOC_ID = DI.IDOC_ID AND T.DOC_ORGIN_CODE IN ({0}))" },
            { (int)Parameter.OriginName, "EXISTS (SELECT 1 FROM CUSTOMREPORTS_VIEW T WHERE T.IDOC_ID = DI.IDOC_ID AND T.ORGIN_NAME_CODE IN ({0}))" },
            { (int)Parameter.WorkFlowStatus, WorkflowCriterion },
            { (int)Parameter.ApprovalRequirementCode, "V.APR_REQ_CODE_DOC IN ({0})" },
            { (int)Parameter.ApprovalStatusCode, "V.APP_STAT_CODE IN ({0})" },
            { (int)Parameter.DocumentStatus, "V.DOC_STATUS IN ({0})" },
            { (int)Parameter.LifeCycleStatus, "DI.LCS_CODE IN ({0})" },
            { (int)Parameter.DocumentDescription, "DI.DOC_DESCRIPTION LIKE {0}" },
            { (int)Parameter.Customer, "V.CLIENT_CODE IN ({0})" },
            { (int)Parameter.DocAttachmentMode, "{0} IN (" + (int)DocAttachmentMode.Alltypes + ", CASE WHEN DI.FILE_ID IS NULL THEN " + (int)DocAttachmentMode.Withoutphysicalfile + " ELSE " + (int)DocAttachmentMode.Withphysicalfile + " END)" },
            { (int)Parameter.FileName, "EXISTS (SELECT 1 FROM FILE_INDEX FI WHERE FI.FILE_ID = DI.FILE_ID AND FI.ORIGINAL_F_NAME LIKE {0})" },
            { (int)Parameter.SheetNumber, "DI.SHEET_NO LIKE {0}" },
            { (int)Parameter.RevisionNumber, "V.REV_NO_VALUE LIKE {0}" },
            { (int)Parameter.UserrevisionNumber, "V.USER_REV_NO_VALUE LIKE {0}" },
            { (int)Parameter.Lasteditedcheckinstart, "DI.LAST_EDITED_ON >= {0}" },
            { (int)Parameter.Lasteditedcheckinend, "DI.LAST_EDITED_ON <= {0}" },
            { (int)Parameter.LastReleasedBy, "V.APPROVED_BY_DOC IN ({0})" },
            { (int)Parameter.LastReleasedStart, "V.RELEASED_ON >= {0}" },
            { (int)Parameter.Lastreleasedend, "V.RELEASED_ON <= {0}" },
            { (int)Parameter.CreatedStart, "DI.CREATED_ON >= {0}" },
            { (int)Parameter.CreatedEnd, "DI.CREATED_ON <= {0}" },
            { (int)Parameter.ClientDocumentnumber, "V.CLIENT_DOC_NO_DOC LIKE {0}" },
            { (int)Parameter.VendorDocumentNumber, "V.VENDOR_DOC_NO_DOC LIKE {0}" },
            { (int)Parameter.CorrespondenceType, "{0} IN (2, DC.MAIL_DIRECTION)" },
            { (int)Parameter.Replyrequired, "{0} IN (N'Both', CASE DC.REPLY_REQUIRED WHEN 1 THEN N'Yes' WHEN 0 THEN N'No' END)" },
            { (int)Parameter.Replied, "{0} IN (N'Both', CASE WHEN DC.REPLAY_RECEIPT_DATE IS NULL THEN N'No' ELSE N'Yes' END)" },
            { (int)Parameter.Subject, "DC.MAIL_SUBJECT LIKE {0}" },
            { (int)Parameter.ExpectedReplyfrom, "DC.EXPECTED_REPLY_RECEIPT_DATE >= {0}" },
            { (int)Parameter.ExpectedReplyTo, "DC.EXPECTED_REPLY_RECEIPT_DATE <= {0}" },
            { (int)Parameter.LetterDatefrom, "DC.LETTER_DATE >= {0}" },
            { (int)Parameter.LetterdateTo, "DC.LETTER_DATE <= {0}" },
            { (int)Parameter.ActualReplyDatefrom, "DC.REPLAY_RECEIPT_DATE >= {0}" },
            { (int)Parameter.ActualReplydateTo, "DC.REPLAY_RECEIPT_DATE <= {0}" },
            { (int)Parameter.IssueDateFrom, "DC.CORR_ISSUE_DATE >= {0}" },
            { (int)Parameter.IssueDateTO, "DC.CORR_ISSUE_DATE <= {0}" },
            { (int)Parameter.ReplyToBeReceivedBy, "DC.REPLY_RECEIVED_BY IN ({0})" }
        };

        private void DocumentBasedReport(DataSet oDs, int iTemplate_ID)
        {
            DocumentBasedReport(oDs, iTemplate_ID, null);
        }

        private void DocumentBasedReport(DataSet oDs, int iTemplate_ID, string sReportNames)
        {
            DataSet oDsResult = null;
            if (CollectDocumentReport(oDs, ref oDsResult) != 1)
                return;
            if (iTemplate_ID > 0)
            {
                CustomReport oCustomReport = new CustomReport(ref oTools);
                if (iComingFromOpenWith == 1)
                {
                    oCustomReport.bIsOpenWith = true;
                    oCustomReport.bIsPdf = bIsPdf;
                }
                oCustomReport.MappingToExecl(oDsResult, ref iTemplate_ID);
            }
            else if (sReportNames == null)
                ShowInGrid(oDsResult);
            else
                ShowInGrid(oDsResult, sReportNames);
        }

        /// <summary>
        /// Fills oDsResult with the documents or the correspondence (by the saved Report Type) that the view's
        /// criteria select, in its Sort Order. Returns 1 when there are rows to show; otherwise tells the user why
        /// and returns -1.
        /// </summary>
        private int CollectDocumentReport(DataSet oDs, ref DataSet oDsResult)
        {
            string sErr = string.Empty;
            string sWhere = string.Empty;
            string sSort = string.Empty;
            string sSQL;
            bool bProject = false;
            int iType = (int)DocumentBasedType.Document;
            int iRevision = (int)DocumentReportRevisionType.ShowLatestRevision;
            Dictionary<string, object> oParameters = new Dictionary<string, object>();
            try
            {
                if (oDs == null || oDs.Tables.Count == 0)
                    return -1;
                foreach (DataRow dr in oDs.Tables[0].Select("PARM_ID=" + (int)Parameter.DocumntBasedRepType))
                    int.TryParse(dr["SELECTED_ID"].ToString(), out iType);
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    int iParm;
                    string sValue = dr["SELECTED_ID"].ToString().Trim();
                    if (!int.TryParse(dr["PARM_ID"].ToString(), out iParm) || sValue.Length == 0 || sValue.Equals("NULL"))
                        continue;
                    if (iParm == (int)Parameter.SortOrder)
                        sSort = sValue.Replace("'", "");
                    else if (iParm == (int)Parameter.SubmissionDetailsDocReport)
                        int.TryParse(sValue, out iRevision);
                    else if (DocumentCriteria.ContainsKey(iParm))
                        sWhere += " AND " + Criterion(DocumentCriteria[iParm], "@p" + iParm, sValue, oParameters);
                    bProject |= iParm == (int)Parameter.ProjectID;
                }
                if (!bProject)
                    throw new Exception("Please select at least one project");

                if (iType == (int)DocumentBasedType.Correspondence)
                {
                    // frmCorrespondanceReport's query of a project: the letters of the project and those of its tasks
                    string sSelect = "SELECT DLD.GENO_KEY,DLD.GENO_CORRES,GN.LEVEL_CODE,GN.LEVEL_DESCRIPTION,DI.IDOC_ID, DI.DOC_DESCRIPTION,DI.DOC_NO,DC.CORR_ID,DC.MAIL_SUBJECT,DC.EXPECTED_REPLY_RECEIPT_DATE, DC.REPLAY_RECEIPT_DATE, DC.CORR_ISSUE_DATE,DC.MAIL_DIRECTION,DC.LETTER_DATE, DC.REPLY_REQUIRED,OM.ORDER_NO,OM.ORDER_DESCRIPTION,DC.REPLY_RECEIVED_BY, DCD.PARENT_CORR_ID,case DC.MAIL_DIRECTION  when 1 then 'Outgoing' when 0 then 'Incoming' end as CORR_TYPE, case DC.REPLY_REQUIRED when 1 then 'Yes' when 0 then 'No' end as REPLAY ,GN.GENEALOGY_STRING ";
                    sSQL = sSelect + " FROM  DP_LEVEL_DOC DLD   LEFT OUTER JOIN GENEALOGY GN ON GN.GENO_KEY=DLD.GENO_KEY  LEFT OUTER JOIN DOC_INFO DI ON DI.GENO_KEY=GN.GENO_KEY  LEFT OUTER JOIN DOC_CORRESPONDENCE DC ON DC.IDOC_ID=DI.IDOC_ID  LEFT OUTER JOIN DOC_CORRESPONDENCE_DET DCD ON DCD.CORR_ID=DC.CORR_ID  LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID=DCD.OBJECT_ID AND DCD.OBJECT_TYPE=5 WHERE DLD.GENO_CORRES=1 AND DCD.CORR_ID IS NOT NULL " + sWhere +
                        " UNION " + sSelect + " from ORDER_MASTER OM LEFT JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID LEFT JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID LEFT JOIN DOC_CORRESPONDENCE_DET DCD on WD.TASK_ID=DCD.OBJECT_ID AND DCD.OBJECT_TYPE=1 LEFT OUTER JOIN DOC_CORRESPONDENCE DC ON DCD.CORR_ID=DC.CORR_ID  LEFT OUTER JOIN DOC_INFO DI ON DC.IDOC_ID=DI.IDOC_ID LEFT OUTER JOIN GENEALOGY GN ON GN.GENO_KEY=DI.GENO_KEY  left outer join DP_LEVEL_DOC DLD on DLD.GENO_KEY= GN.GENO_KEY WHERE DLD.GENO_CORRES=1 and DCD.CORR_ID is not null " + sWhere;
                }
                else
                {
                    // the documents linked to the projects' tasks, of the latest revision or (DOCUMENT_ALL_REV) of every or every older one
                    sSQL = "SELECT DISTINCT OM.ORDER_NO, OM.ORDER_DESCRIPTION, V.DOC_NO, DI.DOC_DESCRIPTION, DI.SHEET_NO, V.REV_NO_VALUE, V.USER_REV_NO_VALUE, V.DOC_STATUS," +
                        " V.AREA_CODE, V.AREA_DESCRIPTION, V.DOC_ORGIN_CODE, V.ORGIN_NAME_CODE, V.APR_REQ_CODE_DOC, V.APP_STAT_CODE, V.LIFE_STATUS_DESC," +
                        " V.GENEALOGY_STRING_DOC, DI.CREATED_ON, V.RELEASED_ON, V.IDOC_ID" +
                        " FROM " + (iRevision == (int)DocumentReportRevisionType.ShowLatestRevision ? "CUSTOMREPORTS_VIEW" : "DOCUMENT_ALL_REV") + " V" +
                        " INNER JOIN DOC_INFO DI ON DI.IDOC_ID = V.IDOC_ID LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID = V.ORDER_ID" +
                        (iRevision == (int)DocumentReportRevisionType.ShowoldRevision ? " WHERE V.INT_REV_NO < DI.INT_REV_NO" : " WHERE DI.IDOC_ID IS NOT NULL") + sWhere;
                }

                oDsResult = new DataSet();
                if (oTools.QueryWithParameters(sSQL, oParameters, ref oDsResult, ref sErr) != 1)
                    throw new Exception(sErr);
                if (oDsResult.Tables.Count == 0 || oDsResult.Tables[0].Rows.Count == 0)
                    throw new Exception("Such data does not exist.");
                if (sSort.Length > 0)
                {
                    oDsResult.Tables[0].DefaultView.Sort = sSort;
                    DataTable dt = oDsResult.Tables[0].DefaultView.ToTable();
                    oDsResult = new DataSet();
                    oDsResult.Tables.Add(dt);
                }
                oDsResult.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                oDsResult.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                {
                    oDsResult.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                    oDsResult.Tables[0].Rows[0]["REPORT_TYPE"] = 2;
                }
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
        }

        /// <summary>
        /// The criterion's condition with its saved value as parameters named from sName: a text for LIKE (matched
        /// anywhere), a date for a date bound, otherwise each value of the comma-separated list (quotes dropped).
        /// </summary>
        private static string Criterion(string sCondition, string sName, string sValue, Dictionary<string, object> oParameters)
        {
            if (sCondition.Contains("LIKE {0}"))
                oParameters.Add(sName, "%" + sValue + "%");
            else if (sCondition.Contains("= {0}"))
                oParameters.Add(sName, Convert.ToDateTime(sValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            else
            {
                List<string> sNames = new List<string>();
                foreach (string sItem in global::Search.SelectionList.ParseList(sValue))
                {
                    long lId;
                    sNames.Add(sName + "_" + sNames.Count);
                    oParameters.Add(sNames[sNames.Count - 1], long.TryParse(sItem, NumberStyles.Integer, CultureInfo.InvariantCulture, out lId) ? (object)lId : sItem);
                }
                sName = string.Join(",", sNames);
            }
            return string.Format(sCondition, sName);
        }
    }
}

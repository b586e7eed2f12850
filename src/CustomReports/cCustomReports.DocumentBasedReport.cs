/*
 * Document-based report (REPORT_TYPE 2), the report kind that ShowReport calls and whose split file
 * the first commit lacks. Like its siblings it reads the view's parameter rows, lists the documents
 * of the selected projects, and shows them in the result grid or maps them into the view's template.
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
        private void DocumentBasedReport(DataSet oDs, int iTemplate_ID)
        {
            DataSet oDsResult = null;
            if (CollectDocumentReport(oDs, ref oDsResult) != 1)
                return;
            if (!(iTemplate_ID > 0))
            {
                ShowInGrid(oDsResult);
            }
            else
            {
                DocumentReportToExcel(oDsResult, iTemplate_ID);
            }
        }

        private void DocumentBasedReport(DataSet oDs, int iTemplate_ID, string sReportNames)
        {
            DataSet oDsResult = null;
            if (CollectDocumentReport(oDs, ref oDsResult) != 1)
                return;
            if (!(iTemplate_ID > 0))
            {
                ShowInGrid(oDsResult, sReportNames);
            }
            else
            {
                DocumentReportToExcel(oDsResult, iTemplate_ID);
            }
        }

        private void DocumentReportToExcel(DataSet oDsResult, int iTemplate_ID)
        {
            CustomReport oCustomReport = new CustomReport(ref oTools);
            if (iComingFromOpenWith == 1)
            {
                oCustomReport.bIsOpenWith = true;
                oCustomReport.bIsPdf = bIsPdf;
            }
            oCustomReport.MappingToExecl(oDsResult, ref iTemplate_ID);
        }

        /// <summary>
        /// Reads the criteria rows (project 1, document genealogy 10, document description 51) and
        /// fills oDsResult with the matching documents. Returns 1 when there are rows to show;
        /// otherwise tells the user why and returns -1.
        /// </summary>
        private int CollectDocumentReport(DataSet oDs, ref DataSet oDsResult)
        {
            string sProject = string.Empty;
            string sDocGeno = string.Empty;
            string sDocDescription = string.Empty;
            string sErr = string.Empty;
            Dictionary<string, object> oParameters = new Dictionary<string, object>();
            try
            {
                if (oDs == null || oDs.Tables.Count == 0)
                    return -1;
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    if (dr["PARM_ID"].ToString().Length == 0 || dr["SELECTED_ID"].ToString().Equals("NULL") || dr["SELECTED_ID"].ToString().Length == 0)
                        continue;
                    switch (Convert.ToInt32(dr["PARM_ID"].ToString()))
                    {
                        case (int)Parameter.ProjectID:
                            sProject = IdParameters(dr["SELECTED_ID"].ToString(), "@project", oParameters);
                            break;
                        case (int)Parameter.DocGeno:
                            sDocGeno = IdParameters(dr["SELECTED_ID"].ToString(), "@geno", oParameters);
                            break;
                        case (int)Parameter.DocumentDescription:
                            sDocDescription = dr["SELECTED_ID"].ToString();
                            break;
                    }
                }
                if (sProject.Length == 0)
                    throw new Exception("Please select at least one project");

                string sSQL = "SELECT DI.IDOC_ID, OM.ORDER_NO, OM.ORDER_DESCRIPTION, GN.GENEALOGY_STRING, DI.DOC_NO, DI.SHEET_NO, DI.DOC_DESCRIPTION," +
                    " DI.REV_NO_VALUE, DI.USER_REV_NO_VALUE FROM DOC_INFO DI" +
                    " LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID = DI.ORDER_ID" +
                    " LEFT OUTER JOIN GENEALOGY GN ON GN.GENO_KEY = DI.GENO_KEY" +
                    " WHERE DI.ORDER_ID IN (" + sProject + ")";
                if (sDocGeno.Length > 0)
                    sSQL += " AND DI.GENO_KEY IN (" + sDocGeno + ")";
                if (sDocDescription.Length > 0)
                {
                    sSQL += " AND DI.DOC_DESCRIPTION LIKE @description";
                    oParameters.Add("@description", "%" + sDocDescription + "%");
                }
                sSQL += " ORDER BY OM.ORDER_NO, DI.DOC_NO";

                oDsResult = new DataSet();
                if (oTools.QueryWithParameters(sSQL, oParameters, ref oDsResult, ref sErr) != 1)
                    throw new Exception(sErr);
                if (oDsResult.Tables.Count == 0 || oDsResult.Tables[0].Rows.Count == 0)
                    throw new Exception("Such data does not exist.");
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
        /// Adds the ids of a comma-separated list as parameters sPrefix0, sPrefix1, ... and returns
        /// their names joined by commas for an IN list.
        /// </summary>
        private static string IdParameters(string sIds, string sPrefix, Dictionary<string, object> oParameters)
        {
            List<string> sNames = new List<string>();
            foreach (string sId in FormatObjectTypeIdList(sIds).Split(','))
            {
                if (sId.Length == 0)
                    continue;
                sNames.Add(sPrefix + sNames.Count);
                oParameters.Add(sNames[sNames.Count - 1], long.Parse(sId, CultureInfo.InvariantCulture));
            }
            return string.Join(",", sNames);
        }
    }
}

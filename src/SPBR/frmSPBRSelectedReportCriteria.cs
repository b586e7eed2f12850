/*
 * Shows the criteria of a stored-procedure report (one row per parameter: its name and selected
 * value) and runs it: cSPBRBizLogics.SwitchSP passes the criteria to the report's procedure, and
 * MappingToExecl writes the rows it returns into the report's template. The output is PDF when the
 * report is set to convert to PDF; on the "open with" path (bIsOpen false) the user picks Excel or
 * PDF here.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Reports.SPBR
{
    /// <summary>The criteria dialog of frmSelectedReportCriteria for a stored-procedure report.</summary>
    public class frmSPBRSelectedReportCriteria : CustomReports.frmSelectedReportCriteria
    {
        /// <summary>roDs: criteria rows of the report (CONFIG_REPORT_ID, SP_NAME, REPORT_TEMPLATE_ID, PARAM_ID, PARAM_NAME, SELECTED_ID, SELECTED_VALUE, IS_CONVERT_TO_PDF, ...).</summary>
        public frmSPBRSelectedReportCriteria(ref Shared.Tools roTools, ref DataSet roDs, ref bool rbIsOpen, string rsReportName)
            : base(ref roTools, ref roDs, ref rbIsOpen, rsReportName)
        {
            sKeyField = "PARAM_ID";
            tlcParmName.FieldName = "PARAM_NAME";
            Name = "frmSPBRSelectedReportCriteria";
        }

        /// <summary>
        /// Runs the procedure with the criteria and maps its rows into the template; the output
        /// format goes to MappingToExecl as the OUTPUT_FORMAT column of the rows (1 = PDF).
        /// </summary>
        protected override void RunReport()
        {
            string sErr = string.Empty;
            int iOutputFormat = 0;
            DataSet oDsResults = new DataSet();
            cSPBRBizLogics oBizLogics = new cSPBRBizLogics(ref oTools);
            if (oDs == null || oDs.Tables.Count == 0 || oDs.Tables[0].Rows.Count == 0)
                throw new Exception("There are no criteria for this report.");
            int iTemplateID = Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TEMPLATE_ID"].ToString());
            if (!bIsOpen)
                iOutputFormat = rdoPdf.Checked ? 1 : 0;
            else if (oDs.Tables[0].Columns.Contains("IS_CONVERT_TO_PDF") && oDs.Tables[0].Rows[0]["IS_CONVERT_TO_PDF"].ToString().Length > 0)
                iOutputFormat = Convert.ToInt32(oDs.Tables[0].Rows[0]["IS_CONVERT_TO_PDF"].ToString());

            Cursor.Current = Cursors.WaitCursor;
            if (oBizLogics.SwitchSP(oDs, ref oDsResults, ref sErr) != 1)
                throw new Exception("Failed to generate the report." + (sErr.Length > 0 ? "\n\n" + sErr : string.Empty));
            if (oDsResults == null || oDsResults.Tables.Count == 0 || oDsResults.Tables[0].Rows.Count == 0)
                throw new Exception("There is no result available for the specified criteria.");

            if (!oDsResults.Tables[0].Columns.Contains("OUTPUT_FORMAT"))
                oDsResults.Tables[0].Columns.Add("OUTPUT_FORMAT", typeof(int));
            foreach (DataRow oDr in oDsResults.Tables[0].Rows)
                oDr["OUTPUT_FORMAT"] = iOutputFormat;
            oDsResults.AcceptChanges();

            oBizLogics.MappingToExecl(oDsResults, iTemplateID);
        }
    }
}

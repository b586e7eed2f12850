using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Shared;

namespace Masters
{
    /// <summary>
    /// Sets up a new template of the stored-procedure based reports: SPR_RPT_TEMPLATE_HDR (name, procedure,
    /// template file, whether rows are inserted) and its SPR_RPT_TEMPLATE_DTLS rows. Template names are unique.
    /// </summary>
    public class frmConfigurableReportTemplateMapping : frmTemplateMapping
    {
        private ComboBox cboProcedure;
        private CheckBox chkInsertNewRow;

        public frmConfigurableReportTemplateMapping(ref Tools oTools)
            : base(ref oTools, "Configurable Report Template", new[] { "FIELD_NAME", "FIELD_TITLE", "SHEET_NAME", "TARGET_LOCATION", "DETAILS_SECTION" },
                new[] { "Field Name", "Field Title", "Sheet", "Target Cell", "Details Section" })
        {
            Label lblProcedure = new Label { Text = "Procedure", Location = new Point(0, 6), AutoSize = true };
            cboProcedure = new ComboBox { Name = "cboProcedure", Location = new Point(102, 3), Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };
            chkInsertNewRow = new CheckBox { Name = "chkInsertNewRow", Text = "Insert a new row per record", Location = new Point(372, 5), AutoSize = true };
            pnlExtra.Controls.AddRange(new Control[] { lblProcedure, cboProcedure, chkInsertNewRow });
            Load += frmConfigurableReportTemplateMapping_Load;
        }

        private void frmConfigurableReportTemplateMapping_Load(object sender, EventArgs e)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            if (oTools.GetData(oTools.Native, new[] { "*,SELECT SP_ID, SP_NAME FROM SPR_SP_DETAILS ORDER BY SP_NAME" }, ref oDs, ref sErr) != 1)
            {
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            cboProcedure.DisplayMember = "SP_NAME";
            cboProcedure.ValueMember = "SP_ID";
            cboProcedure.DataSource = oDs.Tables[0];
        }

        protected override Shared.NucleusEnumerators.Document.DocumentType FileType
        {
            get { return Shared.NucleusEnumerators.Document.DocumentType.Reports; }
        }

        protected override string CheckName(string sName)
        {
            if (cboProcedure.SelectedValue == null)
                return "Choose the procedure of the report.";
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            if (oTools.GetData(oTools.Native, new[] { "*,SELECT COUNT(*) AS N FROM SPR_RPT_TEMPLATE_HDR WHERE REPORT_TEMPLATE_NAME = N'" + oTools.CompileSQL(sName) + "'" },
                ref oDs, ref sErr) != 1)
                return sErr;
            return Convert.ToInt32(oDs.Tables[0].Rows[0]["N"]) > 0 ? "A template named '" + sName + "' already exists." : string.Empty;
        }

        protected override string[] SaveTemplate(string sName, int iFileId, List<DataRow> oRows)
        {
            List<string> oSql = new List<string>();
            oSql.Add("INSERT INTO SPR_RPT_TEMPLATE_HDR (REPORT_TEMPLATE_ID, REPORT_TEMPLATE_NAME, SP_ID, TEMPLATE_FILE_ID, INSERT_NEW_ROW) SELECT ISNULL(MAX(REPORT_TEMPLATE_ID), 0) + 1, N'"
                + oTools.CompileSQL(sName) + "', " + Convert.ToInt32(cboProcedure.SelectedValue) + ", " + iFileId + ", " + (chkInsertNewRow.Checked ? 1 : 0) + " FROM SPR_RPT_TEMPLATE_HDR");
            foreach (DataRow oDr in oRows)
                oSql.Add("INSERT INTO SPR_RPT_TEMPLATE_DTLS (REPORT_TEMPLATE_ID, FIELD_NAME, FIELD_TITLE, SHEET_NAME, TARGET_LOCATION, DETAILS_SECTION) SELECT REPORT_TEMPLATE_ID, "
                    + SqlText(oDr, "FIELD_NAME") + ", " + SqlText(oDr, "FIELD_TITLE") + ", " + SqlText(oDr, "SHEET_NAME") + ", " + SqlText(oDr, "TARGET_LOCATION") + ", "
                    + SqlText(oDr, "DETAILS_SECTION") + " FROM SPR_RPT_TEMPLATE_HDR WHERE TEMPLATE_FILE_ID = " + iFileId);
            return oSql.ToArray();
        }
    }
}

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
            if (oTools.QueryWithParameters("SELECT COUNT(*) AS N FROM SPR_RPT_TEMPLATE_HDR WHERE REPORT_TEMPLATE_NAME = @name",
                new Dictionary<string, object> { { "@name", sName } }, ref oDs, ref sErr) != 1)
                return sErr;
            return Convert.ToInt32(oDs.Tables[0].Rows[0]["N"]) > 0 ? "A template named '" + sName + "' already exists." : string.Empty;
        }

        protected override string KeyColumn { get { return "REPORT_TEMPLATE_ID"; } }

        protected override string MappingTable { get { return "SPR_RPT_TEMPLATE_DTLS"; } }

        protected override DataTable HeaderRow(int iTemplateId, string sName, int iFileId)
        {
            DataTable oDt = new DataTable("SPR_RPT_TEMPLATE_HDR");
            oDt.Columns.Add("REPORT_TEMPLATE_ID", typeof(int));
            oDt.Columns.Add("REPORT_TEMPLATE_NAME", typeof(string));
            oDt.Columns.Add("SP_ID", typeof(int));
            oDt.Columns.Add("TEMPLATE_FILE_ID", typeof(int));
            oDt.Columns.Add("INSERT_NEW_ROW", typeof(int));
            oDt.Rows.Add(iTemplateId, sName, Convert.ToInt32(cboProcedure.SelectedValue), iFileId, chkInsertNewRow.Checked ? 1 : 0);
            return oDt;
        }
    }
}

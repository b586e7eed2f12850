/*
 * Members of frmConfigureReport that its callers use and no part declared: the project button's
 * handler wired by the designer, the constructors that frmOpenView and frmSelectedReports call, and
 * the saved name and template that frmOpenView reads back after the dialog closes.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Reports
{
    public partial class frmConfigureReport
    {
        /// <summary>
        /// Name of the view as saved; empty until the dialog is closed with OK.
        /// </summary>
        public string ReportName = string.Empty;
        /// <summary>
        /// Template name of the view as saved.
        /// </summary>
        public object TemplateName = string.Empty;

        /// <summary>
        /// Opens the view whose parameter rows are in oDsView (VIEW_ID of its first row).
        /// </summary>
        public frmConfigureReport(ref Shared.Tools roTools, DataSet oDsView, ref bool bIsOpened, int iReportType)
        {
            this.InitializeComponent();
            oTools = roTools;
            if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[0].Rows.Count > 0 && oDsView.Tables[0].Columns.Contains("VIEW_ID"))
                int.TryParse(oDsView.Tables[0].Rows[0]["VIEW_ID"].ToString(), out iViewID);
            oDrReport = NewReportRow();
            this.FormClosed += new FormClosedEventHandler(frmConfigureReport_FormClosed);
        }

        /// <summary>
        /// Opens the dialog for a new view.
        /// </summary>
        public frmConfigureReport(ref int iReportType, ref Shared.Tools roTools)
        {
            this.InitializeComponent();
            oTools = roTools;
            iViewID = 0;
            oDrReport = NewReportRow();
            this.FormClosed += new FormClosedEventHandler(frmConfigureReport_FormClosed);
        }

        /// <summary>
        /// A detached row with the main list's columns, which Save fills in as it does for the row
        /// of the main window.
        /// </summary>
        private static DataRow NewReportRow()
        {
            DataTable oDt = new DataTable("RPT_VIEW");
            foreach (string sCol in new string[] { "VIEW_ID", "VIEW_NAME", "VIEW_DES", "MODE", "TEMPLATE_ID", "CREATED_BY", "CREATED_ON",
                "LAST_EDITED_ON", "REPORT_ORGIN", "REPORT_ORGIN_DESC", "OUTPUT_FORMAT", "REPORT_CAT_ID", "CATEGORY_DESCR", "REPORT_TYPE_ID",
                "RDL_FILE_ID", "RDL_FILE_NAME", "TABLE_VIEW_NAME", "FILTER_CRITERIA", "FILTER_CRITERIA_ORG", "IMG_FILE_ID", "IMG_FILE_NAME" })
            {
                oDt.Columns.Add(sCol, typeof(object));
            }
            return oDt.NewRow();
        }

        private void frmConfigureReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                ReportName = this.txtName.Text;
                TemplateName = this.txtReportTemplate.Text;
            }
        }

        private void btnProject_Click(object sender, EventArgs e)
        {
            try
            {
                SelectProject();
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "btnProject_Click", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}

using System;
using System.Data;
using System.Windows.Forms;
using Shared;

namespace Search
{
    /// <summary>
    /// Picks one custom report template (REPORT_TEMPLATE_MASTER). After OK, oDsLocal holds one table with the
    /// chosen TEMPLATE_ID, TEMPLATE_NAME and TEMPLATE_FILE_ID; after Cancel it is the DataSet given.
    /// </summary>
    public class frmSelectReportTemplate : frmSelectList
    {
        public frmSelectReportTemplate(ref Tools oTools, ref DataSet oDsLocal)
            : base("Select Report Template", LoadTemplates(oTools), "TEMPLATE_ID", new[] { "TEMPLATE_NAME" }, new[] { "Template" },
                true, null, true)
        {
            this.oDsLocal = oDsLocal;
        }

        public DataSet oDsLocal { get; set; }

        private static DataTable LoadTemplates(Tools oTools)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            string[] sSQL = { "*,SELECT TEMPLATE_ID, TEMPLATE_NAME, TEMPLATE_FILE_ID FROM REPORT_TEMPLATE_MASTER ORDER BY TEMPLATE_NAME" };
            if (oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr) != 1)
                throw new Exception(sErr);
            return oDs.Tables[0];
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK && SelectedRows.Count > 0)
            {
                oDsLocal = new DataSet();
                oDsLocal.Tables.Add(SelectedTable());
            }
            base.OnFormClosed(e);
        }
    }
}

using System;
using System.Data;
using System.Windows.Forms;
using Shared;

namespace Search
{
    /// <summary>
    /// Picks the table or view a hybrid report reads: the ones whose fields are set up in
    /// REPORT_TABLE_VIEW_FIELDS. After OK, sView is its name.
    /// </summary>
    public class frmTableViewsSelection : frmSelectList
    {
        public frmTableViewsSelection(ref Tools oTools)
            : base("Select Table / View", LoadViews(oTools), "TABLE_VIEW", new[] { "TABLE_VIEW" }, new[] { "Table / View" }, true, null, true)
        {
        }

        public string sView { get; set; } = string.Empty;

        private static DataTable LoadViews(Tools oTools)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            string[] sSQL = { "*,SELECT DISTINCT TABLE_VIEW FROM REPORT_TABLE_VIEW_FIELDS ORDER BY TABLE_VIEW" };
            if (oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr) != 1)
                throw new Exception(sErr);
            return oDs.Tables[0];
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK && SelectedRows.Count > 0)
                sView = SelectedRows[0]["TABLE_VIEW"].ToString();
            base.OnFormClosed(e);
        }
    }
}

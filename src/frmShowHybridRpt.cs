/*
 * Shows the saved rows of a recent hybrid report (a report on a table or view with a filter) in a
 * read-only grid; the title is the report's VIEW_NAME from REPORT_CONFIG_VIEW.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Shared;

namespace Reports
{
    /// <summary>
    /// The constructor only stores the helper, the rows and the report id. The Load handler looks
    /// up the title, then builds one column per data column.
    /// </summary>
    public class frmShowHybridRpt : System.Windows.Forms.Form
    {
        private Tools oTools;
        private DataSet oDsReport = null;
        private int iReportId = -1;
        private DevExpress.XtraGrid.GridControl grdReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReport;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// iReportId is the VIEW_ID looked up in REPORT_CONFIG_VIEW for the title.
        /// </summary>
        public frmShowHybridRpt(ref Tools roTools, DataSet oDs, int iReportId)
        {
            InitializeComponent();
            oTools = roTools;
            oDsReport = oDs;
            this.iReportId = iReportId;
        }

        private void frmShowHybridRpt_Load(object sender, EventArgs e)
        {
            string sErrMsg = string.Empty;
            DataSet oDsView = new DataSet();
            List<DevExpress.XtraGrid.Columns.GridColumn> oColumns = new List<DevExpress.XtraGrid.Columns.GridColumn>();
            try
            {
                // Any result other than 1 throws with the returned error text, so a failed title
                // query also leaves the rows unbound. The id goes in as a parameter, not as SQL
                // text.
                if (oTools.QueryWithParameters("SELECT VIEW_NAME FROM REPORT_CONFIG_VIEW WHERE VIEW_ID = @viewId",
                                               new Dictionary<string, object> { { "@viewId", iReportId } }, ref oDsView, ref sErrMsg) != 1)
                    throw new Exception(sErrMsg);
                // With no matching view, the designer title "Hybrid Report" stays.
                if (oDsView.Tables.Count > 0 && oDsView.Tables[0].Rows.Count > 0)
                    this.Text = oDsView.Tables[0].Rows[0]["VIEW_NAME"].ToString();

                // Without a table the grid stays empty.
                if (oDsReport == null || oDsReport.Tables.Count == 0) return;
                gvReport.Columns.Clear();
                foreach (DataColumn oDc in oDsReport.Tables[0].Columns)
                {
                    // The name a recent report is saved under (CustomReport.ViewHybridReport), not a column of the report.
                    if (oDc.ColumnName == "VIEW_NAME") continue;
                    DevExpress.XtraGrid.Columns.GridColumn oColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                    oColumn.FieldName = oDc.ColumnName;
                    oColumn.Name = "gc" + oDc.Ordinal;
                    // Headings are the raw column names; this form takes no caption list.
                    oColumn.Caption = oDc.ColumnName;
                    oColumn.OptionsColumn.AllowEdit = false;
                    oColumns.Add(oColumn);
                }
                gvReport.Columns.AddRange(oColumns.ToArray());
                // The loop counts only the kept columns, so positions run 0, 1, 2 … in table order
                // with no gap where VIEW_NAME was skipped.
                for (int i = 0; i < oColumns.Count; i++)
                {
                    oColumns[i].Visible = true;
                    oColumns[i].VisibleIndex = i;
                }
                grdReport.DataSource = oDsReport.Tables[0];
            }
            catch (Exception ex)
            {
                // Logging has its own try, so the warning still shows if logging fails.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmShowHybridRpt_Load", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Same layout as the search result grid: fixed column widths with sideways scrolling, a
        /// bottom panel holding only Close, and Esc mapped to Close.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdReport = new DevExpress.XtraGrid.GridControl();
            this.gvReport = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdReport
            // 
            this.grdReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdReport.MainView = this.gvReport;
            this.grdReport.Name = "grdReport";
            this.grdReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvReport });
            // 
            // gvReport
            // 
            this.gvReport.GridControl = this.grdReport;
            this.gvReport.Name = "gvReport";
            this.gvReport.OptionsBehavior.Editable = false;
            this.gvReport.OptionsView.ColumnAutoWidth = false;
            this.gvReport.OptionsView.ShowGroupPanel = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Size = new System.Drawing.Size(790, 40);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(692, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 24);
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmShowHybridRpt
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(790, 480);
            this.Controls.Add(this.grdReport);
            this.Controls.Add(this.pnlButtons);
            this.MinimizeBox = false;
            this.Name = "frmShowHybridRpt";
            this.ShowInTaskbar = false;
            this.Text = "Hybrid Report";
            this.Load += new System.EventHandler(this.frmShowHybridRpt_Load);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

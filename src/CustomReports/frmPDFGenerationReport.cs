/*
 * PDF generation log of the current login: the reports generated as PDF files, which are kept as
 * recent reports of the PdfMaster kind (RECENT_REPORTS, with the file's name from FILE_INDEX),
 * newest first. Refresh reads the list again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Reports.CustomReports
{
    public class frmPDFGenerationReport : System.Windows.Forms.Form
    {
        /// <summary>
        /// The same Tools object the caller passed in is used here to run the query, write the
        /// error log and supply the message box title.
        /// </summary>
        private Shared.Tools oTools = null;
        private DevExpress.XtraGrid.GridControl grdPDFLog;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPDFLog;
        private DevExpress.XtraGrid.Columns.GridColumn gcReportName;
        private DevExpress.XtraGrid.Columns.GridColumn gcFileName;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.ComponentModel.IContainer components = null;

        public frmPDFGenerationReport(ref Shared.Tools roTools)
        {
            oTools = roTools;
            InitializeComponent();
        }

        private void frmPDFGenerationReport_Load(object sender, EventArgs e)
        {
            FillData();
        }

        /// <summary>
        /// Called on Load and again from Refresh. It returns 1 once the grid is bound, or -1 after
        /// the error has been logged and shown as a warning.
        /// </summary>
        private int FillData()
        {
            string sErrMsg = string.Empty;
            DataSet oDsLog = new DataSet();
            try
            {
                // The LEFT OUTER JOIN keeps reports that have no matching FILE_INDEX row, and
                // their File cell is then empty. The login and report kind go in as query
                // parameters rather than as text in the SQL.
                if (oTools.QueryWithParameters("SELECT RR.ID, RR.RECENT_NAME, FI.ORIGINAL_F_NAME FROM RECENT_REPORTS RR " +
                                               "LEFT OUTER JOIN FILE_INDEX FI ON FI.FILE_ID = RR.FILE_ID " +
                                               "WHERE RR.CREATED_BY = @login AND RR.REPORT_TYPE = @type ORDER BY RR.ID DESC",
                                               new Dictionary<string, object> { { "@login", oTools.LoginName }, { "@type", (int)Shared.Enumerators.Reports.PdfMaster } },
                                               ref oDsLog, ref sErrMsg) != 1)
                    throw new Exception(sErrMsg);
                // If the query returns no table, the grid keeps its earlier data source, so a
                // Refresh in that case leaves the old list on screen.
                if (oDsLog.Tables.Count > 0)
                    grdPDFLog.DataSource = oDsLog.Tables[0];
                return 1;
            }
            catch (Exception ex)
            {
                // Logging has its own empty catch, so a failure while logging cannot stop the
                // warning from being shown.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "FillData", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            FillData();
        }

        private void tsbClose_Click(object sender, EventArgs e)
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
        /// The columns bind by FieldName to RECENT_NAME and ORIGINAL_F_NAME. The selected ID has no
        /// column, and the view is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdPDFLog = new DevExpress.XtraGrid.GridControl();
            this.gvPDFLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcReportName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdPDFLog
            // 
            this.grdPDFLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPDFLog.MainView = this.gvPDFLog;
            this.grdPDFLog.Name = "grdPDFLog";
            this.grdPDFLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvPDFLog });
            // 
            // gvPDFLog
            // 
            this.gvPDFLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.gcReportName, this.gcFileName });
            this.gvPDFLog.GridControl = this.grdPDFLog;
            this.gvPDFLog.Name = "gvPDFLog";
            this.gvPDFLog.OptionsBehavior.Editable = false;
            this.gvPDFLog.OptionsView.ShowGroupPanel = false;
            // 
            // gcReportName
            // 
            this.gcReportName.Caption = "Report";
            this.gcReportName.FieldName = "RECENT_NAME";
            this.gcReportName.Name = "gcReportName";
            this.gcReportName.OptionsColumn.AllowEdit = false;
            this.gcReportName.Visible = true;
            this.gcReportName.VisibleIndex = 0;
            this.gcReportName.Width = 300;
            // 
            // gcFileName
            // 
            this.gcFileName.Caption = "File";
            this.gcFileName.FieldName = "ORIGINAL_F_NAME";
            this.gcFileName.Name = "gcFileName";
            this.gcFileName.OptionsColumn.AllowEdit = false;
            this.gcFileName.Visible = true;
            this.gcFileName.VisibleIndex = 1;
            this.gcFileName.Width = 300;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbRefresh, this.tsbClose });
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Text = "Refresh";
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // tsbClose
            // 
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Text = "Close";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // frmPDFGenerationReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.grdPDFLog);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmPDFGenerationReport";
            this.Text = "PDF Generation Report";
            this.Load += new System.EventHandler(this.frmPDFGenerationReport_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

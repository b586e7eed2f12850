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
    public class frmSPBRSelectedReportCriteria : System.Windows.Forms.Form
    {
        private Shared.Tools oTools = null;
        /// <summary>Criteria rows of the report (CONFIG_REPORT_ID, SP_NAME, REPORT_TEMPLATE_ID, PARAM_ID, PARAM_NAME, SELECTED_ID, SELECTED_VALUE, IS_CONVERT_TO_PDF, ...).</summary>
        private DataSet oDs = null;
        private bool bIsOpen = true;
        private string sReportName = string.Empty;
        private DevExpress.XtraTreeList.TreeList xtlCriteria;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParamName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSelectedValue;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.RadioButton rdoExcel;
        private System.Windows.Forms.RadioButton rdoPdf;
        private System.Windows.Forms.Button btnShowReport;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        public frmSPBRSelectedReportCriteria(ref Shared.Tools roTools, ref DataSet roDs, ref bool rbIsOpen, string rsReportName)
        {
            InitializeComponent();
            oTools = roTools;
            oDs = roDs;
            bIsOpen = rbIsOpen;
            sReportName = rsReportName;
        }

        private void frmSPBRSelectedReportCriteria_Load(object sender, EventArgs e)
        {
            try
            {
                if (sReportName.Length > 0) this.Text = sReportName;
                rdoExcel.Visible = !bIsOpen;
                rdoPdf.Visible = !bIsOpen;
                if (oDs != null && oDs.Tables.Count > 0)
                {
                    xtlCriteria.KeyFieldName = "PARAM_ID";
                    xtlCriteria.DataSource = oDs.Tables[0].DefaultView;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmSPBRSelectedReportCriteria_Load", this.Name, "Reports"); }
                catch { }
            }
        }

        /// <summary>
        /// Runs the procedure with the criteria and maps its rows into the template; the output
        /// format goes to MappingToExecl as the OUTPUT_FORMAT column of the rows (1 = PDF).
        /// </summary>
        private void btnShowReport_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            int iTemplateID = -1;
            int iOutputFormat = 0;
            DataSet oDsResults = new DataSet();
            cSPBRBizLogics oBizLogics = new cSPBRBizLogics(ref oTools);
            try
            {
                if (oDs == null || oDs.Tables.Count == 0 || oDs.Tables[0].Rows.Count == 0)
                    throw new Exception("There are no criteria for this report.");
                iTemplateID = Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TEMPLATE_ID"].ToString());
                if (bIsOpen)
                {
                    if (oDs.Tables[0].Columns.Contains("IS_CONVERT_TO_PDF") && oDs.Tables[0].Rows[0]["IS_CONVERT_TO_PDF"].ToString().Length > 0)
                        iOutputFormat = Convert.ToInt32(oDs.Tables[0].Rows[0]["IS_CONVERT_TO_PDF"].ToString());
                }
                else
                {
                    iOutputFormat = rdoPdf.Checked ? 1 : 0;
                }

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
                Cursor.Current = Cursors.Default;
                Close();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnShowReport_Click", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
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

        private void InitializeComponent()
        {
            this.xtlCriteria = new DevExpress.XtraTreeList.TreeList();
            this.tlcParamName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSelectedValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.rdoExcel = new System.Windows.Forms.RadioButton();
            this.rdoPdf = new System.Windows.Forms.RadioButton();
            this.btnShowReport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtlCriteria
            // 
            this.xtlCriteria.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcParamName, this.tlcSelectedValue });
            this.xtlCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtlCriteria.Name = "xtlCriteria";
            this.xtlCriteria.OptionsBehavior.Editable = false;
            this.xtlCriteria.OptionsMenu.EnableColumnMenu = false;
            this.xtlCriteria.OptionsMenu.EnableFooterMenu = false;
            this.xtlCriteria.OptionsView.ShowRoot = false;
            // 
            // tlcParamName
            // 
            this.tlcParamName.Caption = "Criteria";
            this.tlcParamName.FieldName = "PARAM_NAME";
            this.tlcParamName.Name = "tlcParamName";
            this.tlcParamName.OptionsColumn.AllowEdit = false;
            this.tlcParamName.VisibleIndex = 0;
            this.tlcParamName.Width = 200;
            // 
            // tlcSelectedValue
            // 
            this.tlcSelectedValue.Caption = "Selected Value";
            this.tlcSelectedValue.FieldName = "SELECTED_VALUE";
            this.tlcSelectedValue.Name = "tlcSelectedValue";
            this.tlcSelectedValue.OptionsColumn.AllowEdit = false;
            this.tlcSelectedValue.VisibleIndex = 1;
            this.tlcSelectedValue.Width = 300;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.rdoExcel);
            this.pnlButtons.Controls.Add(this.rdoPdf);
            this.pnlButtons.Controls.Add(this.btnShowReport);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Height = 40;
            this.pnlButtons.Name = "pnlButtons";
            // 
            // rdoExcel
            // 
            this.rdoExcel.Checked = true;
            this.rdoExcel.Location = new System.Drawing.Point(8, 10);
            this.rdoExcel.Name = "rdoExcel";
            this.rdoExcel.Size = new System.Drawing.Size(70, 20);
            this.rdoExcel.Text = "Excel";
            // 
            // rdoPdf
            // 
            this.rdoPdf.Location = new System.Drawing.Point(84, 10);
            this.rdoPdf.Name = "rdoPdf";
            this.rdoPdf.Size = new System.Drawing.Size(70, 20);
            this.rdoPdf.Text = "PDF";
            // 
            // btnShowReport
            // 
            this.btnShowReport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnShowReport.Location = new System.Drawing.Point(306, 8);
            this.btnShowReport.Name = "btnShowReport";
            this.btnShowReport.Size = new System.Drawing.Size(100, 24);
            this.btnShowReport.Text = "Show Report";
            this.btnShowReport.UseVisualStyleBackColor = true;
            this.btnShowReport.Click += new System.EventHandler(this.btnShowReport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(412, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSPBRSelectedReportCriteria
            // 
            this.AcceptButton = this.btnShowReport;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(510, 320);
            this.Controls.Add(this.xtlCriteria);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSPBRSelectedReportCriteria";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selected Report Criteria";
            this.Load += new System.EventHandler(this.frmSPBRSelectedReportCriteria_Load);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

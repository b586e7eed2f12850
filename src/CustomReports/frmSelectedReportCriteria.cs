/*
 * Shows the saved criteria of a report (one row per parameter: its name and the selected value)
 * before the report runs. Show Report hands the parameter rows to cCustomReports.ShowReport, which
 * runs the report kind of their REPORT_TYPE with the view's template. On the "open with" path
 * (bIsOpen false) the user picks Excel or PDF output, which cCustomReports passes on to the
 * template output.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Reports.CustomReports
{
    public class frmSelectedReportCriteria : System.Windows.Forms.Form
    {
        protected Shared.Tools oTools = null;
        /// <summary>Parameter rows of the view (PARM_ID, PARM_NAME, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE, TEMPLATE_ID).</summary>
        protected DataSet oDs = null;
        /// <summary>False on the "open with" path, where the output format is chosen here.</summary>
        protected bool bIsOpen = true;
        /// <summary>
        /// When this is empty, the title keeps its designer text and ShowReport is called without a
        /// name.
        /// </summary>
        private string sReportName = string.Empty;
        private DevExpress.XtraTreeList.TreeList xtlCriteria;
        protected DevExpress.XtraTreeList.Columns.TreeListColumn tlcParmName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSelectedValue;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.RadioButton rdoExcel;
        protected System.Windows.Forms.RadioButton rdoPdf;
        /// <summary>The key column of the criteria rows.</summary>
        protected string sKeyField = "PARM_ID";
        private System.Windows.Forms.Button btnShowReport;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent runs before the fields are set, which is harmless because they are
        /// first read in Load. roDs is a reference to the caller's DataSet, so RunReport works on
        /// those same rows.
        /// </summary>
        public frmSelectedReportCriteria(ref Shared.Tools roTools, ref DataSet roDs, ref bool rbIsOpen, string rsReportName)
        {
            InitializeComponent();
            oTools = roTools;
            oDs = roDs;
            bIsOpen = rbIsOpen;
            sReportName = rsReportName;
        }

        /// <summary>From a desktop shortcut: the report opens as with Open.</summary>
        public frmSelectedReportCriteria(ref Shared.Tools roTools, ref DataSet roDs, bool rbIsDeskTop, string rsReportName)
        {
            InitializeComponent();
            oTools = roTools;
            oDs = roDs;
            // Because bIsOpen is forced to true, the format radio buttons stay hidden and
            // RunReport sets none of the open-with flags.
            bIsOpen = true;
            sReportName = rsReportName;
        }

        private void frmSelectedReportCriteria_Load(object sender, EventArgs e)
        {
            try
            {
                if (sReportName.Length > 0) this.Text = sReportName;
                // The format choice is shown only on the open-with path.
                rdoExcel.Visible = !bIsOpen;
                rdoPdf.Visible = !bIsOpen;
                // With no DataSet or no table, the list stays empty, and Show Report then fails
                // with the "no criteria" message.
                if (oDs != null && oDs.Tables.Count > 0)
                {
                    // sKeyField is protected, so a derived form can set a different key column
                    // before Load runs.
                    xtlCriteria.KeyFieldName = sKeyField;
                    // The tree is bound to DefaultView, so any sort or row filter on that view
                    // applies to what is listed.
                    xtlCriteria.DataSource = oDs.Tables[0].DefaultView;
                }
            }
            catch (Exception ex)
            {
                // A load error is only logged, with no message box, so the dialog still opens with
                // whatever was set up before the error.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmSelectedReportCriteria_Load", this.Name, "Reports"); }
                catch { }
            }
        }

        /// <summary>Runs the report; the results open in their own windows, after which this dialog closes.</summary>
        protected void btnShowReport_Click(object sender, EventArgs e)
        {
            try
            {
                // Close runs only if RunReport returns without throwing. On an error the dialog
                // stays open with the message, so the user can try again or cancel.
                RunReport();
                // This resets the wait cursor that RunReport sets before it calls ShowReport.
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

        /// <summary>Runs the report through cCustomReports.ShowReport with the view's TEMPLATE_ID (none when empty).</summary>
        protected virtual void RunReport()
        {
            // -1 stands for no template and is kept when the column is missing or empty.
            int iTemplate_ID = -1;
            cCustomReports oCustomReports = null;
            // This exception reaches the catch in btnShowReport_Click, which shows the text to the
            // user.
            if (oDs == null || oDs.Tables.Count == 0 || oDs.Tables[0].Rows.Count == 0)
                throw new Exception("There are no criteria for this report.");
            // Only the first row's template is used. For example, "12" gives 12, and a DBNull
            // value gives an empty string, so -1 is kept. A non-numeric value makes
            // Convert.ToInt32 throw, and the click handler shows that error.
            if (oDs.Tables[0].Columns.Contains("TEMPLATE_ID") && oDs.Tables[0].Rows[0]["TEMPLATE_ID"].ToString().Length > 0)
                iTemplate_ID = Convert.ToInt32(oDs.Tables[0].Rows[0]["TEMPLATE_ID"].ToString());

            oCustomReports = new cCustomReports(ref oTools, ref oDs);
            // rdoExcel starts out checked, so bIsPdf is false unless the user picks PDF.
            if (!bIsOpen)
            {
                oCustomReports.iComingFromOpenWith = 1;
                oCustomReports.bIsOpenWith = true;
                oCustomReports.bIsPdf = rdoPdf.Checked;
            }
            // The template is set on the object and also passed as an argument to ShowReport.
            oCustomReports.iTemplate_ID = iTemplate_ID;
            Cursor.Current = Cursors.WaitCursor;
            if (sReportName.Length > 0)
                oCustomReports.ShowReport(oDs, iTemplate_ID, sReportName);
            else
                oCustomReports.ShowReport(oDs, iTemplate_ID);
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

        /// <summary>
        /// btnShowReport is the AcceptButton and btnCancel the CancelButton, so Enter runs the
        /// report and Escape closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtlCriteria = new DevExpress.XtraTreeList.TreeList();
            this.tlcParmName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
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
            this.xtlCriteria.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcParmName, this.tlcSelectedValue });
            this.xtlCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtlCriteria.Name = "xtlCriteria";
            this.xtlCriteria.OptionsBehavior.Editable = false;
            this.xtlCriteria.OptionsMenu.EnableColumnMenu = false;
            this.xtlCriteria.OptionsMenu.EnableFooterMenu = false;
            this.xtlCriteria.OptionsView.ShowRoot = false;
            // 
            // tlcParmName
            // 
            this.tlcParmName.Caption = "Criteria";
            this.tlcParmName.FieldName = "PARM_NAME";
            this.tlcParmName.Name = "tlcParmName";
            this.tlcParmName.OptionsColumn.AllowEdit = false;
            this.tlcParmName.VisibleIndex = 0;
            this.tlcParmName.Width = 200;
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
            this.pnlButtons.Size = new System.Drawing.Size(510, 40);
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
            // frmSelectedReportCriteria
            // 
            this.AcceptButton = this.btnShowReport;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(510, 320);
            this.Controls.Add(this.xtlCriteria);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectedReportCriteria";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selected Report Criteria";
            this.Load += new System.EventHandler(this.frmSelectedReportCriteria_Load);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

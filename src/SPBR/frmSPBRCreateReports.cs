/*
 * First step of creating or editing a stored-procedure report: its name, description,
 * accessibility (0 private, 1 public), template (SPR_RPT_TEMPLATE_HDR, which names the procedure)
 * and whether the output is converted to PDF. Next hands these as one row (CONFIG_REPORT_NAME,
 * CONFIG_REPORT_DESC, ACCESSIBILITY, REPORT_TEMPLATE_ID, IS_CONVERT_TO_PDF, SP_ID) to
 * frmSPBRConfigureReports, where the criteria are set and the report is saved. When editing, the
 * fields start from the report's rows, which also go on to the editor; the template stays fixed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Reports.SPBR
{
    /// <summary>
    /// The form closes itself once the criteria editor it opens is closed, so a caller that shows
    /// it modally regains control only after the whole create or edit flow is over.
    /// </summary>
    public class frmSPBRCreateReports : System.Windows.Forms.Form
    {
        private Shared.Tools oTools = null;
        /// <summary>Rows of the report being edited (criteria rows with the report columns); null when creating.</summary>
        private DataSet oDsReport = null;
        /// <summary>
        /// True only through the second constructor, and prefilling also needs oDsReport to hold at
        /// least one row.
        /// </summary>
        private bool bIsEdit = false;
        /// <summary>
        /// Filled in Load and bound to cmbTemplate, so each combo item is a DataRowView over one of
        /// its rows; btnNext_Click reads REPORT_TEMPLATE_ID and SP_ID from that row.
        /// </summary>
        private DataSet oDsTemplates = new DataSet();
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.RadioButton rdoPrivate;
        private System.Windows.Forms.RadioButton rdoPublic;
        private System.Windows.Forms.CheckBox chkConvertToPDF;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        public frmSPBRCreateReports(ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }

        /// <summary>
        /// With rbIsEdit false, the report rows are kept but ignored: the fields are not prefilled
        /// and the editor gets only the new details row.
        /// </summary>
        public frmSPBRCreateReports(ref Shared.Tools roTools, DataSet roDsReport, bool rbIsEdit)
        {
            InitializeComponent();
            oTools = roTools;
            oDsReport = roDsReport;
            bIsEdit = rbIsEdit;
        }

        private void frmSPBRCreateReports_Load(object sender, EventArgs e)
        {
            string[] sSQL = new string[1];
            string sErr = string.Empty;
            try
            {
                sSQL[0] = "*,SELECT SRTH.REPORT_TEMPLATE_ID, SRTH.REPORT_TEMPLATE_NAME, SRTH.SP_ID FROM SPR_RPT_TEMPLATE_HDR SRTH ORDER BY SRTH.REPORT_TEMPLATE_NAME";
                // A result other than 1 is treated as failure: sErr becomes the exception message,
                // which the catch logs and shows, and the form stays empty.
                if (oTools.GetData(oTools.Native, sSQL, ref oDsTemplates, ref sErr) != 1)
                    throw new Exception(sErr);
                cmbTemplate.DisplayMember = "REPORT_TEMPLATE_NAME";
                cmbTemplate.ValueMember = "REPORT_TEMPLATE_ID";
                cmbTemplate.DataSource = oDsTemplates.Tables[0];
                // Binding selects the first template, so the index is reset to none; a new report
                // then needs an explicit choice, which btnNext_Click checks.
                cmbTemplate.SelectedIndex = -1;

                // The report columns are read from the first row only.
                if (bIsEdit && oDsReport != null && oDsReport.Tables.Count > 0 && oDsReport.Tables[0].Rows.Count > 0)
                {
                    DataRow oDr = oDsReport.Tables[0].Rows[0];
                    this.Text = "Edit Report";
                    txtName.Text = oDr["CONFIG_REPORT_NAME"].ToString();
                    txtDescription.Text = oDr["CONFIG_REPORT_DESC"].ToString();
                    // Only the exact string "1" means public; any other value, including a null,
                    // leaves the report private.
                    rdoPublic.Checked = oDr["ACCESSIBILITY"].ToString() == "1";
                    rdoPrivate.Checked = !rdoPublic.Checked;
                    chkConvertToPDF.Checked = oDr["IS_CONVERT_TO_PDF"].ToString() == "1";
                    // Convert.ToInt32 throws on a null template id, and the catch below then
                    // reports it.
                    cmbTemplate.SelectedValue = Convert.ToInt32(oDr["REPORT_TEMPLATE_ID"]);
                    cmbTemplate.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Logging is wrapped on its own so that a failure to log still lets the message
                // box appear.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmSPBRCreateReports_Load", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>Checks the fields, builds the report row and opens the criteria editor.</summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            DataSet oDsDetails = new DataSet();
            frmSPBRConfigureReports ofrmConfigure = null;
            try
            {
                // Validation failures are thrown as exceptions, so they pass through the same
                // catch: they are logged and shown, and the form stays open.
                if (txtName.Text.Trim().Length == 0)
                    throw new Exception("Enter the report name.");
                if (cmbTemplate.SelectedIndex < 0)
                    throw new Exception("Select the report template.");
                // The cast holds because the combo's DataSource is a DataTable.
                DataRowView oTemplate = (DataRowView)cmbTemplate.SelectedItem;

                DataTable oDtDetails = oDsDetails.Tables.Add("Details");
                oDtDetails.Columns.Add("CONFIG_REPORT_NAME", typeof(string));
                oDtDetails.Columns.Add("CONFIG_REPORT_DESC", typeof(string));
                oDtDetails.Columns.Add("ACCESSIBILITY", typeof(int));
                oDtDetails.Columns.Add("REPORT_TEMPLATE_ID", typeof(int));
                oDtDetails.Columns.Add("IS_CONVERT_TO_PDF", typeof(int));
                oDtDetails.Columns.Add("SP_ID", typeof(int));
                // The values follow the column order above. A template whose SP_ID is null gets
                // SP_ID -1.
                oDtDetails.Rows.Add(txtName.Text.Trim(), txtDescription.Text.Trim(), rdoPublic.Checked ? 1 : 0,
                                    Convert.ToInt32(oTemplate["REPORT_TEMPLATE_ID"]), chkConvertToPDF.Checked ? 1 : 0,
                                    oTemplate["SP_ID"] == DBNull.Value ? -1 : Convert.ToInt32(oTemplate["SP_ID"]));
                // Accepting the changes hands the row to the editor as unchanged rather than
                // added.
                oDsDetails.AcceptChanges();

                if (bIsEdit)
                    ofrmConfigure = new frmSPBRConfigureReports(ref oTools, oDsDetails, oDsReport, true);
                else
                    ofrmConfigure = new frmSPBRConfigureReports(ref oTools, oDsDetails);
                // Whatever the editor returns, this step then closes, so cancelling the editor
                // does not lead back here.
                ofrmConfigure.ShowDialog();
                Close();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnNext_Click", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also carries DialogResult.Cancel, which closes a modal form by itself; the
            // explicit Close covers a form shown modeless.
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
        /// The designer defaults matter: Private starts checked, so a new report is private; the
        /// template list accepts only listed items; the name is capped at 255 characters; Enter
        /// triggers Next and Esc triggers Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.rdoPrivate = new System.Windows.Forms.RadioButton();
            this.rdoPublic = new System.Windows.Forms.RadioButton();
            this.chkConvertToPDF = new System.Windows.Forms.CheckBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(100, 20);
            this.lblName.Text = "Report Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(118, 12);
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 20);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 43);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(100, 20);
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(118, 40);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(300, 60);
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(12, 111);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(100, 20);
            this.lblTemplate.Text = "Template";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.Location = new System.Drawing.Point(118, 108);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(300, 21);
            // 
            // rdoPrivate
            // 
            this.rdoPrivate.Checked = true;
            this.rdoPrivate.Location = new System.Drawing.Point(118, 138);
            this.rdoPrivate.Name = "rdoPrivate";
            this.rdoPrivate.Size = new System.Drawing.Size(80, 20);
            this.rdoPrivate.Text = "Private";
            // 
            // rdoPublic
            // 
            this.rdoPublic.Location = new System.Drawing.Point(204, 138);
            this.rdoPublic.Name = "rdoPublic";
            this.rdoPublic.Size = new System.Drawing.Size(80, 20);
            this.rdoPublic.Text = "Public";
            // 
            // chkConvertToPDF
            // 
            this.chkConvertToPDF.Location = new System.Drawing.Point(118, 164);
            this.chkConvertToPDF.Name = "chkConvertToPDF";
            this.chkConvertToPDF.Size = new System.Drawing.Size(200, 20);
            this.chkConvertToPDF.Text = "Convert output to PDF";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(232, 196);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(90, 24);
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(328, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSPBRCreateReports
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(432, 232);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.rdoPrivate);
            this.Controls.Add(this.rdoPublic);
            this.Controls.Add(this.chkConvertToPDF);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSPBRCreateReports";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Report";
            this.Load += new System.EventHandler(this.frmSPBRCreateReports_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

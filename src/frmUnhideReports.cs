/*
 * Lists the reports the current login has hidden (REPORT_HIDDEN rows with the report names from
 * REPORT_CONFIG_VIEW) with a check box each. Unhide deletes the checked rows for this login, sets
 * OperationPerformed to 1 and closes, so that the caller reloads its report list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Shared;

namespace Reports
{
    public class frmUnhideReports : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared helper handed in by the caller. Every query goes through it, and it supplies the
        /// login name that scopes both statements, error logging, and the application name used as
        /// the title of each message box.
        /// </summary>
        private Tools oTools;
        /// <summary>
        /// Starts at -1 and becomes 1 only after a successful delete. Closing by the Close button
        /// or Escape, or after a failed delete, leaves it at -1.
        /// </summary>
        private int iOperationPerformed = -1;
        private System.Windows.Forms.ListView lvHiddenReports;
        private System.Windows.Forms.ColumnHeader chReportName;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnUnhide;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the reference passed by ref is stored. InitializeComponent runs first so the
        /// controls exist before the Load event fills the list.
        /// </summary>
        public frmUnhideReports(ref Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }

        /// <summary>1 once checked reports have been unhidden; -1 while nothing was changed.</summary>
        public int OperationPerformed
        {
            get { return iOperationPerformed; }
            set { iOperationPerformed = value; }
        }

        private void frmUnhideReports_Load(object sender, EventArgs e)
        {
            // The result of FillHiddenReports is not checked here, because that method has already
            // shown any error itself.
            FillHiddenReports();
        }

        /// <summary>One list item per hidden report of this login; its Tag holds the REPORT_ID.</summary>
        private int FillHiddenReports()
        {
            string sErrMsg = string.Empty;
            DataSet oDsHidden = new DataSet();
            ListViewItem oItem = null;
            try
            {
                lvHiddenReports.Items.Clear();
                // The LEFT OUTER JOIN keeps hidden rows that have no REPORT_CONFIG_VIEW entry.
                // QueryWithParameters must return 1; any other value turns sErrMsg into an
                // exception for the catch below.
                if (oTools.QueryWithParameters("SELECT RH.REPORT_ID, RCV.VIEW_NAME FROM REPORT_HIDDEN RH " +
                                                "LEFT OUTER JOIN REPORT_CONFIG_VIEW RCV ON RCV.VIEW_ID = RH.REPORT_ID " +
                                                "WHERE RH.LOGIN_NAME = @login ORDER BY RCV.VIEW_NAME",
                                                new Dictionary<string, object> { { "@login", oTools.LoginName } }, ref oDsHidden, ref sErrMsg) != 1)
                    throw new Exception(sErrMsg);
                if (oDsHidden != null && oDsHidden.Tables.Count > 0)
                {
                    foreach (DataRow oDr in oDsHidden.Tables[0].Rows)
                    {
                        // A row without a view name is listed by its id, so REPORT_ID 42 with a
                        // null VIEW_NAME shows as "42".
                        oItem = new ListViewItem(oDr["VIEW_NAME"] == DBNull.Value ? oDr["REPORT_ID"].ToString() : oDr["VIEW_NAME"].ToString());
                        // btnUnhide_Click reads each checked item's report id back from this Tag.
                        oItem.Tag = Convert.ToInt32(oDr["REPORT_ID"]);
                        lvHiddenReports.Items.Add(oItem);
                    }
                }
                // With no hidden reports the Unhide button is disabled, so the empty-selection
                // message can only appear when items exist but none is checked.
                btnUnhide.Enabled = lvHiddenReports.Items.Count > 0;
                return 1;
            }
            catch (Exception ex)
            {
                // A failure inside ErrorLog is swallowed so the original error message below is
                // still shown.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "FillHiddenReports", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
        }

        /// <summary>Deletes the checked reports' REPORT_HIDDEN rows of this login in one statement.</summary>
        private void btnUnhide_Click(object sender, EventArgs e)
        {
            List<string> oReportIds = new List<string>();
            Dictionary<string, object> oParameters = new Dictionary<string, object>();
            DataSet oDsResult = new DataSet();
            string sErrMsg = string.Empty;
            try
            {
                // The list and the dictionary grow together from empty, so three checked items
                // produce the names @id0, @id1 and @id2 in both.
                foreach (ListViewItem oItem in lvHiddenReports.CheckedItems)
                {
                    oReportIds.Add("@id" + oReportIds.Count);
                    oParameters.Add("@id" + oParameters.Count, Convert.ToInt32(oItem.Tag));
                }
                // With nothing checked, the form stays open and OperationPerformed is unchanged.
                if (oReportIds.Count == 0)
                {
                    MessageBox.Show("Select atleast one report to unhide.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Added after the loop so the @id numbering, which uses oParameters.Count, starts
                // at 0.
                oParameters.Add("@login", oTools.LoginName);
                // Only parameter names are joined into the SQL, for example "REPORT_ID IN
                // (@id0,@id1,@id2)". The ids travel as parameter values, and the LOGIN_NAME
                // condition keeps other logins' rows.
                if (oTools.QueryWithParameters("DELETE FROM REPORT_HIDDEN WHERE LOGIN_NAME = @login AND REPORT_ID IN (" + string.Join(",", oReportIds.ToArray()) + ")",
                                               oParameters, ref oDsResult, ref sErrMsg) != 1)
                    throw new Exception(sErrMsg);
                // Reached only when the delete returned 1. On failure the catch shows the error
                // and the form stays open with the checks kept.
                iOperationPerformed = 1;
                Close();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnUnhide_Click", this.Name, "Reports"); }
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
        /// The list fills the space above the 40-pixel button panel. btnClose is also the
        /// CancelButton, so Escape closes without unhiding.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvHiddenReports = new System.Windows.Forms.ListView();
            this.chReportName = new System.Windows.Forms.ColumnHeader();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnUnhide = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvHiddenReports
            // 
            this.lvHiddenReports.CheckBoxes = true;
            this.lvHiddenReports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chReportName });
            this.lvHiddenReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvHiddenReports.FullRowSelect = true;
            this.lvHiddenReports.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvHiddenReports.Name = "lvHiddenReports";
            this.lvHiddenReports.View = System.Windows.Forms.View.Details;
            // 
            // chReportName
            // 
            this.chReportName.Text = "Hidden Reports";
            this.chReportName.Width = 360;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnUnhide);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Size = new System.Drawing.Size(390, 40);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnUnhide
            // 
            this.btnUnhide.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnUnhide.Location = new System.Drawing.Point(196, 8);
            this.btnUnhide.Name = "btnUnhide";
            this.btnUnhide.Size = new System.Drawing.Size(90, 24);
            this.btnUnhide.Text = "Unhide";
            this.btnUnhide.UseVisualStyleBackColor = true;
            this.btnUnhide.Click += new System.EventHandler(this.btnUnhide_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(292, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 24);
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmUnhideReports
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(390, 320);
            this.Controls.Add(this.lvHiddenReports);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUnhideReports";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unhide Reports";
            this.Load += new System.EventHandler(this.frmUnhideReports_Load);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

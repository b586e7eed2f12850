/*
 * Shows a check list of five fixed object types (Task, Document, CR, CN, MOM) and records which
 * ones the user selects. The constructor that takes a DataSet keeps the caller's reference. Load
 * then rebuilds that same DataSet: one table with a SELECTED int column (0 or 1) and a DESCRIPTION
 * string column, with every row starting unselected. The header check box sets all rows at once,
 * and OK commits pending edits and closes with DialogResult.OK, so the caller reads SELECTED from
 * its own DataSet afterwards.
 */
using System;
using System.Web;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Reports.CustomReports
{
    public class frmObjects : System.Windows.Forms.Form
    {
        /// <summary>
        /// Leaves oDsLocal and oTools null; Load then creates a private DataSet that no caller can
        /// read.
        /// </summary>
        public frmObjects()
        {   
            InitializeComponent();
        }

        /// <summary>
        /// Only the reference is stored; nothing is read from the DataSet until Load replaces its
        /// tables.
        /// </summary>
        public frmObjects(ref Shared.Tools voTools, ref System.Data.DataSet oDsObjects)
        {
            InitializeComponent();
            oDsLocal = oDsObjects;
            oTools = voTools;
        }

        private DevExpress.XtraTreeList.TreeList xtlObjects;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDescriptioon;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSelect;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riceSelect;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkSelect;
        private System.Data.DataSet oDsLocal = null;
        private Shared.Tools oTools = null;
        private System.ComponentModel.IContainer components = null;
       

        private void frmObjects_Load(object sender, System.EventArgs e)
        {
            try
            {
                string sError = string.Empty;

                // Any tables the caller passed in are discarded here, so the dataset always ends
                // up with exactly the five rows built below.
                if (oDsLocal == null)
                    oDsLocal = new System.Data.DataSet();
                oDsLocal.Tables.Clear();
                oDsLocal.Tables.Add();
                
                // The Int32 type matches the check editor, which stores 1 for checked and 0 for
                // unchecked.
                oDsLocal.Tables[0].Columns.Add("SELECTED", System.Type.GetType("System.Int32"));
                oDsLocal.Tables[0].Columns.Add("DESCRIPTION", System.Type.GetType("System.String"));
                // AcceptChanges after each step leaves every row Unchanged, so only the user's
                // later edits show up as modifications.
                oDsLocal.AcceptChanges();

                System.Data.DataRow drNewRow;

                drNewRow = oDsLocal.Tables[0].NewRow();
                drNewRow["SELECTED"] = 0;
                drNewRow["DESCRIPTION"] = "Task";
                oDsLocal.Tables[0].Rows.Add(drNewRow);
                oDsLocal.AcceptChanges();

                drNewRow = oDsLocal.Tables[0].NewRow();
                drNewRow["SELECTED"] = 0;
                drNewRow["DESCRIPTION"] = "Document";
                oDsLocal.Tables[0].Rows.Add(drNewRow);
                oDsLocal.AcceptChanges();

                drNewRow = oDsLocal.Tables[0].NewRow();
                drNewRow["SELECTED"] = 0;
                drNewRow["DESCRIPTION"] = "CR";
                oDsLocal.Tables[0].Rows.Add(drNewRow);
                oDsLocal.AcceptChanges();

                drNewRow = oDsLocal.Tables[0].NewRow();
                drNewRow["SELECTED"] = 0;
                drNewRow["DESCRIPTION"] = "CN";
                oDsLocal.Tables[0].Rows.Add(drNewRow);
                oDsLocal.AcceptChanges();

                drNewRow = oDsLocal.Tables[0].NewRow();
                drNewRow["SELECTED"] = 0;
                drNewRow["DESCRIPTION"] = "MOM";
                oDsLocal.Tables[0].Rows.Add(drNewRow);
                oDsLocal.AcceptChanges();

                // Binding through DefaultView means edits made in the tree write directly into the
                // rows of the caller's table.
                xtlObjects.DataSource = oDsLocal.Tables[0].DefaultView;
                xtlObjects.KeyFieldName = "SELECTEd";
  

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", Name, "Reports");
                }
                catch
                { }
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Overwrites every row's choice, so checking gives all five rows 1 and unchecking gives
        /// all five rows 0. RefreshDataSource is needed because the rows change outside the tree.
        /// </summary>
        private void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (System.Data.DataRow drRow in oDsLocal.Tables[0].Rows)
                    drRow["SELECTED"] = chkSelect.Checked ? 1 : 0;

                xtlObjects.RefreshDataSource();

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", Name, "Reports");
                }
                catch
                { }
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // PostEditor pushes the value of a check cell still being edited into its row;
                // without it the last click could be missing when the caller reads the table.
                xtlObjects.PostEditor();
                // Marks the posted selections as accepted before the caller inspects SELECTED.
                oDsLocal.AcceptChanges();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", Name, "Reports");
                }
                catch
                { }
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult to OK, which is how the caller can tell a cancel
        /// from a confirm.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", Name, "Reports");
                }
                catch
                { }
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The check editor maps checked to 1 and unchecked to 0, matching the integer SELECTED
        /// column built in Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmObjects));
            this.xtlObjects = new DevExpress.XtraTreeList.TreeList();
            this.tlcSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riceSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcDescriptioon = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSelect = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.xtlObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riceSelect)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtlObjects
            // 
            this.xtlObjects.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcSelect,
            this.tlcDescriptioon});
            resources.ApplyResources(this.xtlObjects, "xtlObjects");
            this.xtlObjects.Name = "xtlObjects";
            this.xtlObjects.OptionsView.ShowRoot = false;
            this.xtlObjects.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riceSelect});
            // 
            // tlcSelect
            // 
            this.tlcSelect.ColumnEdit = this.riceSelect;
            this.tlcSelect.FieldName = "SELECTED";
            resources.ApplyResources(this.tlcSelect, "tlcSelect");
            this.tlcSelect.Name = "tlcSelect";
            this.tlcSelect.OptionsColumn.AllowMove = false;
            this.tlcSelect.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSelect.OptionsColumn.AllowSize = false;
            // 
            // riceSelect
            // 
            resources.ApplyResources(this.riceSelect, "riceSelect");
            this.riceSelect.Name = "riceSelect";
            this.riceSelect.ValueChecked = 1;
            this.riceSelect.ValueUnchecked = 0;
            // 
            // tlcDescriptioon
            // 
            resources.ApplyResources(this.tlcDescriptioon, "tlcDescriptioon");
            this.tlcDescriptioon.FieldName = "DESCRIPTION";
            this.tlcDescriptioon.Name = "tlcDescriptioon";
            this.tlcDescriptioon.OptionsColumn.AllowMove = false;
            this.tlcDescriptioon.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDescriptioon.OptionsColumn.AllowSort = false;
            this.tlcDescriptioon.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSelect);
            this.groupBox1.Controls.Add(this.xtlObjects);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkSelect
            // 
            resources.ApplyResources(this.chkSelect, "chkSelect");
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.UseVisualStyleBackColor = true;
            this.chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmObjects
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmObjects";
            this.Load += new System.EventHandler(this.frmObjects_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riceSelect)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

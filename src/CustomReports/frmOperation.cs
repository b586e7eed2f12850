/*
 * Shows a checkable list of operation descriptions from the first table of a caller-supplied
 * DataSet and lets the user tick the ones to apply. The constructor takes the shared tools, the
 * DataSet and an object type; on load the table's default view is filtered to that type and bound
 * to the grid. The header checkbox writes 1 or 0 into SELECTED for every row passing the current
 * filter. OK posts any open cell edit, commits the DataSet and sets bOk so the caller can read the
 * choices back from oDsLocal; Cancel only closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Shared;
using WSecurity;
using Masters;
using Utilities;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;


namespace Reports.CustomReports
{
    public class frmOperation : System.Windows.Forms.Form
    {
        #region

        private Button btnCancel;
        private Button btnOk;
        private GroupBox gbOperation;
        private CheckBox chkSelect;
        private GridControl grdOperation;
        private GridView gvOperation;
        private DevExpress.XtraGrid.Columns.GridColumn tlcSelect1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit recSelect1;
        private DevExpress.XtraGrid.Columns.GridColumn tlcDescription;
        private Shared.Tools oTools = null;
		/// <summary>
		/// Owned by the caller and edited in place; its first table needs OBJECT_TYPE, DESCRIPTION
		/// and SELECTED columns.
		/// </summary>
		public DataSet oDsLocal = null;
        private int iObjectType = 0;
        /// <summary>
        /// Stays false unless OK succeeds, so the caller can tell OK from Cancel or the close box.
        /// </summary>
        public bool bOk = false;
        /// <summary>
        /// Public and read only on load, so the caller must set it before showing the form.
        /// </summary>
        public bool bIsDocument = true;
        private bool bFromReplication = false;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public frmOperation()
        {
            InitializeComponent();
        }

		public frmOperation(ref Shared.Tools voTools,DataSet voDataset,int viObjectType ,Boolean vbFromReplication )
		{
            InitializeComponent();
            oTools = voTools;
			oDsLocal = voDataset;
            iObjectType = viObjectType;
            bFromReplication = vbFromReplication;
        }

        /// <summary>
        /// Leaves bFromReplication false, so the default title and group caption are kept.
        /// </summary>
        public frmOperation(ref Shared.Tools voTools, DataSet voDataset, int viObjectType)
        {
            InitializeComponent();
            oTools = voTools;
            oDsLocal = voDataset;
            iObjectType = viObjectType;
           
        }

        private void frmOperation_Load(object sender, EventArgs e)
        {
            try
            {
                gvOperation.Columns["SELECTED"].Caption = " ";

                if ( bFromReplication)
                {
                    this.Text = "Replication Status";
                    gbOperation.Text = "Replication Status Details";
                }
                if (oDsLocal != null && oDsLocal.Tables.Count > 0 && oDsLocal.Tables[0].Rows.Count > 0)
                {
                    // For object type 3 with IntegratePart 0 and bIsDocument true this builds
                    // "OBJECT_TYPE=3 AND DESCRIPTION <> 'Manage Line Items'".
                    string sFilter = "OBJECT_TYPE=" + iObjectType;
                    if(oTools.IntegratePart == 0)
                    sFilter += " AND DESCRIPTION <> 'Manage Line Items'";
                    if (!bIsDocument)
					sFilter += " AND DESCRIPTION <> 'Genealogy Default Properties'";
					oDsLocal.Tables[0].DefaultView.RowFilter = sFilter;
                    grdOperation.DataSource = oDsLocal.Tables[0].DefaultView;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Logging has its own try so a failure there still lets the message box show.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #region Grid Operations
        private void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int iValue = 0;
                DataRow[] drCurrent = null;
                // Select reuses the view's filter, so only the rows the user can see are changed.
                string sFilter = oDsLocal.Tables[0].DefaultView.RowFilter;
                drCurrent = oDsLocal.Tables[0].Select(sFilter);
                if (drCurrent.Length == 0) return;
                if (chkSelect.Checked) iValue = 1;

                foreach (DataRow DR in drCurrent)
                {
                    DR["SELECTED"] = iValue;
                }
                // AcceptChanges makes the new SELECTED values the rows' current, unmodified state.
                oDsLocal.AcceptChanges();
                // Unbinding and rebinding with the same filter makes the grid show the new values.
                grdOperation.DataSource = null;
                oDsLocal.Tables[0].DefaultView.RowFilter = sFilter;
                grdOperation.DataSource = oDsLocal.Tables[0].DefaultView;

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // PostEditor pushes a checkbox still being edited into its row; without it the
                // last click could be lost before the commit.
                gvOperation.PostEditor();
                oDsLocal.AcceptChanges();
                bOk = true;
                Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Leaves bOk unchanged, so the caller does not act on the choices.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// recSelect1 maps checked and unchecked to 1 and 0, the same integers
        /// chkSelect_CheckedChanged writes into SELECTED.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOperation));
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.gbOperation = new GroupBox();
            this.grdOperation = new GridControl();
            this.gvOperation = new GridView();
            this.tlcSelect1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.recSelect1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkSelect = new CheckBox();
            this.gbOperation.SuspendLayout();
            ((ISupportInitialize)(this.grdOperation)).BeginInit();
            ((ISupportInitialize)(this.gvOperation)).BeginInit();
            ((ISupportInitialize)(this.recSelect1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // gbOperation
            // 
            this.gbOperation.Controls.Add(this.grdOperation);
            this.gbOperation.Controls.Add(this.chkSelect);
            resources.ApplyResources(this.gbOperation, "gbOperation");
            this.gbOperation.Name = "gbOperation";
            this.gbOperation.TabStop = false;
            // 
            // grdOperation
            // 
            resources.ApplyResources(this.grdOperation, "grdOperation");
            this.grdOperation.MainView = this.gvOperation;
            this.grdOperation.Name = "grdOperation";
            this.grdOperation.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.recSelect1});
            this.grdOperation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOperation});
            // 
            // gvOperation
            // 
            this.gvOperation.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.tlcSelect1,
            this.tlcDescription});
            this.gvOperation.GridControl = this.grdOperation;
            this.gvOperation.Name = "gvOperation";
            this.gvOperation.OptionsCustomization.AllowColumnMoving = false;
            this.gvOperation.OptionsCustomization.AllowColumnResizing = false;
            this.gvOperation.OptionsCustomization.AllowGroup = false;
            this.gvOperation.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvOperation.OptionsCustomization.AllowRowSizing = true;
            this.gvOperation.OptionsView.ShowAutoFilterRow = true;
            // 
            // tlcSelect1
            // 
            resources.ApplyResources(this.tlcSelect1, "tlcSelect1");
            this.tlcSelect1.ColumnEdit = this.recSelect1;
            this.tlcSelect1.FieldName = "SELECTED";
            this.tlcSelect1.Name = "tlcSelect1";
            this.tlcSelect1.OptionsColumn.AllowMove = false;
            this.tlcSelect1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // recSelect1
            // 
            resources.ApplyResources(this.recSelect1, "recSelect1");
            this.recSelect1.Name = "recSelect1";
            this.recSelect1.ValueChecked = 1;
            this.recSelect1.ValueUnchecked = 0;
            // 
            // tlcDescription
            // 
            resources.ApplyResources(this.tlcDescription, "tlcDescription");
            this.tlcDescription.FieldName = "DESCRIPTION";
            this.tlcDescription.Name = "tlcDescription";
            // 
            // chkSelect
            // 
            resources.ApplyResources(this.chkSelect, "chkSelect");
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.UseVisualStyleBackColor = true;
            this.chkSelect.CheckedChanged += new EventHandler(this.chkSelect_CheckedChanged);
            // 
            // frmOperation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbOperation);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOperation";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.frmOperation_Load);
            this.gbOperation.ResumeLayout(false);
            this.gbOperation.PerformLayout();
            ((ISupportInitialize)(this.grdOperation)).EndInit();
            ((ISupportInitialize)(this.gvOperation)).EndInit();
            ((ISupportInitialize)(this.recSelect1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

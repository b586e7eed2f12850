namespace Reports.CustomReports
{
    partial class frmVendorDetails
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVendorDetails));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.xtlVendor = new DevExpress.XtraTreeList.TreeList();
            this.tlcICHK = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcVenCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcVendorName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlVendor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSelectAll);
            this.groupBox1.Controls.Add(this.xtlVendor);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // xtlVendor
            // 
            this.xtlVendor.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcICHK,
            this.tlcVenCode,
            this.tlcVendorName});
            resources.ApplyResources(this.xtlVendor, "xtlVendor");
            this.xtlVendor.Name = "xtlVendor";
            this.xtlVendor.OptionsMenu.EnableColumnMenu = false;
            this.xtlVendor.OptionsMenu.EnableFooterMenu = false;
            this.xtlVendor.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlVendor.OptionsView.ShowRoot = false;
            this.xtlVendor.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHK});
            this.xtlVendor.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlVendor_MouseDoubleClick);
            // 
            // tlcICHK
            // 
            this.tlcICHK.ColumnEdit = this.repICHK;
            this.tlcICHK.FieldName = "ICHK";
            this.tlcICHK.Name = "tlcICHK";
            this.tlcICHK.OptionsColumn.AllowMove = false;
            this.tlcICHK.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcICHK.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcICHK, "tlcICHK");
            // 
            // repICHK
            // 
            resources.ApplyResources(this.repICHK, "repICHK");
            this.repICHK.Name = "repICHK";
            this.repICHK.ValueChecked = 1;
            this.repICHK.ValueUnchecked = 0;
            this.repICHK.CheckStateChanged += new System.EventHandler(this.repICHK_CheckStateChanged);
            // 
            // tlcVenCode
            // 
            resources.ApplyResources(this.tlcVenCode, "tlcVenCode");
            this.tlcVenCode.FieldName = "VENDOR_CODE";
            this.tlcVenCode.Name = "tlcVenCode";
            this.tlcVenCode.OptionsColumn.AllowEdit = false;
            // 
            // tlcVendorName
            // 
            resources.ApplyResources(this.tlcVendorName, "tlcVendorName");
            this.tlcVendorName.FieldName = "VENDOR_NAME";
            this.tlcVendorName.Name = "tlcVendorName";
            this.tlcVendorName.OptionsColumn.AllowEdit = false;
            this.tlcVendorName.OptionsColumn.AllowMove = false;
            this.tlcVendorName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVendorName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmVendorDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVendorDetails";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmVendorDetails_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlVendor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraTreeList.TreeList xtlVendor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcICHK;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVenCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVendorName;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;
        private System.Windows.Forms.CheckBox chkSelectAll;
    }
}

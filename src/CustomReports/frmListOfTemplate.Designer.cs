namespace Reports.CustomReports
{
    partial class frmListOfTemplate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListOfTemplate));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.xtlTemplates = new DevExpress.XtraTreeList.TreeList();
            this.tlcTemplate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcFileName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTempID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTemplates)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnNew);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSelect);
            this.panel1.Controls.Add(this.xtlTemplates);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // xtlTemplates
            // 
            this.xtlTemplates.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcTemplate,
            this.tlcFileName,
            this.tlcTempID,
            this.treeListColumn1});
            resources.ApplyResources(this.xtlTemplates, "xtlTemplates");
            this.xtlTemplates.Name = "xtlTemplates";
            this.xtlTemplates.OptionsBehavior.Editable = false;
            this.xtlTemplates.OptionsMenu.EnableColumnMenu = false;
            this.xtlTemplates.OptionsMenu.EnableFooterMenu = false;
            this.xtlTemplates.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlTemplates.OptionsView.ShowFocusedFrame = false;
            this.xtlTemplates.OptionsView.ShowRoot = false;
            this.xtlTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlTemplates_MouseDoubleClick);
            // 
            // tlcTemplate
            // 
            resources.ApplyResources(this.tlcTemplate, "tlcTemplate");
            this.tlcTemplate.FieldName = "TEMPLATE_NAME";
            this.tlcTemplate.Name = "tlcTemplate";
            this.tlcTemplate.OptionsColumn.AllowEdit = false;
            this.tlcTemplate.OptionsColumn.AllowMove = false;
            this.tlcTemplate.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTemplate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcFileName
            // 
            resources.ApplyResources(this.tlcFileName, "tlcFileName");
            this.tlcFileName.FieldName = "ORIGINAL_F_NAME";
            this.tlcFileName.Name = "tlcFileName";
            this.tlcFileName.OptionsColumn.AllowEdit = false;
            this.tlcFileName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcFileName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcTempID
            // 
            resources.ApplyResources(this.tlcTempID, "tlcTempID");
            this.tlcTempID.FieldName = "TEMPLATE_ID";
            this.tlcTempID.Name = "tlcTempID";
            this.tlcTempID.OptionsColumn.AllowEdit = false;
            this.tlcTempID.OptionsColumn.AllowMove = false;
            this.tlcTempID.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTempID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "TEMPLATE_FILE_ID";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // frmListOfTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListOfTemplate";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmListOfTemplate_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlTemplates)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSelect;
        private DevExpress.XtraTreeList.TreeList xtlTemplates;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTemplate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcFileName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTempID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
    }
}

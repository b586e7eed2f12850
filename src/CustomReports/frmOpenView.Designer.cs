namespace Reports.CustomReports
{
    partial class frmOpenView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpenView));
            this.tcSave = new System.Windows.Forms.TabControl();
            this.tpPublic = new System.Windows.Forms.TabPage();
            this.xtlPublicView = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tpPrivate = new System.Windows.Forms.TabPage();
            this.xtlPrivate = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtReport_Name = new System.Windows.Forms.TextBox();
            this.lblViewName = new System.Windows.Forms.Label();
            this.tcSave.SuspendLayout();
            this.tpPublic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPublicView)).BeginInit();
            this.tpPrivate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPrivate)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcSave
            // 
            resources.ApplyResources(this.tcSave, "tcSave");
            this.tcSave.Controls.Add(this.tpPublic);
            this.tcSave.Controls.Add(this.tpPrivate);
            this.tcSave.Name = "tcSave";
            this.tcSave.SelectedIndex = 0;
            this.tcSave.SelectedIndexChanged += new System.EventHandler(this.tcSave_SelectedIndexChanged);
            this.tcSave.TabIndexChanged += new System.EventHandler(this.tcSave_TabIndexChanged);
            // 
            // tpPublic
            // 
            this.tpPublic.Controls.Add(this.xtlPublicView);
            resources.ApplyResources(this.tpPublic, "tpPublic");
            this.tpPublic.Name = "tpPublic";
            this.tpPublic.UseVisualStyleBackColor = true;
            // 
            // xtlPublicView
            // 
            this.xtlPublicView.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn9});
            resources.ApplyResources(this.xtlPublicView, "xtlPublicView");
            this.xtlPublicView.Name = "xtlPublicView";
            this.xtlPublicView.OptionsMenu.EnableColumnMenu = false;
            this.xtlPublicView.OptionsMenu.EnableFooterMenu = false;
            this.xtlPublicView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlPublicView.OptionsView.ShowRoot = false;
            this.xtlPublicView.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlPublicView_FocusedNodeChanged);
            this.xtlPublicView.DoubleClick += new System.EventHandler(this.xtlPublicView_DoubleClick);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "VIEW_NAME";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "VIEW_ID";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "TEMPLATE_NAME";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "TEMPLATE_ID";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // treeListColumn9
            // 
            resources.ApplyResources(this.treeListColumn9, "treeListColumn9");
            this.treeListColumn9.FieldName = "CRITERIA_XML_ID";
            this.treeListColumn9.Name = "treeListColumn9";
            // 
            // tpPrivate
            // 
            this.tpPrivate.Controls.Add(this.xtlPrivate);
            resources.ApplyResources(this.tpPrivate, "tpPrivate");
            this.tpPrivate.Name = "tpPrivate";
            this.tpPrivate.UseVisualStyleBackColor = true;
            // 
            // xtlPrivate
            // 
            this.xtlPrivate.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn10});
            resources.ApplyResources(this.xtlPrivate, "xtlPrivate");
            this.xtlPrivate.Name = "xtlPrivate";
            this.xtlPrivate.OptionsMenu.EnableColumnMenu = false;
            this.xtlPrivate.OptionsMenu.EnableFooterMenu = false;
            this.xtlPrivate.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlPrivate.OptionsView.ShowRoot = false;
            this.xtlPrivate.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlPrivate_FocusedNodeChanged);
            this.xtlPrivate.DoubleClick += new System.EventHandler(this.xtlPrivate_DoubleClick);
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "VIEW_NAME";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn5.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "TEMPLATE_NAME";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn6.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn7
            // 
            resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
            this.treeListColumn7.FieldName = "TEMPLATE_ID";
            this.treeListColumn7.Name = "treeListColumn7";
            // 
            // treeListColumn8
            // 
            resources.ApplyResources(this.treeListColumn8, "treeListColumn8");
            this.treeListColumn8.FieldName = "CRITERIA_XML_ID";
            this.treeListColumn8.Name = "treeListColumn8";
            // 
            // treeListColumn10
            // 
            resources.ApplyResources(this.treeListColumn10, "treeListColumn10");
            this.treeListColumn10.FieldName = "VIEW_ID";
            this.treeListColumn10.Name = "treeListColumn10";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tcSave);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtReport_Name
            // 
            resources.ApplyResources(this.txtReport_Name, "txtReport_Name");
            this.txtReport_Name.Name = "txtReport_Name";
            // 
            // lblViewName
            // 
            resources.ApplyResources(this.lblViewName, "lblViewName");
            this.lblViewName.Name = "lblViewName";
            // 
            // frmOpenView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtReport_Name);
            this.Controls.Add(this.lblViewName);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpenView";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmOpenView_Load);
            this.tcSave.ResumeLayout(false);
            this.tpPublic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlPublicView)).EndInit();
            this.tpPrivate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlPrivate)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tcSave;
        private System.Windows.Forms.TabPage tpPublic;
        private DevExpress.XtraTreeList.TreeList xtlPublicView;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private System.Windows.Forms.TabPage tpPrivate;
        private DevExpress.XtraTreeList.TreeList xtlPrivate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox txtReport_Name;
        private System.Windows.Forms.Label lblViewName;

        public Shared.Tools oTools = null;

        private int iReportType = -1;
        private int iViewID = -1;
        private System.Data.DataSet oDs = null;
    }
}

namespace Reports.CustomReports
{
    partial class frmSaveTemplateView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSaveTemplateView));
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
            this.txtViewName = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel1 = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.txtTemplate = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblViewName = new System.Windows.Forms.Label();
            this.txtView_Name = new System.Windows.Forms.TextBox();
            this.tcSave.SuspendLayout();
            this.tpPublic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPublicView)).BeginInit();
            this.tpPrivate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPrivate)).BeginInit();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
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
            // 
            // tpPublic
            // 
            this.tpPublic.Controls.Add(this.xtlPublicView);
            resources.ApplyResources(this.tpPublic, "tpPublic");
            this.tpPublic.Name = "tpPublic";
            this.tpPublic.UseVisualStyleBackColor = true;
            this.tpPublic.Click += new System.EventHandler(this.tpPublic_Click);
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
            this.xtlPublicView.SelectionChanged += new System.EventHandler(this.xtlPublicView_SelectionChanged);
            this.xtlPublicView.Click += new System.EventHandler(this.xtlPublicView_Click);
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
            this.tpPrivate.Controls.Add(this.txtViewName);
            resources.ApplyResources(this.tpPrivate, "tpPrivate");
            this.tpPrivate.Name = "tpPrivate";
            this.tpPrivate.UseVisualStyleBackColor = true;
            this.tpPrivate.Click += new System.EventHandler(this.tpPrivate_Click);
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
            this.xtlPrivate.SelectionChanged += new System.EventHandler(this.xtlPrivate_SelectionChanged);
            this.xtlPrivate.Click += new System.EventHandler(this.xtlPrivate_Click);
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
            // txtViewName
            // 
            resources.ApplyResources(this.txtViewName, "txtViewName");
            this.txtViewName.Name = "txtViewName";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel1);
            this.panel1.Controls.Add(this.btnOpen);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnCancel1
            // 
            resources.ApplyResources(this.btnCancel1, "btnCancel1");
            this.btnCancel1.Name = "btnCancel1";
            this.btnCancel1.UseVisualStyleBackColor = true;
            this.btnCancel1.Click += new System.EventHandler(this.btnCancel1_Click);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnSave);
            this.flowLayoutPanel2.Controls.Add(this.btnDelete);
            this.flowLayoutPanel2.Controls.Add(this.btnReplace);
            this.flowLayoutPanel2.Controls.Add(this.btnClear);
            this.flowLayoutPanel2.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnReplace
            // 
            resources.ApplyResources(this.btnReplace, "btnReplace");
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtTemplate
            // 
            resources.ApplyResources(this.txtTemplate, "txtTemplate");
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblViewName
            // 
            resources.ApplyResources(this.lblViewName, "lblViewName");
            this.lblViewName.Name = "lblViewName";
            // 
            // txtView_Name
            // 
            resources.ApplyResources(this.txtView_Name, "txtView_Name");
            this.txtView_Name.Name = "txtView_Name";
            // 
            // frmSaveTemplateView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtView_Name);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtTemplate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblViewName);
            this.Controls.Add(this.tcSave);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveTemplateView";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSaveTemplateView_Load);
            this.tcSave.ResumeLayout(false);
            this.tpPublic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlPublicView)).EndInit();
            this.tpPrivate.ResumeLayout(false);
            this.tpPrivate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPrivate)).EndInit();
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TabControl tcSave;
        private System.Windows.Forms.TabPage tpPublic;
        private DevExpress.XtraTreeList.TreeList xtlPublicView;
        private System.Windows.Forms.TabPage tpPrivate;
        private DevExpress.XtraTreeList.TreeList xtlPrivate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtTemplate;
        private System.Windows.Forms.TextBox txtViewName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblViewName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel1;
        private System.Windows.Forms.Button btnOpen;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private System.Windows.Forms.TextBox txtView_Name;
        private System.Windows.Forms.Button btnClear;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
    }
}

namespace Reports.CustomReports
{
    partial class frmListResourcesAssignedProjects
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListResourcesAssignedProjects));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbOpenView = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveView = new System.Windows.Forms.ToolStripButton();
            this.tslShowReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslClose = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rbtnProject = new System.Windows.Forms.RadioButton();
            this.rbtnUsers = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlUsers = new System.Windows.Forms.Panel();
            this.chkSeletAllUser = new System.Windows.Forms.CheckBox();
            this.pnlProject = new System.Windows.Forms.Panel();
            this.chkSelectAllPro = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.xtlProject = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKPROJECT = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnProSearch = new System.Windows.Forms.Button();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.btnUserSearch = new System.Windows.Forms.Button();
            this.xtlUserList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ICHK = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKUSER = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLoginName = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlUsers.SuspendLayout();
            this.pnlProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKPROJECT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUserList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKUSER)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenView,
            this.tsbSaveView,
            this.tslShowReport,
            this.toolStripSeparator1,
            this.tslClear,
            this.toolStripSeparator2,
            this.tslClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbOpenView
            // 
            resources.ApplyResources(this.tsbOpenView, "tsbOpenView");
            this.tsbOpenView.Name = "tsbOpenView";
            this.tsbOpenView.Click += new System.EventHandler(this.tsbOpenView_Click);
            // 
            // tsbSaveView
            // 
            resources.ApplyResources(this.tsbSaveView, "tsbSaveView");
            this.tsbSaveView.Name = "tsbSaveView";
            this.tsbSaveView.Click += new System.EventHandler(this.tsbSaveView_Click);
            // 
            // tslShowReport
            // 
            resources.ApplyResources(this.tslShowReport, "tslShowReport");
            this.tslShowReport.Name = "tslShowReport";
            this.tslShowReport.Click += new System.EventHandler(this.tslShowReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tslClear
            // 
            resources.ApplyResources(this.tslClear, "tslClear");
            this.tslClear.Name = "tslClear";
            this.tslClear.Click += new System.EventHandler(this.tslClear_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tslClose
            // 
            resources.ApplyResources(this.tslClose, "tslClose");
            this.tslClose.Name = "tslClose";
            this.tslClose.Click += new System.EventHandler(this.tslClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.rbtnProject);
            this.groupBox1.Controls.Add(this.rbtnUsers);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // rbtnProject
            // 
            resources.ApplyResources(this.rbtnProject, "rbtnProject");
            this.rbtnProject.Name = "rbtnProject";
            this.rbtnProject.UseVisualStyleBackColor = true;
            // 
            // rbtnUsers
            // 
            resources.ApplyResources(this.rbtnUsers, "rbtnUsers");
            this.rbtnUsers.Checked = true;
            this.rbtnUsers.Name = "rbtnUsers";
            this.rbtnUsers.TabStop = true;
            this.rbtnUsers.UseVisualStyleBackColor = true;
            this.rbtnUsers.CheckedChanged += new System.EventHandler(this.rbtnUsers_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnlUsers);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // pnlUsers
            // 
            this.pnlUsers.Controls.Add(this.chkSeletAllUser);
            this.pnlUsers.Controls.Add(this.pnlProject);
            this.pnlUsers.Controls.Add(this.btnUserSearch);
            this.pnlUsers.Controls.Add(this.xtlUserList);
            this.pnlUsers.Controls.Add(this.label1);
            this.pnlUsers.Controls.Add(this.txtLoginName);
            this.pnlUsers.Controls.Add(this.cmbGroup);
            this.pnlUsers.Controls.Add(this.label2);
            resources.ApplyResources(this.pnlUsers, "pnlUsers");
            this.pnlUsers.Name = "pnlUsers";
            // 
            // chkSeletAllUser
            // 
            resources.ApplyResources(this.chkSeletAllUser, "chkSeletAllUser");
            this.chkSeletAllUser.Name = "chkSeletAllUser";
            this.chkSeletAllUser.UseVisualStyleBackColor = true;
            this.chkSeletAllUser.CheckedChanged += new System.EventHandler(this.chkSeletAllUser_CheckedChanged);
            // 
            // pnlProject
            // 
            this.pnlProject.Controls.Add(this.chkSelectAllPro);
            this.pnlProject.Controls.Add(this.label3);
            this.pnlProject.Controls.Add(this.xtlProject);
            this.pnlProject.Controls.Add(this.btnProSearch);
            this.pnlProject.Controls.Add(this.txtProject);
            resources.ApplyResources(this.pnlProject, "pnlProject");
            this.pnlProject.Name = "pnlProject";
            // 
            // chkSelectAllPro
            // 
            resources.ApplyResources(this.chkSelectAllPro, "chkSelectAllPro");
            this.chkSelectAllPro.Name = "chkSelectAllPro";
            this.chkSelectAllPro.UseVisualStyleBackColor = true;
            this.chkSelectAllPro.CheckedChanged += new System.EventHandler(this.chkSelectAllPro_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // xtlProject
            // 
            this.xtlProject.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn6,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5});
            resources.ApplyResources(this.xtlProject, "xtlProject");
            this.xtlProject.Name = "xtlProject";
            this.xtlProject.OptionsMenu.EnableColumnMenu = false;
            this.xtlProject.OptionsMenu.EnableFooterMenu = false;
            this.xtlProject.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlProject.OptionsView.ShowRoot = false;
            this.xtlProject.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKPROJECT});
            this.xtlProject.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlProject_FocusedNodeChanged);
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.ColumnEdit = this.repICHKPROJECT;
            this.treeListColumn6.FieldName = "ICHK";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn6.OptionsColumn.AllowSort = false;
            this.treeListColumn6.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            // 
            // repICHKPROJECT
            // 
            resources.ApplyResources(this.repICHKPROJECT, "repICHKPROJECT");
            this.repICHKPROJECT.Name = "repICHKPROJECT";
            this.repICHKPROJECT.ValueChecked = 1;
            this.repICHKPROJECT.ValueUnchecked = 0;
            this.repICHKPROJECT.CheckStateChanged += new System.EventHandler(this.repICHKPROJECT_CheckStateChanged);
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "ORDER_ID";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowSort = false;
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "ORDER_NO";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn4.OptionsColumn.AllowSort = false;
            this.treeListColumn4.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "ORDER_DESCRIPTION";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn5.OptionsColumn.AllowSort = false;
            this.treeListColumn5.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // btnProSearch
            // 
            resources.ApplyResources(this.btnProSearch, "btnProSearch");
            this.btnProSearch.Name = "btnProSearch";
            this.btnProSearch.UseVisualStyleBackColor = true;
            this.btnProSearch.Click += new System.EventHandler(this.btnProSearch_Click);
            // 
            // txtProject
            // 
            resources.ApplyResources(this.txtProject, "txtProject");
            this.txtProject.Name = "txtProject";
            this.txtProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtProject_KeyDown);
            // 
            // btnUserSearch
            // 
            resources.ApplyResources(this.btnUserSearch, "btnUserSearch");
            this.btnUserSearch.Name = "btnUserSearch";
            this.btnUserSearch.UseVisualStyleBackColor = true;
            this.btnUserSearch.Click += new System.EventHandler(this.btnUserSearch_Click);
            // 
            // xtlUserList
            // 
            this.xtlUserList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.ICHK});
            resources.ApplyResources(this.xtlUserList, "xtlUserList");
            this.xtlUserList.Name = "xtlUserList";
            this.xtlUserList.OptionsMenu.EnableColumnMenu = false;
            this.xtlUserList.OptionsMenu.EnableFooterMenu = false;
            this.xtlUserList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlUserList.OptionsView.ShowRoot = false;
            this.xtlUserList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKUSER});
            this.xtlUserList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlUserList_FocusedNodeChanged);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "LOGIN_NAME";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "USER_NAME";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.AllowSort = false;
            this.treeListColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // ICHK
            // 
            this.ICHK.ColumnEdit = this.repICHKUSER;
            this.ICHK.FieldName = "ICHK";
            this.ICHK.Name = "ICHK";
            this.ICHK.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.ICHK.OptionsColumn.AllowSort = false;
            this.ICHK.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.ICHK, "ICHK");
            // 
            // repICHKUSER
            // 
            resources.ApplyResources(this.repICHKUSER, "repICHKUSER");
            this.repICHKUSER.Name = "repICHKUSER";
            this.repICHKUSER.ValueChecked = 1;
            this.repICHKUSER.ValueUnchecked = 0;
            this.repICHKUSER.CheckStateChanged += new System.EventHandler(this.repICHKUSER_CheckStateChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtLoginName
            // 
            resources.ApplyResources(this.txtLoginName, "txtLoginName");
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLoginName_KeyDown);
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            resources.ApplyResources(this.cmbGroup, "cmbGroup");
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbGroup_KeyDown);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // treeListColumn7
            // 
            resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
            this.treeListColumn7.FieldName = "DISPLN_NAME";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowEdit = false;
            this.treeListColumn7.OptionsColumn.AllowFocus = false;
            this.treeListColumn7.OptionsColumn.AllowMove = false;
            this.treeListColumn7.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn8
            // 
            resources.ApplyResources(this.treeListColumn8, "treeListColumn8");
            this.treeListColumn8.FieldName = "GROUP_CODE";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.OptionsColumn.AllowEdit = false;
            this.treeListColumn8.OptionsColumn.AllowFocus = false;
            this.treeListColumn8.OptionsColumn.AllowMove = false;
            this.treeListColumn8.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn8.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn9
            // 
            resources.ApplyResources(this.treeListColumn9, "treeListColumn9");
            this.treeListColumn9.FieldName = "GROUP_DESC";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.OptionsColumn.AllowEdit = false;
            this.treeListColumn9.OptionsColumn.AllowFocus = false;
            this.treeListColumn9.OptionsColumn.AllowMove = false;
            this.treeListColumn9.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // frmListResourcesAssignedProjects
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListResourcesAssignedProjects";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmListResourcesAssignedProjects_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.pnlUsers.ResumeLayout(false);
            this.pnlUsers.PerformLayout();
            this.pnlProject.ResumeLayout(false);
            this.pnlProject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKPROJECT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUserList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKUSER)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtnProject;
        private System.Windows.Forms.RadioButton rbtnUsers;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraTreeList.TreeList xtlUserList;
        private System.Windows.Forms.Button btnUserSearch;
        private System.Windows.Forms.TextBox txtLoginName;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTreeList.TreeList xtlProject;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.Button btnProSearch;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ICHK;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKUSER;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKPROJECT;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlProject;
        private System.Windows.Forms.Panel pnlUsers;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private System.Windows.Forms.CheckBox chkSeletAllUser;
        private System.Windows.Forms.CheckBox chkSelectAllPro;
        private System.Windows.Forms.ToolStripButton tslShowReport;
        private System.Windows.Forms.ToolStripButton tslClear;
        private System.Windows.Forms.ToolStripButton tslClose;
        private System.Windows.Forms.ToolStripButton tsbSaveView;
        private System.Windows.Forms.ToolStripButton tsbOpenView;
    }
}

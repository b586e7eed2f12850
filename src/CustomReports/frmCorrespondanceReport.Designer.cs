namespace Reports.CustomReports
{
    partial class frmCorrespondanceReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCorrespondanceReport));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbOpenView = new System.Windows.Forms.ToolStripButton();
            this.tsbViews = new System.Windows.Forms.ToolStripButton();
            this.tsbShowReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.lblProject = new System.Windows.Forms.Label();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnDeselectProject = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbtBoth = new System.Windows.Forms.RadioButton();
            this.rbtOut = new System.Windows.Forms.RadioButton();
            this.rbtIncoming = new System.Windows.Forms.RadioButton();
            this.TBCUsers = new System.Windows.Forms.TabControl();
            this.TPUsers = new System.Windows.Forms.TabPage();
            this.chkSelectAllUser = new System.Windows.Forms.CheckBox();
            this.xtlUserList = new DevExpress.XtraTreeList.TreeList();
            this.tlcIck = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKUser = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcUserName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLoginName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TPGene = new System.Windows.Forms.TabPage();
            this.chkSelectAllGeno = new System.Windows.Forms.CheckBox();
            this.xtlDocGeno = new DevExpress.XtraTreeList.TreeList();
            this.tlcIchk = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKGeno = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.TBCUsers.SuspendLayout();
            this.TPUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUserList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKUser)).BeginInit();
            this.TPGene.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocGeno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKGeno)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenView,
            this.tsbViews,
            this.tsbShowReport,
            this.toolStripSeparator1,
            this.tsbClear,
            this.toolStripSeparator2,
            this.tsbClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbOpenView
            // 
            resources.ApplyResources(this.tsbOpenView, "tsbOpenView");
            this.tsbOpenView.Name = "tsbOpenView";
            this.tsbOpenView.Click += new System.EventHandler(this.tsbOpenView_Click);
            // 
            // tsbViews
            // 
            resources.ApplyResources(this.tsbViews, "tsbViews");
            this.tsbViews.Name = "tsbViews";
            this.tsbViews.Click += new System.EventHandler(this.tsbViews_Click);
            // 
            // tsbShowReport
            // 
            resources.ApplyResources(this.tsbShowReport, "tsbShowReport");
            this.tsbShowReport.Name = "tsbShowReport";
            this.tsbShowReport.Click += new System.EventHandler(this.tsbShowReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbClear
            // 
            resources.ApplyResources(this.tsbClear, "tsbClear");
            this.tsbClear.Name = "tsbClear";
            this.tsbClear.Click += new System.EventHandler(this.tsbClear_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbClose
            // 
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // lblProject
            // 
            resources.ApplyResources(this.lblProject, "lblProject");
            this.lblProject.Name = "lblProject";
            // 
            // txtProject
            // 
            resources.ApplyResources(this.txtProject, "txtProject");
            this.txtProject.Name = "txtProject";
            this.txtProject.ReadOnly = true;
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnDeselectProject
            // 
            resources.ApplyResources(this.btnDeselectProject, "btnDeselectProject");
            this.btnDeselectProject.Name = "btnDeselectProject";
            this.btnDeselectProject.UseVisualStyleBackColor = true;
            this.btnDeselectProject.Click += new System.EventHandler(this.btnDeselectProject_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDeselectProject);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.txtProject);
            this.groupBox1.Controls.Add(this.lblProject);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbtBoth);
            this.groupBox2.Controls.Add(this.rbtOut);
            this.groupBox2.Controls.Add(this.rbtIncoming);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rbtBoth
            // 
            resources.ApplyResources(this.rbtBoth, "rbtBoth");
            this.rbtBoth.Checked = true;
            this.rbtBoth.Name = "rbtBoth";
            this.rbtBoth.TabStop = true;
            this.rbtBoth.UseVisualStyleBackColor = true;
            // 
            // rbtOut
            // 
            resources.ApplyResources(this.rbtOut, "rbtOut");
            this.rbtOut.Name = "rbtOut";
            this.rbtOut.UseVisualStyleBackColor = true;
            // 
            // rbtIncoming
            // 
            resources.ApplyResources(this.rbtIncoming, "rbtIncoming");
            this.rbtIncoming.Name = "rbtIncoming";
            this.rbtIncoming.UseVisualStyleBackColor = true;
            // 
            // TBCUsers
            // 
            this.TBCUsers.Controls.Add(this.TPUsers);
            this.TBCUsers.Controls.Add(this.TPGene);
            resources.ApplyResources(this.TBCUsers, "TBCUsers");
            this.TBCUsers.Name = "TBCUsers";
            this.TBCUsers.SelectedIndex = 0;
            // 
            // TPUsers
            // 
            this.TPUsers.Controls.Add(this.chkSelectAllUser);
            this.TPUsers.Controls.Add(this.xtlUserList);
            resources.ApplyResources(this.TPUsers, "TPUsers");
            this.TPUsers.Name = "TPUsers";
            this.TPUsers.UseVisualStyleBackColor = true;
            // 
            // chkSelectAllUser
            // 
            resources.ApplyResources(this.chkSelectAllUser, "chkSelectAllUser");
            this.chkSelectAllUser.Name = "chkSelectAllUser";
            this.chkSelectAllUser.UseVisualStyleBackColor = true;
            this.chkSelectAllUser.CheckedChanged += new System.EventHandler(this.chkSelectAllUser_CheckedChanged);
            // 
            // xtlUserList
            // 
            this.xtlUserList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcIck,
            this.tlcUserName,
            this.tlcLoginName});
            resources.ApplyResources(this.xtlUserList, "xtlUserList");
            this.xtlUserList.Name = "xtlUserList";
            this.xtlUserList.OptionsMenu.EnableColumnMenu = false;
            this.xtlUserList.OptionsMenu.EnableFooterMenu = false;
            this.xtlUserList.OptionsView.ShowRoot = false;
            this.xtlUserList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKUser});
            // 
            // tlcIck
            // 
            this.tlcIck.ColumnEdit = this.repICHKUser;
            this.tlcIck.FieldName = "ICHK";
            this.tlcIck.Name = "tlcIck";
            this.tlcIck.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcIck.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcIck, "tlcIck");
            // 
            // repICHKUser
            // 
            resources.ApplyResources(this.repICHKUser, "repICHKUser");
            this.repICHKUser.Name = "repICHKUser";
            this.repICHKUser.ValueChecked = 1;
            this.repICHKUser.ValueUnchecked = 0;
            this.repICHKUser.CheckStateChanged += new System.EventHandler(this.repICHKUser_CheckStateChanged);
            // 
            // tlcUserName
            // 
            resources.ApplyResources(this.tlcUserName, "tlcUserName");
            this.tlcUserName.FieldName = "USER_NAME";
            this.tlcUserName.Name = "tlcUserName";
            this.tlcUserName.OptionsColumn.AllowEdit = false;
            this.tlcUserName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcUserName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcLoginName
            // 
            resources.ApplyResources(this.tlcLoginName, "tlcLoginName");
            this.tlcLoginName.FieldName = "LOGIN_NAME";
            this.tlcLoginName.Name = "tlcLoginName";
            this.tlcLoginName.OptionsColumn.AllowEdit = false;
            this.tlcLoginName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcLoginName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TPGene
            // 
            this.TPGene.Controls.Add(this.chkSelectAllGeno);
            this.TPGene.Controls.Add(this.xtlDocGeno);
            resources.ApplyResources(this.TPGene, "TPGene");
            this.TPGene.Name = "TPGene";
            this.TPGene.UseVisualStyleBackColor = true;
            // 
            // chkSelectAllGeno
            // 
            resources.ApplyResources(this.chkSelectAllGeno, "chkSelectAllGeno");
            this.chkSelectAllGeno.Name = "chkSelectAllGeno";
            this.chkSelectAllGeno.UseVisualStyleBackColor = true;
            this.chkSelectAllGeno.CheckedChanged += new System.EventHandler(this.chkSelectAllGeno_CheckedChanged);
            // 
            // xtlDocGeno
            // 
            this.xtlDocGeno.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcIchk,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6});
            resources.ApplyResources(this.xtlDocGeno, "xtlDocGeno");
            this.xtlDocGeno.Name = "xtlDocGeno";
            this.xtlDocGeno.OptionsMenu.EnableColumnMenu = false;
            this.xtlDocGeno.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlDocGeno.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKGeno});
            // 
            // tlcIchk
            // 
            this.tlcIchk.ColumnEdit = this.repICHKGeno;
            this.tlcIchk.FieldName = "ICHK";
            this.tlcIchk.Name = "tlcIchk";
            resources.ApplyResources(this.tlcIchk, "tlcIchk");
            // 
            // repICHKGeno
            // 
            resources.ApplyResources(this.repICHKGeno, "repICHKGeno");
            this.repICHKGeno.Name = "repICHKGeno";
            this.repICHKGeno.ValueChecked = 1;
            this.repICHKGeno.ValueUnchecked = 0;
            this.repICHKGeno.CheckStateChanged += new System.EventHandler(this.repICHKGeno_CheckStateChanged);
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "LEVEL_CODE";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "LEVEL_DESCRIPTION";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "LEVEL_NUMBER";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "PARENT_GENO_KEY";
            this.treeListColumn5.Name = "treeListColumn5";
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "GENO_KEY";
            this.treeListColumn6.Name = "treeListColumn6";
            // 
            // frmCorrespondanceReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TBCUsers);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.Name = "frmCorrespondanceReport";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmCorrespondanceReport_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.TBCUsers.ResumeLayout(false);
            this.TPUsers.ResumeLayout(false);
            this.TPUsers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUserList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKUser)).EndInit();
            this.TPGene.ResumeLayout(false);
            this.TPGene.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocGeno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKGeno)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbOpenView;
        private System.Windows.Forms.ToolStripButton tsbViews;
        private System.Windows.Forms.ToolStripButton tsbShowReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnDeselectProject;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbtBoth;
        private System.Windows.Forms.RadioButton rbtOut;
        private System.Windows.Forms.RadioButton rbtIncoming;
        private System.Windows.Forms.TabControl TBCUsers;
        private System.Windows.Forms.TabPage TPUsers;
        private System.Windows.Forms.CheckBox chkSelectAllUser;
        private DevExpress.XtraTreeList.TreeList xtlUserList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIck;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUserName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLoginName;
        private System.Windows.Forms.TabPage TPGene;
        private System.Windows.Forms.CheckBox chkSelectAllGeno;
        private DevExpress.XtraTreeList.TreeList xtlDocGeno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIchk;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKGeno;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKUser;
    }
}

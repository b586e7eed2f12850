namespace Reports.CustomReports
{
    partial class frmSquadCheckSheet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSquadCheckSheet));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDeselectProject = new System.Windows.Forms.Button();
            this.btnSearchWBS = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDocNo = new System.Windows.Forms.TextBox();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.btnTaskSearch = new System.Windows.Forms.Button();
            this.txtTskName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.xtlWBSTAsks = new DevExpress.XtraTreeList.TreeList();
            this.tclICHK = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKTASK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcTaskName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTskID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tclTaskDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIDOC = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDocNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSheetNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDocDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbOpenView = new System.Windows.Forms.ToolStripButton();
            this.tsbViews = new System.Windows.Forms.ToolStripButton();
            this.tsbShowReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlWBSTAsks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKTASK)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDeselectProject);
            this.groupBox1.Controls.Add(this.btnSearchWBS);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.txtProject);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnDeselectProject
            // 
            resources.ApplyResources(this.btnDeselectProject, "btnDeselectProject");
            this.btnDeselectProject.Name = "btnDeselectProject";
            this.btnDeselectProject.UseVisualStyleBackColor = true;
            this.btnDeselectProject.Click += new System.EventHandler(this.btnDeselectProject_Click);
            // 
            // btnSearchWBS
            // 
            resources.ApplyResources(this.btnSearchWBS, "btnSearchWBS");
            this.btnSearchWBS.Name = "btnSearchWBS";
            this.btnSearchWBS.UseVisualStyleBackColor = true;
            this.btnSearchWBS.Click += new System.EventHandler(this.btnSearchWBS_Click);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtProject
            // 
            resources.ApplyResources(this.txtProject, "txtProject");
            this.txtProject.Name = "txtProject";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDocNo);
            this.groupBox2.Controls.Add(this.lblDocNo);
            this.groupBox2.Controls.Add(this.btnTaskSearch);
            this.groupBox2.Controls.Add(this.txtTskName);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtDocNo
            // 
            resources.ApplyResources(this.txtDocNo, "txtDocNo");
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.TextChanged += new System.EventHandler(this.txtDocNo_TextChanged);
            // 
            // lblDocNo
            // 
            resources.ApplyResources(this.lblDocNo, "lblDocNo");
            this.lblDocNo.Name = "lblDocNo";
            // 
            // btnTaskSearch
            // 
            resources.ApplyResources(this.btnTaskSearch, "btnTaskSearch");
            this.btnTaskSearch.Name = "btnTaskSearch";
            this.btnTaskSearch.UseVisualStyleBackColor = true;
            this.btnTaskSearch.Click += new System.EventHandler(this.btnTaskSearch_Click);
            // 
            // txtTskName
            // 
            resources.ApplyResources(this.txtTskName, "txtTskName");
            this.txtTskName.Name = "txtTskName";
            this.txtTskName.TextChanged += new System.EventHandler(this.txtTskName_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // xtlWBSTAsks
            // 
            this.xtlWBSTAsks.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tclICHK,
            this.tlcTaskName,
            this.tlcTskID,
            this.tclTaskDes,
            this.tlcParentID,
            this.tlcIDOC,
            this.tlcDocNo,
            this.tlcSheetNo,
            this.tlcDocDes});
            resources.ApplyResources(this.xtlWBSTAsks, "xtlWBSTAsks");
            this.xtlWBSTAsks.Name = "xtlWBSTAsks";
            this.xtlWBSTAsks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKTASK});
            // 
            // tclICHK
            // 
            this.tclICHK.ColumnEdit = this.repICHKTASK;
            this.tclICHK.FieldName = "ICHK";
            this.tclICHK.Name = "tclICHK";
            this.tclICHK.OptionsColumn.AllowMove = false;
            this.tclICHK.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tclICHK.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tclICHK, "tclICHK");
            // 
            // repICHKTASK
            // 
            resources.ApplyResources(this.repICHKTASK, "repICHKTASK");
            this.repICHKTASK.Name = "repICHKTASK";
            this.repICHKTASK.ValueChecked = 1;
            this.repICHKTASK.ValueUnchecked = 0;
            this.repICHKTASK.CheckStateChanged += new System.EventHandler(this.repICHKTASK_CheckStateChanged);
            // 
            // tlcTaskName
            // 
            resources.ApplyResources(this.tlcTaskName, "tlcTaskName");
            this.tlcTaskName.FieldName = "TASK_NAME";
            this.tlcTaskName.Name = "tlcTaskName";
            this.tlcTaskName.OptionsColumn.AllowEdit = false;
            this.tlcTaskName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTaskName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcTskID
            // 
            resources.ApplyResources(this.tlcTskID, "tlcTskID");
            this.tlcTskID.FieldName = "TASK_ID";
            this.tlcTskID.Name = "tlcTskID";
            this.tlcTskID.OptionsColumn.AllowEdit = false;
            // 
            // tclTaskDes
            // 
            resources.ApplyResources(this.tclTaskDes, "tclTaskDes");
            this.tclTaskDes.FieldName = "TASK_DES";
            this.tclTaskDes.Name = "tclTaskDes";
            this.tclTaskDes.OptionsColumn.AllowEdit = false;
            this.tclTaskDes.OptionsColumn.AllowMove = false;
            this.tclTaskDes.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tclTaskDes.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcParentID
            // 
            resources.ApplyResources(this.tlcParentID, "tlcParentID");
            this.tlcParentID.FieldName = "PARENT_ID";
            this.tlcParentID.Name = "tlcParentID";
            // 
            // tlcIDOC
            // 
            resources.ApplyResources(this.tlcIDOC, "tlcIDOC");
            this.tlcIDOC.FieldName = "IDOC_ID";
            this.tlcIDOC.Name = "tlcIDOC";
            // 
            // tlcDocNo
            // 
            resources.ApplyResources(this.tlcDocNo, "tlcDocNo");
            this.tlcDocNo.FieldName = "DOC_NO";
            this.tlcDocNo.Name = "tlcDocNo";
            this.tlcDocNo.OptionsColumn.AllowEdit = false;
            this.tlcDocNo.OptionsColumn.AllowMove = false;
            this.tlcDocNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDocNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSheetNo
            // 
            resources.ApplyResources(this.tlcSheetNo, "tlcSheetNo");
            this.tlcSheetNo.FieldName = "SHEET_NO";
            this.tlcSheetNo.Name = "tlcSheetNo";
            this.tlcSheetNo.OptionsColumn.AllowEdit = false;
            this.tlcSheetNo.OptionsColumn.AllowMove = false;
            this.tlcSheetNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSheetNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcDocDes
            // 
            resources.ApplyResources(this.tlcDocDes, "tlcDocDes");
            this.tlcDocDes.FieldName = "DOC_DESCRIPTION";
            this.tlcDocDes.Name = "tlcDocDes";
            this.tlcDocDes.OptionsColumn.AllowEdit = false;
            this.tlcDocDes.OptionsColumn.AllowMove = false;
            this.tlcDocDes.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDocDes.OptionsColumn.ShowInCustomizationForm = false;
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
            // frmSquadCheckSheet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.xtlWBSTAsks);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MinimizeBox = false;
            this.Name = "frmSquadCheckSheet";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSquadCheckSheet_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlWBSTAsks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKTASK)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnSearchWBS;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtTskName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnTaskSearch;
        private DevExpress.XtraTreeList.TreeList xtlWBSTAsks;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbShowReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.Button btnDeselectProject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclICHK;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTaskName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTskID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclTaskDes;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKTASK;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIDOC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDocNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDocDes;
        private System.Windows.Forms.ToolStripButton tsbOpenView;
        private System.Windows.Forms.ToolStripButton tsbViews;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.TextBox txtDocNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSheetNo;
    }
}

namespace Reports.CustomReports
{
    partial class frmProjectStatusReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProjectStatusReport));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbOpenView = new System.Windows.Forms.ToolStripButton();
            this.tsbViews = new System.Windows.Forms.ToolStripButton();
            this.tsbShowReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.gbSearch = new System.Windows.Forms.GroupBox();
            this.dtpPFTo = new System.Windows.Forms.DateTimePicker();
            this.dtpPSTo = new System.Windows.Forms.DateTimePicker();
            this.lblFinishTo = new System.Windows.Forms.Label();
            this.dtpPFFrom = new System.Windows.Forms.DateTimePicker();
            this.lblStartTo = new System.Windows.Forms.Label();
            this.dtpPSFrom = new System.Windows.Forms.DateTimePicker();
            this.lblFinishDate = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.gbProject = new System.Windows.Forms.GroupBox();
            this.cmbProType = new System.Windows.Forms.ComboBox();
            this.lblProjectStatus = new System.Windows.Forms.Label();
            this.txtProjectType = new System.Windows.Forms.TextBox();
            this.txtProjectID = new System.Windows.Forms.TextBox();
            this.lblProjectType = new System.Windows.Forms.Label();
            this.lblProjectID = new System.Windows.Forms.Label();
            this.tcProject = new System.Windows.Forms.TabControl();
            this.tpProject = new System.Windows.Forms.TabPage();
            this.xtlProject = new DevExpress.XtraTreeList.TreeList();
            this.tlcICHKProject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKOrder = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcOrderID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcOrdername = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcOrdrDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tpProjectType = new System.Windows.Forms.TabPage();
            this.xtlProjectType = new DevExpress.XtraTreeList.TreeList();
            this.tlcProType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKProType = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcTypeID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTypeDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1.SuspendLayout();
            this.gbSearch.SuspendLayout();
            this.gbProject.SuspendLayout();
            this.tcProject.SuspendLayout();
            this.tpProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKOrder)).BeginInit();
            this.tpProjectType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlProjectType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKProType)).BeginInit();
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
            // gbSearch
            // 
            this.gbSearch.Controls.Add(this.dtpPFTo);
            this.gbSearch.Controls.Add(this.dtpPSTo);
            this.gbSearch.Controls.Add(this.lblFinishTo);
            this.gbSearch.Controls.Add(this.dtpPFFrom);
            this.gbSearch.Controls.Add(this.lblStartTo);
            this.gbSearch.Controls.Add(this.dtpPSFrom);
            this.gbSearch.Controls.Add(this.lblFinishDate);
            this.gbSearch.Controls.Add(this.lblStartDate);
            resources.ApplyResources(this.gbSearch, "gbSearch");
            this.gbSearch.Name = "gbSearch";
            this.gbSearch.TabStop = false;
            // 
            // dtpPFTo
            // 
            this.dtpPFTo.Checked = false;
            resources.ApplyResources(this.dtpPFTo, "dtpPFTo");
            this.dtpPFTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPFTo.Name = "dtpPFTo";
            this.dtpPFTo.ShowCheckBox = true;
            // 
            // dtpPSTo
            // 
            this.dtpPSTo.Checked = false;
            resources.ApplyResources(this.dtpPSTo, "dtpPSTo");
            this.dtpPSTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPSTo.Name = "dtpPSTo";
            this.dtpPSTo.ShowCheckBox = true;
            // 
            // lblFinishTo
            // 
            resources.ApplyResources(this.lblFinishTo, "lblFinishTo");
            this.lblFinishTo.Name = "lblFinishTo";
            // 
            // dtpPFFrom
            // 
            this.dtpPFFrom.Checked = false;
            resources.ApplyResources(this.dtpPFFrom, "dtpPFFrom");
            this.dtpPFFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPFFrom.Name = "dtpPFFrom";
            this.dtpPFFrom.ShowCheckBox = true;
            // 
            // lblStartTo
            // 
            resources.ApplyResources(this.lblStartTo, "lblStartTo");
            this.lblStartTo.Name = "lblStartTo";
            // 
            // dtpPSFrom
            // 
            this.dtpPSFrom.Checked = false;
            resources.ApplyResources(this.dtpPSFrom, "dtpPSFrom");
            this.dtpPSFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPSFrom.Name = "dtpPSFrom";
            this.dtpPSFrom.ShowCheckBox = true;
            // 
            // lblFinishDate
            // 
            resources.ApplyResources(this.lblFinishDate, "lblFinishDate");
            this.lblFinishDate.Name = "lblFinishDate";
            // 
            // lblStartDate
            // 
            resources.ApplyResources(this.lblStartDate, "lblStartDate");
            this.lblStartDate.Name = "lblStartDate";
            // 
            // gbProject
            // 
            this.gbProject.Controls.Add(this.cmbProType);
            this.gbProject.Controls.Add(this.lblProjectStatus);
            this.gbProject.Controls.Add(this.txtProjectType);
            this.gbProject.Controls.Add(this.txtProjectID);
            this.gbProject.Controls.Add(this.lblProjectType);
            this.gbProject.Controls.Add(this.lblProjectID);
            resources.ApplyResources(this.gbProject, "gbProject");
            this.gbProject.Name = "gbProject";
            this.gbProject.TabStop = false;
            // 
            // cmbProType
            // 
            this.cmbProType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbProType, "cmbProType");
            this.cmbProType.Name = "cmbProType";
            // 
            // lblProjectStatus
            // 
            resources.ApplyResources(this.lblProjectStatus, "lblProjectStatus");
            this.lblProjectStatus.Name = "lblProjectStatus";
            // 
            // txtProjectType
            // 
            resources.ApplyResources(this.txtProjectType, "txtProjectType");
            this.txtProjectType.Name = "txtProjectType";
            this.txtProjectType.ReadOnly = true;
            this.txtProjectType.TextChanged += new System.EventHandler(this.txtProjectType_TextChanged);
            // 
            // txtProjectID
            // 
            resources.ApplyResources(this.txtProjectID, "txtProjectID");
            this.txtProjectID.Name = "txtProjectID";
            this.txtProjectID.ReadOnly = true;
            this.txtProjectID.TextChanged += new System.EventHandler(this.txtProjectID_TextChanged);
            // 
            // lblProjectType
            // 
            resources.ApplyResources(this.lblProjectType, "lblProjectType");
            this.lblProjectType.Name = "lblProjectType";
            // 
            // lblProjectID
            // 
            resources.ApplyResources(this.lblProjectID, "lblProjectID");
            this.lblProjectID.Name = "lblProjectID";
            // 
            // tcProject
            // 
            this.tcProject.Controls.Add(this.tpProject);
            this.tcProject.Controls.Add(this.tpProjectType);
            resources.ApplyResources(this.tcProject, "tcProject");
            this.tcProject.Name = "tcProject";
            this.tcProject.SelectedIndex = 0;
            this.tcProject.Click += new System.EventHandler(this.tcProject_Click);
            // 
            // tpProject
            // 
            this.tpProject.Controls.Add(this.xtlProject);
            resources.ApplyResources(this.tpProject, "tpProject");
            this.tpProject.Name = "tpProject";
            this.tpProject.UseVisualStyleBackColor = true;
            // 
            // xtlProject
            // 
            this.xtlProject.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcICHKProject,
            this.tlcOrderID,
            this.tlcOrdername,
            this.tlcOrdrDes});
            resources.ApplyResources(this.xtlProject, "xtlProject");
            this.xtlProject.Name = "xtlProject";
            this.xtlProject.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKOrder});
            // 
            // tlcICHKProject
            // 
            this.tlcICHKProject.ColumnEdit = this.repICHKOrder;
            this.tlcICHKProject.FieldName = "ICHK";
            this.tlcICHKProject.Name = "tlcICHKProject";
            this.tlcICHKProject.OptionsColumn.AllowMove = false;
            this.tlcICHKProject.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcICHKProject.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcICHKProject, "tlcICHKProject");
            // 
            // repICHKOrder
            // 
            resources.ApplyResources(this.repICHKOrder, "repICHKOrder");
            this.repICHKOrder.Name = "repICHKOrder";
            this.repICHKOrder.ValueChecked = 1;
            this.repICHKOrder.ValueUnchecked = 0;
            this.repICHKOrder.CheckStateChanged += new System.EventHandler(this.repICHKOrder_CheckStateChanged);
            // 
            // tlcOrderID
            // 
            resources.ApplyResources(this.tlcOrderID, "tlcOrderID");
            this.tlcOrderID.FieldName = "ORDER_ID";
            this.tlcOrderID.Name = "tlcOrderID";
            // 
            // tlcOrdername
            // 
            resources.ApplyResources(this.tlcOrdername, "tlcOrdername");
            this.tlcOrdername.FieldName = "ORDER_NO";
            this.tlcOrdername.Name = "tlcOrdername";
            this.tlcOrdername.OptionsColumn.AllowEdit = false;
            this.tlcOrdername.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcOrdername.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcOrdrDes
            // 
            resources.ApplyResources(this.tlcOrdrDes, "tlcOrdrDes");
            this.tlcOrdrDes.FieldName = "ORDER_DESCRIPTION";
            this.tlcOrdrDes.Name = "tlcOrdrDes";
            this.tlcOrdrDes.OptionsColumn.AllowEdit = false;
            this.tlcOrdrDes.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcOrdrDes.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tpProjectType
            // 
            this.tpProjectType.Controls.Add(this.xtlProjectType);
            resources.ApplyResources(this.tpProjectType, "tpProjectType");
            this.tpProjectType.Name = "tpProjectType";
            this.tpProjectType.UseVisualStyleBackColor = true;
            // 
            // xtlProjectType
            // 
            this.xtlProjectType.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcProType,
            this.tlcTypeID,
            this.tlcTypeDes});
            resources.ApplyResources(this.xtlProjectType, "xtlProjectType");
            this.xtlProjectType.Name = "xtlProjectType";
            this.xtlProjectType.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKProType});
            // 
            // tlcProType
            // 
            this.tlcProType.ColumnEdit = this.repICHKProType;
            this.tlcProType.FieldName = "ICHK";
            this.tlcProType.Name = "tlcProType";
            resources.ApplyResources(this.tlcProType, "tlcProType");
            // 
            // repICHKProType
            // 
            resources.ApplyResources(this.repICHKProType, "repICHKProType");
            this.repICHKProType.Name = "repICHKProType";
            this.repICHKProType.ValueChecked = 1;
            this.repICHKProType.ValueUnchecked = 0;
            this.repICHKProType.CheckStateChanged += new System.EventHandler(this.repICHKProType_CheckStateChanged);
            // 
            // tlcTypeID
            // 
            resources.ApplyResources(this.tlcTypeID, "tlcTypeID");
            this.tlcTypeID.FieldName = "ORDER_TYPE_ID";
            this.tlcTypeID.Name = "tlcTypeID";
            this.tlcTypeID.OptionsColumn.AllowEdit = false;
            this.tlcTypeID.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTypeID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcTypeDes
            // 
            resources.ApplyResources(this.tlcTypeDes, "tlcTypeDes");
            this.tlcTypeDes.FieldName = "ORDER_TYPE_DESC";
            this.tlcTypeDes.Name = "tlcTypeDes";
            this.tlcTypeDes.OptionsColumn.AllowEdit = false;
            this.tlcTypeDes.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTypeDes.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // frmProjectStatusReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcProject);
            this.Controls.Add(this.gbProject);
            this.Controls.Add(this.gbSearch);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProjectStatusReport";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmProjectStatusReport_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbSearch.ResumeLayout(false);
            this.gbSearch.PerformLayout();
            this.gbProject.ResumeLayout(false);
            this.gbProject.PerformLayout();
            this.tcProject.ResumeLayout(false);
            this.tpProject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKOrder)).EndInit();
            this.tpProjectType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlProjectType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKProType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbOpenView;
        private System.Windows.Forms.ToolStripButton tsbViews;
        private System.Windows.Forms.ToolStripButton tsbShowReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.GroupBox gbSearch;
        private System.Windows.Forms.GroupBox gbProject;
        private System.Windows.Forms.TabControl tcProject;
        private System.Windows.Forms.TabPage tpProject;
        private System.Windows.Forms.TabPage tpProjectType;
        private System.Windows.Forms.TextBox txtProjectType;
        private System.Windows.Forms.TextBox txtProjectID;
        private System.Windows.Forms.Label lblProjectType;
        private System.Windows.Forms.Label lblProjectID;
        private System.Windows.Forms.Label lblFinishDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dtpPFTo;
        private System.Windows.Forms.DateTimePicker dtpPSTo;
        private System.Windows.Forms.Label lblFinishTo;
        private System.Windows.Forms.DateTimePicker dtpPFFrom;
        private System.Windows.Forms.Label lblStartTo;
        private System.Windows.Forms.DateTimePicker dtpPSFrom;
        private DevExpress.XtraTreeList.TreeList xtlProject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcICHKProject;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKOrder;
        private DevExpress.XtraTreeList.TreeList xtlProjectType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrderID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrdername;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrdrDes;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcProType;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKProType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTypeID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTypeDes;
        private System.Windows.Forms.ComboBox cmbProType;
        private System.Windows.Forms.Label lblProjectStatus;
    }
}

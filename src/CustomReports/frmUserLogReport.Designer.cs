namespace Reports.CustomReports
{
    partial class frmUserLogReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserLogReport));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnGenerate = new System.Windows.Forms.ToolStripButton();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.tsbtnClear = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbRestore = new System.Windows.Forms.ToolStripButton();
            this.tsbMinimise = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.tsDefaultView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsChooseColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCustomViews = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoDenial = new System.Windows.Forms.RadioButton();
            this.rdoLogin = new System.Windows.Forms.RadioButton();
            this.chkLogDetails = new System.Windows.Forms.CheckBox();
            this.xtlSelection = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelection = new System.Windows.Forms.Button();
            this.cboSelection = new System.Windows.Forms.ComboBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.grdLog = new DevExpress.XtraGrid.GridControl();
            this.gvLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLoginName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDiscipline = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcFinish = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIPAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcMachineName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLastAccess = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLog)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnGenerate,
            this.btnExport,
            this.tsbtnClear,
            this.btnClose,
            this.tsbClose,
            this.tsbRestore,
            this.tsbMinimise,
            this.tsbHelp});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabStop = true;
            // 
            // tsbtnGenerate
            // 
            resources.ApplyResources(this.tsbtnGenerate, "tsbtnGenerate");
            this.tsbtnGenerate.Name = "tsbtnGenerate";
            this.tsbtnGenerate.Click += new System.EventHandler(this.tsbtnGenerate_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // tsbtnClear
            // 
            resources.ApplyResources(this.tsbtnClear, "tsbtnClear");
            this.tsbtnClear.Name = "tsbtnClear";
            this.tsbtnClear.Click += new System.EventHandler(this.tsbtnClear_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tsbClose
            // 
            this.tsbClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbRestore
            // 
            this.tsbRestore.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbRestore, "tsbRestore");
            this.tsbRestore.Name = "tsbRestore";
            this.tsbRestore.Click += new System.EventHandler(this.tsbRestore_Click);
            // 
            // tsbMinimise
            // 
            this.tsbMinimise.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbMinimise.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbMinimise, "tsbMinimise");
            this.tsbMinimise.Name = "tsbMinimise";
            this.tsbMinimise.Click += new System.EventHandler(this.tsbMinimise_Click);
            // 
            // tsbHelp
            // 
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // tsDefaultView
            // 
            this.tsDefaultView.Name = "tsDefaultView";
            resources.ApplyResources(this.tsDefaultView, "tsDefaultView");
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // tsChooseColumns
            // 
            this.tsChooseColumns.Name = "tsChooseColumns";
            resources.ApplyResources(this.tsChooseColumns, "tsChooseColumns");
            // 
            // tsCustomViews
            // 
            this.tsCustomViews.Name = "tsCustomViews";
            resources.ApplyResources(this.tsCustomViews, "tsCustomViews");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoDenial);
            this.groupBox1.Controls.Add(this.rdoLogin);
            this.groupBox1.Controls.Add(this.chkLogDetails);
            this.groupBox1.Controls.Add(this.xtlSelection);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblCaption);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnSelection);
            this.groupBox1.Controls.Add(this.cboSelection);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rdoDenial
            // 
            resources.ApplyResources(this.rdoDenial, "rdoDenial");
            this.rdoDenial.Name = "rdoDenial";
            this.rdoDenial.UseVisualStyleBackColor = true;
            this.rdoDenial.CheckedChanged += new System.EventHandler(this.rdoDenial_CheckedChanged);
            this.rdoDenial.Click += new System.EventHandler(this.rdoDenial_Click);
            // 
            // rdoLogin
            // 
            resources.ApplyResources(this.rdoLogin, "rdoLogin");
            this.rdoLogin.Checked = true;
            this.rdoLogin.Name = "rdoLogin";
            this.rdoLogin.TabStop = true;
            this.rdoLogin.UseVisualStyleBackColor = true;
            // 
            // chkLogDetails
            // 
            resources.ApplyResources(this.chkLogDetails, "chkLogDetails");
            this.chkLogDetails.Name = "chkLogDetails";
            this.chkLogDetails.UseVisualStyleBackColor = true;
            this.chkLogDetails.CheckedChanged += new System.EventHandler(this.chkLogDetails_CheckedChanged);
            this.chkLogDetails.CheckStateChanged += new System.EventHandler(this.chkLogDetails_CheckStateChanged);
            // 
            // xtlSelection
            // 
            this.xtlSelection.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn3,
            this.treeListColumn4});
            resources.ApplyResources(this.xtlSelection, "xtlSelection");
            this.xtlSelection.Name = "xtlSelection";
            this.xtlSelection.OptionsMenu.EnableColumnMenu = false;
            this.xtlSelection.OptionsMenu.EnableFooterMenu = false;
            this.xtlSelection.OptionsView.ShowRoot = false;
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "CODE";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "DESCRIPTION";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn4.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dateTimePicker2
            // 
            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Name = "dateTimePicker2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnSelection
            // 
            resources.ApplyResources(this.btnSelection, "btnSelection");
            this.btnSelection.Name = "btnSelection";
            this.btnSelection.UseVisualStyleBackColor = true;
            this.btnSelection.Click += new System.EventHandler(this.btnSelection_Click);
            // 
            // cboSelection
            // 
            this.cboSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSelection.FormattingEnabled = true;
            this.cboSelection.Items.AddRange(new object[] {
            resources.GetString("cboSelection.Items"),
            resources.GetString("cboSelection.Items1"),
            resources.GetString("cboSelection.Items2"),
            resources.GetString("cboSelection.Items3")});
            resources.ApplyResources(this.cboSelection, "cboSelection");
            this.cboSelection.Name = "cboSelection";
            this.cboSelection.SelectedIndexChanged += new System.EventHandler(this.cboSelection_SelectedIndexChanged);
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // grdLog
            // 
            resources.ApplyResources(this.grdLog, "grdLog");
            gridLevelNode1.RelationName = "Level1";
            this.grdLog.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdLog.MainView = this.gvLog;
            this.grdLog.Name = "grdLog";
            this.grdLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLog});
            // 
            // gvLog
            // 
            this.gvLog.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.Window;
            this.gvLog.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcDate,
            this.gcLoginName,
            this.gcUserName,
            this.gcDiscipline,
            this.gcStart,
            this.gcFinish,
            this.gcDuration,
            this.gcIPAddress,
            this.gcMachineName,
            this.gcLastAccess,
            this.gcStatus});
            this.gvLog.GridControl = this.grdLog;
            resources.ApplyResources(this.gvLog, "gvLog");
            this.gvLog.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvLog.GroupSummary"))), resources.GetString("gvLog.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvLog.GroupSummary2"))), resources.GetString("gvLog.GroupSummary3"))});
            this.gvLog.Name = "gvLog";
            this.gvLog.OptionsBehavior.Editable = false;
            this.gvLog.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvLog.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvLog.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gvLog.OptionsSelection.MultiSelect = true;
            this.gvLog.OptionsView.ColumnAutoWidth = false;
            this.gvLog.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gvLog_CustomSummaryCalculate);
            // 
            // gcDate
            // 
            resources.ApplyResources(this.gcDate, "gcDate");
            this.gcDate.DisplayFormat.FormatString = "dd MMM yyyy HH:mmm:ss ";
            this.gcDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gcDate.FieldName = "DATE";
            this.gcDate.GroupFormat.FormatString = "dd MMM yyyy ";
            this.gcDate.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gcDate.Name = "gcDate";
            this.gcDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcLoginName
            // 
            resources.ApplyResources(this.gcLoginName, "gcLoginName");
            this.gcLoginName.FieldName = "LOGIN_NAME";
            this.gcLoginName.Name = "gcLoginName";
            this.gcLoginName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcUserName
            // 
            resources.ApplyResources(this.gcUserName, "gcUserName");
            this.gcUserName.FieldName = "USER_NAME";
            this.gcUserName.Name = "gcUserName";
            this.gcUserName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcDiscipline
            // 
            resources.ApplyResources(this.gcDiscipline, "gcDiscipline");
            this.gcDiscipline.FieldName = "DISPLN_NAME";
            this.gcDiscipline.Name = "gcDiscipline";
            this.gcDiscipline.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcStart
            // 
            resources.ApplyResources(this.gcStart, "gcStart");
            this.gcStart.DisplayFormat.FormatString = "hh:mm tt";
            this.gcStart.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gcStart.FieldName = "LOGIN_ON";
            this.gcStart.Name = "gcStart";
            this.gcStart.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcFinish
            // 
            resources.ApplyResources(this.gcFinish, "gcFinish");
            this.gcFinish.DisplayFormat.FormatString = "hh:mm tt";
            this.gcFinish.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gcFinish.FieldName = "LOGOUT_ON";
            this.gcFinish.Name = "gcFinish";
            this.gcFinish.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcDuration
            // 
            resources.ApplyResources(this.gcDuration, "gcDuration");
            this.gcDuration.FieldName = "MINS";
            this.gcDuration.Name = "gcDuration";
            this.gcDuration.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcIPAddress
            // 
            resources.ApplyResources(this.gcIPAddress, "gcIPAddress");
            this.gcIPAddress.FieldName = "IP_ADDRESS";
            this.gcIPAddress.Name = "gcIPAddress";
            // 
            // gcMachineName
            // 
            resources.ApplyResources(this.gcMachineName, "gcMachineName");
            this.gcMachineName.FieldName = "MACHINE_NAME";
            this.gcMachineName.Name = "gcMachineName";
            // 
            // gcLastAccess
            // 
            resources.ApplyResources(this.gcLastAccess, "gcLastAccess");
            this.gcLastAccess.DisplayFormat.FormatString = "hh:mm tt";
            this.gcLastAccess.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gcLastAccess.FieldName = "LAST_ACCESS_TIME";
            this.gcLastAccess.Name = "gcLastAccess";
            this.gcLastAccess.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcStatus
            // 
            this.gcStatus.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gcStatus.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.gcStatus.AppearanceCell.Options.UseFont = true;
            this.gcStatus.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gcStatus, "gcStatus");
            this.gcStatus.FieldName = "STATUS";
            this.gcStatus.Name = "gcStatus";
            this.gcStatus.OptionsColumn.AllowEdit = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grdLog);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "CODE";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "DESCRIPTION";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // frmUserLogReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmUserLogReport";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUserLogReport_FormClosing);
            this.Load += new System.EventHandler(this.frmUserLogReport_Load);
            this.Resize += new System.EventHandler(this.frmUserLogReport_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLog)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnGenerate;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripButton tsbtnClear;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripMenuItem tsDefaultView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsChooseColumns;
        private System.Windows.Forms.ToolStripMenuItem tsCustomViews;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSelection;
        private System.Windows.Forms.ComboBox cboSelection;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.GridControl grdLog;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLog;
        private DevExpress.XtraGrid.Columns.GridColumn gcDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcLoginName;
        private DevExpress.XtraGrid.Columns.GridColumn gcUserName;
        private DevExpress.XtraGrid.Columns.GridColumn gcDiscipline;
        private DevExpress.XtraGrid.Columns.GridColumn gcStart;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.Columns.GridColumn gcFinish;
        private DevExpress.XtraGrid.Columns.GridColumn gcDuration;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraTreeList.TreeList xtlSelection;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private System.Windows.Forms.ToolStripButton tsbMinimise;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox chkLogDetails;
        private DevExpress.XtraGrid.Columns.GridColumn gcIPAddress;
        private DevExpress.XtraGrid.Columns.GridColumn gcMachineName;
        private DevExpress.XtraGrid.Columns.GridColumn gcLastAccess;
        private DevExpress.XtraGrid.Columns.GridColumn gcStatus;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.RadioButton rdoDenial;
        private System.Windows.Forms.RadioButton rdoLogin;
    }
}

namespace Reports
{
    partial class frmConfigureReport
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigureReport));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.xtcReports = new DevExpress.XtraTab.XtraTabControl();
            this.xtpBasic = new DevExpress.XtraTab.XtraTabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtCreator = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlVisibleSelected = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel12 = new System.Windows.Forms.Panel();
            this.grdProjects = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcProjectKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcProjectId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcProjectDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdUsers = new DevExpress.XtraGrid.GridControl();
            this.gvUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLoginName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel9 = new System.Windows.Forms.Panel();
            this.btnProject = new System.Windows.Forms.Button();
            this.btnUser = new System.Windows.Forms.Button();
            this.panel11 = new System.Windows.Forms.Panel();
            this.grdUserGroups = new DevExpress.XtraGrid.GridControl();
            this.gvUserGroups = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcGroupCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel10 = new System.Windows.Forms.Panel();
            this.btnGroup = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.optToMe = new System.Windows.Forms.RadioButton();
            this.optToVisibleProjects = new System.Windows.Forms.RadioButton();
            this.optToSelectedUsers = new System.Windows.Forms.RadioButton();
            this.optToEveryOne = new System.Windows.Forms.RadioButton();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.xtpTypeOfRpt = new DevExpress.XtraTab.XtraTabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.btn_Image_Detach = new System.Windows.Forms.Button();
            this.txtImagePath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PnlPowerBI = new System.Windows.Forms.Panel();
            this.lblFilter = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.txtReportID = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtWorkspaceId = new System.Windows.Forms.TextBox();
            this.cmbGroupName = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbReportCategory = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.pnlSRS = new System.Windows.Forms.Panel();
            this.cboViewerType = new System.Windows.Forms.ComboBox();
            this.lblViewer = new System.Windows.Forms.Label();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.cboRptType = new System.Windows.Forms.ComboBox();
            this.lblReportType = new System.Windows.Forms.Label();
            this.btnSel = new System.Windows.Forms.Button();
            this.cboRptCat = new System.Windows.Forms.ComboBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.txtFile_View = new System.Windows.Forms.TextBox();
            this.lblURL = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.btnRemoveView = new System.Windows.Forms.Panel();
            this.rdbEmbeddedPowerBI = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.optSqlRS = new System.Windows.Forms.RadioButton();
            this.optHybridOption = new System.Windows.Forms.RadioButton();
            this.optWrenchRS = new System.Windows.Forms.RadioButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.xtpFilters = new DevExpress.XtraTab.XtraTabPage();
            this.pnlHybridFilters = new System.Windows.Forms.Panel();
            this.flcCriteria = new DevExpress.XtraEditors.FilterControl();
            this.pnlWrenchfilters = new System.Windows.Forms.Panel();
            this.xtlCriteria = new DevExpress.XtraTreeList.TreeList();
            this.tlcVariable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRepPara = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcREP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repIBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ricCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repTXT = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repInupd = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.xtpInputParameters = new DevExpress.XtraTab.XtraTabPage();
            this.btnDeSelInput = new System.Windows.Forms.Button();
            this.btnSelInput = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.grdSelInputFields = new DevExpress.XtraGrid.GridControl();
            this.gvSelInputFields = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel7 = new System.Windows.Forms.Panel();
            this.grdInputFiels = new DevExpress.XtraGrid.GridControl();
            this.gvInputFields = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcParmName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcParm_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSP_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtpOutputFormats = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.optCVS = new System.Windows.Forms.RadioButton();
            this.btnRemoveRptTempl = new System.Windows.Forms.Button();
            this.btnRptTemplate = new System.Windows.Forms.Button();
            this.txtReportTemplate = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.optPDF = new System.Windows.Forms.RadioButton();
            this.optWrench = new System.Windows.Forms.RadioButton();
            this.optExcel = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.xtcReports)).BeginInit();
            this.xtcReports.SuspendLayout();
            this.xtpBasic.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlVisibleSelected.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsers)).BeginInit();
            this.panel9.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdUserGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUserGroups)).BeginInit();
            this.panel10.SuspendLayout();
            this.xtpTypeOfRpt.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel13.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.PnlPowerBI.SuspendLayout();
            this.pnlSRS.SuspendLayout();
            this.btnRemoveView.SuspendLayout();
            this.xtpFilters.SuspendLayout();
            this.pnlHybridFilters.SuspendLayout();
            this.pnlWrenchfilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repInupd)).BeginInit();
            this.xtpInputParameters.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelInputFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSelInputFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiCheck)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdInputFiels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInputFields)).BeginInit();
            this.xtpOutputFormats.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtcReports
            // 
            resources.ApplyResources(this.xtcReports, "xtcReports");
            this.xtcReports.Name = "xtcReports";
            this.xtcReports.SelectedTabPage = this.xtpBasic;
            this.xtcReports.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtpBasic,
            this.xtpTypeOfRpt,
            this.xtpFilters,
            this.xtpInputParameters,
            this.xtpOutputFormats});
            this.xtcReports.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtcReports_SelectedPageChanged);
            // 
            // xtpBasic
            // 
            this.xtpBasic.Controls.Add(this.panel1);
            resources.ApplyResources(this.xtpBasic, "xtpBasic");
            this.xtpBasic.Name = "xtpBasic";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtCreator);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.pnlVisibleSelected);
            this.panel1.Controls.Add(this.optToMe);
            this.panel1.Controls.Add(this.optToVisibleProjects);
            this.panel1.Controls.Add(this.optToSelectedUsers);
            this.panel1.Controls.Add(this.optToEveryOne);
            this.panel1.Controls.Add(this.txtDesc);
            this.panel1.Controls.Add(this.txtName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // txtCreator
            // 
            resources.ApplyResources(this.txtCreator, "txtCreator");
            this.txtCreator.Name = "txtCreator";
            this.txtCreator.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // pnlVisibleSelected
            // 
            this.pnlVisibleSelected.Controls.Add(this.splitContainer1);
            this.pnlVisibleSelected.Controls.Add(this.panel5);
            resources.ApplyResources(this.pnlVisibleSelected, "pnlVisibleSelected");
            this.pnlVisibleSelected.Name = "pnlVisibleSelected";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel12);
            this.splitContainer1.Panel1.Controls.Add(this.panel9);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel11);
            this.splitContainer1.Panel2.Controls.Add(this.panel10);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.grdProjects);
            this.panel12.Controls.Add(this.grdUsers);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            // 
            // grdProjects
            // 
            resources.ApplyResources(this.grdProjects, "grdProjects");
            this.grdProjects.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grdProjects.EmbeddedNavigator.Margin")));
            this.grdProjects.MainView = this.gridView1;
            this.grdProjects.Name = "grdProjects";
            this.grdProjects.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.grdProjects.Click += new System.EventHandler(this.grdProjects_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcProjectKey,
            this.gcProjectId,
            this.gcProjectDesc});
            this.gridView1.GridControl = this.grdProjects;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gcProjectKey
            // 
            resources.ApplyResources(this.gcProjectKey, "gcProjectKey");
            this.gcProjectKey.FieldName = "ORDER_ID";
            this.gcProjectKey.Name = "gcProjectKey";
            // 
            // gcProjectId
            // 
            resources.ApplyResources(this.gcProjectId, "gcProjectId");
            this.gcProjectId.FieldName = "ORDER_NO";
            this.gcProjectId.Name = "gcProjectId";
            // 
            // gcProjectDesc
            // 
            resources.ApplyResources(this.gcProjectDesc, "gcProjectDesc");
            this.gcProjectDesc.FieldName = "ORDER_DESCRIPTION";
            this.gcProjectDesc.Name = "gcProjectDesc";
            // 
            // grdUsers
            // 
            resources.ApplyResources(this.grdUsers, "grdUsers");
            this.grdUsers.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grdUsers.EmbeddedNavigator.Margin")));
            this.grdUsers.MainView = this.gvUsers;
            this.grdUsers.Name = "grdUsers";
            this.grdUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUsers});
            // 
            // gvUsers
            // 
            this.gvUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcUserName,
            this.gcLoginName});
            this.gvUsers.GridControl = this.grdUsers;
            this.gvUsers.Name = "gvUsers";
            this.gvUsers.OptionsView.ShowGroupPanel = false;
            // 
            // gcUserName
            // 
            resources.ApplyResources(this.gcUserName, "gcUserName");
            this.gcUserName.FieldName = "USER_NAME";
            this.gcUserName.Name = "gcUserName";
            // 
            // gcLoginName
            // 
            resources.ApplyResources(this.gcLoginName, "gcLoginName");
            this.gcLoginName.FieldName = "LOGIN_NAME";
            this.gcLoginName.Name = "gcLoginName";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.btnProject);
            this.panel9.Controls.Add(this.btnUser);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // btnProject
            // 
            resources.ApplyResources(this.btnProject, "btnProject");
            this.btnProject.Name = "btnProject";
            this.btnProject.UseVisualStyleBackColor = true;
            this.btnProject.Click += new System.EventHandler(this.btnProject_Click);
            // 
            // btnUser
            // 
            resources.ApplyResources(this.btnUser, "btnUser");
            this.btnUser.Name = "btnUser";
            this.btnUser.UseVisualStyleBackColor = true;
            this.btnUser.Click += new System.EventHandler(this.btnUser_Click);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.grdUserGroups);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // grdUserGroups
            // 
            resources.ApplyResources(this.grdUserGroups, "grdUserGroups");
            this.grdUserGroups.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grdUserGroups.EmbeddedNavigator.Margin")));
            this.grdUserGroups.MainView = this.gvUserGroups;
            this.grdUserGroups.Name = "grdUserGroups";
            this.grdUserGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUserGroups});
            // 
            // gvUserGroups
            // 
            this.gvUserGroups.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcGroupCode,
            this.gcGroupName});
            this.gvUserGroups.GridControl = this.grdUserGroups;
            this.gvUserGroups.Name = "gvUserGroups";
            this.gvUserGroups.OptionsView.ShowGroupPanel = false;
            // 
            // gcGroupCode
            // 
            resources.ApplyResources(this.gcGroupCode, "gcGroupCode");
            this.gcGroupCode.FieldName = "GROUP_CODE";
            this.gcGroupCode.Name = "gcGroupCode";
            // 
            // gcGroupName
            // 
            resources.ApplyResources(this.gcGroupName, "gcGroupName");
            this.gcGroupName.FieldName = "GROUP_DESC";
            this.gcGroupName.Name = "gcGroupName";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.btnGroup);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // btnGroup
            // 
            resources.ApplyResources(this.btnGroup, "btnGroup");
            this.btnGroup.Name = "btnGroup";
            this.btnGroup.UseVisualStyleBackColor = true;
            this.btnGroup.Click += new System.EventHandler(this.btnGroup_Click);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // optToMe
            // 
            resources.ApplyResources(this.optToMe, "optToMe");
            this.optToMe.Name = "optToMe";
            this.optToMe.UseVisualStyleBackColor = true;
            // 
            // optToVisibleProjects
            // 
            resources.ApplyResources(this.optToVisibleProjects, "optToVisibleProjects");
            this.optToVisibleProjects.Name = "optToVisibleProjects";
            this.optToVisibleProjects.UseVisualStyleBackColor = true;
            this.optToVisibleProjects.CheckedChanged += new System.EventHandler(this.optToVisibleProjects_CheckedChanged);
            // 
            // optToSelectedUsers
            // 
            resources.ApplyResources(this.optToSelectedUsers, "optToSelectedUsers");
            this.optToSelectedUsers.Name = "optToSelectedUsers";
            this.optToSelectedUsers.UseVisualStyleBackColor = true;
            this.optToSelectedUsers.CheckedChanged += new System.EventHandler(this.optToSelectedUsers_CheckedChanged);
            // 
            // optToEveryOne
            // 
            resources.ApplyResources(this.optToEveryOne, "optToEveryOne");
            this.optToEveryOne.Checked = true;
            this.optToEveryOne.Name = "optToEveryOne";
            this.optToEveryOne.TabStop = true;
            this.optToEveryOne.UseVisualStyleBackColor = true;
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // xtpTypeOfRpt
            // 
            this.xtpTypeOfRpt.Controls.Add(this.panel2);
            resources.ApplyResources(this.xtpTypeOfRpt, "xtpTypeOfRpt");
            this.xtpTypeOfRpt.Name = "xtpTypeOfRpt";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.btnRemoveView);
            this.panel2.Controls.Add(this.panel6);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel13);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.btn_Image_Detach);
            this.panel13.Controls.Add(this.txtImagePath);
            this.panel13.Controls.Add(this.btnBrowse);
            this.panel13.Controls.Add(this.label9);
            this.panel13.Controls.Add(this.label10);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            // 
            // btn_Image_Detach
            // 
            resources.ApplyResources(this.btn_Image_Detach, "btn_Image_Detach");
            this.btn_Image_Detach.Name = "btn_Image_Detach";
            this.btn_Image_Detach.UseVisualStyleBackColor = true;
            this.btn_Image_Detach.Click += new System.EventHandler(this.btn_Image_Detach_Click);
            // 
            // txtImagePath
            // 
            resources.ApplyResources(this.txtImagePath, "txtImagePath");
            this.txtImagePath.Name = "txtImagePath";
            this.txtImagePath.ReadOnly = true;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlSRS);
            this.groupBox1.Controls.Add(this.PnlPowerBI);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // PnlPowerBI
            // 
            this.PnlPowerBI.Controls.Add(this.lblFilter);
            this.PnlPowerBI.Controls.Add(this.txtFilter);
            this.PnlPowerBI.Controls.Add(this.txtReportID);
            this.PnlPowerBI.Controls.Add(this.label11);
            this.PnlPowerBI.Controls.Add(this.txtWorkspaceId);
            this.PnlPowerBI.Controls.Add(this.cmbGroupName);
            this.PnlPowerBI.Controls.Add(this.label12);
            this.PnlPowerBI.Controls.Add(this.cmbReportCategory);
            this.PnlPowerBI.Controls.Add(this.label14);
            this.PnlPowerBI.Controls.Add(this.label15);
            resources.ApplyResources(this.PnlPowerBI, "PnlPowerBI");
            this.PnlPowerBI.Name = "PnlPowerBI";
            // 
            // lblFilter
            // 
            resources.ApplyResources(this.lblFilter, "lblFilter");
            this.lblFilter.Name = "lblFilter";
            // 
            // txtFilter
            // 
            resources.ApplyResources(this.txtFilter, "txtFilter");
            this.txtFilter.Name = "txtFilter";
            // 
            // txtReportID
            // 
            resources.ApplyResources(this.txtReportID, "txtReportID");
            this.txtReportID.Name = "txtReportID";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtWorkspaceId
            // 
            resources.ApplyResources(this.txtWorkspaceId, "txtWorkspaceId");
            this.txtWorkspaceId.Name = "txtWorkspaceId";
            // 
            // cmbGroupName
            // 
            this.cmbGroupName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupName.FormattingEnabled = true;
            resources.ApplyResources(this.cmbGroupName, "cmbGroupName");
            this.cmbGroupName.Name = "cmbGroupName";
            this.cmbGroupName.SelectedValueChanged += new System.EventHandler(this.cmbGroupName_SelectedValueChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // cmbReportCategory
            // 
            this.cmbReportCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportCategory.FormattingEnabled = true;
            resources.ApplyResources(this.cmbReportCategory, "cmbReportCategory");
            this.cmbReportCategory.Name = "cmbReportCategory";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // pnlSRS
            // 
            this.pnlSRS.Controls.Add(this.cboViewerType);
            this.pnlSRS.Controls.Add(this.lblViewer);
            this.pnlSRS.Controls.Add(this.txtURL);
            this.pnlSRS.Controls.Add(this.cboRptType);
            this.pnlSRS.Controls.Add(this.lblReportType);
            this.pnlSRS.Controls.Add(this.btnSel);
            this.pnlSRS.Controls.Add(this.cboRptCat);
            this.pnlSRS.Controls.Add(this.btnRemove);
            this.pnlSRS.Controls.Add(this.txtFile_View);
            this.pnlSRS.Controls.Add(this.lblURL);
            this.pnlSRS.Controls.Add(this.label5);
            this.pnlSRS.Controls.Add(this.lblCaption);
            resources.ApplyResources(this.pnlSRS, "pnlSRS");
            this.pnlSRS.Name = "pnlSRS";
            // 
            // cboViewerType
            // 
            this.cboViewerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboViewerType.FormattingEnabled = true;
            resources.ApplyResources(this.cboViewerType, "cboViewerType");
            this.cboViewerType.Name = "cboViewerType";
            this.cboViewerType.SelectedIndexChanged += new System.EventHandler(this.cboViewerType_SelectedIndexChanged);
            // 
            // lblViewer
            // 
            resources.ApplyResources(this.lblViewer, "lblViewer");
            this.lblViewer.Name = "lblViewer";
            // 
            // txtURL
            // 
            resources.ApplyResources(this.txtURL, "txtURL");
            this.txtURL.Name = "txtURL";
            this.txtURL.TextChanged += new System.EventHandler(this.txtURL_TextChanged);
            // 
            // cboRptType
            // 
            this.cboRptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRptType.FormattingEnabled = true;
            resources.ApplyResources(this.cboRptType, "cboRptType");
            this.cboRptType.Name = "cboRptType";
            this.cboRptType.SelectedIndexChanged += new System.EventHandler(this.cboRptType_SelectedIndexChanged);
            // 
            // lblReportType
            // 
            resources.ApplyResources(this.lblReportType, "lblReportType");
            this.lblReportType.Name = "lblReportType";
            this.lblReportType.Click += new System.EventHandler(this.lblReportType_Click);
            // 
            // btnSel
            // 
            resources.ApplyResources(this.btnSel, "btnSel");
            this.btnSel.Name = "btnSel";
            this.btnSel.UseVisualStyleBackColor = true;
            this.btnSel.Click += new System.EventHandler(this.btnSel_Click);
            // 
            // cboRptCat
            // 
            this.cboRptCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRptCat.FormattingEnabled = true;
            resources.ApplyResources(this.cboRptCat, "cboRptCat");
            this.cboRptCat.Name = "cboRptCat";
            this.cboRptCat.SelectedIndexChanged += new System.EventHandler(this.cboRptCat_SelectedIndexChanged);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // txtFile_View
            // 
            resources.ApplyResources(this.txtFile_View, "txtFile_View");
            this.txtFile_View.Name = "txtFile_View";
            this.txtFile_View.ReadOnly = true;
            // 
            // lblURL
            // 
            resources.ApplyResources(this.lblURL, "lblURL");
            this.lblURL.Name = "lblURL";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // btnRemoveView
            // 
            this.btnRemoveView.Controls.Add(this.rdbEmbeddedPowerBI);
            this.btnRemoveView.Controls.Add(this.label3);
            this.btnRemoveView.Controls.Add(this.optSqlRS);
            this.btnRemoveView.Controls.Add(this.optHybridOption);
            this.btnRemoveView.Controls.Add(this.optWrenchRS);
            resources.ApplyResources(this.btnRemoveView, "btnRemoveView");
            this.btnRemoveView.Name = "btnRemoveView";
            // 
            // rdbEmbeddedPowerBI
            // 
            resources.ApplyResources(this.rdbEmbeddedPowerBI, "rdbEmbeddedPowerBI");
            this.rdbEmbeddedPowerBI.Name = "rdbEmbeddedPowerBI";
            this.rdbEmbeddedPowerBI.UseVisualStyleBackColor = true;
            this.rdbEmbeddedPowerBI.CheckedChanged += new System.EventHandler(this.rdbEmbeddedPowerBI_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // optSqlRS
            // 
            resources.ApplyResources(this.optSqlRS, "optSqlRS");
            this.optSqlRS.Name = "optSqlRS";
            this.optSqlRS.UseVisualStyleBackColor = true;
            this.optSqlRS.CheckedChanged += new System.EventHandler(this.optSqlRS_CheckedChanged);
            this.optSqlRS.Click += new System.EventHandler(this.optSqlRS_Click);
            // 
            // optHybridOption
            // 
            resources.ApplyResources(this.optHybridOption, "optHybridOption");
            this.optHybridOption.Name = "optHybridOption";
            this.optHybridOption.UseVisualStyleBackColor = true;
            this.optHybridOption.CheckedChanged += new System.EventHandler(this.optHybridOption_CheckedChanged);
            this.optHybridOption.Click += new System.EventHandler(this.optHybridOption_Click);
            // 
            // optWrenchRS
            // 
            resources.ApplyResources(this.optWrenchRS, "optWrenchRS");
            this.optWrenchRS.Checked = true;
            this.optWrenchRS.Name = "optWrenchRS";
            this.optWrenchRS.TabStop = true;
            this.optWrenchRS.UseVisualStyleBackColor = true;
            this.optWrenchRS.CheckedChanged += new System.EventHandler(this.optWrenchRS_CheckedChanged);
            this.optWrenchRS.Click += new System.EventHandler(this.optWrenchRS_Click);
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // xtpFilters
            // 
            this.xtpFilters.Controls.Add(this.pnlHybridFilters);
            this.xtpFilters.Controls.Add(this.pnlWrenchfilters);
            resources.ApplyResources(this.xtpFilters, "xtpFilters");
            this.xtpFilters.Name = "xtpFilters";
            this.xtpFilters.Paint += new System.Windows.Forms.PaintEventHandler(this.xtpFilters_Paint);
            // 
            // pnlHybridFilters
            // 
            this.pnlHybridFilters.Controls.Add(this.flcCriteria);
            resources.ApplyResources(this.pnlHybridFilters, "pnlHybridFilters");
            this.pnlHybridFilters.Name = "pnlHybridFilters";
            // 
            // flcCriteria
            // 
            this.flcCriteria.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.flcCriteria, "flcCriteria");
            this.flcCriteria.Name = "flcCriteria";
            this.flcCriteria.BeforeShowValueEditor += new DevExpress.XtraEditors.Filtering.ShowValueEditorEventHandler(this.flcCriteria_BeforeShowValueEditor);
            // 
            // pnlWrenchfilters
            // 
            this.pnlWrenchfilters.Controls.Add(this.xtlCriteria);
            resources.ApplyResources(this.pnlWrenchfilters, "pnlWrenchfilters");
            this.pnlWrenchfilters.Name = "pnlWrenchfilters";
            // 
            // xtlCriteria
            // 
            this.xtlCriteria.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcVariable,
            this.tlcRepPara,
            this.tlcREP,
            this.treeListColumn1,
            this.treeListColumn2});
            resources.ApplyResources(this.xtlCriteria, "xtlCriteria");
            this.xtlCriteria.Name = "xtlCriteria";
            this.xtlCriteria.OptionsMenu.EnableColumnMenu = false;
            this.xtlCriteria.OptionsMenu.EnableFooterMenu = false;
            this.xtlCriteria.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlCriteria.OptionsView.ShowRoot = false;
            this.xtlCriteria.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repIBtn,
            this.ricCombo,
            this.repDate,
            this.repTXT,
            this.repInupd});
            this.xtlCriteria.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlCriteria_FocusedNodeChanged);
            // 
            // tlcVariable
            // 
            resources.ApplyResources(this.tlcVariable, "tlcVariable");
            this.tlcVariable.FieldName = "IS_VARIABLE";
            this.tlcVariable.Name = "tlcVariable";
            this.tlcVariable.OptionsColumn.AllowMove = false;
            this.tlcVariable.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVariable.OptionsColumn.AllowSort = false;
            this.tlcVariable.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcRepPara
            // 
            resources.ApplyResources(this.tlcRepPara, "tlcRepPara");
            this.tlcRepPara.FieldName = "PARM_NAME";
            this.tlcRepPara.Name = "tlcRepPara";
            this.tlcRepPara.OptionsColumn.AllowEdit = false;
            this.tlcRepPara.OptionsColumn.AllowMove = false;
            this.tlcRepPara.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRepPara.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcREP
            // 
            resources.ApplyResources(this.tlcREP, "tlcREP");
            this.tlcREP.FieldName = "SELECTED_VALUE";
            this.tlcREP.Name = "tlcREP";
            this.tlcREP.OptionsColumn.AllowMove = false;
            this.tlcREP.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "VIEW_ID";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "PARM_ID";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // repIBtn
            // 
            resources.ApplyResources(this.repIBtn, "repIBtn");
            this.repIBtn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repIBtn.Buttons"))), resources.GetString("repIBtn.Buttons1"), ((int)(resources.GetObject("repIBtn.Buttons2"))), ((bool)(resources.GetObject("repIBtn.Buttons3"))), ((bool)(resources.GetObject("repIBtn.Buttons4"))), ((bool)(resources.GetObject("repIBtn.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repIBtn.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repIBtn.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, resources.GetString("repIBtn.Buttons8"), ((object)(resources.GetString("repIBtn.Buttons9"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repIBtn.Buttons10"))), ((bool)(resources.GetObject("repIBtn.Buttons11"))))});
            this.repIBtn.Name = "repIBtn";
            this.repIBtn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repIBtn.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repIBtn_ButtonClick);
            // 
            // ricCombo
            // 
            resources.ApplyResources(this.ricCombo, "ricCombo");
            this.ricCombo.Name = "ricCombo";
            this.ricCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.ricCombo.SelectedValueChanged += new System.EventHandler(this.ricCombo_SelectedValueChanged);
            this.ricCombo.EditValueChanged += new System.EventHandler(this.ricCombo_EditValueChanged);
            // 
            // repDate
            // 
            resources.ApplyResources(this.repDate, "repDate");
            this.repDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repDate.Name = "repDate";
            this.repDate.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repDate.DateTimeChanged += new System.EventHandler(this.repDate_DateTimeChanged);
            // 
            // repTXT
            // 
            resources.ApplyResources(this.repTXT, "repTXT");
            this.repTXT.Name = "repTXT";
            this.repTXT.ReadOnly = true;
            this.repTXT.EditValueChanged += new System.EventHandler(this.repTXT_EditValueChanged);
            this.repTXT.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repTXT_EditValueChanging);
            this.repTXT.Validating += new System.ComponentModel.CancelEventHandler(this.repTXT_Validating);
            // 
            // repInupd
            // 
            resources.ApplyResources(this.repInupd, "repInupd");
            this.repInupd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repInupd.IsFloatValue = false;
            this.repInupd.Mask.EditMask = resources.GetString("repInupd.Mask.EditMask");
            this.repInupd.MaxLength = 6;
            this.repInupd.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.repInupd.Name = "repInupd";
            this.repInupd.EditValueChanged += new System.EventHandler(this.repInupd_EditValueChanged);
            // 
            // xtpInputParameters
            // 
            this.xtpInputParameters.Controls.Add(this.btnDeSelInput);
            this.xtpInputParameters.Controls.Add(this.btnSelInput);
            this.xtpInputParameters.Controls.Add(this.panel8);
            this.xtpInputParameters.Controls.Add(this.panel7);
            resources.ApplyResources(this.xtpInputParameters, "xtpInputParameters");
            this.xtpInputParameters.Name = "xtpInputParameters";
            // 
            // btnDeSelInput
            // 
            resources.ApplyResources(this.btnDeSelInput, "btnDeSelInput");
            this.btnDeSelInput.Name = "btnDeSelInput";
            this.btnDeSelInput.UseVisualStyleBackColor = true;
            this.btnDeSelInput.Click += new System.EventHandler(this.btnDeSelInput_Click);
            // 
            // btnSelInput
            // 
            resources.ApplyResources(this.btnSelInput, "btnSelInput");
            this.btnSelInput.Name = "btnSelInput";
            this.btnSelInput.UseVisualStyleBackColor = true;
            this.btnSelInput.Click += new System.EventHandler(this.btnSelInput_Click);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.grdSelInputFields);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // grdSelInputFields
            // 
            resources.ApplyResources(this.grdSelInputFields, "grdSelInputFields");
            this.grdSelInputFields.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grdSelInputFields.EmbeddedNavigator.Margin")));
            gridLevelNode2.RelationName = "Level1";
            this.grdSelInputFields.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            this.grdSelInputFields.MainView = this.gvSelInputFields;
            this.grdSelInputFields.Name = "grdSelInputFields";
            this.grdSelInputFields.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiCheck});
            this.grdSelInputFields.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSelInputFields});
            // 
            // gvSelInputFields
            // 
            this.gvSelInputFields.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8});
            this.gvSelInputFields.GridControl = this.grdSelInputFields;
            this.gvSelInputFields.Name = "gvSelInputFields";
            this.gvSelInputFields.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvSelInputFields.OptionsSelection.MultiSelect = true;
            this.gvSelInputFields.OptionsView.ShowGroupPanel = false;
            this.gvSelInputFields.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gvSelInputFields_ShowingEditor);
            this.gvSelInputFields.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvSelInputFields_FocusedRowChanged);
            this.gvSelInputFields.DoubleClick += new System.EventHandler(this.gvSelInputFields_DoubleClick);
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "PARM_NAME";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "PARM_ID";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.FieldName = "IS_VARIABLE";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn6
            // 
            this.gridColumn6.ColumnEdit = this.rpiCheck;
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.FieldName = "IS_SINGLE";
            this.gridColumn6.Name = "gridColumn6";
            // 
            // rpiCheck
            // 
            resources.ApplyResources(this.rpiCheck, "rpiCheck");
            this.rpiCheck.Name = "rpiCheck";
            this.rpiCheck.ValueChecked = ((object)(1));
            this.rpiCheck.ValueUnchecked = ((object)(0));
            // 
            // gridColumn7
            // 
            resources.ApplyResources(this.gridColumn7, "gridColumn7");
            this.gridColumn7.FieldName = "RPT_CAT";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn8
            // 
            resources.ApplyResources(this.gridColumn8, "gridColumn8");
            this.gridColumn8.FieldName = "SP_ID";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.grdInputFiels);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // grdInputFiels
            // 
            resources.ApplyResources(this.grdInputFiels, "grdInputFiels");
            this.grdInputFiels.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grdInputFiels.EmbeddedNavigator.Margin")));
            this.grdInputFiels.MainView = this.gvInputFields;
            this.grdInputFiels.Name = "grdInputFiels";
            this.grdInputFiels.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvInputFields});
            // 
            // gvInputFields
            // 
            this.gvInputFields.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcParmName,
            this.gcParm_id,
            this.gridColumn1,
            this.gridColumn2,
            this.gcCat,
            this.gcSP_ID});
            this.gvInputFields.GridControl = this.grdInputFiels;
            this.gvInputFields.Name = "gvInputFields";
            this.gvInputFields.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvInputFields.OptionsSelection.MultiSelect = true;
            this.gvInputFields.OptionsView.ShowGroupPanel = false;
            this.gvInputFields.DoubleClick += new System.EventHandler(this.gvInputFields_DoubleClick);
            // 
            // gcParmName
            // 
            resources.ApplyResources(this.gcParmName, "gcParmName");
            this.gcParmName.FieldName = "PARM_NAME";
            this.gcParmName.Name = "gcParmName";
            this.gcParmName.OptionsColumn.AllowEdit = false;
            // 
            // gcParm_id
            // 
            resources.ApplyResources(this.gcParm_id, "gcParm_id");
            this.gcParm_id.FieldName = "PARM_ID";
            this.gcParm_id.Name = "gcParm_id";
            this.gcParm_id.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "IS_VARIABLE";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "IS_SINGLE";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gcCat
            // 
            resources.ApplyResources(this.gcCat, "gcCat");
            this.gcCat.FieldName = "RPT_CAT";
            this.gcCat.Name = "gcCat";
            this.gcCat.OptionsColumn.AllowEdit = false;
            // 
            // gcSP_ID
            // 
            resources.ApplyResources(this.gcSP_ID, "gcSP_ID");
            this.gcSP_ID.FieldName = "SP_ID";
            this.gcSP_ID.Name = "gcSP_ID";
            this.gcSP_ID.OptionsColumn.AllowEdit = false;
            // 
            // xtpOutputFormats
            // 
            this.xtpOutputFormats.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.xtpOutputFormats, "xtpOutputFormats");
            this.xtpOutputFormats.Name = "xtpOutputFormats";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.optCVS);
            this.groupBox2.Controls.Add(this.btnRemoveRptTempl);
            this.groupBox2.Controls.Add(this.btnRptTemplate);
            this.groupBox2.Controls.Add(this.txtReportTemplate);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.optPDF);
            this.groupBox2.Controls.Add(this.optWrench);
            this.groupBox2.Controls.Add(this.optExcel);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // optCVS
            // 
            resources.ApplyResources(this.optCVS, "optCVS");
            this.optCVS.Name = "optCVS";
            this.optCVS.TabStop = true;
            this.optCVS.UseVisualStyleBackColor = true;
            this.optCVS.Click += new System.EventHandler(this.optCVS_Click);
            // 
            // btnRemoveRptTempl
            // 
            resources.ApplyResources(this.btnRemoveRptTempl, "btnRemoveRptTempl");
            this.btnRemoveRptTempl.Name = "btnRemoveRptTempl";
            this.btnRemoveRptTempl.UseVisualStyleBackColor = true;
            this.btnRemoveRptTempl.Click += new System.EventHandler(this.btnRemoveRptTempl_Click);
            // 
            // btnRptTemplate
            // 
            resources.ApplyResources(this.btnRptTemplate, "btnRptTemplate");
            this.btnRptTemplate.Name = "btnRptTemplate";
            this.btnRptTemplate.UseVisualStyleBackColor = true;
            this.btnRptTemplate.Click += new System.EventHandler(this.btnRptTemplate_Click);
            // 
            // txtReportTemplate
            // 
            resources.ApplyResources(this.txtReportTemplate, "txtReportTemplate");
            this.txtReportTemplate.Name = "txtReportTemplate";
            this.txtReportTemplate.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // optPDF
            // 
            resources.ApplyResources(this.optPDF, "optPDF");
            this.optPDF.Name = "optPDF";
            this.optPDF.TabStop = true;
            this.optPDF.UseVisualStyleBackColor = true;
            this.optPDF.Click += new System.EventHandler(this.optPDF_Click);
            // 
            // optWrench
            // 
            resources.ApplyResources(this.optWrench, "optWrench");
            this.optWrench.Name = "optWrench";
            this.optWrench.TabStop = true;
            this.optWrench.UseVisualStyleBackColor = true;
            this.optWrench.Click += new System.EventHandler(this.optWrench_Click);
            // 
            // optExcel
            // 
            resources.ApplyResources(this.optExcel, "optExcel");
            this.optExcel.Name = "optExcel";
            this.optExcel.TabStop = true;
            this.optExcel.UseVisualStyleBackColor = true;
            this.optExcel.Click += new System.EventHandler(this.optExcel_Click_1);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.btnBack);
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnNext);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.xtcReports);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // frmConfigureReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigureReport";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmConfigureReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtcReports)).EndInit();
            this.xtcReports.ResumeLayout(false);
            this.xtpBasic.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlVisibleSelected.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsers)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdUserGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUserGroups)).EndInit();
            this.panel10.ResumeLayout(false);
            this.xtpTypeOfRpt.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.PnlPowerBI.ResumeLayout(false);
            this.PnlPowerBI.PerformLayout();
            this.pnlSRS.ResumeLayout(false);
            this.pnlSRS.PerformLayout();
            this.btnRemoveView.ResumeLayout(false);
            this.btnRemoveView.PerformLayout();
            this.xtpFilters.ResumeLayout(false);
            this.pnlHybridFilters.ResumeLayout(false);
            this.pnlWrenchfilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repInupd)).EndInit();
            this.xtpInputParameters.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelInputFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSelInputFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiCheck)).EndInit();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdInputFiels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInputFields)).EndInit();
            this.xtpOutputFormats.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}

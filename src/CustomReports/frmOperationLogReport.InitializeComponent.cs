/*
 * Builds a criteria grid above a read-only log grid and wires their event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Reports.CustomReports
{
  public partial class frmOperationLogReport : System.Windows.Forms.Form
  {
    /// <summary>
    /// Every control stays suspended until all of its properties are set.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reports.CustomReports.frmOperationLogReport));
      DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
      this.gvDTDCM = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.grdLog = new DevExpress.XtraGrid.GridControl();
      this.gvLog = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gcObjectNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcLoginName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcUserName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcOperation = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcDate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcDescription = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcRevNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcVersionNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.rpiOperationDescription = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tsbtnGenerate = new System.Windows.Forms.ToolStripButton();
      this.btnExport = new System.Windows.Forms.ToolStripButton();
      this.tsbtnShowCust = new System.Windows.Forms.ToolStripButton();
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
      this.GrdCriteria = new DevExpress.XtraGrid.GridControl();
      this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gcName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcField = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcValue = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcDisplay = new DevExpress.XtraGrid.Columns.GridColumn();
      this.RIBEProjectNo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.RIBEDocNo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.RIBEUser = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.RIBEGroup = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.RIDEFrom = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
      this.RIDETo = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
      this.RICEOperations = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.RIBEOperation = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.RIBEObjects = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.RICEObjects = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.RICEObjectType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.RIBEUserName = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.RIBEOriginName = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.rpicbObjectType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
      this.rpiObject = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.gridView90 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView85 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView82 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView79 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView78 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView77 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView76 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView71 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView70 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView68 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView67 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView58 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView54 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView53 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView42 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView38 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView35 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView33 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView31 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView21 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView19 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView18 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView14 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView12 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView15 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView16 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView17 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView20 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView22 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView23 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView24 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView25 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView26 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView27 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView28 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView29 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView30 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView32 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView34 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView36 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView37 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView39 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView40 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView41 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView43 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView44 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView45 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView46 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView47 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView48 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView49 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView50 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView51 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView52 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView55 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView56 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView57 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView59 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView60 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView61 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView62 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView63 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView64 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView65 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView66 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView69 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView72 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView73 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView74 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView75 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView80 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView81 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView83 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView84 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView86 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView87 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView88 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridView89 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      ((System.ComponentModel.ISupportInitialize)(this.gvDTDCM)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdLog)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvLog)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rpiOperationDescription)).BeginInit();
      this.toolStrip1.SuspendLayout();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.GrdCriteria)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEProjectNo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEDocNo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEUser)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIDEFrom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIDEFrom.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIDETo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIDETo.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RICEOperations)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEOperation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEObjects)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RICEObjects)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RICEObjectType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEUserName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEOriginName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rpicbObjectType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rpiObject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView90)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView85)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView82)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView79)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView78)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView77)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView76)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView71)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView70)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView68)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView67)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView58)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView54)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView53)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView42)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView38)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView35)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView33)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView31)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView21)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView19)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView18)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView14)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView12)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView15)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView16)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView17)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView20)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView22)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView23)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView24)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView25)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView26)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView27)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView28)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView29)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView30)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView32)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView34)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView36)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView37)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView39)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView40)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView41)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView43)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView44)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView45)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView46)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView47)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView48)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView49)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView50)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView51)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView52)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView55)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView56)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView57)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView59)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView60)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView61)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView62)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView63)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView64)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView65)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView66)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView69)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView72)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView73)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView74)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView75)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView80)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView81)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView83)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView84)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView86)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView87)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView88)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView89)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // gvDTDCM
      // 
      this.gvDTDCM.GridControl = this.grdLog;
      this.gvDTDCM.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
      this.gvDTDCM.Name = "gvDTDCM";
      this.gvDTDCM.OptionsBehavior.Editable = false;
      this.gvDTDCM.OptionsMenu.EnableFooterMenu = false;
      this.gvDTDCM.OptionsView.ColumnAutoWidth = false;
      this.gvDTDCM.OptionsView.ShowAutoFilterRow = true;
      this.gvDTDCM.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
      this.gvDTDCM.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvDTDCM_FocusedColumnChanged);
      // 
      // grdLog
      // 
      resources.ApplyResources(this.grdLog, "grdLog");
      gridLevelNode1.LevelTemplate = this.gvDTDCM;
      gridLevelNode1.RelationName = "Level1";
      this.grdLog.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
      this.grdLog.MainView = this.gvLog;
      this.grdLog.Name = "grdLog";
      this.grdLog.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiOperationDescription});
      this.grdLog.ToolTipController = this.toolTipController;
      this.grdLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLog,
            this.gvDTDCM});
      // 
      // gvLog
      // 
      this.gvLog.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.Window;
      this.gvLog.Appearance.GroupRow.Options.UseBackColor = true;
      this.gvLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcObjectNo,
            this.gcLoginName,
            this.gcUserName,
            this.gcOperation,
            this.gcDate,
            this.gcDescription,
            this.gcRevNo,
            this.gcVersionNo});
      this.gvLog.GridControl = this.grdLog;
      resources.ApplyResources(this.gvLog, "gvLog");
      this.gvLog.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvLog.GroupSummary"))), resources.GetString("gvLog.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvLog.GroupSummary2"))), resources.GetString("gvLog.GroupSummary3"))});
      this.gvLog.Name = "gvLog";
      this.gvLog.OptionsBehavior.Editable = false;
      this.gvLog.OptionsCustomization.AllowFilter = false;
      this.gvLog.OptionsMenu.EnableColumnMenu = false;
      this.gvLog.OptionsMenu.EnableFooterMenu = false;
      this.gvLog.OptionsMenu.EnableGroupPanelMenu = false;
      this.gvLog.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gvLog.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gvLog.OptionsSelection.MultiSelect = true;
      this.gvLog.OptionsView.ColumnAutoWidth = false;
      this.gvLog.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvLog_CustomRowCellEdit);
      // 
      // gcObjectNo
      // 
      resources.ApplyResources(this.gcObjectNo, "gcObjectNo");
      this.gcObjectNo.FieldName = "DOC_NO";
      this.gcObjectNo.Name = "gcObjectNo";
      // 
      // gcLoginName
      // 
      resources.ApplyResources(this.gcLoginName, "gcLoginName");
      this.gcLoginName.FieldName = "LOGIN_NAME";
      this.gcLoginName.Name = "gcLoginName";
      this.gcLoginName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.gcLoginName.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gcUserName
      // 
      resources.ApplyResources(this.gcUserName, "gcUserName");
      this.gcUserName.FieldName = "USER_NAME";
      this.gcUserName.Name = "gcUserName";
      this.gcUserName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.gcUserName.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gcOperation
      // 
      resources.ApplyResources(this.gcOperation, "gcOperation");
      this.gcOperation.FieldName = "OPERATION";
      this.gcOperation.Name = "gcOperation";
      // 
      // gcDate
      // 
      resources.ApplyResources(this.gcDate, "gcDate");
      this.gcDate.DisplayFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
      this.gcDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.gcDate.FieldName = "LOG_TIME";
      this.gcDate.Name = "gcDate";
      this.gcDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.gcDate.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gcDescription
      // 
      resources.ApplyResources(this.gcDescription, "gcDescription");
      this.gcDescription.FieldName = "DESCRIPTION";
      this.gcDescription.Name = "gcDescription";
      // 
      // gcRevNo
      // 
      resources.ApplyResources(this.gcRevNo, "gcRevNo");
      this.gcRevNo.FieldName = "USER_REV_NO";
      this.gcRevNo.Name = "gcRevNo";
      this.gcRevNo.OptionsColumn.AllowEdit = false;
      this.gcRevNo.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gcVersionNo
      // 
      resources.ApplyResources(this.gcVersionNo, "gcVersionNo");
      this.gcVersionNo.FieldName = "VERSION_NO";
      this.gcVersionNo.Name = "gcVersionNo";
      this.gcVersionNo.OptionsColumn.AllowEdit = false;
      this.gcVersionNo.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // rpiOperationDescription
      // 
      resources.ApplyResources(this.rpiOperationDescription, "rpiOperationDescription");
      this.rpiOperationDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiOperationDescription.Buttons"))))});
      this.rpiOperationDescription.Name = "rpiOperationDescription";
      this.rpiOperationDescription.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
      this.rpiOperationDescription.ShowIcon = false;
      // 
      // toolTipController
      // 
      this.toolTipController.ShowBeak = true;
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnGenerate,
            this.btnExport,
            this.tsbtnShowCust,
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
      // tsbtnShowCust
      // 
      resources.ApplyResources(this.tsbtnShowCust, "tsbtnShowCust");
      this.tsbtnShowCust.Name = "tsbtnShowCust";
      this.tsbtnShowCust.Click += new System.EventHandler(this.tsbtnShowCust_Click);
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
      this.groupBox1.Controls.Add(this.GrdCriteria);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // GrdCriteria
      // 
      resources.ApplyResources(this.GrdCriteria, "GrdCriteria");
      this.GrdCriteria.MainView = this.gridView;
      this.GrdCriteria.Name = "GrdCriteria";
      this.GrdCriteria.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RIBEProjectNo,
            this.RIBEDocNo,
            this.RIBEUser,
            this.RIBEGroup,
            this.RIDEFrom,
            this.RIDETo,
            this.RICEOperations,
            this.RIBEOperation,
            this.RIBEObjects,
            this.RICEObjects,
            this.RICEObjectType,
            this.RIBEUserName,
            this.RIBEOriginName,
            this.rpicbObjectType,
            this.rpiObject});
      this.GrdCriteria.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView,
            this.gridView90,
            this.gridView85,
            this.gridView82,
            this.gridView79,
            this.gridView78,
            this.gridView77,
            this.gridView76,
            this.gridView71,
            this.gridView70,
            this.gridView68,
            this.gridView67,
            this.gridView58,
            this.gridView54,
            this.gridView53,
            this.gridView42,
            this.gridView38,
            this.gridView35,
            this.gridView33,
            this.gridView31,
            this.gridView21,
            this.gridView19,
            this.gridView18,
            this.gridView14,
            this.gridView6,
            this.gridView1,
            this.gridView2,
            this.gridView3,
            this.gridView4,
            this.gridView5,
            this.gridView7,
            this.gridView8,
            this.gridView9,
            this.gridView10,
            this.gridView11,
            this.gridView12,
            this.gridView13,
            this.gridView15,
            this.gridView16,
            this.gridView17,
            this.gridView20,
            this.gridView22,
            this.gridView23,
            this.gridView24,
            this.gridView25,
            this.gridView26,
            this.gridView27,
            this.gridView28,
            this.gridView29,
            this.gridView30,
            this.gridView32,
            this.gridView34,
            this.gridView36,
            this.gridView37,
            this.gridView39,
            this.gridView40,
            this.gridView41,
            this.gridView43,
            this.gridView44,
            this.gridView45,
            this.gridView46,
            this.gridView47,
            this.gridView48,
            this.gridView49,
            this.gridView50,
            this.gridView51,
            this.gridView52,
            this.gridView55,
            this.gridView56,
            this.gridView57,
            this.gridView59,
            this.gridView60,
            this.gridView61,
            this.gridView62,
            this.gridView63,
            this.gridView64,
            this.gridView65,
            this.gridView66,
            this.gridView69,
            this.gridView72,
            this.gridView73,
            this.gridView74,
            this.gridView75,
            this.gridView80,
            this.gridView81,
            this.gridView83,
            this.gridView84,
            this.gridView86,
            this.gridView87,
            this.gridView88,
            this.gridView89});
      this.GrdCriteria.Click += new System.EventHandler(this.GrdCriteria_Click);
      // 
      // gridView
      // 
      this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcName,
            this.gcField,
            this.gcValue,
            this.gcDisplay});
      this.gridView.GridControl = this.GrdCriteria;
      this.gridView.Name = "gridView";
      this.gridView.OptionsCustomization.AllowColumnMoving = false;
      this.gridView.OptionsCustomization.AllowGroup = false;
      this.gridView.OptionsFilter.AllowColumnMRUFilterList = false;
      this.gridView.OptionsFilter.AllowMRUFilterList = false;
      this.gridView.OptionsMenu.EnableColumnMenu = false;
      this.gridView.OptionsMenu.EnableFooterMenu = false;
      this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridView.OptionsView.ShowGroupPanel = false;
      this.gridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
      this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
      this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
      // 
      // gcName
      // 
      resources.ApplyResources(this.gcName, "gcName");
      this.gcName.FieldName = "NAME";
      this.gcName.Name = "gcName";
      this.gcName.OptionsColumn.AllowEdit = false;
      this.gcName.OptionsColumn.AllowFocus = false;
      this.gcName.OptionsColumn.AllowIncrementalSearch = false;
      this.gcName.OptionsColumn.AllowMove = false;
      this.gcName.OptionsColumn.ShowInCustomizationForm = false;
      this.gcName.OptionsFilter.AllowAutoFilter = false;
      this.gcName.OptionsFilter.AllowFilter = false;
      // 
      // gcField
      // 
      resources.ApplyResources(this.gcField, "gcField");
      this.gcField.FieldName = "FIELD";
      this.gcField.Name = "gcField";
      this.gcField.OptionsColumn.AllowEdit = false;
      this.gcField.OptionsColumn.AllowFocus = false;
      this.gcField.OptionsColumn.AllowIncrementalSearch = false;
      this.gcField.OptionsColumn.AllowMove = false;
      this.gcField.OptionsColumn.ShowInCustomizationForm = false;
      this.gcField.OptionsFilter.AllowAutoFilter = false;
      this.gcField.OptionsFilter.AllowFilter = false;
      // 
      // gcValue
      // 
      resources.ApplyResources(this.gcValue, "gcValue");
      this.gcValue.FieldName = "VALUE";
      this.gcValue.Name = "gcValue";
      this.gcValue.OptionsColumn.AllowIncrementalSearch = false;
      this.gcValue.OptionsColumn.AllowMove = false;
      this.gcValue.OptionsColumn.ShowInCustomizationForm = false;
      this.gcValue.OptionsFilter.AllowAutoFilter = false;
      this.gcValue.OptionsFilter.AllowFilter = false;
      // 
      // gcDisplay
      // 
      resources.ApplyResources(this.gcDisplay, "gcDisplay");
      this.gcDisplay.FieldName = "DISPLAY";
      this.gcDisplay.Name = "gcDisplay";
      this.gcDisplay.OptionsFilter.AllowAutoFilter = false;
      this.gcDisplay.OptionsFilter.AllowFilter = false;
      // 
      // RIBEProjectNo
      // 
      resources.ApplyResources(this.RIBEProjectNo, "RIBEProjectNo");
      this.RIBEProjectNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.RIBEProjectNo.MaxLength = 32;
      this.RIBEProjectNo.Name = "RIBEProjectNo";
      this.RIBEProjectNo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEProjectNo_ButtonClick);
      this.RIBEProjectNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIBEProjectNo_KeyDown);
      // 
      // RIBEDocNo
      // 
      resources.ApplyResources(this.RIBEDocNo, "RIBEDocNo");
      this.RIBEDocNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.RIBEDocNo.MaxLength = 32;
      this.RIBEDocNo.Name = "RIBEDocNo";
      this.RIBEDocNo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEDocNo_ButtonClick);
      // 
      // RIBEUser
      // 
      resources.ApplyResources(this.RIBEUser, "RIBEUser");
      this.RIBEUser.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.RIBEUser.Name = "RIBEUser";
      this.RIBEUser.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEUser_ButtonClick);
      this.RIBEUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIBEUser_KeyDown);
      // 
      // RIBEGroup
      // 
      resources.ApplyResources(this.RIBEGroup, "RIBEGroup");
      this.RIBEGroup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.RIBEGroup.Name = "RIBEGroup";
      this.RIBEGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEGroup_ButtonClick);
      this.RIBEGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIBEGroup_KeyDown);
      // 
      // RIDEFrom
      // 
      this.RIDEFrom.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      resources.ApplyResources(this.RIDEFrom, "RIDEFrom");
      this.RIDEFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RIDEFrom.Buttons"))))});
      this.RIDEFrom.DisplayFormat.FormatString = "dd-MMM-yyyy";
      this.RIDEFrom.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.RIDEFrom.EditFormat.FormatString = "dd-MMM-yyyy";
      this.RIDEFrom.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.RIDEFrom.Mask.EditMask = resources.GetString("RIDEFrom.Mask.EditMask");
      this.RIDEFrom.Name = "RIDEFrom";
      this.RIDEFrom.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.RIDEFrom.DateTimeChanged += new System.EventHandler(this.RIDEFrom_DateTimeChanged);
      this.RIDEFrom.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.RIDEFrom_ParseEditValue);
      this.RIDEFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIDEFrom_KeyDown);
      // 
      // RIDETo
      // 
      this.RIDETo.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      resources.ApplyResources(this.RIDETo, "RIDETo");
      this.RIDETo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RIDETo.Buttons"))))});
      this.RIDETo.DisplayFormat.FormatString = "dd-MMM-yyyy";
      this.RIDETo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.RIDETo.EditFormat.FormatString = "dd-MMM-yyyy";
      this.RIDETo.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.RIDETo.Mask.EditMask = resources.GetString("RIDETo.Mask.EditMask");
      this.RIDETo.Name = "RIDETo";
      this.RIDETo.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.RIDETo.DateTimeChanged += new System.EventHandler(this.RIDETo_DateTimeChanged);
      this.RIDETo.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.RIDETo_ParseEditValue);
      this.RIDETo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIDETo_KeyDown);
      // 
      // RICEOperations
      // 
      resources.ApplyResources(this.RICEOperations, "RICEOperations");
      this.RICEOperations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RICEOperations.Buttons"))))});
      this.RICEOperations.Items.AddRange(new object[] {
            resources.GetString("RICEOperations.Items"),
            resources.GetString("RICEOperations.Items1"),
            resources.GetString("RICEOperations.Items2"),
            resources.GetString("RICEOperations.Items3"),
            resources.GetString("RICEOperations.Items4"),
            resources.GetString("RICEOperations.Items5")});
      this.RICEOperations.Name = "RICEOperations";
      this.RICEOperations.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.RICEOperations.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RICEOperations_KeyDown);
      // 
      // RIBEOperation
      // 
      resources.ApplyResources(this.RIBEOperation, "RIBEOperation");
      this.RIBEOperation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.RIBEOperation.MaxLength = 32;
      this.RIBEOperation.Name = "RIBEOperation";
      this.RIBEOperation.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEOperation_ButtonClick);
      // 
      // RIBEObjects
      // 
      resources.ApplyResources(this.RIBEObjects, "RIBEObjects");
      this.RIBEObjects.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.RIBEObjects.MaxLength = 32;
      this.RIBEObjects.Name = "RIBEObjects";
      // 
      // RICEObjects
      // 
      this.RICEObjects.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      resources.ApplyResources(this.RICEObjects, "RICEObjects");
      this.RICEObjects.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RICEObjects.Buttons"))))});
      this.RICEObjects.HideSelection = false;
      this.RICEObjects.Items.AddRange(new object[] {
            resources.GetString("RICEObjects.Items"),
            resources.GetString("RICEObjects.Items1"),
            resources.GetString("RICEObjects.Items2"),
            resources.GetString("RICEObjects.Items3"),
            resources.GetString("RICEObjects.Items4"),
            resources.GetString("RICEObjects.Items5"),
            resources.GetString("RICEObjects.Items6"),
            resources.GetString("RICEObjects.Items7"),
            resources.GetString("RICEObjects.Items8"),
            resources.GetString("RICEObjects.Items9"),
            resources.GetString("RICEObjects.Items10")});
      this.RICEObjects.Name = "RICEObjects";
      this.RICEObjects.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.RICEObjects.SelectedIndexChanged += new System.EventHandler(this.RICEObjects_SelectedIndexChanged);
      // 
      // RICEObjectType
      // 
      this.RICEObjectType.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      resources.ApplyResources(this.RICEObjectType, "RICEObjectType");
      this.RICEObjectType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RICEObjectType.Buttons"))))});
      this.RICEObjectType.HideSelection = false;
      this.RICEObjectType.Items.AddRange(new object[] {
            resources.GetString("RICEObjectType.Items")});
      this.RICEObjectType.Name = "RICEObjectType";
      this.RICEObjectType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.RICEObjectType.SelectedIndexChanged += new System.EventHandler(this.RICEObjectType_SelectedIndexChanged);
      // 
      // RIBEUserName
      // 
      resources.ApplyResources(this.RIBEUserName, "RIBEUserName");
      this.RIBEUserName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.RIBEUserName.Name = "RIBEUserName";
      this.RIBEUserName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEUserName_ButtonClick);
      // 
      // RIBEOriginName
      // 
      resources.ApplyResources(this.RIBEOriginName, "RIBEOriginName");
      this.RIBEOriginName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.RIBEOriginName.Name = "RIBEOriginName";
      this.RIBEOriginName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEOriginName_ButtonClick);
      // 
      // rpicbObjectType
      // 
      resources.ApplyResources(this.rpicbObjectType, "rpicbObjectType");
      this.rpicbObjectType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpicbObjectType.Buttons"))))});
      this.rpicbObjectType.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpicbObjectType.Items"), resources.GetObject("rpicbObjectType.Items1"), ((int)(resources.GetObject("rpicbObjectType.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpicbObjectType.Items3"), resources.GetObject("rpicbObjectType.Items4"), ((int)(resources.GetObject("rpicbObjectType.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpicbObjectType.Items6"), resources.GetObject("rpicbObjectType.Items7"), ((int)(resources.GetObject("rpicbObjectType.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpicbObjectType.Items9"), resources.GetObject("rpicbObjectType.Items10"), ((int)(resources.GetObject("rpicbObjectType.Items11"))))});
      this.rpicbObjectType.Name = "rpicbObjectType";
      this.rpicbObjectType.SelectedIndexChanged += new System.EventHandler(this.rpicbObjectType_SelectedIndexChanged);
      this.rpicbObjectType.EditValueChanged += new System.EventHandler(this.rpicbObjectType_EditValueChanged);
      this.rpicbObjectType.Click += new System.EventHandler(this.rpicbObjectType_Click);
      // 
      // rpiObject
      // 
      resources.ApplyResources(this.rpiObject, "rpiObject");
      this.rpiObject.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiObject.Buttons"))))});
      this.rpiObject.Items.AddRange(new object[] {
            resources.GetString("rpiObject.Items"),
            resources.GetString("rpiObject.Items1"),
            resources.GetString("rpiObject.Items2"),
            resources.GetString("rpiObject.Items3")});
      this.rpiObject.Name = "rpiObject";
      // 
      // gridView90
      // 
      this.gridView90.GridControl = this.GrdCriteria;
      this.gridView90.Name = "gridView90";
      // 
      // gridView85
      // 
      this.gridView85.GridControl = this.GrdCriteria;
      this.gridView85.Name = "gridView85";
      // 
      // gridView82
      // 
      this.gridView82.GridControl = this.GrdCriteria;
      this.gridView82.Name = "gridView82";
      // 
      // gridView79
      // 
      this.gridView79.GridControl = this.GrdCriteria;
      this.gridView79.Name = "gridView79";
      // 
      // gridView78
      // 
      this.gridView78.GridControl = this.GrdCriteria;
      this.gridView78.Name = "gridView78";
      // 
      // gridView77
      // 
      this.gridView77.GridControl = this.GrdCriteria;
      this.gridView77.Name = "gridView77";
      // 
      // gridView76
      // 
      this.gridView76.GridControl = this.GrdCriteria;
      this.gridView76.Name = "gridView76";
      // 
      // gridView71
      // 
      this.gridView71.GridControl = this.GrdCriteria;
      this.gridView71.Name = "gridView71";
      // 
      // gridView70
      // 
      this.gridView70.GridControl = this.GrdCriteria;
      this.gridView70.Name = "gridView70";
      // 
      // gridView68
      // 
      this.gridView68.GridControl = this.GrdCriteria;
      this.gridView68.Name = "gridView68";
      // 
      // gridView67
      // 
      this.gridView67.GridControl = this.GrdCriteria;
      this.gridView67.Name = "gridView67";
      // 
      // gridView58
      // 
      this.gridView58.GridControl = this.GrdCriteria;
      this.gridView58.Name = "gridView58";
      // 
      // gridView54
      // 
      this.gridView54.GridControl = this.GrdCriteria;
      this.gridView54.Name = "gridView54";
      // 
      // gridView53
      // 
      this.gridView53.GridControl = this.GrdCriteria;
      this.gridView53.Name = "gridView53";
      // 
      // gridView42
      // 
      this.gridView42.GridControl = this.GrdCriteria;
      this.gridView42.Name = "gridView42";
      // 
      // gridView38
      // 
      this.gridView38.GridControl = this.GrdCriteria;
      this.gridView38.Name = "gridView38";
      // 
      // gridView35
      // 
      this.gridView35.GridControl = this.GrdCriteria;
      this.gridView35.Name = "gridView35";
      // 
      // gridView33
      // 
      this.gridView33.GridControl = this.GrdCriteria;
      this.gridView33.Name = "gridView33";
      // 
      // gridView31
      // 
      this.gridView31.GridControl = this.GrdCriteria;
      this.gridView31.Name = "gridView31";
      // 
      // gridView21
      // 
      this.gridView21.GridControl = this.GrdCriteria;
      this.gridView21.Name = "gridView21";
      // 
      // gridView19
      // 
      this.gridView19.GridControl = this.GrdCriteria;
      this.gridView19.Name = "gridView19";
      // 
      // gridView18
      // 
      this.gridView18.GridControl = this.GrdCriteria;
      this.gridView18.Name = "gridView18";
      // 
      // gridView14
      // 
      this.gridView14.GridControl = this.GrdCriteria;
      this.gridView14.Name = "gridView14";
      // 
      // gridView6
      // 
      this.gridView6.GridControl = this.GrdCriteria;
      this.gridView6.Name = "gridView6";
      // 
      // gridView1
      // 
      this.gridView1.GridControl = this.GrdCriteria;
      this.gridView1.Name = "gridView1";
      // 
      // gridView2
      // 
      this.gridView2.GridControl = this.GrdCriteria;
      this.gridView2.Name = "gridView2";
      // 
      // gridView3
      // 
      this.gridView3.GridControl = this.GrdCriteria;
      this.gridView3.Name = "gridView3";
      // 
      // gridView4
      // 
      this.gridView4.GridControl = this.GrdCriteria;
      this.gridView4.Name = "gridView4";
      // 
      // gridView5
      // 
      this.gridView5.GridControl = this.GrdCriteria;
      this.gridView5.Name = "gridView5";
      // 
      // gridView7
      // 
      this.gridView7.GridControl = this.GrdCriteria;
      this.gridView7.Name = "gridView7";
      // 
      // gridView8
      // 
      this.gridView8.GridControl = this.GrdCriteria;
      this.gridView8.Name = "gridView8";
      // 
      // gridView9
      // 
      this.gridView9.GridControl = this.GrdCriteria;
      this.gridView9.Name = "gridView9";
      // 
      // gridView10
      // 
      this.gridView10.GridControl = this.GrdCriteria;
      this.gridView10.Name = "gridView10";
      // 
      // gridView11
      // 
      this.gridView11.GridControl = this.GrdCriteria;
      this.gridView11.Name = "gridView11";
      // 
      // gridView12
      // 
      this.gridView12.GridControl = this.GrdCriteria;
      this.gridView12.Name = "gridView12";
      // 
      // gridView13
      // 
      this.gridView13.GridControl = this.GrdCriteria;
      this.gridView13.Name = "gridView13";
      // 
      // gridView15
      // 
      this.gridView15.GridControl = this.GrdCriteria;
      this.gridView15.Name = "gridView15";
      // 
      // gridView16
      // 
      this.gridView16.GridControl = this.GrdCriteria;
      this.gridView16.Name = "gridView16";
      // 
      // gridView17
      // 
      this.gridView17.GridControl = this.GrdCriteria;
      this.gridView17.Name = "gridView17";
      // 
      // gridView20
      // 
      this.gridView20.GridControl = this.GrdCriteria;
      this.gridView20.Name = "gridView20";
      // 
      // gridView22
      // 
      this.gridView22.GridControl = this.GrdCriteria;
      this.gridView22.Name = "gridView22";
      // 
      // gridView23
      // 
      this.gridView23.GridControl = this.GrdCriteria;
      this.gridView23.Name = "gridView23";
      // 
      // gridView24
      // 
      this.gridView24.GridControl = this.GrdCriteria;
      this.gridView24.Name = "gridView24";
      // 
      // gridView25
      // 
      this.gridView25.GridControl = this.GrdCriteria;
      this.gridView25.Name = "gridView25";
      // 
      // gridView26
      // 
      this.gridView26.GridControl = this.GrdCriteria;
      this.gridView26.Name = "gridView26";
      // 
      // gridView27
      // 
      this.gridView27.GridControl = this.GrdCriteria;
      this.gridView27.Name = "gridView27";
      // 
      // gridView28
      // 
      this.gridView28.GridControl = this.GrdCriteria;
      this.gridView28.Name = "gridView28";
      // 
      // gridView29
      // 
      this.gridView29.GridControl = this.GrdCriteria;
      this.gridView29.Name = "gridView29";
      // 
      // gridView30
      // 
      this.gridView30.GridControl = this.GrdCriteria;
      this.gridView30.Name = "gridView30";
      // 
      // gridView32
      // 
      this.gridView32.GridControl = this.GrdCriteria;
      this.gridView32.Name = "gridView32";
      // 
      // gridView34
      // 
      this.gridView34.GridControl = this.GrdCriteria;
      this.gridView34.Name = "gridView34";
      // 
      // gridView36
      // 
      this.gridView36.GridControl = this.GrdCriteria;
      this.gridView36.Name = "gridView36";
      // 
      // gridView37
      // 
      this.gridView37.GridControl = this.GrdCriteria;
      this.gridView37.Name = "gridView37";
      // 
      // gridView39
      // 
      this.gridView39.GridControl = this.GrdCriteria;
      this.gridView39.Name = "gridView39";
      // 
      // gridView40
      // 
      this.gridView40.GridControl = this.GrdCriteria;
      this.gridView40.Name = "gridView40";
      // 
      // gridView41
      // 
      this.gridView41.GridControl = this.GrdCriteria;
      this.gridView41.Name = "gridView41";
      // 
      // gridView43
      // 
      this.gridView43.GridControl = this.GrdCriteria;
      this.gridView43.Name = "gridView43";
      // 
      // gridView44
      // 
      this.gridView44.GridControl = this.GrdCriteria;
      this.gridView44.Name = "gridView44";
      // 
      // gridView45
      // 
      this.gridView45.GridControl = this.GrdCriteria;
      this.gridView45.Name = "gridView45";
      // 
      // gridView46
      // 
      this.gridView46.GridControl = this.GrdCriteria;
      this.gridView46.Name = "gridView46";
      // 
      // gridView47
      // 
      this.gridView47.GridControl = this.GrdCriteria;
      this.gridView47.Name = "gridView47";
      // 
      // gridView48
      // 
      this.gridView48.GridControl = this.GrdCriteria;
      this.gridView48.Name = "gridView48";
      // 
      // gridView49
      // 
      this.gridView49.GridControl = this.GrdCriteria;
      this.gridView49.Name = "gridView49";
      // 
      // gridView50
      // 
      this.gridView50.GridControl = this.GrdCriteria;
      this.gridView50.Name = "gridView50";
      // 
      // gridView51
      // 
      this.gridView51.GridControl = this.GrdCriteria;
      this.gridView51.Name = "gridView51";
      // 
      // gridView52
      // 
      this.gridView52.GridControl = this.GrdCriteria;
      this.gridView52.Name = "gridView52";
      // 
      // gridView55
      // 
      this.gridView55.GridControl = this.GrdCriteria;
      this.gridView55.Name = "gridView55";
      // 
      // gridView56
      // 
      this.gridView56.GridControl = this.GrdCriteria;
      this.gridView56.Name = "gridView56";
      // 
      // gridView57
      // 
      this.gridView57.GridControl = this.GrdCriteria;
      this.gridView57.Name = "gridView57";
      // 
      // gridView59
      // 
      this.gridView59.GridControl = this.GrdCriteria;
      this.gridView59.Name = "gridView59";
      // 
      // gridView60
      // 
      this.gridView60.GridControl = this.GrdCriteria;
      this.gridView60.Name = "gridView60";
      // 
      // gridView61
      // 
      this.gridView61.GridControl = this.GrdCriteria;
      this.gridView61.Name = "gridView61";
      // 
      // gridView62
      // 
      this.gridView62.GridControl = this.GrdCriteria;
      this.gridView62.Name = "gridView62";
      // 
      // gridView63
      // 
      this.gridView63.GridControl = this.GrdCriteria;
      this.gridView63.Name = "gridView63";
      // 
      // gridView64
      // 
      this.gridView64.GridControl = this.GrdCriteria;
      this.gridView64.Name = "gridView64";
      // 
      // gridView65
      // 
      this.gridView65.GridControl = this.GrdCriteria;
      this.gridView65.Name = "gridView65";
      // 
      // gridView66
      // 
      this.gridView66.GridControl = this.GrdCriteria;
      this.gridView66.Name = "gridView66";
      // 
      // gridView69
      // 
      this.gridView69.GridControl = this.GrdCriteria;
      this.gridView69.Name = "gridView69";
      // 
      // gridView72
      // 
      this.gridView72.GridControl = this.GrdCriteria;
      this.gridView72.Name = "gridView72";
      // 
      // gridView73
      // 
      this.gridView73.GridControl = this.GrdCriteria;
      this.gridView73.Name = "gridView73";
      // 
      // gridView74
      // 
      this.gridView74.GridControl = this.GrdCriteria;
      this.gridView74.Name = "gridView74";
      // 
      // gridView75
      // 
      this.gridView75.GridControl = this.GrdCriteria;
      this.gridView75.Name = "gridView75";
      // 
      // gridView80
      // 
      this.gridView80.GridControl = this.GrdCriteria;
      this.gridView80.Name = "gridView80";
      // 
      // gridView81
      // 
      this.gridView81.GridControl = this.GrdCriteria;
      this.gridView81.Name = "gridView81";
      // 
      // gridView83
      // 
      this.gridView83.GridControl = this.GrdCriteria;
      this.gridView83.Name = "gridView83";
      // 
      // gridView84
      // 
      this.gridView84.GridControl = this.GrdCriteria;
      this.gridView84.Name = "gridView84";
      // 
      // gridView86
      // 
      this.gridView86.GridControl = this.GrdCriteria;
      this.gridView86.Name = "gridView86";
      // 
      // gridView87
      // 
      this.gridView87.GridControl = this.GrdCriteria;
      this.gridView87.Name = "gridView87";
      // 
      // gridView88
      // 
      this.gridView88.GridControl = this.GrdCriteria;
      this.gridView88.Name = "gridView88";
      // 
      // gridView89
      // 
      this.gridView89.GridControl = this.GrdCriteria;
      this.gridView89.Name = "gridView89";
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
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.grdLog);
      // 
      // frmOperationLogReport
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.toolStrip1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "frmOperationLogReport";
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOperationLogReport_FormClosing);
      this.Load += new System.EventHandler(this.frmOperationLogReport_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOperationLogReport_KeyDown);
      this.Resize += new System.EventHandler(this.frmOperationLogReport_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.gvDTDCM)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdLog)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvLog)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rpiOperationDescription)).EndInit();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.GrdCriteria)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEProjectNo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEDocNo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEUser)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEGroup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIDEFrom.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIDEFrom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIDETo.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIDETo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RICEOperations)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEOperation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEObjects)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RICEObjects)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RICEObjectType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEUserName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RIBEOriginName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rpicbObjectType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rpiObject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView90)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView85)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView82)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView79)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView78)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView77)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView76)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView71)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView70)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView68)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView67)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView58)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView54)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView53)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView42)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView38)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView35)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView33)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView31)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView21)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView19)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView18)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView14)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView12)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView15)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView16)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView17)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView20)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView22)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView23)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView24)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView25)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView26)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView27)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView28)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView29)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView30)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView32)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView34)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView36)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView37)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView39)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView40)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView41)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView43)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView44)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView45)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView46)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView47)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView48)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView49)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView50)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView51)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView52)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView55)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView56)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView57)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView59)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView60)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView61)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView62)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView63)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView64)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView65)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView66)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView69)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView72)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView73)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView74)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView75)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView80)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView81)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView83)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView84)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView86)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView87)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView88)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView89)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}

namespace Reports.CustomReports
{
    partial class frmTaskName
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaskName));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkselectAll = new System.Windows.Forms.CheckBox();
            this.gcTaskName = new DevExpress.XtraGrid.GridControl();
            this.gvTaskName = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcICHK = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gcProjectNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcProjectID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTskName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTskID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcParentID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIdocID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTskCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDocDes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSheetNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSchSDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSchFDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcGeno = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtlTask = new DevExpress.XtraTreeList.TreeList();
            this.tlcIchk = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.reICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTaskID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDoc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSchSatrtDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSchFinish = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIDocId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnDeselect = new System.Windows.Forms.Button();
            this.btnTaskGeno = new System.Windows.Forms.Button();
            this.xtlGenealogy = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnGenoKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnParentGenoKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnLevelNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnLevelCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnLevelDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnIsHiddenInTree = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnSelectLevel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.txtDocNo = new System.Windows.Forms.TextBox();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.btnTaskSearch = new System.Windows.Forms.Button();
            this.txtTskName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTaskName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaskName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reICHK)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlGenealogy)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkselectAll);
            this.groupBox1.Controls.Add(this.gcTaskName);
            this.groupBox1.Controls.Add(this.xtlTask);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkselectAll
            // 
            resources.ApplyResources(this.chkselectAll, "chkselectAll");
            this.chkselectAll.Name = "chkselectAll";
            this.chkselectAll.UseVisualStyleBackColor = true;
            this.chkselectAll.CheckedChanged += new System.EventHandler(this.chkselectAll_CheckedChanged_1);
            // 
            // gcTaskName
            // 
            resources.ApplyResources(this.gcTaskName, "gcTaskName");
            this.gcTaskName.MainView = this.gvTaskName;
            this.gcTaskName.Name = "gcTaskName";
            this.gcTaskName.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHK});
            this.gcTaskName.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTaskName});
            // 
            // gvTaskName
            // 
            this.gvTaskName.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcICHK,
            this.gcProjectNo,
            this.gcProjectID,
            this.gridColumn1,
            this.gcTskName,
            this.gcTskID,
            this.gcParentID,
            this.gcIdocID,
            this.gcTskCode,
            this.gcDocNo,
            this.gcDocDes,
            this.gcSheetNo,
            this.gcStatus,
            this.gcSchSDate,
            this.gcSchFDate,
            this.gcGeno});
            this.gvTaskName.GridControl = this.gcTaskName;
            this.gvTaskName.GroupCount = 1;
            this.gvTaskName.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gvTaskName.Name = "gvTaskName";
            this.gvTaskName.OptionsCustomization.AllowColumnMoving = false;
            this.gvTaskName.OptionsMenu.EnableColumnMenu = false;
            this.gvTaskName.OptionsMenu.EnableFooterMenu = false;
            this.gvTaskName.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvTaskName.OptionsView.ColumnAutoWidth = false;
            this.gvTaskName.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcProjectNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvTaskName.DoubleClick += new System.EventHandler(this.gvTaskName_DoubleClick);
            // 
            // gcICHK
            // 
            resources.ApplyResources(this.gcICHK, "gcICHK");
            this.gcICHK.ColumnEdit = this.repICHK;
            this.gcICHK.FieldName = "ICHK";
            this.gcICHK.Name = "gcICHK";
            this.gcICHK.OptionsColumn.AllowMove = false;
            this.gcICHK.OptionsColumn.AllowSize = false;
            this.gcICHK.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcICHK.OptionsColumn.FixedWidth = true;
            this.gcICHK.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repICHK
            // 
            resources.ApplyResources(this.repICHK, "repICHK");
            this.repICHK.Name = "repICHK";
            this.repICHK.ValueChecked = 1;
            this.repICHK.ValueUnchecked = 0;
            this.repICHK.CheckStateChanged += new System.EventHandler(this.repICHK_CheckStateChanged);
            this.repICHK.EditValueChanged += new System.EventHandler(this.repICHK_EditValueChanged);
            // 
            // gcProjectNo
            // 
            resources.ApplyResources(this.gcProjectNo, "gcProjectNo");
            this.gcProjectNo.FieldName = "ORDER_NO";
            this.gcProjectNo.Name = "gcProjectNo";
            this.gcProjectNo.OptionsColumn.AllowEdit = false;
            this.gcProjectNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcProjectID
            // 
            resources.ApplyResources(this.gcProjectID, "gcProjectID");
            this.gcProjectID.FieldName = "ORDER_ID";
            this.gcProjectID.Name = "gcProjectID";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "PARENT_ID";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gcTskName
            // 
            resources.ApplyResources(this.gcTskName, "gcTskName");
            this.gcTskName.FieldName = "TASK_NAME";
            this.gcTskName.Name = "gcTskName";
            this.gcTskName.OptionsColumn.AllowEdit = false;
            this.gcTskName.OptionsColumn.ReadOnly = true;
            // 
            // gcTskID
            // 
            resources.ApplyResources(this.gcTskID, "gcTskID");
            this.gcTskID.FieldName = "TASK_ID";
            this.gcTskID.Name = "gcTskID";
            // 
            // gcParentID
            // 
            resources.ApplyResources(this.gcParentID, "gcParentID");
            this.gcParentID.FieldName = "PARENT_ID";
            this.gcParentID.Name = "gcParentID";
            this.gcParentID.OptionsColumn.AllowEdit = false;
            this.gcParentID.OptionsColumn.ShowCaption = false;
            // 
            // gcIdocID
            // 
            resources.ApplyResources(this.gcIdocID, "gcIdocID");
            this.gcIdocID.FieldName = "IDOC_ID";
            this.gcIdocID.Name = "gcIdocID";
            // 
            // gcTskCode
            // 
            resources.ApplyResources(this.gcTskCode, "gcTskCode");
            this.gcTskCode.FieldName = "TASK_CODE";
            this.gcTskCode.Name = "gcTskCode";
            this.gcTskCode.OptionsColumn.AllowEdit = false;
            // 
            // gcDocNo
            // 
            resources.ApplyResources(this.gcDocNo, "gcDocNo");
            this.gcDocNo.FieldName = "DOC_NO";
            this.gcDocNo.Name = "gcDocNo";
            this.gcDocNo.OptionsColumn.AllowEdit = false;
            // 
            // gcDocDes
            // 
            resources.ApplyResources(this.gcDocDes, "gcDocDes");
            this.gcDocDes.FieldName = "DOC_DESCRIPTION";
            this.gcDocDes.Name = "gcDocDes";
            // 
            // gcSheetNo
            // 
            resources.ApplyResources(this.gcSheetNo, "gcSheetNo");
            this.gcSheetNo.FieldName = "SHEET_NO";
            this.gcSheetNo.Name = "gcSheetNo";
            this.gcSheetNo.OptionsColumn.AllowEdit = false;
            this.gcSheetNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcStatus
            // 
            resources.ApplyResources(this.gcStatus, "gcStatus");
            this.gcStatus.FieldName = "STATUS_DESC";
            this.gcStatus.Name = "gcStatus";
            this.gcStatus.OptionsColumn.AllowEdit = false;
            // 
            // gcSchSDate
            // 
            resources.ApplyResources(this.gcSchSDate, "gcSchSDate");
            this.gcSchSDate.FieldName = "SCH_START_DATE";
            this.gcSchSDate.Name = "gcSchSDate";
            this.gcSchSDate.OptionsColumn.AllowEdit = false;
            // 
            // gcSchFDate
            // 
            resources.ApplyResources(this.gcSchFDate, "gcSchFDate");
            this.gcSchFDate.FieldName = "SCH_FINISH_DATE";
            this.gcSchFDate.Name = "gcSchFDate";
            this.gcSchFDate.OptionsColumn.AllowEdit = false;
            // 
            // gcGeno
            // 
            resources.ApplyResources(this.gcGeno, "gcGeno");
            this.gcGeno.FieldName = "GENO_KEY";
            this.gcGeno.Name = "gcGeno";
            // 
            // xtlTask
            // 
            this.xtlTask.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcIchk,
            this.treeListColumn3,
            this.treeListColumn2,
            this.treeListColumn1,
            this.tlcTaskID,
            this.tlcStatus,
            this.tlcParentID,
            this.tlcDoc,
            this.tlcSchSatrtDate,
            this.tlcSchFinish,
            this.tlcIDocId});
            resources.ApplyResources(this.xtlTask, "xtlTask");
            this.xtlTask.Name = "xtlTask";
            this.xtlTask.OptionsMenu.EnableColumnMenu = false;
            this.xtlTask.OptionsMenu.EnableFooterMenu = false;
            this.xtlTask.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlTask.OptionsView.AutoWidth = false;
            this.xtlTask.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.reICHK});
            // 
            // tlcIchk
            // 
            this.tlcIchk.ColumnEdit = this.reICHK;
            this.tlcIchk.FieldName = "ICHK";
            this.tlcIchk.Name = "tlcIchk";
            this.tlcIchk.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcIchk.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcIchk, "tlcIchk");
            // 
            // reICHK
            // 
            resources.ApplyResources(this.reICHK, "reICHK");
            this.reICHK.Name = "reICHK";
            this.reICHK.ValueChecked = 1;
            this.reICHK.ValueUnchecked = 0;
            this.reICHK.CheckStateChanged += new System.EventHandler(this.reICHK_CheckStateChanged);
            this.reICHK.EditValueChanged += new System.EventHandler(this.reICHK_EditValueChanged);
            this.reICHK.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.reICHK_EditValueChanging);
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "ORDER_NO";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "ORDER_ID";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "TASK_NAME";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcTaskID
            // 
            this.tlcTaskID.FieldName = "TASK_ID";
            this.tlcTaskID.Name = "tlcTaskID";
            resources.ApplyResources(this.tlcTaskID, "tlcTaskID");
            // 
            // tlcStatus
            // 
            resources.ApplyResources(this.tlcStatus, "tlcStatus");
            this.tlcStatus.FieldName = "STATUS_DESC";
            this.tlcStatus.Name = "tlcStatus";
            this.tlcStatus.OptionsColumn.AllowEdit = false;
            this.tlcStatus.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcStatus.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcParentID
            // 
            this.tlcParentID.FieldName = "PARENT_ID";
            this.tlcParentID.Name = "tlcParentID";
            resources.ApplyResources(this.tlcParentID, "tlcParentID");
            // 
            // tlcDoc
            // 
            resources.ApplyResources(this.tlcDoc, "tlcDoc");
            this.tlcDoc.FieldName = "DOC_NO";
            this.tlcDoc.Name = "tlcDoc";
            this.tlcDoc.OptionsColumn.AllowEdit = false;
            this.tlcDoc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDoc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSchSatrtDate
            // 
            resources.ApplyResources(this.tlcSchSatrtDate, "tlcSchSatrtDate");
            this.tlcSchSatrtDate.FieldName = "SCH_START_DATE";
            this.tlcSchSatrtDate.Name = "tlcSchSatrtDate";
            this.tlcSchSatrtDate.OptionsColumn.AllowEdit = false;
            this.tlcSchSatrtDate.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSchSatrtDate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSchFinish
            // 
            resources.ApplyResources(this.tlcSchFinish, "tlcSchFinish");
            this.tlcSchFinish.FieldName = "SCH_FINISH_DATE";
            this.tlcSchFinish.Name = "tlcSchFinish";
            this.tlcSchFinish.OptionsColumn.AllowEdit = false;
            this.tlcSchFinish.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSchFinish.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcIDocId
            // 
            resources.ApplyResources(this.tlcIDocId, "tlcIDocId");
            this.tlcIDocId.FieldName = "IDOC_ID";
            this.tlcIDocId.Name = "tlcIDocId";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.txtDocNo);
            this.groupBox2.Controls.Add(this.lblDocNo);
            this.groupBox2.Controls.Add(this.btnTaskSearch);
            this.groupBox2.Controls.Add(this.txtTskName);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnDeselect);
            this.groupBox3.Controls.Add(this.btnTaskGeno);
            this.groupBox3.Controls.Add(this.xtlGenealogy);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnDeselect
            // 
            resources.ApplyResources(this.btnDeselect, "btnDeselect");
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.UseVisualStyleBackColor = true;
            this.btnDeselect.Click += new System.EventHandler(this.btnDeselect_Click);
            // 
            // btnTaskGeno
            // 
            resources.ApplyResources(this.btnTaskGeno, "btnTaskGeno");
            this.btnTaskGeno.Name = "btnTaskGeno";
            this.btnTaskGeno.Click += new System.EventHandler(this.btnTaskGeno_Click);
            // 
            // xtlGenealogy
            // 
            this.xtlGenealogy.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnGenoKey,
            this.treeListColumnParentGenoKey,
            this.treeListColumnObject,
            this.treeListColumnLevelNumber,
            this.treeListColumnLevelCode,
            this.treeListColumnLevelDescription,
            this.treeListColumnIsHiddenInTree,
            this.treeListColumnSelectLevel});
            resources.ApplyResources(this.xtlGenealogy, "xtlGenealogy");
            this.xtlGenealogy.Name = "xtlGenealogy";
            this.xtlGenealogy.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlGenealogy.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.xtlGenealogy.OptionsView.ShowColumns = false;
            this.xtlGenealogy.OptionsView.ShowHorzLines = false;
            this.xtlGenealogy.OptionsView.ShowIndicator = false;
            this.xtlGenealogy.OptionsView.ShowRoot = false;
            // 
            // treeListColumnGenoKey
            // 
            resources.ApplyResources(this.treeListColumnGenoKey, "treeListColumnGenoKey");
            this.treeListColumnGenoKey.FieldName = "GENO_KEY";
            this.treeListColumnGenoKey.Name = "treeListColumnGenoKey";
            this.treeListColumnGenoKey.OptionsColumn.AllowEdit = false;
            this.treeListColumnGenoKey.OptionsColumn.AllowFocus = false;
            this.treeListColumnGenoKey.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnGenoKey.OptionsColumn.AllowSort = false;
            this.treeListColumnGenoKey.OptionsColumn.FixedWidth = true;
            this.treeListColumnGenoKey.OptionsColumn.ReadOnly = true;
            this.treeListColumnGenoKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumnParentGenoKey
            // 
            resources.ApplyResources(this.treeListColumnParentGenoKey, "treeListColumnParentGenoKey");
            this.treeListColumnParentGenoKey.FieldName = "PARENT_GENO_KEY";
            this.treeListColumnParentGenoKey.Name = "treeListColumnParentGenoKey";
            this.treeListColumnParentGenoKey.OptionsColumn.AllowEdit = false;
            this.treeListColumnParentGenoKey.OptionsColumn.AllowFocus = false;
            this.treeListColumnParentGenoKey.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnParentGenoKey.OptionsColumn.AllowSort = false;
            this.treeListColumnParentGenoKey.OptionsColumn.FixedWidth = true;
            this.treeListColumnParentGenoKey.OptionsColumn.ReadOnly = true;
            this.treeListColumnParentGenoKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumnObject
            // 
            resources.ApplyResources(this.treeListColumnObject, "treeListColumnObject");
            this.treeListColumnObject.FieldName = "OBJECT";
            this.treeListColumnObject.Name = "treeListColumnObject";
            this.treeListColumnObject.OptionsColumn.AllowEdit = false;
            this.treeListColumnObject.OptionsColumn.AllowFocus = false;
            this.treeListColumnObject.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnObject.OptionsColumn.AllowSort = false;
            this.treeListColumnObject.OptionsColumn.FixedWidth = true;
            this.treeListColumnObject.OptionsColumn.ReadOnly = true;
            this.treeListColumnObject.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumnLevelNumber
            // 
            resources.ApplyResources(this.treeListColumnLevelNumber, "treeListColumnLevelNumber");
            this.treeListColumnLevelNumber.FieldName = "LEVEL_NUMBER";
            this.treeListColumnLevelNumber.Name = "treeListColumnLevelNumber";
            this.treeListColumnLevelNumber.OptionsColumn.AllowEdit = false;
            this.treeListColumnLevelNumber.OptionsColumn.AllowFocus = false;
            this.treeListColumnLevelNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnLevelNumber.OptionsColumn.AllowSort = false;
            this.treeListColumnLevelNumber.OptionsColumn.FixedWidth = true;
            this.treeListColumnLevelNumber.OptionsColumn.ReadOnly = true;
            this.treeListColumnLevelNumber.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumnLevelCode
            // 
            resources.ApplyResources(this.treeListColumnLevelCode, "treeListColumnLevelCode");
            this.treeListColumnLevelCode.FieldName = "LEVEL_CODE";
            this.treeListColumnLevelCode.Name = "treeListColumnLevelCode";
            this.treeListColumnLevelCode.OptionsColumn.AllowEdit = false;
            this.treeListColumnLevelCode.OptionsColumn.AllowFocus = false;
            this.treeListColumnLevelCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnLevelCode.OptionsColumn.ReadOnly = true;
            this.treeListColumnLevelCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumnLevelDescription
            // 
            resources.ApplyResources(this.treeListColumnLevelDescription, "treeListColumnLevelDescription");
            this.treeListColumnLevelDescription.FieldName = "LEVEL_DESCRIPTION";
            this.treeListColumnLevelDescription.Name = "treeListColumnLevelDescription";
            this.treeListColumnLevelDescription.OptionsColumn.AllowEdit = false;
            this.treeListColumnLevelDescription.OptionsColumn.AllowFocus = false;
            this.treeListColumnLevelDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnLevelDescription.OptionsColumn.ReadOnly = true;
            this.treeListColumnLevelDescription.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumnIsHiddenInTree
            // 
            resources.ApplyResources(this.treeListColumnIsHiddenInTree, "treeListColumnIsHiddenInTree");
            this.treeListColumnIsHiddenInTree.FieldName = "IS_HIDDEN_IN_TREE";
            this.treeListColumnIsHiddenInTree.Name = "treeListColumnIsHiddenInTree";
            this.treeListColumnIsHiddenInTree.OptionsColumn.AllowEdit = false;
            this.treeListColumnIsHiddenInTree.OptionsColumn.AllowFocus = false;
            this.treeListColumnIsHiddenInTree.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnIsHiddenInTree.OptionsColumn.AllowSort = false;
            this.treeListColumnIsHiddenInTree.OptionsColumn.FixedWidth = true;
            this.treeListColumnIsHiddenInTree.OptionsColumn.ReadOnly = true;
            this.treeListColumnIsHiddenInTree.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumnSelectLevel
            // 
            this.treeListColumnSelectLevel.FieldName = "GENEALOGY_COMBINATION";
            this.treeListColumnSelectLevel.Name = "treeListColumnSelectLevel";
            this.treeListColumnSelectLevel.OptionsColumn.AllowEdit = false;
            this.treeListColumnSelectLevel.OptionsColumn.AllowFocus = false;
            this.treeListColumnSelectLevel.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnSelectLevel.OptionsColumn.ReadOnly = true;
            this.treeListColumnSelectLevel.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.treeListColumnSelectLevel, "treeListColumnSelectLevel");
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
            // frmTaskName
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTaskName";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmTaskName_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTaskName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaskName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reICHK)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlGenealogy)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraTreeList.TreeList xtlTask;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtDocNo;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Button btnTaskSearch;
        private System.Windows.Forms.TextBox txtTskName;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIchk;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reICHK;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTaskID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDoc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIDocId;
        private DevExpress.XtraTreeList.TreeList xtlGenealogy;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnGenoKey;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnParentGenoKey;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnObject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnLevelNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnLevelCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnLevelDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnIsHiddenInTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnSelectLevel;
        private System.Windows.Forms.Button btnTaskGeno;
        private System.Windows.Forms.Button btnDeselect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSchSatrtDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSchFinish;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraGrid.GridControl gcTaskName;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTaskName;
        private DevExpress.XtraGrid.Columns.GridColumn gcICHK;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;
        private DevExpress.XtraGrid.Columns.GridColumn gcProjectNo;
        private DevExpress.XtraGrid.Columns.GridColumn gcProjectID;
        private DevExpress.XtraGrid.Columns.GridColumn gcTskName;
        private DevExpress.XtraGrid.Columns.GridColumn gcTskID;
        private DevExpress.XtraGrid.Columns.GridColumn gcParentID;
        private DevExpress.XtraGrid.Columns.GridColumn gcIdocID;
        private DevExpress.XtraGrid.Columns.GridColumn gcDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gcDocDes;
        private DevExpress.XtraGrid.Columns.GridColumn gcStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gcTskCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcSchSDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcSchFDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcGeno;
        private DevExpress.XtraGrid.Columns.GridColumn gcSheetNo;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private System.Windows.Forms.CheckBox chkselectAll;
    }
}

namespace Reports.SPBR
{
    partial class frmSPBRConfigureReports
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSPBRConfigureReports));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnGenerateReport = new System.Windows.Forms.Button();
            this.btnCancelRep = new System.Windows.Forms.Button();
            this.btnConfigReport = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.xtlSelectedInputCriteria = new DevExpress.XtraTreeList.TreeList();
            this.tlcID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSelectedID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSelectedValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRepParam = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlInputCriteria = new DevExpress.XtraTreeList.TreeList();
            this.tlcSingleSelection = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repIsSingleCHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcVariable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcRepPara = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcREP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repITxt = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repCMB = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repDTP = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repInupd = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSelectedInputCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlInputCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIsSingleCHK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repITxt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCMB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDTP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDTP.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repInupd)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnGenerateReport);
            this.panel1.Controls.Add(this.btnCancelRep);
            this.panel1.Controls.Add(this.btnConfigReport);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.xtlSelectedInputCriteria);
            this.panel1.Controls.Add(this.xtlInputCriteria);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnGenerateReport
            // 
            resources.ApplyResources(this.btnGenerateReport, "btnGenerateReport");
            this.btnGenerateReport.Name = "btnGenerateReport";
            this.btnGenerateReport.UseVisualStyleBackColor = true;
            this.btnGenerateReport.Click += new System.EventHandler(this.btnGenerateReport_Click);
            // 
            // btnCancelRep
            // 
            resources.ApplyResources(this.btnCancelRep, "btnCancelRep");
            this.btnCancelRep.Name = "btnCancelRep";
            this.btnCancelRep.UseVisualStyleBackColor = true;
            this.btnCancelRep.Click += new System.EventHandler(this.btnCancelRep_Click);
            // 
            // btnConfigReport
            // 
            resources.ApplyResources(this.btnConfigReport, "btnConfigReport");
            this.btnConfigReport.Name = "btnConfigReport";
            this.btnConfigReport.UseVisualStyleBackColor = true;
            this.btnConfigReport.Click += new System.EventHandler(this.btnConfigReport_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // xtlSelectedInputCriteria
            // 
            this.xtlSelectedInputCriteria.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcID,
            this.tlcSelectedID,
            this.tlcSelectedValue,
            this.tlcRepParam,
            this.treeListColumn6,
            this.treeListColumn5});
            resources.ApplyResources(this.xtlSelectedInputCriteria, "xtlSelectedInputCriteria");
            this.xtlSelectedInputCriteria.Name = "xtlSelectedInputCriteria";
            this.xtlSelectedInputCriteria.OptionsBehavior.Editable = false;
            this.xtlSelectedInputCriteria.OptionsMenu.EnableColumnMenu = false;
            this.xtlSelectedInputCriteria.OptionsMenu.EnableFooterMenu = false;
            this.xtlSelectedInputCriteria.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlSelectedInputCriteria.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.xtlSelectedInputCriteria.OptionsView.ShowRoot = false;
            // 
            // tlcID
            // 
            resources.ApplyResources(this.tlcID, "tlcID");
            this.tlcID.FieldName = "PARAM_ID";
            this.tlcID.Name = "tlcID";
            // 
            // tlcSelectedID
            // 
            resources.ApplyResources(this.tlcSelectedID, "tlcSelectedID");
            this.tlcSelectedID.FieldName = "SELECTED_ID";
            this.tlcSelectedID.Name = "tlcSelectedID";
            // 
            // tlcSelectedValue
            // 
            resources.ApplyResources(this.tlcSelectedValue, "tlcSelectedValue");
            this.tlcSelectedValue.FieldName = "SELECTED_VALUE";
            this.tlcSelectedValue.Name = "tlcSelectedValue";
            this.tlcSelectedValue.OptionsColumn.AllowMove = false;
            this.tlcSelectedValue.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSelectedValue.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcRepParam
            // 
            resources.ApplyResources(this.tlcRepParam, "tlcRepParam");
            this.tlcRepParam.FieldName = "PARAM_NAME";
            this.tlcRepParam.Name = "tlcRepParam";
            this.tlcRepParam.OptionsColumn.AllowMove = false;
            this.tlcRepParam.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRepParam.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "FIELD_NAME";
            this.treeListColumn6.Name = "treeListColumn6";
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "SP_ID";
            this.treeListColumn5.Name = "treeListColumn5";
            // 
            // xtlInputCriteria
            // 
            this.xtlInputCriteria.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcSingleSelection,
            this.tlcVariable,
            this.tlcRepPara,
            this.tlcREP,
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4});
            resources.ApplyResources(this.xtlInputCriteria, "xtlInputCriteria");
            this.xtlInputCriteria.Name = "xtlInputCriteria";
            this.xtlInputCriteria.OptionsMenu.EnableColumnMenu = false;
            this.xtlInputCriteria.OptionsMenu.EnableFooterMenu = false;
            this.xtlInputCriteria.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlInputCriteria.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.xtlInputCriteria.OptionsView.ShowRoot = false;
            this.xtlInputCriteria.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repITxt,
            this.repBtn,
            this.repCMB,
            this.repDTP,
            this.repICK,
            this.repIsSingleCHK,
            this.repInupd});
            this.xtlInputCriteria.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlInputCriteria_FocusedNodeChanged);
            // 
            // tlcSingleSelection
            // 
            resources.ApplyResources(this.tlcSingleSelection, "tlcSingleSelection");
            this.tlcSingleSelection.ColumnEdit = this.repIsSingleCHK;
            this.tlcSingleSelection.FieldName = "IS_SINGLE";
            this.tlcSingleSelection.Name = "tlcSingleSelection";
            this.tlcSingleSelection.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSingleSelection.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repIsSingleCHK
            // 
            resources.ApplyResources(this.repIsSingleCHK, "repIsSingleCHK");
            this.repIsSingleCHK.Name = "repIsSingleCHK";
            this.repIsSingleCHK.ValueChecked = 1;
            this.repIsSingleCHK.ValueUnchecked = 0;
            this.repIsSingleCHK.CheckedChanged += new System.EventHandler(this.repIsSingleCHK_CheckedChanged);
            // 
            // tlcVariable
            // 
            resources.ApplyResources(this.tlcVariable, "tlcVariable");
            this.tlcVariable.ColumnEdit = this.repICK;
            this.tlcVariable.FieldName = "ICHK";
            this.tlcVariable.Name = "tlcVariable";
            this.tlcVariable.OptionsColumn.AllowMove = false;
            this.tlcVariable.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVariable.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repICK
            // 
            resources.ApplyResources(this.repICK, "repICK");
            this.repICK.Name = "repICK";
            this.repICK.ValueChecked = 1;
            this.repICK.ValueUnchecked = 0;
            this.repICK.CheckedChanged += new System.EventHandler(this.repICK_CheckedChanged);
            // 
            // tlcRepPara
            // 
            resources.ApplyResources(this.tlcRepPara, "tlcRepPara");
            this.tlcRepPara.FieldName = "PARAM_NAME";
            this.tlcRepPara.Name = "tlcRepPara";
            this.tlcRepPara.OptionsColumn.AllowEdit = false;
            this.tlcRepPara.OptionsColumn.AllowMove = false;
            this.tlcRepPara.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRepPara.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcREP
            // 
            resources.ApplyResources(this.tlcREP, "tlcREP");
            this.tlcREP.FieldName = "SELECTION";
            this.tlcREP.Name = "tlcREP";
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "SP_ID";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "PARAM_ID";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "SELECTION_TYPE";
            this.treeListColumn3.Name = "treeListColumn3";
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "INPUT_TYPE";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // repITxt
            // 
            resources.ApplyResources(this.repITxt, "repITxt");
            this.repITxt.Name = "repITxt";
            this.repITxt.EditValueChanged += new System.EventHandler(this.repITxt_EditValueChanged);
            this.repITxt.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repITxt_EditValueChanging);
            // 
            // repBtn
            // 
            resources.ApplyResources(this.repBtn, "repBtn");
            this.repBtn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repBtn.Name = "repBtn";
            this.repBtn.Click += new System.EventHandler(this.repBtn_Click);
            // 
            // repCMB
            // 
            resources.ApplyResources(this.repCMB, "repCMB");
            this.repCMB.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repCMB.Buttons"))))});
            this.repCMB.Name = "repCMB";
            this.repCMB.SelectedValueChanged += new System.EventHandler(this.repCMB_SelectedValueChanged);
            this.repCMB.EditValueChanged += new System.EventHandler(this.repCMB_EditValueChanged);
            // 
            // repDTP
            // 
            resources.ApplyResources(this.repDTP, "repDTP");
            this.repDTP.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repDTP.Buttons"))))});
            this.repDTP.DisplayFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
            this.repDTP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repDTP.EditFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
            this.repDTP.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repDTP.Mask.EditMask = resources.GetString("repDTP.Mask.EditMask");
            this.repDTP.Name = "repDTP";
            this.repDTP.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repDTP.EditValueChanged += new System.EventHandler(this.repDTP_EditValueChanged);
            this.repDTP.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repDTP_EditValueChanging);
            // 
            // repInupd
            // 
            resources.ApplyResources(this.repInupd, "repInupd");
            this.repInupd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repInupd.Name = "repInupd";
            this.repInupd.EditValueChanged += new System.EventHandler(this.repInupd_EditValueChanged_1);
            this.repInupd.Leave += new System.EventHandler(this.repInupd_Leave_1);
            // 
            // frmSPBRConfigureReports
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSPBRConfigureReports";
            this.Load += new System.EventHandler(this.frmSPBRConfigureReports_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSelectedInputCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlInputCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIsSingleCHK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repITxt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCMB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDTP.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDTP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repInupd)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnGenerateReport;
        private System.Windows.Forms.Button btnCancelRep;
        private System.Windows.Forms.Button btnConfigReport;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTreeList.TreeList xtlSelectedInputCriteria;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSelectedID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSelectedValue;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRepParam;
        private DevExpress.XtraTreeList.TreeList xtlInputCriteria;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVariable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRepPara;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcREP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repITxt;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repBtn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repCMB;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDTP;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICK;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSingleSelection;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repIsSingleCHK;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repInupd;
    }
}

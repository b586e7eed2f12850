namespace Reports.CustomReports
{
    partial class frmVariableParameter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVariableParameter));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.xtlVariablePM = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRepPM = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repIBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.tlSingle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKSingle = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repCMB = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repTXT = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repInupd = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlVariablePM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKSingle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCMB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repInupd)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.xtlVariablePM);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // xtlVariablePM
            // 
            this.xtlVariablePM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.tlcRepPM,
            this.tlcValue,
            this.tlSingle});
            resources.ApplyResources(this.xtlVariablePM, "xtlVariablePM");
            this.xtlVariablePM.Name = "xtlVariablePM";
            this.xtlVariablePM.OptionsMenu.EnableColumnMenu = false;
            this.xtlVariablePM.OptionsMenu.EnableFooterMenu = false;
            this.xtlVariablePM.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlVariablePM.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.xtlVariablePM.OptionsView.ShowRoot = false;
            this.xtlVariablePM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repIBtn,
            this.repCMB,
            this.repDate,
            this.repTXT,
            this.repInupd,
            this.repICHKSingle});
            this.xtlVariablePM.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlVariablePM_FocusedNodeChanged);
            this.xtlVariablePM.Click += new System.EventHandler(this.xtlVariablePM_Click);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "PARM_ID";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // tlcRepPM
            // 
            resources.ApplyResources(this.tlcRepPM, "tlcRepPM");
            this.tlcRepPM.FieldName = "PARM_NAME";
            this.tlcRepPM.Name = "tlcRepPM";
            this.tlcRepPM.OptionsColumn.AllowEdit = false;
            this.tlcRepPM.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRepPM.OptionsColumn.ReadOnly = true;
            this.tlcRepPM.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcValue
            // 
            resources.ApplyResources(this.tlcValue, "tlcValue");
            this.tlcValue.ColumnEdit = this.repIBtn;
            this.tlcValue.FieldName = "SELECTION";
            this.tlcValue.Name = "tlcValue";
            this.tlcValue.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcValue.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repIBtn
            // 
            resources.ApplyResources(this.repIBtn, "repIBtn");
            this.repIBtn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repIBtn.Name = "repIBtn";
            this.repIBtn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repIBtn.Click += new System.EventHandler(this.repIBtn_Click);
            // 
            // tlSingle
            // 
            resources.ApplyResources(this.tlSingle, "tlSingle");
            this.tlSingle.ColumnEdit = this.repICHKSingle;
            this.tlSingle.FieldName = "IS_SINGLE";
            this.tlSingle.Name = "tlSingle";
            this.tlSingle.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlSingle.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repICHKSingle
            // 
            resources.ApplyResources(this.repICHKSingle, "repICHKSingle");
            this.repICHKSingle.Name = "repICHKSingle";
            this.repICHKSingle.ValueChecked = 1;
            this.repICHKSingle.ValueUnchecked = 0;
            this.repICHKSingle.CheckedChanged += new System.EventHandler(this.repICHKSingle_CheckedChanged);
            // 
            // repCMB
            // 
            resources.ApplyResources(this.repCMB, "repCMB");
            this.repCMB.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repCMB.Buttons"))))});
            this.repCMB.Name = "repCMB";
            this.repCMB.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repCMB.SelectedValueChanged += new System.EventHandler(this.repCMB_SelectedValueChanged);
            this.repCMB.EditValueChanged += new System.EventHandler(this.repCMB_EditValueChanged_1);
            // 
            // repDate
            // 
            resources.ApplyResources(this.repDate, "repDate");
            this.repDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repDate.Buttons"))))});
            this.repDate.Name = "repDate";
            this.repDate.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repDate.DateTimeChanged += new System.EventHandler(this.repDate_DateTimeChanged);
            // 
            // repTXT
            // 
            resources.ApplyResources(this.repTXT, "repTXT");
            this.repTXT.Name = "repTXT";
            this.repTXT.ReadOnly = true;
            this.repTXT.EditValueChanged += new System.EventHandler(this.repTXT_EditValueChanged);
            this.repTXT.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repTXT_EditValueChanging);
            this.repTXT.Click += new System.EventHandler(this.repTXT_Click);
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
            // frmVariableParameter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVariableParameter";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVariableParameter_FormClosing);
            this.Load += new System.EventHandler(this.frmVariableParameter_Load);
            this.Resize += new System.EventHandler(this.frmVariableParameter_Resize);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlVariablePM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCMB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repInupd)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTreeList.TreeList xtlVariablePM;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRepPM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repIBtn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repCMB;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTXT;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repInupd;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlSingle;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKSingle;
    }
}

namespace Reports
{
    partial class frmConfigureQueryBasedReport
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigureQueryBasedReport));
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.xtlSelDetailItems = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repTxtDtlTitle = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repTxtDtlLocation = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repCmbDtlSheetName = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlSelHeaderItems = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repTxtTitle = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repTxtLocation = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repCmbSheetName = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.FIELD_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnDetailOut = new System.Windows.Forms.Button();
            this.btnDetailIn = new System.Windows.Forms.Button();
            this.btnHdrOut = new System.Windows.Forms.Button();
            this.btnHdrIn = new System.Windows.Forms.Button();
            this.xtlReportFields = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboTypeofReport = new System.Windows.Forms.ComboBox();
            this.btnView = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.cboSheetName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtReportTemplate = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSelectTemplate = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cboDatabaseSP = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboAccessibility = new System.Windows.Forms.ComboBox();
            this.txtReportName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSaveReport = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSelDetailItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtDtlTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtDtlLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCmbDtlSheetName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSelHeaderItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCmbSheetName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlReportFields)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.xtlSelDetailItems);
            this.groupBox3.Controls.Add(this.xtlSelHeaderItems);
            this.groupBox3.Controls.Add(this.btnDetailOut);
            this.groupBox3.Controls.Add(this.btnDetailIn);
            this.groupBox3.Controls.Add(this.btnHdrOut);
            this.groupBox3.Controls.Add(this.btnHdrIn);
            this.groupBox3.Controls.Add(this.xtlReportFields);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // xtlSelDetailItems
            // 
            this.xtlSelDetailItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn11,
            this.treeListColumn14,
            this.treeListColumn1,
            this.treeListColumn8});
            resources.ApplyResources(this.xtlSelDetailItems, "xtlSelDetailItems");
            this.xtlSelDetailItems.Name = "xtlSelDetailItems";
            this.xtlSelDetailItems.OptionsMenu.EnableColumnMenu = false;
            this.xtlSelDetailItems.OptionsMenu.EnableFooterMenu = false;
            this.xtlSelDetailItems.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlSelDetailItems.OptionsSelection.MultiSelect = true;
            this.xtlSelDetailItems.OptionsView.ShowRoot = false;
            this.xtlSelDetailItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repTxtDtlLocation,
            this.repTxtDtlTitle,
            this.repCmbDtlSheetName});
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "FIELD_NAME";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn5.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.ColumnEdit = this.repTxtDtlTitle;
            this.treeListColumn6.FieldName = "FIELD_DESC";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn6.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repTxtDtlTitle
            // 
            resources.ApplyResources(this.repTxtDtlTitle, "repTxtDtlTitle");
            this.repTxtDtlTitle.MaxLength = 30;
            this.repTxtDtlTitle.Name = "repTxtDtlTitle";
            // 
            // treeListColumn11
            // 
            resources.ApplyResources(this.treeListColumn11, "treeListColumn11");
            this.treeListColumn11.ColumnEdit = this.repTxtDtlLocation;
            this.treeListColumn11.FieldName = "TARGET_LOCATION";
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn11.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repTxtDtlLocation
            // 
            resources.ApplyResources(this.repTxtDtlLocation, "repTxtDtlLocation");
            this.repTxtDtlLocation.MaxLength = 10;
            this.repTxtDtlLocation.Name = "repTxtDtlLocation";
            // 
            // treeListColumn14
            // 
            resources.ApplyResources(this.treeListColumn14, "treeListColumn14");
            this.treeListColumn14.ColumnEdit = this.repCmbDtlSheetName;
            this.treeListColumn14.FieldName = "SHEET_NAME";
            this.treeListColumn14.Name = "treeListColumn14";
            this.treeListColumn14.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn14.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repCmbDtlSheetName
            // 
            resources.ApplyResources(this.repCmbDtlSheetName, "repCmbDtlSheetName");
            this.repCmbDtlSheetName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repCmbDtlSheetName.Buttons"))))});
            this.repCmbDtlSheetName.MaxLength = 10;
            this.repCmbDtlSheetName.Name = "repCmbDtlSheetName";
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "FIELD_ID";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn8
            // 
            resources.ApplyResources(this.treeListColumn8, "treeListColumn8");
            this.treeListColumn8.FieldName = "DETAIL_SECTION";
            this.treeListColumn8.Name = "treeListColumn8";
            // 
            // xtlSelHeaderItems
            // 
            this.xtlSelHeaderItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2,
            this.treeListColumn13,
            this.treeListColumn3,
            this.treeListColumn12,
            this.FIELD_ID,
            this.treeListColumn7});
            resources.ApplyResources(this.xtlSelHeaderItems, "xtlSelHeaderItems");
            this.xtlSelHeaderItems.Name = "xtlSelHeaderItems";
            this.xtlSelHeaderItems.OptionsMenu.EnableColumnMenu = false;
            this.xtlSelHeaderItems.OptionsMenu.EnableFooterMenu = false;
            this.xtlSelHeaderItems.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlSelHeaderItems.OptionsSelection.MultiSelect = true;
            this.xtlSelHeaderItems.OptionsView.ShowRoot = false;
            this.xtlSelHeaderItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repTxtLocation,
            this.repTxtTitle,
            this.repCmbSheetName});
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.ColumnEdit = this.repTxtTitle;
            this.treeListColumn2.FieldName = "FIELD_DESC";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repTxtTitle
            // 
            resources.ApplyResources(this.repTxtTitle, "repTxtTitle");
            this.repTxtTitle.MaxLength = 30;
            this.repTxtTitle.Name = "repTxtTitle";
            // 
            // treeListColumn13
            // 
            resources.ApplyResources(this.treeListColumn13, "treeListColumn13");
            this.treeListColumn13.FieldName = "FIELD_NAME";
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn13.OptionsColumn.AllowEdit = false;
            this.treeListColumn13.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn13.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.ColumnEdit = this.repTxtLocation;
            this.treeListColumn3.FieldName = "TARGET_LOCATION";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repTxtLocation
            // 
            resources.ApplyResources(this.repTxtLocation, "repTxtLocation");
            this.repTxtLocation.MaxLength = 10;
            this.repTxtLocation.Name = "repTxtLocation";
            // 
            // treeListColumn12
            // 
            resources.ApplyResources(this.treeListColumn12, "treeListColumn12");
            this.treeListColumn12.ColumnEdit = this.repCmbSheetName;
            this.treeListColumn12.FieldName = "SHEET_NAME";
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn12.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repCmbSheetName
            // 
            resources.ApplyResources(this.repCmbSheetName, "repCmbSheetName");
            this.repCmbSheetName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repCmbSheetName.Buttons"))))});
            this.repCmbSheetName.MaxLength = 10;
            this.repCmbSheetName.Name = "repCmbSheetName";
            // 
            // FIELD_ID
            // 
            resources.ApplyResources(this.FIELD_ID, "FIELD_ID");
            this.FIELD_ID.FieldName = "FIELD_ID";
            this.FIELD_ID.Name = "FIELD_ID";
            // 
            // treeListColumn7
            // 
            resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
            this.treeListColumn7.FieldName = "DETAIL_SECTION";
            this.treeListColumn7.Name = "treeListColumn7";
            // 
            // btnDetailOut
            // 
            resources.ApplyResources(this.btnDetailOut, "btnDetailOut");
            this.btnDetailOut.Name = "btnDetailOut";
            this.btnDetailOut.UseVisualStyleBackColor = true;
            this.btnDetailOut.Click += new System.EventHandler(this.btnDetailOut_Click);
            // 
            // btnDetailIn
            // 
            resources.ApplyResources(this.btnDetailIn, "btnDetailIn");
            this.btnDetailIn.Name = "btnDetailIn";
            this.btnDetailIn.UseVisualStyleBackColor = true;
            this.btnDetailIn.Click += new System.EventHandler(this.btnDetailIn_Click);
            // 
            // btnHdrOut
            // 
            resources.ApplyResources(this.btnHdrOut, "btnHdrOut");
            this.btnHdrOut.Name = "btnHdrOut";
            this.btnHdrOut.UseVisualStyleBackColor = true;
            this.btnHdrOut.Click += new System.EventHandler(this.btnHdrOut_Click);
            // 
            // btnHdrIn
            // 
            resources.ApplyResources(this.btnHdrIn, "btnHdrIn");
            this.btnHdrIn.Name = "btnHdrIn";
            this.btnHdrIn.UseVisualStyleBackColor = true;
            this.btnHdrIn.Click += new System.EventHandler(this.btnHdrIn_Click);
            // 
            // xtlReportFields
            // 
            this.xtlReportFields.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn4,
            this.treeListColumn9,
            this.treeListColumn10});
            resources.ApplyResources(this.xtlReportFields, "xtlReportFields");
            this.xtlReportFields.Name = "xtlReportFields";
            this.xtlReportFields.OptionsMenu.EnableColumnMenu = false;
            this.xtlReportFields.OptionsMenu.EnableFooterMenu = false;
            this.xtlReportFields.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlReportFields.OptionsSelection.MultiSelect = true;
            this.xtlReportFields.OptionsView.ShowRoot = false;
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "FIELD_NAME";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn4.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn9
            // 
            resources.ApplyResources(this.treeListColumn9, "treeListColumn9");
            this.treeListColumn9.FieldName = "FIELD_DESC";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.OptionsColumn.AllowEdit = false;
            this.treeListColumn9.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn9.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn10
            // 
            resources.ApplyResources(this.treeListColumn10, "treeListColumn10");
            this.treeListColumn10.FieldName = "FIELD_ID";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.OptionsColumn.AllowEdit = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboTypeofReport);
            this.groupBox1.Controls.Add(this.btnView);
            this.groupBox1.Controls.Add(this.btnDel);
            this.groupBox1.Controls.Add(this.cboSheetName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtReportTemplate);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btnSelectTemplate);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cboDatabaseSP);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cboAccessibility);
            this.groupBox1.Controls.Add(this.txtReportName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cboTypeofReport
            // 
            this.cboTypeofReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeofReport.FormattingEnabled = true;
            resources.ApplyResources(this.cboTypeofReport, "cboTypeofReport");
            this.cboTypeofReport.Name = "cboTypeofReport";
            this.cboTypeofReport.SelectedIndexChanged += new System.EventHandler(this.cboTypeofReport_SelectedIndexChanged);
            // 
            // btnView
            // 
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Name = "btnView";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // cboSheetName
            // 
            this.cboSheetName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSheetName.FormattingEnabled = true;
            resources.ApplyResources(this.cboSheetName, "cboSheetName");
            this.cboSheetName.Name = "cboSheetName";
            this.cboSheetName.SelectedIndexChanged += new System.EventHandler(this.cboSheetName_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtReportTemplate
            // 
            resources.ApplyResources(this.txtReportTemplate, "txtReportTemplate");
            this.txtReportTemplate.Name = "txtReportTemplate";
            this.txtReportTemplate.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // btnSelectTemplate
            // 
            resources.ApplyResources(this.btnSelectTemplate, "btnSelectTemplate");
            this.btnSelectTemplate.Name = "btnSelectTemplate";
            this.btnSelectTemplate.UseVisualStyleBackColor = true;
            this.btnSelectTemplate.Click += new System.EventHandler(this.btnSelectTemplate_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cboDatabaseSP
            // 
            this.cboDatabaseSP.FormattingEnabled = true;
            resources.ApplyResources(this.cboDatabaseSP, "cboDatabaseSP");
            this.cboDatabaseSP.Name = "cboDatabaseSP";
            this.cboDatabaseSP.SelectedValueChanged += new System.EventHandler(this.cboDatabaseSP_SelectedValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cboAccessibility
            // 
            this.cboAccessibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAccessibility.FormattingEnabled = true;
            this.cboAccessibility.Items.AddRange(new object[] {
            resources.GetString("cboAccessibility.Items"),
            resources.GetString("cboAccessibility.Items1")});
            resources.ApplyResources(this.cboAccessibility, "cboAccessibility");
            this.cboAccessibility.Name = "cboAccessibility";
            this.cboAccessibility.SelectedIndexChanged += new System.EventHandler(this.cboAccessibility_SelectedIndexChanged);
            // 
            // txtReportName
            // 
            resources.ApplyResources(this.txtReportName, "txtReportName");
            this.txtReportName.Name = "txtReportName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnSaveReport
            // 
            resources.ApplyResources(this.btnSaveReport, "btnSaveReport");
            this.btnSaveReport.Name = "btnSaveReport";
            this.btnSaveReport.UseVisualStyleBackColor = true;
            this.btnSaveReport.Click += new System.EventHandler(this.btnSaveReport_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            // 
            // frmConfigureQueryBasedReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnSaveReport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "frmConfigureQueryBasedReport";
            this.Load += new System.EventHandler(this.frmConfigureQueryBasedReport_Load);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlSelDetailItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtDtlTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtDtlLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCmbDtlSheetName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSelHeaderItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCmbSheetName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlReportFields)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnHdrOut;
        private System.Windows.Forms.Button btnHdrIn;
        private DevExpress.XtraTreeList.TreeList xtlReportFields;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboAccessibility;
        private System.Windows.Forms.TextBox txtReportName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboDatabaseSP;
        private System.Windows.Forms.TextBox txtReportTemplate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnSelectTemplate;
        private System.Windows.Forms.Button btnDetailOut;
        private System.Windows.Forms.Button btnDetailIn;
        private System.Windows.Forms.Button btnSaveReport;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboSheetName;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.ComboBox cboTypeofReport;
        private DevExpress.XtraTreeList.TreeList xtlSelHeaderItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.TreeList xtlSelDetailItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FIELD_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtLocation;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtDtlLocation;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtTitle;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repCmbSheetName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtDtlTitle;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repCmbDtlSheetName;
        private System.Windows.Forms.Button btnApply;
    }
}

namespace Reports.CustomReports
{
partial class frmListOfOutPutFields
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListOfOutPutFields));
            this.xtlAOutputFields = new DevExpress.XtraTreeList.TreeList();
            this.tlcDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTEMP_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btlDeselect = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnUP = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.xtlSOutputFields = new DevExpress.XtraTreeList.TreeList();
            this.tlcfDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcFname = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcsID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTempID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.xtlAOutputFields)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSOutputFields)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtlAOutputFields
            // 
            this.xtlAOutputFields.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcDesc,
            this.tlcName,
            this.tlcID,
            this.tlcTEMP_ID});
            resources.ApplyResources(this.xtlAOutputFields, "xtlAOutputFields");
            this.xtlAOutputFields.Name = "xtlAOutputFields";
            this.xtlAOutputFields.OptionsBehavior.Editable = false;
            this.xtlAOutputFields.OptionsMenu.EnableColumnMenu = false;
            this.xtlAOutputFields.OptionsMenu.EnableFooterMenu = false;
            this.xtlAOutputFields.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlAOutputFields.OptionsView.ShowRoot = false;
            // 
            // tlcDesc
            // 
            resources.ApplyResources(this.tlcDesc, "tlcDesc");
            this.tlcDesc.FieldName = "FIELD_DESC";
            this.tlcDesc.Name = "tlcDesc";
            this.tlcDesc.OptionsColumn.AllowMove = false;
            this.tlcDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcName
            // 
            resources.ApplyResources(this.tlcName, "tlcName");
            this.tlcName.FieldName = "FIELD_NAME";
            this.tlcName.Name = "tlcName";
            this.tlcName.OptionsColumn.AllowMove = false;
            this.tlcName.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcID
            // 
            resources.ApplyResources(this.tlcID, "tlcID");
            this.tlcID.FieldName = "ID";
            this.tlcID.Name = "tlcID";
            this.tlcID.OptionsColumn.AllowMove = false;
            this.tlcID.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcID.OptionsColumn.AllowSize = false;
            // 
            // tlcTEMP_ID
            // 
            resources.ApplyResources(this.tlcTEMP_ID, "tlcTEMP_ID");
            this.tlcTEMP_ID.FieldName = "TEMP_ID";
            this.tlcTEMP_ID.Name = "tlcTEMP_ID";
            this.tlcTEMP_ID.OptionsColumn.AllowMove = false;
            this.tlcTEMP_ID.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnDown);
            this.panel1.Controls.Add(this.btlDeselect);
            this.panel1.Controls.Add(this.btnSelect);
            this.panel1.Controls.Add(this.btnUP);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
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
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btlDeselect
            // 
            resources.ApplyResources(this.btlDeselect, "btlDeselect");
            this.btlDeselect.Name = "btlDeselect";
            this.btlDeselect.UseVisualStyleBackColor = true;
            this.btlDeselect.Click += new System.EventHandler(this.btlDeselect_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnUP
            // 
            resources.ApplyResources(this.btnUP, "btnUP");
            this.btnUP.Name = "btnUP";
            this.btnUP.UseVisualStyleBackColor = true;
            this.btnUP.Click += new System.EventHandler(this.btnUP_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.xtlSOutputFields);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // xtlSOutputFields
            // 
            this.xtlSOutputFields.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcfDesc,
            this.tlcFname,
            this.tlcsID,
            this.tlcTempID});
            resources.ApplyResources(this.xtlSOutputFields, "xtlSOutputFields");
            this.xtlSOutputFields.Name = "xtlSOutputFields";
            this.xtlSOutputFields.OptionsBehavior.Editable = false;
            this.xtlSOutputFields.OptionsMenu.EnableColumnMenu = false;
            this.xtlSOutputFields.OptionsMenu.EnableFooterMenu = false;
            this.xtlSOutputFields.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlSOutputFields.OptionsView.ShowRoot = false;
            // 
            // tlcfDesc
            // 
            resources.ApplyResources(this.tlcfDesc, "tlcfDesc");
            this.tlcfDesc.FieldName = "FIELD_DESC";
            this.tlcfDesc.Name = "tlcfDesc";
            this.tlcfDesc.OptionsColumn.AllowMove = false;
            this.tlcfDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcFname
            // 
            resources.ApplyResources(this.tlcFname, "tlcFname");
            this.tlcFname.FieldName = "FIELD_NAME";
            this.tlcFname.Name = "tlcFname";
            this.tlcFname.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcFname.OptionsColumn.AllowSize = false;
            // 
            // tlcsID
            // 
            resources.ApplyResources(this.tlcsID, "tlcsID");
            this.tlcsID.FieldName = "ID";
            this.tlcsID.Name = "tlcsID";
            this.tlcsID.OptionsColumn.AllowMove = false;
            this.tlcsID.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcTempID
            // 
            resources.ApplyResources(this.tlcTempID, "tlcTempID");
            this.tlcTempID.FieldName = "TEMP_ID";
            this.tlcTempID.Name = "tlcTempID";
            this.tlcTempID.OptionsColumn.AllowMove = false;
            this.tlcTempID.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.xtlAOutputFields);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // frmListOfOutPutFields
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListOfOutPutFields";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmListOfOutPutFields_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlAOutputFields)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlSOutputFields)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraTreeList.TreeList xtlAOutputFields;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button btlDeselect;
    private System.Windows.Forms.Button btnSelect;
    private System.Windows.Forms.GroupBox groupBox2;
    private DevExpress.XtraTreeList.TreeList xtlSOutputFields;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button btnDown;
    private System.Windows.Forms.Button btnUP;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDesc;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcName;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcfDesc;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcFname;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcID;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcsID;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTempID;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTEMP_ID;
}
}

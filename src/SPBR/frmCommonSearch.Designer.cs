namespace Reports.SPBR
{
    partial class frmCommonSearch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCommonSearch));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.xtlInputResult = new DevExpress.XtraTreeList.TreeList();
            this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repNum = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlInputResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repNum)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSelectAll);
            this.groupBox1.Controls.Add(this.xtlInputResult);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // xtlInputResult
            // 
            this.xtlInputResult.KeyFieldName = "";
            resources.ApplyResources(this.xtlInputResult, "xtlInputResult");
            this.xtlInputResult.Name = "xtlInputResult";
            this.xtlInputResult.OptionsMenu.EnableColumnMenu = false;
            this.xtlInputResult.OptionsMenu.EnableFooterMenu = false;
            this.xtlInputResult.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlInputResult.OptionsView.ShowRoot = false;
            this.xtlInputResult.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHK,
            this.repNum});
            this.xtlInputResult.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlInputResult_FocusedNodeChanged);
            this.xtlInputResult.FocusedColumnChanged += new DevExpress.XtraTreeList.FocusedColumnChangedEventHandler(this.xtlInputResult_FocusedColumnChanged);
            this.xtlInputResult.MouseClick += new System.Windows.Forms.MouseEventHandler(this.xtlInputResult_MouseClick);
            this.xtlInputResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlInputResult_MouseDoubleClick);
            this.xtlInputResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtlInputResult_MouseDown);
            // 
            // repICHK
            // 
            resources.ApplyResources(this.repICHK, "repICHK");
            this.repICHK.Name = "repICHK";
            this.repICHK.ValueChecked = 1;
            this.repICHK.ValueUnchecked = 0;
            this.repICHK.CheckStateChanged += new System.EventHandler(this.repICHK_CheckStateChanged);
            // 
            // repNum
            // 
            resources.ApplyResources(this.repNum, "repNum");
            this.repNum.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repNum.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.repNum.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repNum.Name = "repNum";
            this.repNum.Click += new System.EventHandler(this.repNum_Click);
            this.repNum.Enter += new System.EventHandler(this.repNum_Enter);
            this.repNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repNum_KeyDown);
            this.repNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.repNum_KeyPress);
            this.repNum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.repNum_MouseDown);
            this.repNum.MouseEnter += new System.EventHandler(this.repNum_MouseEnter);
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
            // frmCommonSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCommonSearch";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmCommonSearch_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlInputResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repNum)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraTreeList.TreeList xtlInputResult;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repNum;
    }
}

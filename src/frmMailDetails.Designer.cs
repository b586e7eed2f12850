namespace Reports
{
    partial class frmMailDetails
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMailDetails));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.grpselmaildetail = new System.Windows.Forms.GroupBox();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.txtExtTo = new System.Windows.Forms.TextBox();
            this.lblExtTo = new System.Windows.Forms.Label();
            this.txtIntTo = new System.Windows.Forms.TextBox();
            this.lblIntTo = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.TextBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnGoToObj = new System.Windows.Forms.Button();
            this.llblSendMail = new System.Windows.Forms.LinkLabel();
            this.txtbody = new System.Windows.Forms.RichTextBox();
            this.grpResend = new System.Windows.Forms.GroupBox();
            this.lblSubjectTo = new System.Windows.Forms.Label();
            this.txtSub = new System.Windows.Forms.TextBox();
            this.txtCCUsers = new System.Windows.Forms.TextBox();
            this.txtToUsers = new System.Windows.Forms.TextBox();
            this.btnCCUsers = new System.Windows.Forms.Button();
            this.btnToUsers = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.grdAttachMents = new DevExpress.XtraGrid.GridControl();
            this.grdView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gvcIDOC_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcDoc_no = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcAttFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.grpselmaildetail.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpResend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAttachMents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpselmaildetail
            // 
            this.grpselmaildetail.Controls.Add(this.txtSubject);
            this.grpselmaildetail.Controls.Add(this.lblSubject);
            this.grpselmaildetail.Controls.Add(this.txtExtTo);
            this.grpselmaildetail.Controls.Add(this.lblExtTo);
            this.grpselmaildetail.Controls.Add(this.txtIntTo);
            this.grpselmaildetail.Controls.Add(this.lblIntTo);
            this.grpselmaildetail.Controls.Add(this.txtFrom);
            this.grpselmaildetail.Controls.Add(this.lblFrom);
            resources.ApplyResources(this.grpselmaildetail, "grpselmaildetail");
            this.grpselmaildetail.Name = "grpselmaildetail";
            this.grpselmaildetail.TabStop = false;
            // 
            // txtSubject
            // 
            resources.ApplyResources(this.txtSubject, "txtSubject");
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.ReadOnly = true;
            // 
            // lblSubject
            // 
            resources.ApplyResources(this.lblSubject, "lblSubject");
            this.lblSubject.Name = "lblSubject";
            // 
            // txtExtTo
            // 
            resources.ApplyResources(this.txtExtTo, "txtExtTo");
            this.txtExtTo.Name = "txtExtTo";
            this.txtExtTo.ReadOnly = true;
            // 
            // lblExtTo
            // 
            resources.ApplyResources(this.lblExtTo, "lblExtTo");
            this.lblExtTo.Name = "lblExtTo";
            // 
            // txtIntTo
            // 
            resources.ApplyResources(this.txtIntTo, "txtIntTo");
            this.txtIntTo.Name = "txtIntTo";
            this.txtIntTo.ReadOnly = true;
            // 
            // lblIntTo
            // 
            resources.ApplyResources(this.lblIntTo, "lblIntTo");
            this.lblIntTo.Name = "lblIntTo";
            // 
            // txtFrom
            // 
            resources.ApplyResources(this.txtFrom, "txtFrom");
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.ReadOnly = true;
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCancel);
            this.groupBox2.Controls.Add(this.btnGoToObj);
            this.groupBox2.Controls.Add(this.llblSendMail);
            this.groupBox2.Controls.Add(this.txtbody);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnGoToObj
            // 
            resources.ApplyResources(this.btnGoToObj, "btnGoToObj");
            this.btnGoToObj.Name = "btnGoToObj";
            this.btnGoToObj.UseVisualStyleBackColor = true;
            this.btnGoToObj.Click += new System.EventHandler(this.btnGoToObj_Click);
            // 
            // llblSendMail
            // 
            resources.ApplyResources(this.llblSendMail, "llblSendMail");
            this.llblSendMail.Name = "llblSendMail";
            this.llblSendMail.TabStop = true;
            this.llblSendMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblSendMail_LinkClicked);
            this.llblSendMail.Click += new System.EventHandler(this.llblSendMail_Click);
            // 
            // txtbody
            // 
            resources.ApplyResources(this.txtbody, "txtbody");
            this.txtbody.Name = "txtbody";
            this.txtbody.ReadOnly = true;
            this.txtbody.TextChanged += new System.EventHandler(this.txtbody_TextChanged);
            // 
            // grpResend
            // 
            this.grpResend.Controls.Add(this.lblSubjectTo);
            this.grpResend.Controls.Add(this.txtSub);
            this.grpResend.Controls.Add(this.txtCCUsers);
            this.grpResend.Controls.Add(this.txtToUsers);
            this.grpResend.Controls.Add(this.btnCCUsers);
            this.grpResend.Controls.Add(this.btnToUsers);
            this.grpResend.Controls.Add(this.btnSend);
            resources.ApplyResources(this.grpResend, "grpResend");
            this.grpResend.Name = "grpResend";
            this.grpResend.TabStop = false;
            // 
            // lblSubjectTo
            // 
            resources.ApplyResources(this.lblSubjectTo, "lblSubjectTo");
            this.lblSubjectTo.Name = "lblSubjectTo";
            // 
            // txtSub
            // 
            resources.ApplyResources(this.txtSub, "txtSub");
            this.txtSub.Name = "txtSub";
            // 
            // txtCCUsers
            // 
            resources.ApplyResources(this.txtCCUsers, "txtCCUsers");
            this.txtCCUsers.Name = "txtCCUsers";
            // 
            // txtToUsers
            // 
            resources.ApplyResources(this.txtToUsers, "txtToUsers");
            this.txtToUsers.Name = "txtToUsers";
            this.txtToUsers.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.txtToUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtToUsers_KeyDown);
            this.txtToUsers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtToUsers_KeyUp);
            // 
            // btnCCUsers
            // 
            resources.ApplyResources(this.btnCCUsers, "btnCCUsers");
            this.btnCCUsers.Name = "btnCCUsers";
            this.btnCCUsers.UseVisualStyleBackColor = true;
            this.btnCCUsers.Click += new System.EventHandler(this.btnCCUsers_Click);
            // 
            // btnToUsers
            // 
            resources.ApplyResources(this.btnToUsers, "btnToUsers");
            this.btnToUsers.Name = "btnToUsers";
            this.btnToUsers.UseVisualStyleBackColor = true;
            this.btnToUsers.Click += new System.EventHandler(this.btnToUsers_Click);
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Name = "btnSend";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // grdAttachMents
            // 
            gridLevelNode1.RelationName = "Level1";
            this.grdAttachMents.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            resources.ApplyResources(this.grdAttachMents, "grdAttachMents");
            this.grdAttachMents.MainView = this.grdView;
            this.grdAttachMents.Name = "grdAttachMents";
            this.grdAttachMents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
            this.grdAttachMents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdView});
            // 
            // grdView
            // 
            this.grdView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gvcIDOC_ID,
            this.gvcDoc_no,
            this.gvcAttFile,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.grdView.CustomizationFormBounds = new System.Drawing.Rectangle(706, 385, 216, 183);
            this.grdView.GridControl = this.grdAttachMents;
            this.grdView.Name = "grdView";
            this.grdView.OptionsCustomization.AllowColumnMoving = false;
            this.grdView.OptionsMenu.EnableColumnMenu = false;
            this.grdView.OptionsMenu.EnableFooterMenu = false;
            this.grdView.OptionsView.ShowGroupPanel = false;
            this.grdView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdView_MouseUp);
            this.grdView.DoubleClick += new System.EventHandler(this.grdView_DoubleClick);
            // 
            // gvcIDOC_ID
            // 
            resources.ApplyResources(this.gvcIDOC_ID, "gvcIDOC_ID");
            this.gvcIDOC_ID.FieldName = "IDOC_ID";
            this.gvcIDOC_ID.Name = "gvcIDOC_ID";
            this.gvcIDOC_ID.OptionsColumn.AllowEdit = false;
            this.gvcIDOC_ID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gvcDoc_no
            // 
            resources.ApplyResources(this.gvcDoc_no, "gvcDoc_no");
            this.gvcDoc_no.FieldName = "DOC_DESCRIPTION";
            this.gvcDoc_no.Name = "gvcDoc_no";
            this.gvcDoc_no.OptionsColumn.AllowEdit = false;
            // 
            // gvcAttFile
            // 
            resources.ApplyResources(this.gvcAttFile, "gvcAttFile");
            this.gvcAttFile.FieldName = "DOC_NO";
            this.gvcAttFile.Name = "gvcAttFile";
            this.gvcAttFile.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "MAIL_ID";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "REV_NO";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "WRENCH_DOC";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // frmMailDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdAttachMents);
            this.Controls.Add(this.grpResend);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpselmaildetail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMailDetails";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmMailDetails_Load);
            this.grpselmaildetail.ResumeLayout(false);
            this.grpselmaildetail.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpResend.ResumeLayout(false);
            this.grpResend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAttachMents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpselmaildetail;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.TextBox txtExtTo;
        private System.Windows.Forms.Label lblExtTo;
        private System.Windows.Forms.TextBox txtIntTo;
        private System.Windows.Forms.Label lblIntTo;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnGoToObj;
        private System.Windows.Forms.LinkLabel llblSendMail;
        private System.Windows.Forms.RichTextBox txtbody;
        private System.Windows.Forms.GroupBox grpResend;
        private System.Windows.Forms.TextBox txtToUsers;
        private System.Windows.Forms.Button btnCCUsers;
        private System.Windows.Forms.Button btnToUsers;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblSubjectTo;
        private System.Windows.Forms.TextBox txtSub;
        private System.Windows.Forms.TextBox txtCCUsers;
        private DevExpress.XtraGrid.GridControl grdAttachMents;
        private DevExpress.XtraGrid.Views.Grid.GridView grdView;
        private DevExpress.XtraGrid.Columns.GridColumn gvcIDOC_ID;
        private DevExpress.XtraGrid.Columns.GridColumn gvcDoc_no;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gvcAttFile;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
    }
}

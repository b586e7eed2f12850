namespace Reports.CustomReports
{
    partial class frmCustomReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomReport));
            this.tsmICustom = new System.Windows.Forms.ToolStrip();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbRestore = new System.Windows.Forms.ToolStripButton();
            this.tsbMinimise = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.navBCCustomRep = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgInformation = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiHelp = new DevExpress.XtraNavBar.NavBarItem();
            this.navBGCustonRep = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBItemSwitchClassic = new DevExpress.XtraNavBar.NavBarItem();
            this.imgRecent = new System.Windows.Forms.ImageList(this.components);
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.lblPDFGenerationHeader = new System.Windows.Forms.Label();
            this.lblPDFGenerationDesc = new System.Windows.Forms.Label();
            this.pbPDFGeneration = new System.Windows.Forms.PictureBox();
            this.lblNotificationLog = new System.Windows.Forms.Label();
            this.lblNotificationLogDesctext = new System.Windows.Forms.Label();
            this.lblRep = new System.Windows.Forms.Label();
            this.lblRepleRep = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbl2Usagereport = new System.Windows.Forms.Label();
            this.lblUsageReport = new System.Windows.Forms.Label();
            this.pbUsageReport = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblOPLog = new System.Windows.Forms.Label();
            this.lblUseLog = new System.Windows.Forms.Label();
            this.lblOPLogRep = new System.Windows.Forms.Label();
            this.pbOpLog = new System.Windows.Forms.PictureBox();
            this.lblUserLogReport = new System.Windows.Forms.Label();
            this.pbUser = new System.Windows.Forms.PictureBox();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.tsmICustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBCCustomRep)).BeginInit();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPDFGeneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUsageReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // tsmICustom
            // 
            this.tsmICustom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbClose,
            this.tsbRestore,
            this.tsbMinimise});
            resources.ApplyResources(this.tsmICustom, "tsmICustom");
            this.tsmICustom.Name = "tsmICustom";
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
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlDetails);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.navBCCustomRep);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // navBCCustomRep
            // 
            this.navBCCustomRep.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.navBCCustomRep.ActiveGroup = this.nbgInformation;
            this.navBCCustomRep.ContentButtonHint = null;
            resources.ApplyResources(this.navBCCustomRep, "navBCCustomRep");
            this.navBCCustomRep.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBGCustonRep,
            this.nbgInformation});
            this.navBCCustomRep.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBItemSwitchClassic,
            this.nbiHelp});
            this.navBCCustomRep.Name = "navBCCustomRep";
            this.navBCCustomRep.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navBCCustomRep.SmallImages = this.imgRecent;
            this.navBCCustomRep.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            // 
            // nbgInformation
            // 
            resources.ApplyResources(this.nbgInformation, "nbgInformation");
            this.nbgInformation.Expanded = true;
            this.nbgInformation.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.nbgInformation.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiHelp)});
            this.nbgInformation.Name = "nbgInformation";
            // 
            // nbiHelp
            // 
            resources.ApplyResources(this.nbiHelp, "nbiHelp");
            this.nbiHelp.Name = "nbiHelp";
            this.nbiHelp.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiHelp_LinkClicked);
            // 
            // navBGCustonRep
            // 
            resources.ApplyResources(this.navBGCustonRep, "navBGCustonRep");
            this.navBGCustonRep.Expanded = true;
            this.navBGCustonRep.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBGCustonRep.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemSwitchClassic)});
            this.navBGCustonRep.Name = "navBGCustonRep";
            this.navBGCustonRep.Visible = false;
            // 
            // navBItemSwitchClassic
            // 
            resources.ApplyResources(this.navBItemSwitchClassic, "navBItemSwitchClassic");
            this.navBItemSwitchClassic.Name = "navBItemSwitchClassic";
            this.navBItemSwitchClassic.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemSwitchClassic_LinkClicked);
            // 
            // imgRecent
            // 
            this.imgRecent.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgRecent.ImageStream")));
            this.imgRecent.TransparentColor = System.Drawing.Color.Transparent;
            this.imgRecent.Images.SetKeyName(0, "Task16x16.png");
            this.imgRecent.Images.SetKeyName(1, "Additional Reports-16x16.png");
            this.imgRecent.Images.SetKeyName(2, "Dpcuments16x16.png");
            this.imgRecent.Images.SetKeyName(3, "time sheet-16x16.png");
            this.imgRecent.Images.SetKeyName(4, "user-log-16x16.png");
            this.imgRecent.Images.SetKeyName(5, "Projects16x16.png");
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.lblPDFGenerationHeader);
            this.pnlDetails.Controls.Add(this.lblPDFGenerationDesc);
            this.pnlDetails.Controls.Add(this.pbPDFGeneration);
            this.pnlDetails.Controls.Add(this.lblNotificationLog);
            this.pnlDetails.Controls.Add(this.lblNotificationLogDesctext);
            this.pnlDetails.Controls.Add(this.lblRep);
            this.pnlDetails.Controls.Add(this.lblRepleRep);
            this.pnlDetails.Controls.Add(this.pictureBox2);
            this.pnlDetails.Controls.Add(this.lbl2Usagereport);
            this.pnlDetails.Controls.Add(this.lblUsageReport);
            this.pnlDetails.Controls.Add(this.pbUsageReport);
            this.pnlDetails.Controls.Add(this.label4);
            this.pnlDetails.Controls.Add(this.lblOPLog);
            this.pnlDetails.Controls.Add(this.lblUseLog);
            this.pnlDetails.Controls.Add(this.lblOPLogRep);
            this.pnlDetails.Controls.Add(this.pbOpLog);
            this.pnlDetails.Controls.Add(this.lblUserLogReport);
            this.pnlDetails.Controls.Add(this.pbUser);
            this.pnlDetails.Controls.Add(this.pbClose);
            resources.ApplyResources(this.pnlDetails, "pnlDetails");
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDetails_Paint_1);
            // 
            // lblPDFGenerationHeader
            // 
            resources.ApplyResources(this.lblPDFGenerationHeader, "lblPDFGenerationHeader");
            this.lblPDFGenerationHeader.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblPDFGenerationHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPDFGenerationHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPDFGenerationHeader.Name = "lblPDFGenerationHeader";
            this.lblPDFGenerationHeader.Click += new System.EventHandler(this.lblPDFGenerationHeader_Click);
            // 
            // lblPDFGenerationDesc
            // 
            resources.ApplyResources(this.lblPDFGenerationDesc, "lblPDFGenerationDesc");
            this.lblPDFGenerationDesc.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPDFGenerationDesc.Name = "lblPDFGenerationDesc";
            this.lblPDFGenerationDesc.Click += new System.EventHandler(this.lblPDFGenerationDesc_Click);
            // 
            // pbPDFGeneration
            // 
            this.pbPDFGeneration.Image = global::Reports.Properties.Resources.PDF;
            resources.ApplyResources(this.pbPDFGeneration, "pbPDFGeneration");
            this.pbPDFGeneration.Name = "pbPDFGeneration";
            this.pbPDFGeneration.TabStop = false;
            // 
            // lblNotificationLog
            // 
            resources.ApplyResources(this.lblNotificationLog, "lblNotificationLog");
            this.lblNotificationLog.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblNotificationLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNotificationLog.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblNotificationLog.Name = "lblNotificationLog";
            this.lblNotificationLog.Click += new System.EventHandler(this.lblNotificationLog_Click);
            // 
            // lblNotificationLogDesctext
            // 
            resources.ApplyResources(this.lblNotificationLogDesctext, "lblNotificationLogDesctext");
            this.lblNotificationLogDesctext.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblNotificationLogDesctext.Name = "lblNotificationLogDesctext";
            this.lblNotificationLogDesctext.Click += new System.EventHandler(this.lblNotificationLogDesctext_Click);
            // 
            // lblRep
            // 
            resources.ApplyResources(this.lblRep, "lblRep");
            this.lblRep.ForeColor = System.Drawing.SystemColors.Window;
            this.lblRep.Name = "lblRep";
            // 
            // lblRepleRep
            // 
            resources.ApplyResources(this.lblRepleRep, "lblRepleRep");
            this.lblRepleRep.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRepleRep.ForeColor = System.Drawing.SystemColors.Window;
            this.lblRepleRep.Name = "lblRepleRep";
            this.lblRepleRep.Click += new System.EventHandler(this.lblRepleRep_Click);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // lbl2Usagereport
            // 
            resources.ApplyResources(this.lbl2Usagereport, "lbl2Usagereport");
            this.lbl2Usagereport.ForeColor = System.Drawing.SystemColors.Window;
            this.lbl2Usagereport.Name = "lbl2Usagereport";
            // 
            // lblUsageReport
            // 
            resources.ApplyResources(this.lblUsageReport, "lblUsageReport");
            this.lblUsageReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUsageReport.ForeColor = System.Drawing.SystemColors.Window;
            this.lblUsageReport.Name = "lblUsageReport";
            this.lblUsageReport.Click += new System.EventHandler(this.lblUsageReport_Click);
            // 
            // pbUsageReport
            // 
            resources.ApplyResources(this.pbUsageReport, "pbUsageReport");
            this.pbUsageReport.Name = "pbUsageReport";
            this.pbUsageReport.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblOPLog
            // 
            this.lblOPLog.ForeColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.lblOPLog, "lblOPLog");
            this.lblOPLog.Name = "lblOPLog";
            // 
            // lblUseLog
            // 
            resources.ApplyResources(this.lblUseLog, "lblUseLog");
            this.lblUseLog.ForeColor = System.Drawing.SystemColors.Window;
            this.lblUseLog.Name = "lblUseLog";
            // 
            // lblOPLogRep
            // 
            resources.ApplyResources(this.lblOPLogRep, "lblOPLogRep");
            this.lblOPLogRep.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOPLogRep.ForeColor = System.Drawing.SystemColors.Window;
            this.lblOPLogRep.Name = "lblOPLogRep";
            this.lblOPLogRep.Click += new System.EventHandler(this.lblOPLogRep_Click);
            // 
            // pbOpLog
            // 
            resources.ApplyResources(this.pbOpLog, "pbOpLog");
            this.pbOpLog.Name = "pbOpLog";
            this.pbOpLog.TabStop = false;
            // 
            // lblUserLogReport
            // 
            resources.ApplyResources(this.lblUserLogReport, "lblUserLogReport");
            this.lblUserLogReport.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblUserLogReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUserLogReport.ForeColor = System.Drawing.SystemColors.Window;
            this.lblUserLogReport.Name = "lblUserLogReport";
            this.lblUserLogReport.Click += new System.EventHandler(this.lblUserLogReport_Click);
            // 
            // pbUser
            // 
            resources.ApplyResources(this.pbUser, "pbUser");
            this.pbUser.Name = "pbUser";
            this.pbUser.TabStop = false;
            // 
            // pbClose
            // 
            resources.ApplyResources(this.pbClose, "pbClose");
            this.pbClose.Name = "pbClose";
            this.pbClose.TabStop = false;
            // 
            // frmCustomReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tsmICustom);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCustomReport";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCustomReport_FormClosing);
            this.Load += new System.EventHandler(this.frmCustomReport_Load);
            this.Resize += new System.EventHandler(this.frmCustomReport_Resize);
            this.tsmICustom.ResumeLayout(false);
            this.tsmICustom.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBCCustomRep)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPDFGeneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUsageReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsmICustom;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.ToolStripButton tsbMinimise;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraNavBar.NavBarControl navBCCustomRep;
        private DevExpress.XtraNavBar.NavBarGroup navBGCustonRep;
        private DevExpress.XtraNavBar.NavBarItem navBItemSwitchClassic;
        private System.Windows.Forms.ImageList imgRecent;
        private DevExpress.XtraNavBar.NavBarGroup nbgInformation;
        private DevExpress.XtraNavBar.NavBarItem nbiHelp;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Label lblNotificationLog;
        private System.Windows.Forms.Label lblNotificationLogDesctext;
        private System.Windows.Forms.Label lblRep;
        private System.Windows.Forms.Label lblRepleRep;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lbl2Usagereport;
        private System.Windows.Forms.Label lblUsageReport;
        private System.Windows.Forms.PictureBox pbUsageReport;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblOPLog;
        private System.Windows.Forms.Label lblUseLog;
        private System.Windows.Forms.Label lblOPLogRep;
        private System.Windows.Forms.PictureBox pbOpLog;
        private System.Windows.Forms.Label lblUserLogReport;
        private System.Windows.Forms.PictureBox pbUser;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblPDFGenerationHeader;
        private System.Windows.Forms.Label lblPDFGenerationDesc;
        private System.Windows.Forms.PictureBox pbPDFGeneration;
    }
}

namespace Reports
{
    partial class frmReportMainUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportMainUI));
            this.tsReport = new System.Windows.Forms.ToolStrip();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbRestore = new System.Windows.Forms.ToolStripButton();
            this.tsbMinimise = new System.Windows.Forms.ToolStripButton();
            this.navBCCustomRep = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgReportOptions = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiConfigureNew = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiConfigureSSRSReport = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiOpen = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiOpenWith = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiEdit = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiCreateShorcut = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiSendToPFolder = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiHideReport = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiUnhideReport = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiDelete = new DevExpress.XtraNavBar.NavBarItem();
            this.nbgRecentRpts = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbgInformation = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiHelp = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiTask = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiProj = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiDoc = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiReso = new DevExpress.XtraNavBar.NavBarItem();
            this.imgRecent = new System.Windows.Forms.ImageList(this.components);
            this.listView1 = new System.Windows.Forms.ListView();
            this.cmnuReports = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmConfigureNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpenWith = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSendTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDesktop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHomepageWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHideReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUnhideReport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.groupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuGroupByName = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuGroupByDescr = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuGroupByCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuOrgin = new System.Windows.Forms.ToolStripMenuItem();
            this.lvReports = new System.Windows.Forms.ListView();
            this.imgImagesReport32 = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tsReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBCCustomRep)).BeginInit();
            this.cmnuReports.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsReport
            // 
            this.tsReport.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsReport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbClose,
            this.tsbRestore,
            this.tsbMinimise});
            resources.ApplyResources(this.tsReport, "tsReport");
            this.tsReport.Name = "tsReport";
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
            // navBCCustomRep
            // 
            this.navBCCustomRep.ActiveGroup = this.nbgReportOptions;
            resources.ApplyResources(this.navBCCustomRep, "navBCCustomRep");
            this.navBCCustomRep.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbgReportOptions,
            this.nbgRecentRpts,
            this.nbgInformation});
            this.navBCCustomRep.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.nbiConfigureNew,
            this.nbiOpen,
            this.nbiOpenWith,
            this.nbiEdit,
            this.nbiCreateShorcut,
            this.nbiDelete,
            this.nbiHelp,
            this.nbiTask,
            this.nbiProj,
            this.nbiDoc,
            this.nbiReso,
            this.nbiSendToPFolder,
            this.nbiHideReport,
            this.nbiUnhideReport,
            this.nbiConfigureSSRSReport});
            this.navBCCustomRep.Name = "navBCCustomRep";
            this.navBCCustomRep.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navBCCustomRep.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.navBCCustomRep.SmallImages = this.imgRecent;
            this.navBCCustomRep.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            // 
            // nbgReportOptions
            // 
            resources.ApplyResources(this.nbgReportOptions, "nbgReportOptions");
            this.nbgReportOptions.Expanded = true;
            this.nbgReportOptions.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.nbgReportOptions.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiConfigureNew),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiConfigureSSRSReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiOpen),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiOpenWith),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiEdit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiCreateShorcut),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiSendToPFolder),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiHideReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiUnhideReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiDelete)});
            this.nbgReportOptions.Name = "nbgReportOptions";
            // 
            // nbiConfigureNew
            // 
            resources.ApplyResources(this.nbiConfigureNew, "nbiConfigureNew");
            this.nbiConfigureNew.Name = "nbiConfigureNew";
            this.nbiConfigureNew.SmallImage = global::Reports.Properties.Resources.reports_icon1;
            this.nbiConfigureNew.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiConfigureNew_LinkClicked);
            // 
            // nbiConfigureSSRSReport
            // 
            resources.ApplyResources(this.nbiConfigureSSRSReport, "nbiConfigureSSRSReport");
            this.nbiConfigureSSRSReport.Name = "nbiConfigureSSRSReport";
            this.nbiConfigureSSRSReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiConfigureSSRSReport_LinkClicked);
            // 
            // nbiOpen
            // 
            resources.ApplyResources(this.nbiOpen, "nbiOpen");
            this.nbiOpen.Name = "nbiOpen";
            this.nbiOpen.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiOpen_LinkClicked);
            // 
            // nbiOpenWith
            // 
            resources.ApplyResources(this.nbiOpenWith, "nbiOpenWith");
            this.nbiOpenWith.Name = "nbiOpenWith";
            this.nbiOpenWith.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiOpenWith_LinkClicked);
            // 
            // nbiEdit
            // 
            resources.ApplyResources(this.nbiEdit, "nbiEdit");
            this.nbiEdit.Name = "nbiEdit";
            this.nbiEdit.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiEdit_LinkClicked);
            // 
            // nbiCreateShorcut
            // 
            resources.ApplyResources(this.nbiCreateShorcut, "nbiCreateShorcut");
            this.nbiCreateShorcut.Name = "nbiCreateShorcut";
            this.nbiCreateShorcut.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiCreateShorcut_LinkClicked);
            // 
            // nbiSendToPFolder
            // 
            resources.ApplyResources(this.nbiSendToPFolder, "nbiSendToPFolder");
            this.nbiSendToPFolder.Name = "nbiSendToPFolder";
            this.nbiSendToPFolder.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiSendToPFolder_LinkClicked);
            // 
            // nbiHideReport
            // 
            resources.ApplyResources(this.nbiHideReport, "nbiHideReport");
            this.nbiHideReport.Name = "nbiHideReport";
            this.nbiHideReport.SmallImage = global::Reports.Properties.Resources.Hide_Report;
            this.nbiHideReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiHideReport_LinkClicked);
            // 
            // nbiUnhideReport
            // 
            resources.ApplyResources(this.nbiUnhideReport, "nbiUnhideReport");
            this.nbiUnhideReport.Name = "nbiUnhideReport";
            this.nbiUnhideReport.SmallImage = global::Reports.Properties.Resources.Unhide_Reprot;
            this.nbiUnhideReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiUnhideReport_LinkClicked);
            // 
            // nbiDelete
            // 
            resources.ApplyResources(this.nbiDelete, "nbiDelete");
            this.nbiDelete.Name = "nbiDelete";
            this.nbiDelete.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiDelete_LinkClicked);
            // 
            // nbgRecentRpts
            // 
            resources.ApplyResources(this.nbgRecentRpts, "nbgRecentRpts");
            this.nbgRecentRpts.Expanded = true;
            this.nbgRecentRpts.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.nbgRecentRpts.Name = "nbgRecentRpts";
            // 
            // nbgInformation
            // 
            resources.ApplyResources(this.nbgInformation, "nbgInformation");
            this.nbgInformation.Expanded = true;
            this.nbgInformation.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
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
            // nbiTask
            // 
            resources.ApplyResources(this.nbiTask, "nbiTask");
            this.nbiTask.Name = "nbiTask";
            // 
            // nbiProj
            // 
            resources.ApplyResources(this.nbiProj, "nbiProj");
            this.nbiProj.Name = "nbiProj";
            // 
            // nbiDoc
            // 
            resources.ApplyResources(this.nbiDoc, "nbiDoc");
            this.nbiDoc.Name = "nbiDoc";
            // 
            // nbiReso
            // 
            resources.ApplyResources(this.nbiReso, "nbiReso");
            this.nbiReso.Name = "nbiReso";
            // 
            // imgRecent
            // 
            this.imgRecent.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgRecent.ImageStream")));
            this.imgRecent.TransparentColor = System.Drawing.Color.Transparent;
            this.imgRecent.Images.SetKeyName(0, "Task16x16.png");
            this.imgRecent.Images.SetKeyName(1, "Additional Reports-16x16.png");
            this.imgRecent.Images.SetKeyName(2, "Dpcuments16x16.png");
            this.imgRecent.Images.SetKeyName(3, "time sheet-16x16.png");
            this.imgRecent.Images.SetKeyName(4, "user-group-16x16.png");
            this.imgRecent.Images.SetKeyName(5, "Projects16x16.png");
            this.imgRecent.Images.SetKeyName(6, "Custom report-16x16.png");
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.HideSelection = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // cmnuReports
            // 
            this.cmnuReports.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmConfigureNew,
            this.tsmOpen,
            this.tsmOpenWith,
            this.cmnuEdit,
            this.tsmSendTo,
            this.tsmHideReport,
            this.tsmUnhideReport,
            this.cmnuDelete,
            this.groupToolStripMenuItem});
            this.cmnuReports.Name = "cmnuPersonalFolder";
            resources.ApplyResources(this.cmnuReports, "cmnuReports");
            this.cmnuReports.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuReports_Opening);
            // 
            // tsmConfigureNew
            // 
            this.tsmConfigureNew.Image = global::Reports.Properties.Resources.reports_icon1;
            this.tsmConfigureNew.Name = "tsmConfigureNew";
            resources.ApplyResources(this.tsmConfigureNew, "tsmConfigureNew");
            this.tsmConfigureNew.Click += new System.EventHandler(this.tsmConfigureNew_Click);
            // 
            // tsmOpen
            // 
            this.tsmOpen.Name = "tsmOpen";
            resources.ApplyResources(this.tsmOpen, "tsmOpen");
            this.tsmOpen.Click += new System.EventHandler(this.tsmOpen_Click);
            // 
            // tsmOpenWith
            // 
            this.tsmOpenWith.Name = "tsmOpenWith";
            resources.ApplyResources(this.tsmOpenWith, "tsmOpenWith");
            this.tsmOpenWith.Click += new System.EventHandler(this.tsmOpenWith_Click);
            // 
            // cmnuEdit
            // 
            this.cmnuEdit.Name = "cmnuEdit";
            resources.ApplyResources(this.cmnuEdit, "cmnuEdit");
            this.cmnuEdit.Click += new System.EventHandler(this.cmnuEdit_Click);
            // 
            // tsmSendTo
            // 
            this.tsmSendTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDesktop,
            this.tsmHomepageWeb,
            this.tsmPFolder});
            this.tsmSendTo.Name = "tsmSendTo";
            resources.ApplyResources(this.tsmSendTo, "tsmSendTo");
            // 
            // tsmDesktop
            // 
            this.tsmDesktop.Name = "tsmDesktop";
            resources.ApplyResources(this.tsmDesktop, "tsmDesktop");
            this.tsmDesktop.Click += new System.EventHandler(this.tsmDesktop_Click);
            // 
            // tsmHomepageWeb
            // 
            this.tsmHomepageWeb.Name = "tsmHomepageWeb";
            resources.ApplyResources(this.tsmHomepageWeb, "tsmHomepageWeb");
            this.tsmHomepageWeb.Click += new System.EventHandler(this.tsmHomepageWeb_Click);
            // 
            // tsmPFolder
            // 
            this.tsmPFolder.Name = "tsmPFolder";
            resources.ApplyResources(this.tsmPFolder, "tsmPFolder");
            this.tsmPFolder.Click += new System.EventHandler(this.tsmPFolder_Click);
            // 
            // tsmHideReport
            // 
            this.tsmHideReport.Image = global::Reports.Properties.Resources.Hide_Report;
            this.tsmHideReport.Name = "tsmHideReport";
            resources.ApplyResources(this.tsmHideReport, "tsmHideReport");
            this.tsmHideReport.Click += new System.EventHandler(this.tsmHideReport_Click);
            // 
            // tsmUnhideReport
            // 
            this.tsmUnhideReport.Image = global::Reports.Properties.Resources.Unhide_Reprot;
            this.tsmUnhideReport.Name = "tsmUnhideReport";
            resources.ApplyResources(this.tsmUnhideReport, "tsmUnhideReport");
            this.tsmUnhideReport.Click += new System.EventHandler(this.tsmUnhideReport_Click);
            // 
            // cmnuDelete
            // 
            this.cmnuDelete.Name = "cmnuDelete";
            resources.ApplyResources(this.cmnuDelete, "cmnuDelete");
            this.cmnuDelete.Click += new System.EventHandler(this.cmnuDelete_Click);
            // 
            // groupToolStripMenuItem
            // 
            this.groupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuGroupByName,
            this.cmnuGroupByDescr,
            this.cmnuGroupByCategory,
            this.cmnuOrgin});
            this.groupToolStripMenuItem.Image = global::Reports.Properties.Resources.Program_Group_icon1;
            this.groupToolStripMenuItem.Name = "groupToolStripMenuItem";
            resources.ApplyResources(this.groupToolStripMenuItem, "groupToolStripMenuItem");
            // 
            // cmnuGroupByName
            // 
            this.cmnuGroupByName.Name = "cmnuGroupByName";
            resources.ApplyResources(this.cmnuGroupByName, "cmnuGroupByName");
            this.cmnuGroupByName.Click += new System.EventHandler(this.cmnuGroupByName_Click);
            // 
            // cmnuGroupByDescr
            // 
            this.cmnuGroupByDescr.Name = "cmnuGroupByDescr";
            resources.ApplyResources(this.cmnuGroupByDescr, "cmnuGroupByDescr");
            this.cmnuGroupByDescr.Click += new System.EventHandler(this.cmnuGroupByDescr_Click);
            // 
            // cmnuGroupByCategory
            // 
            this.cmnuGroupByCategory.Image = global::Reports.Properties.Resources.tsDefaultView_Image;
            this.cmnuGroupByCategory.Name = "cmnuGroupByCategory";
            resources.ApplyResources(this.cmnuGroupByCategory, "cmnuGroupByCategory");
            this.cmnuGroupByCategory.Click += new System.EventHandler(this.cmnuGroupByCategory_Click);
            // 
            // cmnuOrgin
            // 
            this.cmnuOrgin.Name = "cmnuOrgin";
            resources.ApplyResources(this.cmnuOrgin, "cmnuOrgin");
            this.cmnuOrgin.Click += new System.EventHandler(this.cmnuOrgin_Click);
            // 
            // lvReports
            // 
            this.lvReports.ContextMenuStrip = this.cmnuReports;
            resources.ApplyResources(this.lvReports, "lvReports");
            this.lvReports.HideSelection = false;
            this.lvReports.LargeImageList = this.imgImagesReport32;
            this.lvReports.Name = "lvReports";
            this.lvReports.UseCompatibleStateImageBehavior = false;
            this.lvReports.View = System.Windows.Forms.View.List;
            this.lvReports.SelectedIndexChanged += new System.EventHandler(this.lvReports_SelectedIndexChanged);
            this.lvReports.DoubleClick += new System.EventHandler(this.lvReports_DoubleClick);
            // 
            // imgImagesReport32
            // 
            this.imgImagesReport32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgImagesReport32.ImageStream")));
            this.imgImagesReport32.TransparentColor = System.Drawing.Color.Transparent;
            this.imgImagesReport32.Images.SetKeyName(0, "Custome report-32x32.png");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "nbiCustomReports.SmallImage.png");
            // 
            // frmReportMainUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvReports);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.navBCCustomRep);
            this.Controls.Add(this.tsReport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmReportMainUI";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReportMainUI_FormClosing);
            this.Load += new System.EventHandler(this.frmReportMainUI_Load);
            this.Resize += new System.EventHandler(this.frmReportMainUI_Resize);
            this.tsReport.ResumeLayout(false);
            this.tsReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBCCustomRep)).EndInit();
            this.cmnuReports.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsReport;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.ToolStripButton tsbMinimise;
        private DevExpress.XtraNavBar.NavBarControl navBCCustomRep;
        private DevExpress.XtraNavBar.NavBarGroup nbgInformation;
        private DevExpress.XtraNavBar.NavBarItem nbiHelp;
        private DevExpress.XtraNavBar.NavBarGroup nbgReportOptions;
        private DevExpress.XtraNavBar.NavBarItem nbiConfigureNew;
        private DevExpress.XtraNavBar.NavBarItem nbiOpen;
        private DevExpress.XtraNavBar.NavBarItem nbiOpenWith;
        private DevExpress.XtraNavBar.NavBarItem nbiEdit;
        private DevExpress.XtraNavBar.NavBarItem nbiCreateShorcut;
        private DevExpress.XtraNavBar.NavBarItem nbiDelete;
        private DevExpress.XtraNavBar.NavBarGroup nbgRecentRpts;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ContextMenuStrip cmnuReports;
        private System.Windows.Forms.ToolStripMenuItem tsmConfigureNew;
        private System.Windows.Forms.ToolStripMenuItem tsmOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmOpenWith;
        private System.Windows.Forms.ToolStripMenuItem cmnuDelete;
        private System.Windows.Forms.ListView lvReports;
        private System.Windows.Forms.ToolStripMenuItem groupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cmnuGroupByName;
        private System.Windows.Forms.ToolStripMenuItem cmnuGroupByDescr;
        private System.Windows.Forms.ToolStripMenuItem cmnuGroupByCategory;
        private System.Windows.Forms.ToolStripMenuItem cmnuEdit;
        private DevExpress.XtraNavBar.NavBarItem nbiTask;
        private DevExpress.XtraNavBar.NavBarItem nbiProj;
        private DevExpress.XtraNavBar.NavBarItem nbiDoc;
        private DevExpress.XtraNavBar.NavBarItem nbiReso;
        private System.Windows.Forms.ImageList imgRecent;
        public System.Windows.Forms.ImageList imgImagesReport32;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem cmnuOrgin;
        private DevExpress.XtraNavBar.NavBarItem nbiSendToPFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmSendTo;
        private System.Windows.Forms.ToolStripMenuItem tsmDesktop;
        private System.Windows.Forms.ToolStripMenuItem tsmPFolder;
        private DevExpress.XtraNavBar.NavBarItem nbiHideReport;
        private DevExpress.XtraNavBar.NavBarItem nbiUnhideReport;
        private System.Windows.Forms.ToolStripMenuItem tsmHideReport;
        private System.Windows.Forms.ToolStripMenuItem tsmUnhideReport;
        private DevExpress.XtraNavBar.NavBarItem nbiConfigureSSRSReport;
        private System.Windows.Forms.ToolStripMenuItem tsmHomepageWeb;
    }
}

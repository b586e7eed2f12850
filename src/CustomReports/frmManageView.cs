/*
 * Lists saved custom report views from the CUSTOM_REPORT_VIEWS table in a dialog with a public tab
 * and a private tab, each holding a tree list bound to query results. The constructors store the
 * shared tools object, mode and file path. The longer constructor also takes the caller's view
 * dataset, mapping id and view-object filter. On Load, FillViews builds the SQL for the public
 * type, fetches rows through the tools object into oDsViews, and binds the table to the public
 * tree keyed on CRITERIA_XML_ID. Any failure is logged and shown in a message box rather than
 * thrown.
 */
using System;
using System.Web;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Reports.CustomReports
{
    public class frmManageView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Numeric values are concatenated straight into the TYPE filter of the view query, so they
        /// must match the TYPE values stored in CUSTOM_REPORT_VIEWS.
        /// </summary>
        public enum View
        {
            Public = 0,
            Private = 1
        }

        public delegate void DeleFillText();

        private System.Data.DataSet oDsLocal = new System.Data.DataSet();
        private string sMode;
        private Shared.Tools oTools;
        private System.Data.DataRow oDrNewRow;
        /// <summary>
        /// Receives the rows of the most recent FillViews query and serves as the data source of
        /// whichever tree list that call bound.
        /// </summary>
        private System.Data.DataSet oDsViews = new System.Data.DataSet();
        private System.Windows.Forms.TabControl tcSave;
        private System.Windows.Forms.TabPage tpPublic;
        private DevExpress.XtraTreeList.TreeList xtlPublicView;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private System.Windows.Forms.TabPage tpPrivate;
        private DevExpress.XtraTreeList.TreeList xtlPrivate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private System.Windows.Forms.TextBox txtViewName;
        private System.Windows.Forms.TextBox txtView_Name;
        private System.Windows.Forms.Label lblViewName;
        private string sFilePath = string.Empty;
        /// <summary>
        /// The longer constructor replaces this with the caller's DataSet reference, so both sides
        /// work on the same object.
        /// </summary>
        public System.Data.DataSet oDsViewXml = new System.Data.DataSet();
        public int iMappingId = 0;
        private System.Windows.Forms.Button btnCancel1;
        private System.Windows.Forms.Button btnOpen;
        /// <summary>
        /// Concatenated into the VIEW_OBJECTS filter, so with the shorter constructor the query
        /// filters on -1.
        /// </summary>
        public int iViewObject = -1;
        private System.ComponentModel.IContainer components = null;


        public frmManageView(string vsMode, ref Shared.Tools roTools, string rsFilePath)
        {
            InitializeComponent();
            oTools = roTools;
            sMode = vsMode;
            sFilePath = rsFilePath;
        }

        /// <summary>
        /// The ref int is read once into iMappingId, so later changes by the caller to their
        /// variable are not seen here.
        /// </summary>
        public frmManageView(string vsMode, ref Shared.Tools roTools, string rsFilePath, ref System.Data.DataSet roDsView, ref int riMappingID, int riViewObject)
        {
            InitializeComponent();
            oTools = roTools;
            sMode = vsMode;
            sFilePath = rsFilePath;
            oDsViewXml = roDsView;
            iMappingId = riMappingID;
            iViewObject = riViewObject;
        }

        #region Fill Combo Boxes

        private void FillViews(int iPriPub)
        {
            int retVal = -1;

            string error = "";
            // GetData takes an array of statements; this one is sent exactly as built, including
            // its leading "*," text.
            string[] arrSqlQuery = new string[1];
            arrSqlQuery[0] = "";

            try
            {
                if (iPriPub == Convert.ToInt32(View.Public))
                {
                    arrSqlQuery[0] = "*,SELECT VIEW_NAME, TYPE,VIEW_ID, CRITERIA_XML_ID,LOGIN_NAME,RTM.TEMPLATE_ID,  RTM.TEMPLATE_NAME FROM CUSTOM_REPORT_VIEWS " +
                                     "LEFT OUTER JOIN REPORT_TEMPLATE_MASTER AS RTM ON   RTM.TEMPLATE_ID= CUSTOM_REPORT_VIEWS.TEMPLATE_ID WHERE TYPE = " + iPriPub + "AND VIEW_OBJECTS=" + iViewObject +
                                     " ORDER BY VIEW_NAME ";
                }
                else
                {
                    // The login name goes through CompileSQL before being placed inside an N''
                    // literal, so the quoted value stays a Unicode string. This means a private
                    // query returns only the current user's views.
                    arrSqlQuery[0] = "*,SELECT VIEW_NAME, TYPE,VIEW_ID, CRITERIA_XML_ID,LOGIN_NAME,RTM.TEMPLATE_ID,  RTM.TEMPLATE_NAME FROM CUSTOM_REPORT_VIEWS " +
                                     "LEFT OUTER JOIN REPORT_TEMPLATE_MASTER AS RTM ON   RTM.TEMPLATE_ID= CUSTOM_REPORT_VIEWS.TEMPLATE_ID WHERE TYPE = " + iPriPub + " AND VIEW_OBJECTS=" + iViewObject + " AND LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) +
                                     "' ORDER BY VIEW_NAME ";
                }

                // GetData reports success by returning 1; any other value turns its error text
                // into an exception handled by the catch below.
                retVal = oTools.GetData(oTools.Native, arrSqlQuery, ref oDsViews, ref error);

                if (retVal != 1)
                    throw new Exception(error);

                // With no result table the method returns early and leaves the trees showing
                // whatever they held before.
                if (oDsViews == null || oDsViews.Tables.Count == 0)
                    return;

                // Keying the table on CRITERIA_XML_ID makes duplicate ids in the result throw when
                // the key is set; the catch below reports that as a fill failure.
                oDsViews.Tables[0].PrimaryKey = new System.Data.DataColumn[] { oDsViews.Tables[0].Columns["CRITERIA_XML_ID"] };

                if (iPriPub == Convert.ToInt32(View.Public))
                {
                    // Nodes are cleared before the data source is reassigned, so rows from an
                    // earlier fill are not left in the tree.
                    xtlPublicView.ClearNodes();
                    xtlPublicView.DataSource = oDsViews.Tables[0].DefaultView;
                    xtlPublicView.KeyFieldName = "CRITERIA_XML_ID";


                    // Only the public tree gets a focused first node; the private branch leaves
                    // focus unset.
                    if (xtlPublicView.Nodes.Count > 0)
                        xtlPublicView.FocusedNode = xtlPublicView.Nodes.FirstNode;
                }
                if (iPriPub == Convert.ToInt32(View.Private))
                {
                    xtlPrivate.ClearNodes();
                    xtlPrivate.DataSource = oDsViews.Tables[0].DefaultView;
                    xtlPrivate.KeyFieldName = "CRITERIA_XML_ID";
                }
            }
            catch (Exception Ex)
            {
                // Logging has its own try so that a failure while logging still lets the user see
                // the message box.
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", Name, "Reports");
                }
                catch
                { }
                // GetMessage is given default text plus a numeric message id, and the exception
                // text is appended after a blank line.
                MessageBox.Show(oTools.GetMessage("Failed to fill view.", 2100068, true) + "\n\n" + Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally { }
        }

        #endregion


        /// <summary>
        /// Only the public tab is filled when the form opens.
        /// </summary>
        private void frmManageView_Load(object sender, System.EventArgs e)
        {
            FillViews(Convert.ToInt32(View.Public));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each tree column binds by FieldName to a column of the view query, so renaming a
        /// selected column in FillViews breaks that column's display. Sizes and captions come from
        /// the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmManageView));
            this.tcSave = new System.Windows.Forms.TabControl();
            this.tpPublic = new System.Windows.Forms.TabPage();
            this.xtlPublicView = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tpPrivate = new System.Windows.Forms.TabPage();
            this.xtlPrivate = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.txtViewName = new System.Windows.Forms.TextBox();
            this.txtView_Name = new System.Windows.Forms.TextBox();
            this.lblViewName = new System.Windows.Forms.Label();
            this.btnCancel1 = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.tcSave.SuspendLayout();
            this.tpPublic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPublicView)).BeginInit();
            this.tpPrivate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPrivate)).BeginInit();
            this.SuspendLayout();
            // 
            // tcSave
            // 
            resources.ApplyResources(this.tcSave, "tcSave");
            this.tcSave.Controls.Add(this.tpPublic);
            this.tcSave.Controls.Add(this.tpPrivate);
            this.tcSave.Name = "tcSave";
            this.tcSave.SelectedIndex = 0;
            // 
            // tpPublic
            // 
            this.tpPublic.Controls.Add(this.xtlPublicView);
            resources.ApplyResources(this.tpPublic, "tpPublic");
            this.tpPublic.Name = "tpPublic";
            this.tpPublic.UseVisualStyleBackColor = true;
            // 
            // xtlPublicView
            // 
            this.xtlPublicView.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn9});
            resources.ApplyResources(this.xtlPublicView, "xtlPublicView");
            this.xtlPublicView.Name = "xtlPublicView";
            this.xtlPublicView.OptionsMenu.EnableColumnMenu = false;
            this.xtlPublicView.OptionsMenu.EnableFooterMenu = false;
            this.xtlPublicView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlPublicView.OptionsView.ShowRoot = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "VIEW_NAME";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "VIEW_ID";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "TEMPLATE_NAME";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "TEMPLATE_ID";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // treeListColumn9
            // 
            resources.ApplyResources(this.treeListColumn9, "treeListColumn9");
            this.treeListColumn9.FieldName = "CRITERIA_XML_ID";
            this.treeListColumn9.Name = "treeListColumn9";
            // 
            // tpPrivate
            // 
            this.tpPrivate.Controls.Add(this.xtlPrivate);
            this.tpPrivate.Controls.Add(this.txtViewName);
            resources.ApplyResources(this.tpPrivate, "tpPrivate");
            this.tpPrivate.Name = "tpPrivate";
            this.tpPrivate.UseVisualStyleBackColor = true;
            // 
            // xtlPrivate
            // 
            this.xtlPrivate.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn10});
            resources.ApplyResources(this.xtlPrivate, "xtlPrivate");
            this.xtlPrivate.Name = "xtlPrivate";
            this.xtlPrivate.OptionsMenu.EnableColumnMenu = false;
            this.xtlPrivate.OptionsMenu.EnableFooterMenu = false;
            this.xtlPrivate.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlPrivate.OptionsView.ShowRoot = false;
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "VIEW_NAME";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn5.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "TEMPLATE_NAME";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn6.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn7
            // 
            resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
            this.treeListColumn7.FieldName = "TEMPLATE_ID";
            this.treeListColumn7.Name = "treeListColumn7";
            // 
            // treeListColumn8
            // 
            resources.ApplyResources(this.treeListColumn8, "treeListColumn8");
            this.treeListColumn8.FieldName = "CRITERIA_XML_ID";
            this.treeListColumn8.Name = "treeListColumn8";
            // 
            // treeListColumn10
            // 
            resources.ApplyResources(this.treeListColumn10, "treeListColumn10");
            this.treeListColumn10.FieldName = "VIEW_ID";
            this.treeListColumn10.Name = "treeListColumn10";
            // 
            // txtViewName
            // 
            resources.ApplyResources(this.txtViewName, "txtViewName");
            this.txtViewName.Name = "txtViewName";
            // 
            // txtView_Name
            // 
            resources.ApplyResources(this.txtView_Name, "txtView_Name");
            this.txtView_Name.Name = "txtView_Name";
            // 
            // lblViewName
            // 
            resources.ApplyResources(this.lblViewName, "lblViewName");
            this.lblViewName.Name = "lblViewName";
            // 
            // btnCancel1
            // 
            resources.ApplyResources(this.btnCancel1, "btnCancel1");
            this.btnCancel1.Name = "btnCancel1";
            this.btnCancel1.UseVisualStyleBackColor = true;
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            // 
            // frmManageView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel1);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.txtView_Name);
            this.Controls.Add(this.lblViewName);
            this.Controls.Add(this.tcSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmManageView";
            this.Load += new System.EventHandler(this.frmManageView_Load);
            this.tcSave.ResumeLayout(false);
            this.tpPublic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlPublicView)).EndInit();
            this.tpPrivate.ResumeLayout(false);
            this.tpPrivate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPrivate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * A Windows Forms dialog that gathers filter choices for an expediting report. It offers tree
 * lists of selectable items, check boxes, radio-button groups and date-range pickers. The
 * constructor keeps the shared Tools object. On a SQL database it also makes the grid check
 * editors store 1 and 0. The Load handler then sets every date picker to the local date format and
 * disables the ageing and pending/received controls. Last, it runs a fixed chain of loader methods
 * that return 1 on success and write any failure text into one shared error string. A failure
 * stops the chain, and only failures from the later loaders reach the logged error message box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;

using System.Runtime.Remoting;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SpreadsheetGear;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid;
using Shared;
using WF_Services;
namespace Reports
{
    public partial class frmExpiditingNewRpt : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared tools instance passed in through the constructor; this form reads its database
        /// type, local date format string and error logger from it.
        /// </summary>
        private Shared.Tools oTools;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.Label lblOrigin;
        private System.Windows.Forms.Label lblAppReqCode;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevel;
        private System.Windows.Forms.CheckBox chkCustomerSch;
        private System.Windows.Forms.CheckBox chkDocPendingForReSub;
        private System.Windows.Forms.CheckBox chkPendCustApp;
        private System.Windows.Forms.CheckBox chkIsDelayed;
        private System.Windows.Forms.CheckBox chkAgeingDays;
        /// <summary>
        /// Ageing-days spinner; Load disables it and sets it to 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudAgieingDays;
        /// <summary>
        /// Panel holding the Pending / Received Back radio pair; Load disables it.
        /// </summary>
        private System.Windows.Forms.Panel panPenRecBack;
        private System.Windows.Forms.RadioButton optPending;
        private System.Windows.Forms.RadioButton optReceivedBack;
        private System.Windows.Forms.Label lblScheStartDate;
        private System.Windows.Forms.DateTimePicker dtpSchStartDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpSchEndDate;
        private System.Windows.Forms.DateTimePicker dtpReleasedOnFrm;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpReceiveBackFrmDate;
        private System.Windows.Forms.Label lblReceiveBackDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpReleasedTo;
        private System.Windows.Forms.DateTimePicker dtpReceivedTo;
        private DevExpress.XtraTreeList.TreeList xtlDocStatus;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rptNonDocTask;
        private System.Windows.Forms.RadioButton rptDocTask;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDocStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStatusDesDoc;
        private System.Windows.Forms.RadioButton rptBothDocNonDocTask;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riceCheck;
        private System.Windows.Forms.CheckBox chkSelectDocStatus;
        private System.Windows.Forms.CheckBox chkSelectDept;
        private System.Windows.Forms.CheckBox chkSelectASC;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkSelectARC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlclevelNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevelcode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGenokey;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentLevel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcButton;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rptLRBoth;
        private System.Windows.Forms.RadioButton rptReffDoc;
        private System.Windows.Forms.RadioButton rptLinkedDoc;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton rptNonExpediting;
        private System.Windows.Forms.RadioButton rptExpediting;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        /// <summary>
        /// Excel link object, left null until assigned.
        /// </summary>
        private AppLink.WrenchExcelLink oExcel = null;
        /// <summary>
        /// The DataSet fields from here on are created empty when the form is constructed, so each
        /// one starts as an empty instance rather than null.
        /// </summary>
        private DataSet oDsorigin = new DataSet();
        private DataSet oDsLevel = new DataSet();
        private DataSet oDsDocLevel = new DataSet();
        private DataSet oDsARC = new DataSet();
        private DataSet oDsASC = new DataSet();
        private DataSet oDsTaskLevels = new DataSet();
        private DataSet oDsDocLevels = new DataSet();
        private DataSet oDsProject = new DataSet();
        public DataSet oDsSystem = new DataSet();
        public DataSet oDsArea = new DataSet();
        public DataSet oDsPlanTemplate = new DataSet();
        public DataSet oDsTaskStatus = new DataSet();
        private DataSet oDsClearLevels = new DataSet();
        private DataSet oDsExisting = new DataSet();
        private System.Windows.Forms.CheckBox chkShowOldRevision;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkSelectProject;
        private DevExpress.XtraTreeList.TreeList xtlProject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcProject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcProjectNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcProDes;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcorderId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcwbsname;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcWbsNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcWbsId;
        private System.Windows.Forms.Label lblProjects;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkDocNDBS;
        private DevExpress.XtraTreeList.TreeList xtlARC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private System.Windows.Forms.TabControl tabPTD;
        private System.Windows.Forms.TabPage tabProject;
        private System.Windows.Forms.TabPage tabTask;
        private System.Windows.Forms.TabPage tabDocument;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Public flag, false at construction; other classes can read or set it.
        /// </summary>
        public bool bOkclick = false;
        public bool bSelectAllProject = false;
        public bool bSelectAllChecked = false;
        /// <summary>
        /// Public DataTable created empty at construction and open to other classes.
        /// </summary>
        public DataTable oDsTemp = new DataTable();
        public DataSet oDsTempTest = new DataSet();
        private System.Windows.Forms.CheckBox chkSelectProjects;
        private DevExpress.XtraTreeList.TreeList xtlASC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcASC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcASCD;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraTreeList.TreeList xtlProjectPlanTemp;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlOrderNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStageName;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkProject;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraTreeList.TreeList xtlSystem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSystems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSystemCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSystemDes;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSI;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStructureId;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkSystem;
        private DevExpress.XtraTreeList.TreeList xtlAreaCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclICHK;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repArea;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclAreaCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclAreaDes;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclAreaID;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkASC;
        private System.Windows.Forms.CheckBox chkSelectSystem;
        private System.Windows.Forms.CheckBox chkSelectArea;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKProTemplate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclPlanedFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repIDEPF;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPlannedTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repIDEPT;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcActComTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repIDEACTCOMT;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcActComp;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repIDEACTCOMF;
        private System.Windows.Forms.CheckBox chkSelectOrgin;
        private DevExpress.XtraTreeList.TreeList xtlOrigin;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrigin;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkOrigine;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDescr;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrgcode;
        /// <summary>
        /// Another DataSet created empty at construction, like the others above.
        /// </summary>
        private DataSet oDschk = new DataSet();
        private System.Windows.Forms.DateTimePicker dtpAgeingFrom;
        private System.Windows.Forms.Label lblAgieToDate;
        private System.Windows.Forms.DateTimePicker dtpAgeingToDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RepItemBtnEdit;
        private DevExpress.XtraTreeList.TreeList xtlDocLevel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevelName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGenKey;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcpLevel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBtn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repBtnEditDoc;
        private DevExpress.XtraTreeList.TreeList xtlLevels;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkARC;
        private DevExpress.XtraTreeList.TreeList xtlDocGenology;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcICHK;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDokGenokey;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentGeno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLlNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDes;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RepItemBtnEditTSK;
        private DevExpress.XtraTreeList.TreeList xtlTaskGenology;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLDes;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTskGeno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPTGeno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTLevNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTLCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTCHK;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repTICHK;
        private System.Windows.Forms.Label lblSystem;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbOPen;
        private System.Windows.Forms.ToolStripButton tsbViews;
        private System.Windows.Forms.ToolStripButton tsbShow;
        private System.Windows.Forms.ToolStripButton tsbClear;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.CheckBox chkCustomProperty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private System.Windows.Forms.ToolStripDropDownButton tsDBAddiReports;
        private System.Windows.Forms.ToolStripMenuItem tsmILRADProjects;
        private System.Windows.Forms.ToolStripMenuItem tsmILPResources;
        private System.Windows.Forms.ToolStripMenuItem tsmIDocStatus;
        private System.Windows.Forms.ToolStripMenuItem overDueDocumentDetailsToolStripMenuItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcASCChk;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repIChkASC;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolStripMenuItem tsmISquadCheck;
        private System.Windows.Forms.ToolStripMenuItem tsmIVenDocStatus;
        private System.Windows.Forms.CheckBox chkWFDetails;
        private System.Windows.Forms.ToolStripMenuItem tsmICores;
        private System.Windows.Forms.CheckBox chkShowAllRev;
        private System.Windows.Forms.ToolStripMenuItem tsmProjectStatusRep;
        /// <summary>
        /// Save-template view form, held as null until assigned.
        /// </summary>
        private Reports.CustomReports.frmSaveTemplateView oSaveTmpltView = null;
        /// <summary>
        /// Private flag, false at construction.
        /// </summary>
        private bool oFromView = false;
        /// <summary>
        /// Public mapping file id, 0 at construction.
        /// </summary>
        public int iMappingFileID = 0;
        /// <summary>
        /// Public level counters that start at -1, so a count of zero or more can be told apart
        /// from the initial state.
        /// </summary>
        public int iTskLevelCount = -1;
        public int iDocLevelCount = -1;
        /// <summary>
        /// Public DataSet open to other classes, created empty at construction.
        /// </summary>
        public DataSet oDsView = new DataSet();
        /// <summary>
        /// Designer component container, null until the designer code fills it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Excel related variables
        /// <summary>
        /// Excel handles typed as plain object, all null until assigned.
        /// </summary>
        private object moExcelApp = null;
        private object moActiveBook = null;
        private object moActiveSheet = null;
        #endregion
        
        /// <summary>
        /// Takes the shared Tools by ref but only copies the reference into oTools and never
        /// reassigns the caller's variable. InitializeComponent has to run first, because the
        /// repository check editors configured below are created there and are null at field level.
        /// </summary>
        public frmExpiditingNewRpt(ref Shared.Tools roTools)
        {
            InitializeComponent();
            this.oTools = roTools;
            // Only for a SQL database, each listed check editor maps checked to 1 and unchecked to
            // 0. Cells bound to integer flag columns then display as ticked or clear, and a user
            // toggle writes back 1 or 0 instead of the editor's default boolean values. For any
            // other database type the editors keep their designer settings.
            if (oTools.DB_Type == Shared.Enumerators.ControlData.DatabaseType.SQL)
            {
                repChkARC.ValueChecked = 1;
                repChkARC.ValueUnchecked = 0;
                repChkASC.ValueChecked = 1;
                repChkASC.ValueUnchecked = 0;
                repChkOrigine.ValueChecked = 1;
                repChkOrigine.ValueUnchecked = 0;
                repChkProject.ValueChecked = 1;
                repChkProject.ValueUnchecked = 0;
                repChkSystem.ValueChecked = 1;
                repChkSystem.ValueUnchecked = 0;
                repArea.ValueChecked = 1;
                repArea.ValueUnchecked = 0;
                riceCheck.ValueChecked = 1;
                riceCheck.ValueUnchecked = 0;
                repIChkASC.ValueChecked = 1;
                repIChkASC.ValueUnchecked = 0;

            }
        }
        /// <summary>
        /// Load prepares the filter controls and then fills them from the database. It stops at the
        /// first loader that does not return 1.
        /// </summary>
        private void frmExpiditingNewRpt_Load(object sender, System.EventArgs e)
        {
            // Shows the system label at the start of loading.
            lblSystem.Visible = true;
            // Starts at 1 so a loader result other than 1 is read as failure. Example: a loader
            // returning 0 or -1 ends the chain at its own check.
            int iRes = 1;
            // Shared error string passed by ref to each loader so a failing one can write its
            // reason here.
            string sErrorDescription = "";
            // Nullable level type, passed by ref to LevelsTaskDoc and set just before each of its
            // two calls.
            int? iLevelType=null;
            try
            {
                // Each date picker switches to a custom format and takes oTools.sLocalDateFormat.
                // All eight pickers then show dates in the same local pattern.
                dtpAgeingFrom.Format = DateTimePickerFormat.Custom;
                dtpAgeingFrom.CustomFormat = oTools.sLocalDateFormat;

                dtpAgeingToDate.Format = DateTimePickerFormat.Custom;
                dtpAgeingToDate.CustomFormat = oTools.sLocalDateFormat;

                dtpReceiveBackFrmDate.Format = DateTimePickerFormat.Custom;
                dtpReceiveBackFrmDate.CustomFormat = oTools.sLocalDateFormat;

                dtpReceivedTo.Format = DateTimePickerFormat.Custom;
                dtpReceivedTo.CustomFormat = oTools.sLocalDateFormat;

                dtpReleasedOnFrm.Format = DateTimePickerFormat.Custom;
                dtpReleasedOnFrm.CustomFormat = oTools.sLocalDateFormat;

                dtpReleasedTo.Format = DateTimePickerFormat.Custom;
                dtpReleasedTo.CustomFormat = oTools.sLocalDateFormat;

                dtpSchEndDate.Format = DateTimePickerFormat.Custom;
                dtpSchEndDate.CustomFormat = oTools.sLocalDateFormat;

                dtpSchStartDate.Format = DateTimePickerFormat.Custom;
                dtpSchStartDate.CustomFormat = oTools.sLocalDateFormat;

                // The Pending / Received Back panel, the ageing-days spinner and both ageing date
                // pickers start disabled.
                panPenRecBack.Enabled = false;
                nudAgieingDays.Enabled = false;
                // Gives the ageing-days spinner a starting value of 1 while it is disabled.
                nudAgieingDays.Value = Convert.ToDecimal(1);
                dtpAgeingFrom.Enabled = false;
                dtpAgeingToDate.Enabled = false;
                // The first five loaders return from Load on failure without raising an exception,
                // so the error text they write is not shown or logged. The form then opens with
                // only the loaders that ran before the failure having filled their data.
                iRes = FillOrigin(ref sErrorDescription);
                if (iRes != 1) { return; }
                iRes = FillLevels(ref sErrorDescription);
                if (iRes != 1) { return; }
                iRes = FillARC(ref sErrorDescription);
                if (iRes != 1) { return; }
                iRes = FillASC(ref sErrorDescription);
                if (iRes != 1) { return; }
                iRes = FillProject(ref sErrorDescription);
                if (iRes != 1) { return; }
                // From here on, a failure throws an exception carrying the loader's error text.
                // That sends control to the catch block, which logs the text and shows it in a
                // message box.
                iRes = FillDocLevels(ref sErrorDescription);
                if (iRes != 1) { throw new Exception(sErrorDescription); }
                iRes = FillTaskStatus(ref sErrorDescription);
                if (iRes != 1) { throw new Exception(sErrorDescription); }
                // LevelsTaskDoc runs twice, first with level type 1 and then with 0. The value
                // goes in by ref, so the method could change it. Setting iLevelType again before
                // the second call makes sure 0 is what that call receives.
                iLevelType = 1;
                iRes = LevelsTaskDoc(ref sErrorDescription, ref iLevelType);
                if (iRes != 1) { throw new Exception(sErrorDescription); }
                iLevelType = 0;
                iRes = LevelsTaskDoc(ref sErrorDescription, ref iLevelType);
                if (iRes != 1) { throw new Exception(sErrorDescription); }
            }
            catch (Exception ex)
            {
                #region catch block
                // Logging has its own try with an empty catch, so a failure inside ErrorLog cannot
                // stop the user from seeing the message box.
                try
                {
                    // Logs the full exception text and the short message, tagged with this form's
                    // Name and "Reports".
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                iRes = -1;
                sErrorDescription = ex.Message;
                // Shows the exception message under the form's caption with an error icon. For the
                // exceptions thrown above, that message is the loader's error text.
                MessageBox.Show(sErrorDescription, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                #endregion
            }

        }
    }

}

/*
 * Declares the numeric option codes used by the custom reports, and a modal dialog that lets the
 * user pick activities, or sub-activities, from a DevExpress TreeList. The constructor stores a
 * Tools instance, a discipline filter, the activity IDs chosen earlier and a single or
 * multi-select flag. The Load handler then chooses between two query methods based on
 * bSubActivity. Each method fills the shared DataSet oDs, numbers its rows and pre-ticks earlier
 * choices. The check handlers, OK and double-click all work on oDs and write comma-separated
 * results into the public properties. FormClosed clears the activity codes and descriptions unless
 * the dialog ended with OK.
 */
using System;
using System.Data;
using Shared;
using Microsoft.Reporting.WinForms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        #region "enum"

        public enum AdditionalRepType
        {
            Date,
            Count
        }
        /// <summary>
        /// Date is set to 3 explicitly, so Number is 0, Text is 1 and no member has the value 2.
        /// </summary>
        public enum CustomPropertyType
        {
            Number,
            Text,
            Date = 3
        }
        public enum DateType
        {
            FromWBS,
            RoutingHistory,
            CreatedOn,
            ReleasedOn,
            ReceiveBackOn,
            FromDocDetails
        }
        /// <summary>
        /// Every member has an explicit number, so the order of the listing means nothing. DocGeno
        /// (10), TransmittalType (122) and FinalReleasedby (128) sit out of numeric order. The
        /// values 11, 27, 29, 31, 103 to 118 and 131 are not used.
        /// </summary>
        public enum Parameter
        {
            ProjectID = 1,
            ProjectType = 2,
            ProjectStatus = 3,
            ProjectStartDateFrom = 4,
            ProjectStartDateTo = 5,
            ProjectEndDateFrom = 6,
            ProjectEndDateTo = 7,
            LoginName = 8,
            CorrespondenceType = 9,
            AreaCodeID = 12,
            PlanStageName = 13,
            TaskGeno = 14,
            DocGeno = 10,
            ReportOn = 15,
            SubmissionDetails = 16,
            System = 17,
            TaskStatus = 18,
            TypeOfTask = 19,
            AttachmentMode = 20,
            InterimStages = 21,
            DocumentOrigin = 22,
            ApprovalRequirementCode = 23,
            ApprovalStatusCode = 24,
            VendorName = 25,
            ScheduledStartDate = 26,
            ScheduledEndDate = 28,
            ReleasedOnFrom = 30,
            ReleasedOnTo = 32,
            ReceivedBackFrom = 33,
            ReceivedBackTo = 34,
            TaskName = 35,
            TimeSheetEntryFrom = 36,
            TimeSheetEntryTo = 37,
            Discipline = 38,
            WorkflowStageName = 39,
            TransmittalSatge = 40,
            ReleasedStage = 41,
            OrdinaryStage = 42,
            AdditionalReportType = 43,
            Activity = 44,
            OriginName = 45,
            DocumntBasedRepType = 46,
            DocumentStatus = 47,
            LifeCycleStatus = 48,
            DocumnetCustomProperty = 49,
            SubmissionDetailsDocReport = 50,
            DocumentDescription = 51,
            Customer = 52,
            FileType = 53,
            DocAttachmentMode = 54,
            FileName = 55,
            SheetNumber = 56,
            Numberofsheets = 57,
            RevisionNumber = 58,
            UserrevisionNumber = 59,
            SheetSize = 60,
            CheckoutBy = 61,
            Checkoutstart = 62,
            Checkoutend = 63,
            CheckoutPC = 64,
            LastEditedCheckinBy = 65,
            Lasteditedcheckinstart = 66,
            Lasteditedcheckinend = 67,
            LastReleasedBy = 68,
            LastReleasedStart = 69,
            Lastreleasedend = 70,
            CreatedBy = 71,
            CreatedStart = 72,
            CreatedEnd = 73,
            ContainsSpectors = 74,
            ContainsATTACHEMENTS = 75,
            ContainsMarkups = 76,
            ContainsComments = 77,
            ContainsSquadcheckcomments = 78,
            ClientDocumentnumber = 79,
            VendorDocumentNumber = 80,
            Replyrequired = 81,
            From = 82,
            To = 83,
            Cc = 84,
            RecievedDate = 85,
            Subject = 86,
            Body = 87,
            ExpectedReplyfrom = 88,
            ExpectedReplyTo = 89,
            Replyexpectedfrom = 90,
            Replied = 91,
            LetterDatefrom = 92,
            LetterdateTo = 93,
            Recieptdatefrom = 94,
            RecieptDateTo = 95,
            ActualReplyDatefrom = 96,
            ActualReplydateTo = 97,
            ReceiveBackDateFrom = 98,
            ReceiveBackDateTo = 99,
            IssueDateFrom = 100,
            IssueDateTO = 101,
            ReplyToBeReceivedBy = 102,
            ReportTypeTask = 119,
            SortOrder = 120,
            DocCreatedOn = 121,
            DocumentSearch = 123,
            TransmittalType = 122,
            RevisionsSeries = 124,
            AgeingDays = 125,
            ExternalAgencyTransDateFrom = 126,
            ExternalAgencyTransDateTo = 127,
            FilterDisplay = 132,
            Criteria = 133,
            DateType_planned_forecast = 134,
            Customer_Scheduled = 135,
            iIsVertical = 136,
            FinalReleasedby = 128,
            FinalReleasedFrom = 129,
            FinalReleasedTo = 130,
            WorkFlowStatus = 137,
            TaskCustomProperty = 138,
            TimeSheetStatus = 139,
            TimeSheetCustomProperty = 140,
            ActivityDescription = 141,
            SubActivity = 142
        };
        /// <summary>
        /// Failed is 0, so a zero-initialised field of this type reads as Failed.
        /// </summary>
        public enum ReplicationStatus
        {
            Failed = 0,
            Raised = 1,
            Processed = 2
        }
        public enum DocAttachmentMode
        {
            Withphysicalfile = 0,
            Withoutphysicalfile = 1,
            Alltypes = 2
        }
        public enum DocumentBasedType
        {
            Document = 0,
            Correspondence = 1
        }
        public enum DocumentReportRevisionType
        {
            ShowLatestRevision = 0,
            ShowAllRevision = 1,
            ShowoldRevision = 2
        }
        public enum DocumentReportWorkflowStatus
        {
            Closed = 0,
            Open = 1,
            ClosedOpen = 2
        }
        /// <summary>
        /// WFCompleted is set to 3 explicitly, so no member has the value 2.
        /// </summary>
        public enum DocumentStatus
        {
            WIP = 0,
            Released = 1,
            WFCompleted = 3
        }
        public enum TaskBasedReportType
        {
            DocumentRegister,
            SquadCheck,
            VendorDocument
        }
        #endregion
    }
    /// <summary>
    /// Modal activity picker. Callers set the mode through the constructor and SubActivity before
    /// showing it, then read the results from sActCodes, sActDesc, sActivityCode, sSubActivityID
    /// and sSubActivityDescr.
    /// </summary>
    public class frmActivitySearch : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Tools oTools = null;
        /// <summary>
        /// Comma-separated ACTIVITY_ID values, such as "5,9". On input it marks the rows to
        /// pre-tick, and in sub-activity mode it also limits the query. On output it holds the
        /// picked IDs. It is pasted into SQL and into DataTable.Select as the body of an IN list,
        /// so it must contain only values that are valid in that list.
        /// </summary>
        private string rsActCodes = string.Empty;
        private string rsActDesc = string.Empty;
        private string rsActivityCode = string.Empty;
        /// <summary>
        /// Comma-separated discipline codes pasted into an SQL IN list. An empty string or the text
        /// "NULL" turns the discipline filter off.
        /// </summary>
        private string sDisCode = string.Empty;
        /// <summary>
        /// The loaded table. It is shared by both fill methods, the check handlers and the OK
        /// handler. Its ICHK column (0 or 1) is the source of truth for which rows are ticked.
        /// </summary>
        private DataSet oDs = null;
        /// <summary>
        /// When true, the check column and the select-all box are hidden and OK takes the focused
        /// selection instead of ticked rows.
        /// </summary>
        private bool IsSingle = false;
        /// <summary>
        /// Public and read in the Load handler, so it must be set, directly or through SubActivity,
        /// before the form is shown.
        /// </summary>
        public bool bSubActivity = false;
        private string rsSubSctivityID = string.Empty;
        private string rsSubSctivityDescr = string.Empty;
        private System.Windows.Forms.GroupBox gbActivity;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraTreeList.TreeList xtlActivity;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcActID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcICHK;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcActDescr;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDiscipline;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;
        private System.Windows.Forms.CheckBox chkActivity;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcActivityCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSubActivity;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSubActivityID;

        /// <summary>
        /// After OK in multi mode this holds IDs without a trailing comma; after Cancel it is
        /// empty.
        /// </summary>
        public string sActCodes
        {
            get { return rsActCodes; }
            set { rsActCodes = value; }
        }
        public string sActDesc
        {
            get { return rsActDesc; }
            set { rsActDesc = value; }
        }
        public string sActivityCode
        {
            get { return rsActivityCode; }
            set { rsActivityCode = value; }
        }
        /// <summary>
        /// Wraps the public field bSubActivity; both reach the same value.
        /// </summary>
        public bool SubActivity
        {
            get { return bSubActivity; }
            set { bSubActivity = value; }
        }
        public string sSubActivityID
        {
            get { return rsSubSctivityID; }
            set { rsSubSctivityID = value; }
        }
        public string sSubActivityDescr
        {
            get { return rsSubSctivityDescr; }
            set { rsSubSctivityDescr = value; }
        }

        public frmActivitySearch()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The ref parameters are only read here. Results reach the caller through the properties,
        /// not through these arguments.
        /// </summary>
        public frmActivitySearch(ref Tools roTools, string rsDisCode, ref string rsActCodes, bool rIsSingle)
        {
            InitializeComponent();
            oTools = roTools;
            sDisCode = rsDisCode;
            sActCodes = rsActCodes;
            IsSingle = rIsSingle;
        }

        /// <summary>
        /// Errors from either fill method are shown in a warning box and the form stays open with
        /// an empty or partial list.
        /// </summary>
        private void frmActivitySearch_Load(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            try
            {
                if (IsSingle)
                {
                    // A VisibleIndex of -1 hides the check column in single mode, so nothing can
                    // be ticked.
                    tlcICHK.VisibleIndex = -1;
                    chkActivity.Visible = false;
                }
                else
                {
                    tlcICHK.VisibleIndex = 0;
                    chkActivity.Visible = true;
                }

                // Sub-activity mode hides the discipline column, shows the sub-activity
                // description and loads one row per sub-activity.
                if (bSubActivity)
                {
                    tlcDiscipline.Visible = false;
                    tlcSubActivity.Visible = true;

                    // The fill methods return 1 on success and -1 on failure. A failure caught
                    // inside them leaves sErr unset, so the message shown can be empty.
                    if (!(FillSubActivityList(ref sErr) == 1))
                    {
                        throw new Exception(sErr);
                    }
                }
                else
                {
                    if (!(FillActivityList(ref sErr) == 1))
                    {
                        throw new Exception(sErr);
                    }
                }

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Loads non-deleted sub-activities joined to their parent activity. It returns 1 when
        /// GetData reports more than zero, otherwise -1.
        /// </summary>
        private int FillSubActivityList(ref string sErr)
        {
            string[] saStmt = new string[1];
            oDs = new DataSet();
            string[] saDActCodes = null;
            DataRow[] selrows = null;
            try
            {
                saStmt[0] = "*,SELECT 0 AS ICHK, TAM.ACTIVITY_ID,TAM.ACTIVITY_CODE AS CODE,TAM.ACTIVITY_DESCRIPTION AS DESCR,TAD.SUB_ACTIVITY_DESCRIPTION,TAD.SUB_ACTIVITY_ID FROM TSHT_ACTIVITY_DETAILS TAD LEFT OUTER JOIN TSHT_ACTIVITY_MASTER TAM ON TAD.ACTIVITY_ID = TAM.ACTIVITY_ID ";
                // With earlier choices present, the query keeps only sub-activities of those
                // activities. The Select below uses the same list, so in that case every loaded
                // row starts ticked.
                if (sActCodes.Length > 0)
                    saStmt[0] += " WHERE TAD.IS_DELETED = 0 AND TAM.ACTIVITY_ID in  (" + sActCodes + ")";
                else
                    saStmt[0] += " WHERE TAD.IS_DELETED = 0";
                if (!(oTools.GetData(oTools.Native, saStmt, ref oDs, ref sErr) > 0))
                {
                    return -1;
                }
                else
                {
                    if (oDs != null && oDs.Tables.Count > 0)
                    {
                        // TEMP_ID numbers the rows 1, 2, 3 and so on in load order. It serves as
                        // the tree's key because ACTIVITY_ID repeats across the sub-activities of
                        // one activity.
                        oDs.Tables[0].Columns.Add(new DataColumn("TEMP_ID", typeof(Int32)));
                        Int32 iCount = 1;
                        foreach (DataRow drActivityRow in oDs.Tables[0].Rows)
                        {
                            drActivityRow["TEMP_ID"] = iCount;
                            iCount++;
                        }

                        if (sActCodes.Length > 0)
                        {
                            // Pre-ticks rows whose ACTIVITY_ID appears in sActCodes. For example,
                            // "5,9" gives the filter "ACTIVITY_ID in (5,9)".
                            selrows = oDs.Tables[0].Select("ACTIVITY_ID in (" + sActCodes + ")");
                            if (selrows != null && selrows.Length > 0)
                            {
                                foreach (DataRow drRows in selrows)
                                {
                                    drRows["ICHK"] = 1;
                                }
                            }
                        }

                        xtlActivity.KeyFieldName = "TEMP_Id";
                        xtlActivity.DataSource = oDs.Tables[0].DefaultView;
                        // Binds the tree to the table's default view, so ticks made in the tree
                        // land in oDs rows.
                        xtlActivity.FocusedNode = xtlActivity.Nodes.FirstNode;
                    }
                    // Blanks the check column's header. This runs even when no table came back.
                    xtlActivity.Columns["ICHK"].Caption = " ";
                    return 1;
                }
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                selrows = null;
                saDActCodes = null;
                saStmt = null;
            }
        }
        /// <summary>
        /// Loads activities with their discipline names, ordered by description, and returns 1 on
        /// success or -1 on failure. The LEFT JOIN gives one row per activity and discipline pair,
        /// so an activity in two disciplines appears twice, or once with no name if it has none.
        /// </summary>
        private int FillActivityList(ref string sErr)
        {
            string[] saStmt = new string[1];
            oDs = new DataSet();
            string[] saDActCodes = null;
            DataRow[] selrows = null;
            try
            {
                saStmt[0] = "*,SELECT 0 as ICHK, TAM.ACTIVITY_ID,TAM.ACTIVITY_CODE AS CODE,TAM.ACTIVITY_DESCRIPTION as DESCR,DM.DISPLN_NAME  FROM  TSHT_ACTIVITY_MASTER TAM LEFT OUTER JOIN TSHT_ACTIVITY_DISCIPLINE TAD ON TAM.ACTIVITY_ID=TAD.ACTIVITY_ID LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE= TAD.DISCPLINE_CODE";
                // With a discipline filter, rows are kept for activities in those disciplines. The
                // UNION then adds activities that have no discipline link at all, with an empty
                // discipline name. The ORDER BY added next sorts the combined result.
                if (sDisCode != string.Empty && !sDisCode.Equals("NULL"))
                {
                    saStmt[0] += " WHERE  DM.DISPLN_CODE in (" + sDisCode + ") UNION  SELECT 0 AS ICHK, TAM.ACTIVITY_ID,TAM.ACTIVITY_CODE AS CODE,TAM.ACTIVITY_DESCRIPTION as DESCR,'' AS DISPLN_NAME  FROM TSHT_ACTIVITY_MASTER TAM  WHERE TAM.ACTIVITY_ID NOT IN (SELECT ACTIVITY_ID FROM TSHT_ACTIVITY_DISCIPLINE) ";
                }
                saStmt[0] += " ORDER BY TAM.ACTIVITY_DESCRIPTION";
                if (!(oTools.GetData(oTools.Native, saStmt, ref oDs, ref sErr) > 0))
                {
                    return -1;
                }
                else
                {
                    if (oDs != null && oDs.Tables.Count > 0)
                    {
                        // TEMP_ID gives each row a unique tree key, because the same ACTIVITY_ID
                        // can appear on several rows.
                        oDs.Tables[0].Columns.Add(new DataColumn("TEMP_ID", typeof(Int32)));
                        Int32 iCount = 1;
                        foreach (DataRow drActivityRow in oDs.Tables[0].Rows)
                        {
                            drActivityRow["TEMP_ID"] = iCount;
                            iCount++;
                        }

                        // Unlike the sub-activity query, the query here is not limited to
                        // sActCodes, so only matching rows start ticked and the others start at 0.
                        if (sActCodes.Length > 0)
                        {
                            selrows = oDs.Tables[0].Select("ACTIVITY_ID in (" + sActCodes + ")");
                            if (selrows != null && selrows.Length > 0)
                            {
                                foreach (DataRow drRows in selrows)
                                {
                                    drRows["ICHK"] = 1;
                                }
                            }
                        }

                        xtlActivity.KeyFieldName = "TEMP_Id";
                        xtlActivity.DataSource = oDs.Tables[0].DefaultView;
                        xtlActivity.FocusedNode = xtlActivity.Nodes.FirstNode;
                    }
                    xtlActivity.Columns["ICHK"].Caption = " ";
                    return 1;
                }
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                selrows = null;
                saDActCodes = null;
                saStmt = null;
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Builds the result strings and closes the dialog with OK. sActCodes is cleared first, so
        /// earlier choices that are no longer ticked are dropped.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DataRow[] selrows = null;
            sActCodes = string.Empty;
            try
            {
                if (!bSubActivity)
                {
                    if (IsSingle)
                    {
                        // Single mode takes the first selected node, not the ticked rows. If
                        // nothing is selected, the dialog still closes with OK and sActCodes stays
                        // empty.
                        if (xtlActivity.Selection.Count > 0)
                        {
                            if (!sActCodes.Contains(xtlActivity.Selection[0]["ACTIVITY_ID"].ToString()))
                            {
                                sActCodes = xtlActivity.Selection[0]["ACTIVITY_ID"].ToString();
                                sActDesc = xtlActivity.Selection[0]["DESCR"].ToString();
                                sActivityCode = xtlActivity.Selection[0]["CODE"].ToString();
                            }
                        }
                    }
                    else
                    {
                        if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                        {
                            // ICHK holds 1 or 0 because the check editor maps checked and
                            // unchecked to those values.
                            selrows = oDs.Tables[0].Select("ICHK=1");
                            if (selrows != null && selrows.Length > 0)
                            {
                                foreach (DataRow selRow in selrows)
                                {
                                    // Wrapping the IDs in commas makes the duplicate test match
                                    // whole tokens only, so 5 does not match 15. For ticked rows
                                    // with IDs 5, 9 and 5: ",5," is absent, giving "5,". Then
                                    // ",9," is absent from ",5,", giving "5,9,". The last 5 is
                                    // found and skipped. After the trailing comma is cut, the
                                    // result is "5,9".
                                    if (!("," + sActCodes).Contains("," + selRow["ACTIVITY_ID"].ToString() + ","))
                                    {
                                        sActCodes = sActCodes + selRow["ACTIVITY_ID"].ToString() + ",";
                                        // Descriptions and codes are added only for rows whose ID
                                        // is new, so they stay in step with sActCodes.
                                        sActDesc = sActDesc + selRow["DESCR"].ToString() + ",";
                                        sActivityCode = sActivityCode + selRow["CODE"].ToString() + ",";
                                    }
                                }

                                // Each appended entry ends in a comma, so removing the last
                                // character leaves a plain list.
                                if (sActCodes.Length > 0)
                                {
                                    sActCodes = sActCodes.Substring(0, sActCodes.Length - 1);
                                }
                                if (sActDesc.Length > 0)
                                {
                                    sActDesc = sActDesc.Substring(0, sActDesc.Length - 1);
                                }
                                if (sActivityCode.Length > 0)
                                {
                                    sActivityCode = sActivityCode.Substring(0, sActivityCode.Length - 1);
                                }
                            }
                        }
                    }
                }
                else if (bSubActivity)
                {
                    // In sub-activity mode this appends to whatever sSubActivityID and
                    // sSubActivityDescr already hold, and the duplicate test is run against that
                    // existing text.
                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    {
                        selrows = oDs.Tables[0].Select("ICHK=1");
                        if (selrows != null && selrows.Length > 0)
                        {
                            foreach (DataRow selRow in selrows)
                            {
                                // Uses the same comma-wrapped whole-token test as the activity
                                // branch, keyed on SUB_ACTIVITY_ID.
                                if (!("," + sSubActivityID).Contains("," + selRow["SUB_ACTIVITY_ID"].ToString() + ","))
                                {
                                    sSubActivityID = sSubActivityID + selRow["SUB_ACTIVITY_ID"].ToString() + ",";
                                    sSubActivityDescr = sSubActivityDescr + selRow["SUB_ACTIVITY_DESCRIPTION"].ToString() + ",";
                                }
                            }

                            if (sSubActivityID.Length > 0)
                            {
                                sSubActivityID = sSubActivityID.Substring(0, sSubActivityID.Length - 1);
                            }
                            if (sSubActivityDescr.Length > 0)
                            {
                                sSubActivityDescr = sSubActivityDescr.Substring(0, sSubActivityDescr.Length - 1);
                            }
                        }
                    }
                }
                // Setting DialogResult on a modal form closes it, and FormClosed then keeps the
                // results.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        #region " Windows Form Designer generated code "
        /// <summary>
        /// Releases the designer's component container when disposing, then lets the base form
        /// clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((!(components == null)))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The check editor maps checked to 1 and unchecked to 0, matching the integer ICHK column
        /// the handlers filter on. This method also wires the Load, FormClosed, click, check and
        /// double-click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActivitySearch));
            this.gbActivity = new System.Windows.Forms.GroupBox();
            this.chkActivity = new System.Windows.Forms.CheckBox();
            this.xtlActivity = new DevExpress.XtraTreeList.TreeList();
            this.tlcActID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcICHK = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcActivityCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcActDescr = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDiscipline = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSubActivity = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSubActivityID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbActivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).BeginInit();
            this.SuspendLayout();
            // 
            // gbActivity
            // 
            this.gbActivity.Controls.Add(this.chkActivity);
            this.gbActivity.Controls.Add(this.xtlActivity);
            resources.ApplyResources(this.gbActivity, "gbActivity");
            this.gbActivity.Name = "gbActivity";
            this.gbActivity.TabStop = false;
            // 
            // chkActivity
            // 
            resources.ApplyResources(this.chkActivity, "chkActivity");
            this.chkActivity.Name = "chkActivity";
            this.chkActivity.UseVisualStyleBackColor = true;
            this.chkActivity.CheckedChanged += new System.EventHandler(this.chkActivity_CheckedChanged);
            // 
            // xtlActivity
            // 
            this.xtlActivity.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcActID,
            this.tlcICHK,
            this.tlcActivityCode,
            this.tlcActDescr,
            this.tlcDiscipline,
            this.tlcSubActivity,
            this.tlcSubActivityID});
            resources.ApplyResources(this.xtlActivity, "xtlActivity");
            this.xtlActivity.Name = "xtlActivity";
            this.xtlActivity.OptionsMenu.EnableColumnMenu = false;
            this.xtlActivity.OptionsMenu.EnableFooterMenu = false;
            this.xtlActivity.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlActivity.OptionsView.AutoWidth = false;
            this.xtlActivity.OptionsView.ShowRoot = false;
            this.xtlActivity.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHK});
            this.xtlActivity.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlActivity_MouseDoubleClick);
            // 
            // tlcActID
            // 
            resources.ApplyResources(this.tlcActID, "tlcActID");
            this.tlcActID.FieldName = "ACTIVITY_ID";
            this.tlcActID.Name = "tlcActID";
            // 
            // tlcICHK
            // 
            this.tlcICHK.ColumnEdit = this.repICHK;
            this.tlcICHK.FieldName = "ICHK";
            this.tlcICHK.Name = "tlcICHK";
            this.tlcICHK.OptionsColumn.AllowMove = false;
            this.tlcICHK.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcICHK.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcICHK, "tlcICHK");
            // 
            // repICHK
            // 
            resources.ApplyResources(this.repICHK, "repICHK");
            this.repICHK.Name = "repICHK";
            this.repICHK.ValueChecked = 1;
            this.repICHK.ValueUnchecked = 0;
            this.repICHK.CheckStateChanged += new System.EventHandler(this.repICHK_CheckStateChanged);
            // 
            // tlcActivityCode
            // 
            resources.ApplyResources(this.tlcActivityCode, "tlcActivityCode");
            this.tlcActivityCode.FieldName = "CODE";
            this.tlcActivityCode.Name = "tlcActivityCode";
            this.tlcActivityCode.OptionsColumn.AllowEdit = false;
            this.tlcActivityCode.OptionsColumn.AllowMove = false;
            this.tlcActivityCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcActivityCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcActDescr
            // 
            resources.ApplyResources(this.tlcActDescr, "tlcActDescr");
            this.tlcActDescr.FieldName = "DESCR";
            this.tlcActDescr.Name = "tlcActDescr";
            this.tlcActDescr.OptionsColumn.AllowEdit = false;
            this.tlcActDescr.OptionsColumn.AllowMove = false;
            this.tlcActDescr.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcActDescr.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcDiscipline
            // 
            resources.ApplyResources(this.tlcDiscipline, "tlcDiscipline");
            this.tlcDiscipline.FieldName = "DISPLN_NAME";
            this.tlcDiscipline.Name = "tlcDiscipline";
            this.tlcDiscipline.OptionsColumn.AllowEdit = false;
            this.tlcDiscipline.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDiscipline.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSubActivity
            // 
            resources.ApplyResources(this.tlcSubActivity, "tlcSubActivity");
            this.tlcSubActivity.FieldName = "SUB_ACTIVITY_DESCRIPTION";
            this.tlcSubActivity.Name = "tlcSubActivity";
            this.tlcSubActivity.OptionsColumn.AllowEdit = false;
            this.tlcSubActivity.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSubActivity.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSubActivityID
            // 
            resources.ApplyResources(this.tlcSubActivityID, "tlcSubActivityID");
            this.tlcSubActivityID.FieldName = "SUB_ACTIVITY_ID";
            this.tlcSubActivityID.Name = "tlcSubActivityID";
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
            // frmActivitySearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbActivity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActivitySearch";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmActivitySearch_FormClosed);
            this.Load += new System.EventHandler(this.frmActivitySearch_Load);
            this.gbActivity.ResumeLayout(false);
            this.gbActivity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Ticks or unticks every loaded row to match the select-all box, in either mode.
        /// </summary>
        private void chkActivity_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drActivityRow in oDs.Tables[0].Rows)
                    {
                        if (chkActivity.Checked)
                            drActivityRow["ICHK"] = 1;
                        else
                            drActivityRow["ICHK"] = 0;
                    }
                    // Commits the new values as unchanged rows. Select("ICHK=1") in the OK handler
                    // reads the current values either way.
                    oDs.AcceptChanges();
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// PostEditor pushes the check value still being edited into the bound row right away.
        /// Without it, the last tick might not reach oDs before OK runs Select.
        /// </summary>
        private void repICHK_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                xtlActivity.PostEditor();
                oDs.AcceptChanges();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Closing by Cancel or the window box leaves DialogResult not equal to OK, so the caller
        /// sees empty codes and descriptions. sActivityCode and the sub-activity values are not
        /// reset here.
        /// </summary>
        private void frmActivitySearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (this.DialogResult != DialogResult.OK)
                {
                    sActCodes = string.Empty;
                    sActDesc = string.Empty;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Double-click picks only the first selected row, ignores ticks and replaces the activity
        /// results. In sub-activity mode it also fills the sub-activity ID and description from
        /// that row.
        /// </summary>
        private void xtlActivity_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (xtlActivity.Selection.Count > 0)
                {
                    sActCodes = xtlActivity.Selection[0]["ACTIVITY_ID"].ToString();
                    sActDesc = xtlActivity.Selection[0]["DESCR"].ToString();
                    sActivityCode = xtlActivity.Selection[0]["CODE"].ToString();
                    if (bSubActivity)
                    {
                        sSubActivityID = xtlActivity.Selection[0]["SUB_ACTIVITY_ID"].ToString();
                        sSubActivityDescr = xtlActivity.Selection[0]["SUB_ACTIVITY_DESCRIPTION"].ToString();
                    }
                }
                // OK is set even when nothing is selected. In that case the properties keep the
                // values they held before.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            { }
        }
    }
}

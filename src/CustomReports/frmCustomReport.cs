/*
 * Serves as a hub form that opens report windows as children of its own MDI parent, keeping one
 * tracked instance per report kind. On load it checks the login's admin access and hides the log,
 * usage, replication and notification entries when access is denied, then registers the form and
 * applies the colour scheme. FormProPerties and the label click handlers each keep a window in a
 * field and show it centred or topmost. The selection reports are always closed and rebuilt, while
 * the others are rebuilt only after disposal. The recent-items handler looks up a stored report by
 * ID and either reloads its saved data set into a results grid or opens the underlying file in a
 * viewer chosen by extension.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SpreadsheetGear.Shapes;
using DevExpress.XtraNavBar;
using System.Web.Services.Description;
using WMsg;
using Shared.Enumerators;
using Shared;
using Enumerators = Shared.Enumerators;






namespace Reports.CustomReports
{
    public partial class frmCustomReport : Form
    {
        #region Variables
        /// <summary>
        /// Kept across clicks so ShowReport reuses one window; it is replaced only when null or
        /// disposed.
        /// </summary>
        private frmExpiditingNewRpt oReports;
        /// <summary>
        /// Shared tools object passed by ref to every child form and used for data access, status
        /// messages, logging and colours; it stays null when the parameterless constructor is used.
        /// </summary>
        public Shared.Tools oTools = null;
        /// <summary>
        /// One field per selection report type, each holding the latest window FormProPerties
        /// opened for that type; FormProPerties closes and disposes the previous one before
        /// assigning a new one, and FormClosing closes whatever is still held.
        /// </summary>
        public frmSelectedReports ofrmSelectedProject = null;
        public frmSelectedReports ofrmSelectedDocument = null;
        public frmSelectedReports ofrmSelectedAdditional = null;
        public frmSelectedReports ofrmSelectedResource = null;
        public frmSelectedReports ofrmSelectedTask = null;
        public frmSelectedReports ofrmSelectedTimeSheet= null;
        /// <summary>
        /// Used by lblNotificationLog_Click to reuse the same notification log window.
        /// </summary>
        public frmNotificationLog ofrmnoti_log_report = null;
        /// <summary>
        /// Window opened by lblPDFGenerationHeader_Click, recreated only after it has been
        /// disposed.
        /// </summary>
        public frmPDFGenerationReport ofrmPDF_Generation_report = null;
        public Reports.SPBR.frmSPRSelectedReports ofrmQBReport = null;
        /// <summary>
        /// Starts at -1; FormProPerties takes the report type as a parameter of the same name,
        /// which shadows this field, so that method leaves the field unchanged.
        /// </summary>
        public int iReportType = -1;
        /// <summary>
        /// The operation log, user log, usage and replication windows are created on first use and
        /// rebuilt after disposal by their own show methods or click handlers.
        /// </summary>
        private frmOperationLogReport oOperationLog = null;
        private frmUserLogReport oUserLog = null;
        private frmUsageReport oUsageReport = null;
        private frmReplicationStatusReport oRepleReport = null;
        #endregion

        #region NewLogic
        /// <summary>
        /// Leaves oTools null, while Load and the handlers all call through oTools, so callers that
        /// need working handlers use the ref overload.
        /// </summary>
        public frmCustomReport()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Stores the caller's Tools reference, so this form and every child it opens work on the
        /// same Tools object.
        /// </summary>
        public frmCustomReport(ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }
        #endregion 

        /// <summary>
        /// Hides the admin-only entries when GetAdminAccess returns 0 for the login name, then
        /// registers the form with CWEIManager and applies the colour scheme. Any exception,
        /// including a changeColour result other than 1, is logged through oTools.ErrorLog and the
        /// form still opens; a failure while logging is swallowed.
        /// </summary>
        private void frmCustomReport_Load(object sender, EventArgs e)
        {
            string sErrMsg = string.Empty;
            int iRet = -1;

            try
            {
                Shared.CWEIManager olib = null;
                object o = null;
                // The toolstrip stays hidden until the first Resize event, which makes it visible
                // again.
                tsmICustom.Visible = false;
                WSecurity.Tools oSecurity = new WSecurity.Tools(ref oTools);
                // A result of 0 hides every label and picture box of the user log, operation log,
                // usage, replication and notification entries; any other result leaves them as the
                // designer set them.
                if (oSecurity.GetAdminAccess(oTools.LoginName, ref sErrMsg) == 0)
                {
                    lblOPLogRep.Visible = false;
                    lblUserLogReport.Visible = false;
                    lblUseLog.Visible = false;
                    lblOPLog.Visible = false;
                    pbOpLog.Visible = false;
                    pbUser.Visible = false;
                    lblUsageReport.Visible = false;
                    lbl2Usagereport.Visible = false;
                    lblRepleRep.Visible = false;
                    lblRep.Visible = false;
                    label4.Visible = false;
                    pbUsageReport.Visible = false;
                    pictureBox2.Visible = false;
                    pbClose.Visible = false;
                    lblNotificationLogDesctext.Visible = false;
                    lblNotificationLog.Visible = false;

                }
                DisableContextMenu();
                // Initialise receives the executing assembly's module name, this form's Name and
                // the form itself as an object by ref; its return value does not change what the
                // load does next.
                olib = new Shared.CWEIManager(ref oTools);
                o = this;
                if (olib.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref o, ref sErrMsg) != 1)
                {
                }
                // changeColour must return 1; any other value becomes an exception carrying
                // sErrMsg so that the catch below logs it.
                iRet = oTools.changeColour(this, null, ref sErrMsg);
                if (iRet != 1)
                    throw new Exception(sErrMsg);

            }
            catch (Exception ex)
            {
                try
                {
                    // Logging has its own try so that a failure inside ErrorLog cannot escape the
                    // Load event.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmCustomReport_Load", this.Name, "Reports");
                }
                catch { }
            }
        }

        #region Load Report By Type
        /// <summary>
        /// Opens the selection window for one report type: 0 fills ofrmSelectedProject, 1
        /// ofrmSelectedTask, 2 ofrmSelectedDocument, 3 ofrmSelectedResource, 4
        /// ofrmSelectedAdditional and 5 ofrmSelectedTimeSheet, and any other value does nothing.
        /// sFrmName becomes the window title and is also handed to the new form by ref. Errors are
        /// shown in a message box, not logged.
        /// </summary>
        public void FormProPerties(int iReportType, string sFrmName, ref string sErr)
        {

            // Passed by ref to UIOperations.Load; its value afterwards is not read in this method.
            bool bIsDataLoaded = true;
            try
            {
                if (iReportType == 0)
                {
                    // An existing window is unregistered from UIOperations by its title, closed
                    // and disposed first, so reopening a type always builds a fresh form instead
                    // of reusing one; opening type 0 twice leaves only the second window.
                    if (ofrmSelectedProject != null)
                    {
                        Shared.UIOperations.Close(ofrmSelectedProject.Text, this);
                        ofrmSelectedProject.Close();
                        ofrmSelectedProject.Dispose();
                    }
                    // iReportType and sFrmName go in by ref, so the title set on the next line
                    // uses sFrmName as it stands after the constructor call.
                    ofrmSelectedProject = new frmSelectedReports(ref iReportType, ref sFrmName, ref oTools);
                    ofrmSelectedProject.Text = sFrmName.ToString();
                    ofrmSelectedProject.WindowState = FormWindowState.Normal;
                    // UIOperations.Load and the later UIOperations.Close both receive the window's
                    // Text, so the title is set before this call and must stay the same for the
                    // two calls to match.
                    Shared.UIOperations.Load(ofrmSelectedProject.Text, ofrmSelectedProject, ref bIsDataLoaded);
                    // Using this form's MdiParent makes the report a sibling child of the same MDI
                    // container rather than a child of this hub; when this hub has no MDI parent
                    // the value is null and the report opens as a top-level window.
                    ofrmSelectedProject.MdiParent = MdiParent;
                    ofrmSelectedProject.StartPosition = FormStartPosition.CenterScreen;
                    // TopMost keeps the report above other windows, including this hub.
                    ofrmSelectedProject.TopMost = true;
                    ofrmSelectedProject.Show();
                    ofrmSelectedProject.BringToFront();
                }
                else if (iReportType == 2)
                {
                    // Document selection follows the same close-then-rebuild sequence, held in
                    // ofrmSelectedDocument.
                    if (ofrmSelectedDocument != null)
                    {
                        Shared.UIOperations.Close(ofrmSelectedDocument.Text, this);
                        ofrmSelectedDocument.Close();
                        ofrmSelectedDocument.Dispose();
                    }
                    ofrmSelectedDocument = new frmSelectedReports(ref iReportType, ref sFrmName, ref oTools);
                    ofrmSelectedDocument.Text = sFrmName.ToString();
                    ofrmSelectedDocument.WindowState = FormWindowState.Normal;
                    Shared.UIOperations.Load(ofrmSelectedDocument.Text, ofrmSelectedDocument, ref bIsDataLoaded);
                    ofrmSelectedDocument.MdiParent = MdiParent;
                    ofrmSelectedDocument.StartPosition = FormStartPosition.CenterScreen;
                    ofrmSelectedDocument.TopMost = true;
                    ofrmSelectedDocument.Show();
                    ofrmSelectedDocument.BringToFront();
                }
                else if (iReportType == 4)
                {
                    if (ofrmSelectedAdditional != null)
                    {
                        Shared.UIOperations.Close(ofrmSelectedAdditional.Text, this);
                        ofrmSelectedAdditional.Close();
                        ofrmSelectedAdditional.Dispose();
                    }
                    ofrmSelectedAdditional = new frmSelectedReports(ref iReportType, ref sFrmName, ref oTools);
                    ofrmSelectedAdditional.Text = sFrmName.ToString();
                    ofrmSelectedAdditional.WindowState = FormWindowState.Normal;
                    Shared.UIOperations.Load(ofrmSelectedAdditional.Text, ofrmSelectedAdditional, ref bIsDataLoaded);
                    ofrmSelectedAdditional.MdiParent = MdiParent;
                    ofrmSelectedAdditional.StartPosition = FormStartPosition.CenterScreen;
                    ofrmSelectedAdditional.TopMost = true;
                    ofrmSelectedAdditional.Show();
                    ofrmSelectedAdditional.BringToFront();
                }
                else if(iReportType == 3)
                {
                    // The branches are not in numeric order; type 3 is checked after 4, and the
                    // order has no effect because each value matches only one branch.
                    if (ofrmSelectedResource != null)
                    {
                        Shared.UIOperations.Close(ofrmSelectedResource.Text, this);
                        ofrmSelectedResource.Close();
                        ofrmSelectedResource.Dispose();
                    }
                    ofrmSelectedResource = new frmSelectedReports(ref iReportType, ref sFrmName, ref oTools);
                    ofrmSelectedResource.Text = sFrmName.ToString();
                    ofrmSelectedResource.WindowState = FormWindowState.Normal;
                    Shared.UIOperations.Load(ofrmSelectedResource.Text, ofrmSelectedResource, ref bIsDataLoaded);
                    ofrmSelectedResource.MdiParent = MdiParent;
                    ofrmSelectedResource.StartPosition = FormStartPosition.CenterScreen;
                    ofrmSelectedResource.TopMost = true;
                    ofrmSelectedResource.Show();
                    ofrmSelectedResource.BringToFront();
                }
                else if (iReportType == 1)
                {
                    if (ofrmSelectedTask != null)
                    {
                        Shared.UIOperations.Close(ofrmSelectedTask.Text, this);
                        ofrmSelectedTask.Close();
                        ofrmSelectedTask.Dispose();
                    }
                    ofrmSelectedTask = new frmSelectedReports(ref iReportType, ref sFrmName, ref oTools);
                    ofrmSelectedTask.Text = sFrmName.ToString();
                    ofrmSelectedTask.WindowState = FormWindowState.Normal;
                    Shared.UIOperations.Load(ofrmSelectedTask.Text, ofrmSelectedTask, ref bIsDataLoaded);
                    ofrmSelectedTask.MdiParent = MdiParent;
                    ofrmSelectedTask.StartPosition = FormStartPosition.CenterScreen;
                    ofrmSelectedTask.TopMost = true;
                    ofrmSelectedTask.Show();
                    ofrmSelectedTask.BringToFront();
                }
                else if (iReportType == 5)
                {
                    // Timesheet selection, type 5, is the last recognised value; higher or
                    // negative values fall through without opening anything.
                    if (ofrmSelectedTimeSheet != null)
                    {
                        Shared.UIOperations.Close(ofrmSelectedTimeSheet.Text, this);
                        ofrmSelectedTimeSheet.Close();
                        ofrmSelectedTimeSheet.Dispose();
                    }
                    ofrmSelectedTimeSheet = new frmSelectedReports(ref iReportType, ref sFrmName, ref oTools);
                    ofrmSelectedTimeSheet.Text = sFrmName.ToString();
                    ofrmSelectedTimeSheet.WindowState = FormWindowState.Normal;
                    Shared.UIOperations.Load(ofrmSelectedTimeSheet.Text, ofrmSelectedTimeSheet, ref bIsDataLoaded);
                    ofrmSelectedTimeSheet.MdiParent = MdiParent;
                    ofrmSelectedTimeSheet.StartPosition = FormStartPosition.CenterScreen;
                    ofrmSelectedTimeSheet.TopMost = true;
                    ofrmSelectedTimeSheet.Show();
                    ofrmSelectedTimeSheet.BringToFront();
                }
            }
            catch (Exception ex)
            {
                // Shows the exception text only; nothing is written to the error log from this
                // method.
                MessageBox.Show(ex.Message, "Wrench EPC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Withdraw Documents
        private void pnlDetails_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtProjBasesDes_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtProBasedRep_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion 

        #region Additional Reports
        private void txtAddRep_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Classic switch And recent
        /// <summary>
        /// Opens the report form through ShowReport; ShowReport catches its own exceptions, so this
        /// logging catch only sees failures outside it.
        /// </summary>
        private void navBItemSwitchClassic_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowReport();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "navBItemSwitchClassic_LinkClicked", this.Name, "Reports");
                }
                catch { }
            }
        }
        #endregion

        #region Minimise
        /// <summary>
        /// Minimising and then hiding removes the form from view; with ShowInTaskbar false in the
        /// designer, it comes back only when something makes it visible again, as tsbRestore_Click
        /// does. Exceptions are ignored.
        /// </summary>
        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Minimized;
                Hide();
            }
            catch
            {

            }
        }
        #endregion

        #region Restore
        /// <summary>
        /// Returns the form to its normal state, makes it visible and topmost, repaints it and
        /// brings it to the front; exceptions are ignored.
        /// </summary>
        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Normal;
                StartPosition = FormStartPosition.CenterScreen;
                Visible = true;
                TopMost = true;
                Refresh();
                BringToFront();

            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Resize

        /// <summary>
        /// Makes visible the toolstrip that Load hid, and shows the minimise, restore and close
        /// buttons only while the form is maximised; any other window state hides them.
        /// </summary>
        private void frmCustomReport_Resize(object sender, EventArgs e)
        {
            try
            {
                tsmICustom.Visible = true;
                if (this.WindowState == FormWindowState.Maximized)
                {
                    tsbMinimise.Visible = true;
                    tsbRestore.Visible = true;
                    tsbClose.Visible = true;
                }
                else
                {
                    tsbMinimise.Visible = false;
                    tsbRestore.Visible = false;
                    tsbClose.Visible = false;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmCustomReport_Resize", this.Name, "Reports");
                }
                catch { }
            }
        }
        #endregion

        #region Close
        /// <summary>
        /// Closing raises frmCustomReport_FormClosing, which closes the child windows this form
        /// tracks.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();

            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }
        #endregion

        #region ReBecnt
        /// <summary>
        /// Reopens a recent report from the nav bar link whose Tag holds a RECENT_REPORTS ID. It
        /// reads FILE_ID and REPORT_TYPE for that ID, then the file's original name from
        /// FILE_INDEX. A report type other than PdfMaster is treated as a saved data set: the file
        /// is copied to a cache XML file and shown in a modal results form. PdfMaster files go to a
        /// viewer picked from the original name's extension.
        /// </summary>
        private void navBItemRecentItems_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // The link item's Tag is converted to text and parsed as an integer; a Tag of "42"
            // selects RECENT_REPORTS row 42.
            int iId = Convert.ToInt32(((DevExpress.XtraNavBar.NavElement)(e.Link.Item)).Tag.ToString());
            string[] sSelect = new string[1];
            string[] All = new string[1];
            DataSet ods = new DataSet();
            int iRet = -1;
            string sErrMsg = string.Empty;
            DataSet dsOrgFileName = new DataSet();
            DataTable dt = null;
            DataTable dtAddRep = null;
            string sTempLoc = string.Empty;
            DevExpress.XtraGrid.Views.Grid.GridView navRecent = null;
            int iActual = -1;
            int iContentType = -1;
            DataSet dsFileReps = new DataSet();
            DataSet dsOrgName = new DataSet();
            string sOrgName = string.Empty;
            string[] sSel = new string[1];
            FileManager.FileManager ofileMgr = new FileManager.FileManager(ref oTools);
            try
            {

                Utilities.DocumentTools oDocTools = new Utilities.DocumentTools(ref oTools);
                // The int ID is appended as a numeric literal, giving for example ...where ID=42.
                sSelect[0] = "*,SELECT FILE_ID,REPORT_TYPE from RECENT_REPORTS where ID=" + iId;
                iRet = oTools.GetData(oTools.Native, sSelect, ref ods, ref sErrMsg);
                // Only a positive GetData result with at least one row continues; otherwise the
                // method falls through to finally without showing any message.
                if (iRet > 0)
                {
                    if (ods != null && ods.Tables.Count > 0)
                    {
                        if (ods.Tables[0].Rows.Count > 0)
                        {
                            // FILE_ID is read as text and parsed, so a null column value gives an
                            // empty string, makes Convert.ToInt32 throw, and the outer catch shows
                            // the error.
                            iActual = Convert.ToInt32(ods.Tables[0].Rows[0]["FILE_ID"].ToString());
                            sSel[0] = "*,SELECT FILE_ID,ORIGINAL_F_NAME from FILE_INDEX where FILE_ID=" + iActual;
                            // The original name lookup is optional: when GetData does not exceed
                            // Process_Failure or returns no rows, sOrgName stays empty and the
                            // steps below run with an empty name.
                            if (oTools.GetData(oTools.Native, sSel, ref dsOrgName, ref sErrMsg) > (int)Enumerators.ErrorNumbers.Custom.Process_Failure)
                            {
                                if (dsOrgName != null && dsOrgName.Tables.Count > 0)
                                {
                                    if (dsOrgName.Tables[0].Rows.Count > 0)
                                    {
                                        sOrgName = dsOrgName.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString();
                                    }
                                }
                            }
                            // An empty REPORT_TYPE leaves iContentType at -1, and that value is
                            // then compared with PdfMaster like any parsed one.
                            if (!ods.Tables[0].Rows[0]["REPORT_TYPE"].ToString().Equals(string.Empty))
                                iContentType = Convert.ToInt32(ods.Tables[0].Rows[0]["REPORT_TYPE"].ToString());
                            if (iContentType != (int)Enumerators.Reports.PdfMaster)
                            {
                                // Deleting any earlier copy at this fixed path first means a copy
                                // that writes nothing makes ReadXml fail, instead of loading the
                                // previous report's data.
                                sTempLoc = oTools.LocalUserAppDataPath + @"\Cache\" + "RecentReport.xml";
                                if (System.IO.File.Exists(sTempLoc))
                                    System.IO.File.Delete(sTempLoc);
                                iRet = oDocTools.Copy_File(iActual, ref sTempLoc, ref sErrMsg);
                                // The copied file is read as a DataSet in XML form. AcceptChanges
                                // marks its rows unchanged before they go to frmSearchresults with
                                // the content type. ShowDialog then blocks until that window
                                // closes.
                                dsFileReps.ReadXml(sTempLoc);
                                dsFileReps.AcceptChanges();
                                    frmSearchresults aFrm_Search = new frmSearchresults(dsFileReps, ref oTools, true, iContentType);
                                    aFrm_Search.ShowDialog();

                            }
                            else
                            {
                                // Starts at Native and is overwritten by GetViewer, which picks
                                // the viewer from the extension of the original name in view mode
                                // 0; "plan.pdf" passes ".pdf", and an empty sOrgName passes an
                                // empty extension.
                                Shared.Enumerators.ControlSettings.ViewerSettings oViewer = Enumerators.ControlSettings.ViewerSettings.Native;
                                iRet = ofileMgr.GetViewer(System.IO.Path.GetExtension(sOrgName), (Shared.Enumerators.ControlSettings.ViewMode)0, ref oViewer, ref sErrMsg);
                                // Only iFalse counts as a failure here; any other return carries
                                // on with whatever viewer GetViewer set.
                                if (iRet == (int)Enumerators.Numeric_Values.iFalse)
                                {
                                    throw new Exception(sErrMsg);
                                }

                                // For the Native viewer the file is first checked for availability
                                // on a server and then opened in frmJview. Each exit path returns
                                // directly, and this branch's own catch shows and logs errors
                                // instead of passing them to the outer catch.
                                if (oViewer == Enumerators.ControlSettings.ViewerSettings.Native)
                                {
                                    int iUser_Viewer = -1;
                                    DataSet dsFileAvailable = new DataSet();
                                    DataSet dsFiles = new DataSet();
                                    try
                                    {
                                        // A newly created DataSet has no tables, so this branch
                                        // always runs and builds a one-table schema of FILE_ID and
                                        // ORIGINAL_F_NAME for the single row added below.
                                        if (dsFileAvailable == null || dsFileAvailable.Tables.Count == 0 || !dsFileAvailable.Tables[0].Columns.Contains("FILE_ID"))
                                        {
                                            dsFileAvailable = new DataSet();
                                            dsFileAvailable.Tables.Add("Table 0");
                                            dsFileAvailable.Tables[0].Columns.Add("FILE_ID", typeof(System.Int32));
                                            dsFileAvailable.Tables[0].Columns.Add("ORIGINAL_F_NAME", typeof(System.String));
                                        }
                                        DataRow dataRow = dsFileAvailable.Tables[0].NewRow();
                                        dataRow["FILE_ID"] = iActual;
                                        dataRow["ORIGINAL_F_NAME"] = sOrgName;
                                        dsFileAvailable.Tables[0].Rows.Add(dataRow);
                                        dsFileAvailable.AcceptChanges();
                                        // GetFileAvilableServer fills dsFiles and iUser_Viewer by
                                        // ref from the one-row request. A result below
                                        // Process_Completed shows a message built from sErrMsg and
                                        // stops.
                                        iRet = ofileMgr.GetFileAvilableServer(dsFileAvailable, ref dsFiles, ref iUser_Viewer, ref sErrMsg);
                                        if (iRet < (int)ErrorNumbers.Custom.Process_Completed)
                                        {
                                            MessageBox.Show(oTools.GetMessage(sErrMsg, 711035, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return;
                                        }
                                        // A call that passes the result check but returns no file
                                        // rows is still treated as a failure, with its own
                                        // message.
                                        if (dsFiles == null || dsFiles.Tables.Count == 0 || dsFiles.Tables[0].Rows.Count == 0)
                                        {
                                            iRet = (int)Enumerators.Numeric_Values.iFalse;
                                            MessageBox.Show(oTools.GetMessage("Failed to get file replication status.", 711035, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return;
                                        }
                                        // frmJview is built with the SURL constant and shows
                                        // FILE_ID using the viewer value and file rows returned by
                                        // the availability call.
                                        AutoVue.frmJview aFrm_JView = new AutoVue.frmJview(Shared.Constants.Tags.SURL, ref oTools);
                                        aFrm_JView.ViewDocuments(iActual, iUser_Viewer, dsFiles, ref sErrMsg);
                                        iRet = (int)Enumerators.Numeric_Values.iTrue;
                                        return;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Errors in the Native branch are shown, logged with a
                                        // blank method name, and end the method without reaching
                                        // the outer catch.
                                        MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        try
                                        {
                                            oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " Document");
                                        }
                                        catch { }
                                        return;
                                    }
                                }
                                else if (oViewer == Enumerators.ControlSettings.ViewerSettings.AutoVue || oViewer == Enumerators.ControlSettings.ViewerSettings.Native_MS || oViewer == Enumerators.ControlSettings.ViewerSettings.Viewone)
                                {
                                    sTempLoc = oTools.LocalUserAppDataPath + @"\Cache\" + sOrgName;
                                    iRet = oDocTools.Copy_File(iActual, ref sTempLoc, ref sErrMsg);
                                    // The chosen viewer is stored on oDocTools as its integer enum
                                    // value before View is called on that same instance.
                                    oDocTools.IsviewerSet = true;
                                    oDocTools.iUser_Viewer = (int)oViewer;
                                    iRet = oDocTools.View(sTempLoc, ref sErrMsg);
                                    if (iRet != (int)Enumerators.Numeric_Values.iTrue)
                                    {
                                        throw new Exception(sErrMsg);
                                    }
                                }
                                else if (oViewer == Enumerators.ControlSettings.ViewerSettings.PDFViewer)
                                {
                                    // The PDF viewer path works from FILE_ID, not from a local
                                    // copy. A failure with an empty sErrMsg ends quietly, while a
                                    // non-empty message goes to the outer catch.
                                    Utilities.DocumentTools oBus = new Utilities.DocumentTools(ref oTools);
                                    bool b = true;

                                    if (oBus.ViewinPDFViewer(iActual, true, b, ref sErrMsg) != (int)Enumerators.Numeric_Values.iTrue)
                                    {
                                        if (sErrMsg.Length > 0)
                                            throw new Exception(sErrMsg);

                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches errors from every branch above, including those rethrown from sErrMsg; a
                // viewer setting not matched by any branch falls through and opens nothing.
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally { All = null; }


        }
        #endregion 
        #region CheckDirtyAction
        /// <summary>
        /// Unregisters this form's own title from UIOperations, then unregisters and closes each
        /// selection window and the user and operation log windows that are not null. An exception
        /// in any step stops the remaining closes and is logged.
        /// </summary>
        private void frmCustomReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Shared.UIOperations.Close(Text, this);
                if (ofrmSelectedProject != null)
                {
                    Shared.UIOperations.Close(ofrmSelectedProject.Text, this);
                    ofrmSelectedProject.Close();
                }
                if (ofrmSelectedDocument != null)
                {
                    Shared.UIOperations.Close(ofrmSelectedDocument.Text, this);
                    ofrmSelectedDocument.Close();
                }
                if (ofrmSelectedAdditional != null)
                {
                    Shared.UIOperations.Close(ofrmSelectedAdditional.Text, this);
                    ofrmSelectedAdditional.Close();
                }
                if (ofrmSelectedResource != null)
                {
                    Shared.UIOperations.Close(ofrmSelectedResource.Text, this);
                    ofrmSelectedResource.Close();
                }
                if (ofrmSelectedTask != null)
                {
                    Shared.UIOperations.Close(ofrmSelectedTask.Text, this);
                    ofrmSelectedTask.Close();
                } 
                if (ofrmSelectedTimeSheet != null)
                {
                    Shared.UIOperations.Close(ofrmSelectedTimeSheet.Text, this);
                    ofrmSelectedTimeSheet.Close();
                }
                if (oUserLog != null)
                {
                    Shared.UIOperations.Close(oUserLog.Text, this);
                    oUserLog.Close();
                }
                if (oOperationLog != null)
                {
                    Shared.UIOperations.Close(oOperationLog.Text, this);
                    oOperationLog.Close();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmCustomReport_FormClosing", this.Name, "Reports");
                }
                catch { }
            }
        }
        #endregion

        #region UserLog
        /// <summary>
        /// Delegates to ShowUserLog, which shows its own errors, so this catch only logs failures
        /// outside it.
        /// </summary>
        private void lblUserLogReport_Click(object sender, EventArgs e)
        {

            try
            {
                ShowUserLog();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "lblUserLogReport_Click", this.Name, "Reports");
                }
                catch { }
            }


        }
        #endregion
        #region OPLogRep
        /// <summary>
        /// This entry only shows an information message and opens no window.
        /// </summary>
        private void lblOPLogRep_Click(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show("Facility available in web", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "lblOPLogRep_Click", this.Name, "Reports");
                }
                catch { }
            }

        }
        #endregion
        #region ShowReport
        /// <summary>
        /// Shows the status text and wait cursor, reuses or rebuilds oReports, and registers it
        /// with UIOperations by its title. It then shows oReports as a centred, topmost child of
        /// this form's MDI parent, clears the status and restores the cursor.
        /// </summary>
        private void ShowReport()
        {
            try
            {
                bool bIsDataLoaded = true;
                oTools.Msg("Initialising...");
                Cursor.Current = Cursors.WaitCursor;
                // Closing a form opened with a modeless Show disposes it, and a disposed form
                // cannot be shown again, so a disposed instance is replaced the same way as a
                // missing one.
                if (this.oReports == null)
                {
                    this.oReports = new frmExpiditingNewRpt(ref oTools);
                }
                else if (this.oReports.IsDisposed)
                {
                    this.oReports = new frmExpiditingNewRpt(ref oTools);
                }
                this.oReports.WindowState = FormWindowState.Normal;
                Shared.UIOperations.Load(this.oReports.Text, oReports, ref bIsDataLoaded);
                this.oReports.MdiParent = MdiParent;
                this.oReports.StartPosition = FormStartPosition.CenterScreen;
                this.oReports.TopMost = true;
                this.oReports.Show();
                this.oReports.BringToFront();
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench EPC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Disable ContextMenu
        private void DisableContextMenu()
        {
        }
        #endregion

        #region Recent Items
        public void FillRecent()
        {
        }
        #endregion

        #region ShowUserLog
        /// <summary>
        /// Same reuse-or-rebuild pattern as ShowReport for the user log window, except that the
        /// window is registered with UIOperations before its state and MDI parent are set, and no
        /// StartPosition is applied.
        /// </summary>
        private void ShowUserLog()
        {
            try
            {
                if (this.oUserLog == null)
                {
                    this.oUserLog = new frmUserLogReport(ref oTools);
                }
                else if (oUserLog.IsDisposed)
                {
                    this.oUserLog = new frmUserLogReport(ref oTools);
                }
                bool bIsDataLoaded = true;
                // The status text and wait cursor are set only after the instance exists, so a
                // failing constructor shows its error without them.
                oTools.Msg("Initialising...");
                Cursor.Current = Cursors.WaitCursor;
                Shared.UIOperations.Load(this.oUserLog.Text, this.oUserLog, ref bIsDataLoaded);
                this.oUserLog.WindowState = FormWindowState.Normal;
                this.oUserLog.MdiParent = MdiParent;
                this.oUserLog.TopMost = true;
                this.oUserLog.Show();
                this.oUserLog.BringToFront();
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench EPC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        #endregion

        #region ShowOperationLog
        /// <summary>
        /// Operation log counterpart of ShowUserLog, keeping its instance in oOperationLog so
        /// FormClosing can close it.
        /// </summary>
        private void ShowOperationLog()
        {
            try
            {
                if (this.oOperationLog == null)
                {
                    this.oOperationLog = new frmOperationLogReport(ref oTools);
                }
                else if (oOperationLog.IsDisposed)
                {
                    this.oOperationLog = new frmOperationLogReport(ref oTools);
                }
                bool bIsDataLoaded = true;
                oTools.Msg("Initialising...");
                Cursor.Current = Cursors.WaitCursor;
                Shared.UIOperations.Load(this.oOperationLog.Text, this.oOperationLog, ref bIsDataLoaded);
                this.oOperationLog.WindowState = FormWindowState.Normal;
                this.oOperationLog.MdiParent = MdiParent;
                this.oOperationLog.TopMost = true;
                this.oOperationLog.Show();
                this.oOperationLog.BringToFront();
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench EPC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        #endregion

        #region Usage Report
        /// <summary>
        /// Opens the usage report with the same steps: create on first use or after disposal,
        /// register by title, then show as a topmost MDI sibling.
        /// </summary>
        private void lblUsageReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.oUsageReport == null)
                {
                    this.oUsageReport = new frmUsageReport(ref oTools);
                }
                else if (this.oUsageReport.IsDisposed)
                {
                    this.oUsageReport = new frmUsageReport(ref oTools);
                }
                bool bIsDataLoaded = true;
                oTools.Msg("Initialising...");
                Cursor.Current = Cursors.WaitCursor;
                Shared.UIOperations.Load(this.oUsageReport.Text, this.oUsageReport, ref bIsDataLoaded);
                this.oUsageReport.WindowState = FormWindowState.Normal;
                this.oUsageReport.MdiParent = MdiParent;
                this.oUsageReport.TopMost = true;
                this.oUsageReport.Show();
                this.oUsageReport.BringToFront();
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench EPC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Replication
        /// <summary>
        /// Replication status counterpart of lblUsageReport_Click, with the window kept in
        /// oRepleReport.
        /// </summary>
        private void lblRepleRep_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.oRepleReport == null)
                {
                    this.oRepleReport = new frmReplicationStatusReport(ref oTools);
                }
                else if (this.oRepleReport.IsDisposed)
                {
                    this.oRepleReport = new frmReplicationStatusReport(ref oTools);
                }
                bool bIsDataLoaded = true;
                oTools.Msg("Initialising...");
                Cursor.Current = Cursors.WaitCursor;
                Shared.UIOperations.Load(this.oRepleReport.Text, this.oRepleReport, ref bIsDataLoaded);
                this.oRepleReport.WindowState = FormWindowState.Normal;
                this.oRepleReport.MdiParent = MdiParent;
                this.oRepleReport.TopMost = true;
                this.oRepleReport.Show();
                this.oRepleReport.BringToFront();
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench EPC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Help
        /// <summary>
        /// Help is handled entirely by oTools.ShowHelp_Event, with no exception handling added
        /// here.
        /// </summary>
        private void nbiHelp_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            oTools.ShowHelp_Event();
        }

        private void lblNotificationLogDesctext_Click(object sender, EventArgs e)
        {

        }
        #endregion


        #region User
        private void pnlDetails_Click(object sender, EventArgs e)
        {

        }
        #endregion 

        #region Notification Log
        /// <summary>
        /// Opens the notification log, creating it on first use or after it has been disposed, and
        /// shows it as a topmost child of this form's MDI parent.
        /// </summary>
        private void lblNotificationLog_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ofrmnoti_log_report == null)
                {
                    this.ofrmnoti_log_report = new frmNotificationLog(ref oTools);
                }
                else if (this.ofrmnoti_log_report.IsDisposed)
                {
                    this.ofrmnoti_log_report = new frmNotificationLog(ref oTools);
                }
                bool bIsDataLoaded = true;
                oTools.Msg("Initialising...");
                Cursor.Current = Cursors.WaitCursor;
                Shared.UIOperations.Load(this.ofrmnoti_log_report.Text, this.ofrmnoti_log_report, ref bIsDataLoaded);
                this.ofrmnoti_log_report.WindowState = FormWindowState.Normal;
                this.ofrmnoti_log_report.MdiParent = MdiParent;
                this.ofrmnoti_log_report.TopMost = true;
                this.ofrmnoti_log_report.Show();
                this.ofrmnoti_log_report.BringToFront();
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench EPC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion 

        private void pnlDetails_Paint_1(object sender, PaintEventArgs e)
        {

        }

        private void pbDocBRep_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the PDF generation report in ofrmPDF_Generation_report, using the same
        /// create-on-first-use or after-disposal steps as the log windows.
        /// </summary>
        private void lblPDFGenerationHeader_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ofrmPDF_Generation_report == null)
                {
                    this.ofrmPDF_Generation_report = new frmPDFGenerationReport(ref oTools);
                }
                else if (this.ofrmPDF_Generation_report.IsDisposed)
                {
                    this.ofrmPDF_Generation_report = new frmPDFGenerationReport(ref oTools);
                }
                bool bIsDataLoaded = true;
                oTools.Msg("Initialising...");
                Cursor.Current = Cursors.WaitCursor;
                Shared.UIOperations.Load(this.ofrmPDF_Generation_report.Text, this.ofrmPDF_Generation_report, ref bIsDataLoaded);
                this.ofrmPDF_Generation_report.WindowState = FormWindowState.Normal;
                this.ofrmPDF_Generation_report.MdiParent = MdiParent;
                this.ofrmPDF_Generation_report.TopMost = true;
                this.ofrmPDF_Generation_report.Show();
                this.ofrmPDF_Generation_report.BringToFront();
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench EPC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
           
        }

        /// <summary>
        /// Opens the PDF generation report through the shared ofrmPDF_Generation_report field, so
        /// an open PDF generation report window is reused rather than a second one being created.
        /// </summary>
        private void lblPDFGenerationDesc_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ofrmPDF_Generation_report == null)
                {
                    this.ofrmPDF_Generation_report = new frmPDFGenerationReport(ref oTools);
                }
                else if (this.ofrmPDF_Generation_report.IsDisposed)
                {
                    this.ofrmPDF_Generation_report = new frmPDFGenerationReport(ref oTools);
                }
                bool bIsDataLoaded = true;
                oTools.Msg("Initialising...");
                Cursor.Current = Cursors.WaitCursor;
                Shared.UIOperations.Load(this.ofrmPDF_Generation_report.Text, this.ofrmPDF_Generation_report, ref bIsDataLoaded);
                this.ofrmPDF_Generation_report.WindowState = FormWindowState.Normal;
                this.ofrmPDF_Generation_report.MdiParent = MdiParent;
                this.ofrmPDF_Generation_report.TopMost = true;
                this.ofrmPDF_Generation_report.Show();
                this.ofrmPDF_Generation_report.BringToFront();
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench EPC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
    }
}

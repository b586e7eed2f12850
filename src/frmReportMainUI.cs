/*
 * Runs the main reports window. It loads the report configurations the current login may see from
 * the database into a grouped list view, adds the catalog reports listed by a SQL Server Reporting
 * Services endpoint, and sends menu and navigation-bar commands to create, open, edit, delete,
 * hide, unhide, shortcut or file reports. The shared DataSet oDsReportView holds the configuration
 * rows keyed by VIEW_ID, and FillListView rebuilds the list from it. Each list item's Tag holds
 * its VIEW_ID as a string, or the literal "-1" for a Reporting Services item, and the handlers
 * test that Tag to choose between opening a browser URL and the in-application path. Edits and
 * deletions change the DataSet and then refill the list with the last chosen grouping, while hide
 * and unhide reload from the database. The recent-reports group is built from RECENT_REPORTS, and
 * each of its entries reopens a stored file through the viewer chosen for that file.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WSecurity;
using System.Net;
using WMsg;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using Reports.WrenchReportingService2010;


namespace Reports
{
    /// <summary>
    /// This a main user interface of the Reports.Here  Reports are configured,whereby you can list,create, modify,
    /// delete and execute configured Reports.
    /// </summary>
    public partial class frmReportMainUI : Form
    {
        /// <summary>
        /// Each value equals the index of the list-item column that FillListView groups on: 0 is
        /// the item text (VIEW_NAME), 1 is VIEW_DES, 2 is CATEGORY_DESCR and 3 is
        /// REPORT_ORGIN_DESC. Reordering the members would change which column a grouping uses.
        /// </summary>
        private enum GroupBy
        {
            Name = 0,
            Description = 1,
            Category = 2,
            Origin = 3,
        }
        /// <summary>
        /// Shared tools object supplied by the ref constructor and used for every query, statement,
        /// message, login name and error log in this form. The parameterless constructor leaves it
        /// null, so only the ref constructor yields a form whose data paths work.
        /// </summary>
        private Shared.Tools oTools = null;
        /// <summary>
        /// Holds the visible report configurations in table 0. LoadReportViews gives that table a
        /// VIEW_ID primary key so ManageSingleView and DeleteView can locate rows with Rows.Find.
        /// ConfigureNew adds rows to it, and DeleteView removes them.
        /// </summary>
        private DataSet oDsReportView = new DataSet();
        /// <summary>
        /// Bullet image copied from the category menu item at load. FillListView places it on
        /// whichever grouping menu item is active, so it marks the current grouping.
        /// </summary>
        private Image oBulletWSView;
        /// <summary>
        /// Set by OpenReport: true when called with open type 0 and false with open type 1. Any
        /// other type leaves the previous value.
        /// </summary>
        private bool bIsOpen = false;
        /// <summary>
        /// VIEW_ID of the selected item most recently handled. OpenReport, ManageSingleView,
        /// CreateShortCut, SendToPersonalFolder and HideReport all overwrite it, so it holds no
        /// value between commands that callers can rely on.
        /// </summary>
        private Nullable<int> iViewID = 0;
        public int iReportType = -1;
        /// <summary>
        /// Last grouping passed to FillListView. Refills after add, edit or delete reuse it so the
        /// list keeps the user's grouping. It starts at 0 (Name), but the first load sets it to
        /// Category.
        /// </summary>
        private int iLastSelGroup = 0;
        /// <summary>
        /// Reporting Services web service URL read from SERVER_MST during FillListView. It stays
        /// empty until a fill finds a non-empty value, and a later fill without one keeps the
        /// earlier value.
        /// </summary>
        private string sRServiceUrl = string.Empty;
        /// <summary>
        /// Report builder URL from the same SERVER_MST row. The open handlers rewrite it into a
        /// viewer URL, and the edit handlers append a report path to it.
        /// </summary>
        private string sRBuilderUrl = string.Empty;

        #region Constructor
        /// <summary>
        /// Builds the controls only. Without the ref constructor oTools stays null, and the
        /// handlers that query or log have nothing to call.
        /// </summary>
        public frmReportMainUI()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Initializes a new instance of frmReportMainUI class
        /// </summary>
        /// <param name="roTools"> reference object of the Tool class</param>
        public frmReportMainUI(ref Shared.Tools roTools)
        {
            InitializeComponent();
            // Keeps the caller's tools instance for the life of the form. All database work below
            // goes through it.
            oTools = roTools;
        }
        #endregion
        #region Form Events & other methods


        /// <summary>
        /// tsbMinimise, tsbRestore and tsbClose act as the window buttons on tsReport. That strip
        /// is visible only while the form is maximized (see frmReportMainUI_Resize).
        /// </summary>
        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
            }
            catch (Exception Ex)
            {
                // Logging sits in its own try so that a failure while writing the log cannot
                // escape the event handler. The handlers below repeat this pattern.
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsbMinimise_Click ", this.Name, " Reports");
                }
                catch
                { }
            }
        }

        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // Returning to Normal also fires Resize, which hides tsReport again.
                this.WindowState = FormWindowState.Normal;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsbRestore_Click ", this.Name, " Reports");
                }
                catch
                { }
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosing, where Shared.UIOperations.Close receives the form's
                // Tag and the close reason.
                this.Close();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsbClose_Click ", this.Name, " Reports");
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Event handler for Resize Event for a Window
        /// </summary>
        /// <param name="sender">Reference of an object that fires event</param>
        /// <param name="e">Members which Contains arguments passed to event</param>
        private void frmReportMainUI_Resize(object sender, EventArgs e)
        {
            try
            {
                // The custom window buttons appear only when maximized. In the other states
                // tsReport is hidden.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    tsReport.Visible = true;
                }
                else
                {
                    tsReport.Visible = false;
                }

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmReportMainUI_Resize ", this.Name, " Reports");
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Event Handler for Load event of a Window
        /// </summary>
        /// <param name="sender">Reference of an object that fires event</param>
        /// <param name="e">Members which contains arguments passed to event</param>
        private void frmReportMainUI_Load(object sender, EventArgs e)
        {

            try
            {
                // Send To is enabled at every load. cmnuReports_Opening later decides whether it
                // is visible for the current selection.
                tsmSendTo.Enabled = true;
                // Must run before LoadReportViews, because FillListView clears the image on all
                // four grouping items and would leave nothing to copy.
                this.oBulletWSView = cmnuGroupByCategory.Image;
                // Load the report views from database
                LoadReportViews();
                // Appends one navigation item per RECENT_REPORTS row for this login. FillRecent
                // never clears the group, so a second call needs the links cleared first, as
                // DeleteView does.
                FillRecent();
                Shared.CWEIManager oIManager = null;
                object ioself = null;
                ioself = this;
                string sErrorMessage = string.Empty;
                // The manager receives the same tools instance by ref before it is initialised
                // with this form.
                oIManager = new Shared.CWEIManager(ref oTools);
                // Passes the module file name, the form name and the form itself boxed as an
                // object. The branch for a result of 1 is empty, so the outcome does not change
                // what the form does next.
                if (oIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref ioself, ref sErrorMessage) == 1)
                {
                }

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmReportMainUI_Load ", this.Name, " Reports");
                }
                catch
                { }
            }


        }
        /// <summary>
        /// Event handler for FormClosing Event
        /// </summary>
        /// <param name="sender">Reference of an object that fires the event</param>
        /// <param name="e">Details of Close Event Arguments</param>
        private void frmReportMainUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Hands the form's Tag, the form and the close reason as text to the shared UI
                // layer, which acts on the closing window.
                Shared.UIOperations.Close(this.Tag, this, e.CloseReason.ToString());
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmReportMainUI_FormClosing", this.Name, "Reports");
                }
                catch
                { }
            }
        }

        private void nbiConfigureNew_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Exceptions from ConfigureNew are caught inside it, so this catch logs only what
                // escapes its finally block.
                ConfigureNew();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ConfigureNew", this.Name, "Reports");
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Creates new report
        /// </summary>
        private void ConfigureNew()
        {
            string sErrMsg = string.Empty;
            CSecurity oCSecurity = new CSecurity(ref oTools);
            frmConfigureReport frmConRpt = null;
            try
            {
                // Checks the CreateNewReport right on the CRYSTAL_REPORT object with object id -1,
                // the same id every security check in this form uses.
                bool AddNew = oCSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT,
                        -1, oTools.LoginName, CSecurity.SecurityAccess.CreateNewReport, ref sErrMsg);
                if (!AddNew)
                {
                    // A denial with an empty message returns silently. The user sees no feedback
                    // in that case.
                    if (sErrMsg != string.Empty)
                    {
                        MessageBox.Show(sErrMsg, oTools .ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);                               
                    }
                    return;
                }
                DataRow drNew = null;

                // The new row takes its columns from the loaded table. If LoadReportViews produced
                // no table, nothing can hold the new report and the method returns without a
                // message.
                if (oDsReportView != null && oDsReportView.Tables.Count > 0)
                    drNew = oDsReportView.Tables[0].NewRow();
                else
                    return;
                // The dialog gets -1 as its view id and fills drNew by ref. The row is not yet
                // part of the table, so a cancelled dialog leaves the table unchanged.
                frmConRpt = new frmConfigureReport(ref oTools, -1, ref drNew);
                frmConRpt.ShowDialog();
                if (frmConRpt.DialogResult == DialogResult.OK)
                {
                    if (drNew != null)
                    {
                        // Adding the row only after OK keeps oDsReportView limited to reports the
                        // dialog accepted. Adding a row with an existing VIEW_ID would break the
                        // primary key and throw into the catch below.
                        oDsReportView.Tables[0].Rows.Add(drNew);
                        // Refills with the user's last grouping rather than the default Category.
                        FillListView(oDsReportView, iLastSelGroup);
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ConfigureNew", this.Name, "Reports");
                }
                catch
                { }
            }
            finally
            {
                oCSecurity = null;
                // The dialog is disposed even when the security check returns early, because
                // finally runs on every exit path.
                if (frmConRpt != null) frmConRpt.Dispose();
                frmConRpt = null;
            }
        }
        private void tsmConfigureNew_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigureNew();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ConfigureNew", this.Name, "Reports");
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Loads the all configured Reports and adds them onto the screen.
        /// </summary>
        private void LoadReportViews()
        {
            // Reads every configuration row the login may see into oDsReportView, then hands it to
            // FillListView.
            string[] sSQLs = new string[1];
            string sErrDesc = string.Empty;
            int iRetVal = 0;
            int iViewId = -1;
            string sUserName = string.Empty;
            WSecurity.Tools oTool = new WSecurity.Tools(ref oTools);
            try
            {
                // Queries passed to GetData in this form all begin with the "*," marker, while
                // ExecuteSQL statements do not. The CASE maps REPORT_ORGIN 0 and 1 to two fixed
                // labels and any other value to 'SQL Reporting Service', which becomes
                // REPORT_ORGIN_DESC.
                sSQLs[0] = "*,SELECT VIEW_ID, VIEW_NAME, VIEW_DES, MODE, TEMPLATE_ID, CREATED_BY,    CREATED_ON, LAST_EDITED_ON, REPORT_ORGIN, RDL_FILE_NAME, OUTPUT_FORMAT,RV.REPORT_CAT_ID, REPORT_TYPE_ID, RDL_FILE_NAME, RDL_FILE_ID,   TABLE_VIEW_NAME, FILTER_CRITERIA, FILTER_CRITERIA_ORG,RC.DESCRIPTION CATEGORY_DESCR  , CASE when REPORT_ORGIN= 0 then 'Wrench Reports'   when REPORT_ORGIN= 1 then 'Hybrid Reports' else  'SQL Reporting Service' end as REPORT_ORGIN_DESC,IMG_FILE_ID,IMG_FILE_NAME  FROM REPORT_CONFIG_VIEW RV INNER JOIN REPORT_CATEGORY RC ON RC. REPORT_CAT_ID=RV.REPORT_CAT_ID  ";
                // iViewId is set to -1 above and never changed, so this block always runs.
                if (iViewId < 1)
                {
                    // The text begins with AND, so it extends the INNER JOIN's ON condition. A row
                    // is visible when MODE is 1; or MODE is 2 and the login is listed in
                    // REPORT_VIEW_USERS or belongs to a group in REPORT_VIEW_GROUPS; or MODE is 0
                    // and the login created it. The login passes through CompileSQL before being
                    // put inside the N'' literal.
                    sSQLs[0] += " AND (        RV.MODE=1         OR         (            RV.MODE=2 AND           (\tRV.VIEW_ID IN (SELECT VIEW_ID FROM REPORT_VIEW_USERS WHERE LOGIN_NAME= N'" + oTools.CompileSQL(oTools.LoginName) + "')                OR               RV.VIEW_ID IN (SELECT VIEW_ID FROM REPORT_VIEW_GROUPS RG\tINNER JOIN USERS_IN_GROUP                    UG ON UG.GROUP_CODE=RG.GROUP_CODE WHERE UG.LOGIN_NAME= N'" + oTools.CompileSQL(oTools.LoginName) + "')             )            )         OR \t         (\t             RV.MODE=0  and RV.CREATED_BY=  N'" + oTools.CompileSQL(oTools.LoginName) + "'         )      )";
                }
                // Removes reports this login has hidden. HideReport adds those REPORT_HIDDEN rows
                // and the unhide dialog removes them, which is why both methods call
                // LoadReportViews afterwards.
                sSQLs[0] += " WHERE NOT EXISTS ( SELECT * FROM REPORT_HIDDEN RH WHERE LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) + "' AND RV.VIEW_ID = RH.REPORT_ID )";
                iRetVal = oTools.GetData(oTools.Native, sSQLs, ref oDsReportView, ref sErrDesc);
                // A result of zero or less throws, and the catch only logs it. No message is
                // shown, and the list keeps whatever it showed before.
                if (iRetVal <= 0)
                    throw new Exception(sErrDesc);
                if (oDsReportView == null || oDsReportView.Tables.Count == 0)
                    return;
                // Makes VIEW_ID the key so Rows.Find works in ManageSingleView and DeleteView. Two
                // rows with the same VIEW_ID would make this assignment throw.
                oDsReportView.Tables[0].PrimaryKey = new DataColumn[] { oDsReportView.Tables[0].Columns["VIEW_ID"] };
                // Every load, including the reload after hide or unhide, resets the grouping to
                // Category.
                FillListView(oDsReportView, (int)GroupBy.Category);

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "LoadReportViews ", this.Name, " Reports");
                }
                catch
                { }
            }
            finally
            {
                sSQLs = null;
            }
        }
        /// <summary>
        /// Loads the all configured Reports and adds them onto the screen.
        /// </summary>
        private void FillListView(DataSet oDsReportView, int iGroupBy)
        {

            try
            {
                // Items are rebuilt from scratch on each call. The database rows come first, in
                // sorted order, and the Reporting Services reports follow in catalog order.
                lvReports.Items.Clear();
                // The designer starts the list in List view. The first fill switches it to large
                // icons, which shows the group headers.
                lvReports.View = View.LargeIcon;
                int iGroupByIndex = 0;
                // Records the grouping first, so later refills reuse it even if this fill fails
                // partway.
                iLastSelGroup = iGroupBy;
                // All four bullets are cleared, and the switch puts the bullet back on the chosen
                // item only. A value outside the enum leaves no item marked.
                cmnuGroupByCategory.Image = null;
                cmnuOrgin.Image = null;
                cmnuGroupByName.Image = null;
                cmnuGroupByDescr.Image = null;
                string[] sSQLs = new string[1];
                string sErrDesc = string.Empty;
                int iRetVal = -1;
                DataSet dsServerURL = new DataSet();
                // Each case sets a sort on the table's DefaultView and the matching column index
                // for grouping. A value not covered keeps the previous sort and groups on column
                // 0.
                switch (iGroupBy)
                {
                    case (int)GroupBy.Origin:
                        oDsReportView.Tables[0].DefaultView.Sort = "REPORT_ORGIN";
                        iGroupByIndex = 3;
                        cmnuOrgin.Image = this.oBulletWSView;
                        break;
                    case (int)GroupBy.Category:
                        // Sorting is by the numeric category id, but groups are formed from the
                        // category description text. Rows with the same id are adjacent, so each
                        // category forms one run.
                        oDsReportView.Tables[0].DefaultView.Sort = "REPORT_CAT_ID";
                        iGroupByIndex = 2;
                        cmnuGroupByCategory.Image = this.oBulletWSView;
                        break;
                    case (int)GroupBy.Description:
                        oDsReportView.Tables[0].DefaultView.Sort = "VIEW_DES";
                        iGroupByIndex = 1;
                        cmnuGroupByDescr.Image = this.oBulletWSView;
                        break;
                    case (int)GroupBy.Name:
                        oDsReportView.Tables[0].DefaultView.Sort = "VIEW_NAME";
                        iGroupByIndex = 0;
                        cmnuGroupByName.Image = this.oBulletWSView;
                        break;
                }
                // ToTable copies the rows in view order, so the loop below sees them sorted.
                DataTable oDtSorted = oDsReportView.Tables[0].DefaultView.ToTable();
                ListViewItem itm = null;
                int iTagId = 0;
                for (int iRow = 0; iRow < oDtSorted.Rows.Count; iRow++)
                {
                    itm = null;
                    // A VIEW_ID that does not parse gives 0, because TryParse sets its output to 0
                    // on failure.
                    Int32.TryParse(oDtSorted.Rows[iRow]["VIEW_ID"].ToString(), out iTagId);
                    // Image index 0 is the only image in imgImagesReport32, the large image list.
                    itm = new ListViewItem(oDtSorted.Rows[iRow]["VIEW_NAME"].ToString(), 0);
                    itm.Tag = iTagId.ToString();
                    itm.SubItems.Add(oDtSorted.Rows[iRow]["VIEW_DES"].ToString());
                    itm.SubItems.Add(oDtSorted.Rows[iRow]["CATEGORY_DESCR"].ToString());
                    itm.SubItems.Add(oDtSorted.Rows[iRow]["REPORT_ORGIN_DESC"].ToString());
                    lvReports.Items.Add(itm);
                }
                // Load the server URL
                try
                {
                    // Web service proxy that authenticates as the Windows user running the
                    // application.
                    ReportingService2010 rs2010 = new ReportingService2010();
                    rs2010.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    // The next query reads the server id from oTools.iServerIDOfLoginURL. This
                    // call's return value is replaced by the GetData result before it is tested.
                    iRetVal = oTools.GetLoginServerIDUsingURL(ref sErrDesc);
                    sSQLs[0] = @"*,SELECT REPORT_SERVICE_URL,REPORT_BUILDER_URL FROM SERVER_MST where SERVER_ID = " + oTools.iServerIDOfLoginURL + "";
                    iRetVal = oTools.GetData(oTools.Native, sSQLs, ref dsServerURL, ref sErrDesc);


                    // Reporting Services items are added only when the query succeeds and returns
                    // a first row with a non-empty service URL. Otherwise both URL fields keep
                    // their earlier values.
                    if (iRetVal != -1)
                    {
                        if (dsServerURL != null && dsServerURL.Tables.Count > 0 && dsServerURL.Tables[0].Rows.Count > 0 && !dsServerURL.Tables[0].Rows[0]["REPORT_SERVICE_URL"].ToString().Equals(string.Empty))
                        {
                            sRServiceUrl = dsServerURL.Tables[0].Rows[0]["REPORT_SERVICE_URL"].ToString();
                            sRBuilderUrl = dsServerURL.Tables[0].Rows[0]["REPORT_BUILDER_URL"].ToString();
                            rs2010.Url = sRServiceUrl;
                            // Lists the whole catalog recursively from the root. For a large
                            // server this is one call that returns every item.
                            CatalogItem[] items = rs2010.ListChildren("/", true);

                            foreach (CatalogItem item in items)
                            {
                                // Folders, data sources and other catalog types are skipped, and
                                // only entries of type "Report" are listed.
                                if (item.TypeName != "Report") continue;
                                itm = new ListViewItem(item.Name, 0);
                                // This exact literal is what the handlers compare the Tag to. They
                                // compare object references, which match because the same literal
                                // is assigned here; a Tag built any other way would not match.
                                itm.Tag = "-1";
                                // Column 1 holds the catalog path, for example "/Sales/Monthly".
                                // The open and edit handlers build their URLs from it.
                                itm.SubItems.Add(item.Path);
                                // Under Category grouping these items form the "SSRS Report"
                                // group, and under Origin grouping they group under the text added
                                // next.
                                itm.SubItems.Add("SSRS Report");
                                itm.SubItems.Add("SQL Serever Report");
                                lvReports.Items.Add(itm);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure reaching the report server is logged here, and the database items
                    // are still grouped below.
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "FillListView ", this.Name, " Reports");
                    }
                    catch
                    { }
                }
                // Walks the items in list order and starts a new group each time the grouping
                // column's text changes. For example, the category texts Sales, Sales, Finance
                // give two groups holding two items and one item.
                ListViewGroup lvwGrp = null;
                string sGroup = string.Empty;
                foreach (ListViewItem item in lvReports.Items)
                {
                    // Items with empty text in the grouping column stay ungrouped and do not end
                    // the current run.
                    if (item.SubItems[iGroupByIndex].Text.Equals(string.Empty))
                        continue;

                    // Groups come from runs of equal text, so equal texts must be adjacent. Two
                    // separate runs of the same text would produce two groups with the same
                    // header.
                    if (sGroup != item.SubItems[iGroupByIndex].Text)
                    {
                        lvwGrp = new ListViewGroup(item.SubItems[iGroupByIndex].Text);
                        lvReports.Groups.Add(lvwGrp);
                        sGroup = item.SubItems[iGroupByIndex].Text;
                    }
                    item.Group = lvwGrp;

                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "FillListView ", this.Name, " Reports");
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Event handler for Click Event(Group-> Name) 
        /// </summary>
        /// <param name="sender">Reference of an object that fires event.</param>
        /// <param name="e">Reference for EventArgs class.</param>
        private void cmnuGroupByName_Click(object sender, EventArgs e)
        {
            try
            {
                // Each grouping menu item re-sorts and regroups the same data; none of them
                // queries the database.
                FillListView(oDsReportView, (int)GroupBy.Name);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuGroupByName_Click ", this.Name, " Reports");
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Event handler for Click Event(Group-> Descriprion)
        /// </summary>
        /// <param name="sender">Reference of an object that fires event.</param>
        /// <param name="e">Reference for EventArgs class.</param>
        private void cmnuGroupByDescr_Click(object sender, EventArgs e)
        {
            try
            {
                FillListView(oDsReportView, (int)GroupBy.Description);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuGroupByDescr_Click ", this.Name, " Reports");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Event handler for Click Event(Group-> Category)
        /// </summary>
        /// <param name="sender">Reference of an object that fires event.</param>
        /// <param name="e">Reference for EventArgs class.</param>
        private void cmnuGroupByCategory_Click(object sender, EventArgs e)
        {
            try
            {
                FillListView(oDsReportView, (int)GroupBy.Category);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuGroupByCategory_Click ", this.Name, " Reports");
                }
                catch
                { }
            }
        }
        public void Open()
        {
        }

        /// <summary>
        /// Event hanlder for Click Event(Open a selected Report)
        /// </summary>
        /// <param name="sender">Reference of an object that fires event.</param>
        /// <param name="e">Reference for EventArgs class.</param>
        private void tsmOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one report may be opened at a time from this menu.
                if (lvReports.SelectedItems.Count > 1)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_17174"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A Reporting Services item opens in a browser. Any other item goes through
                // OpenReport.
                if (lvReports.SelectedItems.Count > 0 && lvReports.SelectedItems[0].Tag == "-1")
                {
                    // Needs at least two path segments in the builder URL. With an empty URL,
                    // Split returns one element, the Length - 2 index throws, and the catch only
                    // logs it.
                    string[] sRBuilderUrlArr = sRBuilderUrl.ToString().Split('/');
                    string sLoginURL = sRBuilderUrlArr[sRBuilderUrlArr.Length - 1];
                    string sRURL = sRBuilderUrlArr[sRBuilderUrlArr.Length - 2];
                    // The last segment and then the second-last are used as case-insensitive
                    // regular expression patterns, so every match anywhere in the URL is replaced.
                    // Ending ".../X/Y" becomes ".../Pages/ReportViewer.aspx".
                    string sReplacementURL = Regex.Replace(sRBuilderUrl, sLoginURL, "ReportViewer.aspx", RegexOptions.IgnoreCase);
                    sReplacementURL = Regex.Replace(sReplacementURL, sRURL, "Pages", RegexOptions.IgnoreCase);
                    // The catalog path loses its leading slash and is appended after an encoded
                    // slash, so "/Sales/Monthly" becomes "?%2fSales/Monthly".
                    sReplacementURL = sReplacementURL + "?%2f" + lvReports.SelectedItems[0].SubItems[1].Text.Remove(0, 1);
                    // Hands the URL to the shell, which opens it in the default browser.
                    Process.Start(sReplacementURL);
                }
                else
                {
                    // Type 0 is a plain open, as opposed to open-with.
                    OpenReport(0);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmOpen_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Opens the selected report, directly or with a chosen viewer.
        /// </summary>
        /// <param name="iChooseOpenType">0 to open, 1 to open with</param>
        private void OpenReport(int iChooseOpenType)
        {
            // Checks the selection, converts the selected item's Tag to a view id and lets
            // CustomReport open it. A CustomReport failure with a message shows a warning. A
            // selection error is thrown, then shown and logged by the catch.
            DataSet oDsSettings = new DataSet();
            CustomReport oCustRepObj = new CustomReport(ref oTools);
            string sErrMsg = string.Empty;
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // Records which open mode was requested in bIsOpen before any checks run.
                if (iChooseOpenType == 0)
                    bIsOpen = true;
                else if (iChooseOpenType == 1)
                    bIsOpen = false;
                // A selection problem is thrown with a message from MsgManager so that the catch
                // below shows it and logs it.
                if (lvReports.SelectedItems.Count == 0)
                {
                    throw new Exception(MsgManager.GetMessage("M_17641"));
                }
                if (lvReports.SelectedItems.Count > 1)
                {
                    throw new Exception(MsgManager.GetMessage("M_17174"));
                }

                if (lvReports.SelectedItems[0].Tag == null)
                {
                    throw new Exception(MsgManager.GetMessage("M_17640"));
                }
                // Convert.ToInt32 of the Tag string. A Reporting Services item would give -1, but
                // those items are handled before this method is reached from the open handlers.
                iViewID = Convert.ToInt32(lvReports.SelectedItems[0].Tag);

                // CustomReport signals success with 1. Any other result shows its message when
                // there is one.
                if (oCustRepObj.OpenReport(iViewID, iChooseOpenType, ref sErrMsg) != 1)
                {
                    if (sErrMsg.Trim().Length > 0)
                    {
                        MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK,  MessageBoxIcon.Warning);                        
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // Shows the message before logging, so the user is warned even if logging throws.
                MessageBox.Show(ex.Message, oTools .ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);                              
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "OpenReport ", this.Name, " Reports");
                }
                catch
                { }
            }
            finally
            {
                oCustRepObj = null;
                // The wait cursor is reset on every exit, including the early return after a
                // failed open.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        private void OpenWith()
        {

        }

        private void tsmOpenWith_Click(object sender, EventArgs e)
        {
            try
            {
                // Type 1 asks CustomReport for the open-with path. cmnuReports_Opening hides this
                // item when the first selected item is a Reporting Services report.
                OpenReport(1);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmOpenWith_Click", this.Name, "Reports");
                }
                catch
                { }
            }
        }


        /// <summary>
        /// Event handler for Click Event
        /// </summary>
        /// <param name="sender">Reference of an object that fires event.</param>
        /// <param name="e">Reference for EventArgs class.</param>
        private void cmnuEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // For a Reporting Services report, editing opens the report builder instead of the
                // configuration dialog.
                if (lvReports.SelectedItems.Count > 0 && lvReports.SelectedItems[0].Tag == "-1")
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    string sFinalURL = string.Empty;

                    // This branch already requires a selection, so the zero-count message cannot
                    // appear here. With several items selected, the warning is shown and nothing
                    // is opened.
                    if (lvReports.SelectedItems.Count.Equals(0)) MessageBox.Show(MsgManager.GetMessage("M_17173"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (lvReports.SelectedItems.Count > 1) MessageBox.Show(MsgManager.GetMessage("M_17174"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);


                    // The builder opens only when exactly one item is selected.
                    if (lvReports.Items.Count > 0 && lvReports.SelectedItems.Count.Equals(1))
                    {
                        // The builder URL is followed by "?" and the raw catalog path, for example
                        // "?/Sales/Monthly", with no encoding, unlike the viewer URL.
                        sFinalURL = string.Format("{0}?{1}", sRBuilderUrl, lvReports.SelectedItems[0].SubItems[1].Text);

                        Process.Start(sFinalURL);
                    }

                }
                else
                {
                    // Every other item goes through the configuration dialog with its security
                    // checks.
                    ManageSingleView();
                }

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuEdit_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Manages the report settings,such as  dates,filters of it.
        /// </summary>
        private void ManageSingleView()
        {
            // Checks the module-wide Modify right and then the per-report view security. It then
            // opens frmConfigureReport on the cached row and refreshes the list if the dialog
            // returns OK.
            DataSet oDsViews = new DataSet();
            string[] sSQLs = new string[1];
            string sErrMsg = string.Empty;
            CSecurity oCSecurity = new CSecurity(ref oTools);
            bool bAllow = false;
            DataRow drView = null;
            DataSet dsViewSecurity = new DataSet();
            CustomReport oCustRepObj = new CustomReport(ref oTools);
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                CSecurity oCsecurity = new CSecurity(ref oTools);
                // Several selected items are rejected before any security call is made.
                if (lvReports.SelectedItems.Count > 1) throw new Exception(MsgManager.GetMessage("M_17174"));


                // Module-wide Modify right, checked before the per-report security.
                bAllow = oCsecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT,
                      -1, oTools.LoginName, CSecurity.SecurityAccess.Modify, ref sErrMsg);
                if (!bAllow)
                {
                    if (sErrMsg != string.Empty)
                    {
                        MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);                               
                    }
                    return;
                }

                if (lvReports.SelectedItems.Count > 0)
                {
                    if (lvReports.SelectedItems[0].Tag != null)
                    {
                        iViewID = Convert.ToInt32(lvReports.SelectedItems[0].Tag.ToString());
                        // Per-report check. A result other than 1 ends the edit after a message.
                        if (oCustRepObj.GetViewSecurity(iViewID.Value, dsViewSecurity, ref sErrMsg) != 1)
                        {
                            // One exact message text is swapped for a friendlier warning. Any
                            // change to that text elsewhere makes the original message appear
                            // instead.
                            if (sErrMsg == "You don't have enough permissions to view this Report")
                            {
                                MessageBox.Show("\u00A0You are not permitted to view this report configuration details.", oTools .ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);                                                              
                            }
                            else
                            {
                                if (sErrMsg.Trim().Length > 0)
                                {
                                    MessageBox.Show(sErrMsg, oTools .ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);                              
                                }
                            }
                            return;
                        }

                        // Finds the cached row by its VIEW_ID key. It is passed by ref so the
                        // dialog edits the same row the list is built from.
                        drView = oDsReportView.Tables[0].Rows.Find(iViewID);
                        frmConfigureReport frmConRpt = new frmConfigureReport(ref oTools, iViewID.Value, ref drView);
                        frmConRpt.ShowDialog();
                        if (frmConRpt.DialogResult == DialogResult.OK)
                        {
                                // Commits the dialog's edits as the row's current values before
                                // the list is rebuilt.
                                oDsReportView.Tables[0].AcceptChanges();
                                FillListView(oDsReportView, iLastSelGroup);
                                lvReports.Refresh();
                                lvReports.Focus();

                        }


                    }
                }
                else
                {
                    // Reached when nothing is selected. The catch shows and logs this text.
                    throw new Exception("Please select one report.");
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);                              
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ManageSingleView ", this.Name, " Reports");
                }
                catch
                {
                }
            }
            finally
            {
                // The wait cursor is reset here on every path, including the early returns after a
                // security message.
                oCSecurity = null;
                sSQLs = null;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

        }

        private void nbiOpen_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {

                // Unlike the context-menu handler, there is no multiple-selection check here. The
                // first selected item decides the route, and OpenReport rejects several selected
                // items itself.
                if (lvReports.SelectedItems.Count > 0 && lvReports.SelectedItems[0].Tag == "-1")
                {
                    string[] sRBuilderUrlArr = sRBuilderUrl.ToString().Split('/');
                    string sLoginURL = sRBuilderUrlArr[sRBuilderUrlArr.Length - 1];
                    string sRURL = sRBuilderUrlArr[sRBuilderUrlArr.Length - 2];
                    string sReplacementURL = Regex.Replace(sRBuilderUrl, sLoginURL, "ReportViewer.aspx", RegexOptions.IgnoreCase);
                    sReplacementURL = Regex.Replace(sReplacementURL, sRURL, "Pages", RegexOptions.IgnoreCase);
                    sReplacementURL = sReplacementURL + "?%2f" + lvReports.SelectedItems[0].SubItems[1].Text.Remove(0, 1);
                    Process.Start(sReplacementURL);
                }
                else
                {
                    OpenReport(0);
                }

            }
            catch (Exception ex)
            {
                // Errors from the navigation-bar handlers are shown to the user but not logged.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);               
            }
        }

        private void nbiOpenWith_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Same open-with path as the context menu. lvReports_SelectedIndexChanged disables
                // this item when the first selected item is a Reporting Services report.
                OpenReport(1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void nbiEdit_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {

                // Same routing as cmnuEdit_Click: the builder URL for Reporting Services items and
                // ManageSingleView for the rest.
                if (lvReports.SelectedItems.Count > 0 && lvReports.SelectedItems[0].Tag == "-1")
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    string sFinalURL = string.Empty;

                    if (lvReports.SelectedItems.Count.Equals(0)) MessageBox.Show(MsgManager.GetMessage("M_17173"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (lvReports.SelectedItems.Count > 1) MessageBox.Show(MsgManager.GetMessage("M_17174"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);


                    if (lvReports.Items.Count > 0 && lvReports.SelectedItems.Count.Equals(1))
                    {
                        sFinalURL = string.Format("{0}?{1}", sRBuilderUrl, lvReports.SelectedItems[0].SubItems[1].Text);

                        Process.Start(sFinalURL);
                    }

                }
                else
                {
                    ManageSingleView();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Creates desktop shortcuts for the selected reports.
        /// </summary>
        private void CreateShortCut()
        {
            string[] sSQLs = new string[1];
            string sDesc = string.Empty;
            string sName = string.Empty;
            string[] sMessage = new string[1];
            string sErrMsg = string.Empty;
            try
            {


                // Adds one desktop shortcut row per selected item, one statement at a time. The
                // first failure stops the loop, and the shortcuts already inserted remain.
                if (lvReports.SelectedItems.Count > 0)
                {
                    for (int iCtr = 0; iCtr <= lvReports.SelectedItems.Count - 1; iCtr++)
                    {
                        if (lvReports.SelectedItems[iCtr].Tag != null)
                        {
                            // Convert.ToInt32 of the Tag, so iViewID always has a value here and
                            // the HasValue test below passes.
                            iViewID = Convert.ToInt32(lvReports.SelectedItems[iCtr].Tag.ToString());
                            sDesc = "Shortcut to " + lvReports.SelectedItems[iCtr].Text.ToString();
                            sName = lvReports.SelectedItems[iCtr].Text.ToString();

                            if (iViewID.HasValue)
                            {

                                // The login, the report name and the "Shortcut to" text pass
                                // through CompileSQL before being put inside N'' literals. The
                                // object type comes from the CRYSTAL_REPORT enum value.
                                sSQLs[0] = "INSERT INTO SHORTCUTS (LOGIN_NAME,OBJECT,OBJECT_ID,SHORTCUT_NAME,SHORTCUT_DESCR,SHORTCUT_TYPE) "

                                     + "VALUES( N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "',"
                                     + (int)Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT + ","
                                     + iViewID + ", N'"
                                     + oTools.CompileSQL(sDesc.ToString()) + "', N'"
                                     + oTools.CompileSQL(sName.ToString()) + "',"
                                     + "2"
                                     + " )";



                                // A negative result is treated as failure. sMessage is sized for
                                // the single statement.
                                if (oTools.ExecuteSQL(oTools.Native, sSQLs, ref sMessage, ref sErrMsg) < 0)
                                {
                                    // The duplicate error is recognised by its exact text,
                                    // including the leading newline, and is turned into a message
                                    // that names the report.
                                    if (sErrMsg == "\nSpecified value is already existing. Please enter a new value and try again.")
                                    {
                                        throw new ApplicationException("Shortcut for Report " + sName + " is already existing in the Desktop.");
                                    }
                                    throw new ApplicationException(sErrMsg);
                                }
                                // Refreshes the explorer view after each successful insert so the
                                // new shortcut shows up.
                                Shared.UIOperations.ExplorerViewOperations(Shared.UIOperations.ExpViewOprTypes.RefreshView);
                            }
                        }
                    }
                }
                else
                {
                    // Nothing selected: the catch shows and logs the message.
                    throw new Exception(MsgManager.GetMessage("M_17641"));
                }



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "CreateShortCut ", this.Name, " Reports");
                }
                catch
                {
                }
            }
            finally
            {
                sSQLs = null;
                sMessage = null;
            }
        }

        private void nbiCreateShorcut_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CreateShortCut();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "nbiCreateShorcut_LinkClicked", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void nbiDelete_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // The selection is checked here as well as inside DeleteView, so an empty
                // selection produces this message first.
                if (lvReports.SelectedItems.Count > 0)
                {
                    DeleteView();
                }
                else
                {
                    throw new Exception("Please select one report.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "CustomeReports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Deletes the selected Report.
        /// </summary>
        public void DeleteView()
        {
            Nullable<int> iReportId;
            iReportId = null;
            DataSet ds = new DataSet();
            CSecurity oCsecurity = new CSecurity(ref oTools);
            bool bAllow = false;
            string sErrMsg = string.Empty;
            string[] sSQLs = new string[1];
            string[] sSQLs1 = new string[6];
            string[] sMessage = new string[5];
            DataRow dr = null;
            int iAdminAccess = 0;  // 0 = standard user , 1 = report admin
            int iAccess = -1;
            string sErrorMsg = string.Empty;
            WSecurity.Tools oTool = new WSecurity.Tools(ref oTools);
            string sReportName = string.Empty;
            try
            {
                // Deletes only the first selected item, even when several are selected.
                if (lvReports.SelectedItems.Count > 0)
                {
                    if (lvReports.SelectedItems[0].Tag != null && lvReports.SelectedItems[0].Tag.ToString() != string.Empty)
                    {
                        sReportName = lvReports.SelectedItems[0].Text;
                        iReportId = Convert.ToInt32(lvReports.SelectedItems[0].Tag.ToString());
                        if (iReportId.HasValue)
                        {
                            // Finds the cached row now so it can be removed from the table once
                            // the database deletes succeed.
                            dr = oDsReportView.Tables[0].Rows.Find(iReportId);
                            //START CODE FOR CHECK SECURITY DELETE CRITERIA

                            sSQLs[0] = "*,SELECT RCV.MODE,RCV.CREATED_BY,REPORT_CAT_ID " +
                                        " FROM  REPORT_CONFIG_VIEW RCV " +
                                        "WHERE RCV.VIEW_ID=" + iReportId;
                            // Reads the owner and the category id of the report being deleted.
                            if (oTools.GetData(oTools.Native, sSQLs, ref ds, ref sErrMsg) > 0)
                            {
                                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    // select administrative role for login 
                                    iAdminAccess = oTool.GetAdminAccess(oTools.LoginName, ref sErrorMsg);   // 0 = standard user , 1 = report admin
                                    // Only the creator, or a login whose GetAdminAccess result is
                                    // 1 or more, may go on. Everyone else gets a warning and the
                                    // method returns.
                                    if (oTools.LoginName != ds.Tables[0].Rows[0]["CREATED_BY"].ToString() && iAdminAccess < 1)
                                    {
                                        MessageBox.Show(MsgManager.GetMessage("M_9194"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    // Even the creator also needs the module-wide Delete right.
                                    bAllow = oCsecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT,
                                    -1, oTools.LoginName, CSecurity.SecurityAccess.Delete, ref sErrMsg);
                                    if (!bAllow)
                                    {
                                        if (sErrMsg.Trim().Length > 0) MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    // The category id decides which dependent tables are cleared
                                    // below. A value that does not parse gives 0.
                                    int.TryParse(ds.Tables[0].Rows[0]["REPORT_CAT_ID"].ToString(), out iAccess);
                                }
                            }

                            //END CODE FOR CHECK SECURITY DELETE CRITERIA
                            string sMessageDialog = string.Empty;
                            // The confirmation text names the report, and only the answer No
                            // cancels.
                            if (lvReports.SelectedItems[0].Text.Length > 0) sMessageDialog = "Do you want to delete the selected report '" + lvReports.SelectedItems[0].Text + "' ?";
                            if (MessageBox.Show(sMessageDialog, oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                            // The statements go to ExecuteSQL together. Slot 0 removes the
                            // configuration, slot 1 the shortcuts to it, slot 2 its dependent
                            // rows, and slot 5 its recent entries.
                            sSQLs1[0] = "DELETE FROM REPORT_CONFIG_VIEW WHERE  VIEW_ID=" + iReportId;
                            sSQLs1[1] = "DELETE FROM SHORTCUTS WHERE OBJECT = " + (int)Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT + " AND OBJECT_ID=" + iReportId;
                            // Category 6 clears the generated-report details and the per-user and
                            // per-group view lists in slots 2 to 4. Other categories clear
                            // REPORT_PARAMETERS in slot 2 and leave slots 3 and 4 null.
                            if (iAccess != 6)
                            {
                             sSQLs1[2] = "DELETE FROM REPORT_PARAMETERS WHERE  VIEW_ID=" + iReportId;
                            }
                            else
                            {
                                sSQLs1[2] = "DELETE FROM SPR_GEN_REPORT_DTLS WHERE  CONFIG_REPORT_ID=" + iReportId;
                                sSQLs1[3] = "DELETE FROM REPORT_VIEW_USERS WHERE VIEW_ID=" + iReportId;
                                sSQLs1[4] = "DELETE FROM REPORT_VIEW_GROUPS WHERE VIEW_ID=" + iReportId;
                            }
                            // Recent entries are matched by report name, not by id, so any other
                            // recent entry with the same name is removed as well.
                            sSQLs1[5] = "IF ((SELECT COUNT(ID) FROM RECENT_REPORTS WHERE RECENT_NAME =  N'" + oTools.CompileSQL(sReportName) + "') > 0) " +
                                        "BEGIN  " +
                                        "DELETE FROM RECENT_REPORTS WHERE  RECENT_NAME =  N'" + oTools.CompileSQL(sReportName) + "' " +
                                        "END";
                            // A negative result throws, and the local table and the list stay
                            // unchanged.
                            if (oTools.ExecuteSQL(oTools.Native, sSQLs1, ref sMessage, ref sErrMsg) < 0)
                            {
                                throw new Exception(sErrMsg);
                            }
                            // Removes the cached row and commits the change, so the refill below
                            // no longer shows the deleted report.
                            oDsReportView.Tables[0].Rows.Remove(dr);
                            oDsReportView.Tables[0].AcceptChanges();
                            FillListView(oDsReportView, iLastSelGroup);
                            lvReports.Refresh();
                            lvReports.Focus();
                            // FillRecent only appends, so the old links are cleared first to avoid
                            // listing each recent entry twice.
                            nbgRecentRpts.ItemLinks.Clear();
                            FillRecent();
                            navBCCustomRep.Refresh();
                            MessageBox.Show("Report deleted successfully", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Refreshes the explorer view after the success message, since
                            // shortcuts to this report were deleted.
                            Shared.UIOperations.ExplorerViewOperations(Shared.UIOperations.ExpViewOprTypes.RefreshView);
                        }
                    }
                }
                else
                {
                    throw new Exception("Please select one report.");
                }
            }
            catch (Exception ex)
            {
                // DeleteView shows errors but does not log them. The calling handlers log only
                // what escapes it.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                sSQLs = null;
                sSQLs1 = null;
                sMessage = null;
                oCsecurity = null;
            }


        }

        private void cmnuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvReports.SelectedItems.Count > 0)
                {
                    DeleteView();
                }
                else
                {
                    throw new Exception("Please select one report.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "CustomeReports");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// To Fill recent Reports
        /// </summary>
        public void FillRecent()
        {
            // Builds one navigation item per recent entry of this login and wires each one to
            // navBItemRecentItems_LinkClicked.
            string[] sstrReports = new string[1];
            DataSet recentReports = new DataSet();
            DevExpress.XtraNavBar.NavBarItem navItemRecentItems;
            string sErrorMsg = string.Empty;
            try
            {
                // Newest first, because of ORDER BY ID DESC.
                sstrReports[0] = "*,SELECT ID ,RECENT_NAME,REPORT_TYPE,TYPE FROM RECENT_REPORTS WHERE CREATED_BY= N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "' ORDER BY ID DESC";
                // A failed query throws, and the catch turns the error into a warning box.
                if (oTools.GetData(oTools.Native, sstrReports, ref recentReports, ref sErrorMsg) <= 0)
                {
                    throw new Exception(sErrorMsg);
                }
                if (recentReports != null && recentReports.Tables.Count > 0 && recentReports.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in recentReports.Tables[0].Rows)
                    {
                        // Each item is registered with the control and linked into the recent
                        // group. DeleteView clears only the group's links.
                        navItemRecentItems = new DevExpress.XtraNavBar.NavBarItem();
                        this.navBCCustomRep.Items.Add(navItemRecentItems);
                        this.nbgRecentRpts.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navItemRecentItems)});
                        navItemRecentItems.Caption = dr["RECENT_NAME"].ToString();
                        // The RECENT_REPORTS id is stored as a string and read back by the click
                        // handler.
                        navItemRecentItems.Tag = dr["ID"].ToString();
                        // Index 6 in imgRecent is the custom report icon.
                        navItemRecentItems.SmallImageIndex = 6;    
                        // All recent items share one handler, which tells them apart by Tag and
                        // Caption.
                        navItemRecentItems.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(navBItemRecentItems_LinkClicked);
                    }
                }

            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                sstrReports = null;
                recentReports = null;
            }
        }

        /// <summary>
        /// Event handler for the Click event of the Recent Report Bar item.
        /// </summary>
        /// <param name="sender">Reference of an object that fires the event</param>
        /// <param name="e">Link event arguments</param>
        private void navBItemRecentItems_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Parses the RECENT_REPORTS id stored in the item's Tag by FillRecent.
            int iId = Convert.ToInt32(e.Link.Item.Tag.ToString());
            string[] sSQLs = new string[2];
            string[] sMessage = new string[1];
            DataSet ds = new DataSet();
            int iFileId = -1;
            int iRepFlag = -1;
            int iRetVal = -1;
            string sErrMessage = string.Empty;
            DataSet dsViewers = new DataSet();
            DataSet dsViewers2 = new DataSet();
            string sFnNameWithDatetime = string.Empty;
            string sFullFilePath = string.Empty;
            string sViewName = string.Empty;
            string[] sSQLsOrgFile = new string[1];
            Utilities.DocumentTools oRdtools = new Utilities.DocumentTools(ref oTools);
            FileManager.FileManager oFileManager = new FileManager.FileManager(ref oTools);
            DataSet oDsServerFilePath = null;
            DataSet dsFileDetails = new DataSet();
            try
            {
                // One call returns two tables. Table 0 holds the stored file id and report type of
                // the recent entry. Table 1 holds the configuration whose name equals the item's
                // caption, which gives the origin and view id.
                sSQLs[0] = "*,SELECT FILE_ID,REPORT_TYPE from RECENT_REPORTS where ID=" + iId;
                sSQLs[1] = "*,SELECT VIEW_ID,REPORT_ORGIN,VIEW_NAME from REPORT_CONFIG_VIEW WHERE VIEW_NAME= N'" + oTools.CompileSQL(e.Link.Item.Caption.ToString()) + "'";
                if (oTools.GetData(oTools.Native, sSQLs, ref ds, ref sErrMessage) > 0)
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // A recent entry with no stored file returns without a message.
                        if (ds.Tables[0].Rows[0]["FILE_ID"] == null || ds.Tables[0].Rows[0]["FILE_ID"].ToString().Equals(string.Empty)) return;
                        iFileId = Convert.ToInt32(ds.Tables[0].Rows[0]["FILE_ID"].ToString());

                        // The original file name supplies the extension used to choose a viewer,
                        // and the cache file name for native viewers.
                        sSQLsOrgFile[0] = "*,SELECT FILE_ID,ORIGINAL_F_NAME from FILE_INDEX where FILE_ID=" + iFileId;

                        if (oTools.GetData(oTools.Native, sSQLsOrgFile, ref dsFileDetails, ref sErrMessage) > 0)
                        {
                            if (dsFileDetails != null && dsFileDetails.Tables.Count > 0 && dsFileDetails.Tables[0].Rows.Count > 0)
                            {

                                if (!dsFileDetails.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString().Equals(string.Empty))
                                    sFnNameWithDatetime = dsFileDetails.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString();

                            }
                        }

                        // A non-empty REPORT_TYPE marks a stored result set to be shown in a form.
                        // An empty one marks a document to open in a viewer.
                        if (!ds.Tables[0].Rows[0]["REPORT_TYPE"].ToString().Equals(string.Empty)) iRepFlag = Convert.ToInt32(ds.Tables[0].Rows[0]["REPORT_TYPE"].ToString());
                        // sViewName is read only when a matching configuration exists.
                        if (ds.Tables[1].Rows.Count > 0) sViewName = ds.Tables[1].Rows[0]["VIEW_NAME"].ToString();

                        // Every file this handler copies goes into the Cache folder under the
                        // local user application data path.
                        string sCachePath = oTools.LocalUserAppDataPath + "\\Cache";
                        if (iRepFlag != -1)
                        {
                            sFullFilePath = sCachePath + "\\RecentReport.xml";
                            // The previous copy is deleted first, so the next read cannot pick up
                            // a stale file.
                            if (File.Exists(sFullFilePath))
                                File.Delete(sFullFilePath);
                            // Copy_File takes the target path by ref and signals success with 1.
                            // Anything else throws with its message.
                            iRetVal = oRdtools.Copy_File(iFileId, ref sFullFilePath, ref sErrMessage);
                            if (iRetVal != 1)
                            {
                                throw new Exception(sErrMessage);
                            }
                            // The stored file is XML that loads into a DataSet, and AcceptChanges
                            // marks its rows as unchanged.
                            dsViewers2.ReadXml(sFullFilePath);
                            dsViewers2.AcceptChanges();
                            int iViewerOrigin = -1;
                            int iReportId = 0;
                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                // Origin and view id stay at -1 and 0 when no configuration has
                                // the caption's name. Those defaults select the search-results
                                // form.
                                Int32.TryParse(ds.Tables[1].Rows[0]["REPORT_ORGIN"].ToString(), out iViewerOrigin);
                                Int32.TryParse(ds.Tables[1].Rows[0]["VIEW_ID"].ToString(), out iReportId);
                            }
                            // Reports whose origin is Hybrid open in the hybrid viewer together
                            // with their view id.
                            if (iViewerOrigin == (int)Shared.Reports.ReportOriginTypes.Hybrid)
                            {
                                frmShowHybridRpt oFrmHybrid = new frmShowHybridRpt(ref oTools, dsViewers2, iReportId);
                                oFrmHybrid.ShowDialog();
                            }
                            else
                            {                            
                                // Every other origin shows the data in the search-results form
                                // with the stored report type.
                                frmSearchresults oFrmHybrid = new frmSearchresults(dsViewers2, ref oTools, true,iRepFlag);
                                oFrmHybrid.ShowDialog();
                            }
                        }

                        else
                        {
                            Shared.Enumerators.ControlSettings.ViewerSettings eVWApplicationType;
                            eVWApplicationType = Shared.Enumerators.ControlSettings.ViewerSettings.NativeApplication;
                            // The viewer is chosen from the extension of the original name, for
                            // example ".pdf". Without a name the extension is empty.
                            iRetVal = oFileManager.GetViewer(Path.GetExtension(sFnNameWithDatetime), Shared.Enumerators.ControlSettings.ViewMode.ViewOnly, ref eVWApplicationType, ref sErrMessage);

                            if (iRetVal == -1)
                            {
                                throw new Exception(sErrMessage);
                            }

                            // The AutoVue viewer setting first asks which server holds the file,
                            // then opens it from there.
                            if (eVWApplicationType == Shared.Enumerators.ControlSettings.ViewerSettings.AutoVue)// Get Autovue Data for Viewing the document
                            {
                                int iServerId = -1;
                                oDsServerFilePath = new DataSet();
                                dsViewers = new DataSet();
                                try
                                {

                                    if ((dsViewers == null) || (dsViewers.Tables.Count == 0) || (!dsViewers.Tables[0].Columns.Contains("FILE_ID")))
                                    {
                                        dsViewers = new DataSet();
                                        dsViewers.Tables.Add("Table 0");
                                        dsViewers.Tables[0].Columns.Add("FILE_ID", typeof(int));
                                        dsViewers.Tables[0].Columns.Add("ORIGINAL_F_NAME", typeof(string));
                                    }

                                    // Builds the one-row FILE_ID and ORIGINAL_F_NAME table that
                                    // GetFileAvilableServer reads.
                                    DataRow drNew = dsViewers.Tables[0].NewRow();

                                    drNew["FILE_ID"] = iFileId;
                                    drNew["ORIGINAL_F_NAME"] = sFnNameWithDatetime;


                                    dsViewers.Tables[0].Rows.Add(drNew);
                                    dsViewers.AcceptChanges();

                                    // Fills the server file paths and the server id. A result
                                    // below 1 shows any message and stops.
                                    iRetVal = oFileManager.GetFileAvilableServer(dsViewers, ref oDsServerFilePath, ref iServerId, ref sErrMessage);

                                    if (iRetVal < 1)
                                    {
                                        if (sErrMessage != string.Empty)
                                        {
                                            MessageBox.Show(oTools.GetMessage(sErrMessage, 711035, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                        return;
                                    }

                                    // An empty path table also stops the view, with a fixed
                                    // message.
                                    if (oDsServerFilePath == null || oDsServerFilePath.Tables.Count == 0 || oDsServerFilePath.Tables[0].Rows.Count == 0)
                                    {
                                        iRetVal = -1;
                                        MessageBox.Show(oTools.GetMessage("Failed to get file replication status.", 711035, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }

                                    // The viewer receives the file id, the server id and the path
                                    // table found above.
                                    AutoVue.frmJview oFrmJviewrObj = new AutoVue.frmJview("surl", ref oTools);
                                    oFrmJviewrObj.ViewDocuments(iFileId, iServerId, oDsServerFilePath, ref sErrMessage);
                                    iRetVal = 1;
                                    return;
                                }

                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    try
                                    {
                                        oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " Document");
                                    }
                                    catch
                                    { }
                                    return;
                                }
                            }
                            else
                            {

                                // Viewer types without a case fall through the switch, and nothing
                                // opens.
                                switch (eVWApplicationType)
                                {
                                    case Shared.Enumerators.ControlSettings.ViewerSettings.ThirdPartyApplication:
                                    case Shared.Enumerators.ControlSettings.ViewerSettings.NativeApplication:
                                    case Shared.Enumerators.ControlSettings.ViewerSettings.NativeApplication_fromEDMA:
                                        {
                                            // Native and third-party viewers open a local copy
                                            // saved in the cache under the original file name, so
                                            // the file keeps its extension.
                                            sFullFilePath = sCachePath + "\\" + sFnNameWithDatetime;
                                            iRetVal = oRdtools.Copy_File(iFileId, ref sFullFilePath, ref sErrMessage);
                                            if (iRetVal != 1)
                                            {
                                                throw new Exception(sErrMessage);
                                            }

                                            // Tells DocumentTools which viewer type to use before
                                            // View is called.
                                            oRdtools.IsviewerSet = true;
                                            oRdtools.iUser_Viewer = (int)eVWApplicationType;
                                            iRetVal = oRdtools.View(sFullFilePath, ref sErrMessage);
                                            if (iRetVal != 1)
                                            {
                                                throw new Exception(sErrMessage);
                                            }
                                        }
                                        break;

                                    case Shared.Enumerators.ControlSettings.ViewerSettings.PDFViewer:
                                        {
                                            
                                            bool bAllowDownLoad = true;

                                            // The PDF viewer reads the file by id with download
                                            // allowed. A failure without a message stays silent.
                                            if (oRdtools.ViewinPDFViewer(iFileId, true, bAllowDownLoad, ref sErrMessage) != 1)
                                                if (sErrMessage.Length > 0)
                                                    throw new Exception(sErrMessage);
                                        }
                                        break;
                                } // end switch

                            }//End Else
                        }
                
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are shown, not logged. The finally block below drops the helper
                // references.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                sSQLs = null;
                sMessage = null;
                dsViewers = null;
                dsViewers2 = null;
                dsFileDetails = null;
                oRdtools = null;
                oDsServerFilePath = null;
                oFileManager = null;
            }
        }

        private void lvReports_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Reads the first selected item without checking the count. A double-click with no
                // selection throws, and the catch logs it.
                if (lvReports.SelectedItems[0].Tag == "-1")
                {
                    string[] sRBuilderUrlArr = sRBuilderUrl.ToString().Split('/');
                    string sLoginURL = sRBuilderUrlArr[sRBuilderUrlArr.Length - 1];
                    string sRURL = sRBuilderUrlArr[sRBuilderUrlArr.Length - 2];
                    string sReplacementURL = Regex.Replace(sRBuilderUrl, sLoginURL, "ReportViewer.aspx", RegexOptions.IgnoreCase);
                    sReplacementURL = Regex.Replace(sReplacementURL, sRURL, "Pages", RegexOptions.IgnoreCase);
                    sReplacementURL = sReplacementURL + "?%2f" + lvReports.SelectedItems[0].SubItems[1].Text.Remove(0, 1);
                    Process.Start(sReplacementURL);
                }
                else
                {
                    OpenReport(0);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmCreateShortcut_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void cmnuOrgin_Click(object sender, EventArgs e)
        {
            try
            {
                // Groups by origin text. Errors here are swallowed without a log.
                FillListView(oDsReportView, (int)GroupBy.Origin);
            }
            catch
            {

            }
        }

        private void nbiHelp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {            
            // Raises the shared help event on the tools object.
            this.oTools.ShowHelp_Event();
        }

        private void tsmDesktop_Click(object sender, EventArgs e)
        {
            try
            {
                // The Desktop item under Send To creates the same shortcut rows as the
                // navigation-bar link.
                CreateShortCut();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmCreateShortcut_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void tsmPFolder_Click(object sender, EventArgs e)
        {
            SendToPersonalFolder();
        }

        private void SendToPersonalFolder()
        {
            try
            {
                // Passes every selected report to the personal-folder chooser as OBJECT_ID and
                // OBJECT_NAME rows.
                if (lvReports.SelectedItems.Count > 0)
                {
                    DataRow oDr = null;
                    DataTable oObjTranTable = new DataTable();
                    oObjTranTable.Columns.Add("OBJECT_ID", typeof(int));
                    oObjTranTable.Columns.Add("OBJECT_NAME", typeof(string));

                    int[] iarrObjectId = new int[lvReports.SelectedItems.Count];
                    int iObjectId;

                    // Tags are converted with Convert.ToInt32, so Reporting Services items pass -1
                    // as their object id.
                    for (int iCtr = 0; iCtr < lvReports.SelectedItems.Count; iCtr++)
                    {
                        iViewID = Convert.ToInt32(lvReports.SelectedItems[iCtr].Tag.ToString());
                        iObjectId = Convert.ToInt32(iViewID);
                        iarrObjectId[iCtr] = iObjectId;
                        oDr = oObjTranTable.NewRow();
                        oDr["OBJECT_ID"] = iViewID;
                        try
                        {
                            oDr["OBJECT_NAME"] = lvReports.SelectedItems[iCtr].Text.ToString();
                        }
                        catch (Exception)
                        { }
                        oObjTranTable.Rows.Add(oDr);
                    }
                    DataSet dsReturn = new DataSet();
                    int iRetVal = -1;
                    string sErrorMsg = string.Empty;

                    Utilities.frmPersonalFolderList pvFrmPersonalFolderList = new Utilities.frmPersonalFolderList(ref oTools, oObjTranTable);
                    pvFrmPersonalFolderList.bWindowCallForSendToPersonalFolder = true;

                    pvFrmPersonalFolderList.getFolderType = (int)Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT;

                    // Loads this login's report folders first. The dialog is shown only when at
                    // least one folder exists.
                    iRetVal = pvFrmPersonalFolderList.GetPFolderList(ref dsReturn, ref sErrorMsg);
                    if (iRetVal == 1)
                    {
                        // With no folders, an information message replaces the dialog.
                        if (dsReturn == null || dsReturn.Tables.Count < 1 || dsReturn.Tables[0].Rows.Count < 1)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_4022"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        ((System.Windows.Forms.Form)pvFrmPersonalFolderList).ShowDialog();
                    }
                    else
                    {
                        // Any result other than 1 throws the chooser's error message.
                        throw new Exception(sErrorMsg);
                    }
                }
                else
                {
                    throw new Exception("Please select one report.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "CreateShortCut ", this.Name, " Reports");
                }
                catch
                {
                }
            }
        }

        private void nbiSendToPFolder_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SendToPersonalFolder();
        }

        private void nbiHideReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            HideReport();
        }

        private void nbiUnhideReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            UnhideReport();
        }

        private void tsmHideReport_Click(object sender, EventArgs e)
        {
            HideReport();
        }

        private void tsmUnhideReport_Click(object sender, EventArgs e)
        {
            UnhideReport();
        }
        /// <summary>
        /// Hide Report from Report Tree Safely
        /// </summary>
        private void HideReport()
        {
            int iRetVal = -1;
            int iCount = -1;
            string[] sSql = null;
            string[] sSqlMsg = null;
            string sErrMsg = string.Empty;
            string[] sTranData = null;
            DataSet dsrepexists = new DataSet();
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // Hides every selected report for this login.
                iCount = lvReports.SelectedItems.Count;
                if (iCount == 0)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_8096"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // One INSERT per selected item. Three selected reports give three statements run
                // in one ExecuteSQL call.
                sSql = new string[iCount];
                sSqlMsg = new string[iCount];
                sTranData = new string[iCount];

                for (int iRows = 0; iRows < iCount; iRows++)
                {
                    iViewID = Convert.ToInt32(lvReports.SelectedItems[iRows].Tag);
                    sTranData[iRows] = lvReports.SelectedItems[iRows].Text.ToString();
                    // Each statement pairs the view id with the login name passed through
                    // CompileSQL.
                    sSql[iRows] = "INSERT INTO REPORT_HIDDEN (REPORT_ID, LOGIN_NAME) VALUES (" + iViewID +
                                       ", N'" + oTools.CompileSQL(oTools.LoginName) + "')";
                }
                iRetVal = oTools.ExecuteSQL(oTools.Native, sSql, ref sSqlMsg, ref sErrMsg);
                // Only -1 counts as failure here.
                if (iRetVal != -1)
                {
                    // Reloads from the database, so the NOT EXISTS filter in LoadReportViews drops
                    // the hidden reports and the grouping resets to Category.
                    LoadReportViews();//To update Treview
                }
                else
                {
                    throw new Exception(sErrMsg);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.Message, oTools.LoginName, "HideReport", "frmReportMainUI", "Reports");
                }
                catch
                { }
            }
        }

        private void nbiUnhideReports_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            UnhideReport();
        }

        private void tsmUnhide_Click(object sender, EventArgs e)
        {
            UnhideReport();
        }
        /// <summary>
        /// UnHide Report
        /// </summary>
        private void UnhideReport()
        {
            int iRetVal = -1;
            int iCount = -1;
            try
            {

                // The dialog opens only when this login has something hidden. Otherwise an
                // information message is shown.
                iRetVal = IsReportHidden();
                if (iRetVal == 1)
                {
                    frmUnhideReports frmUnhide = new frmUnhideReports(ref oTools);
                    frmUnhide.ShowDialog();
                    // The dialog reports 1 when it unhid something, and only then is the list
                    // reloaded.
                    iRetVal = frmUnhide.OperationPerformed;
                    if (iRetVal == 1)
                    {
                        LoadReportViews(); //Refresh Treeview to show unhidden Reports
                    }
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_8100"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.Message.ToString(), oTools.ApplicationName, "UnhideReport", "frmReportMainUI", "Reports");
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Determines whether Report is Hidden or not
        /// </summary>
        /// <returns>Returns 1 if Report is hidden else returns -1</returns>
        private int IsReportHidden()
        {
            int iRetVal = -1;
            string[] sSqlFetch = new string[1];
            string sErrMsg = string.Empty;
            DataSet oDsHiddenReport = new DataSet();
            try
            {
                // Any REPORT_HIDDEN row for this login counts as hidden.
                sSqlFetch[0] = @"*, SELECT *FROM REPORT_HIDDEN WHERE LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) + "'";
                iRetVal = oTools.GetData(oTools.Native, sSqlFetch, ref oDsHiddenReport, ref sErrMsg);
                if (iRetVal != -1)
                {
                    if (oDsHiddenReport != null && oDsHiddenReport.Tables.Count > 0 && oDsHiddenReport.Tables[0].Rows.Count > 0)
                    {
                        // Returns 1 as soon as at least one row exists. Failure or no rows both
                        // give -1, so callers cannot tell them apart.
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), oTools.LoginName, "FillGrid", "frnUnhideReports", "Reports");
                }
                catch
                { }
                return -1;

            }

        }

        private void nbiConfigureSSRSReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Opens the Reporting Services configuration dialog. The list is not refilled
                // afterwards.
                frmConfigureSSRSReport oFrmConSSRSRpt = new frmConfigureSSRSReport(ref this.oTools);
                oFrmConSSRSRpt.ShowDialog();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), oTools.LoginName, "nbiConfigureSSRSReport_LinkClicked", "frmReportMainUI", "Reports");
                }
                catch
                { }
            }
        }

        private void cmnuReports_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Runs each time the context menu opens, so its items follow the current
                // selection. Only the first selected item decides which menu is shown.
                if (lvReports.SelectedItems != null && lvReports.SelectedItems.Count > 0 && lvReports.SelectedItems[0].Tag == "-1")
                {
                    bool bAllow = false;
                    bool bAllow1 = false;
                    string sErrorMsg = string.Empty;
                    // Both rights are read on every opening, so a permission change takes effect
                    // on the next right-click.
                    CSecurity oCSecurity = new CSecurity(ref oTools);

                    bAllow = oCSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT,
                            -1, oTools.LoginName, CSecurity.SecurityAccess.Modify, ref sErrorMsg);

                    bAllow1 = oCSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT,
                            -1, oTools.LoginName, CSecurity.SecurityAccess.ViewExecute, ref sErrorMsg);

                    // Commands that need a configuration row are hidden for Reporting Services
                    // items, leaving only Open and Edit.
                    tsmConfigureNew.Visible = false;
                    tsmOpenWith.Visible = false;
                    tsmSendTo.Visible = false;
                    tsmHideReport.Visible = false;
                    tsmUnhideReport.Visible = false;
                    groupToolStripMenuItem.Visible = false;
                    cmnuDelete.Visible = false;
                    tsmOpen.Visible = true;
                    cmnuEdit.Visible = true;
                    // Open follows the ViewExecute right and Edit follows the Modify right.
                    if (!bAllow1)
                    {
                        tsmOpen.Enabled = false;
                    }
                    else
                    {
                        tsmOpen.Enabled = true;
                    }
                    if (!bAllow)
                    {
                        cmnuEdit.Enabled = false;
                    }
                    else
                    {
                        cmnuEdit.Enabled = true;
                    }
                }
                else
                {
                    // Every other selection, or none, shows and enables the full menu again.
                    tsmConfigureNew.Visible = true;
                    tsmOpen.Visible = true;
                    tsmOpenWith.Visible = true;
                    tsmSendTo.Visible = true;
                    tsmHideReport.Visible = true;
                    tsmUnhideReport.Visible = true;
                    groupToolStripMenuItem.Visible = true;
                    cmnuDelete.Visible = true;
                    cmnuEdit.Visible = true;
                    tsmOpen.Enabled = true;
                    cmnuEdit.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), oTools.LoginName, "cmnuReports_Opening", "frmReportMainUI", "Reports");
                }
                catch { }
            }
        }

        private void lvReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirrors cmnuReports_Opening for the navigation-bar items, judging only by the
                // first selected item.
                if (lvReports.SelectedItems.Count > 0 && lvReports.SelectedItems[0].Tag == "-1")
                {
                    bool bAllow = false;
                    bool bAllow1 = false;
                    string sErrorMsg = string.Empty;
                    CSecurity oCSecurity = new CSecurity(ref oTools);
                  
                    bAllow = oCSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT,
                            -1, oTools.LoginName, CSecurity.SecurityAccess.Modify, ref sErrorMsg);

                    bAllow1 = oCSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT,
                            -1, oTools.LoginName, CSecurity.SecurityAccess.ViewExecute, ref sErrorMsg);
                    // Items that need a configuration row are disabled while a Reporting Services
                    // report is first in the selection.
                    nbiConfigureNew.Enabled = false;
                    nbiOpenWith.Enabled = false;
                    nbiSendToPFolder.Enabled = false;
                    nbiUnhideReport.Enabled = false;
                    nbiHideReport.Enabled = false;
                    nbiDelete.Enabled = false;
                    nbiCreateShorcut.Enabled = false;
                    if (!bAllow1)
                    {
                        nbiOpen.Enabled = false;
                    }
                    else
                    {
                        nbiOpen.Enabled = true;
                    }
                    if (!bAllow)
                    {
                        nbiEdit.Enabled = false;
                    }
                    else
                    {
                        nbiEdit.Enabled = true;
                    }
                }
                else
                {
                    // Leaving a Reporting Services selection enables every item again.
                    nbiConfigureNew.Enabled = true;
                    nbiOpenWith.Enabled = true;
                    nbiSendToPFolder.Enabled = true;
                    nbiUnhideReport.Enabled = true;
                    nbiHideReport.Enabled = true;
                    nbiDelete.Enabled = true;
                    nbiCreateShorcut.Enabled = true;
                    nbiOpen.Enabled = true;
                    nbiEdit.Enabled = true;
                    nbiConfigureNew.Enabled = true;
                    nbiConfigureSSRSReport.Enabled = true;
                }
            }
            catch(Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), oTools.LoginName, "lvReports_SelectedIndexChanged", "frmReportMainUI", "Reports");
                }
                catch { }
            }
            }

        private void tsmHomepageWeb_Click(object sender, EventArgs e)
        {
            string[] sSQLs = new string[1];
            int iSelViewId = -1;
            string sErrMessage = string.Empty;
            DataSet dsDetails = new DataSet();
            StringBuilder oSQLCommand = new StringBuilder();
            try
            {
                // Several selected items are refused. No selection makes the index below throw,
                // and the catch logs it.
                if (lvReports.SelectedItems.Count > 1)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_17174"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A Tag that does not parse leaves iSelViewId at 0, so the queries find nothing
                // for that report.
                int.TryParse(lvReports.SelectedItems[0].Tag.ToString(), out iSelViewId);

                // The first query returns, as table 0, the users who have a shortcut to this
                // report, with their user names.
                oSQLCommand.Append(string.Format("*,SELECT OBJECT_ID,S.LOGIN_NAME,UM.USER_NAME \r\n                                          FROM SHORTCUTS S\r\n                                          INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME=S.LOGIN_NAME\r\n                                          WHERE OBJECT_ID={0} AND OBJECT={1};", iSelViewId, (int)Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT));

                // The second query, in the same batch, returns as table 1 the groups that have a
                // group shortcut to the report.
                oSQLCommand.Append(string.Format("\r\n                                          SELECT OBJECT_ID,S.GROUP_CODE,UGM.GROUP_DESC \r\n                                          FROM SHORTCUTS_GROUP S\r\n                                          INNER JOIN USER_GROUP_MSTR UGM ON UGM.GROUP_CODE=S.GROUP_CODE\r\n                                          WHERE OBJECT_ID={0} AND OBJECT={1};", iSelViewId, (int)Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT));

                // The third query returns the report's own name and description as table 2.
                oSQLCommand.Append(string.Format("\r\n                                          SELECT VIEW_ID,VIEW_NAME,VIEW_DES \r\n                                          FROM REPORT_CONFIG_VIEW S\r\n                                           WHERE VIEW_ID={0};", iSelViewId));

                sSQLs[0] = oSQLCommand.ToString();
                // Only a negative result counts as failure here. Zero rows still open the dialog.
                if (oTools.GetData(oTools.Native, sSQLs, ref dsDetails, ref sErrMessage) < 0) throw new Exception(sErrMessage);
                // The dialog receives the three tables by ref and works on them directly.
                frmSearchSelectUserAndGroup oFRMSelectUserAndGroup = new frmSearchSelectUserAndGroup(ref oTools,ref dsDetails);
                                                                                           
                oFRMSelectUserAndGroup.ShowDialog();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), oTools.LoginName, "tsmHomepageWeb_Click", "frmReportMainUI", "Reports");
                }
                catch { }
            }
        }
        #endregion
    }
}

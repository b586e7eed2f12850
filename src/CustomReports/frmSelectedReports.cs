/*
 * Lists the current user's saved report views for one report category, lets the user run,
 * configure, shortcut or delete the selected view, and lists recently generated reports that can
 * be reopened. iReportType picks the category, and EnableDisable and FillData must both run after
 * it changes: the first sets the title and category links, the second reloads the list and its
 * icon or list mode. Every per-view action parses the view id from the selected ListViewItem's
 * Tag, re-reads the view from the database and checks ownership or role rights before opening a
 * dialog. CheckRights keeps the menu and side-panel actions in step with the selected view.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Shared;
using WSecurity;
using NucleusEnumerators = Shared.NucleusEnumerators;

namespace Reports.CustomReports
{
    /// <summary>
    /// State lives in the fields below. oTools carries the login, database access and logging for
    /// every call. iReportType picks which views are listed: 0 project, 1 task, 2 document, 3
    /// resource, 4 additional and 5 time sheet, per the titles EnableDisable sets. The ListView
    /// items' Tags hold the VIEW_ID text that all per-view actions parse back to an int.
    /// </summary>
    public class frmSelectedReports : Form
    {
        /// <summary>
        /// Leaves oTools null and iReportType at -1. Every database and logging call goes through
        /// oTools, so it must be set before Load runs.
        /// </summary>
        public frmSelectedReports()
        {
            InitializeComponent();
        }


        /// <summary>
        /// iReportType stays -1, which matches no category, so EnableDisable leaves all six
        /// category links enabled and the designer title in place; sFrmName stays empty.
        /// </summary>
        public frmSelectedReports(ref Shared.Tools roTools)
        {
            InitializeComponent();
            this.oTools = roTools;
        }
        /// <summary>
        /// The ref arguments are copied into fields, so later changes this form makes are not seen
        /// by the caller. sFrmName is the title put back on the form when it closes.
        /// </summary>
        public frmSelectedReports(ref int riReportType, ref string rsFrmName, ref Shared.Tools roTools)
        {
            InitializeComponent();
            this.oTools = roTools;
            this.iReportType = riReportType;
            this.sFrmName = rsFrmName;

        }
        #region Variable Declaration
        /// <summary>
        /// Shared session object, handed to every dialog and helper this form opens.
        /// </summary>
        public Shared.Tools oTools = null;
        /// <summary>
        /// Current category. The category link handlers set it and then call EnableDisable and
        /// FillData, in that order.
        /// </summary>
        public int iReportType = -1;
        /// <summary>
        /// Title restored in FormClosing, because EnableDisable overwrites Text with the category
        /// title.
        /// </summary>
        public string sFrmName = string.Empty;
        /// <summary>
        /// Id of the view last acted on. Open, OpenWith and ManageSingleView set it from the
        /// selected item's Tag, and frmVariableParameter receives it by ref.
        /// </summary>
        int? iViewID = null;
        bool bIsOpenWith = false;
        bool bIsFromRecentRep = false;
        /// <summary>
        /// Set to true by Open and false by OpenWith. It reaches frmSelectedReportCriteria by ref
        /// on both paths, but reaches frmVariableParameter only on the Open path.
        /// </summary>
        bool bIsOpen = false;
        /// <summary>
        /// Cached child forms. The Show methods reuse a reference only when it is set and not
        /// disposed; otherwise they build a new form.
        /// </summary>
        frmExpiditingNewRpt oReports;
        frmOperationLogReport oOperationLog = null;
        frmUserLogReport oUserLog = null;
        #endregion

        #region Methods
     
        /// <summary>
        /// Sets the form title and the enabled links from the login's admin status and iReportType.
        /// Exactly one category link is disabled: the one for the category already shown, whose
        /// title replaces Text. For example, iReportType 3 disables navBItemResourceRep and titles
        /// the form "Resource Based Reports". A value outside 0 to 5 leaves all six links enabled
        /// and the title unchanged. Exceptions are shown in a message box, not logged.
        /// </summary>
        private void EnableDisable()
        {
            string sMessage = string.Empty;
            try
            {
                // Assigning empty ContextMenu objects to the three read-only header text boxes
                // means a right click on them shows nothing instead of the standard edit menu.
                txtManageRepConfig.ContextMenu = new ContextMenu();
                txtConfigRep.ContextMenu = new ContextMenu();
                txtAvailRep.ContextMenu = new ContextMenu();


                // A return of 0 disables the user log, operation log and help links. Any other
                // return enables them.
                WSecurity.Tools oTool = new WSecurity.Tools(ref oTools);
                if (oTool.GetAdminAccess(oTools.LoginName, ref sMessage) == 0)
                {
                    navBItemULR.Enabled = false;
                    navBItemOLR.Enabled = false;
                    nbiHelp.Enabled = false;

                }
                else
                {
                    navBItemULR.Enabled = true;
                    navBItemOLR.Enabled = true;
                    nbiHelp.Enabled = true;

                }

                // Tag keeps the title from before this call; the new title is handed to
                // UIOperations.Rename at the end.
                this.Tag = this.Text;
                // The six checks are separate ifs rather than an else chain. At most one matches,
                // because each compares against a different constant.
                if (iReportType == 0)
                {
                    this.navBItemProjectRep.Enabled = false;
                    this.Text = "Project Based Reports";

                }
                else
                {
                    this.navBItemProjectRep.Enabled = true;
                }
                if (iReportType == 2)
                {
                    this.navBItemDocBasedRep.Enabled = false;
                    this.Text = "Document Based Reports";

                }
                else
                {
                    this.navBItemDocBasedRep.Enabled = true;
                }
                if (iReportType == 4)
                {
                    this.navBItemAddRep.Enabled = false;
                    this.Text = "Additional Reports";

                }
                else
                {
                    this.navBItemAddRep.Enabled = true;
                }
                if (iReportType == 3)
                {
                    this.navBItemResourceRep.Enabled = false;
                    this.Text = "Resource Based Reports";

                }
                else
                {
                    this.navBItemResourceRep.Enabled = true;
                }
                if (iReportType == 1)
                {
                    this.navBItemTaskBasedRep.Enabled = false;
                    this.Text = "Task Based Reports";

                }
                else
                {
                    this.navBItemTaskBasedRep.Enabled = true;
                }

                if (iReportType == 5)
                {
                    this.navBItemTimeShtRep.Enabled = false;
                    this.Text = "Time Sheet Based Reports";

                }
                else
                {
                    this.navBItemTimeShtRep.Enabled = true;
                }

                // Runs after all six checks, so it receives the category title, or the unchanged
                // title for an unknown type.
                UIOperations.Rename(this.Text, this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }
        /// <summary>
        /// Rebuilds the ListView from the database, then applies the user's saved icon or list mode
        /// for the current category. Items are cleared only when the view query succeeds, so a
        /// failed query keeps the previous list. Each item gets image 0 and its VIEW_ID as Tag
        /// text. Errors go to oTools.ErrorLog and are not shown to the user.
        /// </summary>
        private void FillData()
        {
            string[] sSQL = new string[2];
            DataSet oDataSet = new DataSet();
            string sMessage = string.Empty;
            string srViewName = string.Empty;
            int iResult = -1;
            try
            {
                // The first half of the UNION returns this report type's views with MODE 1. The
                // second half adds MODE 0 views only when CREATED_BY equals the upper-cased login,
                // so other users' MODE 0 views never appear. DISTINCT and UNION drop repeats,
                // because the join yields one row per REPORT_PARAMETERS row of a view. The login
                // passes through CompileSQL before it is put between the quotes.
                sSQL[0] = "*,SELECT DISTINCT RCV.VIEW_NAME,RCV.VIEW_ID " +
                    "FROM REPORT_CONFIG_VIEW RCV " +
                    " LEFT OUTER JOIN REPORT_PARAMETERS RP ON " +
                    " RP.VIEW_ID= RCV.VIEW_ID " +
                " WHERE RP.REPORT_TYPE=" + this.iReportType + " AND RCV.MODE=1 " +
                " UNION " +
                " SELECT DISTINCT RCV.VIEW_NAME,RCV.VIEW_ID " +
                "FROM REPORT_CONFIG_VIEW RCV " +
                " LEFT OUTER JOIN REPORT_PARAMETERS RP ON " +
                " RP.VIEW_ID= RCV.VIEW_ID " +
                " WHERE RP.REPORT_TYPE=" + this.iReportType + " AND RCV.MODE=0 AND RCV.CREATED_BY= N'" + oTools.CompileSQL(oTools.LoginName.ToString().ToUpper()) + "'";
                if (oTools.GetData(oTools.Native, sSQL, ref oDataSet, ref sMessage) > 0)
                {
                    if (oDataSet != null && oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
                    {
                        lVView.Clear();
                        foreach (DataRow oRow in oDataSet.Tables[0].Rows)
                        {

                            // Image index 0 refers to imgImagesReport32 and imgImagesReport16,
                            // which each hold one image.
                            System.Windows.Forms.ListViewItem Item = new
                                 System.Windows.Forms.ListViewItem(oRow["VIEW_NAME"].ToString(), 0);
                            this.lVView.Items.AddRange(new System.Windows.Forms.ListViewItem[] { Item });
                            // srViewName names the MESSAGE_SETTING column that stores this
                            // category's display mode. The mapping matches the switch in
                            // lnklblSwitchtoListView_LinkClicked, which writes the column read
                            // here.
                            if (iReportType == 0)
                            {
                                srViewName = "PROJECT_REPORT";
                            }
                            if (iReportType == 2)
                            {
                                srViewName = "DOC_REPORT";
                            }
                            if (iReportType == 4)
                            {
                                srViewName = "ADDITIONAL_REPORT";
                            }
                            if (iReportType == 1)
                            {
                                srViewName = "TASK_REPORT";
                            }
                            if (iReportType == 3)
                            {
                                srViewName = "RESOURCE_REPORT";
                            }
                            if (iReportType == 5)
                            {
                                srViewName = "TIMESHEET_REPORT";
                            }
                            this.lVView.LargeImageList = imgImagesReport32;
                            Item.StateImageIndex = 0;
                            // Open, OpenWith, ManageSingleView, CheckRights, DeleteView and
                            // CreateShortCut all parse this Tag with Convert.ToInt32, so it must
                            // stay the numeric VIEW_ID text.
                            Item.Tag = oRow["VIEW_ID"].ToString();

                        }


                    }
                    else
                    {
                        lVView.Clear();
                    }
                }

                int iViewType = 0;

                // sSQL[0] still holds the view query and the whole array goes to GetData, so the
                // setting arrives as the second table. That is why the value is read from
                // Tables[1] rather than Tables[0].
                sSQL[1] = "*,SELECT " + srViewName + " FROM MESSAGE_SETTING WHERE LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) + "'";
                iResult = oTools.GetData(oTools.Native, sSQL, ref oDataSet, ref sMessage);

                // Only a return of exactly 1 applies the saved mode; otherwise the list keeps
                // whatever View it had.
                if (iResult == 1)
                {
                    // TryParse leaves iViewType at 0 when the value is empty or not a number, so a
                    // missing setting gives the large-icon view. A stored 1 switches to List and
                    // sets the link to offer the icon view. Any other number leaves View
                    // unchanged.
                    Int32.TryParse(oDataSet.Tables[1].Rows[0][0].ToString(), out iViewType);
                    if (iViewType == 0)
                    {
                        this.lVView.View = View.LargeIcon;
                        lnklblSwitchtoListView.Text = "Switch to List View";
                    }
                    else if (iViewType == 1)
                    {
                        lVView.View = View.List;
                      
                            lnklblSwitchtoListView.Text = "Switch to Icon View";
                            
                    }

                    // Both image lists are assigned in every case, so a later switch to List
                    // already has the small images.
                    lVView.LargeImageList = imgImagesReport32;
                    this.lVView.SmallImageList = imgImagesReport16;

                }
            }
            catch (Exception objException)
            {
                oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "Reports");
            }
            finally
            {

            }
        }
        /// <summary>
        /// Runs the selected view. It reloads all parameter rows of the view, fills in the
        /// select-all case and checks that the user may run the view. It then opens one of two
        /// modal dialogs: frmSelectedReportCriteria when no parameter is marked IS_VARIABLE, or
        /// frmVariableParameter when at least one is. Failures, including the MODE 0 ownership
        /// refusal, are shown in a message box. A refused role check shows the security text, if
        /// there is any, and returns.
        /// </summary>
        public void Open()
        {
            string sMessage = string.Empty;
            string[] sSQL = new string[1];
            string sViewName = string.Empty;
            DataSet oDataSet = new DataSet();
            DataTable oDT;
            DataTable oDT1;
            // Set before anything else, so both dialogs below receive true through their ref
            // parameter.
            bIsOpen = true;
            CSecurity oTool = new CSecurity(ref oTools);

            bool bRetVal = false;
            try
            {
                if (this.lVView.SelectedItems.Count > 0)
                {
                    if (this.lVView.SelectedItems[0].Tag != null)
                    {
                        iViewID = Convert.ToInt32(this.lVView.SelectedItems[0].Tag.ToString());
                        if (iViewID.HasValue)
                        {
                            // One row per parameter of the view. The view columns VIEW_NAME, MODE,
                            // CREATED_BY and TEMPLATE_ID repeat on every row, so row 0 is used for
                            // them below. A SELECTED_VALUE stored as the text 'NULL' comes back as
                            // an empty string.
                            sSQL[0] = "*,SELECT RP.REPORT_TYPE,RP.PARM_ID,RP.SELECTED_ID, " +
                                "CASE WHEN RP.SELECTED_VALUE = 'NULL' THEN '' ELSE RP.SELECTED_VALUE END  AS  SELECTED_VALUE," +
                                "RP.IS_VARIABLE,RP.IS_SINGLE, RP.VIEW_ID,RCV.VIEW_NAME,RPD.PARM_NAME,RPD.SELECTION_TYPE,'' as SELECTION " +
                                " ,RCV.TEMPLATE_ID ,RCV.MODE,RCV.CREATED_BY,RP.IS_SELECT_ALL " +
                                "FROM REPORT_PARAMETERS RP " +
                                " LEFT OUTER JOIN RPT_PARM_DEF RPD ON " +
                                " RP.FIELD_ID=RPD.ID " +
                                " LEFT OUTER JOIN REPORT_CONFIG_VIEW RCV on RCV.VIEW_ID=RP.VIEW_ID " +
                                " WHERE RP.VIEW_ID=" + iViewID;

                            if (oTools.GetData(oTools.Native, sSQL, ref oDataSet, ref sMessage) > 0)
                            {
                                if (oDataSet != null && oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
                                {
                                    sViewName = oDataSet.Tables[0].Rows[0]["VIEW_NAME"].ToString();

                                    // Only parameter 1 takes part in select-all. When its
                                    // IS_SELECT_ALL is 1, SELECTED_ID is replaced by the list
                                    // Get_All_Projects returns, and AcceptChanges marks the edited
                                    // row as unchanged before a dialog gets the DataSet. A DBNull
                                    // flag leaves the stored SELECTED_ID as it is.
                                    DataRow[] oRows = oDataSet.Tables[0].Select("PARM_ID= " + 1);
                                    if (oRows != null && oRows.Length > 0)
                                    {
                                        if (oRows[0]["IS_SELECT_ALL"] != DBNull.Value)
                                        {
                                            if (Convert.ToInt32(oRows[0]["IS_SELECT_ALL"]) == 1)
                                            {
                                                string srPrjIDs = string.Empty;
                                                cCustomReports oCustom = new cCustomReports(ref oTools);
                                                // A return below 1 aborts the open and shows
                                                // sMessage.
                                                if (oCustom.Get_All_Projects(ref srPrjIDs, ref sMessage) < 1)
                                                {
                                                    throw new Exception(sMessage);
                                                }
                                                oRows[0]["SELECTED_ID"] = srPrjIDs;
                                                oDataSet.AcceptChanges();
                                            }
                                        }
                                    }

                                    // MODE 0 views open only for their creator, compared with both
                                    // names upper-cased, so a view created by "user1" opens for
                                    // login "USER1". Other modes need Execute access on the REPORT
                                    // object from SM_CheckSecurity. The select-all step above runs
                                    // before this check, so Get_All_Projects is called even for a
                                    // user who is then refused.
                                    if (Convert.ToInt32(oDataSet.Tables[0].Rows[0]["MODE"].ToString()) == 0)
                                    {
                                        if (!oTools.LoginName.ToString().ToUpper().Equals(((oDataSet.Tables[0].Rows[0]["CREATED_BY"].ToString()).ToUpper())))
                                        {
                                            throw new Exception("You don't have enough permissions to view this Report");

                                        }

                                    }
                                    else
                                    {
                                        bRetVal = oTool.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.REPORT, -1, oTools.LoginName, CSecurity.SecurityAccess.Execute, ref sMessage);
                                        if (!bRetVal)
                                        {
                                            if (sMessage.Trim().Length > 0) MessageBox.Show(sMessage, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return;
                                        }
                                    }

                                    // Copies the rows, filters the copy to IS_VARIABLE=1 and
                                    // copies again, so oDT holds only the variable parameters
                                    // while oDataSet stays untouched. For example, a view with
                                    // four parameters, one of them variable, gives oDT one row and
                                    // opens frmVariableParameter.
                                    string expresion;
                                    expresion = "IS_VARIABLE=1";
                                    oDT1 = new DataTable();
                                    oDT1 = oDataSet.Tables[0].DefaultView.ToTable();
                                    oDT1.DefaultView.RowFilter = expresion;
                                    oDT = new DataTable();
                                    oDT = oDT1.DefaultView.ToTable();
                                    if (oDT != null && oDT.Rows.Count < 1)
                                    {
                                        // All parameters are fixed, so the criteria dialog gets
                                        // the full DataSet, including any select-all expansion,
                                        // together with the view name.
                                        frmSelectedReportCriteria objReportCriteria = new frmSelectedReportCriteria(ref oTools, ref oDataSet, ref bIsOpen, sViewName);
                                        objReportCriteria.ShowDialog();
                                        // After the modal dialog closes, focus and selection
                                        // return to the item that was run, which expects it to
                                        // still be selected.
                                        lVView.Refresh();
                                        lVView.Focus();
                                        lVView.SelectedItems[0].Focused = true;
                                        lVView.SelectedItems[0].Selected = true;


                                    }
                                    else
                                    {
                                        // At least one parameter is variable. This dialog gets the
                                        // view id by ref and the view name, not the DataSet built
                                        // here.
                                        frmVariableParameter objVariableParameter = new frmVariableParameter(ref oTools, ref iViewID, ref bIsOpen, sViewName);
                                        objVariableParameter.ShowDialog();
                                        lVView.Refresh();
                                        lVView.Focus();
                                        lVView.SelectedItems[0].Focused = true;
                                        lVView.SelectedItems[0].Selected = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Thrown only so that the catch below shows it.
                    throw new Exception("Select atleast one item");

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {


            }
        }
        /// <summary>
        /// Shows frmExpiditingNewRpt as a non-modal child of this form's MDI parent, with a status
        /// message and wait cursor while it loads. The form is rebuilt when the field is null or
        /// disposed, and UIOperations.Load gets the child's title and form before Show. The finally
        /// block clears oReports on every path, so the next call always builds a new instance.
        /// </summary>
        private void ShowReport()
        {
            try
            {
                bool bOpened = true;
                // Msg with text shows the status; the call without arguments after BringToFront
                // clears it.
                oTools.Msg("Initialising...");
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (this.oReports == null)
                {
                    this.oReports = new frmExpiditingNewRpt(ref oTools);

                }
                else if (oReports.IsDisposed)
                {
                    this.oReports = new frmExpiditingNewRpt(ref oTools);
                }
                this.oReports.WindowState = FormWindowState.Normal;
                UIOperations.Load(oReports.Text, oReports, ref bOpened);
                // The child shares this form's MDI parent, and TopMost keeps it above other
                // windows once shown.
                this.oReports.MdiParent = this.MdiParent;
                this.oReports.StartPosition = FormStartPosition.CenterScreen;
                this.oReports.TopMost = true;
                this.oReports.Show();

                this.oReports.BringToFront();
                oTools.Msg();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.oReports = null;

            }
        }
        /// <summary>
        /// Shows frmOpenView modally for the current category. Callers run FillData afterwards so
        /// the list is re-read once the dialog closes.
        /// </summary>
        private void ManageReport()
        {
            frmOpenView frmOpenView = new frmOpenView(ref oTools, ref iReportType);
            frmOpenView.ShowDialog();
        }
        /// <summary>
        /// Opens frmConfigureReport for the selected view. It uses the same owner-or-role check as
        /// Open, but with Write access instead of Execute. Unlike Open, the permission check runs
        /// before the select-all step. The query also adds RPD.ID, SORT_ID and the parameter SQL,
        /// and orders the rows by SORT_ID. Callers reload the list with FillData when this returns.
        /// </summary>
        private void ManageSingleView()
        {

            DataSet oDataSet = new DataSet();
            bool bOpened = true;
            string[] sSQL = new string[1];
            string sMessage = string.Empty;
            CSecurity oTool = new CSecurity(ref oTools);

            bool bRetVal = false;
            try
            {
                if (this.lVView.SelectedItems.Count > 0)
                {
                    if (this.lVView.SelectedItems[0].Tag != null)
                    {
                        iViewID = Convert.ToInt32(this.lVView.SelectedItems[0].Tag.ToString());
                        if (iViewID.HasValue)
                        {
                            // IS_VARIABLE comes back as ICHK here, so anything reading this
                            // DataSet must use that name. RPD.SQL appears only in this query.
                            sSQL[0] = "*,SELECT RPD.ID,RPD.SORT_ID,RP.REPORT_TYPE,RP.PARM_ID,RP.SELECTED_ID, " +
                                "CASE WHEN RP.SELECTED_VALUE = 'NULL' THEN '' ELSE RP.SELECTED_VALUE END  AS  SELECTED_VALUE," +
                                "RP.IS_VARIABLE as ICHK,RP.IS_SINGLE, RP.VIEW_ID,RPD.PARM_NAME,RPD.SELECTION_TYPE,'' as SELECTION " +
                                " ,RCV.TEMPLATE_ID,RCV.MODE, RCV.CREATED_BY,RP.IS_SELECT_ALL " +
                                ",RPD.SQL " +
                                " FROM REPORT_PARAMETERS RP " +
                                " LEFT OUTER JOIN RPT_PARM_DEF RPD ON " +
                                " RP.FIELD_ID=RPD.ID " +
                                " LEFT OUTER JOIN REPORT_CONFIG_VIEW RCV on RCV.VIEW_ID=RP.VIEW_ID " +
                            " WHERE RP.VIEW_ID=" + iViewID + "ORDER BY SORT_ID";
                            if (oTools.GetData(oTools.Native, sSQL, ref oDataSet, ref sMessage) > 0)
                            {
                                // MODE 0 views can be edited only by their creator. Other modes
                                // need Write access on REPORT; a refusal shows the security text,
                                // if there is any, and returns without opening the dialog.
                                if (Convert.ToInt32(oDataSet.Tables[0].Rows[0]["MODE"].ToString()) == 0)
                                {
                                    if (!oTools.LoginName.ToString().ToUpper().Equals(((oDataSet.Tables[0].Rows[0]["CREATED_BY"].ToString()).ToUpper())))
                                    {
                                        throw new Exception("You don't have enough permissions to edit this Report.");

                                    }

                                }
                                else
                                {
                                    bRetVal = oTool.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.REPORT, -1, oTools.LoginName, CSecurity.SecurityAccess.Write, ref sMessage);
                                    if (!bRetVal)
                                    {
                                        if (sMessage.Trim().Length > 0) MessageBox.Show(sMessage, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                }
                                if (oDataSet != null && oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
                                {
                                    // Same select-all expansion as in Open: parameter 1 with
                                    // IS_SELECT_ALL 1 gets the full Get_All_Projects list in
                                    // SELECTED_ID before the dialog sees the rows.
                                    DataRow[] oRows = oDataSet.Tables[0].Select("PARM_ID= " + 1);
                                    if (oRows != null && oRows.Length > 0)
                                    {
                                        if (oRows[0]["IS_SELECT_ALL"] != DBNull.Value)
                                        {
                                            if (Convert.ToInt32(oRows[0]["IS_SELECT_ALL"]) == 1)
                                            {
                                                string srScheduleIDs = string.Empty;
                                                cCustomReports oCustom = new cCustomReports(ref oTools);
                                                if (oCustom.Get_All_Projects(ref srScheduleIDs, ref sMessage) < 1)
                                                {
                                                    throw new Exception(sMessage);
                                                }
                                                oRows[0]["SELECTED_ID"] = srScheduleIDs;
                                                oDataSet.AcceptChanges();
                                            }
                                        }
                                    }



                                    // bOpened goes by ref and iReportType by value, so the dialog
                                    // sees the category but cannot change this form's copy.
                                    frmConfigureReport objreports = new frmConfigureReport(ref oTools, oDataSet, ref bOpened, iReportType);
                                    objreports.ShowDialog();
                                    lVView.Refresh();
                                    lVView.Focus();
                                    lVView.SelectedItems[0].Focused = true;
                                    lVView.SelectedItems[0].Selected = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Select atleast one item");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Runs on every path, including the early return after a refused check.
                oTool = null;
                sSQL = null;

            }
        }
        /// <summary>
        /// Runs the selected view like Open, with the same query, select-all step, ownership rule
        /// and Execute check, but sets bIsOpen to false first. On the variable-parameter path it
        /// uses the frmVariableParameter constructor without the flag, so only
        /// frmSelectedReportCriteria sees the false value. Refusals and errors end in the same
        /// message boxes as in Open.
        /// </summary>
        private void OpenWith()
        {
            string[] sSQL = new string[1];
            string sMessage = string.Empty;
            string sViewName = string.Empty;
            DataSet oDataSet = new DataSet();
            DataTable oDT;
            DataTable oDT1;
            // False here is the value the criteria dialog receives by ref on this path, where Open
            // passes true.
            bIsOpen = false;

            CSecurity oTool = new CSecurity(ref oTools);

            bool bRetVal = false;
            try
            {
                if (this.lVView.SelectedItems.Count > 0)
                {
                    if (this.lVView.SelectedItems[0].Tag != null)
                    {
                        iViewID = Convert.ToInt32(this.lVView.SelectedItems[0].Tag.ToString());
                        if (iViewID.HasValue)
                        {
                            sSQL[0] = "*,SELECT RP.REPORT_TYPE,RP.PARM_ID,RP.SELECTED_ID, " +
                                "CASE WHEN RP.SELECTED_VALUE = 'NULL' THEN '' ELSE RP.SELECTED_VALUE END  AS  SELECTED_VALUE ," +
                                "RP.IS_VARIABLE,RP.IS_SINGLE, RP.VIEW_ID,RCV.VIEW_NAME,RPD.PARM_NAME,RPD.SELECTION_TYPE,'' as SELECTION " +
                                " ,RCV.TEMPLATE_ID,RCV.MODE,RCV.CREATED_BY,RP.IS_SELECT_ALL " +
                                "FROM REPORT_PARAMETERS RP " +
                                " LEFT OUTER JOIN RPT_PARM_DEF RPD ON " +
                                " RP.FIELD_ID=RPD.ID " +
                                " LEFT OUTER JOIN REPORT_CONFIG_VIEW RCV on RCV.VIEW_ID=RP.VIEW_ID " +
                                " WHERE RP.VIEW_ID=" + iViewID.Value;

                            if (oTools.GetData(oTools.Native, sSQL, ref oDataSet, ref sMessage) > 0)
                            {
                                if (oDataSet != null && oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
                                {
                                    sViewName = oDataSet.Tables[0].Rows[0]["VIEW_NAME"].ToString();


                                    DataRow[] oRows = oDataSet.Tables[0].Select("PARM_ID= " + 1);
                                    if (oRows != null && oRows.Length > 0)
                                    {
                                        if (oRows[0]["IS_SELECT_ALL"] != DBNull.Value)
                                        {
                                            if (Convert.ToInt32(oRows[0]["IS_SELECT_ALL"]) == 1)
                                            {
                                                string srPrjIDs = string.Empty;
                                                cCustomReports oCustom = new cCustomReports(ref oTools);
                                                if (oCustom.Get_All_Projects(ref srPrjIDs, ref sMessage) < 1)
                                                {
                                                    throw new Exception(sMessage);
                                                }
                                                oRows[0]["SELECTED_ID"] = srPrjIDs;
                                                oDataSet.AcceptChanges();
                                            }
                                        }
                                    }




                                    // As in Open, this permission check runs after the select-all
                                    // step. MODE 0 views need the creator's login; other modes
                                    // need Execute access.
                                    if (Convert.ToInt32(oDataSet.Tables[0].Rows[0]["MODE"].ToString()) == 0)
                                    {
                                        if (!oTools.LoginName.ToString().ToUpper().Equals(((oDataSet.Tables[0].Rows[0]["CREATED_BY"].ToString()).ToUpper())))
                                        {
                                            throw new Exception("You don't have enough permissions to view this Report");

                                        }

                                    }
                                    else
                                    {
                                        bRetVal = oTool.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.REPORT, -1, oTools.LoginName, CSecurity.SecurityAccess.Execute, ref sMessage);
                                        if (!bRetVal)
                                        {
                                            if (sMessage.Trim().Length > 0) MessageBox.Show(sMessage, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return;
                                        }
                                    }

                                    // The IS_VARIABLE=1 filter picks the dialog as in Open: no
                                    // variable rows gives frmSelectedReportCriteria with the full
                                    // DataSet, and any variable rows give frmVariableParameter.
                                    if (oDataSet != null && oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
                                    {
                                        string expresion;
                                        expresion = "IS_VARIABLE=1";
                                        oDT1 = new DataTable();
                                        oDT1 = oDataSet.Tables[0].DefaultView.ToTable();
                                        oDT1.DefaultView.RowFilter = expresion;
                                        oDT = new DataTable();
                                        oDT = oDT1.DefaultView.ToTable();
                                        if (oDT != null && oDT.Rows.Count < 1)
                                        {
                                            frmSelectedReportCriteria objReportCriteria = new frmSelectedReportCriteria(ref oTools, ref oDataSet, ref bIsOpen, sViewName);
                                            objReportCriteria.ShowDialog();
                                            lVView.Refresh();
                                            lVView.Focus();
                                            lVView.SelectedItems[0].Focused = true;
                                            lVView.SelectedItems[0].Selected = true;


                                        }
                                        else
                                        {
                                            // This overload takes no ref flag, unlike the matching
                                            // call in Open.
                                            frmVariableParameter objVariableParameter = new frmVariableParameter(ref oTools, ref iViewID, sViewName);
                                            objVariableParameter.ShowDialog();
                                            lVView.Refresh();
                                            lVView.Focus();
                                            lVView.SelectedItems[0].Focused = true;
                                            lVView.SelectedItems[0].Selected = true;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                else
                {
                    throw new Exception("Select atleast one item");

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                sSQL = null;


            }
        }
        /// <summary>
        /// Adds one link to navBGMyRecReports for each RECENT_REPORTS row created by the login,
        /// newest id first. Each link's Tag holds the row ID, which navBItemRecentItems_LinkClicked
        /// reads back, and its small image comes from imgRecent by the row's TYPE. A failed query
        /// throws and is shown in a message box. Each call appends links; nothing here removes
        /// links added before.
        /// </summary>
        public void FillRecent()
        {
            string[] sSQL = new string[1];
            DataSet oDataSet = new DataSet();
            string sMessage = string.Empty;
            int iType = -1;
            try
            {
                // Filters CREATED_BY on the login as given, without the upper-casing the view
                // query in FillData uses.
                sSQL[0] = "*,SELECT ID ,RECENT_NAME,REPORT_TYPE,TYPE FROM RECENT_REPORTS " +
                    " WHERE CREATED_BY= N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "' ORDER BY ID DESC";
                if (oTools.GetData(oTools.Native, sSQL, ref oDataSet, ref sMessage) <= 0)
                {
                    throw new Exception(sMessage);
                }
                if (oDataSet != null && oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow oItem in oDataSet.Tables[0].Rows)
                    {
                        // An item must be added to the control's Items and also linked into the
                        // group to appear there. The click handler is attached to each item here,
                        // because these items are not built by the designer.
                        NavBarItem oNBrItems = new NavBarItem();
                        this.navBCCustomRep.Items.Add(oNBrItems);
                        this.navBGMyRecReports.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(oNBrItems) });
                        oNBrItems.Caption = oItem["RECENT_NAME"].ToString();
                        oNBrItems.Tag = oItem["ID"].ToString();
                        // iType is declared outside the loop, so a row with a null or empty TYPE
                        // reuses the previous row's value. On the first row it stays -1, which
                        // matches no branch and leaves the default image.
                        if (oItem["TYPE"] != DBNull.Value && !oItem["TYPE"].ToString().Equals(string.Empty))
                        {
                            iType = Convert.ToInt32(oItem["TYPE"].ToString());
                        }
                        // TYPE maps to an index in imgRecent, the control's SmallImages: 0 gives 5
                        // (project), 1 gives 0 (task), 2 gives 2 (documents), 3 gives 4 (user
                        // group), 4 gives 1 (additional) and 5 gives 3 (time sheet). These match
                        // the categories in EnableDisable.
                        if (iType == 0)
                        {
                            oNBrItems.SmallImageIndex = 5;
                        }
                        else if (iType == 4)
                        {
                            oNBrItems.SmallImageIndex = 1;
                        }
                        else if (iType == 2)
                        {
                            oNBrItems.SmallImageIndex = 2;
                        }
                        else if (iType == 5)
                        {
                            oNBrItems.SmallImageIndex = 3;
                        }
                        else if (iType == 3)
                        {
                            oNBrItems.SmallImageIndex = 4;
                        }
                        else if (iType == 1)
                        {
                            oNBrItems.SmallImageIndex = 0;
                        }
                        oNBrItems.LinkClicked += new NavBarLinkEventHandler(navBItemRecentItems_LinkClicked);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }



        #endregion

        #region Events

       

        /// <summary>
        /// Opens frmConfigureReport for the current category, then reloads the list. The dialog
        /// title drops the last character of this form's title, so "Task Based Reports" becomes
        /// "Configure Task Based Report". An empty title makes Substring throw; that error, like
        /// any other here, is only logged.
        /// </summary>
        private void txtConfigRep_Click(object sender, EventArgs e)
        {
            try
            {
                frmConfigureReport objConfig = new frmConfigureReport(ref iReportType, ref oTools);
                string FrmName = this.Text.ToString().Substring(0, this.Text.ToString().Length - 1);
                objConfig.Text = "Configure " + FrmName;
                objConfig.ShowDialog();
                FillData();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "txtConfigRep_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// FillData loads the list and display mode first. EnableDisable then sets the title and
        /// category links, FillRecent fills the recent group, and CheckRights adjusts the actions,
        /// acting only if an item is selected. Centring, colour and splitter distance come last.
        /// Failures are logged, not shown.
        /// </summary>
        private void frmSelectedReports_Load(object sender, EventArgs e)
        {
            int iCount = -1;
            string sRegcolor = string.Empty;
            try
            {
                FillData();
                // Hidden at load; frmSelectedReports_Resize makes the strip visible again. The
                // window buttons on it show only while the form is maximized.
                this.tsmISelectRep.Visible = false;
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.tsbMinimise.Visible = true;
                    this.tsbRestore.Visible = true;
                    this.tsbClose.Visible = true;
                }
                else
                {
                    this.tsbMinimise.Visible = false;
                    this.tsbRestore.Visible = false;
                    this.tsbClose.Visible = false;
                }
                EnableDisable();
                FillRecent();
                CheckRights();
                this.CenterToParent();
                iCount = oTools.changeColour(this, null, ref sRegcolor);
                // Set after the colour change, overriding the splitter position that the resources
                // gave at startup.
                splitContainer2.SplitterDistance = 150;

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "frmSelectedReports_Load", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// ManageReport's dialog is modal, so FillData runs only after it closes.
        /// </summary>
        private void txtManageRepConfig_Click(object sender, EventArgs e)
        {
            try
            {
                ManageReport();
                FillData();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "txtManageRepConfig_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Open catches its own errors, so this catch only sees failures outside its try block.
        /// </summary>
        private void navBItemOpenRep_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                bIsOpenWith = false;
                Open();

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "navBItemOpenRep_LinkClicked", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows a new frmExpiditingNewRpt non-modally on each click and keeps it in oReports. The
        /// link sits in navBGCustonRep, which the designer makes invisible.
        /// </summary>
        private void navBItemSwitchClassic_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                oReports = new frmExpiditingNewRpt(ref oTools);
                this.oReports.StartPosition = FormStartPosition.CenterScreen;
                this.oReports.Show();
               
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "navBItemOpenRep_LinkClicked", this.Name, "Reports");
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// The list is re-read from the database after the configure dialog closes.
        /// </summary>
        private void navBItemManageRep_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ManageSingleView();
                FillData();

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "navBItemManageRep_LinkClicked", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Hides the form as well as minimizing it. ShowInTaskbar is false, so there is no taskbar
        /// button while it is hidden.
        /// </summary>
        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reverses tsbMinimise_Click: normal state, visible, TopMost, then Refresh and
        /// BringToFront. Errors are ignored.
        /// </summary>
        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Normal;
                this.StartPosition = FormStartPosition.CenterScreen;
                this.Visible = true;
                this.TopMost = true;
                this.Refresh();
                this.BringToFront();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closing raises frmSelectedReports_FormClosing, which restores the title and passes the
        /// form to UIOperations.Close.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }
            finally
            {


            }
        }

        /// <summary>
        /// Runs on every size change, including minimize and restore. The strip always becomes
        /// visible here; the close, restore and minimize buttons show only while maximized.
        /// </summary>
        private void frmSelectedReports_Resize(object sender, EventArgs e)
        {
            try
            {
                this.tsmISelectRep.Visible = true;
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.tsbMinimise.Visible = true;
                    this.tsbRestore.Visible = true;
                    this.tsbClose.Visible = true;
                }
                else
                {
                    this.tsbMinimise.Visible = false;
                    this.tsbRestore.Visible = false;
                    this.tsbClose.Visible = false;
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "frmSelectedReports_Resize", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Context-menu route to Open. The menu's Opening handler has already run CheckRights for
        /// the selected item.
        /// </summary>
        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            try
            {
                Open();

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsmiOpen_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Context-menu route to ManageSingleView, followed by a reload of the list.
        /// </summary>
        private void tsmiManage_Click(object sender, EventArgs e)
        {
            try
            {
                ManageSingleView();
                FillData();

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsmiManage_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows only the strip itself; the buttons on it keep whatever visibility Load or Resize
        /// gave them.
        /// </summary>
        private void frmSelectedReports_MaximumSizeChanged(object sender, EventArgs e)
        {
            try
            {

                this.tsmISelectRep.Visible = true;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "frmSelectedReports_MaximumSizeChanged", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Switches to additional reports (type 4). The field must change before EnableDisable and
        /// FillData, which both read it.
        /// </summary>
        private void navBItemAddRep_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                iReportType = 4;
                EnableDisable();
                FillData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Type 0, project reports, using the same sequence as the other category links.
        /// </summary>
        private void navBItemProjectRep_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                iReportType = 0;
                EnableDisable();
                FillData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Type 2, document reports.
        /// </summary>
        private void navBItemDocBasedRep_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                iReportType = 2;
                EnableDisable();
                FillData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Type 1, task reports.
        /// </summary>
        private void navBItemTaskBasedRep_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                iReportType = 1;
                EnableDisable();
                FillData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Type 3, resource reports.
        /// </summary>
        private void navBItemResourceRep_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                iReportType = 3;
                EnableDisable();
                FillData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Side-panel route to OpenWith.
        /// </summary>
        private void navBItemOpenWith_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                OpenWith();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "navBItemOpenWith_LinkClicked", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reopens a recent report from its stored file. The link Tag gives the RECENT_REPORTS id,
        /// and its FILE_ID and REPORT_TYPE are read first. A non-empty REPORT_TYPE means the file
        /// holds saved results: it is copied to the cache as XML, read into a DataSet and shown in
        /// frmSearchresults. An empty REPORT_TYPE means a plain document, opened with the viewer
        /// FileManager picks for its original extension.
        /// </summary>
        private void navBItemRecentItems_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // The Tag holds the RECENT_REPORTS ID that FillRecent stored as text.
            int iReecntID = Convert.ToInt32(e.Link.Item.Tag.ToString());
            string[] sSQL = new string[1];
            string[] strSql = new string[1];
            DataSet oDataSet = new DataSet();
            int iFileID = -1;
            string sMessage = string.Empty;
            DataSet DS = new DataSet();
            DataTable oDT;
            DataTable oDT1;
            string srLocalFile = string.Empty;
            DevExpress.XtraGrid.Views.Grid.GridView oView = null;
            int iRetval = -1;
            // This local hides the iReportType field, so opening a recent report never changes the
            // category the form shows.
            int iReportType = -1;
            DataSet ods = new DataSet();
            DataSet odsSchTyepe = new DataSet();
            string oViewName = string.Empty;
            string[] srSQL = new string[1];

       
          

            try
            {
                Utilities.DocumentTools objDocTools = new Utilities.DocumentTools(ref oTools);
                FileManager.FileManager objFileManager = new FileManager.FileManager(ref oTools);
                sSQL = new string[1];

                sSQL[0] = "*,SELECT FILE_ID,REPORT_TYPE from RECENT_REPORTS where ID=" + iReecntID;
                if (oTools.GetData(oTools.Native, sSQL, ref oDataSet, ref sMessage) > 0)
                {
                    if (oDataSet != null && oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
                    {
                        iFileID = Convert.ToInt32(oDataSet.Tables[0].Rows[0]["FILE_ID"].ToString());
                        // ORIGINAL_F_NAME is used only on the document path, where its extension
                        // picks the viewer and the name becomes the cache file name. It stays
                        // empty when FILE_INDEX has no row.
                        srSQL[0] = "*,SELECT FILE_ID,ORIGINAL_F_NAME from FILE_INDEX where FILE_ID=" + iFileID;
                        if (oTools.GetData(oTools.Native, srSQL, ref ods, ref sMessage) > 0)
                        {
                            if (ods != null && ods.Tables.Count > 0 && ods.Tables[0].Rows.Count > 0)
                            {
                                oViewName = ods.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString();
                            }
                        }
                        // An empty REPORT_TYPE leaves -1 and takes the document branch. Any
                        // number, such as 1, takes the saved-results branch and is passed on to
                        // frmSearchresults.
                        if (!oDataSet.Tables[0].Rows[0]["REPORT_TYPE"].ToString().Equals(string.Empty))
                            iReportType = Convert.ToInt32(oDataSet.Tables[0].Rows[0]["REPORT_TYPE"].ToString());
                        if (iReportType != -1)
                        {
                            // Every recent report reuses the fixed name RecentReport.xml. Deleting
                            // it first means a failed copy leaves no file, so ReadXml throws into
                            // the message box instead of showing an earlier report's data.
                            srLocalFile = oTools.LocalUserAppDataPath + "\\Cache\\" + "RecentReport" + ".xml";
                            if (System.IO.File.Exists(srLocalFile))
                                System.IO.File.Delete(srLocalFile);
                            iRetval = objDocTools.Copy_File(iFileID, ref srLocalFile, ref sMessage);
                            // AcceptChanges marks the loaded rows unchanged. The results form then
                            // gets the DataSet, true and the report type.
                            DS.ReadXml(srLocalFile);
                            DS.AcceptChanges();
                            frmSearchresults objReportResult = new frmSearchresults(DS, ref oTools,true, iReportType);
                            objReportResult.ShowDialog();
                        }
                        else
                        {

                            Shared.Enumerators.ControlSettings.ViewerSettings oViewerSettings = Shared.Enumerators.ControlSettings.ViewerSettings.NONE;
                            // GetViewer picks a viewer for the file's extension in read mode; a
                            // return of -1 aborts with its message.
                            iRetval = objFileManager.GetViewer(System.IO.Path.GetExtension(oViewName), Shared.Enumerators.ControlSettings.ViewMode.Read, ref oViewerSettings, ref sMessage);
                            if (iRetval == -1) { throw new Exception(sMessage); }
                            if (oViewerSettings == Shared.Enumerators.ControlSettings.ViewerSettings.WEBBROWSER)
                            {
                                int iRevsion = -1;
                                DataSet dtFiles = new DataSet();
                                DataSet oDlSet = new DataSet();
                                try
                                {
                                    // On this branch DS is still the empty DataSet created at the
                                    // top, so this always builds a one-table set with FILE_ID and
                                    // ORIGINAL_F_NAME for the single file to look up.
                                    if (DS == null || DS.Tables.Count == 0 || !DS.Tables[0].Columns.Contains("FILE_ID"))
                                    {
                                        DS = new DataSet();
                                        DS.Tables.Add("Table 0");
                                        DS.Tables[0].Columns.Add("FILE_ID", typeof(System.Int32));
                                        DS.Tables[0].Columns.Add("ORIGINAL_F_NAME", typeof(System.String));
                                    }
                                    DataRow dr = DS.Tables[0].NewRow();
                                    dr["FILE_ID"] = iFileID;
                                    dr["ORIGINAL_F_NAME"] = oViewName;
                                    DS.Tables[0].Rows.Add(dr);
                                    DS.AcceptChanges();
                                    // GetFileAvilableServer fills dtFiles and the revision. A
                                    // return below 1 shows the text from oTools.GetMessage and
                                    // returns. An empty dtFiles also returns with a warning, so
                                    // the viewer is created only when there is at least one row.
                                    iRetval = objFileManager.GetFileAvilableServer(DS, ref dtFiles, ref iRevsion, ref sMessage);
                                    if (iRetval < 1)
                                    {
                                        MessageBox.Show(oTools.GetMessage(sMessage, 711035, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    if (dtFiles == null || dtFiles.Tables.Count == 0 || dtFiles.Tables[0].Rows.Count == 0)
                                    {
                                        iRetval = -1;
                                        MessageBox.Show(oTools.GetMessage("Failed to get file replication status.", 711035, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    // Passes the file id, revision and the dtFiles rows to
                                    // frmJview. Every path through this block returns, so the
                                    // switch below never runs for WEBBROWSER.
                                    AutoVue.frmJview objview = new AutoVue.frmJview("surl", ref oTools);
                                    objview.ViewDocuments(iFileID, iRevsion, dtFiles, ref sMessage);
                                    iRetval = 1;
                                    return;
                                }
                                catch (Exception Ex)
                                {
                                    // Errors on the browser path are shown with the application
                                    // name and logged under the Document module before the handler
                                    // returns.
                                    MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    try
                                    {
                                        oTools.ErrorLog(Ex.ToString(), Ex.Message, " ", this.Name, " Document");
                                    }
                                    catch
                                    {
                                    }
                                    return;
                                }
                            }
                            switch (oViewerSettings)
                            {
                                // These viewers open a local copy. The file is copied to the cache
                                // under its original name, the chosen viewer is recorded on
                                // objDocTools as IsviewerSet and iUser_Viewer, and View must
                                // return 1.
                                case Shared.Enumerators.ControlSettings.ViewerSettings.VS:
                                case Shared.Enumerators.ControlSettings.ViewerSettings.SPIREQ:
                                case Shared.Enumerators.ControlSettings.ViewerSettings.SPIRE:
                                    {
                                        srLocalFile = oTools.LocalUserAppDataPath + "\\Cache\\" + oViewName;
                                        iRetval = objDocTools.Copy_File(iFileID, ref srLocalFile, ref sMessage);
                                        objDocTools.IsviewerSet = true;
                                        objDocTools.iUser_Viewer = (int)oViewerSettings;
                                        iRetval = objDocTools.View(srLocalFile, ref sMessage);
                                        if (iRetval != 1)
                                        {
                                            throw new Exception(sMessage);
                                        }
                                    }
                                    break;
                                // PDF files open through ViewinPDFViewer by file id with the
                                // protected flag true. A result other than 1 throws only when a
                                // message came back. Viewer values not listed in this switch do
                                // nothing.
                                case Shared.Enumerators.ControlSettings.ViewerSettings.PDF:
                                   if (oViewerSettings == Shared.Enumerators.ControlSettings.ViewerSettings.PDF)
                                   {
                                       bool bProtected = true;
                                       if (objDocTools.ViewinPDFViewer(iFileID, true, bProtected, ref sMessage) != 1)
                                           if (sMessage.Length > 0)
                                               throw new Exception(sMessage);

                                       break;
                                   }
                                    
                                    break;
                            }

                        }

                    }
                }
              

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                sSQL = null;

            }
        }

        /// <summary>
        /// Double-clicking an item runs Open, the same action as the Open link.
        /// </summary>
        private void lVView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Open();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "lVView_DoubleClick", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Side-panel route to CreateShortCut.
        /// </summary>
        private void navBItemShortCut_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CreateShortCut();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "navBItemShortCut_LinkClicked", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Context-menu route to CreateShortCut.
        /// </summary>
        private void tsmiShortCut_Click(object sender, EventArgs e)
        {
            try
            {
                CreateShortCut();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsmiShortCut_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Adds a SHORTCUTS row for the login that points to the selected view as a REPORT object,
        /// then has UIOperations refresh the explorer view. The name is "Shortcut to " plus the
        /// item text, and the description is the item text alone; for example "Shortcut to Monthly
        /// Cost" and "Monthly Cost". Nothing here checks for an existing row, so each click adds
        /// another. DeleteView removes these rows along with their view.
        /// </summary>
        private void CreateShortCut()
        {
            string[] sSQL = new string[1];
            int? iID = null;
            string srShortCutName = string.Empty;
            string sMessage = string.Empty;
            string srViewName = string.Empty;
            string[] dsReservers = new string[1];
            string sResult = string.Empty;
            try
            {
                if (this.lVView.SelectedItems.Count > 0)
                {
                    if (this.lVView.SelectedItems[0].Tag != null)
                    {
                        iID = Convert.ToInt32(this.lVView.SelectedItems[0].Tag.ToString());
                        srShortCutName = "Shortcut to " + this.lVView.SelectedItems[0].Text.ToString();
                        srViewName = this.lVView.SelectedItems[0].Text.ToString();
                        if (iID.HasValue)
                        {
                            // Text values pass through CompileSQL before quoting. OBJECT is the
                            // int value of Nucleus_Objects.REPORT, the same value DeleteView
                            // matches on, and SHORTCUT_TYPE is always 2.
                            sSQL[0] = "INSERT INTO SHORTCUTS (LOGIN_NAME,OBJECT,OBJECT_ID,SHORTCUT_NAME,SHORTCUT_DESCR,SHORTCUT_TYPE) " +
                                "VALUES( " +
                                "N'" + oTools.CompileSQL(oTools.LoginName.ToString())
                                    + "'," + (int)NucleusEnumerators.Nucleus_Objects.REPORT + "," + iID.ToString() + ", "
                                    + "N'" + oTools.CompileSQL(srShortCutName.ToString()) + "', "
                                    + "N'" + oTools.CompileSQL(srViewName.ToString()) + "',2 )";
                            // Only a negative return counts as failure; its text in sResult is
                            // thrown and shown.
                            if (oTools.ExecuteSQL(oTools.Native, sSQL, ref dsReservers, ref sResult) < 0)
                            {
                                throw new Exception(sResult);
                            }
                            UIOperations.ExplorerViewOperations(Shared.UIOperations.ExpViewOprTypes.AddRefresh);
                        }
                    }
                }
                else
                {
                    throw new Exception("Select atleast one item");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                sSQL = null;

            }
        }

        /// <summary>
        /// Same pattern as ShowReport for frmUserLogReport, except that UIOperations.Load runs
        /// before the window state is set and no start position is given. EnableDisable enables the
        /// link only for users with admin access. The finally block clears oUserLog, so each call
        /// builds a new form.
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
                bool bOpened = true;
                oTools.Msg("Initialising...");
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                UIOperations.Load(oUserLog.Text, oUserLog, ref bOpened);
                this.oUserLog.WindowState = FormWindowState.Normal;
                this.oUserLog.MdiParent = this.MdiParent;
                this.oUserLog.TopMost = true;
                this.oUserLog.Show();

                this.oUserLog.BringToFront();
                oTools.Msg();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.oUserLog = null;

            }
        }
        /// <summary>
        /// Same pattern as ShowUserLog, for frmOperationLogReport; the finally block clears
        /// oOperationLog the same way.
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
                bool bOpened = true;
                oTools.Msg("Initialising...");
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                UIOperations.Load(oOperationLog.Text, oOperationLog, ref bOpened);
                this.oOperationLog.WindowState = FormWindowState.Normal;
                this.oOperationLog.MdiParent = this.MdiParent;
                this.oOperationLog.TopMost = true;
                this.oOperationLog.Show();

                this.oOperationLog.BringToFront();
                oTools.Msg();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.oOperationLog = null;

            }
        }
        /// <summary>
        /// Enables or disables the open, open-with, manage and delete actions, in both the context
        /// menu and the side panel, for the selected view. For MODE 0 views all four follow
        /// ownership: on for the creator, off for anyone else. For other modes each action follows
        /// its own right: Write for manage, Execute for open and open-with, Delete for delete. The
        /// shortcut actions are never touched. With no selection or no matching row, nothing
        /// changes.
        /// </summary>
        private void CheckRights()
        {
            // This local hides the field, so checking rights never changes the view id the last
            // action stored.
            int? iViewID = null;
            DataSet oDataSet = new DataSet();
            CSecurity oTool = new CSecurity(ref oTools);

            bool bRetval = false;
            string sMessage = string.Empty;
            string[] sSQL = new string[1];
            try
            {
                if (this.lVView.SelectedItems.Count > 0)
                {
                    if (this.lVView.SelectedItems[0].Tag != null)
                    {
                        iViewID = Convert.ToInt32(this.lVView.SelectedItems[0].Tag.ToString());

                        if (iViewID.HasValue)
                        {
                            sSQL[0] = "*,SELECT RCV.MODE,RCV.CREATED_BY  FROM  REPORT_CONFIG_VIEW RCV WHERE RCV.VIEW_ID=" + iViewID.Value;
                            if (oTools.GetData(oTools.Native, sSQL, ref oDataSet, ref sMessage) > 0)
                            {
                                if (oDataSet != null && oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
                                {


                                    if (Convert.ToInt32(oDataSet.Tables[0].Rows[0]["MODE"].ToString()) == 0)
                                    {
                                        if (!oTools.LoginName.ToString().ToUpper().Equals(((oDataSet.Tables[0].Rows[0]["CREATED_BY"].ToString()).ToUpper())))
                                        {
                                            tsmiManage.Enabled = false;
                                            tsmiOpen.Enabled = false;
                                            tsmiOpenWith.Enabled = false;
                                            tsmIDelete.Enabled = false;

                                            navBItemOpenWith.Enabled = false;
                                            navBItemOpenRep.Enabled = false;
                                            navBItemManageRep.Enabled = false;
                                            navBItemDelete.Enabled = false;

                                        }
                                        else
                                        {
                                            tsmiManage.Enabled = true;
                                            tsmiOpen.Enabled = true;
                                            tsmiOpenWith.Enabled = true;
                                            tsmIDelete.Enabled = true;

                                            navBItemOpenWith.Enabled = true;
                                            navBItemOpenRep.Enabled = true;
                                            navBItemManageRep.Enabled = true;
                                            navBItemDelete.Enabled = true;
                                        }

                                    }
                                    else
                                    {
                                        // The three checks are independent. A user with Execute
                                        // but not Write, for example, sees open enabled and manage
                                        // disabled.
                                        bRetval = oTool.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.REPORT, -1, oTools.LoginName, CSecurity.SecurityAccess.Write, ref sMessage);
                                        if (!bRetval)
                                        {
                                            tsmiManage.Enabled = false;
                                            navBItemManageRep.Enabled = false;
                                        }
                                        else
                                        {
                                            tsmiManage.Enabled = true;
                                            navBItemManageRep.Enabled = true;
                                        }

                                        bRetval = false;
                                        bRetval = oTool.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.REPORT, -1, oTools.LoginName, CSecurity.SecurityAccess.Execute, ref sMessage);
                                        if (!bRetval)
                                        {
                                            tsmiOpenWith.Enabled = false;
                                            tsmiOpen.Enabled = false;
                                            navBItemOpenWith.Enabled = false;
                                            navBItemOpenRep.Enabled = false;
                                        }
                                        else
                                        {
                                            tsmiOpenWith.Enabled = true;
                                            tsmiOpen.Enabled = true;
                                            navBItemOpenWith.Enabled = true;
                                            navBItemOpenRep.Enabled = true;
                                        }

                                        bRetval = false;
                                        bRetval = oTool.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.REPORT, -1, oTools.LoginName, CSecurity.SecurityAccess.Delete, ref sMessage);
                                        if (!bRetval)
                                        {
                                            tsmIDelete.Enabled = false;
                                            navBItemDelete.Enabled = false;
                                        }
                                        else
                                        {
                                            tsmIDelete.Enabled = true;
                                            navBItemDelete.Enabled = true;
                                        }
                                       
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors here are shown rather than logged, even when this runs from a selection
                // change.
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                sSQL = null;
                oTool = null;
            }
        }

        /// <summary>
        /// Context-menu route to OpenWith.
        /// </summary>
        private void tsmiOpenWith_Click(object sender, EventArgs e)
        {
            try
            {
                OpenWith();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsmiOpenWith_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opens the user log report. EnableDisable disables this link for users without admin
        /// access.
        /// </summary>
        private void navBItemULR_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowUserLog();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "navBItemULR_LinkClicked", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opens the operation log report, under the same admin rule as the user log link.
        /// </summary>
        private void navBItemOLR_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowOperationLog();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "navBItemOLR_LinkClicked", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs CheckRights just before the menu appears, so its items match the selected item at
        /// that moment. The event is never cancelled.
        /// </summary>
        private void cmsISelect_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                CheckRights();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "cmsISelect_Opening", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// DeleteView handles its own refusals, confirmation and errors, so FillData runs after
        /// every return from it. Without a selection, the exception is shown as a warning and
        /// logged under the CustomeReports module.
        /// </summary>
        private void navBItemDelete_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                string sMsg = string.Empty;
                if (this.lVView.SelectedItems.Count > 0)
                {
                    this.DeleteView();
                    FillData();

                }
                else
                {
                    throw new Exception("Select at least one item.");
                }

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "CustomeReports");
                }
                catch
                {
                }
            }
            finally
            {

            }
        }

        /// <summary>
        /// Deletes the selected view after a permission check and a Yes/No confirmation. MODE 0
        /// views can be deleted only by their creator; other modes need Delete access. The view
        /// header, its parameters and any SHORTCUTS rows pointing at it are removed in one
        /// ExecuteSQL call. A success message and an explorer refresh follow, so the removed
        /// shortcuts disappear. Errors are caught and shown here.
        /// </summary>
        public void DeleteView()
        {
            int? iViewID = null;
            DataSet oDataSet = new DataSet();
            CSecurity oTool = new CSecurity(ref oTools);

            bool bRetval = false;
            string sMessage = string.Empty;
            string[] sSQL = new string[1];
            string[] sSQL1 = new string[3];
            string[] GPsReservers = new string[2];
            try
            {
                if (this.lVView.SelectedItems.Count > 0)
                {
                    if (this.lVView.SelectedItems[0].Tag != null)
                    {
                        iViewID = Convert.ToInt32(this.lVView.SelectedItems[0].Tag.ToString());

                        if (iViewID.HasValue)
                        {
                            sSQL[0] = "*,SELECT RCV.MODE,RCV.CREATED_BY  FROM  REPORT_CONFIG_VIEW RCV WHERE RCV.VIEW_ID=" + iViewID.Value;
                            if (oTools.GetData(oTools.Native, sSQL, ref oDataSet, ref sMessage) > 0)
                            {
                                if (oDataSet != null && oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
                                {


                                    if (Convert.ToInt32(oDataSet.Tables[0].Rows[0]["MODE"].ToString()) == 0)
                                    {
                                        if (!oTools.LoginName.ToString().ToUpper().Equals(((oDataSet.Tables[0].Rows[0]["CREATED_BY"].ToString()).ToUpper())))
                                        {
                                            throw new Exception("You don't have enough permissions to delete this view.");
                                        }

                                    }
                                    else
                                    {
                                        bRetval = oTool.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.REPORT, -1, oTools.LoginName, CSecurity.SecurityAccess.Delete, ref sMessage);
                                        if (!bRetval)
                                        {

                                            if (sMessage.Trim().Length > 0) MessageBox.Show(sMessage, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return;

                                        }

                                    }

                                }
                            }
                            // The prompt names the view when the item has text, e.g. "Do you want
                            // to delete the report 'Monthly Cost' ?". Answering No returns before
                            // any delete runs.
                            string srTemp = string.Empty;
                            if (this.lVView.SelectedItems[0].Text.Length > 0)
                                srTemp = "Do you want to delete the report '" + this.lVView.SelectedItems[0].Text + "' ?";
                            else
                                srTemp = "Do you want to delete the report.?";
                            if (MessageBox.Show(srTemp, oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                                return;
                            // All three statements go in one array. The shortcut delete matches
                            // OBJECT on the REPORT value CreateShortCut stores, so no shortcut is
                            // left pointing at the removed view.
                            sSQL1[0] = "DELETE FROM REPORT_CONFIG_VIEW WHERE  VIEW_ID=" + iViewID.Value;
                            sSQL1[1] = "DELETE FROM REPORT_PARAMETERS WHERE  VIEW_ID=" + iViewID.Value;
                            sSQL1[2] = "DELETE FROM SHORTCUTS WHERE OBJECT = " + (int)NucleusEnumerators.Nucleus_Objects.REPORT + " AND OBJECT_ID=" + iViewID.Value;
                            // A negative return throws its message; any other return counts as
                            // success.
                            if (oTools.ExecuteSQL(oTools.Native, sSQL1, ref GPsReservers, ref sMessage) < 0)
                            {
                                throw new Exception(sMessage);
                            }
                            MessageBox.Show("View deleted successfully", "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            UIOperations.ExplorerViewOperations(UIOperations.ExpViewOprTypes.AddRefresh);
                        }
                    }

                }
                else
                {
                    throw new Exception("Select at least one item.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                sSQL = null;
                sSQL1 = null;
                GPsReservers = null;
                oTool = null;
            }

        }

        /// <summary>
        /// Same as the side-panel delete, except that with no selection it shows the prompt
        /// directly and returns without logging.
        /// </summary>
        private void tsmIDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string sMsg = string.Empty;
                if (this.lVView.SelectedItems.Count > 0)
                {
                    this.DeleteView();
                    FillData();

                }
                else
                {
                    MessageBox.Show("Select at least one item.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "CustomeReports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Type 5, time sheet reports, using the same sequence as the other category links.
        /// </summary>
        private void navBItemTimeShtRep_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                iReportType = 5;
                EnableDisable();
                FillData();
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

        /// <summary>
        /// EnableDisable replaced Text with a category title, so sFrmName from the constructor is
        /// put back before UIOperations.Close receives the form. With the constructors that take no
        /// name, this is an empty string.
        /// </summary>
        private void frmSelectedReports_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Text = this.sFrmName.ToString();
            UIOperations.Close(this.Text, this);
        }

        /// <summary>
        /// Fires on both selection and deselection. CheckRights acts only when an item is selected,
        /// so after a deselection the actions keep their last state.
        /// </summary>
        private void lVView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CheckRights();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "lVView_SelectedIndexChanged", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Centres the form on the screen on every activation, so a form the user moved returns to
        /// the centre each time it regains focus.
        /// </summary>
        private void frmSelectedReports_Activated(object sender, EventArgs e)
        {
            try
            {
                this.CenterToScreen();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "frmSelectedReports_Activated", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Calls ShowHelp_Event directly. EnableDisable enables this link only for users with admin
        /// access.
        /// </summary>
        private void nbiHelp_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            
                oTools.ShowHelp_Event();
           
         }

        /// <summary>
        /// Switches the list between large icons and list and saves the choice for the current
        /// category in MESSAGE_SETTING, where FillData reads it back. The link text doubles as the
        /// state: "Switch to List View" means icons are showing. For example, a click on task
        /// reports in icon view shows List, changes the link to "Switch to Icon View" and stores 1
        /// in TASK_REPORT for the login. The next FillData for task reports then restores List.
        /// </summary>
        private void lnklblSwitchtoListView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                int iRes = -1;
                int iType = 0;
                string[] sSQL = new string[1];
                DataSet oDataSet = new DataSet();
                string srViewName = string.Empty;
                string sMessage = string.Empty;
                string[] strSql = new string[1];


                // Same category-to-column mapping that FillData uses.
                switch (iReportType)
                {
                    case 0:
                        srViewName = "PROJECT_REPORT";
                        break;
                    case 4:
                        srViewName = "ADDITIONAL_REPORT";
                        break;
                    case 2:
                        srViewName = "DOC_REPORT";
                        break;
                    case 3:
                        srViewName = "RESOURCE_REPORT";
                        break;
                    case 1:
                        srViewName = "TASK_REPORT";
                        break;
                    case 5:
                        srViewName = "TIMESHEET_REPORT";
                        break;
                }
                if (lnklblSwitchtoListView.Text == "Switch to List View")
                {
                    lVView.View = View.List;
                    lnklblSwitchtoListView.Text = "Switch to Icon View";
                    lVView.LargeImageList = imgImagesReport32;
                    this.lVView.SmallImageList = imgImagesReport16;
                    iType = 1;
                }
                else
                {
                    this.lVView.View = View.LargeIcon;
                    lnklblSwitchtoListView.Text = "Switch to List View";
                    lVView.LargeImageList = imgImagesReport32;
                    this.lVView.SmallImageList = imgImagesReport16;
                    iType = 0;
                }
                // An upsert in one statement. It updates the column when the login already has a
                // MESSAGE_SETTING row; otherwise it inserts a row with only the login and this
                // column. The value is 0 for icons and 1 for list, which is what FillData expects.
                sSQL[0] = "If exists (Select " + srViewName + " from MESSAGE_SETTING " +
                 " Where LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) + "') Update MESSAGE_SETTING set " + srViewName + " = " + iType + " Where LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) + "' else " +
                 "INSERT INTO MESSAGE_SETTING(LOGIN_NAME, " + srViewName + " ) values( N'" + oTools.CompileSQL(oTools.LoginName) + "'," + iType + ")";

                iRes = oTools.ExecuteSQL(oTools.Native, sSQL, ref strSql, ref sMessage);

            }
            catch (Exception exp)
            {
                string Message = exp.Message;
                System.Windows.Forms.MessageBox.Show(Message, "Wrench Enterprise", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtConfigRep;
        private System.Windows.Forms.PictureBox pbConfigRep;
        private System.Windows.Forms.TextBox txtManageRepConfig;
        private System.Windows.Forms.PictureBox pbManageRep;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraNavBar.NavBarControl navBCCustomRep;
        private DevExpress.XtraNavBar.NavBarGroup navBGCustonRep;
        private DevExpress.XtraNavBar.NavBarItem navBItemSwitchClassic;
        /// <summary>
        /// Empty in the designer; FillRecent adds the recent report links at run time.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarGroup navBGMyRecReports;
        private DevExpress.XtraNavBar.NavBarGroup navBGRepOptions;
        private DevExpress.XtraNavBar.NavBarItem navBItemOpenRep;
        private DevExpress.XtraNavBar.NavBarItem navBItemOpenWith;
        private DevExpress.XtraNavBar.NavBarItem navBItemPreview;
        private DevExpress.XtraNavBar.NavBarItem navBItemManageRep;
        private DevExpress.XtraNavBar.NavBarItem navBItemShortCut;
        private DevExpress.XtraNavBar.NavBarGroup navBGSeeAlso;
        private DevExpress.XtraNavBar.NavBarItem navBItemResourceRep;
        private DevExpress.XtraNavBar.NavBarItem navBItemTaskBasedRep;
        private DevExpress.XtraNavBar.NavBarItem navBItemDocBasedRep;
        private DevExpress.XtraNavBar.NavBarItem navBItemAddRep;
        private DevExpress.XtraNavBar.NavBarItem navBItemProjectRep;
        private System.Windows.Forms.ImageList imglstProject;
        /// <summary>
        /// One item per view. Each Tag is the VIEW_ID text, and the context menu is cmsISelect.
        /// </summary>
        private System.Windows.Forms.ListView lVView;
        private System.Windows.Forms.ToolStrip tsmISelectRep;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.ToolStripButton tsbMinimise;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ImageList imgListDoc;
        private System.Windows.Forms.ImageList imgListAdditonal;
        private System.Windows.Forms.ImageList imgLstTask;
        private System.Windows.Forms.ImageList imgResBased;
        /// <summary>
        /// Its Opening event re-runs CheckRights for the selected item.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsISelect;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenWith;
        private System.Windows.Forms.ToolStripMenuItem tsmiManage;
        private System.Windows.Forms.ToolStripMenuItem tsmiShortCut;
        private DevExpress.XtraNavBar.NavBarItem navBItemULR;
        private DevExpress.XtraNavBar.NavBarItem navBItemOLR;
        private System.Windows.Forms.ToolStripMenuItem tsmIDelete;
        private DevExpress.XtraNavBar.NavBarItem navBItemDelete;
        private DevExpress.XtraNavBar.NavBarItem navBItemTimeShtRep;
        private System.Windows.Forms.ImageList imgListTime;
        /// <summary>
        /// Small images of navBCCustomRep. FillRecent picks from its six entries by the recent
        /// report's TYPE.
        /// </summary>
        private System.Windows.Forms.ImageList imgRecent;
        private System.Windows.Forms.TextBox txtAvailRep;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraNavBar.NavBarGroup nbgInformation;
        private DevExpress.XtraNavBar.NavBarItem nbiHelp;
        private System.Windows.Forms.LinkLabel lnklblSwitchtoListView;
        /// <summary>
        /// Each holds one image. FillData and the view switch assign them to lVView.
        /// </summary>
        public System.Windows.Forms.ImageList imgImagesReport32;
        public System.Windows.Forms.ImageList imgImagesReport16;

        /// <summary>
        /// Disposes the designer components only when called with disposing true. The cached child
        /// forms are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events, with text, images and sizes taken from the
        /// form's resources through ApplyResources. navBGCustonRep and navBItemPreview start
        /// invisible, and navBGMyRecReports starts with no links.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectedReports));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lnklblSwitchtoListView = new System.Windows.Forms.LinkLabel();
            this.txtAvailRep = new System.Windows.Forms.TextBox();
            this.txtManageRepConfig = new System.Windows.Forms.TextBox();
            this.pbManageRep = new System.Windows.Forms.PictureBox();
            this.txtConfigRep = new System.Windows.Forms.TextBox();
            this.pbConfigRep = new System.Windows.Forms.PictureBox();
            this.lVView = new System.Windows.Forms.ListView();
            this.cmsISelect = new System.Windows.Forms.ContextMenuStrip();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenWith = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiManage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShortCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmIDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.imglstProject = new System.Windows.Forms.ImageList();
            this.panel2 = new System.Windows.Forms.Panel();
            this.navBCCustomRep = new DevExpress.XtraNavBar.NavBarControl();
            this.navBGRepOptions = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBItemOpenRep = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemOpenWith = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemPreview = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemManageRep = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemShortCut = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemDelete = new DevExpress.XtraNavBar.NavBarItem();
            this.navBGCustonRep = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBItemSwitchClassic = new DevExpress.XtraNavBar.NavBarItem();
            this.navBGSeeAlso = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBItemResourceRep = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemTaskBasedRep = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemDocBasedRep = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemULR = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemProjectRep = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemTimeShtRep = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemOLR = new DevExpress.XtraNavBar.NavBarItem();
            this.navBItemAddRep = new DevExpress.XtraNavBar.NavBarItem();
            this.navBGMyRecReports = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbgInformation = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiHelp = new DevExpress.XtraNavBar.NavBarItem();
            this.imgRecent = new System.Windows.Forms.ImageList();
            this.tsmISelectRep = new System.Windows.Forms.ToolStrip();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbRestore = new System.Windows.Forms.ToolStripButton();
            this.tsbMinimise = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.imgListDoc = new System.Windows.Forms.ImageList();
            this.imgListAdditonal = new System.Windows.Forms.ImageList();
            this.imgLstTask = new System.Windows.Forms.ImageList();
            this.imgResBased = new System.Windows.Forms.ImageList();
            this.imgListTime = new System.Windows.Forms.ImageList();
            this.imgImagesReport32 = new System.Windows.Forms.ImageList();
            this.imgImagesReport16 = new System.Windows.Forms.ImageList();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbManageRep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConfigRep)).BeginInit();
            this.cmsISelect.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBCCustomRep)).BeginInit();
            this.tsmISelectRep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lnklblSwitchtoListView);
            this.panel1.Controls.Add(this.txtAvailRep);
            this.panel1.Controls.Add(this.txtManageRepConfig);
            this.panel1.Controls.Add(this.pbManageRep);
            this.panel1.Controls.Add(this.txtConfigRep);
            this.panel1.Controls.Add(this.pbConfigRep);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lnklblSwitchtoListView
            // 
            resources.ApplyResources(this.lnklblSwitchtoListView, "lnklblSwitchtoListView");
            this.lnklblSwitchtoListView.Name = "lnklblSwitchtoListView";
            this.lnklblSwitchtoListView.TabStop = true;
            this.lnklblSwitchtoListView.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblSwitchtoListView_LinkClicked);
            // 
            // txtAvailRep
            // 
            this.txtAvailRep.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtAvailRep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtAvailRep, "txtAvailRep");
            this.txtAvailRep.ForeColor = System.Drawing.SystemColors.Window;
            this.txtAvailRep.Name = "txtAvailRep";
            this.txtAvailRep.ReadOnly = true;
            // 
            // txtManageRepConfig
            // 
            this.txtManageRepConfig.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtManageRepConfig.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtManageRepConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.txtManageRepConfig, "txtManageRepConfig");
            this.txtManageRepConfig.ForeColor = System.Drawing.SystemColors.Window;
            this.txtManageRepConfig.Name = "txtManageRepConfig";
            this.txtManageRepConfig.ReadOnly = true;
            this.txtManageRepConfig.Click += new System.EventHandler(this.txtManageRepConfig_Click);
            // 
            // pbManageRep
            // 
            resources.ApplyResources(this.pbManageRep, "pbManageRep");
            this.pbManageRep.Name = "pbManageRep";
            this.pbManageRep.TabStop = false;
            // 
            // txtConfigRep
            // 
            this.txtConfigRep.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtConfigRep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtConfigRep.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.txtConfigRep, "txtConfigRep");
            this.txtConfigRep.ForeColor = System.Drawing.SystemColors.Window;
            this.txtConfigRep.Name = "txtConfigRep";
            this.txtConfigRep.ReadOnly = true;
            this.txtConfigRep.Click += new System.EventHandler(this.txtConfigRep_Click);
            // 
            // pbConfigRep
            // 
            resources.ApplyResources(this.pbConfigRep, "pbConfigRep");
            this.pbConfigRep.Name = "pbConfigRep";
            this.pbConfigRep.TabStop = false;
            // 
            // lVView
            // 
            this.lVView.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lVView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lVView.ContextMenuStrip = this.cmsISelect;
            resources.ApplyResources(this.lVView, "lVView");
            this.lVView.Name = "lVView";
            this.lVView.UseCompatibleStateImageBehavior = false;
            this.lVView.SelectedIndexChanged += new System.EventHandler(this.lVView_SelectedIndexChanged);
            this.lVView.DoubleClick += new System.EventHandler(this.lVView_DoubleClick);
            // 
            // cmsISelect
            // 
            this.cmsISelect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpen,
            this.tsmiOpenWith,
            this.tsmiManage,
            this.tsmiShortCut,
            this.tsmIDelete});
            this.cmsISelect.Name = "contextMenuStrip1";
            resources.ApplyResources(this.cmsISelect, "cmsISelect");
            this.cmsISelect.Opening += new System.ComponentModel.CancelEventHandler(this.cmsISelect_Opening);
            // 
            // tsmiOpen
            // 
            resources.ApplyResources(this.tsmiOpen, "tsmiOpen");
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiOpenWith
            // 
            resources.ApplyResources(this.tsmiOpenWith, "tsmiOpenWith");
            this.tsmiOpenWith.Name = "tsmiOpenWith";
            this.tsmiOpenWith.Click += new System.EventHandler(this.tsmiOpenWith_Click);
            // 
            // tsmiManage
            // 
            resources.ApplyResources(this.tsmiManage, "tsmiManage");
            this.tsmiManage.Name = "tsmiManage";
            this.tsmiManage.Click += new System.EventHandler(this.tsmiManage_Click);
            // 
            // tsmiShortCut
            // 
            resources.ApplyResources(this.tsmiShortCut, "tsmiShortCut");
            this.tsmiShortCut.Name = "tsmiShortCut";
            this.tsmiShortCut.Click += new System.EventHandler(this.tsmiShortCut_Click);
            // 
            // tsmIDelete
            // 
            resources.ApplyResources(this.tsmIDelete, "tsmIDelete");
            this.tsmIDelete.Name = "tsmIDelete";
            this.tsmIDelete.Click += new System.EventHandler(this.tsmIDelete_Click);
            // 
            // imglstProject
            // 
            this.imglstProject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstProject.ImageStream")));
            this.imglstProject.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstProject.Images.SetKeyName(0, "Projects.ico");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.navBCCustomRep);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // navBCCustomRep
            // 
            this.navBCCustomRep.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.navBCCustomRep.ActiveGroup = this.navBGRepOptions;
            this.navBCCustomRep.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.navBCCustomRep.ContentButtonHint = null;
            resources.ApplyResources(this.navBCCustomRep, "navBCCustomRep");
            this.navBCCustomRep.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBGCustonRep,
            this.navBGRepOptions,
            this.navBGSeeAlso,
            this.navBGMyRecReports,
            this.nbgInformation});
            this.navBCCustomRep.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBItemSwitchClassic,
            this.navBItemOpenRep,
            this.navBItemOpenWith,
            this.navBItemPreview,
            this.navBItemManageRep,
            this.navBItemShortCut,
            this.navBItemResourceRep,
            this.navBItemTaskBasedRep,
            this.navBItemDocBasedRep,
            this.navBItemAddRep,
            this.navBItemProjectRep,
            this.navBItemULR,
            this.navBItemOLR,
            this.navBItemDelete,
            this.navBItemTimeShtRep,
            this.nbiHelp});
            this.navBCCustomRep.Name = "navBCCustomRep";
            this.navBCCustomRep.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navBCCustomRep.ShowHintInterval = 500;
            this.navBCCustomRep.SmallImages = this.imgRecent;
            this.navBCCustomRep.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            // 
            // navBGRepOptions
            // 
            resources.ApplyResources(this.navBGRepOptions, "navBGRepOptions");
            this.navBGRepOptions.Expanded = true;
            this.navBGRepOptions.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBGRepOptions.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemOpenRep),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemOpenWith),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemPreview),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemManageRep),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemShortCut),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemDelete)});
            this.navBGRepOptions.Name = "navBGRepOptions";
            // 
            // navBItemOpenRep
            // 
            resources.ApplyResources(this.navBItemOpenRep, "navBItemOpenRep");
            this.navBItemOpenRep.Name = "navBItemOpenRep";
            this.navBItemOpenRep.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemOpenRep_LinkClicked);
            // 
            // navBItemOpenWith
            // 
            resources.ApplyResources(this.navBItemOpenWith, "navBItemOpenWith");
            this.navBItemOpenWith.Name = "navBItemOpenWith";
            this.navBItemOpenWith.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemOpenWith_LinkClicked);
            // 
            // navBItemPreview
            // 
            resources.ApplyResources(this.navBItemPreview, "navBItemPreview");
            this.navBItemPreview.Name = "navBItemPreview";
            this.navBItemPreview.Visible = false;
            // 
            // navBItemManageRep
            // 
            resources.ApplyResources(this.navBItemManageRep, "navBItemManageRep");
            this.navBItemManageRep.Name = "navBItemManageRep";
            this.navBItemManageRep.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemManageRep_LinkClicked);
            // 
            // navBItemShortCut
            // 
            resources.ApplyResources(this.navBItemShortCut, "navBItemShortCut");
            this.navBItemShortCut.Name = "navBItemShortCut";
            this.navBItemShortCut.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemShortCut_LinkClicked);
            // 
            // navBItemDelete
            // 
            resources.ApplyResources(this.navBItemDelete, "navBItemDelete");
            this.navBItemDelete.Name = "navBItemDelete";
            this.navBItemDelete.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemDelete_LinkClicked);
            // 
            // navBGCustonRep
            // 
            this.navBGCustonRep.Appearance.Options.UseTextOptions = true;
            this.navBGCustonRep.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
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
            // navBGSeeAlso
            // 
            resources.ApplyResources(this.navBGSeeAlso, "navBGSeeAlso");
            this.navBGSeeAlso.Expanded = true;
            this.navBGSeeAlso.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBGSeeAlso.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemResourceRep),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemTaskBasedRep),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemDocBasedRep),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemULR),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemProjectRep),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemTimeShtRep),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemOLR),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBItemAddRep)});
            this.navBGSeeAlso.Name = "navBGSeeAlso";
            // 
            // navBItemResourceRep
            // 
            resources.ApplyResources(this.navBItemResourceRep, "navBItemResourceRep");
            this.navBItemResourceRep.Name = "navBItemResourceRep";
            this.navBItemResourceRep.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemResourceRep_LinkClicked);
            // 
            // navBItemTaskBasedRep
            // 
            resources.ApplyResources(this.navBItemTaskBasedRep, "navBItemTaskBasedRep");
            this.navBItemTaskBasedRep.Name = "navBItemTaskBasedRep";
            this.navBItemTaskBasedRep.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemTaskBasedRep_LinkClicked);
            // 
            // navBItemDocBasedRep
            // 
            resources.ApplyResources(this.navBItemDocBasedRep, "navBItemDocBasedRep");
            this.navBItemDocBasedRep.Name = "navBItemDocBasedRep";
            this.navBItemDocBasedRep.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemDocBasedRep_LinkClicked);
            // 
            // navBItemULR
            // 
            resources.ApplyResources(this.navBItemULR, "navBItemULR");
            this.navBItemULR.Name = "navBItemULR";
            this.navBItemULR.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemULR_LinkClicked);
            // 
            // navBItemProjectRep
            // 
            resources.ApplyResources(this.navBItemProjectRep, "navBItemProjectRep");
            this.navBItemProjectRep.Name = "navBItemProjectRep";
            this.navBItemProjectRep.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemProjectRep_LinkClicked);
            // 
            // navBItemTimeShtRep
            // 
            resources.ApplyResources(this.navBItemTimeShtRep, "navBItemTimeShtRep");
            this.navBItemTimeShtRep.Name = "navBItemTimeShtRep";
            this.navBItemTimeShtRep.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemTimeShtRep_LinkClicked);
            // 
            // navBItemOLR
            // 
            resources.ApplyResources(this.navBItemOLR, "navBItemOLR");
            this.navBItemOLR.Name = "navBItemOLR";
            this.navBItemOLR.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemOLR_LinkClicked);
            // 
            // navBItemAddRep
            // 
            resources.ApplyResources(this.navBItemAddRep, "navBItemAddRep");
            this.navBItemAddRep.Name = "navBItemAddRep";
            this.navBItemAddRep.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBItemAddRep_LinkClicked);
            // 
            // navBGMyRecReports
            // 
            resources.ApplyResources(this.navBGMyRecReports, "navBGMyRecReports");
            this.navBGMyRecReports.Expanded = true;
            this.navBGMyRecReports.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBGMyRecReports.Name = "navBGMyRecReports";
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
            // 
            // tsmISelectRep
            // 
            this.tsmISelectRep.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbClose,
            this.tsbRestore,
            this.tsbMinimise});
            resources.ApplyResources(this.tsmISelectRep, "tsmISelectRep");
            this.tsmISelectRep.Name = "tsmISelectRep";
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
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel2.Controls.Add(this.lVView);
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            // 
            // imgListDoc
            // 
            this.imgListDoc.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListDoc.ImageStream")));
            this.imgListDoc.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListDoc.Images.SetKeyName(0, "Documents32x32.png");
            // 
            // imgListAdditonal
            // 
            this.imgListAdditonal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListAdditonal.ImageStream")));
            this.imgListAdditonal.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListAdditonal.Images.SetKeyName(0, "Additional Reports-32x32.png");
            // 
            // imgLstTask
            // 
            this.imgLstTask.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstTask.ImageStream")));
            this.imgLstTask.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLstTask.Images.SetKeyName(0, "Task-32x32.png");
            // 
            // imgResBased
            // 
            this.imgResBased.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgResBased.ImageStream")));
            this.imgResBased.TransparentColor = System.Drawing.Color.Transparent;
            this.imgResBased.Images.SetKeyName(0, "user--32x32.png");
            // 
            // imgListTime
            // 
            this.imgListTime.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListTime.ImageStream")));
            this.imgListTime.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListTime.Images.SetKeyName(0, "time sheet-32x32.png");
            // 
            // imgImagesReport32
            // 
            this.imgImagesReport32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgImagesReport32.ImageStream")));
            this.imgImagesReport32.TransparentColor = System.Drawing.Color.Transparent;
            this.imgImagesReport32.Images.SetKeyName(0, "Custome report-32x32.png");
            // 
            // imgImagesReport16
            // 
            this.imgImagesReport16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgImagesReport16.ImageStream")));
            this.imgImagesReport16.TransparentColor = System.Drawing.Color.Transparent;
            this.imgImagesReport16.Images.SetKeyName(0, "reports.png");
            // 
            // frmSelectedReports
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tsmISelectRep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmSelectedReports";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmSelectedReports_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectedReports_FormClosing);
            this.Load += new System.EventHandler(this.frmSelectedReports_Load);
            this.Resize += new System.EventHandler(this.frmSelectedReports_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbManageRep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConfigRep)).EndInit();
            this.cmsISelect.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBCCustomRep)).EndInit();
            this.tsmISelectRep.ResumeLayout(false);
            this.tsmISelectRep.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}

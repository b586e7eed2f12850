/*
 * Lets the user tick projects and users in two check-box tree lists, narrow those lists by search
 * text or group, and then build a report of each chosen user's groups and assigned projects. Load
 * fills both lists and the group combo from the database. The search methods filter in-memory
 * copies: oDsProjectTemp for projects, and oDsUsers for users. ShowReport reads the ICHK column of
 * the bound nodes, queries the assignments and flattens them into one header row per user plus one
 * row per further project. The result is then shown in a grid, or sent to an Excel mapping when
 * iMappingFileID is non-zero. Saving a view writes the bound tables and filter settings to XML,
 * and opening one restores them through FillViews.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Data;
using Workflow;
using Utilities;

namespace Reports.CustomReports
{
    public partial class frmListResourcesAssignedProjects : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set and released only inside MappingToExecl: it is replaced on each run and quit on
        /// failure, or after saving when the OPENXLFORREPORT registry value is 0.
        /// </summary>
        private AppLink.WrenchExcelLink oExcel = null;//Excel Link

     
        /// <summary>
        /// Shared helper handed in by reference; every query, error log, message text and path in
        /// this form goes through it.
        /// </summary>
        public Shared.Tools oTools;
        /// <summary>
        /// Project rows currently bound to xtlProject, so tick changes land in its first table;
        /// SearchProject replaces it with filtered rows and tsbSaveView writes it as the "Project"
        /// table.
        /// </summary>
        public DataSet oDsProject;
        /// <summary>
        /// Users bound to xtlUserList, rebuilt on every fill or search; tsbSaveView writes its
        /// first table as the "Users" table.
        /// </summary>
        public DataSet oDsUsersTemp;
        /// <summary>
        /// Fro Backup Purpose
        /// </summary>
        public DataSet oDsProjectTemp = new DataSet();
        /// <summary>
        /// Result of SelectDistinct over oDsUsers, merged into oDsUsersTemp for display.
        /// </summary>
        private DataTable oDtUsers;
        /// <summary>
        /// Full user query result, holding the group columns from the joins, so one user can appear
        /// on several rows. Group searches filter this table directly.
        /// </summary>
        public DataSet oDsUsers = new DataSet();
        public string[] sDocColumn;
        public string[] sTskColumn;
        public string[] sPropertyDocColum;
        public string[] sPropertyTskColum;
        /// <summary>
        /// Dialog used both to save and to open a view; each click makes a new instance and
        /// disposes it after ShowDialog.
        /// </summary>
        private frmSaveTemplateView oSaveTmplt = null;
        /// <summary>
        /// Filled by the open-view dialog and read by FillViews as the tables "Project", "Users"
        /// and "Extra".
        /// </summary>
        public  DataSet oDsView = new DataSet();
        /// <summary>
        /// Chooses the report output: 0 opens the grid, and any other value is passed to
        /// CustomReport.MappingToExecl. An opened view sets it and ClearAll resets it to 0.
        /// </summary>
        public  int iMappingFileID = 0;


        /// <summary>
        /// The tools reference is stored before InitializeComponent, because the Load handler and
        /// every data method use it.
        /// </summary>
        public frmListResourcesAssignedProjects(ref Shared.Tools roTools)
        {
            oTools = roTools;
            InitializeComponent();
        }

        #region:Events

        /// <summary>
        /// Starts in user mode (users panel shown, project panel and project select-all hidden),
        /// then loads both lists and the group combo.
        /// </summary>
        private void frmListResourcesAssignedProjects_Load(object sender, EventArgs e)
        {
            // One error string is shared by both fill calls, which throw with it when GetData
            // fails and then report that error themselves.
            string rsErr = string.Empty;
            this.CenterToParent();

            try
            {
                pnlUsers.Visible = true;
                pnlProject.Visible = false;
                chkSelectAllPro.Visible = false;

                // FillProject and FillUsers catch their own exceptions and show a message, so a
                // failed load still leaves the form open.
                FillProject(ref rsErr);
                FillUsers(ref rsErr);
                FillGroup();              
                // -1 is the code of the "<ALL>" row that FillGroup appends, so this must run after
                // FillGroup or no row would match.
                cmbGroup.SelectedValue = -1;

            }
            catch (Exception ex)
            {
                try
                {
                    // Errors from Load are only logged, and a failure of the logger itself is
                    // ignored so the form still opens.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {

            }
        }
        /// <summary>
        /// Only rbtnUsers has a handler, but both radio buttons share groupBox1, so checking either
        /// one unchecks the other and this runs in both cases.
        /// </summary>
        private void rbtnUsers_CheckedChanged(object sender, EventArgs e)
        {
            // User mode resets the group filter to "<ALL>", hides the project panel and shows the
            // user select-all box.
            if (rbtnUsers.Checked)
            {
                cmbGroup.SelectedValue = -1;
                pnlProject.Visible = false;
                pnlUsers.Enabled = true;
                pnlUsers.Visible = true;
                chkSelectAllPro.Visible = false;
                chkSeletAllUser.Visible = true;

            }
            else
            {
                // pnlProject is a child of pnlUsers in the designer, so project mode shows it
                // inside the users panel, which stays visible, and swaps in the project select-all
                // box.
                pnlProject.Visible = true;
                pnlProject.Enabled = true;
                chkSeletAllUser.Visible = false;
                chkSelectAllPro.Visible = true;
            }
        }

        /// <summary>
        /// Restores a view loaded into oDsView. It relies on the table order written by
        /// tsbSaveView: "Project" first, "Users" second, "Extra" third.
        /// </summary>
        public void FillViews()
        {
            try
            {
                // Each block runs only when the dataset has tables; any exception in this method,
                // for example a missing "Users" or "Extra" table, is swallowed and leaves whatever
                // was already rebound.
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[0].Rows.Count > 0)
                {
                    // Binds straight to the saved project rows, so the saved ICHK ticks reappear
                    // as checked nodes.
                    xtlProject.DataSource = oDsView.Tables["Project"].DefaultView;
                    xtlProject.KeyFieldName = "ORDER_Id";
                    // ORDER_ID is made the primary key of the restored table so its rows can be
                    // found by ORDER_ID.
                    oDsView.Tables["Project"].PrimaryKey = new DataColumn[] { oDsView.Tables["Project"].Columns["ORDER_ID"] };
                    xtlProject.EndCurrentEdit();
                    xtlProject.Refresh();

                }
                // Index 1 is the "Users" table because of the order in which tsbSaveView adds the
                // tables.
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[1].Rows.Count > 0)
                {
                    xtlUserList.KeyFieldName = "LOGIN_NAMe";
                    xtlUserList.DataSource = oDsView.Tables["Users"].DefaultView;
                }
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables["Extra"].Rows.Count > 0)
                {
                    // The flags were saved as 1 or 0 and come back from XML as text, hence
                    // ToString before Convert.ToInt32.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["BasedOnProject"].ToString()) == 1)
                    {
                        // Checking one radio button unchecks the other and fires
                        // rbtnUsers_CheckedChanged, which switches the visible panels.
                        rbtnProject.Checked = true;
                    }
                    else
                    {
                        rbtnProject.Checked = false;
                    }
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["BasedOnUsers"].ToString()) == 1)
                    {
                        rbtnUsers.Checked = true;
                    }
                    else
                    {
                        rbtnUsers.Checked = false;
                    }
                    txtProject.Text = oDsView.Tables["Extra"].Rows[0]["ProjectTxt"].ToString();
                    txtLoginName.Text = oDsView.Tables["Extra"].Rows[0]["LoginName"].ToString();
                    // cmbGroup is a drop-down list, so the saved group text only takes effect if
                    // an item with that display text exists.
                    cmbGroup.Text = oDsView.Tables["Extra"].Rows[0]["Group"].ToString();


                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region :Methods
        /// <summary>
        /// Loads all projects ordered by ORDER_NO, with ICHK set to 0 so every project starts
        /// unticked (the check editor maps 1 and 0 to checked and unchecked).
        /// </summary>
        private void FillProject(ref string rsErr)
       {
           // Each query goes in as one array element, with the same leading marker used by every
           // GetData call in this form.
           string[] sSQL = new string[1];
            try
            {

                sSQL[0] = "*" + ",SELECT 0 AS ICHK, ORDER_ID,ORDER_NO,ORDER_DESCRIPTION" +
                          " FROM ORDER_MASTER ORDER BY ORDER_NO";
                  
                // A negative return is turned into an exception carrying rsErr; the catch below
                // shows it through GetMessage.
                if (oTools.GetData(oTools.Native, sSQL, ref oDsProject, ref rsErr) < 0)
                    throw (new Exception(rsErr));

                // Binding and the backup copy happen only when rows came back, so an empty result
                // keeps the previous binding and backup.
                if (oDsProject != null && oDsProject.Tables.Count > 0 && oDsProject.Tables[0].Rows.Count > 0)
                {
                    // The backup that SearchProject filters from. It is a copy taken at load time,
                    // so its ICHK values are all 0 and a filtered search starts with nothing
                    // ticked.
                    oDsProjectTemp = oDsProject.Copy();
                    xtlProject.DataSource = oDsProject.Tables[0].DefaultView;
                    xtlProject.KeyFieldName = "ORDER_Id";
                }
                if (xtlProject.Nodes.Count > 0)
                {
                    // Focus goes to the first project so the list has a current node for the check
                    // editor handlers.
                    xtlProject.FocusedNode = xtlProject.Nodes.FirstNode;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(oTools.GetMessage(ex.ToString(),100127,true));
            }
            finally
            {
                sSQL = null;
                
            }
        }
        /// <summary>        
        /// The function is to load the user list from the user Table
        /// into the user tree list on this form
        /// </summary>       
        private void FillUsers(ref string rsErr)
        {
            string[] sSQL = new string[1];
            cWorkFlow oUtil = new cWorkFlow(ref oTools);
          // A fresh dataset each time, so the merge below leaves the user table at index 0.
          oDsUsersTemp = new DataSet ();
            string[] sFieldName = new string[3];
            oDtUsers = new DataTable();
            try
            {

                // The left joins to USERS_IN_GROUP give one row per user and group; a user in
                // groups G1 and G2 comes back twice, and a user in no group comes back once with a
                // null GROUP_CODE.
                sSQL[0] = "*" + ",SELECT 0 as ICHK, UM.USER_NAME,UM.LOGIN_NAME,DM.DISPLN_NAME,UIG.GROUP_CODE,UGM.GROUP_DESC" +
                          " FROM USER_MSTR UM LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE" +
                          " LEFT OUTER JOIN USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=UM.LOGIN_NAME LEFT OUTER JOIN user_group_mstr UGM" + 
                          " ON UIG.GROUP_CODE=UGM.GROUP_CODE ORDER BY UM.LOGIN_NAME";

                
                 
                // The full result stays in oDsUsers, because SearchUsers filters it by GROUP_CODE.
                if (oTools.GetData(oTools.Native, sSQL, ref oDsUsers, ref rsErr ) < 0)
                    throw (new Exception(rsErr));

                sFieldName[0] = "USER_NAME";
                sFieldName[1] = "LOGIN_NAME";
                sFieldName[2] = "ICHK";

                if (oDsUsers != null && oDsUsers.Tables.Count > 0 && oDsUsers.Tables[0].Rows.Count > 0)
                {
                    // SelectDistinct runs over only the three listed fields, so the group columns
                    // drop out of what the tree shows.
                    oDtUsers = oUtil.SelectDistinct(oDsUsers.Tables[0], sFieldName);
                    oDsUsersTemp.Merge (oDtUsers );
                  
                    xtlUserList.DataSource = oDsUsersTemp.Tables[0].DefaultView;
                    xtlUserList.KeyFieldName = "LOGIN_NAMe";
                }


                 // Focus goes to the first user so the check editor handlers have a current node.
                 if (xtlUserList.Nodes.Count > 0)
                {
                    xtlUserList.FocusedNode = xtlUserList.Nodes.FirstNode;
                }
                    }
             catch (Exception ex)
                {
                    MessageBox.Show(oTools.GetMessage (ex.ToString (), 100127,true ));
                }
            finally
             {
                   sSQL = null;
                    
              }
        }
        /// <summary>
        /// Fill up the Group Combo with the information of the Group.........
        /// </summary>
        private void FillGroup()
        {
            int iRet = -1;
            string rsErr = "";
            string[] sSQL = new string[2];
            DataSet oDsGroup = new DataSet();
            try
            {
                sSQL[0] = "*" + ", Select GROUP_CODE,GROUP_DESC from USER_GROUP_MSTR order by GROUP_DESC";


                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsGroup, ref rsErr);
                // Only 1 counts as success here; on failure the error is shown but the method
                // carries on, and the Tables[0] access below then falls to the catch.
                if (iRet != 1)
                {
                    MessageBox.Show(rsErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // The "<ALL>" row is appended after the sorted groups. Its code -1 is the value
                // that Load, ClearAll and SearchUsers test for or select.
                DataRow dr = oDsGroup.Tables[0].NewRow();
                dr["GROUP_CODE"] = -1;
                dr["GROUP_DESC"] = "<ALL>";
                oDsGroup.Tables[0].Rows.Add(dr);
                // DataSource is assigned before ValueMember and DisplayMember, so both names are
                // resolved against this table.
                cmbGroup.DataSource = oDsGroup.Tables[0];
                cmbGroup.ValueMember = "GROUP_CODE";
                cmbGroup.DisplayMember = "GROUP_DESC";

            }
            catch (Exception ex)
            {

                MessageBox.Show(oTools.GetMessage(ex.ToString(),100127,true));
            }
        }
        /// <summary>
        /// Same search that the Enter key runs in txtProject.
        /// </summary>
        private void btnProSearch_Click(object sender, EventArgs e)
        {
            SearchProject();
        }
        /// <summary>        
        /// Select Or Unselct Alll check in Tree list regarding Check Box....
        /// </summary>
        public void setCheckForTreeList(ref CheckBox oCk, ref TreeList oXtl)
        {
            try
            {
                if (oCk.Checked)
                {
                    foreach (TreeListNode node in oXtl.Nodes)
                    {

                        node["ICHK"] = 1;
                    }
                }
                else
                {
                    foreach (TreeListNode node in oXtl.Nodes)
                    {
                        node["ICHK"] = 0;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// This function serveas the purpose to search the projects on basis of the source specfied...
        /// </summary>
        private void SearchProject()
        {

            // Replaced before filtering, so tsbSaveView later saves only the rows shown after this
            // search.
            oDsProject = new DataSet();
            string rsErr = string.Empty;
            // Unticking select-all fires its handler, which zeroes ICHK on the nodes still bound
            // before they are replaced.
            chkSelectAllPro.Checked = false;
            if (txtProject.Text == string.Empty)
            {
                FillProject(ref rsErr);
            }
            else
            {
                try
                {
                    // The tree is cleared first, so a search with no match leaves it empty.
                    xtlProject.ClearNodes();

                    // Prefix match: text "PR1" gives the filter ORDER_NO LIKE 'PR1%'. The text
                    // passes through oTools.CompileSQL before it goes into the filter.
                    DataRow[] dRows = oDsProjectTemp.Tables[0].Select("ORDER_NO LIKE '" + oTools.CompileSQL(txtProject.Text) + "%'");
                    // Merging an empty array adds no table, so Tables.Count stays 0 and the
                    // binding block below is skipped.
                    oDsProject.Merge(dRows);

                    if (oDsProject != null && oDsProject.Tables.Count > 0 && oDsProject.Tables[0].Rows.Count > 0)
                    {
                        xtlProject.KeyFieldName = "ORDER_DESCRIPTIOn";
                        xtlProject.DataSource = oDsProject.Tables[0].DefaultView;
                        xtlProject.FocusedNode = xtlProject.Nodes.FirstNode;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(oTools.GetMessage(ex.ToString(),100127,true));
                }
            }

        }
        /// <summary>
        /// Same search that the Enter key runs in txtLoginName or cmbGroup.
        /// </summary>
        private void btnUserSearch_Click(object sender, EventArgs e)
        {
            SearchUsers();
        }
        /// <summary>
        /// Filters users by login prefix and group. With an empty login and "&lt;ALL&gt;" it
        /// reloads from the database instead.
        /// </summary>
        private void SearchUsers()
        {

            oDsUsersTemp = new DataSet();
            oDtUsers = new DataTable();
            DataSet oDs = new DataSet();
            string rsErr = string.Empty;
            int iRet = -1;
            string rsWh = string.Empty; 
            string[] sFieldName = new string[3];
            oDtUsers = new DataTable();
            cWorkFlow oUtil = new cWorkFlow(ref oTools);
            // Unticking select-all fires its handler, zeroing ICHK on the nodes still bound before
            // they are replaced.
            chkSeletAllUser.Checked = false;
            // The cast expects SelectedValue to hold an int; -1 is the "<ALL>" row added by
            // FillGroup.
            if (txtLoginName.Text == string.Empty && ((int)cmbGroup.SelectedValue) == -1)
            {
                FillUsers(ref rsErr);
            }
            else
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    xtlUserList.ClearNodes();

                    // A specific group filters the full joined rows in oDsUsers, which still carry
                    // GROUP_CODE. Login "ab" with group 5 gives LOGIN_NAME LIKE 'ab%' AND
                    // GROUP_CODE=5, so the login text may be empty and then matches every login.
                    if (!(Convert.ToInt32(cmbGroup.SelectedValue) == -1))
                    {
                        // rsWh stays empty in the "<ALL>" branch below, so only the login prefix
                        // applies there.
                        rsWh = " AND GROUP_CODE=" + cmbGroup.SelectedValue + "";
                        DataRow[] dRows = oDsUsers.Tables[0].Select("LOGIN_NAME LIKE '" + oTools.CompileSQL(txtLoginName.Text) + "%'" + rsWh);
                        oDsUsersTemp.Merge(dRows);

                    }

                    // For "<ALL>" with login text, the rows are reduced through SelectDistinct on
                    // the same three fields as FillUsers before the prefix filter, so a user in
                    // several groups is matched once.
                    if (Convert.ToInt32(cmbGroup.SelectedValue) == -1 && txtLoginName.Text != string.Empty)
                    {

                        sFieldName[0] = "USER_NAME";
                        sFieldName[1] = "LOGIN_NAME";
                        sFieldName[2] = "ICHK";


                        if (oDsUsers != null && oDsUsers.Tables.Count > 0 && oDsUsers.Tables[0].Rows.Count > 0)
                        {
                            oDtUsers = oUtil.SelectDistinct(oDsUsers.Tables[0], sFieldName);
                            oDs.Merge(oDtUsers);

                            DataRow[] dRows = oDs.Tables[0].Select("LOGIN_NAME LIKE '" + oTools.CompileSQL(txtLoginName.Text) + "%'" + rsWh);
                            oDsUsersTemp.Merge(dRows);
                        }

                    }
                    // No matching rows means no table was merged; the method returns with the tree
                    // cleared and the cursor restored.
                    if (oDsUsersTemp.Tables.Count == 0)
                    {
                        Cursor.Current = Cursors.Default;

                        return;
                    }

                    if (oDsUsersTemp != null && oDsUsersTemp.Tables[0].Rows.Count > 0)
                    {
                        // The tree is bound to the matched rows and focus goes to the first one.
                        xtlUserList.KeyFieldName = "LOGIN_NAMe";
                        xtlUserList.DataSource = oDsUsersTemp.Tables[0].DefaultView;
                        xtlUserList.FocusedNode = xtlUserList.Nodes.FirstNode;
                    }
                    Cursor.Current = Cursors.Default;




                }
                catch (Exception ex)
                {
                    // The cursor is reset after the message as well, since the wait cursor was set
                    // before the failure.
                    MessageBox.Show(oTools.GetMessage(ex.ToString(), 100127, true));
                    Cursor.Current = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Copies the select-all state into the ICHK column of every user node.
        /// </summary>
        private void chkSeletAllUser_CheckedChanged(object sender, EventArgs e)
        {
             try
            {

                // The arguments are passed by reference, as setCheckForTreeList declares them.
                setCheckForTreeList(ref chkSeletAllUser, ref xtlUserList);

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkSeletAllUser_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {

            }
        }

        /// <summary>
        /// Copies the select-all state into the ICHK column of every project node.
        /// </summary>
        private void chkSelectAllPro_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                setCheckForTreeList(ref chkSelectAllPro, ref xtlProject);

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkSelectAllPro_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {

            }
        }

        /// <summary>
        /// Runs ClearAll and only logs any error it raises.
        /// </summary>
        private void tslClear_Click(object sender, EventArgs e)
        {
            try
            {

                ClearAll();
            }
            catch (Exception ex)
            {
                try
                {
                    
                    oTools.ErrorLog(ex.ToString(),ex.Message, "tslClear_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Closes the form and only logs any error from closing.
        /// </summary>
        private void tslClose_Click(object sender, EventArgs e)
        {
            try
            {
                
                Close();
            }
            catch (Exception ex)
            {
                try
                {
                    
                    oTools.ErrorLog(ex.ToString(),ex.Message, "tslClose_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Exceptions inside ShowReport are shown to the user there; this catch logs anything that
        /// escapes it.
        /// </summary>
        private void tslShowReport_Click(object sender, EventArgs e)
        {
            try
            {

                ShowReport();
            }
            catch (Exception ex)
            {
                try
                {
                    
                    oTools.ErrorLog(ex.ToString (),ex.Message, "tslShowReport_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds the assignment report for the ticked users, optionally limited to the ticked
        /// projects, then shows it in a grid or maps it to Excel.
        /// </summary>
        private void ShowReport()
        {
            string sProject = string.Empty;
            string sUserList = string.Empty;
            string[] sSQL = new string[2];
            string sErr = string.Empty;
            DataTable dtTemp = new DataTable();
            cWorkFlow oUtil = new cWorkFlow(ref oTools);
            string[] sFieldName = new string[2];
            DataSet oDsTemp = new DataSet();
           DataSet oDsOutput = new DataSet();
            int iRet = -1;
            string rsRepAsOn = string.Empty;

            try
            {
                
                // Collects the ticked ORDER_IDs: ticking orders 12 and 15 gives "12,15," and the
                // trim below turns it into "12,15".
                foreach (TreeListNode ObjNode in xtlProject.Nodes)
                {

                    // ICHK holds 1 or 0 as set by the check editor or setCheckForTreeList;
                    // FocusedNodeChanged and the check handler post the editor so the latest tick
                    // is already in the row.
                    if (Convert.ToInt32(ObjNode["ICHK"].ToString()) == 1)
                    {
                        sProject = sProject + oTools.CompileSQL(ObjNode["ORDER_ID"].ToString()) + ",";
                    }
                }

                // The non-empty test goes through CompileSQL; when nothing is ticked the project
                // filter is omitted.
                if (oTools.CompileSQL(sProject) != "")
                {
                    sProject = sProject.Substring(0, sProject.Length - 1);

                }
                
                // Logins are quoted because they are text, for example 'ab','cd' after the
                // trailing comma is trimmed.
                foreach (TreeListNode ObjNode in xtlUserList.Nodes)
                {

                    if (Convert.ToInt32(ObjNode["ICHK"].ToString()) == 1)
                    {
                        sUserList = sUserList + "'" + oTools.CompileSQL(ObjNode["LOGIN_NAME"].ToString ()) + "',";
                    }
                }

                if (oTools.CompileSQL(sUserList) != "")
                {
                    sUserList = sUserList.Substring(0, sUserList.Length - 1);


                }
                else
                {
                    // At least one user must be ticked; the catch at the end shows this text in a
                    // message box.
                    throw new Exception("Select at least one user.");
                }



                // The left joins give one row per user, group and assigned order, with a null
                // order for a user who has no assignment.
                sSQL[0] = "*"+ ",SELECT UM.USER_NAME,UM.LOGIN_NAME,UM.VALID_FROM,UM.VALID_TO,UM.STAFF_CODE," +
                          "DM.DISPLN_NAME,UIG.GROUP_CODE,UGM.GROUP_DESC as GP_DESC,OG.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION, " +
                          "PP.POSITION_NAME " +
                          "" +
                          " FROM USER_MSTR UM" +
                          " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE" +
                          " LEFT OUTER JOIN USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=UM.LOGIN_NAME" +
                          " LEFT OUTER JOIN user_group_mstr UGM ON UIG.GROUP_CODE=UGM.GROUP_CODE" +
                          " LEFT OUTER JOIN ORDER_RESOURCES OG ON OG.LOGIN_NAME=UM.LOGIN_NAME" +
                          " LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID=OG.ORDER_ID" +
                          " LEFT OUTER JOIN PROJECT_POSITION PP ON OG.POSITION_CODE=PP.POSITION_CODE";


                if (!sUserList.Equals(string.Empty))
                {

                    sSQL[0] = sSQL[0] + " WHERE UM.LOGIN_NAME IN (" + sUserList + ")";
                }

                if (!sProject.Equals(string.Empty))
                {
                    // Appended as AND because the WHERE above is always present here. Filtering on
                    // OG.ORDER_ID also drops users with no assignment in the ticked projects,
                    // since a null ORDER_ID never matches IN.
                    sSQL[0] = sSQL[0] + " AND OG.ORDER_ID IN (" + sProject + ")";
                }

                sSQL[1] = "*"+ ",SELECT ORDER_RES_GROUP.ORDER_ID, ORDER_RES_GROUP.USER_GROUP_ID,USER_MSTR.ORIGIN_CODE, USER_GROUP_MSTR.GROUP_DESC, ORDER_RES_GROUP.LOGIN_NAME " +

                          "  FROM ORDER_RES_GROUP " +
                          " INNER JOIN " +
                          " USER_GROUP_MSTR ON ORDER_RES_GROUP.USER_GROUP_ID = USER_GROUP_MSTR.GROUP_CODE " +
                          " LEFT JOIN " +
                         " USER_MSTR ON USER_MSTR.LOGIN_NAME = ORDER_RES_GROUP.LOGIN_NAME " +        
                         " WHERE USER_MSTR.LOGIN_NAME IN (" + sUserList + ")";


                // Both statements go in one call; only a return of 1 is treated as success below.
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsTemp, ref sErr);

                if (iRet == 1)
                {
                    // An empty first table ends the report with this message, shown by the catch
                    // at the end.
                    if (!(oDsTemp.Tables[0].Rows.Count > 0))
                    {
                        throw new Exception("Such data does not exist.");

                    }

                    #region:Adding Group Column

                    string rsLogName = string.Empty;
                    string rsPrev = string.Empty;
                    string rsFinal = string.Empty;

                    DataSet dsTable = new DataSet();

                    DataSet dsProj = new DataSet();

                    // The query already names the group description GP_DESC, so this new
                    // GROUP_DESC column can hold each user's comma-joined list of groups.
                    oDsTemp.Tables[0].Columns.Add(new DataColumn("GROUP_DESC", typeof(string)));

                    // dsTable is a working copy used only for sorting and selecting. oDsOutput
                    // starts as a clone, which copies the schema but no rows, plus ORDER_NAME for
                    // the description.
                    dsTable = oDsTemp.Copy();

                    oDsOutput = oDsTemp.Clone();
                    oDsOutput.Tables[0].Columns.Add(new DataColumn("ORDER_NAME", typeof(string)));

                    DataRow objDRow = null;

                    DataTable dtProj = null;

                    string rsProj = string.Empty;

                    // Sorting by login keeps each user's rows together, so the outer loop acts
                    // only on the first row of each login.
                    dsTable.Tables[0].DefaultView.Sort = "LOGIN_NAME";

                    DataTable dt = dsTable.Tables[0].DefaultView.ToTable();


                    foreach (DataRow dr in dt.Rows)
                    {


                        // A login change starts a new user, and rsPrev is cleared so the first
                        // group of this user is always added.
                        if (rsLogName != dr["LOGIN_NAME"].ToString())
                        {

                            rsLogName = dr["LOGIN_NAME"].ToString();
                            rsPrev = string.Empty;


                            // Rows are re-sorted by GROUP_CODE so repeated groups of one user sit
                            // next to each other and a comparison with the previous one drops
                            // them.
                            dsTable.Tables[0].DefaultView.Sort = "GROUP_CODE";
                            dtProj = dsTable.Tables[0].DefaultView.ToTable();


                            // Single quotes in the login are doubled so the value stays valid
                            // inside the filter literal.
                            DataRow[] drColl = dtProj.Select("LOGIN_NAME='" + rsLogName.Replace("'", "''") + "'");

                            foreach (DataRow drGr in drColl)
                            {
                                // Two assignments in group A plus one in B give the rows A, A, B,
                                // which build rsFinal as "A,B".
                                if (!drGr["GP_DESC"].ToString().Equals(rsPrev.ToString()))
                                {
                                    if (rsFinal == string.Empty)
                                        rsFinal = rsFinal + drGr["GP_DESC"];
                                    else
                                        rsFinal = rsFinal + "," + drGr["GP_DESC"];

                                    rsPrev = drGr["GP_DESC"].ToString();
                                }
                            }



                            dtProj = null;
                            drColl = null;



                            // Re-sorted by ORDER_NO: the first row of the user becomes the header
                            // row carrying all user details, the first order and the group list.
                            dsTable.Tables[0].DefaultView.Sort = "ORDER_NO";
                            dtProj = dsTable.Tables[0].DefaultView.ToTable();

                            drColl = dtProj.Select("LOGIN_NAME='" + rsLogName.Replace("'", "''") + "'");

                            if (drColl.Length != 0)
                            {
                                objDRow = oDsOutput.Tables[0].NewRow();

                                rsProj = drColl[0]["ORDER_NO"].ToString();
                                objDRow["USER_NAME"] = drColl[0]["USER_NAME"].ToString();
                                objDRow["LOGIN_NAME"] = drColl[0]["LOGIN_NAME"].ToString();
                                objDRow["VALID_FROM"] = drColl[0]["VALID_FROM"];
                                objDRow["VALID_TO"] = drColl[0]["VALID_TO"];
                                objDRow["STAFF_CODE"] = drColl[0]["STAFF_CODE"];
                                objDRow["DISPLN_NAME"] = drColl[0]["DISPLN_NAME"];
                                objDRow["GROUP_CODE"] = drColl[0]["GROUP_CODE"];
                                objDRow["GP_DESC"] = drColl[0]["GP_DESC"];
                                objDRow["ORDER_ID"] = drColl[0]["ORDER_ID"];
                                objDRow["ORDER_NO"] = drColl[0]["ORDER_NO"];
                                objDRow["ORDER_NAME"] = drColl[0]["ORDER_DESCRIPTION"];
                                objDRow["POSITION_NAME"] = drColl[0]["POSITION_NAME"];
                                objDRow["GROUP_DESC"] = rsFinal;
                                oDsOutput.Tables[0].Rows.Add(objDRow);


                                // rsFinal is cleared once the header row uses it, so the next
                                // user's list starts empty.
                                rsFinal = string.Empty;
                                oDsOutput.AcceptChanges();



                            }


                            // Each further order of the user adds a row with blank user fields.
                            // Only ORDER_NO is compared, so rows that differ only in group or
                            // position collapse: groups A and B with orders O1 and O2 give a
                            // header row for O1 and one row for O2.
                            foreach (DataRow drChild in drColl)
                            {
                                if (!drChild["ORDER_NO"].ToString().Equals(rsProj.ToString()))
                                {
                                    objDRow = oDsOutput.Tables[0].NewRow();
                                    rsProj = drChild["ORDER_NO"].ToString();
                                    objDRow["USER_NAME"] = "";
                                    objDRow["LOGIN_NAME"] = "";
                                    objDRow["VALID_FROM"] = DBNull.Value;
                                    objDRow["VALID_TO"] = DBNull.Value; 
                                    objDRow["STAFF_CODE"] = "";
                                    objDRow["DISPLN_NAME"] = "";
                                    objDRow["GROUP_CODE"] = DBNull.Value;
                                    objDRow["GP_DESC"] = "";
                                    objDRow["ORDER_ID"] = drChild["ORDER_ID"];
                                    objDRow["ORDER_NO"] = drChild["ORDER_NO"];
                                    objDRow["ORDER_NAME"] = drChild["ORDER_DESCRIPTION"];
                                    objDRow["POSITION_NAME"] = drChild["POSITION_NAME"];
                                    objDRow["GROUP_DESC"] = "";
                                    oDsOutput.Tables[0].Rows.Add(objDRow);
                                    oDsOutput.AcceptChanges();

                                }
                            }


                        }


                    }
                    #endregion

                }
                else
                {
                    // On a failed query the error is shown and oDsOutput stays an empty dataset,
                    // so neither output path below runs.
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                }

                // The date from oTools is written only on the first output row, as text converted
                // into the DateTime column.
                if (oTools.GetDate(ref rsRepAsOn, ref sErr) == -1) throw (new Exception(sErr));

                if (oDsOutput != null && oDsOutput.Tables.Count > 0 && oDsOutput.Tables[0].Rows.Count > 0)
                {

                    oDsOutput.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof(DateTime))); 
                    oDsOutput.Tables[0].Rows[0]["REPORT_AS_ON"] = rsRepAsOn;
                }

                if (oDsOutput != null && oDsOutput.Tables.Count > 0)
                {
                 

                    // 0 means no mapping was loaded from a view, so the rows go to the grid form.
                    if (iMappingFileID == 0)
                    {
                        ShowInGrid(oDsOutput);

                    }
                    else
                    {
                       // Mapping is handled by CustomReport with the current mapping id, not by
                       // this form's own MappingToExecl.
                       CustomReport oCustRep = new CustomReport(ref oTools);
                       oCustRep.MappingToExecl(oDsOutput, ref iMappingFileID);

                    }
                }



            }
            catch (Exception ex)
            {

                // Every failure, including the two messages thrown above, ends here as a message
                // box.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);


            }
        }



        /// <summary>
        /// Saves the current lists and filter settings as a view: writes them with their schema to
        /// a cache XML file, then hands that path to the save dialog.
        /// </summary>
        private void tsbSaveView_Click(object sender, EventArgs e)
        {
            try
            {
                string sView = "Save";
                string rsFileOut = "";
                // A local dataset, separate from the oDsView field that FillViews reads.
                DataSet oDsView = new DataSet();
                DataSet oDsextra = new DataSet();
                // "Extra" holds one row of settings: the mode flags as 1 or 0 and the search
                // texts, which FillViews reads back.
                oDsextra.Tables.Add();
                oDsextra.Tables[0].Columns.Add("BasedOnProject");
                oDsextra.Tables[0].Columns.Add("BasedOnUsers");
                oDsextra.Tables[0].Columns.Add("ProjectTxt");
                oDsextra.Tables[0].Columns.Add("Group");
                oDsextra.Tables[0].Columns.Add("LoginName");

                oDsextra.AcceptChanges (); 
                DataRow ArowF = oDsextra.Tables[0].NewRow();
                oDsextra.Tables[0].Rows.Add(ArowF);


                if (rbtnProject.Checked )
                {
                    oDsextra.Tables[0].Rows[0]["BasedOnProject"] = 1;
                }
                else
                {
                    oDsextra.Tables[0].Rows[0]["BasedOnProject"] =0;
                }
                if (rbtnUsers.Checked  )
                {
                    oDsextra.Tables[0].Rows[0]["BasedOnUsers"] = 1;
                }
                else
                {
                    oDsextra.Tables[0].Rows[0]["BasedOnUsers"] = 0;
                }
                oDsextra.Tables[0].Rows[0]["ProjectTxt"] = txtProject.Text;
                oDsextra.Tables[0].Rows[0]["Group"] = cmbGroup.Text;
                oDsextra.Tables[0].Rows[0]["LoginName"] = txtLoginName.Text;


                oDsextra.AcceptChanges();



                // Constraints are switched off so merged tables with differing keys or schemas do
                // not raise errors.
                oDsView.EnforceConstraints = false;
                DataTable oTable = new DataTable("Project");
                oDsView.Tables.Add(oTable);
               
                // oDsProject is the bound data, so the saved rows keep the current ICHK ticks and
                // any search filter.
                oDsView.Tables["Project"].Merge(oDsProject.Tables[0]);
                oDsView.AcceptChanges();



                // Table order matters: FillViews reads "Users" at index 1.
                DataTable oTable1 = new DataTable("Users");
                oDsView.Tables.Add(oTable1);

                oDsView.Tables["Users"].Merge(oDsUsersTemp.Tables[0]);
                oDsView.AcceptChanges();

                DataTable oTable2 = new DataTable("Extra");
                oDsView.Tables.Add(oTable2);
                oDsView.Tables["Extra"].Merge(oDsextra.Tables[0]);
                oDsView.AcceptChanges();

                // A fixed file name under the user's local app data Cache folder, overwritten on
                // each save.
                rsFileOut = oTools.LocalUserAppDataPath + "\\Cache\\CurrentLRADPView.xml";
               oDsView.WriteXml (rsFileOut , XmlWriteMode.WriteSchema);
                oSaveTmplt = new frmSaveTemplateView(sView, ref oTools, rsFileOut, 1);
                oSaveTmplt.ShowDialog();
                oSaveTmplt.Dispose();
            }
            catch (Exception ex)
            {
                try
                {

                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsbSaveView_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Lets the user pick a saved view, which fills oDsView and the mapping id, then restores
        /// the form from it.
        /// </summary>
        private void tsbOpenView_Click(object sender, EventArgs e)
        {//For Open View


            string sView = "Open";
            string sFileOut = "";
            try
            {
                // A fresh dataset is passed by reference to the dialog so it receives the view
                // tables.
                oDsView = new DataSet();
                oSaveTmplt = new frmSaveTemplateView(sView, ref oTools, sFileOut, ref oDsView, ref iMappingFileID ,1);
                oSaveTmplt.ShowDialog();
                // The mapping id is taken from the dialog, so a view can switch report output from
                // the grid to an Excel mapping.
                iMappingFileID = oSaveTmplt.iMappingId;
                FillViews();
            }
            catch (Exception)
            {


            }
            finally
            {
                // The dialog is disposed even when showing it or restoring the view failed.
                oSaveTmplt.Dispose();
            }
        }

        #region:Mapping To Excel

        /// <summary>
        /// Writes the dataset into an Excel template for iMappingFileID and returns 1, or -1 on any
        /// failure; the rsFolder variables carry error text.
        /// </summary>
        private int MappingToExecl(DataSet oDs)
        {
            int iRet = -1;
            string rsValue = string.Empty;
            int iFileID = 0;
            string rsRange = string.Empty;
            string rsPathMap = string.Empty;
           
           
            string[] sSQL = new string[2];
            DocumentTools oDocTools = new DocumentTools(ref oTools);
            DataSet oDsMappTemp = new DataSet();
            string rsFolder1 = string.Empty;
            string rsFolder = string.Empty;
            try
            {

                #region : Generate Excel File

                // The default template is ReportTemplate.xls in the application folder; Copy_File
                // replaces the path when the mapping names a template file.
                rsPathMap = oTools.ApplicationPath;
                rsPathMap += "\\ReportTemplate.xls";
                // Mapping rows give, for each field, a target cell and DETAIL_SECTION: 0 for fixed
                // header text and 1 for repeated data.
                sSQL[0] = "*" + ",SELECT RTM.TEMPLATE_ID,RTM.FIELD_NAME,RTM.FIELD_DESC,RTM.TARGET_LOCATION, RTM.DETAIL_SECTION," +
                                    "RTMSTR.TEMPLATE_FILE_ID,RTMSTR.TEMPLATE_NAME FROM REPORT_TEMPLATE_MAPPING RTM " +
                                     "LEFT OUTER JOIN REPORT_TEMPLATE_MASTER RTMSTR on RTMSTR.TEMPLATE_ID=RTM.TEMPLATE_ID " +
                                     "WHERE RTM.TEMPLATE_ID=" + iMappingFileID + "";
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsMappTemp, ref rsFolder1);
                if (iRet == -1) throw (new Exception(rsFolder1));
                if (oDsMappTemp != null && oDsMappTemp.Tables.Count > 0 && oDsMappTemp.Tables[0].Rows.Count > 0)
                {
                    // TEMPLATE_FILE_ID comes from the first mapping row; when no row matches it
                    // stays 0 and the default template is used.
                    iFileID = Convert.ToInt32(oDsMappTemp.Tables[0].Rows[0]["TEMPLATE_FILE_ID"].ToString());
                }
                if (iFileID > 0)
                {
                    iRet = oDocTools.Copy_File(iFileID, ref rsPathMap, ref rsFolder);
                    if (iRet == -1)
                    {
                        return -1;
                    }
                }
                #endregion


                #region : Create Excel Templeate
                // Any earlier Excel link is dropped before a new hidden Excel instance is started.
                if (oExcel != null) oExcel = null;
                oExcel = new AppLink.WrenchExcelLink();


                if (oExcel.StartExcel(AppLink.WrenchExcelLink.ShowMode .Hide, ref rsFolder) == -1)
                    throw new Exception(rsFolder);

                if (oExcel.OpenWorkbook(rsPathMap, ref rsFolder) == -1)
                    throw new Exception(rsFolder);

                if (oExcel.SetActiveSheet("Sheet1", ref rsFolder) == -1)
                    throw new Exception(rsFolder);

                // This runs only after Excel has opened the workbook, so returning here leaves
                // that instance running.
                if (oDsMappTemp == null || oDsMappTemp.Tables.Count == 0)
                {
                    rsFolder = "Required data not found";
                    return -1;
                }


                //For Header Section
                oDsMappTemp.Tables[0].DefaultView.RowFilter = "DETAIL_SECTION=0 ";
                // Header rows write their FIELD_DESC text into TARGET_LOCATION; rows with an empty
                // location are skipped.
                DataTable dtHeader = oDsMappTemp.Tables[0].DefaultView.ToTable();
                foreach (DataRow dr in dtHeader.Rows)
                {
                    rsValue = "";
                    rsValue = dr["FIELD_DESC"].ToString();
                    rsRange = dr["TARGET_LOCATION"].ToString();

                    if (rsRange != string.Empty)
                    {

                        if (oExcel.SetRangeValue(rsRange, rsValue, ref rsFolder) == -1)
                            throw new Exception(rsFolder);


                    }
                }
                //ForDetail Section
                string rsColName = string.Empty;
                // Detail rows write one data value per dataset row, moving the target cell down by
                // one row each time.
                string rsRangs = string.Empty;
                int iValue = -1;
                bool bFinalVal = false;
                dtHeader = null;
                oDsMappTemp.Tables[0].DefaultView.RowFilter = "DETAIL_SECTION=1 ";
                dtHeader = oDsMappTemp.Tables[0].DefaultView.ToTable();
                foreach (DataRow dr in dtHeader.Rows)
                {
                    rsRange = dr["TARGET_LOCATION"].ToString();
                    if (oDs.Tables[0].Columns.Contains(dr["FIELD_NAME"].ToString()))
                    {
                        // bFinalVal makes the copied-cell insertion happen once per data row for
                        // the first mapped field found in the data, and never again for later
                        // fields.
                        if (!bFinalVal)
                        {
                            for (int j = 0; j < oDs.Tables[0].Rows.Count; j++)
                            {

                                if (oExcel.InsertCopiedCells(rsRange, ref rsFolder) == -1)
                                    throw new Exception(rsFolder);
                            }
                        }
                        bFinalVal = true;
                    }
                    foreach (DataRow drh in oDs.Tables[0].Rows)
                    {
                        rsValue = "";
                        rsValue = drh[dr["FIELD_NAME"].ToString()].ToString();
                        if (rsRange != string.Empty)
                        {

                            if (oExcel.SetRangeValue(rsRange, rsValue, ref rsFolder) == -1)
                                throw new Exception(rsFolder);

                            // Addresses are split into column letters and row number: "B5" has a
                            // digit second, giving column "B" and row 5, so the next cell is "B6";
                            // "AB12" gives "AB" and 12, then "AB13". Only one- or two-letter
                            // columns are handled.
                            rsColName = rsRange.Substring(1, 1);

                            // iFileID is reused as the TryParse output; its template id was used
                            // earlier.
                            if (int.TryParse(rsColName, out iFileID))
                            {
                                rsColName = rsRange.Substring(1, rsRange.Length - 1);
                                rsRangs = rsRange.Substring(0, 1);
                            }
                            else
                            {
                                rsColName = rsRange.Substring(2, rsRange.Length - 2);
                                rsRangs = rsRange.Substring(0, 2);
                            }
                            iValue = int.Parse(rsColName);
                            iValue++;
                            rsRange = rsRangs + iValue.ToString();

                        }
                        else
                        {
                            // An empty target location stops writing this field.
                            break;
                        }

                    }

                }

                oExcel.SaveWorkbook("", ref rsFolder);


                string rsExecPath = string.Empty;
                int viOpenXL = 1;
                // The registry value defaults to 1, which leaves Excel running after the save; 0
                // quits it.
                object Value = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Wrench\\Nucleus\\" + oTools.ApplicationName + "\\InstallInfo\\", "OPENXLFORREPORT", 1);

                if (Value != null)
                {
                    viOpenXL = (int)Value;

                }

                oExcel.GetPath(ref rsExecPath, ref rsFolder);
                if (viOpenXL == 0)
                {

                    oExcel.QuitApplication(ref rsFolder);
                    oExcel = null;

                }

               
                #endregion

                return 1;
            }
            catch (Exception ex)
            {
                // On failure the message goes into rsFolder and any running Excel instance is quit
                // before returning -1.
                iRet = -1;
                rsFolder = ex.Message;
                if (oExcel != null)
                {

                    oExcel.QuitApplication(ref rsFolder);
                    oExcel = null;

                }
                return -1;
            }
            finally
            {
                sSQL = null;

               
            }
        }

        #endregion


        /// <summary>
        /// Shows the report rows in a modal results form centred on the screen and disposes it when
        /// closed.
        /// </summary>
        private void ShowInGrid(DataSet oDs)
        {
            frmSearchresults oRes = new frmSearchresults(oDs, ref oTools,1);
            oRes.StartPosition = FormStartPosition.CenterScreen;
            oRes.ShowDialog();
            oRes.Dispose();



        }

        /// <summary>
        /// Resets the search texts, the group filter and the mapping id, then reloads both lists
        /// from the database, which clears every tick.
        /// </summary>
        private void ClearAll()
        {
           string rsErr =string.Empty;
            try
            {
                txtProject.Text = string.Empty;
                txtLoginName.Text = string.Empty;
                // After a reset the report goes to the grid until another view is opened.
                iMappingFileID = 0;
                cmbGroup.SelectedValue = -1;
                FillProject(ref rsErr);
               FillUsers(ref rsErr);

            }
            catch (Exception)
            {

               
            }



        }









        #endregion
  

        

      

        #region:  Key Down
        /// <summary>
        /// Enter in the project text box runs the project search.
        /// </summary>
        private void txtProject_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    SearchProject();


                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "txtProject_KeyDown", this.Name, "Reports");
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
        /// Enter in the group combo runs the user search; choosing a group without pressing Enter
        /// or the search button does not search.
        /// </summary>
        private void cmbGroup_KeyDown(object sender, KeyEventArgs e)
        {
             try
            {
                if (e.KeyCode == Keys.Return)
                {
                    SearchUsers();


                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmbGroup_KeyDown", this.Name, "Reports");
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
        /// Enter in the login text box runs the user search.
        /// </summary>
        private void txtLoginName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    SearchUsers();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "txtLoginName_KeyDown", this.Name, "Reports");
                }
                catch
                {
                }
            }
            finally
            {

            }
        }

        #endregion

        /// <summary>
        /// Commits the tick to the bound row at once, then moves focus to the next node so ticking
        /// down the list needs no extra click.
        /// </summary>
        private void repICHKPROJECT_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                xtlProject.PostEditor();
                // The Id of the first selected node is used as a position in Nodes; with no
                // selection the access throws and the error is only logged.
                int iCnt = Convert.ToInt32(xtlProject.Selection[0].Id);
                xtlProject.FocusedNode = xtlProject.Nodes[iCnt].NextNode;
            
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHKPROJECT_CheckStateChanged", this.Name, "Reports");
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
        /// Commits the tick to the bound row at once, then moves focus to the next user node.
        /// </summary>
        private void repICHKUSER_CheckStateChanged(object sender, EventArgs e)
        {
           try
            {
                xtlUserList.PostEditor();
                int iCnt = Convert.ToInt32(xtlUserList.Selection[0].Id);
                xtlUserList.FocusedNode = xtlUserList.Nodes[iCnt].NextNode;
             
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHKUSER_CheckStateChanged", this.Name, "Reports");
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
        /// Posts any open editor before focus leaves the node, so a tick is written to ICHK before
        /// ShowReport or a save reads it.
        /// </summary>
        private void xtlProject_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
           
            try
            {
                xtlProject.PostEditor();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "xtlProject_FocusedNodeChanged", this.Name, "Reports");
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
        /// Posts any open editor when focus moves, so the user's tick is in the data before the
        /// report reads ICHK.
        /// </summary>
        private void xtlUserList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            try
            {
                xtlUserList.PostEditor();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "xtlUserList_FocusedNodeChanged", this.Name, "Reports");
                }
                catch
                {
                }
            }
            finally
            {

            }
        }


     

        

     

        

      
    }
}

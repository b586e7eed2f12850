/*
 * Shows projects in a tree, lets the user narrow them by order-number prefix, and builds a
 * per-user resource report for the selected project. FillProject loads the project list into
 * oDsProject and keeps a copy in oDsProjectTemp, which SearchProjects filters in memory without
 * querying again. ShowReport queries the resources of the first selected project and merges the
 * rows so each login appears once, with its groups and disciplines joined by commas. It then shows
 * the result in a grid or passes it to a template export, depending on iMappingFileID. The save
 * and open handlers store and restore the tree data, search text and focused node as an XML
 * DataSet through frmSaveTemplateView, and FillViews applies a loaded view.
 */
namespace Reports.CustomReports
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using AppLink;
    using Shared;
    using Utilities;
    public partial class frmListProjectResources : Form
    {
        #region "Form constructor"
        /// <summary>
        /// Takes the shared Tools object by reference and stores it before building the controls,
        /// because the Load handler and every later step use oTools for data access, logging and
        /// messages.
        /// </summary>
        public frmListProjectResources(ref Tools roTools)
        {
            oTools = roTools;
            InitializeComponent();
        }
        #endregion "Form constructor"

        #region "Class Level Variable"
        /// <summary>
        /// Shared helper that runs queries, logs errors and supplies messages, paths and the
        /// application name.
        /// </summary>
        private Tools oTools;
        public string[] sDocColumn;
        public string[] sTskColumn;
        public string[] sPropertyDocColum;
        public string[] sPropertyTskColum;
        /// <summary>
        /// Excel link used only by MappingToExecl. It is replaced on each export and set back to
        /// null after a failure.
        /// </summary>
        private WrenchExcelLink oExcel = null;
        /// <summary>
        /// Data source of the project tree. SearchProjects replaces it with only the matching rows,
        /// and tsbSaveView_Click saves it as the "Project" table.
        /// </summary>
        public DataSet oDsProject = new DataSet();
        /// <summary>
        /// Copy of the full project list from the last FillProject that returned rows.
        /// SearchProjects filters this copy, so searches never go back to the database.
        /// </summary>
        public DataSet oDsProjectTemp = new DataSet();
        /// <summary>
        /// View loaded through the open-view dialog. FillViews expects it to hold "Project" and
        /// "Extra" tables, laid out as tsbSaveView_Click writes them.
        /// </summary>
        public DataSet oDsView = new System.Data.DataSet();
        private frmSaveTemplateView oSaveTmplt = null;
        /// <summary>
        /// Zero makes ShowReport open the grid. Any other value is the mapping template id that the
        /// report is exported to, and it is set from the open-view dialog.
        /// </summary>
        public int iMappingFileID = 0;
        #endregion "Class Level Variables"

        #region "Local Functions"

        /// <summary> 
        /// This method fills the Project treelist with Project.
        /// </summary>
        private void FillProject(ref string rsErr)
        {
            // GetData takes an array of statements, and this query needs only one.
            string[] sSQL = new string[1];

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Adds a constant ICHK column of 0 to each row and sorts projects by order number,
                // which becomes the top-to-bottom order of the tree.
                sSQL[0] = "*,SELECT 0 AS ICHK, ORDER_ID,ORDER_NO,ORDER_DESCRIPTION "
                    + "FROM ORDER_MASTER ORDER BY ORDER_NO";
                // A negative return from GetData means failure, so the error text is raised to the
                // catch below, which logs it and shows a message.
                if (oTools.GetData(oTools.Native, sSQL, ref  oDsProject, ref rsErr) < 0) throw new System.Exception(rsErr);

                if (oDsProject != null && oDsProject.Tables.Count > 0
                     && oDsProject.Tables[0].Rows.Count > 0)
                {
                    // Keeps a full copy of the list for SearchProjects before the tree is bound.
                    // If the query returns no rows, the copy from the previous load is kept.
                    oDsProjectTemp = oDsProject.Copy();
                    // Binds through the DefaultView so the tree reflects the table's current view
                    // of the rows.
                    xtlProject.DataSource = oDsProject.Tables[0].DefaultView;
                    xtlProject.KeyFieldName = "ORDER_Id";
                }

                // Focuses the first project so there is a current node right after loading. This
                // is skipped when the list is empty.
                if (xtlProject.Nodes.Count > 0)
                {
                    xtlProject.FocusedNode = xtlProject.Nodes.FirstNode;
                }

                this.Cursor = Cursors.Arrow;
            }
            catch (System.Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch { }
                this.Cursor = Cursors.Arrow;
                // Shows the error through the Tools message lookup with a fixed message id instead
                // of the raw exception text.
                MessageBox.Show(oTools.GetMessage(exc.ToString(), 100127, true));
            }
            finally { sSQL = null; }
        }


        /// <summary>
        /// This method fills the treelist with the values matching to the given search criteria.
        /// </summary>
        private void SearchProjects()
        {
            // Starts a fresh DataSet in both branches. On an empty search box, FillProject refills
            // it from the database.
            oDsProject = new DataSet();
            string sErr = string.Empty;
            DataRow[] drDisp;
            // An empty search text restores the full list from the database, not from the cached
            // copy.
            if (txtProject.Text == string.Empty)
            {
                FillProject(ref sErr);
            }
            else
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    // Clears the tree first. If nothing matches, the tree stays empty, because the
                    // data source is rebound only when rows are found.
                    xtlProject.ClearNodes();
                    // Prefix match on order number. For example, the text P1 selects rows whose
                    // ORDER_NO starts with P1. If no list has been loaded yet, the cached DataSet
                    // has no table, and the lookup throws into the catch below.
                    drDisp = oDsProjectTemp.Tables[0].Select("ORDER_NO LIKE '" + oTools.CompileSQL(txtProject.Text) + "%'");
                    // Merging the matched rows into the empty DataSet creates a table with the
                    // cached schema that holds only those rows.
                    oDsProject.Merge(drDisp);
                    if (oDsProject != null && oDsProject.Tables.Count > 0
                       && oDsProject.Tables[0].Rows.Count > 0)
                    {
                        xtlProject.KeyFieldName = "ORDER_Id";
                        xtlProject.DataSource = oDsProject.Tables[0].DefaultView;
                        xtlProject.FocusedNode = xtlProject.Nodes.FirstNode;
                    }


                    this.Cursor = Cursors.Arrow;
                }
                catch (System.Exception exc)
                {
                    try
                    {
                        oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                    }
                    catch { }
                    this.Cursor = Cursors.Arrow;
                    MessageBox.Show(oTools.GetMessage(exc.ToString(), 100127, true));
                }
            }
        }

        public void FillViews()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Rebinds the tree to the saved "Project" table and sets ORDER_ID as its primary
                // key, so rows in the restored view can be found by project id.
                if (oDsView != null && oDsView.Tables.Count > 0
                    && oDsView.Tables[0].Rows.Count > 0)
                {
                    xtlProject.DataSource = oDsView.Tables["Project"].DefaultView;
                    xtlProject.KeyFieldName = "ORDER_Id";
                    oDsView.Tables["Project"].PrimaryKey = new DataColumn[]
                            { oDsView.Tables["Project"].Columns["ORDER_ID"] };
                    // Ends any pending edit and redraws the tree, so it shows the new source
                    // before a node is focused below.
                    xtlProject.EndCurrentEdit();
                    xtlProject.Refresh();
                }

                // Restores the search text and focus from the single row of the "Extra" table. The
                // focused node is found by the saved node index, not by project id.
                if (oDsView != null && oDsView.Tables.Count > 0
                    && oDsView.Tables["Extra"].Rows.Count > 0)
                {
                    txtProject.Text = oDsView.Tables["Extra"].Rows[0]["ProjectTxt"].ToString();
                    int iSelctdProject = Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["SelectedProject"]);
                    xtlProject.FocusedNode = xtlProject.Nodes[Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["SelectedProjectIndex"])];
                }
                this.Cursor = Cursors.Arrow;
            }
            catch (System.Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "FillViews", this.Name, "Reports");
                }
                catch { }
                this.Cursor = Cursors.Arrow;
                // Unlike FillProject, this shows the raw exception message as a warning.
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        private void ShowReport()
        {
            string[] sSql = new string[2];
            string sErr = string.Empty;
            DataSet ds = new DataSet();
            int i = -1;
            int? iProjId = null;
            string strAsOn = string.Empty;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Only the first selected node is used. With no selection, the user is warned and
                // the method returns before any query runs.
                if (xtlProject.Selection.Count > 0)
                {
                    iProjId = Convert.ToInt32(oTools.CompileSQL(xtlProject.Selection[0]["ORDER_ID"].ToString()));
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                    MessageBox.Show("Please select a project.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The first half of the union returns resources assigned directly to the project.
                // The second half returns discipline assignments for the same logins, and its
                // filter is appended below. Both halves return the same thirteen columns in the
                // same order, as UNION ALL requires.
                sSql[0] = "*,SELECT OM.ORDER_NO,OM.ORDER_DESCRIPTION,UM.USER_NAME,"
                    + "UM.LOGIN_NAME,UM.VALID_FROM,UM.VALID_TO,UM.STAFF_CODE, "
                    + "DM.DISPLN_NAME,UIG.GROUP_CODE,UGM.GROUP_DESC,OM.ORDER_ID, ORS.POSITION_CODE,PP.POSITION_NAME "
                    + "FROM ORDER_RESOURCES ORS "
                    + "LEFT OUTER JOIN  ORDER_MASTER OM ON OM.ORDER_ID= ORS.ORDER_ID "
                    + "LEFT OUTER JOIN  USER_MSTR UM ON UM.LOGIN_NAME= ORS.LOGIN_NAME "
                    + "LEFT OUTER JOIN  DISCIPLINE_MSTR  DM ON DM.DISPLN_CODE=UM.DISPLN_CODE "
                    + "LEFT OUTER JOIN  USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=ORS.LOGIN_NAME "
                    + "LEFT OUTER JOIN USER_GROUP_MSTR UGM ON UGM.GROUP_CODE=UIG.GROUP_CODE "
                    + "LEFT OUTER JOIN PROJECT_POSITION PP ON PP.POSITION_CODE=ORS.POSITION_CODE "
                    + "WHERE ORS.ORDER_ID =" + iProjId.Value + " union all "
                    + "SELECT OM.ORDER_NO,OM.ORDER_DESCRIPTION,UM.USER_NAME,UM.LOGIN_NAME,UM.VALID_FROM,UM.VALID_TO,UM.STAFF_CODE, DM.DISPLN_NAME ,UIG.GROUP_CODE,UGM.GROUP_DESC,OM.ORDER_ID, ORS.POSITION_CODE,PP.POSITION_NAME "
                    + "FROM ORDER_RES_DISCIPLINE PRS "
                    + "LEFT OUTER JOIN  ORDER_RESOURCES ORS on ORS.ORDER_ID= PRS.ORDER_ID "
                    + "INNER JOIN  DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=PRS.DISCIPLINE_CODE  "
                    + "LEFT OUTER JOIN  ORDER_MASTER OM ON OM.ORDER_ID= ORS.ORDER_ID  "
                    + "LEFT OUTER JOIN  USER_MSTR UM ON UM.LOGIN_NAME= ORS.LOGIN_NAME  "
                    + "LEFT OUTER JOIN  USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=ORS.LOGIN_NAME "
                    + "LEFT OUTER JOIN USER_GROUP_MSTR UGM ON UGM.GROUP_CODE=UIG.GROUP_CODE "
                    + "LEFT OUTER JOIN PROJECT_POSITION PP ON PP.POSITION_CODE=ORS.POSITION_CODE";

                // iProjId always has a value at this point, because the no-selection branch has
                // already returned. The WHERE clause therefore always applies to the second half
                // of the union.
                if (iProjId.HasValue)
                {
                    sSql[0] = sSql[0] + " WHERE PRS.LOGIN_NAME=ORS.LOGIN_NAME and ORS.ORDER_ID =" + iProjId.Value;
        }

                // The statement array has two slots, but only the first is filled here.
                i = oTools.GetData(oTools.Native, sSql, ref  ds, ref sErr);

                // Any result other than 1 shows the error text but does not stop the method. Later
                // steps then work with whatever ds holds.
                if (i != 1)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Gets the as-on date string that is stamped on the report. A return of -1 aborts
                // through the catch.
                if (oTools.GetDate(ref strAsOn, ref sErr) == -1) throw new Exception(sErr);

                if (ds != null && ds.Tables.Count > 0
                       && ds.Tables[0].Rows.Count > 0)
                {
                    // Adds a REPORT_AS_ON column and fills it on the first row only. Every other
                    // row keeps a null in this column.
                    ds.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof(DateTime)));
                    ds.Tables[0].Rows[0]["REPORT_AS_ON"] = strAsOn;
                }
                DataSet oDs = new DataSet();
                string strLoginName = string.Empty;
                string groupdesc = string.Empty;
                string tempgroupdesc = string.Empty;
                string disciplinedesc = string.Empty;
                string tempdesciplinedesc = string.Empty;
                DataRow[] dr1;
                DataTable dt1 = null;
                DataTable dt2 = null;
                DataTable dt3 = null;

                // With no result rows, oDs stays an empty DataSet with no tables, so the check
                // further down opens no report at all.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Clone copies the schema only, so oDs gets an empty table with the same
                    // columns, including REPORT_AS_ON.
                    oDs = ds.Clone();
                    // Sorting by login puts each user's rows together. The outer loop then handles
                    // each login once, the first time it appears.
                    ds.Tables[0].DefaultView.Sort = "LOGIN_NAME";
                    DataTable dtTempOuter = ds.Tables[0].DefaultView.ToTable();
                    foreach (DataRow rOuter in dtTempOuter.Rows)
                    {
                        if (!(strLoginName == rOuter["LOGIN_NAME"].ToString()))
                        {
                            strLoginName = rOuter["LOGIN_NAME"].ToString();
                            // The first row of each login becomes that user's single output row.
                            // Its group and discipline values are overwritten below.
                            oDs.Tables[0].ImportRow(rOuter);
                            // Quotes are doubled so a login that contains an apostrophe does not
                            // break the filter expression.
                            ds.Tables[0].DefaultView.RowFilter = "LOGIN_NAME='" + strLoginName.Replace("'", "''") + "'";
                            DataTable dt = ds.Tables[0].DefaultView.ToTable();
                            // Sorting by each column puts equal values next to each other, so
                            // comparing each row with the previous value is enough to drop
                            // duplicates.
                            dt.DefaultView.Sort = "GROUP_DESC";
                            dt1 = dt.DefaultView.ToTable();
                            dt.DefaultView.Sort = "DISPLN_NAME";
                            dt2 = dt.DefaultView.ToTable();
                            if (dt1 != null && dt1.Rows.Count > 0)
                            {
                                foreach (DataRow dt1row in dt1.Rows)
                                {
                                    // Adds a group only when it differs from the one before it.
                                    // For example, groups A, A, B become "A,B". A first value that
                                    // is empty, such as a null group, matches the empty start
                                    // value and is skipped.
                                    if (!(dt1row["GROUP_DESC"].ToString().Equals(tempgroupdesc.ToString())))
                                    {
                                        if (groupdesc == string.Empty)
                                            groupdesc = dt1row["GROUP_DESC"].ToString();
                                        else
                                            groupdesc = groupdesc + "," + dt1row["GROUP_DESC"].ToString();
                                        tempgroupdesc = dt1row["GROUP_DESC"].ToString();
                                    }
                                }
                                // Builds the discipline list the same way from the list sorted by
                                // discipline. For example, X, X, Y becomes "X,Y".
                                foreach (DataRow dt2row in dt2.Rows)
                                {
                                    if (!(dt2row["DISPLN_NAME"].ToString().Equals(tempdesciplinedesc.ToString())))
                                    {
                                        if (disciplinedesc == string.Empty)
                                            disciplinedesc = dt2row["DISPLN_NAME"].ToString();
                                        else
                                            disciplinedesc = disciplinedesc + "," + dt2row["DISPLN_NAME"].ToString();
                                        tempdesciplinedesc = dt2row["DISPLN_NAME"].ToString();
                                    }
                                }
                            }

                            // Finds the row imported for this login in oDs. It must exist, because
                            // it was imported earlier in the same pass.
                            dr1 = oDs.Tables[0].Select("LOGIN_NAME='" + strLoginName.Replace("'", "''") + "'");

                            dr1[0]["GROUP_DESC"] = groupdesc;
                            dr1[0]["DISPLN_NAME"] = disciplinedesc;
                            // Resets the lists and the previous-value trackers, so one login's
                            // values do not carry over to the next.
                            groupdesc = string.Empty;
                            disciplinedesc = string.Empty;
                            tempgroupdesc = string.Empty;
                            tempdesciplinedesc = string.Empty;
                            oDs.AcceptChanges();
                        }
                    }
                }
                 if (oDs != null && oDs.Tables.Count > 0)
                {
                    // With no mapping template chosen, the report opens in a grid. Otherwise it is
                    // exported through CustomReport with the chosen template id.
                    if (iMappingFileID == 0)
                    {
                        ShowInGrid(oDs);
                    }
                    else
                    {
                        CustomReport oCrpt = new CustomReport(ref oTools);
                        oCrpt.MappingToExecl(oDs, ref iMappingFileID);
                    }
                }

                this.Cursor = Cursors.Arrow;
            }
            catch (System.Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch { }
                this.Cursor = Cursors.Arrow;
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        private void ClearAll()
        {
            this.Cursor = Cursors.WaitCursor;
            string sErr = "";
            // Resetting the mapping id makes the next report open in the grid again.
            iMappingFileID = 0;
            txtProject.Text = string.Empty;
            FillProject(ref sErr);
            this.Cursor = Cursors.Arrow;
        }
        #endregion "Local Functions"

        #region "Control Events"

        private void frmListProjectResources_Load(object sender, System.EventArgs e)
        {
            string sErr = string.Empty;
            // Centers the dialog on its parent before the project list is loaded.
            CenterToParent();
            try
            {
                // FillProject catches its own errors, so this outer catch only logs anything that
                // escapes it.
                FillProject(ref sErr);
            }
            catch (System.Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {

            }
        }

        private void btnProjectSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                SearchProjects();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "btnProjectSearch_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void txtProject_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Only the Return key starts a search. Other keys are ignored.
                if (e.KeyCode == Keys.Return)
                {
                    SearchProjects();
                }
            }
            catch (System.Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "txtProject_KeyDown", this.Name, "Reports");
                }
                catch { }
            }
        }
        private void tsbClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "tsbClose_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void tsbClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                ClearAll();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "tsbClear_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void tsbShowReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShowReport();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "tsbShowReport_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void tsbSaveView_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sSaveOption = "Save";
                string path = "";

                DataSet dsMain = new DataSet();
                DataSet dsExtra = new System.Data.DataSet();

                // Builds a one-row "Extra" table holding the search text, the selected project id
                // and the focused node id. FillViews reads these three values back.
                dsExtra.Tables.Add();
                dsExtra.Tables[0].Columns.Add("ProjectTxt");
                dsExtra.Tables[0].Columns.Add("SelectedProject");
                dsExtra.Tables[0].Columns.Add("SelectedProjectIndex");

                DataRow dtRowExtra = dsExtra.Tables[0].NewRow();
                dsExtra.Tables[0].Rows.Add(dtRowExtra);

                dsExtra.Tables[0].Rows[0]["ProjectTxt"] = txtProject.Text;
                // Reads the project id from the first selected node, the same node that ShowReport
                // uses.
                dsExtra.Tables[0].Rows[0]["SelectedProject"] = xtlProject.Selection[0]["ORDER_ID"].ToString();
                dsExtra.Tables[0].Rows[0]["SelectedProjectIndex"] = xtlProject.FocusedNode.Id;

                xtlProject.FocusedNode = xtlProject.Nodes[xtlProject.FocusedNode.Id];
                dsExtra.AcceptChanges();

                // Constraints are turned off while tables are merged into the new DataSet, so the
                // schema of the merged rows is not checked against keys.
                dsMain.EnforceConstraints = false;
                DataTable dtDispl = new DataTable("Project");
                dsMain.Tables.Add(dtDispl);
                // Saves the tree's current data, which after a search holds only the matching
                // projects.
                dsMain.Tables["Project"].Merge(oDsProject.Tables[0]);
                dsMain.AcceptChanges();

                DataTable dtExtra = new DataTable("Extra");
                dsMain.Tables.Add(dtExtra);
                dsMain.Tables["Extra"].Merge(dsExtra.Tables[0]);
                dsMain.AcceptChanges();


                // Writes the view, with its schema, to a fixed cache file under the user's local
                // app-data folder. The save dialog then receives that path.
                path = oTools.LocalUserAppDataPath + "\\Cache\\CurrentLPRView.xml";
                // The schema is included so a reader can rebuild the "Project" and "Extra" tables
                // with their column types.
                dsMain.WriteXml(path, XmlWriteMode.WriteSchema);
                oSaveTmplt = new frmSaveTemplateView(sSaveOption, ref oTools, path, 2);
                oSaveTmplt.ShowDialog();
                oSaveTmplt.Dispose();
            }

            catch (System.Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "tsbSaveView_Click", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void tsbOpenViews_Click(object sender, System.EventArgs e)
        {
            string sSaveOption = "Open";
            string path = "";
            try
            {
                iMappingFileID = 0;
                oDsView = new DataSet();
                // The dialog fills oDsView by reference and exposes the chosen mapping id. Both
                // must be read after ShowDialog and before FillViews.
                oSaveTmplt = new frmSaveTemplateView(sSaveOption, ref oTools, path, ref oDsView, ref iMappingFileID, 2);
                oSaveTmplt.ShowDialog();
                iMappingFileID = oSaveTmplt.iMappingId;
                FillViews();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // The dialog is disposed in finally, so it is released even when loading the view
                // fails. Errors in this handler are not logged or shown.
                oSaveTmplt.Dispose();
            }
        }
        #endregion "Control Events"
        #region "Mapping to Excel"
        /// <summary>
        /// This method shows selected report in a grid.
        /// </summary>
        private void ShowInGrid(DataSet oDs)
        {
            // Shows the report modally, centered on the screen, and disposes it once the user
            // closes it.
            frmSearchresults oSearch = new frmSearchresults(oDs, ref oTools, 2);
            oSearch.StartPosition = FormStartPosition.CenterScreen;
            oSearch.ShowDialog();
            oSearch.Dispose();
        }
        /// <summary>
        /// This method fills the mapped Excel report template with the report data.
        /// </summary>
        private int MappingToExecl(DataSet oDs)
        {
            int iReturn = -1;
            string fields = string.Empty;
            int iTemplateId = 0;
            string sTargetLocation = string.Empty;
            string srRepPath = string.Empty;
            string[] sSql = new string[2];
            DocumentTools oDocTools = new DocumentTools(ref oTools);
            System.Data.DataSet dsRep = new System.Data.DataSet();
            string sErrorMessage = string.Empty;
            string sCurDate = string.Empty;
            try
            {
                srRepPath = oTools.ApplicationPath;
                // The template file is copied to this fixed path and then opened in Excel.
                srRepPath = srRepPath + "\\ReportTemplate.xls";
                //Copy the required report template to srRepPath 
                //Folder from Data Base
                sSql[0] = "*,SELECT RTM.TEMPLATE_ID,RTM.FIELD_NAME,RTM.FIELD_DESC,RTM.TARGET_LOCATION, RTM.DETAIL_SECTION,RTMSTR.TEMPLATE_FILE_ID,RTMSTR.TEMPLATE_NAME "
                   + "FROM REPORT_TEMPLATE_MAPPING RTM "
                   + "LEFT OUTER JOIN REPORT_TEMPLATE_MASTER RTMSTR on RTMSTR.TEMPLATE_ID=RTM.TEMPLATE_ID "
                   + "WHERE RTM.TEMPLATE_ID=" + iMappingFileID;


                // Reads the field mappings for the current template id. Each row gives a source
                // field, a label, a target cell and whether it belongs to the detail section.
                iReturn = oTools.GetData(oTools.Native, sSql, ref  dsRep, ref sErrorMessage);
                if (iReturn == -1) throw new Exception(sErrorMessage);

                if (dsRep != null && dsRep.Tables.Count > 0 && dsRep.Tables[0].Rows.Count > 0)
                {
                    // The template file id is taken from the first mapping row. It is the same for
                    // every row, because the query joins a single template master.
                    iTemplateId = Convert.ToInt32(dsRep.Tables[0].Rows[0]["TEMPLATE_FILE_ID"].ToString());
                }

                // If no template file id is found, nothing is copied, and whatever file already
                // exists at the target path is opened.
                if (iTemplateId > 0)
                {
                    iReturn = oDocTools.Copy_File(iTemplateId, ref srRepPath, ref sErrorMessage);
                    if (iReturn == -1)
                    {
                        return -1;
                    }
                }
                if (oExcel != null) oExcel = null;
                oExcel = new WrenchExcelLink();
                //Open Sheet
                if (oExcel.StartExcel(WrenchExcelLink.ShowMode.Normal, ref sErrorMessage) == -1) throw new System.Exception(sErrorMessage);
                if (oExcel.OpenWorkbook(srRepPath, ref sErrorMessage) == -1) throw new System.Exception(sErrorMessage);
                if (oExcel.SetActiveSheet("Sheet1", ref sErrorMessage) == -1) throw new System.Exception(sErrorMessage);
                if (dsRep == null || dsRep.Tables.Count == 0)
                {
                    sErrorMessage = "Required data not found";
                    return -1;
                }
                //Mapping for header fields.
                dsRep.Tables[0].DefaultView.RowFilter = "DETAIL_SECTION=0 ";
                // Header fields write their FIELD_DESC label text into the target cell. They do
                // not write data values.
                DataTable dtrep = dsRep.Tables[0].DefaultView.ToTable();
                foreach (DataRow drowreport in dtrep.Rows)
                {
                    fields = "";
                    fields = drowreport["FIELD_DESC"].ToString();
                    sTargetLocation = drowreport["TARGET_LOCATION"].ToString();
                    if (sTargetLocation != string.Empty)
                    {
                        if (oExcel.SetRangeValue(sTargetLocation, fields, ref sErrorMessage) == -1) throw new System.Exception(sErrorMessage);
                    }
                }

                //Mapping for Details section fields.
                string sOrgVal = string.Empty;
                string sChangedVal = string.Empty;
                int iChangedVal = -1;
                // Ensures blank rows are inserted only once, at the target of the first detail
                // field whose column exists in the data.
                bool bAddRow = false;
                dtrep = null;
                dsRep.Tables[0].DefaultView.RowFilter = "DETAIL_SECTION=1 ";
                dtrep = dsRep.Tables[0].DefaultView.ToTable();
                foreach (DataRow drowreport in dtrep.Rows)
                {
                    sTargetLocation = drowreport["TARGET_LOCATION"].ToString();
                    if (oDs.Tables[0].Columns.Contains(drowreport["FIELD_NAME"].ToString()))
                    {
                        if (bAddRow == false)
                        {
                            // Inserts copied cells once for each data row, so the detail area has
                            // room for every row. For example, three data rows give three
                            // insertions at the first mapped target cell.
                            for (int j = 0; j < oDs.Tables[0].Rows.Count; j++)
                            {
                                if (oExcel.InsertCopiedCells(sTargetLocation, ref sErrorMessage) == -1) throw new System.Exception(sErrorMessage);
                            }
                        }
                        bAddRow = true;
                    }
                    // Writes this field for each data row, moving the target down one row each
                    // time. An empty target location stops after the first row.
                    foreach (DataRow drowData in oDs.Tables[0].Rows)
                    {
                        fields = "";
                        fields = drowData[drowreport["FIELD_NAME"].ToString()].ToString();
                        if (sTargetLocation != string.Empty)
                        {
                            if (oExcel.SetRangeValue(sTargetLocation, fields, ref sErrorMessage) == -1) throw new System.Exception(sErrorMessage);
                            // Splits the cell address into column letters and row number, treating
                            // the second character as a digit to tell one-letter columns from
                            // two-letter ones. For example, B5 gives column B and row 5, so the
                            // next target is B6. AB12 gives column AB and row 12, so the next
                            // target is AB13.
                            sOrgVal = sTargetLocation.Substring(1, 1);
                            int iParsed;
                            if (int.TryParse(sOrgVal, out iParsed))
                            {
                                sOrgVal = sTargetLocation.Substring(1, sTargetLocation.Length - 1);
                                sChangedVal = sTargetLocation.Substring(0, 1);
                            }
                            else
                            {
                                sOrgVal = sTargetLocation.Substring(2, sTargetLocation.Length - 2);
                                sChangedVal = sTargetLocation.Substring(0, 2);
                            }
                            iChangedVal = int.Parse(sOrgVal);
                            iChangedVal++;
                            sTargetLocation = sChangedVal + iChangedVal.ToString();
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                //Save the template.
                oExcel.SaveWorkbook("", ref sErrorMessage);
                string sExlName = string.Empty;
                int f = 1;
                // Reads the saved workbook's path into sExlName.
                oExcel.GetPath(ref sExlName, ref sErrorMessage);
                if (f == 0)
                {
                    oExcel.QuitApplication(ref sErrorMessage);
                    oExcel = null;
                }
                // Returns 1 on success and leaves Excel running with the filled workbook open.
                return 1;
            }
            catch (System.Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "Reports");
                }
                catch { }
                iReturn = -1;
                sErrorMessage = exc.Message;
                // After a failure, Excel is quit and the reference is cleared, so a later export
                // starts a new instance.
                if (oExcel != null)
                {
                    oExcel.QuitApplication(ref sErrorMessage);
                    oExcel = null;
                }
                return -1;
            }
            finally { sSql = null; }
        }
        #endregion
    }
}

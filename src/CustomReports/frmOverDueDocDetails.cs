/*
 * Builds an overdue report for one project's WBS tasks and their linked documents. Two genealogy
 * trees of check boxes narrow which task levels and document levels are included. On load and on
 * clear, LevelsTaskDoc fills oDsTaskLevels and oDsDocLevels from GENEALOGY and binds them to the
 * trees; the check handlers cascade ICHK flags through those same tables, and ShowReport later
 * reads the flags to build IN filters. ShowReport runs one large SQL query, collapses its rows to
 * one row per task, and fills planned, actual and overdue-day columns measured against the report
 * date. Saved views round-trip both level tables plus one row of inputs through XML, and FillViews
 * restores them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using Shared;


namespace Reports.CustomReports
{
    /// <summary>
    /// State is shared through fields rather than parameters. Table 0 of the two level DataSets is
    /// the one place ICHK flags live: LevelsTaskDoc or FillViews replace it wholesale, the check
    /// handlers edit it, and ShowReport and tslView_Click read it. iMappingFileID decides where
    /// ShowReport sends its output.
    /// </summary>
    public class frmOverDueDocDetails : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared services for data access, error logging, paths, application name and the local
        /// date format. Only the Tools constructor assigns it, and almost every method dereferences
        /// it, including the ErrorLog call inside each catch block.
        /// </summary>
        private Tools oTools;
        /// <summary>
        /// Excel link used only by MappingToExecl. That method replaces it on each run, and clears
        /// it after quitting Excel when something fails.
        /// </summary>
        private AppLink.WrenchExcelLink oExcel = null;
        /// <summary>
        /// Selector passed by ref to LevelsTaskDoc: 1 loads the task tree and 0 loads the document
        /// tree. Load and ClearAll set it before each call.
        /// </summary>
        int? iObject = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tslOpenView;
        private System.Windows.Forms.ToolStripButton tslView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tslShow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tslClear;
        private System.Windows.Forms.ToolStripButton tslClose;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSearchPro;
        private System.Windows.Forms.DateTimePicker dtpReportOn;
        private System.Windows.Forms.TextBox txtDocNo;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDeselect;
        /// <summary>
        /// Save/open view dialog. tslView_Click and tslOpenView_Click each create a new one and
        /// dispose it after its modal use.
        /// </summary>
        private frmSaveTemplateView oSaveTmplt = null;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Task level tree. Its ICHK column is edited through repICHKTskGeno, and its data source
        /// is the default view of oDsTaskLevels table 0, or the TaskGen table after FillViews.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlTaskGeno;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Document level tree, bound like the task tree but to oDsDocLevels, or to the DocGen
        /// table after FillViews.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlDocGeno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        /// <summary>
        /// Check editor for the task tree's ICHK column. It maps checked to 1 and unchecked to 0,
        /// so ICHK stays an integer that Convert.ToInt32 reads everywhere. Its CheckStateChanged
        /// event drives repICHKTskGeno_CheckStateChanged.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKTskGeno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        /// <summary>
        /// Check editor for the document tree's ICHK column, with the same 1/0 mapping. Its event
        /// drives repICHKDocGeno_CheckStateChanged.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKDocGeno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        /// <summary>
        /// Task-level genealogy rows (OBJECT 1), each with an ICHK flag. Only table 0 is ever read;
        /// LevelsTaskDoc gives it GENO_KEY as primary key.
        /// </summary>
        DataSet oDsTaskLevels = new DataSet();
        /// <summary>
        /// Document-level genealogy rows (OBJECT 0), each with an ICHK flag. As with the task set,
        /// only table 0 is used.
        /// </summary>
        DataSet oDsDocLevels = new DataSet();

        /// <summary>
        /// Saved view filled by the open dialog. FillViews expects the tables TaskGen, DocGen and
        /// Extra, as written by tslView_Click.
        /// </summary>
        public DataSet oDsView = new DataSet();
        /// <summary>
        /// Report template id. With 0, ShowReport output goes to the results grid; any other value
        /// sends it to CustomReport.MappingToExecl. It is set from the open dialog and reset to 0
        /// by ClearAll.
        /// </summary>
        public int iMappingFileID = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves oTools unset. The Load handler and every action depend on it, so runtime use goes
        /// through the Tools constructor.
        /// </summary>
        public frmOverDueDocDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the caller's Tools reference for all data access, logging and formatting done by
        /// the form.
        /// </summary>
        public frmOverDueDocDetails(ref Tools roTools)
        {
            oTools = roTools;
            InitializeComponent();
        }
        #region Methods
        /// <summary>
        /// Applies the local date pattern, then loads the task tree before the document tree. A
        /// failure in the first load skips the second. Errors are logged twice (inside
        /// LevelsTaskDoc and again here) but never shown, and the failed tree stays unbound.
        /// </summary>
        private void frmOverDueDocDetails_Load(object sender, EventArgs e)
        {
            string sErr = string.Empty; int iRetVal = -1;
            try
            {
                // The picker only uses CustomFormat when Format is Custom, so both are set.
                dtpReportOn.Format = DateTimePickerFormat.Custom;
                dtpReportOn.CustomFormat = oTools.sLocalDateFormat;
                iObject = 1;
                iRetVal = LevelsTaskDoc(ref sErr, ref iObject);
                if (iRetVal != 1) throw new Exception(sErr);
                iObject = 0;
                iRetVal = LevelsTaskDoc(ref sErr, ref iObject);
                if (iRetVal != 1) throw new Exception(sErr);
               
            }
            catch (Exception ex)
            {
                // Logging is wrapped so that a failure inside ErrorLog cannot escape the Load
                // handler.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                { }
            }
            finally { }
        }

        /// <summary>
        /// Loads one genealogy tree. Object 1 fills oDsTaskLevels and binds xtlTaskGeno; Object 0
        /// fills oDsDocLevels and binds xtlDocGeno. Any other value touches nothing and still
        /// returns 1. On a query or binding error it logs and returns -1, with sErr carrying
        /// GetData's message when the query failed.
        /// </summary>
        private int LevelsTaskDoc(ref string sErr, ref int? Object)
        {
            int iRetVal = -1;
            string[] Qry = new string[1];
            try
            {
                if (Object == 1)
                {
                    // Keeps rows of the chosen OBJECT whose LEVEL_NUMBER is above -2, so level -1
                    // rows are included; the check handlers treat level -1 as the node that ticks
                    // or clears the whole tree. ICHK starts at 0 in every row, so a freshly loaded
                    // tree has nothing selected and ShowReport adds no genealogy filter.
                    Qry[0] = "*, SELECT 0 as ICHK,GENO_KEY, PARENT_GENO_KEY, OBJECT, LEVEL_NUMBER, LEVEL_CODE,  LEVEL_DESCRIPTION"
                    + "\tFROM GENEALOGY "
                    + "\tWHERE OBJECT= " + Object.Value + " AND (LEVEL_NUMBER >-2)"
                    + "ORDER BY LEVEL_CODE";
                    if (oTools.GetData(oTools.Native, Qry, ref oDsTaskLevels, ref sErr) == -1)
                        throw new Exception(sErr);
                    // GENO_KEY becomes the primary key. A duplicate key in the query result throws
                    // here and ends in the catch.
                    if (oDsTaskLevels != null || oDsTaskLevels.Tables.Count != 0)
                        oDsTaskLevels.Tables[0].PrimaryKey = new DataColumn[] { oDsTaskLevels.Tables[0].Columns["GENO_KEY"] };
                    // The key and parent field settings let the tree build the hierarchy from the
                    // flat GENEALOGY rows.
                    xtlTaskGeno.KeyFieldName = "GENO_KEy";
                    xtlTaskGeno.ParentFieldName = "PARENT_GENO_KEy";
                    // The tree is bound to the table's default view, so ICHK values written into
                    // the table are what the tree displays.
                    xtlTaskGeno.DataSource = oDsTaskLevels.Tables[0].DefaultView;
                }
                // Same query and binding for the document tree, into oDsDocLevels and xtlDocGeno.
                if (Object == 0)
                {
                    Qry[0] = "*, SELECT 0 as ICHK, GENO_KEY, PARENT_GENO_KEY, OBJECT, LEVEL_NUMBER, LEVEL_CODE,  LEVEL_DESCRIPTION"
                    + "\tFROM GENEALOGY "
                    + "\tWHERE OBJECT= " + Object.Value + " AND (LEVEL_NUMBER >-2)"
                    + "ORDER BY LEVEL_CODE";
                    if (oTools.GetData(oTools.Native, Qry, ref oDsDocLevels, ref sErr) == -1)
                        throw new Exception(sErr);
                    if (oDsDocLevels != null || oDsDocLevels.Tables.Count != 0)
                        oDsDocLevels.Tables[0].PrimaryKey = new DataColumn[] { oDsDocLevels.Tables[0].Columns["GENO_KEY"] };
                    xtlDocGeno.KeyFieldName = "GENO_KEy";
                    xtlDocGeno.ParentFieldName = "PARENT_GENO_KEy";
                    xtlDocGeno.DataSource = oDsDocLevels.Tables[0].DefaultView;
                }

                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                { }
                // -1 tells Load and ClearAll to stop and raise sErr.
                return -1;
            }
            finally { }
        }
       
        /// <summary>
        /// Sets ICHK on every descendant of the given keys, one generation per call. It selects
        /// rows whose PARENT_GENO_KEY is in the comma list, flags them, gathers their GENO_KEYs,
        /// and recurses with that list until a generation has no children. Example: "5" with
        /// children 7 and 9 leads to a second call with "7,9". It works on whichever DataSet is
        /// passed, returns 1 even if a deeper call logged an error, and never writes rsErr.
        /// </summary>
        private int SelectAllChild(ref string sDocGeno, ref DataSet oDsDocLevels, ref bool bSelect, ref string rsErr)
        {
            string sGeno = string.Empty; string sChkErr = string.Empty;
            try
            {
                // The key list is placed inside a DataTable filter expression, so it has to be a
                // comma-separated list of values.
                DataRow[] oDr = oDsDocLevels.Tables[0].Select("PARENT_GENO_KEY IN (" + sDocGeno + " )");
                if (oDr.Length > 0)
                {
                    foreach (DataRow dr in oDr)
                    {
                        if (bSelect)
                        {
                            // Only descendants change here; the caller has already flipped the
                            // clicked node's own row.
                            dr["ICHK"] = 1;
                        }
                        else
                        {
                            dr["ICHK"] = 0;
                        }
                        // AcceptChanges after each write leaves no pending row edits; the
                        // assignment has already stored the value.
                        oDsDocLevels.AcceptChanges();
                        // Each key goes through CompileSQL together with its trailing comma; the
                        // last comma is trimmed before the recursive call.
                        sGeno = sGeno + oTools.CompileSQL(dr["GENO_KEY"].ToString() + ",");
                    }
                    oDsDocLevels.AcceptChanges();
                    if (sGeno != string.Empty)
                    {
                        sGeno = sGeno.TrimEnd(',');
                        // Recursion depth equals the number of generations below the starting
                        // keys. The nested result is not checked.
                        SelectAllChild(ref sGeno, ref oDsDocLevels, ref bSelect, ref sChkErr);
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                { }
                return -1;
            }
            finally { }
        }

        /// <summary>
        /// Task-tree twin of SelectAllChild, with the same generation-by-generation walk over the
        /// DataSet it receives. The task check handler calls it when a node is ticked.
        /// </summary>
        private int SelectAllChildTSK(ref string sTaskGeno, ref DataSet oDsTaskLevels, ref bool bSelect, ref string rsErr)
        {
            string sGeno = string.Empty; string sChkErr = string.Empty;
            try
            {
                DataRow[] oDr = oDsTaskLevels.Tables[0].Select("PARENT_GENO_KEY IN (" + sTaskGeno + " )");
                if (oDr.Length > 0)
                {
                    foreach (DataRow dr in oDr)
                    {
                        if (bSelect)
                        {
                            dr["ICHK"] = 1;
                        }
                        else
                        {
                            dr["ICHK"] = 0;
                        }
                        oDsTaskLevels.AcceptChanges();
                        sGeno = sGeno + oTools.CompileSQL(dr["GENO_KEY"].ToString() + ",");
                    }
                    oDsTaskLevels.AcceptChanges();
                    if (sGeno != string.Empty)
                    {
                        sGeno = sGeno.TrimEnd(',');
                        SelectAllChildTSK(ref sGeno, ref oDsTaskLevels, ref bSelect, ref sChkErr);
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                { }
                return -1;
            }
            finally { }
        }
        /// <summary>
        /// TO Fill the View data after opening from oDsView
        /// </summary>
        public void FillViews()
        {
            // Applies a view loaded into oDsView. Each part is applied only when its table has
            // rows, so an empty view changes nothing.
            try
            {
                // The wait cursor covers the rebinding; both the normal path and the catch restore
                // the default cursor.
                Cursor.Current = Cursors.WaitCursor;
                if (oDsView != null)
                {
                    if (oDsView.Tables.Count > 0)
                    {
                        if (oDsView.Tables[0].Rows.Count > 0)
                        {
                            // The saved TaskGen table becomes the task tree's source, with
                            // GENO_KEY as primary key as LevelsTaskDoc sets it.
                            xtlTaskGeno.DataSource = oDsView.Tables["TaskGen"].DefaultView;
                            xtlTaskGeno.KeyFieldName = "GENO_KEy";
                            oDsView.Tables["TaskGen"].PrimaryKey = new DataColumn[] { oDsView.Tables["TaskGen"].Columns["GENO_KEY"] };
                            xtlTaskGeno.EndCurrentEdit();
                            xtlTaskGeno.Refresh();

                            // The saved rows and their ICHK flags are merged into a fresh table 0
                            // of oDsTaskLevels. ShowReport, tslView_Click and the check handlers
                            // all read that table rather than the bound view, and the next check
                            // click rebinds the tree to it.
                            oDsTaskLevels.Tables.Clear();
                            oDsTaskLevels.Tables.Add();
                            oDsTaskLevels.Tables[0].Merge(oDsView.Tables["TaskGen"]);
                        }
                    }
                    if (oDsView.Tables.Count > 0)
                    {
                        // Checks the row count of table index 1, which tslView_Click creates as
                        // DocGen, then binds DocGen and copies it into oDsDocLevels the same way.
                        if (oDsView.Tables[1].Rows.Count > 0)
                        {
                            xtlDocGeno.KeyFieldName = "GENO_KEy";
                            xtlDocGeno.DataSource = oDsView.Tables["DocGen"].DefaultView;

                            oDsDocLevels.Tables.Clear();
                            oDsDocLevels.Tables.Add();
                            oDsDocLevels.Tables[0].Merge(oDsView.Tables["DocGen"]);
                        }
                    }
                    if (oDsView.Tables.Count > 0)
                    {
                        // Extra holds one row of form inputs: project text and id, document
                        // number, and the report-date switch with its value.
                        if (oDsView.Tables["Extra"].Rows.Count > 0)
                        {
                            txtProject.Text = oDsView.Tables["Extra"].Rows[0]["Project"].ToString();
                            txtProject.Tag = oDsView.Tables["Extra"].Rows[0]["ProjetId"].ToString();
                            txtDocNo.Text = oDsView.Tables["Extra"].Rows[0]["DocumentNumber"].ToString();
                            // ReportedAsOn is 1 when the date box was checked at save time; only
                            // then is the stored date text, written as dd/MMM/yyyy by
                            // tslView_Click, converted and applied.
                            if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["ReportedAsOn"].ToString()) == 1)
                            {
                                dtpReportOn.Checked = true;
                                dtpReportOn.Value = Convert.ToDateTime(oDsView.Tables["Extra"].Rows[0]["ReportedAsOn_value"]);
                            }
                            else
                            {
                                dtpReportOn.Checked = false;
                            }
                        }
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                { }
                Cursor.Current = Cursors.Default;
                // The error is logged and shown as a warning. Whatever part of the view was
                // applied before the failure stays in place.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }
        /// <summary>
        /// To Show the report as per the user selection.
        /// </summary>
        private void ShowReport()
        {
            // oDs2 carries two lookup tables used throughout the method. Table 0, from
            // LEVEL_MASTER, supplies extra level columns for the query. Table 1, from ORDER_RULE,
            // supplies the order's stages and later their unique STAGE_NAME_LIST labels.
            DataSet oDsReport = new DataSet();
            DataSet oDSTaskExcel = null;
            string[] strSQL = new string[1];
            string[] str2 = new string[2];
            DataSet oDs2 = new DataSet();
            string sErr = string.Empty;
            string sStdHeaderList = string.Empty;
            string sStdStageList = string.Empty;
            string sStageList = string.Empty;
            string sDocGeno = string.Empty;
            string sTaskGeno = string.Empty;
            DataRow[] drStdHD = null;
            DataRow[] drStdSTG = null; 
            DataRow[] foundrows = null;
            DataRow[] foundrows1 = null;
            int? iOrderID = null;
            string sDocNo = string.Empty;
            string sStgListHeader = string.Empty;
            string[] sStg = null;
            string sVal = string.Empty;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The project is required. An empty text or an empty Tag stops the report with a
                // message before any query runs.
                if (txtProject.Text.ToString() == string.Empty)
                {
                    throw new Exception("Please select a project.");
                }

                // The Tag holds the ORDER_ID set by btnSearchPro_Click or restored by FillViews.
                // Non-numeric text makes Convert.ToInt32 throw, which also ends in the message
                // box.
                if ((txtProject.Tag != null) && (txtProject.Tag.ToString() != string.Empty))
                    iOrderID = Convert.ToInt32(oTools.CompileSQL(txtProject.Tag.ToString()));
                else
                {
                    throw new Exception("Please select a project");
                }
                // LEVEL_FIELD_NAME values with OBJECT 0 become header columns and those with
                // OBJECT 1 become stage columns. LEVEL_NUMBER above -1 leaves out the top level.
                str2[0] = "*,SELECT OBJECT,LEVEL_NUMBER,LEVEL_NAME,LEVEL_FIELD_NAME FROM LEVEL_MASTER WHERE OBJECT IN (1,0)"
                    + "AND LEVEL_NUMBER>-1";
                // Stages of the order's rule set, with SL_NO and rule text. The same stage name
                // can occur on more than one row.
                str2[1] = "*,SELECT STAGE_NAME,SL_NO,RULE_DESCRIPTION  FROM ORDER_RULE OWFT "
                    + " INNER JOIN ORDER_RULE_SET_MSTR ORSM ON ORSM.RULE_SET_ID =OWFT.RULE_SET_ID "
                    + " WHERE ORSM.ORDER_ID=" + iOrderID.Value;
                if (oTools.GetData(oTools.Native, str2, ref oDs2, ref sErr) < 0)
                    throw new Exception(sErr);

                if (oDs2 != null)
                {
                    if (oDs2.Tables.Count > 0)
                    {
                        if (oDs2.Tables[0].Rows.Count > 0)
                        {
                            // Splits the level fields by OBJECT into the two row arrays used for
                            // the column lists.
                            drStdHD = oDs2.Tables[0].Select("OBJECT=0");
                            drStdSTG = oDs2.Tables[0].Select("OBJECT=1");
                        }
                    }
                }
                // Builds comma-separated LEVEL_FIELD_NAME lists that go verbatim into the SELECT
                // list. For example, names X and Y give "X,Y" once the trailing comma is cut
                // below.
                foreach (DataRow dr in drStdHD)
                {
                    sStdHeaderList = sStdHeaderList + oTools.CompileSQL(dr["LEVEL_FIELD_NAME"].ToString()) + ",";
                }
                foreach (DataRow dr in drStdSTG)
                {
                    sStdStageList = sStdStageList + oTools.CompileSQL(dr["LEVEL_FIELD_NAME"].ToString()) + ",";
                }
                if (!sStdHeaderList.Equals(string.Empty))
                {
                    sStdHeaderList = sStdHeaderList.Substring(0, sStdHeaderList.Length - 1);
                }
                if (!sStdStageList.Equals(string.Empty))
                {
                    sStdStageList = sStdStageList.Substring(0, sStdStageList.Length - 1);
                }
                if (oDs2.Tables.Count > 1)
                {
                    if (oDs2.Tables[1].Rows.Count > 0)
                    {
                        string sStagename = string.Empty;
                        // STAGE_NAME_LIST gives every stage row a distinct label. The loop walks a
                        // copy sorted by name, so each distinct name starts one labelling pass,
                        // while the labels are written to the original rows found by Select.
                        if (!oDs2.Tables[1].Columns.Contains("STAGE_NAME_LIST")) oDs2.Tables[1].Columns.Add(new DataColumn("STAGE_NAME_LIST"));
                        oDs2.Tables[1].DefaultView.Sort = "STAGE_NAME";
                        DataTable dtStage = oDs2.Tables[1].DefaultView.ToTable();
                        int iIndex = 0;                        
                        foreach (DataRow dr in dtStage.Rows)
                        {
                            // When a new name appears, all rows with that name are labelled in
                            // Select order: the first keeps the plain name and later ones get _1,
                            // _2 and so on. Three rows named Review become Review, Review_1 and
                            // Review_2; a name on a single row keeps it unchanged.
                            if (sStagename != dr["STAGE_NAME"].ToString())
                            {
                                iIndex = 0;
                                int iCnt = 0;
                                sStagename = dr["STAGE_NAME"].ToString();
                                DataRow[] drs = oDs2.Tables[1].Select("STAGE_NAME='" + sStagename + "'");
                                if (drs.Length > 1)
                                {
                                    foreach (DataRow drow in drs)
                                    {
                                        if (iCnt == 0)
                                        {
                                            drow["STAGE_NAME_LIST"] = drow["STAGE_NAME"];
                                        }
                                        else
                                        {
                                            drow["STAGE_NAME_LIST"] = drow["STAGE_NAME"] + "_" + iIndex.ToString();   
                                        }
                                        iCnt++;
                                        iIndex++;
                                    }
                                }
                                else
                                {
                                     drs[0]["STAGE_NAME_LIST"] = drs[0]["STAGE_NAME"];
                                }
                            }
                        }
                        dtStage = null;
                        // Commits the labels before table 1 is read again for the column lists and
                        // the later stage matching.
                        oDs2.AcceptChanges();
                        foreach (DataRow dr in oDs2.Tables[1].Rows)
                        {
                            // sStageList keeps raw names and is split later. sStgListHeader gets
                            // three entries per stage row; a stage named Review adds
                            // Review(PLANNED),OVERDUE_Review,Review(ACTUAL). It is passed to the
                            // results grid.
                            sStageList = sStageList + oTools.CompileSQL(dr["STAGE_NAME"].ToString()) + ",";
                            sStgListHeader = sStgListHeader + oTools.CompileSQL(dr["STAGE_NAME_LIST"].ToString()) + "(PLANNED),OVERDUE_" + oTools.CompileSQL(dr["STAGE_NAME"].ToString()) + "," + oTools.CompileSQL(dr["STAGE_NAME_LIST"].ToString()) + "(ACTUAL),";
                        }
                    }
                }
                if (!sStageList.Equals(string.Empty))
                {
                    sStageList = sStageList.Substring(0, sStageList.Length - 1);
                }
                if (!sStgListHeader.Equals(string.Empty))
                {
                    sStgListHeader = sStgListHeader.Substring(0, sStgListHeader.Length - 1);
                }
                // iOrderID always has a value here, because an empty Tag has already thrown.
                if (iOrderID != null)
                {
                    // Six correlated subqueries against the transmittal tables, each taking the
                    // first record by TRANS_ID for the task (OBJECT_TYPE 'TSK' and OBJECT_ID equal
                    // to WD.TASK_ID). Where a DOC_INFO_REV row matched, its values are used;
                    // otherwise the DOC_INFO values are, chosen through ISNULL(DR.IDOC_ID,-1). The
                    // string starts with a comma so it can follow the stage field list directly.
                    string sTransInfo = ",(SELECT TOP 1 TM.TRANS_REF_NO FROM TRANS_DOC_DET TD " +
                            "  LEFT JOIN TRANSMITTAL_MST TM ON TD.TRANS_ID=TM.TRANS_ID LEFT JOIN TRANS_QUEUE TQ ON TD.QUEUE_ID=TQ.QUEUE_ID " +
                            "  LEFT JOIN DOC_INFO_REV DR ON TD.IDOC_ID=DR.IDOC_ID AND TD.INT_REV_NO=DR.INT_REV_NO LEFT JOIN DOC_INFO DI ON TD.IDOC_ID=DI.IDOC_ID AND TD.INT_REV_NO=DI.INT_REV_NO " +
                            "  LEFT JOIN APPROV_STAT_MSTR AMDI ON AMDI.APP_STAT_CODE=DI.APP_STAT_CODE LEFT JOIN APPROV_STAT_MSTR AMDR ON AMDR.APP_STAT_CODE=DR.APP_STAT_CODE " +
                            " WHERE OBJECT_TYPE='TSK' AND OBJECT_ID=WD.TASK_ID ORDER BY TD.TRANS_ID) AS TRANS_REF_NO, " +
                            " (SELECT TOP 1 CASE ISNULL(DR.IDOC_ID,-1) WHEN -1 THEN DI.CLIENT_REF ELSE DR.CLIENT_REF END AS CLIENT_REF FROM TRANS_DOC_DET TD " +
                            "  LEFT JOIN TRANSMITTAL_MST TM ON TD.TRANS_ID=TM.TRANS_ID LEFT JOIN TRANS_QUEUE TQ ON TD.QUEUE_ID=TQ.QUEUE_ID  " +
                            "  LEFT JOIN DOC_INFO_REV DR ON TD.IDOC_ID=DR.IDOC_ID AND TD.INT_REV_NO=DR.INT_REV_NO LEFT JOIN DOC_INFO DI ON TD.IDOC_ID=DI.IDOC_ID AND TD.INT_REV_NO=DI.INT_REV_NO " +
                            "  LEFT JOIN APPROV_STAT_MSTR AMDI ON AMDI.APP_STAT_CODE=DI.APP_STAT_CODE LEFT JOIN APPROV_STAT_MSTR AMDR ON AMDR.APP_STAT_CODE=DR.APP_STAT_CODE " +
                            "  WHERE OBJECT_TYPE='TSK' AND OBJECT_ID=WD.TASK_ID ORDER BY TD.TRANS_ID) AS CLIENT_REF, " +
                            " (SELECT TOP 1 CASE ISNULL(DR.IDOC_ID,-1) WHEN -1 THEN DI.RECIVE_BACK_ON ELSE DR.RECIVE_BACK_ON END AS RECIVE_BACK_ON FROM TRANS_DOC_DET TD " +
                            "  LEFT JOIN TRANSMITTAL_MST TM ON TD.TRANS_ID=TM.TRANS_ID LEFT JOIN TRANS_QUEUE TQ ON TD.QUEUE_ID=TQ.QUEUE_ID " +
                            "  LEFT JOIN DOC_INFO_REV DR ON TD.IDOC_ID=DR.IDOC_ID AND TD.INT_REV_NO=DR.INT_REV_NO LEFT JOIN DOC_INFO DI ON TD.IDOC_ID=DI.IDOC_ID AND TD.INT_REV_NO=DI.INT_REV_NO " +
                            "  LEFT JOIN APPROV_STAT_MSTR AMDI ON AMDI.APP_STAT_CODE=DI.APP_STAT_CODE LEFT JOIN APPROV_STAT_MSTR AMDR ON AMDR.APP_STAT_CODE=DR.APP_STAT_CODE " +
                            " WHERE OBJECT_TYPE='TSK' AND OBJECT_ID=WD.TASK_ID  ORDER BY TD.TRANS_ID) AS RECIVE_BACK_ON, " +
                            " (SELECT TOP 1 CASE ISNULL(DR.IDOC_ID,-1) WHEN -1 THEN AMDI.DESCRIPTION ELSE AMDR.DESCRIPTION END AS APP_DESCR FROM TRANS_DOC_DET TD " +
                            "  LEFT JOIN TRANSMITTAL_MST TM ON TD.TRANS_ID=TM.TRANS_ID LEFT JOIN TRANS_QUEUE TQ ON TD.QUEUE_ID=TQ.QUEUE_ID  " +
                            "  LEFT JOIN DOC_INFO_REV DR ON TD.IDOC_ID=DR.IDOC_ID AND TD.INT_REV_NO=DR.INT_REV_NO LEFT JOIN DOC_INFO DI ON TD.IDOC_ID=DI.IDOC_ID AND TD.INT_REV_NO=DI.INT_REV_NO " +
                            "  LEFT JOIN APPROV_STAT_MSTR AMDI ON AMDI.APP_STAT_CODE=DI.APP_STAT_CODE LEFT JOIN APPROV_STAT_MSTR AMDR ON AMDR.APP_STAT_CODE=DR.APP_STAT_CODE " +
                            " WHERE OBJECT_TYPE='TSK' AND OBJECT_ID=WD.TASK_ID ORDER BY TD.TRANS_ID) AS APP_STATUS_DESCRIPTION, " +
                            " (SELECT TOP 1 CASE ISNULL(DR.IDOC_ID,-1) WHEN -1 THEN AMDI.APP_STAT_CODE ELSE AMDR.APP_STAT_CODE END AS APP_STATUS_CODE FROM TRANS_DOC_DET TD " +
                            "  LEFT JOIN TRANSMITTAL_MST TM ON TD.TRANS_ID=TM.TRANS_ID LEFT JOIN TRANS_QUEUE TQ ON TD.QUEUE_ID=TQ.QUEUE_ID  " +
                            "  LEFT JOIN DOC_INFO_REV DR ON TD.IDOC_ID=DR.IDOC_ID AND TD.INT_REV_NO=DR.INT_REV_NO LEFT JOIN DOC_INFO DI ON TD.IDOC_ID=DI.IDOC_ID AND TD.INT_REV_NO=DI.INT_REV_NO " +
                            "  LEFT JOIN APPROV_STAT_MSTR AMDI ON AMDI.APP_STAT_CODE=DI.APP_STAT_CODE LEFT JOIN APPROV_STAT_MSTR AMDR ON AMDR.APP_STAT_CODE=DR.APP_STAT_CODE " +
                            " WHERE OBJECT_TYPE='TSK' AND OBJECT_ID=WD.TASK_ID ORDER BY TD.TRANS_ID) AS APP_STATUS_CODE, " +
                            " (SELECT TOP 1 CASE ISNULL(DR.IDOC_ID,-1) WHEN -1 THEN OMD.CLIENT_CODE ELSE OM.CLIENT_CODE END FROM TRANS_DOC_DET TD " +
                            "  LEFT JOIN TRANSMITTAL_MST TM ON TD.TRANS_ID=TM.TRANS_ID LEFT JOIN TRANS_QUEUE TQ ON TD.QUEUE_ID=TQ.QUEUE_ID  " +
                            "  LEFT JOIN DOC_INFO_REV DR ON TD.IDOC_ID=DR.IDOC_ID AND TD.INT_REV_NO=DR.INT_REV_NO LEFT JOIN DOC_INFO DI ON TD.IDOC_ID=DI.IDOC_ID AND TD.INT_REV_NO=DI.INT_REV_NO " +
                            "  LEFT JOIN APPROV_STAT_MSTR AMDI ON AMDI.APP_STAT_CODE=DI.APP_STAT_CODE LEFT JOIN APPROV_STAT_MSTR AMDR ON AMDR.APP_STAT_CODE=DR.APP_STAT_CODE " +
                            "  LEFT JOIN ORDER_APP_STATUS_CODES OM ON OM.ORDER_ID=DR.ORDER_ID AND OM.APP_STAT_CODE= DR.APP_STAT_CODE " +
                            "  LEFT JOIN ORDER_APP_STATUS_CODES OMD ON OMD.ORDER_ID=DI.ORDER_ID AND OMD.APP_STAT_CODE= DI.APP_STAT_CODE " +
                            " WHERE OBJECT_TYPE='TSK' AND OBJECT_ID=WD.TASK_ID ORDER BY TD.TRANS_ID) AS CLIENT_CODE";
                    // Main query: rows per task, linked document and planning stage of the order,
                    // since the vPlanningTemplate join repeats a task once per stage. Dates are
                    // cut to whole days by converting through style 106 text. The three empty
                    // OVERDUE_* columns are filled in C# later. CUM_BUDGETED_DURATION sums budgets
                    // per WBS of this order and turns 0 into 1, so the weightage expression never
                    // divides by zero.
                    strSQL[0] = "*,SELECT OM.ORDER_NO,OM.ORDER_DESCRIPTION,WD.TASK_ID,WD.TASK_NAME,DI.IDOC_ID,CASE WD.DOC_NO WHEN NULL THEN DI.DOC_NO ELSE WD.DOC_NO END AS DOC_NO,DI.DOC_DESCRIPTION,"
                        + "DI.REV_NO_VALUE, DI.CLIENT_DOC_NO,DI.VENDOR_DOC_NO,DI.CLIENT_REF,DI.RECIVE_BACK_ON,DI.APP_STAT_CODE, "
                        + " VP.STAGE_NAME,CONVERT(DATETIME,CONVERT(VARCHAR,VP.FORECAST_FINISH_DATE,106)) AS PLAN_DATE,CONVERT(DATETIME,CONVERT(VARCHAR,VP.ACT_FINISH_DATE,106)) AS COMP_DATE,VP.SL_NO,WD.GENO_KEY,WD.DOC_GENO_KEY,GN.GENEALOGY_STRING as DOC_GENEALOGY_STRING,"
                        + sStdHeaderList + "," + sStdStageList + sTransInfo + ","
                        + "CONVERT(DATETIME,CONVERT(VARCHAR,WD.FORECAST_START_DATE,106)) AS FORECAST_START_DATE,CONVERT(DATETIME,CONVERT(VARCHAR,WD.ACT_START_DATE,106)) AS ACT_START_DATE"
                        + ",'' AS OVERDUE_SCH_START_DATE"
                        + ",CONVERT(DATETIME,CONVERT(VARCHAR,DI.CREATED_ON,106)) AS CREATED_ON"
                        + ",'' AS OVERDUE_DOC_CREATED_DATE"
                        + ",CONVERT(DATETIME,CONVERT(VARCHAR,WD.FORECAST_FINISH_DATE,106)) AS FORECAST_FINISH_DATE,CONVERT(DATETIME,CONVERT(VARCHAR,WD.ACT_FINISH_DATE,106)) AS ACT_FINISH_DATE"
                        + ",'' AS OVERDUE_SCH_FINISH_DATE"
                        + ", N'" + Convert.ToDateTime(dtpReportOn.Value.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"))) + "' AS REPORT_AS_ON,"
                        + " DSM.SHT_DESC AS SHEET_SIZE,FI.FILE_TYPE, WD.BUDGETED_DURATION, WD.APR_REQ_CODE, ARC.APR_REQ_DESC, case DUR.CUM_BUDGETED_DURATION WHEN 0 THEN 1 ELSE DUR.CUM_BUDGETED_DURATION END CUM_BUDGETED_DURATION "
                        + " FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID "
                        + " LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0 LEFT OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID "
                        + " LEFT OUTER JOIN FILE_INDEX FI ON DI.FILE_ID=FI.FILE_ID LEFT OUTER JOIN vPlanningTemplate VP ON VP.TASK_ID=WD.TASK_ID "
                        + " LEFT OUTER JOIN GENEALOGY GN ON GN.GENO_KEY=WD.DOC_GENO_KEY "
                        + " LEFT OUTER JOIN DOC_SIZE_MSTR DSM ON DSM.SHT_SIZE=DI.SHEET_SIZE "
                        + " LEFT OUTER JOIN DOC_APR_REQ_CODES_MSTR ARC ON ARC.APR_REQ_CODE = WD.APR_REQ_CODE "
                        + " LEFT JOIN (SELECT WD.WBS_ID, SUM(BUDGETED_DURATION) CUM_BUDGETED_DURATION FROM WBS_DETAILS WD INNER JOIN WBS_HEADER WH " 
                        + " ON WD.WBS_ID = WH.WBS_ID GROUP BY WD.WBS_ID, WH.ORDER_ID HAVING WH.ORDER_ID = " + iOrderID.Value + ") DUR ON DUR.WBS_ID = WH.WBS_ID "
                        + " WHERE OM.ORDER_ID=" + iOrderID.Value + "";
                }
                // Collects the GENO_KEYs of every ticked document level, whether the flags came
                // from clicks, cascades or a restored view. With nothing ticked, no genealogy
                // filter is added and all levels are reported.
                foreach (DataRow dr in oDsDocLevels.Tables[0].Rows)
                {
                    if (Convert.ToInt32(dr["ICHK"].ToString()) == 1)
                    {
                        sDocGeno = sDocGeno + oTools.CompileSQL(dr["GENO_KEY"].ToString()) + ",";
                    }
                }
                // Same collection for ticked task levels, later matched against WD.GENO_KEY.
                foreach (DataRow dr in oDsTaskLevels.Tables[0].Rows)
                {
                    if (Convert.ToInt32(dr["ICHK"].ToString()) == 1)
                    {
                        sTaskGeno = sTaskGeno + oTools.CompileSQL(dr["GENO_KEY"].ToString()) + ",";
                    }
                }
                // A document number narrows the report to an exact DOC_NO match. The text passes
                // through CompileSQL before it goes into an N'' literal.
                if (txtDocNo.Text.ToString() != string.Empty)
                {
                    sDocNo = oTools.CompileSQL(txtDocNo.Text.ToString());
                }
                if (sDocNo != string.Empty)
                {
                    strSQL[0] = strSQL[0] + " AND DI.DOC_NO= N'" + sDocNo + "'";
                }
                if (!sDocGeno.Equals(string.Empty))
                {
                    sDocGeno = sDocGeno.Substring(0, sDocGeno.Length - 1);
                    // The ticked document keys become an IN list on DOC_GENO_KEY, for example
                    // "3,8" once the trailing comma is removed.
                    strSQL[0] = strSQL[0] + " AND DOC_GENO_KEY in (" + sDocGeno + ")";
                }
                if (!sTaskGeno.Equals(string.Empty))
                {
                    sTaskGeno = sTaskGeno.Substring(0, sTaskGeno.Length - 1);
                    strSQL[0] = strSQL[0] + "AND WD.GENO_KEY in (" + sTaskGeno + ")";
                }
              
                // GetData fills oDsReport table 0; a negative return raises sErr.
                if (oTools.GetData(oTools.Native, strSQL, ref oDsReport, ref sErr) < 0)
                    throw new Exception(sErr);

                //To add the custom columns set by the user for the document no.
                if (oDsReport != null)
                {
                    if (oDsReport.Tables.Count > 0)
                    {
                        if (oDsReport.Tables[0].Rows.Count > 0)
                        {
                            // Expression column that the DataTable computes for each row.
                            // BUDGETED_DURATION 10 with CUM_BUDGETED_DURATION 40 gives 25.
                            oDsReport.Tables[0].Columns.Add("WEIGHTAGE_PERCENTAGE", typeof(decimal), "(BUDGETED_DURATION/ CUM_BUDGETED_DURATION )*100");
                            string[] sbDocGeno = null;
                            int iRetVall = -1;
                            string[] sArray2 = new string[] { ">" };
                            foreach (DataRow dr in oDsReport.Tables[0].Rows)
                            {
                                // Genealogy strings lose their hyphens and are split on >. The
                                // first segment is skipped and each later one goes to LEVEL_0_0,
                                // LEVEL_0_1 and so on, so X>Y>Z gives LEVEL_0_0 = Y and LEVEL_0_1
                                // = Z. Columns are added on demand, so one row with a deeper
                                // genealogy widens the whole table. A value is written only into
                                // an empty cell.
                                if (!dr["DOC_GENEALOGY_STRING"].ToString().Equals(string.Empty) && !(dr["DOC_GENEALOGY_STRING"] == DBNull.Value))
                                {
                                    string sDocString = dr["DOC_GENEALOGY_STRING"].ToString();
                                    sDocString = sDocString.Replace("-", "");
                                    sbDocGeno = sDocString.Split(sArray2, StringSplitOptions.None);
                                    if (sStdHeaderList != null)
                                    {
                                        if (sbDocGeno.Length > 0)
                                        {
                                            iRetVall = sbDocGeno.Length;
                                            for (int i = 1; i < iRetVall; i++)
                                            {
                                                if (!oDsReport.Tables[0].Columns.Contains("LEVEL_0_" + (i - 1)))
                                                {
                                                    oDsReport.Tables[0].Columns.Add(new DataColumn("LEVEL_0_" + (i - 1)));
                                                }
                                                if (dr["LEVEL_0_" + (i - 1)].ToString().Equals(string.Empty))
                                                {
                                                    dr["LEVEL_0_" + (i - 1)] = sbDocGeno[i].ToString();
                                                }
                                            }
                                            oDsReport.AcceptChanges();
                                        }
                                    }
                                }
                            }
                            oDsReport.AcceptChanges();
                        }
                    }
                }
                if (oDsReport != null && oDsReport.Tables.Count > 0 && oDsReport.Tables[0].Rows.Count > 0)
                {
                    // Adds planned, overdue and actual text columns for each stage label; using
                    // STAGE_NAME_LIST keeps duplicate stage names apart. The Contains checks stop
                    // a column from being added twice.
                    foreach (DataRow dr in oDs2.Tables[1].Rows)
                    {
                        if (!oDsReport.Tables[0].Columns.Contains(dr["STAGE_NAME_LIST"].ToString() + "(PLANNED)")) oDsReport.Tables[0].Columns.Add(new DataColumn(dr["STAGE_NAME_LIST"].ToString() + "(PLANNED)"));
                        if (!oDsReport.Tables[0].Columns.Contains("OVERDUE_" + dr["STAGE_NAME_LIST"].ToString())) oDsReport.Tables[0].Columns.Add(new DataColumn("OVERDUE_" + dr["STAGE_NAME_LIST"].ToString()));
                        if (!oDsReport.Tables[0].Columns.Contains(dr["STAGE_NAME_LIST"].ToString() + "(ACTUAL)")) oDsReport.Tables[0].Columns.Add(new DataColumn(dr["STAGE_NAME_LIST"].ToString() + "(ACTUAL)"));
                    }
                    oDsReport.AcceptChanges();
                    oDSTaskExcel = new DataSet();
                    // Clone copies only the schema, so oDSTaskExcel starts empty but already has
                    // every column, including the new stage columns.
                    oDSTaskExcel = oDsReport.Clone();
                    // After sorting by TASK_ID, the first row of each run is kept, leaving one
                    // output row per task with that row's document and stage values. The per-stage
                    // figures are written into that row's stage columns below.
                    oDsReport.Tables[0].DefaultView.Sort = "TASK_ID";
                    DataTable dTempReprt = oDsReport.Tables[0].DefaultView.ToTable();
                    string sDocnono = string.Empty;
                    string staskid = string.Empty;
                    string snewtask = string.Empty;
                    string slNo = string.Empty;
                    foreach (DataRow dr in dTempReprt.Rows)
                    {
                        if (staskid != dr["TASK_ID"].ToString())
                        {
                            staskid = dr["TASK_ID"].ToString();
                            oDSTaskExcel.Tables[0].ImportRow(dr);
                        }
                    }
                    oDSTaskExcel.AcceptChanges();
                    sStg = sStageList.Split(',');
                    string sFilter1 = string.Empty;
                    string sFilter2 = string.Empty;
                    string sPlanDt = string.Empty;
                    sVal = string.Empty;
                    TimeSpan dt = default(TimeSpan);
                    DataSet oDsCopy = oDSTaskExcel.Copy();
                    // The report date is kept to the minute: it is formatted in en-US with hour,
                    // minute and AM/PM, then parsed back. The overdue day counts below therefore
                    // depend on the picker's time of day as well as its date.
                    DateTime dRptDt = Convert.ToDateTime(dtpReportOn.Value.ToString("yyyy/MM/dd  hh:mm tt", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
                    // Copies each stage label onto the report rows where both STAGE_NAME and SL_NO
                    // match, so the per-stage lookups below can filter report rows by label.
                    if (!oDsReport.Tables[0].Columns.Contains("STAGE_NAME_LIST")) oDsReport.Tables[0].Columns.Add(new DataColumn("STAGE_NAME_LIST"));
                    oDsReport.Tables[0].DefaultView.Sort = "STAGE_NAME";
                    DataTable dtReport = oDsReport.Tables[0];
                    DataTable dtrecRept = oDs2.Tables[1].DefaultView.ToTable();
                    foreach (DataRow dr in dtReport.Rows)
                    {
                        foreach (DataRow dr1 in dtrecRept.Rows)
                        {
                            if (dr1["STAGE_NAME"].ToString() == dr["STAGE_NAME"].ToString() && dr1["SL_NO"].ToString() == dr["SL_NO"].ToString())
                            {
                                dr["STAGE_NAME_LIST"] = dr1["STAGE_NAME_LIST"];
                                dr.AcceptChanges();
                            }
                        }
                    }
                    dtReport = null;
                    oDsReport.AcceptChanges();
                    // For each task (iterating the copy while writing into oDSTaskExcel) and each
                    // labelled stage, finds the task's output row and the report rows for that
                    // stage.
                    foreach (DataRow dr in oDsCopy.Tables[0].Rows)
                    {
                        foreach (DataRow dr1 in oDs2.Tables[1].Rows)
                        {
                            if (dr1["STAGE_NAME_LIST"].ToString() != string.Empty)
                            {
                                // TASK_ID goes into the filter unquoted and the label goes in
                                // quoted.
                                sFilter1 = "TASK_ID=" + dr["TASK_ID"].ToString() + " AND STAGE_NAME_LIST='" + dr1["STAGE_NAME_LIST"].ToString() + "'";
                                sFilter2 = "TASK_ID=" + dr["TASK_ID"].ToString();
                                foundrows1 = oDSTaskExcel.Tables[0].Select(sFilter2);
                                foundrows = oDsReport.Tables[0].Select(sFilter1);
                                if (foundrows.Length > 0 && foundrows1.Length > 0)
                                {

                                    // The planned value is the earliest PLAN_DATE among the task's
                                    // rows for the stage, written as dd/MMM/yyyy text. Overdue
                                    // days count from that date to the report date when the stage
                                    // has no completion date, or when it was completed after the
                                    // report date. A stage completed on or before the report date
                                    // stays at 0.
                                    if (foundrows[0]["PLAN_DATE"].ToString() != string.Empty)
                                    {
                                        sVal = Convert.ToDateTime(oDsReport.Tables[0].Compute("MIN(PLAN_DATE)", sFilter1)).ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                        foundrows1[0][dr1["STAGE_NAME_LIST"].ToString() + "(PLANNED)"] = sVal;
                                        dt = default(TimeSpan);
                                        if (foundrows[0]["COMP_DATE"] != DBNull.Value)
                                        {
                                            sPlanDt = Convert.ToDateTime(oDsReport.Tables[0].Compute("MIN(COMP_DATE)", sFilter1)).ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                            foundrows1[0][dr1["STAGE_NAME_LIST"].ToString() + "(ACTUAL)"] = sPlanDt;
                                            DateTime StageDt = Convert.ToDateTime(foundrows[0]["COMP_DATE"]);
                                            if (dRptDt < StageDt)
                                                dt = dRptDt.Subtract(Convert.ToDateTime(sVal));
                                        }
                                        else
                                            dt = dRptDt.Subtract(Convert.ToDateTime(sVal));
                                        // TimeSpan.Days truncates, and only positive counts are
                                        // kept. A plan date 5 days and a few hours before the
                                        // report date gives 5; a plan date after the report date
                                        // gives 0.
                                        if (dt.Days.ToString() != string.Empty && Convert.ToInt32(dt.Days.ToString()) > 0)
                                            foundrows1[0]["OVERDUE_" + dr1["STAGE_NAME_LIST"].ToString()] = dt.Days.ToString();
                                        else
                                            foundrows1[0]["OVERDUE_" + dr1["STAGE_NAME_LIST"].ToString()] = "0";
                                    }
                                }
                                oDSTaskExcel.AcceptChanges();
                            }
                        }
                        // foundrows1 still holds the output row found for this task during the
                        // stage loop, so the task-level overdue values go to that same row. They
                        // follow the same rule: forecast start against actual start, forecast
                        // start against document creation, and forecast finish against actual
                        // finish.
                        if (foundrows1 != null)
                        {
                            if (foundrows1.Length > 0)
                            {
                                dt = default(TimeSpan);
                                // Without a forecast start date, dt stays zero and the column gets
                                // 0.
                                if (dr["FORECAST_START_DATE"] != DBNull.Value)
                                {
                                    DateTime dSchStDt = Convert.ToDateTime(dr["FORECAST_START_DATE"].ToString());
                                    if (dr["ACT_START_DATE"] != DBNull.Value)
                                    {
                                        DateTime StageDt = Convert.ToDateTime(dr["ACT_START_DATE"].ToString());
                                        if (dRptDt < StageDt) dt = dRptDt.Subtract(dSchStDt);
                                    }
                                    else
                                        dt = dRptDt.Subtract(dSchStDt);
                                }
                                if (dt.Days.ToString() != string.Empty && Convert.ToInt32(dt.Days.ToString()) > 0)
                                    foundrows1[0]["OVERDUE_SCH_START_DATE"] = dt.Days.ToString();
                                else
                                    foundrows1[0]["OVERDUE_SCH_START_DATE"] = "0";


                                //Overdue document created date
                                dt = default(TimeSpan);
                                // Document creation is measured from the forecast start date. It
                                // counts as overdue while no creation date exists, or when the
                                // document was created after the report date.
                                if (dr["FORECAST_START_DATE"] != DBNull.Value)
                                {
                                    DateTime dSchStDt = Convert.ToDateTime(dr["FORECAST_START_DATE"].ToString());
                                    if (dr["CREATED_ON"] != DBNull.Value)
                                    {
                                        DateTime StageDt = Convert.ToDateTime(dr["CREATED_ON"].ToString());
                                        if (dRptDt < StageDt)
                                            dt = dRptDt.Subtract(dSchStDt);
                                    }
                                    else
                                        dt = dRptDt.Subtract(dSchStDt);
                                }
                                if (dt.Days.ToString() != string.Empty && Convert.ToInt32(dt.Days.ToString()) > 0)
                                    foundrows1[0]["OVERDUE_DOC_CREATED_DATE"] = dt.Days.ToString();
                                else
                                    foundrows1[0]["OVERDUE_DOC_CREATED_DATE"] = "0";

                                dt = default(TimeSpan);
                                // Finish overdue uses the forecast and actual finish dates. For
                                // example, a forecast finish 3 days before the report date with no
                                // actual finish gives 3.
                                if (dr["FORECAST_FINISH_DATE"] != DBNull.Value)
                                {
                                    DateTime dSchStDt = Convert.ToDateTime(dr["FORECAST_FINISH_DATE"].ToString());
                                    if (dr["ACT_FINISH_DATE"] != DBNull.Value)
                                    {
                                        DateTime StageDt = Convert.ToDateTime(dr["ACT_FINISH_DATE"].ToString());
                                        if (dRptDt < StageDt)
                                            dt = dRptDt.Subtract(dSchStDt);
                                    }
                                    else
                                        dt = dRptDt.Subtract(dSchStDt);
                                }
                                if (dt.Days.ToString() != string.Empty && Convert.ToInt32(dt.Days.ToString()) > 0)
                                    foundrows1[0]["OVERDUE_SCH_FINISH_DATE"] = dt.Days.ToString();
                                else
                                    foundrows1[0]["OVERDUE_SCH_FINISH_DATE"] = "0";
                            }
                        }
                    }
                    if (oDSTaskExcel != null)
                    {
                        if (oDSTaskExcel.Tables.Count > 0)
                        {
                            // With no template id, the results grid opens in mode 4 with the stage
                            // header list; otherwise the task rows go to the selected mapping
                            // template.
                            if (iMappingFileID == 0)
                            {
                                frmSearchresults SearchResults = new frmSearchresults(oDSTaskExcel, ref oTools, 4, sStgListHeader);
                                SearchResults.StartPosition = FormStartPosition.CenterScreen;
                                SearchResults.ShowDialog();
                                SearchResults.Dispose();
                            }
                            else
                            {
                                CustomReport oMappingExcel = new CustomReport(ref oTools);
                                oMappingExcel.MappingToExecl(oDSTaskExcel, ref iMappingFileID);
                            }
                        }
                    }
                }
                else
                {
                    // Raised when the query returns no rows; the catch shows it as a warning.
                    throw new Exception("Such data does not exist.");
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                { }
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Drops the local references; none of these DataSets is disposed explicitly.
                if (strSQL != null) strSQL = null;
                if (str2 != null) str2 = null;
                if (oDs2 != null) oDs2 = null;
                if (oDSTaskExcel != null) oDSTaskExcel = null;
                if (oDsReport != null) oDsReport = null;
                if (drStdHD != null) drStdHD = null;
                if (sStg != null) sStg = null;
                if (foundrows != null) foundrows = null;
                if (drStdSTG != null) drStdSTG = null;
                if (foundrows1 != null) foundrows1 = null;
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Fills an Excel template from oDs table 0 using the REPORT_TEMPLATE_MAPPING rows for
        /// iMappingFileID. The stored template file is copied to ReportTemplate.xls in the
        /// application folder, opened in a visible Excel, and Sheet1 is filled with header fields
        /// first and detail rows after. Returns 1 on success. On failure it logs, quits Excel and
        /// returns -1. When no TEMPLATE_FILE_ID is found, the workbook at the default path is
        /// opened unchanged.
        /// </summary>
        private int MappingToExecl(DataSet oDs)
        {
            int iRetVal = -1;
            string sVal = string.Empty;
            int iFileId = 0;
            string sFileName = String.Empty;
            string sPath = string.Empty;
            string[] sSQL = new string[2];
            Utilities.DocumentTools oDoc = new Utilities.DocumentTools(ref oTools);
            DataSet oDsMapping = new DataSet();
            string sErr = string.Empty;
            string SQLQuery = string.Empty; ;
            try
            {
                sFileName = oTools.ApplicationPath;
                sFileName += "\\ReportTemplate.xls";
                sSQL[0] = "*,SELECT RTM.TEMPLATE_ID,RTM.FIELD_NAME,RTM.FIELD_DESC,RTM.TARGET_LOCATION, RTM.DETAIL_SECTION,RTMSTR.TEMPLATE_FILE_ID,RTMSTR.TEMPLATE_NAME FROM REPORT_TEMPLATE_MAPPING RTM" +
                                      " LEFT OUTER JOIN REPORT_TEMPLATE_MASTER RTMSTR on RTMSTR.TEMPLATE_ID=RTM.TEMPLATE_ID WHERE RTM.TEMPLATE_ID=" + iMappingFileID + "";
                iRetVal = oTools.GetData(oTools.Native, sSQL, ref oDsMapping, ref sErr);
                if (iRetVal == -1)
                    throw new Exception(sErr);
                if (oDsMapping != null)
                {
                    if (oDsMapping.Tables.Count > 0)
                    {
                        if (oDsMapping.Tables[0].Rows.Count > 0)
                        {
                            iFileId = Convert.ToInt32(oDsMapping.Tables[0].Rows[0]["TEMPLATE_FILE_ID"].ToString());
                        }
                    }
                }
                if (iFileId > 0)
                {
                    // Copy_File receives sFileName by ref and may change the path that is opened.
                    // A failed copy returns -1 before Excel starts.
                    iRetVal = oDoc.Copy_File(iFileId, ref sFileName, ref sErr);
                    if (iRetVal == -1)
                    {
                        return -1;
                    }
                }
                if (oExcel != null)
                    oExcel = null;
                // Creates a new link on each call; any earlier reference is dropped first.
                oExcel = new AppLink.WrenchExcelLink();
                if (oExcel.StartExcel(AppLink.WrenchExcelLink.ShowMode.xlVisible, ref sErr) == -1) throw new Exception(sErr);
                if (oExcel.OpenWorkbook(sFileName, ref sErr) == -1) throw new Exception(sErr);
                if (oExcel.SetActiveSheet("Sheet1", ref sErr) == -1) throw new Exception(sErr);
                if (oDsMapping == null || oDsMapping.Tables.Count == 0)
                {
                    sErr = "Required data not found";
                    return -1;
                }
                string sColumn = string.Empty;
                string sRow = string.Empty;
                int iRow = -1;
                bool bDetailData = false;
                // DETAIL_SECTION 0 rows are header labels: the FIELD_DESC text is written once to
                // TARGET_LOCATION, and rows without a location are skipped.
                oDsMapping.Tables[0].DefaultView.RowFilter = "DETAIL_SECTION=0 ";
                DataTable dtdefaultTable = oDsMapping.Tables[0].DefaultView.ToTable();
                foreach (DataRow dr in dtdefaultTable.Rows)
                {
                    sVal = "";
                    sVal = dr["FIELD_DESC"].ToString();
                    SQLQuery = dr["TARGET_LOCATION"].ToString();
                    if (SQLQuery != string.Empty)
                    {
                        if (oExcel.SetRangeValue(SQLQuery, sVal, ref sErr) == -1) throw new Exception(sErr);
                    }
                }
                sColumn = string.Empty;
                sRow = string.Empty;
                iRow = -1;
                bDetailData = false;
                dtdefaultTable = null;
                // DETAIL_SECTION 1 rows are data columns: each FIELD_NAME is read from every data
                // row and written down the sheet starting at TARGET_LOCATION.
                oDsMapping.Tables[0].DefaultView.RowFilter = "DETAIL_SECTION=1 ";
                dtdefaultTable = oDsMapping.Tables[0].DefaultView.ToTable();
                foreach (DataRow dr in dtdefaultTable.Rows)
                {
                    SQLQuery = dr["TARGET_LOCATION"].ToString();
                    if (oDs.Tables[0].Columns.Contains(dr["FIELD_NAME"].ToString()))
                    {
                        // Row insertion happens once, for the first mapped field found in the
                        // data: one InsertCopiedCells call per data row at that field's start
                        // cell. Later fields do not insert again.
                        if (!bDetailData)
                        {
                            for (int i = 0; i < oDs.Tables[0].Rows.Count; i++)
                            {
                                if (oExcel.InsertCopiedCells(SQLQuery, ref sErr) == -1) throw new Exception(sErr);
                            }
                        }
                        bDetailData = true;
                    }
                    foreach (DataRow dr1 in oDs.Tables[0].Rows)
                    {
                        sVal = "";
                        sVal = dr1[dr["FIELD_NAME"].ToString()].ToString();
                        if (SQLQuery != string.Empty)
                        {
                            if (oExcel.SetRangeValue(SQLQuery, sVal, ref sErr) == -1) throw new Exception(sErr);
                            // Moves one cell down. If the second character is a digit, the column
                            // is one letter; otherwise it is two. A5 gives A6, A12 gives A13 and
                            // AB12 gives AB13. Here sColumn ends up holding the row digits and
                            // sRow the column letters.
                            sColumn = SQLQuery.Substring(1, 1);
                            if (Int32.TryParse(sColumn, out iRow))
                            {
                                sColumn = SQLQuery.Substring(1, SQLQuery.Length - 1);
                                sRow = SQLQuery.Substring(0, 1);
                            }
                            else
                            {
                                sColumn = SQLQuery.Substring(2, SQLQuery.Length - 2);
                                sRow = SQLQuery.Substring(0, 2);
                            }
                            iRow = Int32.Parse(sColumn);
                            iRow = iRow + 1;
                            SQLQuery = sRow + iRow.ToString();
                        }
                        else { break; }
                    }
                }
                // Saves in place with an empty name argument and reads the workbook path into sPh.
                // On this path Excel stays open for the user.
                oExcel.SaveWorkbook("", ref sErr);
                string sPh = string.Empty;
                int iret = 1;
                oExcel.GetPath(ref sPh, ref sErr);
                if (iret == 0)
                {
                    oExcel.QuitApplication(ref sErr);
                    oExcel = null;
                }
                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                { }
                iRetVal = -1;
                sErr = ex.Message;
                // On failure the Excel instance is quit and its reference released.
                if (oExcel != null)
                {
                    oExcel.QuitApplication(ref sErr);
                    oExcel = null;
                }
                return -1;
            }
            finally { sSQL = null; }
        }
        /// <summary>
        /// Resets the inputs and the template choice, then reloads both trees from the database so
        /// every ICHK returns to 0. Unlike the other methods, it throws when a reload fails, with
        /// sDocGeno carrying the error text; tslClear_Click logs it.
        /// </summary>
        private void ClearAll()
        {
            string sDocGeno = ""; int iRetVal = -1;
            CustomReport oCustomReport = new CustomReport(ref oTools);
            dtpReportOn.Checked = false;
            txtProject.Text = "";
            txtProject.Tag = "";
            txtDocNo.Text = "";
            dtpReportOn.Value = System.DateTime.Today;
            dtpReportOn.Checked = false;
            iMappingFileID = 0;
            iObject = 1;
            iRetVal = LevelsTaskDoc(ref sDocGeno, ref iObject);
            if (iRetVal != 1) throw new Exception(sDocGeno);
            iObject = 0;
            iRetVal = LevelsTaskDoc(ref sDocGeno, ref iObject);
            if (iRetVal != 1) throw new Exception(sDocGeno);
        }
        #endregion Methods

        #region Events
        /// <summary>
        /// Runs when a task-tree check box changes. It flips ICHK on the first selected node
        /// itself, then cascades. Ticking level -1 ticks every row, and ticking any other level
        /// ticks all its descendants. Unticking level -1 clears every row, and any untick also
        /// clears the node's descendants. The tree is then rebound, and the previously selected
        /// node is found again by GENO_KEY, focused, shown and given the toggled value.
        /// </summary>
        private void repICHKTskGeno_CheckStateChanged(object sender, EventArgs e)
        {
            int? Level_Number = null;
            int? GenoKey = null;
            string sGenoKey = string.Empty;
            string sDocRejErr = string.Empty;
            bool bSelect = true;
            string iPrevGenoKey = string.Empty;
            bool bChild = false;
            try
            {
                // The flag is toggled from the stored value, and EndCurrentEdit commits it before
                // the value is read back below.
                if (xtlTaskGeno.Selection.Count > 0)
                {
                    iPrevGenoKey = xtlTaskGeno.Selection[0]["GENO_KEY"].ToString();
                    xtlTaskGeno.Selection[0]["ICHK"] = (Convert.ToInt32(xtlTaskGeno.Selection[0]["ICHK"].ToString()) == 0) ? 1 : 0;
                    xtlTaskGeno.EndCurrentEdit();
                }

                // The new flag value decides whether the cascade ticks or clears.
                if (Convert.ToInt32(xtlTaskGeno.Selection[0]["ICHK"].ToString()) == 1)
                {

                    Level_Number = Convert.ToInt32(xtlTaskGeno.Selection[0]["LEVEL_NUMBER"].ToString());
                    // Level -1 is the tree's top node, so ticking it selects the whole task table.
                    if (Level_Number == -1)
                    {
                        foreach (DataRow dr in oDsTaskLevels.Tables[0].Rows)
                        {
                            dr["ICHK"] = 1;
                            oDsTaskLevels.AcceptChanges();
                        }
                    }
                    else
                    {
                        GenoKey = Convert.ToInt32(xtlTaskGeno.Selection[0]["GENO_KEY"].ToString());
                        if (GenoKey != null)
                        {
                            sGenoKey = GenoKey.ToString(); bSelect = true;
                            // Ticks descendants only; the node itself was flipped above.
                            SelectAllChildTSK(ref sGenoKey, ref oDsTaskLevels, ref bSelect, ref sDocRejErr);
                        }
                        oDsTaskLevels.AcceptChanges();

                    }
                    bChild = true;
                }
                else
                {
                    Level_Number = Convert.ToInt32(xtlTaskGeno.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (Level_Number == -1)
                    {
                        foreach (DataRow dr in oDsTaskLevels.Tables[0].Rows)
                        {
                            dr["ICHK"] = 0;
                            oDsTaskLevels.AcceptChanges();
                        }
                    }
                    // A cleared node clears its descendants through SelectAllChild, which walks
                    // whichever DataSet it is given, here the task table.
                    GenoKey = Convert.ToInt32(xtlTaskGeno.Selection[0]["GENO_KEY"].ToString());
                    if (GenoKey != null)
                    {
                        sGenoKey = GenoKey.ToString(); bSelect = false;
                        SelectAllChild(ref sGenoKey, ref oDsTaskLevels, ref bSelect, ref sDocRejErr);
                    }
                    oDsTaskLevels.AcceptChanges();
                }
                oDsTaskLevels.AcceptChanges();
                xtlTaskGeno.KeyFieldName = "GENO_KEy";
                xtlTaskGeno.ParentFieldName = "PARENT_GENO_KEy";
                // Rebinding refreshes the tree from oDsTaskLevels, and it also replaces a TaskGen
                // view bound by FillViews with the task table.
                xtlTaskGeno.DataSource = oDsTaskLevels.Tables[0].DefaultView;
                // The clicked node is found by the key saved before the toggle, then restored as
                // focused, selected and visible.
                DevExpress.XtraTreeList.Nodes.TreeListNode foundnode = xtlTaskGeno.FindNodeByFieldValue("GENO_KEY", Convert.ToInt32(iPrevGenoKey));
                xtlTaskGeno.SetFocusedNode(foundnode);
                foundnode.Selected = true;
                xtlTaskGeno.MakeNodeVisible(foundnode);
                // Writes the toggled value (1 after a tick, 0 after a clear) onto the current
                // selection.
                if (bChild)
                    xtlTaskGeno.Selection[0]["ICHK"] = 1;
                else
                    xtlTaskGeno.Selection[0]["ICHK"] = 0;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                { }
            }
            finally { }
        }

        /// <summary>
        /// Document-tree counterpart of the task handler. It applies the same toggle, cascade and
        /// refocus to oDsDocLevels and xtlDocGeno, using SelectAllChild both for ticking and for
        /// clearing descendants.
        /// </summary>
        private void repICHKDocGeno_CheckStateChanged(object sender, EventArgs e)
        {
            int? Level_Number = null;
            int? GenoKey = null;
            string sGenoKey = string.Empty;
            string sDocRejErr = string.Empty;
            bool bSelect = true;
            string iPrevGenoKey = string.Empty;
            bool bChild = false;
            try
            {
                if (xtlDocGeno.Selection.Count > 0)
                {
                    iPrevGenoKey = xtlDocGeno.Selection[0]["GENO_KEY"].ToString();
                    xtlDocGeno.Selection[0]["ICHK"] = (Convert.ToInt32(xtlDocGeno.Selection[0]["ICHK"].ToString()) == 0) ? 1 : 0;
                    xtlDocGeno.EndCurrentEdit();
                }

                if (Convert.ToInt32(xtlDocGeno.Selection[0]["ICHK"].ToString()) == 1)
                {

                    Level_Number = Convert.ToInt32(xtlDocGeno.Selection[0]["LEVEL_NUMBER"].ToString());
                    // Level -1 is the document tree's top node; ticking it flags every document
                    // level row.
                    if (Level_Number == -1)
                    {
                        foreach (DataRow dr in oDsDocLevels.Tables[0].Rows)
                        {
                            dr["ICHK"] = 1;
                            oDsDocLevels.AcceptChanges();
                        }
                    }
                    else
                    {
                        GenoKey = Convert.ToInt32(xtlDocGeno.Selection[0]["GENO_KEY"].ToString());
                        if (GenoKey != null)
                        {
                            sGenoKey = GenoKey.ToString(); bSelect = true;
                            SelectAllChild(ref sGenoKey, ref oDsDocLevels, ref bSelect, ref sDocRejErr);
                        }
                        oDsDocLevels.AcceptChanges();

                    }
                    bChild = true;
                }
                else
                {
                    Level_Number = Convert.ToInt32(xtlDocGeno.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (Level_Number == -1)
                    {
                        foreach (DataRow dr in oDsDocLevels.Tables[0].Rows)
                        {
                            dr["ICHK"] = 0;
                            oDsDocLevels.AcceptChanges();
                        }
                    }
                    GenoKey = Convert.ToInt32(xtlDocGeno.Selection[0]["GENO_KEY"].ToString());
                    if (GenoKey != null)
                    {
                        sGenoKey = GenoKey.ToString(); bSelect = false;
                        SelectAllChild(ref sGenoKey, ref oDsDocLevels, ref bSelect, ref sDocRejErr);
                    }
                    oDsDocLevels.AcceptChanges();
                }
                oDsDocLevels.AcceptChanges();
                xtlDocGeno.KeyFieldName = "GENO_KEy";
                xtlDocGeno.ParentFieldName = "PARENT_GENO_KEy";
                // Rebinding to oDsDocLevels also replaces a DocGen view bound by FillViews.
                xtlDocGeno.DataSource = oDsDocLevels.Tables[0].DefaultView;
                DevExpress.XtraTreeList.Nodes.TreeListNode foundnode = xtlDocGeno.FindNodeByFieldValue("GENO_KEY", Convert.ToInt32(iPrevGenoKey));
                xtlDocGeno.SetFocusedNode(foundnode);
                foundnode.Selected = true;
                xtlDocGeno.MakeNodeVisible(foundnode);
                if (bChild)
                    xtlDocGeno.Selection[0]["ICHK"] = 1;
                else
                    xtlDocGeno.Selection[0]["ICHK"] = 0;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                { }
            }
            finally { }
        }

        /// <summary>
        /// Opens the shared order search and takes its first returned row. ORDER_NO is shown in the
        /// read-only project box and ORDER_ID is stored in Tag as an int, which ShowReport parses.
        /// A search that returns no rows leaves both fields unchanged.
        /// </summary>
        private void btnSearchPro_Click(object sender, EventArgs e)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
            try
            {
                if (oSearch.Get_Order(ref oDs, false, ref sErr, "", false) < 0) throw new Exception(sErr);
                if (oDs != null)
                {
                    if (oDs.Tables.Count > 0)
                    {
                        if (oDs.Tables[0].Rows.Count > 0)
                        {
                            txtProject.Text = oDs.Tables[0].Rows[0]["ORDER_NO"].ToString();
                            txtProject.Tag = Convert.ToInt32(oDs.Tables[0].Rows[0]["ORDER_ID"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                { }
            }
            finally { }
        }

        /// <summary>
        /// Clears the project text and Tag; ShowReport refuses to run until a project is chosen
        /// again.
        /// </summary>
        private void btnDeselect_Click(object sender, EventArgs e)
        {
            try
            {
                txtProject.Tag = "";
                txtProject.Text = "";
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnDeselect_Click", this.Name, "Reports");
                }
                catch
                { }
            }
        }

         /// <summary>
         /// Closes the form; any exception is only logged.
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
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tslClose_Click", this.Name, "Reports");
                }
                catch
                { }
            }
        }
        
        /// <summary>
        /// ClearAll throws when a tree reload fails; the error is logged here, not shown.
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
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tslClear_Click", this.Name, "Reports");
                }
                catch
                { } 

                
            }
        }

        /// <summary>
        /// ShowReport displays its own errors, so this catch only logs anything that escapes it.
        /// </summary>
        private void tslShow_Click(object sender, EventArgs e)
        {
            try
            {
                ShowReport();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tslShow_Click", this.Name, "Reports");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Saves the current selection as a view. An Extra row holds the inputs, and TaskGen and
        /// DocGen copies of the two level tables keep every ICHK flag. The set is written with its
        /// schema to CurrentOverDueDocView.xml in the user cache folder and handed to the save
        /// dialog in mode 4. FillViews reads the same table names back.
        /// </summary>
        private void tslView_Click(object sender, EventArgs e)
        {
            string sOption = "Save";
            string sFilePath = "";
            Cursor.Current = Cursors.WaitCursor;
            DataSet dsRede = new DataSet();
            DataSet dsExtra = new DataSet();
            try
            {
                dsExtra.Tables.Add();
                // The RD* and Combo* columns stay empty here; only Project, ProjetId,
                // DocumentNumber and the ReportedAsOn pair are filled.
                dsExtra.Tables[0].Columns.Add("RDPlannedStart");
                dsExtra.Tables[0].Columns.Add("RDPlannedFirst");
                dsExtra.Tables[0].Columns.Add("RDPlannedFinal");
                dsExtra.Tables[0].Columns.Add("Project");
                dsExtra.Tables[0].Columns.Add("DocumentNumber");
                dsExtra.Tables[0].Columns.Add("ReportedAsOn");
                dsExtra.Tables[0].Columns.Add("ReportedAsOn_value");
                dsExtra.Tables[0].Columns.Add("ComboPlannedStart");
                dsExtra.Tables[0].Columns.Add("ComboPlannedFirst");
                dsExtra.Tables[0].Columns.Add("ComboPlannedFinal");
                dsExtra.Tables[0].Columns.Add("ProjetId");              
                DataRow dr = dsExtra.Tables[0].NewRow();
                dsExtra.Tables[0].Rows.Add(dr);
                dsExtra.Tables[0].Rows[0]["Project"] = txtProject.Text;
                if (txtProject.Tag != null) dsExtra.Tables[0].Rows[0]["ProjetId"] = txtProject.Tag.ToString();
                dsExtra.Tables[0].Rows[0]["DocumentNumber"] = txtDocNo.Text;
                if (dtpReportOn.Checked)
                {
                    dsExtra.Tables[0].Rows[0]["ReportedAsOn"] = 1;
                    // The date is stored as en-US dd/MMM/yyyy text, and ReportedAsOn records 1 or
                    // 0 for whether the picker was checked.
                    dsExtra.Tables[0].Rows[0]["ReportedAsOn_value"] = dtpReportOn.Value.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                }
                else { dsExtra.Tables[0].Rows[0]["ReportedAsOn"] = 0; }
                // With EnforceConstraints off, key and uniqueness checks do not run on the merged
                // tables.
                dsRede.EnforceConstraints = false;
                DataTable t0 = new DataTable("TaskGen");
                dsRede.Tables.Add(t0);
                // Merging into the empty named table copies the level rows. FillViews looks tables
                // up by these names, not by their source.
                dsRede.Tables["TaskGen"].Merge(oDsTaskLevels.Tables[0]);
                dsRede.AcceptChanges();
                DataTable t1 = new DataTable("DocGen");
                dsRede.Tables.Add(t1);
                dsRede.Tables["DocGen"].Merge(oDsDocLevels.Tables[0]);
                dsRede.AcceptChanges();

                DataTable t2 = new DataTable("Extra");
                dsRede.Tables.Add(t2);
                dsRede.Tables["Extra"].Merge(dsExtra.Tables[0]);
                dsRede.AcceptChanges();
                sFilePath = oTools.LocalUserAppDataPath + "\\Cache\\CurrentOverDueDocView.xml";
                // WriteSchema stores the schema inline, so columns such as ICHK come back with
                // their types when the view is read.
                dsRede.WriteXml(sFilePath, XmlWriteMode.WriteSchema);
                oSaveTmplt = new frmSaveTemplateView(sOption, ref oTools, sFilePath, 4);
                oSaveTmplt.ShowDialog();
                oSaveTmplt.Dispose();
             }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens a saved view. The dialog fills oDsView by ref, the template id is then taken from
        /// its iMappingId, and FillViews applies the view. The dialog is disposed in finally, and
        /// an empty view DataSet makes FillViews apply nothing.
        /// </summary>
        private void tslOpenView_Click(object sender, EventArgs e)
        {
            string sOption = "Open";
            string sFilePath = "";
            try
            {
                oDsView = new DataSet();
                oSaveTmplt = new frmSaveTemplateView(sOption, ref oTools, sFilePath, ref oDsView, ref iMappingFileID,4);
                oSaveTmplt.ShowDialog();
                iMappingFileID = oSaveTmplt.iMappingId; FillViews();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally { oSaveTmplt.Dispose(); }
        }
        #endregion Events

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing explicitly; the base class
            // handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion 

        #region Designer
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOverDueDocDetails));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslOpenView = new System.Windows.Forms.ToolStripButton();
            this.tslView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tslShow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslClear = new System.Windows.Forms.ToolStripButton();
            this.tslClose = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDeselect = new System.Windows.Forms.Button();
            this.btnSearchPro = new System.Windows.Forms.Button();
            this.dtpReportOn = new System.Windows.Forms.DateTimePicker();
            this.txtDocNo = new System.Windows.Forms.TextBox();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.xtlDocGeno = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKDocGeno = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlTaskGeno = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKTskGeno = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocGeno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKDocGeno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTaskGeno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKTskGeno)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslOpenView,
            this.tslView,
            this.toolStripSeparator4,
            this.tslShow,
            this.toolStripSeparator1,
            this.tslClear,
            this.tslClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tslOpenView
            // 
            resources.ApplyResources(this.tslOpenView, "tslOpenView");
            this.tslOpenView.Name = "tslOpenView";
            this.tslOpenView.Click += new System.EventHandler(this.tslOpenView_Click);
            // 
            // tslView
            // 
            resources.ApplyResources(this.tslView, "tslView");
            this.tslView.Name = "tslView";
            this.tslView.Click += new System.EventHandler(this.tslView_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tslShow
            // 
            resources.ApplyResources(this.tslShow, "tslShow");
            this.tslShow.Name = "tslShow";
            this.tslShow.Click += new System.EventHandler(this.tslShow_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tslClear
            // 
            resources.ApplyResources(this.tslClear, "tslClear");
            this.tslClear.Name = "tslClear";
            this.tslClear.Click += new System.EventHandler(this.tslClear_Click);
            // 
            // tslClose
            // 
            resources.ApplyResources(this.tslClose, "tslClose");
            this.tslClose.Name = "tslClose";
            this.tslClose.Click += new System.EventHandler(this.tslClose_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnDeselect);
            this.groupBox2.Controls.Add(this.btnSearchPro);
            this.groupBox2.Controls.Add(this.dtpReportOn);
            this.groupBox2.Controls.Add(this.txtDocNo);
            this.groupBox2.Controls.Add(this.txtProject);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnDeselect
            // 
            resources.ApplyResources(this.btnDeselect, "btnDeselect");
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.UseVisualStyleBackColor = true;
            this.btnDeselect.Click += new System.EventHandler(this.btnDeselect_Click);
            // 
            // btnSearchPro
            // 
            resources.ApplyResources(this.btnSearchPro, "btnSearchPro");
            this.btnSearchPro.Name = "btnSearchPro";
            this.btnSearchPro.UseVisualStyleBackColor = true;
            this.btnSearchPro.Click += new System.EventHandler(this.btnSearchPro_Click);
            // 
            // dtpReportOn
            // 
            this.dtpReportOn.Checked = false;
            resources.ApplyResources(this.dtpReportOn, "dtpReportOn");
            this.dtpReportOn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReportOn.Name = "dtpReportOn";
            this.dtpReportOn.ShowCheckBox = true;
            // 
            // txtDocNo
            // 
            resources.ApplyResources(this.txtDocNo, "txtDocNo");
            this.txtDocNo.Name = "txtDocNo";
            // 
            // txtProject
            // 
            resources.ApplyResources(this.txtProject, "txtProject");
            this.txtProject.Name = "txtProject";
            this.txtProject.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.xtlDocGeno);
            this.groupBox4.Controls.Add(this.xtlTaskGeno);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // xtlDocGeno
            // 
            this.xtlDocGeno.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn10,
            this.treeListColumn12});
            resources.ApplyResources(this.xtlDocGeno, "xtlDocGeno");
            this.xtlDocGeno.Name = "xtlDocGeno";
            this.xtlDocGeno.OptionsMenu.EnableColumnMenu = false;
            this.xtlDocGeno.OptionsMenu.EnableFooterMenu = false;
            this.xtlDocGeno.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKDocGeno});
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.ColumnEdit = this.repICHKDocGeno;
            this.treeListColumn6.FieldName = "ICHK";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn6.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            // 
            // repICHKDocGeno
            // 
            resources.ApplyResources(this.repICHKDocGeno, "repICHKDocGeno");
            this.repICHKDocGeno.Name = "repICHKDocGeno";
            this.repICHKDocGeno.ValueChecked = 1;
            this.repICHKDocGeno.ValueUnchecked = 0;
            this.repICHKDocGeno.CheckStateChanged += new System.EventHandler(this.repICHKDocGeno_CheckStateChanged);
            // 
            // treeListColumn7
            // 
            resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
            this.treeListColumn7.FieldName = "LEVEL_CODE";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowEdit = false;
            this.treeListColumn7.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn7.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn8
            // 
            resources.ApplyResources(this.treeListColumn8, "treeListColumn8");
            this.treeListColumn8.FieldName = "LEVEL_DESCRIPTION";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.OptionsColumn.AllowEdit = false;
            this.treeListColumn8.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn8.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn9
            // 
            resources.ApplyResources(this.treeListColumn9, "treeListColumn9");
            this.treeListColumn9.FieldName = "PARENT_GENO_KEY";
            this.treeListColumn9.Name = "treeListColumn9";
            // 
            // treeListColumn10
            // 
            resources.ApplyResources(this.treeListColumn10, "treeListColumn10");
            this.treeListColumn10.FieldName = "GENO_KEY";
            this.treeListColumn10.Name = "treeListColumn10";
            // 
            // treeListColumn12
            // 
            resources.ApplyResources(this.treeListColumn12, "treeListColumn12");
            this.treeListColumn12.FieldName = "LEVEL_NUMBER";
            this.treeListColumn12.Name = "treeListColumn12";
            // 
            // xtlTaskGeno
            // 
            this.xtlTaskGeno.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn11});
            resources.ApplyResources(this.xtlTaskGeno, "xtlTaskGeno");
            this.xtlTaskGeno.Name = "xtlTaskGeno";
            this.xtlTaskGeno.OptionsMenu.EnableColumnMenu = false;
            this.xtlTaskGeno.OptionsMenu.EnableFooterMenu = false;
            this.xtlTaskGeno.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKTskGeno});
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.ColumnEdit = this.repICHKTskGeno;
            this.treeListColumn1.FieldName = "ICHK";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            // 
            // repICHKTskGeno
            // 
            resources.ApplyResources(this.repICHKTskGeno, "repICHKTskGeno");
            this.repICHKTskGeno.Name = "repICHKTskGeno";
            this.repICHKTskGeno.ValueChecked = 1;
            this.repICHKTskGeno.ValueUnchecked = 0;
            this.repICHKTskGeno.CheckStateChanged += new System.EventHandler(this.repICHKTskGeno_CheckStateChanged);
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "LEVEL_CODE";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "LEVEL_DESCRIPTION";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "PARENT_GENO_KEY";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "GENO_KEY";
            this.treeListColumn5.Name = "treeListColumn5";
            // 
            // treeListColumn11
            // 
            resources.ApplyResources(this.treeListColumn11, "treeListColumn11");
            this.treeListColumn11.FieldName = "LEVEL_NUMBER";
            this.treeListColumn11.Name = "treeListColumn11";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // frmOverDueDocDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.Name = "frmOverDueDocDetails";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmOverDueDocDetails_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocGeno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKDocGeno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTaskGeno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKTskGeno)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

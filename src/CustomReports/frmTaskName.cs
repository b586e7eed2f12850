/*
 * Lets the user pick one or many tasks, or the documents linked to them, from one or more
 * projects, and hands the choice back through public fields. On load, FillTreeList runs one of
 * four queries, picked by the report-type values. It marks any IDs passed in as preselected, keeps
 * a full copy of the result as the source for filtering, and binds a working copy to the grid. The
 * task-name, document-number and genealogy filters rebuild the working copy from the full copy.
 * Before each rebuild, check marks are written back by row position so they survive the refilter.
 * Ticking a row passes the same state down to all its descendant tasks through PARENT_ID, and OK
 * (or a double-click in single mode) gathers the chosen rows into comma-separated strings and sets
 * bOk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// Summary description for frmTaskName
/// </summary>
/// 

namespace Reports.CustomReports
{
    public partial class frmTaskName : System.Windows.Forms.Form
    {
        
       
      
        /// <summary>
        /// Working set bound to the grid; FilterTask replaces it with a fresh DataSet each time, so
        /// its rows are copies and not the rows of oDsTaskOiginal.
        /// </summary>
        private DataSet oDsTasks = null;
        /// <summary>
        /// Full query result with preselections applied; every filter selects from this, and check
        /// marks made in the working set are copied back into it before each refilter.
        /// </summary>
        private DataSet oDsTaskOiginal = new DataSet();
        /// <summary>
        /// Rows of oDsTaskOiginal currently shown, in the same order as oDsTasks.Tables[0].Rows;
        /// FilterTask relies on that positional match to carry ICHK values back.
        /// </summary>
        private DataRow[] drShownRows = null;
        /// <summary>
        /// Filled only in time-sheet mode by SelectTaskID, which adds a table holding the rows
        /// whose TASK_ID matches the focused grid row.
        /// </summary>
        public DataSet oDsTaskSearch
        {
            get { return oDsSearcnTask; }
            set { oDsSearcnTask = value; }
        }
        private DataSet oDsSearcnTask = new DataSet();

        Shared.Tools oTools = null;
        /// <summary>
        /// Comma-separated project IDs; FillTreeList passes them through ToIdList before putting
        /// them into the query, and an empty value selects the unfiltered time-sheet query when
        /// bCalledFrom_TimeSht is set.
        /// </summary>
        private string sProjectID = string.Empty;

        /// <summary>
        /// Results read by the caller after the form closes: comma-separated IDs (TASK_ID or
        /// IDOC_ID depending on mode) and the matching task names.
        /// </summary>
        public string sTaskID = string.Empty;
        public string sTaskName = string.Empty;
        /// <summary>
        /// Task names wrapped in quotes and passed through oTools.CompileSQL, joined by commas, for
        /// example 'Pump','Valve'; built only in task-ID mode.
        /// </summary>
        public string sDTaskName = string.Empty;
        /// <summary>
        /// Set to true only when SelectTaskID runs to the end without an exception; Cancel leaves
        /// it as it was.
        /// </summary>
        public bool bOk = false;
        private DataSet oDsTemp = new DataSet();
      
        /// <summary>
        /// Comma-separated IDs to tick on load; read as TASK_ID values in task-ID mode and as
        /// IDOC_ID values otherwise.
        /// </summary>
        private string sTask_ID=string.Empty;
        /// <summary>
        /// Together with iTypeOfReport this picks the query and the ID kind: task-ID mode when
        /// iReportType is 5 or iTypeOfReport is 0 or 2, document mode otherwise, including the -1
        /// defaults.
        /// </summary>
        private int iReportType = -1;

        private int iTypeOfReport = -1;

        /// <summary>
        /// Single mode hides the check column and the select-all box, and takes the focused row
        /// instead of the ticked rows.
        /// </summary>
        private bool IsSingle = false;

        /// <summary>
        /// Time-sheet mode returns the focused row through oDsTaskSearch instead of the ID and name
        /// strings.
        /// </summary>
        private bool bCalledFrom_TimeSht = false;



        public frmTaskName()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Time-sheet entry point: always single mode, with no project IDs and both report types
        /// left at -1, so FillTreeList falls through to the document-mode branches.
        /// </summary>
        public frmTaskName(ref Shared.Tools roTools, bool bCalledFromTimeSheet)
        {
            InitializeComponent();

            oTools = roTools;
            IsSingle = true;
            bCalledFrom_TimeSht = bCalledFromTimeSheet;

        }
        /// <summary>
        /// Leaves iTypeOfReport at -1, so only iReportType == 5 selects task-ID mode through this
        /// constructor.
        /// </summary>
        public frmTaskName(ref Shared.Tools roTools, ref string rsProjectID, string rsTask_ID, int riReportType,bool rIsSingle)
        {
            InitializeComponent();

            oTools = roTools;
            sProjectID = rsProjectID;
            sTask_ID = rsTask_ID;
            iReportType = riReportType;
            IsSingle = rIsSingle;


        }

        /// <summary>
        /// Same as the constructor above, but also sets iTypeOfReport, where 0 or 2 selects the
        /// project-rooted task query.
        /// </summary>
        public frmTaskName(ref Shared.Tools roTools, ref string rsProjectID, string rsTask_ID, int riReportType,int riTypeOfReport, bool rIsSingle)
        {
            InitializeComponent();

            oTools = roTools;
            sProjectID = rsProjectID;
            sTask_ID = rsTask_ID;
            iReportType = riReportType;
            iTypeOfReport = riTypeOfReport;
            IsSingle = rIsSingle;


        }
        /// <summary>
        /// Reads the first selected node of xtlTask and passes its check state down to every
        /// descendant task through SelectAllChilTask. A checked node (ICHK 1) ticks its descendants
        /// and an unchecked one clears them; a parse failure or an empty selection is caught and
        /// logged.
        /// </summary>
        private void SelectTask()
        {

            int? liTaskID = null;
            string lsTaskID = string.Empty;

            bool lbSelect = true;

            try
            {

                if ((Convert.ToInt32(xtlTask.Selection[0]["ICHK"].ToString()) == 1))
                {
                   
                    liTaskID = Convert.ToInt32(xtlTask.Selection[0]["TASK_ID"].ToString());
                  
                    if (liTaskID != null)
                    {
                        lsTaskID = liTaskID.ToString();

                        SelectAllChilTask(ref lsTaskID, ref lbSelect);
                    }
                    
                    
                }
                else
                {
                  
                    liTaskID = Convert.ToInt32(xtlTask.Selection[0]["TASK_ID"].ToString());
                  
                    if (liTaskID != null)
                    {
                        // An unchecked parent clears its whole subtree, not just its direct
                        // children.
                        lbSelect = false;

                        lsTaskID = liTaskID.ToString();

                        SelectAllChilTask(ref lsTaskID, ref lbSelect);
                    }
                
                }
              



            }
            catch (Exception ex)
            {

                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");

            }
            finally
            { }


        }

        /// <summary>
        /// Builds the query for the current mode, loads it into oDsTasks, ticks the rows named in
        /// sTask_ID and then sets up the filter source, the shown-row list and the grid binding.
        /// Every query returns ICHK as 0 so the check editor, which maps 1 and 0 to checked and
        /// unchecked, starts cleared.
        /// </summary>
        private void FillTreeList()
        {
            string[] lsSQLInput = new string[1];

            string sErrMsg = string.Empty;

            DataRow[] drSingleDoc_Info = null;
            try
            {
                // Example: "12, 7,abc" becomes "12,7"; pieces that are not numbers are dropped.
                string sProjectIDs = ToIdList(sProjectID);

                // Task list with document description and sheet number taken from the first
                // DOC_INFO row matching the task's DOC_NO; the status CASE maps 0 to 3 to names
                // and anything else, including NULL, to COMPLETED.
                if (iReportType == 5)
                {
                    lsSQLInput[0] = "*,SELECT 0 as ICHK,OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,WD.TASK_ID, WD.TASK_NAME,WD.PARENT_ID,(SELECT TOP 1 DOC_DESCRIPTION FROM DOC_INFO WHERE WD.DOC_NO=DOC_NO)  AS DOC_DESCRIPTION,  (SELECT TOP 1 SHEET_NO FROM DOC_INFO WHERE WD.DOC_NO=DOC_NO)  AS SHEET_NO, (Case WD.STATUS when 0 then 'UNSCHEDULED'  when 1 then 'SCHEDULED' when 2 then 'WIP' when 3 then 'ISSUED' else 'COMPLETED' end) as STATUS_DESC,WD.TASK_CODE,WD.FORECAST_START_DATE,WD.FORECAST_FINISH_DATE,WD.GENO_KEY,WD.WF_TEAM_ID ,WD.DOC_NO   FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID WHERE OM.ORDER_ID in(" + sProjectIDs + ")";

                }
                else
                {
                    // Rooted at ORDER_MASTER with left joins, so projects without tasks still
                    // return a row. A task with no parent gets its ORDER_ID as PARENT_ID, which
                    // puts it under its project (a top-level task in project 12 gets PARENT_ID
                    // 12). IS_PROJECT is selected as 0 for every row.
                    if (iTypeOfReport == 0 || iTypeOfReport == 2)
                    {

                        lsSQLInput[0] = "*,SELECT 0 as IS_PROJECT, 0 as ICHK,OM.ORDER_ID,OM.ORDER_NO,DI.DOC_NO,DI.IDOC_ID,OM.ORDER_DESCRIPTION,WD.TASK_ID, WD.TASK_NAME,DI.SHEET_NO,DI.DOC_DESCRIPTION,Case  isnull(WD.PARENT_ID,-1) when -1  then  OM.ORDER_ID else WD.PARENT_ID end PARENT_ID, (Case WD.STATUS when 0 then 'UNSCHEDULED'  when 1 then 'SCHEDULED' when 2 then 'WIP' when 3 then 'ISSUED' else 'COMPLETED' end) as STATUS_DESC,WD.TASK_CODE,WD.FORECAST_START_DATE,WD.FORECAST_FINISH_DATE,WD.GENO_KEY,WD.WF_TEAM_ID FROM ORDER_MASTER OM LEFT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID LEFT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID  LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0 LEFT OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID WHERE OM.ORDER_ID in(" + sProjectIDs + ") order by OM.ORDER_ID";
                    }
                    else
                    {
                        // Time-sheet call with no project IDs: the query has no WHERE clause, so
                        // it returns tasks from every order.
                        if (bCalledFrom_TimeSht && sProjectID.Length == 0)
                        {
                            lsSQLInput[0] = "*,SELECT 0 as ICHK,OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,WD.TASK_ID, WD.TASK_NAME,WD.PARENT_ID,  (Case WD.STATUS when 0 then 'UNSCHEDULED'  when 1 then 'SCHEDULED' when 2 then 'WIP' when 3 then 'ISSUED' else 'COMPLETED' end) as STATUS_DESC,WD.TASK_CODE,WD.FORECAST_START_DATE,WD.FORECAST_FINISH_DATE,WD.GENO_KEY,WD.WF_TEAM_ID  FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID";
                        }
                        else
                        {
                            // Document mode: one row per task and document link, with IDOC_ID, the
                            // value this mode returns in sTaskID.
                            lsSQLInput[0] = "*,SELECT 0 as ICHK,OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,WD.TASK_ID,DI.SHEET_NO, WD.TASK_NAME,WD.PARENT_ID, DI.IDOC_ID,DI.DOC_NO,DI.DOC_DESCRIPTION ,DI.REV_NO_VALUE, (Case WD.STATUS when 0 then 'UNSCHEDULED'  when 1 then 'SCHEDULED' when 2 then 'WIP' when 3 then 'ISSUED' else 'COMPLETED' end) as STATUS_DESC,WD.TASK_CODE,WD.FORECAST_START_DATE,WD.FORECAST_FINISH_DATE,WD.GENO_KEY,WD.WF_TEAM_ID  FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0 right OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID WHERE OM.ORDER_ID in(" + sProjectIDs + ")";
                        }

                    }


                   
                }

                // A return below 1 counts as failure; the message placed in sErrMsg becomes the
                // exception, the catch logs it and the grid stays unbound.
                if (oTools.GetData(oTools.Native, lsSQLInput, ref oDsTasks, ref sErrMsg) < 1) throw new Exception(sErrMsg);

                if (oDsTasks != null && oDsTasks.Tables.Count > 0 && oDsTasks.Tables[0].Rows.Count > 0)
                {



                    if (!sTask_ID.Equals(string.Empty))
                    {
                    

                        // The same mode test as in SelectTaskID, so the preselected IDs are
                        // matched against the same column that will later be returned.
                        if ((iReportType == 5 || iTypeOfReport==0) || iTypeOfReport==2)
                        {
                            drSingleDoc_Info = oDsTasks.Tables[0].Select("TASK_ID IN (" + sTask_ID + ")");
                        }
                        else
                        {
                            drSingleDoc_Info = oDsTasks.Tables[0].Select("IDOC_ID IN (" + sTask_ID + ")");
                        }

                        if (drSingleDoc_Info.Length != 0)
                        {
                            foreach (DataRow drTemp in drSingleDoc_Info)
                            {
                                drTemp["ICHK"] = 1;
                            }
                        }

                        // Commits the preselection ticks so they are the baseline values before
                        // the copies below are taken.
                        oDsTasks.AcceptChanges();
                    }

                    // Each copy is taken after the ticks above, so the filter source starts with
                    // the preselection and the shown-row list covers all of its rows in order.
                    oDsTaskOiginal = oDsTasks.Copy();
                    drShownRows = oDsTaskOiginal.Tables[0].Rows.Cast<DataRow>().ToArray();
                    oDsTemp = oDsTasks.Copy();
                    gcTaskName.DataSource = oDsTasks.Tables[0].DefaultView;
                    gcTaskName.MainView = gvTaskName;



                }
              
               

            }
            catch (Exception ex)
            {

                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");

            }
            finally
            { }
        }

        /// <summary>
        /// Splits the input on commas, trims each piece and keeps only those that parse as a long,
        /// written back out with long.ToString (so "007" becomes "7"). Null or an input with no
        /// numbers gives an empty string.
        /// </summary>
        private static string ToIdList(string rsIDs)
        {
            List<string> lsIDs = new List<string>();

            foreach (string lsID in (rsIDs ?? string.Empty).Split(','))
            {
                long liID;
                if (long.TryParse(lsID.Trim(), out liID)) lsIDs.Add(liID.ToString());
            }

            return string.Join(",", lsIDs);
        }

        /// <summary>
        /// Collects the result into the public fields. Values are appended to whatever the fields
        /// already hold, and each entry ends with a comma that is trimmed at the end. bOk is
        /// cleared first and set again only if nothing throws.
        /// </summary>
        private void SelectTaskID()
        {

            try
            {
                
                    bOk = false;

                    if (bCalledFrom_TimeSht)
                    {
                        int iTaskID = -1;
                        DataRow[] drTaskName = null;

                        DataTable dtTemp = new DataTable();
                        if (oDsTasks != null && oDsTasks.Tables.Count > 0 && oDsTasks.Tables[0].Rows.Count > 0)
                        {
                            // With no focused row, GetFocusedDataRow gives null and the indexer
                            // throws; the catch logs it and bOk stays false.
                            int.TryParse(gvTaskName.GetFocusedDataRow()["TASK_ID"].ToString(), out iTaskID);

                            drTaskName = oDsTasks.Tables[0].Select("TASK_ID=" + iTaskID);

                            if (drTaskName != null && drTaskName.Length > 0)
                            {
                                dtTemp = drTaskName.CopyToDataTable();

                                oDsSearcnTask.Tables.Add(dtTemp);

                            }


                        }
                    }

                    else
                    {

                        // In single mode the loop runs once, reads the focused grid row and
                        // breaks, so the current row dr is not used; with no rows in the table,
                        // nothing is appended.
                        foreach (DataRow dr in oDsTasks.Tables[0].Rows)
                        {
                            if ((iReportType == 5 || iTypeOfReport==0) || iTypeOfReport==2)
                            {
                                if (IsSingle)
                                {
                                    sTaskID = sTaskID + gvTaskName.GetFocusedDataRow()["TASK_ID"].ToString() + ",";
                                    sTaskName = sTaskName + gvTaskName.GetFocusedDataRow()["TASK_NAME"].ToString() + ",";
                                    sDTaskName = sDTaskName + "'" + oTools.CompileSQL(gvTaskName.GetFocusedDataRow()["TASK_NAME"].ToString()) + "',";
                                    break;

                                }
                                else
                                {
                                    // Multi mode: every ticked row of the current working set is
                                    // appended, so ticked rows hidden by the active filter are not
                                    // included.
                                    if (Convert.ToInt32(dr["ICHK"]) == 1)
                                    {
                                        sTaskID = sTaskID + dr["TASK_ID"].ToString() + ",";
                                        sTaskName = sTaskName + dr["TASK_NAME"].ToString() + ",";
                                        sDTaskName = sDTaskName + "'" + oTools.CompileSQL(dr["TASK_NAME"].ToString()) + "',";
                                    }

                                }


                            }
                            else
                            {
                                if (IsSingle)
                                {
                                    sTaskID = sTaskID + gvTaskName.GetFocusedDataRow()["TASK_ID"].ToString() + ",";
                                    sTaskName = sTaskName + gvTaskName.GetFocusedDataRow()["TASK_NAME"].ToString() + ",";
                                    break;

                                }
                                else
                                {
                                    // Rows with no linked document have an empty IDOC_ID and are
                                    // skipped even when ticked, so the ID and name strings keep
                                    // the same number of entries.
                                    if (Convert.ToInt32(dr["ICHK"]) == 1 && dr["IDOC_ID"].ToString()!=string.Empty)
                                    {
                                        sTaskID = sTaskID + dr["IDOC_ID"].ToString() + ",";
                                        sTaskName = sTaskName + dr["TASK_NAME"].ToString() + ",";
                                    }

                                }


                            }



                        }


                        // Example: rows 4 and 9 ticked give "4,9," here, trimmed to "4,9".
                        if (!sTaskID.Equals(string.Empty))
                        {
                            sTaskID = sTaskID.Substring(0, sTaskID.Length - 1);
                        }
                        if (!sTaskName.Equals(string.Empty))
                        {
                            sTaskName = sTaskName.Substring(0, sTaskName.Length - 1);
                        }
                        // The Length check leaves a one-character value untouched; "'A','B',"
                        // becomes "'A','B'".
                        if(sDTaskName.Length >1)sDTaskName = sDTaskName.Substring(0, sDTaskName.Length - 1);


                        
                    }
                    bOk = true;
                

            }
            catch (Exception ex)
            {

                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");

            }
            finally
            { }


        }


        /// <summary>
        /// Rebuilds the working set from oDsTaskOiginal using a prefix match on task name and
        /// document number, plus a GENO_KEY equality test when a genealogy level is chosen. It
        /// first saves the current check marks into the original rows, so ticks survive each
        /// keystroke and button press. With no criteria at all, it restores a full copy and rebinds
        /// both the grid and xtlTask.
        /// </summary>
        private void FilterTask()
        {


            string sTskName = string.Empty;
            string sDocNo = string.Empty;

            // Copies ICHK back by position; this is valid only while the working table still holds
            // exactly the shown rows in the same order. Grid sorting or grouping does not reorder
            // DataTable.Rows, so they stay aligned.
            if (drShownRows != null && oDsTasks != null && oDsTasks.Tables.Count > 0 && oDsTasks.Tables[0].Rows.Count == drShownRows.Length)
            {
                for (int i = 0; i < drShownRows.Length; i++) drShownRows[i]["ICHK"] = oDsTasks.Tables[0].Rows[i]["ICHK"];
            }
            oDsTasks=new DataSet();
            string sFilter = string.Empty;
            DataRow[] drSearch = null;
            int? liGenoKey = null;

            try
            {

                sTskName = txtTskName.Text.ToString();
                sDocNo = txtDocNo.Text.ToString();

                // After btnDeselect clears the nodes, this test fails and the genealogy criterion
                // is dropped, even though xtlGenealogy.Tag still holds the old key.
                if (xtlGenealogy.Nodes.Count > 0)
                {

                    if (xtlGenealogy.Tag != null && !xtlGenealogy.Nodes[0].Tag.Equals(string.Empty))
                    {
                        liGenoKey = Convert.ToInt32(xtlGenealogy.Tag.ToString());
                    }
                }

                // Each text is passed through CompileSQL and then CompileValueFilter, and % is
                // appended, so it matches values starting with the typed text.
                if (!sTskName.Equals(string.Empty) && !sDocNo.Equals(string.Empty))
                {
                    sFilter = "TASK_NAME LIKE '" + oTools.CompileValueFilter(oTools.CompileSQL(sTskName.ToString())) + "%'AND DOC_NO LIKE  '" + oTools.CompileValueFilter(oTools.CompileSQL(sDocNo.ToString())) + "%'";
                }
                else if (!sTskName.Equals(string.Empty) && sDocNo.Equals(string.Empty))
                {
                    sFilter = "TASK_NAME LIKE '" + oTools.CompileValueFilter(oTools.CompileSQL(sTskName.ToString())) + "%'";
                }
                else if (sTskName.Equals(string.Empty) && !sDocNo.Equals(string.Empty))
                {
                    sFilter = " DOC_NO LIKE  '" + oTools.CompileValueFilter(oTools.CompileSQL(sDocNo.ToString())) + "%'";
                }
                // Example: name "Pump" and key 42 give TASK_NAME LIKE '<escaped Pump>%'AND
                // GENO_KEY=42; with no text, only GENO_KEY=42.
                if (liGenoKey != null)
                {
                    if (!sFilter.Equals(string.Empty))
                    {
                        sFilter = sFilter + "AND GENO_KEY=" + Convert.ToInt32(liGenoKey);

                    }
                    else
                    {
                        sFilter = sFilter + "GENO_KEY=" + Convert.ToInt32(liGenoKey);
                    }
                }


                if (!sFilter.Equals(string.Empty))
                {

                    if (oDsTaskOiginal != null && oDsTaskOiginal.Tables.Count > 0 && oDsTaskOiginal.Tables[0].Rows.Count > 0)
                    {
                        drSearch = oDsTaskOiginal.Tables[0].Select(sFilter);
                        // The shown-row list is updated before the merge, so it matches the order
                        // of the rows merged into the new working table.
                        drShownRows = drSearch;

                        if (drSearch.Length != 0)
                        {
                            // Merge creates the table in the empty DataSet and copies the rows
                            // into it, which is why edits to the working set have to be written
                            // back as above.
                            oDsTasks.Merge(drSearch);
                        }


                        if (oDsTasks != null && oDsTasks.Tables.Count > 0 && oDsTasks.Tables[0].Rows.Count > 0)
                        {

                            gcTaskName.DataSource = oDsTasks.Tables[0].DefaultView;
                            gcTaskName.MainView = gvTaskName;
                   
                        }
                        else
                        {
                            // With no matches, an empty clone keeps the column layout, so the grid
                            // shows no rows rather than the previous result.
                            oDsTasks = oDsTaskOiginal.Clone();
                            gcTaskName.DataSource = oDsTasks.Tables[0].DefaultView;
                            gcTaskName.MainView = gvTaskName;


                        }
                    }

                }
                else
                {
                    // With no criteria, the copy includes the ICHK values just written back, so
                    // every check made under earlier filters reappears.
                    if (oDsTaskOiginal != null && oDsTaskOiginal.Tables.Count > 0 && oDsTaskOiginal.Tables[0].Rows.Count > 0)
                    {
                        oDsTasks = oDsTaskOiginal.Copy();
                        drShownRows = oDsTaskOiginal.Tables[0].Rows.Cast<DataRow>().ToArray();
                        gcTaskName.DataSource = oDsTasks.Tables[0].DefaultView;
                        gcTaskName.MainView = gvTaskName;
                        xtlTask.DataSource = oDsTasks.Tables[0].DefaultView;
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
            finally
            { }
        }




        /// <summary>
        /// Asks CommomSearch for a document genealogy level. On success it shows the returned
        /// hierarchy in xtlGenealogy, keyed by GENO_KEY and PARENT_GENO_KEY. The chosen key goes
        /// into the tree's Tag for FilterTask, and the matching GENEALOGY_STRING goes on the first
        /// node, whose non-empty Tag FilterTask also requires.
        /// </summary>
        private void SelectTaskGenealogy()
        {

            string sErrMsg = "";
            string[] parametersName = new string[1];
              LevelManager.LevelTools oLevelTools = new LevelManager.LevelTools(ref oTools);

            try
            {
                int levelManagerKey = 0;
                DataTable geno = new DataTable();

                Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
                // Any return other than 1 leaves the tree and its tags as they were, so the
                // previous genealogy choice stays in effect.
                if (oSearch.Get_Genealogy(Shared.Enumerators.Objects.Document, ref levelManagerKey, ref geno, ref sErrMsg, false) == 1)
                {

                    //*** To build the Genealogy tree list using the required table this code is included
                    xtlGenealogy.KeyFieldName = "GENO_KEY";
                    xtlGenealogy.ParentFieldName = "PARENT_GENO_KEY";
                    xtlGenealogy.DataSource = geno.DefaultView;
                    if (xtlGenealogy.FocusedNode != null) xtlGenealogy.FocusedNode.ExpandAll();
                    //*** This value is used to filter the record based on the level selected from deepest level
                    xtlGenealogy.Tag = levelManagerKey;
                    // If no row has the returned key, indexing [0] throws and the message box
                    // below reports it.
                    xtlGenealogy.Nodes[0].Tag = geno.Select("GENO_KEY=" + levelManagerKey)[0]["GENEALOGY_STRING"].ToString();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

          









        }


        /// <summary>
        /// Walks the task tree one level at a time. It finds rows whose PARENT_ID is in the comma
        /// list, sets their ICHK and then calls itself with their TASK_IDs. Example: ticking 10,
        /// with children 11 and 12 and grandchild 13 under 12, visits "10", then "11,12", then
        /// "13", and stops when a level has no children.
        /// </summary>
        private void SelectAllChilTask(ref string rsTaskID,ref bool rbSelect)
        {


            string sParentTasKID = string.Empty;

            int iIsProject = -1;

            try
            {

              DataRow[] drParRow=  oDsTasks.Tables[0].Select("PARENT_ID IN (" + rsTaskID + ")");

                if (drParRow.Length != 0)
                {
                    foreach (DataRow dr in drParRow)
                    {
                        if (rbSelect)
                        {
                            dr["ICHK"] = 1;

                        }
                        else
                        {
                            dr["ICHK"] = 0; ;
                        }

                        // TryParse sets iIsProject on every row where the column exists, so a
                        // value of 1 does not carry over to the next row; project rows are always
                        // left unticked.
                        if (dr.Table.Columns.Contains("IS_PROJECT")) int.TryParse(dr["IS_PROJECT"].ToString(), out iIsProject);
                        if (iIsProject == 1)
                        {
                            dr["ICHK"] = 0;
                        }


                        sParentTasKID=sParentTasKID + dr["TASK_ID"].ToString()+ ",";
                    }

                    // Commits each level before descending, so a failure deeper down keeps the
                    // levels already set.
                    oDsTasks.AcceptChanges();

                    if (!sParentTasKID.Equals(string.Empty))
                    {
                        sParentTasKID = sParentTasKID.TrimEnd(',');
                        SelectAllChilTask(ref sParentTasKID,ref rbSelect);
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
            finally
            { }


        }

        /// <summary>
        /// Sets ICHK on every row of the working set from chkselectAll. Only the rows the current
        /// filter shows are affected; the next FilterTask copies these values back into the full
        /// set.
        /// </summary>
        private void SelectDeselectAll()
        {


            try
            {

                if (oDsTasks != null && oDsTasks.Tables.Count > 0 && oDsTasks.Tables[0].Rows.Count > 0)
                {

                    foreach (DataRow dr in oDsTasks.Tables[0].Rows)
                    {
                        if (chkselectAll.Checked)
                        {
                            dr["ICHK"] = 1;

                        }
                        else
                        {
                            dr["ICHK"] = 0; ;
                        }


                    }

                    oDsTasks.AcceptChanges();
                }



                
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            finally
            { }


        }
        
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Gathers the result and closes even when SelectTaskID fails, so the caller must check bOk
        /// instead of assuming a selection was made.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            try
            {

                SelectTaskID();

                this.Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnOK_Click", this.Name, "Reports");
                }
                catch { }

            }
        }

        /// <summary>
        /// Refilters on every keystroke; the document-number box does the same below.
        /// </summary>
        private void txtTskName_TextChanged(object sender, EventArgs e)
        {

            try
            {
                   FilterTask();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "txtTskName_TextChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        private void txtDocNo_TextChanged(object sender, EventArgs e)
        {

            try
            {
                FilterTask();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "txtDocNo_TextChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        private void btnTaskSearch_Click(object sender, EventArgs e)
        {


            try
            {
                FilterTask();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnTaskSearch_Click", this.Name, "Reports");
                }
                catch { }
            }

        }

        /// <summary>
        /// Lets the user pick a genealogy level, then refilters right away so the GENO_KEY
        /// criterion takes effect.
        /// </summary>
        private void btnTaskGeno_Click(object sender, EventArgs e)
        {
            try
            {
                SelectTaskGenealogy();

               FilterTask();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnTaskGeno_Click", this.Name, "Reports");
                }
                catch { }
            }

        }

        private void btnDeselect_Click(object sender, EventArgs e)
        {

            try
            {
                // Removing the nodes makes FilterTask drop the genealogy criterion on the refilter
                // below.
                xtlGenealogy.ClearNodes();

                 FilterTask();
                
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnDeselect_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// PostEditor writes the clicked value into the row's ICHK before AcceptChanges commits it.
        /// SelectTask then takes its parent and check state from the xtlTask selection, not from
        /// the grid row.
        /// </summary>
        private void repICHK_CheckStateChanged(object sender, EventArgs e)
        {

            try
            {

                gvTaskName.PostEditor();

                oDsTasks.AcceptChanges();

                SelectTask();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHK_CheckStateChanged", this.Name, "Reports");
                }
                catch { }
            }

        }


        /// <summary>
        /// Strips a fixed set of characters, punctuation included, not just those that paths
        /// forbid. Example: "Rev-A (2).pdf" becomes "RevA2pdf". A null input makes Replace throw
        /// inside the empty catch, so null is returned.
        /// </summary>
        public string RemoveIllegalCharacters_In_FileNames(string FileNameToBeCorrected)
        {
            try
            {

                FileNameToBeCorrected = FileNameToBeCorrected.Replace("/", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("\\", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace(":", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("*", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("?", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("\"", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("<", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace(">", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("|", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("^", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("(", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace(")", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("&", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("-", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("_", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("=", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("+", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("}", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("{", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("]", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("[", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace(",", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace(".", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace(";", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("'", "");
                FileNameToBeCorrected = FileNameToBeCorrected.Replace("%", "");
            }
            catch { }

            return FileNameToBeCorrected;
        }
        /// <summary>
        /// Same commit as the grid handler, but project rows (IS_PROJECT 1) end here without
        /// passing anything down; a table without IS_PROJECT makes the indexer throw, and the
        /// exception is logged.
        /// </summary>
        private void reICHK_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {

                xtlTask.PostEditor();

                oDsTasks.AcceptChanges();

                int lIsProject = -1;

                int.TryParse(xtlTask.Selection[0]["IS_PROJECT"].ToString(), out lIsProject);


                if (lIsProject == 1)
                {
                    return;
                }

                SelectTask();


            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "reICHK_CheckStateChanged", this.Name, "Reports");
                }
                catch { }
            }

        }

        /// <summary>
        /// Sets up the check column for the mode before loading, so in single mode the user never
        /// sees check boxes. Any failure here, including one from FillTreeList, is swallowed
        /// without logging.
        /// </summary>
        private void frmTaskName_Load(object sender, EventArgs e)
        {
            try
            {
                if (IsSingle)
                {
                    gcICHK.Visible = false;
                    chkselectAll.Visible = false;
                }
                else
                {
                    // Multi mode puts the check column first.
                    gcICHK.VisibleIndex = 0;
                    chkselectAll.Visible = true;
                }




                FillTreeList();
            }
            catch (Exception ex)
            { }
            finally
            { }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                SelectDeselectAll();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkSelectAll_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// The select-all box's handler: it ticks or clears every row the current filter shows.
        /// </summary>
        private void chkselectAll_CheckedChanged_1(object sender, EventArgs e)
        {
            try
            {

                SelectDeselectAll();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkselectAll_CheckedChanged_1", this.Name, "Reports");
                }
                catch { }
            }
        }

        private void repICHK_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void reICHK_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Cancels the edit on project rows so their check box cannot change in the tree; a missing
        /// selection or column throws and is ignored, which lets the edit go through.
        /// </summary>
        private void reICHK_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {

            try
            {

              
                    int lIsProject = -1;

                    int.TryParse(xtlTask.Selection[0]["IS_PROJECT"].ToString(), out lIsProject);


                    if (lIsProject == 1)
                    {
                        e.Cancel = true;

                        return;
                    }

              

            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Double-click acts as OK only in single mode; in multi mode it does nothing.
        /// </summary>
        private void gvTaskName_DoubleClick(object sender, EventArgs e)
        {
            if (IsSingle)
            {
                SelectTaskID();
                Close();
            }
        }
    }
}

/*
 * Builds a per-project document status report: ShowReports turns ticked areas, planning stages and
 * document and task genealogy nodes into one SQL query, then condenses its rows into one row per
 * genealogy, document genealogy and area, counting distinct tasks dated on or before a report
 * date. Load fills both trees through LevelsTaskDoc, the project search fills areas and stages
 * through FillAreaPlanTemp, and check handlers cascade ICHK flags down the trees. Three DataSets
 * hold this selection; toolbar buttons save it as an XML view and FillViews restores it.
 * iMappingFileID picks a results grid or an Excel template export.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Reports.CustomReports
{
    /// <summary>
    /// Summary description for frmDocumentStatusReport.
    /// </summary>
    public class frmDocumentStatusReport : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared helper used for every query (GetData), for passing values through CompileSQL and
        /// for error logging; it is set only by the constructor that takes it by ref, and the
        /// parameterless constructor leaves it null.
        /// </summary>
        private Shared.Tools oTools;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tslOpenView;
        private System.Windows.Forms.ToolStripButton tslView;
        private System.Windows.Forms.ToolStripButton tslShow;
        private System.Windows.Forms.ToolStripButton tslClear;
        private System.Windows.Forms.ToolStripButton tslClose;
        private System.Windows.Forms.TabControl TBMain;
        private System.Windows.Forms.TabPage tpProject;
        private System.Windows.Forms.CheckBox chkSelectAllPT;
        private System.Windows.Forms.CheckBox chkSelectAllArea;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraTreeList.TreeList xtlPlanTemplate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraTreeList.TreeList xtlArea;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private System.Windows.Forms.Button btnDeselectProject;
        private System.Windows.Forms.Button btnProjectSearch;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tpGenealogy;
        private DevExpress.XtraTreeList.TreeList xtlDocGeno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn17;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn18;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn19;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraTreeList.TreeList xtlTaskGenealogy;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repIchkDocGeno;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKTskGeno;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKPlanTemp;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKArea;
        private System.Windows.Forms.DateTimePicker dtpReportOn;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Working area and stage selection: table 0 holds ORDER_AREA rows and table 1 holds
        /// planning stage rows, each with an ICHK column that the lists edit and ShowReports reads.
        /// FillAreaPlanTemp fills it from the database and FillViews rebuilds it from a saved view.
        /// </summary>
        public DataSet oDsAreaTemplate = new DataSet();
        /// <summary>
        /// Task genealogy rows (OBJECT = 1) with their ICHK flags; bound to xtlTaskGenealogy,
        /// edited by the task check handler, and read by ShowReports to build the WD.GENO_KEY
        /// filter.
        /// </summary>
        DataSet oDsTaskLevels = new DataSet();
        /// <summary>
        /// Document genealogy rows (OBJECT = 0) with their ICHK flags; bound to xtlDocGeno and read
        /// by ShowReports to build the WD.DOC_GENO_KEY filter.
        /// </summary>
        DataSet oDsDocLevels = new DataSet();

        /// <summary>
        /// Save/open view dialog; both toolbar handlers create a new instance into this field and
        /// dispose it in their finally block.
        /// </summary>
        frmSaveTemplateView oSaveTmplt = null;
        /// <summary>
        /// Filled by the open-view dialog with tables TaskGen, DocGen, Area, PlanningTmplt and
        /// Extra. FillViews reads the first four by position as well as by name, so their order
        /// must match the order tslView_Click writes them in.
        /// </summary>
        public DataSet oDsView = new DataSet();
        /// <summary>
        /// Zero makes ShowReports open the results grid; any other value is used as the TEMPLATE_ID
        /// whose field mappings MappingToExecl writes into Excel. The open-view dialog sets it and
        /// ClearAll resets it to zero.
        /// </summary>
        public int iMappingFileID = 0;
        /// <summary>
        /// Passed by ref to LevelsTaskDoc to choose which genealogy tree to load: 1 loads the task
        /// tree, 0 the document tree.
        /// </summary>
        int? iObject = null;
        private System.ComponentModel.IContainer components = null;

        public frmDocumentStatusReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The helper reference is kept before the controls are built; the Load handler and every
        /// button handler depend on it.
        /// </summary>
        public frmDocumentStatusReport(ref Shared.Tools roTools)
        {
            oTools = roTools;
           
            InitializeComponent();
           
        }

        /// <summary>
        /// Lets the user pick an order through the common search, takes the first returned row as
        /// the project, and then loads that project's areas and stages. Failures are only logged,
        /// so the user sees no message here.
        /// </summary>
        private void btnProjectSearch_Click(object sender, System.EventArgs e)
        {
            DataSet oDs = new DataSet();
            string sErrMsg = string.Empty;
            Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
            try
            {
                bool bLowestLevelOnly = false;
                // Get_Order signals failure with a negative return and fills sErrMsg, which
                // becomes the exception text.
                if (oSearch.Get_Order(ref oDs, bLowestLevelOnly, ref sErrMsg, "",false) < 0)
                    throw (new Exception(sErrMsg));
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    txtProject.Text = oDs.Tables[0].Rows[0]["ORDER_NO"].ToString();
                    // The order id goes into Tag as an int; FillAreaPlanTemp and ShowReports read
                    // it back through ToString, so it must be stored before FillAreaPlanTemp runs.
                    txtProject.Tag = Convert.ToInt32(oDs.Tables[0].Rows[0]["ORDER_ID"].ToString());
                    FillAreaPlanTemp();
                }

            }
            catch (Exception _excep)
            {
                try
                {
                    oTools.ErrorLog(_excep.ToString(), _excep.Message, "", this.Name, "Reports");
                }
                catch { }
            }
            finally { }

        }

        /// <summary>
        /// Drops the chosen project: Text and Tag become empty strings, which FillAreaPlanTemp and
        /// ShowReports treat as no project, and the area and stage rows are removed.
        /// </summary>
        private void btnDeselectProject_Click(object sender, System.EventArgs e)
        {
            try
            {
                txtProject.Text = string.Empty;
                txtProject.Tag = string.Empty;
                if (oDsAreaTemplate !=null && oDsAreaTemplate.Tables.Count>0)
                {
                    // Only the rows are cleared, so the same tables and columns stay bound to both
                    // lists and the lists simply show nothing.
                    oDsAreaTemplate.Tables[0].Rows.Clear();
                    oDsAreaTemplate.Tables[1].Rows.Clear();
                }
                
                xtlPlanTemplate.Refresh();
                xtlArea.Refresh();
               
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                // Unlike most handlers in this form, a failure here is also shown to the user.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally { }
        }
        /// <summary>
        /// Wired to the project text box but has no body, so changing the text triggers nothing.
        /// </summary>
        private void txtProject_TextChanged(object sender, System.EventArgs e)
        {


        }

        /// <summary>
        /// Forwards the "select all" checkbox and the area list by ref to a new CustomReport
        /// helper, which applies the checkbox state to the list; errors are only logged.
        /// </summary>
        private void chkSelectAllArea_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Reports.CustomReport oCust = new CustomReport(ref oTools);
                oCust.setCheckForTreeList(ref chkSelectAllArea, ref xtlArea);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkSelectAllArea_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
            finally { }
        }

        /// <summary>
        /// Same forwarding as for areas, applied to the planning stage list.
        /// </summary>
        private void chkSelectAllPT_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Reports.CustomReport oCust = new CustomReport(ref oTools);
                oCust.setCheckForTreeList(ref chkSelectAllPT, ref xtlPlanTemplate);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkSelectAllPT_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
            finally { }
        }

        /// <summary>
        /// Wired to the tab control but empty, so switching tabs has no side effect.
        /// </summary>
        private void TBMain_SelectedIndexChanged(object sender, System.EventArgs e)
        {


        }

        /// <summary>
        /// Toggles the ICHK flag of the first selected task node by hand and then cascades it:
        /// ticking a node with LEVEL_NUMBER -1 ticks every row, ticking any other node ticks all
        /// its descendants, unticking clears all rows for a -1 node and then descendants in every
        /// case. Finally the tree is rebound so the new flags show.
        /// </summary>
        private void repICHKTskGeno_CheckStateChanged(object sender, System.EventArgs e)
        {
            int? iLevelNumber = null;
            int? iGenoKey = null;
            string sErr=string.Empty;
            string sDocGenoKey = string.Empty;
            bool bSelect = true;
            try
            {
                if (xtlTaskGenealogy.Selection.Count > 0)
                {
                    // The toggle is computed from the stored value: 0 becomes 1 and any other
                    // value becomes 0; EndCurrentEdit commits it to the bound row before the value
                    // is read back below.
                    xtlTaskGenealogy.Selection[0]["ICHK"] = (Convert.ToInt32(xtlTaskGenealogy.Selection[0]["ICHK"]) == 0) ? 1 : 0;
                    xtlTaskGenealogy.EndCurrentEdit();
                }
                // This reads the value just toggled, so the branch taken is the node's new state.
                if (Convert.ToInt32(xtlTaskGenealogy.Selection[0]["ICHK"].ToString()) == 1)
                {
                    iLevelNumber = Convert.ToInt32(xtlTaskGenealogy.Selection[0]["LEVEL_NUMBER"].ToString());
                    // Convert.ToInt32 never yields null, so the test comes down to LEVEL_NUMBER
                    // being -1, the case in which the whole table is ticked instead of a subtree.
                    if (iLevelNumber !=null && iLevelNumber ==-1)
                    {
                        foreach (DataRow oND in oDsTaskLevels.Tables[0].Rows)
                        {
                            oND["ICHK"] = 1;
                            oDsTaskLevels.AcceptChanges();
                        }
                    }
                    else
                    {
                        // The key is passed as a string because the cascade helpers splice it into
                        // an IN (...) row filter.
                        iGenoKey = Convert.ToInt32(xtlTaskGenealogy.Selection[0]["GENO_KEY"].ToString());
                        if (iGenoKey != null)
                        {
                            sDocGenoKey = iGenoKey.ToString() ;
                            // Walks down from the ticked node one level at a time and sets ICHK =
                            // 1 on every descendant.
                            SelectAllChildTSK(ref sDocGenoKey, ref oDsTaskLevels, ref bSelect, ref sErr);
                            
                        }
                        oDsTaskLevels.AcceptChanges();

                    }

                }
                else
                {
                    // Unticking path: a -1 node clears the whole table, and the descendant pass
                    // below still runs afterwards because it sits outside that if.
                    iLevelNumber = Convert.ToInt32(xtlTaskGenealogy.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (iLevelNumber != null && iLevelNumber == -1)
                    {
                        foreach (DataRow oND in oDsTaskLevels.Tables[0].Rows)
                        {
                            oND["ICHK"] = 0;
                            oDsTaskLevels.AcceptChanges();
                        }
                    }

                    iGenoKey = Convert.ToInt32(xtlTaskGenealogy.Selection[0]["GENO_KEY"].ToString());
                    if (iGenoKey != null)
                    {
                        sDocGenoKey = iGenoKey.ToString();
                        bSelect = false;
                        // SelectAllChild and SelectAllChildTSK have identical bodies, so clearing
                        // through either one changes oDsTaskLevels in the same way.
                        SelectAllChild(ref sDocGenoKey, ref oDsTaskLevels, ref bSelect, ref sErr);

                    }
                    oDsTaskLevels.AcceptChanges();
                }
                oDsTaskLevels.AcceptChanges();
                // Rebinding with the key and parent field names rebuilds the tree from the table's
                // default view, so the cascaded flags and the hierarchy are redrawn.
                xtlTaskGenealogy.KeyFieldName = "GENO_KEy";
                xtlTaskGenealogy.ParentFieldName = "PARENT_GENO_KEy";
                xtlTaskGenealogy.DataSource = oDsTaskLevels.Tables[0].DefaultView;
              
            }

            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }

            }
            finally { }
        }

        /// <summary>
        /// Document tree version of the task handler: the same toggle, the same LEVEL_NUMBER -1
        /// rule for the whole table and the same descendant cascade, applied to oDsDocLevels and
        /// xtlDocGeno.
        /// </summary>
        private void repIchkDocGeno_CheckStateChanged(object sender, System.EventArgs e)
        {
            int? iLevelNumber = null;
            int? iGenoKey = null;
            string sErr = string.Empty;
            string sDocGenoKey = string.Empty;
            bool bSelect = true;
            try
            {
                if (xtlDocGeno.Selection.Count > 0)
                {
                    // Flips 0 to 1 and any other value to 0, then commits the edit so the branch
                    // below sees the new value.
                    xtlDocGeno.Selection[0]["ICHK"] = (Convert.ToInt32(xtlDocGeno.Selection[0]["ICHK"]) == 0) ? 1 : 0;
                    xtlDocGeno.EndCurrentEdit();
                }
                if (Convert.ToInt32(xtlDocGeno.Selection[0]["ICHK"].ToString()) == 1)
                {
                    iLevelNumber = Convert.ToInt32(xtlDocGeno.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (iLevelNumber != null && iLevelNumber == -1)
                    {
                        foreach (DataRow oND in oDsDocLevels.Tables[0].Rows)
                        {
                            oND["ICHK"] = 1;
                            oDsDocLevels.AcceptChanges();
                        }
                    }
                    else
                    {
                        iGenoKey = Convert.ToInt32(xtlDocGeno.Selection[0]["GENO_KEY"].ToString());
                        if (iGenoKey != null)
                        {
                            sDocGenoKey = iGenoKey.ToString();
                            // Sets ICHK = 1 on every descendant of the ticked document node.
                            SelectAllChild(ref sDocGenoKey, ref oDsDocLevels, ref bSelect, ref sErr);

                        }
                        oDsDocLevels.AcceptChanges();

                    }

                }
                else
                {
                    iLevelNumber = Convert.ToInt32(xtlDocGeno.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (iLevelNumber != null && iLevelNumber == -1)
                    {
                        foreach (DataRow oND in oDsDocLevels.Tables[0].Rows)
                        {
                            oND["ICHK"] = 0;
                            oDsDocLevels.AcceptChanges();
                        }
                    }

                    // Runs for every untick, including after a -1 node has already cleared all
                    // rows.
                    iGenoKey = Convert.ToInt32(xtlDocGeno.Selection[0]["GENO_KEY"].ToString());
                    if (iGenoKey != null)
                    {
                        sDocGenoKey = iGenoKey.ToString();
                        bSelect = false;
                        SelectAllChild(ref sDocGenoKey, ref oDsDocLevels, ref bSelect, ref sErr);

                    }
                    oDsDocLevels.AcceptChanges();
                }
                oDsDocLevels.AcceptChanges();
                
                // Rebinding makes the tree show the cascaded flags.
                xtlDocGeno.KeyFieldName = "GENO_KEy";
                xtlDocGeno.ParentFieldName = "PARENT_GENO_KEy";
                xtlDocGeno.DataSource = oDsDocLevels.Tables[0].DefaultView;

            }

            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }

            }
            finally { }
        }

        /// <summary>
        /// Sets ICHK on every descendant of the nodes listed in sDocGeno, one generation per call:
        /// it selects rows whose PARENT_GENO_KEY is in the list, flags them by bSelect, joins their
        /// keys into a new list and recurses. Example: key 10 with children 11 and 12 gives
        /// "11,12", and the next call handles the grandchildren of both at once. Recursion ends
        /// only when a generation has no child rows.
        /// </summary>
        private int SelectAllChild(ref string sDocGeno, ref DataSet oDsDocLevels, ref bool bSelect, ref string rsErr)
        {
            string sParentDocGenoKey=string.Empty;
            string sErr=string.Empty;
            try
            {

                // sDocGeno must be a comma-separated list of numeric keys such as "11,12" for this
                // DataTable filter to parse.
                DataRow[] oRow = oDsDocLevels.Tables[0].Select("PARENT_GENO_KEY IN (" + sDocGeno + " )");

                if (oRow.Length != 0)
                {
                    foreach (DataRow oDr in oRow)
                    {
                        if (bSelect)
                        {
                            oDr["ICHK"] = 1;
                        }
                        else
                        {
                            oDr["ICHK"] = 0;

                        }
                        oDsDocLevels.AcceptChanges();
                        // Each child key is appended with a trailing comma through CompileSQL; the
                        // final comma is trimmed before the next call.
                        sParentDocGenoKey += oTools.CompileSQL(oDr["GENO_KEY"].ToString() + ",");
                    }
                    oDsDocLevels.AcceptChanges();
                    if (sParentDocGenoKey != string.Empty)
                    {
                        sParentDocGenoKey = sParentDocGenoKey.TrimEnd(',');
                        // The recursive call's return value and error text are not checked, so a
                        // failure deeper down is only logged.
                        SelectAllChild(ref sParentDocGenoKey, ref oDsDocLevels, ref bSelect, ref sErr);
                    }
                }
                // Returns 1 whether or not children were found; -1 only after a logged exception.
                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                return -1;
            }
            finally { }
        }

        /// <summary>
        /// Same generation-by-generation descendant walk as SelectAllChild, used by the task tree
        /// when ticking.
        /// </summary>
        private int SelectAllChildTSK(ref string sTaskGeno, ref DataSet oDsTaskLevels, ref bool bSelect, ref string rsErr)
        {
            string sParentDocGenoKey = string.Empty;
            string sErr = string.Empty;
            try
            {
                // sTaskGeno must be a comma-separated list of numeric keys for the IN filter.
                DataRow[] oRow = oDsTaskLevels.Tables[0].Select("PARENT_GENO_KEY IN (" + sTaskGeno + " )");
            
                if (oRow.Length != 0)
                {
                    foreach (DataRow oDr in oRow)
                    {
                        if (bSelect)
                        {
                            oDr["ICHK"] = 1;
                        }
                        else
                        {
                            oDr["ICHK"] = 0;

                        }
                        oDsTaskLevels.AcceptChanges();
                        // Keys collected here become the parent list for the next generation.
                        sParentDocGenoKey += oTools.CompileSQL(oDr["GENO_KEY"].ToString() + ",");
                    }
                    oDsTaskLevels.AcceptChanges();
                    if (sParentDocGenoKey != string.Empty)
                    {
                        sParentDocGenoKey = sParentDocGenoKey.TrimEnd(',');
                        SelectAllChildTSK(ref sParentDocGenoKey, ref oDsTaskLevels, ref bSelect, ref sErr);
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
                catch { }
                return -1;
            }
            finally { }
        }


        /// <summary>
        /// Loads one genealogy tree from GENEALOGY: Object 1 fills oDsTaskLevels and binds the task
        /// tree, Object 0 fills oDsDocLevels and binds the document tree, and any other value loads
        /// nothing but still returns 1. Every row starts with ICHK 0. Returns -1 after logging a
        /// failure; callers turn that into an exception.
        /// </summary>
        private int LevelsTaskDoc(ref string sErr, ref int? Object)
        {
           

            int iRetVal = -1;
            string[] SSQL = new string[1];
            
            try
            {
                if (Object==1)
                {
                    // LEVEL_NUMBER > -2 keeps the -1 rows, which the check handlers treat as "tick
                    // everything"; ordering by LEVEL_CODE sets the order rows are bound in.
                    SSQL[0] = "*, SELECT 0 as ICHK,GENO_KEY, PARENT_GENO_KEY, OBJECT, LEVEL_NUMBER, LEVEL_CODE,  LEVEL_DESCRIPTION\tFROM GENEALOGY \tWHERE OBJECT= " + Object.Value + " AND (LEVEL_NUMBER >-2)ORDER BY LEVEL_CODE";
                    if (oTools.GetData(oTools.Native, SSQL, ref oDsTaskLevels, ref sErr) == -1)
                        throw (new Exception(sErr));
                    // GENO_KEY becomes the primary key, so duplicate keys in the result would make
                    // this assignment throw.
                    if (oDsTaskLevels !=null || oDsTaskLevels.Tables.Count !=0)
                        oDsTaskLevels.Tables[0].PrimaryKey=new DataColumn[]{oDsTaskLevels.Tables[0].Columns["GENO_KEY"]};
                    xtlTaskGenealogy.KeyFieldName = "GENO_KEy";
                    xtlTaskGenealogy.ParentFieldName = "PARENT_GENO_KEy";
                    xtlTaskGenealogy.DataSource = oDsTaskLevels.Tables[0].DefaultView;

                }
                // A separate if rather than an else, so each call handles only the object value it
                // was given.
                if (Object == 0)
                {
                    SSQL[0] = "*, SELECT 0 as ICHK, GENO_KEY, PARENT_GENO_KEY, OBJECT, LEVEL_NUMBER, LEVEL_CODE,  LEVEL_DESCRIPTION\tFROM GENEALOGY \tWHERE OBJECT= " + Object.Value + " AND (LEVEL_NUMBER >-2)ORDER BY LEVEL_CODE";
                    if (oTools.GetData(oTools.Native, SSQL, ref oDsDocLevels, ref sErr) == -1)
                        throw (new Exception(sErr));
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
                catch { }
                return -1;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Loads the areas and planning stages of the project whose id is in txtProject.Tag, using
        /// one GetData call with two queries, then names the tables and binds both lists. Nothing
        /// happens when Tag is empty, and errors are only logged.
        /// </summary>
        private void FillAreaPlanTemp()
        {
            string[] SSQL = new string[2];
            int? lProjectID = null;
            string sErrMsg = string.Empty;
            
            try
            {
                if (!txtProject.Tag.ToString().Equals(string.Empty))
                {
                    // The Tag value goes through CompileSQL and then Convert.ToInt32; a
                    // non-numeric Tag throws here and ends in the catch.
                    lProjectID = Convert.ToInt32(oTools.CompileSQL(txtProject.Tag.ToString()));
                    if (lProjectID.HasValue)
                    {
                        // Every area row starts unticked (ICHK 0); AREACODE_ID becomes the list
                        // key.
                        SSQL[0] = "*,SELECT 0 AS ICHK,AREACODE_ID,ORDER_ID, AREA_CODE,AREA_DESCRIPTION FROM  ORDER_AREA WHERE ORDER_AREA.ORDER_ID =" + lProjectID.Value;
                        // Stage rows also start unticked and are ordered by SL_NO; the empty
                        // PLAN_DATE/COMP_DATE columns are returned as blank strings.
                        SSQL[1] = "*,SELECT 0 AS ICHK ,ORSM.ORDER_ID,STAGE_NAME,SL_NO,RULE_DESCRIPTION,ORM.ORDER_NO, '' as PLAN_DATE_TO,'' as PLAN_DATE_FROM,'' as COMP_DATE_TO,'' as COMP_DATE_FROM  FROM ORDER_RULE OWFT  INNER JOIN ORDER_RULE_SET_MSTR ORSM ON ORSM.RULE_SET_ID = OWFT.RULE_SET_ID  INNER JOIN ORDER_MASTER ORM ON ORM.ORDER_ID=ORSM.ORDER_ID WHERE PROJECT_ID=" + lProjectID.Value + " ORDER BY SL_NO";
                        if (oTools.GetData(oTools.Native, SSQL, ref oDsAreaTemplate, ref sErrMsg) < 0)
                            throw (new Exception(sErrMsg));

                        if (oDsAreaTemplate != null && oDsAreaTemplate.Tables.Count > 0)
                        {
                            // Table 0 is the area query and table 1 the stage query, matching the
                            // order of SSQL; ShowReports and tslView_Click rely on these
                            // positions.
                            oDsAreaTemplate.Tables[0].TableName = "Area";
                            oDsAreaTemplate.Tables[1].TableName = "PlanTemp";
                            xtlArea.DataSource = oDsAreaTemplate.Tables["Area"].DefaultView;
                            xtlArea.KeyFieldName = "AREACODE_Id";
                            xtlPlanTemplate.DataSource = oDsAreaTemplate.Tables["PlanTemp"].DefaultView;
                            // STAGE_NAME is the node key of the stage list, so each stage name
                            // identifies one node.
                            xtlPlanTemplate.KeyFieldName = "STAGE_NAMe";
                        }
                    }
                }
            }
            catch (Exception _excep)
            {
                try
                {
                    oTools.ErrorLog(_excep.ToString(), _excep.Message, "", this.Name, "Reports");
                }
                catch { }

            }
            finally { }

        }

        /// <summary>
        /// Produces the report. It builds the main query from project, area, stage and genealogy
        /// selections, spreads each document genealogy path into LEVEL_0_n columns, adds
        /// "(PLANNED)" and "(ACTUAL)" columns per stage, and collapses rows into one Final row per
        /// GENO_KEY, DOC_GENO_KEY and AREA_CODE. For each group it counts distinct TASK_IDs whose
        /// dates are on or before the report date, then hands the result to the grid or to Excel.
        /// Any exception is logged and shown.
        /// </summary>
        private void ShowReports()
        {
            string sErr = string.Empty;
            string[] SSQl = new string[1];
            string[] oStrQuery = new string[1];
            int? lProjectHeaderId = null;
            string sDocGenoKey = string.Empty;
           
            
            string sEquipGeno = string.Empty;
            string sAreaCodes = string.Empty;
            string sStages = string.Empty;
            string sStages1 = string.Empty;
            DataSet oDsLevel = new DataSet();
            DataSet oDsResult = new DataSet();
            DataSet oDsFinal = new DataSet();
            DataTable oDtMappubg = null;
            string sSkreenForTask = string.Empty;
            string sSkreenForDoc = string.Empty;
            
            DataRow[] oTaskRow = null;
            DataRow[] oDocRow = null;
            DataRow[] oSchStart = null;
            DataRow[] oSchFinish = null;
            DataRow[] oActStart=null;

            string sReportOn =string.Empty;
            string[] sStageName = new string[1];
            
            Workflow.cWorkFlow objCWorkFlow = new Workflow.cWorkFlow(ref oTools);
            try
            {
                // The report date is always taken from the picker's value, ticked or not, in a
                // fixed en-US "yyyy/MM/dd  hh:mm tt" form; it is embedded in the query and
                // compared in every row filter below.
                sReportOn = dtpReportOn.Value.ToString("yyyy/MM/dd  hh:mm tt", CultureInfo.CreateSpecificCulture("en-US"));
                // Level definitions for both objects; LEVEL_FIELD_NAME values become extra select
                // columns of the main query.
                SSQl[0] = "*,SELECT OBJECT,LEVEL_NUMBER,LEVEL_NAME,LEVEL_FIELD_NAME FROM LEVEL_MASTER WHERE OBJECT IN (1,0)AND LEVEL_NUMBER>-1";
                if (oTools.GetData(oTools.Native, SSQl, ref oDsLevel, ref sErr) < 0)
                    throw (new Exception(sErr));
                if (oDsLevel != null && oDsLevel.Tables.Count > 0 && oDsLevel.Tables[0].Rows.Count > 0)
                {
                    // Document levels are OBJECT 0 and task levels OBJECT 1, matching the two
                    // calls to LevelsTaskDoc.
                    oDocRow = oDsLevel.Tables[0].Select("OBJECT=0");
                    oTaskRow = oDsLevel.Tables[0].Select("OBJECT=1");


                }
                foreach (DataRow oDr in oDocRow)
                {
                    // Joins field names into a select list; for two doc levels A and B the loop
                    // gives "A,B," and the trim below makes it "A,B".
                    sSkreenForDoc = sSkreenForDoc + oTools.CompileSQL(oDr["LEVEL_FIELD_NAME"].ToString()) + ",";
                }
                foreach (DataRow oDr in oTaskRow)
                {
                    sSkreenForTask = sSkreenForTask + oTools.CompileSQL(oDr["LEVEL_FIELD_NAME"].ToString()) + ",";
                }
                if (!sSkreenForDoc.Equals(string.Empty))
                {
                    sSkreenForDoc = sSkreenForDoc.Substring(0, sSkreenForDoc.Length - 1);

                }

                if (!sSkreenForTask.Equals(string.Empty))
                {
                    sSkreenForTask = sSkreenForTask.Substring(0, sSkreenForTask.Length - 1);

                }
                // A project is required; without one the message is raised as an exception and
                // shown by the catch.
                if (txtProject.Text.ToString() == string.Empty)
                {
                    throw new Exception("\u00A0" + "Please select a project.");
                }
                if (txtProject.Tag != null && txtProject.Tag.ToString() != string.Empty)
                    lProjectHeaderId = Convert.ToInt32(oTools.CompileSQL(txtProject.Tag.ToString()));

                if (lProjectHeaderId.HasValue)
                {
                    // Main query: one row per task and linked document, with area, planning stage
                    // and genealogy path. CONVERT style 106 and back to DATETIME cut each date to
                    // its day, so time of day does not affect the comparisons below; the report
                    // date is added as a literal REPORT_AS_ON column.
                    oStrQuery[0]="*,SELECT OM.ORDER_NO,OM.ORDER_DESCRIPTION, WD.TASK_ID,WD.TASK_NAME, WD.GENO_KEY"
                    +",WD.DOC_GENO_KEY"
                    +",DI.IDOC_ID,DI.DOC_NO"
                    +",OAC.AREACODE_ID, OAC.AREA_CODE,OAC.AREA_DESCRIPTION"
                    +",VP.STAGE_NAME,VP.SL_NO, CONVERT(DATETIME,CONVERT(VARCHAR,VP.FORECAST_FINISH_DATE,106)) AS PLAN_DATE"
                    +",CONVERT(DATETIME,CONVERT(VARCHAR,VP.ACT_FINISH_DATE,106)) AS COMP_DATE,VP.STAGE_TYPE,VP.WF_TEAM_ID"
                    + ",GN.GENEALOGY_STRING as DOC_GENEALOGY_STRING"
                    +"," + sSkreenForDoc + "," + sSkreenForTask
                    + ",CONVERT(DATETIME,CONVERT(VARCHAR,WD.FORECAST_START_DATE,106)) AS FORECAST_START_DATE"
                    + ",CONVERT(DATETIME,CONVERT(VARCHAR,WD.FORECAST_FINISH_DATE,106)) AS FORECAST_FINISH_DATE" 
                        + ",CONVERT(DATETIME,CONVERT(VARCHAR,WD.ACT_START_DATE,106)) AS ACT_START_DATE,CONVERT(DATETIME,CONVERT(VARCHAR,WD.ACT_FINISH_DATE,106)) AS ACT_FINISH_DATE," +
                            "CONVERT(DATETIME,CONVERT(VARCHAR,DI.CREATED_ON,106)) AS CREATED_ON, N'" + sReportOn + "' AS REPORT_AS_ON " +
                            "FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0 LEFT OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID LEFT OUTER JOIN ORDER_AREA OAC ON OAC.AREACODE_ID=WD.AREACODE_ID LEFT OUTER JOIN vPlanningTemplate VP ON VP.TASK_ID=WD.TASK_ID LEFT OUTER JOIN GENEALOGY GN ON GN.GENO_KEY=WD.DOC_GENO_KEY  WHERE OM.ORDER_ID=" + lProjectHeaderId.Value ;
                }

                    // Area ticks are read from the list's nodes, so this reflects values posted by
                    // repICHKArea_CheckStateChanged.
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode treeNode in xtlArea.Nodes)
                    {
                        if (Convert.ToInt32(treeNode["ICHK"].ToString()) == 1)
                        {
                            sAreaCodes = sAreaCodes + oTools.CompileSQL(treeNode["AREACODE_ID"].ToString()) + ",";

                        }

                    }
                    // Stage filter: AcceptChanges commits pending edits first; if any stage is
                    // ticked only ticked stages are used, otherwise every stage row is used, so no
                    // ticks means all stages. sStages is quoted for SQL and sStages1 is bare for
                    // column names; ticking A and B gives "'A','B'" and "A,B".
                    if (oDsAreaTemplate != null && oDsAreaTemplate.Tables.Count > 1)
                    {
                        oDsAreaTemplate.AcceptChanges ();
                        DataRow[] oPlanRow = oDsAreaTemplate.Tables[1].Select("ICHK=1");
                        if (oPlanRow.Length != 0)
                        {
                            foreach (DataRow oDr in oDsAreaTemplate.Tables[1].Rows)
                            {
                                if (Convert.ToInt32  (oDr["ICHK"].ToString()) ==1)
                                {
                                    sStages = sStages + "'" +oTools.CompileSQL(oDr["STAGE_NAME"].ToString()) + "',";
                                    sStages1 = sStages1 + oTools.CompileSQL(oDr["STAGE_NAME"].ToString()) + ",";
                                }
                            }
                        }
                        else
                        {
                            foreach (DataRow oDr in oDsAreaTemplate.Tables[1].Rows)
                            {
                                  sStages = sStages + "'" +oTools.CompileSQL(oDr["STAGE_NAME"].ToString()) + "',";
                                  sStages1 = sStages1 + oTools.CompileSQL(oDr["STAGE_NAME"].ToString()) + ",";      
                            }
                        }
                    }
                    // Ticked document genealogy keys; when none are ticked no DOC_GENO_KEY filter
                    // is added, so all documents are reported.
                    foreach (DataRow oDr in oDsDocLevels.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(oDr["ICHK"].ToString()) == 1)
                        {
                            sDocGenoKey = sDocGenoKey + oTools.CompileSQL(oDr["GENO_KEY"].ToString()) + ",";
                        }
                    }

                    // Ticked task genealogy keys, handled the same way for WD.GENO_KEY.
                    foreach (DataRow oDr in oDsTaskLevels.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(oDr["ICHK"].ToString()) == 1)
                        {
                            sEquipGeno = sEquipGeno + oTools.CompileSQL(oDr["GENO_KEY"].ToString()) + ",";
                        }
                    }

                    // Each filter is appended only when its list is non-empty, after dropping the
                    // trailing comma.
                    if (!sAreaCodes.Equals(string.Empty))
                    {
                        sAreaCodes = sAreaCodes.Substring(0, sAreaCodes.Length - 1);
                        oStrQuery[0] = oStrQuery[0] + " AND OAC.AREACODE_ID in (" + sAreaCodes + ")";


                    }

                    if (!sStages.Equals(string.Empty))
                    {
                        sStages = sStages.Substring(0, sStages.Length - 1);
                        sStages1 = sStages1.Substring(0, sStages1.Length - 1);
                        oStrQuery[0] = oStrQuery[0] + " AND VP.STAGE_NAME in (" + sStages + ")";
                        

                    }
                    if (!sDocGenoKey.Equals(string.Empty))
                    {
                        sDocGenoKey = sDocGenoKey.Substring(0, sDocGenoKey.Length - 1);
                        oStrQuery[0] = oStrQuery[0] + " AND WD.DOC_GENO_KEY in (" + sDocGenoKey + ")";

                    }

                    if (!sEquipGeno.Equals(string.Empty))
                    {
                        sEquipGeno = sEquipGeno.Substring(0, sEquipGeno.Length - 1);

                        oStrQuery[0] = oStrQuery[0] + "AND WD.GENO_KEY in (" + sEquipGeno + ")";
                    }
                    // One query yields all detail rows; a negative return aborts with the helper's
                    // error text.
                    if (oTools.GetData(oTools.Native, oStrQuery, ref oDsResult, ref sErr) < 0)
                        throw (new Exception(sErr));
                    if (oDsResult != null && oDsResult.Tables.Count > 0 && oDsResult.Tables[0].Rows.Count > 0)
                    {
                        string sGenealogyDoc = string.Empty;
                        string[] arrDoc = null;
                        int iLength = -1;
                        string[] seperator = { ">" };
                        // Splits each document genealogy string on ">" after removing hyphens and
                        // stores the parts after the first in LEVEL_0_0, LEVEL_0_1 and so on.
                        // Example: "X>Y>Z" gives LEVEL_0_0 = "Y" and LEVEL_0_1 = "Z". Missing
                        // columns are added as strings, and a cell that already holds a value from
                        // the query is left as it is.
                        foreach (DataRow oDr in oDsResult.Tables[0].Rows)
                        {
                            
                             if (!oDr["DOC_GENEALOGY_STRING"].ToString().Equals(string.Empty) && !(oDr["DOC_GENEALOGY_STRING"] == DBNull.Value))
                             {
                                    sGenealogyDoc = oDr["DOC_GENEALOGY_STRING"].ToString();
                                    sGenealogyDoc = sGenealogyDoc.Replace("-", "");
                                    arrDoc = sGenealogyDoc.Split(seperator, StringSplitOptions.None);
                              if ( sSkreenForDoc != null)
                              {
                                        if (arrDoc.Length != 0)
                                        {

                                            iLength = arrDoc.Length;
                                            for (int i = 1; i < iLength; i++)
                                            {

                                             if (!oDsResult.Tables[0].Columns.Contains("LEVEL_0_" + (i-1)))
                                             {
                                                      oDsResult.Tables[0].Columns.Add(new DataColumn("LEVEL_0_" + (i-1), typeof(string)));
                                             }

                                             if (oDr["LEVEL_0_" + (i-1)].ToString().Equals(string.Empty))
                                             {
                                                 oDr["LEVEL_0_" + (i-1)] = (oTools.CompileSQL(arrDoc[i].ToString()));
                                             }
                                            }
                                            oDsResult.AcceptChanges();
                                        }
                                   
                              }
                             }
                            
                        }
                        oDsResult.AcceptChanges();


                        
                    }
                    
                   // Adds a "<stage>(PLANNED)" and "<stage>(ACTUAL)" column for each stage in
                   // sStages1 unless a column named exactly like the stage already exists, and
                   // records the added names in sStageName for the results grid.
                   if(oDsResult !=null && oDsResult.Tables.Count>0 && oDsResult.Tables[0].Rows.Count>0)
                    {
                        string sColumnNameCheckPln = string.Empty;
                        string[] arrSum = sStages1.Split(',');
                        
                        for (int icol = 0; icol < arrSum.Length; icol++)
                        {
                           
                             if (!oDsResult.Tables[0].Columns.Contains(arrSum[icol].ToString()))
                             {
                                 if (!oDsResult.Tables[0].Columns.Contains(arrSum[icol].ToString() + "(PLANNED)"))
                                 {
                                     oDsResult.Tables[0].Columns.Add(new DataColumn(arrSum[icol].ToString() + "(PLANNED)", typeof(string)));
                                     sColumnNameCheckPln = sColumnNameCheckPln + oTools.CompileSQL(arrSum[icol].ToString()) + "(PLANNED),";
                                 }
                                 if (!oDsResult.Tables[0].Columns.Contains(arrSum[icol].ToString() + "(ACTUAL)"))
                                 {
                                            oDsResult.Tables[0].Columns.Add(new DataColumn(arrSum[icol].ToString() + "(ACTUAL)", typeof(string)));
                                            sColumnNameCheckPln = sColumnNameCheckPln + oTools.CompileSQL(arrSum[icol].ToString()) + "(ACTUAL),";
                                 }
                                 
                             }
                             oDsResult.AcceptChanges();
                        }

                       
                        oDsResult.AcceptChanges();
                        if (!sColumnNameCheckPln.Equals(string.Empty))
                        {
                            sColumnNameCheckPln = sColumnNameCheckPln.Substring(0, sColumnNameCheckPln.Length - 1);
                        

                        }
                        sStageName = sColumnNameCheckPln.Split(',');

                        // Final gets every result column as a string plus TOTAL_DOCS (string) and
                        // five integer counters, one per date column counted below.
                        if (!oDsFinal.Tables.Contains("Final"))
                        {
                            oDsFinal.Tables.Add("Final");
                        }
                        foreach (DataColumn dc  in oDsResult.Tables[0].Columns)
                        {
                            if (!oDsFinal.Tables["Final"].Columns.Contains(dc.ColumnName.ToString()))
                            {
                                oDsFinal.Tables["Final"].Columns.Add(new DataColumn(dc.ColumnName.ToString(), typeof(string)));
                            }
                        }
                        oDsFinal.AcceptChanges();
                        if (!oDsFinal.Tables["Final"].Columns.Contains("TOTAL_DOCS"))

                        {

                            oDsFinal.Tables["Final"].Columns.Add(new DataColumn("TOTAL_DOCS", typeof(string)));
                            oDsFinal.Tables["Final"].Columns.Add(new DataColumn("TOTAL_DOCS_SCH_START_DATE", typeof(int)));
                            oDsFinal.Tables["Final"].Columns.Add(new DataColumn("TOTAL_DOCS_SCH_FINISH_DATE", typeof(int)));
                            oDsFinal.Tables["Final"].Columns.Add(new DataColumn("TOTAL_DOCS_ACT_START_DATE", typeof(int)));
                            oDsFinal.Tables["Final"].Columns.Add(new DataColumn("TOTAL_DOCS_ACT_FINISH_DATE", typeof(int)));
                            oDsFinal.Tables["Final"].Columns.Add(new DataColumn("TOTAL_DOCS_DOC_CREATED_ON", typeof(int)));
                        }
                        oDsFinal.AcceptChanges();

                        // Sorting puts rows of one GENO_KEY/DOC_GENO_KEY/AREA_CODE group next to
                        // each other, ordered by TASK_ID inside it; oResult is a copy in that
                        // order.
                        oDsResult.Tables[0].DefaultView.Sort = "GENO_KEY,DOC_GENO_KEY,AREA_CODE,TASK_ID";
                        DataTable oResult = oDsResult.Tables[0].DefaultView.ToTable();
                        string sIDocId = string.Empty;
                        string sGenoKey = string.Empty;
                        string sDocGenoKey1 = string.Empty;
                        string sAreaCode = string.Empty;
                        string[] arrStage = sStages1.Split(',');
                        string sFilerThis=string.Empty;
                        string sFilterThisTaskDoc = string.Empty;
                     
                        DataTable oDtFinalResult=null;
                        DataRow[] oThis = null;
                        DataRow[] oGetTasksSch = null;
                        DataTable oDtTasksSch = null;
                        int iTask = -1;
                        int iUniqueTasks = 0;

                        // Walks the sorted rows and handles each group once, on its first row.
                        // Example: rows (G1,D1,A), (G1,D1,A), (G1,D2,A) start groups at the first
                        // and third row, so Final gets two rows.
                        foreach (DataRow oDr in oResult.Rows)
                        {
                            if ((sGenoKey != oDr["GENO_KEY"].ToString() || sDocGenoKey1 != oDr["DOC_GENO_KEY"].ToString()) || sAreaCode != oDr["AREA_CODE"].ToString())
                            {

                             
                                sGenoKey = oDr["GENO_KEY"].ToString();
                                sDocGenoKey1 = oDr["DOC_GENO_KEY"].ToString();
                                sAreaCode = oDr["AREA_CODE"].ToString();

                                    // The group's first row is copied into Final and serves as
                                    // that group's report row; later rows of the group only feed
                                    // the counts.
                                    oDsFinal.Tables[0].ImportRow(oDr);
                                    oDsFinal.AcceptChanges();
                                 
                                
                                  // Two filters are built per count: sFilerThis picks this group's
                                  // detail rows, sFilterThisTaskDoc finds the group's Final row.
                                  // Empty DOC_GENO_KEY or AREA_CODE values, which is how DBNull
                                  // prints, become IS NULL tests.
                                  sFilerThis = "GENO_KEY=" + oDr["GENO_KEY"].ToString() + "";
                                  sFilterThisTaskDoc = "GENO_KEY=" + oDr["GENO_KEY"].ToString() + "";
                                  if (oDr["DOC_GENO_KEY"].ToString() != string.Empty)
                                  {
                                      sFilerThis = sFilerThis + " AND DOC_GENO_KEY= N'" + oDr["DOC_GENO_KEY"].ToString() + "'";
                                      sFilterThisTaskDoc = sFilterThisTaskDoc + " AND DOC_GENO_KEY =  N'" + Convert.ToInt32(oDr["DOC_GENO_KEY"].ToString()) + "'";
                                  }
                                  else
                                  {
                                      sFilerThis = sFilerThis + " AND ( DOC_GENO_KEY IS NULL)";
                                      sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( DOC_GENO_KEY IS NULL)";
                                  }
                                  if (oDr["AREA_CODE"].ToString() != string.Empty)
                                  {
                                      sFilerThis = sFilerThis + " AND AREA_CODE= '" + oDr["AREA_CODE"].ToString() + "'";
                                      sFilterThisTaskDoc = sFilterThisTaskDoc + " AND AREA_CODE= '" + oDr["AREA_CODE"].ToString() + "'";

                                  }
                                  else
                                  {
                                      sFilerThis = sFilerThis + " AND ( AREA_CODE IS NULL)";
                                      sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( AREA_CODE IS NULL)";
                                  }

                                // Adds the date limit, so only rows whose FORECAST_START_DATE is
                                // on or before the report date remain; rows with no date do not
                                // pass.
                                sFilerThis = sFilerThis + " AND FORECAST_START_DATE<= '" + sReportOn.ToString() + "'";
                                oThis = oDsFinal.Tables[0].Select(sFilterThisTaskDoc);
                                // Filtering oResult's default view leaves oResult.Rows, which the
                                // outer loop walks, untouched.
                                oResult.DefaultView.RowFilter = sFilerThis;
                                oDtTasksSch = oResult.DefaultView.ToTable();

                                iTask = 0;
                                iUniqueTasks = 0;
                                // Counts distinct tasks by counting changes in TASK_ID; the
                                // filtered copy keeps the TASK_ID order, so ids 7, 7, 9 give 2.
                                // Rows with no TASK_ID are skipped.
                                foreach (DataRow dr in oDtTasksSch.Rows)
                                {
                                    if (dr["TASK_ID"].ToString() != string.Empty)
                                    {
                                        if (iTask != Convert.ToInt32(dr["TASK_ID"].ToString()))
                                        {
                                            iTask = Convert.ToInt32(dr["TASK_ID"].ToString());
                                            iUniqueTasks = iUniqueTasks + 1;
                                        }
                                    }
                                }
                                if (oThis.Length != 0)
                                {
                                    // The forecast start count also serves as TOTAL_DOCS.
                                    oThis[0]["TOTAL_DOCS_SCH_START_DATE"] = iUniqueTasks;
                                    oThis[0]["TOTAL_DOCS"] = iUniqueTasks;
                                }
                                oDsFinal.AcceptChanges();


                                // Same group filter again, this time limited by
                                // FORECAST_FINISH_DATE.
                                sFilerThis = "GENO_KEY=" + oDr["GENO_KEY"].ToString() + "";
                                sFilterThisTaskDoc = "GENO_KEY=" + oDr["GENO_KEY"].ToString() + "";
                                if (oDr["DOC_GENO_KEY"].ToString() != string.Empty)
                                {
                                    sFilerThis = sFilerThis + " AND DOC_GENO_KEY= N'" + oDr["DOC_GENO_KEY"].ToString() + "'";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND DOC_GENO_KEY =  N'" + Convert.ToInt32(oDr["DOC_GENO_KEY"].ToString()) + "'";
                                }
                                else
                                {
                                    sFilerThis = sFilerThis + " AND ( DOC_GENO_KEY IS NULL)";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( DOC_GENO_KEY IS NULL)";
                                }
                                if (oDr["AREA_CODE"].ToString() != string.Empty)
                                {
                                    sFilerThis = sFilerThis + " AND AREA_CODE= '" + oDr["AREA_CODE"].ToString() + "'";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND AREA_CODE= '" + oDr["AREA_CODE"].ToString() + "'";

                                }
                                else
                                {
                                    sFilerThis = sFilerThis + " AND ( AREA_CODE IS NULL)";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( AREA_CODE IS NULL)";
                                }

                                sFilerThis = sFilerThis + " AND FORECAST_FINISH_DATE<= '" + sReportOn.ToString() + "'";
                                oThis = oDsFinal.Tables[0].Select(sFilterThisTaskDoc);
                                oResult.DefaultView.RowFilter = sFilerThis;
                                oDtTasksSch = oResult.DefaultView.ToTable();

                                iTask = 0;
                                iUniqueTasks = 0;
                                foreach (DataRow dr in oDtTasksSch.Rows)
                                {
                                    if (dr["TASK_ID"].ToString() != string.Empty)
                                    {
                                        if (iTask != Convert.ToInt32(dr["TASK_ID"].ToString()))
                                        {
                                            iTask = Convert.ToInt32(dr["TASK_ID"].ToString());
                                            iUniqueTasks = iUniqueTasks + 1;
                                        }
                                    }
                                }
                                if (oThis.Length != 0)
                                    oThis[0]["TOTAL_DOCS_SCH_FINISH_DATE"] = iUniqueTasks;
                                oDsFinal.AcceptChanges();

                              

                                // Same group filter, limited by ACT_START_DATE.
                                sFilerThis = "GENO_KEY=" + oDr["GENO_KEY"].ToString() + "";
                                sFilterThisTaskDoc = "GENO_KEY=" + oDr["GENO_KEY"].ToString() + "";
                                if (oDr["DOC_GENO_KEY"].ToString() != string.Empty)
                                {
                                    sFilerThis = sFilerThis + " AND DOC_GENO_KEY= N'" + oDr["DOC_GENO_KEY"].ToString() + "'";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND DOC_GENO_KEY =  N'" + Convert.ToInt32(oDr["DOC_GENO_KEY"].ToString()) + "'";
                                }
                                else
                                {
                                    sFilerThis = sFilerThis + " AND ( DOC_GENO_KEY IS NULL)";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( DOC_GENO_KEY IS NULL)";
                                }
                                if (oDr["AREA_CODE"].ToString() != string.Empty)
                                {
                                    sFilerThis = sFilerThis + " AND AREA_CODE= '" + oDr["AREA_CODE"].ToString() + "'";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND AREA_CODE= '" + oDr["AREA_CODE"].ToString() + "'";

                                }
                                else
                                {
                                    sFilerThis = sFilerThis + " AND ( AREA_CODE IS NULL)";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( AREA_CODE IS NULL)";
                                }
                                
                                sFilerThis = sFilerThis + " AND ACT_START_DATE<= '" + sReportOn.ToString() + "'";
                                oThis = oDsFinal.Tables[0].Select(sFilterThisTaskDoc);
                                oResult.DefaultView.RowFilter = sFilerThis;
                                oDtTasksSch = oResult.DefaultView.ToTable();

                                iTask = 0;
                                iUniqueTasks = 0;
                                foreach (DataRow dr in oDtTasksSch.Rows)
                                {
                                    if (dr["TASK_ID"].ToString() != string.Empty)
                                    {
                                        if (iTask != Convert.ToInt32(dr["TASK_ID"].ToString()))
                                        {
                                            iTask = Convert.ToInt32(dr["TASK_ID"].ToString());
                                            iUniqueTasks = iUniqueTasks + 1;
                                        }
                                    }
                                }
                                if (oThis.Length != 0)
                                    oThis[0]["TOTAL_DOCS_ACT_START_DATE"] = iUniqueTasks;
                                oDsFinal.AcceptChanges();




                                // Same group filter, limited by ACT_FINISH_DATE.
                                sFilerThis = "GENO_KEY=" + oDr["GENO_KEY"].ToString() + "";
                                sFilterThisTaskDoc = "GENO_KEY=" + oDr["GENO_KEY"].ToString() + "";
                                if (oDr["DOC_GENO_KEY"].ToString() != string.Empty)
                                {
                                    sFilerThis = sFilerThis + " AND DOC_GENO_KEY= N'" + oDr["DOC_GENO_KEY"].ToString() + "'";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND DOC_GENO_KEY =  N'" + Convert.ToInt32(oDr["DOC_GENO_KEY"].ToString()) + "'";
                                }
                                else
                                {
                                    sFilerThis = sFilerThis + " AND ( DOC_GENO_KEY IS NULL)";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( DOC_GENO_KEY IS NULL)";
                                }
                                if (oDr["AREA_CODE"].ToString() != string.Empty)
                                {
                                    sFilerThis = sFilerThis + " AND AREA_CODE= '" + oDr["AREA_CODE"].ToString() + "'";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND AREA_CODE= '" + oDr["AREA_CODE"].ToString() + "'";

                                }
                                else
                                {
                                    sFilerThis = sFilerThis + " AND ( AREA_CODE IS NULL)";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( AREA_CODE IS NULL)";
                                }
                               
                                sFilerThis = sFilerThis + " AND ACT_FINISH_DATE<= '" + sReportOn.ToString() + "'";
                                oThis = oDsFinal.Tables[0].Select(sFilterThisTaskDoc);
                                oResult.DefaultView.RowFilter = sFilerThis;
                                oDtTasksSch = oResult.DefaultView.ToTable();

                                iTask = 0;
                                iUniqueTasks = 0;
                                foreach (DataRow dr in oDtTasksSch.Rows)
                                {
                                    if (dr["TASK_ID"].ToString() != string.Empty)
                                    {
                                        if (iTask != Convert.ToInt32(dr["TASK_ID"].ToString()))
                                        {
                                            iTask = Convert.ToInt32(dr["TASK_ID"].ToString());
                                            iUniqueTasks = iUniqueTasks + 1;
                                        }
                                    }
                                }
                                if (oThis.Length != 0)
                                    oThis[0]["TOTAL_DOCS_ACT_FINISH_DATE"] = iUniqueTasks;
                                oDsFinal.AcceptChanges();


                                // Same group filter, limited by the document's CREATED_ON.
                                sFilerThis = "GENO_KEY=" + oDr["GENO_KEY"].ToString() + "";
                                sFilterThisTaskDoc = "GENO_KEY=" + oDr["GENO_KEY"].ToString() + "";
                                if (oDr["DOC_GENO_KEY"].ToString() != string.Empty)
                                {
                                    sFilerThis = sFilerThis + " AND DOC_GENO_KEY= N'" + oDr["DOC_GENO_KEY"].ToString() + "'";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND DOC_GENO_KEY =  N'" + Convert.ToInt32(oDr["DOC_GENO_KEY"].ToString()) + "'";
                                }
                                else
                                {
                                    sFilerThis = sFilerThis + " AND ( DOC_GENO_KEY IS NULL)";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( DOC_GENO_KEY IS NULL)";
                                }
                                if (oDr["AREA_CODE"].ToString() != string.Empty)
                                {
                                    sFilerThis = sFilerThis + " AND AREA_CODE= '" + oDr["AREA_CODE"].ToString() + "'";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND AREA_CODE= '" + oDr["AREA_CODE"].ToString() + "'";

                                }
                                else
                                {
                                    sFilerThis = sFilerThis + " AND ( AREA_CODE IS NULL)";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( AREA_CODE IS NULL)";
                                }
                                
                                sFilerThis = sFilerThis + " AND CREATED_ON<= '" + sReportOn.ToString() + "'";
                                oThis = oDsFinal.Tables[0].Select(sFilterThisTaskDoc);
                                oResult.DefaultView.RowFilter = sFilerThis;
                                oDtTasksSch = oResult.DefaultView.ToTable();

                                iTask = 0;
                                iUniqueTasks = 0;
                                foreach (DataRow dr in oDtTasksSch.Rows)
                                {
                                    if (dr["TASK_ID"].ToString() != string.Empty)
                                    {
                                        if (iTask != Convert.ToInt32(dr["TASK_ID"].ToString()))
                                        {
                                            iTask = Convert.ToInt32(dr["TASK_ID"].ToString());
                                            iUniqueTasks = iUniqueTasks + 1;
                                        }
                                    }
                                }
                                if (oThis.Length != 0)
                                    oThis[0]["TOTAL_DOCS_DOC_CREATED_ON"] = iUniqueTasks;
                                oDsFinal.AcceptChanges();
                            }
                        }
                        oDsFinal.AcceptChanges();

                        // Iterates over a copy of Final while the counts are written into the
                        // original through oThis.
                        DataSet oDsMapppingSum= oDsFinal.Copy ();
                        int iStage = 0;
                        DataSet oDsWF = null;
                        DataTable oDtWF = null;

                        
                        foreach(DataRow odr in oDsMapppingSum.Tables[0].Rows)
                        {
                            
                            // Planned count per stage: rows of this group for the stage with
                            // PLAN_DATE on or before the report date. If the first match has an
                            // SL_NO above zero, only matches with that SL_NO are kept. Example:
                            // SL_NO 2, 2, 3 with tasks 5, 6, 5 keeps the two SL_NO 2 rows, so the
                            // count is 2. The distinct task count goes into "<stage>(PLANNED)",
                            // zero included.
                            for (int ia = 0; ia < arrStage.Length; ia++)
                            {

                                sFilerThis = "GENO_KEY=" + odr["GENO_KEY"].ToString() + "";
                                sFilterThisTaskDoc = "GENO_KEY=" + odr["GENO_KEY"].ToString() + "";
                                if (odr["DOC_GENO_KEY"].ToString() != string.Empty)
                                {
                                    sFilerThis = sFilerThis + " AND DOC_GENO_KEY= N'" + odr["DOC_GENO_KEY"].ToString() + "'";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND DOC_GENO_KEY =  N'" + Convert.ToInt32(odr["DOC_GENO_KEY"].ToString()) + "'";
                                }
                                else
                                {
                                    sFilerThis = sFilerThis + " AND (DOC_GENO_KEY IS NULL)";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( DOC_GENO_KEY IS NULL)";
                                }
                                if (odr["AREA_CODE"].ToString() != string.Empty)
                                {
                                    sFilerThis = sFilerThis + " AND AREA_CODE= '" + odr["AREA_CODE"].ToString() + "'";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND AREA_CODE= '" + odr["AREA_CODE"].ToString() + "'";

                                }
                                else
                                {
                                    sFilerThis = sFilerThis + " AND ( AREA_CODE IS NULL)";
                                    sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( AREA_CODE IS NULL)";
                                }
                                sFilerThis = sFilerThis + " AND STAGE_NAME= '" + arrStage[ia].ToString() + "' AND PLAN_DATE<= '" + sReportOn.ToString() + "'";
                                oThis = oDsFinal.Tables[0].Select(sFilterThisTaskDoc);
                                // Searches the unsorted full result rather than oResult, so the
                                // TASK_ID sort is applied explicitly below before counting.
                                oGetTasksSch = oDsResult.Tables[0].Select(sFilerThis);
                                if (oGetTasksSch.Length != 0) {

                                    if (oGetTasksSch[0]["SL_NO"].ToString() != string.Empty) iStage = Convert.ToInt32(oGetTasksSch[0]["SL_NO"].ToString());
                                    if(iStage >0)
                                    {
                                        oDsWF = new DataSet();
                                        // Merging the matched rows into a throwaway DataSet gives
                                        // a table that can be filtered again by SL_NO.
                                        oDsWF.Merge(oGetTasksSch);
                                        oGetTasksSch = null;
                                        if (oDsWF != null && oDsWF.Tables.Count > 0 && oDsWF.Tables[0].Rows.Count > 0)
                                            oGetTasksSch = oDsWF.Tables[0].Select("SL_NO=" + iStage);
                                        oDsWF = null;
                                    }
                                    // Reset so the next stage starts without a leftover SL_NO.
                                    iStage = 0;

                                }

                                if (oThis.Length != 0)
                                {
                                  iTask = 0;
                                  iUniqueTasks = 0;
                                    if (oGetTasksSch.Length != 0)
                                    {
                                        oDsWF = new DataSet();
                                        oDsWF.Merge(oGetTasksSch);
                                        // Sorting by TASK_ID makes the change-counting below count
                                        // each task once.
                                        oDsWF.Tables[0].DefaultView.Sort = "TASK_ID";
                                        oDtWF = oDsWF.Tables[0].DefaultView.ToTable();

                                        foreach (DataRow dr in oDtWF.Rows)
                                        {
                                            if (dr["TASK_ID"].ToString() != string.Empty)
                                            {
                                                if (iTask != Convert.ToInt32(dr["TASK_ID"].ToString()))
                                                {
                                                    iTask = Convert.ToInt32(dr["TASK_ID"].ToString());
                                                    iUniqueTasks = iUniqueTasks + 1;
                                                }
                                            }
                                        }
                                        oDsWF = null;
                                        oDtWF = null;

                                    }
                                    
                                    oThis[0][arrStage[ia] + "(PLANNED)"] = iUniqueTasks;
                                }
                                oDsFinal.AcceptChanges();
                            }
                        
                        
                           
                            // Actual count per stage: the same steps as the planned count but with
                            // COMP_DATE on or before the report date, written into
                            // "<stage>(ACTUAL)".
                            for (int ia = 0; ia < arrStage.Length; ia++)
                            {
                                    sFilerThis = "GENO_KEY=" + odr["GENO_KEY"].ToString() + "";
                                    sFilterThisTaskDoc = "GENO_KEY=" + odr["GENO_KEY"].ToString() + "";
                                    if (odr["DOC_GENO_KEY"].ToString() != string.Empty)
                                    {
                                        sFilerThis = sFilerThis + " AND DOC_GENO_KEY= N'" + odr["DOC_GENO_KEY"].ToString() + "'";
                                        sFilterThisTaskDoc = sFilterThisTaskDoc + " AND DOC_GENO_KEY =  N'" + Convert.ToInt32(odr["DOC_GENO_KEY"].ToString()) + "'";
                                    }
                                    else
                                    {
                                        sFilerThis = sFilerThis + " AND ( DOC_GENO_KEY IS NULL)";
                                        sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( DOC_GENO_KEY IS NULL)";
                                    }
                                    if (odr["AREA_CODE"].ToString() != string.Empty)
                                    {
                                        sFilerThis = sFilerThis + " AND AREA_CODE= '" + odr["AREA_CODE"].ToString() + "'";
                                        sFilterThisTaskDoc = sFilterThisTaskDoc + " AND AREA_CODE= '" + odr["AREA_CODE"].ToString() + "'";

                                    }
                                    else
                                    {
                                        sFilerThis = sFilerThis + " AND ( AREA_CODE IS NULL)";
                                        sFilterThisTaskDoc = sFilterThisTaskDoc + " AND ( AREA_CODE IS NULL)";
                                    }
                                    sFilerThis = sFilerThis + " AND STAGE_NAME= '" + arrStage[ia].ToString() + "' AND COMP_DATE<= '" + sReportOn.ToString() + "'";
                                    oThis = oDsFinal.Tables[0].Select(sFilterThisTaskDoc);
                                    oGetTasksSch = oDsResult.Tables[0].Select(sFilerThis);
                                    if (oGetTasksSch.Length != 0)
                                    {

                                        if (oGetTasksSch[0]["SL_NO"].ToString() != string.Empty) iStage = Convert.ToInt32(oGetTasksSch[0]["SL_NO"].ToString());
                                        if (iStage > 0)
                                        {
                                            oDsWF = new DataSet();
                                            oDsWF.Merge(oGetTasksSch);
                                            oGetTasksSch = null;
                                            if (oDsWF != null && oDsWF.Tables.Count > 0 && oDsWF.Tables[0].Rows.Count > 0)
                                                oGetTasksSch = oDsWF.Tables[0].Select("SL_NO=" + iStage);
                                            oDsWF = null;
                                        }
                                        iStage = 0;

                                    }

                                    if (oThis.Length != 0)
                                    {
                                        iTask = 0;
                                        iUniqueTasks = 0;
                                        if (oGetTasksSch.Length != 0)
                                        {
                                            oDsWF = new DataSet();
                                            oDsWF.Merge(oGetTasksSch);
                                            oDsWF.Tables[0].DefaultView.Sort = "TASK_ID";
                                            oDtWF = oDsWF.Tables[0].DefaultView.ToTable();

                                            foreach (DataRow dr in oDtWF.Rows)
                                            {
                                                if (dr["TASK_ID"].ToString() != string.Empty)
                                                {
                                                    if (iTask != Convert.ToInt32(dr["TASK_ID"].ToString()))
                                                    {
                                                        iTask = Convert.ToInt32(dr["TASK_ID"].ToString());
                                                        iUniqueTasks = iUniqueTasks + 1;
                                                    }
                                                }
                                            }
                                        }
                                        oThis[0][arrStage[ia].ToString() + "(ACTUAL)"] = iUniqueTasks;
                                       oDsWF = null;
                                        oDtWF = null;
                                }
                                oDsFinal.AcceptChanges();
                            }

                        }

                        // The raw date columns are removed before the counters are renamed to
                        // those names; renaming first would clash with the existing column names.
                        oDsFinal.Tables["Final"].Columns.Remove(oDsFinal.Tables["Final"].Columns["FORECAST_START_DATE"]);
                        oDsFinal.Tables["Final"].Columns.Remove(oDsFinal.Tables["Final"].Columns["FORECAST_FINISH_DATE"]);
                        oDsFinal.Tables["Final"].Columns.Remove(oDsFinal.Tables["Final"].Columns["ACT_START_DATE"]);
                        oDsFinal.Tables["Final"].Columns.Remove(oDsFinal.Tables["Final"].Columns["ACT_FINISH_DATE"]);
                        oDsFinal.Tables["Final"].Columns.Remove(oDsFinal.Tables["Final"].Columns["CREATED_ON"]);




                        oDsFinal.Tables["Final"].Columns["TOTAL_DOCS_SCH_START_DATE"].ColumnName = "SCH_START_DATE";

                        oDsFinal.Tables["Final"].Columns["TOTAL_DOCS_SCH_FINISH_DATE"].ColumnName = "SCH_FINISH_DATE";

                        oDsFinal.Tables["Final"].Columns["TOTAL_DOCS_ACT_START_DATE"].ColumnName = "ACT_START_DATE";

                        oDsFinal.Tables["Final"].Columns["TOTAL_DOCS_ACT_FINISH_DATE"].ColumnName = "ACT_FINISH_DATE";

                        oDsFinal.Tables["Final"].Columns["TOTAL_DOCS_DOC_CREATED_ON"].ColumnName = "CREATED_ON";




                       if (oDsFinal!= null && oDsFinal.Tables.Count > 0)
                        {
                        
                            // Zero means no Excel mapping was loaded, so the result goes to the
                            // grid together with the added stage column names.
                            if (iMappingFileID == 0)
                            {
                               
                                ShowInGrid(oDsFinal, ref sStageName);
                            }
                            else
                            {
                                if (MappingToExecl(oDsFinal) == -1)
                                    throw new Exception("Unable to export the report.");
                            }
                        }
                    }
                    else
                    {
                        // Raised when the main query returns no rows; the catch shows it to the
                        // user.
                        throw new Exception("Such data does not exist.");
                    }

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                // Every failure in report building, including the messages thrown above, reaches
                // the user here.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                
            }
            finally { }

        }

        /// <summary>
        /// Applies a view loaded by the open dialog: each of the four lists is bound to its table
        /// in oDsView, and the rows are copied into the working DataSets that the check handlers
        /// and ShowReports read. The Extra table restores the project and the report date. The
        /// Tables[0..3] checks assume the saved order TaskGen, DocGen, Area, PlanningTmplt.
        /// </summary>
        public void FillViews()
        {
            try
            {
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[0].Rows.Count > 0)
                {
                    // The tree is bound to the view's own table while the merged copy in
                    // oDsTaskLevels is what the check handler and ShowReports use.
                    xtlTaskGenealogy.DataSource = oDsView.Tables["TaskGen"].DefaultView;
                    xtlTaskGenealogy.KeyFieldName = "GENO_KEy";
                    oDsView.Tables["TaskGen"].PrimaryKey = new DataColumn[] { oDsView.Tables["TaskGen"].Columns["GENO_KEY"] };
                    this.xtlTaskGenealogy.EndCurrentEdit();
                    xtlTaskGenealogy.Refresh();
                    // The working table is replaced by a fresh unnamed table and filled by Merge,
                    // which brings the view table's columns along.
                    oDsTaskLevels.Tables.Clear();
                    oDsTaskLevels.Tables.Add();
                    oDsTaskLevels.Tables[0].Merge(oDsView.Tables["TaskGen"]);

                }
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[1].Rows.Count > 0)
                {
                    xtlDocGeno.KeyFieldName = "GENO_KEy";
                    xtlDocGeno.DataSource = oDsView.Tables["DocGen"].DefaultView;
                    oDsDocLevels.Tables.Clear();
                    oDsDocLevels.Tables.Add();
                    oDsDocLevels.Tables[0].Merge(oDsView.Tables["DocGen"]);
                }
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[2].Rows.Count > 0)
                {
                    xtlArea.KeyFieldName = "AREACODE_Id";
                    xtlArea.DataSource = oDsView.Tables["Area"].DefaultView;
                    oDsAreaTemplate.Tables.Clear();
                    oDsAreaTemplate.Tables.Add();
                    // Area rows become table 0 of oDsAreaTemplate, the position ShowReports and
                    // tslView_Click read.
                    oDsAreaTemplate.Tables[0].Merge(oDsView.Tables["Area"]);
                   
                }
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[3].Rows.Count > 0)
                {
                    xtlPlanTemplate.KeyFieldName = "STAGE_NAMe";
                    xtlPlanTemplate.DataSource = oDsView.Tables["PlanningTmplt"].DefaultView;
                    // The stage table is added second, so it lands at index 1 where ShowReports
                    // expects the stages.
                    oDsAreaTemplate.Tables.Add();
                    oDsAreaTemplate.Tables[1].Merge(oDsView.Tables["PlanningTmplt"]);
                  
                }
               
                
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables["Extra"].Rows.Count>0)
                {
                        txtProject.Text = oDsView.Tables["Extra"].Rows[0]["ProjectTxt"].ToString();
                        // Tag is restored as a string; FillAreaPlanTemp and ShowReports only use
                        // its ToString, so that is enough.
                        txtProject.Tag = oDsView.Tables["Extra"].Rows[0]["ProjectID"].ToString();
                    // ReportedAsOn 1 means the date was ticked when saved; its value was stored as
                    // text and is parsed back here.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["ReportedAsOn"].ToString())==1)
                    {
                        dtpReportOn.Checked = true;
                        dtpReportOn.Value = Convert.ToDateTime(oDsView.Tables["Extra"].Rows[0]["ReportedAsOn_Value"]);
                    }
                    else
                    {
                        dtpReportOn.Checked=false;
                    }

                }
                this.Cursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
            }

        }
        /// <summary>
        /// Resets the form: clears the project and report date tick, reloads both genealogy trees
        /// through LevelsTaskDoc (task first, then document), sets iMappingFileID back to zero so
        /// the next report goes to the grid, and empties and unbinds the area and stage lists. Any
        /// exception is swallowed without logging.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                txtProject.Text = string.Empty;
                // Tag is set to null here, which ShowReports checks for before reading the project
                // id.
                txtProject.Tag = null;
                dtpReportOn.Checked = false;
                iObject = 1;
                string SErr = string.Empty;
                int iRetVal = -1;
                iRetVal = LevelsTaskDoc(ref SErr, ref iObject);
                if (iRetVal != 1)
                    throw new Exception(SErr);
                iObject = 0;
                iRetVal = LevelsTaskDoc(ref SErr, ref iObject);
                if (iRetVal != 1)
                    throw new Exception(SErr);
                iMappingFileID = 0;
                if (oDsAreaTemplate != null && oDsAreaTemplate.Tables .Count>0)
                {
                    if (oDsAreaTemplate.Tables[0].Rows.Count > 0)
                    {
                        oDsAreaTemplate.Tables[0].Rows.Clear();
                    }
                    if (oDsAreaTemplate.Tables[1].Rows.Count > 0)
                    {
                        oDsAreaTemplate.Tables[1].Rows.Clear();
                    }
                }

                xtlArea.DataSource = null;
                xtlPlanTemplate.DataSource = null;

            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Shows the report DataSet modally in the search results form, passing the stage column
        /// names so that form can treat them specially; errors are only logged.
        /// </summary>
        private void ShowInGrid(DataSet oDs, ref string[] sStageNames)
        {
            try
            {
                frmSearchresults oSearch = new frmSearchresults(oDs, ref oTools, 3, ref sStageNames);
                oSearch.StartPosition = FormStartPosition.CenterScreen;
                oSearch.ShowDialog();


            }

            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ShowInGrid", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs ShowReports, which handles and shows its own errors; this catch only logs anything
        /// that escapes it.
        /// </summary>
        private void tslShow_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShowReports();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tslShow_Click", this.Name, "Reports");
                }
                catch { }
            }
            finally { }

        }

        /// <summary>
        /// PostEditor pushes the check editor's value into the ICHK cell at once, so ShowReports
        /// reads the new tick from the area nodes.
        /// </summary>
        private void repICHKArea_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                xtlArea.PostEditor();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHKArea_CheckStateChanged", this.Name, "Reports");
                }
                catch { }
            }
            finally { }
        }

        /// <summary>
        /// Posts the stage tick into the bound row at once; the same call also runs from the
        /// CheckedChanged handler.
        /// </summary>
        private void repICHKPlanTemp_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                xtlPlanTemplate.PostEditor();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHKPlanTemp_CheckStateChanged", this.Name, "Reports");
                }
                catch { }
            }
            finally { }
        }

        /// <summary>
        /// Opens a saved view: a fresh oDsView and the current mapping id go to the dialog by ref,
        /// the dialog's iMappingId becomes the new mapping id, and FillViews applies the loaded
        /// tables. The dialog is disposed in finally.
        /// </summary>
        private void tslOpenView_Click(object sender, System.EventArgs e)
        {
            string sType = "Open";
            string sFileName = "";
            
            try
            {
                oDsView = new DataSet();
                oSaveTmplt = new frmSaveTemplateView(sType, ref oTools, sFileName, ref oDsView,ref iMappingFileID, 3);
                oSaveTmplt.ShowDialog();
                this.iMappingFileID = oSaveTmplt.iMappingId;
                FillViews();
               
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tslOpenView_Click", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally { oSaveTmplt.Dispose(); }
        }

        /// <summary>
        /// Saves the current selection as a view: the four selection tables plus a one-row Extra
        /// table with project and report date are copied into one DataSet, written as XML with
        /// schema to the user's cache folder, and the file name is passed to the save dialog.
        /// Errors are only logged.
        /// </summary>
        private void tslView_Click(object sender, System.EventArgs e)
        {
            try
            { 
                string sType = "Save";
                string sFileName = "";
                
              
                DataSet oDsExtra = new DataSet();
                // This local oDsView hides the field of the same name, so saving leaves the field
                // unchanged.
                DataSet oDsView = new DataSet();

                oDsExtra.Tables.Add();
                oDsExtra.Tables[0].Columns.Add("ProjectTxt");
                oDsExtra.Tables[0].Columns.Add("ProjectID");
                oDsExtra.Tables[0].Columns.Add("ReportedAsOn");
                oDsExtra.Tables[0].Columns.Add("ReportedAsOn_Value");
                DataRow oDr = oDsExtra.Tables[0].NewRow();
                oDsExtra.Tables[0].Rows.Add(oDr);

                oDsExtra.Tables[0].Rows[0]["ProjectTxt"] = txtProject.Text;
                // Tag may be an int or a string here; the Extra columns are untyped, so either is
                // stored.
                oDsExtra.Tables[0].Rows[0]["ProjectID"] = txtProject.Tag ;
                if (dtpReportOn.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["ReportedAsOn"] = 1;
                    // The date is stored as text in an en-US "dd/MMM/yyyy" form; FillViews parses
                    // it back with Convert.ToDateTime.
                    oDsExtra.Tables[0].Rows[0]["ReportedAsOn_Value"] = dtpReportOn.Value.ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US") );
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["ReportedAsOn"] = 0;
                }
                oDsExtra.AcceptChanges();
              
                
                // Constraints are off so merging rows into the new tables cannot fail on keys or
                // uniqueness.
                oDsView.EnforceConstraints = false;
                DataTable oDt = new DataTable("TaskGen");
                oDsView.Tables.Add(oDt);
                // Merging into an empty named table copies the columns and rows; the names
                // TaskGen, DocGen, Area, PlanningTmplt and Extra are what FillViews looks up.
                oDsView.Tables["TaskGen"].Merge(oDsTaskLevels.Tables[0]);
                oDsView.AcceptChanges();
                


                DataTable oDtDg = new DataTable("DocGen");
                oDsView.Tables.Add(oDtDg);
                oDsView.Tables["DocGen"].Merge(oDsDocLevels.Tables[0]);
                oDsView.AcceptChanges();


                // The Area and PlanningTmplt tables are added even when there is nothing to copy,
                // so the four tables keep the positions FillViews reads.
                DataTable oDtArea = new DataTable("Area");
                oDsView.Tables.Add(oDtArea);
                if (oDsAreaTemplate != null && oDsAreaTemplate.Tables.Count > 0)
                {
                    oDsView.Tables["Area"].Merge(oDsAreaTemplate.Tables[0]);
                }
                oDsView.AcceptChanges();

                DataTable oDtPlanTemp = new DataTable("PlanningTmplt");
                oDsView.Tables.Add(oDtPlanTemp);
                if (oDsAreaTemplate != null && oDsAreaTemplate.Tables.Count > 0)
                {
                    oDsView.Tables["PlanningTmplt"].Merge(oDsAreaTemplate.Tables[1]);
                }
                oDsView.AcceptChanges();


                DataTable oDtExtra = new DataTable("Extra");
                oDsView.Tables.Add(oDtExtra);
                oDsView.Tables["Extra"].Merge(oDsExtra.Tables[0]);
                oDsView.AcceptChanges();
                
              
                sFileName = oTools.LocalUserAppDataPath + "\\Cache\\CurrentDocStatusView.xml";
                // WriteSchema keeps column types with the data, so ICHK and key columns reload
                // with their types.
                oDsView.WriteXml(sFileName, XmlWriteMode.WriteSchema);
                oSaveTmplt = new frmSaveTemplateView(sType, ref oTools, sFileName, 3);
                oSaveTmplt.ShowDialog();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }

            }
            finally { if (oSaveTmplt != null) oSaveTmplt.Dispose(); }
        }

        private void tslClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                // ClearAll swallows its own errors, so this catch rarely sees anything.
                ClearAll();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tslClear_Click", this.Name, "Reports");
                }
                catch { }
            }
            finally { }
        }

        private void tslClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Closing goes through the normal form close, which ends in Dispose.
                Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tslClose_Click", this.Name, "Reports");
                }
                catch { }
            }
            finally { }


        }

        /// <summary>
        /// Applies the local date format from the helper to the report date picker, then loads the
        /// task tree and the document tree, in that order, through LevelsTaskDoc; a failure in the
        /// first load stops the second and is only logged.
        /// </summary>
        private void frmDocumentStatusReport_Load(object sender, EventArgs e)
        {
            try
            {
                dtpReportOn.Format = DateTimePickerFormat.Custom;
                dtpReportOn.CustomFormat = oTools.sLocalDateFormat;
                iObject = 1;
                string SErr = string.Empty;
                int iRetVal = -1;
                iRetVal = LevelsTaskDoc(ref SErr, ref iObject);
                if (iRetVal != 1)
                    throw new Exception(SErr);
                iObject = 0;
                iRetVal = LevelsTaskDoc(ref SErr, ref iObject);
                if (iRetVal != 1)
                    throw new Exception(SErr);


            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmDocumentStatusReport_Load", this.Name, "Reports");
                }
                catch { }

            }

        }

        /// <summary>
        /// Excel link kept in a field so the error path of MappingToExecl can still save and quit
        /// the instance it started.
        /// </summary>
        private AppLink.WrenchExcelLink oExcel = null;
        /// <summary>
        /// Writes the Final table into an Excel template: mapping rows for TEMPLATE_ID =
        /// iMappingFileID give field names and target cells, the template file is copied to
        /// ReportTemplate.xls in the application folder, and Excel is started hidden on Sheet1.
        /// Header mappings (DETAIL_SECTION 0) get single values; detail mappings (DETAIL_SECTION 1)
        /// get one cell per Final row going down. Excel is then made visible. Returns 1, or -1
        /// after logging.
        /// </summary>
        public int MappingToExecl(DataSet oDs)
        {
            int iRetVal = -1;
            int iTemplateFileID = 0;
            string sPath = string.Empty;
            string[] SSQL = new string[2];
            Utilities.DocumentTools oDocTools = new Utilities.DocumentTools(ref  oTools);
            DataSet oGetAbtDs = new DataSet();
            string sErrMsg = string.Empty;

            try
            {
                sPath = oTools.ApplicationPath;
                sPath += "\\ReportTemplate.xls";
                SSQL[0] = "*,SELECT RTM.TEMPLATE_ID,RTM.FIELD_NAME,RTM.FIELD_DESC,RTM.TARGET_LOCATION, " +
             "RTM.DETAIL_SECTION,RTMSTR.TEMPLATE_FILE_ID,RTMSTR.TEMPLATE_NAME FROM " +
             "REPORT_TEMPLATE_MAPPING RTM LEFT OUTER JOIN REPORT_TEMPLATE_MASTER RTMSTR on RTMSTR.TEMPLATE_ID=RTM.TEMPLATE_ID " +
             "WHERE RTM.TEMPLATE_ID=" + iMappingFileID;
                iRetVal = oTools.GetData(oTools.Native, SSQL, ref oGetAbtDs, ref sErrMsg);
                if (iRetVal == -1)
                    throw (new Exception(sErrMsg));

                if (oGetAbtDs != null && oGetAbtDs.Tables.Count > 0 && oGetAbtDs.Tables[0].Rows.Count > 0)
                {
                  
                    iTemplateFileID = Convert.ToInt32(oGetAbtDs.Tables[0].Rows[0]["TEMPLATE_FILE_ID"].ToString());

                }

                if (iTemplateFileID > 0)
                {
                    // Copy_File receives the path by ref; on failure the method returns -1 before
                    // Excel is started.
                    iRetVal = oDocTools.Copy_File(iTemplateFileID, ref sPath, ref sErrMsg);
                    if (iRetVal == -1)
                    {
                        return -1;
                    }
                }
                if (oExcel != null)
                    oExcel = null;
                oExcel = new AppLink.WrenchExcelLink();
                iRetVal = oExcel.StartExcel(AppLink.WrenchExcelLink.ShowMode.Invisible, ref sErrMsg);
                if (iRetVal == -1)
                    throw (new Exception(sErrMsg));
                iRetVal = oExcel.OpenWorkbook(sPath, ref sErrMsg);
                if (iRetVal == -1)
                    throw (new Exception(sErrMsg));

                iRetVal = oExcel.SetActiveSheet("Sheet1", ref sErrMsg);
                if (iRetVal == -1)
                    throw (new Exception(sErrMsg));

                if (oGetAbtDs == null || oGetAbtDs.Tables.Count == 0)
                {
                    sErrMsg = "Required data not found";
                    return -1;
                }

                // Header section: each mapping writes one value; the loop stops at the first
                // mapping with no target cell.
                oGetAbtDs.Tables[0].DefaultView.RowFilter = "DETAIL_SECTION=0 ";
                DataTable dt = oGetAbtDs.Tables[0].DefaultView.ToTable();

                string sTargetLoc = string.Empty;


                string sCurrentCellPos = string.Empty;
                string sCurrentCellPosLetter = string.Empty;
                int iCurrentCellPos = -1;
                bool bDuplicate = false;
                string sText = string.Empty;
                int iLoop = 0;


                foreach (DataRow oDr in dt.Rows)
                {
                    sTargetLoc = oDr["TARGET_LOCATION"].ToString();
                    sText = "";

                    // iLoop is never advanced, so every header value comes from the first Final
                    // row.
                    sText = oDs.Tables["Final"].Rows[iLoop][oDr["FIELD_NAME"].ToString()].ToString();

                    try
                    {
                        DateTime dt1;
                        // Text that parses as a date is rewritten as en-US "dd-MMM-yyyy"; other
                        // text is written unchanged.
                        if (DateTime.TryParse(sText, out dt1))
                        {
                            sText = (dt1).ToString("dd-MMM-yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                        }
                    }
                    catch (Exception) { sText = oDs.Tables[0].Rows[0][oDr["FIELD_NAME"].ToString()].ToString(); }

                    if (sTargetLoc != string.Empty)
                    {
                        iRetVal = oExcel.SetRangeValue(sTargetLoc, sText, ref sErrMsg);
                        if (iRetVal == -1)
                            throw (new Exception(sErrMsg));
                    }
                    else
                        break;

                }
                 sCurrentCellPos = string.Empty;
                 sCurrentCellPosLetter = string.Empty;
                 iCurrentCellPos = -1;
                 bDuplicate = false;

                dt = null;
                // Detail section: every Final row gets one cell per mapped field, starting at the
                // mapping's target and moving down one row each time.
                oGetAbtDs.Tables[0].DefaultView.RowFilter = "DETAIL_SECTION=1 ";
                dt = oGetAbtDs.Tables[0].DefaultView.ToTable();
                    foreach (DataRow oDr in dt.Rows)
                    {
                        sTargetLoc = oDr["TARGET_LOCATION"].ToString();
                        if (oDs.Tables["Final"].Columns.Contains(oDr["FIELD_NAME"].ToString()))
                        {
                            // bDuplicate makes the cell insertion run once, for the first detail
                            // field found in Final, inserting one copied block per Final row so
                            // later rows do not overwrite template content below.
                            if (!bDuplicate)
                            {
                                for (int iColLoop = 0; iColLoop < oDs.Tables["Final"].Rows.Count; iColLoop++)
                                {
                                    iRetVal = oExcel.InsertCopiedCells(sTargetLoc, ref sErrMsg);
                                    if (iRetVal == -1)
                                        throw (new Exception(sErrMsg));
                                }
                            }
                            bDuplicate = true;
                        }

                        foreach (DataRow odr in oDs.Tables["Final"].Rows)
                        {
                            sText = "";
                            if (oDs.Tables["Final"].Columns.Contains(oDr["FIELD_NAME"].ToString()))
                            {
                                sText = odr[oDr["FIELD_NAME"].ToString()].ToString();

                                try
                                {
                                    DateTime dt1;
                                    if (DateTime.TryParse(sText, out dt1))
                                    {
                                        sText = (dt1).ToString("dd-MMM-yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                }
                                catch (Exception) { sText = odr[oDr["FIELD_NAME"].ToString()].ToString(); }

                                if (sTargetLoc != string.Empty)
                                {
                                    iRetVal = oExcel.SetRangeValue(sTargetLoc, sText, ref sErrMsg);
                                    if (iRetVal == -1)
                                        throw (new Exception(sErrMsg));
                                    // Splits the cell address into column letters and row number
                                    // and moves one row down: "B5" has a digit at position 1, so
                                    // the column is "B", the row 5, and the next cell "B6"; "AB12"
                                    // has a letter there, so the column is "AB" and the next cell
                                    // "AB13". Only one- and two-letter columns are handled.
                                    sCurrentCellPos = sTargetLoc.Substring(1, 1);
                                    if (int.TryParse(sCurrentCellPos, out iCurrentCellPos))
                                    {
                                        //single letter column
                                        sCurrentCellPos = sTargetLoc.Substring(1, sTargetLoc.Length - 1);
                                        sCurrentCellPosLetter = sTargetLoc.Substring(0, 1);
                                    }
                                    else
                                    {
                                        //double letter column
                                        sCurrentCellPos = sTargetLoc.Substring(2, sTargetLoc.Length - 2);
                                        sCurrentCellPosLetter = sTargetLoc.Substring(0, 2);
                                    }
                                    iCurrentCellPos = int.Parse(sCurrentCellPos);
                                    iCurrentCellPos = iCurrentCellPos + 1;
                                    sTargetLoc = sCurrentCellPosLetter + iCurrentCellPos.ToString();

                                }
                                else
                                    break;

                            }
                        }

                    }

                string sExcelPath = string.Empty;
                int iExcelStatus = 1;
                oExcel.GetPath(ref sExcelPath, ref sErrMsg);
                // Restarting in visible mode hands the filled workbook to the user.
                iRetVal = oExcel.StartExcel(AppLink.WrenchExcelLink.ShowMode.Visible, ref sErrMsg);
                if (iRetVal == -1)
                    throw (new Exception(sErrMsg));

                if (iExcelStatus == 0)
                {
                    oExcel.QuitApplication(ref sErrMsg);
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
                catch { }

                iRetVal = -1;
                sErrMsg = ex.Message;

                // On failure the workbook is saved with an empty name and Excel is quit, so no
                // hidden instance is left running.
                if (oExcel != null)
                {
                    oExcel.SaveWorkbook("", ref sErrMsg);
                    oExcel.QuitApplication(ref sErrMsg);
                    oExcel = null;

                }

                return -1;
            }
            finally
            {
                SSQL = null;
            }
        }





        /// <summary>
        /// Both CheckedChanged and CheckStateChanged of the stage editor are wired, and each posts
        /// the value into the list.
        /// </summary>
        private void repICHKPlanTemp_CheckedChanged(object sender, EventArgs e)
        {

            try
            {

                xtlPlanTemplate.PostEditor();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHKPlanTemp_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here, and only on an explicit dispose; the
            // base form then releases the controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentStatusReport));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslOpenView = new System.Windows.Forms.ToolStripButton();
            this.tslView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tslShow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslClear = new System.Windows.Forms.ToolStripButton();
            this.tslClose = new System.Windows.Forms.ToolStripButton();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.TBMain = new System.Windows.Forms.TabControl();
            this.tpProject = new System.Windows.Forms.TabPage();
            this.dtpReportOn = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.chkSelectAllPT = new System.Windows.Forms.CheckBox();
            this.chkSelectAllArea = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.xtlPlanTemplate = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKPlanTemp = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.xtlArea = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKArea = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnDeselectProject = new System.Windows.Forms.Button();
            this.btnProjectSearch = new System.Windows.Forms.Button();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpGenealogy = new System.Windows.Forms.TabPage();
            this.xtlDocGeno = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repIchkDocGeno = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn15 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn16 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn17 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn18 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn19 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.xtlTaskGenealogy = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKTskGeno = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.TBMain.SuspendLayout();
            this.tpProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPlanTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKPlanTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKArea)).BeginInit();
            this.tpGenealogy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocGeno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIchkDocGeno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTaskGenealogy)).BeginInit();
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
            // treeList1
            // 
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.Name = "treeList1";
            // 
            // TBMain
            // 
            this.TBMain.Controls.Add(this.tpProject);
            this.TBMain.Controls.Add(this.tpGenealogy);
            resources.ApplyResources(this.TBMain, "TBMain");
            this.TBMain.Name = "TBMain";
            this.TBMain.SelectedIndex = 0;
            this.TBMain.SelectedIndexChanged += new System.EventHandler(this.TBMain_SelectedIndexChanged);
            // 
            // tpProject
            // 
            this.tpProject.Controls.Add(this.dtpReportOn);
            this.tpProject.Controls.Add(this.label6);
            this.tpProject.Controls.Add(this.chkSelectAllPT);
            this.tpProject.Controls.Add(this.chkSelectAllArea);
            this.tpProject.Controls.Add(this.label3);
            this.tpProject.Controls.Add(this.xtlPlanTemplate);
            this.tpProject.Controls.Add(this.label2);
            this.tpProject.Controls.Add(this.xtlArea);
            this.tpProject.Controls.Add(this.btnDeselectProject);
            this.tpProject.Controls.Add(this.btnProjectSearch);
            this.tpProject.Controls.Add(this.txtProject);
            this.tpProject.Controls.Add(this.label1);
            resources.ApplyResources(this.tpProject, "tpProject");
            this.tpProject.Name = "tpProject";
            this.tpProject.UseVisualStyleBackColor = true;
            // 
            // dtpReportOn
            // 
            this.dtpReportOn.Checked = false;
            resources.ApplyResources(this.dtpReportOn, "dtpReportOn");
            this.dtpReportOn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReportOn.Name = "dtpReportOn";
            this.dtpReportOn.ShowCheckBox = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // chkSelectAllPT
            // 
            resources.ApplyResources(this.chkSelectAllPT, "chkSelectAllPT");
            this.chkSelectAllPT.Name = "chkSelectAllPT";
            this.chkSelectAllPT.UseVisualStyleBackColor = true;
            this.chkSelectAllPT.CheckedChanged += new System.EventHandler(this.chkSelectAllPT_CheckedChanged);
            // 
            // chkSelectAllArea
            // 
            resources.ApplyResources(this.chkSelectAllArea, "chkSelectAllArea");
            this.chkSelectAllArea.Name = "chkSelectAllArea";
            this.chkSelectAllArea.UseVisualStyleBackColor = true;
            this.chkSelectAllArea.CheckedChanged += new System.EventHandler(this.chkSelectAllArea_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // xtlPlanTemplate
            // 
            this.xtlPlanTemplate.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7});
            resources.ApplyResources(this.xtlPlanTemplate, "xtlPlanTemplate");
            this.xtlPlanTemplate.Name = "xtlPlanTemplate";
            this.xtlPlanTemplate.OptionsMenu.EnableColumnMenu = false;
            this.xtlPlanTemplate.OptionsMenu.EnableFooterMenu = false;
            this.xtlPlanTemplate.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlPlanTemplate.OptionsView.ShowRoot = false;
            this.xtlPlanTemplate.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKPlanTemp});
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.ColumnEdit = this.repICHKPlanTemp;
            this.treeListColumn5.FieldName = "ICHK";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn5.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            // 
            // repICHKPlanTemp
            // 
            resources.ApplyResources(this.repICHKPlanTemp, "repICHKPlanTemp");
            this.repICHKPlanTemp.Name = "repICHKPlanTemp";
            this.repICHKPlanTemp.ValueChecked = 1;
            this.repICHKPlanTemp.ValueUnchecked = 0;
            this.repICHKPlanTemp.CheckedChanged += new System.EventHandler(this.repICHKPlanTemp_CheckedChanged);
            this.repICHKPlanTemp.CheckStateChanged += new System.EventHandler(this.repICHKPlanTemp_CheckStateChanged);
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "STAGE_NAME";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn6.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn7
            // 
            resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
            this.treeListColumn7.FieldName = "DESCRIPTION";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowEdit = false;
            this.treeListColumn7.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn7.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // xtlArea
            // 
            this.xtlArea.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2,
            this.treeListColumn1,
            this.treeListColumn3,
            this.treeListColumn4});
            resources.ApplyResources(this.xtlArea, "xtlArea");
            this.xtlArea.Name = "xtlArea";
            this.xtlArea.OptionsMenu.EnableColumnMenu = false;
            this.xtlArea.OptionsMenu.EnableFooterMenu = false;
            this.xtlArea.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlArea.OptionsView.ShowRoot = false;
            this.xtlArea.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKArea});
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.ColumnEdit = this.repICHKArea;
            this.treeListColumn2.FieldName = "ICHK";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            // 
            // repICHKArea
            // 
            resources.ApplyResources(this.repICHKArea, "repICHKArea");
            this.repICHKArea.Name = "repICHKArea";
            this.repICHKArea.ValueChecked = 1;
            this.repICHKArea.ValueUnchecked = 0;
            this.repICHKArea.CheckStateChanged += new System.EventHandler(this.repICHKArea_CheckStateChanged);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "AREA_CODE";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "AREA_DESCRIPTION";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "AREACODE_ID";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // btnDeselectProject
            // 
            resources.ApplyResources(this.btnDeselectProject, "btnDeselectProject");
            this.btnDeselectProject.Name = "btnDeselectProject";
            this.btnDeselectProject.UseVisualStyleBackColor = true;
            this.btnDeselectProject.Click += new System.EventHandler(this.btnDeselectProject_Click);
            // 
            // btnProjectSearch
            // 
            resources.ApplyResources(this.btnProjectSearch, "btnProjectSearch");
            this.btnProjectSearch.Name = "btnProjectSearch";
            this.btnProjectSearch.UseVisualStyleBackColor = true;
            this.btnProjectSearch.Click += new System.EventHandler(this.btnProjectSearch_Click);
            // 
            // txtProject
            // 
            resources.ApplyResources(this.txtProject, "txtProject");
            this.txtProject.Name = "txtProject";
            this.txtProject.ReadOnly = true;
            this.txtProject.TextChanged += new System.EventHandler(this.txtProject_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tpGenealogy
            // 
            this.tpGenealogy.Controls.Add(this.xtlDocGeno);
            this.tpGenealogy.Controls.Add(this.label5);
            this.tpGenealogy.Controls.Add(this.xtlTaskGenealogy);
            this.tpGenealogy.Controls.Add(this.label4);
            resources.ApplyResources(this.tpGenealogy, "tpGenealogy");
            this.tpGenealogy.Name = "tpGenealogy";
            this.tpGenealogy.UseVisualStyleBackColor = true;
            // 
            // xtlDocGeno
            // 
            this.xtlDocGeno.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn14,
            this.treeListColumn15,
            this.treeListColumn16,
            this.treeListColumn17,
            this.treeListColumn18,
            this.treeListColumn19});
            resources.ApplyResources(this.xtlDocGeno, "xtlDocGeno");
            this.xtlDocGeno.Name = "xtlDocGeno";
            this.xtlDocGeno.OptionsMenu.EnableColumnMenu = false;
            this.xtlDocGeno.OptionsMenu.EnableFooterMenu = false;
            this.xtlDocGeno.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repIchkDocGeno});
            // 
            // treeListColumn14
            // 
            this.treeListColumn14.ColumnEdit = this.repIchkDocGeno;
            this.treeListColumn14.FieldName = "ICHK";
            this.treeListColumn14.Name = "treeListColumn14";
            this.treeListColumn14.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn14.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.treeListColumn14, "treeListColumn14");
            // 
            // repIchkDocGeno
            // 
            resources.ApplyResources(this.repIchkDocGeno, "repIchkDocGeno");
            this.repIchkDocGeno.Name = "repIchkDocGeno";
            this.repIchkDocGeno.ValueChecked = 1;
            this.repIchkDocGeno.ValueUnchecked = 0;
            this.repIchkDocGeno.CheckStateChanged += new System.EventHandler(this.repIchkDocGeno_CheckStateChanged);
            // 
            // treeListColumn15
            // 
            resources.ApplyResources(this.treeListColumn15, "treeListColumn15");
            this.treeListColumn15.FieldName = "LEVEL_CODE";
            this.treeListColumn15.Name = "treeListColumn15";
            this.treeListColumn15.OptionsColumn.AllowEdit = false;
            this.treeListColumn15.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn15.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn16
            // 
            resources.ApplyResources(this.treeListColumn16, "treeListColumn16");
            this.treeListColumn16.FieldName = "LEVEL_DESCRIPTION";
            this.treeListColumn16.Name = "treeListColumn16";
            this.treeListColumn16.OptionsColumn.AllowEdit = false;
            this.treeListColumn16.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn16.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn17
            // 
            resources.ApplyResources(this.treeListColumn17, "treeListColumn17");
            this.treeListColumn17.FieldName = "GENO_KEY";
            this.treeListColumn17.Name = "treeListColumn17";
            // 
            // treeListColumn18
            // 
            resources.ApplyResources(this.treeListColumn18, "treeListColumn18");
            this.treeListColumn18.FieldName = "PARENT_GENO_KEY";
            this.treeListColumn18.Name = "treeListColumn18";
            // 
            // treeListColumn19
            // 
            resources.ApplyResources(this.treeListColumn19, "treeListColumn19");
            this.treeListColumn19.FieldName = "LEVEL_NUMBER";
            this.treeListColumn19.Name = "treeListColumn19";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // xtlTaskGenealogy
            // 
            this.xtlTaskGenealogy.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn10,
            this.treeListColumn11,
            this.treeListColumn12,
            this.treeListColumn13});
            resources.ApplyResources(this.xtlTaskGenealogy, "xtlTaskGenealogy");
            this.xtlTaskGenealogy.Name = "xtlTaskGenealogy";
            this.xtlTaskGenealogy.OptionsMenu.EnableColumnMenu = false;
            this.xtlTaskGenealogy.OptionsMenu.EnableFooterMenu = false;
            this.xtlTaskGenealogy.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKTskGeno});
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.ColumnEdit = this.repICHKTskGeno;
            this.treeListColumn8.FieldName = "ICHK";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn8.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.treeListColumn8, "treeListColumn8");
            // 
            // repICHKTskGeno
            // 
            resources.ApplyResources(this.repICHKTskGeno, "repICHKTskGeno");
            this.repICHKTskGeno.Name = "repICHKTskGeno";
            this.repICHKTskGeno.ValueChecked = 1;
            this.repICHKTskGeno.ValueUnchecked = 0;
            this.repICHKTskGeno.CheckStateChanged += new System.EventHandler(this.repICHKTskGeno_CheckStateChanged);
            // 
            // treeListColumn9
            // 
            resources.ApplyResources(this.treeListColumn9, "treeListColumn9");
            this.treeListColumn9.FieldName = "LEVEL_CODE";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.OptionsColumn.AllowEdit = false;
            this.treeListColumn9.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn9.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn10
            // 
            resources.ApplyResources(this.treeListColumn10, "treeListColumn10");
            this.treeListColumn10.FieldName = "LEVEL_DESCRIPTION";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.OptionsColumn.AllowEdit = false;
            this.treeListColumn10.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn10.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn11
            // 
            resources.ApplyResources(this.treeListColumn11, "treeListColumn11");
            this.treeListColumn11.FieldName = "GENO_KEY";
            this.treeListColumn11.Name = "treeListColumn11";
            // 
            // treeListColumn12
            // 
            resources.ApplyResources(this.treeListColumn12, "treeListColumn12");
            this.treeListColumn12.FieldName = "PARENT_GENO_KEY";
            this.treeListColumn12.Name = "treeListColumn12";
            // 
            // treeListColumn13
            // 
            resources.ApplyResources(this.treeListColumn13, "treeListColumn13");
            this.treeListColumn13.FieldName = "LEVEL_NUMBER";
            this.treeListColumn13.Name = "treeListColumn13";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // frmDocumentStatusReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TBMain);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDocumentStatusReport";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmDocumentStatusReport_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.TBMain.ResumeLayout(false);
            this.tpProject.ResumeLayout(false);
            this.tpProject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPlanTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKPlanTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKArea)).EndInit();
            this.tpGenealogy.ResumeLayout(false);
            this.tpGenealogy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocGeno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIchkDocGeno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTaskGenealogy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKTskGeno)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

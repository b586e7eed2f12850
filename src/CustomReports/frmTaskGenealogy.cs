/*
 * Lets the user pick genealogy levels for OBJECT 1 from a tree and hands the choice back through
 * the public fields sTaskGeno and sTskLevels. On load the check column is shown or hidden by
 * IsSingle, and LevelsTaskDoc fills oDsTaskLevels, pre-checks the keys passed in and binds the
 * first table as a GENO_KEY/PARENT_GENO_KEY hierarchy. In multi mode, toggling a check flips ICHK
 * on the selected node and carries the value down to its descendants through the recursive
 * helpers. OK rebuilds both strings from the selection or from the ICHK column, and Cancel sets
 * bCancelled before closing.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Reports.CustomReports
{
	public partial class frmTaskGenealogy  : System.Windows.Forms.Form
	{
        /// <summary>
        /// Filter value for the OBJECT column; set to 1 on load, and LevelsTaskDoc only queries
        /// when it is 1.
        /// </summary>
        private int? iObject = null;
        public Shared.Tools oTools = null;
        /// <summary>
        /// Comma-separated GENO_KEY list: on entry it is placed inside an IN (...) filter to
        /// pre-check rows, and on OK it is overwritten with the chosen keys.
        /// </summary>
        public string sTaskGeno = string.Empty;
        /// <summary>
        /// LEVEL_DESCRIPTION values in the same order as the keys in sTaskGeno, rebuilt on OK.
        /// </summary>
        public string sTskLevels = string.Empty;
        /// <summary>
        /// Its first table is the tree's data source, and its ICHK column (1 checked, 0 not) is
        /// what btnOK_Click reads in multi mode.
        /// </summary>
        private System.Data.DataSet oDsTaskLevels = new System.Data.DataSet();
        /// <summary>
        /// True means one node is taken from the tree selection and the check column is hidden;
        /// false means many nodes are taken from ICHK.
        /// </summary>
        private bool IsSingle = false;
        /// <summary>
        /// Set only by Cancel, so it stays false when the form closes any other way.
        /// </summary>
        public bool bCancelled = false;
	
		public frmTaskGenealogy()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        /// <summary>
        /// The ref arguments are only read into fields, so later changes to sTaskGeno and
        /// sTskLevels never reach the caller's variables; results must be read from the public
        /// fields.
        /// </summary>
        public frmTaskGenealogy(ref Shared.Tools roTools, ref string rsGeno, ref string rsTskLevels, bool rIsSingle)
        {
            //
            // Required for Windows Form Designer support
            //
			InitializeComponent();

            oTools = roTools;
			sTaskGeno = rsGeno;
			sTskLevels = rsTskLevels;
            IsSingle = rIsSingle;
        }

        private void frmTaskGenealogy_Load(object sender, System.EventArgs e)
        {

            iObject = 1;
            string sErr = string.Empty;
            int iReturn = -1;

            // A VisibleIndex of -1 hides the column, so in single mode the user picks by selecting
            // a node rather than ticking it.
            if (IsSingle) treeListColumn8.VisibleIndex = -1;
            else treeListColumn8.VisibleIndex = 0;
            //bind levels
            iReturn = LevelsTaskDoc(ref sErr, ref iObject);
            // sErr holds only what GetData reported, so a failure raised elsewhere in
            // LevelsTaskDoc reaches here with an empty message.
            if (iReturn != 1) throw new Exception(sErr);
        }

        /// <summary>
        /// Returns 1 on success and -1 after logging any exception; when Object is not 1 it binds
        /// nothing and still returns 1.
        /// </summary>
        private int LevelsTaskDoc(ref string sErr, ref int? Object)
        {
            int iReturnVal = -1;
            string[] sSQL = { "" };
            System.Data.DataRow[] myRows = null;
            int i = 1;

            try
            {
                // Detached while the data is rebuilt and reattached in finally, so it is attached
                // once again whether the load succeeds or throws.
                xtlTaskGenealogy.AfterExpand -= new DevExpress.XtraTreeList.NodeEventHandler(xtlTaskGenealogy_AfterExpand);

                if (Object == 1)
                {
                    // Every row starts with ICHK 0, and rows with LEVEL_NUMBER of -2 or lower are
                    // left out.
                    sSQL[0] = "*, SELECT 0 as ICHK,GENO_KEY, PARENT_GENO_KEY, OBJECT, LEVEL_NUMBER, LEVEL_CODE,  LEVEL_DESCRIPTION	FROM GENEALOGY 	WHERE OBJECT= " + Object.Value + " AND (LEVEL_NUMBER >-2)ORDER BY LEVEL_CODE";
                    if (oTools.GetData(oTools.Native, sSQL, ref oDsTaskLevels, ref sErr) == -1) throw new Exception(sErr);
                    //select checkbox of selected nodes is any
                    if (oDsTaskLevels != null || oDsTaskLevels.Tables.Count > 0)
                    {
                        //Set rimary key
                        oDsTaskLevels.Tables[0].PrimaryKey = new System.Data.DataColumn[] { oDsTaskLevels.Tables[0].Columns["GENO_KEY"] };
                        
                        if (!sTaskGeno.Equals(string.Empty))
                        {
                            // sTaskGeno must be a valid value list for a DataTable expression,
                            // e.g. "3,7" matches the rows keyed 3 and 7; the empty check above
                            // keeps "IN ()" from being built.
                            myRows = oDsTaskLevels.Tables[0].Select("GENO_KEY IN (" + sTaskGeno + ")");
                            if (myRows.Length > 0)
                            {
                                foreach (DataRow m in myRows)
                                {
                                    // i is 1, the same as repICHK.ValueChecked, so these rows show
                                    // as ticked.
                                    m["ICHK"] = i;
                                }
                            }
                            
                        }

                        // Marks the pre-check edits as unchanged so the table holds no pending
                        // changes.
                        oDsTaskLevels.AcceptChanges();//saves
                        
                    }
                    // A row whose PARENT_GENO_KEY equals another row's GENO_KEY is shown as that
                    // row's child.
                    xtlTaskGenealogy.KeyFieldName = "GENO_KEy";
                    xtlTaskGenealogy.ParentFieldName = "PARENT_GENO_KEy";
                    xtlTaskGenealogy.DataSource = oDsTaskLevels.Tables[0].DefaultView;
                    this.treeListColumn8.BestFit();
                }
                
                return 1;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "Reports");
                }
                catch { }
                return -1;

            }
            finally
            {
                myRows = null;
                sSQL = null;
                xtlTaskGenealogy.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(xtlTaskGenealogy_AfterExpand);
            }
            
        }

        /// <summary>
        /// Runs when a check box changes: ICHK on the first selected node is flipped, then the new
        /// value is spread either to every row (LEVEL_NUMBER -1) or to the node's descendants.
        /// </summary>
        private void repICHK_CheckStateChanged(object sender, System.EventArgs e)
        {
            int? iLevelNum;
            int? iGenoKey;
            // This local shadows the field and only fills the helpers' rsErr slot, so the field is
            // left unchanged here.
            string sTaskGeno = string.Empty;
            string sGenoTSK = string.Empty;
            bool bSel = true;
            try
            {
                if (xtlTaskGenealogy.Selection.Count > 0)
                {
                    // The value is flipped by hand between 0 and 1, and EndCurrentEdit commits it
                    // to the row before it is read back below.
                    xtlTaskGenealogy.Selection[0]["ICHK"] = Convert.ToInt32(xtlTaskGenealogy.Selection[0]["ICHK"]) == 0 ? 1 : 0;
                    xtlTaskGenealogy.EndCurrentEdit();
                }

                if (Convert.ToInt32(xtlTaskGenealogy.Selection[0]["ICHK"].ToString()) == 1)
                {
                    iLevelNum = Convert.ToInt32(xtlTaskGenealogy.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (iLevelNum == -1)
                    {
                        // A node at LEVEL_NUMBER -1 acts as "all": checking it checks every row in
                        // the table.
                        foreach (DataRow TNdr in oDsTaskLevels.Tables[0].Rows)
                        {
                            TNdr["ICHK"] = 1;
                            oDsTaskLevels.AcceptChanges();
                        }
                    }
                    else
                    {
                        iGenoKey = Convert.ToInt32(xtlTaskGenealogy.Selection[0]["GENO_KEY"].ToString());
                        if (iGenoKey != null)
                        {
                            sGenoTSK = iGenoKey.ToString();
                            // Example: checking key 5 whose children are 8 and 9, and where 9 has
                            // child 12, sets 8 and 9 first, then 12.
                            SelectAllChildTSK(ref sGenoTSK, ref oDsTaskLevels, ref bSel, ref sTaskGeno);
                        }
                        oDsTaskLevels.AcceptChanges();
                    }
                }
                else
                {
                    iLevelNum = Convert.ToInt32(xtlTaskGenealogy.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (iLevelNum == -1)
                    {
                        foreach (DataRow TNdr in oDsTaskLevels.Tables[0].Rows)
                        {
                            TNdr["ICHK"] = 0;
                            oDsTaskLevels.AcceptChanges();
                        }
                    }
                    // On uncheck, descendants are cleared even when the -1 branch has already
                    // cleared every row.
                    iGenoKey = Convert.ToInt32(xtlTaskGenealogy.Selection[0]["GENO_KEY"].ToString());
                    if (iGenoKey != null)
                    {
                        sGenoTSK = iGenoKey.ToString();
                        bSel = false;
                        SelectAllChild(ref sGenoTSK, ref oDsTaskLevels, ref bSel, ref sTaskGeno);
                    }
                    oDsTaskLevels.AcceptChanges();
                }

                oDsTaskLevels.AcceptChanges();
                xtlTaskGenealogy.KeyFieldName = "GENO_KEy";
                xtlTaskGenealogy.ParentFieldName = "PARENT_GENO_KEy";
                // Rebinding the data source makes the tree show the ICHK values changed directly
                // in the table.
                xtlTaskGenealogy.DataSource = oDsTaskLevels.Tables[0].DefaultView;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "Reports");
                }
                catch { }
            }
        }

        private void repICHK_CheckedChanged(object sender, System.EventArgs e)
        {
           
        }

        /// <summary>
        /// Walks the tree one generation per call: it sets ICHK on the rows whose parent is in
        /// sTaskGeno, gathers their keys into a new list and recurses on that list. It stops only
        /// when a generation has no children, so it relies on the parent links forming no cycle.
        /// rsErr is never written.
        /// </summary>
        private int SelectAllChildTSK(ref string sTaskGeno, ref System.Data.DataSet oDsTaskLevels, ref bool bSelect, ref string rsErr)
        {
            string sGenoTask = string.Empty;
            string sSiTskGeno = string.Empty;
            try
            {
                DataRow[] myRowsDoc = oDsTaskLevels.Tables[0].Select("PARENT_GENO_KEY IN (" + sTaskGeno + " )");
                if (myRowsDoc.Length > 0)
                {
                    foreach (DataRow DocdrDoc in myRowsDoc)
                    {
                        if (bSelect)
                        {
                            DocdrDoc["ICHK"] = 1;
                        }
                        else
                        {
                            DocdrDoc["ICHK"] = 0;
                        }
                        oDsTaskLevels.AcceptChanges();
                        sGenoTask += oTools.CompileSQL((DocdrDoc["GENO_KEY"].ToString()) + ",");  
                    }
                    oDsTaskLevels.AcceptChanges();
                    // Removes the trailing separator, e.g. "8,9," becomes "8,9", so the next IN
                    // list is well formed.
                    sGenoTask = sGenoTask.TrimEnd(',');
                    if (sGenoTask != string.Empty)
                    {
                        SelectAllChildTSK(ref sGenoTask, ref oDsTaskLevels, ref bSelect, ref sSiTskGeno);
                    }
                }

                return 1;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "Reports");
                }
                catch { }
                return -1;
            }
            finally
            {

            }
        }
        /// <summary>
        /// Same generation-by-generation walk as SelectAllChildTSK; the check handler calls it with
        /// bSelect false to clear descendants.
        /// </summary>
        private int SelectAllChild(ref string sDocGeno, ref System.Data.DataSet oDsDocLevels, ref bool bSelect, ref string rsErr)
        {
            string sGenoDoc = string.Empty;
            string sSiDocGeno = string.Empty;
            try
            {
                System.Data.DataRow[] myRowsDoc = oDsDocLevels.Tables[0].Select("PARENT_GENO_KEY IN (" + sDocGeno + " )");
                if (myRowsDoc.Length > 0)
                {
                    foreach (DataRow DocdrDoc in myRowsDoc)
                    {
                        if (bSelect)
                        {
                            DocdrDoc["ICHK"] = 1;
                        }
                        else
                        {
                            DocdrDoc["ICHK"] = 0;
                        }
                        oDsDocLevels.AcceptChanges();
                        sGenoDoc += oTools.CompileSQL((DocdrDoc["GENO_KEY"].ToString()) + ",");
                    }
                    oDsDocLevels.AcceptChanges();
                    sGenoDoc = sGenoDoc.TrimEnd(',');
                    if (sGenoDoc != string.Empty)
                    {
                        SelectAllChild(ref sGenoDoc, ref oDsDocLevels, ref bSelect, ref sSiDocGeno);
                    }
                }

                return 1;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "Reports");
                }
                catch { }
                return -1;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Both result fields are cleared first, so OK with nothing chosen returns empty strings.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.sTaskGeno = string.Empty;
            this.sTskLevels = string.Empty;

            try
            {
                if (IsSingle)
                {
                    if (xtlTaskGenealogy.Selection.Count > 0)
                    {
                        this.sTaskGeno = xtlTaskGenealogy.Selection[0]["GENO_KEY"].ToString();
                        this.sTskLevels = xtlTaskGenealogy.Selection[0]["LEVEL_DESCRIPTION"].ToString();
                    }
                }
                else
                {
                    // Rows are read in table order; e.g. checked rows 3 (A) and 7 (B) give "3,7"
                    // and "A,B".
                    foreach (DataRow dr in oDsTaskLevels.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(dr["ICHK"].ToString()) == 1)
                        {
                            this.sTaskGeno += dr["GENO_KEY"].ToString() + ",";
                            this.sTskLevels += dr["LEVEL_DESCRIPTION"].ToString() + ",";
                        }
                    }

                    if (!this.sTaskGeno.Equals(string.Empty))
                    {
                        // Drops the final comma added by the loop.
                        this.sTaskGeno = this.sTaskGeno.Substring(0, this.sTaskGeno.Length - 1);
                    }
                    if (!this.sTskLevels.Equals(string.Empty))
                    {
                        this.sTskLevels = this.sTskLevels.Substring(0, this.sTskLevels.Length - 1);
                    }
                }

                // Reached only if the loop succeeds; after an exception the form stays open with
                // partly built fields.
                this.Close();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "Reports");
                }
                catch { }
            }

        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
                this.bCancelled = true;
				// sTaskGeno and sTskLevels keep whatever they held, so callers should test
				// bCancelled.
				this.Close();

		
			}
			catch(Exception Ex)
			{
				{
					try
					{
						oTools.ErrorLog(Ex.ToString(),Ex.Message,"btnCancel_Click",this.Name,"Reports");
					}
					catch{}
					
				}
			}
		}

        /// <summary>
        /// Sets both fields from the first selected node but does not close the form; in multi mode
        /// OK rebuilds them from ICHK anyway.
        /// </summary>
        private void xtlTaskGenealogy_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            try
            {

                if (xtlTaskGenealogy.Selection.Count > 0)
                {
                    sTaskGeno = xtlTaskGenealogy.Selection[0]["GENO_KEY"].ToString();
					sTskLevels = xtlTaskGenealogy.Selection[0]["LEVEL_DESCRIPTION"].ToString();
                }
            }
            catch (Exception)
            {
                
                
            }
        }

        private void xtlTaskGenealogy_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
                // Expanding shows more rows, so the check column is resized to fit them.
                treeListColumn8.BestFit();
        }
	}
}

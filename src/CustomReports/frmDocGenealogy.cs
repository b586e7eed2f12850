/*
 * Shows a tree of document genealogy levels and lets the user pick one level or check several. The
 * load handler fills a DataSet through oTools.GetData and binds its first table to the tree.
 * Checking a node cascades the mark to its descendants, and the select-all box sets every row. OK
 * turns the checked or selected rows into comma-joined key and description strings in the public
 * fields sGeno and sDocLevels. Double-click does the same for the selected node, while Cancel
 * closes the form and leaves those fields unchanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Reports.CustomReports
{
    public class frmDocGenealogy : System.Windows.Forms.Form
    {

        #region                                 "Constructors and Variables"

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraTreeList.TreeList xtlDocGeno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcICHK;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevelName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcLevelDes;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevelNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentGeno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcGenoKey;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;
        private System.Windows.Forms.CheckBox chkSelectAll;

        public frmDocGenealogy()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The ref parameters are only read here and copied into fields, so nothing is written back
        /// through them. Results are left in the public fields sGeno and sDocLevels. rsGeno is a
        /// comma-separated key list that LevelsDoc uses to pre-check rows. rIsSingle switches the
        /// form between single-pick and multi-check mode.
        /// </summary>
        public frmDocGenealogy(ref Shared.Tools roTools,ref string rsGeno, ref string rsDocLevel,int riReportType, bool rIsSingle)
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();
            oTools          = roTools;
            sGeno           = rsGeno;
            sDocLevels      = rsDocLevel;
            iReportType     = riReportType;
            IsSingle        = rIsSingle;
        }

        #endregion

        #region                                 "Declarations"

        public Shared.Tools      oTools = null;
        public string            sGeno          = string.Empty;
        public string            sDocLevels     = string.Empty;
        /// <summary>
        /// Object selector passed to LevelsDoc; the load handler sets it to 0, which is the only
        /// value that loads anything.
        /// </summary>
        int? iObject                            = null;
        /// <summary>
        /// Holds the query result; only Tables[0] is used, and it is both the tree's data source
        /// and the store of ICHK marks that OK reads.
        /// </summary>
        private DataSet oDsDocLevels            = new DataSet();
        /// <summary>
        /// 0 keeps levels whose GENO_CORRES is 0 or NULL, 1 keeps levels whose GENO_CORRES is 1;
        /// any other value adds neither filter nor ORDER BY.
        /// </summary>
        int iReportType                         = 0;
        /// <summary>
        /// True means one level is picked by selection, so the check column and the select-all box
        /// are hidden.
        /// </summary>
        private bool IsSingle                   = false;

        #endregion
        
        #region                                 "Form Load"

        private void frmDocGenealogy_Load(object sender, System.EventArgs e)
        {

            string sErr         = string.Empty;
            int liRetVal        = -1;

            try
            {

               // A VisibleIndex of -1 hides the check column, and 0 shows it as the first column.
               if(IsSingle)
               {
                   tlcICHK.VisibleIndex  = -1;
                   chkSelectAll.Visible  = false;
               }
               else
               {
                   tlcICHK.VisibleIndex  = 0;
                   chkSelectAll.Visible  = true;
               }

                iObject     = 0;       //Document 
                liRetVal    = LevelsDoc(ref sErr, ref iObject);

                
                // LevelsDoc returns 1 on success and -1 with a message in sErr otherwise, so any
                // other result becomes an exception and reaches the warning box below.
                if (liRetVal != 1) throw new Exception(sErr);

            }
            catch (Exception ex)
            {
                // Logging failures are swallowed so that the user still sees the message.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
               
            }
        }

        #endregion

        #region                                 "Methods"

        /// <summary>
        /// Builds and runs the level query, pre-checks the rows listed in sGeno and binds the table
        /// to the tree. It returns 1, even when Object is not 0 and nothing is bound. It returns -1
        /// with the exception message in sErr on failure.
        /// </summary>
        private int LevelsDoc(ref string sErr, ref int? Object)
        {
            int liRetVal        = -1;
            DataRow[] dr        = null;
            int iChk            = 1;
            string[] ssSql      = new string[1];

            try
            {
                // detach after expand event while loading
                xtlDocGeno.AfterExpand -= new DevExpress.XtraTreeList.NodeEventHandler(xtlDocGeno_AfterExpand);

                // The AfterExpand handler is detached before this step and reattached in finally
                // on both success and failure, so the one subscription made by the designer is
                // kept.
                if (Object == 0)//Document
                {
                    // Every row starts with ICHK 0; LEVEL_NUMBER greater than -2 keeps level -1,
                    // which the check handler treats as the root that selects everything.
                    ssSql[0] = @"*, SELECT 0 as ICHK, GENEALOGY.GENO_KEY, GENEALOGY.PARENT_GENO_KEY, GENEALOGY.OBJECT, GENEALOGY.LEVEL_NUMBER, GENEALOGY.LEVEL_CODE, LEVEL_DESCRIPTION,DLD.GENO_CORRES	FROM GENEALOGY  LEFT OUTER JOIN DP_LEVEL_DOC DLD on DLD.GENO_KEY=GENEALOGY.GENO_KEY WHERE GENEALOGY.OBJECT= 0 AND (GENEALOGY.LEVEL_NUMBER >-2) ";

                    if (iReportType == 0)
                    {
                        //Used in documents and Queries
                        ssSql[0] += " AND (DLD.GENO_CORRES=0 OR DLD.GENO_CORRES IS NULL) ORDER BY GENEALOGY.LEVEL_DESCRIPTION";
                    }
                    if (iReportType == 1)
                    {
                        // Correspondence only.
                        ssSql[0] += " AND DLD.GENO_CORRES=1 ORDER BY GENEALOGY.LEVEL_DESCRIPTION";
                    }

                   

                    liRetVal = oTools.GetData(oTools.Native, ssSql, ref oDsDocLevels, ref sErr);
                    if (liRetVal == -1) throw new Exception(sErr);

                    if (oDsDocLevels != null || oDsDocLevels.Tables.Count != 0)
                    {
                        // Making GENO_KEY the primary key requires unique keys; duplicate keys in
                        // the result make this assignment throw, and the method then returns -1.
                        oDsDocLevels.Tables[0].PrimaryKey = new DataColumn[] { oDsDocLevels.Tables[0].Columns["GENO_KEY"] };

                        if (!sGeno.Equals(string.Empty))
                        {
                            // sGeno is placed inside an IN list, so it must hold comma-separated
                            // keys. For example, "3,8" marks rows 3 and 8 with ICHK 1.
                            dr = oDsDocLevels.Tables[0].Select("GENO_KEY IN (" + sGeno +")");
                            if (dr.Length != 0)
                                foreach (DataRow oDr in dr)
                                   oDr["ICHK"] = iChk;
                        }
                    }
                    xtlDocGeno.KeyFieldName = "GENO_KEy";
                    xtlDocGeno.ParentFieldName = "PARENT_GENO_KEy";
                    // Binding the DefaultView lets the tree build its hierarchy from the key and
                    // parent fields named just above.
                    xtlDocGeno.DataSource   = oDsDocLevels.Tables[0].DefaultView;

                }//Document end
               

                

                
                return 1;

            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
            finally
            {
                ssSql = null;
                dr = null;

                // reattach after expand event
                xtlDocGeno.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(xtlDocGeno_AfterExpand);
            }

        }

        /// <summary>
        /// Sets ICHK on all descendants of the given keys one generation at a time. For example, if
        /// 5 has children 7 and 9 and 7 has child 12, the call with "5" marks 7 and 9. It then
        /// recurses with "7,9" to mark 12, and the call with "12" finds no rows and stops. It
        /// returns 1, or -1 if an exception occurs.
        /// </summary>
        private int SelectAllChild(ref string sDocGeno, ref DataSet oDsDocLevels, ref bool bSelect, ref string rsErr)
        {
            string  sChildGeno = string.Empty;
            string  sErr        = string.Empty;
            try
            {
                
                // sDocGeno must be a comma-separated key list, because it is placed into an IN
                // clause.
                DataRow[] dr = oDsDocLevels.Tables[0].Select("PARENT_GENO_KEY IN (" + sDocGeno + " )");
                if (dr.Length != 0)
                {
                    foreach (DataRow oDr in dr)
                    {
                        if (bSelect)
                        {
                            oDr["ICHK"] = 1;
                        }
                        else
                        {
                            oDr["ICHK"] = 0;
                        }
                         
                        // Each edit is committed at once, so the rows stay Unchanged after the
                        // cascade.
                        oDsDocLevels.AcceptChanges();
                        sChildGeno += oDr["GENO_KEY"].ToString() + ",";
                    }
                    oDsDocLevels.AcceptChanges();
                    if (sChildGeno != string.Empty)
                    {
                        // The trailing comma is removed so the next level's IN list is valid.
                        sChildGeno = sChildGeno.TrimEnd(',');
                        SelectAllChild(ref sChildGeno, ref oDsDocLevels, ref bSelect, ref sErr);
                    }
                }

                return 1;

            }
            catch (Exception)
            {

                return - 1;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Sets every row's ICHK to match the select-all box, both on checking and on unchecking.
        /// </summary>
        private void SelectDelectAll()
        {
            try
            {

                foreach (DataRow oDr in oDsDocLevels.Tables[0].Rows)
                {
                    if (chkSelectAll.Checked)
                    {
                        oDr["ICHK"] = 1;
                    }
                    else
                    {
                        oDr["ICHK"] = 0;
                    }
                    oDsDocLevels.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {

            }
        }

        #endregion

        #region                                 "Fuctions"

        /// <summary>
        /// Runs when the check editor of a node changes. The mark on the first selected node is
        /// flipped by hand and the edit ended, and the new value then decides whether to cascade a
        /// check or a clear.
        /// </summary>
        private void repICHK_CheckStateChanged(object sender, System.EventArgs e)
        {
            int? iRootNode      = null;
            int? iGeno          = null;
            string sErr         = string.Empty;
            string sSelectGeno  = string.Empty;
            bool bChkSel        = true;
            try
            {

                if (xtlDocGeno.Selection.Count > 0)
                {
                    // Flips 0 to 1 or 1 to 0 on the node and then commits the edit, so the read
                    // below sees the new value.
                    xtlDocGeno.Selection[0][@"ICHK"] = Convert.ToInt32(xtlDocGeno.Selection[0][@"ICHK"]) == 0 ? 1 : 0;
                    xtlDocGeno.EndCurrentEdit();
                }

                if (Convert.ToInt32(xtlDocGeno.Selection[0][@"ICHK"].ToString()) == 1)
                {
                    iRootNode       = Convert.ToInt32(xtlDocGeno.Selection[0][@"LEVEL_NUMBER"].ToString());
                   
                    // A LEVEL_NUMBER of -1 is treated as the root, and checking it marks every row
                    // in the table, not just its descendants.
                    if (iRootNode == -1)
                    {
                        foreach (DataRow oDr in oDsDocLevels.Tables[0].Rows)
                        {
                            oDr["ICHK"] = 1;
                            oDsDocLevels.AcceptChanges();
                        }
                    }
                    else
                    {
                        iGeno = Convert.ToInt32(xtlDocGeno.Selection[0][@"GENO_KEY"].ToString());
                        if (iGeno != null)
                        {
                            sSelectGeno = iGeno.ToString();
                            SelectAllChild(ref sSelectGeno, ref oDsDocLevels, ref bChkSel, ref sErr);
                        }
                        oDsDocLevels.AcceptChanges();
                    }

                }
                else
                {
                    // When the mark is cleared, a level -1 node clears every row, and then the
                    // descendant walk below runs for every node, the root included.
                    iRootNode       = Convert.ToInt32(xtlDocGeno.Selection[0][@"LEVEL_NUMBER"].ToString());
                   
                    if (iRootNode == -1)
                    {
                        foreach (DataRow oDr in oDsDocLevels.Tables[0].Rows)
                        {
                            oDr["ICHK"] = 0;
                            oDsDocLevels.AcceptChanges();
                        }
                    }
                  
                    iGeno = Convert.ToInt32(xtlDocGeno.Selection[0][@"GENO_KEY"].ToString());
                    if (iGeno!=null)
                    {
                        sSelectGeno= iGeno.ToString();
                        bChkSel = false;
                        SelectAllChild(ref sSelectGeno, ref oDsDocLevels, ref bChkSel, ref sErr);
                    }
                    
                    oDsDocLevels.AcceptChanges();
                }
                oDsDocLevels.AcceptChanges();
                // Rebinding the view makes the tree show the ICHK changes that were made directly
                // on the DataTable rows.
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {

            }

        }


        /// <summary>
        /// The check and clear logic is in SelectDelectAll, which shows its own message box. This
        /// handler only logs what escapes it.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
            
                SelectDelectAll();
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkSelectAll_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Rebuilds sGeno and sDocLevels from scratch and closes the form in every case, even after
        /// an error.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            sGeno           = string.Empty;
            sDocLevels      = string.Empty;
            try
            {
                

                if (IsSingle)
                {
                    if (xtlDocGeno.Selection.Count > 0)
                    {
                        // sGeno was just emptied, so in single mode the selected key is taken,
                        // followed by a comma, and the description is taken without a separator.
                        if (!sGeno.Contains(xtlDocGeno.Selection[0][@"GENO_KEY"].ToString()))
                        {
                            sGeno += xtlDocGeno.Selection[0][@"GENO_KEY"].ToString() + ",";
                            sDocLevels += xtlDocGeno.Selection[0][@"LEVEL_DESCRIPTION"].ToString();
                        }
                       
                    }

                }
                else
                {
                    foreach (DataRow dr in oDsDocLevels.Tables[0].Rows)
                    {
                        // In multi mode, each row marked 1 adds its key and its description, each
                        // followed by a comma. For example, rows 3 and 8 give "3,8," before the
                        // trim.
                        if (Convert.ToInt32(dr[@"ICHK"].ToString()) == 1)
                        {
                            sGeno = sGeno + dr[@"GENO_KEY"].ToString() + ",";

                            sDocLevels = sDocLevels + dr[@"LEVEL_DESCRIPTION"].ToString() + ",";
                        }
                    }
                    // When CompileSQL returns a non-empty string for the built list, its last
                    // character, the trailing comma, is dropped.
                    if (oTools.CompileSQL(sGeno) != string.Empty)
                    {
                        sGeno = sGeno.Substring(0, sGeno.Length - 1);
                    }
                    if (oTools.CompileSQL(sDocLevels) != string.Empty)
                    {
                        sDocLevels = sDocLevels.Substring(0, sDocLevels.Length - 1);
                    }
                }
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {

            }
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Double-click acts like a single pick: it replaces both strings with the selected node's
        /// key and description, without separators, and closes the form.
        /// </summary>
        private void xtlDocGeno_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {

                if (xtlDocGeno.Selection.Count > 0)
                {
                    sGeno               = xtlDocGeno.Selection[0][@"GENO_KEY"].ToString();
                    sDocLevels          = xtlDocGeno.Selection[0][@"LEVEL_DESCRIPTION"].ToString();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {

            }
            Close();
        }

        /// <summary>
        /// Resizes the check column to fit its content each time a node is expanded, because newly
        /// shown rows may need a wider column.
        /// </summary>
        private void xtlDocGeno_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            tlcICHK.BestFit();
        }

        #endregion

        #region                                 "Dispose"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer's component container only during explicit disposal, and only
            // if one was created.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region                                 "Designer"

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocGenealogy));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.xtlDocGeno = new DevExpress.XtraTreeList.TreeList();
            this.tlcICHK = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcLevelName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcLevelDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLevelNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentGeno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcGenoKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocGeno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).BeginInit();
            this.SuspendLayout();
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSelectAll);
            this.groupBox1.Controls.Add(this.xtlDocGeno);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // xtlDocGeno
            // 
            this.xtlDocGeno.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcICHK,
            this.tlcLevelName,
            this.tcLevelDes,
            this.tlcLevelNo,
            this.tlcParentGeno,
            this.tcGenoKey});
            resources.ApplyResources(this.xtlDocGeno, "xtlDocGeno");
            this.xtlDocGeno.Name = "xtlDocGeno";
            this.xtlDocGeno.OptionsMenu.EnableColumnMenu = false;
            this.xtlDocGeno.OptionsMenu.EnableFooterMenu = false;
            this.xtlDocGeno.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHK});
            this.xtlDocGeno.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlDocGeno_AfterExpand);
            this.xtlDocGeno.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlDocGeno_MouseDoubleClick);
            // 
            // tlcICHK
            // 
            this.tlcICHK.ColumnEdit = this.repICHK;
            this.tlcICHK.FieldName = "ICHK";
            this.tlcICHK.Name = "tlcICHK";
            this.tlcICHK.OptionsColumn.AllowMove = false;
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
            // tlcLevelName
            // 
            resources.ApplyResources(this.tlcLevelName, "tlcLevelName");
            this.tlcLevelName.FieldName = "LEVEL_CODE";
            this.tlcLevelName.Name = "tlcLevelName";
            this.tlcLevelName.OptionsColumn.AllowEdit = false;
            this.tlcLevelName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcLevelName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tcLevelDes
            // 
            resources.ApplyResources(this.tcLevelDes, "tcLevelDes");
            this.tcLevelDes.FieldName = "LEVEL_DESCRIPTION";
            this.tcLevelDes.Name = "tcLevelDes";
            this.tcLevelDes.OptionsColumn.AllowEdit = false;
            this.tcLevelDes.OptionsColumn.AllowMove = false;
            this.tcLevelDes.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tcLevelDes.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcLevelNo
            // 
            resources.ApplyResources(this.tlcLevelNo, "tlcLevelNo");
            this.tlcLevelNo.FieldName = "LEVEL_NUMBER";
            this.tlcLevelNo.Name = "tlcLevelNo";
            this.tlcLevelNo.OptionsColumn.AllowMove = false;
            // 
            // tlcParentGeno
            // 
            resources.ApplyResources(this.tlcParentGeno, "tlcParentGeno");
            this.tlcParentGeno.FieldName = "PARENT_GENO_KEY";
            this.tlcParentGeno.Name = "tlcParentGeno";
            this.tlcParentGeno.OptionsColumn.AllowMove = false;
            // 
            // tcGenoKey
            // 
            resources.ApplyResources(this.tcGenoKey, "tcGenoKey");
            this.tcGenoKey.FieldName = "GENO_KEY";
            this.tcGenoKey.Name = "tcGenoKey";
            this.tcGenoKey.OptionsColumn.AllowMove = false;
            // 
            // frmDocGenealogy
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDocGenealogy";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmDocGenealogy_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocGeno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        
    }
}

/*
 * Lists GENEALOGY entries at one level number, optionally only the children of given parent keys,
 * each with a check box, and merges the user's choice into a level-value DataSet supplied by the
 * caller. The constructor stores that DataSet, the level number and the parent-key list. Load runs
 * LoadData, which queries the entries, ticks those whose GENO_KEY already appears in the caller's
 * rows, and binds the grid. OK then either removes unticked entries and their descendants from the
 * caller's rows, or, when nothing was removed, replaces that level's rows with the ticked entries.
 */
using System;using System.Collections;using System.ComponentModel;using System.Data;using System.Drawing;using System.Windows.Forms;using Shared;using System.Resources;using System.Configuration;using System.Threading;

namespace Reports.CustomReports
{
	/// <summary>
	/// Summary description for frmLevelValue.
	/// </summary>
	public class frmLevelValue : System.Windows.Forms.Form
	{
		#region Controls
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblGroups;
		private DevExpress.XtraTreeList.TreeList xtlGroups;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrigin;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLvlDescr;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlccode;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGkey;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCheckEdit;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentGenokey;
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region Objects
		/// <summary>
		/// The caller's DataSet: the constructor stores the same object the caller passed, so the
		/// row edits in btnOk_Click are visible to the caller.
		/// </summary>
		DataSet oDsList = new DataSet();
		/// <summary>
		/// Query result bound to the grid; its ICHK column is the tick state.
		/// </summary>
		DataSet oDs = new DataSet();
		private Shared.Tools oTools ;
		private string sErr=string.Empty;
		private string sLevelDes="";
		private string sLevelCode="";
		/// <summary>
		/// On entry, a list of parent keys placed verbatim inside an SQL IN clause, for example
		/// "'10','11'". btnOk_Click overwrites it with each added node's key.
		/// </summary>
		private string sGenokey="";
		private int iLevelNumber;
		public DataRow[] oRow;
		public DataSet oDsExisting = new DataSet();
        /// <summary>
        /// Set as soon as OK is clicked, before any work that might throw; Cancel leaves it false.
        /// </summary>
        public bool bOkclick = false;
        private bool bClickOk = false;

		#endregion
		#region Properties
		public int iLevelNo
		{   
			get{ return iLevelNumber;}
			set{ iLevelNumber=value;}
		}
		#endregion
        #region constructor
        /// <summary>
        /// The fields are set before InitializeComponent so they are ready when Load fires.
        /// </summary>
        public frmLevelValue(ref Shared.Tools roTools, ref DataSet roDsLOV, int riLevelNumber, string rsGenokey)
        {
            oDsList = roDsLOV;
            oTools = roTools;
            iLevelNo = riLevelNumber;
            sGenokey = rsGenokey;
            InitializeComponent();
        }
        #endregion

        #region Events &Methods
        private void frmLevelValue_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Binds the private LoadData by name; false makes CreateDelegate return null
                // instead of throwing. So if LoadData is renamed, DynamicInvoke fails and the
                // error is only logged.
                Delegate odelegate = Delegate.CreateDelegate(typeof(MyDelegate), this, "LoadData", false);
                odelegate.DynamicInvoke(null);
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
        #endregion

        #region Button Events
        public delegate void MyDelegate();
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            bClickOk = true;
            bOkclick = true;
            DataRow oDr;
            string sParentgeno = string.Empty;
            string sChildGeno = string.Empty;
            string sParentLevelno = string.Empty;
            bool bIValue = true;

            try
            {

                // Both columns are added when missing, so the Select filters below and the node
                // reads do not throw on a list that lacks them.
                if (!oDsList.Tables[0].Columns.Contains("PARENT_GENO_KEY"))
                {
                    oDsList.Tables[0].Columns.Add(new DataColumn("PARENT_GENO_KEY", typeof(System.String)));
                    oDsList.AcceptChanges();
                }
                if (!oDsList.Tables[0].Columns.Contains("ICHK"))
                {
                    oDsList.Tables[0].Columns.Add(new DataColumn("ICHK", typeof(System.Int32)));
                    oDsList.AcceptChanges();
                }
                // Finds the caller's rows already stored for this level.
                DataRow[] odrow = oDsList.Tables[0].Select("LEVEL_NUMBER=" + this.iLevelNo + " AND (GENO_KEY >-1)");
                if (odrow.Length != 0)
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode tln in this.xtlGroups.Nodes)
                    {

                        // Each unticked grid node marks its matching list rows with ICHK 1. In the
                        // list, 1 means "remove", unlike the grid, where 1 means ticked. For
                        // example, with list keys 5 and 7 at level 2 and grid node 7 unticked,
                        // list row 7 gets marked.
                        if (Convert.ToInt32(tln["ICHK"].ToString()) == 0)
                        {
                            DataRow[] drHdr = oDsList.Tables[0].Select("GENO_KEY='" + oTools.CompileSQL(tln["GENO_KEY"].ToString()) + "'");


                            foreach (DataRow drOt in drHdr)
                            {
                                drOt["ICHK"] = "1";
                                oDsList.AcceptChanges();
                            }
                            oDsList.AcceptChanges();
                        }
                    }
                }
                // Removes each marked row after first removing every list row below it through
                // PARENT_GENO_KEY. bIValue turns false once any row goes, which skips the add step
                // below.
                DataRow[] dr = oDsList.Tables[0].Select("LEVEL_NUMBER=" + this.iLevelNo + " AND (GENO_KEY >-1) AND ICHK=1");
                if (dr.Length != 0)
                {
                    foreach (DataRow odatarow in dr)
                    {
                        DataRow[] odr1 = oDsList.Tables[0].Select("PARENT_GENO_KEY='" + oTools.CompileSQL(odatarow["GENO_KEY"].ToString()) + "'");
                        if (odr1.Length != 0)
                        {
                            Recursion(odr1);
                        }
                        bIValue = false;
                        oDsList.Tables[0].Rows.Remove(odatarow);
                        oDsList.AcceptChanges();
                    }
                }
                oDsList.AcceptChanges();

                // Reached only when nothing was removed: all of this level's rows are dropped,
                // then each ticked node is added back. For example, ticked nodes 5 and 7 at level
                // 2 give two rows with LEVEL_NUMBER 2 and PARENT_LEVEL 2.
                if (bIValue == true)
                {
                    DataRow[] odrchildow = oDsList.Tables[0].Select("LEVEL_NUMBER=" + this.iLevelNo + " AND (GENO_KEY >-1)");
                    if (odrow.Length != 0)
                    {
                        foreach (DataRow odatarow in odrchildow)
                        {
                            oDsList.Tables[0].Rows.Remove(odatarow);
                        }
                    }
                }
                if (bIValue == true)
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode tln in this.xtlGroups.Nodes)
                    {
                        if (Convert.ToInt32(tln["ICHK"].ToString()) == 1)
                        {
                            sLevelDes = oTools.CompileSQL(tln["LEVEL_DESCRIPTION"].ToString());
                            sLevelCode = oTools.CompileSQL(tln["LEVEL_CODE"].ToString());
                            sGenokey = oTools.CompileSQL(tln["GENO_KEY"].ToString());
                            sParentgeno = string.Empty;
                            // PARENT_GENO_KEY stays null on the new row when the node's own value
                            // is empty.
                            if (!tln["PARENT_GENO_KEY"].ToString().Equals(System.String.Empty))
                            {
                                sParentgeno = oTools.CompileSQL(tln["PARENT_GENO_KEY"].ToString());
                            }
                            oDr = oDsList.Tables[0].NewRow();
                            oDr["LEVEL_NUMBER"] = iLevelNo;
                            oDr["LEVEL_NAME"] = sLevelDes;
                            oDr["LEVEL_CODE"] = sLevelCode;
                            oDr["GENO_KEY"] = sGenokey;
                            oDr["PARENT_LEVEL"] = iLevelNo;
                            if (!sParentgeno.Equals(System.String.Empty))
                            {
                                oDr["PARENT_GENO_KEY"] = sParentgeno;
                            }
                            oDsList.Tables[0].Rows.Add(oDr);
                            oDsList.AcceptChanges();
                        }
                    }

                }
                // Only the field is repointed here; the caller's DataSet object keeps the edits
                // made above.
                oDsList = oDs;
                oDsList.AcceptChanges();
                Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                // The error is logged first and then shown; the form stays open.
                MessageBox.Show(ex.Message);

            }
        }

        /// <summary>
        /// Closes without touching the caller's rows; bOkclick stays false.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Removes the given rows and their whole subtrees depth-first: each row's children, found
        /// by PARENT_GENO_KEY, are removed before the row itself. After logging, it rethrows so
        /// btnOk_Click shows the error.
        /// </summary>
        public void Recursion(DataRow[] oDr)
        {
            try
            {
                if (oDr.Length != 0)
                {
                    foreach (DataRow odr in oDr)
                    {
                        DataRow[] odr1 = oDsList.Tables[0].Select("PARENT_GENO_KEY=" + oTools.CompileSQL(odr["GENO_KEY"].ToString()));
                        if (odr1.Length != 0)
                        {
                            Recursion(odr1);
                        }
                        oDsList.Tables[0].Rows.Remove(odr);
                        oDsList.AcceptChanges();
                    }

                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                throw;
            }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Fills oDs for the current level and ticks the entries already present in the caller's
        /// list. A GetData result of -1 leaves the grid unbound; an exception is logged and stored
        /// in sErr.
        /// </summary>
        private void LoadData()
        {
            int iReturn = 1;
            string[] sqlCmd = new string[1];
            try
            {
                // A non-empty sGenokey limits the query to children of those parents, for example
                // PARENT_GENO_KEY IN ('10','11'); otherwise it takes the whole level. Every row
                // starts unticked because the query selects 0 as ICHK.
                if (sGenokey != string.Empty)
                {
                    sqlCmd[0] = " *,select distinct 0 as ICHK, LEVEL_CODE,LEVEL_DESCRIPTION,PARENT_GENO_KEY,LEVEL_NUMBER,GENO_KEY FROM GENEALOGY WHERE OBJECT=1 AND LEVEL_NUMBER=" + iLevelNo + " AND PARENT_GENO_KEY IN (" + sGenokey + ")";
                }
                else
                {
                    sqlCmd[0] = " *,select distinct 0 as ICHK,LEVEL_CODE,LEVEL_DESCRIPTION,LEVEL_NUMBER,PARENT_GENO_KEY,GENO_KEY FROM GENEALOGY WHERE OBJECT=1 AND LEVEL_NUMBER=" + iLevelNo;
                }
                iReturn = oTools.GetData(oTools.Native, sqlCmd, ref oDs, ref sErr);

                if (iReturn != -1)
                {
                    if (oDsList.Tables.Count > 0 && oDsList != null && oDsList.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow odr in oDsList.Tables[0].Rows)
                        {
                            // List rows with an empty GENO_KEY are skipped. For others, the
                            // trimmed key is looked up in the query result, and only the first
                            // match gets ticked.
                            if (odr["GENO_KEY"].ToString() != string.Empty)
                            {
                                DataRow[] drlocate = oDs.Tables[0].Select("GENO_KEY= '" + odr["GENO_KEY"].ToString().Trim() + "'");
                                if (drlocate != null)
                                {
                                    if (drlocate.Length != 0)
                                    {
                                        drlocate[0]["ICHK"] = 1;
                                    }
                                    oDs.AcceptChanges();
                                }
                            }
                        }
                    }

                    // The grid is bound only after the ticks are set, so the user sees the
                    // caller's current choice.
                    xtlGroups.DataSource = oDs.Tables[0].DefaultView;
                    xtlGroups.KeyFieldName = "LEVEL_CODe";
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                sErr = ex.Message;
            }
        }

        #endregion
        #region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Windows generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLevelValue));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblGroups = new System.Windows.Forms.Label();
            this.xtlGroups = new DevExpress.XtraTreeList.TreeList();
            this.tlcOrigin = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcLvlDescr = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlccode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcGkey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentGenokey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblGroups
            // 
            resources.ApplyResources(this.lblGroups, "lblGroups");
            this.lblGroups.Name = "lblGroups";
            // 
            // xtlGroups
            // 
            this.xtlGroups.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcOrigin,
            this.tlcLvlDescr,
            this.tlccode,
            this.tlcGkey,
            this.tlcParentGenokey});
            resources.ApplyResources(this.xtlGroups, "xtlGroups");
            this.xtlGroups.Name = "xtlGroups";
            this.xtlGroups.OptionsMenu.EnableColumnMenu = false;
            this.xtlGroups.OptionsMenu.EnableFooterMenu = false;
            this.xtlGroups.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlGroups.OptionsView.ShowFocusedFrame = false;
            this.xtlGroups.OptionsView.ShowRoot = false;
            this.xtlGroups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repCheckEdit});
            // 
            // tlcOrigin
            // 
            this.tlcOrigin.ColumnEdit = this.repCheckEdit;
            this.tlcOrigin.FieldName = "ICHK";
            this.tlcOrigin.Name = "tlcOrigin";
            this.tlcOrigin.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcOrigin.OptionsColumn.AllowSort = false;
            this.tlcOrigin.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcOrigin, "tlcOrigin");
            // 
            // repCheckEdit
            // 
            resources.ApplyResources(this.repCheckEdit, "repCheckEdit");
            this.repCheckEdit.Name = "repCheckEdit";
            this.repCheckEdit.ValueChecked = 1;
            this.repCheckEdit.ValueUnchecked = 0;
            // 
            // tlcLvlDescr
            // 
            resources.ApplyResources(this.tlcLvlDescr, "tlcLvlDescr");
            this.tlcLvlDescr.FieldName = "LEVEL_DESCRIPTION";
            this.tlcLvlDescr.Name = "tlcLvlDescr";
            this.tlcLvlDescr.OptionsColumn.AllowEdit = false;
            this.tlcLvlDescr.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcLvlDescr.OptionsColumn.AllowSort = false;
            this.tlcLvlDescr.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlccode
            // 
            resources.ApplyResources(this.tlccode, "tlccode");
            this.tlccode.FieldName = "LEVEL_CODE";
            this.tlccode.Name = "tlccode";
            this.tlccode.OptionsColumn.AllowEdit = false;
            this.tlccode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlccode.OptionsColumn.AllowSort = false;
            this.tlccode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcGkey
            // 
            resources.ApplyResources(this.tlcGkey, "tlcGkey");
            this.tlcGkey.FieldName = "GENO_KEY";
            this.tlcGkey.Name = "tlcGkey";
            // 
            // tlcParentGenokey
            // 
            resources.ApplyResources(this.tlcParentGenokey, "tlcParentGenokey");
            this.tlcParentGenokey.FieldName = "PARENT_GENO_KEY";
            this.tlcParentGenokey.Name = "tlcParentGenokey";
            // 
            // frmLevelValue
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlGroups);
            this.Controls.Add(this.lblGroups);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLevelValue";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmLevelValue_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCheckEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		
		#endregion
	}
}

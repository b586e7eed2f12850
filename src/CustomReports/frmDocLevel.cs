/*
 * Lets the user pick genealogy entries at one level and reconciles a caller-supplied list dataset
 * with that choice. The constructor keeps the caller's list and tools. On Load, LoadData queries
 * the level's entries, optionally under given parent keys, pre-checks those whose GENO_KEY is
 * already in the list, and binds the result to the tree list. On OK, btnOK_Click edits the list's
 * first table in place. It uses Recursion to drop unchecked entries with their descendants or, if
 * none were dropped, replaces the level's rows with the checked nodes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Reports.CustomReports{
	public class frmDocLevel : System.Windows.Forms.Form
	{
		#region PRIVATE VARIABLES
		/// <summary>
		/// Refers to the same DataSet object the caller passed in, so rows removed or added here
		/// are seen by the caller; btnOK_Click repoints this field to oDs only as its last step.
		/// </summary>
		private DataSet oDsList = new DataSet();
		private DataSet oDs = new DataSet();
		private Shared.Tools oTools;
		private string sErr = string.Empty; 
		private string sLevelDes = "";
		private string sLevelCode = "";
		private string sGenokey = "";
		private int iLevelNumber = 0;

		private System.Windows.Forms.Label lblavble;
		private DevExpress.XtraTreeList.TreeList xtlDocGroups;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrigin;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repIChkEdit;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevDesc;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCode;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGeno;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPntGeno;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region PUBLIC VARIABLES
		public int iLevelNo
		{
			get{ return iLevelNumber;}
			set{iLevelNumber=value;}
		}
		public DataRow[] oRow;
		public DataSet oDsExisting = new DataSet();
		public bool bOkclick = false;
		bool bClickOk=false;
		#endregion

		public frmDocLevel(ref Shared.Tools roTools,ref DataSet roDsLOV,int riLevelNumber,string rsGenokey)
		{
			this.oDsList = roDsLOV;
			this.oTools = roTools;
			iLevelNo=riLevelNumber;
			this.sGenokey = rsGenokey;
			InitializeComponent();
		}

		/// <summary>
		/// Removes each given row and, depth first, every row whose PARENT_GENO_KEY matches its
		/// GENO_KEY, children before parents. Example: B has key 7 and C has parent key 7;
		/// Recursion([B]) finds C, recurses to remove C, then removes B. Errors are logged and
		/// rethrown to the caller.
		/// </summary>
		public void Recursion(DataRow[] oDr)
		{
			try
			{
				if(oDr.Length!=0)
				{
					// Select returns a separate array, so removing its rows from the table does
					// not disturb this loop.
					foreach(DataRow oDRow in oDr)
					{
						DataRow[] dr=oDsList.Tables[0].Select("PARENT_GENO_KEY=" +oTools.CompileSQL(oDRow["GENO_KEY"].ToString()));
						if(dr.Length!=0)
							Recursion(dr);
						oDsList.Tables[0].Rows.Remove(oDRow);
						oDsList.AcceptChanges();
					}
				}
			}
			catch(System.Exception excp)
			{
				try
				{oTools.ErrorLog(excp.ToString(), excp.Message,"",(this.Name), "Reports");}
				catch{}
				throw;
			}
		}

		/// <summary>
		/// Fill grid with values
		/// Added checking for existing mapping
		/// </summary>
		private void LoadData()
		{
			int i=1;
			string[] sSql=new string[1];
			try
			{
				// sGenokey is placed as-is inside IN (...), so it must be a comma-separated list
				// of key values; when it is empty, every entry at the level is loaded.
				if(this.sGenokey!=string.Empty)
				{
					sSql[0]=" *,select distinct 0 as ICHK, LEVEL_CODE,LEVEL_DESCRIPTION,PARENT_GENO_KEY,LEVEL_NUMBER,GENO_KEY FROM GENEALOGY " +
							"WHERE OBJECT=0 AND LEVEL_NUMBER="+iLevelNo +" AND PARENT_GENO_KEY IN (" + this.sGenokey +")";
				}
				else
				{
					sSql[0]=" *,select distinct 0 as ICHK,LEVEL_CODE,LEVEL_DESCRIPTION,LEVEL_NUMBER,PARENT_GENO_KEY,GENO_KEY FROM GENEALOGY " +
							"WHERE OBJECT=0 AND LEVEL_NUMBER="+iLevelNo;
				}
				i=oTools.GetData(oTools.Native, sSql, ref oDs,ref sErr);
				// Any result other than -1 counts as success; on failure the grid stays unbound.
				if(i!=-1)
				{
					if(oDsList.Tables.Count>0 && oDsList!=null && oDsList.Tables[0].Rows.Count>0)
					{
						foreach(DataRow dr in oDsList.Tables[0].Rows)
						{
							if(dr["GENO_KEY"].ToString() != string.Empty)
							{
								DataRow[] drr=oDs.Tables[0].Select("GENO_KEY= '"+dr["GENO_KEY"].ToString().Trim()+"'");
								if(drr!=null)
								{
									if(drr.Length!=0)
										drr[0]["ICHK"] = 1;
									oDs.AcceptChanges();
								}
							}
						}
					}

					xtlDocGroups.DataSource = oDs.Tables[0].DefaultView;
					xtlDocGroups.KeyFieldName="LEVEL_CODe";
				}
			}
			catch(Exception Ex)
			{
				try
				{oTools.ErrorLog(Ex.ToString(), Ex.Message,"",(this.Name), "Reports");}
				catch{}
				sErr=Ex.Message;
			}
		}

		/// <summary>
		/// LoadData catches its own errors, so this catch only sees failures in building or
		/// invoking the delegate.
		/// </summary>
		private void frmDocLevel_Load(object sender, System.EventArgs e)
		{
			try
			{
				MyDelegate proc=new MyDelegate(LoadData);
				proc.DynamicInvoke(null);
			}
			catch(Exception Ex)
			{
				try
				{oTools.ErrorLog(Ex.ToString(), Ex.Message,"",(this.Name), "Reports");}
				catch{}
			}
		}
		public delegate void MyDelegate();

		/// <summary>
		/// Works on the list's first table in steps. List rows matching an unchecked grid node get
		/// ICHK 1, and every row at this level with ICHK 1 is then removed along with its
		/// descendants. Only if none was removed are the level's rows cleared and one row added per
		/// checked node. Example: list keys 5 and 7, node 5 checked and 7 unchecked; if row 5's
		/// ICHK is not already 1, only row 7 and its descendants are removed and nothing is added.
		/// On error the message is shown and the form stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			bClickOk=true;
			bool bCheck=true;
			bOkclick=true;
			DataRow drNew;
			string sPNtGenoKey = string.Empty;
			
			try
			{
				// Adding missing columns first lets the filters and ICHK writes below run on a
				// list that lacks them.
				if(!oDsList.Tables[0].Columns.Contains("PARENT_GENO_KEY"))
				{
					oDsList.Tables[0].Columns.Add(new DataColumn("PARENT_GENO_KEY",typeof(string)));
					oDsList.AcceptChanges();
				}
				if(!oDsList.Tables[0].Columns.Contains("ICHK"))
				{
					oDsList.Tables[0].Columns.Add(new DataColumn("ICHK",typeof(int)));
					oDsList.AcceptChanges();
				}
				DataRow[] drUpdate = oDsList.Tables[0].Select("LEVEL_NUMBER=" + iLevelNo + " AND (GENO_KEY >-1)");
				if(drUpdate.Length != 0)
				{
					foreach(DevExpress.XtraTreeList.Nodes.TreeListNode oTNode in xtlDocGroups.Nodes)
					{
						if(Convert.ToInt32(oTNode["ICHK"].ToString()) == 0)
						{
							DataRow[] drIChk = oDsList.Tables[0].Select("GENO_KEY='" + oTools.CompileSQL(oTNode["GENO_KEY"].ToString()) + "'");
							foreach(DataRow drow in drIChk)
							{
								drow["ICHK"] = "1";
								oDsList.AcceptChanges();
							}
							oDsList.AcceptChanges();
						}
					}
				}
				
				DataRow[] drSCheck = oDsList.Tables[0].Select("LEVEL_NUMBER=" + iLevelNo + " AND (GENO_KEY >-1) AND ICHK=1");
				if(drSCheck.Length!=0)
				{
					foreach(DataRow drow in drSCheck)
					{

						DataRow[] drr=oDsList.Tables[0].Select("PARENT_GENO_KEY='" + oTools.CompileSQL(drow["GENO_KEY"].ToString()) + "'");
						if(drr.Length!=0)
							Recursion(drr);
						bCheck=false;
						oDsList.Tables[0].Rows.Remove(drow);
						oDsList.AcceptChanges();
					}
				}
				oDsList.AcceptChanges();
				
				if(bCheck)
				{
					DataRow[] dratt=oDsList.Tables[0].Select("LEVEL_NUMBER=" + iLevelNo + " AND (GENO_KEY >-1)");
					if(drUpdate.Length!=0)
					{
						foreach(DataRow dr in dratt)
						{
							oDsList.Tables[0].Rows.Remove(dr);
						}
					}
				}
				
				if(bCheck)
				{
					foreach(DevExpress.XtraTreeList.Nodes.TreeListNode oNode in xtlDocGroups.Nodes)
					{
						if(Convert.ToInt32(oNode["ICHK"].ToString())==1)
						{
							sLevelDes = oTools.CompileSQL(oNode["LEVEL_DESCRIPTION"].ToString());
							sLevelCode = oTools.CompileSQL(oNode["LEVEL_CODE"].ToString());
							sGenokey = oTools.CompileSQL(oNode["GENO_KEY"].ToString());
							sPNtGenoKey = string.Empty;
							if(!oNode["PARENT_GENO_KEY"].ToString().Equals(string.Empty))
							{
								sPNtGenoKey = oTools.CompileSQL(oNode["PARENT_GENO_KEY"].ToString());
							}
							
							// The list table must already have LEVEL_NUMBER, LEVEL_NAME,
							// LEVEL_CODE, GENO_KEY and PARENT_LEVEL columns; a missing one throws
							// into the catch below.
							drNew = oDsList.Tables[0].NewRow();
							drNew["LEVEL_NUMBER"]=iLevelNo;
							drNew["LEVEL_NAME"]=sLevelDes;
							drNew["LEVEL_CODE"]=sLevelCode;
							drNew["GENO_KEY"]=sGenokey;
							drNew["PARENT_LEVEL"] = iLevelNo;
							if(!(sPNtGenoKey.Equals(string.Empty)))
							{
								drNew["PARENT_GENO_KEY"] = sPNtGenoKey;
							}
							oDsList.Tables[0].Rows.Add(drNew);
							oDsList.AcceptChanges();
						}
					}
				}
				oDsList = oDs;
				oDsList.AcceptChanges();
				Close();
			}
			catch(Exception Ex)
			{
				try
				{oTools.ErrorLog(Ex.ToString(), Ex.Message,"",(this.Name), "Reports");}
				catch{}
				MessageBox.Show(Ex.Message);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocLevel));
			this.lblavble = new System.Windows.Forms.Label();
			this.xtlDocGroups = new DevExpress.XtraTreeList.TreeList();
			this.tlcOrigin = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repIChkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.tlcLevDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcGeno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPntGeno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.xtlDocGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repIChkEdit)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblavble
			// 
			resources.ApplyResources(this.lblavble, "lblavble");
			this.lblavble.Name = "lblavble";
			// 
			// xtlDocGroups
			// 
			this.xtlDocGroups.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.tlcOrigin,
				this.tlcLevDesc,
				this.tlcCode,
				this.tlcGeno,
				this.tlcPntGeno});
			resources.ApplyResources(this.xtlDocGroups, "xtlDocGroups");
			this.xtlDocGroups.Name = "xtlDocGroups";
			this.xtlDocGroups.OptionsMenu.EnableColumnMenu = false;
			this.xtlDocGroups.OptionsMenu.EnableFooterMenu = false;
			this.xtlDocGroups.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlDocGroups.OptionsView.ShowFocusedFrame = false;
			this.xtlDocGroups.OptionsView.ShowRoot = false;
			this.xtlDocGroups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repIChkEdit});
			// 
			// tlcOrigin
			// 
			this.tlcOrigin.ColumnEdit = this.repIChkEdit;
			this.tlcOrigin.FieldName = "ICHK";
			this.tlcOrigin.Name = "tlcOrigin";
			resources.ApplyResources(this.tlcOrigin, "tlcOrigin");
			// 
			// repIChkEdit
			// 
			resources.ApplyResources(this.repIChkEdit, "repIChkEdit");
			this.repIChkEdit.Name = "repIChkEdit";
			this.repIChkEdit.ValueChecked = 1;
			this.repIChkEdit.ValueUnchecked = 0;
			// 
			// tlcLevDesc
			// 
			resources.ApplyResources(this.tlcLevDesc, "tlcLevDesc");
			this.tlcLevDesc.FieldName = "LEVEL_DESCRIPTION";
			this.tlcLevDesc.Name = "tlcLevDesc";
			// 
			// tlcCode
			// 
			resources.ApplyResources(this.tlcCode, "tlcCode");
			this.tlcCode.FieldName = "LEVEL_CODE";
			this.tlcCode.Name = "tlcCode";
			// 
			// tlcGeno
			// 
			resources.ApplyResources(this.tlcGeno, "tlcGeno");
			this.tlcGeno.FieldName = "GENO_KEY";
			this.tlcGeno.Name = "tlcGeno";
			// 
			// tlcPntGeno
			// 
			resources.ApplyResources(this.tlcPntGeno, "tlcPntGeno");
			this.tlcPntGeno.FieldName = "PARENT_GENO_KEY";
			this.tlcPntGeno.Name = "tlcPntGeno";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnOK);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmDocLevel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.xtlDocGroups);
			this.Controls.Add(this.lblavble);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDocLevel";
			this.Load += new System.EventHandler(this.frmDocLevel_Load);
			((System.ComponentModel.ISupportInitialize)(this.xtlDocGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repIChkEdit)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

/*
 * A dialog that lists the order systems belonging to one or more project ids and lets the user
 * pick one row, or tick several, returning the choice through the public fields sSystem and
 * sSystemDes. The constructor copies the caller's values, Load sets the check column and Select
 * all box for the chosen mode, and FillSystem queries the rows and pre-ticks those already in
 * sSystem. The ICHK column of oDsSystem is the shared state: the check editor, Select all and OK
 * all read or write it. Callers read the public fields after the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Utilities;
using System.Data.SqlClient;
using System.Resources;

namespace Reports.CustomReports
{
	/// <summary>
	/// System selection
	/// </summary>
	public class frmSystem : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraTreeList.TreeList xtlSystem;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSystems;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSystemCode;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSystemDes;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSI;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStructureId;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;
		private System.Windows.Forms.CheckBox chkSelectAll;
		public Shared.Tools oTools	   = null;		
		string  sProjectID				= string.Empty;
		/// <summary>
		/// On entry holds previously chosen ids already quoted for an SQL IN list, such as
		/// "'12','15'"; after OK it holds the new choice in the same form.
		/// </summary>
		public  string sSystem			= string.Empty;
		public string sSystemDes        = string.Empty;
		System.Data.DataSet oDsSystem	= null;
		/// <summary>
		/// True selects single-row picking; false selects check-box multi-selection.
		/// </summary>
		bool IsSingle = false;
		private System.ComponentModel.IContainer components = null;

		#region "Constructor"
		public frmSystem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// The ref parameters are only read into fields, so results come back through sSystem and
		/// sSystemDes rather than through the ref arguments.
		/// </summary>
		public frmSystem(ref Shared.Tools roTools, ref string  rsProjectID, ref string rsSystem,ref string rsSystemDes,bool rIsSingle)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			oTools			= roTools;
			sProjectID		= rsProjectID;
			sSystem			= rsSystem;
			sSystemDes		= rsSystemDes;
			IsSingle		= rIsSingle;
		}
		#endregion "Constructor"

		#region "Procedures"
		private void frmSystem_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(IsSingle)
				{
					// A VisibleIndex of -1 hides the ICHK check column in single mode.
					tlcSystems.VisibleIndex	= -1;
					chkSelectAll.Visible	= false;
				}
				else
				{
					tlcSystems.VisibleIndex	= 0;
					chkSelectAll.Visible	= true;
				}
				FillSystem();
			}
			catch(Exception)
			{
			}
		}
		private void FillSystem()
		{
			int iRetVal						= -1;
			string[] Param					= new string[1];
			string  sError					= string.Empty;
			oDsSystem				 		= new System.Data.DataSet();
			System.Data.DataSet oDsSystemID = new System.Data.DataSet();
			System.Data.DataRow[] oDRs		= null;
			int InChk						= 1;
			try
			{
				if(!sProjectID.Equals(string.Empty))
				{
					// Every row starts with ICHK 0 so the check editor has a column to bind to;
					// sProjectID is placed inside an IN list, so it must be one or more
					// comma-separated ids.
					Param[0]				= "*,SELECT 0 AS ICHK, ORDER_SYSTEM.ORD_SYS_ID,ORDER_SYSTEM.ORDER_ID, ORDER_SYSTEM.SYSTEM_CODE,ORDER_SYSTEM.SI_NO ,part_group_mstr.GROUP_DESC, part_group_mstr.GROUP_ID FROM  ORDER_SYSTEM inner join part_group_mstr  ON ORDER_SYSTEM.SYSTEM_CODE = part_group_mstr.GROUP_CODE where  ORDER_SYSTEM.ORDER_ID IN (" + sProjectID + ")";
					iRetVal					= oTools.GetData(oTools.Native, Param, ref oDsSystem, ref sError);
					// GetData signals success with 1; any other value is raised with its error
					// text and ends in the catch log.
					if(iRetVal != 1)
						throw(new Exception(sError));

					if(oDsSystem != null && oDsSystem.Tables.Count > 0 && oDsSystem.Tables[0].Rows.Count > 0)
					{
						if(!sSystem.Equals(string.Empty))
						{
							// Re-ticks the rows from the previous choice, e.g. sSystem "'12','15'"
							// sets ICHK to 1 on rows 12 and 15.
							oDRs		= oDsSystem.Tables[0].Select("ORD_SYS_ID IN (" + sSystem + ")");
							if(oDRs.Length != 0)
							{
								foreach(System.Data.DataRow oDR in oDRs)
								{
									oDR["ICHK"]	= InChk;
								}
							}
						}
						xtlSystem.DataSource	= oDsSystem.Tables[0].DefaultView;
						xtlSystem.KeyFieldName	= "ORD_SYS_Id";
					}
				}
				// Runs even when no project id was given or no rows came back.
				xtlSystem.Columns["ICHK"].Caption			= " ";
			}
			catch(Exception ex)
			{
				oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"Reports");
			}
			finally
			{
				Param	= null;
				oDRs	= null;
			}
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			
			// Both results are cleared first, so an OK with nothing selected or checked returns
			// empty strings.
			sSystem		= string.Empty;
			sSystemDes	= string.Empty;
			try
			{				
				
					if(IsSingle) // single
					{
					
						if(xtlSystem.Selection.Count>0)
						{
							// The id is wrapped in quotes so the result fits an IN list, e.g.
							// "'12'".
							sSystem			= "'" + xtlSystem.Selection[0]["ORD_SYS_ID"].ToString() + "'";
							sSystemDes		= xtlSystem.Selection[0]["SYSTEM_CODE"].ToString();
						}
					}
					else // multiple selection
					{
						foreach(DevExpress.XtraTreeList.Nodes.TreeListNode oNode in xtlSystem.Nodes)
						{
							// ICHK is 1 or 0 because repICHK stores those values for checked and
							// unchecked.
							if(System.Convert.ToInt32(oNode["ICHK"].ToString()) == 1)
							{
								sSystem		= sSystem + "'" + oNode["ORD_SYS_ID"].ToString() + "',";
								sSystemDes	= sSystemDes + oNode["SYSTEM_CODE"].ToString() + ",";
							}
						}
						// Each item was added with a trailing comma, which is cut here: rows 12
						// and 15 give "'12','15',", then "'12','15'".
						if(!oTools.CompileSQL(sSystem).Equals(string.Empty))
							sSystem		= sSystem.Substring(0,sSystem.Length -1);
						if(!oTools.CompileSQL(sSystemDes).Equals(string.Empty))
							sSystemDes	= sSystemDes.Substring(0,sSystemDes.Length -1);
					}
			}
			catch(Exception ex)
			{
				oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"Reports");
			}
			finally
			{
				// The form closes even when building the result failed.
				this.Close();
			}
			
		}

		private void repICHK_CheckStateChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Pushes the clicked check value into the bound row at once, so ICHK is current
				// when OK walks the nodes.
				xtlSystem.PostEditor();
			}
			catch(Exception ex)
			{
				try{oTools.ErrorLog(ex.ToString(),ex.Message,"repICHK_CheckStateChanged",this.Name,"Reports");}catch{}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{				
				this.Close();
			}
			catch(Exception ex)
			{
				try{oTools.ErrorLog(ex.ToString(),ex.Message,"btnCancel_Click",this.Name,"Reports");}catch{}
			}	
		}

		private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				SelectDelectAll();
			}
			catch(Exception ex)
			{
				try{oTools.ErrorLog(ex.ToString(),ex.Message,"chkSelectAll_CheckedChanged",this.Name,"Reports");}catch{}
			}
		}
		/// <summary>
		/// Sets ICHK on every loaded row to 1 or 0 to match the Select all box.
		/// </summary>
		private void SelectDelectAll()
		{
			try
			{
				if(oDsSystem != null && oDsSystem.Tables.Count >0 && oDsSystem.Tables[0].Rows.Count > 0)
				{
					foreach(System.Data.DataRow oDR in oDsSystem.Tables[0].Rows)
					{
						if(chkSelectAll.Checked)
							oDR["ICHK"]		= 1;
						else
							oDR["ICHK"]		= 0;
						// Commits the row's change, so the dataset keeps no pending edits from
						// this loop.
						oDsSystem.AcceptChanges();
					}
				}
				
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation );
			}
			finally
			{
			}
		}

		/// <summary>
		/// Records the first selected row as single mode would, but does not close; a later OK
		/// rebuilds both values.
		/// </summary>
		private void xtlSystem_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(xtlSystem.Selection.Count > 0)
				{
					sSystem		= "'" + xtlSystem.Selection[0]["ORD_SYS_ID"].ToString() + "'";
					sSystemDes	= xtlSystem.Selection[0]["SYSTEM_CODE"].ToString();                
				}
			}
			catch(Exception) 
			{
			}	
		}
		#endregion "Procedures"

		#region "Dispose"

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion "Dispose"

		#region "Windows Form Designer generated code"
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSystem));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkSelectAll = new System.Windows.Forms.CheckBox();
			this.xtlSystem = new DevExpress.XtraTreeList.TreeList();
			this.tlcSystems = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.tlcSystemCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcSystemDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcSI = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcStructureId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlSystem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repICHK)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkSelectAll);
			this.groupBox1.Controls.Add(this.xtlSystem);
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
			// xtlSystem
			// 
			this.xtlSystem.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcSystems,
            this.tlcSystemCode,
            this.tlcSystemDes,
            this.tlcSI,
            this.tlcStructureId});
			resources.ApplyResources(this.xtlSystem, "xtlSystem");
			this.xtlSystem.Name = "xtlSystem";
			this.xtlSystem.OptionsMenu.EnableColumnMenu = false;
			this.xtlSystem.OptionsMenu.EnableFooterMenu = false;
			this.xtlSystem.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlSystem.OptionsView.ShowFocusedFrame = false;
			this.xtlSystem.OptionsView.ShowRoot = false;
			this.xtlSystem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHK});
			this.xtlSystem.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlSystem_MouseDoubleClick);
			// 
			// tlcSystems
			// 
			this.tlcSystems.ColumnEdit = this.repICHK;
			this.tlcSystems.FieldName = "ICHK";
			this.tlcSystems.Name = "tlcSystems";
			this.tlcSystems.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcSystems.OptionsColumn.AllowSort = false;
			this.tlcSystems.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.tlcSystems, "tlcSystems");
			// 
			// repICHK
			// 
			resources.ApplyResources(this.repICHK, "repICHK");
			this.repICHK.Name = "repICHK";
			this.repICHK.ValueChecked = ((object)(1));
			this.repICHK.ValueUnchecked = ((object)(0));
			this.repICHK.CheckStateChanged += new System.EventHandler(this.repICHK_CheckStateChanged);
			// 
			// tlcSystemCode
			// 
			resources.ApplyResources(this.tlcSystemCode, "tlcSystemCode");
			this.tlcSystemCode.FieldName = "SYSTEM_CODE";
			this.tlcSystemCode.Name = "tlcSystemCode";
			this.tlcSystemCode.OptionsColumn.AllowEdit = false;
			this.tlcSystemCode.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcSystemCode.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcSystemDes
			// 
			resources.ApplyResources(this.tlcSystemDes, "tlcSystemDes");
			this.tlcSystemDes.FieldName = "GROUP_DESC";
			this.tlcSystemDes.Name = "tlcSystemDes";
			this.tlcSystemDes.OptionsColumn.AllowEdit = false;
			this.tlcSystemDes.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcSystemDes.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcSI
			// 
			resources.ApplyResources(this.tlcSI, "tlcSI");
			this.tlcSI.FieldName = "SI_NO";
			this.tlcSI.Name = "tlcSI";
			this.tlcSI.OptionsColumn.AllowEdit = false;
			this.tlcSI.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcSI.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcStructureId
			// 
			resources.ApplyResources(this.tlcStructureId, "tlcStructureId");
			this.tlcStructureId.FieldName = "STRUCTURE_ID";
			this.tlcStructureId.Name = "tlcStructureId";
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
			// frmSystem
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSystem";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmSystem_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlSystem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repICHK)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion "Windows Form Designer generated code"
	}
}

/*
 * Shows the document origin master list so the user can choose one or more origins, and hands the
 * choice back through public fields. Callers pass the current comma-separated origin IDs, which
 * FillOrigin pre-checks. In single mode the check column and select-all box are hidden and the
 * selected row is used instead. btnOK_Click or a double-click writes IDs and descriptions into
 * sDocOrigin, sDocOriginDes and sDocOriginCode and sets bIsOriginSelect, so callers read these
 * after the form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Reports.CustomReports{
	public class frmDocumentOrigin : System.Windows.Forms.Form
	{
		
		#region PRIVATE VARIABLES
		private bool bOriginSelected = false;
		/// <summary>
		/// Becomes true when OK finishes without error or when a double-click hits a selected row;
		/// closing through btnClose leaves it unchanged.
		/// </summary>
		public bool bIsOriginSelect 
		{
			get{return bOriginSelected;}
		}
		
		public Shared.Tools oTools=null;
		private DataSet oDsorigin = new DataSet();
		public string sDocOrigin = string.Empty;
		public string sDocOriginDes = string.Empty;
		public string sDocOriginCode = string.Empty;

		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraTreeList.TreeList xtlOrigin;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrigin;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDescr;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrgcode;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnClose;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;
		private System.Windows.Forms.CheckBox chkSelectAll;
		private bool IsSingle=false;
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region CTORS
		public frmDocumentOrigin()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The ref parameters are only read; later changes to the fields do not flow back into the
		/// caller's variables, so results must be read from the public fields.
		/// </summary>
		public frmDocumentOrigin(ref Shared.Tools roTools, ref System.String rsDocOrigin, ref System.String rsDocOriginDes, bool rIsSingle)
		{
			
			InitializeComponent();

			oTools = roTools;
			sDocOrigin = rsDocOrigin;
			sDocOriginDes = rsDocOriginDes;
			this.IsSingle = rIsSingle;
		}

		public frmDocumentOrigin(ref Shared.Tools roTools, ref System.String rsDocOrigin, 
								ref System.String rsDocOriginDes, ref System.String rsDocOriginCode, bool rIsSingle)
		{
			
			InitializeComponent();

			oTools = roTools;
			sDocOrigin = rsDocOrigin;
			sDocOriginDes = rsDocOriginDes;
			sDocOriginCode = rsDocOriginCode;
			this.IsSingle = rIsSingle;
		}
		#endregion

		#region EVENTS
		private void frmDocumentOrigin_Load(object sender, System.EventArgs e)
		{
			int iRet = -1;
			string sErr = string.Empty;
			
			try
			{
				if(IsSingle)
				{
					this.tlcOrigin.VisibleIndex = -1;
					this.chkSelectAll.Visible = false;
				}
				else
				{
					this.tlcOrigin.VisibleIndex = 0;
					this.chkSelectAll.Visible = true;
				}
				
				iRet = FillOrigin(ref sErr);
				if(iRet != 1) throw new Exception("Error while collecting Data");
			}
			catch(Exception e1)
			{
				oTools.ErrorLog(e1.ToString(), e1.Message,"",(this.Name), "Reports");
			}
		}
		/// <summary>
		/// Returns 1 on success, GetData's own result when that is not 1, and -1 after logging an
		/// exception. sDocOrigin goes straight into an ID IN (...) filter, so "3,8" checks the rows
		/// with ID 3 and 8.
		/// </summary>
		private int FillOrigin(ref string sErr)
		{
			int iRet = -1;
			string [] sSql = new string[1];
			DataRow[] drSelect = null;
			int iValue = 1;
			try
			{
				sSql[0] = "*,SELECT 0 AS ICHK,CODE,DESCR,ID FROM DOC_ORG_MSTR ORDER BY DESCR";

				iRet = oTools.GetData(oTools.Native, sSql, ref oDsorigin, ref sErr);
				if(iRet != 1) return iRet;

				if(sDocOrigin.Equals(string.Empty) == false)
				{
					drSelect = oDsorigin.Tables[0].Select("ID IN (" + sDocOrigin + ")");

					if(drSelect.Length != 0)
					{
						foreach (DataRow drow in drSelect)
						{
							drow["ICHK"] = iValue;
						}
					}
				}

				xtlOrigin.Columns["ICHK"].Caption = " ";
				this.xtlOrigin.KeyFieldName = "CODe";
				xtlOrigin.DataSource  =  oDsorigin.Tables[0].DefaultView;
			}
			catch(Exception e)
			{
				try
				{oTools.ErrorLog(e.ToString(), e.Message,"",(this.Name), "Reports");}
				catch{}
				sErr = e.Message;
				return -1;
			}

			return 1;
		}


		/// <summary>
		/// Posting the editor writes the check box value into the bound row at once, so ICHK is
		/// current when btnOK_Click reads the nodes.
		/// </summary>
		private void repICHK_CheckStateChanged(object sender, System.EventArgs e)
		{
			try
			{
				xtlOrigin.PostEditor();
			}
			catch(Exception er)
			{
				try
				{oTools.ErrorLog(er.ToString(), er.Message,"repICHK_CheckStateChanged",(this.Name), "Reports");}
				catch{}
			}
		}

		/// <summary>
		/// Clears the outputs first, so a multi-select with nothing checked returns empty strings
		/// while bOriginSelected still becomes true. The form closes in every case, including after
		/// a logged error.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			sDocOrigin = string.Empty;
			sDocOriginDes = string.Empty;
			sDocOriginCode = string.Empty;

			try
			{
				if(IsSingle)
				{
                    if (xtlOrigin.Selection.Count > 0)
					{
						sDocOrigin = xtlOrigin.Selection[0]["ID"].ToString();
						sDocOriginDes = xtlOrigin.Selection[0]["DESCR"].ToString();
						sDocOriginCode = xtlOrigin.Selection[0]["ID"].ToString();
					}
				}
				else
				{
					foreach(DevExpress.XtraTreeList.Nodes.TreeListNode oTNode in xtlOrigin.Nodes)
					{
						if(Convert.ToInt32(oTNode["ICHK"].ToString()) == 1)
						{
							// Each checked node appends its value plus a comma; for checked IDs 3
							// and 8 the string becomes "3,8," and the trailing comma is cut below
							// to give "3,8".
							sDocOrigin = sDocOrigin + oTNode["ID"].ToString() + ",";
							sDocOriginDes = sDocOriginDes + oTNode["DESCR"].ToString() + ",";
							sDocOriginCode = sDocOriginCode + oTNode["ID"].ToString() + ",";
						} 
					}
					
					if(oTools.CompileSQL(sDocOrigin) != "")
						sDocOrigin = sDocOrigin.Substring(0, (sDocOrigin.Length - 1));
					if(oTools.CompileSQL(sDocOriginDes) != "")
						sDocOriginDes = sDocOriginDes.Substring(0, (sDocOriginDes.Length - 1));
					if(oTools.CompileSQL(sDocOriginCode) != "")
						sDocOriginCode = sDocOriginCode.Substring(0, (sDocOriginCode.Length - 1));
				}
				
				bOriginSelected = true;
			}
			catch(Exception E3)
			{
				oTools.ErrorLog(E3.ToString(), E3.Message,"",(this.Name), "Reports");
			}
			finally
			{
				Close();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				Close();
			}
			catch(Exception er)
			{
				try
				{oTools.ErrorLog(er.ToString(), er.Message,"btnClose_Click",(this.Name), "Reports");}
				catch{}
			}
		}

		private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.SelectDelectAll();
			}
			catch(Exception er)
			{
				try
				{oTools.ErrorLog(er.ToString(), er.Message,"chkSelectAll_CheckedChanged",(this.Name), "Reports");}
				catch{}
			}
		}
		#endregion

		#region OTHER FUNCTIONS
		/// <summary>
		/// Sets ICHK to 1 or 0 on every row to match the select-all box; errors are shown in a
		/// message box titled with the application name.
		/// </summary>
		private void SelectDelectAll()
		{
			try
			{
				foreach (DataRow drAll in oDsorigin.Tables[0].Rows)
				{
					if(this.chkSelectAll.Checked == true)
					{
						drAll["ICHK"] = 1;
					}
					else
					{
						drAll["ICHK"] = 0; 
					}
					oDsorigin.AcceptChanges();
				}
			}

			catch( Exception ex )
			{
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		/// <summary>
		/// Takes the first selected row as the single choice, as btnOK_Click does in single mode;
		/// errors are ignored and the form closes either way.
		/// </summary>
		private void xtlOrigin_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
                if (xtlOrigin.Selection.Count > 0)
				{
					sDocOrigin = xtlOrigin.Selection[0]["ID"].ToString();
					sDocOriginDes = xtlOrigin.Selection[0]["DESCR"].ToString();
					sDocOriginCode = xtlOrigin.Selection[0]["ID"].ToString();
					bOriginSelected = true;
				}
			}
			catch(Exception)
			{
			}
			finally
			{
				Close();
			}
		}
		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentOrigin));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkSelectAll = new System.Windows.Forms.CheckBox();
			this.xtlOrigin = new DevExpress.XtraTreeList.TreeList();
			this.tlcOrigin = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.tlcDescr = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcOrgcode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlOrigin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repICHK)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkSelectAll);
			this.groupBox1.Controls.Add(this.xtlOrigin);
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
			// xtlOrigin
			// 
			this.xtlOrigin.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.tlcOrigin,
				this.tlcDescr,
				this.tlcOrgcode});
			resources.ApplyResources(this.xtlOrigin, "xtlOrigin");
			this.xtlOrigin.Name = "xtlOrigin";
			this.xtlOrigin.OptionsMenu.EnableColumnMenu = false;
			this.xtlOrigin.OptionsMenu.EnableFooterMenu = false;
			this.xtlOrigin.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlOrigin.OptionsView.ShowFocusedFrame = false;
			this.xtlOrigin.OptionsView.ShowRoot = false;
			this.xtlOrigin.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repICHK});
			this.xtlOrigin.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlOrigin_MouseDoubleClick);
			// 
			// tlcOrigin
			// 
			this.tlcOrigin.ColumnEdit = this.repICHK;
			this.tlcOrigin.FieldName = "ICHK";
			this.tlcOrigin.Name = "tlcOrigin";
			this.tlcOrigin.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcOrigin.OptionsColumn.AllowSort = false;
			this.tlcOrigin.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.tlcOrigin, "tlcOrigin");
			// 
			// repICHK
			// 
			resources.ApplyResources(this.repICHK, "repICHK");
			this.repICHK.Name = "repICHK";
			this.repICHK.ValueChecked = 1;
			this.repICHK.ValueUnchecked = 0;
			this.repICHK.CheckStateChanged += new System.EventHandler(this.repICHK_CheckStateChanged);
			// 
			// tlcDescr
			// 
			resources.ApplyResources(this.tlcDescr, "tlcDescr");
			this.tlcDescr.FieldName = "DESCR";
			this.tlcDescr.Name = "tlcDescr";
			this.tlcDescr.OptionsColumn.AllowEdit = false;
			this.tlcDescr.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcDescr.OptionsColumn.AllowSort = false;
			this.tlcDescr.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcOrgcode
			// 
			resources.ApplyResources(this.tlcOrgcode, "tlcOrgcode");
			this.tlcOrgcode.FieldName = "CODE";
			this.tlcOrgcode.Name = "tlcOrgcode";
			this.tlcOrgcode.OptionsColumn.AllowEdit = false;
			this.tlcOrgcode.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcOrgcode.OptionsColumn.AllowSort = false;
			this.tlcOrgcode.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmDocumentOrigin
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDocumentOrigin";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmDocumentOrigin_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlOrigin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repICHK)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

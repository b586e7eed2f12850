/*
 * Shows the rows of LIFECYCLE_STATUS_MASTER in a tree list and lets the caller pick one lifecycle
 * status code or several. The constructor takes the caller's Tools object, a list of quoted codes
 * to tick in advance, and a single-or-multi flag. Load then shows or hides the check column and
 * the select-all box, and fills the grid through FillLcsDetails. Select, or a double-click, writes
 * the choice into the public sStatusCode and sStatusCodeDes fields, sets bLCsSelected and closes
 * the form. The caller reads those fields after the form closes; Cancel closes without touching
 * them.
 */
using System;using System.Collections;using System.ComponentModel;using System.Data;using System.Drawing;using System.Windows.Forms;using Shared;using System.Resources;using System.Configuration;using System.Threading;
using DevExpress.XtraTreeList;
namespace Reports.CustomReports
{	/// <summary>
	/// Summary description for frmLCS.
	/// </summary>
	public class frmLCS : System.Windows.Forms.Form
	{
		#region Controls
		private DevExpress.XtraTreeList.TreeList xtlLCS;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLifecycle;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStatus_code;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStatusType;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStatus;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUseEx;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSelect;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcICHK;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;
		private System.Windows.Forms.CheckBox chkSelectAll;
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region Objects
		/// <summary>
		/// Holds the query result. Table 0 is bound to the tree list, and its ICHK column is the
		/// check state that FillLcsDetails, SelectDelectAll and btnSelect_Click all read or write.
		/// </summary>
		DataSet oDsLCS = new DataSet();
		/// <summary>
		/// On entry, a list of codes to tick, placed verbatim inside a DataTable IN filter, for
		/// example "'WIP','REL'". On exit it holds the codes the user picked, in the same quoted,
		/// comma-joined form.
		/// </summary>
		public string sStatusCode = string.Empty;
		public string sStatusCodeDes = string.Empty;
		public Shared.Tools oTools = null;
		/// <summary>
		/// True means the pick comes from the tree's selected row; false means it comes from the
		/// ICHK check column.
		/// </summary>
		private bool IsSingle=false;
        /// <summary>
        /// True only after Select or a double-click produced at least one code; it stays false
        /// after Cancel.
        /// </summary>
        public bool bLCsSelected 
        {
            get { return bIsSelected; }
            
        }
        private bool bIsSelected = false;

		#endregion
		#region Constructors

		public frmLCS()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// The form never writes back through the ref parameters; results leave only through the
		/// public fields.
		/// </summary>
		public frmLCS(ref Shared.Tools roTools,ref string rsStatusCode, bool rIsSingle)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			oTools = roTools;
			sStatusCode = rsStatusCode;
			IsSingle= rIsSingle;

		}
		#endregion

         #region FormLoad

        /// <summary>
        /// In single mode the check column is hidden by giving it VisibleIndex -1. If the fill
        /// fails, its error text is shown and the form stays open with an empty grid.
        /// </summary>
        private void frmLCS_Load(object sender, System.EventArgs e)
        {
            try
            {
                string sErr = string.Empty;
              
                if (IsSingle == true)
                {
                    tlcICHK.VisibleIndex = -1;
                    chkSelectAll.Visible = false;
                }
                else
                {
                    tlcICHK.VisibleIndex = 0;
                    chkSelectAll.Visible = true;
                }
                if (FillLcsDetails(ref sErr) <= 0)
                {
                    
                    throw new Exception(sErr);
                    

                }
                 
                

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        #endregion
           #region Methods

        /// <summary>
        /// Returns 1 after binding the grid. It returns -1 when GetData does not report more than
        /// zero, when no rows come back, or when any step throws; in those cases sErr carries the
        /// exception message, if there was one. Every row starts unticked because the query selects
        /// 0 as ICHK.
        /// </summary>
        private int FillLcsDetails(ref string sErr)
        {


            string[] SqlCmd = new string[1];
            int iReturn = -1;
            DataRow[] oDr = null;
            int iChk = 1;
            try
            {
                SqlCmd[0] = "*, SELECT 0 as ICHK,LCS.STATUS_CODE, LCS.STATUS_DESC ,LCS.STATUS_TYPE,LCS.USE_EXT_REV_SERIES FROM   LIFECYCLE_STATUS_MASTER LCS  ";
               
                if (oTools.GetData(oTools.Native, SqlCmd, ref oDsLCS, ref sErr) > 0)
                {

                    if (oDsLCS != null && oDsLCS.Tables.Count > 0 && oDsLCS.Tables[0].Rows.Count > 0)
                    {
                        // STATUS is not part of the query; it is filled here from STATUS_TYPE for
                        // display only.
                        oDsLCS.Tables[0].Columns.Add("STATUS", typeof(string));
                        oDsLCS.AcceptChanges();
                        foreach (DataRow odr in oDsLCS.Tables[0].Rows)
                        {
                            // Rows with a null or blank STATUS_TYPE keep a null STATUS. So do
                            // numeric types other than 0, 1 and 2. Text that is not a number makes
                            // Convert.ToInt32 throw, which fails the whole fill.
                            if (odr["STATUS_TYPE"] == System.DBNull.Value || odr["STATUS_TYPE"].ToString().Trim().Length==0 )  { continue; }

                            // For example, STATUS_TYPE "1" gives "Released" and "2" gives "Final
                            // Released".
                            if (Convert.ToInt32(odr["STATUS_TYPE"].ToString()) == 0)
                            {
                                odr["STATUS"] = "Work In Progress";
                            }
                            else if (Convert.ToInt32(odr["STATUS_TYPE"].ToString()) == 1)
                            {
                                odr["STATUS"] = "Released";
                            }
                            if (Convert.ToInt32(odr["STATUS_TYPE"].ToString()) == 2)
                            {
                                odr["STATUS"] = "Final Released";
                            }


                        }
                        if (!sStatusCode.Equals(string.Empty))
                        {
                            // With sStatusCode "'WIP','REL'", the filter becomes STATUS_CODE IN
                            // ('WIP','REL') and those two rows get ticked. A list that does not
                            // parse as a filter throws, and the fill returns -1.
                            oDr = oDsLCS.Tables[0].Select("STATUS_CODE IN (" + sStatusCode + ")");
                            if (oDr.Length != 0)
                            {
                                foreach (DataRow odr in oDr)
                                {
                                    odr["ICHK"] = iChk;
                                }
                            }
                            oDsLCS.AcceptChanges();
                        }
                        xtlLCS.DataSource = oDsLCS.Tables[0].DefaultView;
                        xtlLCS.KeyFieldName = "STATUS_CODe";
                        oDsLCS.Tables[0].PrimaryKey = new DataColumn[] { oDsLCS.Tables[0].Columns["ID"] };
                        return iReturn = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    // Logging is wrapped so that a failure in ErrorLog cannot hide the message
                    // already stored in sErr.
                    oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"Reports");
                }
                catch { }
                
            }
            finally
            {
                oDr=null;
            }
            return iReturn;
        }
        #endregion
      
		#region Controls Events






        /// <summary>
        /// Clears both outputs first, so a failed or empty pick never leaves the preselected codes
        /// behind. The form closes in the finally block whether or not reading the choice throws.
        /// </summary>
        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            sStatusCode = string.Empty;
            sStatusCodeDes = string.Empty;
            int iReturn = -1;
            try
            {
                if (IsSingle)
                {
                    // Single mode takes only the first selected node; if nothing is selected, both
                    // outputs stay empty.
                    if (xtlLCS.Selection.Count > 0)
                    {
                        sStatusCode = "'" + oTools.CompileSQL(xtlLCS.Selection[0]["STATUS_CODE"].ToString()) + "'";
                        sStatusCodeDes = xtlLCS.Selection[0]["STATUS_DESC"].ToString();
                    }
                }
                else
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oTln in xtlLCS.Nodes)
                    {
                        // 1 matches repICHK.ValueChecked. For example, with A and C ticked and B
                        // not, the loop builds "'A','C'," and "descA,descC," before the trailing
                        // commas are cut.
                        if (Convert.ToInt32(oTln["ICHK"].ToString()) == 1)
                        {
                            sStatusCode = sStatusCode + "'" + oTools.CompileSQL(oTln["STATUS_CODE"].ToString()) + "',";
                            sStatusCodeDes = sStatusCodeDes + oTln["STATUS_DESC"].ToString() + ",";

                        }
                    }
                    if (!sStatusCode.Equals(string.Empty))
                    {
                        sStatusCode = sStatusCode.Substring(0, sStatusCode.Length - 1);
                        sStatusCodeDes = sStatusCodeDes.Substring(0, sStatusCodeDes.Length - 1);
                    }
                }
                if (sStatusCode.Length > 0)
                    bIsSelected = true;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
            }
            finally 
            {
                this.Close();
            
            }         
        }

        /// <summary>
        /// PostEditor pushes the check editor's value into the bound row at once, so
        /// btnSelect_Click sees the tick even if the cell still has focus.
        /// </summary>
        private void repICHK_CheckedChanged(object sender, System.EventArgs e)
        {
            xtlLCS.PostEditor();
            oDsLCS.AcceptChanges();
        }
        /// <summary>
        /// Sets ICHK on every row to 1 or 0 to match the select-all box; an empty or missing table
        /// is left alone.
        /// </summary>
        private void SelectDelectAll()
        {
            try
            {
                if (oDsLCS != null && oDsLCS.Tables.Count > 0 && oDsLCS.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in oDsLCS.Tables[0].Rows)
                    {
                        if (chkSelectAll.Checked)
                        {
                            dr["ICHK"] = 1;
                        }
                        else
                        {
                            dr["ICHK"] = 0;
                        }
                        oDsLCS.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
            finally
            { 
            
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectDelectAll();


            }
            catch (Exception ex) 
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message,"chkSelectAll_CheckedChanged",this.Name,"Reports"); }
                catch { }
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
               this.Close();

            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnCancel_Click", this.Name, "Reports"); }
                catch { }
            }

        }

        /// <summary>
        /// Acts like a single-mode pick whatever IsSingle is, replacing any ticked list with the
        /// selected row. The form closes even when nothing is selected, and then bLCsSelected stays
        /// false. An exception skips Close and is ignored.
        /// </summary>
        private void xtlLCS_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        
            try
            {
               
                    if (xtlLCS.Selection.Count > 0)
                    {
                        sStatusCode = "'" + oTools.CompileSQL(xtlLCS.Selection[0]["STATUS_CODE"].ToString()) + "'";
                        sStatusCodeDes = xtlLCS.Selection[0]["STATUS_DESC"].ToString();
                        bIsSelected = true;
                       
                    }
                    this.Close();
            }
            catch (Exception)
            {
               

            }
            finally { }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLCS));
            this.xtlLCS = new DevExpress.XtraTreeList.TreeList();
            this.tlcICHK = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcLifecycle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStatus_code = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStatusType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcUseEx = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.xtlLCS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).BeginInit();
            this.SuspendLayout();
            // 
            // xtlLCS
            // 
            this.xtlLCS.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcICHK,
            this.tlcLifecycle,
            this.tlcStatus_code,
            this.tlcStatusType,
            this.tlcStatus,
            this.tlcUseEx});
            resources.ApplyResources(this.xtlLCS, "xtlLCS");
            this.xtlLCS.Name = "xtlLCS";
            this.xtlLCS.OptionsMenu.EnableColumnMenu = false;
            this.xtlLCS.OptionsMenu.EnableFooterMenu = false;
            this.xtlLCS.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlLCS.OptionsView.ShowFocusedFrame = false;
            this.xtlLCS.OptionsView.ShowRoot = false;
            this.xtlLCS.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHK});
            this.xtlLCS.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlLCS_MouseDoubleClick);
            // 
            // tlcICHK
            // 
            resources.ApplyResources(this.tlcICHK, "tlcICHK");
            this.tlcICHK.ColumnEdit = this.repICHK;
            this.tlcICHK.FieldName = "ICHK";
            this.tlcICHK.Name = "tlcICHK";
            // 
            // repICHK
            // 
            resources.ApplyResources(this.repICHK, "repICHK");
            this.repICHK.Name = "repICHK";
            this.repICHK.ValueChecked = 1;
            this.repICHK.ValueUnchecked = 0;
            this.repICHK.CheckedChanged += new System.EventHandler(this.repICHK_CheckedChanged);
            // 
            // tlcLifecycle
            // 
            resources.ApplyResources(this.tlcLifecycle, "tlcLifecycle");
            this.tlcLifecycle.FieldName = "STATUS_DESC";
            this.tlcLifecycle.Name = "tlcLifecycle";
            this.tlcLifecycle.OptionsColumn.AllowEdit = false;
            this.tlcLifecycle.OptionsColumn.AllowMove = false;
            this.tlcLifecycle.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcLifecycle.OptionsColumn.AllowSort = false;
            this.tlcLifecycle.OptionsColumn.ReadOnly = true;
            this.tlcLifecycle.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcStatus_code
            // 
            resources.ApplyResources(this.tlcStatus_code, "tlcStatus_code");
            this.tlcStatus_code.FieldName = "STATUS_CODE";
            this.tlcStatus_code.Name = "tlcStatus_code";
            this.tlcStatus_code.OptionsColumn.AllowEdit = false;
            // 
            // tlcStatusType
            // 
            resources.ApplyResources(this.tlcStatusType, "tlcStatusType");
            this.tlcStatusType.FieldName = "STATUS_TYPE";
            this.tlcStatusType.Name = "tlcStatusType";
            this.tlcStatusType.OptionsColumn.AllowEdit = false;
            // 
            // tlcStatus
            // 
            resources.ApplyResources(this.tlcStatus, "tlcStatus");
            this.tlcStatus.FieldName = "STATUS";
            this.tlcStatus.Name = "tlcStatus";
            this.tlcStatus.OptionsColumn.AllowEdit = false;
            this.tlcStatus.OptionsColumn.AllowMove = false;
            this.tlcStatus.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcStatus.OptionsColumn.ReadOnly = true;
            this.tlcStatus.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcUseEx
            // 
            resources.ApplyResources(this.tlcUseEx, "tlcUseEx");
            this.tlcUseEx.FieldName = "USE_EXT_REV_SERIES";
            this.tlcUseEx.Name = "tlcUseEx";
            this.tlcUseEx.OptionsColumn.AllowEdit = false;
            this.tlcUseEx.OptionsColumn.AllowMove = false;
            this.tlcUseEx.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcUseEx.OptionsColumn.AllowSort = false;
            this.tlcUseEx.OptionsColumn.ReadOnly = true;
            this.tlcUseEx.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // frmLCS
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.xtlLCS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLCS";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmLCS_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlLCS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



		#endregion
    }

	}

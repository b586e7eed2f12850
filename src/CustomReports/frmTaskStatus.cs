/*
 * Offers a fixed list of five task statuses as a checkable list and returns the chosen status
 * codes and descriptions through public fields. The caller passes the current codes, which are
 * pre-checked on load, and a flag for single mode. In single mode the check column and select-all
 * box are hidden, and OK returns the selected row. Otherwise OK joins the STATUS and DESC of every
 * checked row into comma lists. FillTaskStatus builds the list in memory; nothing is read from a
 * database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace Reports.CustomReports
{
    public class frmTaskStatus : Form
    {
        public frmTaskStatus()
        {
            InitializeComponent();
        }
        #region Private Local Variables
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraTreeList.TreeList xtlDocStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDocStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStatusDesDoc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkSelectAll;

        public Shared.Tools oTools = null;
        /// <summary>
        /// Status codes in, result out: replaced only by OK or a double-click, so Cancel leaves the
        /// caller's value.
        /// </summary>
        public string sDocStatus = string.Empty;
        public string sDocStatusDes = string.Empty;
        private DataSet oDsTaskStatus = null;
        /// <summary>
        /// True selects single mode: one row picked by selection instead of by check marks.
        /// </summary>
        private bool IsSingle = false;
        private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// rsDocStatus is used inside a DataTable.Select IN expression against the string STATUS
        /// column, so it must be a comma-separated value list such as "'2','4'".
        /// </summary>
        public frmTaskStatus(ref Shared.Tools roTools, ref string rsDocStatus, ref string rsDocStatusDes, bool rIsSingle)
        {
            InitializeComponent();
            oTools = roTools;
            sDocStatus = rsDocStatus;
            sDocStatusDes = rsDocStatusDes;
            IsSingle = rIsSingle;
        }


        private void frmTaskStatus_Load(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            int lRet = -1;
            if (IsSingle)
            {
                tlcDocStatus.VisibleIndex = -1;
                chkSelectAll.Visible = false;
            }
            else
            {
                tlcDocStatus.VisibleIndex = 0;
                chkSelectAll.Visible = true;
            }

            // A failed fill throws out of the Load handler with the message that FillTaskStatus
            // put in sErr.
            lRet = FillTaskStatus(ref sErr);
            if (lRet != 1)
                throw new Exception(sErr);
        }
        /// <summary>
        /// Builds a table with ICHK (Int32), DESC and STATUS, adds the five statuses unchecked in
        /// display order, then checks the rows named in sDocStatus. Returns 1 on success; on
        /// failure it returns 0 with sErr set.
        /// </summary>
        private int FillTaskStatus(ref string sErr)
        {
            oDsTaskStatus = new DataSet();
            // The two arrays are paired by index, so they must stay the same length and order.
            // Example: "Completed" pairs with "4" and "UnScheduled" with "0".
            string[] sStatusDESC = { "WIP", "Completed", "Issued", "Scheduled", "UnScheduled" };
            string[] sStatus = { "2", "4", "3", "1", "0" };
            int lStatus = 0;
            DataRow[] sFilteredRow = null;
            int iSelect = 1;
            try
            {
                oDsTaskStatus.Tables.Add();
                oDsTaskStatus.Tables[0].Columns.Add("ICHK", typeof(System.Int32));
                oDsTaskStatus.Tables[0].Columns.Add("DESC", System.Type.GetType("System.String"));
                oDsTaskStatus.Tables[0].Columns.Add("STATUS", System.Type.GetType("System.String"));
                for (int i = 0; i < sStatusDESC.Length; i++)
                {
                    DataRow OdRow = oDsTaskStatus.Tables[0].NewRow();
                    OdRow["ICHK"] = Convert.ToInt32(lStatus.ToString());
                    OdRow["DESC"] = sStatusDESC[i];
                    OdRow["STATUS"] = sStatus[i];
                    oDsTaskStatus.Tables[0].Rows.Add(OdRow);
                }
                oDsTaskStatus.AcceptChanges();
                if ((oDsTaskStatus != null) || (oDsTaskStatus.Tables.Count != 0) )
                {
                    if (!sDocStatus.Equals(string.Empty))
                    {
                        // Example: sDocStatus "'2','3'" checks the WIP and Issued rows.
                        sFilteredRow = oDsTaskStatus.Tables[0].Select("STATUS IN (" + sDocStatus + ")");
                        if (sFilteredRow.Length > 0)
                        {
                            foreach (DataRow mRow in sFilteredRow)
                            {
                                mRow["ICHK"] = iSelect;
                            }
                        }
                    }
                    oDsTaskStatus.AcceptChanges();
                }
                xtlDocStatus.DataSource = oDsTaskStatus.Tables[0].DefaultView;
                // The description column serves as node key, so descriptions must stay unique.
                xtlDocStatus.KeyFieldName = "DESc";
                // A blank caption leaves the checkbox column header empty.
                xtlDocStatus.Columns["ICHK"].Caption = " ";
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                    sFilteredRow = null;
                }
                return 0;

            }
            finally
            {
            }

        }

        private void repICHK_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Writes the checkbox value into the node's row so btnOK reads the new ICHK when
                // it scans the nodes.
                xtlDocStatus.PostEditor();
            }
            catch (Exception eas)
            {
                try
                {
                    oTools.ErrorLog(eas.ToString(), eas.Message, "repICHK_CheckStateChanged", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Clears both fields first, so a choice with nothing picked returns empty strings. The
        /// Close in finally runs even if building the lists fails. Single mode takes the first
        /// selected node. Otherwise the nodes with ICHK 1 are joined; example: WIP and Issued
        /// checked give "2,3" and "WIP,Issued".
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            sDocStatus = string.Empty;
            sDocStatusDes = string.Empty;
            try
            {
                if (IsSingle)
                {
                    if (xtlDocStatus.Selection.Count > 0)
                    {
                        sDocStatus = xtlDocStatus.Selection[0]["STATUS"].ToString();
                        sDocStatusDes = xtlDocStatus.Selection[0]["DESC"].ToString();
                    }
                }
                else
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode objXtt in xtlDocStatus.Nodes)
                    {
                        if ((oDsTaskStatus != null) && (oDsTaskStatus.Tables.Count > 0) && (oDsTaskStatus.Tables[0].Rows.Count > 0))
                        {
                            if ((objXtt["ICHK"] != null) && (objXtt["ICHK"].ToString() != string.Empty) && (Convert.ToInt32(objXtt["ICHK"].ToString()) == 1))
                            {
                                sDocStatus = sDocStatus + objXtt["STATUS"].ToString() + ",";
                                sDocStatusDes = sDocStatusDes + objXtt["DESC"].ToString() + ",";
                            }
                        }
                    }
                    // The trailing comma is dropped only when CompileSQL of the list is not empty,
                    // so an empty list is left as is.
                    if (oTools.CompileSQL(sDocStatus) != "")
                    {
                        sDocStatus = sDocStatus.Substring(0, sDocStatus.Length - 1);
                    }
                    if (oTools.CompileSQL(sDocStatusDes) != "")
                    {
                        sDocStatusDes = sDocStatusDes.Substring(0, sDocStatusDes.Length - 1);
                    }
                }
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



        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception eas)
            {
                try
                {
                    oTools.ErrorLog(eas.ToString(), eas.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch { }
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            SelectDelectAll();
        }
        /// <summary>
        /// Sets every row's ICHK to 1 or 0 to match the select-all box, committing after each row.
        /// </summary>
        private void SelectDelectAll()
        {
            try
            {
                if ((oDsTaskStatus != null) && (oDsTaskStatus.Tables.Count > 0) && (oDsTaskStatus.Tables[0].Rows.Count > 0))
                {
                    foreach (DataRow mRow in oDsTaskStatus.Tables[0].Rows)
                    {
                        if (chkSelectAll.Checked)
                        {
                            mRow["ICHK"] = 1;
                        }
                        else
                        {
                            mRow["ICHK"] = 0;
                        }
                        oDsTaskStatus.AcceptChanges();
                    }
                }
            }
            catch (Exception objException)
            {
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

     
        /// <summary>
        /// Stores the selected row's code and description without closing. OK clears and rebuilds
        /// both fields, so this value survives only if the form is then cancelled or closed.
        /// </summary>
        private void xtlDocStatus_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (xtlDocStatus.Selection.Count > 0)
                {
                    sDocStatus = xtlDocStatus.Selection[0]["STATUS"].ToString();
                    sDocStatusDes = xtlDocStatus.Selection[0]["DESC"].ToString();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer setup. The ICHK column uses a check editor storing 1 and 0, matching the Int32
        /// ICHK column and the value 1 that btnOK tests.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaskStatus));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.xtlDocStatus = new DevExpress.XtraTreeList.TreeList();
            this.tlcDocStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcStatusDesDoc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSelectAll);
            this.groupBox1.Controls.Add(this.xtlDocStatus);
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
            // xtlDocStatus
            // 
            this.xtlDocStatus.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcDocStatus,
            this.tlcStatusDesDoc,
            this.treeListColumn5});
            resources.ApplyResources(this.xtlDocStatus, "xtlDocStatus");
            this.xtlDocStatus.Name = "xtlDocStatus";
            this.xtlDocStatus.OptionsBehavior.PopulateServiceColumns = true;
            this.xtlDocStatus.OptionsMenu.EnableColumnMenu = false;
            this.xtlDocStatus.OptionsMenu.EnableFooterMenu = false;
            this.xtlDocStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlDocStatus.OptionsView.ShowFocusedFrame = false;
            this.xtlDocStatus.OptionsView.ShowRoot = false;
            this.xtlDocStatus.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHK});
            this.xtlDocStatus.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlDocStatus_MouseDoubleClick);
            // 
            // tlcDocStatus
            // 
            this.tlcDocStatus.ColumnEdit = this.repICHK;
            this.tlcDocStatus.FieldName = "ICHK";
            resources.ApplyResources(this.tlcDocStatus, "tlcDocStatus");
            this.tlcDocStatus.Name = "tlcDocStatus";
            this.tlcDocStatus.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDocStatus.OptionsColumn.AllowSort = false;
            this.tlcDocStatus.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repICHK
            // 
            resources.ApplyResources(this.repICHK, "repICHK");
            this.repICHK.Name = "repICHK";
            this.repICHK.ValueChecked = 1;
            this.repICHK.ValueUnchecked = 0;
            this.repICHK.CheckStateChanged += new System.EventHandler(this.repICHK_CheckStateChanged);
            // 
            // tlcStatusDesDoc
            // 
            resources.ApplyResources(this.tlcStatusDesDoc, "tlcStatusDesDoc");
            this.tlcStatusDesDoc.FieldName = "DESC";
            this.tlcStatusDesDoc.Name = "tlcStatusDesDoc";
            this.tlcStatusDesDoc.OptionsColumn.AllowEdit = false;
            this.tlcStatusDesDoc.OptionsColumn.AllowMove = false;
            this.tlcStatusDesDoc.OptionsColumn.AllowSort = false;
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "STATUS";
            this.treeListColumn5.Name = "treeListColumn5";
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
            // frmTaskStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTaskStatus";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmTaskStatus_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHK)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * Lets the user pick tasks from the work breakdown of one or more orders, shown as a checkable
 * tree, and hands the picked task IDs and names back through public fields. On load, FillTreeList
 * checks the order list, queries tasks with their linked documents, keeps an unfiltered copy and
 * binds a working copy to the tree. Ticking or clearing a node posts the edit, and SelectTask
 * spreads the same state to every descendant through SelectAllChilTask. Typing in the name or
 * document box makes FilterTask rebuild the working set from the unfiltered copy, carrying check
 * marks across. OK joins the checked rows into comma lists and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Reports.CustomReports
{
    public class frmTaskName_1 : Form
    {
        #region Private Local Variables
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtDocNo;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Button btnTaskSearch;
        private System.Windows.Forms.TextBox txtTskName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraTreeList.TreeList xtlTask;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIchk;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reICHK;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTaskID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTaskDes;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDoc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIDocId;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Working data bound to the tree. FilterTask replaces it with a new DataSet each time, so
        /// it holds only the rows currently shown.
        /// </summary>
        private DataSet oDsTasks = null;
        /// <summary>
        /// Unfiltered query result. Every filter selects from this copy, so rows return when a
        /// filter is widened again.
        /// </summary>
        private DataSet oDsTaskOiginal = new DataSet();
        /// <summary>
        /// Rows of the unfiltered copy that match the current filter, in the same order as the
        /// working table's rows. FilterTask relies on this index pairing to copy check marks back
        /// before rebuilding.
        /// </summary>
        private DataRow[] drShownRows = null;
        private Shared.Tools oTools = null;
        private string sProjectID = string.Empty;

        /// <summary>
        /// Result for the caller: comma-separated TASK_ID values of checked rows, filled by
        /// SelectTaskID when OK is clicked.
        /// </summary>
        public string sTaskID = string.Empty;
        public string sTaskName = string.Empty;

        private DataSet oDsTemp = new DataSet();

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Empty Constructor. This constructor should not be called. However when the .NET framework initiates the form as part of maintaining the inheritance does what it does. Declared due to that reason.
        /// </summary>
        public frmTaskName_1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor. This constructor should be used when initiating this form.
        /// </summary>
        /// <param name="roTools">Tools structure for the system</param>
        /// <param name="rsProjectID">Order IDs for which the tasks are listed</param>

        public frmTaskName_1(ref Shared.Tools roTools, ref string rsProjectID)
        {
            InitializeComponent();
            // The order list is later inserted into the SQL IN clause. FillTreeList only runs the
            // query if IsIdList accepts this value.
            oTools = roTools;
            sProjectID = rsProjectID;
        }

        private void reICHK_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // PostEditor writes the checkbox value into the bound row first; without it
                // SelectTask would read the node's old ICHK value and spread the wrong state.
                xtlTask.PostEditor();
                oDsTasks.AcceptChanges();
                SelectTask();
            }
            catch (Exception eas)
            {
                try
                {
                    oTools.ErrorLog(eas.ToString(), eas.Message, "reICHK_CheckStateChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Called by the .NET framework when the form is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmTaskName_Load(object sender, EventArgs e)
        {
            try
            {
                FillTreeList();
                
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Reads the first selected node. If its ICHK is 1, all its descendants are checked;
        /// otherwise all are cleared. The node itself already holds the editor's value. Example:
        /// checking task 10 with children 11 and 12 sets ICHK to 1 on 11, 12 and every row below
        /// them.
        /// </summary>
        private void SelectTask()
        {
            int? iVisibleIndex;
            iVisibleIndex = null;
            string sTaskID = string.Empty;
            bool bSelect = true;
            try
            {
                if (System.Convert.ToInt32(xtlTask.Selection[0]["ICHK"].ToString()) == 1)
                {
                    // TASK_ID is parsed as an int, so a value that is not an integer ends in the
                    // catch and nothing is propagated.
                    iVisibleIndex = System.Convert.ToInt32(xtlTask.Selection[0]["TASK_ID"].ToString());

                    if (iVisibleIndex.HasValue)
                    {
                        sTaskID = iVisibleIndex.ToString();
                        SelectAllChilTask(ref sTaskID, ref bSelect);
                    }

                }
                else
                {
                    iVisibleIndex = System.Convert.ToInt32(xtlTask.Selection[0]["TASK_ID"].ToString());

                    if (iVisibleIndex.HasValue)
                    {
                        bSelect = false;
                        sTaskID = iVisibleIndex.ToString();
                        SelectAllChilTask(ref sTaskID, ref bSelect);
                    }

                }
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
            }
            finally
            {
            }

        }
        private void FillTreeList()
        {
            string[] sTables = new string[1];
            string sErr = string.Empty;
            try
            {
                // The order list is validated before it is concatenated into the query text. On
                // failure the exception reaches the catch, which logs it and shows the message.
                if (!IsIdList(sProjectID))
                    throw new Exception("Invalid order list: " + sProjectID);
                // The right outer joins start from WBS_DETAILS, and documents are left-joined
                // through WBS_OBJECTS with OBJECT_TYPE 0. A task linked to two documents therefore
                // yields two rows, and a task with no document has null DOC_NO. ICHK starts at 0
                // for every row.
                sTables[0] = "*,SELECT 0 as ICHK,OM.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION,CM.NAME,WD.TASK_ID, WD.TASK_NAME,WD.PARENT_ID, DI.IDOC_ID,DI.DOC_NO,DI.DOC_DESCRIPTION ,DI.REV_NO_VALUE, WD.WF_TEAM_ID  FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0 LEFT OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID LEFT OUTER JOIN CUSTOMER_MSTR CM ON CM.CUSTOMER_CODE=OM.CUSTOMER WHERE OM.ORDER_ID in(" + sProjectID + ")";
               
                // GetData returns a value below 1 on failure and puts the message in sErr.
                if (oTools.GetData(oTools.Native, sTables, ref oDsTasks, ref sErr) < 1)
                    throw new Exception(sErr);
                if ((oDsTasks != null) && (oDsTasks.Tables.Count > 0) && (oDsTasks.Tables[0].Rows.Count > 0))
                {
                    // The unfiltered copy is taken before binding. drShownRows starts as all its
                    // rows in table order, so it pairs index by index with the working table.
                    oDsTaskOiginal = oDsTasks.Copy();
                    drShownRows = oDsTaskOiginal.Tables[0].Select();
                    oDsTemp = oDsTasks.Copy();
                    // The tree builds its hierarchy by linking each row's PARENT_ID to another
                    // row's TASK_ID.
                    xtlTask.KeyFieldName = "TASK_Id";
                    xtlTask.ParentFieldName = "PARENT_Id";
                    xtlTask.DataSource = oDsTasks.Tables[0].DefaultView;

                }
                // The search boxes and button are enabled only when at least one node loaded;
                // otherwise they keep their designed state.
                if (xtlTask.Nodes.Count > 0)
                {
                    txtTskName.ReadOnly = false;
                    txtDocNo.ReadOnly = false;
                    btnTaskSearch.Enabled = true;
                    xtlTask.FocusedNode = xtlTask.Nodes.FirstNode;
                }
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Accepts a comma-separated list whose items are each either a whole number (long) or a
        /// single-quoted literal, optionally prefixed N or n, in which quotes occur only as doubled
        /// pairs. Examples: "12, 15" and "'A1',N'B''2'" pass; "'A'B'" fails because a lone quote
        /// remains inside; "12,,15" fails on the empty item; null, empty or blank input fails.
        /// </summary>
        private static bool IsIdList(string rsList)
        {
            if (rsList == null || rsList.Trim().Length == 0)
                return false;
            foreach (string sItem in rsList.Split(','))
            {
                string s = sItem.Trim();
                long lValue;
                if (long.TryParse(s, out lValue))
                    continue;
                if (s.StartsWith("N'") || s.StartsWith("n'"))
                    s = s.Substring(1);
                if (s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'")
                    && s.Substring(1, s.Length - 2).Replace("''", string.Empty).IndexOf('\'') < 0)
                    continue;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Walks the tree one level at a time. It finds the rows whose PARENT_ID is in the given
        /// list, sets their ICHK, collects their TASK_IDs and recurses with that list, stopping
        /// when a level has no children. Example: "10" finds 11 and 12, so the next call gets
        /// "11,12". It works on the working table only, so descendants hidden by the current filter
        /// are left unchanged.
        /// </summary>
        private void SelectAllChilTask(ref string rsTaskID, ref bool rbSelect)
        {
            string sTSKId = string.Empty;
            try
            {
                // The list goes into a DataTable.Select IN expression. IDs come from TASK_ID
                // values, so a row repeated once per document appears more than once, which does
                // not change the result.
                DataRow[] oDR = oDsTasks.Tables[0].Select("PARENT_ID IN (" + rsTaskID + ")");
                if (oDR.Length > 0)
                {
                    foreach (DataRow oDRow in oDR)
                    {
                        if (rbSelect)
                        {
                            oDRow["ICHK"] = 1;
                        }
                        else
                        {
                            oDRow["ICHK"] = 0;
                        }
                        sTSKId = sTSKId + oDRow["TASK_ID"].ToString() + ",";
                    }
                    oDsTasks.AcceptChanges();
                    if (!sTSKId.Equals(string.Empty))
                    {
                        sTSKId = sTSKId.TrimEnd(',');
                        SelectAllChilTask(ref sTSKId, ref rbSelect);
                    }
                }
            }
            catch (Exception ex1)
            {
                try
                {
                    oTools.ErrorLog(ex1.ToString(), ex1.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
            }
            finally
            {
            }
        }

    
        
        /// <summary>
        /// Closes without calling SelectTaskID, so sTaskID and sTaskName keep whatever values they
        /// already had.
        /// </summary>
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

        private void btnOK_Click(object sender, EventArgs e)
        {
            
            try
            {
                SelectTaskID();
                this.Close();
            }
            catch (Exception eas)
            {
                try
                {
                    oTools.ErrorLog(eas.ToString(), eas.Message, "btnOK_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Scans the working table, which holds only the rows the current filter shows, and appends
        /// each checked row to the fields' current contents, then trims the trailing comma.
        /// Example: rows 5 "Design" and 7 "Build" checked give "5,7" and "Design,Build". A task
        /// listed once per linked document is appended once per row.
        /// </summary>
        private void SelectTaskID()
        {
            try
            {
                foreach (DataRow oDRow in oDsTasks.Tables[0].Rows)
                {
                    if (System.Convert.ToInt32(oDRow["ICHK"]) == 1)
                    {
                        sTaskID = sTaskID + oDRow["TASK_ID"].ToString() + ",";
                        sTaskName = sTaskName + oDRow["TASK_NAME"].ToString() + ",";
                    }
                }
                if (!sTaskID.Equals(string.Empty))
                {
                    sTaskID = sTaskID.Substring(0, sTaskID.Length - 1);
                }
                if (!sTaskName.Equals(string.Empty))
                {
                    sTaskName = sTaskName.Substring(0, sTaskName.Length - 1);
                }
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
            }
            finally
            {
            }
        }


        /// <summary>
        /// Every change to the text re-runs the filter from the unfiltered copy.
        /// </summary>
        private void txtTskName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FilterTask();
            }
            catch (Exception eas)
            {
                try
                {
                    oTools.ErrorLog(eas.ToString(), eas.Message, "txtTskName_TextChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        private void FilterTask()
        {
            string sTskName = string.Empty;
            string sDocNo = string.Empty;
            // Before the working set is discarded, each working row's ICHK is copied to its paired
            // row in the unfiltered copy. The index pairing holds only when the counts match, so
            // the copy is skipped otherwise.
            if (drShownRows != null && oDsTasks != null && oDsTasks.Tables.Count > 0 && oDsTasks.Tables[0].Rows.Count == drShownRows.Length)
            {
                for (int i = 0; i < drShownRows.Length; i++) drShownRows[i]["ICHK"] = oDsTasks.Tables[0].Rows[i]["ICHK"];
            }
            oDsTasks = new DataSet();
            string sFilter = string.Empty;
            DataRow[] sFilteredRow = null;
            try
            {
                // The old nodes are removed before the new rows are bound.
                xtlTask.ClearNodes();

                // Both inputs pass through CompileSQL before being placed inside the quoted
                // literals of the filter expression.
                sTskName = oTools.CompileSQL(txtTskName.Text.ToString());
                sDocNo = oTools.CompileSQL(txtDocNo.Text.ToString());
                // Prefix match on task name and document number. ISNULL turns a null DOC_NO into
                // an empty string, so with an empty document box tasks without documents still
                // match. Example: name "Des" and an empty document box keep every row whose
                // TASK_NAME starts with "Des".
                sFilter = "TASK_NAME LIKE N'" + sTskName.ToString() + "%'" + "AND ISNULL(DOC_NO, '') LIKE  N'" + sDocNo.ToString() + "%'";

                if (!sFilter.Equals(string.Empty))
                {
                    // Selecting from the unfiltered copy brings along the check marks saved above.
                    // drShownRows takes the new match set in the same order the rows are merged.
                    sFilteredRow = oDsTaskOiginal.Tables[0].Select(sFilter);
                    drShownRows = sFilteredRow;
                    if (sFilteredRow.Length > 0)
                    {
                        // Merge creates the table and copies the rows into the new DataSet. When
                        // nothing matches, the DataSet stays without tables and the DataSource is
                        // not reassigned.
                        oDsTasks.Merge(sFilteredRow);
                    }
                    if ((oDsTasks != null) && (oDsTasks.Tables.Count > 0) && (oDsTasks.Tables[0].Rows.Count > 0))
                    {
                        xtlTask.KeyFieldName = "TASK_Id";
                        xtlTask.ParentFieldName = "PARENT_Id";
                        xtlTask.DataSource = oDsTasks.Tables[0].DefaultView;
                    }
                   
                }

            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
            }
        }

        private void txtDocNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Same refilter path as the task-name box; either box's change reapplies both
                // conditions.
                FilterTask();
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
        /// Designer setup. The ICHK column uses a check editor that stores 1 when checked and 0
        /// when unchecked, matching the 0/1 values that SelectTask and SelectTaskID compare
        /// against.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaskName_1));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.xtlTask = new DevExpress.XtraTreeList.TreeList();
            this.tlcIchk = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.reICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTaskID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTaskDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDoc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIDocId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDocNo = new System.Windows.Forms.TextBox();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.btnTaskSearch = new System.Windows.Forms.Button();
            this.txtTskName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reICHK)).BeginInit();
            this.groupBox2.SuspendLayout();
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
            this.groupBox1.Controls.Add(this.xtlTask);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // xtlTask
            // 
            this.xtlTask.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcIchk,
            this.treeListColumn1,
            this.tlcTaskID,
            this.tlcTaskDes,
            this.tlcParentID,
            this.tlcDoc,
            this.tlcIDocId});
            resources.ApplyResources(this.xtlTask, "xtlTask");
            this.xtlTask.Name = "xtlTask";
            this.xtlTask.OptionsMenu.EnableColumnMenu = false;
            this.xtlTask.OptionsMenu.EnableFooterMenu = false;
            this.xtlTask.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlTask.OptionsView.ShowRoot = false;
            this.xtlTask.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.reICHK});
            // 
            // tlcIchk
            // 
            this.tlcIchk.ColumnEdit = this.reICHK;
            this.tlcIchk.FieldName = "ICHK";
            this.tlcIchk.Name = "tlcIchk";
            this.tlcIchk.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcIchk.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcIchk, "tlcIchk");
            // 
            // reICHK
            // 
            resources.ApplyResources(this.reICHK, "reICHK");
            this.reICHK.Name = "reICHK";
            this.reICHK.ValueChecked = 1;
            this.reICHK.ValueUnchecked = 0;
            this.reICHK.CheckStateChanged += new System.EventHandler(this.reICHK_CheckStateChanged);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "TASK_NAME";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcTaskID
            // 
            this.tlcTaskID.FieldName = "TASK_ID";
            this.tlcTaskID.Name = "tlcTaskID";
            // 
            // tlcTaskDes
            // 
            resources.ApplyResources(this.tlcTaskDes, "tlcTaskDes");
            this.tlcTaskDes.FieldName = "TASK_DES";
            this.tlcTaskDes.Name = "tlcTaskDes";
            this.tlcTaskDes.OptionsColumn.AllowEdit = false;
            this.tlcTaskDes.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTaskDes.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcParentID
            // 
            this.tlcParentID.FieldName = "PARENT_ID";
            this.tlcParentID.Name = "tlcParentID";
            // 
            // tlcDoc
            // 
            resources.ApplyResources(this.tlcDoc, "tlcDoc");
            this.tlcDoc.FieldName = "DOC_NO";
            this.tlcDoc.Name = "tlcDoc";
            this.tlcDoc.OptionsColumn.AllowEdit = false;
            this.tlcDoc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDoc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcIDocId
            // 
            resources.ApplyResources(this.tlcIDocId, "tlcIDocId");
            this.tlcIDocId.FieldName = "IDOC_ID";
            this.tlcIDocId.Name = "tlcIDocId";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDocNo);
            this.groupBox2.Controls.Add(this.lblDocNo);
            this.groupBox2.Controls.Add(this.btnTaskSearch);
            this.groupBox2.Controls.Add(this.txtTskName);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtDocNo
            // 
            resources.ApplyResources(this.txtDocNo, "txtDocNo");
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.TextChanged += new System.EventHandler(this.txtDocNo_TextChanged);
            // 
            // lblDocNo
            // 
            resources.ApplyResources(this.lblDocNo, "lblDocNo");
            this.lblDocNo.Name = "lblDocNo";
            // 
            // btnTaskSearch
            // 
            resources.ApplyResources(this.btnTaskSearch, "btnTaskSearch");
            this.btnTaskSearch.Name = "btnTaskSearch";
            this.btnTaskSearch.UseVisualStyleBackColor = true;
            // 
            // txtTskName
            // 
            resources.ApplyResources(this.txtTskName, "txtTskName");
            this.txtTskName.Name = "txtTskName";
            this.txtTskName.TextChanged += new System.EventHandler(this.txtTskName_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // frmTaskName_1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTaskName_1";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmTaskName_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reICHK)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * Lets the user pick users and groups to receive a view as a home-page shortcut, then writes those
 * shortcuts to the database. The caller's DataSet is expected to hold users in table 0, groups in
 * table 1 and a single view row (VIEW_ID, VIEW_NAME, VIEW_DES) in table 2. Each "..." button
 * copies one table into a scratch DataSet and hands it to a selection call. It then refills the
 * shared table with the rows not marked 'D' and calls setGrid, which numbers the rows and stamps
 * them with the view id. OK deletes the view's existing shortcuts and inserts one per listed user
 * and group in a single ExecuteSQL call, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Shared;
using Search;

namespace Reports
{
    public class frmSearchSelectUserAndGroup : System.Windows.Forms.Form
    {

        /// <summary>
        /// Shared with the caller once the second constructor runs, so every edit the form makes to
        /// tables 0 and 1 shows up in the caller's DataSet.
        /// </summary>
        System.Data.DataSet OdsUserAndGroups = new DataSet();
        Shared.Tools oTools = null;

        #region "Constructor"

        public frmSearchSelectUserAndGroup()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        public frmSearchSelectUserAndGroup(ref Shared.Tools roTools,ref System.Data.DataSet ODsSendtoUserGroup)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Stores the DataSet object itself rather than a copy, which is what lets the caller
            // read the final selection after the form closes.
            OdsUserAndGroups = ODsSendtoUserGroup;     
            oTools = roTools;
        }
        #endregion

        #region "Dispose"

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "Events"

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            int iRet = -1;
            string sRemarks = string.Empty;
            System.Data.DataSet ods = new DataSet();

            try
            {
                // A DataTable can belong to only one DataSet, so a copy of the users table is
                // added to the scratch set instead of the shared table itself.
                ods.Tables.Add(OdsUserAndGroups.Tables[0].Copy());
                Workflow.CommonSearch objCommonSearch = new Workflow.CommonSearch(ref oTools);
                 // ods is passed by ref, so the selection call may return a different DataSet. Its
                 // result code is not checked; the rows in ods decide the outcome.
                 iRet = objCommonSearch.Get_SelectUsers(ref ods, ref sRemarks);
                // The shared table is emptied before reloading, so rows the selection dropped
                // disappear. If ods comes back empty, the user list stays empty.
                OdsUserAndGroups.Tables[0].Clear();
               
                if (ods != null && ods.Tables.Count > 0 && ods.Tables[0].Rows.Count > 0)
                {
                    // Rows flagged ROW_STATUS 'D' are skipped. For example, four returned rows
                    // with one marked 'D' leave three users. ImportRow keeps each row's state, and
                    // setGrid then accepts the changes.
                    DataRow[] iRows = ods.Tables[0].Select("ROW_STATUS<>'D'");

                    for (int i = 0; i <= iRows.Length - 1; i++)
                    {
                        OdsUserAndGroups.Tables[0].ImportRow(iRows[i]);
                    }
                }

                setGrid();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), oTools.LoginName, "btnAddUser_Click", "frmSearchSelectUserAndGroup", "Reports");
                }
                catch { }
            }
        }

        private void frmSearchSelectUserAndGroup_Load(object sender, EventArgs e)
        {
            try
            {
                // setGrid binds both lists itself. The two assignments after it rebind the same
                // tables.
                setGrid();
                xtlUsers.DataSource = OdsUserAndGroups.Tables[0];
                xtlGroups.DataSource = OdsUserAndGroups.Tables[1];
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), oTools.LoginName, "frmSearchSelectUserAndGroup_Load", "frmSearchSelectUserAndGroup", "Reports");
                }
                catch { }
            }
        }

        private void btnGroup_Click(object sender, EventArgs e)
        {
            int iRet = -1;
            string sRemarks = string.Empty;
            System.Data.DataSet ods = new DataSet();

            try
            {
                // Same flow as the users button but on table 1, the groups, using the CommomSearch
                // selection.
                ods.Tables.Add(OdsUserAndGroups.Tables[1].Copy());
                CommomSearch objCommonSearch = new CommomSearch(ref oTools);
                iRet = objCommonSearch.Get_SelectGroups(ref ods, ref sRemarks);
                OdsUserAndGroups.Tables[1].Clear();
                if (ods != null && ods.Tables.Count > 0 && ods.Tables[0].Rows.Count > 0)
                {
                    DataRow[] iRows = ods.Tables[0].Select("ROW_STATUS<>'D'");

                    for (int i = 0; i <= iRows.Length - 1; i++)
                    {
                        OdsUserAndGroups.Tables[1].ImportRow(iRows[i]);
                    }

                    // Marks the imported group rows Unchanged. setGrid accepts changes on this
                    // table again as well.
                    OdsUserAndGroups.Tables[1].AcceptChanges();
                }

                setGrid();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), oTools.LoginName, "btnAddUser_Click", "frmSearchSelectUserAndGroup", "Reports");
                }
                catch { }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string[] query = new string[2];
            string[] sOutput = new string[2];
            string sRemarks = string.Empty;
            StringBuilder strbql = new StringBuilder();
       

            try
            {
                #region Remove Existing Records if any.
                // Removes any earlier shortcuts for this view from both the user and group tables,
                // so saving the same view twice does not leave duplicates. The object code 16 must
                // match the value used in the inserts below.
                strbql.Append(string.Format(@"IF EXISTS(SELECT 1 FROM SHORTCUTS WHERE OBJECT_ID={0} AND OBJECT={1})
                                                DELETE FROM SHORTCUTS WHERE OBJECT_ID={0} AND OBJECT={1};",
                                                OdsUserAndGroups.Tables[2].Rows[0]["VIEW_ID"],
                                                16));

                strbql.Append(string.Format(@"
                                                IF EXISTS(SELECT 1 FROM SHORTCUTS_GROUP WHERE OBJECT_ID={0} AND OBJECT={1})
                                                DELETE FROM SHORTCUTS_GROUP WHERE OBJECT_ID={0} AND OBJECT={1};",
                                                OdsUserAndGroups.Tables[2].Rows[0]["VIEW_ID"],
                                                16));
                
                // query[0] holds the deletes and query[1] the inserts. Both go to ExecuteSQL
                // together in this order, so the old rows are gone before the new ones are
                // written.
                query[0] = strbql.ToString();

                #endregion

                // Reuses the builder for the insert batch now that the delete text has been
                // captured.
                strbql.Clear();

                #region Insert in Shortcuts
                // One INSERT per listed user. The name and description come from the single view
                // row in table 2. OBJECT_ID was set to VIEW_ID by setGrid.
                for (int i = 0; i < OdsUserAndGroups.Tables[0].Rows.Count; i++)
                {
                    strbql.Append(string.Format(@"
                                    INSERT INTO SHORTCUTS(LOGIN_NAME,OBJECT,OBJECT_ID,SHORTCUT_NAME,SHORTCUT_DESCR,SHORTCUT_TYPE)
                                     VALUES(N'{0}',{1},{2},N'{3}',N'{4}',{5});",
                                                SqlText(OdsUserAndGroups.Tables[0].Rows[i]["LOGIN_NAME"]),
                                                16,
                                                OdsUserAndGroups.Tables[0].Rows[i]["OBJECT_ID"],
                                                SqlText(OdsUserAndGroups.Tables[2].Rows[0]["VIEW_NAME"]),
                                                SqlText(OdsUserAndGroups.Tables[2].Rows[0]["VIEW_DES"]),
                                                "2"
                     ));
                }
                #endregion

                #region Insert in ShortcutGroup

                // One INSERT per listed group, built the same way as the user inserts but keyed by
                // GROUP_CODE.
                for (int i = 0; i < OdsUserAndGroups.Tables[1].Rows.Count; i++)
                {
                    strbql.Append(string.Format(@"
                                    INSERT INTO SHORTCUTS_GROUP(GROUP_CODE,OBJECT,OBJECT_ID,SHORTCUT_NAME,SHORTCUT_DESCR,SHORTCUT_TYPE)
                                     VALUES(N'{0}',{1},{2},N'{3}',N'{4}',N'{5}');",
     SqlText(OdsUserAndGroups.Tables[1].Rows[i]["GROUP_CODE"]),
     16,
     OdsUserAndGroups.Tables[1].Rows[i]["OBJECT_ID"],
     SqlText(OdsUserAndGroups.Tables[2].Rows[0]["VIEW_NAME"]),
     SqlText(OdsUserAndGroups.Tables[2].Rows[0]["VIEW_DES"]),
     "2"  
     ));
                }
                #endregion

                query[1] = strbql.ToString();

                // A negative result shows the returned remarks to the user. The form closes
                // whether or not the save succeeded.
                if (oTools.ExecuteSQL(oTools.Native, query, ref sOutput, ref sRemarks) < 0)
                    MessageBox.Show(sRemarks, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                Close();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), oTools.LoginName, "btnAddUser_Click", "frmSearchSelectUserAndGroup", "Reports");
                }
                catch { }
            }
        }

        #endregion

        #region "User Detfined Methods"

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside the N'...' literals, e.g. O'Neil becomes
        /// O''Neil. Null and DBNull become an empty string through Convert.ToString.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Prepares both tables for display. It adds a ROW_NUM column if one is missing, numbers
        /// the rows 1..n and copies the view's VIEW_ID into every row's OBJECT_ID. It then accepts
        /// the changes and binds each table to its tree list.
        /// </summary>
        private void setGrid()
        {
            try
            {
                // ROW_NUM is created at runtime because the incoming tables need not have it.
                // Checking first keeps repeated calls from adding the column twice.
                if (! OdsUserAndGroups.Tables[0].Columns.Contains("ROW_NUM"))OdsUserAndGroups.Tables[0].Columns.Add("ROW_NUM");
                if (OdsUserAndGroups != null && OdsUserAndGroups.Tables.Count > 0 && OdsUserAndGroups.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= OdsUserAndGroups.Tables[0].Rows.Count - 1; i++)
                    {
                        // Numbering restarts from 1 on every call. After a reselection leaves
                        // three rows, ROW_NUM becomes 1, 2, 3 whatever values were there before.
                        OdsUserAndGroups.Tables[0].Rows[i]["ROW_NUM"] = (i + 1);
                        OdsUserAndGroups.Tables[0].Rows[i]["OBJECT_ID"] = OdsUserAndGroups.Tables[2].Rows[0]["VIEW_ID"];
                    }
                }           
            
                // Leaves the renumbered rows Unchanged so the bookkeeping edits are not tracked as
                // pending changes.
                OdsUserAndGroups.Tables[0].AcceptChanges();
                // ROW_NUM serves as the tree list key because the numbering above makes it unique
                // within the table.
                xtlUsers.KeyFieldName = "ROW_NUM";
                xtlUsers.DataSource = OdsUserAndGroups.Tables[0];
                xtlUsers.Refresh();

                // Repeats the column setup for the groups table, which is numbered and stamped
                // with OBJECT_ID the same way as the users.
                if (! OdsUserAndGroups.Tables[1].Columns.Contains("ROW_NUM"))OdsUserAndGroups.Tables[1].Columns.Add("ROW_NUM");

                if (OdsUserAndGroups != null && OdsUserAndGroups.Tables.Count > 0 && OdsUserAndGroups.Tables[1].Rows.Count > 0)
                {
                    for (int i = 0; i <= OdsUserAndGroups.Tables[1].Rows.Count - 1; i++)
                    {
                        OdsUserAndGroups.Tables[1].Rows[i]["OBJECT_ID"] = OdsUserAndGroups.Tables[2].Rows[0]["VIEW_ID"];
                        OdsUserAndGroups.Tables[1].Rows[i]["ROW_NUM"] = (i + 1);                      
                    }
                }

                OdsUserAndGroups.Tables[1].AcceptChanges();
                xtlGroups.KeyFieldName = "ROW_NUM";
                xtlGroups.DataSource = OdsUserAndGroups.Tables[1];
                xtlGroups.Refresh();

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), oTools.LoginName, "setGrid", "frmSearchSelectUserAndGroup", "Reports");
                }
                catch { }
            }
        }
        #endregion

        #region System Defined Code

        /// <summary>
        /// In the users list, the ROW_NUM column is hidden and USER_NAME and LOGIN_NAME are shown.
        /// In the groups list, only GROUP_DESC is visible, and ROW_NUM and GROUP_CODE stay bound
        /// but hidden.
        /// </summary>
        private System.Windows.Forms.GroupBox grpUsers;
        private System.Windows.Forms.GroupBox grpUserGroup;
        private DevExpress.XtraTreeList.TreeList xtlUsers;
        private DevExpress.XtraTreeList.Columns.TreeListColumn resRowNum;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlstUserName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ResLoginName;
        private System.Windows.Forms.Button btnAddUser;
        private DevExpress.XtraTreeList.TreeList xtlGroups;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private System.Windows.Forms.Button btnGroup;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnOk;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearchSelectUserAndGroup));
            this.grpUsers = new System.Windows.Forms.GroupBox();
            this.xtlUsers = new DevExpress.XtraTreeList.TreeList();
            this.resRowNum = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlstUserName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ResLoginName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnAddUser = new System.Windows.Forms.Button();
            this.grpUserGroup = new System.Windows.Forms.GroupBox();
            this.xtlGroups = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnGroup = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUsers)).BeginInit();
            this.grpUserGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // grpUsers
            // 
            this.grpUsers.Controls.Add(this.xtlUsers);
            this.grpUsers.Controls.Add(this.btnAddUser);
            this.grpUsers.Location = new System.Drawing.Point(5, 0);
            this.grpUsers.Name = "grpUsers";
            this.grpUsers.Size = new System.Drawing.Size(373, 387);
            this.grpUsers.TabIndex = 0;
            this.grpUsers.TabStop = false;
            this.grpUsers.Text = "Users";
            // 
            // xtlUsers
            // 
            this.xtlUsers.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.resRowNum,
            this.tlstUserName,
            this.ResLoginName});
            this.xtlUsers.Dock = System.Windows.Forms.DockStyle.Left;
            this.xtlUsers.KeyFieldName = "";
            this.xtlUsers.Location = new System.Drawing.Point(3, 16);
            this.xtlUsers.Name = "xtlUsers";
            this.xtlUsers.OptionsMenu.EnableColumnMenu = false;
            this.xtlUsers.OptionsMenu.EnableFooterMenu = false;
            this.xtlUsers.OptionsView.ShowRoot = false;
            this.xtlUsers.Size = new System.Drawing.Size(324, 368);
            this.xtlUsers.TabIndex = 10;
            // 
            // resRowNum
            // 
            this.resRowNum.Caption = "RowNum";
            this.resRowNum.FieldName = "ROW_NUM";
            this.resRowNum.Name = "resRowNum";
            this.resRowNum.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.resRowNum.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlstUserName
            // 
            this.tlstUserName.Caption = "User Name";
            this.tlstUserName.FieldName = "USER_NAME";
            this.tlstUserName.Name = "tlstUserName";
            this.tlstUserName.Visible = true;
            this.tlstUserName.VisibleIndex = 0;
            this.tlstUserName.Width = 105;
            // 
            // ResLoginName
            // 
            this.ResLoginName.Caption = "Login Name";
            this.ResLoginName.FieldName = "LOGIN_NAME";
            this.ResLoginName.Name = "ResLoginName";
            this.ResLoginName.OptionsColumn.AllowEdit = false;
            this.ResLoginName.OptionsColumn.AllowMove = false;
            this.ResLoginName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.ResLoginName.OptionsColumn.ShowInCustomizationForm = false;
            this.ResLoginName.Visible = true;
            this.ResLoginName.VisibleIndex = 1;
            this.ResLoginName.Width = 224;
            // 
            // btnAddUser
            // 
            this.btnAddUser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAddUser.Location = new System.Drawing.Point(333, 39);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(30, 23);
            this.btnAddUser.TabIndex = 11;
            this.btnAddUser.Text = "...";
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // grpUserGroup
            // 
            this.grpUserGroup.Controls.Add(this.xtlGroups);
            this.grpUserGroup.Controls.Add(this.btnGroup);
            this.grpUserGroup.Location = new System.Drawing.Point(384, 0);
            this.grpUserGroup.Name = "grpUserGroup";
            this.grpUserGroup.Size = new System.Drawing.Size(365, 387);
            this.grpUserGroup.TabIndex = 0;
            this.grpUserGroup.TabStop = false;
            this.grpUserGroup.Text = "Groups";
            // 
            // xtlGroups
            // 
            this.xtlGroups.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn6,
            this.treeListColumn7});
            this.xtlGroups.Dock = System.Windows.Forms.DockStyle.Left;
            this.xtlGroups.KeyFieldName = "";
            this.xtlGroups.Location = new System.Drawing.Point(3, 16);
            this.xtlGroups.Name = "xtlGroups";
            this.xtlGroups.OptionsMenu.EnableColumnMenu = false;
            this.xtlGroups.OptionsMenu.EnableFooterMenu = false;
            this.xtlGroups.OptionsView.ShowRoot = false;
            this.xtlGroups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
            this.xtlGroups.Size = new System.Drawing.Size(316, 368);
            this.xtlGroups.TabIndex = 12;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "RowNum";
            this.treeListColumn1.FieldName = "ROW_NUM";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "Group Code";
            this.treeListColumn6.FieldName = "GROUP_CODE";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.AllowMove = false;
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn6.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn6.Width = 69;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "Group Description";
            this.treeListColumn7.FieldName = "GROUP_DESC";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowEdit = false;
            this.treeListColumn7.OptionsColumn.AllowMove = false;
            this.treeListColumn7.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn7.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 0;
            this.treeListColumn7.Width = 153;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = 1;
            this.repositoryItemCheckEdit1.ValueUnchecked = 0;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = 1;
            this.repositoryItemCheckEdit2.ValueUnchecked = 0;
            // 
            // btnGroup
            // 
            this.btnGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnGroup.Location = new System.Drawing.Point(325, 39);
            this.btnGroup.Name = "btnGroup";
            this.btnGroup.Size = new System.Drawing.Size(30, 23);
            this.btnGroup.TabIndex = 13;
            this.btnGroup.Text = "...";
            this.btnGroup.Click += new System.EventHandler(this.btnGroup_Click);
            // 
            // btnExit
            // 
            this.btnExit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnExit.Location = new System.Drawing.Point(666, 396);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(85, 23);
            this.btnExit.TabIndex = 15;
            this.btnExit.Text = "&Close";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnOk
            // 
            this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOk.Location = new System.Drawing.Point(575, 396);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 23);
            this.btnOk.TabIndex = 16;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmSearchSelectUserAndGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 425);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpUserGroup);
            this.Controls.Add(this.grpUsers);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSearchSelectUserAndGroup";
            this.Text = "Send To Home Page (Web Version)";
            this.Load += new System.EventHandler(this.frmSearchSelectUserAndGroup_Load);
            this.grpUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlUsers)).EndInit();
            this.grpUserGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

/*
 * Shows origin records in a grouped, checkable grid and returns the chosen codes and names as
 * comma-joined strings. The parameterised constructor stores the origin filter, the preselected
 * codes and the single or multiple mode. On Load, FillOriginNames builds one query per requested
 * origin kind, ticks the preselected rows and binds the shared DataSet to the grid. Checkbox edits
 * and select-all write ICHK into that DataSet, and SelectData reads it when OK is clicked or a row
 * is double-clicked. SelectData ends the dialog with an OK result, which FormClosed keeps; any
 * other close blanks both outputs, so the caller reads them after the dialog and Cancel leaves them empty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Reports.CustomReports
{
    public class frmOriginList : Form
    {
        /// <summary>
        /// Sets no tools object or origin filter, so only the parameterised constructor gives
        /// FillOriginNames anything to query.
        /// </summary>
        public frmOriginList()
        {
            InitializeComponent();
        }
        #region Declaration

        /// <summary>
        /// Supplies data access, error logging and the application name used as the message box
        /// caption; every handler assumes it is set.
        /// </summary>
        public Shared.Tools oTools = null;
        #region Declaration
        /// <summary>
        /// Holds comma-joined codes: on entry the codes to pre-tick, on exit the codes chosen.
        /// </summary>
        private string rsOriginCode = string.Empty;
        private string rsOriginNames = string.Empty;
        /// <summary>
        /// Origin filter text, matched by single characters: "3"/"I", "0"/"C", "1"/"V" and "2"/"O"
        /// each add one source table.
        /// </summary>
        private string sDocOrigin = string.Empty;
        /// <summary>
        /// Shared by loading, select-all, checkbox edits and SelectData; the ICHK column of its
        /// first table is the only record of what is ticked.
        /// </summary>
        DataSet oDs = null;
        /// <summary>
        /// When true the checkbox column is hidden and the focused row is the result; when false
        /// the ticked rows are.
        /// </summary>
        private bool IsSingle = false;
        #endregion
        #endregion
        #region Input/Output Variables

        public string sOriginCode
        {
            set
            {
                rsOriginCode = value;
            }
            get
            {
                return rsOriginCode;
            }
        }
        public string sOriginNames
        {
            set
            {
                rsOriginNames = value;
            }
            get
            {
                return rsOriginNames;
            }
        }
        #endregion

        #region UserDefined Methods

        /// <summary>
        /// The ref parameters are only read, so later changes to the caller's variables do not
        /// reach the form, and values set here do not flow back through them; outputs are read from
        /// the properties instead.
        /// </summary>
        public frmOriginList(ref Shared.Tools roTools, string rsDocOrigin, ref string rsOriginCode, bool rIsSingle)  //Parameterised constructor with parameters
        {
            InitializeComponent();
            oTools = roTools;
            sDocOrigin = rsDocOrigin;
            sOriginCode = rsOriginCode;
            IsSingle = rIsSingle;
        }
        #endregion
        private void frmOriginList_Load(object sender, EventArgs e)
        {
            string sStrSql = string.Empty;
            try
            {
                FillOriginNames();
                if (IsSingle)
                {
                    // A VisibleIndex of -1 hides the checkbox column, so single mode selects by
                    // focus only.
                    gcICHK.VisibleIndex = -1;
                    chkSelect.Visible = false;
                }
                else
                {
                    gcICHK.VisibleIndex = 0;
                    chkSelect.Visible = true;
                }
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void FillOriginNames()
        {
            string[] sStrPrms = new string[1];
            string sStrSQL = string.Empty;
            oDs = new DataSet();
            DataRow[] rows = null;
            string sErrMsg = string.Empty;
            try
            {
                // Each requested kind appends its SELECT plus a trailing UNION, all aliased to
                // ICHK, CODE, DESC and PARENT so the results stack into one table; for "I,V" the
                // query joins discipline and vendor rows.
                if (sDocOrigin.Contains("3") || sDocOrigin.Contains("I")) //Internal
                {
                    sStrSQL = "SELECT 0 as ICHK,DISPLN_CODE as CODE,DISPLN_NAME as 'DESC','Internal' as PARENT  from DISCIPLINE_MSTR";
                    sStrSQL += " UNION ";
                }
                if (sDocOrigin.Contains("0") || sDocOrigin.Contains("C")) //Client
                {
                    sStrSQL += "SELECT 0 as ICHK,CUSTOMER_CODE as CODE,NAME as 'DESC' ,'Customers' as PARENT  from CUSTOMER_MSTR";
                    sStrSQL += " UNION ";
                }
                if (sDocOrigin.Contains("1") || sDocOrigin.Contains("V"))   //Vendor
                {
                    sStrSQL += "SELECT 0 as ICHK,VENDOR_CODE as CODE,VENDOR_NAME as 'DESC','Vendors' as PARENT from VENDOR_HDR_MST";
                    sStrSQL += " UNION ";
                }
                if (sDocOrigin.Contains("2") || sDocOrigin.Contains("O")) //Other Unit
                {
                    sStrSQL += "SELECT 0 as ICHK,OTHER_UNIT_CODE as CODE,OTHER_UNIT_NAME as 'DESC' ,'Other Unit' as PARENT  from OTHUNIT_HDR_MSTR";
                    sStrSQL += " UNION ";
                }
                // With no matching character the query stays empty and the parameter array element
                // stays null.
                if (sStrSQL.Length > 0)
                {
                    // Cutting six characters removes "UNION" and the space before it, leaving only
                    // a trailing space, so the query no longer ends with a dangling UNION.
                    sStrSQL = sStrSQL.Substring(0, sStrSQL.Length - 6);
                    sStrPrms[0] = "*," + sStrSQL;
                }
                if (oTools.GetData(oTools.Native, sStrPrms, ref oDs, ref sErrMsg) > 0)
                {
                    if (oDs != null && oDs.Tables.Count > 0)
                    {
                        if (sOriginCode.Length > 0)
                        {
                            // Ticks every row whose code is among the incoming codes, so reopening
                            // the picker shows the earlier choice.
                            rows = oDs.Tables[0].Select("CODE in ('" + oTools.CompileSQL(sOriginCode) + "')");
                            if (rows != null && rows.Length > 0)
                            {
                                foreach (DataRow row in rows)
                                {
                                    row["ICHK"] = 1;
                                }
                            }
                        }
                        // Grouping by PARENT is set in InitializeComponent; expanding all groups
                        // makes every row visible at once instead of only the group headers.
                        gcOrigin.DataSource = oDs.Tables[0].DefaultView;
                        gcOrigin.MainView = gvOrigin;
                        gvOrigin.ExpandAllGroups();
                    }
                }
                else
                    throw new Exception(sErrMsg);
                // Runs even when no data came back, because the column itself comes from
                // InitializeComponent.
                gvOrigin.Columns["ICHK"].Caption = " ";

            }
            catch (Exception) { throw; }
            finally { rows = null; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                SelectData();
            }
            catch { }
        }
        private void SelectData()
        {
            DataRow[] rows = null;
            // Cleared first so the multiple-selection loop builds the list from scratch.
            sOriginCode = string.Empty;

            try
            {
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    if (IsSingle)
                    {
                        // A negative handle means no data row is focused, for example when a group
                        // header row has focus; the outputs are then blanked.
                        int iRow = gvOrigin.FocusedRowHandle;
                        if (iRow >= 0)
                        {
                            string sGroupName = string.Empty;
                            DataRow row = gvOrigin.GetDataRow(gvOrigin.GetSelectedRows()[0]);
                            sOriginCode = row["CODE"].ToString();
                            sOriginNames = row["DESC"].ToString();
                            // An OK result, so FormClosed does not blank the values just set.
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            sOriginCode = string.Empty;
                            sOriginNames = string.Empty;
                            this.Close();
                        }
                        return;
                    }
                    else
                    {
                        // Relies on repICHKOrgin_CheckStateChanged having posted each tick into
                        // the table; a tick still in the editor would not match.
                        rows = oDs.Tables[0].Select("ICHK=1");
                        if (rows != null && rows.Length > 0)
                        {
                            foreach (DataRow row in rows)
                            {
                                // Skips a code already contained in the accumulated text.
                                if (!("," + sOriginCode).Contains("," + row["CODE"].ToString() + ","))
                                {
                                    if (IsSingle)
                                    {
                                        sOriginCode = row["CODE"].ToString() + ",";
                                        sOriginNames = row["DESC"].ToString() + ",";
                                        break;
                                    }
                                    else
                                    {
                                        sOriginCode = sOriginCode + row["CODE"].ToString() + ",";
                                        sOriginNames = sOriginNames + row["DESC"].ToString() + ",";
                                    }
                                }
                            }
                            // Drops the last comma: ticked codes A1 and B2 give "A1,B2," and then
                            // "A1,B2".
                            if (sOriginCode.Length > 0)
                            {
                                sOriginCode = sOriginCode.Substring(0, sOriginCode.Length - 1);
                            }
                            if (sOriginNames.Length > 0)
                            {
                                sOriginNames = sOriginNames.Substring(0, sOriginNames.Length - 1);
                            }
                        }
                    }
                }
                // Reached for multiple selection or an empty table; either way the dialog ends
                // with OK and the outputs are kept.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                rows = null;
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing fires FormClosed, which blanks both outputs, so a cancelled picker
                // yields empty strings.
                this.Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in oDs.Tables[0].Rows)
                    {
                        // Applies the checkbox state to every row, including rows in groups the
                        // user cannot currently see.
                        if (chkSelect.Checked)
                            row["ICHK"] = 1;
                        else
                            row["ICHK"] = 0;
                    }
                    // Commits the edits so the rows do not stay marked as modified; ICHK values
                    // themselves are unchanged.
                    oDs.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            { }
        }

        private void repICHKOrgin_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Pushes the checkbox value from the active editor into the DataRow at once, so
                // ICHK is current without the user leaving the cell.
                gvOrigin.PostEditor();
                oDs.AcceptChanges();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHKOrgin_CheckStateChanged", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void frmOriginList_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Any close path, including Cancel and the title bar button, ends with empty
                // outputs; only a pick (an OK result) keeps them.
                if (this.DialogResult != DialogResult.OK)
                {
                    sOriginCode = string.Empty;
                    sOriginNames = string.Empty;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmOriginList_FormClosed", this.Name, "Reports");
                }
                catch
                {
                }
            }

        }

        private void gvOrigin_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-click accepts like OK, so in single mode one double-click picks the
                // focused row.
                SelectData();
            }
            catch { }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraGrid.GridControl gcOrigin;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOrigin;
        private System.Windows.Forms.CheckBox chkSelect;
        /// <summary>
        /// Bound to ICHK and edited through repICHKType, which stores 1 when ticked and 0
        /// otherwise, matching the "ICHK=1" filter in SelectData.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gcICHK;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKType;
        private DevExpress.XtraGrid.Columns.GridColumn gcType;
        private DevExpress.XtraGrid.Columns.GridColumn gcCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcDesc;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Groups the view by the PARENT column, sorted ascending, so each origin kind forms one
        /// group; code and description columns are read-only, leaving only the checkbox editable.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOriginList));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gcOrigin = new DevExpress.XtraGrid.GridControl();
            this.gvOrigin = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcICHK = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repICHKType = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gcType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkSelect = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.gcOrigin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrigin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKType)).BeginInit();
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
            // gcOrigin
            // 
            resources.ApplyResources(this.gcOrigin, "gcOrigin");
            this.gcOrigin.MainView = this.gvOrigin;
            this.gcOrigin.Name = "gcOrigin";
            this.gcOrigin.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKType});
            this.gcOrigin.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOrigin});
            // 
            // gvOrigin
            // 
            this.gvOrigin.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcICHK,
            this.gcType,
            this.gcCode,
            this.gcDesc});
            this.gvOrigin.GridControl = this.gcOrigin;
            this.gvOrigin.GroupCount = 1;
            this.gvOrigin.Name = "gvOrigin";
            this.gvOrigin.OptionsMenu.EnableColumnMenu = false;
            this.gvOrigin.OptionsMenu.EnableFooterMenu = false;
            this.gvOrigin.OptionsView.ShowGroupPanel = false;
            this.gvOrigin.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcType, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvOrigin.DoubleClick += new System.EventHandler(this.gvOrigin_DoubleClick);
            // 
            // gcICHK
            // 
            resources.ApplyResources(this.gcICHK, "gcICHK");
            this.gcICHK.ColumnEdit = this.repICHKType;
            this.gcICHK.FieldName = "ICHK";
            this.gcICHK.Name = "gcICHK";
            // 
            // repICHKType
            // 
            resources.ApplyResources(this.repICHKType, "repICHKType");
            this.repICHKType.Name = "repICHKType";
            this.repICHKType.ValueChecked = 1;
            this.repICHKType.ValueUnchecked = 0;
            this.repICHKType.CheckStateChanged += new System.EventHandler(this.repICHKOrgin_CheckStateChanged);
            // 
            // gcType
            // 
            resources.ApplyResources(this.gcType, "gcType");
            this.gcType.FieldName = "PARENT";
            this.gcType.Name = "gcType";
            this.gcType.OptionsColumn.AllowEdit = false;
            // 
            // gcCode
            // 
            resources.ApplyResources(this.gcCode, "gcCode");
            this.gcCode.FieldName = "CODE";
            this.gcCode.Name = "gcCode";
            this.gcCode.OptionsColumn.AllowEdit = false;
            // 
            // gcDesc
            // 
            resources.ApplyResources(this.gcDesc, "gcDesc");
            this.gcDesc.FieldName = "DESC";
            this.gcDesc.Name = "gcDesc";
            this.gcDesc.OptionsColumn.AllowEdit = false;
            // 
            // chkSelect
            // 
            resources.ApplyResources(this.chkSelect, "chkSelect");
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.UseVisualStyleBackColor = true;
            this.chkSelect.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // frmOriginList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSelect);
            this.Controls.Add(this.gcOrigin);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOriginList";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOriginList_FormClosed);
            this.Load += new System.EventHandler(this.frmOriginList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcOrigin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrigin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

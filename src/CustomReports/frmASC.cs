/*
 * Shows a picker dialog that loads approval status codes and their descriptions into a DevExpress
 * TreeList and returns the user's choice through the public fields sASCCode and sASCDes. The
 * four-argument constructor seeds those fields and picks single or multi mode. On Load, the check
 * column and select-all box are shown or hidden by mode, then FillASC queries the table and
 * pre-ticks rows whose codes already appear in sASCCode. In single mode, OK or a double-click
 * takes the first selected node; in multi mode, OK joins every ticked row. The caller reads the
 * two fields after the form closes.
 */
namespace Reports.CustomReports
{
    using DevExpress.XtraTreeList.Columns;
    using Shared;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmASC : Form
    {
        private CheckBox chkSelectAll;
        private IContainer components = null;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox groupBox1;
        private TreeListColumn tlcASC;
        private TreeListColumn tlcASCChk;
        private TreeListColumn tlcASCD;
        /// <summary>
        /// Holds single-quoted codes joined by commas, such as 'A','B'. It is both the input that
        /// FillASC pastes into a DataTable.Select IN clause and the output built by OK or
        /// double-click, so both sides must keep this format.
        /// </summary>
        public string sASCCode = string.Empty;
        public string sASCDes = string.Empty;
        public Tools oTools = null;
        private DataSet oDsASC = new DataSet();
        /// <summary>
        /// True means one row is chosen through the selection; false means rows are ticked in the
        /// ICHK check column.
        /// </summary>
        private bool IsSingle = false;
        private DevExpress.XtraTreeList.TreeList xtlASC;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHK;

        public frmASC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The ref parameters are only read here, so the results reach the caller through the
        /// public fields, not through these variables.
        /// </summary>
        public frmASC(ref Tools roTools, ref string rsASCCode, ref string rsASCDes, bool rIsSingle)
        {
            this.InitializeComponent();
            this.oTools = roTools;
            this.sASCCode = rsASCCode;
            this.sASCDes = rsASCDes;
            this.IsSingle = rIsSingle;
        }

        /// <summary>
        /// Closes without touching the fields, so the caller gets back the values passed to the
        /// constructor.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cleared first, so an OK with nothing selected or ticked returns empty strings.
            this.sASCCode = string.Empty;
            this.sASCDes = string.Empty;
            try
            {
                if (this.IsSingle)
                {
                    if (this.xtlASC.Selection.Count > 0)
                    {
                        // The code is passed through CompileSQL and wrapped in quotes, matching
                        // the format FillASC expects in sASCCode.
                        this.sASCCode = "'" + this.oTools.CompileSQL(this.xtlASC.Selection[0]["APP_STAT_CODE"].ToString()) + "'";
                        this.sASCDes = this.xtlASC.Selection[0]["DESCRIPTION"].ToString();
                    }
                }
                else
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in this.xtlASC.Nodes)
                    {
                        // ICHK is 1 or 0, written by the check editor (ValueChecked 1,
                        // ValueUnchecked 0) or by SelectDelectAll.
                        if (Convert.ToInt32(node["ICHK"].ToString()) == 1)
                        {
                            this.sASCCode = this.sASCCode + "'" + this.oTools.CompileSQL(node["APP_STAT_CODE"].ToString()) + "',";
                            this.sASCDes = this.sASCDes + node["DESCRIPTION"].ToString() + ",";
                        }
                    }
                    // Drops the trailing comma only when something was appended. For example,
                    // 'A','B', becomes 'A','B'.
                    if (this.oTools.CompileSQL(this.sASCCode) != "")
                    {
                        this.sASCCode = this.sASCCode.Substring(0, this.sASCCode.Length - 1);
                    }
                    if (this.oTools.CompileSQL(this.sASCDes) != "")
                    {
                        this.sASCDes = this.sASCDes.Substring(0, this.sASCDes.Length - 1);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Runs even after an exception, so the fields may then hold a partial list.
                base.Close();
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            this.SelectDelectAll();
        }

        private void frmASC_Load(object sender, EventArgs e)
        {
            try
            {
                int num = -1;
                string str = string.Empty;
                if (this.IsSingle)
                {
                    // A VisibleIndex of -1 hides the check column, since single mode reads the
                    // selection instead.
                    this.tlcASCChk.VisibleIndex = -1;
                    this.chkSelectAll.Visible = false;
                }
                else
                {
                    this.tlcASCChk.VisibleIndex = 0;
                    this.chkSelectAll.Visible = true;
                }
                // A result other than 1 is turned into an exception that is only logged, so the
                // form still opens.
                num = this.FillASC(ref str);
                if (num != 1)
                {
                    throw new Exception("Error while collecting Data");
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "frmASC_Load", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the GetData status, where 1 means success. On an exception it sets sErr and
        /// returns -1.
        /// </summary>
        private int FillASC(ref string sErr)
        {
            int data = -1;
            string[] strArray = new string[1];
            DataRow[] rowArray = null;
            int num2 = 1;
            try
            {
                // The constant 0 AS ICHK leaves every row unticked until the preselection below
                // runs.
                strArray[0] = "*, SELECT DISTINCT 0 AS ICHK ,APP_STAT_CODE,DESCRIPTION   FROM DBO.APPROV_STAT_MSTR ORDER BY DESCRIPTION ";
                data = this.oTools.GetData(this.oTools.Native, strArray, ref this.oDsASC, ref sErr);
                if (data == 1)
                {
                    if ((this.oDsASC != null) && ((this.oDsASC.Tables.Count > 0) && (this.oDsASC.Tables[0].Rows.Count > 0)))
                    {
                        if (!this.sASCCode.Equals(string.Empty))
                        {
                            // Ticks each row whose code is in the incoming list. With sASCCode =
                            // 'A','C', the filter is APP_STAT_CODE IN ('A','C').
                            rowArray = this.oDsASC.Tables[0].Select("APP_STAT_CODE IN (" + this.sASCCode + ")");
                            if (rowArray.Length > 0)
                            {
                                foreach (DataRow row in rowArray)
                                {
                                    row["ICHK"] = num2;
                                }
                            }
                            // Commits the ticks as original row values, so they are not left
                            // pending as edits.
                            this.oDsASC.AcceptChanges();
                        }
                        this.xtlASC.DataSource = this.oDsASC.Tables[0].DefaultView;
                        this.xtlASC.KeyFieldName = "APP_STAT_CODe";
                    }
                    // Blanks the check column header. This runs whenever GetData succeeds, even if
                    // no rows came back.
                    this.xtlASC.Columns["ICHK"].Caption = " ";
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", this.Name, "Reports");
                }
                catch
                {
                    MessageBox.Show(exception.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Passes the message back and forces -1, so frmASC_Load raises and logs its own
                // error.
                sErr = exception.Message;
                data = -1;
            }
            return data;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmASC));
            this.groupBox1 = new GroupBox();
            this.chkSelectAll = new CheckBox();
            this.xtlASC = new DevExpress.XtraTreeList.TreeList();
            this.tlcASC = new TreeListColumn();
            this.tlcASCD = new TreeListColumn();
            this.tlcASCChk = new TreeListColumn();
            this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.xtlASC).BeginInit();
            ((ISupportInitialize)this.repICHK).BeginInit();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.chkSelectAll);
            this.groupBox1.Controls.Add(this.xtlASC);
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            manager.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new EventHandler(this.chkSelectAll_CheckedChanged);
            this.xtlASC.Columns.AddRange(new TreeListColumn[] { this.tlcASC, this.tlcASCD, this.tlcASCChk });
            manager.ApplyResources(this.xtlASC, "xtlASC");
            this.xtlASC.Name = "xtlASC";
            this.xtlASC.OptionsMenu.EnableColumnMenu = false;
            this.xtlASC.OptionsMenu.EnableFooterMenu = false;
            this.xtlASC.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlASC.OptionsView.ShowFocusedFrame = false;
            this.xtlASC.OptionsView.ShowRoot = false;
            this.xtlASC.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repICHK });
            this.xtlASC.MouseDoubleClick += new MouseEventHandler(this.xtlASC_MouseDoubleClick);
            manager.ApplyResources(this.tlcASC, "tlcASC");
            this.tlcASC.FieldName = "APP_STAT_CODE";
            this.tlcASC.Name = "tlcASC";
            this.tlcASC.OptionsColumn.AllowEdit = false;
            this.tlcASC.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcASC.OptionsColumn.AllowSort = false;
            this.tlcASC.OptionsColumn.ShowInCustomizationForm = false;
            manager.ApplyResources(this.tlcASCD, "tlcASCD");
            this.tlcASCD.FieldName = "DESCRIPTION";
            this.tlcASCD.Name = "tlcASCD";
            this.tlcASCD.OptionsColumn.AllowEdit = false;
            this.tlcASCD.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcASCD.OptionsColumn.AllowSort = false;
            this.tlcASCD.OptionsColumn.ShowInCustomizationForm = false;
            manager.ApplyResources(this.tlcASCChk, "tlcASCChk");
            this.tlcASCChk.ColumnEdit = this.repICHK;
            this.tlcASCChk.FieldName = "ICHK";
            this.tlcASCChk.Name = "tlcASCChk";
            this.tlcASCChk.OptionsColumn.AllowMove = false;
            this.tlcASCChk.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcASCChk.OptionsColumn.ShowInCustomizationForm = false;
            manager.ApplyResources(this.repICHK, "repICHK");
            this.repICHK.Name = "repICHK";
            this.repICHK.ValueChecked = 1;
            this.repICHK.ValueUnchecked = 0;
            this.repICHK.CheckStateChanged += new EventHandler(this.repICHK_CheckStateChanged);
            manager.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            manager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmASC";
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.frmASC_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)this.xtlASC).EndInit();
            ((ISupportInitialize)this.repICHK).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// PostEditor writes the clicked check value into the bound row at once, so btnOK_Click
        /// reads the current ICHK and not a stale one.
        /// </summary>
        private void repICHK_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                this.xtlASC.PostEditor();
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "repICHK_CheckStateChanged", base.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets ICHK to 1 or 0 on every row to match chkSelectAll. The tree shows this through its
        /// binding to the table's DefaultView.
        /// </summary>
        private void SelectDelectAll()
        {
            try
            {
                if ((this.oDsASC != null) && ((this.oDsASC.Tables.Count > 0) && (this.oDsASC.Tables[0].Rows.Count > 0)))
                {
                    foreach (DataRow row in this.oDsASC.Tables[0].Rows)
                    {
                        if (this.chkSelectAll.Checked)
                        {
                            row["ICHK"] = 1;
                        }
                        else
                        {
                            row["ICHK"] = 0;
                        }
                        // Called once per row inside the loop, so each tick is committed as it is
                        // set.
                        this.oDsASC.AcceptChanges();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Takes the first selected node as the single result in either mode, replacing any ticked
        /// list, then closes. Exceptions here are ignored.
        /// </summary>
        private void xtlASC_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.xtlASC.Selection.Count > 0)
                {
                    this.sASCCode = "'" + this.oTools.CompileSQL(this.xtlASC.Selection[0]["APP_STAT_CODE"].ToString()) + "'";
                    this.sASCDes = this.xtlASC.Selection[0]["DESCRIPTION"].ToString();
                }
                base.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the designer container, if one was created, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Shows a dialog that lists report templates read from the database, optionally limited to one
 * SP_ID, and copies the rows the user selects into oDsLocal before closing. On load, FillData
 * checks whether the user may create templates, runs the template query into oDs and binds its
 * first table to the tree list. The Select button and a double-click both go through
 * SelectTemplate, which relies on the primary key that FillData puts on REPORT_TEMPLATE_ID. The
 * Configure New button opens the mapping form modally and then calls FillData again so the list is
 * rebuilt.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Shared;
using System.Data.Common;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Tile;
using System.ComponentModel;

namespace Reports.SPBR
{
    public class frmSPBRTemplateList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Signature matching FillData, used to call it both on load and after a new template is
        /// configured.
        /// </summary>
        public delegate void Mydelegate();

        private Tools oTools;
        WSecurity.CSecurity oNewSecurity;
        /// <summary>
        /// Holds the result: after a selection it is replaced by a schema copy of oDs that contains
        /// only the chosen rows.
        /// </summary>
        public DataSet oDsLocal = new DataSet();
        /// <summary>
        /// Query result that the tree list is bound to, and the source from which selected rows are
        /// found by key.
        /// </summary>
        public DataSet oDs = new DataSet();
        private Panel panel1;
        private Button btnConfigureNew;
        private Button btnCancel;
        private Button btnSelectTemplate;
        private DevExpress.XtraTreeList.TreeList xtlTemplateList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTemplate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcFileName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTempID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        /// <summary>
        /// Result of the security check; when it is false the Configure New button is disabled.
        /// </summary>
        bool bRight = false;
        /// <summary>
        /// When greater than zero, FillData restricts the query to this SP_ID; the default of 0
        /// lists every template.
        /// </summary>
        int iSpID = 0;

        private System.ComponentModel.IContainer components = null;

        public frmSPBRTemplateList(ref Tools roTools, ref DataSet roDsLocal)
        {
            oTools = roTools;
            oDsLocal = roDsLocal;
            InitializeComponent();
        }

        /// <summary>
        /// Same as the first constructor but also stores the SP_ID filter, which FillData reads on
        /// Load.
        /// </summary>
        public frmSPBRTemplateList(ref Tools roTools, ref DataSet roDsLocal, int iSP)
        {
            oTools = roTools;
            oDsLocal = roDsLocal;
            InitializeComponent();
            iSpID = iSP;
        }

        private void frmSPBRTemplateList_Load(object sender, System.EventArgs e)
        {
            Mydelegate oDel = new Mydelegate(FillData);
            oDel();
        }

        private void FillData()
        {
            Shared.WidowsXP.XPVisualize(this);

            int RetValue = -1;
            string ErrDescription = string.Empty;
            string UserName = oTools.LoginName;
            string[] sSQL = new string[1];

            try
            {
                // The security object is created once and reused when FillData runs again after
                // configuring a new template.
                if (oNewSecurity == null) oNewSecurity = new WSecurity.CSecurity(ref oTools);
                bRight = false;
                bRight = oNewSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.NEW_BUTTON_FOR_CONFIGURABLE_BALANCE_REPORT, 49, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.ACCESS_RW, ref ErrDescription);
                if (bRight == false)
                {
                    btnConfigureNew.Enabled = false;
                }
                string RefOEmId = string.Empty;
                // Builds the WHERE clause only for a positive id, e.g. 12 gives " Where SP_ID
                // =12"; otherwise the string stays empty and no filter is added.
                if (iSpID > 0)
                {
                    RefOEmId = " Where SP_ID =" + iSpID;
                }
                // The left outer join keeps templates that have no matching FILE_INDEX row, and
                // their ORIGINAL_F_NAME is null.
                sSQL[0] = "*,SELECT SRTM.REPORT_TEMPLATE_ID,SRTM.REPORT_TEMPLATE_NAME,SRTM.TEMPLATE_FILE_ID,SRTM.SP_ID, DIF.ORIGINAL_F_NAME FROM SPR_RPT_TEMPLATE_HDR SRTM " +
                " LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=SRTM.TEMPLATE_FILE_ID" + RefOEmId + " ORDER BY REPORT_TEMPLATE_NAME ASC  ";

                // A return value of -1 means failure, and the error text comes back in
                // ErrDescription.
                RetValue = oTools.GetData(oTools.Native, sSQL, ref oDs, ref ErrDescription);

                if (RetValue != -1)
                {
                    if (oDs != null && oDs.Tables != null)
                    {
                        // The primary key on REPORT_TEMPLATE_ID is what lets SelectTemplate call
                        // Rows.Find with a template id.
                        oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["REPORT_TEMPLATE_ID"] };
                        this.xtlTemplateList.KeyFieldName = "REPORT_TEMPLATE_Id"; 
                        this.xtlTemplateList.DataSource = oDs.Tables[0].DefaultView;
                    }
                    // Focuses and selects the first node so that Select works straight away when
                    // the list is not empty.
                    if (this.xtlTemplateList.Nodes.Count > 0)
                    {
                        this.xtlTemplateList.FocusedNode = this.xtlTemplateList.Nodes.FirstNode;
                        this.xtlTemplateList.Nodes.FirstNode.Selected = true;
                    }
                }
                else
                {
                    MessageBox.Show(ErrDescription, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Exceptions here are only logged and no message is shown, so a failed load leaves
                // the list as it was.
                ErrDescription = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "LoadData", this.Name, "Masters");
                }
                catch
                {
                }
            }
        }

        private void btnConfigureNew_Click(object sender, System.EventArgs e)
        {
            try
            {

                Masters.frmConfigurableReportTemplateMapping frmNewBalanceReport = new Masters.frmConfigurableReportTemplateMapping(ref oTools);
                frmNewBalanceReport.ShowDialog();
                frmNewBalanceReport.Dispose();
                // Reloads the list by binding FillData by name and invoking it, so the newly
                // configured template shows up.
                Delegate oReportConfigData = Delegate.CreateDelegate(typeof(Mydelegate), this, "FillData", false);
                oReportConfigData.DynamicInvoke(null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }

        private void SelectTemplate()
        {
            object[] Key = new object[1];
            // With nothing selected the method returns without changing oDsLocal or closing the
            // form.
            if (xtlTemplateList.Selection.Count == 0)
            {
                return;
            }
            try
            {
                // Clone copies the table structure and primary key but no rows, so only the
                // imported selected rows end up in oDsLocal.
                oDsLocal = oDs.Clone();
                
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oExpendUltiDoc in this.xtlTemplateList.Selection)
                {
                  
                    Key[0] = oExpendUltiDoc["REPORT_TEMPLATE_ID"].ToString();

                    // Find uses the primary key set in FillData; a node whose id has no matching
                    // row is skipped.
                    DataRow Row = oDs.Tables[0].Rows.Find(Key);
                    if (Row == null) continue;
                    oDsLocal.Tables[0].ImportRow(Row);
                }
                // Accepting changes marks the imported rows as Unchanged rather than Added.
                oDsLocal.AcceptChanges();
                this.Close();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Search");
                }
                catch { }
            }
        }

        private void btnSelectTemplate_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The warning does not stop the call; SelectTemplate then returns at once because
                // the selection is empty.
                if (xtlTemplateList.Selection.Count == 0)
                {
                    MessageBox.Show(oTools.GetMessage("Please select an entry...", 1500083, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                SelectTemplate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }

        private void xtlTemplateList_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // A double-click with no selection does nothing, unlike the Select button, which
                // warns first.
                if (xtlTemplateList.Selection.Count > 0)
                {
                    SelectTemplate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Closes without touching oDsLocal, so it keeps whatever the constructor received.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSPBRTemplateList));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnConfigureNew = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelectTemplate = new System.Windows.Forms.Button();
            this.xtlTemplateList = new DevExpress.XtraTreeList.TreeList();
            this.tlcTemplate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcFileName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTempID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTemplateList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnConfigureNew);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSelectTemplate);
            this.panel1.Controls.Add(this.xtlTemplateList);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnConfigureNew
            // 
            resources.ApplyResources(this.btnConfigureNew, "btnConfigureNew");
            this.btnConfigureNew.Name = "btnConfigureNew";
            this.btnConfigureNew.UseVisualStyleBackColor = true;
            this.btnConfigureNew.Click += new System.EventHandler(this.btnConfigureNew_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelectTemplate
            // 
            resources.ApplyResources(this.btnSelectTemplate, "btnSelectTemplate");
            this.btnSelectTemplate.Name = "btnSelectTemplate";
            this.btnSelectTemplate.UseVisualStyleBackColor = true;
            this.btnSelectTemplate.Click += new System.EventHandler(this.btnSelectTemplate_Click);
            // 
            // xtlTemplateList
            // 
            this.xtlTemplateList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcTemplate,
            this.tlcFileName,
            this.tlcTempID,
            this.treeListColumn1,
            this.treeListColumn2});
            resources.ApplyResources(this.xtlTemplateList, "xtlTemplateList");
            this.xtlTemplateList.Name = "xtlTemplateList";
            this.xtlTemplateList.OptionsBehavior.Editable = false;
            this.xtlTemplateList.OptionsMenu.EnableColumnMenu = false;
            this.xtlTemplateList.OptionsMenu.EnableFooterMenu = false;
            this.xtlTemplateList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlTemplateList.OptionsView.ShowFocusedFrame = false;
            this.xtlTemplateList.OptionsView.ShowRoot = false;
            this.xtlTemplateList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlTemplateList_MouseDoubleClick);
            // 
            // tlcTemplate
            // 
            resources.ApplyResources(this.tlcTemplate, "tlcTemplate");
            this.tlcTemplate.FieldName = "REPORT_TEMPLATE_NAME";
            this.tlcTemplate.Name = "tlcTemplate";
            this.tlcTemplate.OptionsColumn.AllowEdit = false;
            this.tlcTemplate.OptionsColumn.AllowMove = false;
            this.tlcTemplate.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTemplate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcFileName
            // 
            resources.ApplyResources(this.tlcFileName, "tlcFileName");
            this.tlcFileName.FieldName = "ORIGINAL_F_NAME";
            this.tlcFileName.Name = "tlcFileName";
            this.tlcFileName.OptionsColumn.AllowEdit = false;
            this.tlcFileName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcFileName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcTempID
            // 
            resources.ApplyResources(this.tlcTempID, "tlcTempID");
            this.tlcTempID.FieldName = "REPORT_TEMPLATE_ID";
            this.tlcTempID.Name = "tlcTempID";
            this.tlcTempID.OptionsColumn.AllowEdit = false;
            this.tlcTempID.OptionsColumn.AllowMove = false;
            this.tlcTempID.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTempID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "TEMPLATE_FILE_ID";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "SP_ID";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // frmSPBRTemplateList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSPBRTemplateList";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.frmSPBRTemplateList_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlTemplateList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows saved report configurations in two tree lists, with rows where ACCESSIBILITY is 0 on the
 * private tab and rows where it is 1 on the public tab, and opens the chosen one for editing. On
 * Load, both trees are filled through oTools.GetData. Focusing a row in either tree copies its
 * name and id into txtView_Name and enables or disables Open by permission. Open or a double-click
 * reads the id back from txtView_Name.Tag, fetches the full configuration, checks access again,
 * shows frmSPBRCreateReports modally and then reloads both trees. txtView_Name is shared state, so
 * the last focused row in either tree is the one opened, whichever tab is showing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Shared;
using WSecurity;

namespace Reports.SPBR
{
    public class frmSPBRManageView : Form
    {
        private TabControl tcSave;
        private TabPage tpPublic;
        private DevExpress.XtraTreeList.TreeList xtlPublicViews;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private TabPage tpPrivate;
        private DevExpress.XtraTreeList.TreeList xtlPrivateViews;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private TextBox txtViewName;
        private Button btnCancel1;
        private Button btnOpen;
        private TextBox txtView_Name;
        private Label lblViewName;
        /// <summary>
        /// Data access, the login name and the application name all come through this object; only
        /// the ref constructor assigns it, and the Load handler already reads it.
        /// </summary>
        public Shared.Tools oTools = null;
        
        int iReportType = -1;
        /// <summary>
        /// Holds the two result tables that both trees bind to; each FillTreeList call replaces it.
        /// </summary>
        DataSet oDs = null;
        private System.ComponentModel.IContainer components = null;


        public frmSPBRManageView()
        {
            InitializeComponent();
        }        
        
        /// <summary>
        /// Assigns oTools before InitializeComponent, so it is set before the Load event calls
        /// FillTreeList.
        /// </summary>
        public frmSPBRManageView(ref Shared.Tools roTools)
        {
            oTools = roTools;            
            InitializeComponent();

        }

        private void frmSPBRManageView_Load(object sender, EventArgs e)
        {
            FillTreeList();
        }
        /// <summary>
        /// Populates all the views.
        /// </summary>
        private void FillTreeList()
        {
            String[] sSQLSynthesis = new String[2];
            String sErrorMessage = String.Empty;
            
            try
            {

                // The code below binds the first statement's rows (ACCESSIBILITY=0) as Tables[0]
                // and the second's (ACCESSIBILITY=1) as Tables[1]. The LEFT OUTER JOIN keeps
                // configurations that have no template header, with empty template columns.
                sSQLSynthesis[0] = "*,SELECT *,SRTH.REPORT_TEMPLATE_NAME,SRTH.TEMPLATE_FILE_ID FROM SPR_CONFIG_REPORT " +
                " SCP LEFT OUTER JOIN SPR_RPT_TEMPLATE_HDR SRTH on SRTH.REPORT_TEMPLATE_ID= SCP.REPORT_TEMPLATE_ID WHERE SCP.ACCESSIBILITY=0 ORDER BY SCP.CONFIG_REPORT_NAME";

                sSQLSynthesis[1] = "*,SELECT *,SRTH.REPORT_TEMPLATE_NAME,SRTH.TEMPLATE_FILE_ID FROM SPR_CONFIG_REPORT " +
                " SCP LEFT OUTER JOIN SPR_RPT_TEMPLATE_HDR SRTH on SRTH.REPORT_TEMPLATE_ID= SCP.REPORT_TEMPLATE_ID WHERE SCP.ACCESSIBILITY=1 ORDER BY SCP.CONFIG_REPORT_NAME";

                // A positive return from GetData is treated as success; otherwise any error text
                // is shown and the trees keep their previous data source.
                if (oTools.GetData(oTools.Native, sSQLSynthesis, ref oDs, ref sErrorMessage) > 0)
                {
                    if (oDs != null && oDs.Tables.Count > 0)
                    {

                        // Fill the Public View tree list with the public views
                        xtlPublicViews.KeyFieldName = "CONFIG_REPORT_Id";
                        // Tables[1], the ACCESSIBILITY=1 rows, goes to the public tab and
                        // Tables[0] to the private tab below. KeyFieldName names the id column
                        // each node is keyed on.
                        xtlPublicViews.DataSource = oDs.Tables[1].DefaultView;



                        xtlPrivateViews.KeyFieldName = "CONFIG_REPORT_Id";
                        xtlPrivateViews.DataSource = oDs.Tables[0].DefaultView;


                        // Focusing the first node of each non-empty tree gives txtView_Name a row
                        // id through the focus handlers, so Open can work before the user clicks a
                        // row.
                        if (xtlPublicViews.Nodes.Count > 0)
                        {
                            xtlPublicViews.FocusedNode = xtlPublicViews.Nodes.FirstNode;
                        }
                        if (xtlPrivateViews.Nodes.Count > 0)
                        {
                            xtlPrivateViews.FocusedNode = xtlPrivateViews.Nodes.FirstNode;
                        }                     
                    }

                }//End of IF Statement
                else if (!String.IsNullOrEmpty(sErrorMessage))
                {
                    MessageBox.Show(sErrorMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                sSQLSynthesis = null;
            }
        }


        /// <summary>
        /// For the public tree, Open is enabled only when the login passes the READ_ONLY check on
        /// CONFIG_SINGLE_REPORT. The row's name and id are then copied into txtView_Name, whose Tag
        /// ManageSingleView later parses as an integer.
        /// </summary>
        private void xtlPublicViews_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            CSecurity objSecure = new CSecurity(ref oTools);
            string sMessage = string.Empty;

            try
            {
                if (xtlPublicViews.Selection[0] != null)
                {

                    if (!objSecure.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CONFIG_SINGLE_REPORT, -1, oTools.LoginName, CSecurity.SecurityAccess.READ_ONLY, ref sMessage))
                    {
                        this.btnOpen.Enabled = false;
                    }
                    else
                    {
                        this.btnOpen.Enabled = true;
                    }
                    this.txtView_Name.Text = xtlPublicViews.Selection[0]["CONFIG_REPORT_NAME"].ToString();
                    this.txtView_Name.Tag = xtlPublicViews.Selection[0]["CONFIG_REPORT_ID"].ToString();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                objSecure = null;
            }
        }

        /// <summary>
        /// For the private tree, Open is enabled only for the row's creator. Both names are
        /// upper-cased before comparing, so login "abc" matches CREATED_BY "ABC".
        /// </summary>
        private void xtlPrivateViews_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            try
            {
                if (xtlPrivateViews.Selection[0] != null)
                {
                    if (!oTools.LoginName.ToString().ToUpper().Equals(xtlPrivateViews.Selection[0]["CREATED_BY"].ToString().ToUpper()))
                    {
                        btnOpen.Enabled = false;
                    }
                    else
                    {
                        btnOpen.Enabled = true;
                    }
                    this.txtView_Name.Text = xtlPrivateViews.Selection[0]["CONFIG_REPORT_NAME"].ToString();
                    this.txtView_Name.Tag = xtlPrivateViews.Selection[0]["CONFIG_REPORT_ID"].ToString();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }

        private void btnCancel1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the configuration whose id is held in txtView_Name.Tag. If the text is empty or
        /// the Tag is null, iSetId stays null and the method returns without any message.
        /// Permission failures on private rows and failed queries are thrown, then shown by the
        /// catch.
        /// </summary>
        private void ManageSingleView()
        {
            DataSet loCMRDs = new DataSet(); ;
            bool isSingle = true;
            string[] sSql = new string[1];
            string sErrorMessage = string.Empty;
            CSecurity objSecure = new CSecurity(ref oTools);
            int? iSetId=null;
            try
            {
                if (xtlPrivateViews.Selection.Count > 0 || xtlPublicViews.Selection.Count > 0)
                {
                    if (!txtView_Name.Text.Equals(String.Empty))
                    {
                        if (txtView_Name.Tag!=null)
                        {
                            // The focus handlers store the id as text; for example, Tag "12" gives
                            // iSetId 12. Text that is not an integer makes Convert.ToInt32 throw
                            // FormatException, which the catch shows.
                            iSetId = Convert.ToInt32(this.txtView_Name.Tag.ToString());
                        }
                    }
                    if (iSetId.HasValue)
                    {
                        // Returns one row per saved parameter value, ordered by PARAM_ID. The LEFT
                        // OUTER JOINs keep the configuration row even when it has no parameters,
                        // template or stored procedure, and '' as SELECTION adds an empty column
                        // to the result.
                        sSql[0] = "*,SELECT SCR.CONFIG_REPORT_ID,SCR.CONFIG_REPORT_NAME,SCR.CONFIG_REPORT_DESC,SCR.REPORT_TEMPLATE_ID,SCR.IS_CONVERT_TO_PDF, " +
                        " SGRD.GEN_REPORT_ID,SGRD.PARAM_ID,SGRD.SELECTED_ID,SGRD.SELECTED_VALUE,SGRD.IS_VARIABLE as ICHK,SGRD.IS_SINGLE,SRTH.REPORT_TEMPLATE_NAME, " +
                        " SIPD.PARAM_ID,SIPD.PARAM_NAME,SIPD.FIELD_NAME,SIPD.SELECTION_TYPE,SIPD.SQL,SIPD.INPUT_TYPE, " +
                        " SSD.SP_NAME,SSD.SP_ID,SCR.CREATED_BY,'' as SELECTION,SCR.ACCESSIBILITY FROM SPR_CONFIG_REPORT SCR " +
                        " LEFT OUTER JOIN SPR_GEN_REPORT_DTLS SGRD ON SGRD.CONFIG_REPORT_ID=SCR.CONFIG_REPORT_ID "+ 
                        " LEFT OUTER JOIN SPR_INPUT_PARM_DEF SIPD ON SIPD.PARAM_ID=SGRD.PARAM_ID " +
                        " LEFT OUTER JOIN SPR_RPT_TEMPLATE_HDR SRTH ON SCR.REPORT_TEMPLATE_ID=SRTH.REPORT_TEMPLATE_ID " +
                        " LEFT OUTER JOIN SPR_SP_DETAILS SSD ON SSD.SP_ID=SRTH.SP_ID " +
                        " WHERE SCR.CONFIG_REPORT_ID=" + (Int32)iSetId + "ORDER BY  SIPD.PARAM_ID  ";

                        if (oTools.GetData(oTools.Native, sSql, ref loCMRDs, ref sErrorMessage) > 0)
                        {
                            // Access is judged from the first row. ACCESSIBILITY 0 marks a private
                            // row, which opens only for its creator under the same
                            // case-insensitive compare as the private tree. Any other value needs
                            // the READ_ONLY security check, and a failure shows its message, if
                            // any, and returns.
                            if (Convert.ToInt32(loCMRDs.Tables[0].Rows[0]["ACCESSIBILITY"].ToString()) == 0)
                            {
                                if (!oTools.LoginName.ToString().ToUpper().Equals(loCMRDs.Tables[0].Rows[0]["CREATED_BY"].ToString().ToUpper()))
                                {
                                    throw new Exception("You don't have enough permissions to edit this Report.");
                                }
                            }
                            else {

                                if (!objSecure.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CONFIG_SINGLE_REPORT, -1, oTools.LoginName, CSecurity.SecurityAccess.READ_ONLY, ref sErrorMessage))
                                {
                                    if (sErrorMessage.Trim().Length > 0) MessageBox.Show(sErrorMessage, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                            if (loCMRDs != null && loCMRDs.Tables.Count > 0 && loCMRDs.Tables[0].Rows.Count > 0)
                            {
                                // isSingle is always true on this path. The dialog is modal and
                                // disposed by the using block; both trees are then reloaded so
                                // they show the database as it is after the dialog closes.
                                using (frmSPBRCreateReports frmSave = new frmSPBRCreateReports(ref oTools, loCMRDs, isSingle))
                                {
                                    frmSave.ShowDialog();
                                }
                                FillTreeList();
                            }

                        }
                        else
                        {
                            throw new Exception(sErrorMessage);
                        }
                    }
                }
                else
                {
                    throw new Exception("Select atleast one item");
                } 
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                objSecure = null;
                sSql = null;
            }
        }

        /// <summary>
        /// Goes straight to ManageSingleView; the focus handlers have already disabled this button
        /// when the focused row's access check fails.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            ManageSingleView();
        }

        /// <summary>
        /// Runs the READ_ONLY check before ManageSingleView, which repeats it for public rows; a
        /// failed check shows its message, if any, and stops.
        /// </summary>
        private void xtlPublicViews_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            CSecurity objSecure = new CSecurity(ref oTools);
            string sMessage = string.Empty;
            try
            {
                if (xtlPrivateViews.Selection.Count > 0 || xtlPublicViews.Selection.Count > 0)
                {


                    if (!objSecure.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CONFIG_SINGLE_REPORT, -1, oTools.LoginName, CSecurity.SecurityAccess.READ_ONLY, ref sMessage))
                    {
                        if (sMessage.Trim().Length > 0) MessageBox.Show(sMessage, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    ManageSingleView();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                objSecure = null;
            }
        }

        /// <summary>
        /// No permission check is made here; ManageSingleView applies the creator check for private
        /// rows itself.
        /// </summary>
        private void xtlPrivateViews_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string sMessage = string.Empty;
            
            try
            {
                if (xtlPrivateViews.Selection.Count > 0 || xtlPrivateViews.Selection.Count > 0)
                {
                   

                    ManageSingleView();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
           
            }
        }

        /// <summary>
        /// Disposes the designer's components only when called through Dispose rather than a
        /// finalizer, then lets Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds the designer layout, with texts and positions taken from the form's resources. It
        /// wires Load to FillTreeList, each tree's FocusedNodeChanged and MouseDoubleClick events
        /// to their handlers, and both buttons' Click events. The txtViewName box on the private
        /// tab is separate from txtView_Name, which is the box the code reads.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSPBRManageView));
            this.tcSave = new System.Windows.Forms.TabControl();
            this.tpPublic = new System.Windows.Forms.TabPage();
            this.xtlPublicViews = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tpPrivate = new System.Windows.Forms.TabPage();
            this.xtlPrivateViews = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.txtViewName = new System.Windows.Forms.TextBox();
            this.btnCancel1 = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.txtView_Name = new System.Windows.Forms.TextBox();
            this.lblViewName = new System.Windows.Forms.Label();
            this.tcSave.SuspendLayout();
            this.tpPublic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPublicViews)).BeginInit();
            this.tpPrivate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPrivateViews)).BeginInit();
            this.SuspendLayout();
            // 
            // tcSave
            // 
            resources.ApplyResources(this.tcSave, "tcSave");
            this.tcSave.Controls.Add(this.tpPublic);
            this.tcSave.Controls.Add(this.tpPrivate);
            this.tcSave.Name = "tcSave";
            this.tcSave.SelectedIndex = 0;
            // 
            // tpPublic
            // 
            this.tpPublic.Controls.Add(this.xtlPublicViews);
            resources.ApplyResources(this.tpPublic, "tpPublic");
            this.tpPublic.Name = "tpPublic";
            this.tpPublic.UseVisualStyleBackColor = true;
            // 
            // xtlPublicViews
            // 
            this.xtlPublicViews.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn9});
            resources.ApplyResources(this.xtlPublicViews, "xtlPublicViews");
            this.xtlPublicViews.Name = "xtlPublicViews";
            this.xtlPublicViews.OptionsMenu.EnableColumnMenu = false;
            this.xtlPublicViews.OptionsMenu.EnableFooterMenu = false;
            this.xtlPublicViews.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlPublicViews.OptionsView.ShowRoot = false;
            this.xtlPublicViews.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlPublicViews_FocusedNodeChanged);
            this.xtlPublicViews.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlPublicViews_MouseDoubleClick);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "CONFIG_REPORT_NAME";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "CONFIG_REPORT_ID";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "REPORT_TEMPLATE_NAME";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "REPORT_TEMPLATE_ID";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // treeListColumn9
            // 
            resources.ApplyResources(this.treeListColumn9, "treeListColumn9");
            this.treeListColumn9.FieldName = "TEMPLATE_FILE_ID";
            this.treeListColumn9.Name = "treeListColumn9";
            // 
            // tpPrivate
            // 
            this.tpPrivate.Controls.Add(this.xtlPrivateViews);
            this.tpPrivate.Controls.Add(this.txtViewName);
            resources.ApplyResources(this.tpPrivate, "tpPrivate");
            this.tpPrivate.Name = "tpPrivate";
            this.tpPrivate.UseVisualStyleBackColor = true;
            // 
            // xtlPrivateViews
            // 
            this.xtlPrivateViews.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn10});
            resources.ApplyResources(this.xtlPrivateViews, "xtlPrivateViews");
            this.xtlPrivateViews.Name = "xtlPrivateViews";
            this.xtlPrivateViews.OptionsMenu.EnableColumnMenu = false;
            this.xtlPrivateViews.OptionsMenu.EnableFooterMenu = false;
            this.xtlPrivateViews.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlPrivateViews.OptionsView.ShowRoot = false;
            this.xtlPrivateViews.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlPrivateViews_FocusedNodeChanged);
            this.xtlPrivateViews.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlPrivateViews_MouseDoubleClick);
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "CONFIG_REPORT_NAME";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn5.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "CONFIG_REPORT_ID";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn6.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn7
            // 
            resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
            this.treeListColumn7.FieldName = "REPORT_TEMPLATE_NAME";
            this.treeListColumn7.Name = "treeListColumn7";
            // 
            // treeListColumn8
            // 
            resources.ApplyResources(this.treeListColumn8, "treeListColumn8");
            this.treeListColumn8.FieldName = "REPORT_TEMPLATE_ID";
            this.treeListColumn8.Name = "treeListColumn8";
            // 
            // treeListColumn10
            // 
            resources.ApplyResources(this.treeListColumn10, "treeListColumn10");
            this.treeListColumn10.FieldName = "TEMPLATE_FILE_ID";
            this.treeListColumn10.Name = "treeListColumn10";
            // 
            // txtViewName
            // 
            resources.ApplyResources(this.txtViewName, "txtViewName");
            this.txtViewName.Name = "txtViewName";
            // 
            // btnCancel1
            // 
            resources.ApplyResources(this.btnCancel1, "btnCancel1");
            this.btnCancel1.Name = "btnCancel1";
            this.btnCancel1.UseVisualStyleBackColor = true;
            this.btnCancel1.Click += new System.EventHandler(this.btnCancel1_Click);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // txtView_Name
            // 
            resources.ApplyResources(this.txtView_Name, "txtView_Name");
            this.txtView_Name.Name = "txtView_Name";
            // 
            // lblViewName
            // 
            resources.ApplyResources(this.lblViewName, "lblViewName");
            this.lblViewName.Name = "lblViewName";
            // 
            // frmSPBRManageView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel1);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.txtView_Name);
            this.Controls.Add(this.lblViewName);
            this.Controls.Add(this.tcSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSPBRManageView";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.frmSPBRManageView_Load);
            this.tcSave.ResumeLayout(false);
            this.tpPublic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlPublicViews)).EndInit();
            this.tpPrivate.ResumeLayout(false);
            this.tpPrivate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPrivateViews)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }    

}

/*
 * Designer part of frmExpiditingNewRpt: InitializeComponent, which creates the controls that the
 * other parts declare and use and lays them out on three tabs (projects, tasks, documents) under a
 * tool strip, and the helpers that the other parts call and none declared (adapted from their
 * twins in cCustomReports, frmDocumentStatusReport, frmListResourcesAssignedProjects and
 * frmCustomProperties).
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Reports
{
    public partial class frmExpiditingNewRpt
    {
        /// <summary>
        /// Puts the criteria back as they are on opening: no date limits, no option checked, no row
        /// picked in the lists, the project-dependent lists (systems, areas, planning stages) empty,
        /// the level values reloaded and no template from an opened view.
        /// </summary>
        private void ClearControls()
        {
            string sErr = string.Empty;
            DateTimePicker[] aDtp = { dtpSchStartDate, dtpSchEndDate, dtpReleasedOnFrm, dtpReleasedTo, dtpReceiveBackFrmDate, dtpReceivedTo, dtpAgeingFrom, dtpAgeingToDate };
            CheckBox[] aChk = { chkCustomerSch, chkPendCustApp, chkDocPendingForReSub, chkDocNDBS, chkIsDelayed, chkShowOldRevision, chkSelectARC, chkSelectASC, chkSelectProjects, chkSelectProject,
                                chkSelectSystem, chkSelectArea, chkSelectDept, chkSelectDocStatus, checkBox1, chkSelectOrgin, chkCustomProperty, chkWFDetails, chkShowAllRev, chkAgeingDays };
            DataSet[] aDsPicked = { oDsProject, oDsASC, oDsARC, oDsorigin, oDsTaskStatus, oDsTaskLevels, oDsDocLevels };
            DataSet[] aDsProjectLists = { oDsSystem, oDsArea, oDsPlanTemplate };
            try
            {
                foreach (DateTimePicker dtp in aDtp)
                    dtp.Checked = false;
                foreach (CheckBox chk in aChk)
                    chk.Checked = false;
                rptBothDocNonDocTask.Checked = true;
                rptLRBoth.Checked = true;
                rptExpediting.Checked = true;
                optPending.Checked = true;
                nudAgieingDays.Value = Convert.ToDecimal(1);
                foreach (DataSet oDs in aDsPicked)
                {
                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Columns.Contains("ICHK"))
                    {
                        foreach (DataRow dr in oDs.Tables[0].Rows)
                            dr["ICHK"] = 0;
                        oDs.AcceptChanges();
                    }
                }
                foreach (DataSet oDs in aDsProjectLists)
                {
                    if (oDs != null && oDs.Tables.Count > 0)
                        oDs.Tables[0].Clear();
                }
                iMappingFileID = 0;
                if (FillLevels(ref sErr) != 1)
                    throw new Exception(sErr);
                if (FillDocLevels(ref sErr) != 1)
                    throw new Exception(sErr);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ClearControls", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Loads the task (Object 1) or document (Object 0) genealogy levels with an ICHK column into
        /// oDsTaskLevels or oDsDocLevels and binds them to their tree. Twin of
        /// frmDocumentStatusReport.LevelsTaskDoc.
        /// </summary>
        private int LevelsTaskDoc(ref string sErr, ref int? Object)
        {
            string[] SSQL = new string[1];
            try
            {
                if (Object == 1)
                {
                    SSQL[0] = "*, SELECT 0 as ICHK,GENO_KEY, PARENT_GENO_KEY, OBJECT, LEVEL_NUMBER, LEVEL_CODE,  LEVEL_DESCRIPTION\tFROM GENEALOGY \tWHERE OBJECT= " + Object.Value + " AND (LEVEL_NUMBER >-2)ORDER BY LEVEL_CODE";
                    if (oTools.GetData(oTools.Native, SSQL, ref oDsTaskLevels, ref sErr) == -1)
                        throw (new Exception(sErr));
                    if (oDsTaskLevels != null && oDsTaskLevels.Tables.Count != 0)
                        oDsTaskLevels.Tables[0].PrimaryKey = new DataColumn[] { oDsTaskLevels.Tables[0].Columns["GENO_KEY"] };
                    xtlTaskGenology.KeyFieldName = "GENO_KEy";
                    xtlTaskGenology.ParentFieldName = "PARENT_GENO_KEy";
                    xtlTaskGenology.DataSource = oDsTaskLevels.Tables[0].DefaultView;
                }
                if (Object == 0)
                {
                    SSQL[0] = "*, SELECT 0 as ICHK, GENO_KEY, PARENT_GENO_KEY, OBJECT, LEVEL_NUMBER, LEVEL_CODE,  LEVEL_DESCRIPTION\tFROM GENEALOGY \tWHERE OBJECT= " + Object.Value + " AND (LEVEL_NUMBER >-2)ORDER BY LEVEL_CODE";
                    if (oTools.GetData(oTools.Native, SSQL, ref oDsDocLevels, ref sErr) == -1)
                        throw (new Exception(sErr));
                    if (oDsDocLevels != null && oDsDocLevels.Tables.Count != 0)
                        oDsDocLevels.Tables[0].PrimaryKey = new DataColumn[] { oDsDocLevels.Tables[0].Columns["GENO_KEY"] };
                    xtlDocGenology.KeyFieldName = "GENO_KEy";
                    xtlDocGenology.ParentFieldName = "PARENT_GENO_KEy";
                    xtlDocGenology.DataSource = oDsDocLevels.Tables[0].DefaultView;
                }
                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                sErr = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Shows the report rows in the result grid, with the captions of the document and task
        /// custom property columns, or maps them into the template of the opened view when it has
        /// one. Twin of cCustomReports.MappingToExeclShowInGrid.
        /// </summary>
        private void MappingToExeclShowInGrid(DataSet oDs, string[] sDocColumn, string[] sTskColumn, string[] sPropertyDocColum, string[] sPropertyTskColum)
        {
            try
            {
                if (!(iMappingFileID > 0))
                {
                    frmSearchresults oFrmSearchresults = new frmSearchresults(oDs, ref oTools, ref sDocColumn, ref sTskColumn, ref sPropertyDocColum, ref sPropertyTskColum, 0);
                    oFrmSearchresults.StartPosition = FormStartPosition.CenterScreen;
                    oFrmSearchresults.ShowDialog();
                }
                else
                {
                    CustomReport objCustomReport = new CustomReport(ref oTools);
                    objCustomReport.MappingToExecl(oDs, ref iMappingFileID);
                }
            }
            catch (Exception objExc)
            {
                MessageBox.Show(objExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Counts the task and document levels and builds the select lists of their level columns
        /// (WBS_DETAILS.LEVEL_1_n, GENEALOGY.LEVEL_n). Twin of cCustomReports.NumberOfLevels.
        /// </summary>
        private int NumberOfLevels(ref string sSqlTaskLevels, ref string sSqlDocLevels, ref string sSqlDocOldrev, ref int iTaskLevelCount, ref int iDocLevelCount, ref string sErr)
        {
            string[] Sqlstatement = new string[1];
            DataSet ds = new DataSet();
            int? iTaskStageHierarchyCount = null;
            int? iDocStageHierarchyCount = null;
            try
            {
                Sqlstatement[0] = "*, select count(*)  as COUNT from level_master where  OBJECT=1 and level_number>=0 ";
                Sqlstatement[0] = Sqlstatement[0] + "; select count(*) as COUNT from level_master where  OBJECT=0 and level_number>=0";
                if (oTools.GetData(oTools.Native, Sqlstatement, ref ds, ref sErr) < 0)
                    throw (new Exception(oTools.GetMessage(sErr, 210007, false)));
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    iTaskStageHierarchyCount = Convert.ToInt32(ds.Tables[0].Rows[0]["COUNT"].ToString());
                if (iTaskStageHierarchyCount > 0)
                {
                    for (int _i = 0; _i < iTaskStageHierarchyCount; _i++)
                        sSqlTaskLevels = sSqlTaskLevels + " , WBS_DETAILS.LEVEL_1_" + _i;
                    iTaskLevelCount = (int)iTaskStageHierarchyCount;
                }
                if (ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                    iDocStageHierarchyCount = Convert.ToInt32(ds.Tables[1].Rows[0]["COUNT"].ToString());
                if (iDocStageHierarchyCount > 0)
                {
                    iDocLevelCount = (int)iDocStageHierarchyCount;
                    for (int _i = 0; _i < iDocStageHierarchyCount; _i++)
                    {
                        sSqlDocLevels = sSqlDocLevels + " , GENEALOGY.LEVEL_" + _i;
                        sSqlDocOldrev = sSqlDocOldrev + " , GENEALOGY.LEVEL_" + _i;
                    }
                }
                return 1;
            }
            catch (Exception objException)
            {
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                sErr = objException.Message;
                return -1;
            }
            finally
            {
                Sqlstatement = null;
            }
        }

        /// <summary>
        /// Gives the value column of the focused level row, in the task levels (bTaskLvls) or the
        /// document levels list, its button editor and returns the level's name in sCaption.
        /// Returns 1, 0 when no row is focused, -1 on error. Twin of frmCustomProperties.SelectEditor.
        /// </summary>
        private int SelectEditor(ref string sCaption, ref bool bTaskLvls)
        {
            TreeList oXtl = bTaskLvls ? xtlLevels : xtlDocLevel;
            try
            {
                if (oXtl.FocusedNode == null)
                    return 0;
                sCaption = Convert.ToString(oXtl.FocusedNode["LEVEL_NAME"]);
                if (bTaskLvls)
                {
                    tlcButton.ColumnEdit = RepItemBtnEdit;
                    tlcButton.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    tlcBtn.ColumnEdit = repBtnEditDoc;
                    tlcBtn.OptionsColumn.AllowEdit = true;
                }
                return 1;
            }
            catch (Exception oExcep)
            {
                try { oTools.ErrorLog(oExcep.ToString(), oExcep.Message, "SelectEditor", this.Name, "Reports"); }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// Select or unselect all rows (ICHK) of the tree list as the check box is checked. Twin of
        /// frmListResourcesAssignedProjects.setCheckForTreeList.
        /// </summary>
        private void setCheckForTreeList(ref CheckBox oCk, ref TreeList oXtl)
        {
            try
            {
                foreach (TreeListNode node in oXtl.Nodes)
                {
                    node["ICHK"] = oCk.Checked ? 1 : 0;
                }
            }
            catch
            {
            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbOPen = new System.Windows.Forms.ToolStripButton();
            this.tsbViews = new System.Windows.Forms.ToolStripButton();
            this.tsbShow = new System.Windows.Forms.ToolStripButton();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.tsDBAddiReports = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmILRADProjects = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmILPResources = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmIDocStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.overDueDocumentDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmISquadCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmIVenDocStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmICores = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmProjectStatusRep = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tabPTD = new System.Windows.Forms.TabControl();
            this.tabProject = new System.Windows.Forms.TabPage();
            this.tabTask = new System.Windows.Forms.TabPage();
            this.tabDocument = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblProjects = new System.Windows.Forms.Label();
            this.chkSelectProjects = new System.Windows.Forms.CheckBox();
            this.chkSelectProject = new System.Windows.Forms.CheckBox();
            this.lblSystem = new System.Windows.Forms.Label();
            this.chkSelectSystem = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkSelectArea = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblLevel = new System.Windows.Forms.Label();
            this.chkSelectDocStatus = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rptDocTask = new System.Windows.Forms.RadioButton();
            this.rptNonDocTask = new System.Windows.Forms.RadioButton();
            this.rptBothDocNonDocTask = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rptExpediting = new System.Windows.Forms.RadioButton();
            this.rptNonExpediting = new System.Windows.Forms.RadioButton();
            this.lblScheStartDate = new System.Windows.Forms.Label();
            this.dtpSchStartDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpSchEndDate = new System.Windows.Forms.DateTimePicker();
            this.chkWFDetails = new System.Windows.Forms.CheckBox();
            this.chkCustomProperty = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblOrigin = new System.Windows.Forms.Label();
            this.chkSelectOrgin = new System.Windows.Forms.CheckBox();
            this.lblAppReqCode = new System.Windows.Forms.Label();
            this.chkSelectARC = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkSelectASC = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpReleasedOnFrm = new System.Windows.Forms.DateTimePicker();
            this.dtpReleasedTo = new System.Windows.Forms.DateTimePicker();
            this.panPenRecBack = new System.Windows.Forms.Panel();
            this.optPending = new System.Windows.Forms.RadioButton();
            this.optReceivedBack = new System.Windows.Forms.RadioButton();
            this.lblReceiveBackDate = new System.Windows.Forms.Label();
            this.dtpReceiveBackFrmDate = new System.Windows.Forms.DateTimePicker();
            this.dtpReceivedTo = new System.Windows.Forms.DateTimePicker();
            this.chkCustomerSch = new System.Windows.Forms.CheckBox();
            this.chkPendCustApp = new System.Windows.Forms.CheckBox();
            this.chkDocPendingForReSub = new System.Windows.Forms.CheckBox();
            this.chkDocNDBS = new System.Windows.Forms.CheckBox();
            this.chkIsDelayed = new System.Windows.Forms.CheckBox();
            this.chkAgeingDays = new System.Windows.Forms.CheckBox();
            this.nudAgieingDays = new System.Windows.Forms.NumericUpDown();
            this.dtpAgeingFrom = new System.Windows.Forms.DateTimePicker();
            this.lblAgieToDate = new System.Windows.Forms.Label();
            this.dtpAgeingToDate = new System.Windows.Forms.DateTimePicker();
            this.chkShowOldRevision = new System.Windows.Forms.CheckBox();
            this.chkShowAllRev = new System.Windows.Forms.CheckBox();
            this.chkSelectDept = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rptLinkedDoc = new System.Windows.Forms.RadioButton();
            this.rptReffDoc = new System.Windows.Forms.RadioButton();
            this.rptLRBoth = new System.Windows.Forms.RadioButton();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.xtlProject = new DevExpress.XtraTreeList.TreeList();
            this.tlcProject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcProjectNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcProDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcorderId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcwbsname = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcWbsNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcWbsId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlSystem = new DevExpress.XtraTreeList.TreeList();
            this.tlcSystems = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSystemCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSystemDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSI = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStructureId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlAreaCode = new DevExpress.XtraTreeList.TreeList();
            this.tclICHK = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tclAreaCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tclAreaDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tclAreaID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlProjectPlanTemp = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlOrderNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStageName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tclPlanedFrom = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPlannedTo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcActComp = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcActComTo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlLevels = new DevExpress.XtraTreeList.TreeList();
            this.tlcLevel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlclevelNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLevelcode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcGenokey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentLevel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcButton = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlTaskGenology = new DevExpress.XtraTreeList.TreeList();
            this.tlcTCHK = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTLCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTLevNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTskGeno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPTGeno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlDocStatus = new DevExpress.XtraTreeList.TreeList();
            this.tlcDocStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStatusDesDoc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlDocLevel = new DevExpress.XtraTreeList.TreeList();
            this.tlcLevelName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLevNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLevCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcGenKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcpLevel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBtn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlDocGenology = new DevExpress.XtraTreeList.TreeList();
            this.tlcICHK = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLlNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDokGenokey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentGeno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlOrigin = new DevExpress.XtraTreeList.TreeList();
            this.tlcOrigin = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcOrgcode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDescr = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlARC = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlASC = new DevExpress.XtraTreeList.TreeList();
            this.tlcASCChk = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcASC = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcASCD = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repChkProject = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repChkSystem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repArea = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repICHKProTemplate = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repTICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.riceCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repICHK = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repChkOrigine = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repChkARC = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repIChkASC = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repChkASC = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.RepItemBtnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.RepItemBtnEditTSK = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repBtnEditDoc = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repIDEPF = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repIDEPT = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repIDEACTCOMF = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repIDEACTCOMT = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.xtlProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlAreaCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlProjectPlanTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlLevels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTaskGenology)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocGenology)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlOrigin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlARC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlASC)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tabPTD.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbOPen, this.tsbViews, this.tsbShow, this.tsbClear, this.tsDBAddiReports, this.tsbClose });
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbOPen
            // 
            this.tsbOPen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbOPen.Name = "tsbOPen";
            this.tsbOPen.Text = "Open View";
            this.tsbOPen.Click += new System.EventHandler(this.tsbOPen_Click);
            // 
            // tsbViews
            // 
            this.tsbViews.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbViews.Name = "tsbViews";
            this.tsbViews.Text = "Save View";
            this.tsbViews.Click += new System.EventHandler(this.tsbViews_Click);
            // 
            // tsbShow
            // 
            this.tsbShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbShow.Name = "tsbShow";
            this.tsbShow.Text = "Show";
            this.tsbShow.Click += new System.EventHandler(this.tsbShow_Click);
            // 
            // tsbClear
            // 
            this.tsbClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbClear.Name = "tsbClear";
            this.tsbClear.Text = "Clear";
            this.tsbClear.Click += new System.EventHandler(this.tsbClear_Click);
            // 
            // tsbClose
            // 
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Text = "Close";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsDBAddiReports
            // 
            this.tsDBAddiReports.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsDBAddiReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmILRADProjects, this.tsmILPResources, this.tsmIDocStatus, this.overDueDocumentDetailsToolStripMenuItem, this.tsmISquadCheck, this.tsmIVenDocStatus, this.tsmICores, this.tsmProjectStatusRep });
            this.tsDBAddiReports.Name = "tsDBAddiReports";
            this.tsDBAddiReports.Text = "Additional Reports";
            // 
            // tsmILRADProjects
            // 
            this.tsmILRADProjects.Name = "tsmILRADProjects";
            this.tsmILRADProjects.Text = "Resources Assigned to Projects";
            this.tsmILRADProjects.Click += new System.EventHandler(this.tsmILRADProjects_Click);
            // 
            // tsmILPResources
            // 
            this.tsmILPResources.Name = "tsmILPResources";
            this.tsmILPResources.Text = "Project Resources";
            this.tsmILPResources.Click += new System.EventHandler(this.tsmILPResources_Click);
            // 
            // tsmIDocStatus
            // 
            this.tsmIDocStatus.Name = "tsmIDocStatus";
            this.tsmIDocStatus.Text = "Document Status";
            this.tsmIDocStatus.Click += new System.EventHandler(this.tsmIDocStatus_Click);
            // 
            // overDueDocumentDetailsToolStripMenuItem
            // 
            this.overDueDocumentDetailsToolStripMenuItem.Name = "overDueDocumentDetailsToolStripMenuItem";
            this.overDueDocumentDetailsToolStripMenuItem.Text = "Overdue Document Details";
            this.overDueDocumentDetailsToolStripMenuItem.Click += new System.EventHandler(this.overDueDocumentDetailsToolStripMenuItem_Click);
            // 
            // tsmISquadCheck
            // 
            this.tsmISquadCheck.Name = "tsmISquadCheck";
            this.tsmISquadCheck.Text = "Squad Check";
            this.tsmISquadCheck.Click += new System.EventHandler(this.tsmISquadCheck_Click);
            // 
            // tsmIVenDocStatus
            // 
            this.tsmIVenDocStatus.Name = "tsmIVenDocStatus";
            this.tsmIVenDocStatus.Text = "Vendor Document Status";
            this.tsmIVenDocStatus.Click += new System.EventHandler(this.tsmIVenDocStatus_Click);
            // 
            // tsmICores
            // 
            this.tsmICores.Name = "tsmICores";
            this.tsmICores.Text = "Correspondence";
            this.tsmICores.Click += new System.EventHandler(this.tsmICores_Click);
            // 
            // tsmProjectStatusRep
            // 
            this.tsmProjectStatusRep.Name = "tsmProjectStatusRep";
            this.tsmProjectStatusRep.Text = "Project Status";
            this.tsmProjectStatusRep.Click += new System.EventHandler(this.tsmProjectStatusRep_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Visible = false;
            // 
            // tabPTD
            // 
            this.tabPTD.Controls.Add(this.tabProject);
            this.tabPTD.Controls.Add(this.tabTask);
            this.tabPTD.Controls.Add(this.tabDocument);
            this.tabPTD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPTD.Name = "tabPTD";
            // 
            // tabProject
            // 
            this.tabProject.Controls.Add(this.panel1);
            this.tabProject.AutoScroll = true;
            this.tabProject.Name = "tabProject";
            this.tabProject.Text = "Project";
            this.tabProject.UseVisualStyleBackColor = true;
            // 
            // tabTask
            // 
            this.tabTask.Controls.Add(this.panel2);
            this.tabTask.AutoScroll = true;
            this.tabTask.Name = "tabTask";
            this.tabTask.Text = "Task";
            this.tabTask.UseVisualStyleBackColor = true;
            // 
            // tabDocument
            // 
            this.tabDocument.Controls.Add(this.label6);
            this.tabDocument.Controls.Add(this.label8);
            this.tabDocument.Controls.Add(this.lblOrigin);
            this.tabDocument.Controls.Add(this.chkSelectOrgin);
            this.tabDocument.Controls.Add(this.lblAppReqCode);
            this.tabDocument.Controls.Add(this.chkSelectARC);
            this.tabDocument.Controls.Add(this.label5);
            this.tabDocument.Controls.Add(this.chkSelectASC);
            this.tabDocument.Controls.Add(this.groupBox1);
            this.tabDocument.Controls.Add(this.xtlDocLevel);
            this.tabDocument.Controls.Add(this.xtlDocGenology);
            this.tabDocument.Controls.Add(this.xtlOrigin);
            this.tabDocument.Controls.Add(this.xtlARC);
            this.tabDocument.Controls.Add(this.xtlASC);
            this.tabDocument.AutoScroll = true;
            this.tabDocument.Name = "tabDocument";
            this.tabDocument.Text = "Document";
            this.tabDocument.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblProjects);
            this.panel1.Controls.Add(this.chkSelectProjects);
            this.panel1.Controls.Add(this.chkSelectProject);
            this.panel1.Controls.Add(this.lblSystem);
            this.panel1.Controls.Add(this.chkSelectSystem);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.chkSelectArea);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.xtlProject);
            this.panel1.Controls.Add(this.xtlSystem);
            this.panel1.Controls.Add(this.xtlAreaCode);
            this.panel1.Controls.Add(this.xtlProjectPlanTemp);
            this.panel1.AutoScroll = true;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.lblLevel);
            this.panel2.Controls.Add(this.chkSelectDocStatus);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.lblScheStartDate);
            this.panel2.Controls.Add(this.dtpSchStartDate);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.dtpSchEndDate);
            this.panel2.Controls.Add(this.chkWFDetails);
            this.panel2.Controls.Add(this.chkCustomProperty);
            this.panel2.Controls.Add(this.xtlLevels);
            this.panel2.Controls.Add(this.xtlTaskGenology);
            this.panel2.Controls.Add(this.xtlDocStatus);
            this.panel2.AutoScroll = true;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // lblProjects
            // 
            this.lblProjects.Location = new System.Drawing.Point(10, 8);
            this.lblProjects.Name = "lblProjects";
            this.lblProjects.Size = new System.Drawing.Size(200, 18);
            this.lblProjects.Text = "Projects";
            // 
            // chkSelectProjects
            // 
            this.chkSelectProjects.Location = new System.Drawing.Point(330, 6);
            this.chkSelectProjects.Name = "chkSelectProjects";
            this.chkSelectProjects.Size = new System.Drawing.Size(100, 20);
            this.chkSelectProjects.Text = "Select all";
            this.chkSelectProjects.UseVisualStyleBackColor = true;
            // 
            // chkSelectProject
            // 
            this.chkSelectProject.Location = new System.Drawing.Point(230, 6);
            this.chkSelectProject.Name = "chkSelectProject";
            this.chkSelectProject.Size = new System.Drawing.Size(90, 20);
            this.chkSelectProject.Text = "Select all";
            this.chkSelectProject.UseVisualStyleBackColor = true;
            this.chkSelectProject.Visible = false;
            // 
            // lblSystem
            // 
            this.lblSystem.Location = new System.Drawing.Point(450, 8);
            this.lblSystem.Name = "lblSystem";
            this.lblSystem.Size = new System.Drawing.Size(200, 18);
            this.lblSystem.Text = "Systems";
            // 
            // chkSelectSystem
            // 
            this.chkSelectSystem.Location = new System.Drawing.Point(770, 6);
            this.chkSelectSystem.Name = "chkSelectSystem";
            this.chkSelectSystem.Size = new System.Drawing.Size(100, 20);
            this.chkSelectSystem.Text = "Select all";
            this.chkSelectSystem.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 238);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 18);
            this.label4.Text = "Area Codes";
            // 
            // chkSelectArea
            // 
            this.chkSelectArea.Location = new System.Drawing.Point(330, 236);
            this.chkSelectArea.Name = "chkSelectArea";
            this.chkSelectArea.Size = new System.Drawing.Size(100, 20);
            this.chkSelectArea.Text = "Select all";
            this.chkSelectArea.UseVisualStyleBackColor = true;
            this.chkSelectArea.CheckedChanged += new System.EventHandler(this.chkSelectArea_CheckedChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(450, 238);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(200, 18);
            this.label9.Text = "Planning Stages";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(770, 236);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(100, 20);
            this.checkBox1.Text = "Select all";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 18);
            this.label1.Text = "Task Levels";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(320, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(200, 18);
            this.label7.Text = "Task Genealogy";
            // 
            // lblLevel
            // 
            this.lblLevel.Location = new System.Drawing.Point(10, 188);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(150, 18);
            this.lblLevel.Text = "Task Status";
            // 
            // chkSelectDocStatus
            // 
            this.chkSelectDocStatus.Location = new System.Drawing.Point(210, 186);
            this.chkSelectDocStatus.Name = "chkSelectDocStatus";
            this.chkSelectDocStatus.Size = new System.Drawing.Size(100, 20);
            this.chkSelectDocStatus.Text = "Select all";
            this.chkSelectDocStatus.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rptDocTask);
            this.panel3.Controls.Add(this.rptNonDocTask);
            this.panel3.Controls.Add(this.rptBothDocNonDocTask);
            this.panel3.Location = new System.Drawing.Point(320, 188);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(420, 28);
            // 
            // rptDocTask
            // 
            this.rptDocTask.Location = new System.Drawing.Point(0, 4);
            this.rptDocTask.Name = "rptDocTask";
            this.rptDocTask.Size = new System.Drawing.Size(130, 20);
            this.rptDocTask.Text = "Document tasks";
            this.rptDocTask.UseVisualStyleBackColor = true;
            // 
            // rptNonDocTask
            // 
            this.rptNonDocTask.Location = new System.Drawing.Point(135, 4);
            this.rptNonDocTask.Name = "rptNonDocTask";
            this.rptNonDocTask.Size = new System.Drawing.Size(150, 20);
            this.rptNonDocTask.Text = "Non document tasks";
            this.rptNonDocTask.UseVisualStyleBackColor = true;
            // 
            // rptBothDocNonDocTask
            // 
            this.rptBothDocNonDocTask.Location = new System.Drawing.Point(290, 4);
            this.rptBothDocNonDocTask.Name = "rptBothDocNonDocTask";
            this.rptBothDocNonDocTask.Size = new System.Drawing.Size(120, 20);
            this.rptBothDocNonDocTask.Text = "Both";
            this.rptBothDocNonDocTask.UseVisualStyleBackColor = true;
            this.rptBothDocNonDocTask.Checked = true;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rptExpediting);
            this.panel5.Controls.Add(this.rptNonExpediting);
            this.panel5.Location = new System.Drawing.Point(320, 220);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(420, 28);
            // 
            // rptExpediting
            // 
            this.rptExpediting.Location = new System.Drawing.Point(0, 4);
            this.rptExpediting.Name = "rptExpediting";
            this.rptExpediting.Size = new System.Drawing.Size(130, 20);
            this.rptExpediting.Text = "Expediting";
            this.rptExpediting.UseVisualStyleBackColor = true;
            this.rptExpediting.Checked = true;
            // 
            // rptNonExpediting
            // 
            this.rptNonExpediting.Location = new System.Drawing.Point(135, 4);
            this.rptNonExpediting.Name = "rptNonExpediting";
            this.rptNonExpediting.Size = new System.Drawing.Size(150, 20);
            this.rptNonExpediting.Text = "Non expediting";
            this.rptNonExpediting.UseVisualStyleBackColor = true;
            // 
            // lblScheStartDate
            // 
            this.lblScheStartDate.Location = new System.Drawing.Point(320, 258);
            this.lblScheStartDate.Name = "lblScheStartDate";
            this.lblScheStartDate.Size = new System.Drawing.Size(110, 18);
            this.lblScheStartDate.Text = "Scheduled start";
            // 
            // dtpSchStartDate
            // 
            this.dtpSchStartDate.Location = new System.Drawing.Point(440, 254);
            this.dtpSchStartDate.Name = "dtpSchStartDate";
            this.dtpSchStartDate.Size = new System.Drawing.Size(130, 20);
            this.dtpSchStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSchStartDate.ShowCheckBox = true;
            this.dtpSchStartDate.Checked = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(576, 258);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 18);
            this.label2.Text = "to";
            // 
            // dtpSchEndDate
            // 
            this.dtpSchEndDate.Location = new System.Drawing.Point(610, 254);
            this.dtpSchEndDate.Name = "dtpSchEndDate";
            this.dtpSchEndDate.Size = new System.Drawing.Size(130, 20);
            this.dtpSchEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSchEndDate.ShowCheckBox = true;
            this.dtpSchEndDate.Checked = false;
            // 
            // chkWFDetails
            // 
            this.chkWFDetails.Location = new System.Drawing.Point(320, 286);
            this.chkWFDetails.Name = "chkWFDetails";
            this.chkWFDetails.Size = new System.Drawing.Size(160, 20);
            this.chkWFDetails.Text = "Workflow details";
            this.chkWFDetails.UseVisualStyleBackColor = true;
            this.chkWFDetails.CheckedChanged += new System.EventHandler(this.chkWFDetails_CheckedChanged);
            // 
            // chkCustomProperty
            // 
            this.chkCustomProperty.Location = new System.Drawing.Point(490, 286);
            this.chkCustomProperty.Name = "chkCustomProperty";
            this.chkCustomProperty.Size = new System.Drawing.Size(160, 20);
            this.chkCustomProperty.Text = "Custom properties";
            this.chkCustomProperty.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(200, 18);
            this.label6.Text = "Document Levels";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(320, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(200, 18);
            this.label8.Text = "Document Genealogy";
            // 
            // lblOrigin
            // 
            this.lblOrigin.Location = new System.Drawing.Point(10, 188);
            this.lblOrigin.Name = "lblOrigin";
            this.lblOrigin.Size = new System.Drawing.Size(140, 18);
            this.lblOrigin.Text = "Origin";
            // 
            // chkSelectOrgin
            // 
            this.chkSelectOrgin.Location = new System.Drawing.Point(160, 186);
            this.chkSelectOrgin.Name = "chkSelectOrgin";
            this.chkSelectOrgin.Size = new System.Drawing.Size(90, 20);
            this.chkSelectOrgin.Text = "Select all";
            this.chkSelectOrgin.UseVisualStyleBackColor = true;
            // 
            // lblAppReqCode
            // 
            this.lblAppReqCode.Location = new System.Drawing.Point(260, 188);
            this.lblAppReqCode.Name = "lblAppReqCode";
            this.lblAppReqCode.Size = new System.Drawing.Size(140, 18);
            this.lblAppReqCode.Text = "Approval Requirement";
            // 
            // chkSelectARC
            // 
            this.chkSelectARC.Location = new System.Drawing.Point(410, 186);
            this.chkSelectARC.Name = "chkSelectARC";
            this.chkSelectARC.Size = new System.Drawing.Size(90, 20);
            this.chkSelectARC.Text = "Select all";
            this.chkSelectARC.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(510, 188);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 18);
            this.label5.Text = "Approval Status";
            // 
            // chkSelectASC
            // 
            this.chkSelectASC.Location = new System.Drawing.Point(660, 186);
            this.chkSelectASC.Name = "chkSelectASC";
            this.chkSelectASC.Size = new System.Drawing.Size(90, 20);
            this.chkSelectASC.Text = "Select all";
            this.chkSelectASC.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dtpReleasedOnFrm);
            this.groupBox1.Controls.Add(this.dtpReleasedTo);
            this.groupBox1.Controls.Add(this.panPenRecBack);
            this.groupBox1.Controls.Add(this.lblReceiveBackDate);
            this.groupBox1.Controls.Add(this.dtpReceiveBackFrmDate);
            this.groupBox1.Controls.Add(this.dtpReceivedTo);
            this.groupBox1.Controls.Add(this.chkCustomerSch);
            this.groupBox1.Controls.Add(this.chkPendCustApp);
            this.groupBox1.Controls.Add(this.chkDocPendingForReSub);
            this.groupBox1.Controls.Add(this.chkDocNDBS);
            this.groupBox1.Controls.Add(this.chkIsDelayed);
            this.groupBox1.Controls.Add(this.chkAgeingDays);
            this.groupBox1.Controls.Add(this.nudAgieingDays);
            this.groupBox1.Controls.Add(this.dtpAgeingFrom);
            this.groupBox1.Controls.Add(this.lblAgieToDate);
            this.groupBox1.Controls.Add(this.dtpAgeingToDate);
            this.groupBox1.Controls.Add(this.chkShowOldRevision);
            this.groupBox1.Controls.Add(this.chkShowAllRev);
            this.groupBox1.Controls.Add(this.chkSelectDept);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Location = new System.Drawing.Point(10, 336);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(740, 230);
            this.groupBox1.Text = "Document Filters";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 18);
            this.label3.Text = "Released on";
            // 
            // dtpReleasedOnFrm
            // 
            this.dtpReleasedOnFrm.Location = new System.Drawing.Point(125, 18);
            this.dtpReleasedOnFrm.Name = "dtpReleasedOnFrm";
            this.dtpReleasedOnFrm.Size = new System.Drawing.Size(130, 20);
            this.dtpReleasedOnFrm.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReleasedOnFrm.ShowCheckBox = true;
            this.dtpReleasedOnFrm.Checked = false;
            // 
            // dtpReleasedTo
            // 
            this.dtpReleasedTo.Location = new System.Drawing.Point(260, 18);
            this.dtpReleasedTo.Name = "dtpReleasedTo";
            this.dtpReleasedTo.Size = new System.Drawing.Size(130, 20);
            this.dtpReleasedTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReleasedTo.ShowCheckBox = true;
            this.dtpReleasedTo.Checked = false;
            // 
            // panPenRecBack
            // 
            this.panPenRecBack.Controls.Add(this.optPending);
            this.panPenRecBack.Controls.Add(this.optReceivedBack);
            this.panPenRecBack.Location = new System.Drawing.Point(400, 16);
            this.panPenRecBack.Name = "panPenRecBack";
            this.panPenRecBack.Size = new System.Drawing.Size(330, 24);
            // 
            // optPending
            // 
            this.optPending.Location = new System.Drawing.Point(0, 2);
            this.optPending.Name = "optPending";
            this.optPending.Size = new System.Drawing.Size(120, 20);
            this.optPending.Text = "Pending";
            this.optPending.UseVisualStyleBackColor = true;
            this.optPending.Checked = true;
            // 
            // optReceivedBack
            // 
            this.optReceivedBack.Location = new System.Drawing.Point(130, 2);
            this.optReceivedBack.Name = "optReceivedBack";
            this.optReceivedBack.Size = new System.Drawing.Size(140, 20);
            this.optReceivedBack.Text = "Received back";
            this.optReceivedBack.UseVisualStyleBackColor = true;
            // 
            // lblReceiveBackDate
            // 
            this.lblReceiveBackDate.Location = new System.Drawing.Point(10, 50);
            this.lblReceiveBackDate.Name = "lblReceiveBackDate";
            this.lblReceiveBackDate.Size = new System.Drawing.Size(110, 18);
            this.lblReceiveBackDate.Text = "Received back";
            // 
            // dtpReceiveBackFrmDate
            // 
            this.dtpReceiveBackFrmDate.Location = new System.Drawing.Point(125, 46);
            this.dtpReceiveBackFrmDate.Name = "dtpReceiveBackFrmDate";
            this.dtpReceiveBackFrmDate.Size = new System.Drawing.Size(130, 20);
            this.dtpReceiveBackFrmDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReceiveBackFrmDate.ShowCheckBox = true;
            this.dtpReceiveBackFrmDate.Checked = false;
            // 
            // dtpReceivedTo
            // 
            this.dtpReceivedTo.Location = new System.Drawing.Point(260, 46);
            this.dtpReceivedTo.Name = "dtpReceivedTo";
            this.dtpReceivedTo.Size = new System.Drawing.Size(130, 20);
            this.dtpReceivedTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReceivedTo.ShowCheckBox = true;
            this.dtpReceivedTo.Checked = false;
            // 
            // chkCustomerSch
            // 
            this.chkCustomerSch.Location = new System.Drawing.Point(10, 78);
            this.chkCustomerSch.Name = "chkCustomerSch";
            this.chkCustomerSch.Size = new System.Drawing.Size(230, 20);
            this.chkCustomerSch.Text = "Pending for submission";
            this.chkCustomerSch.UseVisualStyleBackColor = true;
            // 
            // chkPendCustApp
            // 
            this.chkPendCustApp.Location = new System.Drawing.Point(250, 78);
            this.chkPendCustApp.Name = "chkPendCustApp";
            this.chkPendCustApp.Size = new System.Drawing.Size(240, 20);
            this.chkPendCustApp.Text = "Pending with customer for approval";
            this.chkPendCustApp.UseVisualStyleBackColor = true;
            // 
            // chkDocPendingForReSub
            // 
            this.chkDocPendingForReSub.Location = new System.Drawing.Point(500, 78);
            this.chkDocPendingForReSub.Name = "chkDocPendingForReSub";
            this.chkDocPendingForReSub.Size = new System.Drawing.Size(230, 20);
            this.chkDocPendingForReSub.Text = "Pending for resubmission";
            this.chkDocPendingForReSub.UseVisualStyleBackColor = true;
            // 
            // chkDocNDBS
            // 
            this.chkDocNDBS.Location = new System.Drawing.Point(10, 104);
            this.chkDocNDBS.Name = "chkDocNDBS";
            this.chkDocNDBS.Size = new System.Drawing.Size(230, 20);
            this.chkDocNDBS.Text = "Not due but submitted";
            this.chkDocNDBS.UseVisualStyleBackColor = true;
            this.chkDocNDBS.CheckedChanged += new System.EventHandler(this.chkDocNDBS_CheckedChanged);
            // 
            // chkIsDelayed
            // 
            this.chkIsDelayed.Location = new System.Drawing.Point(250, 104);
            this.chkIsDelayed.Name = "chkIsDelayed";
            this.chkIsDelayed.Size = new System.Drawing.Size(240, 20);
            this.chkIsDelayed.Text = "Delayed";
            this.chkIsDelayed.UseVisualStyleBackColor = true;
            // 
            // chkAgeingDays
            // 
            this.chkAgeingDays.Location = new System.Drawing.Point(10, 132);
            this.chkAgeingDays.Name = "chkAgeingDays";
            this.chkAgeingDays.Size = new System.Drawing.Size(110, 20);
            this.chkAgeingDays.Text = "Ageing days";
            this.chkAgeingDays.UseVisualStyleBackColor = true;
            // 
            // nudAgieingDays
            // 
            this.nudAgieingDays.Location = new System.Drawing.Point(125, 130);
            this.nudAgieingDays.Name = "nudAgieingDays";
            this.nudAgieingDays.Size = new System.Drawing.Size(60, 20);
            this.nudAgieingDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudAgieingDays.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            // 
            // dtpAgeingFrom
            // 
            this.dtpAgeingFrom.Location = new System.Drawing.Point(195, 130);
            this.dtpAgeingFrom.Name = "dtpAgeingFrom";
            this.dtpAgeingFrom.Size = new System.Drawing.Size(130, 20);
            this.dtpAgeingFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAgeingFrom.ShowCheckBox = true;
            this.dtpAgeingFrom.Checked = false;
            // 
            // lblAgieToDate
            // 
            this.lblAgieToDate.Location = new System.Drawing.Point(330, 134);
            this.lblAgieToDate.Name = "lblAgieToDate";
            this.lblAgieToDate.Size = new System.Drawing.Size(30, 18);
            this.lblAgieToDate.Text = "to";
            // 
            // dtpAgeingToDate
            // 
            this.dtpAgeingToDate.Location = new System.Drawing.Point(365, 130);
            this.dtpAgeingToDate.Name = "dtpAgeingToDate";
            this.dtpAgeingToDate.Size = new System.Drawing.Size(130, 20);
            this.dtpAgeingToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAgeingToDate.ShowCheckBox = true;
            this.dtpAgeingToDate.Checked = false;
            // 
            // chkShowOldRevision
            // 
            this.chkShowOldRevision.Location = new System.Drawing.Point(10, 160);
            this.chkShowOldRevision.Name = "chkShowOldRevision";
            this.chkShowOldRevision.Size = new System.Drawing.Size(230, 20);
            this.chkShowOldRevision.Text = "Show old revisions";
            this.chkShowOldRevision.UseVisualStyleBackColor = true;
            // 
            // chkShowAllRev
            // 
            this.chkShowAllRev.Location = new System.Drawing.Point(250, 160);
            this.chkShowAllRev.Name = "chkShowAllRev";
            this.chkShowAllRev.Size = new System.Drawing.Size(240, 20);
            this.chkShowAllRev.Text = "Show all revisions";
            this.chkShowAllRev.UseVisualStyleBackColor = true;
            this.chkShowAllRev.CheckedChanged += new System.EventHandler(this.chkShowAllRev_CheckedChanged);
            // 
            // chkSelectDept
            // 
            this.chkSelectDept.Location = new System.Drawing.Point(500, 160);
            this.chkSelectDept.Name = "chkSelectDept";
            this.chkSelectDept.Size = new System.Drawing.Size(230, 20);
            this.chkSelectDept.Text = "Select all";
            this.chkSelectDept.UseVisualStyleBackColor = true;
            this.chkSelectDept.Visible = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rptLinkedDoc);
            this.panel4.Controls.Add(this.rptReffDoc);
            this.panel4.Controls.Add(this.rptLRBoth);
            this.panel4.Location = new System.Drawing.Point(10, 188);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(720, 28);
            // 
            // rptLinkedDoc
            // 
            this.rptLinkedDoc.Location = new System.Drawing.Point(0, 4);
            this.rptLinkedDoc.Name = "rptLinkedDoc";
            this.rptLinkedDoc.Size = new System.Drawing.Size(160, 20);
            this.rptLinkedDoc.Text = "Linked documents";
            this.rptLinkedDoc.UseVisualStyleBackColor = true;
            // 
            // rptReffDoc
            // 
            this.rptReffDoc.Location = new System.Drawing.Point(170, 4);
            this.rptReffDoc.Name = "rptReffDoc";
            this.rptReffDoc.Size = new System.Drawing.Size(180, 20);
            this.rptReffDoc.Text = "Referenced documents";
            this.rptReffDoc.UseVisualStyleBackColor = true;
            // 
            // rptLRBoth
            // 
            this.rptLRBoth.Location = new System.Drawing.Point(360, 4);
            this.rptLRBoth.Name = "rptLRBoth";
            this.rptLRBoth.Size = new System.Drawing.Size(120, 20);
            this.rptLRBoth.Text = "Both";
            this.rptLRBoth.UseVisualStyleBackColor = true;
            this.rptLRBoth.Checked = true;
            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(0, 0);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(80, 24);
            this.btnShow.Text = "Show";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Visible = false;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(90, 0);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 24);
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(180, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            // 
            // xtlProject
            // 
            this.xtlProject.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcProject, this.tlcProjectNo, this.tlcProDes, this.tlcorderId, this.tlcwbsname, this.tlcWbsNo, this.tlcWbsId });
            this.xtlProject.Location = new System.Drawing.Point(10, 28);
            this.xtlProject.Name = "xtlProject";
            this.xtlProject.OptionsMenu.EnableColumnMenu = false;
            this.xtlProject.OptionsMenu.EnableFooterMenu = false;
            this.xtlProject.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlProject.OptionsView.ShowRoot = false;
            this.xtlProject.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repChkProject });
            this.xtlProject.Size = new System.Drawing.Size(420, 200);
            this.tlcProject.Caption = "";
            this.tlcProject.ColumnEdit = this.repChkProject;
            this.tlcProject.FieldName = "ICHK";
            this.tlcProject.Name = "tlcProject";
            this.tlcProject.OptionsColumn.AllowEdit = true;
            this.tlcProject.Visible = true;
            this.tlcProject.VisibleIndex = 0;
            this.tlcProject.Width = 30;
            this.tlcProjectNo.Caption = "Project No";
            this.tlcProjectNo.FieldName = "ORDER_NO";
            this.tlcProjectNo.Name = "tlcProjectNo";
            this.tlcProjectNo.OptionsColumn.AllowEdit = false;
            this.tlcProjectNo.Visible = true;
            this.tlcProjectNo.VisibleIndex = 1;
            this.tlcProjectNo.Width = 120;
            this.tlcProDes.Caption = "Description";
            this.tlcProDes.FieldName = "ORDER_DESCRIPTION";
            this.tlcProDes.Name = "tlcProDes";
            this.tlcProDes.OptionsColumn.AllowEdit = false;
            this.tlcProDes.Visible = true;
            this.tlcProDes.VisibleIndex = 2;
            this.tlcProDes.Width = 250;
            this.tlcorderId.Caption = "Order Id";
            this.tlcorderId.FieldName = "ORDER_ID";
            this.tlcorderId.Name = "tlcorderId";
            this.tlcorderId.OptionsColumn.AllowEdit = false;
            this.tlcorderId.Visible = false;
            this.tlcorderId.Width = 60;
            this.tlcwbsname.Caption = "WBS Name";
            this.tlcwbsname.FieldName = "WBS_NAME";
            this.tlcwbsname.Name = "tlcwbsname";
            this.tlcwbsname.OptionsColumn.AllowEdit = false;
            this.tlcwbsname.Visible = false;
            this.tlcwbsname.Width = 60;
            this.tlcWbsNo.Caption = "WBS No";
            this.tlcWbsNo.FieldName = "WBS_REF_NO";
            this.tlcWbsNo.Name = "tlcWbsNo";
            this.tlcWbsNo.OptionsColumn.AllowEdit = false;
            this.tlcWbsNo.Visible = false;
            this.tlcWbsNo.Width = 60;
            this.tlcWbsId.Caption = "WBS Id";
            this.tlcWbsId.FieldName = "WBS_ID";
            this.tlcWbsId.Name = "tlcWbsId";
            this.tlcWbsId.OptionsColumn.AllowEdit = false;
            this.tlcWbsId.Visible = false;
            this.tlcWbsId.Width = 60;
            // 
            // xtlSystem
            // 
            this.xtlSystem.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcSystems, this.tlcSystemCode, this.tlcSystemDes, this.tlcSI, this.tlcStructureId });
            this.xtlSystem.Location = new System.Drawing.Point(450, 28);
            this.xtlSystem.Name = "xtlSystem";
            this.xtlSystem.OptionsMenu.EnableColumnMenu = false;
            this.xtlSystem.OptionsMenu.EnableFooterMenu = false;
            this.xtlSystem.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlSystem.OptionsView.ShowRoot = false;
            this.xtlSystem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repChkSystem });
            this.xtlSystem.Size = new System.Drawing.Size(420, 200);
            this.tlcSystems.Caption = "";
            this.tlcSystems.ColumnEdit = this.repChkSystem;
            this.tlcSystems.FieldName = "ICHK";
            this.tlcSystems.Name = "tlcSystems";
            this.tlcSystems.OptionsColumn.AllowEdit = true;
            this.tlcSystems.Visible = true;
            this.tlcSystems.VisibleIndex = 0;
            this.tlcSystems.Width = 30;
            this.tlcSystemCode.Caption = "System";
            this.tlcSystemCode.FieldName = "SYSTEM_CODE";
            this.tlcSystemCode.Name = "tlcSystemCode";
            this.tlcSystemCode.OptionsColumn.AllowEdit = false;
            this.tlcSystemCode.Visible = true;
            this.tlcSystemCode.VisibleIndex = 1;
            this.tlcSystemCode.Width = 120;
            this.tlcSystemDes.Caption = "Description";
            this.tlcSystemDes.FieldName = "GROUP_DESC";
            this.tlcSystemDes.Name = "tlcSystemDes";
            this.tlcSystemDes.OptionsColumn.AllowEdit = false;
            this.tlcSystemDes.Visible = true;
            this.tlcSystemDes.VisibleIndex = 2;
            this.tlcSystemDes.Width = 250;
            this.tlcSI.Caption = "SI No";
            this.tlcSI.FieldName = "SI_NO";
            this.tlcSI.Name = "tlcSI";
            this.tlcSI.OptionsColumn.AllowEdit = false;
            this.tlcSI.Visible = false;
            this.tlcSI.Width = 60;
            this.tlcStructureId.Caption = "Structure Id";
            this.tlcStructureId.FieldName = "STRUCTURE_ID";
            this.tlcStructureId.Name = "tlcStructureId";
            this.tlcStructureId.OptionsColumn.AllowEdit = false;
            this.tlcStructureId.Visible = false;
            this.tlcStructureId.Width = 60;
            // 
            // xtlAreaCode
            // 
            this.xtlAreaCode.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tclICHK, this.tclAreaCode, this.tclAreaDes, this.tclAreaID });
            this.xtlAreaCode.Location = new System.Drawing.Point(10, 258);
            this.xtlAreaCode.Name = "xtlAreaCode";
            this.xtlAreaCode.OptionsMenu.EnableColumnMenu = false;
            this.xtlAreaCode.OptionsMenu.EnableFooterMenu = false;
            this.xtlAreaCode.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlAreaCode.OptionsView.ShowRoot = false;
            this.xtlAreaCode.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repArea });
            this.xtlAreaCode.Size = new System.Drawing.Size(420, 180);
            this.tclICHK.Caption = "";
            this.tclICHK.ColumnEdit = this.repArea;
            this.tclICHK.FieldName = "ICHK";
            this.tclICHK.Name = "tclICHK";
            this.tclICHK.OptionsColumn.AllowEdit = true;
            this.tclICHK.Visible = true;
            this.tclICHK.VisibleIndex = 0;
            this.tclICHK.Width = 30;
            this.tclAreaCode.Caption = "Area Code";
            this.tclAreaCode.FieldName = "AREA_CODE";
            this.tclAreaCode.Name = "tclAreaCode";
            this.tclAreaCode.OptionsColumn.AllowEdit = false;
            this.tclAreaCode.Visible = true;
            this.tclAreaCode.VisibleIndex = 1;
            this.tclAreaCode.Width = 120;
            this.tclAreaDes.Caption = "Description";
            this.tclAreaDes.FieldName = "AREA_DESCRIPTION";
            this.tclAreaDes.Name = "tclAreaDes";
            this.tclAreaDes.OptionsColumn.AllowEdit = false;
            this.tclAreaDes.Visible = true;
            this.tclAreaDes.VisibleIndex = 2;
            this.tclAreaDes.Width = 250;
            this.tclAreaID.Caption = "Area Id";
            this.tclAreaID.FieldName = "AREACODE_ID";
            this.tclAreaID.Name = "tclAreaID";
            this.tclAreaID.OptionsColumn.AllowEdit = false;
            this.tclAreaID.Visible = false;
            this.tclAreaID.Width = 60;
            // 
            // xtlProjectPlanTemp
            // 
            this.xtlProjectPlanTemp.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn5, this.xtlOrderNo, this.tlcStageName, this.tlcDescription, this.tclPlanedFrom, this.tlcPlannedTo, this.tlcActComp, this.tlcActComTo });
            this.xtlProjectPlanTemp.Location = new System.Drawing.Point(450, 258);
            this.xtlProjectPlanTemp.Name = "xtlProjectPlanTemp";
            this.xtlProjectPlanTemp.OptionsMenu.EnableColumnMenu = false;
            this.xtlProjectPlanTemp.OptionsMenu.EnableFooterMenu = false;
            this.xtlProjectPlanTemp.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlProjectPlanTemp.OptionsView.ShowRoot = false;
            this.xtlProjectPlanTemp.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repICHKProTemplate, this.repIDEPF, this.repIDEPT, this.repIDEACTCOMF, this.repIDEACTCOMT });
            this.xtlProjectPlanTemp.Size = new System.Drawing.Size(420, 180);
            this.treeListColumn5.Caption = "";
            this.treeListColumn5.ColumnEdit = this.repICHKProTemplate;
            this.treeListColumn5.FieldName = "ICHK";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = true;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 0;
            this.treeListColumn5.Width = 30;
            this.xtlOrderNo.Caption = "Project No";
            this.xtlOrderNo.FieldName = "ORDER_NO";
            this.xtlOrderNo.Name = "xtlOrderNo";
            this.xtlOrderNo.OptionsColumn.AllowEdit = false;
            this.xtlOrderNo.Visible = true;
            this.xtlOrderNo.VisibleIndex = 1;
            this.xtlOrderNo.Width = 80;
            this.tlcStageName.Caption = "Stage";
            this.tlcStageName.FieldName = "STAGE_NAME";
            this.tlcStageName.Name = "tlcStageName";
            this.tlcStageName.OptionsColumn.AllowEdit = false;
            this.tlcStageName.Visible = true;
            this.tlcStageName.VisibleIndex = 2;
            this.tlcStageName.Width = 90;
            this.tlcDescription.Caption = "Description";
            this.tlcDescription.FieldName = "RULE_DESCRIPTION";
            this.tlcDescription.Name = "tlcDescription";
            this.tlcDescription.OptionsColumn.AllowEdit = false;
            this.tlcDescription.Visible = true;
            this.tlcDescription.VisibleIndex = 3;
            this.tlcDescription.Width = 120;
            this.tclPlanedFrom.Caption = "Planned From";
            this.tclPlanedFrom.ColumnEdit = this.repIDEPF;
            this.tclPlanedFrom.FieldName = "PLAN_DATE_FROM";
            this.tclPlanedFrom.Name = "tclPlanedFrom";
            this.tclPlanedFrom.OptionsColumn.AllowEdit = true;
            this.tclPlanedFrom.Visible = true;
            this.tclPlanedFrom.VisibleIndex = 4;
            this.tclPlanedFrom.Width = 90;
            this.tlcPlannedTo.Caption = "Planned To";
            this.tlcPlannedTo.ColumnEdit = this.repIDEPT;
            this.tlcPlannedTo.FieldName = "PLAN_DATE_TO";
            this.tlcPlannedTo.Name = "tlcPlannedTo";
            this.tlcPlannedTo.OptionsColumn.AllowEdit = true;
            this.tlcPlannedTo.Visible = true;
            this.tlcPlannedTo.VisibleIndex = 5;
            this.tlcPlannedTo.Width = 90;
            this.tlcActComp.Caption = "Completed From";
            this.tlcActComp.ColumnEdit = this.repIDEACTCOMF;
            this.tlcActComp.FieldName = "COMP_DATE_FROM";
            this.tlcActComp.Name = "tlcActComp";
            this.tlcActComp.OptionsColumn.AllowEdit = true;
            this.tlcActComp.Visible = true;
            this.tlcActComp.VisibleIndex = 6;
            this.tlcActComp.Width = 90;
            this.tlcActComTo.Caption = "Completed To";
            this.tlcActComTo.ColumnEdit = this.repIDEACTCOMT;
            this.tlcActComTo.FieldName = "COMP_DATE_TO";
            this.tlcActComTo.Name = "tlcActComTo";
            this.tlcActComTo.OptionsColumn.AllowEdit = true;
            this.tlcActComTo.Visible = true;
            this.tlcActComTo.VisibleIndex = 7;
            this.tlcActComTo.Width = 90;
            // 
            // xtlLevels
            // 
            this.xtlLevels.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcLevel, this.tlclevelNo, this.tlcLevelcode, this.tlcGenokey, this.tlcParentLevel, this.tlcButton });
            this.xtlLevels.Location = new System.Drawing.Point(10, 28);
            this.xtlLevels.Name = "xtlLevels";
            this.xtlLevels.OptionsMenu.EnableColumnMenu = false;
            this.xtlLevels.OptionsMenu.EnableFooterMenu = false;
            this.xtlLevels.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlLevels.OptionsView.ShowRoot = false;
            this.xtlLevels.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.RepItemBtnEdit });
            this.xtlLevels.Size = new System.Drawing.Size(300, 150);
            this.xtlLevels.Click += new System.EventHandler(this.xtlLevels_Click_1);
            this.xtlLevels.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlLevels_FocusedNodeChanged_1);
            this.tlcLevel.Caption = "Level";
            this.tlcLevel.FieldName = "LEVEL_NAME";
            this.tlcLevel.Name = "tlcLevel";
            this.tlcLevel.OptionsColumn.AllowEdit = false;
            this.tlcLevel.Visible = true;
            this.tlcLevel.VisibleIndex = 0;
            this.tlcLevel.Width = 140;
            this.tlclevelNo.Caption = "Level No";
            this.tlclevelNo.FieldName = "LEVEL_NUMBER";
            this.tlclevelNo.Name = "tlclevelNo";
            this.tlclevelNo.OptionsColumn.AllowEdit = false;
            this.tlclevelNo.Visible = false;
            this.tlclevelNo.Width = 60;
            this.tlcLevelcode.Caption = "Level Code";
            this.tlcLevelcode.FieldName = "LEVEL_CODE";
            this.tlcLevelcode.Name = "tlcLevelcode";
            this.tlcLevelcode.OptionsColumn.AllowEdit = false;
            this.tlcLevelcode.Visible = false;
            this.tlcLevelcode.Width = 60;
            this.tlcGenokey.Caption = "Geno Key";
            this.tlcGenokey.FieldName = "GENO_KEY";
            this.tlcGenokey.Name = "tlcGenokey";
            this.tlcGenokey.OptionsColumn.AllowEdit = false;
            this.tlcGenokey.Visible = false;
            this.tlcGenokey.Width = 60;
            this.tlcParentLevel.Caption = "Parent Level";
            this.tlcParentLevel.FieldName = "PARENT_LEVEL";
            this.tlcParentLevel.Name = "tlcParentLevel";
            this.tlcParentLevel.OptionsColumn.AllowEdit = false;
            this.tlcParentLevel.Visible = false;
            this.tlcParentLevel.Width = 60;
            this.tlcButton.Caption = "Value";
            this.tlcButton.ColumnEdit = this.RepItemBtnEdit;
            this.tlcButton.FieldName = "LEVEL_CODE";
            this.tlcButton.Name = "tlcButton";
            this.tlcButton.OptionsColumn.AllowEdit = true;
            this.tlcButton.Visible = true;
            this.tlcButton.VisibleIndex = 1;
            this.tlcButton.Width = 140;
            // 
            // xtlTaskGenology
            // 
            this.xtlTaskGenology.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcTCHK, this.tlcLDes, this.tlcTLCode, this.tlcTLevNo, this.tlcTskGeno, this.tlcPTGeno });
            this.xtlTaskGenology.Location = new System.Drawing.Point(320, 28);
            this.xtlTaskGenology.Name = "xtlTaskGenology";
            this.xtlTaskGenology.OptionsMenu.EnableColumnMenu = false;
            this.xtlTaskGenology.OptionsMenu.EnableFooterMenu = false;
            this.xtlTaskGenology.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlTaskGenology.OptionsView.ShowRoot = true;
            this.xtlTaskGenology.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repTICHK, this.RepItemBtnEditTSK });
            this.xtlTaskGenology.Size = new System.Drawing.Size(420, 150);
            this.tlcTCHK.Caption = "";
            this.tlcTCHK.ColumnEdit = this.repTICHK;
            this.tlcTCHK.FieldName = "ICHK";
            this.tlcTCHK.Name = "tlcTCHK";
            this.tlcTCHK.OptionsColumn.AllowEdit = true;
            this.tlcTCHK.Visible = true;
            this.tlcTCHK.VisibleIndex = 0;
            this.tlcTCHK.Width = 30;
            this.tlcLDes.Caption = "Description";
            this.tlcLDes.FieldName = "LEVEL_DESCRIPTION";
            this.tlcLDes.Name = "tlcLDes";
            this.tlcLDes.OptionsColumn.AllowEdit = false;
            this.tlcLDes.Visible = true;
            this.tlcLDes.VisibleIndex = 1;
            this.tlcLDes.Width = 220;
            this.tlcTLCode.Caption = "Code";
            this.tlcTLCode.FieldName = "LEVEL_CODE";
            this.tlcTLCode.Name = "tlcTLCode";
            this.tlcTLCode.OptionsColumn.AllowEdit = false;
            this.tlcTLCode.Visible = true;
            this.tlcTLCode.VisibleIndex = 2;
            this.tlcTLCode.Width = 100;
            this.tlcTLevNo.Caption = "Level No";
            this.tlcTLevNo.FieldName = "LEVEL_NUMBER";
            this.tlcTLevNo.Name = "tlcTLevNo";
            this.tlcTLevNo.OptionsColumn.AllowEdit = false;
            this.tlcTLevNo.Visible = false;
            this.tlcTLevNo.Width = 60;
            this.tlcTskGeno.Caption = "Geno Key";
            this.tlcTskGeno.FieldName = "GENO_KEY";
            this.tlcTskGeno.Name = "tlcTskGeno";
            this.tlcTskGeno.OptionsColumn.AllowEdit = false;
            this.tlcTskGeno.Visible = false;
            this.tlcTskGeno.Width = 60;
            this.tlcPTGeno.Caption = "Parent Geno Key";
            this.tlcPTGeno.FieldName = "PARENT_GENO_KEY";
            this.tlcPTGeno.Name = "tlcPTGeno";
            this.tlcPTGeno.OptionsColumn.AllowEdit = false;
            this.tlcPTGeno.Visible = false;
            this.tlcPTGeno.Width = 60;
            // 
            // xtlDocStatus
            // 
            this.xtlDocStatus.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcDocStatus, this.tlcStatusDesDoc });
            this.xtlDocStatus.Location = new System.Drawing.Point(10, 208);
            this.xtlDocStatus.Name = "xtlDocStatus";
            this.xtlDocStatus.OptionsMenu.EnableColumnMenu = false;
            this.xtlDocStatus.OptionsMenu.EnableFooterMenu = false;
            this.xtlDocStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlDocStatus.OptionsView.ShowRoot = false;
            this.xtlDocStatus.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.riceCheck });
            this.xtlDocStatus.Size = new System.Drawing.Size(300, 130);
            this.tlcDocStatus.Caption = "";
            this.tlcDocStatus.ColumnEdit = this.riceCheck;
            this.tlcDocStatus.FieldName = "ICHK";
            this.tlcDocStatus.Name = "tlcDocStatus";
            this.tlcDocStatus.OptionsColumn.AllowEdit = true;
            this.tlcDocStatus.Visible = true;
            this.tlcDocStatus.VisibleIndex = 0;
            this.tlcDocStatus.Width = 30;
            this.tlcStatusDesDoc.Caption = "Status";
            this.tlcStatusDesDoc.FieldName = "DESC";
            this.tlcStatusDesDoc.Name = "tlcStatusDesDoc";
            this.tlcStatusDesDoc.OptionsColumn.AllowEdit = false;
            this.tlcStatusDesDoc.Visible = true;
            this.tlcStatusDesDoc.VisibleIndex = 1;
            this.tlcStatusDesDoc.Width = 240;
            // 
            // xtlDocLevel
            // 
            this.xtlDocLevel.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcLevelName, this.tlcLevNo, this.tlcLevCode, this.tlcGenKey, this.tlcpLevel, this.tlcBtn });
            this.xtlDocLevel.Location = new System.Drawing.Point(10, 28);
            this.xtlDocLevel.Name = "xtlDocLevel";
            this.xtlDocLevel.OptionsMenu.EnableColumnMenu = false;
            this.xtlDocLevel.OptionsMenu.EnableFooterMenu = false;
            this.xtlDocLevel.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlDocLevel.OptionsView.ShowRoot = false;
            this.xtlDocLevel.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repBtnEditDoc, this.repositoryItemCheckEdit2 });
            this.xtlDocLevel.Size = new System.Drawing.Size(300, 150);
            this.xtlDocLevel.Click += new System.EventHandler(this.xtlDocLevel_Click);
            this.xtlDocLevel.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlDocLevel_FocusedNodeChanged);
            this.tlcLevelName.Caption = "Level";
            this.tlcLevelName.FieldName = "LEVEL_NAME";
            this.tlcLevelName.Name = "tlcLevelName";
            this.tlcLevelName.OptionsColumn.AllowEdit = false;
            this.tlcLevelName.Visible = true;
            this.tlcLevelName.VisibleIndex = 0;
            this.tlcLevelName.Width = 140;
            this.tlcLevNo.Caption = "Level No";
            this.tlcLevNo.FieldName = "LEVEL_NUMBER";
            this.tlcLevNo.Name = "tlcLevNo";
            this.tlcLevNo.OptionsColumn.AllowEdit = false;
            this.tlcLevNo.Visible = false;
            this.tlcLevNo.Width = 60;
            this.tlcLevCode.Caption = "Level Code";
            this.tlcLevCode.FieldName = "LEVEL_CODE";
            this.tlcLevCode.Name = "tlcLevCode";
            this.tlcLevCode.OptionsColumn.AllowEdit = false;
            this.tlcLevCode.Visible = false;
            this.tlcLevCode.Width = 60;
            this.tlcGenKey.Caption = "Geno Key";
            this.tlcGenKey.FieldName = "GENO_KEY";
            this.tlcGenKey.Name = "tlcGenKey";
            this.tlcGenKey.OptionsColumn.AllowEdit = false;
            this.tlcGenKey.Visible = false;
            this.tlcGenKey.Width = 60;
            this.tlcpLevel.Caption = "Parent Level";
            this.tlcpLevel.FieldName = "PARENT_LEVEL";
            this.tlcpLevel.Name = "tlcpLevel";
            this.tlcpLevel.OptionsColumn.AllowEdit = false;
            this.tlcpLevel.Visible = false;
            this.tlcpLevel.Width = 60;
            this.tlcBtn.Caption = "Value";
            this.tlcBtn.ColumnEdit = this.repBtnEditDoc;
            this.tlcBtn.FieldName = "LEVEL_CODE";
            this.tlcBtn.Name = "tlcBtn";
            this.tlcBtn.OptionsColumn.AllowEdit = true;
            this.tlcBtn.Visible = true;
            this.tlcBtn.VisibleIndex = 1;
            this.tlcBtn.Width = 140;
            // 
            // xtlDocGenology
            // 
            this.xtlDocGenology.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcICHK, this.tlcDes, this.tlcLCode, this.tlcLlNo, this.tlcDokGenokey, this.tlcParentGeno, this.treeListColumn4 });
            this.xtlDocGenology.Location = new System.Drawing.Point(320, 28);
            this.xtlDocGenology.Name = "xtlDocGenology";
            this.xtlDocGenology.OptionsMenu.EnableColumnMenu = false;
            this.xtlDocGenology.OptionsMenu.EnableFooterMenu = false;
            this.xtlDocGenology.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlDocGenology.OptionsView.ShowRoot = true;
            this.xtlDocGenology.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repICHK });
            this.xtlDocGenology.Size = new System.Drawing.Size(420, 150);
            this.tlcICHK.Caption = "";
            this.tlcICHK.ColumnEdit = this.repICHK;
            this.tlcICHK.FieldName = "ICHK";
            this.tlcICHK.Name = "tlcICHK";
            this.tlcICHK.OptionsColumn.AllowEdit = true;
            this.tlcICHK.Visible = true;
            this.tlcICHK.VisibleIndex = 0;
            this.tlcICHK.Width = 30;
            this.tlcDes.Caption = "Description";
            this.tlcDes.FieldName = "LEVEL_DESCRIPTION";
            this.tlcDes.Name = "tlcDes";
            this.tlcDes.OptionsColumn.AllowEdit = false;
            this.tlcDes.Visible = true;
            this.tlcDes.VisibleIndex = 1;
            this.tlcDes.Width = 220;
            this.tlcLCode.Caption = "Code";
            this.tlcLCode.FieldName = "LEVEL_CODE";
            this.tlcLCode.Name = "tlcLCode";
            this.tlcLCode.OptionsColumn.AllowEdit = false;
            this.tlcLCode.Visible = true;
            this.tlcLCode.VisibleIndex = 2;
            this.tlcLCode.Width = 100;
            this.tlcLlNo.Caption = "Level No";
            this.tlcLlNo.FieldName = "LEVEL_NUMBER";
            this.tlcLlNo.Name = "tlcLlNo";
            this.tlcLlNo.OptionsColumn.AllowEdit = false;
            this.tlcLlNo.Visible = false;
            this.tlcLlNo.Width = 60;
            this.tlcDokGenokey.Caption = "Geno Key";
            this.tlcDokGenokey.FieldName = "GENO_KEY";
            this.tlcDokGenokey.Name = "tlcDokGenokey";
            this.tlcDokGenokey.OptionsColumn.AllowEdit = false;
            this.tlcDokGenokey.Visible = false;
            this.tlcDokGenokey.Width = 60;
            this.tlcParentGeno.Caption = "Parent Geno Key";
            this.tlcParentGeno.FieldName = "PARENT_GENO_KEY";
            this.tlcParentGeno.Name = "tlcParentGeno";
            this.tlcParentGeno.OptionsColumn.AllowEdit = false;
            this.tlcParentGeno.Visible = false;
            this.tlcParentGeno.Width = 60;
            this.treeListColumn4.Caption = "Object";
            this.treeListColumn4.FieldName = "OBJECT";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.Visible = false;
            this.treeListColumn4.Width = 60;
            // 
            // xtlOrigin
            // 
            this.xtlOrigin.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcOrigin, this.tlcOrgcode, this.tlcDescr });
            this.xtlOrigin.Location = new System.Drawing.Point(10, 208);
            this.xtlOrigin.Name = "xtlOrigin";
            this.xtlOrigin.OptionsMenu.EnableColumnMenu = false;
            this.xtlOrigin.OptionsMenu.EnableFooterMenu = false;
            this.xtlOrigin.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlOrigin.OptionsView.ShowRoot = false;
            this.xtlOrigin.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repChkOrigine });
            this.xtlOrigin.Size = new System.Drawing.Size(240, 120);
            this.tlcOrigin.Caption = "";
            this.tlcOrigin.ColumnEdit = this.repChkOrigine;
            this.tlcOrigin.FieldName = "ICHK";
            this.tlcOrigin.Name = "tlcOrigin";
            this.tlcOrigin.OptionsColumn.AllowEdit = true;
            this.tlcOrigin.Visible = true;
            this.tlcOrigin.VisibleIndex = 0;
            this.tlcOrigin.Width = 30;
            this.tlcOrgcode.Caption = "Code";
            this.tlcOrgcode.FieldName = "CODE";
            this.tlcOrgcode.Name = "tlcOrgcode";
            this.tlcOrgcode.OptionsColumn.AllowEdit = false;
            this.tlcOrgcode.Visible = true;
            this.tlcOrgcode.VisibleIndex = 1;
            this.tlcOrgcode.Width = 70;
            this.tlcDescr.Caption = "Description";
            this.tlcDescr.FieldName = "DESCR";
            this.tlcDescr.Name = "tlcDescr";
            this.tlcDescr.OptionsColumn.AllowEdit = false;
            this.tlcDescr.Visible = true;
            this.tlcDescr.VisibleIndex = 2;
            this.tlcDescr.Width = 120;
            // 
            // xtlARC
            // 
            this.xtlARC.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3 });
            this.xtlARC.Location = new System.Drawing.Point(260, 208);
            this.xtlARC.Name = "xtlARC";
            this.xtlARC.OptionsMenu.EnableColumnMenu = false;
            this.xtlARC.OptionsMenu.EnableFooterMenu = false;
            this.xtlARC.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlARC.OptionsView.ShowRoot = false;
            this.xtlARC.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repChkARC, this.repositoryItemCheckEdit1 });
            this.xtlARC.Size = new System.Drawing.Size(240, 120);
            this.treeListColumn1.Caption = "";
            this.treeListColumn1.ColumnEdit = this.repChkARC;
            this.treeListColumn1.FieldName = "ICHK";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = true;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 30;
            this.treeListColumn2.Caption = "Code";
            this.treeListColumn2.FieldName = "APR_REQ_CODE";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 70;
            this.treeListColumn3.Caption = "Description";
            this.treeListColumn3.FieldName = "APR_REQ_DESC";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn3.Width = 120;
            // 
            // xtlASC
            // 
            this.xtlASC.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.tlcASCChk, this.tlcASC, this.tlcASCD });
            this.xtlASC.Location = new System.Drawing.Point(510, 208);
            this.xtlASC.Name = "xtlASC";
            this.xtlASC.OptionsMenu.EnableColumnMenu = false;
            this.xtlASC.OptionsMenu.EnableFooterMenu = false;
            this.xtlASC.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlASC.OptionsView.ShowRoot = false;
            this.xtlASC.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repIChkASC, this.repChkASC });
            this.xtlASC.Size = new System.Drawing.Size(240, 120);
            this.tlcASCChk.Caption = "";
            this.tlcASCChk.ColumnEdit = this.repIChkASC;
            this.tlcASCChk.FieldName = "ICHK";
            this.tlcASCChk.Name = "tlcASCChk";
            this.tlcASCChk.OptionsColumn.AllowEdit = true;
            this.tlcASCChk.Visible = true;
            this.tlcASCChk.VisibleIndex = 0;
            this.tlcASCChk.Width = 30;
            this.tlcASC.Caption = "Code";
            this.tlcASC.FieldName = "APP_STAT_CODE";
            this.tlcASC.Name = "tlcASC";
            this.tlcASC.OptionsColumn.AllowEdit = false;
            this.tlcASC.Visible = true;
            this.tlcASC.VisibleIndex = 1;
            this.tlcASC.Width = 70;
            this.tlcASCD.Caption = "Description";
            this.tlcASCD.FieldName = "DESCRIPTION";
            this.tlcASCD.Name = "tlcASCD";
            this.tlcASCD.OptionsColumn.AllowEdit = false;
            this.tlcASCD.Visible = true;
            this.tlcASCD.VisibleIndex = 2;
            this.tlcASCD.Width = 120;
            this.repChkProject.Name = "repChkProject";
            this.repChkProject.ValueChecked = 1;
            this.repChkProject.ValueUnchecked = 0;
            this.repChkProject.CheckStateChanged += new System.EventHandler(this.repChkProject_CheckStateChanged_1);
            this.repChkSystem.Name = "repChkSystem";
            this.repChkSystem.ValueChecked = 1;
            this.repChkSystem.ValueUnchecked = 0;
            this.repChkSystem.CheckStateChanged += new System.EventHandler(this.repChkSystem_CheckStateChanged);
            this.repArea.Name = "repArea";
            this.repArea.ValueChecked = 1;
            this.repArea.ValueUnchecked = 0;
            this.repArea.CheckStateChanged += new System.EventHandler(this.repArea_CheckStateChanged);
            this.repICHKProTemplate.Name = "repICHKProTemplate";
            this.repICHKProTemplate.ValueChecked = 1;
            this.repICHKProTemplate.ValueUnchecked = 0;
            this.repTICHK.Name = "repTICHK";
            this.repTICHK.ValueChecked = 1;
            this.repTICHK.ValueUnchecked = 0;
            this.repTICHK.CheckStateChanged += new System.EventHandler(this.repTICHK_CheckStateChanged);
            this.riceCheck.Name = "riceCheck";
            this.riceCheck.ValueChecked = 1;
            this.riceCheck.ValueUnchecked = 0;
            this.riceCheck.CheckStateChanged += new System.EventHandler(this.riceCheck_CheckStateChanged);
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = 1;
            this.repositoryItemCheckEdit2.ValueUnchecked = 0;
            this.repICHK.Name = "repICHK";
            this.repICHK.ValueChecked = 1;
            this.repICHK.ValueUnchecked = 0;
            this.repICHK.CheckStateChanged += new System.EventHandler(this.repICHK_CheckStateChanged);
            this.repChkOrigine.Name = "repChkOrigine";
            this.repChkOrigine.ValueChecked = 1;
            this.repChkOrigine.ValueUnchecked = 0;
            this.repChkOrigine.CheckStateChanged += new System.EventHandler(this.repChkOrigine_CheckStateChanged_1);
            this.repChkARC.Name = "repChkARC";
            this.repChkARC.ValueChecked = 1;
            this.repChkARC.ValueUnchecked = 0;
            this.repChkARC.CheckStateChanged += new System.EventHandler(this.repChkARC_CheckStateChanged);
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = 1;
            this.repositoryItemCheckEdit1.ValueUnchecked = 0;
            this.repositoryItemCheckEdit1.CheckStateChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckStateChanged);
            this.repIChkASC.Name = "repIChkASC";
            this.repIChkASC.ValueChecked = 1;
            this.repIChkASC.ValueUnchecked = 0;
            this.repIChkASC.CheckStateChanged += new System.EventHandler(this.repIChkASC_CheckStateChanged);
            this.repChkASC.Name = "repChkASC";
            this.repChkASC.ValueChecked = 1;
            this.repChkASC.ValueUnchecked = 0;
            this.RepItemBtnEdit.Name = "RepItemBtnEdit";
            this.RepItemBtnEditTSK.Name = "RepItemBtnEditTSK";
            this.repBtnEditDoc.Name = "repBtnEditDoc";
            this.repIDEPF.Name = "repIDEPF";
            this.repIDEPT.Name = "repIDEPT";
            this.repIDEACTCOMF.Name = "repIDEACTCOMF";
            this.repIDEACTCOMT.Name = "repIDEACTCOMT";
            // 
            // frmExpiditingNewRpt
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 660);
            this.Controls.Add(this.tabPTD);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnClose);
            this.Name = "frmExpiditingNewRpt";
            this.Text = "Expediting Report";
            this.Load += new System.EventHandler(this.frmExpiditingNewRpt_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlAreaCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlProjectPlanTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTaskGenology)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDocGenology)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlOrigin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlARC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlASC)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPTD.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

/*
 * Loads the systems, areas and plan-template stages that belong to the projects ticked in
 * xtlProject into the form-level datasets oDsSystem, oDsArea and oDsPlanTemplate, and binds them
 * to the xtlSystem, xtlAreaCode and xtlProjectPlanTemp tree lists. FillTreeList first flips the
 * ICHK flag of the selected project node, then adds or removes rows depending on the new flag and
 * on its select-all arguments, so rows build up across calls until a project is unticked or the
 * lists are cleared. Menu handlers open report dialogs modally and share the form's oTools for
 * data access and error logging. Checkbox handlers post edits straight to their tree lists or
 * enable and disable conflicting report options. A recursive pair of helpers copies a task and all
 * its descendants from oDsTempTest into an export table.
 */
using System;
using System.Data; 
using System.Data.SqlClient;
using System.Windows.Forms; 
using System.Xml.Serialization; 
using Microsoft.Reporting.WinForms; 
using DevExpress.XtraNavBar; 
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes; 
using DevExpress.XtraTreeList.Nodes.Operations; 
using DevExpress.XtraTreeList.Internal;  
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns; 
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using Shared;
using System.Linq;

namespace Reports
{
    public partial class frmExpiditingNewRpt : System.Windows.Forms.Form
    {
        #region Methods
        /// <summary>
        /// Flips the tick on the selected project and then syncs the three detail lists with it.
        /// When bSelectAllProject and bSelectAllChecked are both true, it loads rows for every
        /// order. When bSelectAllProject is false, it loads only the selected project's rows once
        /// that project is ticked. A non-empty sFromRepchk turns on removal of an unticked
        /// project's rows. The three ref arguments are only read here.
        /// </summary>
        private void FillTreeList(ref bool bSelectAllProject, ref bool bSelectAllChecked, ref string sFromRepchk)
        {
            int nRes = -1;
            string[] sSQL = new string[2] ;
            string sMsg = string.Empty;
            Int32? iProD_ID;
            DataSet oDsSys = new DataSet();
            DataSet oDsAre = new DataSet();
            DataSet oDsPlan = new DataSet();

            // Stays null until a usable ORDER_ID is read, and each single-project query below is
            // built only when it has a value.
            iProD_ID = null;
            try
            {

                // The toggle must happen before any branch below reads ICHK, because the branches
                // test the new state. For example, a node with ICHK 0 becomes 1 and loads its
                // rows, while one with 1 becomes 0 and qualifies for removal.
                if (xtlProject.Selection.Count > 0)
                {
                    xtlProject.Selection[0]["ICHK"] = Convert.ToInt32(xtlProject.Selection[0]["ICHK"]) == 0 ? 1 : 0;
                    // Commits the changed ICHK value to the bound data so later reads of the node
                    // see it.
                    xtlProject.EndCurrentEdit();
                }
                // Select-all mode: both flags must be true before rows for every order are fetched
                // with no ORDER_ID filter.
                if (bSelectAllProject && bSelectAllChecked)
                {
                    if (bSelectAllChecked == true)
                    {
                        // Joins each order system to its part group description. The constant ICHK
                        // 0 makes every fetched row arrive unticked.
                        sSQL[0] = "*,SELECT 0 AS ICHK, ORDER_SYSTEM.ORD_SYS_ID,ORDER_SYSTEM.ORDER_ID,  ORDER_SYSTEM.SYSTEM_CODE,ORDER_SYSTEM.SI_NO ,PART_GROUP_MSTR.GROUP_DESC,  PART_GROUP_MSTR.GROUP_ID FROM  ORDER_SYSTEM INNER JOIN PART_GROUP_MSTR  ON ORDER_SYSTEM.SYSTEM_CODE = PART_GROUP_MSTR.GROUP_CODE";
                        nRes = oTools.GetData(oTools.Native, sSQL, ref oDsSys, ref sMsg);
                        // For this query, any result other than 1 is treated as a failure. The
                        // catch at the end of the method logs sMsg.
                        if (nRes != 1)
                        {
                            throw new Exception(sMsg);
                        }
                        if (oDsSys.Tables[0].Rows.Count > 0)
                        {
                            // Merges rows one at a time into the form-level dataset, so they add
                            // to whatever earlier calls already loaded, and AcceptChanges marks
                            // each one as unchanged.
                            foreach (DataRow dr in oDsSys.Tables[0].Rows)
                            {
                                var Dr = new[] { dr };
                                oDsSystem.Merge(Dr);
                                oDsSystem.AcceptChanges();
                            }
                        }
                        if (bSelectAllChecked == true)
                        {
                            sSQL[0] = "*,SELECT 0 AS ICHK,AREACODE_ID,ORDER_ID, AREA_CODE,  AREA_DESCRIPTION FROM  ORDER_AREA";
                        }
                        // Here only a result of -1 is treated as a failure, unlike the system
                        // query above.
                        nRes = oTools.GetData(oTools.Native, sSQL, ref oDsAre, ref sMsg);
                        if (nRes == -1)
                        {
                            throw new Exception(sMsg);
                        }
                        if (oDsAre.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in oDsAre.Tables[0].Rows)
                            {
                                var Dr = new[] { dr };
                                oDsArea.Merge(Dr);
                                oDsArea.AcceptChanges();
                            }
                        }
                        if (bSelectAllChecked == true)
                        {
                            // Plan rows come from the order rules joined to their rule set and
                            // order. The four date columns start as empty strings so the stage
                            // list has a place for date ranges.
                            sSQL[0] = "*, SELECT 0 AS ICHK ,ORSM.ORDER_ID,STAGE_NAME,SL_NO,RULE_DESCRIPTION,  ORM.ORDER_NO, '' AS PLAN_DATE_TO,'' AS PLAN_DATE_FROM,'' AS COMP_DATE_TO,''  AS COMP_DATE_FROM  FROM ORDER_RULE OWFT  INNER JOIN ORDER_RULE_SET_MSTR ORSM ON ORSM.RULE_SET_ID = OWFT.RULE_SET_ID  INNER JOIN ORDER_MASTER ORM ON ORM.ORDER_ID=ORSM.ORDER_ID ";
                        }
                        nRes = oTools.GetData(oTools.Native, sSQL, ref oDsPlan, ref sMsg);
                        if (nRes == -1)
                        {
                            throw new Exception(sMsg);
                        }
                        if (oDsPlan.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in oDsPlan.Tables[0].Rows)
                            {
                                var Dr = new[] { dr };
                                oDsPlanTemplate.Merge(Dr);
                                oDsPlanTemplate.AcceptChanges();
                            }
                        }
                    }
                }
                else if (!bSelectAllProject)
                {
                    // Single-project mode loads rows only when the toggle above has just ticked
                    // the project (ICHK is now 1).
                    if (Convert.ToInt32(xtlProject.Selection[0]["ICHK"].ToString()) == 1)
                    {
                        // Guards against DBNull and empty ORDER_ID values before converting. If
                        // either is found, iProD_ID stays null and no query text is built for this
                        // project.
                        if (xtlProject.Selection[0]["ORDER_ID"].ToString() != null && xtlProject.Selection[0]["ORDER_ID"] != System.DBNull.Value && xtlProject.Selection[0]["ORDER_ID"].ToString() != string.Empty)
                        {
                            iProD_ID = Convert.ToInt32(xtlProject.Selection[0]["ORDER_ID"].ToString());
                        }

                        if (iProD_ID  != null)
                        {
                            // Same system query as in select-all mode, narrowed to the selected
                            // order by adding its numeric id to the WHERE clause.
                            sSQL[0] = "*,SELECT 0 AS ICHK, ORDER_SYSTEM.ORD_SYS_ID,ORDER_SYSTEM.ORDER_ID, ORDER_SYSTEM.SYSTEM_CODE,ORDER_SYSTEM.SI_NO ,part_group_mstr.GROUP_DESC, part_group_mstr.GROUP_ID FROM  ORDER_SYSTEM inner join part_group_mstr  ON ORDER_SYSTEM.SYSTEM_CODE = part_group_mstr.GROUP_CODE where  ORDER_SYSTEM.ORDER_ID =" + iProD_ID;
                            nRes = oTools.GetData(oTools.Native, sSQL, ref oDsSys, ref sMsg);
                            if (nRes != 1)
                            {
                                throw new Exception(sMsg);
                            }
                            if (oDsSys.Tables[0].Rows.Count > 0)
                            {
                                // As in select-all mode, the project's systems are added to the
                                // rows already held, not put in their place.
                                foreach (DataRow dr in oDsSys.Tables[0].Rows)
                                {
                                    var Dr = new[] { dr };
               
                                    oDsSystem.Merge(Dr);
                                    oDsSystem.AcceptChanges();
                                }
                            }
                        }
                        if (iProD_ID != null)
                        {
                            sSQL[0] = "*,SELECT 0 AS ICHK,AREACODE_ID,ORDER_ID, AREA_CODE,AREA_DESCRIPTION FROM  ORDER_AREA WHERE ORDER_AREA.ORDER_ID =" + iProD_ID;
                        }
                        nRes = oTools.GetData(oTools.Native, sSQL, ref oDsAre, ref sMsg);
                        if (nRes == -1)
                        {
                            throw new Exception(sMsg);
                        }
                        if (oDsAre.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in oDsAre.Tables[0].Rows)
                            {
                                var Dr = new[] { dr };
                                
                                oDsArea.Merge(Dr);
                                oDsArea.AcceptChanges();
                            }
                        }
                        if (iProD_ID != null)
                        {
                            // The plan query is filtered on PROJECT_ID using the selected ORDER_ID
                            // value.
                            sSQL[0] = "*,SELECT 0 AS ICHK ,ORSM.ORDER_ID,STAGE_NAME,SL_NO,RULE_DESCRIPTION,ORM.ORDER_NO, '' as PLAN_DATE_TO,'' as PLAN_DATE_FROM,'' as COMP_DATE_TO,'' as COMP_DATE_FROM  FROM ORDER_RULE OWFT  INNER JOIN ORDER_RULE_SET_MSTR ORSM ON ORSM.RULE_SET_ID =OWFT.RULE_SET_ID  INNER JOIN ORDER_MASTER ORM ON ORM.ORDER_ID=ORSM.ORDER_ID WHERE PROJECT_ID=" + iProD_ID;
                        }
                        nRes = oTools.GetData(oTools.Native, sSQL, ref oDsPlan, ref sMsg);
                        if (nRes == -1)
                        {
                            throw new Exception(sMsg);
                        }
                        if (oDsPlan.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in oDsPlan.Tables[0].Rows)
                            {
                                var Dr = new[] { dr };
                                oDsPlanTemplate.Merge(Dr);
                                oDsPlanTemplate.AcceptChanges();
                            }
                        }
                    }
                }

                // The removal path runs only when the caller passes a non-empty sFromRepchk, and
                // only for a project that the toggle has just unticked.
                if (!sFromRepchk.Equals(string.Empty))
                {
                    if (Convert.ToInt32(xtlProject.Selection[0]["ICHK"].ToString()) == 0)
                    {
                        // Reads ORDER_ID again without the DBNull check used above. A failed
                        // conversion jumps to the catch and is logged.
                        iProD_ID = Convert.ToInt32(xtlProject.Selection[0]["ORDER_ID"].ToString());
                        if (iProD_ID != null)
                        {
                            DataRow[] selectSys = null;
                            // Each table is checked for existence and for rows first, because a
                            // dataset that no load has touched yet has no Tables[0].
                            if (oDsSystem.Tables != null && oDsSystem.Tables.Count > 0 && oDsSystem.Tables[0].Rows.Count > 0)
                            {
                                // Removes every loaded row whose ORDER_ID matches. For example,
                                // unticking order 42 runs Select("ORDER_ID=42") on each of the
                                // three tables and drops those rows, while rows of other ticked
                                // projects stay.
                                selectSys = oDsSystem.Tables[0].Select("ORDER_ID=" + iProD_ID);
                                foreach (DataRow dr in selectSys)
                                {
                                    oDsSystem.Tables[0].Rows.Remove(dr);
                                    oDsSystem.AcceptChanges();
                                }
                            }
                            if (oDsArea.Tables != null && oDsArea.Tables.Count > 0 && oDsArea.Tables[0].Rows.Count > 0)
                            {
                                DataRow[] selectArea = null;
                                selectArea = (oDsArea.Tables[0].Select("ORDER_ID=" + iProD_ID));
                                foreach (DataRow dr in selectArea)
                                {
                                    oDsArea.Tables[0].Rows.Remove(dr);
                                    oDsArea.AcceptChanges();
                                }
                            }
                            if (oDsPlanTemplate.Tables != null && oDsPlanTemplate.Tables.Count > 0 && oDsPlanTemplate.Tables[0].Rows.Count > 0)
                            {
                                DataRow[] selectPlan = null;
                                selectPlan = oDsPlanTemplate.Tables[0].Select("ORDER_ID=" + iProD_ID);
                                foreach (DataRow dr in selectPlan)
                                {
                                    oDsPlanTemplate.Tables[0].Rows.Remove(dr);
                                    oDsPlanTemplate.AcceptChanges();
                                }
                            }
                        }
                    }
                }
                // Select-all-projects mode with the select-all box cleared empties all three
                // lists. The non-short-circuit & still gives the same result for these two bools.
                if ((bSelectAllChecked == false) & (bSelectAllProject == true))
                {
                    // Indexes Tables[0] directly, so this assumes every dataset has been loaded at
                    // least once before.
                    oDsPlanTemplate.Tables[0].Rows.Clear();
                    oDsArea.Tables[0].Rows.Clear();
                    oDsSystem.Tables[0].Rows.Clear();
                }

                // Binds each tree list to its table's DefaultView, so later merges and removals on
                // the table show up after Refresh without binding again.
                if (oDsSystem.Tables != null && oDsSystem.Tables.Count > 0)
                {
                    xtlSystem.DataSource = oDsSystem.Tables[0].DefaultView;
                    xtlSystem.KeyFieldName = "STRUCTURE_Id";
                    xtlSystem.Refresh();
                }
                if (oDsArea.Tables != null && oDsArea.Tables.Count > 0)
                {
                    xtlAreaCode.DataSource = oDsArea.Tables[0].DefaultView;
                    xtlAreaCode.KeyFieldName = "AREACODE_Id";
                    xtlAreaCode.Refresh();
                }
                if (oDsPlanTemplate.Tables != null && oDsPlanTemplate.Tables.Count > 0)
                {
                    xtlProjectPlanTemp.DataSource = oDsPlanTemplate.Tables[0].DefaultView;
                    xtlProjectPlanTemp.KeyFieldName = "STAGE_NAMe";
                    xtlProjectPlanTemp.Refresh();
                }
            }
            catch (Exception Ex)
            {
                // Logging runs in its own try so that a logging failure is swallowed and the
                // handler never throws back into the UI.
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "Reports");
                }
                catch
                {


                }
            }
            finally { }
        }
        #endregion
        #region Events

        /// <summary>
        /// Opens the resources-assigned report as a modal dialog, with a wait cursor until it
        /// closes. The using block disposes the dialog afterwards.
        /// </summary>
        private void tsmILRADProjects_Click(object sender, System.EventArgs e)
        {

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Passes the shared oTools by ref so the dialog uses the same data-access and
                // logging object.
                using (CustomReports.frmListResourcesAssignedProjects frmListResourcesAssignedProjects = new CustomReports.frmListResourcesAssignedProjects(ref oTools))
                {
                    frmListResourcesAssignedProjects.ShowDialog();
                }
                this.Cursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmILRADProjects_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Shows the project resources report modally, switching the cursor to a wait cursor and
        /// back to an arrow around the dialog.
        /// </summary>
        private void tsmILPResources_Click(object sender, System.EventArgs e)
        {

            try
            {
                this.Cursor = Cursors.WaitCursor;
                CustomReports.frmListProjectResources frmListProjectResources = new CustomReports.frmListProjectResources(ref oTools);
                frmListProjectResources.ShowDialog();
                this.Cursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmILPResources_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Shows the document status report modally and disposes it when the dialog closes.
        /// </summary>
        private void tsmIDocStatus_Click(object sender, System.EventArgs e)
        {

            try
            {
                using (CustomReports.frmDocumentStatusReport frmDocumentStatusReport = new CustomReports.frmDocumentStatusReport(ref oTools))
                {
                    frmDocumentStatusReport.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmIDocStatus_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens the overdue document details report as a modal dialog. Any exception is logged
        /// under this handler's name.
        /// </summary>
        private void overDueDocumentDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CustomReports.frmOverDueDocDetails frmOverDueDocDetails = new CustomReports.frmOverDueDocDetails(ref oTools);
                frmOverDueDocDetails.ShowDialog();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "overDueDocumentDetailsToolStripMenuItem_Click", this.Name, "Reports");
                }
                catch { }
            }
        }
        private void repChkOrigine_CheckStateChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// PostEditor writes the check editor's value to xtlOrigin's data right away, so the tick
        /// is recorded without the user having to leave the cell.
        /// </summary>
        private void repChkOrigine_CheckStateChanged_1(object sender, System.EventArgs e)
        {
            try
            {
                xtlOrigin.PostEditor();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repChkOrigine_CheckStateChanged_1", this.Name, "Reports");
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Commits a system tick straight away so the system list's ICHK data matches the checkbox.
        /// </summary>
        private void repChkSystem_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                xtlSystem.PostEditor();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repChkSystem_CheckStateChanged", this.Name, "Reports");
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Commits an area tick to xtlAreaCode's data as soon as its check state changes.
        /// </summary>
        private void repArea_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                xtlAreaCode.PostEditor();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repArea_CheckStateChanged", this.Name, "Reports");
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Commits the tick on xtlARC as soon as the check state changes.
        /// </summary>
        private void repChkARC_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                xtlARC.PostEditor();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repChkARC_CheckStateChanged", this.Name, "Reports");
                }
                catch
                {


                }
            }
        }

        /// <summary>
        /// This editor also posts to xtlARC, so both check editors leave that list's data in the
        /// same state.
        /// </summary>
        private void repositoryItemCheckEdit1_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                xtlARC.PostEditor();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repositoryItemCheckEdit1_CheckStateChanged", this.Name, "Reports");
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Commits the tick on xtlASC as soon as its check state changes.
        /// </summary>
        private void repIChkASC_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                xtlASC.PostEditor();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repIChkASC_CheckStateChanged", this.Name, "Reports");
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Opens the squad check sheet report as a modal dialog and logs any failure.
        /// </summary>
        private void tsmISquadCheck_Click(object sender, EventArgs e)
        {

            try
            {
                CustomReports.frmSquadCheckSheet frmSquadCheckSheet = new CustomReports.frmSquadCheckSheet(ref oTools);
                frmSquadCheckSheet.ShowDialog();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmISquadCheck_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens the vendor document status report as a modal dialog.
        /// </summary>
        private void tsmIVenDocStatus_Click(object sender, System.EventArgs e)
        {

            try
            {
                CustomReports.frmVendorDocStatus frq = new CustomReports.frmVendorDocStatus(ref oTools);
                frq.ShowDialog();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmIVenDocStatus_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Workflow details cannot be combined with the old-revision, all-revision or NDBS options,
        /// so ticking it disables those three and clearing it enables them again.
        /// </summary>
        private void chkWFDetails_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (chkWFDetails.Checked)
                {
                    chkShowOldRevision.Enabled = false;
                    chkShowAllRev.Enabled = false;
                    chkDocNDBS.Enabled = false;
                }
                else
                {
                    chkShowOldRevision.Enabled = true;
                    chkShowAllRev.Enabled = true;
                    chkDocNDBS.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkWFDetails_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens the correspondence report as a modal dialog.
        /// </summary>
        private void tsmICores_Click(object sender, EventArgs e)
        {
            try
            {
                CustomReports.frmCorrespondanceReport frmCorrespondanceReport = new CustomReports.frmCorrespondanceReport(ref oTools);
                frmCorrespondanceReport.ShowDialog();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmICores_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Show-all-revisions rules out both old-revision and workflow details. It leaves the NDBS
        /// box alone, which has its own rule with workflow details below.
        /// </summary>
        private void chkShowAllRev_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkShowAllRev.Checked)
                {
                    chkShowOldRevision.Enabled = false;
                    chkWFDetails.Enabled = false;
                }
                else
                {
                    chkShowOldRevision.Enabled = true;
                    chkWFDetails.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkShowAllRev_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens the project status report as a modal dialog.
        /// </summary>
        private void tsmProjectStatusRep_Click(object sender, EventArgs e)
        {
            try
            {
                CustomReports.frmProjectStatusReport frmProjectStatusReport = new CustomReports.frmProjectStatusReport(ref oTools);
                frmProjectStatusReport.ShowDialog();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsmProjectStatusRep_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Walks a task tree depth first. It adds the given row, then recurses into each row of
        /// oDsTempTest.Tables[0] whose PARENT_ID equals this row's TASK_ID. For example, with task
        /// 10 having children 11 and 12, and 11 having child 13, rows are added in the order 10,
        /// 11, 13, 12. A task with no children ends its branch.
        /// </summary>
        private void FindChildrenOfSelectedTask(ref DataTable oDtData, DataRow oDrSelected)
        {
            try
            {
                //Add TaskItem Recored Info to Dataset
                AddItemToExport(ref oDtData, oDrSelected);
                //Select Matching Records Based on the Criteria
                foreach (var oDrChild in oDsTempTest.Tables[0].Select("PARENT_ID = " + oDrSelected["TASK_ID"].ToString()))
                {
                    // Each level has its own catch, so an error in one child shows a message and
                    // the parent carries on with its remaining siblings.
                    FindChildrenOfSelectedTask(ref oDtData, oDrChild);
                }

            }
            catch (Exception Ex)
            {
                // Errors are shown to the user rather than logged through oTools.
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Copies one source row into a new row of the destination table. Only columns whose names
        /// also exist in oDsTempTest.Tables[0] are copied. Any other destination column keeps its
        /// default value.
        /// </summary>
        private void AddItemToExport(ref DataTable oDtDestination, DataRow oDrSourceRow)
        {
            DataRow dr_ = null;
            try
            {
                //Add Record Info to Dataset
                dr_ = oDtDestination.NewRow();
                try
                {
                    foreach (DataColumn oDc in oDtDestination.Columns)
                    {
                        // The column test is made against oDsTempTest's first table, so the source
                        // row is expected to come from that table or one with the same columns.
                        if (oDsTempTest.Tables[0].Columns.Contains(oDc.ColumnName.ToString()))
                            dr_[oDc.ColumnName.ToString()] = oDrSourceRow[oDc.ColumnName.ToString()];
                    }
                    // The row is added only after every column copies successfully. A failed copy
                    // skips the add and reaches the outer catch.
                    oDtDestination.Rows.Add(dr_);
                    oDtDestination.AcceptChanges();
                }
                catch
                {
                    // Rethrows to the outer handler, which reports the error in a message box.
                    throw;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// NDBS output and workflow details exclude each other, so ticking NDBS disables the
        /// workflow box and clearing it enables the box again.
        /// </summary>
        private void chkDocNDBS_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDocNDBS.Checked)
            {
                chkWFDetails.Enabled = false;
            }
            else
            {
                chkWFDetails.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Clean Up any Resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form still runs its own cleanup on both paths.
            base.Dispose(disposing);
        }
    }
}

/*
 * Fills the report form's selection tree lists and filter controls, either from lookup queries or
 * from a previously loaded view dataset. Each Fill method builds one SQL string, passes it to
 * oTools.GetData, which fills a form-level DataSet, then binds that DataSet's first table to a
 * tree list and sets its key column. Across these loaders a status of 1 is success, and failures
 * are logged through oTools.ErrorLog and reported back through the ref sErr string. FillViews
 * restores a saved view: it rebinds the lists from the tables of oDsView and copies the saved
 * flags and dates from the "Extra" table onto the check boxes and date pickers. FindChildLevels
 * walks the GENEALOGY table downward one level per recursive call.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

using Shared;
namespace Reports
{
	public partial class frmExpiditingNewRpt : System.Windows.Forms.Form
	{
        #region Filling Views
        /// <summary>
        /// Restores a saved view from oDsView, which must already be loaded. Most blocks test a
        /// table by position and then bind the same table by name, so the tables are expected in
        /// this order: Project, ASC, ARC, TaskLevels, DocLevels, origin, System, Area, Intrim. Any
        /// exception stops the remaining steps, so controls after the failing one keep their
        /// current state. The error is logged and not rethrown.
        /// </summary>
        public void FillViews()
        {
            try 
            {
                 
                // Rebinds the project list only when table 0 has rows. With an empty table the
                // list keeps whatever FillProject bound earlier.
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[0].Rows.Count > 0)
                {
                    xtlProject.DataSource = oDsView.Tables["Project"].DefaultView;
                    xtlProject.KeyFieldName = "WBS_Id";

                    // Sets WBS_ID as the primary key of the restored Project table, so rows can be
                    // found by WBS id through the table's key.
                    oDsView.Tables["Project"].PrimaryKey = new DataColumn[] { oDsView.Tables["Project"].Columns["WBS_ID"] };
                    xtlProject.EndCurrentEdit();
                    this.xtlProject.Refresh();
                }

                // Table position 1 is tested, but the table named "ASC" is bound, so the two must
                // be the same table.
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[1].Rows.Count > 0)
                {
                    // AcceptChanges marks all ASC rows as unchanged before the list is bound to
                    // them.
                    oDsView.Tables["ASC"].AcceptChanges();
                    // Unlike the other blocks, the key field is set before the data source.
                    xtlASC.KeyFieldName = "APP_STAT_CODe";
                    xtlASC.DataSource = oDsView.Tables["ASC"].DefaultView;
                }

                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[2].Rows.Count > 0)
                {
                    // Rebinding is wrapped in BeginUpdate/EndUpdate so the list redraws once,
                    // after the new source and key are in place.
                    xtlARC.BeginUpdate();
                    this.xtlARC.Refresh();
                    xtlARC.DataSource = oDsView.Tables["ARC"].DefaultView;
                    // The restored ARC list is keyed by description, while FillARC keys the
                    // freshly loaded list by code.
                    xtlARC.KeyFieldName = "APR_REQ_DESc";
                    xtlARC.EndUpdate();
                    xtlARC.EndCurrentEdit();
                    this.xtlARC.Refresh();
                }

                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[3].Rows.Count > 0)
                {
                    // The task level list is shown as a tree: each row's PARENT_GENO_KEY points at
                    // another row's GENO_KEY.
                    xtlTaskGenology.DataSource = oDsView.Tables["TaskLevels"].DefaultView;
                    xtlTaskGenology.KeyFieldName = "GENO_KEy";
                    xtlTaskGenology.ParentFieldName = "PARENT_GENO_KEy";
                }

                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[4].Rows.Count > 0)
                {
                    xtlDocGenology.DataSource = oDsView.Tables["DocLevels"].DefaultView;
                    xtlDocGenology.KeyFieldName = "GENO_KEy";
                    xtlDocGenology.ParentFieldName = "PARENT_GENO_KEy";
                }

                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[5].Rows.Count > 0)
                {
                    xtlOrigin.DataSource = oDsView.Tables["origin"].DefaultView;
                    xtlOrigin.KeyFieldName = "CODe";

                }

                // The optional tables are bound only if the saved view contains them. This check
                // reads oDsView before its null test, so a null oDsView throws here and ends up in
                // the catch.
                if (oDsView.Tables.Contains("System"))
                {
                    if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[6].Rows.Count > 0)
                    {
                        xtlSystem.DataSource = oDsView.Tables["System"].DefaultView;
                        xtlSystem.KeyFieldName = "STRUCTURE_Id";
                    }
                }

                if (oDsView.Tables.Contains("Area"))
                {
                    if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[7].Rows.Count > 0)
                    {
                        xtlAreaCode.DataSource = oDsView.Tables["Area"].DefaultView;
                        xtlAreaCode.KeyFieldName = "AREACODE_Id";
                    }
                }

                if (oDsView.Tables.Contains("TaskStatus"))
                {
                // TaskStatus is the one table that is looked up by name in both the test and the
                // bind, so its position in the dataset does not matter.
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables["TaskStatus"].Rows.Count > 0)
                {
                    xtlDocStatus.DataSource = oDsView.Tables["TaskStatus"].DefaultView;
                    xtlDocStatus.KeyFieldName = "DESc";
                }
                }


                if (oDsView.Tables.Contains("Intrim"))
                {
                    // "Intrim" is expected at position 8, after System and Area.
                    if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[8].Rows.Count > 0)
                    {
                        xtlProjectPlanTemp.DataSource = oDsView.Tables["Intrim"].DefaultView;
                        xtlProjectPlanTemp.KeyFieldName = "STAGE_NAMe";
                    }
                }

                // Only the first row of "Extra" is read. Each flag column holds 1 for checked; any
                // other number unchecks the control. A null or non-numeric flag makes Convert
                // throw, which ends the restore at that control.
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables["Extra"].Rows.Count > 0)
                {
                    // This flag is converted through ToString, so a database null becomes an empty
                    // string and throws a FormatException.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["StartDate"].ToString()) == 1)
                    {
                        dtpSchStartDate.Checked = true;
                        // The matching *_Value column is read only when its flag is 1, so an
                        // unchecked picker keeps its previous date.
                        dtpSchStartDate.Value = Convert.ToDateTime(oDsView.Tables["Extra"].Rows[0]["StartDate_Value"]);
                    }
                    else
                    {
                        dtpSchStartDate.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["EndDate"].ToString()) == 1)
                    {
                        dtpSchEndDate.Checked = true;
                        dtpSchEndDate.Value = Convert.ToDateTime(oDsView.Tables["Extra"].Rows[0]["EndDate_Value"]);
                    }
                    else
                    {
                        dtpSchEndDate.Checked = false;
                    }

                    // From here on the flags are passed to Convert.ToInt32 directly. For example,
                    // a value of 1 checks dtpReleasedOnFrm and loads ReleasedFrm_Value, while 0
                    // only unchecks it.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["ReleasedFrm"]) == 1)
                    {
                        dtpReleasedOnFrm.Checked = true;
                        dtpReleasedOnFrm.Value = Convert.ToDateTime(oDsView.Tables["Extra"].Rows[0]["ReleasedFrm_Value"]);
                    }
                    else
                    {
                        dtpReleasedOnFrm.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["ReleasedTo"]) == 1)
                    {
                        dtpReleasedTo.Checked = true;
                        dtpReleasedTo.Value = Convert.ToDateTime(oDsView.Tables["Extra"].Rows[0]["ReleasedTo_Value"]);
                    }
                    else
                    {
                        dtpReleasedTo.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["ReceivedFrm"]) == 1)
                    {
                        dtpReceiveBackFrmDate.Checked = true;
                        dtpReceiveBackFrmDate.Value = Convert.ToDateTime(oDsView.Tables["Extra"].Rows[0]["ReceivedFrm_Value"]);
                    }
                    else
                    {
                        dtpReceiveBackFrmDate.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["ReceivedTo"]) == 1)
                    {
                        dtpReceivedTo.Checked = true;
                        dtpReceivedTo.Value = Convert.ToDateTime(oDsView.Tables["Extra"].Rows[0]["ReceivedTo_Value"]);
                    }
                    else
                    {
                        dtpReceivedTo.Checked = false;
                    }

                    // DocPendSub drives chkCustomerSch. The saved column names do not always match
                    // the control names, so the mapping has to be kept in step with whatever
                    // writes the Extra row.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["DocPendSub"]) == 1)
                    {
                        chkCustomerSch.Checked = true;
                    }
                    else
                    {
                        chkCustomerSch.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["DocPendApprv"]) == 1)
                    {
                        chkPendCustApp.Checked = true;
                    }
                    else
                    {
                        chkPendCustApp.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["DocPendResub"]) == 1)
                    {
                        chkDocPendingForReSub.Checked = true;
                    }
                    else
                    {
                        chkDocPendingForReSub.Checked = false;
                    }

                    // The saved column is spelled DocnotSubtted, and the name must match that
                    // spelling exactly.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["DocnotSubtted"]) == 1)
                    {
                        chkDocNDBS.Checked = true;
                    }
                    else
                    {
                        chkDocNDBS.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["Delayed"]) == 1)
                    {
                        chkIsDelayed.Checked = true;
                    }
                    else
                    {
                        chkIsDelayed.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["AgeingFrom"]) == 1)
                    {
                        dtpAgeingFrom.Checked = true;
                        dtpAgeingFrom.Value = Convert.ToDateTime(oDsView.Tables["Extra"].Rows[0]["AgeingFrom_Value"]);
                    }
                    else
                    {
                        dtpAgeingFrom.Checked = false;
                    }


                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["AgeingTo"]) == 1)
                    {
                        dtpAgeingToDate.Checked = true;
                        dtpAgeingToDate.Value = Convert.ToDateTime(oDsView.Tables["Extra"].Rows[0]["AgeingTo_Value"]);
                    }
                    else
                    {
                        dtpAgeingToDate.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["ShowOldRev"]) == 1)
                    {
                        chkShowOldRevision.Checked = true;
                    }
                    else
                    {
                        chkShowOldRevision.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkSelectARC"]) == 1)
                    {
                        chkSelectARC.Checked = true;
                    }
                    else
                    {
                        chkSelectARC.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkSelectASC"]) == 1)
                    {
                        chkSelectASC.Checked = true;
                    }
                    else
                    {
                        chkSelectASC.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkSelectProjects"]) == 1)
                    {
                        chkSelectProjects.Checked = true;
                    }
                    else
                    {
                        chkSelectProjects.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkSelectSystem"]) == 1)
                    {
                        chkSelectSystem.Checked = true;
                    }
                    else
                    {
                        chkSelectSystem.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkSelectArea"]) == 1)
                    {
                        chkSelectArea.Checked = true;
                    }
                    else
                    {
                        chkSelectArea.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkSelectDept"]) == 1)
                    {
                        chkSelectDept.Checked = true;
                    }
                    else
                    {
                        chkSelectDept.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkSelectDocStatus"]) == 1)
                    {
                        chkSelectDocStatus.Checked = true;
                    }
                    else
                    {
                        chkSelectDocStatus.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["checkBox1"]) == 1)
                    {
                        checkBox1.Checked = true;
                    }
                    else
                    {
                        checkBox1.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkSelectOrgin"]) == 1)
                    {
                        chkSelectOrgin.Checked = true;
                    }
                    else
                    {
                        chkSelectOrgin.Checked = false;
                    }

                    // The three task-scope values (document, non-document, both) are restored
                    // independently, so the saved row decides which one ends up checked.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["rptDocTask"]) == 1)
                    {
                        rptDocTask.Checked = true;
                    }
                    else
                    {
                        rptDocTask.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["rptNonDocTask"]) == 1)
                    {
                        rptNonDocTask.Checked = true;
                    }
                    else
                    {
                        rptNonDocTask.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["rptBothDocNonDocTask"]) == 1)
                    {
                        rptBothDocNonDocTask.Checked = true;
                    }
                    else
                    {
                        rptBothDocNonDocTask.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["rptLinkedDoc"]) == 1)
                    {
                        rptLinkedDoc.Checked = true;
                    }
                    else
                    {
                        rptLinkedDoc.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["rptReffDoc"]) == 1)
                    {
                        rptReffDoc.Checked = true;
                    }
                    else
                    {
                        rptReffDoc.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["rptLRBoth"]) == 1)
                    {
                        rptLRBoth.Checked = true;
                    }
                    else
                    {
                        rptLRBoth.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkCustomProperty"]) == 1)
                    {
                        chkCustomProperty.Checked = true;
                    }
                    else
                    {
                        chkCustomProperty.Checked = false;
                    }

                    // The saved column chkWorkFlowdet feeds the chkWFDetails control.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkWorkFlowdet"]) == 1)
                    {
                        chkWFDetails.Checked = true;
                    }
                    else
                    {
                        chkWFDetails.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkShowAllRev"]) == 1)
                    {
                        chkShowAllRev.Checked = true;
                    }
                    else
                    {
                        chkShowAllRev.Checked = false;
                    }
                }


                // Repaints the whole form once, after every list and control has been updated.
                this.Refresh();
               
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports"); } catch { }
            }
            finally { }

        }

        #endregion

        #region Projects
        /// <summary>
        /// Loads the project and WBS list and binds it to xtlProject. Returns the GetData status,
        /// where 1 means success; any other status returns early without binding. An exception logs
        /// the error, copies its message to sErr and returns -1.
        /// </summary>
        private int FillProject(ref string sErr)
        {

            int iStat = -1;
 
            // GetData takes its SQL as the first element of a string array.
            string[] strCols = new string[1];
            try
            {
                // The security helper is built on the shared oTools instance and is used only when
                // project security is on.
                WSecurity.CSecurity sec = new WSecurity.CSecurity(ref oTools);
                String strjoin = string.Empty;
                String strconstraint = string.Empty;

                // With project security on, the helper returns an extra join clause and a WHERE
                // clause fragment. The query keeps only orders that list the current login in
                // ORDER_RESOURCES.
                if (oTools.ProjectSecurity == 1)
                {
                    sec.ProjectViewResourcesSecurity(ref strjoin, ref strconstraint, "LEFT JOIN", oTools.LoginName.ToString(), "OM");
                    // The login name is embedded with single quotes doubled and with the N prefix
                    // for Unicode. The right outer join keeps every WBS_HEADER row even when it
                    // has no matching order, and each row gets an ICHK column fixed at 0.
                    strCols[0] = "*,select 0 AS ICHK, OM.ORDER_ID,OM.ORDER_DESCRIPTION,OM.ORDER_NO, OM.ORDER_DESCRIPTION AS WBS_NAME,OM.ORDER_NO AS  WBS_REF_NO,WBS_HEADER.WBS_ID  from ORDER_MASTER as OM  right outer join WBS_HEADER on  OM.ORDER_ID=WBS_HEADER.ORDER_ID LEFT JOIN  ORDER_RESOURCES ON ORDER_RESOURCES.ORDER_ID = OM.ORDER_ID " + strjoin + " WHERE ORDER_RESOURCES.LOGIN_NAME= N'" + Convert.ToString(oTools.LoginName).Replace("'", "''") + "' " + strconstraint + "ORDER BY OM.ORDER_NO";
                }
                else
                {
                    // Without project security, every WBS header is listed, ordered by order
                    // number.
                    strCols[0] = "*,select 0 AS ICHK, OM.ORDER_ID,OM.ORDER_DESCRIPTION,OM.ORDER_NO, OM.ORDER_DESCRIPTION AS WBS_NAME,OM.ORDER_NO AS WBS_REF_NO,WBS_HEADER.WBS_ID  from ORDER_MASTER as OM  right outer join WBS_HEADER on  OM.ORDER_ID=WBS_HEADER.ORDER_ID ORDER BY OM.ORDER_NO";
                }

            // GetData fills oDsProject, the form-level dataset that the list binds to below.
            iStat = oTools.GetData(oTools.Native, strCols, ref oDsProject, ref sErr);
                if (iStat != 1)
                    return iStat;

                // The list binds to the default view of the first result table, so any sort or
                // filter on that view shows in the list.
                xtlProject.DataSource = oDsProject.Tables[0].DefaultView;
                xtlProject.KeyFieldName = "WBS_Id";


            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                sErr = ex.Message;
                iStat = -1;
            }

            return iStat;
        }
        #endregion

        #region ASC
        /// <summary>
        /// Loads the approval status codes into xtlASC. DISTINCT collapses repeated code and
        /// description pairs from CUSTOMER_APPR_MAP. Returns 1 on success, the GetData status on
        /// failure, or -1 after an exception.
        /// </summary>
        private int FillASC(ref string sErr)
        {
            int iStat = -1;
            string[] strCols = new string[1];
            try
            {
                strCols[0] = "*,SELECT DISTINCT 0 AS ICHK ,APP_STAT_CODE,DESCRIPTION  FROM CUSTOMER_APPR_MAP  ORDER BY DESCRIPTION ";
                iStat = oTools.GetData(oTools.Native, strCols, ref oDsASC, ref sErr);
                if (iStat != 1)
                    return iStat;
                xtlASC.DataSource = oDsASC.Tables[0].DefaultView;
                xtlASC.KeyFieldName = "APP_STAT_CODe";
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                sErr = ex.Message;
                iStat = -1;
            }
            return iStat;
        }
        #region ARC

        /// <summary>
        /// Loads the approval requirement codes into xtlARC, keyed by code. Returns codes the same
        /// way as FillASC.
        /// </summary>
        private int FillARC(ref string sErr)
        {
            int iStat = -1;
       
            string[] strCols = new string[1];
            try
            {
                strCols[0] = "*,SELECT  0 AS ICHK,APR_REQ_CODE, APR_REQ_DESC  FROM DOC_APR_REQ_CODES_MSTR  ORDER BY APR_REQ_DESC ";
                iStat = oTools.GetData(oTools.Native, strCols, ref oDsARC, ref sErr);
                if (iStat != 1)
                    return iStat;
                xtlARC.DataSource = oDsARC.Tables[0].DefaultView;
                xtlARC.KeyFieldName = "APR_REQ_CODe";
             
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                sErr = ex.Message;
                iStat = -1;
            }
            return iStat;
        }
        #endregion
        #endregion

        #region Document Level
        /// <summary>
        /// Loads the task levels (LEVEL_MASTER rows with OBJECT = 1, level number 0 or higher) into
        /// xtlLevels, keyed by level name.
        /// </summary>
        private int FillLevels(ref string sErr)
        {
            int iStat = -1;
          
            string[] strCols = new string[1];
            try
            {
                // GENO_KEY and PARENT_LEVEL are returned as -1 and LEVEL_CODE as an empty string,
                // so every row starts with the same constant values in those columns.
                strCols[0] = "*, SELECT LEVEL_NAME,LEVEL_NUMBER,-1 as GENO_KEY,'' as LEVEL_CODE,-1 as PARENT_LEVEL,0 AS ICHK FROM LEVEL_MASTER WHERE OBJECT=1 AND LEVEL_NUMBER>=0 ";

                iStat = oTools.GetData(oTools.Native, strCols, ref oDsLevel, ref sErr);
                if (iStat != 1)
                    return iStat;
                xtlLevels.DataSource = oDsLevel.Tables[0].DefaultView;
                xtlLevels.KeyFieldName = "LEVEL_NAMe";

            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                sErr = ex.Message;
                iStat = -1;
            }

            return iStat;
        }
        /// <summary>
        /// Loads the document levels (OBJECT = 0) into xtlDocLevel. It returns only 1 or -1: a
        /// GetData status of -1 is turned into an exception so that it goes through the same
        /// logging path, and any other status goes on to bind.
        /// </summary>
        private int FillDocLevels(ref string sErr)
        {
            int iStat = -1;
         
            string[] strCols = new string[1];
            try
            {
                strCols[0] = "*, SELECT LEVEL_NAME,LEVEL_NUMBER,-1 as GENO_KEY,'' as LEVEL_CODE,-1 as PARENT_LEVEL,0 AS ICHK FROM LEVEL_MASTER WHERE OBJECT=0 AND LEVEL_NUMBER>=0 ";
                iStat = oTools.GetData(oTools.Native, strCols, ref oDsDocLevel, ref sErr);
                if (iStat == -1)
                    throw new Exception(sErr);
                xtlDocLevel.DataSource = oDsDocLevel.Tables[0].DefaultView;
                xtlDocLevel.KeyFieldName = "LEVEL_NAMe";
                return 1;
            }
            catch (System.Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports"); }
                catch { }
                sErr = ex.Message;
                return -1;
            }
            finally { strCols = null; }

        }

        /// <summary>
        /// Reloads the level rows, OBJECT = 1 when bFrom is true and 0 otherwise, without the ICHK
        /// column, and hands the caller a copy in roDs. bFrom is passed by ref but is not changed.
        /// </summary>
        private int ClearLevels(ref DataSet roDs, ref string sErr, ref Boolean bFrom)
        {
            int iStat = -1;
            string[] strCols = new string[1];
            try
            {
                if (bFrom)
                {
                    strCols[0] = "*, SELECT LEVEL_NAME,LEVEL_NUMBER,-1 as GENO_KEY,'' as LEVEL_CODE,-1 as PARENT_LEVEL FROM LEVEL_MASTER WHERE OBJECT=1 AND LEVEL_NUMBER>=0";
                }
                else
                {
                    strCols[0] = "*, SELECT LEVEL_NAME,LEVEL_NUMBER,-1 as GENO_KEY,'' as LEVEL_CODE,-1 as PARENT_LEVEL FROM LEVEL_MASTER WHERE OBJECT=0 AND LEVEL_NUMBER>=0";
                }
                // Reuses the form-level oDsLevel dataset that FillLevels also loads. Only -1
                // counts as failure here.
                iStat = oTools.GetData(oTools.Native, strCols, ref oDsLevel, ref sErr);
                if (iStat == -1)
                    return iStat;
                // DataSet.Copy gives the caller a separate dataset with the same structure and
                // data, so later edits to roDs do not touch oDsLevel.
                roDs = oDsLevel.Copy();
            }
            catch (System.Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports"); }
                catch { }
                sErr = ex.Message;
                iStat = -1;
            }
            return iStat;

        }
        #endregion

        #region Orgin

        /// <summary>
        /// Loads the document origin codes into xtlOrigin, ordered by description. It returns 1
        /// once the list is bound, the GetData status if that is not 1, or -1 after an exception.
        /// </summary>
        private int FillOrigin(ref string sErr)
        {
            int iStat = -1;
            string[] strCols = new string[1];
            try
            {
                strCols[0] = "*,SELECT 0 AS ICHK,CODE,DESCR FROM DOC_ORG_MSTR ORDER BY DESCR";
                iStat = oTools.GetData(oTools.Native, strCols, ref oDsorigin, ref sErr);
                if (iStat != 1)
                    return iStat;
                xtlOrigin.DataSource = oDsorigin.Tables[0].DefaultView;
                xtlOrigin.KeyFieldName = "CODe";

            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                sErr = ex.Message;
                iStat = -1;
                return iStat;
            }
            iStat = 1;
            return iStat;
        }
        #endregion

        #region Document Status

        /// <summary>
        /// Builds the document status list in memory instead of querying the database. The two
        /// arrays are read side by side by index, so WIP maps to status "2" and UnScheduled to "0",
        /// and they must stay the same length. Returns 1 on success and 0 on failure, not -1.
        /// </summary>
        private int FillTaskStatus(ref string sErr)
        {
            string[] strCols = { "WIP", "Completed", "Issued", "Scheduled", "UnScheduled" };
            string[] strStatus = { "2", "4", "3", "1", "0" };
            int i = 0;

            try
            {
                    // Expects oDsTaskStatus to start with no tables. The columns are added to
                    // Tables[0], so if a table already exists, adding the same column names again
                    // throws and the method returns 0.
                    oDsTaskStatus.Tables.Add();
                    oDsTaskStatus.Tables[0].Columns.Add("ICHK", typeof(Int32));
                    oDsTaskStatus.Tables[0].Columns.Add("DESC", Type.GetType("System.String"));
                    oDsTaskStatus.Tables[0].Columns.Add("STATUS", Type.GetType("System.String"));
                
                for (int iRow = 0; iRow < strCols.Length; iRow ++)
                {
                    DataRow dr = oDsTaskStatus.Tables[0].NewRow();
                    // i is never changed, so every row starts with ICHK = 0.
                    dr["ICHK"] = Convert.ToInt32(i.ToString());
                    dr["DESC"] = strCols[iRow];
                    dr["STATUS"] = strStatus[iRow];
                    oDsTaskStatus.Tables[0].Rows.Add(dr);
                    // AcceptChanges after each row leaves every row in the Unchanged state.
                    oDsTaskStatus.AcceptChanges();

                }
                
                
                oDsTaskStatus.AcceptChanges();

                xtlDocStatus.DataSource = oDsTaskStatus.Tables[0].DefaultView;
                xtlDocStatus.KeyFieldName = "DESc";

                
                return 1;
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }

                return 0;
            }
          

        }



        #endregion

        #region GenologyCalculations
        /// <summary>
        /// Walks the genealogy one level down per call. sGeno_Key is a comma-separated list of
        /// quoted keys placed inside IN (...). Each level found replaces sGeno_Key with the quoted
        /// keys of that level's children, and recursion stops when a level has no children. The
        /// final value holds only the deepest level reached, not the keys of every level. Example:
        /// starting from 'A', whose children are 'B' and 'C', with 'D' the only child of 'B': the
        /// value becomes 'B','C', then 'D', and stays 'D'.
        /// </summary>
        private int FindChildLevels(ref string sGeno_Key, ref string sErr)
        {

            int iStat = -1;

            string[] strCols = new string[1];
            try
            {
                strCols[0] = "*,SELECT GENO_KEY,PARENT_GENO_KEY FROM GENEALOGY WHERE PARENT_GENO_KEY IN (" + sGeno_Key + ") ";
                DataSet oDs = new DataSet();
                string GenoKey = string.Empty;
                // Each call uses its own local dataset, so the recursion shares no result tables.
                // Only the sGeno_Key string is passed down.
                iStat = oTools.GetData(oTools.Native, strCols, ref oDs, ref sErr);
                if (iStat == 1)
                {
                    if (oDs.Tables != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in oDs.Tables[0].Rows)
                        {
                            // Each child key is wrapped in single quotes with embedded quotes
                            // doubled, then followed by a comma.
                            GenoKey = GenoKey + "'" + Convert.ToString(dr["GENO_KEY"]).Replace("'", "''") + "',";
                        }

                        // Removes the trailing comma, so the list is valid inside the next IN
                        // clause.
                        GenoKey = GenoKey.Substring(0, GenoKey.Length - 1);
                        sGeno_Key = GenoKey;
                        if (GenoKey != string.Empty)
                        {
                            // The recursive call's return value is not checked, so an error at a
                            // deeper level reaches the caller only through sErr.
                            FindChildLevels(ref sGeno_Key, ref sErr);
                        }




                    }


                }
                // Returns 1 whenever no exception occurs, including when GetData reports a status
                // other than 1.
                return 1;

            }
            catch (System.Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }



        }

        #endregion
    }
}

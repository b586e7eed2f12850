/*
 * Event-side helpers for the report configuration form, called with the PARM_ID of the criterion
 * being edited. Each one looks up the saved value for that parameter in a parameter-definition
 * table in oDsDetails, opens a picker dialog or search seeded with it, and writes the chosen ID
 * list and display text into the SELECTED_ID and SELECTED_VALUE cells of the first selected
 * xtlCriteria node. Form fields such as sSeletedCriteria, sProjectID and oDsResTemp carry choices
 * from one call to the next, so the order of calls matters. For example, SelectUsers in category 1
 * with object 0 needs a project and a "Workflow" submission choice first, and the template and
 * area pickers need the PARM_ID=1 row filled. Errors, including validation failures raised as
 * exceptions, end as a warning message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Shared;
using Search;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;

using System.Linq;

namespace Reports
{
    public partial class frmConfigureReport : System.Windows.Forms.Form
    {
        #region Class Specific


        /// <summary>
        /// Opens the submission-details dialog for iParmID and stores its result in the current
        /// criteria node. It then sets whether repTXT is editable and may clear the PARM_ID=39 row.
        /// An exception shows a warning and is passed to oTools.ErrorLog; a failure in the logging
        /// call itself is swallowed.
        /// </summary>
        private void SelectSubmission(int iParmID)
        {

            try
            {
                System.Data.DataRow[] dr = null;
                int iRptType = -1;
                // Returns without doing anything when no category is chosen, because the category
                // value is needed to pick the table below.
                if (cboRptCat.SelectedIndex == -1) return;

                // If parsing fails, TryParse sets iRptType to 0, not the -1 it started with, so
                // the non-6 branch is taken.
                int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptType);

                string sTable = string.Empty;
                string sWhere = string.Empty;

                // Category 6 reads RPT_SP_PARAM_DEF and narrows it by the SP_ID in cboRptType;
                // every other category uses RPT_RPT_PARAM_DEF with no extra filter. sWhere begins
                // with " and " so it can be appended as is, e.g. category 6 with SP_ID 12 gives
                // "PARM_ID=39 and RPT_CAT=6 and SP_ID=12".
                if (iRptType == 6)
                {
                    sTable = "RPT_SP_PARAM_DEF";
                    if (cboRptType.SelectedIndex != -1)
                        sWhere = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                }
                else
                    sTable = "RPT_RPT_PARAM_DEF";

                //Check selected criteria
                if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count>0)
                {
                    DataRow[] drRPD = null;
                    // Looks up the saved choice only when oDsDetails holds more than six tables,
                    // including a non-empty RPT_RPT_PARAM_DEF. The lookup matches PARM_ID alone,
                    // ignores sTable and the category, and skips rows whose SELECTED_ID is DBNull
                    // or empty, because ISNULL maps null to ''.
                    drRPD = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("ISNULL(SELECTED_ID,'')<>'' AND PARM_ID=" + iParmID);
                    if (drRPD.Length > 0)
                    {
                        // When no saved row matches, sSeletedValue and sSeletedCriteria keep
                        // whatever an earlier call left in them, and that is what seeds the
                        // dialog.
                        sSeletedValue = drRPD[0]["SELECTED_ID"].ToString();
                        sSeletedCriteria = drRPD[0]["SELECTED_VALUE"].ToString();
                    }
                }

                // The dialog gets the current strings by ref. The values actually used afterwards
                // are the dialog's public fields, which are read back after ShowDialog returns.
                Reports.CustomReports.frmSubmissionDetails frmSD = new CustomReports.frmSubmissionDetails(ref oTools, ref sSeletedCriteria, ref sSeletedValue);
                frmSD.ShowDialog();

                sSeletedCriteria = frmSD.sSelectedCriteria;
                sSeletedValue = frmSD.sSelectedvalues;
                // The fields are read before Dispose, so nothing on the disposed form is touched
                // later.
                frmSD.Dispose();

                // Writes the result into the first selected node whatever way the dialog was
                // closed; there is no result check here.
                xtlCriteria.Selection[0]["SELECTED_ID"] = sSeletedValue.ToString();
                xtlCriteria.Selection[0]["SELECTED_VALUE"] = sSeletedCriteria.ToString();

                // A criteria text containing "Workflow" unlocks repTXT. Any other non-empty text,
                // e.g. "Document Details", locks it and clears the PARM_ID=39 row for this
                // category, so SELECTED_ID and SELECTED_VALUE become "".
                if (sSeletedCriteria.Length > 0)
                {
                    if (sSeletedCriteria.Contains("Workflow"))
                    {
                        repTXT.ReadOnly = false;
                    }
                    else
                    {
                        repTXT.ReadOnly = true;

                        // The filter uses sTable and sWhere from above, so for category 6 only the
                        // row for the chosen SP_ID is cleared.
                        dr = oDsDetails.Tables[sTable].Select("PARM_ID=39 and RPT_CAT=" + iRptType + sWhere);
                        if (dr.Length > 0)
                        {
                            dr[0]["SELECTED_VALUE"] = "";
                            dr[0]["SELECTED_ID"] = "";
                        }
                    }
                }
                else
                {
                    // An empty criteria text takes the same path as a non-workflow choice: repTXT
                    // is locked and the PARM_ID=39 row is emptied.
                    repTXT.ReadOnly = true;
                    dr = oDsDetails.Tables[sTable].Select("PARM_ID=39 and RPT_CAT=" + iRptType + sWhere);
                    if (dr.Length > 0)
                    {
                        dr[0]["SELECTED_VALUE"] = "";
                        dr[0]["SELECTED_ID"] = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Logging gets the full exception text plus the method name; its own failure must
                // not raise a second error from inside the catch.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, this.Name, "Custom Reports"); } catch { }

            }
            finally { }
        }
        /// <summary>
        /// Opens the task-genealogy dialog for iParmID and stores the genealogy key and levels in
        /// the current node. Unlike most of the other pickers, it does not read cboRptCat, so it
        /// runs even when no category is chosen.
        /// </summary>
        private void SelectTskGenealogy(int iParmID)
        {
            // Passed to the dialog as false; this method never changes it.
            bool bIncludeTskInf = false;
            try
            {
                if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count >0)
                {
                    DataRow[] drRPD = null;
                    // Same saved-value lookup as in SelectSubmission: RPT_RPT_PARAM_DEF only,
                    // matched on PARM_ID, ignoring empty or null SELECTED_ID.
                    drRPD = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("ISNULL(SELECTED_ID,'')<>'' AND PARM_ID=" + iParmID);
                    if (drRPD.Length > 0)
                    {
                        sTskGenokey = drRPD[0]["SELECTED_ID"].ToString();
                        sTskLevels = drRPD[0]["SELECTED_VALUE"].ToString();
                    }
                }

                Reports.CustomReports.frmTaskGenealogy oTskGen = new CustomReports.frmTaskGenealogy(ref oTools, ref sTskGenokey, ref sTskLevels, bIncludeTskInf);
                oTskGen.ShowDialog();
                // The dialog's fields are copied back with no check of how it closed, so the node
                // always receives whatever sTaskGeno and sTskLevels hold.
                sTskGenokey = oTskGen.sTaskGeno;
                sTskLevels = oTskGen.sTskLevels;
                oTskGen.Dispose();

                xtlCriteria.Selection[0]["SELECTED_ID"] = sTskGenokey.ToString();
                xtlCriteria.Selection[0]["SELECTED_VALUE"] = sTskLevels.ToString();
            }
            catch (Exception ex)
            {
                // Only shows the message; this handler does not call oTools.ErrorLog.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally { }
        }
        /// <summary>
        /// Opens the planning-template dialog for the projects recorded in the PARM_ID=1 row. If
        /// that row has no project, it stops with "Select at least one project". It stores the
        /// chosen stage value and the stage-name list in the current node.
        /// </summary>
        private void SelectPlaningTemplate(int iParmID)
        {
            bool bIncludeTskInf = false;
            string sWFType = string.Empty;
            DataRow[] dr=null;
            try
            {
                int iRptType = -1;
                if (cboRptCat.SelectedIndex == -1) return;

                int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptType);

                string sTable = string.Empty;
                string sWhere = string.Empty;

                // Same table choice as in SelectSubmission: category 6 uses RPT_SP_PARAM_DEF
                // filtered by SP_ID, and every other category uses RPT_RPT_PARAM_DEF.
                if (iRptType == 6)
                {
                    sTable = "RPT_SP_PARAM_DEF";
                    if (cboRptType.SelectedIndex != -1)
                        sWhere = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                }
                else
                    sTable = "RPT_RPT_PARAM_DEF";

                // The concatenation yields "PARM_ID=1 and RPT_CAT=<cat>" plus any SP_ID filter;
                // this is the row the project picker fills.
                dr = oDsDetails.Tables[sTable].Select("PARM_ID=" + 1 + " and RPT_CAT=" + iRptType + sWhere);

                if (dr.Length > 0)
                {
                    // If the cell is DBNull, both Equals checks are false and ToString gives "".
                    // So a null, empty or literal "NULL" project cell all leave sWFType empty.
                    if (!dr[0]["SELECTED_ID"].Equals("NULL") && !dr[0]["SELECTED_ID"].Equals(string.Empty))
                        sWFType = dr[0]["SELECTED_ID"].ToString();
                }
                // Raises the validation message as an exception so the catch below shows it as a
                // warning; the dialog is never opened.
                if (sWFType.Equals("NULL") || sWFType.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                // Seeds the dialog with the stage value already stored in the current node, not
                // with a value from oDsDetails.
                sPlanSatge = xtlCriteria.Selection[0]["SELECTED_ID"].ToString();

                // sWFType carries the project ID list read from the PARM_ID=1 row.
                Reports.CustomReports.frmPlaningTemplate frmWFS = new CustomReports.frmPlaningTemplate(ref oTools, ref sPlanSatge, ref sWFType, bIncludeTskInf);
                frmWFS.ShowDialog();

                sPlanSatge = frmWFS.sPlanStageName;
                sPlanStageNameList = frmWFS.sPlanStageNameList;
                frmWFS.Dispose();

                // SELECTED_ID gets sPlanStageName and SELECTED_VALUE gets the name list, both read
                // from the dialog after it closes.
                xtlCriteria.Selection[0]["SELECTED_ID"] = sPlanSatge.ToString();
                xtlCriteria.Selection[0]["SELECTED_VALUE"] = sPlanStageNameList.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally { }
        }
        /// <summary>
        /// Opens the area-code dialog for the projects in the PARM_ID=1 row and stores the chosen
        /// area in the current node. Without a project it stops with "Select at least one project".
        /// </summary>
        private void SelectArea(int iParmID)
        {
            string sWFType = string.Empty;
            DataRow[] drCrit = null;
            DataRow[] drSC = null;
            bool bIncludeTskInf = false;
            try
            {
                int iRptCat = -1;
                if (cboRptCat.SelectedIndex == -1) return;

                int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);

                string sTable = string.Empty;
                string sWhere = string.Empty;

                if (iRptCat == 6)
                {
                    sTable = "RPT_SP_PARAM_DEF";
                    if (cboRptType.SelectedIndex != -1)
                        sWhere = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                }
                else
                    sTable = "RPT_RPT_PARAM_DEF";

                drCrit = oDsDetails.Tables[sTable].Select("PARM_ID=" + 1 + " and RPT_CAT=" + iRptCat + sWhere);

                if (drCrit.Length > 0)
                {
                    if (!drCrit[0]["SELECTED_ID"].Equals("NULL") && !drCrit[0]["SELECTED_ID"].Equals(string.Empty))
                        sWFType = drCrit[0]["SELECTED_ID"].ToString();
                }
                if (sWFType.Equals("NULL") || sWFType.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                //Check Selected Criteria
                drSC = oDsDetails.Tables[sTable].Select("PARM_ID=" + iParmID + " and RPT_CAT=" + iRptCat + sWhere);
                if (drSC.Length > 0)
                {
                    sAreaCodeID = drSC[0]["SELECTED_ID"].ToString();
                    sAreaDes = drSC[0]["SELECTED_VALUE"].ToString();
                }

                Reports.CustomReports.frmAreaCode frmAC = new CustomReports.frmAreaCode(ref oTools, ref sAreaCodeID, ref sAreaDes, ref sWFType, bIncludeTskInf);

                frmAC.ShowDialog();
                // When the dialog reports no area selected, the node takes the dialog's ID and
                // description directly. The form fields sAreaCodeID, sAreaDes and sAreaCode are
                // left unchanged, and the method returns early.
                if (frmAC.bAreaSelected == false)
                {
                    xtlCriteria.Selection[0]["SELECTED_ID"] = frmAC.sAreaCodeID.ToString();
                    xtlCriteria.Selection[0]["SELECTED_VALUE"] = frmAC.sAreaDes.ToString();
                    frmAC.Dispose();
                    return;
                }

                sAreaCodeID = frmAC.sAreaCodeID;
                sAreaDes = frmAC.sAreaDes;
                // On a real selection, SELECTED_VALUE is set from sAreaCode rather than from the
                // description, while sAreaDes is still kept in its field.
                sAreaCode = frmAC.sAreaCode;
                frmAC.Dispose();

                xtlCriteria.Selection[0]["SELECTED_ID"] = sAreaCodeID.ToString();
                xtlCriteria.Selection[0]["SELECTED_VALUE"] = sAreaCode.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally { }
        }
        /// <summary>
        /// Opens the document-genealogy dialog for iParmID and stores the genealogy key and levels
        /// only when the dialog reports a positive result.
        /// </summary>
        private void SelectDocGenealogy(int iParmID)
        {
            bool bIncludeTskInf = false;
            DataRow[] dr = null;
            try
            {
                int iRptCat = -1;
                int iObjID = -1;
                if (cboRptCat.SelectedIndex == -1) return;

                int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);

                // An object ID is taken from cboRptType only in category 2. In every other
                // category the dialog receives -1.
                if (iRptCat == 2)
                {
                    if (cboRptType.SelectedIndex != -1)
                    {
                        int.TryParse(cboRptType.SelectedValue.ToString(), out iObjID);
                    }
                }

                string sTable = string.Empty;
                string sWhere = string.Empty;

                if (iRptCat == 6)
                {
                    sTable = "RPT_SP_PARAM_DEF";
                    if (cboRptType.SelectedIndex != -1)
                        sWhere = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                }
                else
                    sTable = "RPT_RPT_PARAM_DEF";

                // No non-empty filter is applied here, so a matching row with an empty SELECTED_ID
                // overwrites sDocGenokey with "".
                dr = oDsDetails.Tables[sTable].Select("PARM_ID=" + iParmID + " and RPT_CAT=" + iRptCat + sWhere);

                DataRow[] drRPD = null;
                drRPD = dr;

                if (drRPD != null && drRPD.Length > 0)
                {
                    sDocGenokey = drRPD[0]["SELECTED_ID"].ToString();
                    sDocLevels = drRPD[0]["SELECTED_VALUE"].ToString();
                }

                // Strips every " N'" sequence from the key before handing it to the dialog, e.g.
                // "x, N'y" becomes "x,y".
                sDocGenokey = sDocGenokey.Replace(" N'", "");

                Utilities.frmDocGenealogy oDG = new Utilities.frmDocGenealogy(ref oTools, ref sDocGenokey, ref sDocLevels, iObjID, bIncludeTskInf);
                // iObject is set after construction and before ShowDialog, so the dialog sees 0
                // whatever the constructor set.
                oDG.iObject = 0;
                oDG.ShowDialog();
                
                // On a negative result the node is untouched, but sDocGenokey keeps the loaded and
                // stripped value from above.
                if (!oDG.GetFormResult)
                {
                    oDG.Dispose();
                    return;
                }

                sDocGenokey = oDG.sGeno;
                sDocLevels = oDG.sDocLevels;
                oDG.Dispose();

                xtlCriteria.Selection[0]["SELECTED_ID"] = sDocGenokey.ToString();
                xtlCriteria.Selection[0]["SELECTED_VALUE"] = sDocLevels.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally { }
        }
        /// <summary>
        /// Picks users for iParmID and records them in the current node. oDsResTemp is a form-level
        /// cache of chosen users, one table with ROW_STATUS, LOGIN_NAME, USER_NAME and PARM_ID,
        /// where each row is tagged with the parameter it belongs to. The cache seeds the search,
        /// and after it the rows for this parameter are replaced by the new result.
        /// </summary>
        private void SelectUsers(int iParmID)
        {
            DataSet odsUsers = new DataSet();
            string sErrMsg = string.Empty;
            bool bisSelectAlProj = false;

            CommomSearch oCS = new CommomSearch(ref oTools);

            try
            {
                int iRptCat = -1;
                int iObjID = -1;
                if (cboRptCat.SelectedIndex == -1) return;

                int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);

                if (cboRptType.SelectedIndex != -1)
                {
                    int.TryParse(cboRptType.SelectedValue.ToString(), out iObjID);
                }

                // The cache is built or seeded only when it is null, has no tables, or its first
                // table has no rows; otherwise the existing cache is used as is.
                if (oDsResTemp == null || !(oDsResTemp != null && oDsResTemp.Tables.Count > 0 && oDsResTemp.Tables[0].Rows.Count > 0))
                {
                    // PARM_ID is typed int so that the "PARM_ID = n" filters below compare
                    // numbers.
                    if (oDsResTemp == null || !(oDsResTemp.Tables.Count > 0))
                    {
                        oDsResTemp = new DataSet();
                        oDsResTemp.Tables.Add();
                        oDsResTemp.Tables[0].Columns.Add("ROW_STATUS");
                        oDsResTemp.Tables[0].Columns.Add("LOGIN_NAME");
                        oDsResTemp.Tables[0].Columns.Add("USER_NAME");
                        oDsResTemp.Tables[0].Columns.Add("PARM_ID", typeof(int));
                    }
                    else if (oDsResTemp.Tables.Count > 0)
                    {
                        if (!oDsResTemp.Tables[0].Columns.Contains("ROW_STATUS"))
                            oDsResTemp.Tables[0].Columns.Add("ROW_STATUS");
                        if (!oDsResTemp.Tables[0].Columns.Contains("LOGIN_NAME"))
                            oDsResTemp.Tables[0].Columns.Add("LOGIN_NAME");
                        if (!oDsResTemp.Tables[0].Columns.Contains("USER_NAME"))
                            oDsResTemp.Tables[0].Columns.Add("USER_NAME");
                        if (!oDsResTemp.Tables[0].Columns.Contains("PARM_ID"))
                            oDsResTemp.Tables[0].Columns.Add("PARM_ID", typeof(int));
                    }

                    DataRow[] drSU = null;
                    // Seeds the cache from the saved selection. Quotes are removed from
                    // SELECTED_ID, and both lists are split on commas and paired by position. For
                    // example, "'jd','ak'" with "J D,A K" gives rows (jd, J D) and (ak, A K), each
                    // with ROW_STATUS "O". The value list needs at least as many parts as the ID
                    // list, or the indexing throws.
                    if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
                    {
                        drSU = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select(" PARM_ID=" + iParmID + " and RPT_CAT=" + iRptCat);
                        if (drSU.Length > 0)
                        {
                            if (drSU[0]["SELECTED_ID"].ToString().Length > 0)
                            {
                                string sLN = drSU[0]["SELECTED_ID"].ToString().Replace("'", "");
                                string[] sLnOj = sLN.Split(new char[] { ',' });
                                string sUN = drSU[0]["SELECTED_VALUE"].ToString();
                                string[] sUnOj = sUN.Split(new char[] { ',' });

                                for (int irow = 0; irow < sLnOj.Length; irow++)
                                {
                                    DataRow drSelected = oDsResTemp.Tables[0].NewRow();
                                    drSelected["LOGIN_NAME"] = sLnOj[irow];
                                    drSelected["USER_NAME"] = sUnOj[irow];
                                    drSelected["ROW_STATUS"] = "O";
                                    drSelected["PARM_ID"] = iParmID;
                                    oDsResTemp.Tables[0].Rows.Add(drSelected);
                                }
                            }
                        }
                    }
                }

                // Copies this parameter's cached rows into odsUsers as the preselection the search
                // receives by ref.
                if (oDsResTemp != null && oDsResTemp.Tables.Count > 0 && oDsResTemp.Tables[0].Rows.Count > 0)
                {
                    // When bisSelectAlProj is set, only the first cached row for this parameter is
                    // imported, because the loop breaks after one. Otherwise all matching rows are
                    // merged.
                    if (bisSelectAlProj)
                    {
                        if (oDsResTemp != null && oDsResTemp.Tables.Count > 0 && oDsResTemp.Tables[0].Rows.Count > 0)
                        {
                            odsUsers = oDsResTemp.Clone();
                            DataRow[] drResTemp = oDsResTemp.Tables[0].Select("PARM_ID = " + iParmID);
                            foreach (DataRow dr in drResTemp)
                            {
                                odsUsers.Tables[0].ImportRow(dr);
                                break;
                            }                            
                        }
                    }
                    else
                        odsUsers.Merge(oDsResTemp.Tables[0].Select("PARM_ID = " + iParmID));

                    // Marks the preselected rows as unchanged before they go into the search.
                    odsUsers.AcceptChanges();
                }

                // Category 1 with object 0 needs a project ID, taken from sProjectID or else from
                // the PARM_ID=1 row. It also needs a submission choice containing "Workflow",
                // which SelectSubmission sets. Each missing prerequisite shows an information
                // message and returns; the finally block still runs.
                if (iRptCat == 1 && iObjID == 0)
                {
                    if (sProjectID.ToString() == string.Empty)
                    {
                        DataRow[] drCrit = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("PARM_ID=" + 1 + " and RPT_CAT=" + iRptCat);
                        if (drCrit.Length > 0)
                        {
                            if (!drCrit[0]["SELECTED_ID"].Equals("NULL") && !drCrit[0]["SELECTED_ID"].Equals(string.Empty))
                                sProjectID = drCrit[0]["SELECTED_ID"].ToString();
                        }
                    }
                    if (sProjectID.ToString() == string.Empty)
                    {
                        MessageBox.Show("Select at least one project.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (sSeletedCriteria.Length <= 0 || !sSeletedCriteria.Contains("Workflow"))
                    {
                        MessageBox.Show("Select 'Workflow Details' from submission details.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // A negative return is turned into an exception carrying sErrMsg.
                    if (oCS.Get_SelectUsers(ref odsUsers, iRptCat, iObjID, sProjectID, ref sErrMsg) < 0)
                        throw new Exception(sErrMsg);
                }
                else
                {
                    // All other categories and objects use the search overload without category,
                    // object or project filters.
                    if (oCS.Get_SelectUsers(ref odsUsers, ref  sErrMsg, false, null) < 0)
                        throw new Exception(sErrMsg);
                }

                // Builds three comma lists from the result. sLoginName holds quoted login names,
                // each passed through oTools.CompileSQL. sUserName holds plain user names.
                // sLoginNameSubs holds quoted user names. For example, logins jd and ak give
                // "'jd','ak',".
                if (odsUsers != null && odsUsers.Tables.Count > 0 && odsUsers.Tables[0].Rows.Count > 0)
                {
                    sLoginName = string.Empty;
                    sUserName = string.Empty;
                    string sLoginNameSubs = string.Empty;

                    // Adds PARM_ID when the search result lacks it, so every row can be tagged
                    // with the parameter before it goes into the cache.
                    if (!odsUsers.Tables[0].Columns.Contains("PARM_ID"))
                    {
                        odsUsers.Tables[0].Columns.Add("PARM_ID", typeof(int));
                    }
                    if (bisSelectAlProj)
                    {
                        sLoginName = "'" + oTools.CompileSQL(odsUsers.Tables[0].Rows[0]["LOGIN_NAME"].ToString()) + "',";
                        sUserName = odsUsers.Tables[0].Rows[0]["USER_NAME"].ToString() + ",";
                        sLoginNameSubs = "'" + oTools.CompileSQL(odsUsers.Tables[0].Rows[0]["USER_NAME"].ToString()) + "',";
                        odsUsers.Tables[0].Rows[0]["PARM_ID"] = iParmID; 
                    }
                    else
                    {
                       // Rows whose ROW_STATUS is 'D' are left out of the lists and are not
                       // tagged.
                       foreach (DataRow dr in odsUsers.Tables[0].Select("ROW_STATUS<>'D'"))
                       {
                            sLoginName = sLoginName + "'" + oTools.CompileSQL(dr["LOGIN_NAME"].ToString()) + "',";
                            sUserName = sUserName + dr["USER_NAME"].ToString() + ",";
                            sLoginNameSubs = sLoginNameSubs + "'" + oTools.CompileSQL(dr["USER_NAME"].ToString()) + "',";
                            dr["PARM_ID"] = iParmID;
                        }
                    }

                    odsUsers.AcceptChanges();
                    // Deletes this parameter's rows from the cache and accepts the change, which
                    // removes them, before merging the new result. Rows cached for other
                    // parameters survive.
                    if (oDsResTemp != null && oDsResTemp.Tables.Count > 0 && oDsResTemp.Tables[0].Rows.Count > 0)
                    {
                        DataRow[] drTempRes = oDsResTemp.Tables[0].Select("PARM_ID = " + iParmID);
                        if (drTempRes != null && drTempRes.Length > 0)
                        {
                            foreach (DataRow dr in drTempRes)
                            {
                                dr.Delete();
                            }
                            oDsResTemp.AcceptChanges();
                        }
                        oDsResTemp.Merge(odsUsers);
                    }
                    else
                    {
                        // With an empty or missing cache, the result itself becomes the cache as a
                        // copy, so later changes to odsUsers do not reach it.
                        oDsResTemp = odsUsers.Copy();
                    }
                    oDsResTemp.AcceptChanges();

                    // Drops the trailing comma left by the loop, e.g. "'jd','ak'," becomes
                    // "'jd','ak'".
                    if (!sLoginName.Equals(string.Empty))
                    {
                        sLoginName = sLoginName.Substring(0, sLoginName.Length - 1);
                    }
                    if (!sUserName.Equals(string.Empty))
                    {
                        sUserName = sUserName.Substring(0, sUserName.Length - 1);
                    }
                    if (!sLoginNameSubs.Equals(string.Empty))
                    {
                        sLoginNameSubs = sLoginNameSubs.Substring(0, sLoginNameSubs.Length - 1);
                    }

                    // For category 2, object 1 and parameter 90 only, SELECTED_ID stores the
                    // quoted user names instead of the login names.
                    if (iRptCat == 2 && iObjID == 1 && iParmID == 90)
                    {
                        xtlCriteria.Selection[0]["SELECTED_ID"] = sLoginNameSubs.ToString();
                    }
                    else
                    {
                        xtlCriteria.Selection[0]["SELECTED_ID"] = sLoginName.ToString();
                    }
                    xtlCriteria.Selection[0]["SELECTED_VALUE"] = sUserName.ToString();
                }
                else
                {
                    // With no users returned, sLoginName and sUserName are not reset in this
                    // method, so the node gets the values left by an earlier call. The cache is
                    // dropped.
                    xtlCriteria.Selection[0]["SELECTED_ID"] = sLoginName.ToString();
                    xtlCriteria.Selection[0]["SELECTED_VALUE"] = sUserName.ToString();
                    oDsResTemp = null;
                }

            }
            catch (Exception ex)
            {
                // An exception with an empty message is swallowed with no warning.
                if (ex.Message.Length > 0)
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oCS = null;
                odsUsers = null;
            }
        }
        /// <summary>
        /// Runs the order-type search seeded with the saved type IDs for iParmID. It stores the
        /// chosen IDs and descriptions as comma lists in the current node.
        /// </summary>
        private void SelectProjectType(int iParmID)
        {
            DataSet odsProjType = new DataSet();
            string sErrMsg = string.Empty;

            CommomSearch oCS = new CommomSearch(ref oTools);
            bool bAllowAddNew = true;

            try
            {
                if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
                {
                    DataRow[] drPT = null;
                    // Same saved-value lookup as in SelectSubmission: RPT_RPT_PARAM_DEF only,
                    // matched on PARM_ID, ignoring empty values.
                    drPT = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("ISNULL(SELECTED_ID,'')<>'' AND PARM_ID=" + iParmID);
                    if (drPT.Length > 0)
                    {
                        sProjectTypeID = drPT[0]["SELECTED_ID"].ToString();
                        sProjectTye = drPT[0]["SELECTED_VALUE"].ToString();
                    }
                }

                // sProjectTypeID goes in by ref as the preselection; a negative return becomes an
                // exception with sErrMsg.
                if (oCS.Get_OrderType(ref odsProjType, ref sProjectTypeID, ref sErrMsg, bAllowAddNew) < 0)
                    throw new Exception(sErrMsg);

                // Joins the returned rows in order, e.g. IDs 3 and 5 give "3,5", and the
                // descriptions are joined the same way.
                if (odsProjType != null && odsProjType.Tables.Count > 0 && odsProjType.Tables[0].Rows.Count > 0)
                {
                    sProjectTye = string.Empty;
                    sProjectTypeID = string.Empty;
                    foreach (DataRow dr in odsProjType.Tables[0].Rows)
                    {
                        sProjectTye = sProjectTye + dr["ORDER_TYPE_DESC"].ToString() + ",";
                        sProjectTypeID = sProjectTypeID + dr["ORDER_TYPE_ID"].ToString() + ",";

                    }

                    if (!sProjectTye.Equals(string.Empty))
                    {
                        sProjectTye = sProjectTye.Substring(0, sProjectTye.Length - 1);
                    }
                    if (!sProjectTypeID.Equals(string.Empty))
                    {
                        sProjectTypeID = sProjectTypeID.Substring(0, sProjectTypeID.Length - 1);
                    }

                    xtlCriteria.Selection[0]["SELECTED_ID"] = sProjectTypeID.ToString();
                    xtlCriteria.Selection[0]["SELECTED_VALUE"] = sProjectTye.ToString();
                }
                else if (odsProjType != null && odsProjType.Tables.Count > 0 && odsProjType.Tables[0].Rows.Count == 0)
                {
                    // An empty result table clears both fields and the node. If the search returns
                    // no table at all, neither branch runs and the node keeps its value.
                    sProjectTypeID = string.Empty;
                    sProjectTye = string.Empty;

                    xtlCriteria.Selection[0]["SELECTED_ID"] = string.Empty;
                    xtlCriteria.Selection[0]["SELECTED_VALUE"] = string.Empty;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally { }
        }
        /// <summary>
        /// Runs the order (project) search for iParmID and stores the chosen IDs and numbers in the
        /// current node. For category 4, object 1, it also copies aging days into the PARM_ID=125
        /// row. Whenever a project is set, it calls WFStages. Exceptions are shown and logged.
        /// </summary>
        private void SelectProject(int iParmID)
        {
            DataSet odsPro = new DataSet();
            string sErrMsg = string.Empty;
            DataRow[] drCS = null;
            DataRow[] drArCo = null;

            CommomSearch oCS = new CommomSearch(ref oTools);
            bool bAllowAddNew = true;
            bool bAdhoc = false;
            try
            {
                int iRptCat = -1;
                int iObjID = -1;
                if (cboRptCat.SelectedIndex == -1) return;

                int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);

                if (cboRptType.SelectedIndex != -1)
                {
                    int.TryParse(cboRptType.SelectedValue.ToString(), out iObjID);
                }

                string sTable = string.Empty;
                string sWhere = string.Empty;

                if (iRptCat == 6)
                {
                    sTable = "RPT_SP_PARAM_DEF";
                    if (cboRptType.SelectedIndex != -1)
                        sWhere = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                }
                else
                    sTable = "RPT_RPT_PARAM_DEF";

                // Compares the combo positions, not their values: only the fifth category entry
                // with the first type entry turns off adding new orders.
                if (cboRptCat.SelectedIndex == 4 && cboRptType.SelectedIndex == 0)
                {
                    bAllowAddNew = false;
                }

                // Expects a matching row; with none, drCS[0] throws and the catch shows and logs
                // the error.
                drCS = oDsDetails.Tables[sTable].Select("PARM_ID=" + iParmID + " and RPT_CAT=" + iRptCat + sWhere);
                sProjectID = drCS[0]["SELECTED_ID"].ToString();
                sProjectNo = drCS[0]["SELECTED_VALUE"].ToString();                

                // bisSelectAlProj here is the form field passed by ref. SelectUsers declares a
                // local of the same name, so the value set here does not reach it.
                if (oCS.Get_Order(ref odsPro, ref sProjectID, ref bisSelectAlProj, ref sErrMsg, bAllowAddNew, bAdhoc) < 0)
                {
                    throw new Exception(sErrMsg);
                }

                if (odsPro != null && odsPro.Tables.Count > 0 && odsPro.Tables[0].Rows.Count > 0)
                {
                    sProjectNo = string.Empty;
                    sProjectID = string.Empty;
                    foreach (DataRow dr in odsPro.Tables[0].Rows)
                    {
                        sProjectNo = sProjectNo + dr["ORDER_NO"].ToString() + ",";
                        sProjectID = sProjectID + dr["ORDER_ID"].ToString() + ",";
                    }

                    if (!sProjectNo.Equals(string.Empty))
                    {
                        sProjectNo = sProjectNo.Substring(0, sProjectNo.Length - 1);
                    }
                    if (!sProjectID.Equals(string.Empty))
                    {
                        sProjectID = sProjectID.Substring(0, sProjectID.Length - 1);
                    }

                    // Category 4 with object 1 also loads AGING_DAYS for the chosen orders.
                    if (iRptCat == 4 && iObjID == 1)
                    {
                        DataSet odsAging = new DataSet();
                        string[] saQuery = new string[1];
                        // Keeps only trimmed entries that parse as long, so the IN list holds
                        // nothing but numbers, e.g. "12, 7,x" becomes "12,7".
                        string sSafeProjectIDs = string.Join(",", sProjectID.Split(',').Select(x => x.Trim()).Where(x => { long lID; return long.TryParse(x, out lID); }).ToArray());
                        saQuery[0] = "*,SELECT AGING_DAYS FROM ORDER_MASTER WHERE ORDER_ID IN (" + sSafeProjectIDs + ")";
                        // The query is skipped when no numeric ID is left, so it never runs with
                        // an empty IN list.
                        if (sSafeProjectIDs.Length > 0 && oTools.GetData(oTools.Native, saQuery, ref odsAging, ref sErrMsg) > 0)
                        {
                            if (odsAging != null && odsAging.Tables.Count > 0 && odsAging.Tables[0].Rows.Count > 0)
                            {
                                DataRow[] drAging = oDsDetails.Tables[sTable].Select("PARM_ID=" + 125 + " and RPT_CAT=" + iRptCat + sWhere);
                                if (drAging != null && drAging.Length > 0)
                                {
                                    // Only the first returned row is used, and its non-empty
                                    // AGING_DAYS is written to both columns of the PARM_ID=125
                                    // row.
                                    if (odsAging.Tables[0].Rows[0]["AGING_DAYS"].ToString().Length > 0)
                                    {
                                        drAging[0]["SELECTED_VALUE"] = odsAging.Tables[0].Rows[0]["AGING_DAYS"].ToString();
                                        drAging[0]["SELECTED_ID"] = odsAging.Tables[0].Rows[0]["AGING_DAYS"].ToString();
                                    }
                                }
                            }
                        }
                    }

                    xtlCriteria.Selection[0]["SELECTED_ID"] = sProjectID.ToString();
                    xtlCriteria.Selection[0]["SELECTED_VALUE"] = sProjectNo.ToString();
                }
                else
                {
                    // With an empty result, the fields are cleared only when
                    // oCS.bIsProjectSelected is true. Otherwise the node gets the values loaded
                    // from the saved row.
                    if (oCS.bIsProjectSelected)
                    {
                        sProjectID = string.Empty;
                        sProjectNo = string.Empty;
                    }

                    xtlCriteria.Selection[0]["SELECTED_ID"] = sProjectID.ToString();
                    xtlCriteria.Selection[0]["SELECTED_VALUE"] = sProjectNo.ToString();
                }

                // WFStages must return exactly 1 for any non-empty project list; any other value
                // raises sErrMsg as an exception.
                if (sProjectID.Length > 0)
                {                   
                    if (!(WFStages(sProjectID, ref sErrMsg) == 1))
                    {
                        throw new Exception(sErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, this.Name, "Custom Reports"); }
                catch { }
            }
            finally
            {
                drArCo = null;
                drCS = null;
            }
        }
        /// <summary>
        /// Runs the document selection from cCustomReports and stores the chosen IDs and numbers in
        /// the current node only when that call returns 1. Exceptions are shown and logged.
        /// </summary>
        private void SelectDocuments(int iParmID)
        {
            DataSet odsPro = new DataSet();
            string sErrMsg = string.Empty;

            bool bIncludeTskInf = false;
            Reports.CustomReports.cCustomReports oDoc = new CustomReports.cCustomReports(ref oTools);
            try
            {
                // sIdocIds and sDocNo are form fields passed by ref, so they keep whatever the
                // call leaves in them even when the node is not updated.
                if (oDoc.SelectDocumetns(ref sIdocIds, ref sDocNo, bIncludeTskInf, ref sErrMsg) == 1)
                {
                    xtlCriteria.Selection[0]["SELECTED_ID"] = sIdocIds.ToString();
                    xtlCriteria.Selection[0]["SELECTED_VALUE"] = sDocNo.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, this.Name, "Custom Reports"); }
                catch { }
            }
            finally
            {
                odsPro = null;
                oDoc = null;
            }
        }

        #endregion
    }
}

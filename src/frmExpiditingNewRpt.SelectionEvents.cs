/*
 * Handles the selection and toolbar events of a report criteria form, mostly by updating in-memory
 * data sets that back DevExpress tree lists. When a node is checked in the document or task
 * genealogy tree, the handler flips that node's ICHK flag. It then pushes the new value down the
 * PARENT_GENO_KEY hierarchy one generation at a time, using a recursive filter on the level's data
 * set, and rebinds the tree to the updated view. The save handler records the state of every
 * filter control in a one-row table, bundles it with copies of the current selection tables, and
 * writes the bundle as XML with schema to a cache file whose path goes to a template dialog. The
 * open handler runs the same dialog in open mode, keeps the mapping id it hands back and calls
 * FillViews. Most handlers pass exceptions to oTools.ErrorLog, and they wrap that call too, so a
 * failure while logging is swallowed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;
using WSecurity;
using System.Data.OleDb;
using System.Globalization;
using Shared;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace Reports
{
    public partial class frmExpiditingNewRpt : System.Windows.Forms.Form
    {
        #region Methods
        /// <summary>
        /// Passes the area check box and the area tree list by reference to setCheckForTreeList.
        /// Any exception is logged under this handler's name instead of reaching the user.
        /// </summary>
        private void chkSelectArea_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                setCheckForTreeList(ref chkSelectArea, ref xtlAreaCode);
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "chkSelectArea_CheckedChanged", Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Calls FillTreeList with both flags false and the string "repChk". The flags and the
        /// string are locals, so any values FillTreeList writes back through its ref parameters are
        /// dropped when this handler returns.
        /// </summary>
        private void repChkProject_CheckStateChanged_1(object sender, System.EventArgs e)
        {
            try
            {

                bool bCntRelease = false;
                bool bCntDelayed = false;
                string sChkProject = "repChk";
                FillTreeList(ref bCntRelease, ref bCntDelayed, ref sChkProject);
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repChkProject_CheckStateChanged_1", Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Clicking the document level tree calls SelectEditor with bTaskLvls false. The returned
        /// code and caption are not used here, and exceptions are swallowed without being logged.
        /// </summary>
        private void xtlDocLevel_Click(object sender, System.EventArgs e)
        {
            int iRet = 0;
            string sCaption = string.Empty;
            bool bTaskLvls = false;
            try
            {
                iRet = SelectEditor(ref sCaption, ref bTaskLvls);
            }
            catch { }
        }

        /// <summary>
        /// Makes the same SelectEditor call as the click handler, so the editor is chosen again
        /// whenever the focused document level node changes, not only on a mouse click.
        /// </summary>
        private void xtlDocLevel_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            int iRet = 0;
            string sCaption = string.Empty;
            bool bTaskLvls = false;
            try
            {
                iRet = SelectEditor(ref sCaption, ref bTaskLvls);
            }
            catch { }
        }

        /// <summary>
        /// Task level counterpart of xtlDocLevel_Click. The only difference is that bTaskLvls is
        /// true when SelectEditor receives it by reference.
        /// </summary>
        private void xtlLevels_Click_1(object sender, System.EventArgs e)
        {
            int iRet = 0;
            string sCaption = string.Empty;
            bool bTaskLvls = true;
            try
            {
                iRet = SelectEditor(ref sCaption, ref bTaskLvls);
            }
            catch { }
        }

        /// <summary>
        /// Calls SelectEditor for the task levels on every focus change, matching
        /// xtlLevels_Click_1; errors are swallowed silently.
        /// </summary>
        private void xtlLevels_FocusedNodeChanged_1(object sender, FocusedNodeChangedEventArgs e)
        {
            int iRet = 0;
            string sCaption = string.Empty;
            bool bTaskLvls = true;
            try
            {
                iRet = SelectEditor(ref sCaption, ref bTaskLvls);
            }
            catch { }
        }

        /// <summary>
        /// To check the ICHK column in the tree list when clicked on CheckBox.
        /// If Check on a particular node (parent) it will check all the childs upto the last child.
        /// If Uncheck on a particular node (parent) it will uncheck all the childs upto the last child.
        /// If Check on the root node it will check all the nodes.
        /// If Uncheck on the root node it will uncheck all the nodes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repICHK_CheckStateChanged(object sender, System.EventArgs e)
        {
            // Works on the first selected node of xtlDocGenology and on oDsDocLevels, the data set
            // the tree is bound to. iRowCount receives the node's LEVEL_NUMBER; -1 marks the root,
            // whose new state is written to every row, while any other node sends its GENO_KEY to
            // SelectAllChild so that only its descendants change.
            int? iRowCount = null;
            int? iSelectedGenoKey = null;
            string sGenoKey = string.Empty;
            string s = string.Empty;
            bool bSelect = true;
            try
            {
                // With an empty selection the toggle is skipped, but the reads of Selection[0]
                // below then throw. The exception is logged and no row changes.
                if (xtlDocGenology.Selection.Count > 0)
                {
                    // The handler flips ICHK itself instead of reading the editor's state: 0
                    // becomes 1, and any other value becomes 0. EndCurrentEdit commits the new
                    // value to the bound row, so the test below and the cascade both see it.
                    xtlDocGenology.Selection[0]["ICHK"] = Convert.ToInt32(xtlDocGenology.Selection[0]["ICHK"]) == 0 ? 1 : 0;
                    xtlDocGenology.EndCurrentEdit();
                }
                // Branches on the value just written. 1 means the node is now checked and the
                // cascade writes 1; otherwise it writes 0.
                if (Convert.ToInt32(xtlDocGenology.Selection[0]["ICHK"].ToString()) == 1)
                {
                    iRowCount = Convert.ToInt32(xtlDocGenology.Selection[0]["LEVEL_NUMBER"].ToString());
                    // After Convert.ToInt32, HasValue is true, so the level alone decides the
                    // branch. Level -1 sets every row of the table instead of walking the
                    // hierarchy.
                    if (iRowCount.GetValueOrDefault() == -1 && iRowCount.HasValue)
                    {
                        foreach (DataRow dr in oDsDocLevels.Tables[0].Rows)
                        {
                            dr["ICHK"] = 1;
                            oDsDocLevels.AcceptChanges();
                        }
                    }
                    else
                    {
                        // The key goes through int and back to text so that SelectAllChild
                        // receives a plain number for its IN filter; GENO_KEY 12 becomes "12".
                        iSelectedGenoKey = Convert.ToInt32(xtlDocGenology.Selection[0]["GENO_KEY"].ToString());
                        if (iSelectedGenoKey.HasValue)
                        {
                            sGenoKey = iSelectedGenoKey.ToString();
                            SelectAllChild(ref sGenoKey, ref oDsDocLevels, ref bSelect, ref s);
                        }
                        // Marks the rows changed by the cascade as unchanged before the tree is
                        // rebound.
                        oDsDocLevels.AcceptChanges();
                    }
                }
                else
                {
                    // In the unchecked branch the root case clears every row. Unlike the checked
                    // branch, it then also falls through to the descendant cascade below.
                    iRowCount = Convert.ToInt32(xtlDocGenology.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (iRowCount.GetValueOrDefault() == -1 && iRowCount.HasValue)
                    {
                        foreach (DataRow dr in oDsDocLevels.Tables[0].Rows)
                        {
                            dr["ICHK"] = 0;
                            oDsDocLevels.AcceptChanges();
                        }
                    }
                    iSelectedGenoKey = Convert.ToInt32(xtlDocGenology.Selection[0]["GENO_KEY"].ToString());
                    if (iSelectedGenoKey.HasValue)
                    {
                        sGenoKey = iSelectedGenoKey.ToString();
                        // bSelect false makes SelectAllChild write 0 into the ICHK of every
                        // descendant it reaches.
                        bSelect = false;
                        SelectAllChild(ref sGenoKey, ref oDsDocLevels, ref bSelect, ref s);
                    }
                    oDsDocLevels.AcceptChanges();
                }
                oDsDocLevels.AcceptChanges();
                // Setting the key field, parent field and data source again rebinds the tree to
                // the default view of oDsDocLevels, so the cascaded ICHK values appear on every
                // node.
                xtlDocGenology.KeyFieldName = "GENO_KEy";
                xtlDocGenology.ParentFieldName = "PARENT_GENO_KEy";
                xtlDocGenology.DataSource = oDsDocLevels.Tables[0].DefaultView;
            }
            catch (Exception Ex)
            {
                try
                {
                    // This handler logs with an empty method name argument, so its entries carry
                    // only the form name and the "Reports" module.
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", Name, "Reports");
                }
                catch
                {
                }
            }
            finally { }
        }

        /// <summary>
        /// To Selecting all the childs of any selected node alone..
        /// </summary>
        /// <param name="sDocGeno"></param>
        /// <param name="oDsDocLevels"></param>
        /// <param name="rsErr"></param>
        /// <param name="bSelect"></param>
        /// <returns></returns>
        private int SelectAllChild(ref string sDocGeno, ref DataSet oDsDocLevels, ref bool bSelect, ref string rsErr)
        {
            // Walks the hierarchy one generation per call. sDocGeno holds a comma-separated list
            // of parent keys. Every row whose PARENT_GENO_KEY is in that list gets ICHK from
            // bSelect, and the keys of those rows become the parent list for the next call. The
            // walk stops at a generation with no children; the method returns 1 when done, or -1
            // after logging an exception.
            string sSql = string.Empty;
            string sChildGenoKey = string.Empty;

            try
            {
                // DataTable.Select with an IN expression matches all listed parents in one pass.
                // On the first call, "PARENT_GENO_KEY IN (12 )" returns every direct child of node
                // 12.
                DataRow[] drChild = oDsDocLevels.Tables[0].Select("PARENT_GENO_KEY IN (" + sDocGeno + " )");
                if (drChild.Length != 0)
                {
                    foreach (DataRow dr in drChild)
                    {
                        if (bSelect)
                        {
                            // 1 checks the child; the else branch writes 0 to uncheck it.
                            dr["ICHK"] = 1;
                        }
                        else
                        {
                            dr["ICHK"] = 0;
                        }
                        oDsDocLevels.AcceptChanges();
                        // Each child's key and a trailing comma pass through oTools.CompileSQL and
                        // are appended to the next generation's list. If node 12 has children 20
                        // and 21, the next filter is built from the pieces for "20," and "21,".
                        sSql += oTools.CompileSQL(dr["GENO_KEY"].ToString() + ",");
                    }
                    oDsDocLevels.AcceptChanges();
                    // Removing the last comma keeps the IN list well formed, and the empty check
                    // means no call is made with an empty list.
                    sSql = sSql.TrimEnd(',');
                    if (sSql != string.Empty)
                    {
                        // The whole generation goes into one recursive call. The recursion is
                        // therefore as deep as the subtree below the starting node, not as deep as
                        // its number of nodes.
                        SelectAllChild(ref sSql, ref oDsDocLevels, ref bSelect, ref sChildGenoKey);
                    }
                }
                return 1;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", Name, "Reports");
                }
                catch
                {
                }
                return -1;
            }
            finally { }
        }

        /// <summary>
        /// To check the ICHK column in the tree list when clicked on CheckBox.
        /// If Check on a particular node (parent) it will check all the childs upto the last child.
        /// If Uncheck on a particular node (parent) it will uncheck all the childs upto the last child.
        /// If Check on the root node it will check all the nodes.
        /// If Uncheck on the root node it will uncheck all the nodes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repTICHK_CheckStateChanged(object sender, System.EventArgs e)
        {
            // Same toggle and cascade as repICHK_CheckStateChanged, but on xtlTaskGenology and
            // oDsTaskLevels. The checked branch cascades through SelectAllChildTSK and the
            // unchecked branch through SelectAllChild; both run the same PARENT_GENO_KEY filter on
            // the task table.
            int? iRowCount = null;
            int? iSelectedGenoKey = null;
            string sGenoKey = string.Empty;
            string s = string.Empty;
            bool bSelect = true;
            try
            {
                // With no selected node the toggle is skipped. The Selection[0] reads below then
                // throw, and the exception is logged without any change.
                if (xtlTaskGenology.Selection.Count > 0)
                {
                    // Flips the first selected task node's ICHK (0 to 1, anything else to 0).
                    // EndCurrentEdit commits it, so the branch below tests the new value.
                    xtlTaskGenology.Selection[0]["ICHK"] = Convert.ToInt32(xtlTaskGenology.Selection[0]["ICHK"]) == 0 ? 1 : 0;
                    xtlTaskGenology.EndCurrentEdit();
                }
                if (Convert.ToInt32(xtlTaskGenology.Selection[0]["ICHK"].ToString()) == 1)
                {
                    // LEVEL_NUMBER -1 marks the task tree's root, whose change is applied to every
                    // row of oDsTaskLevels.
                    iRowCount = Convert.ToInt32(xtlTaskGenology.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (iRowCount.GetValueOrDefault() == -1 && iRowCount.HasValue)
                    {
                        foreach (DataRow dr in oDsTaskLevels.Tables[0].Rows)
                        {
                            dr["ICHK"] = 1;
                            oDsTaskLevels.AcceptChanges();
                        }
                    }
                    else
                    {
                        // Converts the selected node's key to plain numeric text, which is the
                        // starting parent list for the cascade.
                        iSelectedGenoKey = Convert.ToInt32(xtlTaskGenology.Selection[0]["GENO_KEY"].ToString());
                        if (iSelectedGenoKey.HasValue)
                        {
                            sGenoKey = iSelectedGenoKey.ToString();
                            SelectAllChildTSK(ref sGenoKey, ref oDsTaskLevels, ref bSelect, ref s);
                        }
                        oDsTaskLevels.AcceptChanges();
                    }
                }
                else
                {
                    // Unchecking the root clears all rows here, then still runs the descendant
                    // cascade below.
                    iRowCount = Convert.ToInt32(xtlTaskGenology.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (iRowCount.GetValueOrDefault() == -1 && iRowCount.HasValue)
                    {
                        foreach (DataRow dr in oDsTaskLevels.Tables[0].Rows)
                        {
                            dr["ICHK"] = 0;
                            oDsTaskLevels.AcceptChanges();
                        }
                    }
                    iSelectedGenoKey = Convert.ToInt32(xtlTaskGenology.Selection[0]["GENO_KEY"].ToString());
                    if (iSelectedGenoKey.HasValue)
                    {
                        sGenoKey = iSelectedGenoKey.ToString();
                        // bSelect false makes the cascade write 0 into each descendant task node.
                        bSelect = false;
                        SelectAllChild(ref sGenoKey, ref oDsTaskLevels, ref bSelect, ref s);
                    }
                    oDsTaskLevels.AcceptChanges();
                }
                oDsTaskLevels.AcceptChanges();
                // Rebinding the tree to the task table's default view shows the updated check
                // states.
                xtlTaskGenology.KeyFieldName = "GENO_KEy";
                xtlTaskGenology.ParentFieldName = "PARENT_GENO_KEy";
                xtlTaskGenology.DataSource = oDsTaskLevels.Tables[0].DefaultView;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", Name, "Reports");
                }
                catch
                {
                }
            }
            finally { }
        }

        /// <summary>
        /// Creates a fresh oDsView and shows the template dialog in "Open" mode with an empty path.
        /// The dialog receives oDsView and iMappingFileID by reference. After it closes, its
        /// iMappingId is copied into iMappingFileID before FillViews runs.
        /// </summary>
        private void tsbOPen_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string sAction = "Open";
            string sPath = "";
            try
            {
                oDsView = new DataSet();
                oSaveTmpltView = new CustomReports.frmSaveTemplateView(sAction, ref oTools, sPath, ref oDsView, ref iMappingFileID,0);
                oSaveTmpltView.ShowDialog();
                iMappingFileID = oSaveTmpltView.iMappingId;
                FillViews();
                // The cursor is set back here on success and in the catch block on failure, since
                // the finally block only disposes the dialog.
                this.Cursor = Cursors.Arrow;
            }
            catch (Exception Ecp)
            {
                this.Cursor = Cursors.Arrow;
                try
                {
                    oTools.ErrorLog(Ecp.ToString(), Ecp.Message, "tsbOPen_Click", Name, "Reports");
                }
                catch
                {
                }
            }
            finally
            {
                // The dialog is disposed whether or not opening succeeded, after its mapping id
                // has been read.
                if (oSaveTmpltView != null)
                    oSaveTmpltView.Dispose();

            }
        }

        /// <summary>
        /// Records the whole criteria state as a saved view. A one-row Extra table holds a 1 or 0
        /// flag for each filter control plus text values for checked date pickers. It is bundled
        /// with copies of the selection tables, written as XML and handed to the template dialog in
        /// "Save" mode.
        /// </summary>
        private void tsbViews_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string sAction = "Save";
            string sPath = "";
            DataSet oDsSaveView = new DataSet();
            DataSet oDsExtra = new DataSet();
            // The extra table starts empty. Columns added by name alone are string columns, so the
            // 1/0 flags and the dates below are stored as text.
            oDsExtra.Tables.Add();
            try
            {
                // Date pickers get a flag column and a _Value column; the other controls get only
                // a flag. _Value is filled only when its picker is checked, so an unchecked picker
                // leaves it null.
                oDsExtra.Tables[0].Columns.Add("StartDate");
                oDsExtra.Tables[0].Columns.Add("StartDate_Value");
                oDsExtra.Tables[0].Columns.Add("EndDate");
                oDsExtra.Tables[0].Columns.Add("EndDate_Value");
                oDsExtra.Tables[0].Columns.Add("ReleasedFrm");
                oDsExtra.Tables[0].Columns.Add("ReleasedFrm_Value");
                oDsExtra.Tables[0].Columns.Add("ReleasedTo");
                oDsExtra.Tables[0].Columns.Add("ReleasedTo_Value");
                oDsExtra.Tables[0].Columns.Add("ReceivedFrm");
                oDsExtra.Tables[0].Columns.Add("ReceivedFrm_Value");
                oDsExtra.Tables[0].Columns.Add("ReceivedTo");
                oDsExtra.Tables[0].Columns.Add("ReceivedTo_Value");
                oDsExtra.Tables[0].Columns.Add("DocPendSub");
                oDsExtra.Tables[0].Columns.Add("DocPendApprv");
                oDsExtra.Tables[0].Columns.Add("DocPendResub");
                oDsExtra.Tables[0].Columns.Add("DocnotSubtted");
                oDsExtra.Tables[0].Columns.Add("Delayed");
                oDsExtra.Tables[0].Columns.Add("AgeingFrom");
                oDsExtra.Tables[0].Columns.Add("AgeingFrom_Value");
                oDsExtra.Tables[0].Columns.Add("AgeingTo");
                oDsExtra.Tables[0].Columns.Add("AgeingTo_Value");
                oDsExtra.Tables[0].Columns.Add("ShowOldRev");
                oDsExtra.Tables[0].Columns.Add("chkSelectARC");
                oDsExtra.Tables[0].Columns.Add("chkSelectASC");
                oDsExtra.Tables[0].Columns.Add("chkSelectProjects");
                oDsExtra.Tables[0].Columns.Add("chkSelectSystem");
                oDsExtra.Tables[0].Columns.Add("chkSelectArea");
                oDsExtra.Tables[0].Columns.Add("chkSelectDept");
                oDsExtra.Tables[0].Columns.Add("chkSelectDocStatus");
                oDsExtra.Tables[0].Columns.Add("checkBox1");
                oDsExtra.Tables[0].Columns.Add("chkSelectOrgin");
                oDsExtra.Tables[0].Columns.Add("rptDocTask");
                oDsExtra.Tables[0].Columns.Add("rptNonDocTask");
                oDsExtra.Tables[0].Columns.Add("rptBothDocNonDocTask");
                oDsExtra.Tables[0].Columns.Add("rptLinkedDoc");
                oDsExtra.Tables[0].Columns.Add("rptReffDoc");
                oDsExtra.Tables[0].Columns.Add("rptLRBoth");
                oDsExtra.Tables[0].Columns.Add("chkCustomProperty");
                oDsExtra.Tables[0].Columns.Add("chkWorkFlowdet");
                oDsExtra.Tables[0].Columns.Add("chkShowAllRev");
                oDsExtra.AcceptChanges();
                // Exactly one row holds the form state, and every assignment below writes to
                // Rows[0].
                DataRow dr = oDsExtra.Tables[0].NewRow();
                oDsExtra.Tables[0].Rows.Add(dr);

                #region "SetValue"
                // Dates are formatted with the en-US culture as a two-digit day, three-letter
                // English month and four-digit year separated by slashes, so the text does not
                // depend on the user's regional settings.
                if (dtpSchStartDate.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["StartDate"] = 1;
                    oDsExtra.Tables[0].Rows[0]["StartDate_Value"] = dtpSchStartDate.Value.ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["StartDate"] = 0;
                }
                if (dtpSchEndDate.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["EndDate"] = 1;
                    oDsExtra.Tables[0].Rows[0]["EndDate_Value"] = dtpSchEndDate.Value.ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["EndDate"] = 0;
                }
                if (dtpReleasedOnFrm.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["ReleasedFrm"] = 1;
                    oDsExtra.Tables[0].Rows[0]["ReleasedFrm_Value"] = dtpReleasedOnFrm.Value.ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["ReleasedFrm"] = 0;
                }
                if (dtpReleasedTo.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["ReleasedTo"] = 1;
                    oDsExtra.Tables[0].Rows[0]["ReleasedTo_Value"] = dtpReleasedTo.Value.ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["ReleasedTo"] = 0;
                }
                if (dtpReceiveBackFrmDate.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["ReceivedFrm"] = 1;
                    oDsExtra.Tables[0].Rows[0]["ReceivedFrm_Value"] = dtpReceiveBackFrmDate.Value.ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["ReceivedFrm"] = 0;
                }
                if (dtpReceivedTo.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["ReceivedTo"] = 1;
                    oDsExtra.Tables[0].Rows[0]["ReceivedTo_Value"] = dtpReceivedTo.Value.ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["ReceivedTo"] = 0;
                }
                // From here some column names differ from the control names: chkCustomerSch is
                // stored as DocPendSub and chkDocNDBS as DocnotSubtted. The saved file carries
                // only the column names.
                if (chkCustomerSch.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["DocPendSub"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["DocPendSub"] = 0;
                }
                if (chkPendCustApp.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["DocPendApprv"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["DocPendApprv"] = 0;
                }
                if (chkDocPendingForReSub.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["DocPendResub"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["DocPendResub"] = 0;
                }
                if (chkDocNDBS.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["DocnotSubtted"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["DocnotSubtted"] = 0;
                }
                if (chkIsDelayed.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["Delayed"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["Delayed"] = 0;
                }
                // The ageing pickers follow the same pattern as the other dates: a flag, plus a
                // formatted value only when checked.
                if (dtpAgeingFrom.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["AgeingFrom"] = 1;
                    oDsExtra.Tables[0].Rows[0]["AgeingFrom_Value"] = dtpAgeingFrom.Value.ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["AgeingFrom"] = 0;
                }
                if (dtpAgeingToDate.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["AgeingTo"] = 1;
                    oDsExtra.Tables[0].Rows[0]["AgeingTo_Value"] = dtpAgeingToDate.Value.ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["AgeingTo"] = 0;
                }
                if (chkShowOldRevision.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["ShowOldRev"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["ShowOldRev"] = 0;
                }
                // The selection check boxes are stored under their own control names, which lets
                // each saved flag be matched to its control by name.
                if (chkSelectARC.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectARC"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectARC"] = 0;
                }
                if (chkSelectASC.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectASC"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectASC"] = 0;
                }
                if (chkSelectProjects.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectProjects"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectProjects"] = 0;
                }
                if (chkSelectSystem.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectSystem"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectSystem"] = 0;
                }
                if (chkSelectArea.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectArea"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectArea"] = 0;
                }
                if (chkSelectDept.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectDept"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectDept"] = 0;
                }
                if (chkSelectDocStatus.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectDocStatus"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectDocStatus"] = 0;
                }
                if (checkBox1.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["checkBox1"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["checkBox1"] = 0;
                }
                if (chkSelectOrgin.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectOrgin"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkSelectOrgin"] = 0;
                }
                // The report type and linked or referenced document choices are stored as separate
                // flags, one per control.
                if (rptDocTask.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["rptDocTask"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["rptDocTask"] = 0;
                }
                if (rptNonDocTask.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["rptNonDocTask"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["rptNonDocTask"] = 0;
                }
                if (rptBothDocNonDocTask.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["rptBothDocNonDocTask"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["rptBothDocNonDocTask"] = 0;
                }
                if (rptLinkedDoc.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["rptLinkedDoc"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["rptLinkedDoc"] = 0;
                }
                if (rptReffDoc.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["rptReffDoc"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["rptReffDoc"] = 0;
                }
                if (rptLRBoth.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["rptLRBoth"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["rptLRBoth"] = 0;
                }
                if (chkCustomProperty.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkCustomProperty"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkCustomProperty"] = 0;
                }
                // chkWFDetails is stored under the column name chkWorkFlowdet.
                if (chkWFDetails.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkWorkFlowdet"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkWorkFlowdet"] = 0;
                }
                if (chkShowAllRev.Checked)
                {
                    oDsExtra.Tables[0].Rows[0]["chkShowAllRev"] = 1;
                }
                else
                {
                    oDsExtra.Tables[0].Rows[0]["chkShowAllRev"] = 0;
                }
                oDsExtra.AcceptChanges(); 
                #endregion

                // Constraints are turned off so that tables copied from several unrelated data
                // sets can be merged and accepted without key or relation checks failing.
                oDsSaveView.EnforceConstraints = false;
                System.Data.DataTable dt = new System.Data.DataTable("Project");
                oDsSaveView.Tables.Add(dt);
                // Merging into a new, empty, named table copies both the columns and the rows of
                // the source. Each selection is thus saved under a fixed name such as "Project" or
                // "DocLevels". These six sources must each have a first table, or the merge throws
                // and the error is shown.
                oDsSaveView.Tables["Project"].Merge(oDsProject.Tables[0]);
                oDsSaveView.AcceptChanges();

                System.Data.DataTable dt1 = new System.Data.DataTable("ASC");
                oDsSaveView.Tables.Add(dt1);
                oDsSaveView.Tables["ASC"].Merge(oDsASC.Tables[0]);
                oDsSaveView.AcceptChanges();

                System.Data.DataTable dt2 = new System.Data.DataTable("ARC");
                oDsSaveView.Tables.Add(dt2);
                oDsSaveView.Tables["ARC"].Merge(oDsARC.Tables[0]);
                oDsSaveView.AcceptChanges();

                System.Data.DataTable dt3 = new System.Data.DataTable("TaskLevels");
                oDsSaveView.Tables.Add(dt3);
                oDsSaveView.Tables["TaskLevels"].Merge(oDsTaskLevels.Tables[0]);
                oDsSaveView.AcceptChanges();

                System.Data.DataTable dt4 = new System.Data.DataTable("DocLevels");
                oDsSaveView.Tables.Add(dt4);
                oDsSaveView.Tables["DocLevels"].Merge(oDsDocLevels.Tables[0]);
                oDsSaveView.AcceptChanges();

                System.Data.DataTable dt5 = new System.Data.DataTable("origin");
                oDsSaveView.Tables.Add(dt5);
                oDsSaveView.Tables["origin"].Merge(oDsorigin.Tables[0]);
                oDsSaveView.AcceptChanges();

                // System, Area, the plan template (saved as "Intrim") and TaskStatus are added
                // only when they hold rows, so a saved view may lack any of these tables.
                if (oDsSystem != null && oDsSystem.Tables.Count > 0 && oDsSystem.Tables[0].Rows.Count > 0)
                {
                    System.Data.DataTable dt6 = new System.Data.DataTable("System");
                    oDsSaveView.Tables.Add(dt6);
                    oDsSaveView.Tables["System"].Merge(oDsSystem.Tables[0]);
                    oDsSaveView.AcceptChanges();
                }
                if (oDsArea != null && oDsArea.Tables.Count > 0 && oDsArea.Tables[0].Rows.Count > 0)
                {
                    System.Data.DataTable dt7 = new System.Data.DataTable("Area");
                    oDsSaveView.Tables.Add(dt7);
                    oDsSaveView.Tables["Area"].Merge(oDsArea.Tables[0]);
                    oDsSaveView.AcceptChanges();
                }
                if (oDsPlanTemplate != null && oDsPlanTemplate.Tables.Count > 0 && oDsPlanTemplate.Tables[0].Rows.Count > 0)
                {
                    System.Data.DataTable dt8 = new System.Data.DataTable("Intrim");
                    oDsSaveView.Tables.Add(dt8);
                    oDsSaveView.Tables["Intrim"].Merge(oDsPlanTemplate.Tables[0]);
                    oDsSaveView.AcceptChanges();
                }

                // The Extra table holding the control flags is always included.
                System.Data.DataTable dt9 = new System.Data.DataTable("Extra");
                oDsSaveView.Tables.Add(dt9);
                oDsSaveView.Tables["Extra"].Merge(oDsExtra.Tables[0]);
                oDsSaveView.AcceptChanges();

                if (oDsTaskStatus != null && oDsTaskStatus.Tables.Count > 0 && oDsTaskStatus.Tables[0].Rows.Count > 0)
                {
                    System.Data.DataTable dt10 = new System.Data.DataTable("TaskStatus");
                    oDsSaveView.Tables.Add(dt10);
                    oDsSaveView.Tables["TaskStatus"].Merge(oDsTaskStatus.Tables[0]);
                    oDsSaveView.AcceptChanges();
                }

                // WriteSchema stores the table structure and column types with the data, so the
                // file can be read back into a DataSet with the same tables. The file sits under
                // the user's local application data Cache folder and is overwritten on each save.
                sPath = oTools.LocalUserAppDataPath + "\\Cache\\CurrentTemplateView.xml";
                    oDsSaveView.WriteXml(sPath, XmlWriteMode.WriteSchema);
                // This constructor overload receives only the path in "Save" mode, with no data
                // set or mapping id.
                oSaveTmpltView = new CustomReports.frmSaveTemplateView(sAction, ref oTools, sPath,0);
                oSaveTmpltView.ShowDialog();
            }
            catch (Exception Ecp)
            {
                try
                {
                    oTools.ErrorLog(Ecp.ToString(), Ecp.Message, "tsbViews_Click", Name, "Reports");
                }
                catch
                {
                }
                // Unlike the other handlers, this one also shows a failure to the user, in a
                // message box titled with the form's caption.
                MessageBox.Show(Ecp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Disposes the dialog and restores the cursor whether or not the save worked.
                if (oSaveTmpltView != null)
                    oSaveTmpltView.Dispose();
                this.Cursor = Cursors.Arrow;

            }
        }

        /// <summary>
        /// Runs the search through ShowSearchResults; any exception is logged, not shown.
        /// </summary>
        private void tsbShow_Click(object sender, EventArgs e)
        {
            try
            {
                ShowSearchResults();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsbShow_Click", Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Resets the criteria through ClearControls; errors are logged under this handler's name.
        /// </summary>
        private void tsbClear_Click(object sender, EventArgs e)
        {
            try
            {
                ClearControls();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsbClear_Click", Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Closes the form; an exception raised while closing is logged instead of being shown.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsbClose_Click", Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// PostEditor pushes the in-place check box value into the xtlDocStatus data right away, so
        /// the status selection is current before the user leaves the cell.
        /// </summary>
        private void riceCheck_CheckStateChanged(object sender, EventArgs e)
        {
            xtlDocStatus.PostEditor();    
        }


        /// <summary>
        /// Same generation-by-generation walk as SelectAllChild, on the task level data set.
        /// sTaskGeno is the comma-separated list of parent keys, bSelect picks 1 or 0 for ICHK, and
        /// the method returns 1 when done or -1 after logging an exception.
        /// </summary>
        private int SelectAllChildTSK(ref string sTaskGeno, ref DataSet oDsTaskLevels, ref bool bSelect, ref string rsErr)
        {
            string sSql = string.Empty;
            string sChildGenoKey = string.Empty;
            try
            {
                // On the first call the filter holds one key, for example "PARENT_GENO_KEY IN (12
                // )"; later calls hold every key of the previous generation.
                DataRow[] drChild = oDsTaskLevels.Tables[0].Select("PARENT_GENO_KEY IN (" + sTaskGeno + " )");
                if (drChild.Length != 0)
                {
                    foreach (DataRow dr in drChild)
                    {
                        if (bSelect)
                        {
                            dr["ICHK"] = 1; //Select
                        }
                        else
                        {
                            dr["ICHK"] = 0; //UnSelect
                        }
                        oDsTaskLevels.AcceptChanges();
                        // Collects this generation's keys, each followed by a comma, as the parent
                        // list for the next level.
                        sSql += oTools.CompileSQL(dr["GENO_KEY"].ToString() + ",");
                    }
                    oDsTaskLevels.AcceptChanges();
                    // Trimming the final comma and skipping an empty list keep the next filter
                    // valid.
                    sSql = sSql.TrimEnd(',');
                    if (sSql != string.Empty)
                    {
                        // Recursion ends when a generation's filter finds no child rows, which
                        // returns 1 back up the chain.
                        SelectAllChildTSK(ref sSql, ref oDsTaskLevels, ref bSelect, ref sChildGenoKey);
                    }
                }
                return 1;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", Name, "Reports");
                }
                catch
                {
                }
                return -1;
            }
            finally { }
        }
        #endregion
    }
}

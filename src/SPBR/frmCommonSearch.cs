/*
 * Shows the first table of a caller-supplied DataSet in a DevExpress tree list so the user can
 * tick one or many rows and, when bShowSquence is set, give ticked rows an order number. On OK or
 * a double-click, the ticks are read from a copy of that table, matching rows are looked up in the
 * source table by their first column, and the results are left in the public fields sSelectedIDs
 * (quoted, comma-joined) and sSelectedValues (comma-joined) before the form closes. The caller
 * must set bShowSquence, iViewID and oDrSelectSequence before the form loads, because Load reads
 * them. Several methods briefly rename the source table's first two columns to COLUMNCONDITION and
 * COLUMNVALIDATION so filter expressions can use fixed names, then restore the caller's names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using Shared;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Reports.SPBR
{
    public partial class frmCommonSearch : Form
    {
        int? iObject = null;
        /// <summary>
        /// Shared helper used for data access (GetData), value escaping (CompileSQL), error logging
        /// and the message-box caption.
        /// </summary>
        public Shared.Tools oTools = null;
        /// <summary>
        /// Outputs: comma-joined second-column values of the chosen rows; Cancel leaves whatever
        /// the constructor put here.
        /// </summary>
        public string sSelectedValues = string.Empty;
        /// <summary>
        /// On entry this holds the previous selection, which Load uses to pre-tick rows; on exit it
        /// holds the chosen first-column values, each in single quotes and comma-joined.
        /// </summary>
        public string sSelectedIDs = string.Empty;
        /// <summary>
        /// When true, only the first selected node counts, and the tick column and select-all box
        /// are hidden.
        /// </summary>
        bool IsSingle = false;
        /// <summary>
        /// Source table: column 0 is the matched key and column 1 is the shown value, whose column
        /// name also becomes the form caption.
        /// </summary>
        DataSet oDsSearch = new DataSet();
        /// <summary>
        /// Copy of oDsSearch bound to the grid; all tick and sequence edits land here, not in
        /// oDsSearch.
        /// </summary>
        DataSet oDsDisplay = new DataSet();
        /// <summary>
        /// Turns on the editable Sequence column, its seeding in Load and its checks in
        /// ValidateSequenceData.
        /// </summary>
        public bool bShowSquence = false;
        /// <summary>
        /// View key used to fetch a stored sequence when the caller gives no oDrSelectSequence
        /// rows.
        /// </summary>
        public int iViewID = -1;
        /// <summary>
        /// Input: rows whose SEQUENCE values seed the Sequence column. Output: the ticked rows that
        /// carry a sequence, set by ValidateSequenceData.
        /// </summary>
        public DataRow[] oDrSelectSequence = null;
        /// <summary>
        /// Set true only by ValidateSequenceData, when rows are ticked but none has a sequence;
        /// nothing here resets it.
        /// </summary>
        public bool bSequencenotspecified = false;

        public frmCommonSearch()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The DataSet is a reference type, so oDsSearch is the caller's own instance and the
        /// Sequence and CHK columns added in Load appear in it too.
        /// </summary>
        public frmCommonSearch(ref Shared.Tools roTools, DataSet oDs, ref DataSet roDs, ref String rsSelectedIDs, ref String rsSelectedValues, Boolean rIsSingle)
        {
            InitializeComponent();

            oTools = roTools;
            oDsSearch = roDs;
            sSelectedValues = rsSelectedValues;
            sSelectedIDs = rsSelectedIDs;
            IsSingle = rIsSingle;

        }
        /// <summary>
        /// Seeds sequences if needed, adds the CHK column, pre-ticks earlier choices, then binds a
        /// copy to the grid and sets up the columns; any exception is shown as a warning.
        /// </summary>
        private void frmCommonSearch_Load(object sender, EventArgs e)
        {
            string strErr = string.Empty;
            string sColumnname = string.Empty;
            string[] strSQL = new string[1];
            DataSet ods = new DataSet();
            int iCount = -1;
            DataRow[] oDRSeq = null;
            string strTempColumnname = string.Empty;
            string strTempColumnname1 = string.Empty;
            try
            {
                if (bShowSquence)
                {
                    // The column is added before seeding so both seeding paths and the repNum
                    // editor have a column to write to.
                    if (!oDsSearch.Tables[0].Columns.Contains("Sequence"))
                        oDsSearch.Tables[0].Columns.Add("Sequence", typeof(int));
                    // Sequences given by the caller take priority; the stored per-view sequence is
                    // read only when none are given.
                    if (oDrSelectSequence != null && oDrSelectSequence.Length > 0)
                    {
                        // The original names are saved so they can be put back right after the
                        // lookups, because SelectData later reads rows by the original
                        // first-column name.
                        strTempColumnname = oDsSearch.Tables[0].Columns[0].ColumnName;
                        strTempColumnname1 = oDsSearch.Tables[0].Columns[1].ColumnName;
                        oDsSearch.Tables[0].Columns[1].ColumnName = "COLUMNVALIDATION";
                        oDsSearch.Tables[0].Columns[0].ColumnName = "COLUMNCONDITION";
                        for (int j = 0; j < oDrSelectSequence.Length; j++)
                        {
                            // Example: a given row whose value under the first column's name is
                            // "12" with SEQUENCE 2 gives Sequence 2 to the first source row whose
                            // first column is '12'; blank keys or blank sequences change nothing.
                            if (oDrSelectSequence[j][strTempColumnname].ToString().Length > 0)
                            {
                                oDRSeq = oDsSearch.Tables[0].Select("COLUMNCONDITION='" + oDrSelectSequence[j][strTempColumnname].ToString() + "'");
                                if (oDRSeq != null && oDRSeq.Length > 0)
                                {
                                    if (oDrSelectSequence[j]["SEQUENCE"].ToString().Length > 0)
                                        oDRSeq[0]["Sequence"] = oDrSelectSequence[j]["SEQUENCE"];
                                }
                            }
                        }
                        oDsSearch.Tables[0].Columns[0].ColumnName = strTempColumnname;
                        oDsSearch.Tables[0].Columns[1].ColumnName = strTempColumnname1;
                    }
                    else
                    {
                        // The view id is joined into the query text, and GetData fills ods from
                        // it.
                        strSQL[0] = "*,SELECT * FROM REPORT_FILTER_SQUENCE WHERE VIEW_ID =" + iViewID;
                        iCount = oTools.GetData(oTools.Native, strSQL, ref ods, ref strErr);
                        // The stored rows are applied only when GetData returns 1 and gives back
                        // at least one row.
                        if (iCount == 1 && ods != null && ods.Tables.Count > 0 && ods.Tables[0].Rows.Count > 0)
                        {
                            strTempColumnname = oDsSearch.Tables[0].Columns[0].ColumnName;
                            strTempColumnname1 = oDsSearch.Tables[0].Columns[1].ColumnName;
                            oDsSearch.Tables[0].Columns[1].ColumnName = "COLUMNVALIDATION";
                            oDsSearch.Tables[0].Columns[0].ColumnName = "COLUMNCONDITION";
                            for (int j = 0; j < ods.Tables[0].Rows.Count; j++)
                            {
                                // Same matching as the branch above, except that the stored rows
                                // give the key in FIELD_INT.
                                if (ods.Tables[0].Rows[j]["FIELD_INT"].ToString().Length > 0)
                                {
                                    oDRSeq = oDsSearch.Tables[0].Select("COLUMNCONDITION='" + ods.Tables[0].Rows[j]["FIELD_INT"].ToString() + "'");
                                    if (oDRSeq != null && oDRSeq.Length > 0)
                                    {
                                        if (ods.Tables[0].Rows[j]["SEQUENCE"].ToString().Length > 0)
                                            oDRSeq[0]["Sequence"] = ods.Tables[0].Rows[j]["SEQUENCE"];
                                    }
                                }
                            }
                            oDsSearch.Tables[0].Columns[0].ColumnName = strTempColumnname;
                            oDsSearch.Tables[0].Columns[1].ColumnName = strTempColumnname1;

                        }
                    }
                }

                // The grid is set up only when the source has rows; otherwise the form opens with
                // an empty, unbound list.
                if (oDsSearch != null && oDsSearch.Tables.Count > 0 && oDsSearch.Tables[0].Rows.Count > 0)
                {
                    sColumnname = oDsSearch.Tables[0].Columns[1].ColumnName;
                    if (sColumnname != string.Empty)
                    {
                        this.Text = sColumnname;
                    }

                    // CHK holds 0 or 1, matching repICHK's ValueUnchecked and ValueChecked, so the
                    // check editor can bind to it directly.
                    if (!oDsSearch.Tables[0].Columns.Contains("CHK"))
                        oDsSearch.Tables[0].Columns.Add("CHK", typeof(System.Int32));

                    foreach (DataRow dr in oDsSearch.Tables[0].Rows)
                    {
                        // A row starts ticked when the list Search.SelectionList.ParseList builds
                        // from sSelectedIDs contains its first-column text; the list is rebuilt
                        // for each row.
                        if (global::Search.SelectionList.ParseList(sSelectedIDs).Contains(dr[0].ToString()))
                        {
                            dr["CHK"] = 1;
                        }
                        else
                        {
                            dr["CHK"] = 0;
                        }
                    }
                    // Accepting here means the copy below starts with no pending edits.
                    oDsSearch.AcceptChanges();

                    // The grid gets a copy, so oDsSearch stays the unchanged lookup source.
                    // WF_TEAM_ID is dropped from the copy only, which hides it from the grid while
                    // keeping it in the source.
                    oDsDisplay = oDsSearch.Copy();
                    if (oDsDisplay.Tables[0].Columns.Contains("WF_TEAM_ID"))
                    {
                        oDsDisplay.Tables[0].Columns.Remove("WF_TEAM_ID");
                    }


                    xtlInputResult.ForceInitialize();
                    xtlInputResult.RootValue = null;
                    xtlInputResult.DataSource = oDsDisplay.Tables[0].DefaultView;
                    xtlInputResult.Columns["CHK"].Caption = "  ";

                    // In single mode the tick column's width goes to column 1 before the tick
                    // column is hidden; SelectData then ticks the selected node itself.
                    if (IsSingle)
                    {
                        if (xtlInputResult.Columns.Count > 1)
                            xtlInputResult.Columns[1].Width = xtlInputResult.Columns[1].Width + xtlInputResult.Columns["CHK"].Width;
                        xtlInputResult.Columns["CHK"].VisibleIndex = -1;
                        chkSelectAll.Visible = false;
                    }
                    else
                    {
                        xtlInputResult.Columns["CHK"].VisibleIndex = 0;
                        chkSelectAll.Visible = true;
                    }
                    if (bShowSquence)
                    {

                        // Sequence cells use the spin editor, which the designer limits to 1
                        // through 5.
                        xtlInputResult.Columns["Sequence"].ColumnEdit = repNum;

                    }
                    xtlInputResult.Columns["CHK"].ColumnEdit = repICHK;


                    xtlInputResult.DataSource = null;
                    xtlInputResult.DataSource = oDsDisplay.Tables[0].DefaultView;
                    oDsDisplay.AcceptChanges();


                    xtlInputResult.RefreshDataSource();
                    // When both columns exist, the name column is hidden and its width is added to
                    // the description column; AutoWidth is turned off so the summed width is kept.
                    if (oDsDisplay.Tables[0].Columns.Contains("Based on ColumnName")
                        && oDsDisplay.Tables[0].Columns.Contains("Based on Column Description"))
                    {
                        xtlInputResult.OptionsView.AutoWidth = false;
                        xtlInputResult.Columns["Based on Column Description"].Width =  xtlInputResult.Columns["Based on ColumnName"].Width + xtlInputResult.Columns["Based on Column Description"].Width ;
                        xtlInputResult.Columns["Based on ColumnName"].VisibleIndex = -1;
                    }


                    // Every column is kept out of the customization form, and only CHK and
                    // Sequence remain editable.
                    for (int i = 0; i < xtlInputResult.Columns.Count; i++)
                    {
                        xtlInputResult.Columns[i].OptionsColumn.AllowMoveToCustomizationForm = false;
                        xtlInputResult.Columns[i].OptionsColumn.ShowInCustomizationForm = false;
                        if (xtlInputResult.Columns[i].FieldName != "CHK" && xtlInputResult.Columns[i].FieldName != "Sequence")
                        {
                            xtlInputResult.Columns[i].OptionsColumn.AllowEdit = false;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            finally
            {
                oDRSeq = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Invalid sequences show a warning and leave the form open; otherwise SelectData builds
        /// the outputs and closes the form. Other exceptions are swallowed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int iValid = -1;
            string strError = string.Empty;
            try
            {
                iValid = ValidateSequenceData(ref strError);
                if (iValid != 1)
                {
                    MessageBox.Show(strError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SelectData();
            }
            catch
            {
            }

        }
        /// <summary>
        /// Reads the ticks from oDsDisplay, orders them by Sequence if needed, maps each one back
        /// to oDsSearch, and writes both output strings before closing.
        /// </summary>
        private void SelectData()
        {
            DataRow[] drs = null;
            string strDisplay = string.Empty;
            string columnname = string.Empty;
            string strColumnname2 = string.Empty;

            try
            {
                if (oDsDisplay != null && oDsDisplay.Tables.Count > 0 && oDsDisplay.Tables[0].Rows.Count > 0)
                {
                    if (IsSingle)
                    {
                        // In single mode every tick is cleared and only the first selected node is
                        // ticked, so exactly one row is returned whatever the grid showed.
                        if (xtlInputResult.Selection.Count > 0)
                        {
                            foreach (DataRow drChk in oDsDisplay.Tables[0].Rows)
                                drChk["CHK"] = 0;
                            xtlInputResult.Selection[0]["CHK"] = 1;
                        }
                    }
                    oDsDisplay.AcceptChanges();
                    drs = oDsDisplay.Tables[0].Select("CHK=1");
                    // Ticked rows are merged into a scratch DataSet so they can be sorted without
                    // touching the grid's data.
                    if (bShowSquence && drs != null && drs.Length > 0)
                    {
                        DataSet ods = new DataSet();
                        DataRow[] drstemp = null;
                        ods.Merge(drs);
                        if (ods.Tables[0].Select("Sequence IS NOT NULL").Length > 0)
                        {
                            // Rows with no sequence get 10; since repNum only allows 1 to 5, they
                            // sort after every entered sequence.
                            drstemp = ods.Tables[0].Select("Sequence IS NULL");
                            if (drstemp != null && drstemp.Length > 0)
                            {
                                for (int i = 0; i < drstemp.Length; i++)
                                    drstemp[i]["Sequence"] = 10;
                            }
                            ods.AcceptChanges();

                            // The sorted view is turned into a new table, so the rows selected
                            // from it come back in Sequence order. Example: A=2, B=1, C=null gives
                            // B, A, C.
                            ods.Tables[0].DefaultView.Sort = "Sequence";
                            DataTable dtable = ods.Tables[0].DefaultView.ToTable();
                            drs = dtable.Select("CHK=1");
                            dtable = null;
                        }
                        ods = null;
                        drstemp = null;
                    }
                    if (drs != null && drs.Length > 0)
                    {
                        // Same rename as in Load, so the lookup filter below can use fixed column
                        // names.
                        columnname = oDsSearch.Tables[0].Columns[0].ColumnName;
                        strColumnname2 = oDsSearch.Tables[0].Columns[1].ColumnName;

                        oDsSearch.Tables[0].Columns[1].ColumnName = "COLUMNVALIDATION";
                        oDsSearch.Tables[0].Columns[0].ColumnName = "COLUMNCONDITION";

                        sSelectedIDs = string.Empty;
                        sSelectedValues = string.Empty;

                        oDsSearch.AcceptChanges();
                        foreach (DataRow dr in drs)
                        {
                            // Each ticked row's original first-column value is passed through
                            // CompileSQL and trimmed, then matched against the source; every match
                            // adds one quoted ID and one value. Example: two matches give
                            // "'<id1>','<id2>'" and "<v1>,<v2>".
                            foreach (DataRow dr1 in oDsSearch.Tables[0].Select("COLUMNCONDITION= '" + oTools.CompileSQL(dr[columnname].ToString()).Trim() + "'"))
                            {
                                sSelectedIDs = sSelectedIDs + "'" + oTools.CompileSQL(dr1["COLUMNCONDITION"].ToString()) + "',";
                                sSelectedValues = sSelectedValues + oTools.CompileSQL(dr1["COLUMNVALIDATION"].ToString()) + ",";
                            }
                        }

                        oDsSearch.Tables[0].Columns[1].ColumnName = strColumnname2;
                        oDsSearch.Tables[0].Columns[0].ColumnName = columnname;

                        // Each match appends to both strings, so they are empty or not together;
                        // testing sValues is enough to trim the trailing comma from both.
                        if (!sSelectedValues.Equals(string.Empty))
                        {
                            sSelectedIDs = sSelectedIDs.Substring(0, sSelectedIDs.Length - 1);
                        }
                        if (!sSelectedValues.Equals(string.Empty))
                        {
                            sSelectedValues = sSelectedValues.Substring(0, sSelectedValues.Length - 1);
                        }
                    }
                    else
                    {
                        // Nothing ticked gives empty outputs, not the earlier selection.
                        sSelectedIDs = string.Empty;
                        sSelectedValues = string.Empty;
                    }
                }
                // The form also closes when the grid had no rows, leaving the outputs as they came
                // in.
                this.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }

        }
        /// <summary>
        /// The stored CHK value is flipped on the first selected node rather than read from the
        /// editor. In sequence mode, an untick also clears that row's Sequence, so an unticked row
        /// never keeps an order number.
        /// </summary>
        private void repICHK_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (xtlInputResult.Selection.Count > 0)
                {
                    xtlInputResult.Selection[0]["CHK"] = Convert.ToInt32(xtlInputResult.Selection[0]["CHK"]) == 1 ? 0 : 1;
                    if (bShowSquence)
                    {
                        if (Convert.ToInt32(xtlInputResult.Selection[0]["CHK"]) == 0)
                            xtlInputResult.Selection[0]["Sequence"] = null;
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Sets CHK on every row of the grid's copy to match the box, then accepts the changes so
        /// later Select("CHK=1") calls see them.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (oDsDisplay != null && oDsDisplay.Tables.Count > 0 && oDsDisplay.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in oDsDisplay.Tables[0].Rows)
                    {
                        if (chkSelectAll.Checked)
                            dr["CHK"] = 1;
                        else
                            dr["CHK"] = 0;
                    }
                    oDsDisplay.AcceptChanges();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Closes without touching sSelectedIDs or sSelectedValues; errors are logged, and a
        /// failure while logging is ignored.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Does the same as OK: validates, then selects and closes.
        /// </summary>
        private void xtlInputResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int iValid = -1;
            string strError = string.Empty;
            try
            {
                iValid = ValidateSequenceData(ref strError);
                if (iValid != 1)
                {
                    MessageBox.Show(strError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SelectData();
            }
            catch
            {
            }

        }
        /// <summary>
        /// Rechecks whether the clicked Sequence cell may be edited.
        /// </summary>
        private void xtlInputResult_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DisableSequenceColumn();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repNum_MouseDown", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {
            }

        }

        #region "Methoods"

        /// <summary>
        /// Returns 1 when the sequences are acceptable, or when not in sequence mode or nothing is
        /// ticked; returns -1 and fills rsErr when ticked rows repeat a sequence or do not add up
        /// to 1..n. An exception is logged and also returns -1.
        /// </summary>
        private int ValidateSequenceData(ref string rsErr)
        {
            DataRow[] drs = null;
            DataSet ods = new DataSet();
            DataRow[] drstemp = null;
            string strDisplay = string.Empty;
            StringBuilder sbErr = new StringBuilder();
            DataTable dtTemp = new DataTable();
            DataSet o = new DataSet();
            DataTable dt1 = new DataTable();
            DataRow[] dr2 = null;
            object Obj;

            try
            {
                if (bShowSquence)
                {
                    if (oDsDisplay != null && oDsDisplay.Tables.Count > 0 && oDsDisplay.Tables[0].Rows.Count > 0)
                    {

                        oDsDisplay.AcceptChanges();
                        drs = oDsDisplay.Tables[0].Select("CHK=1");

                        if (drs != null && drs.Length > 0)
                        {
                            ods.Merge(drs);
                            drstemp = ods.Tables[0].Select("Sequence IS NOT NULL");

                            if (drstemp != null && drstemp.Length > 0)
                            {
                                string strTempSequence = string.Empty;
                                // strTempSequence gathers ",v1,v2". Example: after 2 and 3 it is
                                // ",2,3", and a second 3 is found as ",3," inside ",2,3,", so it
                                // is rejected.
                                for (int i = 0; i < drstemp.Length; i++)
                                {
                                    if (drstemp[i]["Sequence"].ToString().Length > 0)
                                    {
                                        if ((strTempSequence + ",").Contains("," + drstemp[i]["Sequence"].ToString() + ","))
                                        {
                                            rsErr = "Please specify a unique sequence";
                                            return -1;
                                        }
                                        if (drstemp[i]["Sequence"].ToString().Trim().Length > 0)
                                            strTempSequence = strTempSequence + "," + drstemp[i]["SEQUENCE"].ToString();
                                    }
                                }
                            }
                            // The n sequenced rows must sum to n(n+1)/2. Example: 1,2,3 sums to 6
                            // = 3*4/2 and passes, while 1,2,4 sums to 7 and is rejected.
                            if (ods.Tables[0].Select("Sequence IS NOT NULL").Length > 0)
                            {
                                ods.Tables[0].DefaultView.Sort = "Sequence";
                                dt1 = ods.Tables[0].DefaultView.ToTable();
                                if (dt1 != null && dt1.Rows.Count > 0)
                                {
                                    int ctr = 0;
                                    int Sum = 0;
                                    string strExp1 = string.Empty;
                                    dr2 = dt1.Select("Sequence IS NOT NULL");
                                    if (dr2 != null && dr2.Length > 0)
                                    {
                                        ctr = dr2.Length * (dr2.Length + 1) / 2;
                                        Obj = dt1.Compute("Sum(Sequence)", "");
                                        if (Obj != null)
                                        {

                                            int.TryParse(Obj.ToString(), out Sum);
                                            if (Sum != ctr)
                                            {
                                                rsErr = "Please specify a unique sequence";
                                                return -1;
                                            }
                                        }

                                    }
                                }
                                dt1 = null;
                                dr2 = null;
                            }
                            // These rows come from the scratch DataSet, so callers get copies of
                            // the ticked rows, not the grid rows.
                            if (drstemp == null || drstemp.Length == 0)
                            {
                                bSequencenotspecified = true;
                                oDrSelectSequence = null;
                            }
                            else
                            {
                                oDrSelectSequence = null;
                                oDrSelectSequence = drstemp;
                            }

                        }
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ValidateSequenceData", this.Name, "Reports");
                }
                catch { }
                return -1;
            }
            finally
            {
                ods = null;
                drs = null;
                sbErr = null;
                dtTemp = null;
                o = null;
                dt1 = null;
                Obj = null;
                dr2 = null;
                drstemp = null;
            }
        }
        /// <summary>
        /// Sequence editing is turned on first, then turned off only when the focused column is
        /// Sequence and the selected row's CHK is non-empty and not 1. A blank CHK leaves the
        /// column editable.
        /// </summary>
        private void DisableSequenceColumn()
        {
            try
            {
                if (!bShowSquence)
                    return;
                xtlInputResult.Columns["Sequence"].OptionsColumn.AllowEdit = true;

                if (xtlInputResult.Selection != null && xtlInputResult.Selection.Count > 0)
                {
                    if (xtlInputResult.FocusedColumn.FieldName == "Sequence")
                    {
                        if (xtlInputResult.Selection[0]["CHK"].ToString().Length > 0)
                        {
                            if (Convert.ToInt32(xtlInputResult.Selection[0]["CHK"].ToString()) != 1)
                            {
                                xtlInputResult.Columns["Sequence"].OptionsColumn.AllowEdit = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DisableSequenceColumn", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {

            }
        }

        #endregion
        /// <summary>
        /// These repNum and MouseDown handlers are wired in the designer but do nothing.
        /// </summary>
        private void repNum_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void repNum_KeyDown(object sender, KeyEventArgs e)
        {

        }
        private void repNum_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void xtlInputResult_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void repNum_Click(object sender, EventArgs e)
        {

        }
        private void repNum_MouseEnter(object sender, EventArgs e)
        {

        }
        private void repNum_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Moving focus to another column rechecks whether Sequence may be edited for the selected
        /// row.
        /// </summary>
        private void xtlInputResult_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            try
            {
                DisableSequenceColumn();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repNum_MouseDown", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Moving to another row rechecks Sequence editing against that row's CHK value.
        /// </summary>
        private void xtlInputResult_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            try
            {
                DisableSequenceColumn();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repNum_MouseDown", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {
            }
        }

    }
}

/*
 * Shows the rows of a caller's DataTable in a grid, one check box per row, bound to a bool
 * SELECTED column added to that same table. The check marks therefore live in the caller's table,
 * and SelectedRows or SelectedTable read them back after the dialog closes. The filter box
 * rewrites the table's DefaultView.RowFilter, which the grid, CheckRow and the select-all box all
 * work through. SelectedRows reads the underlying Rows, so it still sees checked rows that the
 * filter hides. In single mode a checked grid box and CheckRow both clear the other rows, and with
 * bMandatory set OK will not close while nothing is checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Search
{
    /// <summary>
    /// The plain pick list behind the search calls: the rows of a table with a check box each, a filter box
    /// that narrows the rows to those containing its text, and OK / Cancel. In single mode checking a row
    /// clears the others. The program's own pickers (frmSelectReportTemplate, frmTableViewsSelection) are built on it.
    /// </summary>
    public class frmSelectList : Form
    {
        /// <summary>
        /// Name of the bool column added to the caller's table and of the grid's check column;
        /// grdList_CellValueChanged recognises the check column by this name.
        /// </summary>
        internal const string CHECK_COLUMN = "SELECTED";

        private readonly DataTable oDtList;
        private readonly string[] sDisplayColumns;
        private readonly bool bSingle;
        private readonly bool bMandatory;
        private DataGridView grdList;
        private TextBox txtFilter;
        private CheckBox chkAll;
        private Button btnOk;
        private Button btnCancel;

        /// <param name="oDtList">the candidates; a bool column SELECTED is added and holds the check marks</param>
        /// <param name="sKeyColumn">the column whose values oPreSelected holds</param>
        /// <param name="sDisplayColumns">the columns shown, in order; sCaptions are their headers</param>
        internal frmSelectList(string sTitle, DataTable oDtList, string sKeyColumn, string[] sDisplayColumns, string[] sCaptions,
            bool bSingle, ICollection<string> oPreSelected, bool bMandatory)
        {
            this.oDtList = oDtList;
            this.sDisplayColumns = sDisplayColumns;
            this.bSingle = bSingle;
            this.bMandatory = bMandatory;
            // The column is added only once, so a table reused for a second dialog keeps it; every
            // row's mark is then reset from oPreSelected below.
            if (!oDtList.Columns.Contains(CHECK_COLUMN))
                oDtList.Columns.Add(CHECK_COLUMN, typeof(bool));
            foreach (DataRow oDr in oDtList.Rows)
                oDr[CHECK_COLUMN] = oPreSelected != null && oPreSelected.Contains(oDr[sKeyColumn].ToString().Trim());
            InitializeComponent(sTitle, sCaptions);
        }

        /// <summary>
        /// Because AutoGenerateColumns is off, the grid shows only the check column and
        /// sDisplayColumns; a display column with no entry in sCaptions uses its own name as
        /// header.
        /// </summary>
        private void InitializeComponent(string sTitle, string[] sCaptions)
        {
            Label lblFilter = new Label { Text = "Find", Location = new Point(8, 11), AutoSize = true };
            txtFilter = new TextBox { Name = "txtFilter", Location = new Point(48, 8), Width = 300 };
            txtFilter.TextChanged += txtFilter_TextChanged;
            chkAll = new CheckBox { Name = "chkAll", Text = "Select all", Location = new Point(360, 8), AutoSize = true, Visible = !bSingle };
            chkAll.CheckedChanged += chkAll_CheckedChanged;

            grdList = new DataGridView
            {
                Name = "grdList",
                Location = new Point(8, 36),
                Size = new Size(470, 300),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            grdList.Columns.Add(new DataGridViewCheckBoxColumn { Name = CHECK_COLUMN, DataPropertyName = CHECK_COLUMN, HeaderText = "", FillWeight = 15 });
            for (int i = 0; i < sDisplayColumns.Length; i++)
                grdList.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = sDisplayColumns[i],
                    DataPropertyName = sDisplayColumns[i],
                    HeaderText = sCaptions != null && i < sCaptions.Length ? sCaptions[i] : sDisplayColumns[i],
                    ReadOnly = true,
                });
            grdList.DataSource = oDtList.DefaultView;
            grdList.CurrentCellDirtyStateChanged += grdList_CurrentCellDirtyStateChanged;
            grdList.CellValueChanged += grdList_CellValueChanged;
            grdList.CellDoubleClick += grdList_CellDoubleClick;

            btnOk = new Button { Name = "btnOk", Text = "OK", Location = new Point(322, 344), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnOk.Click += btnOk_Click;
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(403, 344), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };

            Text = sTitle;
            ClientSize = new Size(486, 376);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblFilter, txtFilter, chkAll, grdList, btnOk, btnCancel });
        }

        /// <summary>The checked rows, in the order of the list.</summary>
        internal List<DataRow> SelectedRows
        {
            get
            {
                List<DataRow> oRows = new List<DataRow>();
                // Walks oDtList.Rows rather than the DefaultView, so checked rows hidden by the
                // filter are still returned; the is-bool test skips DBNull marks.
                foreach (DataRow oDr in oDtList.Rows)
                    if (oDr[CHECK_COLUMN] is bool && (bool)oDr[CHECK_COLUMN]) oRows.Add(oDr);
                return oRows;
            }
        }

        /// <summary>The checked rows as a table of their own (without the check column).</summary>
        internal DataTable SelectedTable()
        {
            // Clone copies the schema without rows; removing the check column leaves only the
            // caller's own columns, whose values are copied by name below.
            DataTable oDt = oDtList.Clone();
            oDt.Columns.Remove(CHECK_COLUMN);
            foreach (DataRow oDr in SelectedRows)
            {
                DataRow oNew = oDt.NewRow();
                foreach (DataColumn oColumn in oDt.Columns) oNew[oColumn.ColumnName] = oDr[oColumn.ColumnName];
                oDt.Rows.Add(oNew);
            }
            return oDt;
        }

        /// <summary>True when every row of the list is checked.</summary>
        internal bool AllSelected
        {
            // An empty list never counts as all selected.
            get { return oDtList.Rows.Count > 0 && SelectedRows.Count == oDtList.Rows.Count; }
        }

        /// <summary>Checks the row at iIndex of the shown (filtered) list, as a click on its box does.</summary>
        internal void CheckRow(int iIndex, bool bChecked)
        {
            // iIndex counts rows of the filtered view: if the filter shows only table rows 3 and
            // 7, index 1 is table row 7.
            DataRowView oRow = oDtList.DefaultView[iIndex];
            oRow.Row[CHECK_COLUMN] = bChecked;
            if (bChecked && bSingle) ClearOthers(oRow.Row);
        }

        /// <summary>Shows only the rows whose shown columns contain sText.</summary>
        internal void ApplyFilter(string sText)
        {
            if (string.IsNullOrEmpty(sText))
            {
                oDtList.DefaultView.RowFilter = string.Empty;
                return;
            }
            // Quotes are doubled for the filter's string literal, and [, * and % are bracketed so
            // they match literally; "50%" becomes "50[%]".
            string sValue = sText.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            List<string> sParts = new List<string>();
            foreach (string sColumn in sDisplayColumns)
                sParts.Add("CONVERT([" + sColumn + "], 'System.String') LIKE '%" + sValue + "%'");
            oDtList.DefaultView.RowFilter = string.Join(" OR ", sParts.ToArray());
        }

        private void ClearOthers(DataRow oKeep)
        {
            // Runs over all rows, including those the filter hides.
            foreach (DataRow oDr in oDtList.Rows)
                if (oDr != oKeep && oDr[CHECK_COLUMN] is bool && (bool)oDr[CHECK_COLUMN]) oDr[CHECK_COLUMN] = false;
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // The text is trimmed, so a filter of only spaces shows every row.
            ApplyFilter(txtFilter.Text.Trim());
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only rows visible through the filter are changed, so select all with a filter active
            // checks just the matches.
            foreach (DataRowView oRow in oDtList.DefaultView)
                oRow.Row[CHECK_COLUMN] = chkAll.Checked;
        }

        private void grdList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check-box cell raises CellValueChanged only after its edit is committed;
            // committing on the dirty event makes each click reach that handler at once.
            if (grdList.IsCurrentCellDirty) grdList.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void grdList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and the text columns are ignored.
            if (e.RowIndex < 0 || grdList.Columns[e.ColumnIndex].Name != CHECK_COLUMN) return;
            // The grid row is mapped through DataBoundItem to its table row, because the view may
            // be filtered.
            DataRow oDr = ((DataRowView)grdList.Rows[e.RowIndex].DataBoundItem).Row;
            if (bSingle && oDr[CHECK_COLUMN] is bool && (bool)oDr[CHECK_COLUMN]) ClearOthers(oDr);
        }

        private void grdList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // In multi mode a double-click does nothing.
            if (e.RowIndex < 0 || !bSingle) return;
            CheckRow(e.RowIndex, true);
            // Accepts as OK does, so the mandatory check still applies.
            btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a check box still being edited before SelectedRows is read.
            grdList.EndEdit();
            if (bMandatory && SelectedRows.Count == 0)
            {
                MessageBox.Show("Select at least one item from the list.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

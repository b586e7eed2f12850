// Stand-in support shared by the DevExpress TreeList and GridControl stand-ins: the Windows Forms
// DataGridView (virtual mode) that shows their rows, and the in-place editing of one cell at a time
// (open the column's editor over the cell, post its value into the data row, close it).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>The column settings both grid kinds share.</summary>
    internal interface ICellColumn
    {
        string FieldName { get; }
        string Caption { get; }
        int Width { get; }
        RepositoryItem ColumnEdit { get; }
        bool CanEdit { get; }
        string FormatValue(object oValue);
    }

    internal sealed class CellGrid : DataGridView
    {
        internal CellGrid()
        {
            VirtualMode = true;
            ReadOnly = true;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
            Dock = DockStyle.Fill;
            StandardTab = true;
        }

        /// <summary>True while the grid handles the user's mouse or keyboard input; focus and selection
        /// changes made meanwhile are the user's, others are the grid's own and are undone.</summary>
        internal bool UserActing => m_iUserActing > 0;

        private int m_iUserActing;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_iUserActing++;
            try { base.OnMouseDown(e); }
            finally { m_iUserActing--; }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            m_iUserActing++;
            try { base.OnKeyDown(e); }
            finally { m_iUserActing--; }
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            m_iUserActing++;
            try { return base.ProcessDataGridViewKey(e); }
            finally { m_iUserActing--; }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            m_iUserActing++;
            try { return base.ProcessDialogKey(keyData); }
            finally { m_iUserActing--; }
        }

        /// <summary>Adds a display column for a stand-in column (check columns show check boxes).</summary>
        internal DataGridViewColumn AddCellColumn(ICellColumn oColumn)
        {
            DataGridViewColumn oView;
            if (oColumn.ColumnEdit is RepositoryItemCheckEdit) oView = new DataGridViewCheckBoxColumn();
            else oView = new DataGridViewTextBoxColumn();
            oView.HeaderText = oColumn.Caption;
            oView.Width = Math.Max(oColumn.Width, 20);
            oView.SortMode = DataGridViewColumnSortMode.Programmatic;
            oView.Tag = oColumn;
            Columns.Add(oView);
            return oView;
        }

        /// <summary>The value a display cell shows for a data value.</summary>
        internal static object DisplayValue(ICellColumn oColumn, object oValue)
        {
            RepositoryItemCheckEdit oCheck = oColumn.ColumnEdit as RepositoryItemCheckEdit;
            if (oCheck != null) return oCheck.IsChecked(oValue);
            return oColumn.FormatValue(oValue);
        }
    }

    /// <summary>One open cell editor of a grid or tree list.</summary>
    internal sealed class CellEditing
    {
        private readonly CellGrid m_oGrid;
        private Action<object> m_oPost;

        internal CellEditing(CellGrid oGrid)
        {
            m_oGrid = oGrid;
            m_oGrid.Scroll += (s, e) => Close(true);
            m_oGrid.ColumnWidthChanged += (s, e) => Close(true);
        }

        internal BaseEdit Editor { get; private set; }

        internal int RowIndex { get; private set; } = -1;

        internal int ColumnIndex { get; private set; } = -1;

        /// <summary>Opens the editor of a repository item over a cell.</summary>
        internal BaseEdit Open(int iRow, int iColumn, RepositoryItem oItem, object oValue, Action<object> oPost)
        {
            Close(true);
            BaseEdit oEditor = oItem.CreateEditor();
            oEditor.EditValue = oValue;
            oEditor.IsModified = false;
            Rectangle oRect = m_oGrid.GetCellDisplayRectangle(iColumn, iRow, false);
            oEditor.Bounds = oRect;
            oEditor.Commit += (s, e) => { Close(true); m_oGrid.Focus(); };
            oEditor.Cancel += (s, e) => { Close(false); m_oGrid.Focus(); };
            oEditor.Leave += (s, e) =>
            {
                if (Editor != oEditor) return;
                Post();
                m_oGrid.BeginInvoke((MethodInvoker)delegate { if (Editor == oEditor && !oEditor.ContainsFocus) Close(false); });
            };
            Editor = oEditor;
            RowIndex = iRow;
            ColumnIndex = iColumn;
            m_oPost = oPost;
            m_oGrid.Controls.Add(oEditor);
            oEditor.Focus();
            return oEditor;
        }

        /// <summary>Writes the editor's value into the data if the user changed it; false when validation refused it.</summary>
        internal bool Post()
        {
            BaseEdit oEditor = Editor;
            if (oEditor == null || !oEditor.IsModified) return true;
            if (!oEditor.Properties.RaiseValidating(oEditor)) return false;
            oEditor.IsModified = false;
            try
            {
                m_oPost(oEditor.ValueToPost());
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is InvalidCastException)
            {
                MessageBox.Show(ex.Message, m_oGrid.FindForm()?.Text ?? string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (RowIndex >= 0 && RowIndex < m_oGrid.RowCount) m_oGrid.InvalidateRow(RowIndex);
            return true;
        }

        /// <summary>Posts what the user typed if the row can still take it, then closes the editor.</summary>
        internal void Finish()
        {
            try { Post(); }
            catch (System.Data.DataException) { }
            Close(false);
        }

        internal void Close(bool bPost)
        {
            BaseEdit oEditor = Editor;
            if (oEditor == null) return;
            if (bPost && !Post()) return;
            Editor = null;
            RowIndex = -1;
            ColumnIndex = -1;
            m_oGrid.Controls.Remove(oEditor);
            oEditor.Dispose();
        }
    }
}

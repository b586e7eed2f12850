// Stand-in for the DevExpress grid (DevExpress.XtraGrid.GridControl with its GridView), built on a
// DataGridView in virtual mode: the control binds to a DataView, DataTable or DataSet; the view's columns
// show fields of the bound rows (sorted by the sort info), row handles are positions in that order, the
// focused and selected rows follow the user, cells are edited with the column's repository item, and the
// exports write the shown columns to a file (tab-separated text for .xls, a plain text PDF for .pdf).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        private object m_oDataSource;
        private GridView m_oMainView;

        public GridControl()
        {
            Grid = new CellGrid();
            Controls.Add(Grid);
            Size = new Size(300, 200);
            Grid.Click += (s, e) => OnClick(e);
            Grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Grid.MouseClick += (s, e) => OnMouseClick(e);
            Grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            Grid.MouseDown += (s, e) => OnMouseDown(e);
            Grid.MouseUp += (s, e) => OnMouseUp(e);
            Grid.KeyDown += (s, e) => OnKeyDown(e);
            Grid.KeyPress += (s, e) => OnKeyPress(e);
            Grid.KeyUp += (s, e) => OnKeyUp(e);
        }

        internal CellGrid Grid { get; }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ToolTipController ToolTipController { get; set; }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public object DataSource
        {
            get { return m_oDataSource; }
            set
            {
                m_oDataSource = value;
                m_oMainView?.Bind(value);
            }
        }

        public GridView MainView
        {
            get { return m_oMainView; }
            set
            {
                if (m_oMainView == value) return;
                m_oMainView?.Detach();
                m_oMainView = value;
                if (value != null)
                {
                    value.Attach(this);
                    value.Bind(m_oDataSource);
                }
            }
        }

        /// <summary>
        /// This always gives MainView here, whereas in DevExpress it is the view that currently has
        /// focus, which can be a detail view rather than the main one.
        /// </summary>
        public object FocusedView => m_oMainView;

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub. In DevExpress they bracket initialization
        /// so that layout and data loading wait until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Writes the shown columns and rows as tab-separated text.</summary>
        public void ExportToXls(string sFileName)
        {
            // DevExpress writes a binary Excel workbook. This stub writes UTF-8 text instead: one
            // line per row, cells joined by tabs, and any tab or line break inside a cell turned
            // into a space, so each row stays on one line.
            StringBuilder oText = new StringBuilder();
            foreach (string[] sLine in ExportLines()) oText.AppendLine(string.Join("\t", sLine.Select(s => s.Replace('\t', ' ').Replace("\r", " ").Replace("\n", " "))));
            File.WriteAllText(sFileName, oText.ToString(), Encoding.UTF8);
        }

        /// <summary>Writes the shown columns and rows as a plain text PDF document.</summary>
        public void ExportToPdf(string sFileName)
        {
            // DevExpress renders the grid's appearance through its printing system. Here each
            // column is as wide as its longest cell but capped at 40 characters, longer cells are
            // cut, and two spaces separate columns. For example, cells of 3 and 55 characters give
            // a column 40 wide.
            List<string[]> oLines = ExportLines();
            int iColumns = oLines.Count > 0 ? oLines[0].Length : 0;
            int[] iWidths = new int[iColumns];
            foreach (string[] sLine in oLines)
                for (int i = 0; i < iColumns; i++) iWidths[i] = Math.Min(40, Math.Max(iWidths[i], sLine[i].Length));
            List<string> oText = new List<string>();
            foreach (string[] sLine in oLines)
            {
                StringBuilder oLine = new StringBuilder();
                for (int i = 0; i < iColumns; i++)
                {
                    string sCell = sLine[i].Replace("\r", " ").Replace("\n", " ");
                    if (sCell.Length > iWidths[i]) sCell = sCell.Substring(0, iWidths[i]);
                    oLine.Append(sCell.PadRight(iWidths[i] + 2));
                }
                oText.Add(oLine.ToString().TrimEnd());
            }
            PlainPdf.Write(sFileName, oText);
        }

        private List<string[]> ExportLines()
        {
            List<string[]> oLines = new List<string[]>();
            if (m_oMainView == null) return oLines;
            List<GridColumn> oColumns = m_oMainView.Columns.VisibleOrder();
            oLines.Add(oColumns.Select(c => c.Caption ?? string.Empty).ToArray());
            for (int i = 0; i < m_oMainView.RowCount; i++)
            {
                int iRow = i;
                oLines.Add(oColumns.Select(c => m_oMainView.GetRowDisplayText(iRow, c)).ToArray());
            }
            return oLines;
        }
    }

    /// <summary>Writes lines of text as a PDF document (Courier, A4 landscape, as many pages as needed).</summary>
    internal static class PlainPdf
    {
        internal static void Write(string sFileName, List<string> oLines)
        {
            const int iLinesPerPage = 50;
            int iPages = Math.Max(1, (oLines.Count + iLinesPerPage - 1) / iLinesPerPage);
            List<string> oObjects = new List<string>();
            oObjects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder oKids = new StringBuilder();
            for (int p = 0; p < iPages; p++) oKids.Append((4 + 2 * p) + " 0 R ");
            oObjects.Add("<< /Type /Pages /Kids [" + oKids.ToString().Trim() + "] /Count " + iPages + " >>");
            oObjects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            for (int p = 0; p < iPages; p++)
            {
                StringBuilder oStream = new StringBuilder("BT /F1 8 Tf 10 TL 30 565 Td\n");
                foreach (string sLine in oLines.Skip(p * iLinesPerPage).Take(iLinesPerPage))
                {
                    string sSafe = new string(sLine.Select(c => c < 32 || c > 255 ? '?' : c).ToArray());
                    oStream.Append("(" + sSafe.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj T*\n");
                }
                oStream.Append("ET");
                oObjects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
                oObjects.Add("<< /Length " + Latin1.GetByteCount(oStream.ToString()) + " >>\nstream\n" + oStream + "\nendstream");
            }
            using (MemoryStream oOut = new MemoryStream())
            {
                List<long> oOffsets = new List<long>();
                WriteText(oOut, "%PDF-1.4\n");
                for (int i = 0; i < oObjects.Count; i++)
                {
                    oOffsets.Add(oOut.Position);
                    WriteText(oOut, (i + 1) + " 0 obj\n" + oObjects[i] + "\nendobj\n");
                }
                long lXref = oOut.Position;
                StringBuilder oXref = new StringBuilder("xref\n0 " + (oObjects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long lOffset in oOffsets) oXref.Append(lOffset.ToString("D10") + " 00000 n \n");
                oXref.Append("trailer\n<< /Size " + (oObjects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + lXref + "\n%%EOF\n");
                WriteText(oOut, oXref.ToString());
                File.WriteAllBytes(sFileName, oOut.ToArray());
            }
        }

        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private static void WriteText(Stream oOut, string sText)
        {
            byte[] oBytes = Latin1.GetBytes(sText);
            oOut.Write(oBytes, 0, oBytes.Length);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Auto, Always, Never }

    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class ColumnViewOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// RowHandle and Column are internal in this stub, unlike DevExpress, where both are
        /// public. Code outside this assembly can read only Value.
        /// </summary>
        public CellValueChangedEventArgs(int iRowHandle, GridColumn oColumn, object oValue)
        {
            RowHandle = iRowHandle;
            Column = oColumn;
            Value = oValue;
        }

        internal int RowHandle { get; }
        internal GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        /// <summary>
        /// PrevFocusedColumn and FocusedColumn are internal here, while DevExpress makes them
        /// public. Handlers outside this assembly cannot read either column.
        /// </summary>
        public FocusedColumnChangedEventArgs(GridColumn oPrevFocusedColumn, GridColumn oFocusedColumn)
        {
            PrevFocusedColumn = oPrevFocusedColumn;
            FocusedColumn = oFocusedColumn;
        }

        internal GridColumn PrevFocusedColumn { get; }
        internal GridColumn FocusedColumn { get; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// PrevFocusedRowHandle is internal in this stub but public in DevExpress. Only
        /// FocusedRowHandle is readable outside this assembly.
        /// </summary>
        public FocusedRowChangedEventArgs(int iPrevFocusedRowHandle, int iFocusedRowHandle)
        {
            PrevFocusedRowHandle = iPrevFocusedRowHandle;
            FocusedRowHandle = iFocusedRowHandle;
        }

        internal int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();

        public virtual BaseEdit ActiveEditor => null;

        public virtual GridColumn FocusedColumn { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ColumnView : BaseView
    {
        internal ColumnView()
        {
        }

        public GridColumnCollection Columns { get; protected set; }
        public GridColumnSortInfoCollection SortInfo { get; protected set; }

        /// <summary>
        /// In this stub the base class gives null here and an empty array from GetSelectedRows, and
        /// only GridView overrides them. DevExpress ColumnView returns the bound row and the
        /// selected handles.
        /// </summary>
        public virtual DataRow GetDataRow(int iRowHandle) => null;

        public virtual int[] GetSelectedRows() => new int[0];
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int iRowHandle, GridColumn oColumn, RepositoryItem oItem)
        {
            RowHandle = iRowHandle;
            Column = oColumn;
            RepositoryItem = oItem;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        internal event EventHandler Changed;
        private bool m_bMultiSelect;

        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;

        public bool MultiSelect
        {
            get { return m_bMultiSelect; }
            set { m_bMultiSelect = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }

    public class GridOptionsView
    {
        internal event EventHandler Changed;
        private bool m_bColumnAutoWidth = true;

        public bool ColumnAutoWidth
        {
            get { return m_bColumnAutoWidth; }
            set { m_bColumnAutoWidth = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool ShowAutoFilterRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
    }

    public class GridView : ColumnView
    {
        /// <summary>The handle of "no row".</summary>
        internal const int InvalidRowHandle = int.MinValue;

        private GridControl m_oGridControl;
        private CellGrid m_oGrid;
        private CellEditing m_oEdit;
        private DataView m_oView;
        private List<DataRowView> m_oRows = new List<DataRowView>();
        private List<int> m_oSelected = new List<int>();
        private int m_iFocused = InvalidRowHandle;
        private GridColumn m_oFocusedColumn;
        private bool m_bColumnsDirty = true;
        private bool m_bSyncing;
        private bool m_bRebuildPosted;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            // MultiSelect changes are passed straight to the inner DataGridView. Changing
            // ColumnAutoWidth rebuilds the shown columns.
            OptionsSelection.Changed += (s, e) => { if (m_oGrid != null) m_oGrid.MultiSelect = OptionsSelection.MultiSelect; };
            OptionsView.Changed += (s, e) => OnColumnsChanged();
        }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event EventHandler DoubleClick;
        public event Views.Base.FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event MouseEventHandler MouseUp;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CancelEventHandler ShowingEditor;

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public Rectangle CustomizationFormBounds { get; set; }
        public int GroupCount { get; set; }
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public GridControl GridControl
        {
            get { return m_oGridControl; }
            set
            {
                if (value == m_oGridControl) return;
                if (value != null && value.MainView != this) value.MainView = this;
                else Attach(value);
            }
        }

        public override BaseEdit ActiveEditor => m_oEdit?.Editor;

        public override GridColumn FocusedColumn
        {
            get { return m_oFocusedColumn; }
            set
            {
                if (value == m_oFocusedColumn) return;
                GridColumn oOld = m_oFocusedColumn;
                m_oFocusedColumn = value;
                FocusedColumnChanged?.Invoke(this, new Views.Base.FocusedColumnChangedEventArgs(oOld, value));
            }
        }

        public int RowCount => m_oRows.Count;

        public int SelectedRowsCount => GetSelectedRows().Length;

        public int FocusedRowHandle
        {
            get { return m_iFocused; }
            // Out-of-range handles are clamped here. A handle past the end focuses the last row,
            // and a negative handle gives InvalidRowHandle, so the negative handles DevExpress
            // uses for group rows cannot be focused in this stub.
            set { SetFocusedRow(value >= 0 && value < m_oRows.Count ? value : (m_oRows.Count > 0 && value >= 0 ? m_oRows.Count - 1 : InvalidRowHandle), true); }
        }

        public override DataRow GetDataRow(int iRowHandle)
        {
            return iRowHandle >= 0 && iRowHandle < m_oRows.Count ? m_oRows[iRowHandle].Row : null;
        }

        public DataRow GetFocusedDataRow() => GetDataRow(m_iFocused);

        public override int[] GetSelectedRows()
        {
            // When MultiSelect is off, the focused row alone counts as selected.
            if (!OptionsSelection.MultiSelect) return m_iFocused >= 0 ? new[] { m_iFocused } : new int[0];
            return m_oSelected.OrderBy(i => i).ToArray();
        }

        public void PostEditor()
        {
            m_oEdit?.Post();
        }

        /// <summary>Reads the bound rows again.</summary>
        public void RefreshData()
        {
            LoadRows();
        }

        /// <summary>Groups are shown as sorted runs of rows, so they are always open.</summary>
        public void ExpandAllGroups()
        {
        }

        /// <summary>Lets the user choose the shown columns in a check list.</summary>
        public void ColumnsCustomization()
        {
            // DevExpress opens a non-modal Customization Form where column headers are dragged in
            // and out. This stub instead shows a modal check list, and changes visibility only
            // after OK.
            using (Form frmColumns = new Form())
            {
                CheckedListBox lstColumns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                List<GridColumn> oColumns = Columns.Where(c => c.OptionsColumn.ShowInCustomizationForm).ToList();
                foreach (GridColumn oColumn in oColumns) lstColumns.Items.Add(oColumn.Caption, oColumn.Visible);
                Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                frmColumns.Text = "Columns";
                frmColumns.Controls.Add(lstColumns);
                frmColumns.Controls.Add(btnOK);
                frmColumns.AcceptButton = btnOK;
                frmColumns.StartPosition = FormStartPosition.CenterParent;
                if (!CustomizationFormBounds.IsEmpty) frmColumns.Size = CustomizationFormBounds.Size;
                if (frmColumns.ShowDialog(m_oGridControl?.FindForm()) != DialogResult.OK) return;
                for (int i = 0; i < oColumns.Count; i++) oColumns[i].Visible = lstColumns.GetItemChecked(i);
            }
        }

        internal void Attach(GridControl oControl)
        {
            Detach();
            m_oGridControl = oControl;
            if (oControl == null) return;
            m_oGrid = oControl.Grid;
            m_oGrid.MultiSelect = OptionsSelection.MultiSelect;
            m_oEdit = new CellEditing(m_oGrid);
            m_oGrid.CellValueNeeded += Grid_CellValueNeeded;
            m_oGrid.CellMouseClick += Grid_CellMouseClick;
            m_oGrid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            m_oGrid.SelectionChanged += Grid_SelectionChanged;
            m_oGrid.CurrentCellChanged += Grid_CurrentCellChanged;
            m_oGrid.KeyDown += Grid_KeyDown;
            m_oGrid.DoubleClick += Grid_DoubleClick;
            m_oGrid.MouseUp += Grid_MouseUp;
            m_oGrid.HandleCreated += Grid_HandleCreated;
            m_bColumnsDirty = true;
        }

        internal void Detach()
        {
            if (m_oGrid == null) { m_oGridControl = null; return; }
            m_oEdit.Close(false);
            m_oGrid.CellValueNeeded -= Grid_CellValueNeeded;
            m_oGrid.CellMouseClick -= Grid_CellMouseClick;
            m_oGrid.ColumnHeaderMouseClick -= Grid_ColumnHeaderMouseClick;
            m_oGrid.SelectionChanged -= Grid_SelectionChanged;
            m_oGrid.CurrentCellChanged -= Grid_CurrentCellChanged;
            m_oGrid.KeyDown -= Grid_KeyDown;
            m_oGrid.DoubleClick -= Grid_DoubleClick;
            m_oGrid.MouseUp -= Grid_MouseUp;
            m_oGrid.HandleCreated -= Grid_HandleCreated;
            m_oGrid.RowCount = 0;
            m_oGrid.Columns.Clear();
            m_oGrid = null;
            m_oEdit = null;
            m_oGridControl = null;
        }

        /// <summary>
        /// Only a DataView, a DataTable, the first table of a DataSet, or an IListSource whose list
        /// is a DataView gives rows in this stub. Any other list, such as a BindingList or an
        /// array, shows no rows, whereas DevExpress binds any IList. DataMember is ignored.
        /// </summary>
        internal void Bind(object oSource)
        {
            if (m_oView != null) m_oView.ListChanged -= View_ListChanged;
            m_oView = null;
            if (oSource is DataView) m_oView = (DataView)oSource;
            else if (oSource is DataTable) m_oView = ((DataTable)oSource).DefaultView;
            else if (oSource is DataSet) m_oView = ((DataSet)oSource).Tables.Count > 0 ? ((DataSet)oSource).Tables[0].DefaultView : null;
            else if (oSource is IListSource) m_oView = ((IListSource)oSource).GetList() as DataView;
            if (m_oView != null)
            {
                m_oView.ListChanged += View_ListChanged;
                if (Columns.Count == 0) PopulateColumns();
            }
            LoadRows();
        }

        private void PopulateColumns()
        {
            List<GridColumn> oNew = new List<GridColumn>();
            foreach (DataColumn oData in m_oView.Table.Columns)
            {
                GridColumn oColumn = new GridColumn();
                oColumn.FieldName = oData.ColumnName;
                oColumn.Name = "col" + oData.ColumnName;
                oColumn.SetVisibleIndexRaw(oNew.Count);
                oNew.Add(oColumn);
            }
            Columns.AddRange(oNew.ToArray());
        }

        /// <summary>
        /// Value edits only repaint the grid. Added, removed or moved rows trigger a reload, and
        /// once the control has a handle, several changes in a row are merged into one reload
        /// posted to the message loop.
        /// </summary>
        private void View_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                m_oGrid?.Invalidate();
                return;
            }
            if (m_oGridControl != null && m_oGridControl.IsHandleCreated)
            {
                if (m_bRebuildPosted) return;
                m_bRebuildPosted = true;
                m_oGridControl.BeginInvoke((MethodInvoker)delegate { m_bRebuildPosted = false; LoadRows(); });
            }
            else LoadRows();
        }

        internal void OnColumnsChanged()
        {
            m_bColumnsDirty = true;
            ShowRows();
        }

        internal void OnSortChanged()
        {
            LoadRows();
        }

        /// <summary>The columns the rows are ordered by: the sort info first, then other sorted columns.</summary>
        private List<GridColumn> SortColumns()
        {
            List<GridColumn> oSort = SortInfo.Select(s => s.Column).Where(c => c.SortOrder != ColumnSortOrder.None).ToList();
            oSort.AddRange(Columns.Where(c => c.SortOrder != ColumnSortOrder.None && !oSort.Contains(c)));
            return oSort;
        }

        /// <summary>
        /// After a reload, focus stays on the same DataRow if it is still present, otherwise it
        /// moves to row 0. Selection is always reset to the focused row alone, so a multi-row
        /// selection is lost whenever the data or the sort changes.
        /// </summary>
        private void LoadRows()
        {
            m_oEdit?.Finish();
            DataRow oFocusedRow = GetDataRow(m_iFocused);
            List<DataRowView> oRows = new List<DataRowView>();
            if (m_oView != null) for (int i = 0; i < m_oView.Count; i++) oRows.Add(m_oView[i]);
            List<GridColumn> oSort = SortColumns();
            if (oSort.Count > 0)
            {
                IOrderedEnumerable<DataRowView> oOrdered = null;
                foreach (GridColumn oColumn in oSort)
                {
                    GridColumn oKey = oColumn;
                    Func<DataRowView, object> oGet = r => ValueOf(r.Row, oKey.FieldName);
                    IComparer<object> oCompare = Comparer<object>.Create(XtraTreeList.TreeList.CompareValues);
                    bool bDesc = oColumn.SortOrder == ColumnSortOrder.Descending;
                    if (oOrdered == null) oOrdered = bDesc ? oRows.OrderByDescending(oGet, oCompare) : oRows.OrderBy(oGet, oCompare);
                    else oOrdered = bDesc ? oOrdered.ThenByDescending(oGet, oCompare) : oOrdered.ThenBy(oGet, oCompare);
                }
                oRows = oOrdered.ToList();
            }
            m_oRows = oRows;
            int iOld = m_iFocused;
            int iNew = oFocusedRow == null ? -1 : oRows.FindIndex(r => r.Row == oFocusedRow);
            if (iNew < 0) iNew = oRows.Count > 0 ? 0 : InvalidRowHandle;
            m_iFocused = iNew;
            m_oSelected = iNew >= 0 ? new List<int> { iNew } : new List<int>();
            ShowRows();
            // FocusedRowChanged is raised when the handle changes or when the same handle now
            // points to a different row. For example, if focus was on handle 2 and that row moved
            // to handle 5, the event reports 2 to 5.
            if (iOld != iNew || oFocusedRow != GetDataRow(iNew)) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(iOld, iNew));
        }

        private static object ValueOf(DataRow oRow, string sFieldName)
        {
            if (oRow == null || oRow.RowState == DataRowState.Deleted || oRow.RowState == DataRowState.Detached) return null;
            return sFieldName != null && oRow.Table.Columns.Contains(sFieldName) ? oRow[sFieldName] : null;
        }

        internal string GetRowDisplayText(int iRowHandle, GridColumn oColumn)
        {
            object oValue = ValueOf(GetDataRow(iRowHandle), oColumn.FieldName);
            RepositoryItemCheckEdit oCheck = oColumn.ColumnEdit as RepositoryItemCheckEdit;
            if (oCheck != null) return oCheck.IsChecked(oValue) ? "Checked" : "Unchecked";
            return ((ICellColumn)oColumn).FormatValue(oValue);
        }

        private void ShowRows()
        {
            if (m_oGrid == null) return;
            m_bSyncing = true;
            try
            {
                m_oEdit.Finish();
                if (m_bColumnsDirty)
                {
                    m_bColumnsDirty = false;
                    m_oGrid.RowCount = 0;
                    m_oGrid.Columns.Clear();
                    foreach (GridColumn oColumn in Columns.VisibleOrder())
                    {
                        DataGridViewColumn oView = m_oGrid.AddCellColumn(oColumn);
                        if (OptionsView.ColumnAutoWidth)
                        {
                            oView.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            oView.FillWeight = Math.Max(1, oColumn.Width);
                        }
                        if (oColumn.Fixed != FixedStyle.None) oView.Frozen = oColumn.Fixed == FixedStyle.Left;
                        if (oColumn.SortOrder != ColumnSortOrder.None)
                            oView.HeaderCell.SortGlyphDirection = oColumn.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                    }
                }
                m_oGrid.RowCount = m_oGrid.Columns.Count == 0 ? 0 : m_oRows.Count;
                SyncGridSelection();
                m_oGrid.Invalidate();
            }
            finally
            {
                m_bSyncing = false;
            }
        }

        private void SyncGridSelection()
        {
            if (m_oGrid == null) return;
            bool bWas = m_bSyncing;
            m_bSyncing = true;
            try
            {
                if (m_iFocused >= 0 && m_iFocused < m_oGrid.RowCount && m_oGrid.Columns.Count > 0)
                {
                    int iColumn = m_oGrid.CurrentCell != null ? m_oGrid.CurrentCell.ColumnIndex : 0;
                    if (iColumn < 0 || iColumn >= m_oGrid.Columns.Count) iColumn = 0;
                    m_oGrid.CurrentCell = m_oGrid.Rows[m_iFocused].Cells[iColumn];
                }
                m_oGrid.ClearSelection();
                foreach (int iRow in GetSelectedRows())
                    if (iRow >= 0 && iRow < m_oGrid.RowCount) m_oGrid.Rows[iRow].Selected = true;
            }
            finally
            {
                m_bSyncing = bWas;
            }
        }

        private void SetFocusedRow(int iRow, bool bSelect)
        {
            if (iRow == m_iFocused && !bSelect) return;
            m_oEdit?.Close(true);
            int iOld = m_iFocused;
            m_iFocused = iRow;
            List<int> oOldSelected = m_oSelected;
            if (bSelect) m_oSelected = iRow >= 0 ? new List<int> { iRow } : new List<int>();
            SyncGridSelection();
            if (iOld != iRow) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(iOld, iRow));
            if (bSelect && !oOldSelected.SequenceEqual(m_oSelected)) SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= m_oRows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= m_oGrid.Columns.Count) return;
            GridColumn oColumn = m_oGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (oColumn == null) return;
            e.Value = CellGrid.DisplayValue(oColumn, ValueOf(m_oRows[e.RowIndex].Row, oColumn.FieldName));
        }

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex != m_iFocused) return;
            GridColumn oColumn = m_oGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (oColumn != null) OpenEditor(e.RowIndex, oColumn, e.ColumnIndex, true);
        }

        /// <summary>Opens the cell's editor (after CustomRowCellEdit and ShowingEditor); a check cell toggles at once.</summary>
        private void OpenEditor(int iRow, GridColumn oColumn, int iColumn, bool bToggleCheck)
        {
            // The column's editor item goes first to CustomRowCellEdit, and ShowingEditor can then
            // cancel. Without a repository item, a plain text editor is used.
            if (!OptionsBehavior.Editable || !((ICellColumn)oColumn).CanEdit) return;
            CustomRowCellEditEventArgs oArgs = new CustomRowCellEditEventArgs(iRow, oColumn, oColumn.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, oArgs);
            if (ShowingEditor != null)
            {
                CancelEventArgs oCancel = new CancelEventArgs();
                ShowingEditor(this, oCancel);
                if (oCancel.Cancel) return;
            }
            RepositoryItem oItem = oArgs.RepositoryItem ?? new RepositoryItemTextEdit();
            if (oItem.ReadOnly && oItem is RepositoryItemCheckEdit) return;
            DataRow oRow = m_oRows[iRow].Row;
            string sField = oColumn.FieldName;
            BaseEdit oEditor = m_oEdit.Open(iRow, iColumn, oItem, ValueOf(oRow, sField), v => PostValue(oRow, oColumn, v));
            CheckEditor oCheck = oEditor as CheckEditor;
            if (oCheck != null && bToggleCheck)
            {
                oCheck.Toggle();
                m_oEdit.Close(true);
            }
        }

        /// <summary>Writes an edited value into the row and raises CellValueChanged.</summary>
        private void PostValue(DataRow oRow, GridColumn oColumn, object oValue)
        {
            if (oRow == null || !oRow.Table.Columns.Contains(oColumn.FieldName)) return;
            DataColumn oData = oRow.Table.Columns[oColumn.FieldName];
            // A non-string value for a string column is formatted with the column's text
            // DisplayFormat when one is set. An empty string given to a non-string column is
            // stored as DBNull.
            if (oData.DataType == typeof(string) && oValue != null && !(oValue is string))
            {
                RepositoryItemTextEdit oText = oColumn.ColumnEdit as RepositoryItemTextEdit;
                oValue = oText != null && oText.DisplayFormat.FormatType != FormatType.None ? oText.DisplayFormat.Format(oValue) : oValue.ToString();
            }
            if (oValue is string && ((string)oValue).Length == 0 && oData.DataType != typeof(string)) oValue = DBNull.Value;
            oRow[oData] = oValue ?? DBNull.Value;
            int iHandle = m_oRows.FindIndex(r => r.Row == oRow);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(iHandle, oColumn, oValue));
        }

        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A left click sorts by this column alone, toggling between ascending and descending.
            // Shift and Ctrl are ignored here, unlike DevExpress, where Shift+click adds the
            // column to the existing sort and Ctrl+click clears it.
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
            GridColumn oColumn = m_oGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (oColumn == null || oColumn.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            ColumnSortOrder eNew = oColumn.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (GridColumn oOther in Columns) oOther.SetSortRaw(ColumnSortOrder.None);
            oColumn.SortOrder = eNew;
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (m_bSyncing) return;
            // Selection changes the grid makes by itself, not from the user, are undone by
            // re-applying this view's own selection on the next message-loop turn.
            if (!m_oGrid.UserActing || m_oGrid.CurrentCell == null)
            {
                CellGrid oGrid = m_oGrid;
                if (!m_oGrid.UserActing && oGrid.IsHandleCreated) oGrid.BeginInvoke((MethodInvoker)delegate { if (m_oGrid == oGrid) SyncGridSelection(); });
                return;
            }
            int iCurrent = m_oGrid.CurrentCell.RowIndex;
            List<int> oSelected = new List<int>();
            foreach (DataGridViewRow oRow in m_oGrid.SelectedRows) oSelected.Add(oRow.Index);
            if (!OptionsSelection.MultiSelect) oSelected = iCurrent >= 0 ? new List<int> { iCurrent } : new List<int>();
            oSelected.Sort();
            bool bSelectionChanged = !oSelected.SequenceEqual(m_oSelected.OrderBy(i => i));
            m_oSelected = oSelected;
            if (iCurrent != m_iFocused)
            {
                m_oEdit.Close(true);
                int iOld = m_iFocused;
                m_iFocused = iCurrent;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(iOld, iCurrent));
            }
            if (bSelectionChanged) SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (m_oGrid.CurrentCell == null || m_bSyncing) return;
            GridColumn oColumn = m_oGrid.Columns[m_oGrid.CurrentCell.ColumnIndex].Tag as GridColumn;
            if (oColumn != null) FocusedColumn = oColumn;
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled || m_oGrid.CurrentCell == null || m_iFocused < 0) return;
            GridColumn oColumn = m_oGrid.Columns[m_oGrid.CurrentCell.ColumnIndex].Tag as GridColumn;
            if (oColumn == null) return;
            if ((e.KeyCode == Keys.Space && oColumn.ColumnEdit is RepositoryItemCheckEdit) || e.KeyCode == Keys.F2)
            {
                OpenEditor(m_iFocused, oColumn, m_oGrid.CurrentCell.ColumnIndex, e.KeyCode == Keys.Space);
                e.Handled = true;
            }
        }

        private void Grid_HandleCreated(object sender, EventArgs e)
        {
            CellGrid oGrid = m_oGrid;
            oGrid.BeginInvoke((MethodInvoker)delegate { if (m_oGrid == oGrid) SyncGridSelection(); });
        }

        private void Grid_DoubleClick(object sender, EventArgs e) => DoubleClick?.Invoke(this, e);

        private void Grid_MouseUp(object sender, MouseEventArgs e) => MouseUp?.Invoke(this, e);
    }
}

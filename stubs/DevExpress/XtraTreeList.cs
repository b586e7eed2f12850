// Stand-in for the DevExpress tree list (DevExpress.XtraTreeList.TreeList), built on a DataGridView in
// virtual mode: it binds to a DataView, DataTable or DataSet, builds its nodes from KeyFieldName and
// ParentFieldName, shows one row per unfolded node (a leading +/- column folds and unfolds), shows check
// columns as check boxes that toggle between ValueChecked and ValueUnchecked, edits other cells with the
// column's repository item, and raises focus, selection, expand and mouse events as the user acts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oOldNode, TreeListNode oNode)
        {
            OldNode = oOldNode;
            Node = oNode;
        }

        internal TreeListNode OldNode { get; }
        internal TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(TreeListColumn oOldColumn, TreeListColumn oColumn)
        {
            OldColumn = oOldColumn;
            Column = oColumn;
        }

        internal TreeListColumn OldColumn { get; }
        internal TreeListColumn Column { get; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode oNode)
        {
            Node = oNode;
        }

        internal TreeListNode Node { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool PopulateServiceColumns { get; set; }
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        private bool m_bMultiSelect;

        internal event EventHandler Changed;

        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;

        public bool MultiSelect
        {
            get { return m_bMultiSelect; }
            set { m_bMultiSelect = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }

    public class TreeListOptionsView
    {
        private bool m_bAutoWidth = true;
        private bool m_bShowColumns = true;

        internal event EventHandler Changed;

        public bool AutoWidth
        {
            get { return m_bAutoWidth; }
            set { m_bAutoWidth = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool ShowColumns
        {
            get { return m_bShowColumns; }
            set { m_bShowColumns = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
    }

    /// <summary>The selected nodes (without multi-select: the focused node).</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList m_oOwner;

        internal TreeListMultiSelection(TreeList oOwner)
        {
            m_oOwner = oOwner;
        }

        public int Count => m_oOwner.SelectedList.Count;

        public TreeListNode this[int iIndex] => m_oOwner.SelectedList[iIndex];

        public IEnumerator<TreeListNode> GetEnumerator() => new List<TreeListNode>(m_oOwner.SelectedList).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TreeList : Control, ISupportInitialize
    {
        private readonly CellGrid m_oGrid = new CellGrid();
        private readonly CellEditing m_oEdit;
        private object m_oDataSource;
        private DataView m_oView;
        private string m_sKeyFieldName = "ID";
        private string m_sParentFieldName = "ParentID";
        private TreeListNodes m_oRoots;
        private List<TreeListNode> m_oShown = new List<TreeListNode>();
        private List<TreeListNode> m_oSelected = new List<TreeListNode>();
        private TreeListNode m_oFocused;
        private TreeListColumn m_oFocusedColumn;
        private bool m_bDirty;
        private bool m_bColumnsDirty = true;
        private bool m_bRebuildPosted;
        private int m_iHold;
        private bool m_bSyncing;

        public TreeList()
        {
            m_oRoots = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            Selection = new TreeListMultiSelection(this);
            m_oEdit = new CellEditing(m_oGrid);
            OptionsSelection.Changed += (s, e) => m_oGrid.MultiSelect = OptionsSelection.MultiSelect;
            OptionsView.Changed += (s, e) => OnColumnsChanged();
            Controls.Add(m_oGrid);
            Size = new Size(200, 150);

            m_oGrid.CellValueNeeded += Grid_CellValueNeeded;
            m_oGrid.CellMouseClick += Grid_CellMouseClick;
            m_oGrid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            m_oGrid.SelectionChanged += Grid_SelectionChanged;
            m_oGrid.CurrentCellChanged += Grid_CurrentCellChanged;
            m_oGrid.KeyDown += Grid_KeyDown;
            m_oGrid.ColumnWidthChanged += (s, e) =>
            {
                TreeListColumn oColumn = e.Column.Tag as TreeListColumn;
                if (oColumn != null && !m_bSyncing && !OptionsView.AutoWidth) oColumn.SetWidthFromGrid(e.Column.Width);
            };
            m_oGrid.HandleCreated += (s, e) => m_oGrid.BeginInvoke((MethodInvoker)SyncGridSelection);
            m_oGrid.Click += (s, e) => OnClick(e);
            m_oGrid.DoubleClick += (s, e) => OnDoubleClick(e);
            m_oGrid.MouseClick += (s, e) => OnMouseClick(e);
            m_oGrid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            m_oGrid.MouseDown += (s, e) => OnMouseDown(e);
            m_oGrid.MouseUp += (s, e) => OnMouseUp(e);
            m_oGrid.KeyPress += (s, e) => OnKeyPress(e);
            m_oGrid.KeyUp += (s, e) => OnKeyUp(e);
        }

        public event NodeEventHandler AfterExpand;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event EventHandler SelectionChanged;

        public TreeListColumnCollection Columns { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListMultiSelection Selection { get; }
        public object RootValue { get; set; } = 0;

        public BaseEdit ActiveEditor => m_oEdit.Editor;

        public object DataSource
        {
            get { return m_oDataSource; }
            set
            {
                m_oEdit.Close(false);
                if (m_oView != null) m_oView.ListChanged -= View_ListChanged;
                m_oDataSource = value;
                m_oView = ResolveView(value);
                if (m_oView != null)
                {
                    m_oView.ListChanged += View_ListChanged;
                    if (Columns.Count == 0) PopulateColumns();
                }
                Rebuild();
            }
        }

        public string KeyFieldName
        {
            get { return m_sKeyFieldName; }
            set { m_sKeyFieldName = value ?? string.Empty; Rebuild(); }
        }

        public string ParentFieldName
        {
            get { return m_sParentFieldName; }
            set { m_sParentFieldName = value ?? string.Empty; Rebuild(); }
        }

        public TreeListNodes Nodes
        {
            get { EnsureBuilt(); return m_oRoots; }
        }

        public TreeListNode FocusedNode
        {
            get { EnsureBuilt(); return m_oFocused; }
            set { EnsureBuilt(); SetFocus(value, true); }
        }

        public TreeListColumn FocusedColumn
        {
            get { return m_oFocusedColumn; }
            set
            {
                if (value == m_oFocusedColumn) return;
                TreeListColumn oOld = m_oFocusedColumn;
                m_oFocusedColumn = value;
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(oOld, value));
            }
        }

        internal List<TreeListNode> SelectedList
        {
            get { EnsureBuilt(); return m_oSelected; }
        }

        internal List<TreeListNode> ShownNodes
        {
            get { EnsureBuilt(); return m_oShown; }
        }

        public void BeginInit() => m_iHold++;

        public void EndInit() => EndHold();

        public void BeginUpdate() => m_iHold++;

        public void EndUpdate() => EndHold();

        private void EndHold()
        {
            if (m_iHold > 0) m_iHold--;
            if (m_iHold == 0) { EnsureBuilt(); ShowRows(); }
        }

        public void ForceInitialize()
        {
            EnsureBuilt();
        }

        /// <summary>Builds the nodes again from the bound rows.</summary>
        public void RefreshDataSource()
        {
            Rebuild();
        }

        public void PostEditor()
        {
            m_oEdit.Post();
        }

        public void EndCurrentEdit()
        {
            m_oEdit.Close(true);
        }

        /// <summary>Takes every node out of the tree; the bound rows stay.</summary>
        public void ClearNodes()
        {
            m_oEdit.Close(false);
            m_bDirty = false;
            m_oRoots = new TreeListNodes(this, null);
            OnNodesCleared();
        }

        internal void OnNodesCleared()
        {
            TreeListNode oOld = m_oFocused;
            m_oFocused = null;
            m_oSelected = new List<TreeListNode>();
            ShowRows();
            if (oOld != null) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oOld, null));
        }

        /// <summary>Deletes the node's row from the bound data.</summary>
        public void DeleteNode(TreeListNode oNode)
        {
            if (oNode == null) return;
            m_oEdit.Close(false);
            if (oNode.Row != null && oNode.Row.RowState != DataRowState.Deleted && oNode.Row.RowState != DataRowState.Detached) oNode.Row.Delete();
            Rebuild();
        }

        public void ClearSorting()
        {
            foreach (TreeListColumn oColumn in Columns) oColumn.SetSortRaw(SortOrder.None);
            Rebuild();
        }

        /// <summary>The first node (in tree order) whose field holds the value.</summary>
        public TreeListNode FindNodeByFieldValue(string sFieldName, object oValue)
        {
            foreach (TreeListNode oNode in AllNodes(Nodes))
            {
                if (SameValue(oNode.GetValue(sFieldName), oValue)) return oNode;
            }
            return null;
        }

        public void SetFocusedNode(TreeListNode oNode)
        {
            FocusedNode = oNode;
        }

        /// <summary>Unfolds the node's parents and scrolls the node into view.</summary>
        public void MakeNodeVisible(TreeListNode oNode)
        {
            if (oNode == null) return;
            for (TreeListNode oParent = oNode.ParentNode; oParent != null; oParent = oParent.ParentNode) oParent.Expanded = true;
            ShowRows();
            int iRow = m_oShown.IndexOf(oNode);
            if (iRow >= 0 && m_oGrid.RowCount > 0)
            {
                try { m_oGrid.FirstDisplayedScrollingRowIndex = iRow; }
                catch (InvalidOperationException) { }
            }
        }

        internal void ExpandAll(TreeListNode oNode)
        {
            List<TreeListNode> oExpanded = new List<TreeListNode>();
            foreach (TreeListNode oEach in AllNodes(oNode.Nodes).Concat(new[] { oNode }))
            {
                if (!oEach.Expanded && oEach.Nodes.Count > 0) oExpanded.Add(oEach);
                oEach.Expanded = true;
            }
            ShowRows();
            foreach (TreeListNode oEach in oExpanded) AfterExpand?.Invoke(this, new NodeEventArgs(oEach));
        }

        internal bool IsSelected(TreeListNode oNode) => SelectedList.Contains(oNode);

        internal void SetSelected(TreeListNode oNode, bool bSelected)
        {
            List<TreeListNode> oNew = OptionsSelection.MultiSelect ? new List<TreeListNode>(SelectedList) : new List<TreeListNode>();
            if (bSelected) { if (!oNew.Contains(oNode)) oNew.Add(oNode); }
            else oNew.Remove(oNode);
            m_oSelected = oNew;
            SyncGridSelection();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void InvalidateNode(TreeListNode oNode)
        {
            int iRow = m_oShown.IndexOf(oNode);
            if (iRow >= 0 && iRow < m_oGrid.RowCount) m_oGrid.InvalidateRow(iRow);
        }

        internal void OnColumnsChanged()
        {
            m_bColumnsDirty = true;
            if (m_iHold == 0 && !m_bDirty) ShowRows();
        }

        /// <summary>
        /// Only one column sorts at a time in this stub: giving one column a sort order clears the
        /// sort order of every other column before the rebuild. The DevExpress TreeList can sort by
        /// several columns at once.
        /// </summary>
        internal void OnSortChanged(TreeListColumn oColumn)
        {
            if (oColumn.SortOrder != SortOrder.None)
            {
                foreach (TreeListColumn oOther in Columns) if (oOther != oColumn) oOther.SetSortRaw(SortOrder.None);
            }
            Rebuild();
        }

        private static DataView ResolveView(object oSource)
        {
            if (oSource is DataView) return (DataView)oSource;
            if (oSource is DataTable) return ((DataTable)oSource).DefaultView;
            if (oSource is DataSet) return ((DataSet)oSource).Tables.Count > 0 ? ((DataSet)oSource).Tables[0].DefaultView : null;
            if (oSource is IListSource) return ((IListSource)oSource).GetList() as DataView;
            return null;
        }

        /// <summary>Makes one column per field of the bound rows (key and parent fields only when asked).</summary>
        private void PopulateColumns()
        {
            List<TreeListColumn> oNew = new List<TreeListColumn>();
            foreach (DataColumn oData in m_oView.Table.Columns)
            {
                bool bService = string.Equals(oData.ColumnName, m_sKeyFieldName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(oData.ColumnName, m_sParentFieldName, StringComparison.OrdinalIgnoreCase);
                if (bService && !OptionsBehavior.PopulateServiceColumns) continue;
                TreeListColumn oColumn = new TreeListColumn();
                oColumn.FieldName = oData.ColumnName;
                oColumn.Name = "col" + oData.ColumnName;
                oColumn.SetVisibleIndexRaw(oNew.Count);
                oNew.Add(oColumn);
            }
            Columns.AddRange(oNew.ToArray());
        }

        private void View_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                m_oGrid.Invalidate();
                return;
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorChanged
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
            {
                m_oGrid.Invalidate();
                return;
            }
            m_bDirty = true;
            if (IsHandleCreated && !m_bRebuildPosted)
            {
                m_bRebuildPosted = true;
                BeginInvoke((MethodInvoker)delegate { m_bRebuildPosted = false; EnsureBuilt(); });
            }
        }

        private void Rebuild()
        {
            m_bDirty = true;
            if (m_iHold == 0) EnsureBuilt();
        }

        private void EnsureBuilt()
        {
            if (!m_bDirty) return;
            m_bDirty = false;
            m_oEdit.Finish();

            object oFocusKey = m_oFocused == null ? null : KeyOf(m_oFocused);
            HashSet<string> oExpandedKeys = new HashSet<string>(AllNodes(m_oRoots).Where(n => n.Expanded).Select(n => Convert.ToString(KeyOf(n))));

            TreeListNodes oRoots = new TreeListNodes(this, null);
            List<TreeListNode> oAll = new List<TreeListNode>();
            if (m_oView != null)
            {
                for (int i = 0; i < m_oView.Count; i++) oAll.Add(new TreeListNode(this, m_oView[i].Row, i));
                DataColumnCollection oCols = m_oView.Table.Columns;
                bool bKey = oCols.Contains(m_sKeyFieldName);
                bool bParent = bKey && oCols.Contains(m_sParentFieldName);
                Dictionary<string, TreeListNode> oByKey = new Dictionary<string, TreeListNode>();
                if (bParent)
                {
                    foreach (TreeListNode oNode in oAll)
                    {
                        string sKey = Convert.ToString(oNode.Row[m_sKeyFieldName]);
                        if (!oByKey.ContainsKey(sKey)) oByKey[sKey] = oNode;
                    }
                }
                foreach (TreeListNode oNode in oAll)
                {
                    TreeListNode oParent = null;
                    if (bParent)
                    {
                        object oParentValue = oNode.Row[m_sParentFieldName];
                        if (oParentValue != DBNull.Value && !SameValue(oParentValue, RootValue))
                            oByKey.TryGetValue(Convert.ToString(oParentValue), out oParent);
                        for (TreeListNode oUp = oParent; oUp != null; oUp = oUp.ParentNode)
                        {
                            if (oUp == oNode) { oParent = null; break; }
                        }
                    }
                    oNode.ParentNode = oParent;
                    (oParent == null ? oRoots : oParent.Nodes).List.Add(oNode);
                    if (oExpandedKeys.Contains(Convert.ToString(KeyOf(oNode)))) oNode.Expanded = true;
                }
            }
            TreeListColumn oSort = Columns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
            if (oSort != null) SortNodes(oRoots, oSort);
            m_oRoots = oRoots;

            TreeListNode oOldFocus = m_oFocused;
            TreeListNode oNewFocus = null;
            if (oFocusKey != null) oNewFocus = AllNodes(oRoots).FirstOrDefault(n => SameValue(KeyOf(n), oFocusKey));
            if (oNewFocus == null) oNewFocus = oRoots.FirstNode;
            m_oFocused = oNewFocus;
            m_oSelected = oNewFocus == null ? new List<TreeListNode>() : new List<TreeListNode> { oNewFocus };
            m_bColumnsDirty = true;
            ShowRows();
            bool bSameKey = oOldFocus != null && oNewFocus != null && SameValue(KeyOf(oOldFocus), KeyOf(oNewFocus));
            if (oOldFocus != oNewFocus && !bSameKey)
            {
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oOldFocus, oNewFocus));
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private object KeyOf(TreeListNode oNode)
        {
            object oKey = oNode.GetValue(m_sKeyFieldName);
            return oKey ?? (object)oNode.Id;
        }

        private static bool SameValue(object oA, object oB)
        {
            if (oA == null || oA == DBNull.Value) return oB == null || oB == DBNull.Value;
            if (oB == null || oB == DBNull.Value) return false;
            return Equals(oA, oB) || string.Equals(Convert.ToString(oA), Convert.ToString(oB), StringComparison.OrdinalIgnoreCase);
        }

        private static void SortNodes(TreeListNodes oNodes, TreeListColumn oColumn)
        {
            List<TreeListNode> oList = oNodes.List;
            List<TreeListNode> oSorted = oList.Select((n, i) => new { n, i })
                .OrderBy(x => x.n.GetValue(oColumn.FieldName), Comparer<object>.Create(CompareValues))
                .ThenBy(x => x.i).Select(x => x.n).ToList();
            if (oColumn.SortOrder == SortOrder.Descending) oSorted.Reverse();
            oList.Clear();
            oList.AddRange(oSorted);
            foreach (TreeListNode oNode in oList) SortNodes(oNode.Nodes, oColumn);
        }

        internal static int CompareValues(object oA, object oB)
        {
            bool bNullA = oA == null || oA == DBNull.Value, bNullB = oB == null || oB == DBNull.Value;
            if (bNullA || bNullB) return bNullA == bNullB ? 0 : (bNullA ? -1 : 1);
            if (oA.GetType() == oB.GetType() && oA is IComparable) return ((IComparable)oA).CompareTo(oB);
            return string.Compare(oA.ToString(), oB.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes oNodes)
        {
            foreach (TreeListNode oNode in oNodes.List.ToList())
            {
                yield return oNode;
                foreach (TreeListNode oChild in AllNodes(oNode.Nodes)) yield return oChild;
            }
        }

        private bool HasHierarchy => m_oRoots.List.Any(n => n.Nodes.Count > 0);

        /// <summary>Lays out the display columns and one display row per unfolded node.</summary>
        private void ShowRows()
        {
            if (m_iHold > 0) return;
            m_bSyncing = true;
            try
            {
                m_oEdit.Finish();
                List<TreeListNode> oShown = new List<TreeListNode>();
                AddShown(m_oRoots, oShown);
                m_oShown = oShown;
                if (m_bColumnsDirty)
                {
                    m_bColumnsDirty = false;
                    m_oGrid.RowCount = 0;
                    m_oGrid.Columns.Clear();
                    if (HasHierarchy)
                    {
                        DataGridViewTextBoxColumn oTreeColumn = new DataGridViewTextBoxColumn();
                        oTreeColumn.HeaderText = string.Empty;
                        oTreeColumn.Width = 24 + 14 * Math.Min(10, MaxLevel(m_oRoots));
                        oTreeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                        oTreeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        m_oGrid.Columns.Add(oTreeColumn);
                    }
                    foreach (TreeListColumn oColumn in Columns.VisibleOrder())
                    {
                        DataGridViewColumn oView = m_oGrid.AddCellColumn(oColumn);
                        if (OptionsView.AutoWidth)
                        {
                            oView.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            oView.FillWeight = Math.Max(1, oColumn.Width);
                        }
                        if (oColumn.SortOrder != SortOrder.None) oView.HeaderCell.SortGlyphDirection = oColumn.SortOrder;
                    }
                    m_oGrid.ColumnHeadersVisible = OptionsView.ShowColumns;
                }
                m_oGrid.RowCount = m_oGrid.Columns.Count == 0 ? 0 : m_oShown.Count;
                SyncGridSelection();
                m_oGrid.Invalidate();
            }
            finally
            {
                m_bSyncing = false;
            }
        }

        private static int MaxLevel(TreeListNodes oNodes)
        {
            int iMax = 0;
            foreach (TreeListNode oNode in oNodes.List) if (oNode.Nodes.Count > 0) iMax = Math.Max(iMax, 1 + MaxLevel(oNode.Nodes));
            return iMax;
        }

        private static void AddShown(TreeListNodes oNodes, List<TreeListNode> oShown)
        {
            foreach (TreeListNode oNode in oNodes.List)
            {
                oShown.Add(oNode);
                if (oNode.Expanded) AddShown(oNode.Nodes, oShown);
            }
        }

        /// <summary>Marks the focused and selected nodes' rows in the display grid.</summary>
        private void SyncGridSelection()
        {
            bool bWas = m_bSyncing;
            m_bSyncing = true;
            try
            {
                m_oGrid.ClearSelection();
                int iFocusRow = m_oFocused == null ? -1 : m_oShown.IndexOf(m_oFocused);
                if (iFocusRow >= 0 && iFocusRow < m_oGrid.RowCount && m_oGrid.Columns.Count > 0)
                {
                    int iColumn = m_oGrid.CurrentCell != null ? m_oGrid.CurrentCell.ColumnIndex : 0;
                    if (iColumn < 0 || iColumn >= m_oGrid.Columns.Count) iColumn = 0;
                    m_oGrid.CurrentCell = m_oGrid.Rows[iFocusRow].Cells[iColumn];
                }
                m_oGrid.ClearSelection();
                foreach (TreeListNode oNode in m_oSelected)
                {
                    int iRow = m_oShown.IndexOf(oNode);
                    if (iRow >= 0 && iRow < m_oGrid.RowCount) m_oGrid.Rows[iRow].Selected = true;
                }
            }
            finally
            {
                m_bSyncing = bWas;
            }
        }

        private void SetFocus(TreeListNode oNode, bool bSelect)
        {
            if (oNode == m_oFocused && (!bSelect || (m_oSelected.Count == 1 && m_oSelected[0] == oNode))) return;
            m_oEdit.Close(true);
            TreeListNode oOld = m_oFocused;
            m_oFocused = oNode;
            if (oNode != null)
            {
                bool bShown = m_oShown.Contains(oNode);
                for (TreeListNode oParent = oNode.ParentNode; oParent != null; oParent = oParent.ParentNode) oParent.Expanded = true;
                if (!bShown) ShowRows();
            }
            bool bSelectionChanged = false;
            if (bSelect)
            {
                m_oSelected = oNode == null ? new List<TreeListNode>() : new List<TreeListNode> { oNode };
                bSelectionChanged = true;
            }
            SyncGridSelection();
            if (oOld != oNode) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oOld, oNode));
            if (bSelectionChanged) SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private TreeListNode NodeAt(int iRow) => iRow >= 0 && iRow < m_oShown.Count ? m_oShown[iRow] : null;

        private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            TreeListNode oNode = NodeAt(e.RowIndex);
            if (oNode == null || e.ColumnIndex < 0 || e.ColumnIndex >= m_oGrid.Columns.Count) return;
            TreeListColumn oColumn = m_oGrid.Columns[e.ColumnIndex].Tag as TreeListColumn;
            if (oColumn == null)
            {
                string sGlyph = oNode.Nodes.Count > 0 ? (oNode.Expanded ? "\u2212" : "+") : (oNode.Level > 0 ? "\u2514" : " ");
                e.Value = new string(' ', 3 * oNode.Level) + sGlyph;
                return;
            }
            e.Value = CellGrid.DisplayValue(oColumn, oNode.GetValue(oColumn.FieldName));
        }

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            TreeListNode oNode = NodeAt(e.RowIndex);
            if (oNode == null || e.ColumnIndex < 0) return;
            TreeListColumn oColumn = m_oGrid.Columns[e.ColumnIndex].Tag as TreeListColumn;
            if (oColumn == null)
            {
                ToggleExpanded(oNode);
                return;
            }
            if (m_oFocused != oNode) return;
            OpenEditor(oNode, oColumn, e.RowIndex, e.ColumnIndex, true);
        }

        private void ToggleExpanded(TreeListNode oNode)
        {
            if (oNode.Nodes.Count == 0) return;
            oNode.Expanded = !oNode.Expanded;
            ShowRows();
            if (oNode.Expanded) AfterExpand?.Invoke(this, new NodeEventArgs(oNode));
        }

        /// <summary>Opens the column's editor on the focused node's cell; a check cell toggles at once.</summary>
        private void OpenEditor(TreeListNode oNode, TreeListColumn oColumn, int iRow, int iColumn, bool bToggleCheck)
        {
            ICellColumn oCell = oColumn;
            if (!OptionsBehavior.Editable || !oCell.CanEdit) return;
            RepositoryItem oItem = oColumn.ColumnEdit ?? new RepositoryItemTextEdit();
            if (oItem.ReadOnly && oItem is RepositoryItemCheckEdit) return;
            TreeListNode oTarget = oNode;
            string sField = oColumn.FieldName;
            BaseEdit oEditor = m_oEdit.Open(iRow, iColumn, oItem, oNode.GetValue(sField), v => oTarget.SetValue(sField, v));
            CheckEditor oCheck = oEditor as CheckEditor;
            if (oCheck != null && bToggleCheck)
            {
                oCheck.Toggle();
                m_oEdit.Close(true);
            }
        }

        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
            TreeListColumn oColumn = m_oGrid.Columns[e.ColumnIndex].Tag as TreeListColumn;
            if (oColumn == null || !oColumn.OptionsColumn.AllowSort) return;
            oColumn.SortOrder = oColumn.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (m_bSyncing) return;
            if (!m_oGrid.UserActing || m_oGrid.CurrentCell == null)
            {
                if (!m_oGrid.UserActing && IsHandleCreated) BeginInvoke((MethodInvoker)SyncGridSelection);
                return;
            }
            TreeListNode oCurrent = NodeAt(m_oGrid.CurrentCell.RowIndex);
            List<TreeListNode> oSelected = new List<TreeListNode>();
            if (OptionsSelection.MultiSelect)
            {
                foreach (DataGridViewRow oRow in m_oGrid.SelectedRows)
                {
                    TreeListNode oNode = NodeAt(oRow.Index);
                    if (oNode != null) oSelected.Add(oNode);
                }
                oSelected = oSelected.OrderBy(n => m_oShown.IndexOf(n)).ToList();
            }
            else if (oCurrent != null) oSelected.Add(oCurrent);
            bool bSelectionChanged = !oSelected.SequenceEqual(m_oSelected);
            m_oSelected = oSelected;
            if (oCurrent != m_oFocused)
            {
                m_oEdit.Close(true);
                TreeListNode oOld = m_oFocused;
                m_oFocused = oCurrent;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oOld, oCurrent));
            }
            if (bSelectionChanged) SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (m_oGrid.CurrentCell == null) return;
            TreeListColumn oColumn = m_oGrid.Columns[m_oGrid.CurrentCell.ColumnIndex].Tag as TreeListColumn;
            if (oColumn != null && !m_bSyncing) FocusedColumn = oColumn;
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled || m_oFocused == null || m_oGrid.CurrentCell == null) return;
            int iRow = m_oGrid.CurrentCell.RowIndex, iColumn = m_oGrid.CurrentCell.ColumnIndex;
            TreeListColumn oColumn = m_oGrid.Columns[iColumn].Tag as TreeListColumn;
            if (e.KeyCode == Keys.Space && oColumn != null && oColumn.ColumnEdit is RepositoryItemCheckEdit)
            {
                OpenEditor(m_oFocused, oColumn, iRow, iColumn, true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2 && oColumn != null)
            {
                OpenEditor(m_oFocused, oColumn, iRow, iColumn, false);
                e.Handled = true;
            }
            else if ((e.KeyCode == Keys.Right && !m_oFocused.Expanded) || (e.KeyCode == Keys.Left && m_oFocused.Expanded))
            {
                if (m_oFocused.Nodes.Count > 0) { ToggleExpanded(m_oFocused); e.Handled = true; }
            }
        }
    }
}

// Stand-in for the DevExpress tree-list columns and nodes (DevExpress.XtraTreeList.Columns and .Nodes):
// a column shows one field of the bound rows; a node stands for one bound row and reads and writes its
// fields straight in that DataRow.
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
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>
    /// Keeps column settings and bound-row nodes and reports every change back to the owning
    /// TreeList. Setting a column's caption, field, editor or width calls OnColumnsChanged, and
    /// setting its sort order calls OnSortChanged. The column collection owns the visible order:
    /// after AddRange or MoveTo it renumbers the shown columns 0, 1, 2 in left-to-right order, and
    /// a hidden column holds -1; a column not yet added to a tree stores the index directly. Each
    /// node wraps one DataRow plus its Id. It finds its siblings through its parent's Nodes, or the
    /// tree's Nodes at the top level, reads and writes fields directly in the row, and hands
    /// selection and expansion to the TreeList.
    /// </summary>
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListColumn : Component, ICellColumn
    {
        private string m_sCaption;
        private string m_sFieldName = string.Empty;
        private RepositoryItem m_oColumnEdit;
        private int m_iVisibleIndex = -1;
        private int m_iWidth = 75;
        private SortOrder m_eSortOrder = SortOrder.None;

        internal TreeList TreeList { get; set; }

        public string Name { get; set; }

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        public string Caption
        {
            get { return string.IsNullOrEmpty(m_sCaption) ? m_sFieldName : m_sCaption; }
            set { m_sCaption = value; Changed(); }
        }

        public string FieldName
        {
            get { return m_sFieldName; }
            set { m_sFieldName = value ?? string.Empty; Changed(); }
        }

        public RepositoryItem ColumnEdit
        {
            get { return m_oColumnEdit; }
            set { m_oColumnEdit = value; Changed(); }
        }

        public int Width
        {
            get { return m_iWidth; }
            set { m_iWidth = value; Changed(); }
        }

        public SortOrder SortOrder
        {
            get { return m_eSortOrder; }
            set
            {
                m_eSortOrder = value;
                TreeList?.OnSortChanged(this);
            }
        }

        public int VisibleIndex
        {
            get { return m_iVisibleIndex; }
            set
            {
                if (TreeList == null) m_iVisibleIndex = value;
                else TreeList.Columns.MoveTo(this, value);
            }
        }

        public bool Visible
        {
            get { return m_iVisibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (TreeList == null) m_iVisibleIndex = value ? 0 : -1;
                else TreeList.Columns.MoveTo(this, value ? TreeList.Columns.VisibleCount : -1);
            }
        }

        internal void SetSortRaw(SortOrder eOrder)
        {
            m_eSortOrder = eOrder;
        }

        internal void SetWidthFromGrid(int iWidth)
        {
            m_iWidth = iWidth;
        }

        internal void SetVisibleIndexRaw(int iIndex)
        {
            m_iVisibleIndex = iIndex;
        }

        /// <summary>Widens or narrows the column to fit its caption and the texts of the shown rows.</summary>
        public void BestFit()
        {
            if (TreeList == null) return;
            int iWidth = TextRenderer.MeasureText(Caption, TreeList.Font).Width + 16;
            foreach (TreeListNode oNode in TreeList.ShownNodes)
            {
                string sText = Convert.ToString(CellGrid.DisplayValue(this, oNode.GetValue(FieldName)));
                iWidth = Math.Max(iWidth, TextRenderer.MeasureText(sText, TreeList.Font).Width + 12);
            }
            Width = iWidth;
        }

        private void Changed()
        {
            TreeList?.OnColumnsChanged();
        }

        bool ICellColumn.CanEdit => OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly;

        string ICellColumn.FormatValue(object oValue)
        {
            if (m_oColumnEdit != null) return m_oColumnEdit.GetDisplayText(oValue);
            return oValue == null || oValue == DBNull.Value ? string.Empty : oValue.ToString();
        }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> m_oColumns = new List<TreeListColumn>();
        private readonly TreeList m_oOwner;

        internal TreeListColumnCollection(TreeList oOwner)
        {
            m_oOwner = oOwner;
        }

        public int Count => m_oColumns.Count;

        public TreeListColumn this[int iIndex] => m_oColumns[iIndex];

        /// <summary>The column bound to a field (names compare without regard to case), or null.</summary>
        public TreeListColumn this[string sFieldName]
        {
            get
            {
                return m_oColumns.FirstOrDefault(c => c.FieldName == sFieldName)
                    ?? m_oColumns.FirstOrDefault(c => string.Equals(c.FieldName, sFieldName, StringComparison.OrdinalIgnoreCase));
            }
        }

        public void AddRange(TreeListColumn[] oColumns)
        {
            foreach (TreeListColumn oColumn in oColumns)
            {
                oColumn.TreeList = m_oOwner;
                m_oColumns.Add(oColumn);
            }
            Renumber(VisibleOrder());
        }

        internal void Add(TreeListColumn oColumn)
        {
            AddRange(new[] { oColumn });
        }

        internal int VisibleCount => m_oColumns.Count(c => c.VisibleIndex >= 0);

        /// <summary>Visible columns from left to right.</summary>
        internal List<TreeListColumn> VisibleOrder()
        {
            return m_oColumns.Where(c => c.VisibleIndex >= 0)
                .Select((c, i) => new { c, i })
                .OrderBy(x => x.c.VisibleIndex).ThenBy(x => x.i)
                .Select(x => x.c).ToList();
        }

        /// <summary>Shows a column at a place (the others shift) or hides it (index below 0).</summary>
        internal void MoveTo(TreeListColumn oColumn, int iIndex)
        {
            List<TreeListColumn> oOrder = VisibleOrder();
            oOrder.Remove(oColumn);
            if (iIndex >= 0) oOrder.Insert(Math.Min(iIndex, oOrder.Count), oColumn);
            else oColumn.SetVisibleIndexRaw(-1);
            Renumber(oOrder);
        }

        private void Renumber(List<TreeListColumn> oOrder)
        {
            for (int i = 0; i < oOrder.Count; i++) oOrder[i].SetVisibleIndexRaw(i);
            m_oOwner.OnColumnsChanged();
        }

        public IEnumerator<TreeListColumn> GetEnumerator() => m_oColumns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oColumns.GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(TreeList oOwner, DataRow oRow, int iId)
        {
            TreeList = oOwner;
            Row = oRow;
            Id = iId;
            Nodes = new TreeListNodes(oOwner, this);
        }

        internal TreeList TreeList { get; }
        internal DataRow Row { get; }
        internal TreeListNode ParentNode { get; set; }
        internal TreeListNodes Owner => ParentNode == null ? TreeList.Nodes : ParentNode.Nodes;
        internal bool Expanded { get; set; }

        internal int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        /// <summary>Position of the node's row in the bound list.</summary>
        public int Id { get; }

        public TreeListNodes Nodes { get; }

        public object Tag { get; set; }

        public TreeListNode NextNode
        {
            get
            {
                TreeListNodes oOwner = Owner;
                int iIndex = oOwner.IndexOf(this);
                return iIndex >= 0 && iIndex + 1 < oOwner.Count ? oOwner[iIndex + 1] : null;
            }
        }

        public TreeListNode PrevNode
        {
            get
            {
                int iIndex = Owner.IndexOf(this);
                return iIndex > 0 ? Owner[iIndex - 1] : null;
            }
        }

        public bool Selected
        {
            get { return TreeList.IsSelected(this); }
            set { TreeList.SetSelected(this, value); }
        }

        public object this[string sFieldName]
        {
            get { return GetValue(sFieldName); }
            set { SetValue(sFieldName, value); }
        }

        /// <summary>The field's value in the node's row; null when the row has no such field.</summary>
        public object GetValue(string sFieldName)
        {
            if (Row == null || Row.RowState == DataRowState.Deleted || Row.RowState == DataRowState.Detached) return null;
            if (sFieldName == null || !Row.Table.Columns.Contains(sFieldName)) return null;
            return Row[sFieldName];
        }

        internal void SetValue(string sFieldName, object oValue)
        {
            if (Row == null || sFieldName == null || !Row.Table.Columns.Contains(sFieldName)) return;
            Row[sFieldName] = oValue ?? DBNull.Value;
            TreeList.InvalidateNode(this);
        }

        /// <summary>Unfolds the node and every node under it.</summary>
        public void ExpandAll()
        {
            TreeList.ExpandAll(this);
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> m_oNodes = new List<TreeListNode>();
        private readonly TreeList m_oTree;

        internal TreeListNodes(TreeList oTree, TreeListNode oParent)
        {
            m_oTree = oTree;
            ParentNode = oParent;
        }

        internal TreeListNode ParentNode { get; }

        internal List<TreeListNode> List => m_oNodes;

        public int Count => m_oNodes.Count;

        public TreeListNode this[int iIndex] => m_oNodes[iIndex];

        public TreeListNode FirstNode => m_oNodes.Count > 0 ? m_oNodes[0] : null;

        internal int IndexOf(TreeListNode oNode) => m_oNodes.IndexOf(oNode);

        /// <summary>Takes the nodes out of the tree (the bound rows stay).</summary>
        public void Clear()
        {
            m_oNodes.Clear();
            m_oTree.OnNodesCleared();
        }

        public IEnumerator<TreeListNode> GetEnumerator() => new List<TreeListNode>(m_oNodes).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

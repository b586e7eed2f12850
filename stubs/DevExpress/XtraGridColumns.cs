// Stand-in for the DevExpress grid columns and grid-level types (DevExpress.XtraGrid, .Columns): a column
// shows one field of the bound rows with its display format and editor; sort info orders the rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }

    public class GridSummaryItem
    {
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(SummaryItemType eType, string sFieldName, Columns.GridColumn oShowInColumn, string sDisplayFormat)
        {
            SummaryType = eType;
            FieldName = sFieldName;
            ShowInColumn = oShowInColumn;
            DisplayFormat = sDisplayFormat;
        }

        /// <summary>
        /// These four properties are internal and read-only in this stub and can be set only
        /// through the constructor, unlike DevExpress, where the summary item exposes them as
        /// public settable properties.
        /// </summary>
        internal SummaryItemType SummaryType { get; }
        internal string FieldName { get; }
        internal Columns.GridColumn ShowInColumn { get; }
        internal string DisplayFormat { get; }
    }

    public class GridGroupSummaryItemCollection : IEnumerable<GridSummaryItem>
    {
        private readonly List<GridSummaryItem> m_oItems = new List<GridSummaryItem>();

        public void AddRange(GridSummaryItem[] oItems) => m_oItems.AddRange(oItems);

        public IEnumerator<GridSummaryItem> GetEnumerator() => m_oItems.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oItems.GetEnumerator();
    }

    public class GridLevelNode
    {
        public GridView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
        public string RelationName { get; set; }
    }

    public class GridLevelTree : GridLevelNode
    {
    }

    /// <summary>
    /// This stub offers only AddRange and enumeration, while the DevExpress level-node collection
    /// also has Add and indexed access.
    /// </summary>
    public class GridLevelNodeCollection : IEnumerable<GridLevelNode>
    {
        private readonly List<GridLevelNode> m_oNodes = new List<GridLevelNode>();

        public void AddRange(GridLevelNode[] oNodes) => m_oNodes.AddRange(oNodes);

        public IEnumerator<GridLevelNode> GetEnumerator() => m_oNodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oNodes.GetEnumerator();
    }

    public class ViewRepositoryCollection : IEnumerable<BaseView>
    {
        private readonly List<BaseView> m_oViews = new List<BaseView>();

        public void AddRange(BaseView[] oViews) => m_oViews.AddRange(oViews);

        public IEnumerator<BaseView> GetEnumerator() => m_oViews.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oViews.GetEnumerator();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    public class GridColumn : Component, ICellColumn
    {
        private string m_sCaption;
        private string m_sFieldName = string.Empty;
        private RepositoryItem m_oColumnEdit;
        private int m_iVisibleIndex = -1;
        private int m_iWidth = 75;
        private ColumnSortOrder m_eSortOrder = ColumnSortOrder.None;

        internal GridView View { get; set; }

        public string Name { get; set; }
        public AppearanceObjectEx AppearanceCell { get; } = new AppearanceObjectEx();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public FixedStyle Fixed { get; set; }
        public ColumnGroupInterval GroupInterval { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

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

        public ColumnSortOrder SortOrder
        {
            get { return m_eSortOrder; }
            set { m_eSortOrder = value; View?.OnSortChanged(); }
        }

        public int VisibleIndex
        {
            get { return m_iVisibleIndex; }
            set
            {
                if (View == null) m_iVisibleIndex = value;
                else View.Columns.MoveTo(this, value);
            }
        }

        public bool Visible
        {
            get { return m_iVisibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (View == null) m_iVisibleIndex = value ? 0 : -1;
                else View.Columns.MoveTo(this, value ? View.Columns.VisibleCount : -1);
            }
        }

        internal void SetVisibleIndexRaw(int iIndex) => m_iVisibleIndex = iIndex;

        internal void SetSortRaw(ColumnSortOrder eOrder) => m_eSortOrder = eOrder;

        private void Changed() => View?.OnColumnsChanged();

        bool ICellColumn.CanEdit => OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly;

        string ICellColumn.FormatValue(object oValue)
        {
            if (DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(DisplayFormat.FormatString)) return DisplayFormat.Format(oValue);
            if (m_oColumnEdit != null) return m_oColumnEdit.GetDisplayText(oValue);
            return oValue == null || oValue == DBNull.Value ? string.Empty : oValue.ToString();
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> m_oColumns = new List<GridColumn>();
        private readonly GridView m_oOwner;

        internal GridColumnCollection(GridView oOwner)
        {
            m_oOwner = oOwner;
        }

        public int Count => m_oColumns.Count;

        public GridColumn this[int iIndex] => m_oColumns[iIndex];

        /// <summary>The column bound to a field (names compare without regard to case), or null.</summary>
        public GridColumn this[string sFieldName]
        {
            get
            {
                return m_oColumns.FirstOrDefault(c => c.FieldName == sFieldName)
                    ?? m_oColumns.FirstOrDefault(c => string.Equals(c.FieldName, sFieldName, StringComparison.OrdinalIgnoreCase));
            }
        }

        public void AddRange(GridColumn[] oColumns)
        {
            foreach (GridColumn oColumn in oColumns)
            {
                oColumn.View = m_oOwner;
                m_oColumns.Add(oColumn);
            }
            Renumber(VisibleOrder());
        }

        public void Clear()
        {
            foreach (GridColumn oColumn in m_oColumns) oColumn.View = null;
            m_oColumns.Clear();
            m_oOwner.OnColumnsChanged();
        }

        internal int VisibleCount => m_oColumns.Count(c => c.VisibleIndex >= 0);

        internal List<GridColumn> VisibleOrder()
        {
            return m_oColumns.Where(c => c.VisibleIndex >= 0)
                .Select((c, i) => new { c, i })
                .OrderBy(x => x.c.VisibleIndex).ThenBy(x => x.i)
                .Select(x => x.c).ToList();
        }

        internal void MoveTo(GridColumn oColumn, int iIndex)
        {
            List<GridColumn> oOrder = VisibleOrder();
            oOrder.Remove(oColumn);
            if (iIndex >= 0) oOrder.Insert(Math.Min(iIndex, oOrder.Count), oColumn);
            else oColumn.SetVisibleIndexRaw(-1);
            Renumber(oOrder);
        }

        private void Renumber(List<GridColumn> oOrder)
        {
            for (int i = 0; i < oOrder.Count; i++) oOrder[i].SetVisibleIndexRaw(i);
            m_oOwner.OnColumnsChanged();
        }

        public IEnumerator<GridColumn> GetEnumerator() => m_oColumns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oColumns.GetEnumerator();
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn oColumn, ColumnSortOrder eSortOrder)
        {
            Column = oColumn;
            SortOrder = eSortOrder;
        }

        internal GridColumn Column { get; }
        internal ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        private readonly List<GridColumnSortInfo> m_oItems = new List<GridColumnSortInfo>();
        private readonly GridView m_oOwner;

        internal GridColumnSortInfoCollection(GridView oOwner)
        {
            m_oOwner = oOwner;
        }

        public void AddRange(GridColumnSortInfo[] oItems)
        {
            foreach (GridColumnSortInfo oItem in oItems) oItem.Column.SetSortRaw(oItem.SortOrder);
            m_oItems.AddRange(oItems);
            m_oOwner.OnSortChanged();
        }

        public IEnumerator<GridColumnSortInfo> GetEnumerator() => m_oItems.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oItems.GetEnumerator();
    }
}

// Stand-in for the DevExpress filter builder (DevExpress.XtraEditors.FilterControl and
// DevExpress.XtraEditors.Filtering), built on a Panel: a field list, an operator list, a value box, Add and
// Clear buttons and a text box holding the filter string. Adding a condition appends "[FIELD] op  N'value'"
// (a number as it is) to the filter string, joined with " And "; a filter string set from outside is shown
// and given back as it is. Choosing a field raises BeforeShowValueEditor: a custom combo item fills the value
// list, and a button edit item gets a "..." button beside the value box that raises its ButtonClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Filtering
{
    public class UnboundFilterColumn : IBoundProperty
    {
        public UnboundFilterColumn(string sCaption, string sFieldName, Type oColumnType, RepositoryItem oColumnEditor, FilterColumnClauseClass eClauseClass)
        {
            Caption = sCaption ?? string.Empty;
            FieldName = sFieldName ?? string.Empty;
            ColumnType = oColumnType;
            ColumnEditor = oColumnEditor;
            ClauseClass = eClauseClass;
        }

        internal string Caption { get; }
        internal string FieldName { get; }
        internal Type ColumnType { get; }
        internal RepositoryItem ColumnEditor { get; }
        internal FilterColumnClauseClass ClauseClass { get; }

        /// <summary>The caption in brackets, as the condition shows it.</summary>
        string IBoundProperty.Name => "[" + Caption + "]";

        public override string ToString() => Caption;
    }

    public class FilterColumnCollection : IEnumerable<UnboundFilterColumn>
    {
        private readonly List<UnboundFilterColumn> m_oColumns = new List<UnboundFilterColumn>();

        internal event EventHandler Changed;

        public int Count => m_oColumns.Count;

        public void Add(UnboundFilterColumn oColumn)
        {
            m_oColumns.Add(oColumn);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            m_oColumns.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator<UnboundFilterColumn> GetEnumerator() => m_oColumns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oColumns.GetEnumerator();
    }

    public class ClauseNode
    {
        internal ClauseNode(UnboundFilterColumn oColumn)
        {
            FirstOperand = new OperandProperty(oColumn.FieldName);
            Property = oColumn;
        }

        public OperandProperty FirstOperand { get; }
        public IBoundProperty Property { get; }
    }

    public class ShowValueEditorEventArgs : EventArgs
    {
        public ShowValueEditorEventArgs(ClauseNode oNode, RepositoryItem oItem)
        {
            CurrentNode = oNode;
            CustomRepositoryItem = oItem;
        }

        public ClauseNode CurrentNode { get; }
        public RepositoryItem CustomRepositoryItem { get; set; }
    }

    public delegate void ShowValueEditorEventHandler(object sender, ShowValueEditorEventArgs e);
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Conditions can only be appended to the text and removed by Clear or by hand editing, unlike
    /// the DevExpress control, which edits a tree of condition nodes that can each be changed or
    /// deleted.
    /// </summary>
    public class FilterControl : Panel
    {
        /// <summary>
        /// Only these nine operators are offered, whereas the DevExpress control also offers others
        /// such as Between, Contains and Any Of.
        /// </summary>
        private static readonly string[] Operators = { "=", "<>", "<", ">", "<=", ">=", "Like", "Is Null", "Is Not Null" };

        private readonly ComboBox m_cmbField = new ComboBox();
        private readonly ComboBox m_cmbOperator = new ComboBox();
        private readonly ComboBox m_cmbValue = new ComboBox();
        private readonly Button m_btnAdd = new Button();
        private readonly Button m_btnClear = new Button();
        private readonly TextBox m_txtCriteria = new TextBox();
        private readonly Button m_btnSearch = new Button();
        private RepositoryItemButtonEdit m_oButtonItem;

        public FilterControl()
        {
            m_cmbField.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbField.SetBounds(4, 4, 160, 21);
            m_cmbOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbOperator.Items.AddRange(Operators);
            m_cmbOperator.SelectedIndex = 0;
            m_cmbOperator.SetBounds(168, 4, 90, 21);
            m_cmbValue.SetBounds(262, 4, 160, 21);
            m_btnAdd.Text = "Add";
            m_btnAdd.SetBounds(426, 3, 50, 23);
            m_btnClear.Text = "Clear";
            m_btnClear.SetBounds(480, 3, 50, 23);
            m_txtCriteria.Multiline = true;
            m_txtCriteria.ScrollBars = ScrollBars.Vertical;
            m_txtCriteria.SetBounds(4, 30, 526, 60);
            m_txtCriteria.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_btnSearch.Text = "...";
            m_btnSearch.SetBounds(398, 3, 24, 23);
            m_btnSearch.Visible = false;
            Controls.AddRange(new Control[] { m_cmbField, m_cmbOperator, m_cmbValue, m_btnAdd, m_btnClear, m_txtCriteria, m_btnSearch });

            FilterColumns.Changed += (s, e) =>
            {
                m_cmbField.Items.Clear();
                foreach (UnboundFilterColumn oColumn in FilterColumns) m_cmbField.Items.Add(oColumn);
            };
            m_cmbField.SelectedIndexChanged += (s, e) => ShowValueEditor();
            m_cmbOperator.SelectedIndexChanged += (s, e) => m_cmbValue.Enabled = m_btnSearch.Enabled = !m_cmbOperator.Text.StartsWith("Is ");
            // The button click is raised with a null sender, whereas DevExpress passes the button
            // edit control that was clicked.
            m_btnSearch.Click += (s, e) => m_oButtonItem.RaiseButtonClick(null, m_oButtonItem.Buttons.Count > 0 ? m_oButtonItem.Buttons[0] : new EditorButton());
            m_btnAdd.Click += (s, e) => AddCondition();
            m_btnClear.Click += (s, e) => FilterString = string.Empty;
        }

        public event ShowValueEditorEventHandler BeforeShowValueEditor;

        public FilterColumnCollection FilterColumns { get; } = new FilterColumnCollection();

        public string FilterString
        {
            get { return m_txtCriteria.Text.Trim(); }
            set { m_txtCriteria.Text = value ?? string.Empty; }
        }

        /// <summary>Prepares the value box for the chosen field (list values come from the field's combo item).</summary>
        private void ShowValueEditor()
        {
            UnboundFilterColumn oColumn = m_cmbField.SelectedItem as UnboundFilterColumn;
            if (oColumn == null) return;
            m_cmbValue.Items.Clear();
            m_cmbValue.Text = string.Empty;
            ShowValueEditorEventArgs e = new ShowValueEditorEventArgs(new ClauseNode(oColumn), oColumn.ColumnEditor);
            BeforeShowValueEditor?.Invoke(this, e);
            RepositoryItemComboBox oCombo = e.CustomRepositoryItem as RepositoryItemComboBox;
            if (oCombo != null) foreach (object oItem in oCombo.Items) m_cmbValue.Items.Add(oItem);
            m_cmbValue.DropDownStyle = oCombo != null && oCombo.ReadOnly ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            m_oButtonItem = e.CustomRepositoryItem != null && e.CustomRepositoryItem.GetType() == typeof(RepositoryItemButtonEdit) ? (RepositoryItemButtonEdit)e.CustomRepositoryItem : null;
            m_btnSearch.Visible = m_oButtonItem != null;
            m_cmbValue.Width = m_oButtonItem != null ? 134 : 160;
        }

        private void AddCondition()
        {
            UnboundFilterColumn oColumn = m_cmbField.SelectedItem as UnboundFilterColumn;
            if (oColumn == null) return;
            string sOperator = m_cmbOperator.Text;
            string sCondition = "[" + oColumn.FieldName + "] " + sOperator;
            if (!sOperator.StartsWith("Is "))
            {
                string sValue = m_cmbValue.Text;
                bool bNumber = oColumn.ColumnType != null && oColumn.ColumnType != typeof(string) && oColumn.ColumnType != typeof(DateTime)
                    && double.TryParse(sValue, out double dIgnored);
                sCondition += " " + (bNumber ? sValue : " N'" + sValue.Replace("'", "''") + "'");
            }
            string sCurrent = FilterString;
            FilterString = sCurrent.Length == 0 ? sCondition : sCurrent + " And " + sCondition;
        }
    }
}

// Stand-in for the DevExpress repository items (DevExpress.XtraEditors.Repository): the editor settings
// that grid and tree-list columns carry. Each item makes the in-place editor (XtraEditors.cs) that a cell
// opens, and raises its events with that editor as sender.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool ReadOnly { get; set; }
        public bool AutoHeight { get; set; } = true;
        public ShowDropDown ShowDropDown { get; set; }
        public bool ShowIcon { get; set; } = true;

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Click;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event MouseEventHandler MouseDown;
        public event EventHandler MouseEnter;
        public event CancelEventHandler Validating;

        /// <summary>
        /// BeginInit and EndInit do nothing here, so property changes made between them take effect
        /// at once; in DevExpress these calls suspend and then resume the item's change
        /// notifications.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Makes the control that edits one cell.</summary>
        internal virtual BaseEdit CreateEditor() => new TextEditor(this);

        /// <summary>Text a cell shows for a value.</summary>
        internal virtual string GetDisplayText(object oValue)
        {
            return oValue == null || oValue == DBNull.Value ? string.Empty : oValue.ToString();
        }

        internal bool RaiseEditValueChanging(BaseEdit oEditor, object oOld, object oNew)
        {
            if (EditValueChanging == null) return true;
            ChangingEventArgs e = new ChangingEventArgs(oOld, oNew);
            EditValueChanging(oEditor, e);
            return !e.Cancel;
        }

        internal virtual void RaiseEditValueChanged(BaseEdit oEditor) => EditValueChanged?.Invoke(oEditor, EventArgs.Empty);
        internal void RaiseClick(BaseEdit oEditor) => Click?.Invoke(oEditor, EventArgs.Empty);
        internal void RaiseKeyDown(BaseEdit oEditor, KeyEventArgs e) => KeyDown?.Invoke(oEditor, e);
        internal void RaiseKeyPress(BaseEdit oEditor, KeyPressEventArgs e) => KeyPress?.Invoke(oEditor, e);
        internal void RaiseEnter(BaseEdit oEditor) => Enter?.Invoke(oEditor, EventArgs.Empty);
        internal void RaiseLeave(BaseEdit oEditor) => Leave?.Invoke(oEditor, EventArgs.Empty);
        internal void RaiseMouseDown(BaseEdit oEditor, MouseEventArgs e) => MouseDown?.Invoke(oEditor, e);
        internal void RaiseMouseEnter(BaseEdit oEditor) => MouseEnter?.Invoke(oEditor, EventArgs.Empty);

        internal bool RaiseValidating(BaseEdit oEditor)
        {
            if (Validating == null) return true;
            CancelEventArgs e = new CancelEventArgs();
            Validating(oEditor, e);
            return !e.Cancel;
        }
    }

    public class RepositoryItemCollection : IEnumerable<RepositoryItem>
    {
        private readonly List<RepositoryItem> m_oItems = new List<RepositoryItem>();

        public int Count => m_oItems.Count;

        public void AddRange(RepositoryItem[] oItems) => m_oItems.AddRange(oItems);

        public IEnumerator<RepositoryItem> GetEnumerator() => m_oItems.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oItems.GetEnumerator();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }

        internal override string GetDisplayText(object oValue) => DisplayFormat.Format(oValue);
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }

        internal override BaseEdit CreateEditor() => new ButtonEditor(this);

        internal void RaiseButtonClick(BaseEdit oEditor, EditorButton oButton)
        {
            ButtonClick?.Invoke(oEditor, new ButtonPressedEventArgs(oButton));
        }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// A memo-ex cell gets a plain single-line text box here and shows none of the item's
        /// buttons. In DevExpress this editor has a drop-down button that opens a multi-line memo
        /// in a popup.
        /// </summary>
        internal override BaseEdit CreateEditor() => new TextEditor(this);
    }

    /// <summary>
    /// With no CreateEditor override, a time cell gets the generic button editor: a text box plus
    /// whatever Buttons holds. In DevExpress a time editor edits its value as a time with spin
    /// buttons.
    /// </summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items = CreateItems();
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public bool HideSelection { get; set; } = true;
        public ComboBoxItemCollection Items { get; }

        internal virtual ComboBoxItemCollection CreateItems() => new ComboBoxItemCollection();

        internal override BaseEdit CreateEditor() => new ComboEditor(this);

        internal void RaiseSelectedIndexChanged(BaseEdit oEditor)
        {
            SelectedIndexChanged?.Invoke(oEditor, EventArgs.Empty);
            SelectedValueChanged?.Invoke(oEditor, EventArgs.Empty);
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        internal override ComboBoxItemCollection CreateItems() => new ImageComboBoxItemCollection();

        /// <summary>An image combo shows the description of the item whose value the cell holds.</summary>
        internal override string GetDisplayText(object oValue)
        {
            foreach (object oItem in Items)
            {
                ImageComboBoxItem oImageItem = oItem as ImageComboBoxItem;
                if (oImageItem != null && Equals(oImageItem.Value, oValue)) return oImageItem.Description;
            }
            return base.GetDisplayText(oValue);
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public event EventHandler DateTimeChanged;
        public event ConvertEditValueEventHandler ParseEditValue;

        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DateTime MinValue { get; set; } = DateTime.MinValue;

        internal override BaseEdit CreateEditor() => new DateEditor(this);

        internal void RaiseDateTimeChanged(BaseEdit oEditor) => DateTimeChanged?.Invoke(oEditor, EventArgs.Empty);

        internal object RaiseParseEditValue(BaseEdit oEditor, object oValue)
        {
            if (ParseEditValue == null) return oValue;
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(oValue);
            ParseEditValue(oEditor, e);
            return e.Value;
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }

        internal override BaseEdit CreateEditor() => new SpinEdit(this);
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;

        internal override BaseEdit CreateEditor() => new CheckEditor(this);

        /// <summary>Whether a cell value stands for the checked state.</summary>
        internal bool IsChecked(object oValue)
        {
            if (oValue == null || oValue == DBNull.Value) return false;
            if (Equals(oValue, ValueChecked)) return true;
            return ValueChecked != null && string.Equals(Convert.ToString(oValue), Convert.ToString(ValueChecked), StringComparison.OrdinalIgnoreCase);
        }

        internal override string GetDisplayText(object oValue) => IsChecked(oValue) ? "\u2611" : "\u2610";

        internal override void RaiseEditValueChanged(BaseEdit oEditor)
        {
            CheckedChanged?.Invoke(oEditor, EventArgs.Empty);
            CheckStateChanged?.Invoke(oEditor, EventArgs.Empty);
            base.RaiseEditValueChanged(oEditor);
        }
    }
}

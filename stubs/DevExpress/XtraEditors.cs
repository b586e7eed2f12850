// Stand-in for the DevExpress in-place editors (DevExpress.XtraEditors): the control that opens over a
// grid or tree-list cell while it is edited, each built on the nearest Windows Forms control (TextBox,
// TextBox with buttons, ComboBox, DateTimePicker, NumericUpDown, CheckBox). Editors raise the events of
// their repository item with themselves as sender.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : Control
    {
        private object m_oAccepted;
        private bool m_bLoading;

        internal BaseEdit(RepositoryItem oItem)
        {
            Properties = oItem;
        }

        internal RepositoryItem Properties { get; }

        /// <summary>True once the user changed the value.</summary>
        internal bool IsModified { get; set; }

        /// <summary>Raised when the user presses Enter (post) or Escape (cancel).</summary>
        internal event EventHandler Commit;
        internal event EventHandler Cancel;

        internal Control Inner { get; private set; }

        public override string Text
        {
            get { return Inner == null ? base.Text : Inner.Text; }
            set { if (Inner == null) base.Text = value; else Inner.Text = value; }
        }

        internal object EditValue
        {
            get { return ReadValue(); }
            set
            {
                m_bLoading = true;
                try { WriteValue(value); }
                finally { m_bLoading = false; }
                m_oAccepted = ReadValue();
            }
        }

        internal virtual object ReadValue() => Inner.Text;

        internal virtual void WriteValue(object oValue)
        {
            Inner.Text = oValue == null || oValue == DBNull.Value ? string.Empty : oValue.ToString();
        }

        /// <summary>Puts the inner control in place and forwards its user events to the repository item.</summary>
        internal void SetInner(Control oInner)
        {
            Inner = oInner;
            oInner.Dock = DockStyle.Fill;
            Controls.Add(oInner);
            oInner.KeyDown += (s, e) =>
            {
                Properties.RaiseKeyDown(this, e);
                if (e.KeyCode == Keys.Enter && !(oInner is TextBox && ((TextBox)oInner).Multiline)) { Commit?.Invoke(this, EventArgs.Empty); e.Handled = true; }
                else if (e.KeyCode == Keys.Escape) { Cancel?.Invoke(this, EventArgs.Empty); e.Handled = true; }
            };
            oInner.KeyPress += (s, e) => Properties.RaiseKeyPress(this, e);
            oInner.Enter += (s, e) => Properties.RaiseEnter(this);
            oInner.Leave += (s, e) => Properties.RaiseLeave(this);
            oInner.MouseDown += (s, e) => Properties.RaiseMouseDown(this, e);
            oInner.MouseEnter += (s, e) => Properties.RaiseMouseEnter(this);
            oInner.Click += (s, e) => Properties.RaiseClick(this);
        }

        /// <summary>Called by an editor when the user changed its value.</summary>
        internal void OnUserChanged()
        {
            if (m_bLoading) return;
            object oNew = ReadValue();
            if (!Properties.RaiseEditValueChanging(this, m_oAccepted, oNew))
            {
                m_bLoading = true;
                try { WriteValue(m_oAccepted); }
                finally { m_bLoading = false; }
                return;
            }
            m_oAccepted = oNew;
            IsModified = true;
            Properties.RaiseEditValueChanged(this);
        }

        /// <summary>The value to write into the cell.</summary>
        internal virtual object ValueToPost() => ReadValue();

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (Inner != null && Inner.CanFocus) Inner.Focus();
        }
    }

    internal class TextEditor : BaseEdit
    {
        private readonly TextBox m_txtEdit = new TextBox();

        internal TextEditor(RepositoryItem oItem) : base(oItem)
        {
            RepositoryItemTextEdit oText = oItem as RepositoryItemTextEdit;
            if (oText != null && oText.MaxLength > 0) m_txtEdit.MaxLength = oText.MaxLength;
            m_txtEdit.ReadOnly = oItem.ReadOnly;
            m_txtEdit.BorderStyle = BorderStyle.None;
            m_txtEdit.TextChanged += (s, e) => OnUserChanged();
            SetInner(m_txtEdit);
        }
    }

    internal class ButtonEditor : BaseEdit
    {
        private readonly TextBox m_txtEdit = new TextBox();

        internal ButtonEditor(RepositoryItemButtonEdit oItem) : base(oItem)
        {
            if (oItem.MaxLength > 0) m_txtEdit.MaxLength = oItem.MaxLength;
            m_txtEdit.ReadOnly = oItem.ReadOnly || oItem.TextEditStyle == TextEditStyles.DisableTextEditor;
            m_txtEdit.Visible = oItem.TextEditStyle != TextEditStyles.HideTextEditor;
            m_txtEdit.BorderStyle = BorderStyle.None;
            m_txtEdit.TextChanged += (s, e) => OnUserChanged();
            SetInner(m_txtEdit);
            for (int i = 0; i < oItem.Buttons.Count; i++)
            {
                EditorButton oButton = oItem.Buttons[i];
                if (!oButton.Visible) continue;
                Button btnPress = new Button();
                btnPress.Text = oButton.FaceText;
                btnPress.Width = oButton.Width > 0 ? oButton.Width : 22;
                btnPress.Enabled = oButton.Enabled;
                btnPress.FlatStyle = FlatStyle.System;
                btnPress.Dock = oItem.TextEditStyle == TextEditStyles.HideTextEditor && oItem.Buttons.Count == 1 ? DockStyle.Fill : DockStyle.Right;
                btnPress.Click += (s, e) => oItem.RaiseButtonClick(this, oButton);
                Controls.Add(btnPress);
            }
        }
    }

    internal class ComboEditor : BaseEdit
    {
        private readonly ComboBox m_cmbEdit = new ComboBox();
        private readonly RepositoryItemComboBox m_oItem;

        internal ComboEditor(RepositoryItemComboBox oItem) : base(oItem)
        {
            m_oItem = oItem;
            m_cmbEdit.DropDownStyle = oItem.TextEditStyle == TextEditStyles.Standard && !oItem.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (oItem.MaxLength > 0 && m_cmbEdit.DropDownStyle == ComboBoxStyle.DropDown) m_cmbEdit.MaxLength = oItem.MaxLength;
            foreach (object oEntry in oItem.Items) m_cmbEdit.Items.Add(oEntry);
            m_cmbEdit.SelectedIndexChanged += (s, e) =>
            {
                OnUserChanged();
                if (IsModified) oItem.RaiseSelectedIndexChanged(this);
            };
            m_cmbEdit.TextUpdate += (s, e) => OnUserChanged();
            SetInner(m_cmbEdit);
        }

        internal override object ReadValue()
        {
            object oSelected = m_cmbEdit.SelectedItem;
            if (oSelected is ImageComboBoxItem) return ((ImageComboBoxItem)oSelected).Value;
            if (oSelected != null) return oSelected;
            return m_cmbEdit.Text;
        }

        internal override void WriteValue(object oValue)
        {
            for (int i = 0; i < m_cmbEdit.Items.Count; i++)
            {
                object oEntry = m_cmbEdit.Items[i];
                object oEntryValue = oEntry is ImageComboBoxItem ? ((ImageComboBoxItem)oEntry).Value : oEntry;
                if (Equals(oEntryValue, oValue) || (oValue != null && Convert.ToString(oEntryValue) == oValue.ToString()))
                {
                    m_cmbEdit.SelectedIndex = i;
                    return;
                }
            }
            m_cmbEdit.SelectedIndex = -1;
            if (m_cmbEdit.DropDownStyle == ComboBoxStyle.DropDown) base.WriteValue(oValue);
        }
    }

    internal class DateEditor : BaseEdit
    {
        private readonly DateTimePicker m_dtpEdit = new DateTimePicker();
        private readonly RepositoryItemDateEdit m_oItem;

        internal DateEditor(RepositoryItemDateEdit oItem) : base(oItem)
        {
            m_oItem = oItem;
            m_dtpEdit.Format = DateTimePickerFormat.Custom;
            string sFormat = oItem.EditFormat.FormatString;
            if (string.IsNullOrEmpty(sFormat)) sFormat = oItem.DisplayFormat.FormatString;
            // With no edit or display format string, this stub uses a fixed day-month-year
            // pattern. DevExpress date editors fall back to the current culture's short date
            // format instead.
            m_dtpEdit.CustomFormat = string.IsNullOrEmpty(sFormat) ? "dd-MMM-yyyy" : sFormat;
            if (oItem.MinValue > DateTimePicker.MinimumDateTime) m_dtpEdit.MinDate = oItem.MinValue;
            m_dtpEdit.Enabled = !oItem.ReadOnly;
            m_dtpEdit.ValueChanged += (s, e) =>
            {
                OnUserChanged();
                if (IsModified) oItem.RaiseDateTimeChanged(this);
            };
            SetInner(m_dtpEdit);
        }

        internal override object ReadValue() => m_dtpEdit.Value;

        internal override void WriteValue(object oValue)
        {
            DateTime dtValue;
            // A null, DBNull or unparsable value is shown as today's date, and reading the editor
            // then gives that date back, so an empty cell cannot stay empty here. The DevExpress
            // date editor can hold a null value and show the cell as empty.
            if (oValue is DateTime) dtValue = (DateTime)oValue;
            else if (oValue == null || oValue == DBNull.Value || !DateTime.TryParse(oValue.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out dtValue)
                     && !DateTime.TryParse(oValue.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue))
                dtValue = DateTime.Today;
            if (dtValue < m_dtpEdit.MinDate) dtValue = m_dtpEdit.MinDate;
            m_dtpEdit.Value = dtValue;
        }

        internal override object ValueToPost() => m_oItem.RaiseParseEditValue(this, m_dtpEdit.Value);
    }

    internal class CheckEditor : BaseEdit
    {
        private readonly CheckBox m_chkEdit = new CheckBox();
        private readonly RepositoryItemCheckEdit m_oItem;

        internal CheckEditor(RepositoryItemCheckEdit oItem) : base(oItem)
        {
            m_oItem = oItem;
            m_chkEdit.CheckAlign = ContentAlignment.MiddleCenter;
            m_chkEdit.Enabled = !oItem.ReadOnly;
            m_chkEdit.CheckedChanged += (s, e) => OnUserChanged();
            SetInner(m_chkEdit);
        }

        internal override object ReadValue() => m_chkEdit.Checked ? m_oItem.ValueChecked : m_oItem.ValueUnchecked;

        internal override void WriteValue(object oValue)
        {
            m_chkEdit.Checked = m_oItem.IsChecked(oValue);
        }

        /// <summary>The user's click on a check cell.</summary>
        internal void Toggle()
        {
            m_chkEdit.Checked = !m_chkEdit.Checked;
        }
    }

    public class SpinEdit : BaseEdit
    {
        private readonly SpinBox m_nudEdit = new SpinBox();

        internal SpinEdit(RepositoryItemSpinEdit oItem) : base(oItem)
        {
            bool bNoRange = oItem.MinValue == 0 && oItem.MaxValue == 0;
            m_nudEdit.Minimum = bNoRange ? decimal.MinValue : oItem.MinValue;
            m_nudEdit.Maximum = bNoRange ? decimal.MaxValue : oItem.MaxValue;
            m_nudEdit.DecimalPlaces = oItem.IsFloatValue ? 2 : 0;
            m_nudEdit.ReadOnly = oItem.ReadOnly;
            m_nudEdit.ValueChanged += (s, e) => OnUserChanged();
            m_nudEdit.Filled += (s, e) => OnUserChanged();
            SetInner(m_nudEdit);
        }

        public decimal Value
        {
            get { return m_nudEdit.Value; }
            set { m_nudEdit.Show(value); }
        }

        /// <summary>Empty while the box is empty, else the number typed (read from the text, so typing goes on undisturbed).</summary>
        internal override object ReadValue()
        {
            decimal dValue;
            if (m_nudEdit.IsEmpty) return DBNull.Value;
            if (!decimal.TryParse(m_nudEdit.Text, out dValue)) return m_nudEdit.Value;
            return Math.Max(m_nudEdit.Minimum, Math.Min(m_nudEdit.Maximum, dValue));
        }

        internal override void WriteValue(object oValue)
        {
            decimal dValue;
            if (oValue == null || oValue == DBNull.Value || !decimal.TryParse(oValue.ToString(), out dValue)) m_nudEdit.Clear();
            else m_nudEdit.Show(Math.Max(m_nudEdit.Minimum, Math.Min(m_nudEdit.Maximum, dValue)));
        }

        /// <summary>A NumericUpDown that can show no number, as an empty cell has none.</summary>
        private sealed class SpinBox : NumericUpDown
        {
            /// <summary>Raised when the user puts a number into the empty box.</summary>
            internal event EventHandler Filled;

            internal bool IsEmpty { get; private set; }

            internal void Clear()
            {
                IsEmpty = true;
                Text = string.Empty;
            }

            internal void Show(decimal dValue)
            {
                IsEmpty = false;
                Value = dValue;
                UpdateEditText();
            }

            public override void UpButton()
            {
                IsEmpty = false;
                base.UpButton();
            }

            public override void DownButton()
            {
                IsEmpty = false;
                base.DownButton();
            }

            protected override void UpdateEditText()
            {
                if (!IsEmpty) base.UpdateEditText();
            }

            protected override void OnTextChanged(EventArgs e)
            {
                bool bFilled = IsEmpty && Text.Length > 0;
                if (bFilled) IsEmpty = false;
                base.OnTextChanged(e);
                if (bFilled) Filled?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The record navigator of a grid; the grids here show none.</summary>
    public class ControlNavigator : Control
    {
    }
}

// Stand-in for the DevExpress editor support types (DevExpress.XtraEditors.Controls and .Mask): editor
// buttons and their events, value-changing and value-parsing events, combo-box item lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        /// <summary>
        /// EditMask is only stored; no editor here limits typing by it. DevExpress text editors
        /// enforce the mask on input.
        /// </summary>
        public string EditMask { get; set; } = string.Empty;
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Ellipsis, Delete, DropDown, Search, Clear, Separator }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum ShowDropDown { SingleClick, DoubleClick, Never }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines eKind)
        {
            Kind = eKind;
            Caption = string.Empty;
        }

        public EditorButton(ButtonPredefines eKind, string sCaption, int iWidth, bool bEnabled, bool bVisible, bool bIsLeft,
            ImageLocation eImageLocation, Image oImage, KeyShortcut oShortcut, SerializableAppearanceObject oAppearance,
            string sToolTip, object oTag, SuperToolTip oSuperTip, bool bEnableImageTransparency)
        {
            // This constructor keeps only the kind, caption, width, enabled, visible and tag
            // arguments. The left placement, image, shortcut, appearance, tool tips and
            // transparency flag are dropped, all of which the DevExpress button uses.
            Kind = eKind;
            Caption = sCaption ?? string.Empty;
            Width = iWidth;
            Enabled = bEnabled;
            Visible = bVisible;
            Tag = oTag;
        }

        internal ButtonPredefines Kind { get; }
        internal string Caption { get; }
        internal int Width { get; } = -1;
        internal bool Enabled { get; } = true;

        public int Index { get; internal set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;

        /// <summary>Text shown on the button face.</summary>
        internal string FaceText
        {
            get
            {
                // The button shows a caption or a text symbol chosen by Kind; DevExpress draws a
                // glyph image for each predefined kind.
                if (Caption.Length > 0) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo:
                    case ButtonPredefines.DropDown: return "\u25BC";
                    case ButtonPredefines.Delete:
                    case ButtonPredefines.Close:
                    case ButtonPredefines.Clear: return "X";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Search: return "?";
                    default: return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : IEnumerable<EditorButton>
    {
        private readonly List<EditorButton> m_oButtons = new List<EditorButton>();

        public int Count => m_oButtons.Count;

        public EditorButton this[int iIndex] => m_oButtons[iIndex];

        public void Add(EditorButton oButton)
        {
            oButton.Index = m_oButtons.Count;
            m_oButtons.Add(oButton);
        }

        public void AddRange(EditorButton[] oButtons)
        {
            foreach (EditorButton oButton in oButtons) Add(oButton);
        }

        public IEnumerator<EditorButton> GetEnumerator() => m_oButtons.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oButtons.GetEnumerator();
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton oButton)
        {
            Button = oButton;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oOldValue, object oNewValue)
        {
            OldValue = oOldValue;
            NewValue = oNewValue;
        }

        internal object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object oValue)
        {
            Value = oValue;
        }

        public object Value { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<object> m_oItems = new List<object>();

        public int Count => m_oItems.Count;

        public object this[int iIndex] => m_oItems[iIndex];

        public void Add(object oItem) => m_oItems.Add(oItem);

        public void AddRange(object[] oItems) => m_oItems.AddRange(oItems);

        public void Clear() => m_oItems.Clear();

        public void Remove(object oItem) => m_oItems.Remove(oItem);

        public IEnumerator GetEnumerator() => m_oItems.GetEnumerator();
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string sDescription, object oValue, int iImageIndex)
        {
            Description = sDescription;
            Value = oValue;
            ImageIndex = iImageIndex;
        }

        internal string Description { get; }
        internal object Value { get; }
        internal int ImageIndex { get; }

        public override string ToString() => Description;
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
    }
}

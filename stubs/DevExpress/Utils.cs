// Stand-in for the DevExpress.Utils helpers used by the Reports forms: appearance and format settings
// (plain properties, formats applied when cells are shown), tool-tip controller, key shortcut.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum HorzAlignment { Default, Near, Center, Far }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceObjectEx : AppearanceObject
    {
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>How a value is turned into display text.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;

        internal string Format(object oValue)
        {
            if (oValue == null || oValue == DBNull.Value) return string.Empty;
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return oValue.ToString();
            try
            {
                if (FormatString.Contains("{")) return string.Format(FormatString, oValue);
                if (oValue is IFormattable) return ((IFormattable)oValue).ToString(FormatString, null);
                return oValue.ToString();
            }
            catch (FormatException)
            {
                return oValue.ToString();
            }
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys eKey)
        {
            Key = eKey;
        }

        internal Keys Key { get; }
    }

    public class SuperToolTip
    {
    }

    public class ToolTipController : Component
    {
        public ToolTipController()
        {
        }

        public ToolTipController(IContainer oContainer)
        {
            if (oContainer != null) oContainer.Add(this);
        }

        /// <summary>
        /// ShowBeak is only stored, and this controller shows no hints at all; the DevExpress
        /// controller displays tool tips for the controls it serves.
        /// </summary>
        public bool ShowBeak { get; set; }
    }
}

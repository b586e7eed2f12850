using System.Windows.Forms;

namespace Shared
{
    /// <summary>Gives windows the look of the operating system.</summary>
    public static class WidowsXP
    {
        /// <summary>Lets the system draw the buttons, check boxes, radio buttons and group boxes of the window.</summary>
        public static void XPVisualize(Form oForm)
        {
            Visualize(oForm);
        }

        private static void Visualize(Control oParent)
        {
            foreach (Control oChild in oParent.Controls)
            {
                if (oChild is ButtonBase) ((ButtonBase)oChild).FlatStyle = FlatStyle.System;
                else if (oChild is GroupBox) ((GroupBox)oChild).FlatStyle = FlatStyle.System;
                Visualize(oChild);
            }
        }
    }
}

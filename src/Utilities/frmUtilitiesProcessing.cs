using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>The small "please wait" window shown while a long job runs.</summary>
    public class frmUtilitiesProcessing : Form
    {
        public frmUtilitiesProcessing()
        {
            Label lblMessage = new Label { Name = "lblMessage", Text = "Processing, please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Text = "Processing";
            ClientSize = new Size(300, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Controls.Add(lblMessage);
        }
    }
}

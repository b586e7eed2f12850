using System;
using System.Configuration;
using System.Windows.Forms;

namespace Reports
{
    /// <summary>The start of the Reports program: reads the settings and opens the database.</summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            ConnectionStringSettings oSettings = ConfigurationManager.ConnectionStrings["Reports"];
            Shared.Tools oTools = new Shared.Tools(oSettings.ProviderName, oSettings.ConnectionString);
            string sNow = string.Empty, sErr = string.Empty;
            if (oTools.GetDate(ref sNow, ref sErr) != 1)
                MessageBox.Show(sErr, "Reports", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (the report viewer control of Microsoft Report Viewer).
// It renders nothing: RefreshReport() shows in a read-only text box which report it was given.
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly TextBox txtReport;

        public ReportViewer()
        {
            txtReport = new TextBox();
            txtReport.Name = "txtReport";
            txtReport.Multiline = true;
            txtReport.ReadOnly = true;
            txtReport.ScrollBars = ScrollBars.Both;
            txtReport.Dock = DockStyle.Fill;
            this.Controls.Add(txtReport);

            LocalReport = new LocalReport();
            ServerReport = new ServerReport();
            ProcessingMode = ProcessingMode.Local;
        }

        public ProcessingMode ProcessingMode { get; set; }

        public LocalReport LocalReport { get; }

        public ServerReport ServerReport { get; }

        /// <summary>
        /// Nothing connects to a server: the URL and credentials are only shown, unlike Report
        /// Viewer, which uses them to fetch and render the report.
        /// </summary>
        public void RefreshReport()
        {
            StringBuilder sbText = new StringBuilder();
            if (ProcessingMode == ProcessingMode.Local)
            {
                sbText.AppendLine("Local report: " + LocalReport.ReportPath);
            }
            else
            {
                sbText.AppendLine("Server: " + (ServerReport.ReportServerUrl == null ? string.Empty : ServerReport.ReportServerUrl.ToString()));
                sbText.AppendLine("Report: " + ServerReport.ReportPath);
                NetworkCredential oCredential = ServerReport.ReportServerCredentials.NetworkCredentials as NetworkCredential;
                if (oCredential != null)
                    sbText.AppendLine("User: " + (string.IsNullOrEmpty(oCredential.Domain) ? string.Empty : oCredential.Domain + "\\") + oCredential.UserName);
            }
            txtReport.Text = sbText.ToString();
        }
    }
}

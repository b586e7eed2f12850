// Stand-in for Microsoft.Reporting.WinForms LocalReport, ServerReport, ReportServerCredentials and ProcessingMode
// (Microsoft Report Viewer): they only hold what the viewer stand-in shows.
using System;
using System.Net;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public class LocalReport
    {
        public string ReportPath { get; set; }
    }

    public class ServerReport
    {
        public ServerReport()
        {
            ReportServerCredentials = new ReportServerCredentials();
        }

        public Uri ReportServerUrl { get; set; }

        public string ReportPath { get; set; }

        public ReportServerCredentials ReportServerCredentials { get; }
    }

    public class ReportServerCredentials
    {
        public ICredentials NetworkCredentials { get; set; }
    }
}

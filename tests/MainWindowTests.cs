using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Reports.Tests
{
    /// <summary>The jobs of the main window, driven through frmReportMainUI as the program opens it.</summary>
    public class MainWindowTests : IDisposable
    {
        private readonly TestDatabase db = new TestDatabase();
        public void Dispose() { db.Dispose(); }

        [Fact]
        public void The_catalogue_lists_the_reports_the_login_may_see()
        {
            db.Tools.LoginName = "ann";
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (1, N'Public one', N'd', 1, N'bob', 0, 0)",
                       "INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (2, N'Private of bob', N'd', 0, N'bob', 0, 0)",
                       "INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (3, N'Mine', N'd', 0, N'ann', 2, 0)");
            Shared.Tools oTools = db.Tools;
            string[] sNames = null;
            FormDriver.Run(d =>
            {
                frmReportMainUI oMain = new frmReportMainUI(ref oTools);
                oMain.Show();
                FormDriver.Pump();
                sNames = FormDriver.Find<ListView>(oMain, "lvReports").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s).ToArray();
            });
            Assert.Equal(new[] { "Mine", "Public one" }, sNames);
        }
    }
}

/*
 * xUnit tests that drive the report forms on a per-test TestDatabase and temporary folder. Each
 * test seeds tables with db.Execute, builds a form inside FormDriver.Run and fires its handlers by
 * name with FormDriver.Call, answering any window that opens through Run's second callback. Tests
 * of the web API and the report server start a separate process with StartStandIn on a port from
 * FreePort and kill it in a finally block. Results are read back from grid DataSources, ListView
 * items, captured window text, or workbooks that SpreadsheetGear opens from disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using Reports.CustomReports;
using SpreadsheetGear;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// The spreadsheet jobs (the operation log's export, a report mapped into its Excel template), the operation log's
    /// rows read through the web API, and the report server's jobs (the catalogue listing the server's reports, the
    /// viewer showing a server report).
    /// </summary>
    public class ExportAndServerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own database and a
        /// folder named by a fresh GUID, and no files are shared between tests.
        /// </summary>
        private readonly TestDatabase db = new TestDatabase();
        private readonly string sFolder = Path.Combine(Path.GetTempPath(), "reports-test-" + Guid.NewGuid().ToString("N"));

        public ExportAndServerTests()
        {
            Directory.CreateDirectory(sFolder);
            // Set before any form is built; the REPORT_CONFIG_VIEW rows the tests insert give this
            // same login as CREATED_BY.
            db.Tools.LoginName = "ann";
        }

        public void Dispose()
        {
            db.Dispose();
            // The recursive delete also removes the workbooks and templates the test wrote into
            // the folder.
            Directory.Delete(sFolder, true);
        }

        [Fact]
        public void The_operation_log_export_writes_the_log_rows_under_a_header_row()
        {
            string sFile = Path.Combine(sFolder, "log.xlsx");

            // SaveAs answers the Save dialog with sFile, so the export lands in the test folder;
            // the returned driver's Seen list records the windows that opened.
            FormDriver oDriver = ExportLog(f => SaveAs(f, sFile));

            IWorksheet oSheet = Factory.GetWorkbookSet().Workbooks.Open(sFile).Worksheets["Operation Log Report"];
            // A4 being null shows that only the two bound rows were written below the header row.
            Assert.Equal(new object[] { "User Name", "Operations", "Ann", "View", "Bob", "Check In", null },
                new[] { "A1", "B1", "A2", "B2", "A3", "B3", "A4" }.Select(s => oSheet.Cells[s].Value));
            // A window whose recorded name starts with frmCopyComplete marks a finished export.
            Assert.Contains(oDriver.Seen, s => s.StartsWith("frmCopyComplete"));
        }

        [Fact]
        public void Cancelling_the_export_writes_nothing()
        {
            // Every window, the Save dialog included, is answered with Cancel.
            FormDriver oDriver = ExportLog(f => DialogResult.Cancel);

            Assert.Contains(oDriver.Seen, s => s.StartsWith("DialogForm: Save As"));
            Assert.DoesNotContain(oDriver.Seen, s => s.StartsWith("frmCopyComplete"));
            // No file with the export's name pattern may appear in the working directory after a
            // cancel.
            Assert.Empty(Directory.GetFiles(Environment.CurrentDirectory, "Operation Log Search Results*"));
        }

        [Fact]
        public void The_operation_log_shows_genealogy_security_operations_that_the_web_API_gives()
        {
            // The log row's OBJECT_TYPE 0 is what the web API's query turns into Document, and its
            // GENO_KEY 7 joins the GENEALOGY row to give PLANT/AREA-1.
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'ann', N'Ann Lee')",
                       "INSERT INTO OBJECT_OPERATION (DESCRIPTION, OBJECT_TYPE, OPERATION) VALUES (N'Genealogy Security Settings', 99, 60)",
                       "INSERT INTO GENEALOGY (GENO_KEY, GENEALOGY_STRING, OBJECT) VALUES (7, N'PLANT/AREA-1', 0)",
                       "INSERT INTO SECURITY_OPERATION_LOG (OBJECT_TYPE, GENO_KEY, OPERATION, DESCRIPTION, LOGIN_NAME, LOG_TIME)" +
                       " VALUES (0, 7, N'Genealogy Security Settings', N'Engineers may read', N'ann', '2025-03-04 09:15:00')");
            // The same URL is the HttpListener prefix passed to the process, so it keeps the
            // trailing slash that HttpListener prefixes need.
            db.Tools.WebAPIURL = "http://127.0.0.1:" + FreePort() + "/api/";
            string[] sShown = null;
            // The second argument replaces the API's configured connection string, so the API
            // reads this test's database file.
            using (Process oApi = StartStandIn("WebApi", db.Tools.WebAPIURL + " \"Data Source=" + db.FilePath + ";\""))
            {
                try
                {
                    // The object "Genealogy" chosen before the operations are picked.
                    sShown = GenerateLog((oForm, oCriteria) =>
                    {
                        oCriteria.Select("FIELD = 'OBJECTS'")[0]["DISPLAY"] = "Genealogy";
                        // Writing the cell into the DataTable raises no editor event, so the
                        // selection handler is called directly.
                        FormDriver.Call(oForm, "RICEObjects_SelectedIndexChanged", null, EventArgs.Empty);
                    }, r => r["Object type"] + " " + r["Operation"] + " " + r["Genealogy"] + ": " + r["Operation Description"]);
                }
                finally
                {
                    // Killing the process in finally means a failed assertion doesn't leave it
                    // running and holding the port; WaitForExit caps the wait at five seconds.
                    if (!oApi.HasExited) oApi.Kill();
                    oApi.WaitForExit(5000);
                }
            }
            // Comparing whole arrays also proves the API gave back only this one log row.
            Assert.Equal(new[] { "Document Genealogy Security Settings PLANT/AREA-1: Engineers may read" }, sShown);
        }

        [Fact]
        public void The_operation_log_lists_the_document_operations_that_the_criteria_pick()
        {
            // Each later row breaks exactly one criterion: operation 4 has no OBJECT_OPERATION
            // row, then another login, a 2023 date, and document 2. Only the first row should come
            // through.
            string sLog = "INSERT INTO DOC_OPERATION_LOG (IDOC_ID, INT_REV_NO, LOGIN_NAME, OPERATION_TYPE, LOG_TIME, DESCRIPTION) VALUES (";
            db.Execute("INSERT INTO OBJECT_OPERATION (DESCRIPTION, OBJECT_TYPE, OPERATION) VALUES (N'View', 0, 10)",
                       "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'ann', N'Ann Lee')",
                       "INSERT INTO ORDER_MASTER (ORDER_ID, ORDER_NO) VALUES (10, N'P1')",
                       "INSERT INTO DOC_INFO (IDOC_ID, INT_REV_NO, DOC_NO, ORDER_ID, REV_NO_VALUE) VALUES (1, 0, N'D1', 10, N'A'), (2, 0, N'D2', 10, N'A')",
                       sLog + "1, 0, N'ann', 10, '2025-03-04 09:15:00', N'Viewed')", sLog + "1, 0, N'ann', 4, '2025-03-04 09:20:00', N'Checked in')",
                       sLog + "1, 0, N'bob', 10, '2025-03-04 09:25:00', N'By bob')", sLog + "1, 0, N'ann', 10, '2023-03-04 09:15:00', N'Too early')",
                       sLog + "2, 0, N'ann', 10, '2025-03-04 09:30:00', N'Other document')");

            // The document, login and dates as their editors write them.
            string[] sShown = GenerateLog((oForm, oCriteria) =>
            {
                // Each set holds FIELD, VALUE and DISPLAY; the document and login carry an N''
                // literal with a leading space in VALUE, while the dates carry only their display
                // text.
                foreach (string[] sSet in new[] { new[] { "OBJECT_NO", " N'D1'", "D1" }, new[] { "LOGIN_NAME", " N'ann'", "ann" }, new[] { "DT_FROM", "", "01-Jan-2025" }, new[] { "DT_TO", "", "31-Dec-2025" } })
                {
                    oCriteria.Select("FIELD = '" + sSet[0] + "'")[0]["VALUE"] = sSet[1];
                    oCriteria.Select("FIELD = '" + sSet[0] + "'")[0]["DISPLAY"] = sSet[2];
                }
            }, r => r["Document Number"] + " " + r["Operations"] + " " + r["Login Name"] + ": " + r["Operation Description"]);

            Assert.Equal(new[] { "D1 View ann: Viewed" }, sShown);
        }

        [Fact]
        public void The_operation_log_lists_the_sign_operations_of_tasks()
        {
            // Both rows belong to task 31, but only operation 23 has an OBJECT_OPERATION row for
            // object type 1. Ticking every Task operation therefore keeps Signed and drops
            // operation 17.
            string sLog = "INSERT INTO WBS_OPERATION_LOG (OBJECT_ID, OBJECT_TYPE, LOGIN_NAME, OPERATION_TYPE, LOG_TIME, DESCRIPTION) VALUES (31, 1, N'ann', ";
            db.Execute("INSERT INTO OBJECT_OPERATION (DESCRIPTION, OBJECT_TYPE, OPERATION) VALUES (N'Sign', 1, 23)",
                       "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'ann', N'Ann Lee')",
                       "INSERT INTO WBS_DETAILS (TASK_ID, TASK_NAME) VALUES (31, N'T-31')",
                       sLog + "23, '2025-03-04 09:15:00', N'Signed')", sLog + "17, '2025-03-04 09:20:00', N'Completed')");

            string[] sShown = GenerateLog((oForm, oCriteria) =>
            {
                oCriteria.Select("FIELD = 'OBJECTS'")[0]["DISPLAY"] = "Task";
                FormDriver.Call(oForm, "RICEObjects_SelectedIndexChanged", null, EventArgs.Empty);
            }, r => r["Task Name"] + " " + r["Operations"] + ": " + r["Operation Description"]);

            Assert.Equal(new[] { "T-31 Sign: Signed" }, sShown);
        }

        [Fact]
        public void The_operation_log_lists_the_genealogy_creation_of_projects()
        {
            // The order's GENO_KEY 5 ties project P-1 to the genealogy row, and the log row points
            // at order 1 with object type 5.
            db.Execute("INSERT INTO OBJECT_OPERATION (DESCRIPTION, OBJECT_TYPE, OPERATION) VALUES (N'Genealogy Creation', 5, 25)",
                       "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'ann', N'Ann Lee')",
                       "INSERT INTO GENEALOGY (GENO_KEY, GENEALOGY_STRING, OBJECT) VALUES (5, N'PLANT', 5)",
                       "INSERT INTO ORDER_MASTER (ORDER_ID, ORDER_NO, GENO_KEY, PROJECT_ENQUIRY) VALUES (1, N'P-1', 5, 0)",
                       "INSERT INTO ORDER_OPERATION_LOG (OBJECT_ID, OBJECT_TYPE, LOGIN_NAME, OPERATION_TYPE, LOG_TIME, DESCRIPTION) VALUES (1, 5, N'ann', 25, '2025-03-04 09:15:00', N'Created')");

            string[] sShown = GenerateLog((oForm, oCriteria) =>
            {
                oCriteria.Select("FIELD = 'OBJECTS'")[0]["DISPLAY"] = "Project";
                FormDriver.Call(oForm, "RICEObjects_SelectedIndexChanged", null, EventArgs.Empty);
            }, r => r["Project ID"] + ": " + r["Operation Description"]);

            // Contains rather than Equal, so other rows in the result don't fail the test.
            Assert.Contains("P-1: Created", sShown);
        }

        [Fact]
        public void A_hybrid_report_with_a_template_fills_a_copy_of_the_template()
        {
            // The template: a title row, the detail row at A3:D3 and a total row below it.
            string sTemplate = Path.Combine(sFolder, "users-template.xlsx");
            IWorkbook oBook = Factory.GetWorkbook();
            IRange oCells = oBook.Worksheets["Sheet1"].Cells;
            oCells["A1"].Value = "Users of";
            oCells["A3"].Value = "login";
            oCells["A4"].Value = "End of list";
            // The template is saved as an xlsx before Add_File stores it.
            oBook.SaveAs(sTemplate, FileFormat.OpenXMLWorkbook);
            Shared.Tools oTools = db.Tools;
            int iFileID = 0;
            string sErr = string.Empty;
            // The test expects 1 from Add_File and passes the iFileID it fills by ref to
            // AddUsersReport as TEMPLATE_FILE_ID.
            Assert.Equal(1, new Utilities.DocumentTools(ref oTools).Add_File(ref iFileID, sTemplate, ref sErr, Shared.NucleusEnumerators.Document.DocumentType.ReportLayout));
            AddUsersReport(iFileID);

            // Opens view 5, the hybrid report AddUsersReport inserted.
            FormDriver.Run(d => Assert.Equal(1, new CustomReport(ref oTools).OpenReport(5, 0, ref sErr)));

            // The output takes the template's name and is written into ApplicationPath, which
            // AddUsersReport set to the test folder.
            IRange oOut = Factory.GetWorkbookSet().Workbooks.Open(Path.Combine(sFolder, "Users list.xlsx")).Worksheets["Sheet1"].Cells;
            // B1, the header cell, gets the first row's USER_NAME. End of list moves from A4 to
            // A5: the first of the two detail rows reuses row 3 and the second inserts one row.
            Assert.Equal(new object[] { "Users of", "Ann Lee", "End of list" }, new[] { oOut["A1"], oOut["B1"], oOut["A5"] }.Select(c => c.Value));
            // The detail rows: one a result row, numbered, dates written as the report shows them.
            Assert.Equal(new object[] { "ann", "Ann Lee", "1", "01 Mar 2024", "bob", "Bob Ray", "2", "30 Nov 2025" },
                new[] { "A3", "B3", "C3", "D3", "A4", "B4", "C4", "D4" }.Select(s => oOut[s].Value));
        }

        [Fact]
        public void A_template_missing_from_the_file_store_is_reported_and_nothing_is_written()
        {
            // File 99 was never added to the file store, so the template can't be fetched.
            AddUsersReport(99);
            Shared.Tools oTools = db.Tools;
            string sErr = string.Empty;
            List<string> lstMessages = new List<string>();

            // The text of every window is collected and each is answered with OK.
            FormDriver.Run(d => new CustomReport(ref oTools).OpenReport(5, 0, ref sErr), f =>
            {
                lstMessages.Add(MessageText(f));
                return DialogResult.OK;
            });

            Assert.Contains("The file 99 is not in the file store.", lstMessages);
            // No output workbook may be left in ApplicationPath.
            Assert.False(File.Exists(Path.Combine(sFolder, "Users list.xlsx")));
        }

        [Fact]
        public void The_catalogue_lists_the_report_servers_reports_beside_the_databases()
        {
            string sReports = Path.Combine(sFolder, "server");
            Directory.CreateDirectory(sReports);
            // A single .rdl report plus a subfolder; the expected list holds only Monthly Sales,
            // so the folder must not be listed.
            File.WriteAllText(Path.Combine(sReports, "Monthly Sales.rdl"), "<Report />");
            Directory.CreateDirectory(Path.Combine(sReports, "Archive"));
            string sPrefix = "http://127.0.0.1:" + FreePort() + "/ReportServer/";
            // REPORT_ORGIN 0 and the test login as creator give the database report Mine, which is
            // listed beside the server's.
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (3, N'Mine', N'd', 0, N'ann', 2, 0)");
            // The service URL sits under the same prefix the server process listens on.
            RegisterServer(sPrefix + "ReportService2010.asmx");
            Shared.Tools oTools = db.Tools;
            string[] sNames = null;
            // The ReportServer process gets the folder to serve and its listen prefix.
            using (Process oServer = StartStandIn("ReportServer", "\"" + sReports + "\" " + sPrefix))
            {
                try
                {
                    FormDriver.Run(d =>
                    {
                        frmReportMainUI oMain = new frmReportMainUI(ref oTools);
                        oMain.Show();
                        FormDriver.Pump();
                        // Each entry is the item text plus its second column, sorted so the
                        // assertion doesn't depend on list order.
                        sNames = FormDriver.Find<ListView>(oMain, "lvReports").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).OrderBy(s => s).ToArray();
                    });
                }
                finally
                {
                    if (!oServer.HasExited) oServer.Kill();
                    oServer.WaitForExit(5000);
                }
            }
            Assert.Equal(new[] { "Mine d", "Monthly Sales /Monthly Sales" }, sNames);
        }

        [Fact]
        public void Opening_a_server_report_shows_it_in_the_viewer()
        {
            // The viewer reads the server and database names from a connection string of the settings' shape.
            Shared.Tools oTools = new Shared.Tools("SqlServerStandIn", "Provider=SQLOLEDB;Data Source=" + db.FilePath + ";Initial Catalog=Reports;");
            oTools.LoginName = "ann";
            // One RDL_FILE_NAME has a folder and one doesn't, so both report path forms reach the
            // viewer.
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN, RDL_FILE_NAME) VALUES (4, N'Sales', N'd', 0, N'ann', 2, 2, N'Sales/Monthly Sales.rdl')");
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN, RDL_FILE_NAME) VALUES (5, N'Regions', N'd', 0, N'ann', 2, 2, N'Sales by region.rdl')");
            // No server answers there: the catalogue lists the database's reports alone.
            string sServerRoot = "http://127.0.0.1:" + FreePort() + "/ReportServer";
            RegisterServer(sServerRoot + "/ReportService2010.asmx");
            // RegisterServer set LoginURL only on db.Tools, and oTools is a separate object, so
            // the value is copied over.
            oTools.LoginURL = db.Tools.LoginURL;
            List<string> sShown = new List<string>();
            FormDriver.Run(d =>
            {
                frmReportMainUI oMain = new frmReportMainUI(ref oTools);
                oMain.Show();
                FormDriver.Pump();
                ListView lvReports = FormDriver.Find<ListView>(oMain, "lvReports");
                foreach (string sName in new[] { "Sales", "Regions" })
                {
                    // The selection is cleared first so that tsmOpen_Click sees only the report
                    // picked in this pass.
                    lvReports.SelectedItems.Clear();
                    lvReports.Items.Cast<ListViewItem>().Single(i => i.Text == sName).Selected = true;
                    FormDriver.Call(oMain, "tsmOpen_Click", null, EventArgs.Empty);
                }
            }, f =>
            {
                // The viewer's txtReport text is captured, and every window is cancelled so each
                // open returns.
                if (f is frmReportViewer) sShown.Add(FormDriver.Find<TextBox>(f, "txtReport").Text);
                return DialogResult.Cancel;
            });

            // The viewer is given the server's root, not the address of its web service.
            Assert.Contains("Server: " + sServerRoot + Environment.NewLine, sShown[0]);
            // The stored file name gets a leading slash and loses its .rdl extension.
            Assert.Contains("Report: /Sales/Monthly Sales" + Environment.NewLine, sShown[0]);
            // A report at the server's root has no folder part.
            Assert.Contains("Report: /Sales by region" + Environment.NewLine, sShown[1]);
        }

        // Opens the operation log with two result rows bound as its Generate binds them and presses Export.
        private FormDriver ExportLog(Func<Form, DialogResult> oAnswer)
        {
            DataTable oLog = new DataTable();
            // The columns are named as the grid shows them, and the rows are bound through
            // DefaultView.
            oLog.Columns.Add("User Name");
            oLog.Columns.Add("Operations");
            oLog.Rows.Add("Ann", "View");
            oLog.Rows.Add("Bob", "Check In");
            Shared.Tools oTools = db.Tools;
            return FormDriver.Run(d =>
            {
                frmOperationLogReport oForm = new frmOperationLogReport(ref oTools);
                oForm.Show();
                FormDriver.Pump();
                FormDriver.Find<GridControl>(oForm, "grdLog").DataSource = oLog.DefaultView;
                // The export runs on whatever grdLog is bound to, not on a generated log.
                FormDriver.Call(oForm, "btnExport_Click", null, EventArgs.Empty);
            }, oAnswer);
        }

        // Two users and the hybrid report 5 of ann over USER_MSTR, mapped into template 7 (file iFileID, "Users list"):
        // USER_NAME at B1 (header), LOGIN_NAME, USER_NAME, the serial number and VALID_FROM from row 3 down, rows inserted.
        private void AddUsersReport(int iFileID)
        {
            string sMapping = "INSERT INTO REPORT_TEMPLATE_MAPPING (TEMPLATE_ID, FIELD_NAME, TARGET_LOCATION, SHEET_NAME_XL, DETAIL_SECTION, INSERT_NEW_ROW) VALUES (7, N'";
            // The third user falls outside FILTER_CRITERIA's IN list, so the report yields two
            // rows: serial numbers 1 and 2.
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, VALID_FROM) VALUES (N'ann', N'Ann Lee', '2024-03-01')",
                       "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, VALID_FROM) VALUES (N'bob', N'Bob Ray', '2025-11-30')",
                       "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, VALID_FROM) VALUES (N'cy', N'Cy Fox', '2025-11-30')",
                       "INSERT INTO REPORT_TEMPLATE_MASTER (TEMPLATE_ID, TEMPLATE_FILE_ID, TEMPLATE_NAME) VALUES (7, " + iFileID + ", N'Users list')",
                       sMapping + "USER_NAME', N'B1', N'Sheet1$', N'0', 0)",
                       sMapping + "LOGIN_NAME', N'A3', N'Sheet1$', N'1', 1)",
                       sMapping + "USER_NAME', N'B3', N'Sheet1$', N'1', 1)",
                       sMapping + "REP_SERIAL_NO', N'C3', N'Sheet1$', N'1', 1)",
                       sMapping + "VALID_FROM', N'D3', N'Sheet1$', N'1', 1)",
                       "INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN, TEMPLATE_ID, TABLE_VIEW_NAME, FILTER_CRITERIA)" +
                       " VALUES (5, N'Users', N'd', 0, N'ann', 0, 1, 7, N'USER_MSTR', N'LOGIN_NAME IN (''ann'', ''bob'')')");
            // The output workbook is expected here, in the test folder, by both template tests.
            db.Tools.ApplicationPath = sFolder;
        }

        // A server of its own (SERVER_MST) with its report service, that the login URL maps to (SERVER_LOGIN_URL, as
        // GetLoginServerIDUsingURL reads it). The URL is set here, not taken from the settings: once the proxy class is
        // made, Mono reads appSettings from the runner's own config file rather than the tests'.
        private void RegisterServer(string sServiceUrl)
        {
            // Server 2 is the one that this login URL maps to in SERVER_LOGIN_URL.
            db.Tools.LoginURL = "http://localhost/reports-test";
            db.Execute("INSERT INTO SERVER_MST (SERVER_ID, SERVER_DESC, REPORT_SERVICE_URL) VALUES (2, N'test', N'" + sServiceUrl + "')",
                       "INSERT INTO SERVER_LOGIN_URL (LOGIN_URL, SERVER_ID) VALUES (N'http://localhost/reports-test', 2)");
        }

        private static int FreePort()
        {
            // Port 0 lets the operating system pick a free loopback port; the listener is stopped
            // at once so the process under test can bind that port.
            TcpListener oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            int iPort = ((IPEndPoint)oListener.LocalEndpoint).Port;
            oListener.Stop();
            return iPort;
        }

        // The build of the stand-in stubs/sName, run with sArgs; returns once it listens.
        private static Process StartStandIn(string sName, string sArgs)
        {
            string sRepo = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(sRepo, "stubs"))) sRepo = Path.GetDirectoryName(sRepo.TrimEnd('/'));
            string sExe = Path.Combine(sRepo, "stubs/" + sName + "/bin/Debug/net48/" + sName + ".exe");
            // Runs the built exe under mono with its path quoted; both streams are redirected so
            // the output can be watched.
            Process oServer = Process.Start(new ProcessStartInfo("mono", "\"" + sExe + "\" " + sArgs)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            ManualResetEvent oListening = new ManualResetEvent(false);
            // Signals on any stdout line containing listening in any case; the WebApi program
            // prints Listening on followed by its prefix once its listener has started.
            oServer.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.IndexOf("listening", StringComparison.OrdinalIgnoreCase) >= 0) oListening.Set(); };
            oServer.BeginOutputReadLine();
            // The error stream is also read asynchronously, so a full stderr pipe can't block the
            // child process.
            oServer.BeginErrorReadLine();
            if (!oListening.WaitOne(TimeSpan.FromSeconds(20)))
            {
                // Errors from Kill are ignored, since the process may already have exited.
                try { oServer.Kill(); } catch { }
                throw new Exception("The stand-in did not start: " + sExe);
            }
            return oServer;
        }

        // The text of a message box (Mono's message box draws it rather than holding it in a control).
        private static string MessageText(Form oForm)
        {
            // Reads Mono's private msgbox_text field; a form without that field gives null, so
            // windows that are not message boxes add null.
            FieldInfo oText = oForm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return oText == null ? null : (string)oText.GetValue(oForm);
        }

        // The operation log with the criteria that oCriteria sets and every operation of the object ticked in the operation
        // picker, generated; its rows as oShow writes them.
        private string[] GenerateLog(Action<frmOperationLogReport, DataTable> oCriteria, Func<DataRowView, string> oShow)
        {
            string[] sShown = null;
            Shared.Tools oTools = db.Tools;
            FormDriver.Run(d =>
            {
                frmOperationLogReport oForm = new frmOperationLogReport(ref oTools);
                oForm.Show();
                FormDriver.Pump();
                GridControl grdCriteria = FormDriver.Find<GridControl>(oForm, "GrdCriteria");
                // The callback edits the table behind the criteria grid directly.
                oCriteria(oForm, ((DataView)grdCriteria.DataSource).Table);
                DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RIBEOperation = (DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)
                    typeof(frmOperationLogReport).GetField("RIBEOperation", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oForm);
                // RIBEOperation is private and is read by reflection; its first button's Tag
                // becomes the position of the OPERATION row in the criteria view before the click
                // is sent.
                RIBEOperation.Buttons[0].Tag = ((DataView)grdCriteria.DataSource).Cast<DataRowView>().ToList().FindIndex(r => r["FIELD"].ToString() == "OPERATION");
                FormDriver.Call(oForm, "RIBEOperation_ButtonClick", RIBEOperation, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(RIBEOperation.Buttons[0]));
                // Generate runs only after the picker has been answered, and the rows are then
                // read from grdLog's DataView.
                FormDriver.Call(oForm, "tsbtnGenerate_Click", null, EventArgs.Empty);
                sShown = ((DataView)FormDriver.Find<GridControl>(oForm, "grdLog").DataSource).Cast<DataRowView>().Select(oShow).ToArray();
            }, f =>
            {
                // Only the operation picker is answered, by ticking chkSelect and pressing OK; any
                // other window is cancelled.
                if (!(f is frmOperation)) return DialogResult.Cancel;
                FormDriver.Find<CheckBox>(f, "chkSelect").Checked = true;
                FormDriver.Call(f, "btnOk_Click", null, EventArgs.Empty);
                return DialogResult.OK;
            });
            return sShown;
        }

        // Answers the export's Save dialog as a user typing the path and pressing Save; other windows are closed.
        private static DialogResult SaveAs(Form oForm, string sPath)
        {
            // The dialog form keeps its SaveFileDialog in a private owner field; a form without
            // one isn't the Save dialog, and it is answered with Yes.
            FieldInfo oOwner = oForm.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
            SaveFileDialog oDialog = oOwner == null ? null : oOwner.GetValue(oForm) as SaveFileDialog;
            if (oDialog == null) return DialogResult.Yes;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oDialog)).Text = sPath;
            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oDialog)).PerformClick();
            // The path goes into the private file-name combo box, the Save button is clicked, and
            // the window is answered with OK.
            return DialogResult.OK;
        }
    }
}

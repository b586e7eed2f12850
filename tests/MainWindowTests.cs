/*
 * Drives the report program's windows end to end against a per-test database, each job running on
 * FormDriver's STA thread while modal windows are answered by a test-supplied function. SignIn,
 * AddReport and AddStoredProcedureReport seed logins, rights and report rows; WithMain opens the
 * main window and runs a job on it, and Answerer wraps every answer so that each modal window is
 * kept in met and each message box's text goes into said. Later defers dialog work into the
 * dialog's own message loop, Finish walks a wizard to its end, and Pick checks a pick-list row.
 * The assertions then read the windows' lists and the database tables back. DisposeMet has to run
 * inside the driver's run, while the main window is still open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Reports.Tests
{
    /// <summary>The jobs of the main window, driven through frmReportMainUI as the program opens it.</summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test starts on a
        /// database of its own, and Dispose releases that database afterwards.
        /// </summary>
        private readonly TestDatabase db = new TestDatabase();
        /// <summary>The text of every message box met (the driver's Seen holds only their captions under Mono).</summary>
        private readonly List<string> said = new List<string>();
        /// <summary>
        /// The modal windows met. The program leaves its closed dialogs to the collector; they are disposed while their
        /// owner lives, since Mono's finalizer of a form whose owner is gone throws and ends the process.
        /// </summary>
        private readonly List<Form> met = new List<Form>();
        /// <summary>
        /// xUnit calls this once per test, after the test method returns or throws.
        /// </summary>
        public void Dispose() { db.Dispose(); }

        [Fact]
        public void The_catalogue_lists_the_reports_the_login_may_see()
        {
            // LoginName is set directly rather than through SignIn, so this test adds no USER_MSTR
            // row and no rights. The listing alone decides what is shown.
            db.Tools.LoginName = "ann";
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (1, N'Public one', N'd', 1, N'bob', 0, 0)",
                       "INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (2, N'Private of bob', N'd', 0, N'bob', 0, 0)",
                       "INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (3, N'Mine', N'd', 0, N'ann', 2, 0)");
            // frmReportMainUI takes its Tools by ref, so it is given this local, which the lambda
            // captures.
            Shared.Tools oTools = db.Tools;
            string[] sNames = null;
            FormDriver.Run(d =>
            {
                frmReportMainUI oMain = new frmReportMainUI(ref oTools);
                oMain.Show();
                // Lets Load and Shown run so the list is filled before it is read.
                FormDriver.Pump();
                // The captions are sorted so the assertion does not depend on the order the window
                // lists them in. The expected pair shows that another creator's mode 0 row is left
                // out, while that creator's mode 1 row and the login's own mode 0 row are listed.
                sNames = FormDriver.Find<ListView>(oMain, "lvReports").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s).ToArray();
            });
            Assert.Equal(new[] { "Mine", "Public one" }, sNames);
        }

        [Fact]
        public void The_catalogue_shows_reports_shared_with_the_login_or_its_groups_and_leaves_out_those_it_hid()
        {
            // Access is granted by whether a row is shared with the login itself, with a group it
            // belongs to, or with some other login, and by whether the login hid it.
            SignIn("ann");
            AddReport(1, "Shared with ann", "d", 2, "bob", 0, 0);
            AddReport(2, "Shared with QA", "d", 2, "bob", 0, 0);
            AddReport(3, "Shared with carl", "d", 2, "bob", 0, 0);
            AddReport(4, "Hidden by ann", "d", 1, "bob", 0, 0);
            AddReport(5, "Hidden by carl", "d", 1, "bob", 0, 0);
            // Report 1 is shared with the login directly and report 2 through its group QA. Report
            // 3 is shared only with a different login. Each hidden row hides a public report for
            // one login only.
            db.Execute("INSERT INTO REPORT_VIEW_USERS (VIEW_ID, LOGIN_NAME) VALUES (1, N'ann')",
                       "INSERT INTO REPORT_VIEW_USERS (VIEW_ID, LOGIN_NAME) VALUES (3, N'carl')",
                       "INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (N'QA', N'ann')",
                       "INSERT INTO REPORT_VIEW_GROUPS (VIEW_ID, GROUP_CODE) VALUES (2, N'QA')",
                       "INSERT INTO REPORT_HIDDEN (REPORT_ID, LOGIN_NAME) VALUES (4, N'ann')",
                       "INSERT INTO REPORT_HIDDEN (REPORT_ID, LOGIN_NAME) VALUES (5, N'carl')");
            string[] sListed = null;
            // Names sorts ordinally, so "Shared with QA" comes before "Shared with ann" ('Q' is
            // 0x51, 'a' is 0x61). Report 4 is missing because this login hid it; report 5 stays
            // because only another login hid it.
            WithMain((oMain, d) => sListed = Names(oMain));
            Assert.Equal(new[] { "Hidden by carl", "Shared with QA", "Shared with ann" }, sListed);
        }

        [Fact]
        public void The_catalogue_is_grouped_by_name_description_category_and_origin()
        {
            SignIn("ann");
            AddReport(1, "Alpha", "zeta", 0, "ann", 0, 0);
            AddReport(2, "Beta", "eta", 0, "ann", 2, 1);
            // Holds, per grouping handler, each item as "caption in group header", read right
            // after that handler runs.
            Dictionary<string, string[]> oShown = new Dictionary<string, string[]>();
            WithMain((oMain, d) =>
            {
                // The same window is regrouped four times in a row, so each grouping must rebuild
                // the groups left by the one before.
                foreach (string sHandler in new[] { "cmnuGroupByName_Click", "cmnuGroupByDescr_Click", "cmnuGroupByCategory_Click", "cmnuOrgin_Click" })
                {
                    // Handlers are called with a null sender, as FormDriver.Call passes the
                    // arguments through unchanged; the handlers must not need the sender.
                    FormDriver.Call(oMain, sHandler, null, EventArgs.Empty);
                    oShown[sHandler] = List(oMain).Items.Cast<ListViewItem>().Select(i => i.Text + " in " + i.Group.Header).ToArray();
                }
            });
            // Grouping by name gives every report a group of its own name.
            Assert.Equal(new[] { "Alpha in Alpha", "Beta in Beta" }, oShown["cmnuGroupByName_Click"]);
            // By description the groups are ordered by header, so Beta ("eta") comes before Alpha
            // ("zeta").
            Assert.Equal(new[] { "Beta in eta", "Alpha in zeta" }, oShown["cmnuGroupByDescr_Click"]);
            // The expected headers tie category 0 to "Project Reports" and category 2 to "Document
            // Based Reports".
            Assert.Equal(new[] { "Alpha in Project Reports", "Beta in Document Based Reports" }, oShown["cmnuGroupByCategory_Click"]);
            // The expected headers tie origin 0 to "Wrench Reports" and origin 1 to "Hybrid
            // Reports".
            Assert.Equal(new[] { "Alpha in Wrench Reports", "Beta in Hybrid Reports" }, oShown["cmnuOrgin_Click"]);
        }

        [Fact]
        public void Configure_new_saves_a_report_shared_with_the_users_picked()
        {
            // Access kind 10 is given here; in the refusal test, where the login has no rights,
            // Configure New answers with the CreateNewReport right message instead.
            SignIn("ann", 10);
            // A second user row gives the users pick list a row with key "bob" for Pick to check.
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'bob', N'Bob')");
            string[] sListed = null;
            WithMain((oMain, d) =>
            {
                // The link handler is called with two nulls; it opens the configure window
                // modally, and this call returns only after that window closes.
                FormDriver.Call(oMain, "nbiConfigureNew_LinkClicked", null, null);
                sListed = List(oMain).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            }, f =>
            {
                // The configure window's work runs through Later because btnUser_Click opens the
                // users pick list. That list has to be met by the driver's timer in the nested
                // loop, which does not happen while an answer is still running.
                if (f is frmConfigureReport)
                    return Later(f, () =>
                    {
                        FormDriver.Find<TextBox>(f, "txtName").Text = "Open orders";
                        FormDriver.Find<TextBox>(f, "txtDesc").Text = "Orders not closed";
                        // Sharing with selected users is expected to save MODE 2, as the row
                        // assertion below shows.
                        FormDriver.Find<RadioButton>(f, "optToSelectedUsers").Checked = true;
                        FormDriver.Call(f, "btnUser_Click", null, EventArgs.Empty);
                        ComboBox cboRptCat = FormDriver.Find<ComboBox>(f, "cboRptCat");
                        // Finds the category row by its DESCRIPTION column in the combo's bound
                        // DataRowViews. If no row matched, FindIndex would give -1 and the
                        // selection would be cleared.
                        cboRptCat.SelectedIndex = cboRptCat.Items.Cast<DataRowView>().ToList().FindIndex(r => r["DESCRIPTION"].ToString() == "Project Reports");
                        return Finish(f);
                    });
                // The users pick list opened by btnUser_Click is answered by checking the row
                // whose key is "bob".
                if (f is Search.frmSelectList)
                    return Pick(f, "bob");
                // Any other modal window is closed with OK; message boxes never reach this
                // function, because Answerer handles them first.
                return DialogResult.OK;
            });
            // The success message box was met and answered Yes by Answerer, which recorded its
            // text in said.
            Assert.Contains("Report successfully configured.", said);
            DataTable oView = db.Query("SELECT VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN FROM REPORT_CONFIG_VIEW");
            Assert.Single(oView.Rows);
            // Skip(1) drops VIEW_ID, which the program assigns. The rest must read name,
            // description, MODE 2, the creating login, category 0 and origin 0.
            Assert.Equal("Open orders|Orders not closed|2|ann|0|0", string.Join("|", oView.Rows[0].ItemArray.Skip(1)));
            // The creator is stored as one of the report's users alongside the picked user, so
            // both logins come back, ordered by name.
            Assert.Equal(new[] { "ann", "bob" }, db.Query("SELECT LOGIN_NAME FROM REPORT_VIEW_USERS WHERE VIEW_ID = " + oView.Rows[0]["VIEW_ID"] + " ORDER BY LOGIN_NAME")
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
            // Read after the link handler returned, so it shows the list as refreshed after the
            // save.
            Assert.Equal(new[] { "Open orders" }, sListed);
        }

        [Fact]
        public void Configure_new_refuses_a_name_already_used()
        {
            SignIn("ann", 10);
            AddReport(1, "Open orders", "d", 0, "ann", 0, 0);
            // The menu item is used here instead of the link, so both entry points reach the same
            // configure window.
            WithMain((oMain, d) => FormDriver.Call(oMain, "tsmConfigureNew_Click", null, EventArgs.Empty), f =>
            {
                // Only the configure window gets work; every other modal window is closed with OK.
                if (!(f is frmConfigureReport)) return DialogResult.OK;
                return Later(f, () =>
                {
                    FormDriver.Find<TextBox>(f, "txtName").Text = "Open orders";
                    ComboBox cboRptCat = FormDriver.Find<ComboBox>(f, "cboRptCat");
                    // Index 0 is enough here because the save is refused on the name before the
                    // category matters.
                    cboRptCat.SelectedIndex = 0;
                    // Finish's own result is ignored. After the refused save the window is still
                    // open, so Later closes it with Cancel.
                    Finish(f);
                    return DialogResult.Cancel;
                });
            });
            // The expected text starts with a no-break space (U+00A0), so the comparison is exact
            // only if the program keeps it.
            Assert.Equal(new[] { "\u00A0View name already exists. Please select a different view name." }, said);
            // Only the row seeded before the run remains, so the refused save wrote nothing.
            Assert.Single(db.Query("SELECT * FROM REPORT_CONFIG_VIEW").Rows);
        }

        [Fact]
        public void A_pick_from_the_template_list_leaves_the_configure_window_enabled()
        {
            SignIn("ann", 10);
            // One template row gives the template list a single entry for btnSelect_Click to take.
            db.Execute("INSERT INTO REPORT_TEMPLATE_MASTER (TEMPLATE_ID, TEMPLATE_NAME) VALUES (7, N'Orders sheet')");
            string sPicked = null;
            bool bEnabled = false;
            WithMain((oMain, d) => FormDriver.Call(oMain, "tsmConfigureNew_Click", null, EventArgs.Empty), f =>
            {
                if (f is CustomReports.frmListOfTemplate)
                    return Later(f, () => { FormDriver.Call(f, "btnSelect_Click", null, EventArgs.Empty); return DialogResult.None; });
                if (!(f is frmConfigureReport)) return DialogResult.OK;
                return Later(f, () =>
                {
                    // SelectRptTemplate takes no arguments and opens the template list modally
                    // from inside the configure window's own loop, where the driver's timer meets
                    // and answers it.
                    FormDriver.Call(f, "SelectRptTemplate");
                    sPicked = FormDriver.Find<TextBox>(f, "txtReportTemplate").Text;
                    // Read after the template list closed, which shows the configure window was
                    // enabled again.
                    bEnabled = f.Enabled;
                    return DialogResult.Cancel;
                });
            });
            Assert.Equal("Orders sheet", sPicked);
            Assert.True(bEnabled);
        }

        [Fact]
        public void Configure_new_takes_a_hybrid_filter_value_picked_from_the_fields_list()
        {
            SignIn("ann", 10);
            // FIELD_TYPE 3 with a list of values: the value shown, "Engineer", is stored under
            // INT_LOV '1'.
            db.Execute("INSERT INTO REPORT_TABLE_VIEW_FIELDS (FIELD_ID, FIELD_DESC, FIELD_NAME, FIELD_TYPE, TABLE_VIEW) VALUES (1, N'Designation', N'DESIGNATION', 3, N'USER_MSTR')",
                       "INSERT INTO REPORT_TABLE_VIEW_LOV (FIELD_ID, INT_LOV, LOV_VALUE) VALUES (1, N'1', N'Engineer')");
            WithMain((oMain, d) => FormDriver.Call(oMain, "nbiConfigureNew_LinkClicked", null, null), f =>
            {
                // The table or view selection opened by btnSel_Click is answered by checking the
                // USER_MSTR row.
                if (f is Search.frmTableViewsSelection)
                    return Pick(f, "USER_MSTR");
                if (!(f is frmConfigureReport)) return DialogResult.OK;
                return Later(f, () =>
                {
                    FormDriver.Find<TextBox>(f, "txtName").Text = "Engineers";
                    FormDriver.Find<RadioButton>(f, "optHybridOption").Checked = true;
                    // Setting Checked on a RadioButton does not raise its Click event, so the
                    // Click handler is called as well.
                    FormDriver.Call(f, "optHybridOption_Click", null, EventArgs.Empty);
                    FormDriver.Find<ComboBox>(f, "cboRptCat").SelectedIndex = 0;
                    FormDriver.Call(f, "btnSel_Click", null, EventArgs.Empty);
                    // btnNext_Click moves the wizard to the page holding the filter control before
                    // the criterion is built.
                    FormDriver.Call(f, "btnNext_Click", null, EventArgs.Empty);
                    // The filter control's children are reached by position: combos at 0 and 2 and
                    // a button at 3, the order these lines rely on.
                    DevExpress.XtraEditors.FilterControl flcCriteria = FormDriver.Find<DevExpress.XtraEditors.FilterControl>(f, "flcCriteria");
                    ((ComboBox)flcCriteria.Controls[0]).SelectedIndex = 0;
                    ((ComboBox)flcCriteria.Controls[2]).SelectedItem = "Engineer";
                    ((Button)flcCriteria.Controls[3]).PerformClick();
                    // Finish presses on from the filter page to the last step and returns whether
                    // the window closed with OK.
                    return Finish(f);
                });
            });
            // Exactly one message box appears: the picked value leads to no warning.
            Assert.Equal(new[] { "Report successfully configured." }, said);
            // The picked text "Engineer" is saved as its list value, so the criterion reads
            // "DESIGNATION = 1", not the shown text.
            Assert.Equal("DESIGNATION = 1", db.Query("SELECT FILTER_CRITERIA FROM REPORT_CONFIG_VIEW").Rows[0][0]);
        }

        [Fact]
        public void Edit_shows_the_saved_configuration_and_saves_the_change()
        {
            // Access kind 7 is granted; this test expects it to let Edit open the saved report.
            SignIn("ann", 7);
            AddReport(1, "Open orders", "old text", 0, "ann", 0, 0);
            string sShownName = null;
            string sListedDesc = null;
            WithMain((oMain, d) =>
            {
                // Edit works on the selected item, so the report has to be selected first.
                Select(oMain, "Open orders");
                FormDriver.Call(oMain, "nbiEdit_LinkClicked", null, null);
                // Read after the edit returns; SubItems[1] is expected to hold the description,
                // refreshed from the save.
                sListedDesc = List(oMain).Items[0].SubItems[1].Text;
            }, f =>
            {
                if (!(f is frmConfigureReport)) return DialogResult.OK;
                return Later(f, () =>
                {
                    // The name field shows what was saved, which proves the window loaded the
                    // existing row.
                    sShownName = FormDriver.Find<TextBox>(f, "txtName").Text;
                    FormDriver.Find<TextBox>(f, "txtDesc").Text = "new text";
                    return Finish(f);
                });
            });
            Assert.Equal("Open orders", sShownName);
            Assert.Equal("new text", db.Query("SELECT VIEW_DES FROM REPORT_CONFIG_VIEW WHERE VIEW_ID = 1").Rows[0][0]);
            Assert.Equal("new text", sListedDesc);
        }

        [Fact]
        public void Edit_of_a_stored_procedure_report_keeps_its_procedure()
        {
            SignIn("ann", 7);
            // The category 6 row is tied to the stored-procedure template added here.
            AddStoredProcedureReport();
            AddReport(1, "Costs", "old text", 0, "ann", 6, 0);
            // REPORT_TYPE_ID is set after the insert because AddReport has no column for it.
            db.Execute("UPDATE REPORT_CONFIG_VIEW SET REPORT_TYPE_ID = 1");
            WithMain((oMain, d) =>
            {
                Select(oMain, "Costs");
                FormDriver.Call(oMain, "nbiEdit_LinkClicked", null, null);
            }, f => f is frmConfigureReport ? Later(f, () => Finish(f)) : DialogResult.OK);
            // The edit's save leaves REPORT_TYPE_ID at 1, so the stored procedure stays tied to
            // the report.
            Assert.Equal("1", db.Query("SELECT REPORT_TYPE_ID FROM REPORT_CONFIG_VIEW WHERE VIEW_ID = 1").Rows[0][0].ToString());
        }

        [Fact]
        public void Edit_of_another_users_report_is_read_only_unless_the_login_is_a_report_admin()
        {
            SignIn("ann", 7);
            AddReport(1, "Public of bob", "old text", 1, "bob", 0, 0);
            List<string> oEditable = new List<string>();
            // Case 0 runs without an admin row and case 1 with one. A new main window is opened
            // for each case, against the same report row.
            for (int iCase = 0; iCase < 2; iCase++)
            {
                // The admin row is added before the second main window opens, so that window finds
                // the login an administrator.
                if (iCase == 1) db.Execute("INSERT INTO SM_REPORT_ADMINS (LOGIN_NAME) VALUES (N'ann')");
                WithMain((oMain, d) =>
                {
                    Select(oMain, "Public of bob");
                    FormDriver.Call(oMain, "cmnuEdit_Click", null, EventArgs.Empty);
                }, f =>
                {
                    if (!(f is frmConfigureReport)) return DialogResult.OK;
                    return Later(f, () =>
                    {
                        // The lambda reads iCase while the same loop pass is still running, so it
                        // sees that pass's value.
                        oEditable.Add(FormDriver.Find<TextBox>(f, "txtName").Text + " editable " + FormDriver.Find<TextBox>(f, "txtDesc").Enabled);
                        // The new text is typed even when the field is disabled; in case 0 the
                        // expected result shows it is not saved.
                        FormDriver.Find<TextBox>(f, "txtDesc").Text = "new text " + iCase;
                        return Finish(f);
                    });
                });
                // Read after each case, giving "old text" after the read-only case and "new text
                // 1" after the admin case.
                oEditable.Add(db.Query("SELECT VIEW_DES FROM REPORT_CONFIG_VIEW WHERE VIEW_ID = 1").Rows[0][0].ToString());
            }
            Assert.Equal(new[] { "Public of bob editable False", "old text", "Public of bob editable True", "new text 1" }, oEditable);
        }

        [Fact]
        public void A_job_without_its_right_selection_or_target_says_so_and_changes_nothing()
        {
            // No access kinds are given, so the right checks refuse Configure New and Open.
            SignIn("ann");
            AddReport(1, "Public of bob", "d", 1, "bob", 0, 0);
            List<string> oDialogs = new List<string>();
            WithMain((oMain, d) =>
            {
                // No report is selected yet, so these first three jobs meet their refusal before
                // any selection matters.
                FormDriver.Call(oMain, "nbiConfigureNew_LinkClicked", null, null);
                FormDriver.Call(oMain, "nbiHideReport_LinkClicked", null, null);
                FormDriver.Call(oMain, "nbiUnhideReport_LinkClicked", null, null);
                // Open and Send to folder run with a report selected; the login still lacks the
                // Execute right, and it has no personal folder.
                Select(oMain, "Public of bob");
                FormDriver.Call(oMain, "nbiOpen_LinkClicked", null, null);
                FormDriver.Call(oMain, "nbiSendToPFolder_LinkClicked", null, null);
            }, f =>
            {
                oDialogs.Add(f.GetType().Name);
                return DialogResult.Cancel;
            });
            Assert.Equal(new[]
            {
                "You do not have the CreateNewReport right on CRYSTAL REPORT.",
                "Select the reports to hide.",
                "There are no hidden reports to unhide.",
                "You do not have the Execute right on CRYSTAL REPORT.",
                "No personal folder is available to send the selected reports to.",
            }, said);
            // Each job stops at its message box and opens no other window.
            Assert.Empty(oDialogs);
            // Only the seeded report row remains, so no refused job wrote anything.
            Assert.Single(db.Query("SELECT * FROM REPORT_CONFIG_VIEW").Rows);
        }

        [Fact]
        public void Open_runs_a_hybrid_report_to_its_rows()
        {
            // Access kind 2 is given; in the refusal test, without it, Open answers with the
            // Execute right message.
            SignIn("ann", 2);
            // The doubled quotes in the SQL literal store the filter LOGIN_NAME = 'bob'. Against
            // USER_MSTR, which also holds the signed-in login's row, it keeps one row, with
            // USER_NAME "Bob".
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'bob', N'Bob')",
                       "INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN, OUTPUT_FORMAT, TABLE_VIEW_NAME, FILTER_CRITERIA) " +
                       "VALUES (1, N'Bob only', N'd', 1, N'carl', 0, 1, 0, N'USER_MSTR', N'LOGIN_NAME = ''bob''')");
            string sResult = null;
            WithMain((oMain, d) =>
            {
                Select(oMain, "Bob only");
                FormDriver.Call(oMain, "nbiOpen_LinkClicked", null, null);
            }, f =>
            {
                // The hybrid result window opens modally; its grid is read while it is open,
                // before OK closes it.
                if (f is frmShowHybridRpt)
                {
                    // The grid is bound to a DataTable, so its rows can be read without going
                    // through the grid's views.
                    DataTable oRows = (DataTable)FormDriver.Find<DevExpress.XtraGrid.GridControl>(f, "grdReport").DataSource;
                    sResult = f.Text + ": " + string.Join(",", oRows.Rows.Cast<DataRow>().Select(r => r["USER_NAME"].ToString()));
                }
                return DialogResult.OK;
            });
            // Title "Bob only" and the single filtered row give "Bob only: Bob".
            Assert.Equal("Bob only: Bob", sResult);
        }

        [Fact]
        public void Open_with_shows_the_saved_criteria_and_offers_the_output_format()
        {
            SignIn("ann");
            AddReport(1, "Projects", "d", 0, "ann", 0, 0);
            // One saved parameter row for the report, which both criteria windows are expected to
            // show as one node.
            db.Execute("INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, IS_VARIABLE, IS_SINGLE, IS_SELECT_ALL, REPORT_TYPE, FIELD_ID) VALUES (1, 3, N'1', N'Open', 0, 0, 0, 0, 12)");
            List<string> oCriteria = new List<string>();
            WithMain((oMain, d) =>
            {
                Select(oMain, "Projects");
                FormDriver.Call(oMain, "nbiOpen_LinkClicked", null, null);
                // The report is selected again, so the second job does not depend on the selection
                // left by the first.
                Select(oMain, "Projects");
                FormDriver.Call(oMain, "nbiOpenWith_LinkClicked", null, null);
            }, f =>
            {
                if (f is CustomReports.frmSelectedReportCriteria)
                    oCriteria.Add(f.Text + " " + FormDriver.Find<DevExpress.XtraTreeList.TreeList>(f, "xtlCriteria").Nodes.Count + " criteria, output choice "
                        + FormDriver.Find<RadioButton>(f, "rdoExcel").Visible);
                // Cancel closes each criteria window without running the report.
                return DialogResult.Cancel;
            });
            // Open shows the criteria without the Excel choice; Open With shows the same one
            // criterion with it.
            Assert.Equal(new[] { "Projects 1 criteria, output choice False", "Projects 1 criteria, output choice True" }, oCriteria);
        }

        [Fact]
        public void Create_shortcut_adds_one_desktop_shortcut_and_refuses_a_second()
        {
            SignIn("ann");
            AddReport(1, "Open orders", "d", 0, "ann", 0, 0);
            WithMain((oMain, d) =>
            {
                Select(oMain, "Open orders");
                // The second call on the same selection must be refused, because the shortcut now
                // exists.
                FormDriver.Call(oMain, "nbiCreateShorcut_LinkClicked", null, null);
                FormDriver.Call(oMain, "nbiCreateShorcut_LinkClicked", null, null);
            });
            DataTable oShortcuts = db.Query("SELECT LOGIN_NAME, OBJECT, OBJECT_ID, SHORTCUT_NAME FROM SHORTCUTS");
            // The desktop shortcut's name is the report name with "Shortcut to " before it.
            Assert.Equal(new[] { "ann|16|1|Shortcut to Open orders" }, oShortcuts.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray());
            // The only message box is the refusal of the second shortcut.
            Assert.Equal(new[] { "Shortcut for Report Open orders is already existing in the Desktop." }, said);
        }

        [Fact]
        public void Publish_to_home_page_gives_the_picked_users_and_groups_a_shortcut()
        {
            SignIn("ann");
            // MODE 1 with the signed-in login as creator: a public report of its own that it may
            // publish.
            AddReport(1, "Open orders", "Orders not closed", 1, "ann", 0, 0);
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'bob', N'Bob')",
                       "INSERT INTO USER_GROUP_MSTR (GROUP_CODE, GROUP_DESC) VALUES (N'QA', N'Quality')");
            WithMain((oMain, d) =>
            {
                Select(oMain, "Open orders");
                FormDriver.Call(oMain, "tsmHomepageWeb_Click", null, EventArgs.Empty);
            }, f =>
            {
                // The user-and-group window's buttons open nested pick lists. They run through
                // Later so that the driver's timer can answer those lists in the nested loop.
                if (f is frmSearchSelectUserAndGroup)
                    return Later(f, () =>
                    {
                        FormDriver.Call(f, "btnAddUser_Click", null, EventArgs.Empty);
                        FormDriver.Call(f, "btnGroup_Click", null, EventArgs.Empty);
                        FormDriver.Call(f, "btnOk_Click", null, EventArgs.Empty);
                        return DialogResult.OK;
                    });
                if (f is Search.frmSelectList)
                    return Pick(f, f.Text == "Select Users" ? "bob" : "QA");
                return DialogResult.OK;
            });
            // Home-page shortcuts carry the plain report name, unlike the desktop shortcut's
            // "Shortcut to " name.
            Assert.Equal(new[] { "bob|16|1|Open orders" }, db.Query("SELECT LOGIN_NAME, OBJECT, OBJECT_ID, SHORTCUT_NAME FROM SHORTCUTS")
                .Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray());
            Assert.Equal(new[] { "QA|16|1|Open orders" }, db.Query("SELECT GROUP_CODE, OBJECT, OBJECT_ID, SHORTCUT_NAME FROM SHORTCUTS_GROUP")
                .Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray());
        }

        [Fact]
        public void Send_to_personal_folder_puts_the_report_into_the_chosen_folder()
        {
            SignIn("ann");
            AddReport(1, "Open orders", "d", 0, "ann", 0, 0);
            // One folder (id 4, FOLDER_TYPE 16) owned by the login, so the folder list offers it.
            db.Execute("INSERT INTO PERSONAL_FOLDER (FOLDER_ID, LOGIN_NAME, FOLDER_NAME, FOLDER_TYPE) VALUES (4, N'ann', N'Weekly', 16)");
            WithMain((oMain, d) =>
            {
                Select(oMain, "Open orders");
                FormDriver.Call(oMain, "nbiSendToPFolder_LinkClicked", null, null);
            }, f =>
            {
                if (f is Utilities.frmPersonalFolderList)
                    FormDriver.Call(f, "btnOk_Click", null, EventArgs.Empty);
                return DialogResult.OK;
            });
            // The folder gets one object row: folder 4, type 16, the report's id and its name.
            Assert.Equal(new[] { "4|16|1|Open orders" }, db.Query("SELECT FOLDER_ID, OBJECT_TYPE, OBJECT_ID, OBJECT_NAME FROM PERSONAL_FOLDER_OBJECTS")
                .Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray());
        }

        [Fact]
        public void Hide_takes_a_report_off_the_list_and_unhide_brings_it_back()
        {
            SignIn("ann");
            AddReport(1, "Open orders", "d", 0, "ann", 0, 0);
            AddReport(2, "Closed orders", "d", 0, "ann", 0, 0);
            // Each array is read at a different moment of the same job, so the hide and the unhide
            // can be checked apart.
            string[] sAfterHide = null, sOffered = null, sAfterUnhide = null;
            int iHiddenRows = -1;
            WithMain((oMain, d) =>
            {
                Select(oMain, "Open orders");
                FormDriver.Call(oMain, "nbiHideReport_LinkClicked", null, null);
                sAfterHide = Names(oMain);
                // The hidden row is counted while the window is still open, between the hide and
                // the unhide.
                iHiddenRows = db.Query("SELECT * FROM REPORT_HIDDEN WHERE LOGIN_NAME = N'ann' AND REPORT_ID = 1").Rows.Count;
                FormDriver.Call(oMain, "nbiUnhideReport_LinkClicked", null, null);
                sAfterUnhide = Names(oMain);
            }, f =>
            {
                // The unhide window offers only the hidden report. The first item is checked and
                // unhidden before the driver's OK closes the window.
                if (f is frmUnhideReports)
                {
                    ListView lvHidden = FormDriver.Find<ListView>(f, "lvHiddenReports");
                    sOffered = lvHidden.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    lvHidden.Items[0].Checked = true;
                    FormDriver.Call(f, "btnUnhide_Click", null, EventArgs.Empty);
                }
                return DialogResult.OK;
            });
            Assert.Equal(new[] { "Closed orders" }, sAfterHide);
            Assert.Equal(1, iHiddenRows);
            Assert.Equal(new[] { "Open orders" }, sOffered);
            // After the unhide both reports are listed again, in ordinal order.
            Assert.Equal(new[] { "Closed orders", "Open orders" }, sAfterUnhide);
            // The unhide removes the REPORT_HIDDEN row rather than leaving it marked.
            Assert.Empty(db.Query("SELECT * FROM REPORT_HIDDEN").Rows);
        }

        [Fact]
        public void Delete_removes_the_report_its_shortcuts_and_its_recent_entry()
        {
            // Access kind 12 is given; the rights test below shows that without it Delete is
            // refused with the Delete right message.
            SignIn("ann", 12);
            AddReport(1, "Open orders", "d", 0, "ann", 0, 0);
            AddReport(2, "Closed orders", "d", 0, "ann", 0, 0);
            // A shortcut and a recent entry of the doomed report, which the delete must remove as
            // well.
            db.Execute("INSERT INTO SHORTCUTS (LOGIN_NAME, OBJECT, OBJECT_ID, SHORTCUT_NAME) VALUES (N'ann', 16, 1, N'Open orders')",
                       "INSERT INTO RECENT_REPORTS (ID, RECENT_NAME, CREATED_BY) VALUES (1, N'Open orders', N'ann')");
            string[] sListed = null;
            WithMain((oMain, d) =>
            {
                Select(oMain, "Open orders");
                FormDriver.Call(oMain, "nbiDelete_LinkClicked", null, null);
                sListed = Names(oMain);
            });
            // The confirmation is answered Yes by Answerer, which lets the delete go on to its
            // success message.
            Assert.Equal(new[] { "Do you want to delete the selected report 'Open orders' ?", "Report deleted successfully" }, said);
            Assert.Equal(new[] { "Closed orders" }, sListed);
            // Only report 2 remains, so the delete took only the selected row.
            Assert.Equal(new[] { "2" }, db.Query("SELECT VIEW_ID FROM REPORT_CONFIG_VIEW").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
            Assert.Empty(db.Query("SELECT * FROM SHORTCUTS").Rows);
            Assert.Empty(db.Query("SELECT * FROM RECENT_REPORTS").Rows);
        }

        [Fact]
        public void Delete_is_for_the_creator_or_a_report_admin_holding_the_Delete_right()
        {
            SignIn("ann");
            // Another creator's public report and the login's own report; at first the login holds
            // no rights at all.
            AddReport(1, "Public of bob", "d", 1, "bob", 0, 0);
            AddReport(2, "Mine", "d", 0, "ann", 0, 0);
            WithMain((oMain, d) =>
            {
                Select(oMain, "Mine");
                FormDriver.Call(oMain, "nbiDelete_LinkClicked", null, null);
                // The right is granted while the window is open. The second message shows that the
                // check reads the rights at the time of each call.
                db.Execute("INSERT INTO SM_OBJECT_RIGHTS (OBJECT_TYPE, OBJECT_ID, ACCESS_TYPE, LOGIN_NAME) VALUES (16, -1, 12, N'ann')");
                Select(oMain, "Public of bob");
                FormDriver.Call(oMain, "nbiDelete_LinkClicked", null, null);
            });
            // The own report is refused for lack of the right. The other report, attempted once
            // the right is held, is refused because the login is neither its creator nor an
            // administrator.
            Assert.Equal(new[] { "You do not have the Delete right on CRYSTAL REPORT.", "Only the creator of this report or a report administrator can delete it." }, said);
            Assert.Equal(2, db.Query("SELECT * FROM REPORT_CONFIG_VIEW").Rows.Count);

            // said is cleared so the second run's messages are checked on their own.
            said.Clear();
            // With the admin row, a new main window lets the login delete another creator's
            // report.
            db.Execute("INSERT INTO SM_REPORT_ADMINS (LOGIN_NAME) VALUES (N'ann')");
            WithMain((oMain, d) =>
            {
                Select(oMain, "Public of bob");
                FormDriver.Call(oMain, "nbiDelete_LinkClicked", null, null);
            });
            Assert.Contains("Report deleted successfully", said);
            // Report 1 is gone and the login's own report 2 is left.
            Assert.Equal(new[] { "2" }, db.Query("SELECT VIEW_ID FROM REPORT_CONFIG_VIEW").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
        }

        [Fact]
        public void A_recent_report_is_listed_and_reopens_with_its_saved_rows()
        {
            SignIn("ann");
            // Both logins' recent entries share the name "Open orders"; only the one created by
            // the signed-in login may be listed and opened.
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN, TABLE_VIEW_NAME) VALUES (1, N'Open orders', N'd', 0, N'ann', 0, 1, N'USER_MSTR')",
                       // bob's recent report of the same name, listed first, is not ann's
                       "INSERT INTO RECENT_REPORTS (ID, RECENT_NAME, FILE_ID, REPORT_TYPE, CREATED_BY) VALUES (1, N'Open orders', 6, 1, N'bob')",
                       "INSERT INTO RECENT_REPORTS (ID, RECENT_NAME, FILE_ID, REPORT_TYPE, CREATED_BY) VALUES (3, N'Open orders', 5, 1, N'ann')",
                       "INSERT INTO FILE_INDEX (FILE_ID, ORIGINAL_F_NAME) VALUES (5, N'Open orders.xml'), (6, N'Open orders.xml')");
            // The saved result is a DataSet with table "Rows" and column ORDER_NO, serialised as
            // XML into the file content.
            DataSet oSaved = new DataSet("Result");
            oSaved.Tables.Add("Rows").Columns.Add("ORDER_NO");
            oSaved.Tables[0].Rows.Add("A-1");
            oSaved.Tables[0].Rows.Add("A-2");
            DataSet oFile = new DataSet();
            oFile.Tables.Add("FILE_CONTENT");
            oFile.Tables[0].Columns.Add("FILE_ID", typeof(int));
            oFile.Tables[0].Columns.Add("CONTENT", typeof(byte[]));
            oFile.Tables[0].Rows.Add(5, System.Text.Encoding.UTF8.GetBytes(oSaved.GetXml()));
            // File 6 holds B-1,B-2, so opening the other login's entry would show B rows instead
            // of A rows.
            oFile.Tables[0].Rows.Add(6, System.Text.Encoding.UTF8.GetBytes(oSaved.GetXml().Replace("A-", "B-")));
            string sErr = string.Empty;
            // BulkCopy returns 1 here and writes any error text into sErr; the assertion makes a
            // failed load stop the test at this point.
            Assert.Equal(1, db.Tools.BulkCopy(oFile, null, null, "FILE_CONTENT", ref sErr));

            string sShown;
            // One caption only: the other login's entry is not listed.
            Assert.Equal(new[] { "Open orders" }, ReopenFirstRecent("ORDER_NO", out sShown));
            // The link shows the hybrid window titled with the report name and the rows of file 5.
            Assert.Equal("Open orders: A-1,A-2", sShown);
        }

        [Fact]
        public void An_opened_hybrid_report_becomes_a_recent_report_that_reopens_its_rows()
        {
            SignIn("ann", 2);
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'bob', N'Bob')",
                       "INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN, OUTPUT_FORMAT, TABLE_VIEW_NAME, FILTER_CRITERIA) " +
                       "VALUES (1, N'Bob only', N'd', 1, N'carl', 0, 1, 0, N'USER_MSTR', N'LOGIN_NAME = ''bob''')");
            // Opening the report in one main window has to leave a recent entry that a later main
            // window finds.
            WithMain((oMain, d) =>
            {
                Select(oMain, "Bob only");
                FormDriver.Call(oMain, "nbiOpen_LinkClicked", null, null);
            });

            // The main window opened again lists it under Recent Reports; its link shows the saved rows.
            string sShown;
            // ReopenFirstRecent opens a new main window, which lists the entry written by the open
            // above.
            Assert.Equal(new[] { "Bob only" }, ReopenFirstRecent("USER_NAME", out sShown));
            Assert.Equal("Bob only: Bob", sShown);
        }

        [Fact]
        public void Configure_report_server_saves_the_urls_of_the_login_server()
        {
            SignIn("ann");
            // The login URL links the login to server 2 through SERVER_LOGIN_URL, so server 2's
            // row is the one to be written.
            db.Tools.LoginURL = "http://127.0.0.1/reports";
            db.Execute("INSERT INTO SERVER_MST (SERVER_ID, SERVER_DESC) VALUES (2, N'this')",
                       "INSERT INTO SERVER_LOGIN_URL (LOGIN_URL, SERVER_ID) VALUES (N'http://127.0.0.1/reports', 2)");
            WithMain((oMain, d) => FormDriver.Call(oMain, "nbiConfigureSSRSReport_LinkClicked", null, null), f =>
            {
                if (f is frmConfigureSSRSReport)
                    return Later(f, () =>
                    {
                        // The first OK, with both URLs empty, is refused with a message box; the
                        // window stays open for the second try.
                        FormDriver.Call(f, "btnOK_Click", null, EventArgs.Empty);
                        FormDriver.Find<TextBox>(f, "txtRBuilderURL").Text = "http://127.0.0.1/ReportServer/ReportBuilder.application";
                        FormDriver.Find<TextBox>(f, "txtWebServiceURL").Text = "http://127.0.0.1/ReportServer/ReportService2010.asmx";
                        FormDriver.Call(f, "btnOK_Click", null, EventArgs.Empty);
                        return DialogResult.OK;
                    });
                return DialogResult.OK;
            });
            Assert.Equal(new[] { "Enter both the report builder URL and the report web service URL." }, said);
            // Server 1, whose row the test does not insert, keeps both URLs empty; only the
            // login's server 2 gets them. DBNull joins as an empty string.
            Assert.Equal(new[] { "1||", "2|http://127.0.0.1/ReportServer/ReportBuilder.application|http://127.0.0.1/ReportServer/ReportService2010.asmx" },
                db.Query("SELECT SERVER_ID, REPORT_BUILDER_URL, REPORT_SERVICE_URL FROM SERVER_MST ORDER BY SERVER_ID").Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray());
        }

        [Fact]
        public void Help_names_the_help_file_it_needs()
        {
            SignIn("ann");
            WithMain((oMain, d) => FormDriver.Call(oMain, "nbiHelp_LinkClicked", null, null));
            Assert.Single(said);
            // Path.Combine gives the platform's separator, so the expected path matches on any
            // system.
            Assert.EndsWith(System.IO.Path.Combine("Help", "Reports.chm") + " is not installed.", said[0]);
        }

        [Fact]
        public void The_start_windows_of_the_larger_program_open_with_the_database()
        {
            SignIn("ann");
            // A public configured report of another creator, and one report type, for the windows
            // below to list.
            db.Execute("INSERT INTO SPR_CONFIG_REPORT (CONFIG_REPORT_ID, ACCESSIBILITY, CONFIG_REPORT_NAME, CREATED_BY) VALUES (1, 1, N'Weekly costs', N'bob')",
                       "INSERT INTO QBR_REPORT_TYPE (REPORT_TYPE_ID, PARENT_ID, REPORT_NAME) VALUES (1, 0, N'Cost')");
            Shared.Tools oTools = db.Tools;
            // StartWindow is a private static method of Reports.Program, reached by reflection; it
            // takes the Tools and the start arguments and returns the window.
            MethodInfo oStart = typeof(frmReportMainUI).Assembly.GetType("Reports.Program").GetMethod("StartWindow", BindingFlags.Static | BindingFlags.NonPublic);
            List<string> oOpened = new List<string>();
            FormDriver.Run(d =>
            {
                // Each argument array names a start window; "2" is passed to frmCustomReport as
                // its second argument.
                foreach (string[] sArgs in new[] { new[] { "frmCustomReport", "2" }, new[] { "frmSPRSelectedReports" }, new[] { "frmConfigureQueryBasedReport" } })
                {
                    Form oForm = (Form)oStart.Invoke(null, new object[] { oTools, sArgs });
                    oForm.Show();
                    FormDriver.Pump();
                    // Each window type has its own check: the custom report window's admin entries
                    // and its document window, the procedure report list, and the report type
                    // combo.
                    if (oForm is CustomReports.frmCustomReport)
                        oOpened.Add(oForm.Name + " admin entries " + FormDriver.Find<Control>(oForm, "lblUserLogReport").Visible
                            + ", document reports open " + (((CustomReports.frmCustomReport)oForm).ofrmSelectedDocument?.Visible ?? false));
                    else if (oForm is SPBR.frmSPRSelectedReports)
                        oOpened.Add(oForm.Name + " " + string.Join(",", FormDriver.Find<ListView>(oForm, "lVSPBR").Items.Cast<ListViewItem>().Select(i => i.Text)));
                    else
                        oOpened.Add(oForm.Name + " " + string.Join(",", FormDriver.Find<ComboBox>(oForm, "cboTypeofReport").Items.Cast<DataRowView>().Select(r => r["REPORT_NAME"].ToString())));
                    // Each window is closed before the next opens, so the same thread holds only
                    // one start window at a time.
                    oForm.Close();
                }
                // The dialogs met are disposed inside the run, before the driver disposes the
                // remaining forms.
                DisposeMet();
            }, Answerer(null));
            // The combo's leading empty entry gives the leading comma in ",Cost".
            Assert.Equal(new[] { "frmCustomReport admin entries False, document reports open True", "frmSPRSelectedReports Weekly costs", "frmConfigureQueryBasedReport ,Cost" }, oOpened);
            Assert.Empty(said);
        }

        [Fact]
        public void The_template_window_lists_the_report_fields_and_the_rule_stages_of_the_projects()
        {
            // The report type, its procedure and field feed the field list; the order, rule set
            // and rule give the project rule stage.
            db.Execute("INSERT INTO QBR_REPORT_TYPE (REPORT_TYPE_ID, PARENT_ID, REPORT_NAME) VALUES (1, 0, N'Tasks')",
                       "INSERT INTO QBR_SP_DETAILS (SP_ID, REPORT_TYPE_ID, SP_NAME) VALUES (1, 1, N'DATE_REPORT')",
                       "INSERT INTO QBR_REPORT_FIELDS (FIELD_ID, FIELD_DESC, FIELD_NAME, REPORT_TYPE_ID, SP_ID) VALUES (1, N'Task name', N'TASK_NAME', 1, 1)",
                       "INSERT INTO ORDER_MASTER (ORDER_ID, ORDER_NO) VALUES (1, N'P-1')",
                       "INSERT INTO ORDER_RULE_SET_MSTR (RULE_SET_ID, ORDER_ID) VALUES (4, 1)",
                       "INSERT INTO ORDER_RULE (RULE_ID, RULE_SET_ID, PROJECT_ID, RULE_DESCRIPTION, SL_NO, STAGE_NAME) VALUES (41, 4, 1, N'IFR', 1, N'REVIEW')");
            Shared.Tools oTools = db.Tools;
            string[] sFields = null;
            FormDriver.Run(d =>
            {
                Form oForm = (Form)typeof(frmReportMainUI).Assembly.GetType("Reports.Program").GetMethod("StartWindow", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { oTools, new[] { "frmConfigureQueryBasedReport" } });
                oForm.Show();
                FormDriver.Pump();
                // Index 1 skips the combo's first entry, the empty one the start-window test sees,
                // to reach the one type and then its one procedure.
                FormDriver.Find<ComboBox>(oForm, "cboTypeofReport").SelectedIndex = 1;
                FormDriver.Find<ComboBox>(oForm, "cboDatabaseSP").SelectedIndex = 1;
                FormDriver.Pump();
                // The tree list is bound to a DataView, whose rows give the listed field names.
                sFields = ((DataView)FormDriver.Find<DevExpress.XtraTreeList.TreeList>(oForm, "xtlReportFields").DataSource).Cast<DataRowView>().Select(r => r["FIELD_NAME"].ToString()).ToArray();
                DisposeMet();
            }, Answerer(null));
            Assert.Empty(said);
            Assert.Contains("TASK_NAME", sFields);
            // The rule description "IFR" is listed with "(PLANNED)" after it, next to the
            // procedure's own field.
            Assert.Contains("IFR(PLANNED)", sFields);
        }

        [Fact]
        public void A_stored_procedure_reports_criterion_text_is_saved_as_written()
        {
            SignIn("ann");
            AddStoredProcedureReport();
            // The editor function sees the configure window and any window opened from it; the
            // create window is answered inside ConfigureNewStoredProcedureReport.
            ConfigureNewStoredProcedureReport(db.Tools, f =>
            {
                ((DataView)FormDriver.Find<DevExpress.XtraTreeList.TreeList>(f, "xtlInputCriteria").DataSource)[0]["SELECTION"] = "30-Jun-2024";
                // SelectValue is called with 1 after the typed text is put into the first
                // criterion row's SELECTION column.
                FormDriver.Call(f, "SelectValue", 1);
                FormDriver.Call(f, "btnConfigReport_Click", null, EventArgs.Empty);
                return DialogResult.OK;
            });
            // The text typed is the text saved: exactly one criterion row, holding "30-Jun-2024".
            Assert.Equal("30-Jun-2024", db.Query("SELECT SELECTED_VALUE FROM SPR_GEN_REPORT_DTLS").Rows.Cast<DataRow>().Single()[0]);
        }

        [Fact]
        public void The_submission_criterion_of_a_stored_procedure_report_is_saved_with_the_chosen_flags_as_its_id()
        {
            SignIn("ann");
            AddStoredProcedureReport();
            // Parameter 16 with SELECTION_TYPE 4 makes the one criterion the submission kind that
            // SelectSubmission handles.
            db.Execute("UPDATE SPR_SP_INPUTS SET PARAM_ID = 16", "UPDATE SPR_INPUT_PARM_DEF SET PARAM_ID = 16, SELECTION_TYPE = 4");
            ConfigureNewStoredProcedureReport(db.Tools, f =>
            {
                // The configure window opens a second window from SelectSubmission; the else
                // branch answers that one with its checkbox and OK.
                if (f is SPBR.frmSPBRConfigureReports)
                {
                    FormDriver.Call(f, "SelectSubmission", 16);
                    FormDriver.Call(f, "btnConfigReport_Click", null, EventArgs.Empty);
                }
                else
                {
                    FormDriver.Find<CheckBox>(f, "chkCustomerSchDPS").Checked = true;
                    // PerformClick runs the OK button's Click as a user's press would.
                    FormDriver.Find<Button>(f, "btnOK").PerformClick();
                }
                return DialogResult.OK;
            });
            DataRow oRow = db.Query("SELECT SELECTED_ID, SELECTED_VALUE FROM SPR_GEN_REPORT_DTLS").Rows.Cast<DataRow>().Single();
            // The saved id begins with the chosen flags, "1,0,", where the checked box gives the
            // 1.
            Assert.StartsWith("1,0,", oRow["SELECTED_ID"].ToString());
            // The stored value keeps its leading space.
            Assert.Equal(" Document Is Pending for submission", oRow["SELECTED_VALUE"]);
        }

        [Fact]
        public void An_edit_of_a_stored_procedure_report_that_fails_to_save_keeps_its_criteria()
        {
            SignIn("ann");
            AddStoredProcedureReport();
            // Another report's criterion row holds the id that the counter gives next, so the save fails.
            db.Execute("INSERT INTO SPR_CONFIG_REPORT (CONFIG_REPORT_ID, ACCESSIBILITY, CONFIG_REPORT_NAME, CREATED_BY, REPORT_TEMPLATE_ID) VALUES (1, 0, N'Counts', N'ann', 1)",
                       "INSERT INTO SPR_GEN_REPORT_DTLS (GEN_REPORT_ID, CONFIG_REPORT_ID, PARAM_ID, SELECTED_ID, SELECTED_VALUE, IS_VARIABLE) VALUES (5, 1, 1, N'30-Jun-2024', N'30-Jun-2024', 0)",
                       "INSERT INTO SPR_GEN_REPORT_DTLS (GEN_REPORT_ID, CONFIG_REPORT_ID, PARAM_ID, SELECTED_ID, SELECTED_VALUE, IS_VARIABLE) VALUES (1, 2, 1, N'x', N'x', 0)");
            Shared.Tools oTools = db.Tools;
            FormDriver.Run(d =>
            {
                // The report list is opened directly, as its own constructor takes the Tools by
                // ref.
                SPBR.frmSPRSelectedReports oList = new SPBR.frmSPRSelectedReports(ref oTools);
                oList.Show();
                FormDriver.Pump();
                FormDriver.Find<ListView>(oList, "lVSPBR").Items[0].Selected = true;
                // tsmIMange_Click edits the selected report, the only listed one.
                FormDriver.Call(oList, "tsmIMange_Click", null, EventArgs.Empty);
                DisposeMet();
            }, Answerer(f => Later(f, () =>
            {
                // One answer serves both windows: the create window gets Next and the configure
                // window gets Configure Report.
                FormDriver.Call(f, f is SPBR.frmSPBRCreateReports ? "btnNext_Click" : "btnConfigReport_Click", null, EventArgs.Empty);
                return DialogResult.OK;
            })));
            // The failed save shows one message box.
            Assert.Single(said);
            // The report's existing criterion row is still there with its old value, so the failed
            // save removed nothing.
            Assert.Equal("30-Jun-2024", db.Query("SELECT SELECTED_VALUE FROM SPR_GEN_REPORT_DTLS WHERE CONFIG_REPORT_ID = 1").Rows.Cast<DataRow>().Single()[0]);
        }

        [Fact]
        public void The_criterion_search_returns_the_saved_ids_and_not_those_that_are_part_of_them()
        {
            Shared.Tools oTools = db.Tools;
            DataSet oDs = new DataSet();
            // Two rows whose ids are "1" and "11", so a text search for '1' inside "'11'" would
            // match both.
            oDs.Tables.Add().Columns.AddRange(new[] { new DataColumn("ID"), new DataColumn("Name") });
            oDs.Tables[0].Rows.Add("1", "One");
            oDs.Tables[0].Rows.Add("11", "Eleven");
            // IDs are passed as a quoted list, here "'11'" only.
            string sIDs = "'11'", sValues = "Eleven";
            FormDriver.Run(d =>
            {
                // using disposes the window after the OK, while the driver's thread still runs.
                using (SPBR.frmCommonSearch f = new SPBR.frmCommonSearch(ref oTools, null, ref oDs, ref sIDs, ref sValues, false))
                {
                    f.Show();
                    FormDriver.Pump();
                    FormDriver.Call(f, "btnOK_Click", null, EventArgs.Empty);
                    // sSelectedIDs is read back after OK; it must hold '11' alone, not '1' as
                    // well.
                    sIDs = f.sSelectedIDs;
                }
            });
            Assert.Equal("'11'", sIDs);
        }

        [Fact]
        public void Generate_Report_of_the_stored_procedure_report_editor_saves_the_report_asks_its_variable_criterion_and_writes_the_workbook()
        {
            SignIn("ann");
            AddStoredProcedureReport();
            // A procedure that returns the criteria the report wrote for it, and a template that takes them from A2 down.
            string sFolder = Path.Combine(Path.GetTempPath(), "spr-" + Guid.NewGuid().ToString("N")), sTemplate = Path.Combine(sFolder, "t.xlsx"), sErr = string.Empty;
            Directory.CreateDirectory(sFolder);
            // The procedure returns SPR_TEMP_INPUT_CRITERIA's SELECTED_VALUES for the report, so
            // the workbook shows what the report wrote for its criteria.
            File.WriteAllText(Path.Combine(sFolder, "CRITERIA_ECHO.sql"), "CREATE PROCEDURE CRITERIA_ECHO @ID INT, @LOG_ID INT, @LOGIN NVARCHAR(100) AS SELECT SELECTED_VALUES FROM SPR_TEMP_INPUT_CRITERIA WHERE CONFIG_REPORT_ID = @ID");
            // A Tools of its own with the procedures folder and ApplicationPath set to the folder,
            // which is where the generated workbook is looked for.
            Shared.Tools oTools = new Shared.Tools("SqlServerStandIn", "Data Source=" + db.FilePath + ";Procedures=" + sFolder + ";") { LoginName = "ann", ApplicationPath = sFolder };
            // An empty workbook saved as the template file.
            SpreadsheetGear.Factory.GetWorkbook().SaveAs(sTemplate, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            int iFileID = 0;
            // Add_File returns 1 and sets iFileID, which the template header then points to.
            Assert.Equal(1, new Utilities.DocumentTools(ref oTools).Add_File(ref iFileID, sTemplate, ref sErr, Shared.NucleusEnumerators.Document.DocumentType.ReportLayout));
            // The template sends SELECTED_VALUES to A2 of Sheet1, and INSERT_NEW_ROW is off.
            db.Execute("UPDATE SPR_SP_DETAILS SET SP_NAME = N'CRITERIA_ECHO'", "UPDATE SPR_RPT_TEMPLATE_HDR SET INSERT_NEW_ROW = 0, TEMPLATE_FILE_ID = " + iFileID,
                       "INSERT INTO SPR_RPT_TEMPLATE_DTLS (REPORT_TEMPLATE_ID, FIELD_NAME, TARGET_LOCATION, DETAILS_SECTION, SHEET_NAME) VALUES (1, N'SELECTED_VALUES', N'A2', N'1', N'Sheet1$')");
            string[] sListed = null;
            ConfigureNewStoredProcedureReport(oTools, f =>
            {
                if (f is SPBR.frmSPBRConfigureReports)
                {
                    ((DataView)FormDriver.Find<DevExpress.XtraTreeList.TreeList>(f, "xtlInputCriteria").DataSource)[0]["ICHK"] = 1;
                    FormDriver.Call(f, "btnGenerateReport_Click", null, EventArgs.Empty);
                }
                else if (f is SPBR.frmSPBRVariableParameters)
                {
                    // The variable window has one TextBox in its criteria panel; Single throws if
                    // there is not exactly one.
                    FormDriver.Find<TableLayoutPanel>(f, "tlpCriteria").Controls.OfType<TextBox>().Single().Text = "30-Jun-2024";
                    FormDriver.Call(f, "btnOK_Click", null, EventArgs.Empty);
                }
                else
                    FormDriver.Call(f, "btnShowReport_Click", null, EventArgs.Empty);
                return DialogResult.OK;
            }, oList => sListed = FormDriver.Find<ListView>(oList, "lVSPBR").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            // The save and the generation each show one success message, in that order.
            Assert.Equal(new[] { "View created successfully", "Report generated successfully" }, said);
            Assert.Equal(new[] { "Counts" }, sListed);
            // The workbook is named after the template, "Task counts", and A2 holds the value
            // typed in the variable window.
            Assert.Equal("30-Jun-2024", SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.Open(Path.Combine(sFolder, "Task counts.xlsx")).Worksheets["Sheet1"].Cells["A2"].Value);
            Directory.Delete(sFolder, true);
        }

        [Fact]
        public void Open_of_a_stored_procedure_report_whose_procedure_takes_more_arguments_says_which_is_missing()
        {
            SignIn("ann", 2);
            AddStoredProcedureReport();
            // A category 6 report of type 1 on template 1, with one fixed criterion row.
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN, REPORT_TYPE_ID, TEMPLATE_ID) VALUES (1, N'Counts', 1, N'ann', 6, 0, 1, 1)",
                       "INSERT INTO SPR_GEN_REPORT_DTLS (GEN_REPORT_ID, CONFIG_REPORT_ID, PARAM_ID, SELECTED_ID, SELECTED_VALUE, IS_VARIABLE) VALUES (1, 1, 1, N'x', N'x', 0)");
            WithMain((oMain, d) =>
            {
                Select(oMain, "Counts");
                FormDriver.Call(oMain, "nbiOpen_LinkClicked", null, null);
            });
            // The procedure's own error text is shown as the only message box.
            Assert.Equal(new[] { "Procedure or function 'WBS_COUNT' expects parameter '@AREA_IDS', which was not supplied." }, said);
        }

        /// <summary>
        /// Opens the stored-procedure report list and its Configure Report, names the new report "Counts" on the first template, and
        /// answers the windows that follow with oEditor; oAfter reads the list once the configuration is over.
        /// </summary>
        private void ConfigureNewStoredProcedureReport(Shared.Tools oTools, Func<Form, DialogResult> oEditor, Action<SPBR.frmSPRSelectedReports> oAfter = null)
        {
            // All the stored-procedure tests go through this run, which disposes the met dialogs
            // once the list's job has returned.
            FormDriver.Run(d =>
            {
                SPBR.frmSPRSelectedReports oList = new SPBR.frmSPRSelectedReports(ref oTools);
                oList.Show();
                FormDriver.Pump();
                // The configure chain starts here and returns only after all of its modal windows
                // have closed.
                FormDriver.Call(oList, "lblConfiReport_Click", null, EventArgs.Empty);
                // oAfter reads the list after the chain, so it sees the list refreshed by the
                // save.
                if (oAfter != null) oAfter(oList);
                DisposeMet();
            }, Answerer(f => Later(f, () =>
            {
                // Every window but the create window is passed to oEditor, still inside Later.
                if (!(f is SPBR.frmSPBRCreateReports)) return oEditor(f);
                FormDriver.Find<TextBox>(f, "txtName").Text = "Counts";
                // Index 0 is the only template, "Task counts".
                FormDriver.Find<ComboBox>(f, "cmbTemplate").SelectedIndex = 0;
                FormDriver.Call(f, "btnNext_Click", null, EventArgs.Empty);
                return DialogResult.OK;
            })));
        }

        /// <summary>The template "Task counts" of the procedure WBS_COUNT (the stored-procedure report's call gives it three of its arguments) with one text criterion.</summary>
        private void AddStoredProcedureReport()
        {
            // One procedure, one template on it, and one input, parameter 1, with field AS_OF.
            db.Execute("INSERT INTO SPR_SP_DETAILS (SP_ID, SP_NAME) VALUES (1, N'WBS_COUNT')",
                       "INSERT INTO SPR_RPT_TEMPLATE_HDR (REPORT_TEMPLATE_ID, REPORT_TEMPLATE_NAME, SP_ID) VALUES (1, N'Task counts', 1)",
                       "INSERT INTO SPR_SP_INPUTS (PARAM_ID, SP_ID) VALUES (1, 1)",
                       "INSERT INTO SPR_INPUT_PARM_DEF (PARAM_ID, FIELD_NAME, INPUT_TYPE, PARAM_NAME, SELECTION_TYPE) VALUES (1, N'AS_OF', 0, N'As of', 0)");
        }

        /// <summary>A user as the start signs it in, with rights on every report (SM_OBJECT_RIGHTS, type 16) of the access kinds given.</summary>
        [Fact]
        public void The_start_signs_a_user_in_with_a_session_and_refuses_an_unknown_or_disabled_login()
        {
            // One active login and one with USERDISABLED set.
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'ann', N'Ann')",
                       "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, USERDISABLED) VALUES (N'old', N'Old', 1)");
            // SignIn is a private static method of Reports.Program; its third argument comes back
            // through the array.
            MethodInfo oSignIn = typeof(frmReportMainUI).Assembly.GetType("Reports.Program").GetMethod("SignIn", BindingFlags.Static | BindingFlags.NonPublic);
            object[] oArgs = { db.Tools, "nobody", string.Empty };
            // MethodInfo.Invoke copies ref and out values back into the argument array, so
            // oArgs[2] holds the message written for the unknown login.
            Assert.Equal(-1, oSignIn.Invoke(null, oArgs));
            Assert.Contains("nobody", (string)oArgs[2]);
            Assert.Equal(-1, oSignIn.Invoke(null, new object[] { db.Tools, "old", string.Empty }));
            // Neither refused login leaves a USER_LOG row.
            Assert.Equal(0, db.Query("SELECT * FROM USER_LOG").Rows.Count);
            // A known, enabled login returns 1 and writes one USER_LOG row.
            Assert.Equal(1, oSignIn.Invoke(null, new object[] { db.Tools, "ann", string.Empty }));
            DataRow oLog = db.Query("SELECT LOG_ID, LOGIN_NAME, LOGIN_ON FROM USER_LOG").Rows.Cast<DataRow>().Single();
            Assert.Equal("ann", db.Tools.LoginName);
            Assert.Equal(oLog["LOG_ID"], db.Tools.LogID);
            // SloginID is LogID as a string.
            Assert.Equal(db.Tools.LogID.ToString(), db.Tools.SloginID);
            Assert.IsType<DateTime>(oLog["LOGIN_ON"]);
            // The sign-in also opens one license session for the login.
            Assert.Equal("ann", db.Query("SELECT LOGIN_NAME FROM LICENSE_SESSIONS").Rows.Cast<DataRow>().Single()[0]);
        }

        /// <summary>
        /// Adds the login with its name upper-cased as user name, and one rights row with OBJECT_ID
        /// -1 and OBJECT_TYPE 16 per access kind. With no access kinds no rights rows are added.
        /// </summary>
        private void SignIn(string sLogin, params int[] iAccess)
        {
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'" + sLogin + "', N'" + sLogin.ToUpperInvariant() + "')");
            foreach (int i in iAccess)
                db.Execute("INSERT INTO SM_OBJECT_RIGHTS (OBJECT_TYPE, OBJECT_ID, ACCESS_TYPE, LOGIN_NAME) VALUES (16, -1, " + i + ", N'" + sLogin + "')");
            db.Tools.LoginName = sLogin;
        }

        /// <summary>
        /// Every report row gets OUTPUT_FORMAT 0; columns without a parameter keep the table's
        /// defaults.
        /// </summary>
        private void AddReport(int iId, string sName, string sDesc, int iMode, string sCreatedBy, int iCategory, int iOrigin)
        {
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN, OUTPUT_FORMAT) VALUES ("
                + iId + ", N'" + sName + "', N'" + sDesc + "', " + iMode + ", N'" + sCreatedBy + "', " + iCategory + ", " + iOrigin + ", 0)");
        }

        /// <summary>
        /// The captions under Recent Reports of the main window as the start opens it, and in sShown what its first link
        /// shows: the hybrid report's title and the sColumn values of its rows.
        /// </summary>
        private string[] ReopenFirstRecent(string sColumn, out string sShown)
        {
            string[] sRecent = null;
            string sResult = null;
            WithMain((oMain, d) =>
            {
                // The recent group is a private field of the main window, read by reflection.
                DevExpress.XtraNavBar.NavBarGroup nbgRecentRpts = (DevExpress.XtraNavBar.NavBarGroup)typeof(frmReportMainUI)
                    .GetField("nbgRecentRpts", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oMain);
                sRecent = nbgRecentRpts.ItemLinks.Select(l => l.Item.Caption).ToArray();
                // ItemLinks[0] throws if there is no recent entry, which fails the calling test.
                DevExpress.XtraNavBar.NavBarItemLink oLink = nbgRecentRpts.ItemLinks[0];
                // The handler gets the link's item as sender and NavBarLinkEventArgs for the link,
                // as a click on the link would.
                FormDriver.Call(oMain, "navBItemRecentItems_LinkClicked", oLink.Item, new DevExpress.XtraNavBar.NavBarLinkEventArgs(oLink));
            }, f =>
            {
                if (f is frmShowHybridRpt)
                {
                    DataTable oRows = (DataTable)FormDriver.Find<DevExpress.XtraGrid.GridControl>(f, "grdReport").DataSource;
                    sResult = f.Text + ": " + string.Join(",", oRows.Rows.Cast<DataRow>().Select(r => r[sColumn].ToString()));
                }
                return DialogResult.OK;
            });
            // sShown stays null if no hybrid window opened.
            sShown = sResult;
            return sRecent;
        }

        /// <summary>Opens the main window as the start does and runs oJob on it; message boxes are noted in said and answered Yes.</summary>
        private void WithMain(Action<frmReportMainUI, FormDriver> oJob, Func<Form, DialogResult> oDialogs = null)
        {
            // Copied to a local because frmReportMainUI takes its Tools by ref.
            Shared.Tools oTools = db.Tools;
            FormDriver.Run(d =>
            {
                frmReportMainUI oMain = new frmReportMainUI(ref oTools);
                oMain.Show();
                FormDriver.Pump();
                // DisposeMet runs in finally so the dialogs are disposed while the main window is
                // still open, even if the job throws.
                try { oJob(oMain, d); }
                finally { DisposeMet(); }
            }, Answerer(oDialogs));
        }

        private Func<Form, DialogResult> Answerer(Func<Form, DialogResult> oDialogs)
        {
            return f =>
            {
                // Every window answered is kept for DisposeMet, message boxes included.
                met.Add(f);
                // A private field msgbox_text marks a message box; its text goes to said and the
                // answer is Yes.
                FieldInfo oText = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (oText != null)
                {
                    said.Add((string)oText.GetValue(f));
                    return DialogResult.Yes;
                }
                // Without oDialogs every other window is cancelled.
                return oDialogs == null ? DialogResult.Cancel : oDialogs(f);
            };
        }

        private void DisposeMet()
        {
            // Disposed in the order met, then the list is emptied so the next run starts clean.
            foreach (Form f in met) f.Dispose();
            met.Clear();
        }

        /// <summary>
        /// Runs oWork in the dialog's own message loop (the driver does not answer windows that open while an answer
        /// runs) and then closes the dialog with oWork's result, unless oWork closed it.
        /// </summary>
        private static DialogResult Later(Form f, Func<DialogResult> oWork)
        {
            // BeginInvoke queues the work on the dialog's thread. The dialog's modal loop runs it
            // after the driver's answer has returned None.
            f.BeginInvoke((MethodInvoker)(() =>
            {
                DialogResult eResult = oWork();
                // The result is set only if the work left the dialog open; a dialog it closed or
                // disposed is left alone.
                if (!f.IsDisposed && f.Visible) f.DialogResult = eResult;
            }));
            // Returning None leaves the dialog open, because the driver's assignment of None does
            // not end a modal dialog.
            return DialogResult.None;
        }

        /// <summary>Presses Next up to Finish and then Finish, as the user does; the dialog's own result.</summary>
        private static DialogResult Finish(Form f)
        {
            Button btnNext = FormDriver.Find<Button>(f, "btnNext");
            // At most six presses until the button reads "&Finish". For example, if it reads so
            // after two presses, the loop stops at i = 2, and the press below finishes.
            for (int i = 0; i < 6 && btnNext.Text != "&Finish"; i++)
                FormDriver.Call(f, "btnNext_Click", null, EventArgs.Empty);
            // The last press runs Finish; if six presses never reached Finish, this is a seventh
            // Next.
            FormDriver.Call(f, "btnNext_Click", null, EventArgs.Empty);
            // Anything but OK counts as Cancel, so a refused save is reported as Cancel.
            return f.DialogResult == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>Checks the row of a pick list whose key is sKey and accepts it.</summary>
        private static DialogResult Pick(Form f, string sKey)
        {
            DataGridView grdList = FormDriver.Find<DataGridView>(f, "grdList");
            // The key is column 0 of each row's bound DataRow. FindIndex gives -1 when no row
            // matches, and that -1 is passed on to CheckRow.
            int iRow = grdList.Rows.Cast<DataGridViewRow>().ToList().FindIndex(r => ((DataRowView)r.DataBoundItem).Row[0].ToString() == sKey);
            // CheckRow is the list's own method, given the row index and true.
            FormDriver.Call(f, "CheckRow", iRow, true);
            return DialogResult.OK;
        }

        private static ListView List(frmReportMainUI oMain)
        {
            return FormDriver.Find<ListView>(oMain, "lvReports");
        }

        private static string[] Names(frmReportMainUI oMain)
        {
            // Ordinal order puts upper case before lower case, as in "Shared with QA" before
            // "Shared with ann".
            return List(oMain).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        private static void Select(frmReportMainUI oMain, string sName)
        {
            // Every item is set, so only the items with that caption stay selected and any earlier
            // selection is cleared.
            foreach (ListViewItem oItem in List(oMain).Items)
                oItem.Selected = oItem.Text == sName;
        }
    }
}

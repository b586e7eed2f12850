/*
 * Drives the report windows as a user would, against a TestDatabase made for each test. A test
 * seeds rows, builds a form or report object inside a FormDriver.Run job, sets its controls, calls
 * its handlers by name through FormDriver.Call, and reads back fields, grid rows or stored data.
 * ShowReport, OpenFromMainWindow and SearchResults share one path: a callback answers each window
 * the job opens, records the result window's cells through CellTexts, and cancels the rest.
 * AddProjects seeds ann's rights and the two projects; the other Add helpers call it or are called
 * beside it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Reports.CustomReports;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// The report forms as the program opens them: a picker that loads its rows into a tree list and hands back the
    /// checked codes, the opening of a native report from the main window up to the form of its criteria and the
    /// result grid, and a form laid out from its .resx.
    /// </summary>
    public class ReportFormsTests : IDisposable
    {
        private readonly TestDatabase db = new TestDatabase();
        /// <summary>
        /// The folder name is unique per test instance, so one test's cache and log files never
        /// meet another's.
        /// </summary>
        private readonly string sAppData = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "reports-forms-" + Guid.NewGuid().ToString("N"));

        public ReportFormsTests()
        {
            // This is set before any form is built, so every file Tools writes under app data
            // lands in this folder.
            db.Tools.LocalUserAppDataPath = sAppData;
        }

        public void Dispose()
        {
            db.Dispose();
            // Only some tests write files there, so the folder may not exist.
            if (System.IO.Directory.Exists(sAppData)) System.IO.Directory.Delete(sAppData, true);
        }

        [Fact]
        public void The_approval_code_picker_hands_back_the_codes_the_user_checked()
        {
            // There are three codes in the picker's list; the test checks A1 and C3 and leaves B2
            // unchecked.
            db.Execute("INSERT INTO DOC_APR_REQ_CODES_MSTR (APR_REQ_CODE, APR_REQ_DESC) VALUES (N'A1', N'Approved')",
                       "INSERT INTO DOC_APR_REQ_CODES_MSTR (APR_REQ_CODE, APR_REQ_DESC) VALUES (N'B2', N'Builder')",
                       "INSERT INTO DOC_APR_REQ_CODES_MSTR (APR_REQ_CODE, APR_REQ_DESC) VALUES (N'C3', N'Comments')");
            Shared.Tools oTools = db.Tools;
            // These are captured outside the job so the asserts can run after FormDriver.Run has
            // returned.
            string sFirst = null, sFirstDes = null, sSecond = null;
            // Forms are created, shown and driven inside the job handed to FormDriver.Run.
            FormDriver.Run(d =>
            {
                string sCodes = string.Empty, sDes = string.Empty;
                // Empty sCodes: nothing is checked when the picker opens.
                frmARC oPicker = new frmARC(ref oTools, ref sCodes, ref sDes, false);
                oPicker.Show();
                FormDriver.Pump();
                ClickCheckCell(oPicker, "A1");
                ClickCheckCell(oPicker, "C3");
                // The OK handler is called by name with a null sender and empty args, where a user
                // would press the button.
                FormDriver.Call(oPicker, "btnOK_Click", null, EventArgs.Empty);
                sFirst = oPicker.sARCCode;
                sFirstDes = oPicker.sARCDes;

                // Opened again with the codes it handed back: they come checked; the user unchecks one.
                sCodes = sFirst;
                // Reopened with sFirst, 'A1','C3', both rows start checked. Clicking A1 again
                // unchecks it, so OK hands back 'C3' alone.
                oPicker = new frmARC(ref oTools, ref sCodes, ref sDes, false);
                oPicker.Show();
                FormDriver.Pump();
                ClickCheckCell(oPicker, "A1");
                FormDriver.Call(oPicker, "btnOK_Click", null, EventArgs.Empty);
                sSecond = oPicker.sARCCode;
            });
            // Codes come back single-quoted and comma-joined in list order; descriptions come back
            // comma-joined without quotes.
            Assert.Equal("'A1','C3'", sFirst);
            Assert.Equal("Approved,Comments", sFirstDes);
            Assert.Equal("'C3'", sSecond);
        }

        [Fact]
        public void The_origin_picker_keeps_a_double_clicked_origin()
        {
            db.Execute("INSERT INTO DOC_ORG_MSTR (ID, CODE, DESCR) VALUES (1, N'C', N'Client'), (2, N'V', N'Vendor')");
            Shared.Tools oTools = db.Tools;
            bool bSelected = false;
            string sCode = null;
            FormDriver.Run(d =>
            {
                string sOrigin = string.Empty, sDes = string.Empty;
                frmDocumentOrigin oPicker = new frmDocumentOrigin(ref oTools, ref sOrigin, ref sDes, false);
                oPicker.Show();
                FormDriver.Pump();
                DevExpress.XtraTreeList.TreeList xtlOrigin = FormDriver.Find<DevExpress.XtraTreeList.TreeList>(oPicker, "xtlOrigin");
                // The row is chosen by focusing the Vendor node, and the double-click arrives at
                // (0,0).
                xtlOrigin.FocusedNode = xtlOrigin.FindNodeByFieldValue("DESCR", "Vendor");
                FormDriver.Call(oPicker, "xtlOrigin_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                bSelected = oPicker.bIsOriginSelect;
                sCode = oPicker.sDocOriginCode;
            });
            Assert.True(bSelected);
            // The code handed back is the row's ID, 2, not its CODE, V.
            Assert.Equal("2", sCode);
        }

        private void AddActivities()
        {
            // 'Design' lies inside 'Civil Design', and both sub-activities are named 'Checking'.
            // The expected results therefore show rows told apart by id rather than by text.
            db.Execute("INSERT INTO TSHT_ACTIVITY_MASTER (ACTIVITY_ID, ACTIVITY_CODE, ACTIVITY_DESCRIPTION) VALUES (1, N'CD', N'Civil Design'), (2, N'D', N'Design')",
                       "INSERT INTO TSHT_ACTIVITY_DETAILS (SUB_ACTIVITY_ID, ACTIVITY_ID, IS_DELETED, SUB_ACTIVITY_DESCRIPTION) VALUES (11, 1, 0, N'Checking'), (21, 2, 0, N'Checking')");
        }

        [Fact]
        public void The_activity_picker_hands_back_every_checked_activity_and_sub_activity_though_descriptions_overlap()
        {
            AddActivities();
            Shared.Tools oTools = db.Tools;
            string sIds = null, sCodes = null, sSubIds = null;
            FormDriver.Run(d =>
            {
                string sNone = string.Empty;
                // There is one picker pass per mode: activities first, then sub-activities with
                // SubActivity set.
                foreach (bool bSub in new[] { false, true })
                {
                    frmActivitySearch oPicker = new frmActivitySearch(ref oTools, string.Empty, ref sNone, false) { SubActivity = bSub };
                    oPicker.Show();
                    FormDriver.Pump();
                    // Ticking chkActivity is expected to check every row, so OK hands back both
                    // rows of each kind.
                    FormDriver.Find<CheckBox>(oPicker, "chkActivity").Checked = true;
                    FormDriver.Call(oPicker, "btnOK_Click", null, EventArgs.Empty);
                    if (bSub) sSubIds = oPicker.sSubActivityID;
                    else { sIds = oPicker.sActCodes; sCodes = oPicker.sActivityCode; }
                }
            });
            // Ids and codes follow row order, 1,2 with CD,D. The sub-activity ids 11,21 come back
            // even though both rows read 'Checking'.
            Assert.Equal("1,2", sIds);
            Assert.Equal("CD,D", sCodes);
            Assert.Equal("11,21", sSubIds);
        }

        [Fact]
        public void The_activity_picker_hands_back_the_code_and_sub_activity_of_a_double_clicked_row()
        {
            AddActivities();
            Shared.Tools oTools = db.Tools;
            string sCode = null, sSubId = null, sSubDescr = null;
            FormDriver.Run(d =>
            {
                string sNone = string.Empty;
                foreach (bool bSub in new[] { false, true })
                {
                    // The last argument is true here and false in the checking test above; this
                    // run picks one row by double-click.
                    frmActivitySearch oPicker = new frmActivitySearch(ref oTools, string.Empty, ref sNone, true) { SubActivity = bSub };
                    oPicker.Show();
                    FormDriver.Pump();
                    DevExpress.XtraTreeList.TreeList xtlActivity = FormDriver.Find<DevExpress.XtraTreeList.TreeList>(oPicker, "xtlActivity");
                    // FindNodeByFieldValue matches 'Design' exactly, so Civil Design is passed
                    // over. In sub-activity mode this gives sub-activity 21 of Design, not 11.
                    xtlActivity.FocusedNode = xtlActivity.FindNodeByFieldValue("DESCR", "Design");
                    FormDriver.Call(oPicker, "xtlActivity_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                    if (bSub) { sSubId = oPicker.sSubActivityID; sSubDescr = oPicker.sSubActivityDescr; }
                    else sCode = oPicker.sActivityCode;
                }
            });
            Assert.Equal("D", sCode);
            Assert.Equal("21", sSubId);
            Assert.Equal("Checking", sSubDescr);
        }

        [Fact]
        public void A_form_takes_its_layout_and_texts_from_its_resx()
        {
            Shared.Tools oTools = db.Tools;
            string sText = null, sButton = null;
            Point oLocation = Point.Empty;
            Size oSize = Size.Empty;
            FormDriver.Run(d =>
            {
                string sCodes = string.Empty, sDes = string.Empty;
                frmARC oPicker = new frmARC(ref oTools, ref sCodes, ref sDes, false);
                oPicker.Show();
                FormDriver.Pump();
                // The button is read after Show and a pump, once the form has been laid out.
                Button btnOK = FormDriver.Find<Button>(oPicker, "btnOK");
                sText = oPicker.Text;
                sButton = btnOK.Text;
                oLocation = btnOK.Location;
                oSize = btnOK.Size;
            });
            // src/CustomReports/frmARC.resx: $this.Text, btnOK.Text, btnOK.Location, btnOK.Size.
            Assert.Equal("Approval Requirement Codes", sText);
            Assert.Equal("OK", sButton);
            Assert.Equal(new Point(436, 389), oLocation);
            Assert.Equal(new Size(75, 23), oSize);
        }

        [Fact]
        public void Open_hands_a_native_report_to_its_criteria_form_or_to_the_variable_parameter_form()
        {
            // View 1 keeps its project criterion saved (IS_VARIABLE 0); view 2 asks for it (1).
            AddNativeReport(1, "Saved criteria", 0);
            AddNativeReport(2, "Asks for criteria", 1);
            // ann's rights row on object -1, the same row AddProjects inserts, lets both views
            // open.
            db.Execute("INSERT INTO SM_OBJECT_RIGHTS (OBJECT_TYPE, OBJECT_ID, ACCESS_TYPE, LOGIN_NAME) VALUES (16, -1, 2, N'ann')");
            string sSaved = null, sVariable = null;
            // Each answer records the window's type name and cells, then cancels it so the report
            // goes no further.
            OpenFromMainWindow("Saved criteria", f => { sSaved = f.GetType().Name + ": " + CellTexts(f); return DialogResult.Cancel; });
            OpenFromMainWindow("Asks for criteria", f => { sVariable = f.GetType().Name + ": " + CellTexts(f); return DialogResult.Cancel; });
            // The saved criterion P-1 shows in the criteria form. The variable form's project cell
            // is left for the user, so only its start is checked.
            Assert.Equal("frmSelectedReportCriteria: Project|P-1", sSaved);
            Assert.StartsWith("frmVariableParameter: Project|", sVariable);
        }

        [Fact]
        public void Open_refuses_another_users_private_report_and_a_report_without_the_Execute_right()
        {
            db.Tools.LoginName = "ann";
            // View 5 has MODE 0 and was created by bob while ann is logged in. View 6 has
            // AddNativeReport's MODE 1, but ann is given no rights row.
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (5, N'Private of bob', 0, N'bob', 0, 0)");
            AddNativeReport(6, "Public", 0);
            Shared.Tools oTools = db.Tools;
            int iPrivate = 0, iPublic = 0;
            string sPrivate = string.Empty, sPublic = string.Empty;
            FormDriver oDriver = FormDriver.Run(d =>
            {
                // OpenReport is called directly on CustomReport, bypassing the main window, and
                // answers through its return value and message.
                iPrivate = new CustomReport(ref oTools).OpenReport(5, 0, ref sPrivate);
                iPublic = new CustomReport(ref oTools).OpenReport(6, 0, ref sPublic);
            });
            // Both calls give -1 with a message, and the empty Seen list shows that no window
            // reached the driver.
            Assert.Equal(-1, iPrivate);
            Assert.Equal("You don't have enough permissions to view this Report", sPrivate);
            Assert.Equal(-1, iPublic);
            Assert.Contains("Execute right", sPublic);
            Assert.Empty(oDriver.Seen);
        }

        [Fact]
        public void Show_Report_of_a_project_report_lists_the_selected_projects_in_the_result_grid()
        {
            AddNativeReport(1, "Projects", 0);
            AddProjects();
            // The result text begins with the result window's title, which is the view name.
            string sResult = ShowReport("Projects");
            Assert.StartsWith("Projects: ", sResult);
            // The saved criterion names P-1 only, so P-2 must stay out. '|P-1|First|' pins the
            // number and description to neighbouring cells.
            Assert.Contains("|P-1|First|", sResult);
            Assert.DoesNotContain("P-2", sResult);
        }

        [Fact]
        public void Show_Report_of_a_project_report_lists_its_project_and_order_item_characteristics()
        {
            AddNativeReport(1, "Projects", 0);
            AddCharacteristics();
            string sResult = ShowReport("Projects");
            // North and Z9 are characteristics of the project, and Plant A is one of its order
            // item; all three must appear in the same result.
            foreach (string sValue in new[] { "|North|", "|Z9|", "|Plant A|" }) Assert.Contains(sValue, sResult);
        }

        [Fact]
        public void A_project_report_without_a_report_name_lists_its_project_and_order_item_characteristics()
        {
            AddNativeReport(1, "Projects", 0);
            AddCharacteristics();
            db.Tools.LoginName = "ann";
            Shared.Tools oTools = db.Tools;
            // The dataset holds the view's REPORT_PARAMETERS rows with VIEW_NAME joined on. The
            // test hands it to cCustomReports itself instead of opening the view from the main
            // window.
            System.Data.DataSet oDs = db.Query("SELECT RP.*, V.VIEW_NAME FROM REPORT_PARAMETERS RP INNER JOIN REPORT_CONFIG_VIEW V ON V.VIEW_ID = RP.VIEW_ID").DataSet;
            string sResult = SearchResults(d => new cCustomReports(ref oTools, ref oDs).ShowReport(oDs, -1));
            foreach (string sValue in new[] { "|North|", "|Z9|", "|Plant A|" }) Assert.Contains(sValue, sResult);
        }

        /// <summary>The projects; P-1 (geno key 5) has the characteristics Area (CHAR_10) North and Zone (CHAR_1) Z9, and its order item 11
        /// (order type 1) the characteristic Site (CHAR_2) Plant A.</summary>
        private void AddCharacteristics()
        {
            AddProjects();
            // Each characteristic's FIELD_NAME names a column of its details table, so those
            // columns are added by ALTER TABLE first: CHAR_10 and CHAR_1 on the project table,
            // CHAR_2 on the object table. CHAR_1 is a prefix of CHAR_10, and the values of both
            // are expected.
            db.Execute("INSERT INTO ORDER_TYPE_MSTR (ORDER_TYPE_ID, ORDER_TYPE_DESC) VALUES (1, N'EPC')", "INSERT INTO ORDER_TYPE (ORD_ITEM_ID, ORDER_ID, ORDER_TYPE_ID) VALUES (11, 1, 1)",
                       "INSERT INTO CUSTOM_CHAR_MSTR (CHAR_ID, CHAR_NAME, TABLE_ID) VALUES (1, N'Area', 1), (2, N'Zone', 1), (3, N'Site', 1)",
                       "INSERT INTO CUSTOM_CLASS_CHAR_MSTR (CHAR_ID, CLASS_ID) VALUES (1, 1), (2, 1), (3, 2)",
                       "INSERT INTO CUSTOM_OBJ_TYPE_CLASS_LINK (CLASS_ID, FIELD_OBJECT_TYPE, OBJ_TYPE, OBJ_TYPE_ID) VALUES (1, 5, 5, 5), (2, 11, 33, 1)",
                       "INSERT INTO CUSTOM_OBJECT_TYPE_CHAR_LINK (CHAR_ID, FIELD_NAME, OBJECT_TYPE) VALUES (1, N'CHAR_10', 5), (2, N'CHAR_1', 5), (3, N'CHAR_2', 11)",
                       "ALTER TABLE CUSTOM_PROJECT_CHAR_DETAILS ADD CHAR_10 NVARCHAR(50)", "ALTER TABLE CUSTOM_PROJECT_CHAR_DETAILS ADD CHAR_1 NVARCHAR(50)",
                       "ALTER TABLE CUSTOM_OBJECT_CHAR_DETAILS ADD CHAR_2 NVARCHAR(50)",
                       "INSERT INTO CUSTOM_PROJECT_CHAR_DETAILS (OBJECT_ID, OBJECT_TYPE, CHAR_10, CHAR_1) VALUES (1, 5, N'North', N'Z9')",
                       "INSERT INTO CUSTOM_OBJECT_CHAR_DETAILS (OBJECT_ID, OBJECT_TYPE, CHAR_2) VALUES (11, 11, N'Plant A')");
        }

        [Fact]
        public void Show_Report_of_an_all_projects_report_lists_every_project()
        {
            AddNativeReport(1, "All projects", 0);
            AddProjects();
            // IS_SELECT_ALL 1 lets P-2 in even though the saved criterion names P-1 only. The
            // other rows give both projects PROJECT_ENQUIRY 0, ann a user row, and P-2 an order
            // type.
            db.Execute("UPDATE REPORT_PARAMETERS SET IS_SELECT_ALL = 1", "UPDATE ORDER_MASTER SET PROJECT_ENQUIRY = 0",
                       "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'ann', N'Ann')",
                       "INSERT INTO ORDER_TYPE_MSTR (ORDER_TYPE_ID, ORDER_TYPE_DESC) VALUES (1, N'EPC')",
                       "INSERT INTO ORDER_TYPE (ORD_ITEM_ID, ORDER_ID, ORDER_TYPE_ID) VALUES (1, 2, 1)");
            string sResult = ShowReport("All projects");
            Assert.Contains("|P-1|First|", sResult);
            Assert.Contains("|P-2|Second|", sResult);
        }

        [Fact]
        public void Show_Report_of_a_timesheet_whose_time_text_is_no_time_says_so_and_the_program_goes_on()
        {
            AddNativeReport(1, "Hours", 0);
            AddProjects();
            // REPORT_TYPE 5 is the type AddTimeLogs gives timesheet reports. The single log's
            // START_TIME is 'nine-ish', text that cannot be read as a time.
            db.Execute("UPDATE REPORT_PARAMETERS SET REPORT_TYPE = 5", "INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (10, 1)",
                       "INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID, TASK_NAME) VALUES (100, 10, N'Design')",
                       "INSERT INTO WBS_TASK_RESOURCE_DUR (TASK_ID, LOGIN_NAME) VALUES (100, N'ann')",
                       "INSERT INTO TSHT_TIME_LOGS (TL_ID, ORDER_ID, TASK_ID, LOGIN_NAME, START_TIME, END_TIME, TL_DATE, STATUS) VALUES (1, 1, 100, N'ann', N'nine-ish', N'17:00', '2026-06-30', 1)");
            System.Collections.Generic.List<string> oSaid = new System.Collections.Generic.List<string>();
            // No result window opens, and exactly one message is collected: the conversion error.
            Assert.Null(ShowReport("Hours", oSaid));
            Assert.Equal(new[] { "Conversion failed when converting date and/or time from character string." }, oSaid);
            // the error left no SQLite call hanging: the finalizers, which close what the call held, run
            Assert.True(System.Threading.Tasks.Task.Run(() => { GC.Collect(); GC.WaitForPendingFinalizers(); }).Wait(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void Show_Report_of_a_correspondence_report_lists_the_letters_of_its_project_direction_and_subject()
        {
            AddDocumentReport("Letters", "46=1", "1=1", "9=1", "86=delivery");
            // DOC_ORG_MSTR's five rows serve as a row source, making letters L-1 to L-5, each
            // differing from L-1 in one way. L-2 is linked to project 2, L-3 has direction 0, L-4
            // has the subject Invoice, and L-5 has genealogy 21 instead of 20. Only L-1 passes
            // every criterion, and its direction 1 shows as Outgoing.
            db.Execute("INSERT INTO GENEALOGY (GENO_KEY, GENEALOGY_STRING) VALUES (20, N'>Letters')", "INSERT INTO DP_LEVEL_DOC (GENO_KEY, GENO_CORRES) VALUES (20, 1)",
                       "INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, GENO_KEY, ORDER_ID) SELECT 200 + ID, N'L-' + CONVERT(NVARCHAR(10), ID), CASE ID WHEN 5 THEN 21 ELSE 20 END, 1 FROM DOC_ORG_MSTR",
                       "INSERT INTO DOC_CORRESPONDENCE (CORR_ID, IDOC_ID, MAIL_DIRECTION, MAIL_SUBJECT) SELECT ID, 200 + ID, CASE ID WHEN 3 THEN 0 ELSE 1 END, CASE ID WHEN 4 THEN N'Invoice' ELSE N'Delivery ' + CONVERT(NVARCHAR(10), ID) END FROM DOC_ORG_MSTR",
                       "INSERT INTO DOC_CORRESPONDENCE_DET (CORR_ID, OBJECT_ID, OBJECT_TYPE) SELECT ID, CASE ID WHEN 2 THEN 2 ELSE 1 END, 5 FROM DOC_ORG_MSTR");
            string sResult = ShowReport("Letters");
            // The saved text 'delivery' keeps 'Delivery 1' although the case differs.
            Assert.Matches(@"\|L-1\|1\|Delivery 1\|.*\|Outgoing\|", sResult);
            foreach (string sLeftOut in new[] { "L-2", "L-3", "L-4", "L-5" }) Assert.DoesNotContain(sLeftOut, sResult);
        }

        [Fact]
        public void Show_Report_of_a_document_report_keeps_the_documents_its_criteria_select_in_its_sort_order()
        {
            AddDocumentReport("Documents", "46=0", "1=1", "12=1", "22=1", "137=1", "50=1", "120='DOC_DESCRIPTION'");
            // D-1 (two revisions) and D-2 pass; D-3 is of another area, D-4 of another origin, D-5's workflow is closed
            db.Execute("INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (10, 1)", "INSERT INTO ORDER_AREA (ORD_AREA_ID, AREACODE_ID, AREA_CODE, ORDER_ID) VALUES (1, 11, N'A1', 1), (2, 12, N'A2', 1)",
                       "INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID, AREACODE_ID, DOC_ORGIN_CODE) SELECT ID, 10, CASE ID WHEN 3 THEN 12 ELSE 11 END, CASE ID WHEN 4 THEN N'2' ELSE N'1' END FROM DOC_ORG_MSTR",
                       "INSERT INTO WBS_OBJECTS (TASK_ID, OBJECT_ID, OBJECT_TYPE) SELECT ID, 300 + ID, 0 FROM DOC_ORG_MSTR",
                       "INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, DOC_DESCRIPTION, REV_NO_VALUE, INT_REV_NO, ORDER_ID) SELECT 300 + ID, N'D-' + CONVERT(NVARCHAR(10), ID), CASE ID WHEN 1 THEN N'Zeta' ELSE N'Alpha' END, N'B', 1, 1 FROM DOC_ORG_MSTR",
                       "INSERT INTO DOC_INFO_REV (IDOC_ID, INT_REV_NO, REV_NO_VALUE) VALUES (301, 0, N'A')",
                       "INSERT INTO WF_RUN (RUN_ID, OBJECT_ID, OBJECT_TYPE) SELECT ID, 300 + ID, N'DOC' FROM DOC_ORG_MSTR",
                       "INSERT INTO WF_RUN_STAGE_STATUS (RUN_ID, STAGE_ID, STATUS) SELECT ID, 1, CASE ID WHEN 5 THEN 1 ELSE 0 END FROM DOC_ORG_MSTR");
            string sResult = ShowReport("Documents");
            // The 'DOC_DESCRIPTION' criterion orders by description, so Alpha (D-2) comes before
            // Zeta (D-1) even though D-1 has the lower number.
            Assert.Matches(@"\|D-2\|Alpha\|.*\|D-1\|Zeta\|", sResult);
            // D-1 appears once per revision: its current B from DOC_INFO and the older A from
            // DOC_INFO_REV.
            Assert.Contains("|D-1|Zeta||A|", sResult);
            Assert.Contains("|D-1|Zeta||B|", sResult);
            foreach (string sLeftOut in new[] { "D-3", "D-4", "D-5" }) Assert.DoesNotContain(sLeftOut, sResult);
        }

        [Fact]
        public void The_custom_properties_of_a_document_give_each_list_characteristic_its_own_column_and_value()
        {
            // Characteristics 1 and 2 belong to class 1, which is linked to object type 0 with
            // OBJ_TYPE_ID 20, the "20" passed below. Document 300, revision 0, is listed in
            // REPORT_TEMP_IDS under login id 0 and has the list values A and Red.
            db.Execute("INSERT INTO CUSTOM_CHAR_MSTR (CHAR_ID, CHAR_NAME, TABLE_ID) VALUES (1, N'Grade', 1), (2, N'Colour', 1)",
                       "INSERT INTO CUSTOM_CLASS_CHAR_MSTR (CHAR_ID, CLASS_ID) VALUES (1, 1), (2, 1)",
                       "INSERT INTO CUSTOM_OBJ_TYPE_CLASS_LINK (CLASS_ID, FIELD_OBJECT_TYPE, OBJ_TYPE, OBJ_TYPE_ID) VALUES (1, 0, 0, 20)",
                       "INSERT INTO CUSTOM_OBJECT_TYPE_CHAR_LINK (CHAR_ID, FIELD_NAME, OBJECT_TYPE) VALUES (1, N'C_GRADE', 0), (2, N'C_COLOUR', 0)",
                       "ALTER TABLE CUSTOM_DOC_CHAR_DETAILS ADD C_GRADE NVARCHAR(50)", "ALTER TABLE CUSTOM_DOC_CHAR_DETAILS ADD C_COLOUR NVARCHAR(50)",
                       "ALTER TABLE CUSTOM_DOC_CHAR_DETAILS_REV ADD C_GRADE NVARCHAR(50)", "ALTER TABLE CUSTOM_DOC_CHAR_DETAILS_REV ADD C_COLOUR NVARCHAR(50)",
                       "INSERT INTO CUSTOM_DOC_CHAR_DETAILS (OBJECT_ID, OBJECT_REV_NO, OBJECT_TYPE) VALUES (300, 0, 0)", "INSERT INTO REPORT_TEMP_IDS (ID, LOGIN_ID) VALUES (300, 0)",
                       "INSERT INTO CUSTOM_LOV_MSTR (LOV_ID, CHAR_ID, CLASS_ID, LOV_VALUE) VALUES (1, 1, 1, N'A'), (2, 2, 1, N'Red')",
                       "INSERT INTO CUSTOM_OBJECT_CHAR_LOV_VALUES (CHAR_ID, LOV_ID, OBJECT_ID, OBJECT_REV_NO, OBJECT_TYPE) VALUES (1, 1, 300, 0, 0), (2, 2, 300, 0, 0)");
            Shared.Tools oTools = db.Tools;
            // oArgs[1] is read after the call to get the table the method filled.
            object[] oArgs = { 0, new System.Data.DataSet(), "20", null, null };
            // CollectCustomProperty is reached by name through FormDriver.Call and must return 1.
            FormDriver.Run(d => Assert.Equal(1, FormDriver.Call(new cCustomReports(ref oTools), "CollectCustomProperty", oArgs)));
            System.Data.DataTable oProperties = ((System.Data.DataSet)oArgs[1]).Tables[0];
            // Columns are named CHAR_ plus the CHAR_ID, not the FIELD_NAME, and each holds the
            // list value's text rather than its LOV_ID.
            Assert.Equal("A", oProperties.Rows[0]["CHAR_1"]);
            Assert.Equal("Red", oProperties.Rows[0]["CHAR_2"]);
        }

        /// <summary>The projects and a public document report (category 2) with the saved criteria "PARM_ID=SELECTED_ID"; five DOC_ORG_MSTR rows (ID 1..5) to make the sample rows from.</summary>
        private void AddDocumentReport(string sName, params string[] sCriteria)
        {
            AddProjects();
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (1, N'" + sName + "', 1, N'bob', 2, 0)",
                       "INSERT INTO DOC_ORG_MSTR (ID, CODE) VALUES (1, N'C'), (2, N'V'), (3, N'O'), (4, N'I'), (5, N'X')");
            foreach (string sCriterion in sCriteria)
                db.Execute("INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE) VALUES (1, " + sCriterion.Split('=')[0] + ", N'" + sCriterion.Split('=')[1].Replace("'", "''") + "', N'', 2)");
        }

        [Fact]
        public void Open_of_a_project_timesheet_lists_each_log_once_with_its_budget_and_the_assigned_user_without_logs()
        {
            AddTimeLogs();
            string sResult = ShowReport("Hours");
            // ann's two logs, the task's budget on the first; bob's log is of another discipline; cy has no log
            Assert.Equal(2, sResult.Split(new[] { "|Submitted|" }, StringSplitOptions.None).Length - 1);
            // The task's 8 h budget for ann appears on r1 and 0 on r2, so it is counted once
            // across her logs.
            Assert.Contains("|Design|||||8|||r1|", sResult);
            Assert.Contains("|Design|||||0|||r2|", sResult);
            Assert.Contains("|cy|Cy|", sResult);
            Assert.DoesNotContain("bob", sResult);
        }

        [Fact]
        public void Open_of_a_timesheet_without_a_project_lists_the_logs_of_the_chosen_users_activity_and_discipline()
        {
            AddTimeLogs();
            // The project criterion (PARM_ID 1 from AddNativeReport) is removed, and users ann and
            // bob with activity 1 are chosen instead. AddTimeLogs' MEC discipline still applies,
            // so bob's r3 drops out; ann's r4, of activity 2, drops out as well.
            db.Execute("DELETE FROM REPORT_PARAMETERS WHERE PARM_ID = 1",
                       "INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE, FIELD_ID) VALUES (1, 8, N' N''ann'', N''bob''', N'Ann,Bob', 5, 143)",
                       "INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE, FIELD_ID) VALUES (1, 44, N'1', N'DES', 5, 148)");
            string sResult = ShowReport("Hours");
            Assert.Equal(2, sResult.Split(new[] { "|Submitted|" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("|r1|Submitted|09:00|", sResult);
            Assert.Contains("|r2|Submitted|13:00|", sResult);
            // a time converted to a date is that time on 1 January 1900
            Assert.Contains("|01/01/1900 13:00:00|", sResult);
        }

        [Fact]
        public void Open_of_a_timesheet_without_a_project_keeps_only_the_logs_of_the_chosen_sub_activity()
        {
            AddTimeLogs();
            // Sub-activity 7 is set on r1 alone and then chosen, so r2 and r4, which have none,
            // must be left out.
            db.Execute("DELETE FROM REPORT_PARAMETERS WHERE PARM_ID = 1", "INSERT INTO TSHT_ACTIVITY_DETAILS (SUB_ACTIVITY_ID, ACTIVITY_ID, SUB_ACTIVITY_DESCRIPTION) VALUES (7, 1, N'Drafting')",
                       "UPDATE TSHT_TIME_LOGS SET SUB_ACTIVITY_ID = 7 WHERE TL_ID = 1",
                       "INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE, FIELD_ID) VALUES (1, 142, N'7', N'Drafting', 5, 154)");
            string sResult = ShowReport("Hours");
            Assert.Contains("|r1|", sResult);
            foreach (string sLeftOut in new[] { "|r2|", "|r4|" }) Assert.DoesNotContain(sLeftOut, sResult);
        }

        [Fact]
        public void Show_Report_of_a_resources_report_lists_a_login_with_an_apostrophe_and_its_dates_without_milliseconds()
        {
            AddResources();
            string sResult = ShowReport("Team");
            // The login keeps its apostrophe in the grid, and VALID_FROM shows with seconds but
            // with no ':000' milliseconds part.
            Assert.Contains("|o'neil|", sResult);
            Assert.Contains("|05 Jan 2026 00:00:00|", sResult);
            Assert.DoesNotContain(":000|", sResult);
        }

        [Fact]
        public void A_resources_report_without_a_report_name_lists_a_login_with_an_apostrophe_and_its_dates_without_milliseconds()
        {
            AddResources();
            // This uses the same seed as the test above, run through cCustomReports.ShowReport
            // instead of the main window.
            db.Tools.LoginName = "ann";
            Shared.Tools oTools = db.Tools;
            System.Data.DataSet oDs = db.Query("SELECT RP.*, V.VIEW_NAME FROM REPORT_PARAMETERS RP INNER JOIN REPORT_CONFIG_VIEW V ON V.VIEW_ID = RP.VIEW_ID").DataSet;
            string sResult = SearchResults(d => new cCustomReports(ref oTools, ref oDs).ShowReport(oDs, -1));
            Assert.Contains("|o'neil|", sResult);
            Assert.Contains("|05 Jan 2026 00:00:00|", sResult);
            Assert.DoesNotContain(":000|", sResult);
        }

        /// <summary>The resources report "Team" of project P-1, whose resource o'neil (valid from 2026-01-05) has no group on it.</summary>
        private void AddResources()
        {
            AddNativeReport(1, "Team", 0);
            AddProjects();
            // o''neil inside the N'' literal stores o'neil. Its ORDER_RESOURCES row puts it on P-1
            // with a budget of 8.
            db.Execute("UPDATE REPORT_PARAMETERS SET REPORT_TYPE = 3", "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, VALID_FROM) VALUES (N'o''neil', N'O''Neil', '2026-01-05')",
                       "INSERT INTO ORDER_RESOURCES (ORDER_ID, LOGIN_NAME, BUDGETED_DURATION) VALUES (1, N'o''neil', 8)");
        }

        [Fact]
        public void A_timesheet_without_a_report_name_lists_each_log_with_its_own_date_and_the_period_on_its_first_row()
        {
            AddTimeLogs();
            // Criterion 36 holds the period start and criterion 120 the sort. They sit beside
            // AddTimeLogs' criteria, so both the named and unnamed paths read the same rows.
            db.Execute("INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE, FIELD_ID) VALUES (1, 36, N'2024-03-01', N'', 5, 0), (1, 120, N'REMARKS DESC', N'', 5, 0)");
            db.Tools.LoginName = "ann";
            Shared.Tools oTools = db.Tools;
            System.Data.DataSet oDs = db.Query("SELECT RP.*, V.VIEW_NAME FROM REPORT_PARAMETERS RP INNER JOIN REPORT_CONFIG_VIEW V ON V.VIEW_ID = RP.VIEW_ID").DataSet;
            string sResult = SearchResults(d => new cCustomReports(ref oTools, ref oDs).ShowReport(oDs, -1));
            // newest remark first; the period's start on that first row
            Assert.StartsWith("03/05/2024 00:00:00|05 Mar 2024 |2|13:00|", sResult);
            Assert.Matches(@"\|r2\|.*\|03/01/2024 00:00\|.*\|r1\|", sResult);
        }

        [Fact]
        public void Open_of_a_sorted_timesheet_shows_the_period_on_its_first_row()
        {
            AddTimeLogs();
            db.Execute("INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE, FIELD_ID) VALUES (1, 36, N'2024-03-01', N'', 5, 0), (1, 120, N'REMARKS DESC', N'', 5, 0)");
            // Opened by name from the main window, the result must show the same order and period
            // start.
            Assert.Matches(@"\|r2\|.*\|03/01/2024 00:00\|.*\|r1\|", ShowReport("Hours"));
        }

        [Fact]
        public void A_squad_check_report_with_or_without_its_name_shows_when_the_reviewer_closed_the_check()
        {
            AddNativeReport(1, "Squad", 0);
            AddProjects();
            // Two criteria (119 and 35) join the project one. Task 100 links document D-5, whose
            // run 7 on team 1 has stage 3, SQUAD, with ann as its resource.
            db.Execute("UPDATE REPORT_PARAMETERS SET REPORT_TYPE = 1", "INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE) VALUES (1, 119, N'1', N'x', 1), (1, 35, N'5', N'x', 1)",
                       "INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (10, 1)", "INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID, TASK_NAME) VALUES (100, 10, N'Design')",
                       "INSERT INTO WBS_OBJECTS (TASK_ID, OBJECT_ID, OBJECT_TYPE, LINK_TYPE) VALUES (100, 5, 0, 0)", "INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, INT_REV_NO) VALUES (5, N'D-5', 0)",
                       "INSERT INTO WF_RUN (RUN_ID, OBJECT_ID, OBJECT_TYPE, WF_TEAM_ID) VALUES (7, 5, N'DOC', 1)", "INSERT INTO WF_TEAM_STAGE_DET (STAGE_ID, WF_TEAM_ID, STAGE_NAME, APPROVAL_OF_STAGE) VALUES (3, 1, N'SQUAD', N'2')",
                       "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'ann', N'Ann')", "INSERT INTO WF_RUN_STAGE_RES_LIST (RUN_ID, STAGE_ID, LOGIN_NAME) VALUES (7, 3, N'ann')",
                       // ann closed (1) the check that was sent to her
                       "INSERT INTO WF_RUN_ROUTING_HISTORY (RUN_ID, ROUTING_ID, SEQUENCE, SENT_TO_STAGE_ID, SENT_TO, STATUS, LAST_EDITED_BY, LAST_EDITED_ON) VALUES (7, 1, 1, N'3', N'ann', 1, N'ann', '2026-03-02 10:00:00')");
            db.Tools.LoginName = "ann";
            Shared.Tools oTools = db.Tools;
            System.Data.DataSet oDs = db.Query("SELECT RP.*, V.VIEW_NAME FROM REPORT_PARAMETERS RP INNER JOIN REPORT_CONFIG_VIEW V ON V.VIEW_ID = RP.VIEW_ID").DataSet;
            string sResult = SearchResults(d => new cCustomReports(ref oTools, ref oDs).ShowReport(oDs, -1));
            // The unnamed path puts D-5 in the first cell. The close time is the history row's
            // LAST_EDITED_ON, 10:00 on 2 March.
            Assert.StartsWith("D-5|", sResult);
            Assert.Contains("|02 Mar 2026 10:00:00", sResult);
            // the same report opened by its name from the main window
            Assert.Contains("|02 Mar 2026 10:00:00", ShowReport("Squad"));
        }

        /// <summary>The timesheet report "Hours" of project P-1 and discipline MEC, as Configure New saves it; task Design of P-1 budgets ann (MEC) 8 h,
        /// bob (ELE) 5 h and cy (MEC) 3 h; logs r1, r2 of ann and r3 of bob on it (activity 1), r4 of ann on no project (activity 2).</summary>
        private void AddTimeLogs()
        {
            AddNativeReport(1, "Hours", 0);
            AddProjects();
            db.Execute("UPDATE REPORT_PARAMETERS SET REPORT_TYPE = 5",
                       "INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE, FIELD_ID) VALUES (1, 38, N' N''MEC''', N'Mechanical', 5, 147)",
                       "INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (10, 1)", "INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID, TASK_NAME) VALUES (100, 10, N'Design')",
                       "INSERT INTO DISCIPLINE_MSTR (DISPLN_CODE, DISPLN_NAME) VALUES (N'MEC', N'Mechanical')", "INSERT INTO DISCIPLINE_MSTR (DISPLN_CODE, DISPLN_NAME) VALUES (N'ELE', N'Electrical')",
                       "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, DISPLN_CODE) VALUES (N'ann', N'Ann', N'MEC'), (N'bob', N'Bob', N'ELE'), (N'cy', N'Cy', N'MEC')",
                       "INSERT INTO WBS_TASK_RESOURCE_DUR (TASK_ID, LOGIN_NAME, DURATION) VALUES (100, N'ann', 8), (100, N'bob', 5), (100, N'cy', 3)",
                       "INSERT INTO TSHT_TIME_LOGS (TL_ID, ORDER_ID, TASK_ID, LOGIN_NAME, ACTIVITY_ID, START_TIME, END_TIME, DURATION, TL_DATE, STATUS, REMARKS) VALUES " +
                       "(1, 1, 100, N'ann', 1, N'09:00', N'12:00', N'3.00', '2024-03-04', 1, N'r1'), (2, 1, 100, N'ann', 1, N'13:00', N'15:00', N'2.00', '2024-03-05', 1, N'r2'), " +
                       "(3, 1, 100, N'bob', 1, N'09:00', N'10:00', N'1.00', '2024-03-06', 1, N'r3'), (4, 0, 0, N'ann', 2, N'09:00', N'10:00', N'1.00', '2024-04-02', 1, N'r4')");
        }

        [Fact]
        public void The_user_log_report_lists_the_sessions_up_to_the_To_date_and_after_Clear_todays_open_ones()
        {
            // There are three sessions: one on 5 Mar inside the range, one on 6 Mar just past the
            // To date, and one from 00:01 today with no logout.
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'ann', N'Ann')", "INSERT INTO USER_GROUP_MSTR (GROUP_CODE, GROUP_DESC) VALUES (N'1', N'All')",
                       "INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (N'1', N'ann')",
                       "INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON, LOGOUT_ON) VALUES (N'ann', '2024-03-05 09:00:00', '2024-03-05 10:00:00')",
                       "INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON, LOGOUT_ON) VALUES (N'ann', '2024-03-06 09:00:00', '2024-03-06 10:00:00')",
                       "INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON) VALUES (N'ann', '" + DateTime.Today.ToString("yyyy-MM-dd") + " 00:01:00')");
            Shared.Tools oTools = db.Tools;
            string sRange = null, sToday = null;
            FormDriver.Run(d =>
            {
                frmUserLogReport oForm = new frmUserLogReport(ref oTools);
                oForm.Show();
                FormDriver.Pump();
                FormDriver.Find<DateTimePicker>(oForm, "dateTimePicker1").Value = new DateTime(2024, 3, 4);
                // The To date ends at 23:59 on 5 Mar, so the 5 Mar session is in and the 6 Mar one
                // is out.
                FormDriver.Find<DateTimePicker>(oForm, "dateTimePicker2").Value = new DateTime(2024, 3, 5, 23, 59, 0);
                Func<string> oGenerate = () =>
                {
                    FormDriver.Call(oForm, "tsbtnGenerate_Click", null, EventArgs.Empty);
                    System.Data.DataView oLog = (System.Data.DataView)FormDriver.Find<DevExpress.XtraGrid.GridControl>(oForm, "grdLog").DataSource;
                    // Each run reads the grid's DataView as the day and time of LOGIN_ON, or
                    // 'none' when the grid has no data source.
                    return oLog == null ? "none" : string.Join(",", oLog.Cast<System.Data.DataRowView>().Select(r => ((DateTime)r["LOGIN_ON"]).ToString("dd HH:mm")));
                };
                sRange = oGenerate();
                // Clear is expected to drop the chosen range, so the next Generate lists today's
                // open session alone.
                FormDriver.Call(oForm, "tsbtnClear_Click", null, EventArgs.Empty);
                sToday = oGenerate();
            });
            Assert.Equal("05 09:00", sRange);
            // Built from DateTime.Today, this holds on whatever day the test runs.
            Assert.Equal(DateTime.Today.ToString("dd") + " 00:01", sToday);
        }

        [Fact]
        public void Show_Report_of_a_document_deliverables_register_lists_the_projects_vendor_documents_with_their_transmittal()
        {
            AddNativeReport(1, "Register", 0);
            AddProjects();
            // This is the shared start of the criterion inserts; each use appends its values and
            // the closing parenthesis.
            string sParm = "INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, IS_VARIABLE, IS_SINGLE, IS_SELECT_ALL, REPORT_TYPE, FIELD_ID) VALUES (1, ";
            // Category 1, the register criterion 119 and vendor code 'V' under 22 make view 1 a
            // document register. In project 1, task 11 (origin code '1') links V-101 and task 12
            // (origin code '0') links C-102; project 2's task 21 links V-201. V-101, revision 0,
            // went out in TR-1, released 10 Mar at 09:30.
            db.Execute("UPDATE REPORT_PARAMETERS SET REPORT_TYPE = 1, FIELD_ID = 18", "UPDATE REPORT_CONFIG_VIEW SET REPORT_CAT_ID = 1",
                       sParm + "119, N'0', N'Document Deliverables Register', 0, 0, 0, 1, 1)", sParm + "22, N'''V''', N'Vendor', 0, 0, 0, 1, 29)",
                       sParm + "20, N'', N'', 0, 0, 0, 1, 27)", "INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (1, 1), (2, 2)",
                       "INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID, STATUS, DOC_ORGIN_CODE, FORECAST_START_DATE) VALUES (11, 1, 1, N'1', '2026-03-02'), (12, 1, 1, N'0', NULL), (21, 2, 1, N'1', NULL)",
                       "INSERT INTO WBS_OBJECTS (TASK_ID, OBJECT_ID, OBJECT_TYPE, LINK_TYPE) VALUES (11, 101, 0, 0), (12, 102, 0, 0), (21, 201, 0, 0)",
                       "INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, INT_REV_NO, STATUS) VALUES (101, N'V-101', 0, 1), (102, N'C-102', 0, 0), (201, N'V-201', 0, 1)",
                       "INSERT INTO TRANSMITTAL_MST (TRANS_ID, TRANS_REF_NO, TRANS_CATEGORY, TRANS_STATUS, RELEASED_ON) VALUES (1, N'TR-1', 2, 1, '2026-03-10 09:30:00')",
                       "INSERT INTO TRANS_DOC_DET (TRANS_ID, IDOC_ID, INT_REV_NO) VALUES (1, 101, 0)");
            string sResult = ShowReport("Register");
            Assert.Contains("|V-101|", sResult);
            Assert.Contains("|TR-1|", sResult);
            Assert.Contains("|02 Mar 2026 00:00:00|", sResult);
            Assert.Contains("|10 Mar 2026 09:30:00|", sResult);
            // C-102 is left out with its origin code '0', and V-201 as a document of P-2, which
            // the criterion does not name.
            Assert.DoesNotContain("C-102", sResult);
            Assert.DoesNotContain("V-201", sResult);
        }

        [Fact]
        public void Show_Report_of_a_document_deliverables_register_of_a_project_without_a_schedule_finds_no_data()
        {
            AddNativeReport(1, "Register", 0);
            AddProjects();
            string sParm = "INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, IS_VARIABLE, IS_SINGLE, IS_SELECT_ALL, REPORT_TYPE, FIELD_ID) VALUES (1, ";
            // The register criteria are the same, but only project 2 has a schedule; project 1,
            // the project the criterion names, has no WBS rows.
            db.Execute("UPDATE REPORT_PARAMETERS SET REPORT_TYPE = 1, FIELD_ID = 18", "UPDATE REPORT_CONFIG_VIEW SET REPORT_CAT_ID = 1",
                       sParm + "119, N'0', N'Document Deliverables Register', 0, 0, 0, 1, 1)", sParm + "22, N'''V''', N'Vendor', 0, 0, 0, 1, 29)",
                       "INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (2, 2)", "INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID, STATUS, DOC_ORGIN_CODE) VALUES (21, 2, 1, N'1')",
                       "INSERT INTO WBS_OBJECTS (TASK_ID, OBJECT_ID, OBJECT_TYPE, LINK_TYPE) VALUES (21, 201, 0, 0)", "INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, INT_REV_NO, STATUS) VALUES (201, N'V-201', 0, 1)");
            System.Collections.Generic.List<string> oSaid = new System.Collections.Generic.List<string>();
            Assert.Null(ShowReport("Register", oSaid));
            // The message is collected, and no result window opens.
            Assert.Equal(new[] { "Such data does not exist." }, oSaid);
        }

        [Fact]
        public void Open_of_an_additional_count_report_shows_the_counts_per_stage_of_each_project()
        {
            AddAdditionalReport("Counts", 1);
            // There is one row per project. The first three counts after each project number
            // follow its task's start dates: task 111 has only a planned start (1|0|0), while task
            // 211 has planned, forecast and actual starts (1|1|1).
            Assert.Equal("Counts: 1|P-1|1|0|0|||1|||1|1|0|0|2|P-2|1|1|1|||0|||0|0|0|0", ShowReport("Counts"));
        }

        [Fact]
        public void Open_of_an_additional_date_report_lists_the_tasks_with_their_stage_and_transmittal_dates()
        {
            AddAdditionalReport("Dates", 0);
            string sResult = ShowReport("Dates");
            // Task 111's row carries TR-8, the later of its document's transmittals, plus approval
            // code A, client ref C-5, its planned start, and the IFR dates 1, 1 and 3 Feb from its
            // rule row.
            Assert.StartsWith("Dates: 111|T-1||D-111|||TR-8|A|C-5|01/05/2026 00:00:00||||02/01/2026 00:00:00|02/01/2026 00:00:00|02/03/2026 00:00:00|", sResult);
            Assert.Contains("|211|T-2|", sResult);
        }

        [Fact]
        public void Open_of_an_additional_date_report_on_the_forecast_final_issue_lists_the_tasks_issued_after_the_report_date()
        {
            AddAdditionalReport("Dates", 0);
            // The rule becomes IFC/IFU on both the order rule and the task rule, and its actual
            // date moves to 30 Dec. Three criteria then pick planned final issue, forecast, and a
            // report date of 30 Jun.
            db.Execute("UPDATE ORDER_RULE SET RULE_DESCRIPTION = N'IFC/IFU'", "UPDATE WBS_TASK_RULES SET RULE_DESCRIPTION = N'IFC/IFU', ACT_FINISH_DATE = '2026-12-30'",
                       "INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE, FIELD_ID) VALUES (1, 133, N'PLANNED FINAL ISSUE', N'x', 4, 0), (1, 134, N'FORECAST', N'x', 4, 0), (1, 15, N'2026-06-30', N'x', 4, 0)");
            // T-1 issues after the report date; T-2 has no forecast
            string sResult = ShowReport("Dates");
            Assert.StartsWith("Dates: 111|T-1|", sResult);
            Assert.DoesNotContain("|T-2|", sResult);
        }

        /// <summary>
        /// An additional report of the projects P-1 and P-2 of type Count (1) or Date (0), the task and document levels, and on each
        /// project a task with the stage IFR of its rule of credit (project 1: planned 2026-02-01, done 2026-02-03; the task's document went
        /// out in transmittals 7 and 8 (TR-8 the latest)).
        /// </summary>
        private void AddAdditionalReport(string sName, int iType)
        {
            AddProjects();
            // Criterion 43 carries iType. The two LEVEL_MASTER rows name the document level
            // DOC_TYPE_CODE and the task level TASK_CODE.
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (1, N'" + sName + "', 1, N'bob', 4, 0)",
                       "INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, REPORT_TYPE, FIELD_ID) VALUES (1, 1, N'1,2', N'P-1,P-2', 4, 10), (1, 43, N'" + iType + "', N'x', 4, 4)",
                       "INSERT INTO LEVEL_MASTER (LEVEL_NUMBER, OBJECT, LEVEL_FIELD_NAME, LEVEL_NAME) VALUES (1, 0, N'DOC_TYPE_CODE', N'Type'), (1, 1, N'TASK_CODE', N'Code')",
                       "INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (10, 1), (20, 2)",
                       "INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID, TASK_CODE, WF_TEAM_ID, DOC_NO, PLAN_START_DATE, PLAN_FINISH_DATE) VALUES (111, 10, N'T-1', 1, N'D-111', '2026-01-05', '2026-02-01')",
                       "INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID, TASK_CODE, WF_TEAM_ID, PLAN_START_DATE, FORECAST_START_DATE, ACT_START_DATE) VALUES (211, 20, N'T-2', 1, '2026-01-05', '2026-01-06', '2026-01-07')",
                       "INSERT INTO WF_TEAM_STAGE_DET (STAGE_ID, WF_TEAM_ID, STAGE_NAME, STAGE_TYPE) VALUES (1, 1, N'REVIEW', 1)",
                       "INSERT INTO ORDER_RULE_SET_MSTR (RULE_SET_ID, ORDER_ID) VALUES (4, 1), (5, 2)",
                       "INSERT INTO ORDER_RULE (RULE_ID, RULE_SET_ID, RULE_DESCRIPTION, SL_NO, COMPLETION_PERCENTAGE_RULE) VALUES (41, 4, N'IFR', 1, 50), (51, 5, N'IFR', 1, 50)",
                       "INSERT INTO ORDER_RULE_DTLS (RULE_ID, ATTRIBUTE_ID, ATTRIBUTE_VALUE) VALUES (41, 2, N'REVIEW'), (51, 2, N'REVIEW')",
                       "INSERT INTO WBS_TASK_RULE_SET (TASK_ID, RULE_SET_ID) VALUES (111, 4), (211, 5)",
                       "INSERT INTO WBS_TASK_RULES (TASK_ID, TASK_REV_NO, SL_NO, RULE_DESCRIPTION, FORECAST_FINISH_DATE, ACT_FINISH_DATE) VALUES (111, 0, 1, N'IFR', '2026-02-01', '2026-02-03')",
                       "INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, APP_STAT_CODE, CLIENT_REF) VALUES (5, N'D-111', N'A', N'C-5')",
                       "INSERT INTO TRANSMITTAL_MST (TRANS_ID, TRANS_REF_NO, RELEASED_ON) VALUES (7, N'TR-7', '2026-01-10'), (8, N'TR-8', '2026-02-10')",
                       "INSERT INTO TRANS_DOC_DET (TRANS_ID, IDOC_ID) VALUES (7, 5), (8, 5)");
        }

        /// <summary>Two projects of client C1 (P-1 "First", P-2 "Second"), and ann's rights to run and view reports.</summary>
        private void AddProjects()
        {
            // Both of ann's rights rows use object id -1. Both projects share client C1, status 0
            // and GENO_KEY 5.
            db.Execute("INSERT INTO SM_OBJECT_RIGHTS (OBJECT_TYPE, OBJECT_ID, ACCESS_TYPE, LOGIN_NAME) VALUES (16, -1, 2, N'ann')",
                       "INSERT INTO SM_OBJECT_RIGHTS (OBJECT_TYPE, OBJECT_ID, ACCESS_TYPE, LOGIN_NAME) VALUES (18, -1, 1, N'ann')",
                       "INSERT INTO CUSTOMER_MSTR (CUSTOMER_CODE, NAME) VALUES (N'C1', N'Client one')",
                       "INSERT INTO ORDER_MASTER (ORDER_ID, ORDER_NO, ORDER_DESCRIPTION, CUSTOMER, ORDER_STATUS, START_DATE, END_DATE, GENO_KEY) VALUES (1, N'P-1', N'First', N'C1', 0, '2026-01-05', '2026-12-20', 5)",
                       "INSERT INTO ORDER_MASTER (ORDER_ID, ORDER_NO, ORDER_DESCRIPTION, CUSTOMER, ORDER_STATUS, START_DATE, END_DATE, GENO_KEY) VALUES (2, N'P-2', N'Second', N'C1', 0, '2026-02-05', '2026-11-20', 5)");
        }

        /// <summary>Opens the report from the main window and presses Show Report: the result window's title and cells, or null; message texts go to oSaid.</summary>
        private string ShowReport(string sViewName, System.Collections.Generic.List<string> oSaid = null)
        {
            string sResult = null;
            FormDriver oDriver = OpenFromMainWindow(sViewName, f =>
            {
                // The criteria form is answered with None, leaving it open, while a click on Show
                // Report is queued with BeginInvoke so it runs on the form's thread once the form
                // is showing.
                if (f is frmSelectedReportCriteria)
                {
                    f.BeginInvoke((MethodInvoker)(() => FormDriver.Call(f, "btnShowReport_Click", null, EventArgs.Empty)));
                    return DialogResult.None;
                }
                // The result window's title and cells make the return value; every window is then
                // cancelled.
                if (f is frmSearchresults) sResult = f.Text + ": " + CellTexts(f);
                // A window with a private msgbox_text field is taken as a message box, and its
                // text goes to oSaid when the caller passed one.
                System.Reflection.FieldInfo oText = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (oText != null && oSaid != null) oSaid.Add((string)oText.GetValue(f));
                return DialogResult.Cancel;
            });
            // The test needs either a result window or a message list; on failure it shows every
            // window the driver saw.
            Assert.True(sResult != null || oSaid != null, string.Join(" / ", oDriver.Seen));
            return sResult;
        }

        /// <summary>A public native project report (REPORT_ORGIN 0) with one project criterion (RPT_PARM_DEF 10), saved or variable.</summary>
        private void AddNativeReport(int iViewId, string sName, int iIsVariable)
        {
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (" + iViewId + ", N'" + sName + "', 1, N'bob', 0, 0)",
                       "INSERT INTO REPORT_PARAMETERS (VIEW_ID, PARM_ID, SELECTED_ID, SELECTED_VALUE, IS_VARIABLE, IS_SINGLE, IS_SELECT_ALL, REPORT_TYPE, FIELD_ID) VALUES (" + iViewId + ", 1, N'1', N'P-1', " + iIsVariable + ", 0, 0, 0, 10)");
        }

        /// <summary>Selects the report in the main window's list and opens it as the Open command does.</summary>
        private FormDriver OpenFromMainWindow(string sViewName, Func<Form, DialogResult> oAnswer)
        {
            // The login is set before the main window is built, so the report list is ann's.
            db.Tools.LoginName = "ann";
            Shared.Tools oTools = db.Tools;
            return FormDriver.Run(d =>
            {
                frmReportMainUI oMain = new frmReportMainUI(ref oTools);
                oMain.Show();
                FormDriver.Pump();
                // Single fails when the name is missing from the list or appears twice.
                FormDriver.Find<ListView>(oMain, "lvReports").Items.Cast<ListViewItem>().Single(i => i.Text == sViewName).Selected = true;
                // tsmOpen_Click acts on the item just selected.
                FormDriver.Call(oMain, "tsmOpen_Click", null, EventArgs.Empty);
            }, oAnswer);
        }

        /// <summary>Runs the job, answering every window with Cancel: the cells of the result window (frmSearchresults) that it shows.</summary>
        private static string SearchResults(Action<FormDriver> oJob)
        {
            string sResult = null;
            // Unlike ShowReport, the result is the cells alone, without the window title.
            FormDriver oDriver = FormDriver.Run(oJob, f => { if (f is frmSearchresults) sResult = CellTexts(f); return DialogResult.Cancel; });
            Assert.True(sResult != null, string.Join(" / ", oDriver.Seen));
            return sResult;
        }

        /// <summary>The texts the window's grids and tree lists show, cell by cell, "|"-separated.</summary>
        private static string CellTexts(Form oForm)
        {
            // Every DataGridView at any depth is read, including one hosted by a tree list. Hidden
            // cells are skipped, and FormattedValue gives the text as displayed, e.g. dates in the
            // '05 Jan 2026 00:00:00' form.
            return string.Join("|", AllControls(oForm).OfType<DataGridView>()
                .SelectMany(g => g.Rows.Cast<DataGridViewRow>())
                .SelectMany(r => r.Cells.Cast<DataGridViewCell>().Where(c => c.Visible).Select(c => Convert.ToString(c.FormattedValue))));
        }

        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control oParent)
        {
            // Traversal is depth first with a parent before its children, so grids come out in
            // control order.
            foreach (Control oChild in oParent.Controls)
            {
                yield return oChild;
                foreach (Control oInner in AllControls(oChild)) yield return oInner;
            }
        }

        /// <summary>Clicks the check cell of the row that shows the code, as the user's mouse would.</summary>
        private static void ClickCheckCell(frmARC oPicker, string sCode)
        {
            DevExpress.XtraTreeList.TreeList xtlARC = FormDriver.Find<DevExpress.XtraTreeList.TreeList>(oPicker, "xtlARC");
            // The tree list holds exactly one DataGridView. The row is the one with the code in
            // any cell, and Single fails if no row or several rows have it.
            DataGridView oGrid = xtlARC.Controls.OfType<DataGridView>().Single();
            int iCheck = oGrid.Columns.Cast<DataGridViewColumn>().Single(c => c is DataGridViewCheckBoxColumn).Index;
            int iRow = Enumerable.Range(0, oGrid.RowCount)
                .Single(r => oGrid.Columns.Cast<DataGridViewColumn>().Any(c => Equals(oGrid.Rows[r].Cells[c.Index].Value, sCode)));
            Rectangle oCell = oGrid.GetCellDisplayRectangle(iCheck, iRow, false);
            // The mouse points at the centre of the check cell's displayed rectangle, and down, up
            // and click are raised in the order a real click raises them.
            MouseEventArgs oMouse = new MouseEventArgs(MouseButtons.Left, 1, oCell.X + oCell.Width / 2, oCell.Y + oCell.Height / 2, 0);
            FormDriver.Call(oGrid, "OnMouseDown", oMouse);
            FormDriver.Call(oGrid, "OnMouseUp", oMouse);
            FormDriver.Call(oGrid, "OnMouseClick", oMouse);
            // A short pump follows, so the grid handles the click before the next step.
            FormDriver.Pump(100);
        }

        [Fact]
        public void The_approval_status_picker_hands_back_a_double_clicked_code_quoted()
        {
            db.Execute("INSERT INTO APPROV_STAT_MSTR (APP_STAT_CODE, DESCRIPTION) VALUES (N'A1', N'Approved'), (N'R2', N'Rejected')");
            Shared.Tools oTools = db.Tools;
            string sCode = null;
            FormDriver.Run(d =>
            {
                string sCodes = string.Empty, sDes = string.Empty;
                frmASC oPicker = new frmASC(ref oTools, ref sCodes, ref sDes, true);
                oPicker.Show();
                FormDriver.Pump();
                DevExpress.XtraTreeList.TreeList xtlASC = FormDriver.Find<DevExpress.XtraTreeList.TreeList>(oPicker, "xtlASC");
                // R2 is chosen by focus; the double-click hands it back single-quoted, in the same
                // form frmARC gives its codes.
                xtlASC.FocusedNode = xtlASC.FindNodeByFieldValue("APP_STAT_CODE", "R2");
                FormDriver.Call(oPicker, "xtlASC_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                sCode = oPicker.sASCCode;
            });
            Assert.Equal("'R2'", sCode);
        }

        [Fact]
        public void The_correspondence_report_shows_the_letters_of_documents_without_custom_attributes()
        {
            // Letter L-7 has genealogy 1, a DP_LEVEL_DOC row and a link to project 1, but its
            // document has no custom attribute rows at all.
            db.Execute("INSERT INTO LEVEL_MASTER (LEVEL_NUMBER, OBJECT, LEVEL_FIELD_NAME, LEVEL_NAME) VALUES (1, 0, N'CLIENT_DOC_NO', N'Client no')",
                       "INSERT INTO GENEALOGY (GENO_KEY, LEVEL_CODE, LEVEL_NUMBER, OBJECT, GENEALOGY_STRING) VALUES (1, N'F1', 0, 0, N'>F1')",
                       "INSERT INTO DP_LEVEL_DOC (GENO_CORRES, GENO_KEY) VALUES (1, 1)",
                       "INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'ann', N'Ann')",
                       "INSERT INTO DOC_INFO (IDOC_ID, GENO_KEY, DOC_NO, DOC_DESCRIPTION) VALUES (7, 1, N'L-7', N'Letter')",
                       "INSERT INTO DOC_CORRESPONDENCE (CORR_ID, IDOC_ID, MAIL_DIRECTION, MAIL_SUBJECT) VALUES (70, 7, 1, N'Drawings')",
                       "INSERT INTO DOC_CORRESPONDENCE_DET (CORR_ID, OBJECT_ID, OBJECT_TYPE) VALUES (70, 1, 5)");
            Shared.Tools oTools = db.Tools;
            string sResult = SearchResults(d =>
            {
                frmCorrespondanceReport oForm = new frmCorrespondanceReport(ref oTools);
                oForm.Show();
                FormDriver.Pump();
                FormDriver.Call(oForm, "tsbShowReport_Click", null, EventArgs.Empty);
            });
            Assert.Contains("|L-7|", sResult);
        }

        [Fact]
        public void The_resources_report_lists_each_users_groups_and_projects()
        {
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'ann', N'Ann Lee'), (N'bob', N'Bob Ray')",
                       "INSERT INTO USER_GROUP_MSTR (GROUP_CODE, GROUP_DESC) VALUES (N'G1', N'Engineers')",
                       "INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (N'G1', N'ann'), (N'G1', N'bob')",
                       "INSERT INTO ORDER_MASTER (ORDER_ID, ORDER_NO, ORDER_DESCRIPTION) VALUES (1, N'P-1', N'First')",
                       "INSERT INTO ORDER_RESOURCES (LOGIN_NAME, ORDER_ID) VALUES (N'ann', 1), (N'bob', 1)");
            Shared.Tools oTools = db.Tools;
            string sResult = SearchResults(d =>
            {
                frmListResourcesAssignedProjects oForm = new frmListResourcesAssignedProjects(ref oTools);
                oForm.Show();
                FormDriver.Pump();
                // Every user node is checked through its ICHK value before Show Report.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode in FormDriver.Find<DevExpress.XtraTreeList.TreeList>(oForm, "xtlUserList").Nodes)
                    oNode["ICHK"] = 1;
                FormDriver.Call(oForm, "tslShowReport_Click", null, EventArgs.Empty);
            });
            // Each user's row carries name, login, group code and description, then project 1 with
            // its number and description.
            Assert.StartsWith("Ann Lee|ann|||||G1|Engineers|1|P-1|||Engineers|First|", sResult);
            Assert.EndsWith("|Bob Ray|bob|||||G1|Engineers|1|P-1|||Engineers|First|", sResult);
        }

        [Fact]
        public void The_operation_picker_neither_shows_nor_selects_the_operations_it_leaves_out()
        {
            System.Data.DataSet oDsOperations = new System.Data.DataSet();
            // The operations come in as a caller-built DataSet with SELECTED, DESCRIPTION and
            // OBJECT_TYPE columns: three rows of object type 5, none selected.
            oDsOperations.Tables.Add().Columns.AddRange(new[] { new System.Data.DataColumn("SELECTED", typeof(int)), new System.Data.DataColumn("DESCRIPTION"), new System.Data.DataColumn("OBJECT_TYPE", typeof(int)) });
            oDsOperations.Tables[0].Rows.Add(0, "View", 5);
            oDsOperations.Tables[0].Rows.Add(0, "Manage Line Items", 5);
            oDsOperations.Tables[0].Rows.Add(0, "Genealogy Default Properties", 5);
            Shared.Tools oTools = db.Tools;
            string[] sShown = null;
            FormDriver.Run(d =>
            {
                frmOperation oPicker = new frmOperation(ref oTools, oDsOperations, 5) { bIsDocument = false };
                oPicker.Show();
                FormDriver.Pump();
                FormDriver.Find<CheckBox>(oPicker, "chkSelect").Checked = true;
                sShown = ((System.Data.DataView)FormDriver.Find<DevExpress.XtraGrid.GridControl>(oPicker, "grdOperation").DataSource).Cast<System.Data.DataRowView>().Select(r => r["DESCRIPTION"].ToString()).ToArray();
            });
            // Only View is shown, and checking chkSelect sets SELECTED to 1 on View alone, in the
            // caller's own DataSet, so the two hidden rows stay 0.
            Assert.Equal(new[] { "View" }, sShown);
            Assert.Equal(new[] { 1, 0, 0 }, oDsOperations.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => (int)r["SELECTED"]));
        }

        [Fact]
        public void The_origin_picker_hands_back_every_checked_code_also_one_inside_another()
        {
            // Code A is contained in code A1, so each checked code must come back whole, in list
            // order.
            db.Execute("INSERT INTO DISCIPLINE_MSTR (DISPLN_CODE, DISPLN_NAME) VALUES (N'A1', N'Civil'), (N'A', N'Architecture')");
            Shared.Tools oTools = db.Tools;
            string sCodes = null, sNames = null;
            FormDriver.Run(d =>
            {
                string sChosen = string.Empty;
                frmOriginList oPicker = new frmOriginList(ref oTools, "I", ref sChosen, false);
                oPicker.Show();
                FormDriver.Pump();
                // Every row of the grid's DataView is checked through ICHK before OK.
                foreach (System.Data.DataRowView oRow in (System.Data.DataView)FormDriver.Find<DevExpress.XtraGrid.GridControl>(oPicker, "gcOrigin").DataSource)
                    oRow["ICHK"] = 1;
                FormDriver.Call(oPicker, "btnOK_Click", null, EventArgs.Empty);
                sCodes = oPicker.sOriginCode;
                sNames = oPicker.sOriginNames;
            });
            Assert.Equal("A1,A", sCodes);
            // The names follow the codes: Civil for A1, Architecture for A.
            Assert.Equal("Civil,Architecture", sNames);
        }

        [Fact]
        public void The_overdue_documents_report_counts_the_days_past_the_forecast_start()
        {
            AddAdditionalReport("Dates", 0);
            // The order rule gets the stage name REVIEW, which is WF team 1's stage in
            // AddAdditionalReport.
            db.Execute("UPDATE ORDER_RULE SET STAGE_NAME = N'REVIEW'");
            Shared.Tools oTools = db.Tools;
            string sResult = SearchResults(d =>
            {
                frmOverDueDocDetails oForm = new frmOverDueDocDetails(ref oTools);
                oForm.Show();
                FormDriver.Pump();
                TextBox txtProject = FormDriver.Find<TextBox>(oForm, "txtProject");
                txtProject.Text = "P-2";
                // Both the project number shown and the project id 2 are set, with the id in Tag.
                txtProject.Tag = "2";
                // From the 6 Jan forecast start to the 16 Jan report date is the 10 days the
                // expected row gives.
                FormDriver.Find<DateTimePicker>(oForm, "dtpReportOn").Value = new DateTime(2026, 1, 16);
                FormDriver.Call(oForm, "tslShow_Click", null, EventArgs.Empty);
            });
            // Forecast start 6 Jan, started 7 Jan: none late; no document created: 10 days late; no forecast finish: none late.
            Assert.Contains("|01/06/2026 00:00:00|01/07/2026 00:00:00|0||10|||0|", sResult);
        }

        [Fact]
        public void The_open_view_list_shows_each_view_once_and_of_the_private_views_only_the_users_own()
        {
            // View 1 is public with template Layout; views 2 and 3 are private, owned by ann and
            // by bob. All three have VIEW_OBJECTS 8, the value passed to the form.
            db.Execute("INSERT INTO REPORT_TEMPLATE_MASTER (TEMPLATE_ID, TEMPLATE_NAME) VALUES (1, N'Layout')",
                       "INSERT INTO CUSTOM_REPORT_VIEWS (CRITERIA_XML_ID, LOGIN_NAME, TEMPLATE_ID, TYPE, VIEW_ID, VIEW_NAME, VIEW_OBJECTS) VALUES " +
                       "(5, N'bob', 1, 0, 1, N'Status', 8), (6, N'ann', 0, 1, 2, N'Mine', 8), (7, N'bob', 0, 1, 3, N'Bobs', 8)");
            db.Tools.LoginName = "ann";
            Shared.Tools oTools = db.Tools;
            string sPublic = null, sPrivate = null;
            FormDriver oDriver = FormDriver.Run(d =>
            {
                System.Data.DataSet oDsView = new System.Data.DataSet();
                int iMapping = 0;
                frmSaveTemplateView oForm = new frmSaveTemplateView("Open", ref oTools, string.Empty, ref oDsView, ref iMapping, 8);
                oForm.Show();
                FormDriver.Pump();
                Func<string, string> oNames = sTree => string.Join(",", FormDriver.Find<DevExpress.XtraTreeList.TreeList>(oForm, sTree).Nodes
                    .Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n["VIEW_NAME"] + " " + n["TEMPLATE_NAME"]));
                sPublic = oNames("xtlPublicView");
                // FillViews with 1 loads the private tree, which shows only ann's Mine. Its
                // TEMPLATE_ID 0 has no template row, leaving the name blank after the space.
                FormDriver.Call(oForm, "FillViews", 1);
                sPrivate = oNames("xtlPrivate");
            });
            Assert.Empty(oDriver.Seen);
            Assert.Equal("Status Layout", sPublic);
            Assert.Equal("Mine ", sPrivate);
        }

        [Fact]
        public void A_saved_expediting_view_keeps_the_ageing_to_date_the_user_set()
        {
            Shared.Tools oTools = db.Tools;
            System.Data.DataSet oDsSaved = new System.Data.DataSet();
            FormDriver.Run(d =>
            {
                frmExpiditingNewRpt oForm = new frmExpiditingNewRpt(ref oTools);
                oForm.Show();
                FormDriver.Pump();
                // Ageing From is unchecked, and Ageing To is set to 10 Mar and checked, with a
                // received-to date beside it.
                FormDriver.Find<DateTimePicker>(oForm, "dtpAgeingFrom").Checked = false;
                FormDriver.Find<DateTimePicker>(oForm, "dtpAgeingToDate").Value = new DateTime(2026, 3, 10);
                FormDriver.Find<DateTimePicker>(oForm, "dtpAgeingToDate").Checked = true;
                FormDriver.Find<DateTimePicker>(oForm, "dtpReceivedTo").Value = new DateTime(2026, 1, 5);
                FormDriver.Call(oForm, "tsbViews_Click", null, EventArgs.Empty);
                // The Views button writes the current view to Cache\CurrentTemplateView.xml under
                // the test's app-data folder, which is read back here.
                oDsSaved.ReadXml(oTools.LocalUserAppDataPath + "\\Cache\\CurrentTemplateView.xml");
            });
            // AgeingTo "1" records that the box was checked, and the date is kept as text in
            // dd/MMM/yyyy form.
            Assert.Equal("1", oDsSaved.Tables["Extra"].Rows[0]["AgeingTo"]);
            Assert.Equal("10/Mar/2026", oDsSaved.Tables["Extra"].Rows[0]["AgeingTo_Value"]);
        }

        [Fact]
        public void The_task_picker_keeps_the_tasks_checked_before_a_filter()
        {
            AddProjects();
            db.Execute("INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (1, 1)",
                       "INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID, TASK_NAME, STATUS) VALUES (11, 1, N'Alpha', 1), (12, 1, N'Beta', 1)");
            Shared.Tools oTools = db.Tools;
            string sTaskIDs = null;
            FormDriver.Run(d =>
            {
                string sProject = "1";
                frmTaskName oPicker = new frmTaskName(ref oTools, ref sProject, string.Empty, 5, false);
                oPicker.Show();
                FormDriver.Pump();
                ((System.Data.DataView)FormDriver.Find<DevExpress.XtraGrid.GridControl>(oPicker, "gcTaskName").DataSource)[0]["ICHK"] = 1;
                // Row 0, Alpha (task 11), is checked. The filter 'B' hides it and clearing the
                // filter shows it again, and OK must still hand back 11.
                FormDriver.Find<TextBox>(oPicker, "txtTskName").Text = "B";
                FormDriver.Find<TextBox>(oPicker, "txtTskName").Text = string.Empty;
                FormDriver.Call(oPicker, "btnOK_Click", null, EventArgs.Empty);
                sTaskIDs = oPicker.sTaskID;
            });
            Assert.Equal("11", sTaskIDs);
        }

        [Fact]
        public void The_vendor_document_status_report_lists_the_vendors_documents_with_their_schedule()
        {
            AddProjects();
            // Vendor V1 is on system S1 (ORD_SYS_ID 3) of project 1, and task 11 of that system
            // links document V-101.
            db.Execute("INSERT INTO VENDOR_HDR_MST (VENDOR_CODE, VENDOR_NAME) VALUES (N'V1', N'Vend')", "INSERT INTO PART_GROUP_MSTR (GROUP_ID, GROUP_CODE, GROUP_DESC) VALUES (1, N'S1', N'Pumps')",
                       "INSERT INTO ORDER_SYSTEM (ORD_SYS_ID, ORDER_ID, SYSTEM_CODE) VALUES (3, 1, N'S1')", "INSERT INTO ORDER_SYSTEM_VENDORS (ORDER_ID, ORD_SYS_ID, VENDOR_CODE) VALUES (1, 3, N'V1')",
                       "INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (1, 1)", "INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID, STATUS, SYSTEM_ID, FORECAST_START_DATE) VALUES (11, 1, 1, 3, '2026-03-02')",
                       "INSERT INTO WBS_OBJECTS (TASK_ID, OBJECT_ID, OBJECT_TYPE, LINK_TYPE) VALUES (11, 101, 0, 0)", "INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, INT_REV_NO, STATUS) VALUES (101, N'V-101', 0, 1)");
            Shared.Tools oTools = db.Tools;
            string sResult = SearchResults(d =>
            {
                frmVendorDocStatus oForm = new frmVendorDocStatus(ref oTools);
                oForm.Show();
                FormDriver.Pump();
                FormDriver.Find<TextBox>(oForm, "txtProject").Text = "P-1";
                FormDriver.Find<TextBox>(oForm, "txtProject").Tag = "1";
                // SelectVendors fills the vendor tree for the project set in txtProject, and the
                // tree's first row is then checked.
                FormDriver.Call(oForm, "SelectVendors");
                ((System.Data.DataView)FormDriver.Find<DevExpress.XtraTreeList.TreeList>(oForm, "xtlVendor").DataSource)[0]["ICHK"] = 1;
                FormDriver.Call(oForm, "tsbShowReport_Click", null, EventArgs.Empty);
            });
            Assert.Contains("|V-101|", sResult);
        }

        [Fact]
        public void Resending_a_mail_twice_sends_the_edited_subject_with_one_footer_each_time()
        {
            db.Tools.LoginName = "ann";
            db.Execute("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (N'bob', N'Bob')",
                       "INSERT INTO MAIL_BOX (MAIL_ID, MAIL_FROM, SUBJECT, MESSAGE, PRIORITY) VALUES (1, N'ann', N'Old', N'Hello', 0)",
                       "INSERT INTO MAIL_TO_USERS (MAIL_ID, MAIL_TO) VALUES (1, N'bob')");
            Shared.Tools oTools = db.Tools;
            FormDriver.Run(d =>
            {
                int iMailId = 1;
                // Mail 1, from ann to bob, is opened, given a new subject, and sent twice from the
                // same window.
                frmMailDetails oMail = new frmMailDetails(ref oTools, ref iMailId, "Mail");
                oMail.Show();
                FormDriver.Pump();
                FormDriver.Find<TextBox>(oMail, "txtToUsers").Text = "bob";
                FormDriver.Find<TextBox>(oMail, "txtSub").Text = "New";
                FormDriver.Call(oMail, "btnSend_Click", null, EventArgs.Empty);
                FormDriver.Call(oMail, "btnSend_Click", null, EventArgs.Empty);
            });
            // MAIL_ID > 1 leaves out the seeded mail. Each of the two sent copies must carry the
            // new subject and the footer text exactly once.
            System.Data.DataTable oSent = db.Query("SELECT SUBJECT, MESSAGE FROM MAIL_BOX WHERE MAIL_ID > 1");
            Assert.Equal(2, oSent.Rows.Count);
            foreach (System.Data.DataRow oRow in oSent.Rows)
            {
                Assert.Equal("New", oRow[0]);
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(oRow[1].ToString(), "This notification is sent by"));
            }
        }
    }
}

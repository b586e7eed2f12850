/*
 * Runs each stored procedure through db.Tools.GetData with db.Tools.Native and the call text the
 * program sends, then checks the tables that come back or the WBS_DETAILS rows the procedure
 * leaves. SeedProject and SeedRules build a small scene: two projects, a task with a document sent
 * in two transmittals, and a rule set with an IFR history over two revisions. Tests extend that
 * scene with AddTask. Where one GetData carries the same call twice, the second run meets what the
 * first left behind and must still give the expected result.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Reports.Tests
{
    /// <summary>The stored procedures of db/procedures, each called as its first-commit caller calls it, on rows the test makes.</summary>
    public class ProcedureTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test seeds a database of its own,
        /// which Dispose releases.
        /// </summary>
        private readonly TestDatabase db = new TestDatabase();
        public void Dispose() { db.Dispose(); }

        /// <summary>Runs the caller's statements through Tools.GetData, which must return 1.</summary>
        private void GetData(ref DataSet oDs, params string[] sSql)
        {
            string sErr = string.Empty;
            // sErr is the assert message, so a failing call reports the database's own error text.
            Assert.True(db.Tools.GetData(db.Tools.Native, sSql, ref oDs, ref sErr) == 1, sErr);
        }

        private void AddTask(int iTaskId, int iWbsId, string sMore = "", string sValues = "")
        {
            // sMore and sValues are spliced in as given. sMore must start with ", " and name the
            // columns whose values sValues supplies in the same order, e.g. ", DOC_NO" with ",
            // N'D-111'".
            db.Execute("INSERT INTO WBS_DETAILS (TASK_ID, WBS_ID" + sMore + ") VALUES (" + iTaskId + ", " + iWbsId + sValues + ")");
        }

        /// <summary>Project 1 (WBS 10) with task 111 (planned 2026-01-05 to 2026-01-20) on document D-111 sent in transmittals 7 (2026-01-10) and 8 (2026-02-10);
        /// project 2 (WBS 20) with task 211.</summary>
        private void SeedProject()
        {
            // Document 5 goes out in both transmittals, so anything picking its latest transmittal
            // must pick TR-8 by RELEASED_ON.
            db.Execute("INSERT INTO ORDER_MASTER (ORDER_ID, ORDER_NO) VALUES (1, N'P-1')",
                       "INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (10, 1)",
                       "INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (20, 2)",
                       "INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, APP_STAT_CODE, CLIENT_REF) VALUES (5, N'D-111', N'A', N'C-5')",
                       "INSERT INTO TRANSMITTAL_MST (TRANS_ID, TRANS_REF_NO, RELEASED_ON) VALUES (7, N'TR-7', '2026-01-10'), (8, N'TR-8', '2026-02-10')",
                       "INSERT INTO TRANS_DOC_DET (TRANS_ID, IDOC_ID) VALUES (7, 5), (8, 5)");
            AddTask(111, 10, ", DOC_NO, PLAN_START_DATE, PLAN_FINISH_DATE", ", N'D-111', '2026-01-05', '2026-01-20'");
            AddTask(211, 20, ", PLAN_START_DATE", ", '2026-01-05'");
        }

        /// <summary>Rule set 4 of project 1 with the stages IFR (rule 41) and IFC (rule 42); task 111, now at revision 1, has the rule set
        /// and an IFR row of each revision: revision 1 planned 2026-02-01, done 2026-02-03; revision 0 done 2026-03-01.</summary>
        private void SeedRules()
        {
            // Setting task 111 to revision 1 makes the revision 1 IFR row (actual 3 Feb) the one
            // that counts. The revision 0 row, done 1 March, must be passed over.
            db.Execute("INSERT INTO ORDER_RULE_SET_MSTR (RULE_SET_ID, ORDER_ID) VALUES (4, 1)",
                       "INSERT INTO ORDER_RULE (RULE_ID, RULE_SET_ID, RULE_DESCRIPTION, SL_NO) VALUES (41, 4, N'IFR', 1), (42, 4, N'IFC', 2)",
                       "INSERT INTO ORDER_RULE_DTLS (RULE_ID, ATTRIBUTE_ID, ATTRIBUTE_VALUE) VALUES (41, 2, N'REVIEW'), (42, 2, N'APPROVAL')",
                       "INSERT INTO WBS_TASK_RULE_SET (TASK_ID, RULE_SET_ID) VALUES (111, 4)",
                       "UPDATE WBS_DETAILS SET TASK_REVNO = 1 WHERE TASK_ID = 111",
                       "INSERT INTO WBS_TASK_RULES (TASK_ID, TASK_REV_NO, SL_NO, RULE_DESCRIPTION, FORECAST_FINISH_DATE, ACT_FINISH_DATE) VALUES " +
                       "(111, 1, 1, N'IFR', '2026-02-01', '2026-02-03'), (111, 0, 1, N'IFR', '2026-02-01', '2026-03-01')");
        }

        [Fact]
        public void SP_REPORT_RULESET_fills_TEMPRULE_with_a_date_column_per_rule_stage_for_each_task_of_the_listed_WBSs_and_can_run_again()
        {
            SeedProject();
            SeedRules();
            // Task 300 lies in WBS 30, outside the list, so its joined TASK_ID1 stays empty.
            AddTask(300, 30);
            // One statement both fills ##TEMPRULE and reads it back, left-joining every
            // WBS_DETAILS row on TASK_ID1.
            string sCall = "*,EXEC SP_REPORT_RULESET  N'10,20';SELECT * FROM(SELECT TASK_ID FROM WBS_DETAILS) AS TEMP LEFT OUTER JOIN ##TEMPRULE ON TEMP.TASK_ID=##TEMPRULE.TASK_ID1";
            DataSet oDs = null;
            // The call is passed twice. Each gives one table, so Tables[1] is the read-back of the
            // second run, made after ##TEMPRULE had already been built once.
            GetData(ref oDs, sCall, sCall);
            Assert.Equal(2, oDs.Tables.Count);
            // Sorted by TASK_ID, the rows are 111, 211 and 300. The third has no joined row and
            // gives an empty TASK_ID1.
            DataRow[] oRows = oDs.Tables[1].Select("", "TASK_ID");
            Assert.Equal(new[] { "111", "211", "" }, oRows.Select(r => r["TASK_ID1"].ToString()));
            // Task 111's IFR columns come from its revision 1 row: planned and forecast 1 Feb,
            // actual 3 Feb rather than the revision 0 actual of 1 March. Task 211 has no rule
            // rows, so its actual is null.
            Assert.Equal(new DateTime(2026, 2, 1), oRows[0]["IFR(PLANNED)"]);
            Assert.Equal(new DateTime(2026, 2, 1), oRows[0]["IFR(FORECAST)"]);
            Assert.Equal(new DateTime(2026, 2, 3), oRows[0]["IFR(ACTUAL)"]);
            Assert.Equal(DBNull.Value, oRows[1]["IFR(ACTUAL)"]);
        }

        [Fact]
        public void UPDATE_TASK_PERC_sets_the_planned_share_of_the_leaf_tasks_of_the_listed_WBSs()
        {
            string sPlan = ", PLANNED_PERCENT, PLAN_START_DATE, PLAN_FINISH_DATE";
            // Expected after the run: task 1 (WBS 10, plan wholly in 2020) gets 100, and task 2
            // (WBS 20, plan wholly in 2099) gets 0. Summary task 3 and task 4 of the unlisted WBS
            // 30 keep their 50.
            AddTask(1, 10, sPlan, ", 50, '2020-01-01', '2020-02-01'");
            AddTask(2, 20, sPlan, ", 50, '2099-01-01', '2099-02-01'");
            AddTask(3, 10, sPlan + ", IS_SUMMARY", ", 50, '2020-01-01', '2020-02-01', 1");
            AddTask(4, 30, sPlan, ", 50, '2020-01-01', '2020-02-01'");
            DataSet oDs = null;
            GetData(ref oDs, "*,EXEC UPDATE_TASK_PERC   N'10,20',0");
            // The procedure returns no result set; its effect is read back from WBS_DETAILS.
            Assert.Empty(oDs.Tables);
            DataTable t = db.Query("SELECT TASK_ID, PLANNED_PERCENT FROM WBS_DETAILS ORDER BY TASK_ID");
            Assert.Equal(new[] { 100m, 0m, 50m, 50m }, t.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["PLANNED_PERCENT"])));
        }

        [Fact]
        public void UPDATE_SUMMARY_TASK_STATUS_rolls_percent_and_status_up_the_summary_tree_and_can_run_again()
        {
            string sCols = ", PARENT_ID, IS_SUMMARY, STATUS, PERCENT_COMPLETED";
            // The tree is 1 ← 2 ← 3 ← leaves 4 (100%, status 4) and 5 (60%, status 3), with leaf 6
            // (0%, status 1) directly under 1. The expected percents fit a plain average of each
            // summary's direct children: 3 = (100+60)/2 = 80, 2 = 80 from its one child, 1 =
            // (80+0)/2 = 40. The expected statuses are 3, 3 and 2.
            AddTask(1, 10, sCols, ", NULL, 1, 0, 0");
            AddTask(2, 10, sCols, ", 1, 1, 0, 0");
            AddTask(3, 10, sCols, ", 2, 1, 0, 0");
            AddTask(4, 10, sCols, ", 3, 0, 4, 100");
            AddTask(5, 10, sCols, ", 3, 0, 3, 60");
            AddTask(6, 10, sCols, ", 1, 0, 1, 0");
            DataSet oDs = null;
            // The second run starts from the rolled-up values the first left and must land on the
            // same numbers.
            GetData(ref oDs, "*,EXEC UPDATE_SUMMARY_TASK_STATUS   N'10',0", "*,EXEC UPDATE_SUMMARY_TASK_STATUS   N'10',0");
            DataTable t = db.Query("SELECT PERCENT_COMPLETED, STATUS FROM WBS_DETAILS WHERE TASK_ID <= 3 ORDER BY TASK_ID");
            Assert.Equal(new[] { "40:2", "80:3", "80:3" }, t.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r[0]).ToString("0") + ":" + r[1]));
        }

        [Fact]
        public void DATE_REPORT_gives_a_row_per_task_of_the_projects_with_its_latest_transmittal_start_and_rule_stage_dates()
        {
            SeedProject();
            SeedRules();
            // Task 112 has no plan dates, rules or document, yet it still gets a row. Task 211 of
            // project 2 is not returned.
            AddTask(112, 10);
            DataSet oDs = null;
            GetData(ref oDs, "*,EXEC DATE_REPORT  N'PLANNED START',1,0,1, N'2026-12-18', N'', N'', N'', N'', N'1', N'PLANNED', N'', N'', N''");
            DataRow[] oRows = oDs.Tables[0].Select();
            Assert.Equal(new[] { 111, 112 }, oRows.Select(r => (int)r["TASK_IDW"]));
            // TR-8 is chosen over TR-7 as the later release of task 111's document.
            Assert.Equal("TR-8", oRows[0]["TRANS_REF_NO"]);
            // IFC is a stage of the rule set with no task rule row, so its column exists but holds
            // null.
            Assert.Equal(new DateTime(2026, 1, 5), oRows[0]["Start(PLANNED)"]);
            Assert.Equal(new DateTime(2026, 2, 3), oRows[0]["IFR(ACTUAL)"]);
            Assert.Equal(new DateTime(2026, 2, 1), oRows[0]["IFR(FORECAST)"]);
            Assert.Equal(DBNull.Value, oRows[0]["IFC(PLANNED)"]);
            Assert.Equal(DBNull.Value, oRows[1]["IFR(ACTUAL)"]);
        }

        [Fact]
        public void DATE_REPORT_EDDR_gives_a_row_per_rule_of_the_task_when_vertical_and_one_per_task_otherwise()
        {
            SeedProject();
            SeedRules();
            AddTask(112, 10);
            // sCall stops at a comma so the last argument can be appended: 1 for a row per rule, 0
            // for a row per task.
            string sCall = "*,EXEC DATE_REPORT_EDDR  N'PLANNED START',1,0,1, N'2026-12-18', N'', N'', N'', N'', N'1', N'', N'',";
            DataSet oDs = null;
            GetData(ref oDs, sCall + 1);
            // With 1, task 111 gets a row for each of rules 41 and 42, both carrying the task's
            // IFR actual of 3 Feb. Task 112, which has no rule set, still gets one row with an
            // empty rule.
            Assert.Equal(new[] { "111:41:2026-02-03", "111:42:2026-02-03", "112::" },
                         oDs.Tables[0].Rows.Cast<DataRow>().Select(r => r["TASK_IDW"] + ":" + r["RULE_ID"] + ":" + (r["IFR(ACTUAL)"] as DateTime?)?.ToString("yyyy-MM-dd")));
            // With 0, there is one row per task and the rule id stays empty.
            GetData(ref oDs, sCall + 0);
            Assert.Equal(new[] { "111:", "112:" }, oDs.Tables[0].Rows.Cast<DataRow>().Select(r => r["TASK_IDW"] + ":" + r["RULE_ID"]));
        }

        [Fact]
        public void WBS_COUNT_without_EXEC_counts_the_tasks_of_the_project_due_and_submitted_by_the_report_date()
        {
            SeedProject();
            // Task 112 has a start after the report date and a finish on it.
            AddTask(112, 10, ", PLAN_START_DATE, PLAN_FINISH_DATE", ", '2026-06-01', '2026-02-01'");
            DataSet oDs = null;
            // Against the report date of 1 Feb: plan starts of 5 Jan and 1 Jun give Start(Planned)
            // 1. Plan finishes of 20 Jan and 1 Feb both fall on or before it, giving Final
            // Submission(Planned) 2. Of the document's transmittals only TR-7 (10 Jan) is released
            // by then, matching First Submission(Actual) 1 and Second Submission(Actual) 0.
            // Project 2's task 211 is not counted.
            GetData(ref oDs, "*,WBS_COUNT  N'1','', N'2026-02-01', N'', N'', N'', N'', N'', N'', N'', N'',0,0");
            DataRow r = oDs.Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(1, r["Start(Planned)"]);
            Assert.Equal(1, r["First Submission(Actual)"]);
            Assert.Equal(0, r["Second Submission(Actual)"]);
            Assert.Equal(2, r["Final Submission(Planned)"]);
            Assert.Equal(DBNull.Value, r["First Submission(Planned)"]);
        }

        [Fact]
        public void SP_License_Usage_Report_gives_the_peak_of_open_sessions_per_day_of_the_range()
        {
            db.Execute("INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON, LOGOUT_ON) VALUES (N'a', '2026-11-30 23:00:00', '2026-11-30 23:30:00')",
                       "INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON, LOGOUT_ON) VALUES (N'a', '2026-12-01 09:00:00', '2026-12-01 12:00:00')",
                       "INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON, LOGOUT_ON) VALUES (N'b', '2026-12-01 10:00:00', '2026-12-01 12:00:00')",
                       "INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON) VALUES (N'c', '2026-12-01 11:30:00')",
                       "INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON, LOGOUT_ON) VALUES (N'a', '2026-12-02 08:00:00', '2026-12-02 09:00:00')",
                       "INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON, LOGOUT_ON) VALUES (N'a', '2026-12-05 08:00:00', '2026-12-05 09:00:00')");
            // the texts frmUsageReport.FillData makes from the two pickers (1 and 2 December)
            System.Globalization.CultureInfo oUs = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            DataSet oDs = null;
            // The range runs from the start of 1 December to 23:59 of 2 December, since 1439
            // minutes is one minute short of a day.
            GetData(ref oDs, string.Format("*,EXEC SP_License_Usage_Report '{0}','{1}'", new DateTime(2026, 12, 1).ToString("yyy-MM-dd 00:00:000 ", oUs),
                                           new DateTime(2026, 12, 2).AddMinutes(1439).ToString("yyy-MM-dd HH:mmm:ss", oUs)));
            // On 1 December, a (9:00–12:00), b (10:00–12:00) and c (from 11:30, no logout) are all
            // open at 11:30, giving a peak of 3. 2 December has one session. The 30 November and 5
            // December sessions fall outside the range, so no other day appears.
            Assert.Equal(new[] { "2026-12-01:3", "2026-12-02:1" },
                         oDs.Tables[0].Rows.Cast<DataRow>().Select(r => ((DateTime)r["LOG_DATE"]).ToString("yyyy-MM-dd") + ":" + r["PEAK_USAGE"]));
        }
    }
}

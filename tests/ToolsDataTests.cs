/*
 * Checks Shared.Tools' data members as the report program calls them: GetData, ExecuteSQL, the ID
 * counters, BulkCopy and the small text and value helpers, each against a fresh database. Tests
 * seed rows through AddReport or TestDatabase.Execute, then call the member directly with ref
 * output and error arguments. They check the return code, where 1 means success and -1 means
 * failure with the reason in sErr. Several tests make a call twice to show what changes between
 * runs, as with upserts, counters and replaced bulk rows.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Reports.Tests
{
    /// <summary>Shared.Tools' data members as the program calls them, against the SQL Server stand-in.</summary>
    public class ToolsDataTests : IDisposable
    {
        private readonly TestDatabase db = new TestDatabase();
        public void Dispose() { db.Dispose(); }

        /// <summary>
        /// Adds one REPORT_CONFIG_VIEW row built by string concatenation. The description is always
        /// 'about ' plus the name, which the main-window test reads back, and the origin is fixed
        /// at 0.
        /// </summary>
        private void AddReport(int iViewId, string sName, int iMode, string sCreatedBy, int iCategory = 1)
        {
            db.Execute("INSERT INTO REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, CREATED_BY, REPORT_CAT_ID, REPORT_ORGIN) VALUES (" +
                       iViewId + ", N'" + sName + "', N'about " + sName + "', " + iMode + ", N'" + sCreatedBy + "', " + iCategory + ", 0)");
        }

        [Fact]
        public void GetData_gives_one_table_per_result_set_in_order_with_columns_when_empty()
        {
            AddReport(1, "Alpha", 1, "ann");
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            // Four entries give three tables. The null and empty entries add none, while the third
            // entry holds two statements split by a semicolon and adds one table for each, in
            // order.
            string[] sSql = { "*,SELECT VIEW_NAME FROM REPORT_CONFIG_VIEW", null, "*, SELECT COUNT(*) N FROM REPORT_HIDDEN; SELECT REPORT_ID FROM REPORT_HIDDEN", "" };
            Assert.Equal(1, db.Tools.GetData(db.Tools.Native, sSql, ref oDs, ref sErr));
            Assert.Equal(3, oDs.Tables.Count);
            Assert.Equal("Alpha", oDs.Tables[0].Rows[0]["VIEW_NAME"]);
            // COUNT over the empty table still gives one row holding 0, and the last query's table
            // keeps its REPORT_ID column although it has no rows.
            Assert.Equal(0, oDs.Tables[1].Rows[0]["N"]);
            Assert.True(oDs.Tables[2].Columns.Contains("REPORT_ID"));
            Assert.Equal(0, oDs.Tables[2].Rows.Count);
            // An unknown table makes GetData return -1, with the table's name in the error.
            Assert.Equal(-1, db.Tools.GetData(db.Tools.Native, new[] { "*,SELECT * FROM NO_SUCH_TABLE" }, ref oDs, ref sErr));
            Assert.Contains("NO_SUCH_TABLE", sErr);
        }

        [Fact]
        public void ExecuteSQL_keeps_nothing_of_a_failing_batch_and_maps_duplicate_keys()
        {
            string[] sOut = new string[1];
            string sErr = string.Empty;
            string[] sSql = { "INSERT INTO REPORT_HIDDEN (REPORT_ID, LOGIN_NAME) VALUES (7, N'ann')", "INSERT INTO NO_SUCH_TABLE VALUES (1)" };
            // The second statement fails and the first insert must not survive, so the whole array
            // runs as one unit.
            Assert.Equal(-1, db.Tools.ExecuteSQL(db.Tools.Native, sSql, ref sOut, ref sErr));
            Assert.Equal(0, db.Query("SELECT * FROM REPORT_HIDDEN").Rows.Count);

            string sShortcut = "INSERT INTO SHORTCUTS (LOGIN_NAME, OBJECT, OBJECT_ID) VALUES (N'ann', 1, 5)";
            db.Execute(sShortcut);
            // Inserting the same shortcut again breaks a key, and the error text is replaced by
            // the fixed message, which begins with a newline.
            Assert.Equal(-1, db.Tools.ExecuteSQL(db.Tools.Native, new[] { sShortcut }, ref sOut, ref sErr));
            Assert.Equal("\nSpecified value is already existing. Please enter a new value and try again.", sErr);
        }

        [Fact]
        public void TSql_forms_of_the_main_window_give_the_right_rows()
        {
            AddReport(1, "Alpha", 1, "ann");
            AddReport(2, "Beta", 0, "bob");
            AddReport(3, "Gamma", 2, "bob");
            db.Execute("INSERT INTO REPORT_VIEW_USERS (VIEW_ID, LOGIN_NAME) VALUES (3, N'ann')");
            // N'' literals, ISNULL, CASE, [brackets], a single-quoted alias, TOP in a subquery, GETDATE()
            DataTable t = db.Query("SELECT [VIEW_NAME] AS 'Report Name', ISNULL(VIEW_DES, N'none') DES, CASE WHEN MODE = 0 THEN 'Private' ELSE 'Shared' END KIND, " +
                                   "GETDATE() NOW FROM REPORT_CONFIG_VIEW WHERE VIEW_ID IN (SELECT TOP 2 VIEW_ID FROM REPORT_CONFIG_VIEW ORDER BY VIEW_ID DESC) ORDER BY VIEW_ID");
            // The subquery's TOP 2 with descending order picks views 3 and 2. The outer ORDER BY
            // returns them as Beta then Gamma, under the bracketed, single-quoted alias.
            Assert.Equal(new[] { "Beta", "Gamma" }, t.Rows.Cast<DataRow>().Select(r => (string)r["Report Name"]));
            Assert.Equal("Private", t.Rows[0]["KIND"]);
            Assert.Equal("about Beta", t.Rows[0]["DES"]);
            // GETDATE() must match DateTime.Now within a minute.
            Assert.True(DateTime.Now - (DateTime)t.Rows[0]["NOW"] < TimeSpan.FromMinutes(1));
            // TOP 1 outside a subquery gives exactly one row, the lowest view.
            Assert.Equal("Alpha", db.Query("SELECT TOP 1 VIEW_NAME FROM REPORT_CONFIG_VIEW ORDER BY VIEW_ID").Rows.Cast<DataRow>().Single()[0]);
            // a compare that differs only in case matches
            Assert.Equal(2, db.Query("SELECT VIEW_ID FROM REPORT_CONFIG_VIEW WHERE CREATED_BY = N'BOB'").Rows.Count);
        }

        [Fact]
        public void IF_ELSE_batches_run_only_their_taken_branch()
        {
            string sUpsert = "IF EXISTS (SELECT * FROM RECENT_REPORTS WHERE RECENT_NAME = N'Alpha') UPDATE RECENT_REPORTS SET TYPE = 2 WHERE RECENT_NAME = N'Alpha' " +
                             "ELSE INSERT INTO RECENT_REPORTS (ID, RECENT_NAME, TYPE, CREATED_BY) VALUES (1, N'Alpha', 1, N'ann')";
            // The first run finds no Alpha row and inserts it with TYPE 1. The second run finds it
            // and only updates TYPE to 2, leaving one row.
            db.Execute(sUpsert);
            Assert.Equal(1, db.Query("SELECT TYPE FROM RECENT_REPORTS").Rows[0][0]);
            db.Execute(sUpsert);
            DataTable t = db.Query("SELECT TYPE FROM RECENT_REPORTS");
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal(2, t.Rows[0][0]);
            // the main window's delete of a recent report: IF (SELECT ...) > 0 BEGIN ... END, then a further statement
            db.Execute("IF ((SELECT COUNT(ID) FROM RECENT_REPORTS WHERE RECENT_NAME =  N'alpha') > 0) BEGIN  DELETE FROM RECENT_REPORTS WHERE  RECENT_NAME =  N'Alpha' END; " +
                       "IF NOT EXISTS (SELECT * FROM REPORT_HIDDEN) BEGIN INSERT INTO REPORT_HIDDEN (REPORT_ID, LOGIN_NAME) VALUES (1, N'ann') END ELSE BEGIN DELETE FROM REPORT_HIDDEN END");
            // N'alpha' counts the Alpha row only because compares ignore case, so the DELETE runs.
            // REPORT_HIDDEN is empty, so only the first branch of the second IF runs, and its one
            // inserted row is left.
            Assert.Equal(0, db.Query("SELECT * FROM RECENT_REPORTS").Rows.Count);
            Assert.Equal(1, db.Query("SELECT * FROM REPORT_HIDDEN").Rows.Count);
        }

        [Fact]
        public void GetNextID_hands_out_distinct_ids_and_GetNextIDs_reserves_a_run()
        {
            int iFirst = 0, iSecond = 0, iRun = 0, iAfter = 0;
            string sErr = string.Empty;
            // Two calls on the same counter must return different numbers.
            Assert.Equal(1, db.Tools.GetNextID("NEXT_VIEW_ID", "SYS_COUNTERS", ref iFirst, ref sErr));
            Assert.Equal(1, db.Tools.GetNextID("NEXT_VIEW_ID", "SYS_COUNTERS", ref iSecond, ref sErr));
            Assert.NotEqual(iFirst, iSecond);
            // Reserving 3 starting at iRun takes iRun through iRun + 2, so the next single ID on
            // that counter is iRun + 3.
            Assert.Equal(1, db.Tools.GetNextIDs("NEXT_GEN_REPORT_ID", "SYS_COUNTERS", 3, ref iRun, ref sErr));
            Assert.Equal(1, db.Tools.GetNextID("NEXT_GEN_REPORT_ID", "SYS_COUNTERS", ref iAfter, ref sErr));
            Assert.Equal(iRun + 3, iAfter);
            // A counter name with no row fails with -1.
            Assert.Equal(-1, db.Tools.GetNextID("NO_SUCH_COUNTER", "SYS_COUNTERS", ref iAfter, ref sErr));
        }

        [Fact]
        public void BulkCopy_replaces_the_login_set_matching_columns_by_name()
        {
            DataTable oIds = new DataTable();
            oIds.Columns.Add("ID", typeof(int));
            // An expression column with the constant 7 gives every row a LOGIN_ID of 7 without
            // setting it row by row.
            oIds.Columns.Add("LOGIN_ID", typeof(int), "7");
            oIds.Rows.Add(11);
            oIds.Rows.Add(12);
            DataSet oDs = new DataSet();
            oDs.Tables.Add(oIds);
            string sErr = string.Empty;
            string[] sBefore = { "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = 7" };
            // Calling BulkCopy twice and still finding only 11 and 12 shows that the DELETE in
            // sBefore clears the earlier copy, so the rows do not pile up.
            Assert.Equal(1, db.Tools.BulkCopy(oDs, sBefore, new string[1], "REPORT_TEMP_IDS", ref sErr));
            Assert.Equal(1, db.Tools.BulkCopy(oDs, sBefore, new string[1], "REPORT_TEMP_IDS", ref sErr));
            Assert.Equal(new[] { 11, 12 }, db.Query("SELECT ID FROM REPORT_TEMP_IDS WHERE LOGIN_ID = 7 ORDER BY ID").Rows.Cast<DataRow>().Select(r => (int)r[0]));
        }

        [Fact]
        public void GetDate_FieldValue_and_the_quoting_helpers()
        {
            string sNow = string.Empty, sValue = "x", sErr = string.Empty;
            Assert.Equal(1, db.Tools.GetDate(ref sNow, ref sErr));
            // GetDate returns the current time as text in the yyyy-MM-dd HH:mm:ss form, within a
            // minute of DateTime.Now.
            Assert.True(Math.Abs((DateTime.ParseExact(sNow, "yyyy-MM-dd HH:mm:ss", null) - DateTime.Now).TotalMinutes) < 1);
            // The query finds no row, and whatever value it leaves must convert to 0.
            db.Tools.GetFieldValue("SELECT 1 FROM REPORT_HIDDEN WHERE REPORT_ID = 99", ref sValue, ref sErr);
            Assert.Equal(0, db.Tools.ConvertToInt(sValue));
            // CompileSQL doubles single quotes for use inside a SQL literal. CompileValueFilter
            // wraps each of *, %, [ and ] in brackets, the escape form of LIKE patterns in a
            // DataView row filter.
            Assert.Equal("O''Brien", db.Tools.CompileSQL("O'Brien"));
            Assert.Equal("a[*]b[%]c[[]d[]]", db.Tools.CompileValueFilter("a*b%c[d]"));
        }
    }
}

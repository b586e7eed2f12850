/*
 * Runs the T-SQL forms the reports use through Tools.GetData, via TestDatabase.Query, against a
 * fresh database for each test, and checks the exact values returned. Each test first inserts a
 * few rows with TestDatabase.Execute and then queries them, so every result depends only on rows
 * inserted in that same test. The expected values are worked out by hand from SQL Server's rules
 * for each form. The last test also checks that a form the provider refuses comes back as -1, with
 * error text naming APPLY.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Reports.Tests
{
    /// <summary>The T-SQL forms that the reports send, on real rows of the schema, through Tools and the SQL Server stand-in.</summary>
    public class TSqlConstructTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so each test gets its own
        /// database file, which Dispose deletes again.
        /// </summary>
        private readonly TestDatabase db = new TestDatabase();
        public void Dispose() { db.Dispose(); }

        /// <summary>
        /// Returns column i of every row, in the table's row order, as boxed values, so a whole
        /// column can be compared with Assert.Equal.
        /// </summary>
        private static object[] Column(DataTable t, int i) { return t.Rows.Cast<DataRow>().Select(r => r[i]).ToArray(); }

        [Fact]
        public void Date_functions_give_SQL_Servers_results()
        {
            db.Execute("INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON, LOGOUT_ON) VALUES (N'ann', '2024-01-05 10:30:00', '2024-01-05 12:05:00')");
            // DATEDIFF counts boundaries crossed, not time elapsed. From 10:30 to 12:05 is 95
            // minutes, and LOGIN_ON - 1 is 4 Jan 10:30, which crosses six midnights up to 10 Jan,
            // giving 6.
            DataRow r = db.Query("SELECT CONVERT(VARCHAR, LOGIN_ON, 113) A, CONVERT(VARCHAR, LOGIN_ON, 106) B, CONVERT(DATETIME, '05 Jan 2024') C, " +
                                 "DATEDIFF(mi, LOGIN_ON, LOGOUT_ON) M, DATEDIFF(DAY, LOGIN_ON - 1, '2024-01-10') D, DATENAME(MM, LOGIN_ON) N, " +
                                 "CONVERT(INT, '12') + 1 I FROM USER_LOG").Rows[0];
            // Style 113 adds the time with milliseconds and style 106 gives only the date.
            // CONVERT(DATETIME, ...) must come back as a DateTime at midnight, DATENAME(MM, ...)
            // as the month name, and '12' + 1 as the integer 13.
            Assert.Equal(new object[] { "05 Jan 2024 10:30:00:000", "05 Jan 2024", new DateTime(2024, 1, 5), 95, 6, "January", 13 }, r.ItemArray);
            // The stored column itself must come back typed as DateTime, not as text.
            Assert.IsType<DateTime>(db.Query("SELECT LOGIN_ON FROM USER_LOG").Rows[0][0]);
            // date texts in the forms the windows write compare as dates, as SQL Server converts them
            Assert.Single(db.Query("SELECT LOG_ID FROM USER_LOG WHERE LOGIN_ON >= N'2024/01/05 00:00:00 ' AND LOGIN_ON <= N'05-Jan-2024 11:00 AM'").Rows);
        }

        [Fact]
        public void Text_forms_PARSENAME_concatenation_aliases_and_FOR_XML_PATH()
        {
            db.Execute("INSERT INTO TSHT_TIME_LOGS (TL_ID, LOGIN_NAME, DURATION) VALUES (1, N'ann', '7.30')",
                       "INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (N'G1', N'bob')",
                       "INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (N'G1', N'ann')",
                       "INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (N'G2', N'cy')");
            // PARSENAME counts parts from the right, so for '7.30' part 2 is '7' and part 1 is
            // '30'. Both the HOURS = alias form and the trailing alias form must be accepted.
            DataRow r = db.Query("SELECT HOURS = PARSENAME(DURATION, 2), PARSENAME(DURATION, 1) MINS, LOGIN_NAME + ' (' + DURATION + ')' LABEL FROM TSHT_TIME_LOGS").Rows[0];
            Assert.Equal(new object[] { "7", "30", "ann (7.30)" }, r.ItemArray);
            // For G1 the subquery yields ',ann,bob' through FOR XML PATH(''), and STUFF(..., 1, 1,
            // '') drops the leading comma. The inner ORDER BY is why ann comes before bob,
            // although bob was inserted first.
            DataTable t = db.Query("SELECT G.GROUP_CODE, STUFF((SELECT ',' + U.LOGIN_NAME FROM USERS_IN_GROUP U WHERE U.GROUP_CODE = G.GROUP_CODE ORDER BY U.LOGIN_NAME " +
                                   "FOR XML PATH('')), 1, 1, '') AS USERS FROM USERS_IN_GROUP G GROUP BY G.GROUP_CODE ORDER BY G.GROUP_CODE");
            Assert.Equal(new object[] { "ann,bob", "cy" }, Column(t, 1));
        }

        [Fact]
        public void Ranking_recursive_CTE_outer_joins_and_parenthesized_unions()
        {
            db.Execute("INSERT INTO WBS_DETAILS (TASK_ID, PARENT_ID) VALUES (1, 0)", "INSERT INTO WBS_DETAILS (TASK_ID, PARENT_ID) VALUES (2, 1)",
                       "INSERT INTO WBS_DETAILS (TASK_ID, PARENT_ID) VALUES (3, 2)", "INSERT INTO WBS_DETAILS (TASK_ID, PARENT_ID) VALUES (4, 0)",
                       "INSERT INTO REPORT_HIDDEN (REPORT_ID, LOGIN_NAME) VALUES (4, N'ann')", "INSERT INTO REPORT_HIDDEN (REPORT_ID, LOGIN_NAME) VALUES (9, N'ann')");
            // The anchor takes only task 2, whose parent is 1, and the recursive part then reaches
            // task 3. Task 4 hangs off parent 0 and is never reached, so only 2 and 3 come back;
            // they are compared after sorting.
            DataTable tree = db.Query("WITH TreeTest(PARENT_ID,TASK_ID) AS  (SELECT PARENT_ID,TASK_ID   FROM WBS_DETAILS    WHERE PARENT_ID = 1  UNION ALL    " +
                                      "SELECT WD.PARENT_ID, WD.TASK_ID   FROM WBS_DETAILS WD INNER JOIN TreeTest TT  ON WD.PARENT_ID = TT.TASK_ID ) SELECT * FROM TreeTest ");
            Assert.Equal(new object[] { 2, 3 }, Column(tree, 1).OrderBy(x => x).ToArray());
            // ROW_NUMBER over TASK_ID descending numbers tasks 4, 3, 2 and 1 as 1 to 4. RANK over
            // PARENT_ID ties tasks 1 and 4 at parent 0 as rank 1, then skips to 3 for task 2 and
            // to 4 for task 3.
            DataTable ranks = db.Query("SELECT TASK_ID, ROW_NUMBER() OVER (ORDER BY TASK_ID DESC) RN, RANK() OVER (ORDER BY PARENT_ID) RK FROM WBS_DETAILS ORDER BY TASK_ID");
            Assert.Equal(new object[] { 4, 3, 2, 1 }, Column(ranks, 1));
            Assert.Equal(new object[] { 1, 3, 4, 1 }, Column(ranks, 2));
            // The join gives (1,null), (2,null), (3,null), (4,4) and (null,9). Because AND binds
            // tighter than OR, exactly (null,9), (4,4) and (3,null) pass, so the count is 3.
            Assert.Equal(3, db.Query("SELECT W.TASK_ID, H.REPORT_ID FROM WBS_DETAILS W FULL OUTER JOIN REPORT_HIDDEN H ON H.REPORT_ID = W.TASK_ID WHERE W.TASK_ID IS NULL OR W.TASK_ID > 3 OR H.REPORT_ID IS NULL AND W.TASK_ID = 3").Rows.Count);
            // Ordered by the right side's key, report 4 finds task 4, and report 9 finds no task
            // and gives a null.
            Assert.Equal(new object[] { 4, DBNull.Value }, Column(db.Query("SELECT W.TASK_ID FROM WBS_DETAILS W RIGHT JOIN REPORT_HIDDEN H ON H.REPORT_ID = W.TASK_ID ORDER BY H.REPORT_ID"), 0));
            // The parenthesized UNION merges 1 with 4 and 9 under the alias AA, and ORDER BY 1
            // sorts by the first column's position.
            Assert.Equal(new object[] { 1, 4, 9 }, Column(db.Query("SELECT * FROM ((SELECT TASK_ID FROM WBS_DETAILS WHERE TASK_ID = 1) UNION (SELECT REPORT_ID FROM REPORT_HIDDEN)) AA ORDER BY 1"), 0));
        }

        [Fact]
        public void APPLY_picks_each_outer_rows_own_rows_also_with_outer_items_and_unturnable_forms_fail_naming_it()
        {
            db.Execute("INSERT INTO WBS_DETAILS (TASK_ID, PARENT_ID) VALUES (1, 0)", "INSERT INTO WBS_DETAILS (TASK_ID, PARENT_ID) VALUES (2, 0)",
                       "INSERT INTO REPORT_HIDDEN (REPORT_ID, LOGIN_NAME) VALUES (1, N'ann')", "INSERT INTO REPORT_HIDDEN (REPORT_ID, LOGIN_NAME) VALUES (1, N'bob')");
            // Task 1 has two hidden rows, and TOP 1 with descending order picks bob. Task 2 has
            // none, but OUTER APPLY still keeps it, with a null.
            DataTable t = db.Query("SELECT W.TASK_ID, H.LOGIN_NAME FROM WBS_DETAILS W OUTER APPLY (SELECT TOP 1 RH.LOGIN_NAME FROM REPORT_HIDDEN RH " +
                                   "WHERE RH.REPORT_ID = W.TASK_ID ORDER BY RH.LOGIN_NAME DESC) H ORDER BY W.TASK_ID");
            Assert.Equal(new object[] { "bob", DBNull.Value }, Column(t, 1));
            // The applied query selects the outer W.TASK_ID and W.PARENT_ID + 5 beside its own
            // column. Task 2 has no hidden row, so CROSS APPLY drops it, leaving one row: 1, ann
            // (first in ascending order) and 0 + 5.
            t = db.Query("SELECT D.* FROM (SELECT TASK_ID, PARENT_ID FROM WBS_DETAILS) W CROSS APPLY (SELECT TOP 1 W.TASK_ID, RH.LOGIN_NAME, W.PARENT_ID + 5 P " +
                         "FROM REPORT_HIDDEN RH WHERE RH.REPORT_ID = W.TASK_ID ORDER BY RH.LOGIN_NAME) D");
            Assert.Equal(new object[] { 1, "ann", 5 }, new[] { "TASK_ID", "LOGIN_NAME", "P" }.Select(c => t.Rows.Cast<DataRow>().Single()[c]).ToArray());
            DataSet oDs = null;
            string sErr = string.Empty;
            // Here the applied query reads from a nested derived table. GetData must refuse it by
            // returning -1 rather than throwing, and the error text must name APPLY.
            Assert.Equal(-1, db.Tools.GetData(db.Tools.Native, new[] { "*,SELECT D.* FROM WBS_DETAILS W CROSS APPLY (SELECT TOP 1 X.REPORT_ID FROM (SELECT REPORT_ID FROM REPORT_HIDDEN) X) D" }, ref oDs, ref sErr));
            Assert.Contains("APPLY", sErr);
        }
    }
}

/*
 * Gives each test its own database file in the temp folder, opened through a Tools instance with
 * the SqlServerStandIn provider. Its two helpers turn a failing result into an exception that
 * carries Tools' error text, and Dispose removes the file.
 */
using System;
using System.IO;
using Shared;

namespace Reports.Tests
{
    /// <summary>A new database file, made from db/schema.sql, for one test.</summary>
    public sealed class TestDatabase : IDisposable
    {
        /// <summary>
        /// A new GUID in the file name keeps tests from sharing a file.
        /// </summary>
        public readonly string FilePath = Path.Combine(Path.GetTempPath(), "reports-test-" + Guid.NewGuid().ToString("N") + ".db");
        public readonly Tools Tools;

        public TestDatabase()
        {
            Tools = new Tools("SqlServerStandIn", "Data Source=" + FilePath + ";");
        }

        /// <summary>Runs statements that must succeed.</summary>
        public void Execute(params string[] sSql)
        {
            string[] sOut = null;
            string sErr = string.Empty;
            if (Tools.ExecuteSQL(Tools.Native, sSql, ref sOut, ref sErr) != 1) throw new Exception(sErr);
        }

        public System.Data.DataTable Query(string sSql)
        {
            System.Data.DataSet oDs = null;
            string sErr = string.Empty;
            // Only the first result table is returned.
            if (Tools.GetData(Tools.Native, new[] { "*," + sSql }, ref oDs, ref sErr) != 1) throw new Exception(sErr);
            return oDs.Tables[0];
        }

        public void Dispose()
        {
            File.Delete(FilePath);
        }
    }
}

/*
 * Gives the program its database calls through a DbProviderFactory, opening a new connection for
 * each public call and disposing it before returning. Every public database method returns 1 on
 * success or -1 with the message in sErr, and ErrorText swaps key-violation messages for one fixed
 * duplicate-value text. The write methods ExecuteSQL, BulkCopy and GetNextIDs run all their
 * statements in one transaction and commit only after the last one succeeds. An exception before
 * Commit disposes the transaction uncommitted. NewCommand, AddParameter, Fill and RunAll are the
 * shared helpers these methods build on.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Shared.NucleusEnumerators;
using Shared.Enumerators;

namespace Shared
{
    /// <summary>
    /// The program's gateway to its database. Every statement of the Reports module goes through these
    /// members; the connection is opened through DbProviderFactories from the provider name and
    /// connection string of the settings.
    /// </summary>
    public partial class Tools
    {
        /// <summary>
        /// ErrorText returns this in place of the database's own message for primary or unique key
        /// violations.
        /// </summary>
        private const string DUPLICATE_KEY_MESSAGE = "\nSpecified value is already existing. Please enter a new value and try again.";
        private readonly DbProviderFactory oFactory;
        private readonly string sConnectionString;

        public IWDataSource Native { get; set; } = IWDataSource.Native;
        public ControlData.DatabaseType DB_Type { get; set; } = ControlData.DatabaseType.SQL;

        public Tools(string sProviderName, string sConnectionString)
        {
            // GetFactory throws for a provider name that is not registered, so a bad setting fails
            // when Tools is created, not at the first query.
            oFactory = DbProviderFactories.GetFactory(sProviderName);
            this.sConnectionString = sConnectionString;
        }

        private DbConnection OpenConnection()
        {
            // Callers wrap the returned open connection in using, so it is closed when each public
            // call ends.
            DbConnection oCon = oFactory.CreateConnection();
            oCon.ConnectionString = sConnectionString;
            oCon.Open();
            return oCon;
        }

        private static DbCommand NewCommand(DbConnection oCon, DbTransaction oTran, string sSql)
        {
            DbCommand oCmd = oCon.CreateCommand();
            // Reads pass a null transaction; the write methods pass their open one so every
            // command joins it.
            oCmd.Transaction = oTran;
            oCmd.CommandText = sSql;
            return oCmd;
        }

        private static void AddParameter(DbCommand oCmd, string sName, object oValue)
        {
            DbParameter oParam = oCmd.CreateParameter();
            oParam.ParameterName = sName;
            // A C# null becomes DBNull.Value so the statement receives SQL NULL.
            oParam.Value = oValue ?? DBNull.Value;
            oCmd.Parameters.Add(oParam);
        }

        private static string ErrorText(Exception ex)
        {
            string sMsg = ex.Message;
            // Only these key-violation texts are replaced; every other message passes through
            // unchanged.
            if (sMsg.Contains("Violation of PRIMARY KEY constraint") || sMsg.Contains("Violation of UNIQUE KEY constraint")
                || sMsg.Contains("Cannot insert duplicate key"))
                return DUPLICATE_KEY_MESSAGE;
            return sMsg;
        }

        /// <summary>
        /// Runs each "name,sql" element (null or empty ones are skipped); every result set becomes the next table of a
        /// new DataSet. Returns 1, or -1 with the database's message in sErr.
        /// </summary>
        public int GetData(IWDataSource source, string[] sSQL, ref DataSet oDs, ref string sErr)
        {
            DataSet oResult = new DataSet();
            try
            {
                using (DbConnection oCon = OpenConnection())
                {
                    foreach (string sElement in sSQL)
                    {
                        if (string.IsNullOrEmpty(sElement)) continue;
                        // Each element is "name,sql" split at its first comma, so "*,SELECT A, B
                        // FROM T" gives name "*" and the SELECT with its inner commas intact.
                        int iComma = sElement.IndexOf(',');
                        string sName = iComma < 0 ? "*" : sElement.Substring(0, iComma).Trim();
                        DataSet oElement = Fill(oCon, iComma < 0 ? sElement : sElement.Substring(iComma + 1), null);
                        // A DataTable can belong to only one DataSet, so each table is removed
                        // from oElement before it is added to oResult.
                        while (oElement.Tables.Count > 0)
                        {
                            DataTable oTable = oElement.Tables[0];
                            oElement.Tables.RemoveAt(0);
                            // A real name is kept; "*" or an empty name gets "Table", "Table1",
                            // "Table2" by position in oResult, so two unnamed result sets become
                            // Table and Table1.
                            oTable.TableName = sName.Length > 0 && sName != "*" ? sName : "Table" + (oResult.Tables.Count == 0 ? "" : oResult.Tables.Count.ToString());
                            oResult.Tables.Add(oTable);
                        }
                    }
                }
                // oDs is replaced only on success; after a failure the caller's DataSet is left as
                // it was.
                oDs = oResult;
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ErrorText(ex);
                return -1;
            }
        }

        /// <summary>Runs one batch with its @parameters; each result set becomes a table of the DataSet returned.</summary>
        private DataSet Fill(DbConnection oCon, string sSql, System.Collections.Generic.IDictionary<string, object> oParameters)
        {
            DataSet oResult = new DataSet();
            using (DbCommand oCmd = NewCommand(oCon, null, sSql))
            using (DbDataAdapter oAdapter = oFactory.CreateDataAdapter())
            {
                // GetData passes null here, so its batches run without parameters.
                if (oParameters != null)
                    foreach (System.Collections.Generic.KeyValuePair<string, object> oPair in oParameters)
                        AddParameter(oCmd, oPair.Key, oPair.Value);
                oAdapter.SelectCommand = oCmd;
                // The adapter makes one table per result set of the batch.
                oAdapter.Fill(oResult);
            }
            return oResult;
        }

        /// <summary>Runs the statements (null or empty ones skipped) in one transaction. Returns 1, or -1 with the message.</summary>
        public int ExecuteSQL(IWDataSource source, string[] sSql, ref string[] sMessages, ref string sErr)
        {
            try
            {
                using (DbConnection oCon = OpenConnection())
                using (DbTransaction oTran = oCon.BeginTransaction())
                {
                    // Each entry holds the affected-row count as text at the index of its
                    // statement; skipped statements leave null.
                    string[] sAffected = new string[sSql.Length];
                    for (int i = 0; i < sSql.Length; i++)
                    {
                        if (string.IsNullOrEmpty(sSql[i])) continue;
                        using (DbCommand oCmd = NewCommand(oCon, oTran, sSql[i]))
                            sAffected[i] = oCmd.ExecuteNonQuery().ToString();
                    }
                    oTran.Commit();
                    // sMessages is set only after the commit.
                    sMessages = sAffected;
                }
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ErrorText(ex);
                return -1;
            }
        }

        /// <summary>
        /// Runs sBefore, inserts the rows of oDs.Tables[0] into sTable (columns matched by name), then runs sAfter,
        /// all in one transaction. Returns 1, or -1 with the message.
        /// </summary>
        public int BulkCopy(DataSet oDs, string[] sBefore, string[] sAfter, string sTable, ref string sErr)
        {
            try
            {
                using (DbConnection oCon = OpenConnection())
                using (DbTransaction oTran = oCon.BeginTransaction())
                {
                    // sBefore, the inserts and sAfter share one transaction, so they commit
                    // together or not at all.
                    RunAll(oCon, oTran, sBefore);
                    DataTable oSource = oDs.Tables[0];
                    DataTable oTarget = new DataTable();
                    // WHERE 1 = 0 returns no rows, only the target's schema, so source columns
                    // missing from sTable can be left out.
                    using (DbCommand oCmd = NewCommand(oCon, oTran, "SELECT * FROM " + sTable + " WHERE 1 = 0"))
                    using (DbDataReader oReader = oCmd.ExecuteReader())
                        oTarget.Load(oReader);
                    StringBuilder sbColumns = new StringBuilder(), sbValues = new StringBuilder();
                    foreach (DataColumn oColumn in oSource.Columns)
                    {
                        if (!oTarget.Columns.Contains(oColumn.ColumnName)) continue;
                        sbColumns.Append(sbColumns.Length == 0 ? "" : ", ").Append(oColumn.ColumnName);
                        // Parameters are named by the source ordinal: source columns A (0), X (1,
                        // not in sTable), B (2) give "(A, B) VALUES (@p0, @p2)".
                        sbValues.Append(sbValues.Length == 0 ? "" : ", ").Append("@p").Append(oColumn.Ordinal);
                    }
                    foreach (DataRow oRow in oSource.Rows)
                    {
                        // One INSERT per source row, each with the column list built above.
                        using (DbCommand oCmd = NewCommand(oCon, oTran, "INSERT INTO " + sTable + " (" + sbColumns + ") VALUES (" + sbValues + ")"))
                        {
                            foreach (DataColumn oColumn in oSource.Columns)
                                if (oTarget.Columns.Contains(oColumn.ColumnName)) AddParameter(oCmd, "@p" + oColumn.Ordinal, oRow[oColumn]);
                            oCmd.ExecuteNonQuery();
                        }
                    }
                    RunAll(oCon, oTran, sAfter);
                    oTran.Commit();
                }
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ErrorText(ex);
                return -1;
            }
        }

        private static void RunAll(DbConnection oCon, DbTransaction oTran, string[] sSql)
        {
            // A null array, like a null or empty entry, runs nothing.
            if (sSql == null) return;
            foreach (string s in sSql)
            {
                if (string.IsNullOrEmpty(s)) continue;
                using (DbCommand oCmd = NewCommand(oCon, oTran, s)) oCmd.ExecuteNonQuery();
            }
        }

        /// <summary>Hands out a fresh id of the counter sCounter in the counter table sTable.</summary>
        public int GetNextID(string sCounter, string sTable, ref int iNextID, ref string sErr)
        {
            // Same as GetNextIDs with a count of 1.
            return GetNextIDs(sCounter, sTable, 1, ref iNextID, ref sErr);
        }

        /// <summary>Reserves iCount consecutive ids of sCounter atomically; iFirstID is the first of them.</summary>
        public int GetNextIDs(string sCounter, string sTable, int iCount, ref int iFirstID, ref string sErr)
        {
            try
            {
                using (DbConnection oCon = OpenConnection())
                using (DbTransaction oTran = oCon.BeginTransaction())
                {
                    // The counter is raised before it is read, inside the transaction, so the
                    // reserved range comes from this call's own update.
                    using (DbCommand oCmd = NewCommand(oCon, oTran, "UPDATE " + sTable + " SET NEXT_VALUE = NEXT_VALUE + @count WHERE COUNTER_NAME = @name"))
                    {
                        AddParameter(oCmd, "@count", iCount);
                        AddParameter(oCmd, "@name", sCounter);
                        // Exactly one counter row must match; none or several throws, and the
                        // method returns -1.
                        if (oCmd.ExecuteNonQuery() != 1) throw new Exception("Counter " + sCounter + " is not defined in " + sTable);
                    }
                    // With NEXT_VALUE 100 and iCount 5, the update sets 105 and this returns 105 -
                    // 5 = 100, reserving ids 100 to 104; NEXT_VALUE always holds the next id not
                    // yet handed out.
                    using (DbCommand oCmd = NewCommand(oCon, oTran, "SELECT NEXT_VALUE - @count FROM " + sTable + " WHERE COUNTER_NAME = @name"))
                    {
                        AddParameter(oCmd, "@count", iCount);
                        AddParameter(oCmd, "@name", sCounter);
                        iFirstID = Convert.ToInt32(oCmd.ExecuteScalar());
                    }
                    oTran.Commit();
                }
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ErrorText(ex);
                return -1;
            }
        }

        /// <summary>The first column of the first row of sSql as text, "" when there is none.</summary>
        public int GetFieldValue(string sSql, ref string sValue, ref string sErr)
        {
            try
            {
                using (DbConnection oCon = OpenConnection())
                using (DbCommand oCmd = NewCommand(oCon, null, sSql))
                {
                    object oValue = oCmd.ExecuteScalar();
                    // No row gives null and a NULL value gives DBNull; both come back as "".
                    sValue = oValue == null || oValue == DBNull.Value ? string.Empty : oValue.ToString();
                }
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ErrorText(ex);
                return -1;
            }
        }

        /// <summary>The database's current date and time as "yyyy-MM-dd HH:mm:ss".</summary>
        public int GetDate(ref string sCurrentDate, ref string sErr)
        {
            try
            {
                using (DbConnection oCon = OpenConnection())
                using (DbCommand oCmd = NewCommand(oCon, null, "SELECT GETDATE()"))
                    sCurrentDate = Convert.ToDateTime(oCmd.ExecuteScalar()).ToString("yyyy-MM-dd HH:mm:ss");
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ErrorText(ex);
                return -1;
            }
        }

        public int ConvertToInt(string sValue)
        {
            int iValue;
            // Text that is null, not a number or out of int range gives 0, which cannot be told
            // apart from a real "0".
            return int.TryParse(sValue, out iValue) ? iValue : 0;
        }

        /// <summary>Doubles single quotes so that the value can stand inside '...' or N'...'.</summary>
        public string CompileSQL(string sValue)
        {
            // Null or empty gives ""; O'Brien becomes O''Brien.
            return string.IsNullOrEmpty(sValue) ? string.Empty : sValue.Replace("'", "''");
        }

        /// <summary>Escapes the LIKE wildcards of a DataTable filter value.</summary>
        public string CompileValueFilter(string sValue)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in sValue ?? string.Empty)
            {
                // Each wildcard or bracket is wrapped in brackets, so "a*b" becomes "a[*]b" and
                // null gives ""; quotes are left as they are, since CompileSQL doubles them.
                if (c == '*' || c == '%' || c == '[' || c == ']') sb.Append('[').Append(c).Append(']');
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}

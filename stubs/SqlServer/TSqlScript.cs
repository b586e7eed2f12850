// Part of the SQL Server stand-in: runs a T-SQL batch on the SQLite file. It splits the batch into statements,
// carries out IF / ELSE / BEGIN ... END, DECLARE and SET itself, and turns each other statement into SQLite
// (TSqlTranslator). What it cannot turn fails with an error that names the construct.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal sealed class TSqlScript
    {
        private readonly StandInConnection oConnection;
        public readonly Dictionary<string, object> Variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public readonly List<DataTable> Results = new List<DataTable>();
        private List<Token> tokens;
        private int pos;

        private static readonly HashSet<string> StatementStarts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "INSERT", "UPDATE", "DELETE", "IF", "EXEC", "EXECUTE", "DECLARE", "BEGIN", "END", "ELSE", "CREATE", "DROP",
          "TRUNCATE", "PRINT", "RETURN", "WHILE", "SET", "SELECT", "WITH", "ALTER" };

        public TSqlScript(StandInConnection oCon) { oConnection = oCon; }

        /// <summary>Runs the batch; returns the rows that its statements changed.</summary>
        public int Run(string sBatch)
        {
            tokens = TSqlTranslator.Tokenize(sBatch).Where(t => t.Kind != TokenKind.Space).ToList();
            pos = 0;
            int iAffected = 0;
            while (pos < tokens.Count)
            {
                if (tokens[pos].Is(";")) { pos++; continue; }
                iAffected += RunStatement(true);
            }
            return iAffected;
        }

        private Token Peek(int i = 0) { return pos + i < tokens.Count ? tokens[pos + i] : null; }

        /// <summary>Runs (bRun) or skips one statement or BEGIN ... END block.</summary>
        private int RunStatement(bool bRun)
        {
            while (Peek() != null && Peek().Is(";")) pos++;
            Token oFirst = Peek();
            if (oFirst == null) return 0;
            if (oFirst.Is("BEGIN") && !(Peek(1) != null && (Peek(1).Is("TRAN") || Peek(1).Is("TRANSACTION"))))
            {
                pos++;
                int iAffected = 0;
                while (Peek() != null && !Peek().Is("END"))
                {
                    if (Peek().Is(";")) { pos++; continue; }
                    iAffected += RunStatement(bRun);
                }
                if (Peek() == null) throw new StandInException("Incorrect syntax: BEGIN without END.");
                pos++;
                return iAffected;
            }
            if (oFirst.Is("IF"))
            {
                pos++;
                List<Token> oCondition = TakeUntilStatementStart(true);
                bool bTrue = bRun && Convert.ToInt64(Scalar("SELECT CASE WHEN " + TSqlTranslator.Join(oCondition) + " THEN 1 ELSE 0 END") ?? 0L) == 1;
                int iAffected = RunStatement(bRun && bTrue);
                while (Peek() != null && Peek().Is(";")) pos++;
                if (Peek() != null && Peek().Is("ELSE"))
                {
                    pos++;
                    iAffected += RunStatement(bRun && !bTrue);
                }
                return iAffected;
            }
            List<Token> oStatement = TakeStatement();
            return bRun ? Execute(oStatement) : 0;
        }

        /// <summary>Takes the tokens of an IF condition: up to the first statement keyword at depth 0.</summary>
        private List<Token> TakeUntilStatementStart(bool bCondition)
        {
            List<Token> oTaken = new List<Token>();
            int iDepth = 0;
            while (Peek() != null)
            {
                Token t = Peek();
                if (t.Is("(")) iDepth++;
                else if (t.Is(")")) iDepth--;
                else if (iDepth == 0 && t.Kind == TokenKind.Word && StatementStarts.Contains(t.Text) && oTaken.Count > 0) break;
                oTaken.Add(t);
                pos++;
            }
            return oTaken;
        }

        /// <summary>Takes one simple statement: up to ';' or the keyword that starts the next statement.</summary>
        private List<Token> TakeStatement()
        {
            List<Token> oTaken = new List<Token>();
            string sKind = Peek().Text.ToUpperInvariant();
            bool bDdl = sKind == "CREATE" || sKind == "ALTER";
            bool bHasQuery = sKind == "SELECT";
            int iDepth = 0, iCase = 0;
            while (Peek() != null)
            {
                Token t = Peek();
                if (t.Is(";") && iDepth == 0) break;
                if (t.Is("(")) iDepth++;
                else if (t.Is(")")) iDepth--;
                else if (t.Is("CASE")) iCase++;
                else if (t.Is("END") && iCase > 0) { iCase--; oTaken.Add(t); pos++; continue; }
                if (!bDdl && oTaken.Count > 0 && iDepth == 0 && iCase == 0 && t.Kind == TokenKind.Word && StatementStarts.Contains(t.Text))
                {
                    Token oPrev = oTaken[oTaken.Count - 1];
                    string sWord = t.Text.ToUpperInvariant();
                    bool bContinues;
                    if (sWord == "SELECT")
                        bContinues = oPrev.Is("UNION") || oPrev.Is("ALL") || oPrev.Is("EXCEPT") || oPrev.Is("INTERSECT") || oPrev.Is("(")
                            || (!bHasQuery && (sKind == "INSERT" || sKind == "WITH"));
                    else if (sWord == "SET") bContinues = sKind == "UPDATE";
                    else if (sWord == "WITH") bContinues = true;
                    else if (sWord == "IF") bContinues = oPrev.Is("TABLE") || oPrev.Is("VIEW") || oPrev.Is("PROCEDURE");
                    else bContinues = false;
                    if (!bContinues) break;
                    if (sWord == "SELECT") bHasQuery = true;
                }
                if (t.Is("VALUES")) bHasQuery = true;
                oTaken.Add(t);
                pos++;
            }
            return oTaken;
        }

        private object Scalar(string sSql)
        {
            using (SqliteCommand oCmd = NewCommand(TSqlTranslator.Tokenize(sSql).Where(t => t.Kind != TokenKind.Space).ToList()))
            {
                object o = oCmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        private SqliteCommand NewCommand(List<Token> oStatement)
        {
            SqliteCommand oCmd = oConnection.Inner.CreateCommand();
            oCmd.CommandText = TSqlTranslator.ToSqlite(oStatement, IsDateColumn);
            foreach (Token t in oStatement.Where(t => t.Kind == TokenKind.Variable).GroupBy(t => t.Text.ToUpperInvariant()).Select(g => g.First()))
            {
                object oValue;
                if (!Variables.TryGetValue(t.Text, out oValue)) throw new StandInException("Must declare the scalar variable \"" + t.Text + "\".");
                oCmd.Parameters.Add(new SqliteParameter(t.Text, oValue ?? DBNull.Value));
            }
            return oCmd;
        }

        /// <summary>Whether the column of the table (or view) is declared with a date type.</summary>
        private bool IsDateColumn(string sTable, string sColumn)
        {
            using (SqliteCommand oCmd = oConnection.Inner.CreateCommand())
            {
                oCmd.CommandText = "SELECT type FROM pragma_table_info(@table) WHERE name = @column COLLATE NOCASE";
                oCmd.Parameters.Add(new SqliteParameter("@table", sTable));
                oCmd.Parameters.Add(new SqliteParameter("@column", sColumn));
                string sType = Convert.ToString(oCmd.ExecuteScalar()).ToUpperInvariant();
                return sType.Contains("DATE") || sType.Contains("TIME");
            }
        }

        private int Execute(List<Token> oStatement)
        {
            string sKind = oStatement[0].Text.ToUpperInvariant();
            if (sKind == "DECLARE")
            {
                // DECLARE @a TYPE [= value] [, @b TYPE [= value]]
                for (int i = 1; i < oStatement.Count; i++)
                {
                    if (oStatement[i].Kind != TokenKind.Variable) continue;
                    int iEnd = i + 1, iDepth = 0;
                    while (iEnd < oStatement.Count && !(iDepth == 0 && oStatement[iEnd].Is(","))) { if (oStatement[iEnd].Is("(")) iDepth++; if (oStatement[iEnd].Is(")")) iDepth--; iEnd++; }
                    int iEq = oStatement.FindIndex(i, iEnd - i, t => t.Is("="));
                    // The declared type is not applied and the value keeps the type SQLite gives
                    // it, where SQL Server converts it, so DECLARE @n INT = '5' holds the text '5'
                    // here but the number 5 there.
                    Variables[oStatement[i].Text] = iEq < 0 ? null : Scalar("SELECT " + TSqlTranslator.Join(oStatement.GetRange(iEq + 1, iEnd - iEq - 1)));
                    i = iEnd;
                }
                return 0;
            }
            if (sKind == "SET" && oStatement.Count > 2 && oStatement[1].Kind == TokenKind.Variable && oStatement[2].Is("="))
            {
                // The variable need not have been declared and its declared type is not applied;
                // SQL Server refuses an undeclared variable with "Must declare the scalar
                // variable".
                Variables[oStatement[1].Text] = ScalarOf(oStatement.GetRange(3, oStatement.Count - 3));
                return 0;
            }
            if (sKind == "SELECT" && oStatement.Count > 2 && oStatement[1].Kind == TokenKind.Variable && oStatement[2].Is("="))
                return SelectIntoVariables(oStatement);
            // SET NOCOUNT ON does not change the counts returned here, and PRINT text is dropped
            // rather than raised as an info message as SqlConnection does.
            if (sKind == "SET" || sKind == "PRINT") return 0; // session options (NOCOUNT, ...) and messages change no data
            if (sKind == "EXEC" || sKind == "EXECUTE") return Exec(oStatement.Skip(1).ToList());
            if (oStatement[0].Kind == TokenKind.Word && !StatementStarts.Contains(sKind) && File.Exists(ProcedureFile(sKind)))
                return Exec(oStatement);
            using (SqliteCommand oCmd = NewCommand(oStatement))
            {
                if (sKind == "SELECT" || sKind == "WITH" || sKind == "(")
                {
                    using (SqliteDataReader oReader = oCmd.ExecuteReader())
                        if (oReader.FieldCount > 0) Results.Add(ReadTable(oReader));
                    return 0;
                }
                try
                {
                    // A batch of only DDL or queries adds up to 0 here, where
                    // SqlCommand.ExecuteNonQuery returns -1 for such a batch.
                    return Math.Max(0, oCmd.ExecuteNonQuery());
                }
                catch (SqliteException ex) when (ex.Message.Contains("UNIQUE constraint failed"))
                {
                    // Every unique failure, from a unique index as well, is worded as a PRIMARY
                    // KEY violation; SQL Server words a unique index or UNIQUE constraint
                    // violation differently.
                    throw new StandInException("Violation of PRIMARY KEY constraint. Cannot insert duplicate key. (" + ex.Message.Trim() + ")", ex);
                }
            }
        }

        /// <summary>SELECT @a = expr, @b = expr FROM ...: the variables take the values of the last row.</summary>
        private int SelectIntoVariables(List<Token> oStatement)
        {
            List<string> oNames = new List<string>();
            List<Token> oQuery = new List<Token>();
            int iDepth = 0;
            for (int i = 0; i < oStatement.Count; i++)
            {
                Token t = oStatement[i];
                if (t.Is("(")) iDepth++;
                if (t.Is(")")) iDepth--;
                if (iDepth == 0 && t.Kind == TokenKind.Variable && i + 1 < oStatement.Count && oStatement[i + 1].Is("=") && (oStatement[i - 1].Is("SELECT") || oStatement[i - 1].Is(",")))
                {
                    oNames.Add(t.Text);
                    i++;
                    continue;
                }
                oQuery.Add(t);
            }
            using (SqliteCommand oCmd = NewCommand(oQuery))
            using (SqliteDataReader oReader = oCmd.ExecuteReader())
                while (oReader.Read())
                    for (int i = 0; i < oNames.Count; i++)
                        Variables[oNames[i]] = oReader.IsDBNull(i) ? null : oReader.GetValue(i);
            return 0;
        }

        private string ProcedureFile(string sName) { return Path.Combine(oConnection.ProceduresFolder, sName + ".sql"); }

        /// <summary>
        /// EXEC name arg, ... runs the body of db/procedures/name.sql ("CREATE PROCEDURE name @p TYPE [= default], ... AS body")
        /// with its parameters bound to the arguments (by position or as @p = value); its result sets are this batch's.
        /// </summary>
        private int Exec(List<Token> oCall)
        {
            if (oCall.Count > 0 && (oCall[0].Is("(") || oCall[0].Is("sp_executesql")))
            {
                // dynamic SQL: EXEC (text) / EXEC sp_executesql text runs the text as a batch of its own on this connection
                List<Token> oText = oCall[0].Is("(") ? oCall.GetRange(1, oCall.Count - 2) : SplitTopLevel(oCall.Skip(1).ToList())[0];
                TSqlScript oDynamic = new TSqlScript(oConnection);
                int iRows = oDynamic.Run(Convert.ToString(ScalarOf(oText)));
                Results.AddRange(oDynamic.Results);
                return iRows;
            }
            string sFile = ProcedureFile(oCall[0].Text);
            if (!File.Exists(sFile)) throw new StandInException("Could not find stored procedure '" + oCall[0].Text + "'.");
            List<Token> oDefinition = TSqlTranslator.Tokenize(File.ReadAllText(sFile)).Where(t => t.Kind != TokenKind.Space).ToList();
            int iAs = oDefinition.FindIndex(t => t.Is("AS"));
            TSqlScript oBody = new TSqlScript(oConnection);
            List<string> oNames = new List<string>(), oUnset = new List<string>();
            List<Token> oParameters = oDefinition.GetRange(3, iAs - 3);
            if (oParameters.Count > 1 && oParameters[0].Is("(") && oParameters[oParameters.Count - 1].Is(")"))
                oParameters = oParameters.GetRange(1, oParameters.Count - 2);
            foreach (List<Token> oParameter in SplitTopLevel(oParameters))
            {
                if (oParameter.Count == 0 || oParameter[0].Kind != TokenKind.Variable) continue;
                oNames.Add(oParameter[0].Text);
                int iEq = oParameter.FindIndex(t => t.Is("="));
                if (iEq < 0) oUnset.Add(oParameter[0].Text);
                // OUTPUT is stripped and the body's final values are never copied back to the
                // caller's variables, unlike SQL Server.
                oBody.Variables[oParameter[0].Text] = iEq < 0 ? null : ScalarOf(oParameter.Skip(iEq + 1).Where(t => !t.Is("OUTPUT") && !t.Is("OUT")).ToList());
            }
            List<List<Token>> oArguments = SplitTopLevel(oCall.Skip(1).ToList());
            for (int i = 0; i < oArguments.Count; i++)
            {
                List<Token> oArgument = oArguments[i];
                if (oArgument.Count == 0) continue;
                bool bNamed = oArgument.Count > 2 && oArgument[0].Kind == TokenKind.Variable && oArgument[1].Is("=");
                string sName = bNamed ? oArgument[0].Text : (i < oNames.Count ? oNames[i] : null);
                if (sName == null) throw new StandInException("Procedure or function " + oCall[0].Text + " has too many arguments specified.");
                oBody.Variables[sName] = ScalarOf(bNamed ? oArgument.Skip(2).ToList() : oArgument);
                oUnset.RemoveAll(x => string.Equals(x, sName, StringComparison.OrdinalIgnoreCase));
            }
            if (oUnset.Count > 0)
                throw new StandInException("Procedure or function '" + oDefinition[2].Text + "' expects parameter '" + oUnset[0] + "', which was not supplied.");
            int iAffected = oBody.Run(TSqlTranslator.Join(oDefinition.Skip(iAs + 1).ToList()));
            Results.AddRange(oBody.Results);
            return iAffected;
        }

        private static List<List<Token>> SplitTopLevel(List<Token> oTokens)
        {
            List<List<Token>> oParts = new List<List<Token>> { new List<Token>() };
            int iDepth = 0;
            foreach (Token t in oTokens)
            {
                if (t.Is("(")) iDepth++;
                if (t.Is(")")) iDepth--;
                if (iDepth == 0 && t.Is(",")) { oParts.Add(new List<Token>()); continue; }
                oParts[oParts.Count - 1].Add(t);
            }
            return oParts;
        }

        private object ScalarOf(List<Token> oExpression)
        {
            List<Token> oSelect = new List<Token>(oExpression);
            oSelect.Insert(0, new Token(TokenKind.Word, "SELECT"));
            using (SqliteCommand oCmd = NewCommand(oSelect))
            {
                object o = oCmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        /// <summary>Reads one result set into a table, with the .NET types SQL Server would give its columns.</summary>
        private static DataTable ReadTable(SqliteDataReader oReader)
        {
            DataTable oTable = new DataTable();
            List<object[]> oRows = new List<object[]>();
            while (oReader.Read())
            {
                object[] oValues = new object[oReader.FieldCount];
                for (int i = 0; i < oValues.Length; i++)
                {
                    try { oValues[i] = oReader.GetValue(i); }
                    catch (FormatException) { oValues[i] = oReader.GetString(i); }
                }
                oRows.Add(oValues);
            }
            for (int i = 0; i < oReader.FieldCount; i++)
            {
                string sName = oReader.GetName(i);
                string sBase = sName;
                // Repeated column names are renamed, so two columns named Id come back as Id and
                // Id1, where SqlDataReader keeps both names as Id.
                for (int n = 1; oTable.Columns.Contains(sName); n++) sName = sBase + n;
                oTable.Columns.Add(sName, ColumnType(oReader.GetDataTypeName(i), oRows.Select(r => r[i])));
            }
            foreach (object[] oValues in oRows)
            {
                DataRow oRow = oTable.NewRow();
                for (int i = 0; i < oValues.Length; i++)
                {
                    object v = oValues[i];
                    Type oType = oTable.Columns[i].DataType;
                    if (v == null || v == DBNull.Value) oRow[i] = DBNull.Value;
                    else if (oType == typeof(DateTime) && v is string) oRow[i] = DateTime.Parse((string)v, System.Globalization.CultureInfo.InvariantCulture);
                    else oRow[i] = oType == typeof(object) ? v : Convert.ChangeType(v, oType, System.Globalization.CultureInfo.InvariantCulture);
                }
                oTable.Rows.Add(oRow);
            }
            return oTable;
        }

        private static Type ColumnType(string sDeclared, IEnumerable<object> oValues)
        {
            string s = (sDeclared ?? string.Empty).ToUpperInvariant();
            if (s.StartsWith("BIGINT")) return typeof(long);
            // SMALLINT and TINYINT map to int here; SqlClient gives short and byte.
            if (s.Contains("INT")) return typeof(int);
            if (s.StartsWith("BIT")) return typeof(bool);
            // TIME and DATETIMEOFFSET columns map to DateTime here; SqlClient gives TimeSpan and
            // DateTimeOffset.
            if (s.Contains("DATE") || s.Contains("TIME")) return typeof(DateTime);
            if (s.StartsWith("DECIMAL") || s.StartsWith("NUMERIC") || s.StartsWith("MONEY")) return typeof(decimal);
            if (s.StartsWith("FLOAT") || s.StartsWith("REAL") || s.StartsWith("DOUBLE")) return typeof(double);
            if (s.Contains("CHAR") || s.Contains("TEXT")) return typeof(string);
            if (s.Contains("BINARY") || s.Contains("IMAGE") || s.Contains("BLOB")) return typeof(byte[]);
            // An expression: the type of its values, as SQL Server would type it (whole numbers as int where they fit).
            List<object> oPresent = oValues.Where(v => v != null && v != DBNull.Value).ToList();
            if (oPresent.Count == 0) return typeof(string);
            // Expressions are typed from the values in the result, not from the expression as SQL
            // Server does: a column holding 5 and 3000000000 is long, while the same expression
            // over 5 alone is int.
            if (oPresent.All(v => v is long || v is int)) return oPresent.All(v => Convert.ToInt64(v) >= int.MinValue && Convert.ToInt64(v) <= int.MaxValue) ? typeof(int) : typeof(long);
            // Mixed numbers, decimals included, come back as double, where SQL Server gives
            // decimal for decimal arithmetic.
            if (oPresent.All(v => v is long || v is int || v is double || v is decimal)) return typeof(double);
            if (oPresent.All(v => v is DateTime)) return typeof(DateTime);
            // the text the stand-in gives a datetime expression (GETDATE(), CONVERT(DATETIME, ...), date - n)
            DateTime d;
            if (oPresent.All(v => v is string && ((string)v).Length == 19 && DateTime.TryParseExact((string)v, "yyyy-MM-dd HH:mm:ss",
                System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d))) return typeof(DateTime);
            if (oPresent.All(v => v is string)) return typeof(string);
            return typeof(object);
        }
    }
}

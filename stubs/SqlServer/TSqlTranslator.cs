// Part of the SQL Server stand-in: turns one T-SQL statement into SQLite.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    internal enum TokenKind { Space, Word, Variable, String, Number, Quoted, Symbol }

    internal sealed class Token
    {
        public readonly TokenKind Kind;
        public string Text;
        public Token(TokenKind kind, string text) { Kind = kind; Text = text; }
        public bool Is(string s) { return (Kind == TokenKind.Word || Kind == TokenKind.Symbol) && string.Equals(Text, s, StringComparison.OrdinalIgnoreCase); }
        public override string ToString() { return Text; }
    }

    internal static class TSqlTranslator
    {
        private static bool IsSpace(char c) { return char.IsWhiteSpace(c) || c == '\u00A0'; }
        private static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@'; }

        public static List<Token> Tokenize(string sSql)
        {
            List<Token> oTokens = new List<Token>();
            int i = 0, n = sSql.Length;
            while (i < n)
            {
                char c = sSql[i];
                int iStart = i;
                if (IsSpace(c)) { while (i < n && IsSpace(sSql[i])) i++; oTokens.Add(new Token(TokenKind.Space, " ")); continue; }
                if (c == '-' && i + 1 < n && sSql[i + 1] == '-') { while (i < n && sSql[i] != '\n') i++; oTokens.Add(new Token(TokenKind.Space, " ")); continue; }
                if (c == '/' && i + 1 < n && sSql[i + 1] == '*')
                {
                    int iEnd = sSql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = iEnd < 0 ? n : iEnd + 2;
                    oTokens.Add(new Token(TokenKind.Space, " "));
                    continue;
                }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sSql[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    StringBuilder sb = new StringBuilder("'");
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new StandInException("Unclosed quotation mark after the character string '" + sSql.Substring(iStart) + "'.");
                        if (sSql[i] == '\'')
                        {
                            if (i + 1 < n && sSql[i + 1] == '\'') { sb.Append("''"); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sSql[i++]);
                    }
                    oTokens.Add(new Token(TokenKind.String, sb.Append('\'').ToString()));
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    char cEnd = c == '[' ? ']' : '"';
                    // The first closing mark ends the name here, so ]] or "" inside a name is not
                    // read as one escaped character, as SQL Server reads it. A double-quoted text
                    // is always a name here, while SQL Server reads it as a string when
                    // QUOTED_IDENTIFIER is OFF.
                    int iEnd = sSql.IndexOf(cEnd, i + 1);
                    if (iEnd < 0) throw new StandInException("Unclosed quoted name: " + sSql.Substring(i));
                    oTokens.Add(new Token(TokenKind.Quoted, "\"" + sSql.Substring(i + 1, iEnd - i - 1).Replace("\"", "\"\"") + "\""));
                    i = iEnd + 1;
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sSql[i + 1])))
                {
                    while (i < n && (char.IsDigit(sSql[i]) || sSql[i] == '.')) i++;
                    if (i < n && (sSql[i] == 'e' || sSql[i] == 'E') && i + 1 < n && (char.IsDigit(sSql[i + 1]) || sSql[i + 1] == '-' || sSql[i + 1] == '+')) { i += 2; while (i < n && char.IsDigit(sSql[i])) i++; }
                    oTokens.Add(new Token(TokenKind.Number, sSql.Substring(iStart, i - iStart)));
                    continue;
                }
                if (IsWordChar(c))
                {
                    while (i < n && IsWordChar(sSql[i])) i++;
                    string sWord = sSql.Substring(iStart, i - iStart);
                    oTokens.Add(new Token(sWord.StartsWith("@") && !sWord.StartsWith("@@") ? TokenKind.Variable : TokenKind.Word, sWord));
                    continue;
                }
                string[] sTwo = { "<>", "!=", ">=", "<=", "||", "!<", "!>" };
                string sPair = i + 1 < n ? sSql.Substring(i, 2) : null;
                if (sPair != null && sTwo.Contains(sPair)) { oTokens.Add(new Token(TokenKind.Symbol, sPair)); i += 2; continue; }
                oTokens.Add(new Token(TokenKind.Symbol, c.ToString()));
                i++;
            }
            return oTokens;
        }

        public static string Join(List<Token> oTokens)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Token t in oTokens) sb.Append(sb.Length == 0 ? "" : " ").Append(t.Text);
            return sb.ToString();
        }

        /// <summary>
        /// A statement that contains any of these words, anywhere, fails here, where SQL Server
        /// would run it.
        /// </summary>
        private static readonly string[] Unsupported = { "PIVOT", "UNPIVOT", "MERGE", "OPENQUERY", "OPENROWSET" };

        /// <summary>The SQLite text of one T-SQL statement (its tokens without white space); oIsDateColumn tells whether a column of a table holds dates.</summary>
        public static string ToSqlite(List<Token> oIn, Func<string, string, bool> oIsDateColumn)
        {
            List<Token> t = oIn.Select(x => new Token(x.Kind, x.Text)).ToList();
            foreach (string sWord in Unsupported)
                if (t.Any(x => x.Is(sWord))) throw new StandInException("The SQL Server stand-in cannot turn " + sWord + " into SQLite.");
            if (t.Count > 2 && t[0].Is("CREATE") && t[1].Is("TABLE")) return CreateTable(t);
            if (t.Count > 1 && t[0].Is("INSERT") && !t[1].Is("INTO")) t.Insert(1, new Token(TokenKind.Word, "INTO"));
            int iInto = t[0].Is("SELECT") ? t.FindIndex(x => x.Is("INTO")) : -1;
            if (iInto > 0 && Depth(t, iInto) == 0)
            {
                // SELECT ... INTO name FROM ... creates the table from the query
                Token oName = t[iInto + 1];
                t.RemoveRange(iInto, 2);
                List<Token> oCreate = TokenizeWords(oName.Text.StartsWith("#") ? "CREATE TEMP TABLE" : "CREATE TABLE");
                oCreate.Add(oName);
                oCreate.Add(new Token(TokenKind.Word, "AS"));
                t.InsertRange(0, oCreate);
            }
            ForXmlPath(t);
            Apply(t);
            NestedJoins(t);
            ParenthesizedUnionMembers(t);
            DateLiterals(t, oIsDateColumn);
            List<Token> o = new List<Token>();
            for (int i = 0; i < t.Count; i++)
            {
                Token x = t[i];
                Token next = i + 1 < t.Count ? t[i + 1] : null;
                if (x.Kind == TokenKind.Word && x.Text.StartsWith("#")) { o.Add(new Token(TokenKind.Quoted, "\"" + x.Text + "\"")); continue; }
                if (x.Is("dbo") && next != null && next.Is(".")) { i++; continue; }
                if (next != null && next.Is("(") && x.Kind == TokenKind.Word)
                {
                    // IFNULL returns whichever argument it picks with that argument's own type.
                    // SQL Server's ISNULL converts its result to the type of the first argument,
                    // so a replacement text longer than that type is cut short there but kept
                    // whole here.
                    if (x.Is("ISNULL")) { o.Add(new Token(TokenKind.Word, "IFNULL")); continue; }
                    // LENGTH counts trailing spaces, while SQL Server's LEN leaves them out, so
                    // 'ab  ' gives 4 here and 2 there.
                    if (x.Is("LEN")) { o.Add(new Token(TokenKind.Word, "LENGTH")); continue; }
                    if (x.Is("CONVERT") || x.Is("DATEDIFF") || x.Is("DATENAME"))
                    {
                        // the first argument (a type or a date part) is passed as text
                        int iComma = i + 2, iDepth = 0;
                        for (; iComma < t.Count && !(iDepth == 0 && t[iComma].Is(",")); iComma++)
                        {
                            if (t[iComma].Is("(")) iDepth++;
                            if (t[iComma].Is(")")) iDepth--;
                        }
                        o.Add(new Token(TokenKind.Word, "TSQL_" + x.Text.ToUpperInvariant()));
                        o.Add(next);
                        o.Add(new Token(TokenKind.String, "'" + Join(t.GetRange(i + 2, iComma - i - 2)).Replace(" ", "") + "'"));
                        i = iComma - 1;
                        continue;
                    }
                }
                // A + becomes concatenation only when a string literal stands right beside it. SQL
                // Server also concatenates two character columns with +. Here that stays an
                // addition, and SQLite reads both texts as numbers.
                if (x.Is("+") && o.Count > 0 && next != null && (o[o.Count - 1].Kind == TokenKind.String || next.Kind == TokenKind.String))
                {
                    o.Add(new Token(TokenKind.Symbol, "||"));
                    continue;
                }
                if (x.Is("-") && next != null && next.Kind == TokenKind.Number && o.Count > 0 && IsColumn(o[o.Count - 1]))
                {
                    // column - n: a datetime column gives the date n days earlier
                    int iStart = o.Count - 1;
                    while (iStart >= 2 && o[iStart - 1].Is(".") && IsColumn(o[iStart - 2])) iStart -= 2;
                    List<Token> oColumn = o.GetRange(iStart, o.Count - iStart);
                    o.RemoveRange(iStart, o.Count - iStart);
                    o.Add(new Token(TokenKind.Word, "TSQL_MINUS"));
                    o.Add(new Token(TokenKind.Symbol, "("));
                    o.AddRange(oColumn);
                    o.Add(new Token(TokenKind.Symbol, ","));
                    o.Add(next);
                    o.Add(new Token(TokenKind.Symbol, ")"));
                    i++;
                    continue;
                }
                o.Add(x);
            }
            SelectAliases(o);
            OrderByNames(o);
            ApplyTop(o);
            return Join(o);
        }

        /// <summary>
        /// Only these exact forms, read with the invariant culture, become ISO dates here. SQL
        /// Server accepts more forms and reads numeric ones such as 01/02/2020 by the session's
        /// DATEFORMAT and language settings.
        /// </summary>
        private static readonly string[] DateForms =
        { "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd HH:mm", "yyyy/MM/dd", "yyyy/M/d", "dd-MMM-yyyy HH:mm tt", "dd-MMM-yyyy hh:mm tt",
          "dd-MMM-yyyy HH:mm", "dd-MMM-yyyy", "dd MMM yyyy", "dd MMM yyyy HH:mm:ss", "dd MMM yyyy HH:mm:ss:fff", "MMM dd yyyy",
          "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm" };

        /// <summary>The text of a date in one of the forms the program writes as the ISO text that DATETIME columns hold; null for another text.</summary>
        private static Token DateLiteral(Token x)
        {
            string sText = x.Text.Substring(1, x.Text.Length - 2).Trim();
            DateTime d;
            if (sText.Length < 8 || !char.IsDigit(sText[0]) && !char.IsLetter(sText[0])
                || !DateTime.TryParseExact(sText, DateForms, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d))
                return null;
            // Fractions of a second are dropped here, so a text ending in .123 keeps only its
            // whole seconds. A SQL Server datetime keeps fractions to about three milliseconds.
            return new Token(TokenKind.String, "'" + d.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'");
        }

        private static readonly string[] Comparisons = { "=", "<>", "!=", "<", ">", "<=", ">=" };
        private static readonly string[] DateFunctions = { "DATEDIFF", "DATENAME", "DATEADD", "DATEPART", "YEAR", "MONTH", "DAY" };

        /// <summary>
        /// A date text becomes ISO text where SQL Server converts it to a date: compared with, set into or inserted into a
        /// column that holds dates, or given to a date function (CONVERT to a date type among them). Elsewhere it stays as written.
        /// </summary>
        private static void DateLiterals(List<Token> t, Func<string, string, bool> oIsDateColumn)
        {
            Dictionary<string, string> oTables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < t.Count; i++)
            {
                if (!(t[i - 1].Is("FROM") || t[i - 1].Is("JOIN") || t[i - 1].Is("UPDATE") || t[i - 1].Is("INTO")) || !IsColumn(t[i])) continue;
                int k = i + 2 < t.Count && t[i + 1].Is(".") ? i + 2 : i;
                string sTable = Unquoted(t[k]);
                oTables[sTable] = sTable;
                if (k + 1 < t.Count && t[k + 1].Is("AS")) k++;
                if (k + 1 < t.Count && IsColumn(t[k + 1]) && !JoinWords.Contains(t[k + 1].Text)) oTables[Unquoted(t[k + 1])] = sTable;
            }
            for (int i = 1; i < t.Count; i++)
            {
                Token oDate = t[i].Kind == TokenKind.String ? DateLiteral(t[i]) : null;
                if (oDate == null) continue;
                int iColumn = -1;
                if (Comparisons.Contains(t[i - 1].Text) || t[i - 1].Is("BETWEEN")) iColumn = i - 2;
                else if (t[i - 1].Is("AND") && i >= 4 && t[i - 3].Is("BETWEEN")) iColumn = i - 4;
                else if (i + 2 < t.Count && Comparisons.Contains(t[i + 1].Text)) iColumn = i + 2 + (i + 4 < t.Count && t[i + 3].Is(".") ? 2 : 0);
                Token oColumn = iColumn >= 0 ? t[iColumn] : InsertedColumn(t, i);
                string sQualifier = iColumn >= 2 && t[iColumn - 1].Is(".") ? Unquoted(t[iColumn - 2]) : null;
                Func<Token, string, bool> oDateColumn = (oName, sTableOf) =>
                {
                    string sTable;
                    if (sTableOf != null) return oTables.TryGetValue(sTableOf, out sTable) && oIsDateColumn(sTable, Unquoted(oName));
                    return oTables.Values.Distinct(StringComparer.OrdinalIgnoreCase).Any(x => oIsDateColumn(x, Unquoted(oName)));
                };
                bool bDate = InDateFunction(t, i);
                if (!bDate && oColumn != null && IsColumn(oColumn)) bDate = oDateColumn(oColumn, sQualifier);
                // compared with a datetime expression (GETDATE(), DATEADD, CONVERT / CAST to a date type, a CASE of such results)
                int iFirst = iColumn < 0 || iColumn > i ? iColumn : OperandStart(t, iColumn), iLast = iColumn < i ? iColumn : OperandEnd(t, iColumn);
                if (!bDate && iLast > iFirst && !t[iFirst + 1].Is(".")) bDate = DateExpression(t, iFirst, iLast, oDateColumn);
                if (bDate) t[i] = oDate;
            }
        }

        private static readonly string[] DateValueFunctions = { "GETDATE", "GETUTCDATE", "DATEADD" };

        /// <summary>Whether the tokens s..e are an expression of a date type: a date column, a date-valued function, CONVERT or CAST to a date type, or a CASE with such a result.</summary>
        private static bool DateExpression(List<Token> t, int s, int e, Func<Token, string, bool> oDateColumn)
        {
            if (s == e || (e == s + 2 && t[s + 1].Is("."))) return IsColumn(t[e]) && oDateColumn(t[e], s == e ? null : Unquoted(t[s]));
            if (t[s].Is("(") && Matching(t, s) == e) return DateExpression(t, s + 1, e - 1, oDateColumn);
            if (t[s].Is("CASE") && t[e].Is("END"))
            {
                // each result (after THEN or ELSE, up to the next WHEN, ELSE or the END) at the CASE's own level
                for (int k = s + 1, iDepth = 0, iCase = 0, iResult = -1; k <= e; k++)
                {
                    if (iDepth == 0 && iCase == 0 && (t[k].Is("WHEN") || t[k].Is("ELSE") || k == e))
                    {
                        if (iResult >= 0 && k > iResult && DateExpression(t, iResult, k - 1, oDateColumn)) return true;
                        iResult = t[k].Is("ELSE") ? k + 1 : -1;
                    }
                    else if (iDepth == 0 && iCase == 0 && t[k].Is("THEN")) iResult = k + 1;
                    else if (t[k].Is("(")) iDepth++;
                    else if (t[k].Is(")")) iDepth--;
                    else if (t[k].Is("CASE")) iCase++;
                    else if (t[k].Is("END")) iCase--;
                }
                return false;
            }
            if (t[s].Kind != TokenKind.Word || s + 1 >= e || !t[s + 1].Is("(") || Matching(t, s + 1) != e) return false;
            string sType = t[s].Is("CONVERT") ? t[s + 2].Text : t[s].Is("CAST") ? t[e - 1].Text : "";
            if (t[s].Is("CAST") && t[e - 1].Is(")")) sType = t[t.FindLastIndex(e - 2, x => x.Is("(")) - 1].Text;
            return DateValueFunctions.Contains(t[s].Text.ToUpperInvariant()) || sType.ToUpperInvariant().Contains("DATE") || sType.ToUpperInvariant().Contains("TIME");
        }

        /// <summary>The first token of the operand that ends at iEnd (a column, a call, a bracketed expression or a CASE).</summary>
        private static int OperandStart(List<Token> t, int iEnd)
        {
            int k = iEnd;
            for (int iDepth = 0, iCase = 0; k > 0; k--)
            {
                if (t[k].Is(")")) iDepth++;
                else if (t[k].Is("(")) iDepth--;
                else if (t[k].Is("END")) iCase++;
                else if (t[k].Is("CASE")) iCase--;
                if (iDepth == 0 && iCase == 0) break;
            }
            return k > 0 && t[k].Is("(") && t[k - 1].Kind == TokenKind.Word && !Keywords.Contains(t[k - 1].Text) ? k - 1 : k;
        }

        /// <summary>The last token of the operand that starts at iStart.</summary>
        private static int OperandEnd(List<Token> t, int iStart)
        {
            if (t[iStart].Is("(")) return Matching(t, iStart);
            if (iStart + 1 < t.Count && t[iStart + 1].Is("(") && t[iStart].Kind == TokenKind.Word) return Matching(t, iStart + 1);
            if (!t[iStart].Is("CASE")) return iStart;
            int k = iStart + 1;
            for (int iCase = 1; k < t.Count; k++)
            {
                if (t[k].Is("CASE")) iCase++;
                else if (t[k].Is("END") && --iCase == 0) break;
            }
            return k;
        }

        private static string Unquoted(Token x) { return x.Kind == TokenKind.Quoted ? x.Text.Substring(1, x.Text.Length - 2) : x.Text; }

        /// <summary>Whether the text at i is an argument of a date function or of CONVERT to a date type.</summary>
        private static bool InDateFunction(List<Token> t, int i)
        {
            int iOpen = i - 1;
            for (int iDepth = 0; iOpen > 0; iOpen--)
            {
                if (t[iOpen].Is(")")) iDepth++;
                else if (t[iOpen].Is("(") && iDepth-- == 0) break;
            }
            if (iOpen < 1) return false;
            string sFunction = t[iOpen - 1].Text.ToUpperInvariant();
            return DateFunctions.Contains(sFunction) || ((sFunction == "CONVERT" || sFunction == "CAST") && t.Skip(iOpen + 1).Take(Matching(t, iOpen) - iOpen)
                .Any(x => x.Kind == TokenKind.Word && (x.Text.ToUpperInvariant().Contains("DATE") || x.Text.ToUpperInvariant().Contains("TIME"))));
        }

        /// <summary>The column of INSERT INTO name (columns) VALUES (...) that the text at i, a whole value, goes into; null elsewhere.</summary>
        private static Token InsertedColumn(List<Token> t, int i)
        {
            if (!t[0].Is("INSERT") || i + 1 >= t.Count || !(t[i - 1].Is("(") || t[i - 1].Is(",")) || !(t[i + 1].Is(")") || t[i + 1].Is(","))) return null;
            int iOpen = i - 1, iPosition = 0;
            for (int iDepth = 0; iOpen > 0; iOpen--)
            {
                if (t[iOpen].Is(")")) iDepth++;
                else if (t[iOpen].Is("(") && iDepth-- == 0) break;
                else if (iDepth == 0 && t[iOpen].Is(",")) iPosition++;
            }
            int iValues = TopLevel(t, "VALUES");
            int iList = t.FindIndex(x => x.Is("("));
            if (iValues < 0 || iOpen < iValues || !(t[iOpen - 1].Is("VALUES") || t[iOpen - 1].Is(",")) || iList < 0 || iList > iValues) return null;
            List<List<Token>> oColumns = new List<List<Token>> { new List<Token>() };
            for (int k = iList + 1; k < iValues && !t[k].Is(")"); k++)
                if (t[k].Is(",")) oColumns.Add(new List<Token>()); else oColumns[oColumns.Count - 1].Add(t[k]);
            return iPosition < oColumns.Count && oColumns[iPosition].Count > 0 ? oColumns[iPosition].Last() : null;
        }

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "ON", "WHEN", "THEN", "ELSE", "END", "CASE", "AS", "IN", "IS", "NULL",
          "BY", "SET", "VALUES", "BETWEEN", "LIKE", "UNION", "ALL", "JOIN", "DISTINCT", "TOP", "INTO", "RETURN", "EXISTS" };

        private static bool IsColumn(Token x)
        {
            return x.Kind == TokenKind.Quoted || (x.Kind == TokenKind.Word && !Keywords.Contains(x.Text));
        }

        private static int Depth(List<Token> t, int iAt)
        {
            int iDepth = 0;
            for (int i = 0; i < iAt; i++) { if (t[i].Is("(")) iDepth++; else if (t[i].Is(")")) iDepth--; }
            return iDepth;
        }

        /// <summary>(SELECT expr FROM ... FOR XML PATH('')) becomes (SELECT GROUP_CONCAT(v, '') FROM (SELECT expr AS v FROM ...)).</summary>
        private static void ForXmlPath(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!(t[i].Is("FOR") && i + 1 < t.Count && t[i + 1].Is("XML"))) continue;
                // PATH('') is turned into GROUP_CONCAT, which joins the values as plain text, so
                // characters such as & and < come out unchanged. SQL Server writes them as XML
                // entities like &amp; and &lt;. Every other FOR XML form fails here.
                if (!(i + 5 < t.Count && t[i + 2].Is("PATH") && t[i + 4].Text == "''" && t[i + 5].Is(")")))
                    throw new StandInException("The SQL Server stand-in cannot turn FOR XML other than PATH('') into SQLite.");
                int iSelect = i;
                for (int iDepth = 0; iSelect >= 0; iSelect--)
                {
                    if (t[iSelect].Is(")")) iDepth++;
                    else if (t[iSelect].Is("(")) { if (iDepth == 0) break; iDepth--; }
                }
                int iFrom = t.FindIndex(iSelect, x => x.Is("FROM"));
                t.RemoveRange(i, 6);
                t.Insert(i, new Token(TokenKind.Symbol, ")"));
                t.Insert(iFrom, new Token(TokenKind.Word, "AS"));
                t.Insert(iFrom + 1, new Token(TokenKind.Word, "TSQL_V"));
                t.InsertRange(iSelect + 1, TokenizeWords("SELECT GROUP_CONCAT ( TSQL_V , '' ) FROM ("));
            }
        }

        private static readonly HashSet<string> JoinWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "ON", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER", "JOIN", "WHERE", "ORDER", "GROUP", "APPLY", "," };

        private static int Matching(List<Token> t, int iOpen)
        {
            for (int i = iOpen, iDepth = 0; i < t.Count; i++)
            {
                if (t[i].Is("(")) iDepth++;
                else if (t[i].Is(")") && --iDepth == 0) return i;
            }
            throw new StandInException("Incorrect syntax: a parenthesis is not closed.");
        }

        private static int TopLevel(List<Token> t, string sWord, int iFrom = 0)
        {
            for (int i = iFrom, iDepth = 0; i < t.Count; i++)
            {
                if (t[i].Is("(")) iDepth++;
                else if (t[i].Is(")")) iDepth--;
                else if (iDepth == 0 && t[i].Is(sWord)) return i;
            }
            return -1;
        }

        /// <summary>
        /// CROSS / OUTER APPLY (SELECT [TOP n] list FROM tables [WHERE w] [ORDER BY o]) X, which SQLite lacks, becomes
        /// [LEFT] JOIN (SELECT list, the rows' rowids FROM tables) X ON X's rowids IN (SELECT rowids FROM tables WHERE w ORDER BY o LIMIT n):
        /// the correlated WHERE picks the same rows for each outer row. An item of the list that reads the outer query is
        /// taken out of the subquery: X.name becomes that item and X.* gets it added. A subquery of UNIONs reads no outer
        /// row and is joined as it is. Other forms fail naming the construct.
        /// </summary>
        private static void Apply(List<Token> t)
        {
            for (int i = 1; i < t.Count; i++)
            {
                if (!t[i].Is("APPLY")) continue;
                bool bOuter = t[i - 1].Is("OUTER");
                if (!(bOuter || t[i - 1].Is("CROSS")) || i + 1 >= t.Count || !t[i + 1].Is("("))
                    throw new StandInException("The SQL Server stand-in cannot turn this APPLY into SQLite.");
                int iClose = Matching(t, i + 1);
                List<Token> oInner = t.GetRange(i + 2, iClose - i - 2);
                int iAlias = iClose + 1 < t.Count && t[iClose + 1].Is("AS") ? iClose + 2 : iClose + 1;
                Token oAlias = t[iAlias];
                List<Token> oJoin;
                List<KeyValuePair<Token, List<Token>>> oOuterItems = new List<KeyValuePair<Token, List<Token>>>();
                if (TopLevel(oInner, "UNION") >= 0)
                {
                    oJoin = TokenizeWords(bOuter ? "LEFT JOIN (" : "CROSS JOIN (");
                    oJoin.AddRange(oInner);
                    oJoin.Add(new Token(TokenKind.Symbol, ")"));
                    oJoin.Add(oAlias);
                    if (bOuter) oJoin.AddRange(TokenizeWords("ON 1 = 1"));
                }
                else
                {
                    oJoin = ApplyJoin(oInner, oAlias, bOuter, oOuterItems);
                }
                t.RemoveRange(i - 1, iAlias - i + 2);
                t.InsertRange(i - 1, oJoin);
                if (oOuterItems.Count > 0) OuterItems(t, i - 1, oJoin.Count, oAlias, oOuterItems);
            }
        }

        /// <summary>Outside the join at [iJoin, iJoin + iCount): X.* gets the APPLY's items that read the outer query added, X.name becomes its item.</summary>
        private static void OuterItems(List<Token> t, int iJoin, int iCount, Token oAlias, List<KeyValuePair<Token, List<Token>>> oItems)
        {
            List<Token> o = new List<Token>();
            for (int k = 0; k < t.Count; k++)
            {
                bool bRef = (k < iJoin || k >= iJoin + iCount) && k + 2 < t.Count && t[k + 1].Is(".") && string.Equals(t[k].Text, oAlias.Text, StringComparison.OrdinalIgnoreCase);
                List<Token> oItem = bRef ? oItems.Where(x => string.Equals(Unquoted(x.Key), Unquoted(t[k + 2]), StringComparison.OrdinalIgnoreCase)).Select(x => x.Value).FirstOrDefault() : null;
                if (bRef && t[k + 2].Is("*"))
                {
                    o.AddRange(t.GetRange(k, 3));
                    foreach (KeyValuePair<Token, List<Token>> x in oItems)
                    {
                        o.Add(new Token(TokenKind.Symbol, ","));
                        o.AddRange(x.Value);
                        o.Add(new Token(TokenKind.Word, "AS"));
                        o.Add(x.Key);
                    }
                }
                else if (oItem != null) o.AddRange(oItem.Count > 3 ? TokenizeWords("(").Concat(oItem).Concat(TokenizeWords(")")) : oItem);
                else { o.Add(t[k]); continue; }
                k += 2;
            }
            t.Clear();
            t.AddRange(o);
        }

        private static List<Token> ApplyJoin(List<Token> oInner, Token oAlias, bool bOuter, List<KeyValuePair<Token, List<Token>>> oOuterItems)
        {
            string sForm = "The SQL Server stand-in cannot turn this " + (bOuter ? "OUTER" : "CROSS") + " APPLY into SQLite: ";
            if (oInner.Count == 0 || !oInner[0].Is("SELECT")) throw new StandInException(sForm + "its subquery is no SELECT.");
            int iList = 1;
            List<Token> oLimit = null;
            if (oInner[iList].Is("TOP"))
            {
                int iEnd = oInner[iList + 1].Is("(") ? Matching(oInner, iList + 1) + 1 : iList + 2;
                oLimit = oInner.GetRange(iList + 1, iEnd - iList - 1);
                iList = iEnd;
            }
            int iFrom = TopLevel(oInner, "FROM");
            if (iFrom < 0 || TopLevel(oInner, "GROUP") >= 0) throw new StandInException(sForm + "it has no FROM or it groups.");
            int iWhere = TopLevel(oInner, "WHERE", iFrom);
            int iOrder = TopLevel(oInner, "ORDER", iFrom);
            int iTablesEnd = iWhere >= 0 ? iWhere : (iOrder >= 0 ? iOrder : oInner.Count);
            List<Token> oTables = oInner.GetRange(iFrom + 1, iTablesEnd - iFrom - 1);
            // the alias of each table of the FROM clause
            List<string> oAliases = new List<string>();
            for (int k = -1, iDepth = 0; k < oTables.Count; k++)
            {
                if (k >= 0 && oTables[k].Is("(")) iDepth++;
                if (k >= 0 && oTables[k].Is(")")) iDepth--;
                if (iDepth != 0 || !(k == -1 || oTables[k].Is("JOIN"))) continue;
                if (k + 1 >= oTables.Count || !(oTables[k + 1].Kind == TokenKind.Word || oTables[k + 1].Kind == TokenKind.Quoted))
                    throw new StandInException(sForm + "it reads a derived table.");
                int a = k + 2;
                if (a < oTables.Count && oTables[a].Is(".")) a += 2;
                if (a < oTables.Count && oTables[a].Is("AS")) a++;
                oAliases.Add(a < oTables.Count && (oTables[a].Kind == TokenKind.Word || oTables[a].Kind == TokenKind.Quoted) && !JoinWords.Contains(oTables[a].Text) ? oTables[a].Text : oTables[a - 1].Text);
            }
            // the select list, each item followed by a comma, less the items that read the outer query (kept with their names)
            List<Token> oList = new List<Token>(), oItem = new List<Token>();
            for (int k = iList, iDepth = 0; k <= iFrom; k++)
            {
                if (oInner[k].Is("(")) iDepth++;
                if (oInner[k].Is(")")) iDepth--;
                if (k < iFrom && !(iDepth == 0 && oInner[k].Is(","))) { oItem.Add(oInner[k]); continue; }
                int n = oItem.Count;
                bool bReadsOuter = Enumerable.Range(0, Math.Max(0, n - 1)).Any(a => oItem[a + 1].Is(".") && (oItem[a].Kind == TokenKind.Word || oItem[a].Kind == TokenKind.Quoted)
                    && !oAliases.Contains(oItem[a].Text, StringComparer.OrdinalIgnoreCase));
                bool bAlias = n > 2 && IsColumn(oItem[n - 1]) && (oItem[n - 2].Is("AS") || !(oItem[n - 2].Kind == TokenKind.Symbol && !oItem[n - 2].Is(")")));
                if (!bReadsOuter) oList.AddRange(oItem.Concat(TokenizeWords(",")));
                else if (bAlias) oOuterItems.Add(new KeyValuePair<Token, List<Token>>(oItem[n - 1], oItem.GetRange(0, oItem[n - 2].Is("AS") ? n - 2 : n - 1)));
                else if (n > 2 && oItem[n - 2].Is(".")) oOuterItems.Add(new KeyValuePair<Token, List<Token>>(oItem[n - 1], oItem));
                else throw new StandInException(sForm + "an item of its select list reads the outer query and has no name.");
                oItem = new List<Token>();
            }
            StringBuilder sbKeys = new StringBuilder(), sbNamed = new StringBuilder(), sbOuter = new StringBuilder();
            for (int k = 0; k < oAliases.Count; k++)
            {
                string sSep = k == 0 ? "" : ", ";
                sbKeys.Append(sSep).Append(oAliases[k]).Append(".rowid");
                sbNamed.Append(sSep).Append(oAliases[k]).Append(".rowid AS TSQL_R").Append(k);
                sbOuter.Append(sSep).Append(oAlias.Text).Append(".TSQL_R").Append(k);
            }
            List<Token> oJoin = TokenizeWords(bOuter ? "LEFT JOIN ( SELECT" : "JOIN ( SELECT");
            oJoin.AddRange(oList);
            oJoin.AddRange(TokenizeWords(sbNamed.ToString()));
            oJoin.Add(new Token(TokenKind.Word, "FROM"));
            oJoin.AddRange(oTables);
            oJoin.Add(new Token(TokenKind.Symbol, ")"));
            oJoin.Add(oAlias);
            oJoin.AddRange(TokenizeWords("ON ( " + sbOuter + " ) IN ( SELECT " + sbKeys + " FROM"));
            oJoin.AddRange(oInner.GetRange(iFrom + 1, oInner.Count - iFrom - 1));
            if (oLimit != null)
            {
                oJoin.Add(new Token(TokenKind.Word, "LIMIT"));
                oJoin.AddRange(oLimit);
            }
            oJoin.Add(new Token(TokenKind.Symbol, ")"));
            return oJoin;
        }

        private static readonly HashSet<string> JoinStarts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "JOIN" };

        /// <summary>
        /// SQL Server's nested join X JOIN A JOIN B ON b ON a, which SQLite does not take, becomes X JOIN (A JOIN B ON b) ON a,
        /// at any depth: the ON of a join whose table is followed by another join is the one left when each later join has taken its own.
        /// </summary>
        private static void NestedJoins(List<Token> t)
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!t[i].Is("JOIN")) continue;
                int k = t[i + 1].Is("(") ? Matching(t, i + 1) + 1 : i + 2;
                while (k + 1 < t.Count && t[k].Is(".")) k += 2;
                if (k < t.Count && t[k].Is("AS")) k++;
                if (k < t.Count && IsColumn(t[k]) && !JoinWords.Contains(t[k].Text)) k++;
                if (k >= t.Count || !JoinStarts.Contains(t[k].Text)) continue;
                for (int iPending = 1, iDepth = 0; k < t.Count; k++)
                {
                    if (t[k].Is("(")) iDepth++;
                    else if (t[k].Is(")") && --iDepth < 0) break;
                    else if (iDepth == 0 && t[k].Is("JOIN") && !t[k - 1].Is("CROSS")) iPending++;
                    else if (iDepth == 0 && t[k].Is("ON") && --iPending == 0)
                    {
                        t.Insert(k, new Token(TokenKind.Symbol, ")"));
                        t.Insert(i + 1, new Token(TokenKind.Symbol, "("));
                        break;
                    }
                }
            }
        }

        private static bool IsSetOperator(Token x) { return x != null && (x.Is("UNION") || x.Is("ALL") || x.Is("EXCEPT") || x.Is("INTERSECT")); }

        /// <summary>(SELECT ...) UNION (SELECT ...), or a statement (SELECT ...) [ORDER BY ...]: SQLite takes no parenthesized member, so each becomes SELECT * FROM (SELECT ...).</summary>
        private static void ParenthesizedUnionMembers(List<Token> t)
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!t[i].Is("(") || !t[i + 1].Is("SELECT")) continue;
                Token oBefore = i > 0 ? t[i - 1] : null;
                if (!(oBefore == null || oBefore.Is("(") || IsSetOperator(oBefore))) continue;
                int iClose = i, iDepth = 0;
                for (; iClose < t.Count; iClose++)
                {
                    if (t[iClose].Is("(")) iDepth++;
                    else if (t[iClose].Is(")") && --iDepth == 0) break;
                }
                Token oAfter = iClose + 1 < t.Count ? t[iClose + 1] : null;
                if (!(IsSetOperator(oBefore) || (oAfter != null && (oAfter.Is("UNION") || oAfter.Is("EXCEPT") || oAfter.Is("INTERSECT")))
                    || (oBefore == null && (oAfter == null || oAfter.Is("ORDER"))))) continue;
                t.InsertRange(i, TokenizeWords("SELECT * FROM"));
                i += 3;
            }
        }

        private static List<Token> TokenizeWords(string s) { return Tokenize(s).Where(x => x.Kind != TokenKind.Space).ToList(); }

        /// <summary>SELECT name = expr, ... becomes SELECT expr AS name, ...</summary>
        private static void SelectAliases(List<Token> o)
        {
            for (int i = 0; i + 2 < o.Count; i++)
            {
                if (!(o[i].Is("SELECT") || o[i].Is(",")) || !IsColumn(o[i + 1]) || !o[i + 2].Is("=")) continue;
                if (o[i].Is(",") && !InSelectList(o, i)) continue;
                int iEnd = i + 3, iDepth = 0, iCase = 0;
                for (; iEnd < o.Count; iEnd++)
                {
                    Token x = o[iEnd];
                    if (x.Is("(")) iDepth++;
                    else if (x.Is(")")) { if (iDepth == 0) break; iDepth--; }
                    else if (x.Is("CASE")) iCase++;
                    else if (x.Is("END") && iCase > 0) iCase--;
                    else if (iDepth == 0 && iCase == 0 && (x.Is(",") || x.Is("FROM") || x.Is("INTO") || x.Is("WHERE") || x.Is("UNION") || x.Is("ORDER"))) break;
                }
                Token oName = o[i + 1];
                o.RemoveRange(i + 1, 2);
                o.Insert(iEnd - 2, new Token(TokenKind.Word, "AS"));
                o.Insert(iEnd - 1, oName);
            }
        }

        /// <summary>
        /// ORDER BY name: SQL Server takes it as the select-list item Q.name, SQLite only as an AS name (else as a column of the
        /// tables, which may be ambiguous), so an item Q.name without AS that ORDER BY names gets AS name.
        /// </summary>
        private static void OrderByNames(List<Token> o)
        {
            for (int i = 1; i + 2 < o.Count; i++)
            {
                if (!o[i].Is("ORDER") || !o[i + 1].Is("BY")) continue;
                int iSelect = i - 1, iFrom = -1;
                for (int iDepth = 0; iSelect >= 0 && iDepth >= 0 && !(iDepth == 0 && o[iSelect].Is("SELECT")); iSelect--)
                {
                    if (o[iSelect].Is(")")) iDepth++;
                    else if (o[iSelect].Is("(")) iDepth--;
                    else if (iDepth == 0 && o[iSelect].Is("FROM")) iFrom = iSelect;
                }
                if (iSelect < 0 || !o[iSelect].Is("SELECT") || iFrom < 0) continue;
                for (int k = i + 2; k < o.Count; k++)
                {
                    int iEnd = k;
                    for (int iDepth = 0; iEnd < o.Count; iEnd++)
                    {
                        if (o[iEnd].Is("(")) iDepth++;
                        else if (o[iEnd].Is(")") && --iDepth < 0) break;
                        else if (iDepth == 0 && (o[iEnd].Is(",") || o[iEnd].Is("LIMIT"))) break;
                    }
                    int n = iEnd - k - (o[iEnd - 1].Is("ASC") || o[iEnd - 1].Is("DESC") ? 1 : 0);
                    if (n == 1 && IsColumn(o[k]) && NameItem(o, iSelect, iFrom, o[k])) { iEnd += 2; iFrom += 2; }
                    if (iEnd >= o.Count || !o[iEnd].Is(",")) break;
                    k = iEnd;
                }
            }
        }

        /// <summary>Gives the item Q.name of the select list at (iSelect, iFrom) the name AS name, unless an item has that name already.</summary>
        private static bool NameItem(List<Token> o, int iSelect, int iFrom, Token oName)
        {
            Func<Token, bool> bSame = x => string.Equals(Unquoted(x), Unquoted(oName), StringComparison.OrdinalIgnoreCase);
            int iItem = -1;
            for (int a = iSelect + 1, iDepth = 0; a < iFrom; a++)
            {
                if (o[a].Is("(")) iDepth++;
                else if (o[a].Is(")")) iDepth--;
                else if (iDepth == 0 && bSame(o[a]) && !o[a - 1].Is(".")) return false;
                else if (iItem < 0 && iDepth == 0 && a + 3 <= iFrom && (o[a - 1].Is(",") || o[a - 1].Is("SELECT") || o[a - 1].Is("DISTINCT")) && IsColumn(o[a])
                         && o[a + 1].Is(".") && bSame(o[a + 2]) && (a + 3 == iFrom || o[a + 3].Is(",")))
                    iItem = a + 3;
            }
            if (iItem < 0) return false;
            o.InsertRange(iItem, new[] { new Token(TokenKind.Word, "AS"), oName });
            return true;
        }

        /// <summary>Whether the comma at i separates items of a SELECT list (at the same depth, after SELECT, before FROM).</summary>
        private static bool InSelectList(List<Token> o, int i)
        {
            for (int k = i - 1, iDepth = 0; k >= 0; k--)
            {
                if (o[k].Is(")")) iDepth++;
                else if (o[k].Is("(")) { if (iDepth == 0) return false; iDepth--; }
                else if (iDepth == 0 && (o[k].Is("FROM") || o[k].Is("WHERE") || o[k].Is("SET") || o[k].Is("VALUES") || o[k].Is("BY"))) return false;
                else if (iDepth == 0 && o[k].Is("SELECT")) return true;
            }
            return false;
        }

        /// <summary>SELECT [DISTINCT] TOP n ... becomes SELECT [DISTINCT] ... LIMIT n at the end of that SELECT's scope.</summary>
        private static void ApplyTop(List<Token> o)
        {
            for (int i = 0; i < o.Count; i++)
            {
                if (!o[i].Is("SELECT")) continue;
                int j = i + 1;
                if (j < o.Count && (o[j].Is("DISTINCT") || o[j].Is("ALL"))) j++;
                if (j >= o.Count || !o[j].Is("TOP")) continue;
                int iCountEnd = j + 2;
                List<Token> oCount;
                if (j + 1 < o.Count && o[j + 1].Is("("))
                {
                    iCountEnd = o.FindIndex(j + 1, x => x.Is(")")) + 1;
                    oCount = o.GetRange(j + 2, iCountEnd - j - 3);
                }
                else oCount = o.GetRange(j + 1, 1);
                // TOP ... PERCENT fails here, where SQL Server returns that share of the rows.
                if (iCountEnd < o.Count && o[iCountEnd].Is("PERCENT")) throw new StandInException("The SQL Server stand-in cannot turn TOP ... PERCENT into SQLite.");
                o.RemoveRange(j, iCountEnd - j);
                int iDepth = 0, k = j;
                for (; k < o.Count; k++)
                {
                    if (o[k].Is("(")) iDepth++;
                    else if (o[k].Is(")")) { if (iDepth == 0) break; iDepth--; }
                }
                List<Token> oLimit = new List<Token> { new Token(TokenKind.Word, "LIMIT") };
                oLimit.AddRange(oCount);
                o.InsertRange(k, oLimit);
            }
        }

        /// <summary>CREATE TABLE with SQL Server types: text columns compare without case, IDENTITY keys number themselves.</summary>
        private static string CreateTable(List<Token> t)
        {
            if (t[2].Text.StartsWith("#")) t.Insert(1, new Token(TokenKind.Word, "TEMP"));
            StringBuilder sb = new StringBuilder();
            int iDepth = 0;
            for (int i = 0; i < t.Count; i++)
            {
                Token x = t[i];
                if (x.Is("(") && i + 2 < t.Count && t[i + 1].Is("MAX") && t[i + 2].Is(")")) { i += 2; continue; }
                if (x.Is("DEFAULT") && i + 3 < t.Count && t[i + 1].Is("GETDATE"))
                {
                    // datetime('now', 'localtime') gives local time as text in whole seconds,
                    // while GETDATE() in SQL Server keeps fractions of a second.
                    sb.Append(" DEFAULT (datetime('now', 'localtime'))");
                    i += 3;
                    continue;
                }
                if (x.Is("(")) iDepth++;
                if (x.Is(")")) iDepth--;
                if (x.Is("IDENTITY"))
                {
                    // The seed and increment of IDENTITY are skipped here, so an IDENTITY(100, 5)
                    // column numbers its rows 1, 2, 3 through AUTOINCREMENT. SQL Server starts at
                    // the seed and steps by the increment. Here an IDENTITY column must also be
                    // the primary key, or the statement fails, which SQL Server does not require.
                    if (i + 1 < t.Count && t[i + 1].Is("(")) i = t.FindIndex(i, y => y.Is(")"));
                    int iKey = t.FindIndex(i, y => y.Is("PRIMARY"));
                    if (iKey < 0) throw new StandInException("The SQL Server stand-in needs an IDENTITY column to be the primary key.");
                    // turn "<name> INT IDENTITY(1,1) ... PRIMARY KEY" into "<name> INTEGER PRIMARY KEY AUTOINCREMENT"
                    string s = sb.ToString().TrimEnd();
                    int iType = s.LastIndexOf(' ');
                    sb.Length = 0;
                    sb.Append(s.Substring(0, iType)).Append(" INTEGER PRIMARY KEY AUTOINCREMENT");
                    t.RemoveRange(iKey, 2);
                    continue;
                }
                if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED")) continue;
                sb.Append(sb.Length == 0 ? "" : " ").Append(x.Kind == TokenKind.Word && x.Text.StartsWith("#") ? "\"" + x.Text + "\"" : x.Text);
                string sType = x.Text.ToUpperInvariant();
                if (iDepth == 1 && x.Kind == TokenKind.Word && (sType.EndsWith("CHAR") || sType.EndsWith("TEXT")) && i > 0 && (t[i - 1].Kind == TokenKind.Word || t[i - 1].Kind == TokenKind.Quoted))
                {
                    if (i + 1 < t.Count && t[i + 1].Is("(") && !t[i + 2].Is("MAX"))
                    {
                        int iClose = t.FindIndex(i, y => y.Is(")"));
                        sb.Append(Join(t.GetRange(i + 1, iClose - i)).Replace(" ", ""));
                        i = iClose;
                    }
                    // SQLite's NOCASE folds only ASCII letters, so 'É' and 'é' still differ here.
                    // A case-insensitive SQL Server collation treats them as equal as well.
                    sb.Append(" COLLATE NOCASE");
                }
            }
            return sb.ToString();
        }
    }
}

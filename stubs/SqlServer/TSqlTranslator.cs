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

        private static readonly string[] Unsupported = { "APPLY", "PIVOT", "UNPIVOT", "MERGE", "OPENQUERY", "OPENROWSET" };

        /// <summary>The SQLite text of one T-SQL statement (its tokens without white space).</summary>
        public static string ToSqlite(List<Token> oIn)
        {
            List<Token> t = oIn.Select(x => new Token(x.Kind, x.Text)).ToList();
            foreach (string sWord in Unsupported)
                if (t.Any(x => x.Is(sWord))) throw new StandInException("The SQL Server stand-in cannot turn " + sWord + " into SQLite.");
            if (t.Count > 2 && t[0].Is("CREATE") && t[1].Is("TABLE")) return CreateTable(t);
            List<Token> o = new List<Token>();
            for (int i = 0; i < t.Count; i++)
            {
                Token x = t[i];
                Token next = i + 1 < t.Count ? t[i + 1] : null;
                if (x.Kind == TokenKind.Word && x.Text.StartsWith("#")) { o.Add(new Token(TokenKind.Quoted, "\"" + x.Text + "\"")); continue; }
                if (x.Is("dbo") && next != null && next.Is(".")) { i++; continue; }
                if (next != null && next.Is("(") && x.Kind == TokenKind.Word)
                {
                    if (x.Is("ISNULL")) { o.Add(new Token(TokenKind.Word, "IFNULL")); continue; }
                    if (x.Is("LEN")) { o.Add(new Token(TokenKind.Word, "LENGTH")); continue; }
                }
                if (x.Is("+") && o.Count > 0 && next != null && (o[o.Count - 1].Kind == TokenKind.String || next.Kind == TokenKind.String))
                {
                    o.Add(new Token(TokenKind.Symbol, "||"));
                    continue;
                }
                o.Add(x);
            }
            ApplyTop(o);
            return Join(o);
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
            StringBuilder sb = new StringBuilder();
            int iDepth = 0;
            for (int i = 0; i < t.Count; i++)
            {
                Token x = t[i];
                if (x.Is("(") && i + 2 < t.Count && t[i + 1].Is("MAX") && t[i + 2].Is(")")) { i += 2; continue; }
                if (x.Is("DEFAULT") && i + 3 < t.Count && t[i + 1].Is("GETDATE"))
                {
                    sb.Append(" DEFAULT (datetime('now', 'localtime'))");
                    i += 3;
                    continue;
                }
                if (x.Is("(")) iDepth++;
                if (x.Is(")")) iDepth--;
                if (x.Is("IDENTITY"))
                {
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
                    sb.Append(" COLLATE NOCASE");
                }
            }
            return sb.ToString();
        }
    }
}

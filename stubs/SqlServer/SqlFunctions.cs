// Part of the SQL Server stand-in: the T-SQL functions that SQLite lacks, as SQLite user functions.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal static class SqlFunctions
    {
        private static bool bRegistered;
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public static void Register()
        {
            if (bRegistered) return;
            foreach (Type oType in typeof(SqlFunctions).GetNestedTypes(System.Reflection.BindingFlags.NonPublic))
                if (oType.IsSubclassOf(typeof(SqliteFunction)) && !oType.IsAbstract) SqliteFunction.RegisterFunction(oType);
            bRegistered = true;
        }

        private static string Text(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss", Invariant); }

        /// <summary>A date stored by SQL Server's rules: ISO text as the stand-in writes it, or a date in one of the text forms T-SQL reads.</summary>
        private static bool TryDate(object o, out DateTime d)
        {
            d = DateTime.MinValue;
            if (o is DateTime) { d = (DateTime)o; return true; }
            string s = o as string;
            if (string.IsNullOrWhiteSpace(s)) return false;
            if (!DateTime.TryParse(s.Trim(), Invariant, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out d)) return false;
            // a time without a date is that time on 1 January 1900
            if (d.Date == DateTime.MinValue.Date) d = new DateTime(1900, 1, 1).Add(d.TimeOfDay);
            return true;
        }

        /// <summary>A value that is a date as the stand-in stores one: ISO text (yyyy-MM-dd ...).</summary>
        private static bool IsoDate(object o, out DateTime d)
        {
            d = DateTime.MinValue;
            string s = o as string;
            return s != null && s.Length >= 10 && s[4] == '-' && TryDate(s, out d);
        }

        private static DateTime Date(object o)
        {
            DateTime d;
            if (!TryDate(o, out d)) throw new StandInException("Conversion failed when converting date and/or time from character string.");
            return d;
        }

        private static bool IsNull(object o) { return o == null || o is DBNull; }

        /// <summary>
        /// A T-SQL function: what it raises goes back to SQLite as the statement's error (an exception that left the callback
        /// would unwind through SQLite's native frames, after which the process hangs at its next garbage collection).
        /// </summary>
        private abstract class TSqlFunction : SqliteFunction
        {
            public sealed override object Invoke(object[] args)
            {
                try { return Value(args); }
                catch (Exception ex) { return ex; }
            }

            protected abstract object Value(object[] args);
        }

        [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        private sealed class GetDateFunction : TSqlFunction
        {
            /// <summary>
            /// Gives text to the whole second, unlike SQL Server's GETDATE, which returns a
            /// datetime with fractions of a second.
            /// </summary>
            protected override object Value(object[] args) { return Text(DateTime.Now); }
        }

        /// <summary>CONVERT(type, value[, style]), with the type passed as text.</summary>
        [SqliteFunction(Name = "TSQL_CONVERT", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class ConvertFunction : TSqlFunction
        {
            protected override object Value(object[] args)
            {
                string sType = ((string)args[0]).ToUpperInvariant();
                object v = args[1];
                int iStyle = args.Length > 2 && !IsNull(args[2]) ? Convert.ToInt32(args[2]) : -1;
                if (IsNull(v)) return DBNull.Value;
                if (sType.Contains("CHAR") || sType.Contains("TEXT"))
                {
                    string s;
                    DateTime d;
                    if (IsoDate(v, out d))
                    {
                        switch (iStyle)
                        {
                            case 113: s = d.ToString("dd MMM yyyy HH:mm:ss:fff", Invariant); break;
                            case 106: s = d.ToString("dd MMM yyyy", Invariant); break;
                            case 103: s = d.ToString("dd/MM/yyyy", Invariant); break;
                            case 101: s = d.ToString("MM/dd/yyyy", Invariant); break;
                            case 120: s = Text(d); break;
                            case -1: case 0: s = d.ToString("MMM d yyyy h:mmtt", Invariant).Replace(" ", "  ").Replace("  ", " "); break;
                            // SQL Server has many more CONVERT styles than the ones handled here;
                            // any other style is an error in this stub.
                            default: throw new StandInException("The SQL Server stand-in cannot turn CONVERT style " + iStyle + " into SQLite.");
                        }
                    }
                    else s = v is double ? ((double)v).ToString(Invariant) : Convert.ToString(v, Invariant);
                    int iOpen = sType.IndexOf('(');
                    int iLength = iOpen < 0 ? 30 : (sType.Contains("MAX") ? int.MaxValue : int.Parse(sType.Substring(iOpen + 1, sType.IndexOf(')') - iOpen - 1)));
                    // Any value longer than the length is cut, numbers too, whereas SQL Server
                    // gives * for an int that does not fit.
                    return s.Length > iLength ? s.Substring(0, iLength) : s;
                }
                if (sType.Contains("DATE") || sType.Contains("TIME"))
                {
                    if (iStyle == 103 && v is string) return Text(DateTime.ParseExact(((string)v).Trim(), new[] { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yyyy HH:mm:ss" }, Invariant, DateTimeStyles.None));
                    // Every type with DATE or TIME in its name gives the full date and time as
                    // text, whereas SQL Server's DATE drops the time and TIME drops the date.
                    return Text(Date(v));
                }
                if (sType.StartsWith("INT") || sType.StartsWith("BIGINT") || sType.StartsWith("SMALLINT") || sType.StartsWith("TINYINT"))
                {
                    if (v is string) return long.Parse(((string)v).Trim(), Invariant);
                    return Convert.ToInt64(Math.Truncate(Convert.ToDouble(v, Invariant)));
                }
                // Text such as 'TRUE' fails here, whereas SQL Server converts the strings TRUE and
                // FALSE to bit.
                if (sType.StartsWith("BIT")) return Convert.ToDouble(v, Invariant) != 0 ? 1L : 0L;
                // Every other type, DECIMAL and MONEY among them, gives a double, unlike SQL
                // Server, which keeps them as exact decimals.
                return Convert.ToDouble(v, Invariant);
            }
        }

        /// <summary>DATEDIFF(part, start, end): the number of part boundaries crossed.</summary>
        [SqliteFunction(Name = "TSQL_DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
        private sealed class DateDiffFunction : TSqlFunction
        {
            protected override object Value(object[] args)
            {
                if (IsNull(args[1]) || IsNull(args[2])) return DBNull.Value;
                DateTime a = Date(args[1]), b = Date(args[2]);
                switch (((string)args[0]).ToUpperInvariant())
                {
                    case "YEAR": case "YY": case "YYYY": return (long)(b.Year - a.Year);
                    case "MONTH": case "MM": case "M": return (long)((b.Year - a.Year) * 12 + b.Month - a.Month);
                    case "DAY": case "DD": case "D": return (long)(b.Date - a.Date).TotalDays;
                    case "HOUR": case "HH": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                    case "MINUTE": case "MI": case "N": return (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                    case "SECOND": case "SS": case "S": return (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                }
                // Parts such as QUARTER, WEEK and MILLISECOND, which SQL Server's DATEDIFF
                // accepts, are an error here.
                throw new StandInException("The SQL Server stand-in cannot turn DATEDIFF(" + args[0] + ", ...) into SQLite.");
            }

            private static long Trunc(DateTime d, long iTicks) { return d.Ticks - d.Ticks % iTicks; }
        }

        /// <summary>DATENAME(part, date) for the month and weekday parts.</summary>
        [SqliteFunction(Name = "TSQL_DATENAME", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class DateNameFunction : TSqlFunction
        {
            protected override object Value(object[] args)
            {
                if (IsNull(args[1])) return DBNull.Value;
                DateTime d = Date(args[1]);
                switch (((string)args[0]).ToUpperInvariant())
                {
                    // Names are always English, whereas SQL Server's DATENAME follows the session
                    // language.
                    case "MONTH": case "MM": case "M": return d.ToString("MMMM", Invariant);
                    case "WEEKDAY": case "DW": return d.ToString("dddd", Invariant);
                    case "YEAR": case "YY": case "YYYY": return d.Year.ToString(Invariant);
                    case "DAY": case "DD": case "D": return d.Day.ToString(Invariant);
                }
                throw new StandInException("The SQL Server stand-in cannot turn DATENAME(" + args[0] + ", ...) into SQLite.");
            }
        }

        /// <summary>a - n where a may be a date: n days earlier, as SQL Server subtracts from a datetime.</summary>
        [SqliteFunction(Name = "TSQL_MINUS", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class MinusFunction : TSqlFunction
        {
            protected override object Value(object[] args)
            {
                if (IsNull(args[0]) || IsNull(args[1])) return DBNull.Value;
                DateTime d;
                if (IsoDate(args[0], out d))
                    return Text(d.AddDays(-Convert.ToDouble(args[1], Invariant)));
                if (args[0] is long && args[1] is long) return (long)args[0] - (long)args[1];
                return Convert.ToDouble(args[0], Invariant) - Convert.ToDouble(args[1], Invariant);
            }
        }

        /// <summary>PARSENAME(name, part): part 1 is the last dot-separated piece.</summary>
        [SqliteFunction(Name = "PARSENAME", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class ParseNameFunction : TSqlFunction
        {
            protected override object Value(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                string[] sParts = Convert.ToString(args[0], Invariant).Split('.');
                int iPart = Convert.ToInt32(args[1]);
                if (sParts.Length > 4 || iPart < 1 || iPart > sParts.Length) return DBNull.Value;
                return sParts[sParts.Length - iPart];
            }
        }

        /// <summary>STUFF(text, start, length, insert).</summary>
        [SqliteFunction(Name = "STUFF", Arguments = 4, FuncType = FunctionType.Scalar)]
        private sealed class StuffFunction : TSqlFunction
        {
            protected override object Value(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                string s = Convert.ToString(args[0], Invariant);
                int iStart = Convert.ToInt32(args[1]), iLength = Convert.ToInt32(args[2]);
                if (iStart < 1 || iStart > s.Length || iLength < 0) return DBNull.Value;
                return s.Substring(0, iStart - 1) + Convert.ToString(args[3], Invariant) + s.Substring(Math.Min(s.Length, iStart - 1 + iLength));
            }
        }
    }
}

// Part of the SQL Server stand-in: the T-SQL functions that SQLite lacks, as SQLite user functions.
using System;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal static class SqlFunctions
    {
        private static bool bRegistered;

        public static void Register()
        {
            if (bRegistered) return;
            SqliteFunction.RegisterFunction(typeof(GetDateFunction));
            bRegistered = true;
        }

        [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        private sealed class GetDateFunction : SqliteFunction
        {
            public override object Invoke(object[] args) { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        }
    }
}

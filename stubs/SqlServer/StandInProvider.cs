// Stand-in for Microsoft SQL Server: an ADO.NET provider (registered under system.data/DbProviderFactories)
// whose connection keeps the database in a SQLite file through Mono.Data.Sqlite and whose commands turn the
// T-SQL that the program sends into SQLite (see TSqlScript). A missing database file is created from db/schema.sql.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();
        public override DbConnection CreateConnection() { return new StandInConnection(); }
        public override DbCommand CreateCommand() { return new StandInCommand(); }
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new StandInDataAdapter(); }
    }

    public sealed class StandInDataAdapter : DbDataAdapter { }

    /// <summary>Thrown for what the database refuses; the message is SQL Server's wording where there is one.</summary>
    public sealed class StandInException : DbException
    {
        public StandInException(string sMessage, Exception oInner = null) : base(sMessage, oInner) { }
    }

    public sealed class StandInConnection : DbConnection
    {
        private string sConnectionString = string.Empty;
        internal SqliteConnection Inner;
        internal string ProceduresFolder;

        public override string ConnectionString { get { return sConnectionString; } set { sConnectionString = value ?? string.Empty; } }
        /// <summary>
        /// Always "main", where SqlConnection.Database gives the catalog named in the connection
        /// string or the current database.
        /// </summary>
        public override string Database { get { return "main"; } }
        public override string DataSource { get { return Setting("Data Source", ""); } }
        /// <summary>
        /// A fixed text, unlike SqlConnection.ServerVersion, which reports the server's version
        /// number.
        /// </summary>
        public override string ServerVersion { get { return "stand-in"; } }
        public override ConnectionState State { get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; } }
        /// <summary>
        /// Does nothing, unlike SqlConnection.ChangeDatabase, which switches the current database.
        /// </summary>
        public override void ChangeDatabase(string databaseName) { }

        private string Setting(string sKey, string sDefault)
        {
            DbConnectionStringBuilder oBuilder = new DbConnectionStringBuilder { ConnectionString = sConnectionString };
            object oValue;
            return oBuilder.TryGetValue(sKey, out oValue) && oValue.ToString().Length > 0 ? oValue.ToString() : sDefault;
        }

        /// <summary>Opens the database file; a relative path is taken under the user's data folder.</summary>
        public override void Open()
        {
            string sDbFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");
            string sFile = Environment.ExpandEnvironmentVariables(Setting("Data Source", "Reports.db"));
            if (!Path.IsPathRooted(sFile))
                sFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), sFile);
            ProceduresFolder = Setting("Procedures", Path.Combine(sDbFolder, "procedures"));
            bool bNew = !File.Exists(sFile);
            if (bNew) Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(sFile)));
            SqlFunctions.Register();
            Inner = new SqliteConnection("Data Source=" + sFile + ";Version=3;");
            Inner.Open();
            using (SqliteCommand oCmd = Inner.CreateCommand())
            {
                oCmd.CommandText = "PRAGMA busy_timeout = 10000; PRAGMA case_sensitive_like = 0;";
                oCmd.ExecuteNonQuery();
            }
            if (!bNew) return;
            try
            {
                string sSchema = Setting("Schema", Path.Combine(sDbFolder, "schema.sql"));
                using (StandInTransaction oTran = (StandInTransaction)BeginTransaction())
                {
                    new TSqlScript(this).Run(File.ReadAllText(sSchema));
                    oTran.Commit();
                }
            }
            catch
            {
                Close();
                File.Delete(sFile);
                throw;
            }
        }

        public override void Close()
        {
            if (Inner == null) return;
            Inner.Dispose();
            Inner = null;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The requested isolation level is ignored and the transaction always reports
            // Serializable, whereas SqlConnection starts the transaction at the level asked for.
            return new StandInTransaction(this, Inner.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand() { return new StandInCommand { Connection = this }; }
    }

    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection oConnection;
        private readonly SqliteTransaction oInner;
        internal StandInTransaction(StandInConnection oCon, SqliteTransaction oTran) { oConnection = oCon; oInner = oTran; }
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.Serializable; } }
        protected override DbConnection DbConnection { get { return oConnection; } }
        public override void Commit() { oInner.Commit(); }
        public override void Rollback() { oInner.Rollback(); }
        protected override void Dispose(bool disposing) { if (disposing) oInner.Dispose(); base.Dispose(disposing); }
    }

    public sealed class StandInCommand : DbCommand
    {
        private readonly SqliteCommand oParameterHolder = new SqliteCommand();
        public override string CommandText { get; set; }
        /// <summary>
        /// Stored but never read, so no timeout applies; SqlCommand defaults to 30 seconds and
        /// stops a command that runs longer.
        /// </summary>
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// Never read, so a StoredProcedure command is run as T-SQL text, unlike SqlCommand, which
        /// calls the named procedure with the parameters as its arguments.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return oParameterHolder.Parameters; } }
        protected override DbParameter CreateDbParameter() { return new SqliteParameter(); }
        public override void Cancel() { }
        public override void Prepare() { }

        private TSqlScript Run(out int iAffected)
        {
            StandInConnection oCon = (StandInConnection)Connection;
            if (oCon == null || oCon.Inner == null) throw new InvalidOperationException("The connection is not open.");
            TSqlScript oScript = new TSqlScript(oCon);
            foreach (SqliteParameter oParam in oParameterHolder.Parameters)
                oScript.Variables[oParam.ParameterName.StartsWith("@") ? oParam.ParameterName : "@" + oParam.ParameterName] = oParam.Value;
            try
            {
                iAffected = oScript.Run(CommandText);
            }
            catch (SqliteException ex)
            {
                // the engine's own message (such as a T-SQL function's error) without Mono.Data.Sqlite's first line "SQLite error"
                throw new StandInException(ex.Message.Substring(ex.Message.IndexOf('\n') + 1).Trim(), ex);
            }
            return oScript;
        }

        public override int ExecuteNonQuery()
        {
            int iAffected;
            Run(out iAffected);
            return iAffected;
        }

        public override object ExecuteScalar()
        {
            int iAffected;
            TSqlScript oScript = Run(out iAffected);
            if (oScript.Results.Count == 0 || oScript.Results[0].Rows.Count == 0) return null;
            return oScript.Results[0].Rows[0][0];
        }

        /// <summary>
        /// The behavior argument is ignored, so CommandBehavior.CloseConnection does not close the
        /// connection along with the reader as it does with SqlCommand.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            int iAffected;
            TSqlScript oScript = Run(out iAffected);
            if (oScript.Results.Count == 0) oScript.Results.Add(new DataTable());
            return new DataTableReader(oScript.Results.ToArray());
        }
    }
}

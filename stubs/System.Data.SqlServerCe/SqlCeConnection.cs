// Stand-in for SQL Server Compact's System.Data.SqlServerCe (no runtime for Linux/Mono): a
// connection to a database file, handing every call on to SQLite (Mono.Data.Sqlite).
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        internal readonly SqliteConnection Inner;
        private string connectionString;

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString;
            Inner = new SqliteConnection(SqlCeEngine.ToSqlite(connectionString));
        }

        public override string ConnectionString { get { return connectionString; } set { connectionString = value; Inner.ConnectionString = SqlCeEngine.ToSqlite(value); } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        /// <summary>
        /// SQL Compact answers information_schema.tables/columns; an attached in-memory database
        /// of that name holds them, refreshed before each query that reads them.
        /// </summary>
        public override void Open()
        {
            try
            {
                Inner.Open();
                using (SqliteCommand cmd = Inner.CreateCommand())
                {
                    cmd.CommandText = "attach database ':memory:' as information_schema;" +
                        "create table information_schema.tables (TABLE_NAME text collate nocase);" +
                        "create table information_schema.columns (TABLE_NAME text collate nocase, COLUMN_NAME text collate nocase, " +
                        "ORDINAL_POSITION int, DATA_TYPE text, CHARACTER_MAXIMUM_LENGTH int, NUMERIC_PRECISION int, NUMERIC_SCALE int)";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public override void Close() { Inner.Close(); }

        public new SqlCeTransaction BeginTransaction() { return BeginTransaction(IsolationLevel.ReadCommitted); }
        public new SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel) { return (SqlCeTransaction)BeginDbTransaction(isolationLevel); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // SQLite knows only serializable transactions.
            return new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        public new SqlCeCommand CreateCommand() { return new SqlCeCommand(null, this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    /// <summary>Creates a new, empty database file.</summary>
    public sealed class SqlCeEngine
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            string file = new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"] as string;
            if (IO.File.Exists(file))
                throw new SqlCeException("The database file already exists: " + file, null);
            SqliteConnection.CreateFile(file);
        }

        /// <summary>Keeps the data source and gives it SQLite's version 3 format.</summary>
        internal static string ToSqlite(string connectionString)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return "Data Source=" + b["Data Source"] + ";Version=3";
        }
    }

    public sealed class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }
}

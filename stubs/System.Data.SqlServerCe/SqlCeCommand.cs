// Stand-in for SQL Server Compact's System.Data.SqlServerCe: commands, parameters, adapter and
// reader, run by SQLite (Mono.Data.Sqlite). The few SQL Compact forms the callers use are turned
// into SQLite's: "select TOP n", "SET IDENTITY_INSERT" and information_schema.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override bool DesignTimeVisible { get; set; }
        /// <summary>Index a TableDirect result set seeks on.</summary>
        public string IndexName { get; set; }

        public new SqlCeConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (SqlCeConnection)value; } }
        public new SqlCeTransaction Transaction { get { return transaction; } set { transaction = value; } }
        protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (SqlCeTransaction)value; } }
        public new SqlCeParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqlCeParameter(); }

        public override int ExecuteNonQuery()
        {
            if (IsIdentityInsert) return 0;
            using (SqliteCommand cmd = CreateSqlite(Text))
                try { return cmd.ExecuteNonQuery(); }
                catch (SqliteException ex) { throw Wrap(ex); }
        }

        public override object ExecuteScalar()
        {
            if (IsIdentityInsert) return null;
            using (SqliteCommand cmd = CreateSqlite(Text))
                try { return cmd.ExecuteScalar(); }
                catch (SqliteException ex) { throw Wrap(ex); }
        }

        public new SqlCeDataReader ExecuteReader() { return (SqlCeDataReader)ExecuteDbDataReader(CommandBehavior.Default); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = CreateSqlite(CommandType == CommandType.TableDirect ? "select * from " + CommandText : Text);
            try { return new SqlCeDataReader(cmd.ExecuteReader(behavior)); }
            catch (SqliteException ex) { throw Wrap(ex); }
        }

        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            return new SqlCeResultSet(this);
        }

        private bool IsIdentityInsert
        {
            get { return Regex.IsMatch(CommandText, @"^\s*SET\s+IDENTITY_INSERT\s", RegexOptions.IgnoreCase); }
        }

        /// <summary>The command text in SQLite's words.</summary>
        private string Text
        {
            get
            {
                string text = CommandText;
                Match top = Regex.Match(text, @"^(\s*select\s+)top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (top.Success)
                    text = top.Groups[1].Value + top.Groups[3].Value + " limit " + top.Groups[2].Value;
                if (text.IndexOf("information_schema.", StringComparison.OrdinalIgnoreCase) >= 0)
                    RefreshInformationSchema();
                return text;
            }
        }

        internal SqliteCommand CreateSqlite(string text)
        {
            SqliteCommand cmd = connection.Inner.CreateCommand();
            cmd.CommandText = text;
            if (transaction != null) cmd.Transaction = transaction.Inner;
            foreach (SqlCeParameter p in parameters)
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value is DBNull ? null : p.Value));
            return cmd;
        }

        internal static SqlCeException Wrap(SqliteException ex)
        {
            return new SqlCeException(ex.Message, ex);
        }

        /// <summary>
        /// Fills information_schema.tables and .columns from SQLite's catalogue; the declared
        /// type such as nvarchar(50) or numeric(10,2) gives the type name, length and precision.
        /// </summary>
        private void RefreshInformationSchema()
        {
            SqliteCommand cmd = CreateSqlite("delete from information_schema.tables; delete from information_schema.columns");
            cmd.Parameters.Clear();
            cmd.ExecuteNonQuery();
            List<string> tables = new List<string>();
            cmd.CommandText = "select name from main.sqlite_master where type in ('table','view') and name not like 'sqlite_%'";
            using (DbDataReader r = cmd.ExecuteReader())
                while (r.Read()) tables.Add(r.GetString(0));
            foreach (string table in tables)
            {
                cmd.CommandText = "insert into information_schema.tables values (@t)";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqliteParameter("@t", table));
                cmd.ExecuteNonQuery();
                List<object[]> cols = new List<object[]>();
                cmd.CommandText = "pragma main.table_info('" + table.Replace("'", "''") + "')";
                using (DbDataReader r = cmd.ExecuteReader())
                    while (r.Read()) cols.Add(new object[] { r["name"], r["type"] });
                cmd.CommandText = "insert into information_schema.columns values (@t, @c, @o, @d, @l, @p, @s)";
                for (int i = 0; i < cols.Count; i++)
                {
                    Match m = Regex.Match(Convert.ToString(cols[i][1]), @"^\s*(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?");
                    string type = m.Groups[1].Value.ToLowerInvariant();
                    bool numeric = type == "numeric" || type == "decimal";
                    object size = m.Groups[2].Success ? (object)int.Parse(m.Groups[2].Value) : null;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqliteParameter("@t", table));
                    cmd.Parameters.Add(new SqliteParameter("@c", cols[i][0]));
                    cmd.Parameters.Add(new SqliteParameter("@o", i + 1));
                    cmd.Parameters.Add(new SqliteParameter("@d", type));
                    cmd.Parameters.Add(new SqliteParameter("@l", numeric ? null : size));
                    cmd.Parameters.Add(new SqliteParameter("@p", numeric ? size : null));
                    cmd.Parameters.Add(new SqliteParameter("@s", numeric ? (object)(m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0) : null));
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        private SqlDbType sqlDbType = SqlDbType.NVarChar;

        public SqlCeParameter() { }
        public SqlCeParameter(string name, object value) { ParameterName = name; Value = value; }
        public SqlCeParameter(string name, SqlDbType type) { ParameterName = name; sqlDbType = type; }
        public SqlCeParameter(string name, SqlDbType type, int size) : this(name, type) { Size = size; }

        public SqlDbType SqlDbType { get { return sqlDbType; } set { sqlDbType = value; } }
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> list = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter value) { list.Add(value); return value; }
        public SqlCeParameter Add(string name, SqlDbType type) { return Add(new SqlCeParameter(name, type)); }
        public SqlCeParameter Add(string name, SqlDbType type, int size) { return Add(new SqlCeParameter(name, type, size)); }
        public SqlCeParameter AddWithValue(string name, object value) { return Add(new SqlCeParameter(name, value)); }
        public new SqlCeParameter this[int index] { get { return list[index]; } set { list[index] = value; } }
        public new SqlCeParameter this[string name] { get { return list[IndexOf(name)]; } set { list[IndexOf(name)] = value; } }

        public override int Count { get { return list.Count; } }
        public override object SyncRoot { get { return list; } }
        public override int Add(object value) { list.Add((SqlCeParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { list.Clear(); }
        public override bool Contains(object value) { return list.Contains((SqlCeParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return list[index]; }
        protected override DbParameter GetParameter(string name) { return this[name]; }
        public override int IndexOf(object value) { return list.IndexOf((SqlCeParameter)value); }
        public override int IndexOf(string name) { return list.FindIndex(p => string.Compare(p.ParameterName, name, true) == 0); }
        public override void Insert(int index, object value) { list.Insert(index, (SqlCeParameter)value); }
        public override void Remove(object value) { list.Remove((SqlCeParameter)value); }
        public override void RemoveAt(int index) { list.RemoveAt(index); }
        public override void RemoveAt(string name) { list.RemoveAt(IndexOf(name)); }
        protected override void SetParameter(int index, DbParameter value) { list[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string name, DbParameter value) { list[IndexOf(name)] = (SqlCeParameter)value; }
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
    }

    /// <summary>Reads through SQLite's reader; a SQLite error surfaces as SqlCeException.</summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly DbDataReader r;

        internal SqlCeDataReader(DbDataReader reader) { r = reader; }

        public override bool Read()
        {
            try { return r.Read(); }
            catch (SqliteException ex) { throw SqlCeCommand.Wrap(ex); }
        }
        public override void Close() { r.Close(); }
        public override bool NextResult() { return r.NextResult(); }
        public override DataTable GetSchemaTable() { return r.GetSchemaTable(); }
        public override int Depth { get { return r.Depth; } }
        public override int FieldCount { get { return r.FieldCount; } }
        public override bool HasRows { get { return r.HasRows; } }
        public override bool IsClosed { get { return r.IsClosed; } }
        public override int RecordsAffected { get { return r.RecordsAffected; } }
        public override object this[int ordinal] { get { return r[ordinal]; } }
        public override object this[string name] { get { return r[name]; } }
        public override bool GetBoolean(int i) { return r.GetBoolean(i); }
        public override byte GetByte(int i) { return r.GetByte(i); }
        public override long GetBytes(int i, long dataOffset, byte[] buffer, int bufferOffset, int length) { return r.GetBytes(i, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int i) { return r.GetChar(i); }
        public override long GetChars(int i, long dataOffset, char[] buffer, int bufferOffset, int length) { return r.GetChars(i, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int i) { return r.GetDataTypeName(i); }
        public override DateTime GetDateTime(int i) { return r.GetDateTime(i); }
        public override decimal GetDecimal(int i) { return r.GetDecimal(i); }
        public override double GetDouble(int i) { return r.GetDouble(i); }
        public override IEnumerator GetEnumerator() { return r.GetEnumerator(); }
        public override Type GetFieldType(int i) { return r.GetFieldType(i); }
        public override float GetFloat(int i) { return r.GetFloat(i); }
        public override Guid GetGuid(int i) { return r.GetGuid(i); }
        public override short GetInt16(int i) { return r.GetInt16(i); }
        public override int GetInt32(int i) { return r.GetInt32(i); }
        public override long GetInt64(int i) { return r.GetInt64(i); }
        public override string GetName(int i) { return r.GetName(i); }
        public override int GetOrdinal(string name) { return r.GetOrdinal(name); }
        public override string GetString(int i) { return r.GetString(i); }
        public override object GetValue(int i) { return r.GetValue(i); }
        public override int GetValues(object[] values) { return r.GetValues(values); }
        public override bool IsDBNull(int i) { return r.IsDBNull(i); }
    }
}

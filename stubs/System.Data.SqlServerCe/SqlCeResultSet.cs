// Stand-in for SQL Server Compact's updatable result sets (System.Data.SqlServerCe): a
// TableDirect cursor over one SQLite table that seeks on an index and updates or inserts rows.
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions { None = 0, Updatable = 1, Scrollable = 2, Sensitive = 4, Insensitive = 8 }

    public enum DbSeekOptions { FirstEqual, LastEqual, AfterEqual, After, BeforeEqual, Before }

    public class SqlCeUpdatableRecord
    {
        internal readonly object[] Values;
        internal readonly bool[] Set;

        internal SqlCeUpdatableRecord(int fieldCount)
        {
            Values = new object[fieldCount];
            Set = new bool[fieldCount];
        }

        public void SetValue(int ordinal, object value)
        {
            Values[ordinal] = value;
            Set[ordinal] = true;
        }

        public object GetValue(int ordinal) { return Values[ordinal]; }
    }

    /// <summary>
    /// Seek finds the first row whose index columns equal the keys (the index is looked up by
    /// name, else the table's primary key is used); Read then makes it current.
    /// </summary>
    public sealed class SqlCeResultSet : IDisposable
    {
        private readonly SqlCeCommand command;
        private readonly string table;
        private readonly List<string> columns = new List<string>();
        private SqlCeUpdatableRecord found;
        private SqlCeUpdatableRecord current;
        private long currentRowId;
        private long foundRowId;

        internal SqlCeResultSet(SqlCeCommand command)
        {
            this.command = command;
            table = command.CommandText;
            using (SqliteCommand cmd = command.CreateSqlite("pragma main.table_info('" + table.Replace("'", "''") + "')"))
            using (DbDataReader r = cmd.ExecuteReader())
                while (r.Read()) columns.Add(Convert.ToString(r["name"]));
            if (columns.Count == 0)
                throw new SqlCeException("The table does not exist: " + table, null);
        }

        public bool Seek(DbSeekOptions dbSeekOptions, params object[] index)
        {
            if (dbSeekOptions != DbSeekOptions.FirstEqual) throw new NotSupportedException(dbSeekOptions.ToString());
            List<string> keys = IndexColumns();
            StringBuilder sql = new StringBuilder("select rowid, * from " + table + " where ");
            for (int i = 0; i < keys.Count; i++)
                sql.Append(i > 0 ? " and " : "").Append(keys[i]).Append("=@k").Append(i);
            sql.Append(" order by ").Append(string.Join(",", keys.ToArray())).Append(" limit 1");
            using (SqliteCommand cmd = command.CreateSqlite(sql.ToString()))
            {
                cmd.Parameters.Clear();
                for (int i = 0; i < keys.Count; i++)
                    cmd.Parameters.Add(new SqliteParameter("@k" + i, index[i]));
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    found = null;
                    if (!r.Read()) return false;
                    foundRowId = r.GetInt64(0);
                    found = new SqlCeUpdatableRecord(columns.Count);
                    for (int i = 0; i < columns.Count; i++) found.Values[i] = r.GetValue(i + 1);
                    return true;
                }
            }
        }

        public bool Read()
        {
            current = found;
            currentRowId = foundRowId;
            found = null;
            return current != null;
        }

        public object GetValue(int ordinal) { return current.Values[ordinal]; }

        public void SetValue(int ordinal, object value) { current.SetValue(ordinal, value); }

        public SqlCeUpdatableRecord CreateRecord() { return new SqlCeUpdatableRecord(columns.Count); }

        /// <summary>Writes the values set on the current row.</summary>
        public void Update()
        {
            StringBuilder sql = new StringBuilder("update " + table + " set ");
            List<SqliteParameter> pars = Changed(current, sql, true);
            sql.Append(" where rowid=@rowid");
            pars.Add(new SqliteParameter("@rowid", currentRowId));
            Run(sql.ToString(), pars);
        }

        public void Insert(SqlCeUpdatableRecord record)
        {
            StringBuilder sql = new StringBuilder("insert into " + table + " (");
            List<SqliteParameter> pars = Changed(record, sql, false);
            sql.Append(") values (");
            for (int i = 0; i < pars.Count; i++) sql.Append(i > 0 ? "," : "").Append(pars[i].ParameterName);
            Run(sql.Append(")").ToString(), pars);
        }

        public void Close() { current = found = null; }
        public void Dispose() { Close(); }

        private List<SqliteParameter> Changed(SqlCeUpdatableRecord record, StringBuilder sql, bool assign)
        {
            List<SqliteParameter> pars = new List<SqliteParameter>();
            for (int i = 0; i < columns.Count; i++)
            {
                if (!record.Set[i]) continue;
                sql.Append(pars.Count > 0 ? "," : "").Append(columns[i]).Append(assign ? "=@v" + i : "");
                pars.Add(new SqliteParameter("@v" + i, record.Values[i] is DBNull ? null : record.Values[i]));
            }
            return pars;
        }

        private void Run(string sql, List<SqliteParameter> pars)
        {
            using (SqliteCommand cmd = command.CreateSqlite(sql))
            {
                cmd.Parameters.Clear();
                foreach (SqliteParameter p in pars) cmd.Parameters.Add(p);
                try { cmd.ExecuteNonQuery(); }
                catch (SqliteException ex) { throw SqlCeCommand.Wrap(ex); }
            }
        }

        private List<string> IndexColumns()
        {
            List<string> keys = new List<string>();
            string sql = string.IsNullOrEmpty(command.IndexName) ? "" : "pragma main.index_info('" + command.IndexName.Replace("'", "''") + "')";
            if (sql.Length > 0)
                using (SqliteCommand cmd = command.CreateSqlite(sql))
                using (DbDataReader r = cmd.ExecuteReader())
                    while (r.Read()) keys.Add(Convert.ToString(r["name"]));
            if (keys.Count == 0)
                using (SqliteCommand cmd = command.CreateSqlite("pragma main.table_info('" + table.Replace("'", "''") + "')"))
                using (DbDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        if (Convert.ToInt32(r["pk"]) > 0) keys.Add(Convert.ToString(r["name"]));
            return keys;
        }
    }
}

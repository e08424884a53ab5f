/*
 * Answers which columns form a table's primary key. It reads the schema through a database context
 * on first request and caches the key names per table. IsPrimaryKey and GetPrimaryKeyFields share
 * that cache, and both fall back to LoadTableKeys on a miss. Only tables with at least one key
 * column are cached, so a table without keys, a missing table or a failed read is queried again on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.SynchronizationProfileSupport.ProfileDbAccess
{
    public sealed class SchemaHolder
    {
        IDbContextManager dbContextManager;
        /// <summary>
        /// Maps a table name to its key column names, with table names compared case-insensitively
        /// by the default comparer; GetValues returns all names for a table as an array, or null if
        /// the table was never stored.
        /// </summary>
        NameValueCollection tableSchemas = new NameValueCollection();

        public SchemaHolder(IDbContextManager dbContextManager)
        {
            if (dbContextManager == null)
                throw new ArgumentNullException("dbContextManager");

            this.dbContextManager = dbContextManager;
        }

        public bool IsPrimaryKey(string tableName, string fieldName)
        {
            if (tableName == null)
                throw new ArgumentNullException("tableName");
            if (fieldName == null)
                throw new ArgumentNullException("fieldName");

            String[] storedSchema = tableSchemas.GetValues(tableName);
            if (storedSchema == null)
            {
                storedSchema = LoadTableKeys(tableName);
                // Null means there are no key columns or the load failed; either way the field is
                // reported as not a key.
                if (storedSchema == null)
                    return false;
            }

            foreach (string key in storedSchema)
                if (key == fieldName)
                    return true;

            return false;
        }

        public IEnumerable<string> GetPrimaryKeyFields(string tableName)
        {
            if (tableName == null)
                throw new ArgumentNullException("tableName");

            String[] storedSchema = tableSchemas.GetValues(tableName);
            if (storedSchema == null)
            {
                storedSchema = LoadTableKeys(tableName);
                // Returns an empty array rather than null, so callers can enumerate the result
                // without a null check.
                if (storedSchema == null)
                    return new String[0];
            }

            return storedSchema;
        }

        string[] LoadTableKeys(string tableName)
        {
            DataTable table;

            using (IDbAccessContext dbAccessContext = dbContextManager.CreateContext())
			{
                try
                {
                    // A table that does not exist gets an empty DataTable, whose empty PrimaryKey
                    // array leads to a null result below.
                    if (dbAccessContext.TableExists(tableName))
                        table = dbAccessContext.GetDirSchema(tableName);
                    else
                        table = new DataTable();
                }
				catch
				{
					// Any exception while checking or reading the schema yields null, the same
					// answer as a table without keys; the using block still disposes the context.
					return null;
				}
            }

            if (table.PrimaryKey.Length > 0)
            {
                string[] result = new string[table.PrimaryKey.Length];
                int i = 0;

                foreach (DataColumn column in table.PrimaryKey)
                {
                    // Values enter the cache only here, after a successful read that found key
                    // columns.
                    tableSchemas.Add(tableName, column.ColumnName);
                    result[i++] = column.ColumnName;
                }

                return result;
            }
            else
                return null;
        }
    }
}

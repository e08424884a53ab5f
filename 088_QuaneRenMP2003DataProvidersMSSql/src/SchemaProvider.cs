/*
 * Reads index, foreign-key and primary-key metadata for a SQL Server table by building T-SQL text
 * against the system tables and information_schema views, and running it through the IMPDataBase
 * given to the constructor. Each public loader runs one list query and then follow-up queries per
 * row: indexes fetch their ordered column names, and foreign keys turn object and column ids into
 * names. Names are placed into the query text after their single quotes are doubled, and every
 * QueryParamCollection is left empty. Index lists leave out the index that matches the table's
 * primary key.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders.MSSqlDataProvider
{
    internal sealed class SchemaProvider : ISchemaProvider
    {
        #region fields
        /// <summary>
        /// Runs every query here; LoadPKName also casts it to IMPDbCommandExecuter, so an object
        /// that lacks that interface makes that call throw InvalidCastException.
        /// </summary>
        private IMPDataBase dataBase;
        #endregion

        internal SchemaProvider(IMPDataBase dataBase)
        {
            this.dataBase = dataBase;
        }

        #region ISchemaProvider Members

        /// <summary>
        /// Costs one query for the index names plus one per index for its columns, then one schema
        /// load to drop the primary-key index.
        /// </summary>
        public IndexInfo[] LoadIndexInfo(string tableName)
        {
            PrepQuery indexList = GetTableIndexListQuery(tableName);

            DataTable table = dataBase.GetDir(indexList, false);

            List<IndexInfo> indexInfoList = new List<IndexInfo>();

            foreach (DataRow dr in table.Rows)
            {
                string name = (string)dr["name"];
                object tmp = dr["IsUnique"];
                bool isUnique = true;
                // A DBNull property value, or any value other than 1, counts as not unique.
                if (tmp is DBNull || Convert.ToInt32(tmp) != 1)
                    isUnique = false;
                indexInfoList.Add(new IndexInfo(tableName, name, isUnique, LoadIndexColumns(tableName, name)));
            }

            // Runs after every index has its columns, because the match against the primary key
            // compares column lists.
            DeletePrimaryIndex(indexInfoList);

            return indexInfoList.ToArray();
        }

        /// <summary>
        /// Filters the result of the one-argument overload, so the primary-key index is never
        /// returned here, even when isUnique is true.
        /// </summary>
        public IndexInfo[] LoadIndexInfo(string tableName, bool isUnique)
        {
            IndexInfo[] baseInfo = LoadIndexInfo(tableName);

            List<IndexInfo> indexInfoList = new List<IndexInfo>();

            foreach (IndexInfo ii in baseInfo)
            {
                if (isUnique == ii.IsUnique)
                    indexInfoList.Add(ii);
            }

            return indexInfoList.ToArray();
        }

        /// <summary>
        /// Each constraint name becomes one LoadFK call, which throws unless sysreferences has
        /// exactly one row for that name.
        /// </summary>
        public ForeignKeyInfo[] LoadForeignKeyInfo(string tableName)
        {
            PrepQuery fkList = GetTableFKListQuery(tableName);

            DataTable table = dataBase.GetDir(fkList, false);

            List<ForeignKeyInfo> fkInfoList = new List<ForeignKeyInfo>();

            foreach (DataRow dr in table.Rows)
            {
                fkInfoList.Add(LoadFK((string)dr["CONSTRAINT_NAME"]));
            }

            return fkInfoList.ToArray();
        }

        public string LoadPKName(string tableName)
        {
            PrepQuery pkName = GetTablePKNameQuery(tableName);

            object o = ((IMPDbCommandExecuter)dataBase).GetScalar(pkName);

            // A table with no primary-key row gives an empty string, not null.
            if (o == null || o is DBNull)
                return "";

            return (string)o;
        }
        #endregion

        #region methods

        private string[] LoadIndexColumns(string tableName, string indexName)
        {
            PrepQuery indexColumns = GetTableIndexColumnsQuery(tableName, indexName);

            DataTable table = dataBase.GetDir(indexColumns, false);

            List<string> indexCols = new List<string>();

            foreach (DataRow dr in table.Rows)
            {
                indexCols.Add((string)dr["name"]);
            }

            return indexCols.ToArray();
        }

        /// <summary>
        /// An index is removed when its column count equals the primary key's and each of its
        /// columns matches some key column, compared case-insensitively and in any order. Example:
        /// with key (Id), index [id] gives n=1, equal to its length, and is removed, while [Id,
        /// Name] is skipped because 2 differs from 1.
        /// </summary>
        private void DeletePrimaryIndex(List<IndexInfo> indexInfoList)
        {
            DataTable table = null;
            List<IndexInfo> delInfo = new List<IndexInfo>();
            foreach (IndexInfo indInfo in indexInfoList)
            {
                // The schema is cached and fetched again only when the cached table's TableName
                // differs, so an index list for one table needs a single load.
                if (table == null || table.TableName != indInfo.TableName)
                    table = dataBase.GetDirSchema(indInfo.TableName);

                if (table.PrimaryKey.Length == indInfo.IndexColumns.Length)
                {
                    int n = 0;
                    foreach (string s in indInfo.IndexColumns)
                    {
                        foreach (DataColumn dc in table.PrimaryKey)
                        {
                            if (string.Compare(dc.ColumnName, s, true) == 0)
                            {
                                n++;
                                break;
                            }
                        }
                    }
                    if (n == indInfo.IndexColumns.Length)
                    {
                        delInfo.Add(indInfo);
                        // Stops at the first match, so at most one index is removed.
                        break;
                    }
                }
            }
            // Removal waits until after the scan because changing a List during its foreach throws
            // InvalidOperationException.
            foreach (IndexInfo ii in delInfo)
            {
                indexInfoList.Remove(ii);
            }
        }

        /// <summary>
        /// Builds the key from a single sysreferences row. keycnt gives the column count, and the
        /// columns rkey1..rkeyN and fkey1..fkeyN hold column ids numbered from 1. Example: keycnt 2
        /// reads rkey1/fkey1 into slot 0 and rkey2/fkey2 into slot 1. The total cost is 3 +
        /// 2*keycnt queries.
        /// </summary>
        private ForeignKeyInfo LoadFK(string fkName)
        {
            PrepQuery fkList = GetTableFKColumnsListQuery(fkName);

            DataTable table = dataBase.GetDir(fkList, false);

            if (table.Rows.Count == 0)
                throw new MPDbException(string.Format(CultureStrings.FKRefNotFound, fkName));
            if (table.Rows.Count != 1)
                throw new MPDbException(string.Format(CultureStrings.FKRefFoundMany, fkName));

            int colCnt = Convert.ToInt32(table.Rows[0]["keycnt"]);
            string[] pkCols = new string[colCnt];
            string[] fkCols = new string[colCnt];
            // rkeyid names the table passed as the second constructor argument, and fkeyid names
            // the third. The column arrays follow the same pairing.
            string ptblName = LoadObjectNameByID(Convert.ToInt32(table.Rows[0]["rkeyid"]));
            string rtblName = LoadObjectNameByID(Convert.ToInt32(table.Rows[0]["fkeyid"]));

            for (int i = 1; i <= colCnt; i++)
            {
                int pkid = Convert.ToInt32(table.Rows[0]["rkey" + i.ToString()]);
                int fkid = Convert.ToInt32(table.Rows[0]["fkey" + i.ToString()]);
                pkCols[i - 1] = LoadColumnName(ptblName, pkid);
                fkCols[i - 1] = LoadColumnName(rtblName, fkid);
            }

            return new ForeignKeyInfo(fkName, ptblName, rtblName, pkCols, fkCols);
        }

        private string LoadObjectNameByID(int objectID)
        {
            PrepQuery objNameQuery = GetObjectNameByIDQuery(objectID);

            DataTable table = dataBase.GetDir(objNameQuery, false);

            if (table.Rows.Count == 0)
                throw new MPDbException(string.Format(CultureStrings.DBObjectNotFound, objectID));

            return (string)table.Rows[0]["name"];
        }

        /// <summary>
        /// Looks up the column by table name and colid, and takes the first row if several match.
        /// </summary>
        private string LoadColumnName(string tableName, int colID)
        {
            PrepQuery cn = GetTableColumnByColIDQuery(tableName, colID);

            DataTable table = dataBase.GetDir(cn, false);

            if (table.Rows.Count == 0)
                throw new MPDbException(string.Format(CultureStrings.ColumnByColIDAndTableNameNotFound));


            return (string)table.Rows[0]["name"];
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal. A null stays null,
        /// which string.Format renders as empty text.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region queries

        /// <summary>
        /// DISTINCT is needed because the join through sysindexkeys and syscolumns yields one row
        /// per indexed column. Only user tables (xtype 'U') are searched, and statistics and
        /// hypothetical indexes are excluded.
        /// </summary>
        private static PrepQuery GetTableIndexListQuery(string tableName)
        {
            QueryParamCollection qpc = new QueryParamCollection();

            string query = string.Format("select distinct "
                + "sysindexes.name,"
                + "INDEXPROPERTY(sysindexes.id , sysindexes.name , 'IsUnique' ) as IsUnique "
                + "from sysindexkeys,sysobjects,syscolumns,sysindexes "
                + "where sysindexkeys.id=sysobjects.id "
                + "and sysobjects.name='{0}' "
                + "and sysobjects.xtype='U' "
                + "and syscolumns.id=sysobjects.id "
                + "and syscolumns.colid=sysindexkeys.colid "
                + "and sysindexes.id=syscolumns.id "
                + "and sysindexkeys.indid=sysindexes.indid "
                + "and sysindexes.indid not in (0, 255) "
                + "and (INDEXPROPERTY ( sysindexes.id , sysindexes.name , 'IsStatistics' )!= 1 "
                + "and INDEXPROPERTY( sysindexes.id , sysindexes.name , 'IsHypothetical' )!= 1)"
                , EscapeLiteral(tableName));

            return new PrepQuery(query, qpc);
        }

        /// <summary>
        /// Also accepts views (xtype 'V'). The rows are ordered by keyno so the array follows key
        /// order, though DeletePrimaryIndex ignores that order.
        /// </summary>
        private static PrepQuery GetTableIndexColumnsQuery(string tableName, string indexName)
        {
            QueryParamCollection qpc = new QueryParamCollection();

            string query = string.Format("select syscolumns.name "
                + "from sysindexkeys,sysobjects,syscolumns,sysindexes "
                + "where sysindexkeys.id=sysobjects.id "
                + "and sysobjects.name='{0}' "
                + "and sysindexes.name='{1}' "
                + "and (sysobjects.xtype='U' or sysobjects.xtype='V')"
                + "and syscolumns.id=sysobjects.id "
                + "and syscolumns.colid=sysindexkeys.colid "
                + "and sysindexes.id=syscolumns.id "
                + "and sysindexkeys.indid=sysindexes.indid "
                + "and sysindexes.indid not in (0, 255) "
                + "and (INDEXPROPERTY ( sysindexes.id , sysindexes.name , 'IsStatistics' )!= 1 "
                + "and INDEXPROPERTY( sysindexes.id , sysindexes.name , 'IsHypothetical' )!= 1) "
                + "order by keyno"
                , EscapeLiteral(tableName), EscapeLiteral(indexName));

            return new PrepQuery(query, qpc);
        }

        /// <summary>
        /// DISTINCT collapses the one-row-per-column output of CONSTRAINT_COLUMN_USAGE. The join
        /// with REFERENTIAL_CONSTRAINTS keeps only foreign-key constraints.
        /// </summary>
        private static PrepQuery GetTableFKListQuery(string tableName)
        {
            QueryParamCollection qpc = new QueryParamCollection();

            string query = string.Format("select distinct "
                + "COL.CONSTRAINT_NAME "
                + "from "
                + "information_schema.CONSTRAINT_COLUMN_USAGE COL, "
                + "information_schema.REFERENTIAL_CONSTRAINTS REF "
                + "where COL.CONSTRAINT_NAME=REF.CONSTRAINT_NAME and table_name='{0}'", EscapeLiteral(tableName));

            return new PrepQuery(query, qpc);
        }

        /// <summary>
        /// Matches the constraint by name alone, so identical names on several objects give several
        /// rows, which LoadFK rejects.
        /// </summary>
        private static PrepQuery GetTableFKColumnsListQuery(string fkName)
        {
            QueryParamCollection qpc = new QueryParamCollection();

            string query = string.Format("select sysreferences.* "
                + "from sysobjects,sysreferences "
                + "where sysobjects.name='{0}' "
                + "and sysobjects.id=sysreferences.constid", EscapeLiteral(fkName));

            return new PrepQuery(query, qpc);
        }

        private static PrepQuery GetTableColumnByColIDQuery(string tableName, int colID)
        {
            QueryParamCollection qpc = new QueryParamCollection();

            // colID is an int and goes into the text unquoted, so only the table name needs
            // escaping.
            string query = string.Format("select * "
                + "from syscolumns, sysobjects "
                + "where sysobjects.name='{0}' "
                + "and sysobjects.id=syscolumns.id "
                + "and colid={1}",
                EscapeLiteral(tableName), colID
                ); ;
            return new PrepQuery(query, qpc);
        }

        private static PrepQuery GetObjectNameByIDQuery(int objectID)
        {
            QueryParamCollection qpc = new QueryParamCollection();

            string query = string.Format("select name from sysobjects where sysobjects.id={0}", objectID);

            return new PrepQuery(query, qpc);
        }

        private static PrepQuery GetTablePKNameQuery(string tableName)
        {
            QueryParamCollection qpc = new QueryParamCollection();
            // Finds the PK object whose parent is any object with the given name. The column
            // returned depends on what GetScalar reads from the select-all row.
            string tsql = string.Format("select * from sysobjects where xtype='PK' and parent_obj in (select id from sysobjects where name='{0}')", EscapeLiteral(tableName));
            return new PrepQuery(tsql, qpc);
        }
        #endregion

    }
}

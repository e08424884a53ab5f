/*
 * Rebuilds the single-column indexes on CASHIER.CASHIERKEY and DCARD.DCARDCODE. Subclasses only
 * pass in the target version and system type, which appear solely in messages. Run chooses the
 * catalog query for the engine and calls UpdateDB once per table and column. UpdateDB fills the
 * query, drops the index it finds or logs a warning when none is found, and then always creates
 * the index anew under a fixed name. Any engine other than Firebird or SQL Server raises
 * MPException before any change is made.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Update
{
    /// <summary>
    /// Пересоздание индексов при обновлении до 4.3
    /// 
    /// Используется по умолчанию, не следует делать отдельный класс, если данные по
    /// обновлению выполняются на всех системах.
    /// </summary>
    class ParentUpdate_1
    {
        private string newVersion;
        private SystemType systemType;

        public ParentUpdate_1(string newVersion, SystemType systemType)
        {
            this.newVersion = newVersion;
            this.systemType = systemType;
        }

        /// <summary>
        /// The {0} slot takes the table name and {1} the column name. Excluding rows with indid 0
        /// or 255, as well as statistics and hypothetical entries, leaves only real indexes that
        /// cover the column.
        /// </summary>
        private static string GetMSSQLIndexNameQuery()
        {
            return @"select sysindexes.name from sysindexkeys,sysobjects,syscolumns,sysindexes where sysindexkeys.id=sysobjects.id and sysobjects.name='{0}' and sysobjects.xtype='U' and syscolumns.id=sysobjects.id and syscolumns.name='{1}' and syscolumns.colid=sysindexkeys.colid and sysindexes.id=syscolumns.id and sysindexkeys.indid=sysindexes.indid and sysindexes.indid not in (0, 255) and (INDEXPROPERTY ( sysindexes.id , sysindexes.name , 'IsStatistics' )!= 1 and INDEXPROPERTY( sysindexes.id , sysindexes.name , 'IsHypothetical' )!= 1)";
        }

        private static string GetFirebirdIndexNameQuery()
        {
            // Index names starting with RDB$ are skipped, so Firebird's own RDB$-named indexes are
            // never picked.
            return @"SELECT RDB$INDICES.RDB$INDEX_NAME FROM RDB$INDICES INNER JOIN RDB$INDEX_SEGMENTS ON RDB$INDICES.RDB$INDEX_NAME = RDB$INDEX_SEGMENTS.RDB$INDEX_NAME WHERE NOT (RDB$INDICES.RDB$INDEX_NAME STARTING WITH 'RDB$') and RDB$INDICES.RDB$RELATION_NAME = '{0}' and RDB$INDEX_SEGMENTS.RDB$FIELD_NAME = '{1}'";
        }

        public void Run(IMPDataBase dataBase)
        {
            // корректируем индексы CASHIER и DCARD
            if (dataBase.GetEngineType() == DBType.Firebird)
            {
                UpdateDB(dataBase, GetFirebirdIndexNameQuery(),
                    "CASHIER",
                    "CASHIERKEY");
                UpdateDB(dataBase, GetFirebirdIndexNameQuery(),
                    "DCARD",
                    "DCARDCODE");
                return;
            }
            if (dataBase.GetEngineType() == DBType.SQLServer)
            {
                UpdateDB(dataBase, GetMSSQLIndexNameQuery(),
                    "CASHIER",
                    "CASHIERKEY");
                UpdateDB(dataBase, GetMSSQLIndexNameQuery(),
                    "DCARD",
                    "DCARDCODE");
                return;
            }

            string message = String.Format(CultureStrings.ScriptNotFound,
                systemType,
                dataBase.GetEngineType(),
                newVersion);
            throw new MPException(message);
        }

        private void UpdateDB(IMPDataBase dataBase,
            string queryText,
            string dirName,
            string colName)
        {
            IMPDbCommandExecuter dbCE = (IMPDbCommandExecuter)dataBase;
            // Example: for DCARD and DCARDCODE, the Firebird query ends with RELATION_NAME =
            // 'DCARD' and FIELD_NAME = 'DCARDCODE'.
            queryText = String.Format(queryText,
                dirName, colName);

            object obj = dbCE.GetScalar(queryText);
            if (obj == null || obj is System.DBNull)
            {
                string message = String.Format(CultureStrings.ScriptNotFound,
                    systemType,
                    dataBase.GetEngineType(),
                    newVersion,
                    dirName,
                    colName);
                Log.Write(message, Log.MessageType.Warning, null);
            }
            else
            {
                // если индекс существует, удалим его
                string indexName = obj.ToString();
                // по MSSQL нужно указывать имя таблицы
                if (dataBase.GetEngineType() == DBType.Firebird)
                {
                    queryText = String.Format("drop index {0}",
                        indexName);                    
                }
                else
                {
                    queryText = String.Format("drop index {0}.{1}",
                        dirName, indexName);
                }
                dbCE.ExecuteNonQuery(queryText);
            }
            
            // The name is fixed, for example IDX_CASHIER_CASHIERKEY for CASHIER(CASHIERKEY), and
            // the index is created whether or not an old one was dropped.
            queryText = String.Format("CREATE INDEX IDX_{0}_{1} on {0} ({1})",
                dirName, colName);
            dbCE.ExecuteNonQuery(queryText);
        }
    }
}

/*
 * Removes the foreign key on the SALES table of a cash desk database for the update to version
 * 4.1. Run picks the engine-specific method by engine type. Each method looks up a foreign-key
 * constraint name on SALES in that engine's catalog and drops that constraint by name, or only
 * logs a warning when no name comes back. Any other engine stops the update with an MPException
 * before the database is touched.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Update
{
    internal class CashDeskUpdate_4_1
    {
        /// <summary>
        /// Used only to fill the version slot of the ScriptNotFound message.
        /// </summary>
        private static readonly string newVersion = "4.1";

        public void Run(IMPDataBase dataBase)
        {
            // обновляется только кассовое место
            if (dataBase.GetEngineType() == DBType.Firebird)
            {
                UpdateFirebirdDB(dataBase);
                return;
            }
            if (dataBase.GetEngineType() == DBType.SQLServer)
            {
                UpdateMSSqlDB(dataBase);
                return;
            }

            string message = String.Format(CultureStrings.ScriptNotFound,
                SystemType.CashDesk,
                dataBase.GetEngineType(),
                newVersion);
            throw new MPException(message);
        }

        private void UpdateFirebirdDB(IMPDataBase dataBase)
        {
            IMPDbCommandExecuter dbCE = (IMPDbCommandExecuter)dataBase;

            // Firebird keeps constraints in RDB$RELATION_CONSTRAINTS, and the filter matches
            // FOREIGN KEY constraints of the SALES table. If several exist, only the name
            // GetScalar returns is dropped.
            string queryText = @"SELECT RDB$RELATION_CONSTRAINTS.RDB$CONSTRAINT_NAME FROM RDB$RELATION_CONSTRAINTS where RDB$RELATION_CONSTRAINTS.RDB$RELATION_NAME='SALES' and RDB$RELATION_CONSTRAINTS.RDB$CONSTRAINT_TYPE='FOREIGN KEY'";
            object obj = dbCE.GetScalar(queryText);
            // A missing key is not treated as an error, so a database that already lacks it still
            // completes this step.
            if (obj == null || obj is System.DBNull)
            {
                string message = String.Format(
                    CultureStrings.CashDeskUpdate_4_1_FKNotFound,
                    dataBase.GetEngineType());
                Log.Write(message, Log.MessageType.Warning, null);
                return;
            }
            string fkName = obj.ToString();
            queryText = "alter table SALES drop constraint " + fkName;
            dbCE.ExecuteNonQuery(queryText);
        }

        private void UpdateMSSqlDB(IMPDataBase dataBase)
        {
            IMPDbCommandExecuter dbCE = (IMPDbCommandExecuter)dataBase;

            // The same lookup goes through the standard INFORMATION_SCHEMA.TABLE_CONSTRAINTS view
            // instead of the Firebird system tables.
            string queryText = @"select constraint_name from INFORMATION_SCHEMA.TABLE_CONSTRAINTS where table_name='SALES' and constraint_type='FOREIGN KEY'";
            object obj = dbCE.GetScalar(queryText);
            if (obj == null || obj is System.DBNull)
            {
                string message = String.Format(
                    CultureStrings.CashDeskUpdate_4_1_FKNotFound,
                    dataBase.GetEngineType().ToString());
                Log.Write(message, Log.MessageType.Warning, null);
                return;
            }
            string fkName = obj.ToString();
            queryText = "alter table SALES drop constraint " + fkName;
            dbCE.ExecuteNonQuery(queryText);
        }
    }
}

/*
 * Wraps one database mediator object behind a lock-guarded facade for the cash-desk queries. It
 * covers connecting from file settings or a given parameter table, transactions, loading and
 * saving tables, scalars, commands and key reservation. The constructor creates one MPBaseMediator
 * and keeps it under three interface views, so every member talks to the same instance. Every
 * member except GetReadStream locks on that instance, which serializes concurrent callers across
 * all three views. Connect opens the mediator that the other members then use.
 */
using System;
using System.Text;
using System.Collections;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support
{
    public sealed class DataProvider
    {
        private IMPDataBase dataBase;
        private IMPDbCommandExecuter dataBaseCE;
        private IMPBaseKeysHolder dataBaseKeyHolder;

        public DataProvider()
        {
            // The casts below throw InvalidCastException at construction if the mediator lacks
            // either interface. Because all three fields then point at one object, locking on
            // dataBase also guards calls made through the other two fields.
            dataBase = new MPBaseMediator();
            dataBaseCE = (IMPDbCommandExecuter)dataBase;
            dataBaseKeyHolder = (IMPBaseKeysHolder)dataBase;
        }

        public void Connect()
        {
            Hashtable dbParam = new Hashtable();

            // The type setting is parsed ignoring case, so any letter case of a member name
            // matches. An unknown or empty name makes Enum.Parse throw ArgumentException before
            // anything is opened. ToString then writes the enum's own spelling into the
            // parameters.
            DBType dbType = (DBType)Enum.Parse(typeof(DBType), QuaneRen.Globals.FileSettings.GetString(DBConst.dbType), true);
            dbParam.Add(DBConst.dbType, dbType.ToString());
            // The remaining settings fall back to an empty string when absent, so a missing entry
            // reaches Open as "" rather than failing here.
            dbParam.Add(DBConst.srvLocation, QuaneRen.Globals.FileSettings.GetString(DBConst.srvLocation, ""));
            dbParam.Add(DBConst.dbName, QuaneRen.Globals.FileSettings.GetString(DBConst.dbName, ""));
            dbParam.Add(DBConst.login, QuaneRen.Globals.FileSettings.GetString(DBConst.login, ""));
            dbParam.Add(DBConst.psw, QuaneRen.Globals.FileSettings.GetString(DBConst.psw, ""));

            Connect(dbParam);
        }

        public void Connect(Hashtable dbParam)
        {
            lock (dataBase)
            {
                // Opens without pooling or system logging; the three-argument overload lets a
                // caller choose both flags.
                dataBase.Open(dbParam, false, false);
            }
        }

        public void Connect(Hashtable dbParam, bool usePool, bool useSysLog)
        {
            lock (dataBase)
            {
                dataBase.Open(dbParam, usePool, useSysLog);
            }
        }

        public void Disconnect()
        {
            lock (dataBase)
            {
                dataBase.Close();
            }
        }

        public bool IsConnected
        {
            get
            {
                lock (dataBase)
                {
                    return dataBase.IsOpened();
                }
            }
        }

        public void BeginTransaction()
        {
            lock (dataBase)
            {
                dataBase.BeginTransaction();
            }
        }

        public void Commit()
        {
            lock (dataBase)
            {
                dataBase.EndTransaction(true);
            }
        }

        public void Rollback()
        {
            lock (dataBase)
            {
                dataBase.EndTransaction(false);
            }
        }

        public bool InTransaction
        {
            get
            {
                lock (dataBase)
                {
                    return dataBase.InTransaction();
                }
            }
        }

        public void LoadData(DataTable table, PrepQuery prepQuery)
        {
            DataTable loadedTable = null;
            lock (dataBase)
            {
                loadedTable = dataBase.GetDir(prepQuery, false);
            }
            // The fetch runs under the lock, but the merge does not, since it touches only the
            // caller's table. Renaming the loaded table to the target's name lets Merge treat its
            // rows as that table's rows. MissingSchemaAction.Ignore drops columns the target
            // lacks. With preserveChanges set to false, incoming values replace the current values
            // of matching rows.
            loadedTable.TableName = table.TableName;
            try
            {
                table.Merge(loadedTable, false, MissingSchemaAction.Ignore);
            }
            catch (Exception e)
            {
                // A merge failure, such as a type clash in a shared column, is rethrown with the
                // query text so the query whose result did not fit can be identified.
                throw new MPException(prepQuery.QueryText, e);
            }
        }

        public ITableReadStream GetReadStream(PrepQuery prepQuery)
        {
            // The caller reads from the returned stream and ends it; the capped LoadData below
            // shows that ending done through FinishReading.
            return dataBaseCE.GetReadStream(prepQuery);
        }

        public void LoadData(DataTable table, PrepQuery prepQuery, int topCount)
        {
            DataTable loadedTable = null;
            // The same mediator is viewed as a read stream; this cast throws InvalidCastException
            // if it does not support one.
            IMPDataBaseReadStream reader = (IMPDataBaseReadStream)dataBase;
            lock (dataBase)
            {
                try
                {
                    bool isLastRead = false;
                    // At most topCount records are read in a single call; for example, a topCount
                    // of 50 on a 200-row result yields 50 rows. FinishReading runs in finally,
                    // still inside the lock, so the stream is ended even when opening or reading
                    // throws, and before another thread can use the mediator.
                    reader.OpenReadStream(prepQuery);
                    loadedTable = reader.ReadRecords(topCount, out isLastRead);
                }
                finally
                {
                    ((ITableReadStream)reader).FinishReading();
                }
            }
            try
            {
                loadedTable.TableName = table.TableName;
                table.Merge(loadedTable, false, MissingSchemaAction.Ignore);
            }
            catch (Exception e)
            {
                throw new MPException(prepQuery.QueryText, e);
            }
        }

        public DataTable GetDir(PrepQuery prepQuery)
        {
            lock (dataBase)
            {
                return dataBase.GetDir(prepQuery, false);
            }
        }

        public DataTable GetDir(string dirName)
        {
            lock (dataBase)
            {
                return dataBase.GetDir(dirName);
            }
        }

        public void SaveData(DataTable dataTable)
        {
            lock (dataBase)
            {
                dataBase.UpdateDir(dataTable);
            }
        }

        public void ClearTable(string tableName)
        {
            lock (dataBase)
            {
                dataBase.ClearDir(tableName, true);
            }
        }

        public int GetNextID(string dirName, string fieldName)
        {
            lock (dataBase)
            {
                // Calls pass through the lock, so concurrent requests on this provider reserve
                // keys one after another.
                return dataBaseKeyHolder.ReservePK(dirName, fieldName);
            }
        }

        public int[] GetNextID(string dirName, string fieldName, int count)
        {
            lock (dataBase)
            {
                return dataBaseKeyHolder.ReservePK(dirName, fieldName, count);
            }
        }

        public Object GetScalar(PrepQuery prepQuery)
        {
            lock (dataBase)
            {
                object result = dataBaseCE.GetScalar(prepQuery);
                // DBNull from the database becomes null, so callers need only one check for an
                // empty result.
                if (result is DBNull)
                {
                    return null;
                }
                else
                {
                    return result;
                }
            }
        }

        public int ExecuteNonQuery(PrepQuery prepQuery)
        {
            lock (dataBase)
            {
                return dataBaseCE.ExecuteNonQuery(prepQuery);
            }
        }
    }
}

/*
 * Holds one database connection and moves DataSet tables to and from it. Rows are read and merged
 * into local tables, changes are written back inside a transaction, and key values or key ranges
 * are reserved. The connection object also serves as the lock for every data method, so calls from
 * different threads run one at a time. Connect must run first: until then localDB is null, and any
 * lock on it throws ArgumentNullException. The gateways reach this class through a passed instance
 * or through the shared one from GetUniqueInstance.
 */
using System;
using System.Data;
using System.Threading;
using System.Collections;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	// Работа с базой данных

	public sealed class DataHolder
	{
        /// <summary>
        /// Streaming reader, used by the LoadData overloads only when a non-negative record count
        /// limits the rows read.
        /// </summary>
        private IMPDataBaseReadStream localReadStream;
		// Ключи
		private IMPBaseKeysHolder keyHolder;
		// База данных
		private IMPDataBase localDB;
        /// <summary>
        /// Kept after a successful Open so RefreshConnection can reopen with the same settings.
        /// </summary>
        private Hashtable dbParam;
        /// <summary>
        /// Runs the scalar, non-query and direct-read commands for GetMaxId, GetScalar and
        /// ReserveLocalKeys.
        /// </summary>
        private IMPDbCommandExecuter localExecuter;

        #region Соединение / Отсоединение

        /// <summary>
        /// Uses an already created database object for all four roles. It throws
        /// InvalidCastException if that object lacks any of the interfaces, and it does not call
        /// Open itself.
        /// </summary>
        public void Connect(IMPDataBase dataBase)
        {
            localReadStream = (IMPDataBaseReadStream)dataBase;
            localDB = dataBase;
            localExecuter = (IMPDbCommandExecuter)dataBase;
            keyHolder = (IMPBaseKeysHolder)dataBase;
            dbParam = dataBase.DBParam;
        }
        /// <summary>
        /// Подключиться к БД
        /// </summary>
        /// <param name="dbParam">Параметры</param>
        public void Connect(Hashtable dbParam)
		{
			// The mediator implements all four interfaces, so a single object serves as reader,
			// database, executer and key holder.
			MPBaseMediator baseMed = new MPBaseMediator();
            localReadStream = baseMed;
            localDB = baseMed;
            localExecuter = baseMed;
			keyHolder = baseMed;

            // Counts failed attempts. With three retries allowed, the method makes at most four
            // attempts before giving up.
            int i = 0;
            int waitBeforeConnect = 0;
            // The setting is in seconds and is turned into milliseconds: 5 becomes 5000. If the
            // key or the whole table is missing, the retries run with no pause at all.
            if (dbParam != null && dbParam.Contains(DBConst.waitBeforeConnect))
            {
                waitBeforeConnect = Convert.ToInt32(
                    dbParam[DBConst.waitBeforeConnect]) * 1000; // в мс
            }
			while(true) 
			{
				try 
				{
					// dbParam is stored only after Open succeeds, so RefreshConnection never
					// reopens with settings that failed.
					localDB.Open(dbParam);
                    this.dbParam = dbParam;
					break;
				}
				catch(MPDbException ex) 
				{
					// Only MPDbException is retried, and other exceptions leave at once. For
					// example, with a wait of 5 s a dead server costs up to 15 s of sleeping
					// before the error is logged and rethrown.
					if (i < 3)
					{
                        Thread.Sleep(waitBeforeConnect);
						i++;
						continue;
					}
					// Logs the final failure, then rethrows with the original stack.
					Log.Write(ex, this);
					throw;
				}
			}
        }

        /// <summary>
        /// Установить соединение с БД, если параметры не заданы - задаются по умолчанию из StartUp.ini
        /// </summary>
		public void Connect()
		{
            // Builds the connection settings from the startup settings file, picking the key set
            // that matches the configured database type.
            Hashtable dbParam = new Hashtable();
            // Тип БД
            DBType dbType = (DBType)Enum.Parse(typeof(DBType),
                FileSettings.GetString(FileSetting.dbTypeCashDesk), true);
            // Enum.Parse ignores case here. A name that is not a DBType member throws
            // ArgumentException before any branch below runs.
            dbParam.Add(DBConst.dbType, dbType.ToString());
            // Задание параметров подключения
            if (dbType == DBType.MSSQL)
            {
                dbParam.Add(DBConst.srvLocation, FileSettings.GetString(
                    FileSetting.srvLocationMSSQL));
                dbParam.Add(DBConst.dbName, FileSettings.GetString(
                    FileSetting.dbNameMSSQL));
                dbParam.Add(DBConst.login, FileSettings.GetString(
                    FileSetting.loginMSSQL));
                dbParam.Add(DBConst.psw, FileSettings.GetString(
                    FileSetting.pswMSSQL));
            }
            else if (dbType == DBType.Firebird)
            {
                dbParam.Add(DBConst.srvLocation, FileSettings.GetString(
                FileSetting.srvLocationFB));
                dbParam.Add(DBConst.dbName, FileSettings.GetString(
                    FileSetting.dbNameFB));
                dbParam.Add(DBConst.login, FileSettings.GetString(
                    FileSetting.loginFB));
                dbParam.Add(DBConst.psw, FileSettings.GetString(
                    FileSetting.pswFB));
            }
                // Oracle
            else if (dbType == DBType.Oracle)
            {
                dbParam.Add(DBConst.srvLocation, FileSettings.GetString(
                FileSetting.srvLocationOracle));
                dbParam.Add(DBConst.dbName, FileSettings.GetString(
                    FileSetting.dbNameOracle));
                dbParam.Add(DBConst.login, FileSettings.GetString(
                    FileSetting.loginOracle));
                dbParam.Add(DBConst.psw, FileSettings.GetString(
                    FileSetting.pswOracle));
            }
            else
            {
                // Reached for DBType values that parse but are not MSSQL, Firebird or Oracle.
                throw new MPException(CashDeskSysStrings.GetString("strUnknownDBType"));
            }
            // Таймаут попыток соединения (в секундах)
            dbParam.Add(DBConst.waitBeforeConnect, FileSettings.GetInt(DBConst.waitBeforeConnect, 0));

			// Соединяемся с БД
            Connect(dbParam);

        }
        #endregion

        public bool IsConnected
        {
            // False both before Connect and after Disconnect, because localDB is null then.
            get { return (localDB != null) && (localDB.IsOpened()); }
        }

        public void RefreshConnection()
        {
            // Does nothing when no connection was ever made, after Disconnect, or while the
            // connection is still open. It only reopens a connection that dropped.
            if (localDB == null || IsConnected) return;

        SYNC:   // Блокировка объекта соединения.
                lock(localDB)
                {
                    // Reopens under the lock, so no load or save runs against a half-opened
                    // connection.
                    localDB.Open(dbParam, false, true);
                }
        }

        public void Disconnect()
        {
			// закрыть базу данных
            if (localDB != null)
            {
			    // After this, localDB is null. Every locking method then throws until Connect is
			    // called again, and RefreshConnection quietly does nothing.
			    localDB.Close();
                localDB = null;
            }
        }

        public DataHolder() { }
        /// <summary>
        /// Gateways built with a null DataHolder share this instance (see Gateway.GetDataHolder),
        /// so they share its single connection.
        /// </summary>
        static DataHolder uniqueInstance;
        /// <summary>
        /// Synchronized on a static method locks on the type. Two threads calling at once therefore
        /// cannot each create an instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static DataHolder GetUniqueInstance()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new DataHolder();
            }
            return uniqueInstance;
        }

        #region Загрузка
        // Грузит все данные из базы
        public void LoadData(string tableName, string where, DataSet dataSet,
            bool addDelFlag, bool clearBeforeLoad, int recordCount)
        {
        // The shared lock keeps one reader on the connection at a time.
        SYNC:   // Блокировка объекта соединения.
                lock(localDB)
                {

                    // The table must already exist in the DataSet. Tables[name] returns null for
                    // an unknown name, and Clear would then throw.
                    if (clearBeforeLoad)
                    {
                        // Очищаем
                        dataSet.Tables[tableName].Clear();
                    }

                    // With addDelFlag, deleted rows are filtered out. For example, "A=1 OR B=2"
                    // becomes "(A=1 OR B=2) AND DELFLAG = 0"; without the parentheses, the OR
                    // would escape the filter. An empty filter becomes "DELFLAG = 0".
                    string sWhere = "";
                    if (addDelFlag)
                    {
                        if (where == "")
                        {
                            sWhere = string.Format("{0} = 0", "DELFLAG");
                        }
                        else
                        {
                            sWhere = string.Format("({0}) AND {1} = 0",
                                where, "DELFLAG");
                        }
                    }
                    else
                    {
                        sWhere = where;
                    }

                    // читаем все данные из базы в dataTable
                    DataTable table = localDB.GetDir(tableName, recordCount, sWhere, "");
                    // Переименовываем таблицу для соединения с базовым DataSet'ом
                    table.TableName = tableName;
                    // Объединяем таблицу с контейнером данных
                    dataSet.Merge(table, false, MissingSchemaAction.Ignore);
                }
        }
        /// <summary>
        /// Runs caller-written SQL with parameters and returns the table as is, without merging it
        /// into any DataSet.
        /// </summary>
        public DataTable GetData(string sql, QueryParamCollection parameters, int recordCount)
        {
        SYNC:   // Блокировка объекта соединения.
                lock(localDB)
                {
                    PrepQuery query = new PrepQuery(sql, parameters);
                    return localDB.GetDir(query, recordCount);
                }
        }
        /// <summary>
        /// Builds "select * from TABLE" plus an optional where clause, with the same DELFLAG rule
        /// as the overload above. It then merges the result into the DataSet table of that name.
        /// </summary>
        public void LoadData(string tableName, string where, 
            QueryParamCollection parameters, DataSet dataSet,
            bool addDelFlag, bool clearBeforeLoad, int recordCount)
        {
        SYNC:   // Блокировка объекта соединения.
                lock(localDB)
                {
                    if (clearBeforeLoad)
                    {
                        // Очищаем
                        dataSet.Tables[tableName].Clear();
                    }

                    // формируем where
                    string sWhere = "";
                    if (addDelFlag)
                    {
                        if (where == "")
                        {
                            sWhere = string.Format("{0} = 0", "DELFLAG");
                        }
                        else
                        {
                            sWhere = string.Format("({0}) AND {1} = 0",
                                where, "DELFLAG");
                        }
                    }
                    else
                    {
                        sWhere = where;
                    }

                    // формируем sql запрос
                    string sql = string.Format("select * from {0}", 
                        tableName);
                    // Adds the where clause only when a filter is left, so an unfiltered load
                    // reads the whole table.
                    if (sWhere != "")
                    {
                        sql = string.Format("{0} where {1}", sql,
                            sWhere);
                    }
                    // формируем запрос, который мы будем передавать в качестве параметра
                    PrepQuery query = new PrepQuery(sql, parameters);
                    // готовим Reader для чтения данных
                    bool hasMore;
                    // A record count of zero or more reads at most that many rows through the
                    // stream. A negative count, such as the -1 passed by the shorter overloads,
                    // reads everything through GetDir. Merge with preserveChanges false overwrites
                    // local rows that match by primary key, and MissingSchemaAction.Ignore drops
                    // columns the local table lacks.
                    DataTable table;

                    if (recordCount >= 0)
                    {
                        // The stream is opened inside the lock, and the finally block below closes
                        // it. A failure in ReadRecords or Merge therefore never leaves it open for
                        // the next load.
                        localReadStream.OpenReadStream(query);
                        try
                        {
                            // надеемся, что id у всех записей уникальный, делаем merge
                            table = localReadStream.ReadRecords(recordCount, out hasMore);
                            // переименовываем таблицу, иначе не соединится с таблицей в DataSet'е
                            table.TableName = tableName;
                            dataSet.Merge(table, false, MissingSchemaAction.Ignore);
                        }
                        finally
                        {
                            localReadStream.FinishReading();
                        }
                    }
                    else
                    {
                        // в таблице уже все данные
                        table = localDB.GetDir(query, false);
                        // переименовываем таблицу, иначе не соединится с таблицей в DataSet'е
                        table.TableName = tableName;
                        dataSet.Merge(table, false, MissingSchemaAction.Ignore);
                    }
                }
        }
        /// <summary>
        /// Same as the overload above, but the caller supplies the finished query, so no DELFLAG
        /// filter is added.
        /// </summary>
        public void LoadData(string tableName, PrepQuery query, DataSet dataSet,
            bool clearBeforeLoad, int recordCount)
        {
        SYNC:   // Блокировка объекта соединения.
                lock(localDB)
                {

                    if (clearBeforeLoad)
                    {
                        // Очищаем
                        dataSet.Tables[tableName].Clear();
                    }

                    // готовим Reader для чтения данных
                    bool hasMore;
                    DataTable table;

                    if (recordCount >= 0)
                    {
                        localReadStream.OpenReadStream(query);
                        try
                        {
                            // надеемся, что id у всех записей уникальный, делаем merge
                            table = localReadStream.ReadRecords(recordCount, out hasMore);
                            // переименовываем таблицу, иначе не соединится с таблицей в DataSet'е
                            table.TableName = tableName;
                            dataSet.Merge(table, false, MissingSchemaAction.Ignore);
                        }
                        finally
                        {
                            localReadStream.FinishReading();
                        }
                    }
                    else
                    {
                        // в таблице уже все данные
                        table = localDB.GetDir(query, false);
                        // переименовываем таблицу, иначе не соединится с таблицей в DataSet'е
                        table.TableName = tableName;
                        dataSet.Merge(table, false, MissingSchemaAction.Ignore);
                    }
                }
        }
        /// <summary>
        /// Passes -1, so all matching rows are read in one GetDir call instead of through the
        /// stream.
        /// </summary>
        public void LoadData(string tableName, string where, QueryParamCollection parameters,
            DataSet dataSet, bool addDelFlag, bool clearBeforeLoad)
        {
            LoadData(tableName, where, parameters, dataSet, addDelFlag, clearBeforeLoad, -1);
        }
        /// <summary>
        /// Passes -1, so the whole result of the prepared query is read at once.
        /// </summary>
        public void LoadData(string tableName, PrepQuery query,
            DataSet dataSet, bool clearBeforeLoad)
        {
            LoadData(tableName, query, dataSet, clearBeforeLoad, -1);
        }

        // Удаляет все данные таблицы из базы
        public void DeleteData(string tableName)
        {
        SYNC:   // Блокировка объекта соединения.
                lock(localDB)
                {
                    // Acts on the table in the database by name, without touching any local
                    // DataSet.
                    localDB.ClearDir(tableName, true);
                }
        }

        /// <summary>
        /// удаление данных из базы данных
        /// </summary>
        /// <param name="tableName">таблица</param>
        /// <param name="dataSet">набор данных</param>
        public void DeleteData(string tableName, DataSet dataSet)
        {
        SYNC:   // Блокировка объекта соединения.
                lock(localDB)
                {
                    // The local table is handed over as a whole, so the provider works from that
                    // table's rows rather than from a table name.
                    DataTable table = dataSet.Tables[tableName];
                    localDB.ClearDir(table, true);
                }
        }

        #endregion

        public IMPDataBase LocalDB
        {
            get { return localDB; }
        }

        #region Resources
        // Получает максимальное значение поля
        public int GetMaxId(string tableName, string fieldName, 
            string where, QueryParamCollection parameters)
        {

			// выполняем запрос для получения значения
		SYNC:   // Блокировка объекта соединения.
				lock(localDB)
				{
                    // Builds "select max(FIELD) from TABLE" plus the caller's filter. Unlike
                    // LoadData, it adds no DELFLAG condition.
                    string sql = string.Format("select max({0}) from {1}", fieldName, tableName);
                    if (where != "")
                    {
                        sql += string.Format(" where {0}", where);
                    }
                    PrepQuery query = new PrepQuery(sql, parameters);
                    object maxValue = localExecuter.GetScalar(query);
                    // An empty table or no matching rows makes max() return NULL, which becomes 0
                    // here.
                    if (maxValue is DBNull || maxValue == null)
                    {
                        return 0;
                    }
                    else
                    {
                        // Unboxing to int succeeds only if the provider returns an Int32. A long
                        // or decimal value throws InvalidCastException.
                        return (int)maxValue;
                    }
				}
        }
        /// <summary>
        /// Получить результат выполнения команды SQL. Должна возвратить только одно значение, либо null.
        /// </summary>
        /// <param name="query">Объект запроса.</param>
        /// <returns>значение</returns>
        public object GetScalar(PrepQuery query)
        {
        SYNC:   // Блокировка объекта соединения.
                lock(localDB)
                {
                    // Runs under the lock and returns the provider's value without conversion,
                    // including null or DBNull.
                    return localExecuter.GetScalar(query);
                }
        }
		#endregion

		#region Сохранение
		/// <summary>
		/// Pairs a table name with the DataSet that holds it, so Save can write several tables as
		/// one unit.
		/// </summary>
		public class SaveData
		{
			string tableName;
			DataSet tableDataSet;
			public SaveData(string tableName, DataSet tableDataSet)
			{
				this.tableName = tableName;
				this.tableDataSet = tableDataSet;
			}
			public DataSet TableDataSet
			{
				get { return tableDataSet; }
			}
			public string TableName
			{
				get { return tableName; }
			}

		}
		/// <summary>
		/// Writes every listed table in array order within one transaction, so either all of them
		/// are committed or none.
		/// </summary>
		public void Save(SaveData []saveData)
		{
        SYNC:   // Блокировка объекта соединения.
                lock(localDB)
                {
                    // Decided before any work is done, so that only a transaction opened here is
                    // committed or rolled back here.
                    bool ownTransaction = !localDB.InTransaction();
                    try
                    {
                        // An outer transaction is joined rather than nested and is left for the
                        // caller to commit or roll back.
                        if (ownTransaction)
                            localDB.BeginTransaction();
                        // Сохраняем
                        foreach(SaveData sd in saveData)
                        {
                            localDB.UpdateDir(sd.TableDataSet.Tables[sd.TableName]);
                        }
                        // Checked again before committing, so a transaction that is no longer
                        // active is not ended a second time.
                        if (ownTransaction && localDB.InTransaction())
                        {
                            localDB.EndTransaction(true);
                        }
                    }
                    catch (MPDbException ex)
                    {
                        Log.Write(ex, this);
                        if (ownTransaction && localDB.InTransaction())
                        {
                            localDB.EndTransaction(false);
                        }

                        // Rethrown as is, so database errors reach callers without an extra
                        // wrapper.
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // This clause sits after the MPDbException one, so it only sees other
                        // exception types.
                        Log.Write(ex, this);
                        if (ownTransaction && localDB.InTransaction())
                        {
                            localDB.EndTransaction(false);
                        }

                        // Any other failure is handled the same way and wrapped, so callers only
                        // need to catch MPDbException.
                        throw new MPDbException(ex.Message, ex);
                    }
                }
		}
		// Вывод таблицы из локального кэша в БД
		public void Save(string tableName, DataSet dataSet)
		{
			// A one-element batch, so a single table gets the same transaction and rollback
			// handling.
			Save(new SaveData[] {new SaveData(tableName, dataSet) });
		}
        #endregion
        /// <summary>
        /// Получает следующий идентификатор ключа
        /// для конкретной таблицы в данном домене
        /// </summary>
        /// <param name="tableName">Имя глобальной таблицы</param>
        /// <param name="fieldName">Имя поля глобальной таблицы, ПК</param>
        /// <returns></returns>
        public int ReservePK(string tableName, string fieldName)
        {
            // Лочим
        SYNC:   // Блокировка объекта соединения.
            lock(localDB)
            {

			    // Delegated to the key holder under the connection lock, so two reservations on
			    // this holder cannot run at once.
			    return keyHolder.ReservePK(tableName, fieldName);
            }
        }
        /// <summary>
        /// Зарезервировать диапазон значений первичного ключа.
        /// </summary>
        /// <param name="sareaId">Идентификатор торгового зала.</param>
        /// <param name="systemId">Идентификатор кассовая системы.</param>
        /// <param name="keyType">Тип ключа.</param>
        /// <param name="count">Количество ключей в диапазоне.</param>
        /// <returns>Начало диапазона значений ключа.</returns>
        public int ReserveLocalKeys(int sareaId, int systemId, CashReqKey keyType, uint count)
        {
            SYNC:   // Блокировка объекта соединения.
                lock(localDB)
                {
                    // Unlike Save, this always opens its own transaction, so the increment and the
                    // read-back are committed together.
                    localDB.BeginTransaction();
                    try
                    {
                    
                    // Adds count to ReqValue on the row for this key type, trading area and
                    // system. count is written into the SQL as a number, while the three filters
                    // are parameters named after their columns.
                    string updatetHolderScript = 
                        string.Format("update {1} set {2}={2}+{4} where {3}={0}{3} and {5}={0}{5} and {6}={0}{6}",
                            QueryParam.ParamsPref, SyncConst.CashReq.TableName,
                            SyncConst.CashReq.ReqValue, SyncConst.CashReq.ReqKey, count,
                            SyncConst.CashReq.SareaId, SyncConst.CashReq.SystemId);

                    QueryParamCollection ps = new QueryParamCollection();
                    // The key type is stored as the upper-case enum member name.
                    ps.Add(new QueryParam(SyncConst.CashReq.TableName, 
                        SyncConst.CashReq.ReqKey, SyncConst.CashReq.ReqKey, 
                        keyType.ToString().ToUpper()));
                    ps.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.SareaId, SyncConst.CashReq.SareaId, sareaId));
                    ps.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.SystemId, SyncConst.CashReq.SystemId, systemId));

                    PrepQuery updateHolderQuery = new PrepQuery(updatetHolderScript, ps);

                    // Резервируем ключ
                    localExecuter.ExecuteNonQuery(updateHolderQuery);

                    // Получаем результат
                    string getResultScript = 
                        string.Format("select * from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4}",
                            QueryParam.ParamsPref, SyncConst.CashReq.TableName,
                            SyncConst.CashReq.ReqKey, SyncConst.CashReq.SareaId,
                            SyncConst.CashReq.SystemId);

                    // The parameter collection is reused, so it is cleared before being refilled
                    // for the read-back.
                    ps.Clear();
                    ps.Add(new QueryParam(SyncConst.CashReq.TableName, 
                        SyncConst.CashReq.ReqKey, SyncConst.CashReq.ReqKey,
                        keyType.ToString().ToUpper()));
                    ps.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.SareaId, SyncConst.CashReq.SareaId, sareaId));
                    ps.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.SystemId, SyncConst.CashReq.SystemId, systemId));

                    PrepQuery getResultQuery = new PrepQuery(getResultScript, ps);

                    // Reads the row back after the increment, so ReqValue now holds the last key
                    // of the new range.
                    DataTable result = localExecuter.GetDir(getResultQuery, false);

                    int lastValue;
                    // Такой записи не существует
                    if (result.Rows.Count == 0)
                    {
                        // No row means the update changed nothing. The row is created with
                        // ReqValue equal to count, so the first range runs from 1 to count, with
                        // every value written as a literal.
                        string sqlIns = "insert into {0} ({5},{6},{7},{8}) values({1}, {2}, '{3}', {4})";
                        sqlIns = string.Format(sqlIns, SyncConst.CashReq.TableName,
                            sareaId, systemId, keyType.ToString().ToUpper(), count,
                            SyncConst.CashReq.SareaId, SyncConst.CashReq.SystemId,
                            SyncConst.CashReq.ReqKey, SyncConst.CashReq.ReqValue);

                        localExecuter.ExecuteNonQuery(sqlIns);
                        // For a new row, the last reserved key is count itself. For example, count
                        // 10 gives the range 1..10.
                        lastValue = (int)count;
                    }
                        // Такая запись существует
                    else
                    {
                        // For an existing row, this is the value after the increment.
                        lastValue = Convert.ToInt32((result.Rows[0])[SyncConst.CashReq.ReqValue]);
                    }
                    // For example, if ReqValue was 100 and count is 10, the update makes it 110
                    // and this gives 110 - 10 + 1 = 101. The range 101..110 is returned by its
                    // first key.
                    int minvalue = lastValue - (int)count + 1;
                    // If any step throws, this commit is skipped and the transaction is rolled back.
                    localDB.EndTransaction(true);
                    return minvalue;
                    }
                    catch
                    {
                        // Rolls back only while the transaction is still active, then rethrows the
                        // original exception.
                        if (localDB.InTransaction())
                            localDB.EndTransaction(false);
                        throw;
                    }
                }
        }
    }

}

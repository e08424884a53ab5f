/*
 * Wraps one MPBaseMediator database object behind a lazily created shared Instance and sends
 * connecting, transactions, table loads and saves, key reservation and command execution through
 * it. The mediator is held under three interface views. Most public methods lock on it, so those
 * calls from several threads run one at a time against the same connection. The usual order is
 * Connect, from settings or an explicit Hashtable, then optional BeginTransaction with Commit or
 * Rollback, then loads, saves and commands, and Disconnect at the end.
 */
using System;
using System.Collections;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.DataAccess
{
	#region DataProvider

	/// <summary> 
	/// Highest DataBaseProvider level. 
	/// </summary>
	public sealed class DataProvider
	{

		#region Fields
        /// <summary>
        /// Guards the lazy creation in Instance so that two threads cannot each build a separate
        /// provider.
        /// </summary>
        private static object staticLocker = new object();
        private static DataProvider instance;
		/// <summary>
		/// The mediator doubles as the lock object. The two fields below point to this same object,
		/// so locking it also covers calls made through those views.
		/// </summary>
		private IMPDataBase					dataBase;
		private IMPDbCommandExecuter		dataBaseCE;
		private IMPBaseKeysHolder			dataBaseKeyHolder;
		#endregion

		#region Public

		/// <summary>
		/// Being public, this constructor lets code build further providers, each with its own
		/// mediator, alongside the shared Instance.
		/// </summary>
		public DataProvider()
		{
            this.dataBase = new MPBaseMediator();
			// Direct casts make construction throw InvalidCastException if the mediator lacks
			// either interface, instead of failing at first use.
			this.dataBaseCE = (IMPDbCommandExecuter)this.dataBase;
			this.dataBaseKeyHolder = (IMPBaseKeysHolder)this.dataBase;
        }

		#region statics
	    public static DataProvider Instance
	    {
            get
            {
                // The lock covers both the null test and the assignment, so concurrent first reads
                // all receive the same provider.
                lock (DataProvider.staticLocker)
                {
                    if (DataProvider.instance == null)
                    {
                        DataProvider.instance = new DataProvider();
                    }
                }
                return DataProvider.instance;
                
            }
	    }
		#endregion statics
		#endregion Public

		#region публичные для внешнего мира
		/// <summary>Connects</summary>
		public void Connect()
		{
            Hashtable dbParam = new Hashtable();
            // Enum.Parse ignores case, and writing back dbType.ToString() stores the enum's own
            // spelling. A setting that Parse cannot read as a DBType throws here, before anything
            // is opened.
            DBType dbType = (DBType)Enum.Parse(typeof(DBType), FileSettings.GetString(DBConst.dbType), true);
            dbParam.Add(DBConst.dbType, dbType.ToString());
            // The remaining settings are read with an empty string passed as the fallback value.
            dbParam.Add(DBConst.srvLocation, FileSettings.GetString(DBConst.srvLocation, ""));
            dbParam.Add(DBConst.dbName, FileSettings.GetString(DBConst.dbName, ""));
            dbParam.Add(DBConst.login, FileSettings.GetString(DBConst.login, ""));
            dbParam.Add(DBConst.psw, FileSettings.GetString(DBConst.psw, ""));
            Connect(dbParam);
		}


        /// <summary>Connects</summary>
        public void Connect(Hashtable dbParam)
        {
            lock (this.dataBase)
            {
                // This overload opens with both flags false; use the three-argument overload to
                // pass usePool and useSysLog.
                this.dataBase.Open(dbParam, false, false);
            }
		}


		/// <summary>Connects</summary>
		public void Connect(Hashtable dbParam, bool usePool, bool useSysLog)
		{
            lock (this.dataBase)
            {
                this.dataBase.Open(dbParam, usePool, useSysLog);
            }
		}


		/// <summary>Disconnects</summary>
		public void Disconnect()
		{
            lock (this.dataBase)
            {
                this.dataBase.Close();
            }
		}


		/// <summary>Gets connection availability</summary>
        public bool IsConnected 
        {
            get
            {
                lock (this.dataBase)
                {
                    return this.dataBase.IsOpened();
                }
            }
        }

        #region Transactions

		/// <summary>Start transaction</summary>
		public void BeginTransaction()
		{
            lock (this.dataBase)
            {
                this.dataBase.BeginTransaction();
            }
		}


		/// <summary>Commit transaction</summary>
		public void Commit()
		{
            lock (this.dataBase)
            {
                // Commit and Rollback end the transaction through the same call and differ only in
                // the true or false flag.
                this.dataBase.EndTransaction(true);
            }
		}


		/// <summary>Rollback transaction</summary>
		public void Rollback()
		{
            lock (this.dataBase)
            {
                this.dataBase.EndTransaction(false);
            }
		}


		/// <summary>Is connection in transaction</summary>
		public bool InTransaction
		{
			get
			{
                lock (this.dataBase)
                {
                    return this.dataBase.InTransaction();
                }
			}
		}

        #endregion Transactions

        #region LoadData, SaveData

        /// <summary>Загружает данные из запроса в таблицу</summary>
        public void LoadData(DataTable table, PrepQuery prepQuery)
        {
            DataTable tmpTable = null;

            lock (this.dataBase)
            {
                // Only the query runs under the lock; the merge below works on the caller's table
                // and the fresh result, so it runs after the lock is released.
                tmpTable = this.dataBase.GetDir(prepQuery, false);
            }

            // The result takes the target's name so that DataTable.Merge pairs it with the target
            // rather than treating it as a different table.
            tmpTable.TableName = table.TableName;

            try
            {
                // With preserveChanges false, incoming values overwrite rows matched by primary
                // key. MissingSchemaAction.Ignore drops result columns that the target lacks
                // instead of adding them.
                table.Merge(tmpTable, false, System.Data.MissingSchemaAction.Ignore);
            }
            catch (Exception e)
            {
                // Merge failures are rewrapped with the query text, so the error names the query
                // whose result did not fit.
                throw new MPException(string.Format(CultureStrings.ErrLoadMerge, prepQuery.QueryText), e);
            }
        }

		/// <summary>Загружает данные из запроса в таблицу</summary>
		public void LoadQueryIntoTable(ref DataTable table, PrepQuery prepQuery)
		{
            lock (this.dataBase)
            {
                // Unlike LoadData, this replaces the caller's reference with the fresh result, so
                // the old table's rows, schema and name are not kept.
                table = this.dataBase.GetDir(prepQuery, false);
            }
		}

        /// <summary>
        /// Gets read stream.
        /// If returns null execute query without stream reading.
        /// </summary>
        public ITableReadStream GetReadStream(PrepQuery prepQuery)
        {
            return this.dataBaseCE.GetReadStream(prepQuery);
        }

        /// <summary>
        /// Загружает данные из запроса в таблицу.
        /// В отличие от предыдущей, предоставляет возможность прочитать только первые topCount записей
        /// </summary>
        public void LoadData(DataTable table, PrepQuery prepQuery, int topCount)
        {
            DataTable tmpTable = null;
            // The same mediator, seen through its streaming interface. This cast runs on every
            // call rather than once in the constructor.
            IMPDataBaseReadStream baseReadStream = (IMPDataBaseReadStream)this.dataBase;

            lock (this.dataBase)
            {
                // FinishReading sits in finally, so the stream is closed even when opening or
                // reading throws, and it runs before the lock is released.
                try
                {
                    bool IsAllRecordsRead = false;
                    baseReadStream.OpenReadStream(prepQuery);
                    // Reads at most topCount records; for example, topCount 10 on a 500-row result
                    // gives a 10-row table to merge.
                    tmpTable = baseReadStream.ReadRecords(topCount, out IsAllRecordsRead);
                }
                finally
                {
                    baseReadStream.FinishReading();
                }
            }

            try
            {
                tmpTable.TableName = table.TableName;
                table.Merge(tmpTable, false, System.Data.MissingSchemaAction.Ignore);
            }
            catch (Exception e)
            {
                // As in the other LoadData, merge errors carry the query text.
                throw new MPException(string.Format(CultureStrings.ErrLoadMerge, prepQuery.QueryText), e);
            }
        }

		/// <summary>Сохраняет данные из таблицы в БД</summary>
		public void SaveData(DataTable dataTable)
		{
            lock (this.dataBase)
            {
                this.dataBase.UpdateDir(dataTable);
            }
		}

		/// <summary>Удаляет записи из таблицы</summary>
		public void ClearTable(string tableName)
		{
            lock (this.dataBase)
            {
                this.dataBase.ClearDir(tableName, true);
            }
		}

        #endregion LoadData, SaveData

        #region KeysHolder

        public int GetNextID(string dirName, string fieldName)
		{
            lock (this.dataBase)
            {
                // The reservation runs under the provider lock, so reservations made through this
                // provider do not interleave.
                return this.dataBaseKeyHolder.ReservePK(dirName, fieldName);
            }
		}

		public int[] GetNextID(string dirName, string fieldName, int count)
		{
            lock (this.dataBase)
            {
                // Batch overload that reserves count keys in one call and returns them as an
                // array.
                return this.dataBaseKeyHolder.ReservePK(dirName, fieldName, count);
            }
		}

		#endregion

		#region ExecuteCommand
		/// <summary>Выполняет запрос, обрабатывает Sql  - вернет первое поле первой записи</summary>
		public object GetScalar(PrepQuery prepQuery)
		{
            lock (this.dataBase)
            {
                object result = this.dataBaseCE.GetScalar(prepQuery);
                // DBNull is turned into null, so callers have a single value to test for no
                // result.
                return result == DBNull.Value ? null : result;
            }
		}

	    /// <summary>Выполняет запрос на обновление</summary>
	    public int ExecuteNonQuery(PrepQuery prepQuery)
	    {
            lock (this.dataBase)
            {
                // Returns the count that the command executer reports.
                return this.dataBaseCE.ExecuteNonQuery(prepQuery);
            }
	    }
		#endregion
		#endregion
	}
	#endregion DataProvider
}

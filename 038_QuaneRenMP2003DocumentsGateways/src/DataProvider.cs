/*
 * Puts one database object behind document-gateway calls. The constructor starts with the SQL CE
 * implementation, and Connect swaps in MPBaseMediator when the parameters name another database
 * type. dataBase, dataBaseCE and dataBaseKeyHolder are the same object cast to different
 * interfaces. Most calls lock on that object so they run one at a time. The load methods merge
 * fetched rows into a caller's DataTable and wrap merge failures in MPException, and the Direct
 * methods reuse table schemas cached by name.
 */
using System;
using System.Data;
using System.Collections;

using DBConst = QuaneRen.MP2003.Globals.DBConst;
using DBType = QuaneRen.MP2003.Globals.DBType;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

using QuaneRen.Globals;

namespace  QuaneRen.MP2003.Documents.Gateways
{
	public sealed class DataProvider
	{
		private IMPDataBase dataBase;
		private IMPDbCommandExecuter dataBaseCE;
		private IMPBaseKeysHolder dataBaseKeyHolder;
 
		/// <summary>
		/// Maps table name to schema DataTable. LoadTableSchema fills it and nothing clears it.
		/// </summary>
		private Hashtable cache = new Hashtable();

		public DataProvider()
		{
			dataBase = new QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider.MSSqlCEDB();
			dataBaseCE = (IMPDbCommandExecuter)dataBase;
			dataBaseKeyHolder = (IMPBaseKeysHolder)dataBase;
		}

		/// <summary>
		/// Reads connection settings from FileSettings. The type name is parsed ignoring case, so
		/// an unknown name makes Enum.Parse throw before anything is opened.
		/// </summary>
		public void Connect(bool usePool)
		{
			Hashtable dbParam = new Hashtable();

			DBType dbType = (DBType) System.Enum.Parse(typeof(DBType), FileSettings.GetString(DBConst.dbType), true);

			dbParam.Add(DBConst.dbType, dbType.ToString());
			dbParam.Add(DBConst.srvLocation, FileSettings.GetString(DBConst.srvLocation, ""));
			dbParam.Add(DBConst.dbName, FileSettings.GetString(DBConst.dbName, ""));
			dbParam.Add(DBConst.login, FileSettings.GetString(DBConst.login, ""));
			dbParam.Add(DBConst.psw, FileSettings.GetString(DBConst.psw, ""));

			Connect(dbParam, usePool);
		}

		/// <summary>
		/// The swap to MPBaseMediator never reverts to SQL CE. With no dbType entry, the current
		/// database is kept.
		/// </summary>
		public void Connect(Hashtable dbParam, bool usePool)
		{
			// A database other than SQL CE (the MobileDataServer's) is opened through MPBaseMediator by its type.
			if (dbParam[DBConst.dbType] != null
				&& (DBType)Enum.Parse(typeof(DBType), Convert.ToString(dbParam[DBConst.dbType]), true) != DBType.dbMSSqlCE2005
				&& !(dataBase is MPBaseMediator))
			{
				dataBase = new MPBaseMediator();
				dataBaseCE = (IMPDbCommandExecuter)dataBase;
				dataBaseKeyHolder = (IMPBaseKeysHolder)dataBase;
			}
			lock (this.dataBase)
				dataBase.Open(dbParam, usePool, false);

		}

		public void Disconnect()
		{
			lock (this.dataBase)
				dataBase.Close();
		}

		public bool IsConnected 
		{
			get
			{
				lock (this.dataBase)
					return this.dataBase.IsOpened();
			}
		}

		public void BeginTransaction() 
		{
			lock (this.dataBase)
				dataBase.BeginTransaction();
		}

		public void Commit() 
		{
			lock (this.dataBase)
				dataBase.EndTransaction(true);
		}

		public void Rollback() 
		{
			lock (this.dataBase)
				dataBase.EndTransaction(false);
		}

		public bool InTransaction 
		{
			get
			{
				lock (this.dataBase)				
					return this.dataBase.InTransaction();	
			}
		}

		public DataTable LoadData(PrepQuery prepQuery, bool needSchema)
		{
			DataTable result;

			lock (this.dataBase)
				result = dataBase.GetDir(prepQuery, needSchema);

			return result;
		}

		public void LoadData(DataTable inputTable, PrepQuery prepQuery)
		{
			DataTable loadedTable = null;

			lock (this.dataBase)
				loadedTable = dataBase.GetDir(prepQuery, false);

			// Renaming lets Merge treat the loaded rows as rows of inputTable.
			loadedTable.TableName = inputTable.TableName;

			try
			{
				// With preserveChanges false, loaded values overwrite matching rows, and Ignore
				// drops loaded columns that inputTable lacks.
				inputTable.Merge(loadedTable, false, MissingSchemaAction.Ignore);
			}
			catch (Exception ex)
			{
				string msg = string.Format(CultureStrings.ErrLoadMerge, prepQuery.QueryText);
				throw new MPException(msg, ex);
			}
		}

		public ITableReadStream GetReadStream(PrepQuery prepQuery)
		{
			return this.dataBaseCE.GetReadStream(prepQuery);
		}

		public void LoadData(DataTable inputTable, PrepQuery prepQuery, int topCount)
		{
			DataTable loadedTable = null;
			// The database must support read streams, or this cast fails.
			IMPDataBaseReadStream rs = (IMPDataBaseReadStream)this.dataBase;
			bool EOD;

			lock(this.dataBase)
			try
			{
				EOD = false;
				rs.OpenReadStream(prepQuery);
				// At most topCount rows are read, and the end-of-data flag is not used.
				loadedTable = rs.ReadRecords(topCount, out EOD);
			}
			finally
			{
				// FinishReading runs even if opening or reading throws, so the stream always ends.
				rs.FinishReading();
			}

			try
			{
				loadedTable.TableName = inputTable.TableName;
				inputTable.Merge(loadedTable, false, MissingSchemaAction.Ignore);
			}
			catch (Exception ex)
			{
				string msg = string.Format(CultureStrings.ErrLoadMerge, prepQuery.QueryText);
				throw new MPException(msg, ex);
			}
		}

	
		public void SaveData(DataTable dataTable)
		{
			lock (this.dataBase)
				dataBase.UpdateDir(dataTable);
		}

		public DataTable GetDirSchema(string dirName)
		{
			DataTable result;

			lock(this.dataBase)
				result = dataBase.GetDirSchema(dirName);

			return result;
		}

		/// <summary>
		/// Works only with the SQL CE database, as the cast shows. The row is matched through the
		/// index named after the table plus "_PK", so a table "Doc" uses "Doc_PK".
		/// </summary>
		public void DirectUpdate(DataTable dirToWrite)
		{
			lock (this.dataBase)
			{
				// LoadTableSchema may call GetDirSchema, which locks the same object again; C#
				// locks are re-entrant on one thread, so this does not block.
				DataTable schema = LoadTableSchema(dirToWrite.TableName);
				string pkField = schema.TableName + "_PK";

				((QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider.MSSqlCEDB)dataBase).DirectUpdate(dirToWrite, pkField, schema);
			}
		}

		public void DirectInsert(DataTable dataTable)
		{
			DataTable schema;

			lock (this.dataBase)
			{
				schema = LoadTableSchema(dataTable.TableName);
				((QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider.MSSqlCEDB)dataBase).DirectInsert(dataTable, schema);
			}
		}

		public void DirectLoad(string tableName, object pkValue, DataTable inputTable)
		{
			lock (this.dataBase)
			{
				QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider.MSSqlCEDB cedataBase = 
					dataBase as QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider.MSSqlCEDB;
				DataTable loadedTable;

				if (cedataBase != null)
				{
					// On SQL CE the row is read directly through the table's "_PK" index.
					string pkField = tableName + "_PK";				
					loadedTable = cedataBase.DirectLoad(tableName, pkField, pkValue);
				}
				else
				{
					// A server database (MPBaseMediator) has no "_PK" index to seek: the row is selected by the table's key column.
					string keyField = LoadTableSchema(tableName).PrimaryKey[0].ColumnName;
					QueryParamCollection prms = new QueryParamCollection();
					prms.Add(new QueryParam(tableName, keyField, keyField, pkValue));
					// The text becomes "select * from <table> where <key>=<prefix><key>", with
					// pkValue bound under the key column's name.
					loadedTable = dataBase.GetDir(new PrepQuery(string.Format("select * from {0} where {1}={2}{1}", tableName, keyField, QueryParam.ParamsPref), prms), false);
				}

				loadedTable.TableName = inputTable.TableName;

				try
				{
					inputTable.Merge(loadedTable, false, MissingSchemaAction.Ignore);
				}
				catch (Exception ex)
				{
					// The message names the table, since this path has no query text.
					string msg = string.Format(CultureStrings.ErrLoadMerge, tableName);
					throw new MPException(msg, ex);
				}

			}
		}

		public void ClearTable(string tableName)
		{
			lock (this.dataBase)
				dataBase.ClearDir(tableName, true);
		}

		/// <summary>
		/// Reserves the next key value through the key-holder view. The overload below reserves
		/// count values in one call.
		/// </summary>
		public int GetNextID(string dirName, string fieldName)
		{
			int result;

			lock (this.dataBase)
				result = this.dataBaseKeyHolder.ReservePK(dirName, fieldName);

			return result;
		}

		public int[] GetNextID(string dirName, string fieldName, int count)
		{
			int[] result;

			lock (this.dataBase)
				result = this.dataBaseKeyHolder.ReservePK(dirName, fieldName, count);

			return result;
		}

		public object GetScalar(PrepQuery prepQuery)
		{
			object result;

			lock (this.dataBase)
			{
				result = this.dataBaseCE.GetScalar(prepQuery);

				// A database NULL is returned as null, so callers need not test for DBNull.
				if (result is DBNull)
					return null;
			} 

			return result;
		}

		public int ExecuteNonQuery(PrepQuery prepQuery)
		{
			int result;

			lock (this.dataBase) 
				result = this.dataBaseCE.ExecuteNonQuery(prepQuery);

			return result;
		}

		/// <summary>
		/// Fetches each schema once and serves later calls from cache. Hashtable string keys are
		/// case-sensitive, so a name in different casing loads the schema again.
		/// </summary>
		private DataTable LoadTableSchema(string tableName)
		{
			if (cache.ContainsKey(tableName))
			{
				return (DataTable)cache[tableName];
			}

			DataTable schema = GetDirSchema(tableName);
			cache[tableName] = schema;

			return schema;
		}
	}
}

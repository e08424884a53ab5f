/*
 * Gives the cash desk one shared object for its local database. File settings become cached
 * connection parameters, connections open with a bounded retry, and the schema is checked and
 * upgraded. Execute is the startup path: it reports status through SeviceStatusChanged, connects,
 * runs UpdateDB, syncs keys and closes the connection in a finally block. CleanDataBase and
 * GetOpenedConnect go through the same Connect.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.MP2003.DBManager.Cleaner;
using QuaneRen.MP2003.DBManager.Updater;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.DataProviders.MyIBAUI;
using QuaneRen.MP2003.Globals;
using Const = QuaneRen.MP2003.ProcessingCashDesk.Globals.Const;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services
{
	/// <summary>
	/// Класс для работы с локальной базой данных
	/// </summary>
	public class DataBaseService
	{
		private static DataBaseService uniqueInstance;
		/// <summary>
		/// Built on the first read of DataBaseParameters and reused by every later Connect.
		/// </summary>
		private Hashtable dbParam;

		private DataBaseService()
		{
		}

		/// <summary>
		/// SeviceStatusChanged
		/// </summary>
		public event EventHandler<ServiceStatusEventArgs> SeviceStatusChanged;

		/// <summary>
		/// Получить единственный экземпляр класса
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static DataBaseService GetUniqueInstance()
		{
			// The method is synchronized, so two threads calling at once cannot both see null and
			// create two instances.
			if (uniqueInstance == null)
				uniqueInstance = new DataBaseService();

			return uniqueInstance;
		}

		/// <summary>
		/// Параметры подключения к БД
		/// </summary>
		public Hashtable DataBaseParameters
		{
			get
			{
				// Filled once; later changes to the settings file are not picked up by this
				// instance.
				if (dbParam == null)
				{
					dbParam = new Hashtable();
					// The type name is matched case-insensitively, so "mssql" gives DBType.MSSQL;
					// a name matching no DBType member makes Enum.Parse throw.
					DBType dbType = (DBType)Enum.Parse(
						typeof(DBType), FileSettings.GetString(Const.FileSetting.dbTypeCashDesk), true);

					dbParam.Add(DBConst.dbType, dbType.ToString());
					if (dbType == DBType.MSSQL)
					{
						dbParam.Add(DBConst.srvLocation, FileSettings.GetString(Const.FileSetting.srvLocationMSSQL));
						dbParam.Add(DBConst.dbName, FileSettings.GetString(Const.FileSetting.dbNameMSSQL));
						dbParam.Add(DBConst.login, FileSettings.GetString(Const.FileSetting.loginMSSQL));
						dbParam.Add(DBConst.psw, FileSettings.GetString(Const.FileSetting.pswMSSQL));
					}
					else if (dbType == DBType.FB)
					{
						dbParam.Add(DBConst.srvLocation, FileSettings.GetString(Const.FileSetting.srvLocationFB));
						dbParam.Add(DBConst.dbName, FileSettings.GetString(Const.FileSetting.dbNameFB));
						dbParam.Add(DBConst.login, FileSettings.GetString(Const.FileSetting.loginFB));
						dbParam.Add(DBConst.psw, FileSettings.GetString(Const.FileSetting.pswFB));
					}
					else
					{
						throw new MPServiceException(CultureStrings.FileSettingCorruptDbParameters);
					}
				}
				return dbParam;
			}
		}

		/// <summary>
		/// Запустить обновление локальной б.д.
		/// </summary>
		public void Execute()
		{
			OnSeviceStatusChanged(CultureStrings.ConnectingToDb);
			IMPDataBase localDB = null;
			try
			{
				localDB = Connect();
				UpdateDB(localDB);
				((IMPBaseKeysHolder)localDB).SyncKeys();
			}
			finally
			{
				if (localDB != null)
					localDB.Close();
			}
		}

		/// <summary>
		/// Получить открытое соединение с локальной б.д.
		/// </summary>
		/// <returns></returns>
		public IMPDataBase GetOpenedConnect()
		{
			// Returns the connection still open; the caller owns it and must close it.
			return Connect();
		}

		/// <summary>
		/// Запуск очистки базы данных
		/// </summary>
		/// <param name="deleteRecordPeriod"></param>
		public void CleanDataBase(int deleteRecordPeriod)
		{
			IMPDataBase localDB = null;
			try
			{
				localDB = Connect();
				DBCleaner cleaner = new DBCleaner(RoleType.CashDesk);
				cleaner.Start(deleteRecordPeriod, deleteRecordPeriod, localDB, new ArrayList());

				// Polls IsRunning every 200 ms, so this call blocks until the cleaner finishes and
				// only then closes the connection.
				while (cleaner.IsRunning)
				{
					System.Threading.Thread.Sleep(200);
				}
			}
			finally
			{
				if (localDB != null)
					localDB.Close();
			}
		}

		/// <summary>
		/// Подключиться к локальной базе данных
		/// </summary>
		/// <returns></returns>
		private IMPDataBase Connect()
		{
			IMPDataBase localDB = new MPBaseMediator();
			int connectCount = 0;
			// Settings value is in seconds; a setting of 5 waits 5000 ms between attempts.
			int waitAfterError = FileSettings.GetInt(DBConst.waitBeforeConnect) * 1000;
			while (true)
			{
				try
				{
					localDB.Open(DataBaseParameters);					
				}
				catch (MPDbException exp)
				{
					// Failures while the count is 0, 1 and 2 sleep and retry, giving up to four
					// Open attempts; the fourth failure is logged and rethrown. With a 5 s wait
					// that is 15 s of waiting in all. Exceptions other than MPDbException are not
					// caught and leave at once.
					if (connectCount < 3)
					{
						System.Threading.Thread.Sleep(waitAfterError);
						connectCount++;
					}
					else
					{
						Log.Write(exp, this);
						throw;
					}
					continue;
				}
				return localDB;
			}
		}

		private void OnSeviceStatusChanged(string msg)
		{
			if (SeviceStatusChanged != null)
				SeviceStatusChanged(this, new ServiceStatusEventArgs(msg));
		}

		private void UpdateDB(IMPDataBase localDB)
		{
			SystemType baseSystemType = DBUpdater.GetBaseSystemType(localDB);
			if (baseSystemType != SystemType.CashDesk)
			{
				throw new MPServiceException(CultureStrings.DataBaseCorruptType);
			}
			BaseVersion baseVersion = DBUpdater.GetBaseVersion(localDB);
			// получим версию, которая определит возможность обновления
			BaseVersion updVersion = baseVersion;
			// A database whose major version is above the expected one is refused before any
			// update; major 5 against an expected major 4 throws.
			if (updVersion.HiVer > Const.LocalDBMinVersion.HiVer)
			{
				string message = string.Format(CultureStrings.DataBaseToHight, updVersion.ToString(), Const.LocalDBMinVersion.ToString());
				throw new MPServiceException(message);
			}

			OnSeviceStatusChanged(CultureStrings.UpdatingDb);
			DBUpdater.UpdateBase(localDB, SystemType.CashDesk, (ushort)(Const.LocalDBMinVersion.HiVer + 1), DBConst.UpdateScriptFileName);

			BaseVersion newbaseVersion = DBUpdater.GetBaseVersion(localDB);
			// Comparing versions before and after means the log entry and status message appear
			// only when the update changed the version.
			if (newbaseVersion != baseVersion)
			{
				string showMsg = string.Format(CultureStrings.DataBaseWasUpdated, baseVersion.ToString(), newbaseVersion.ToString());
				Log.Write(showMsg, Log.MessageType.CashDeskDataBaseSync, null);
				OnSeviceStatusChanged(showMsg);
			}

			// A database still below the required version after updating makes startup fail here.
			if (newbaseVersion < Const.LocalDBMinVersion)
			{
				string message = string.Format(CultureStrings.DataBaseToLow, newbaseVersion.ToString(), Const.LocalDBMinVersion.ToString());
				throw new MPServiceException(message);
			}
		}
	}
}

using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.DBManager.Updater;

namespace QuaneRen.MP2003.DocManager.Enviroment
{
	/// <summary>
	/// Базовый класс для получения реквизитов базы данных
	/// </summary>
	public abstract class DBSettingsBase
	{
		protected DBSettingsBase()
		{
		}
		/// <summary>
		/// Загрузить настройки БД
		/// </summary>
		/// <returns>Параметры БД</returns>
		public abstract DBParam LoadDBSettings();
		/// <summary>
		/// Сохранить настройки БД
		/// </summary>
		/// <param name="dbSettings">Параметры БД</param>
		public virtual void SaveDBSettings(DBParam dbSettings)
		{
			FileSettings.SetParameter(DBConst.dbType, dbSettings.DBType.ToString(), false);
			FileSettings.SetParameter(DBConst.srvLocation, dbSettings.ServerLocation, false);
			FileSettings.SetParameter(DBConst.dbName, dbSettings.DBName, false);
			FileSettings.SetParameter(DBConst.login, dbSettings.Login, false);
			// Only the password is written with the last flag true, unlike every other parameter.
			FileSettings.SetParameter(DBConst.psw, dbSettings.Password, true);
			// The delay before connecting is always reset to zero whatever the earlier value was.
			FileSettings.SetParameter(DBConst.waitBeforeConnect, "0", false);
		}
		/// <summary>
		/// Получить тип ведущей системы базы данных
		/// </summary>
		/// <returns>Тип ведущей системы базы данных</returns>
		public SystemType GetBaseSystemType()
		{
			IMPDataBase dataBase = new MPBaseMediator(); 
			try
			{
				// The mediator is opened with null and both flags false here; the finally block
				// closes it even if reading the system type throws.
				dataBase.Open(null, false, false);
				return DBUpdater.GetBaseSystemType(dataBase);
			}
			finally
			{
				dataBase.Close();
			}
		}
		/// <summary>
		/// Минимальная версия локальной базы данных
		/// </summary>
		public abstract BaseVersion LocalDBMinVersion { get; }
		/// <summary>
		/// Получить версию базы данных
		/// </summary>
		/// <returns>Версия базы данных</returns>
		public BaseVersion GetBaseVersion()
		{
			IMPDataBase dataBase = new MPBaseMediator(); 
			try
			{
				// Opened the same way as for the system type, and closed in finally on every path.
				dataBase.Open(null, false, false);
				return DBUpdater.GetBaseVersion(dataBase);
			}
			finally
			{
				dataBase.Close();
			}
		}
        /// <summary>
        /// Возвращает текстовую информацию о типе базы данных
        /// </summary>
        /// <param name="dbType">Тип базы данных</param>
        /// <returns>Текстовая информация о типе базы данных</returns>
        public string GetDatabaseName(DBType dbType)
		{
			// The enum name is the fallback, so a type with no case here, e.g. a newly added one,
			// is returned as its identifier.
			string strDBType = dbType.ToString();

			switch (dbType)
			{
				case DBType.DbSqlServer:
					strDBType = "MS SQL Server 2000/MSDE 2000";
					break;

				case DBType.DbFirebird:
					strDBType = "Firebird";
					break;
                
				case DBType.DbdBase:
					strDBType = "DBF dBASE IV";
					break;

				case DBType.DbOracle:
					strDBType = "Oracle";
					break;

   				case DBType.DbSqlCe:
					strDBType = "MS SQL Mobile 2005";
					break;
            }
            return strDBType;
		}
	}
}

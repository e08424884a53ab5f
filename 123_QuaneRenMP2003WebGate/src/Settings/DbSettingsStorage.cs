using System;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Common;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Settings
{
	/// <summary>
	/// Хранилище настроек в базе данных.
	/// </summary>
	public class DbSettingsStorage : ISettingsStorage
	{
		// их названия во внутренних данных
		private static readonly string tableName;
		private static readonly string pluginIdFieldName;
		private static readonly string versionFieldName;
		private static readonly string settingsDataFieldName;
		
		/// <summary>
		/// The static constructor runs before any instance field initializer. The Create*Query
		/// methods called from those initializers therefore see the field names already set.
		/// </summary>
		static DbSettingsStorage()
		{
            tableName = SyncConst.WGPluginSettings.TableName;
            pluginIdFieldName = SyncConst.WGPluginSettings.PluginIdFieldName;
            versionFieldName = SyncConst.WGPluginSettings.VersionFieldName;
            settingsDataFieldName = SyncConst.WGPluginSettings.SettingsDataFieldName;
		}
		
		
		
		// наша БД
		private IMPDataBase dataBase;
		
		// были ли уже загружены настройки из базы.
		// единственная цель - не создавать каждый раз разные Insert-и (Update-в)
		private bool wasLoaded = false;
		// идентификатор плагина, для которого настройки были загружены
		private string loadedPluginId = null;
		
		// подготовленные запросы: выбор, обновление, вставка
		private PrepQuery selectSettingsQuery = CreateSelectQuery();
		/// <summary>
		/// The queries are built once per instance and reused. Each call overwrites their parameter
		/// values, so simultaneous calls on one instance share the same query objects.
		/// </summary>
		private PrepQuery updateSettingsQuery = CreateUpdateQuery();
		private PrepQuery insertSettingsQuery = CreateInsertQuery();
		
		
		
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="eDataBase">База данных.</param>
		public DbSettingsStorage(IMPDataBase eDataBase)
		{
			dataBase = eDataBase;
		}
		
		
		
		
		#region ISettingsStorage Members
		
		/// <summary>
		/// Загрузить настройки.
		/// </summary>
		/// <param name="pluginId">Идентификатор плагина.</param>
		/// <param name="version">Версия набора настроек.</param>
		/// <param name="settingsData">Данные настроек.</param>
		/// <returns>Загружены ли настройки.</returns>
		public virtual bool LoadSettings(string pluginId, out Version version, out string settingsData)
		{
			// выдаем дефолтные значения
			version = null;
			settingsData = null;
			
			// заполняем запрос, выполняем его
			selectSettingsQuery.Parameters.SetValue(pluginIdFieldName, pluginId);
			DataTable table = dataBase.GetDir(selectSettingsQuery, false);
			
			// настроек нет
			if(table.Rows.Count < 1)
			{
				// With no row found, the flag is cleared so that the next save first looks up the
				// row again.
				wasLoaded = false;
				return false;
			}
			
			// пытаемся заполнить значение версии
			try
			{
				version = new Version((string)table.Rows[0][versionFieldName]);
			}
			catch(Exception exc)
			{
				string errorMessage = string.Format(SettingsStrings.VersionConvertingError,
					table.Rows[0][versionFieldName] != DBNull.Value ? (string)table.Rows[0][versionFieldName] : string.Empty,
					pluginId);
				
				Log.Write(errorMessage, Log.MessageType.Error, this);
				throw new FormatException(errorMessage, exc);
			}
			
			// выдаем результаты...
			settingsData = (string)table.Rows[0][settingsDataFieldName];
			
			// как уже говорилось, настройки прочитались... больше подробностей см. в CommonSettingsController.LoadSettings
			wasLoaded = true;
			loadedPluginId = pluginId;
			// Once a row has been read, later saves of that plugin go straight to UPDATE without another lookup.
			return true;
		}
		
		
		/// <summary>
        /// Сохранить настройки.
        /// </summary>
        /// <param name="pluginId">Идентификатор плагина.</param>
        /// <param name="version">Версия набора настроек.</param>
        /// <param name="settingsData">Данные настроек.</param>
        public virtual void SaveSettings(string pluginId, Version version, string settingsData)
        {
            // The database object must also implement IMPDbCommandExecuter, or this cast throws
            // InvalidCastException.
            IMPDbCommandExecuter dbCommandExecuter = (IMPDbCommandExecuter)dataBase;
            // сохраняем, используя Update или Insert, в зависимости от того, загружали ли мы уже настройки из БД
            string dummySettingsData;
            Version dummyVersion;
            // INSERT runs only when no earlier load found a row for this plugin and a fresh lookup finds none.
            // After an insert the flag stays false, so the next save looks up the row again, finds
            // it and updates.
            if (!(wasLoaded && pluginId == loadedPluginId) && !LoadSettings(pluginId, out dummyVersion, out dummySettingsData))
            {
                // операция вставки
                insertSettingsQuery.Parameters.SetValue(pluginIdFieldName, pluginId);
                // The version is stored as text and read back with new Version(string), so "1.2"
                // round-trips.
                insertSettingsQuery.Parameters.SetValue(versionFieldName, version.ToString());
                insertSettingsQuery.Parameters.SetValue(settingsDataFieldName, settingsData);

                dbCommandExecuter.ExecuteNonQuery(insertSettingsQuery);
            }
            else
            {
                // операция редактирования
                updateSettingsQuery.Parameters.SetValue(pluginIdFieldName, pluginId);
                updateSettingsQuery.Parameters.SetValue(versionFieldName, version.ToString());
                updateSettingsQuery.Parameters.SetValue(settingsDataFieldName, settingsData);

                dbCommandExecuter.ExecuteNonQuery(updateSettingsQuery);
            }
        }
		
		#endregion
		
		
		
		
		#region Создание запросов
		
		/// <summary>
		/// Создать select-запрос.
		/// </summary>
		/// <returns>Select-запрос.</returns>
		private static PrepQuery CreateSelectQuery()
		{
			QueryParamCollection queryParamCollection = new QueryParamCollection();
			
			// символ обозначения параметров запроса, такой как "@"
			string paramSymbol = QueryParam.ParamsPref.ToString();
			
			// создаем строку запроса
			string sqlQuery = String.Format("SELECT * FROM {2} WHERE {1}={0}{1} ", paramSymbol, pluginIdFieldName, tableName);
			
			// заполняем параметры запроса
			queryParamCollection.Add(new QueryParam(tableName, pluginIdFieldName, pluginIdFieldName));

			// собственно, готовый запрос
			return new PrepQuery(sqlQuery, queryParamCollection);
		}
		
		
		/// <summary>
		/// Создать update-запрос.
		/// </summary>
		/// <returns>Update-запрос.</returns>
		private static PrepQuery CreateUpdateQuery()
		{
			QueryParamCollection queryParamCollection = new QueryParamCollection();
			
			// символ обозначения параметров запроса, такой как "@"
			string paramSymbol = QueryParam.ParamsPref.ToString();
			
			// создаем строку запроса
			string sqlQuery = String.Format("UPDATE {2} SET {3} = {0}{3} , {4} = {0}{4} WHERE {1} = {0}{1} ",
				paramSymbol, pluginIdFieldName, tableName, versionFieldName, settingsDataFieldName);
			
			// заполняем параметры запроса
			queryParamCollection.Add(new QueryParam(tableName, pluginIdFieldName, pluginIdFieldName));
			queryParamCollection.Add(new QueryParam(tableName, versionFieldName, versionFieldName));
			queryParamCollection.Add(new QueryParam(tableName, settingsDataFieldName, settingsDataFieldName));

			// собственно, готовый запрос
			return new PrepQuery(sqlQuery, queryParamCollection);
		}
		
		/// <summary>
		/// Создать insert-запрос.
		/// </summary>
		/// <returns>Insert-запрос.</returns>
		private static PrepQuery CreateInsertQuery()
		{
			QueryParamCollection queryParamCollection = new QueryParamCollection();
			
			// символ обозначения параметров запроса, такой как "@"
			string paramSymbol = QueryParam.ParamsPref.ToString();
			
			// создаем строку запроса
			string sqlQuery = String.Format("INSERT INTO {1} ({2}, {3}, {4}) VALUES ({0}{2}, {0}{3}, {0}{4})",
				paramSymbol, tableName, pluginIdFieldName, versionFieldName, settingsDataFieldName);
			
			// заполняем параметры запроса
			queryParamCollection.Add(new QueryParam(tableName, pluginIdFieldName, pluginIdFieldName));
			queryParamCollection.Add(new QueryParam(tableName, versionFieldName, versionFieldName));
			queryParamCollection.Add(new QueryParam(tableName, settingsDataFieldName, settingsDataFieldName));

			// собственно, готовый запрос
			return new PrepQuery(sqlQuery, queryParamCollection);
		}
		
		#endregion
		}
}

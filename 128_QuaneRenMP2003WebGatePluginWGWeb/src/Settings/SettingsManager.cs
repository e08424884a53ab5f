using System; 
using System.Collections; 
using System.Collections.Generic; 
using System.Text; 
using System.Xml.Schema; 
using System.Reflection; 
using System.Data; 

using QuaneRen.Globals; 
using QuaneRen.MP2003.Globals; 
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate; 
using QuaneRen.MP2003.WebGate.Settings; 
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.CashDesk.CashDeskSys;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings
{
	/// <summary>
	/// Holds the plugin settings for one process: the query list, database parameters and service
	/// values loaded from the settings store and written back by SaveSettings.
	/// </summary>
	internal class SettingsManager : IDisposable
	{
		/// <summary>
		/// Initialize opens the database, loads the settings and closes the connection again, so
		/// construction can throw on a bad database type or an unreachable store.
		/// </summary>
		private SettingsManager(string pluginID)
		{
			if (string.IsNullOrEmpty(pluginID)) throw new ArgumentException("PluginID is null or empty", "pluginID"); 
			this.pluginID = pluginID; 
			
			//Инициализация начальных значений 
			Initialize(); 
		}

		/// <summary>
		/// The first caller's pluginID creates the instance; later calls get that same instance
		/// whatever ID they pass, until Dispose clears it.
		/// </summary>
		public static SettingsManager GetInstance(string pluginID)
		{
			lock ( instanceLock )
			{
				if ( instance == null )
					instance = new SettingsManager(pluginID); 

				return instance; 
			}
		}
		
		/// <summary>
		/// Идентификатор плагина 
		/// </summary>
		public string PluginID
		{
			get { return this.pluginID; }
		}

		/// <summary>
		/// Зарегистрированные в рамках плагина запросы
		/// </summary>
		public IWGCashDeskQuery[] QueryList
		{
			// Returns a copy, so callers cannot change the registered list; null only if
			// Initialize failed before the list was built.
			get 
			{
				if (queryList != null)
					return queryList.ToArray(); 

				return null; 
			}
		}


		#region Настройки служебы 

		/// <summary>
		/// Профиль чека по умолчанию для плагина
		/// </summary>
		public CashProfileInfo ReceiptProfileInfo
		{
			get { return profileInfo; }
		}

		public string ServerAddress
		{
			get { return this.serverAddress; }
			set 
			{
				// Null or empty falls back to the default location and port joined as
				// "location:port".
				if (string.IsNullOrEmpty(value)) 
					this.serverAddress = string.Format("{0}:{1}", PluginConst.DefaultOnlineLocation, PluginConst.DefaultOnlinePort);
				else
					this.serverAddress = value; 
			}
		}

		public int ServerTimeout
		{
			get { return this.serverTimeout; }
			// Zero or negative falls back to the default; the same rule holds for the two session
			// periods below.
			set { this.serverTimeout = value > 0 ? value : PluginConst.DefaultOnlineTimeout; }
		}

		public int LicenceCount 
		{
			get { return this.licenceCount; }
			// Unlike the timeout, zero is kept here; only negative counts fall back to the
			// default.
			set { this.licenceCount = value < 0 ? PluginConst.DefaultLicenceCount : value; }
		}

		public bool AllowCloseSession
		{
			get { return this.allowCloseSession; }
			set { this.allowCloseSession = value; }
		}

		public int PeriodBeforeSessionClosing
		{
			get { return this.periodBeforeSessionClosing; }
			set { this.periodBeforeSessionClosing = value > 0 ? value : PluginConst.DefaultPeriodBeforeSessionClosing; }
		}

		public int SessionUsageLifePeriod
		{
			get { return this.sessionUsageLifePeriod; } 
			set { this.sessionUsageLifePeriod = value > 0 ? value : PluginConst.DefaultSessionUsageLifePeriod; }
		}

		/// <summary>
		/// Устанавливает профиль чека по умолчанию для плагина
		/// </summary>
		/// <param name="profileID">идентификатор профиля чека</param>
		public void SetReceiptProfileID(int? profileID)
		{
			// A null ID clears the profile; a non-null ID is looked up, so the profile may still
			// be whatever FindCashProfile returns for an unknown ID.
			this.profileInfo = profileID != null ? ReceiptProfileFactory.FindCashProfile(profileID.Value) : null;  
		}

		/// <summary>
		/// Список профилей чека
		/// </summary>
		/// <returns>Список профилей чека</returns>
		public List<CashProfileInfo> GetCashProfileList()
		{
			return ReceiptProfileFactory.LoadCashProfiles(); 
		}

		/// <summary>
		/// Возвращает запрос по имени. 
		/// Регистр имени запроса игнорируется. 
		/// </summary>
		/// <param name="queryName">имя запроса</param>
		/// <returns>Экземпляр IWGCashDeskQuery</returns>
		public IWGCashDeskQuery GetQueryByName(string queryName)
		{
			// Names are compared in upper case, so "print" and "PRINT" match the same query; the
			// first match in assembly type order wins.
			if (string.IsNullOrEmpty(queryName)) throw new ArgumentNullException("QueryName"); 

			if (queryList == null) throw new InvalidOperationException("QueryList instance is null"); 

			foreach( IWGCashDeskQuery query in queryList)
			{
				//Регистр игнорируется 
				if (query.Name.ToUpper() == queryName.ToUpper())
					return query; 
			}
			
			//Не найдено, возвращается null 
			return null; 
		}

		/// <summary>
		/// Параметры соединения с БД
		/// </summary>
		public Hashtable DBConnectionParams
		{
			get { return dbParams; }
		}

		public Encoding EntryEncoding
		{
			get { return entryEncoding; }
			set { entryEncoding = value; }
		}

		/// <summary>
		/// Сохранение настроек 
		/// </summary>
		public void SaveSettings()
		{
			// Needs a completed Initialize: both the controller and the loaded data set must
			// exist.
			if (controller == null || dataSet == null) throw new InvalidOperationException("SettingsController instance is null"); 
			
			try
			{
				//Проверка настроек
				if (!dataSet.Tables.Contains(PluginParamTable.TableName)) 
					throw new WebGatePluginException(CultureStrings.IncorrectSettingsSchema, pluginID);

				//Вставляем записи настроек в таблицу 
				if (ReceiptProfileInfo == null) 
					SetPluginParam(PluginParamKey.ReceiptProfileID, DBNull.Value); //Приходи по умолчанию, но тогда не будет возможности верификации чеков
				else
					SetPluginParam(PluginParamKey.ReceiptProfileID, ReceiptProfileInfo.ProfileID); 

				// Every value is written on each save, so a missing row is created and the table
				// always ends up with all keys.
				SetPluginParam(PluginParamKey.ServerAddress, ServerAddress); 
				SetPluginParam(PluginParamKey.ServerTimeout, ServerTimeout);
				SetPluginParam(PluginParamKey.LicenceCount, LicenceCount);
				// Stored as 1 or 0; Initialize reads back only the value 1 as true.
				SetPluginParam(PluginParamKey.AllowCloseSession, AllowCloseSession ? 1 : 0);
				SetPluginParam(PluginParamKey.PeriodBeforeSessionClosing, PeriodBeforeSessionClosing);
				SetPluginParam(PluginParamKey.SessionUsageLifePeriod, SessionUsageLifePeriod);

				//Открываем соединение к БД (если закрыто)
				if (!dataBase.IsOpened()) 
					dataBase.Open(null, false, false);  //не мастер соединение, без расшифровки параметров 
				
				//Сохраняем 
				controller.SaveSettings(dataSet); 
			}
			finally
			{
				// Runs even when saving throws, so the connection opened for the save never stays
				// open.
				if (dataBase.IsOpened()) dataBase.Close();  //Закрываем 
			}

		}

		#endregion

		/// <summary>
		/// Освобождение ресурсов 
		/// </summary>
		public void Dispose()
		{
			//Освобождаем ресурсы запросов 
			if (queryList != null)
			{
				// Disposes every query and empties the list, so QueryList returns an empty array
				// afterwards, and the next GetInstance builds a new manager.
				foreach(IWGCashDeskQuery query in queryList)
				{
					query.Dispose();
				}
				queryList.Clear(); 
			}

			//Освобождение синглтона
			instance = null; 
		}

		/// <summary>
		/// Инициализация параметров настроек, таких как: 
		/// - Получение контроллера настроек 
		/// - Загрузка настроек из источника 
		/// и т.д.
		/// </summary>
		private void Initialize()
		{
			try 
			{
				//Загрузка списка запросов 
				queryList = new List<IWGCashDeskQuery>(FindFixedQueries());  

				dbParams.Clear(); 

				// Parsing ignores case; an unknown type name throws and aborts initialization.
				DBType dbType = (DBType)Enum.Parse( typeof(DBType), FileSettings.GetString(DBConst.dbType), true);
				dbParams.Add(DBConst.dbType, dbType.ToString());
				dbParams.Add(DBConst.srvLocation, FileSettings.GetString(DBConst.srvLocation));
				dbParams.Add(DBConst.dbName, FileSettings.GetString(DBConst.dbName));
				dbParams.Add(DBConst.login, FileSettings.GetString(DBConst.login)); 
				dbParams.Add(DBConst.psw, FileSettings.GetString(DBConst.psw));


				dataBase = new MPBaseMediator();
				// The controller needs an open connection to load settings; it is closed again in
				// the finally block.
				dataBase.Open(null, false, false); 

				SettingsConsumer settingsConsumer = new SettingsConsumer(pluginID); 
				controller = new DbDataSetSettingsController(settingsConsumer, dataBase); 

				dataSet = controller.LoadSettings(); 

				
				int? profileID = null; 
				// Defaults are set through the properties first, so any key absent from the table
				// keeps its default.
				ServerAddress = string.Format("{0}:{1}", PluginConst.DefaultOnlineLocation, PluginConst.DefaultOnlinePort);
				ServerTimeout = PluginConst.DefaultOnlineTimeout; 
				LicenceCount = PluginConst.DefaultLicenceCount; 
				AllowCloseSession = PluginConst.DefaultAllowCloseSession; 
				PeriodBeforeSessionClosing = PluginConst.DefaultPeriodBeforeSessionClosing; 
				SessionUsageLifePeriod = PluginConst.DefaultSessionUsageLifePeriod; 


				if (dataSet.Tables.Contains(PluginParamTable.TableName))
				{
					//Доопределяем параметры в случае, если какие-то записи отсутствуют (не доступны/закрыты для записи) 
					DataRow row = dataSet.Tables[PluginParamTable.TableName].Rows.Find((int)PluginParamKey.ReceiptProfileID); 
					if (row != null) 
					{
						object paramValue = row[PluginParamTable.PluginParamValue]; 
						// A DB null or missing profile value leaves profileID null, which clears
						// the receipt profile.
						if (paramValue != null && paramValue != DBNull.Value)
							profileID = Convert.ToInt32(paramValue); 
					}

					row = dataSet.Tables[PluginParamTable.TableName].Rows.Find((int)PluginParamKey.ServerAddress); 
					if (row != null)
						ServerAddress = row[PluginParamTable.PluginParamValue].ToString(); 
					
					row = dataSet.Tables[PluginParamTable.TableName].Rows.Find((int)PluginParamKey.ServerTimeout); 
					if (row != null)
						ServerTimeout = Convert.ToInt32(row[PluginParamTable.PluginParamValue]); 

					row = dataSet.Tables[PluginParamTable.TableName].Rows.Find((int)PluginParamKey.LicenceCount); 
					if (row != null)
						LicenceCount= Convert.ToInt32(row[PluginParamTable.PluginParamValue]); 

					row = dataSet.Tables[PluginParamTable.TableName].Rows.Find((int)PluginParamKey.AllowCloseSession);
					if (row != null)
						AllowCloseSession = Convert.ToInt32(row[PluginParamTable.PluginParamValue]) == 1;

					row = dataSet.Tables[PluginParamTable.TableName].Rows.Find((int)PluginParamKey.PeriodBeforeSessionClosing);
					if (row != null)
						PeriodBeforeSessionClosing = Convert.ToInt32(row[PluginParamTable.PluginParamValue]);

					row = dataSet.Tables[PluginParamTable.TableName].Rows.Find((int)PluginParamKey.SessionUsageLifePeriod);
					if (row != null)
						SessionUsageLifePeriod = Convert.ToInt32(row[PluginParamTable.PluginParamValue]);


				}

				//И устанавливаем значения 
				SetReceiptProfileID(profileID); 
			}
			finally 
			{
				// dataBase may still be null if the failure came before it was created.
				if (dataBase != null && dataBase.IsOpened())
					dataBase.Close(); 
			}

		}

		/// <summary>
		/// Поиск (в сборке) классов, которые реализуют IWGCashDeskQuery. 
		/// Ищутся классы, которые являются запросами на стороне провайдера  
		/// консписи (смотри интерфейс IWGCashDeskQuery)
		/// Для найденных классов создается экземпляр и помещается в список 
		/// </summary>
		/// <returns>Найденные запросы на стороне провайдера консписи </returns>
		private IList<IWGCashDeskQuery> FindFixedQueries()
		{
			List<IWGCashDeskQuery> queryList = new List<IWGCashDeskQuery>(); 

			Type[] typeArray = Assembly.GetExecutingAssembly().GetTypes();
			string findInterfaceName = typeof(IWGCashDeskQuery).FullName;

			foreach (Type type in typeArray)
			{
				// Matches by full interface name, so only types in this assembly are checked.
				if (type.GetInterface(findInterfaceName) != null)    //Проверка, что класс реализует интерфейс IWGCashDeskQuery 
				{
					try
					{
						// Types without a public parameterless constructor, abstract classes
						// included, throw here and are skipped silently.
						IWGCashDeskQuery query = (IWGCashDeskQuery)Activator.CreateInstance(type);        //Создание экземпляра запроса 
						queryList.Add(query);
					}	
					catch (Exception) { } 
				}
			}

			return queryList; 
		}

		/// <summary>
		/// Устанавливает настройку плагина 
		/// </summary>
		/// <param name="paramKey">Ключ настройки </param>
		/// <param name="paramValue">Значение </param>
		private void SetPluginParam(PluginParamKey paramKey, object paramValue)
		{
			//вставляем данные в таблицу
			if (dataSet == null) return;  //пустой dataset, не возможно занести данные 

			// Find works on the table's primary key, so the key column must be set as the primary
			// key; otherwise Find throws.
			DataRow row = dataSet.Tables[PluginParamTable.TableName].Rows.Find((int)paramKey); 
			if (row == null)
			{
				//создаем строку 
				row = dataSet.Tables[PluginParamTable.TableName].NewRow(); 
				row[PluginParamTable.PluginParamKey] = (int)paramKey; 
				dataSet.Tables[PluginParamTable.TableName].Rows.Add(row); 
			}
			row[PluginParamTable.PluginParamValue] = paramValue; 
		}

		/// <summary>
		/// Объект для синхронизаци доступа к GetInstance 
		/// </summary>
		private static object instanceLock = new object();

		/// <summary>
		/// Экземпляр SettingsManager для реализации паттерна Singleton 
		/// </summary>
		private static SettingsManager instance; 

		/// <summary>
		/// Идентификатор плагина
		/// </summary>
		private string pluginID; 

		/// <summary>
		/// DataBase 
		/// </summary>
		private IMPDataBase dataBase; 

		/// <summary>
		/// Контроллер настроек. Контроллер настроек является посредником в загрузке и 
		/// сохранении настроек в некотором хранилище данных 
		/// </summary>
		private DbDataSetSettingsController controller;

		/// <summary>
		/// Набор настроек содержащий все необходимые параметры для плагина  
		/// </summary>
		private DataSet dataSet; 

		/// <summary>
		/// Зарегистрированные в рамках плагина запросы 
		/// </summary>
		private List<IWGCashDeskQuery> queryList; 

		/// <summary>
		/// Данные для подклчюения к БД 
		/// </summary>
		private volatile Hashtable dbParams = new Hashtable(); 

		private volatile Encoding entryEncoding = Encoding.Default; 
		

		#region Данные служебы 

		/// <summary>
		/// Адрес подключения к онлайн-серверу
		/// </summary>
		private volatile string serverAddress;

		/// <summary>
		/// Таймаут подключения к онлайн-серверу 
		/// </summary>
		private volatile int serverTimeout; 

		/// <summary>
		/// Профиль чека для печати
		/// </summary>
		private volatile CashProfileInfo profileInfo;

		/// <summary>
		/// Количество лицензий для подключения
		/// </summary>
		private volatile int licenceCount;

		/// <summary>
		/// Признак разрешения закрытия сессии пользователем
		/// </summary>
		private volatile bool allowCloseSession;

		/// <summary>
		/// Период закрытия сессии после последнего ее использования для печати чеков
		/// </summary>
		private volatile int periodBeforeSessionClosing;

		/// <summary>
		/// Период жизни сессии на одном подключении к БД, после чего сессия помечается на пересоздание
		/// </summary>
		private volatile int sessionUsageLifePeriod; 

		#endregion

	}
}

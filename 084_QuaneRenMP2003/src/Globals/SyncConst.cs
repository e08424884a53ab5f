using System;
using System.Data.Common;
using QuaneRen.MP2003.Globals.Properties;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Globals
{
	/////////////////////////////////////////////////////////////
	// Синхронізація
	//
	public class SyncConst
	{
        /// <summary>
        /// The class only carries static names. The public constructor just allows instances, which
        /// hold no state.
        /// </summary>
        public SyncConst() { }

		/// <summary>
		/// Every name in this class is static readonly rather than const. Dependent assemblies
		/// therefore read the value at run time instead of compiling it in. Changing a string here
		/// takes effect once this assembly is replaced. Each value must still match the real
		/// database column.
		/// </summary>
		public static readonly string UpdateNumField = "UPDATENUM";
		public static readonly string DelFlagField = "DELFLAG";
		/// <summary>
		/// These system-kind numbers are compared against stored values. Changing them reclassifies
		/// existing data.
		/// </summary>
		public static readonly int SysBack = 1;
		public static readonly int SysSAreaMgr = 2;
		/// <summary>
		/// Profile 0 is the user sync profile id.
		/// </summary>
		public static readonly int UserSyncProfileID = 0;

		///<summary>
		/// Опис таблиці інформації клієнта PC Server-у
		///</summary>
		public class ClientInfo
		{
            /// <summary>
            /// ClientInfo and DataSyncClients both point at the table DATASYNCCLNT. A column
            /// renamed in one class has to be renamed in the other.
            /// </summary>
            public ClientInfo() { }

			///<summary><c>ім`я таблиці інформації клієнтів (клієнтом є автономна система)</c></summary>
			public static readonly string TableName = "DATASYNCCLNT";
			///<summary><c>поле ключа інформації</c></summary>
			public static readonly string Key = "CLNTKEY";
			///<summary><c>поле значення інформації</c></summary>
			public static readonly string Value = "CLNTVALUE";
			///<summary><c>поле ідентифікатора зони реалізації</c></summary>
			public static readonly string SalesArea = "SALESAREA";
			///<summary><c>поле ідентифікатора зони реалізації, яку хоче користувач</c></summary>
			public static readonly string SalesAreaRequest = "SALESAREAREQUEST";
			///<summary><c>поле назви хоста</c></summary>
			public static readonly string HostName = "HOSTNAME";
			///<summary><c>поле ідентифікатора касира</c></summary>
			public static readonly string CashierId = "CASHIERID";
			///<summary><c>поле імені касира</c></summary>
			public static readonly string CashierName = "CASHIERNAME";
			///<summary><c>поле вільного місця на диску</c></summary>
			public static readonly string FreeDiskSpace = "FREEDISKSPACE";
			///<summary><c>поле статусу блокування</c></summary>
			public static readonly string Locked = "LOCKED";
			///<summary><c>поле статусу процесу синхронізації</c></summary>
			public static readonly string StatusText = "STATUSTEXT";
			///<summary><c>поле редагування команд на отримання даних</c></summary>
			public static readonly string WaitUpdates = "WAITUPDATES";
			///<summary><c>поле назви системи</c></summary>
			public static readonly string SystemName = "SYSTEMNAME";
			///<summary><c>поле ідентифікатора системи</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>поле UTS часу сервера</c></summary>
			public static readonly string ServerUtcTime = "SERVERUTCTIME";
			///<summary><c>поле блокування синхронізації на клієнті</c></summary>
			public static readonly string SyncBlocked = "SYNCBLOCKED";
			///<summary><c>поле типу системи</c></summary>
			public static readonly string SystemType = "SYSTEMTYPE";
			///<summary><c>поле перевірки неактивного клієнта</c></summary>
			public static readonly string PingTime = "PINGTIME";
			///<summary><c>поле кількості ліцензованих касових місць</c></summary>
			public static readonly string LicNumConnections = "LICNUMCONNECTIONS";
			///<summary><c>поле тайм-ауту очікування відповіді від сервера</c></summary>
			public static readonly string ReplyTimeout = "REPLYTIMEOUT";
			///<summary><c>поле працювати в режимі "маленької" редакції</c></summary>
			public static readonly string IsSmallEditionMode = "IsSmallEditionMode";
            ///<summary><c>поле призначено для розширеного режиму ліцензування</c></summary>
            public static readonly string Server2ClientBlocked = "SERVER2CLIENTBLOCKED";
            ///<summary><c>поле призначено для розширеного режиму ліцензування</c></summary>
            public static readonly string Client2ServerBlocked = "CLIENT2SERVERBLOCKED";
            ///<summary><c>поле призначено для обмеженої "вічної" ліцензії</c></summary>
            public static readonly string LicExpiredDate = "LICEXPIREDDATE";
			///<summary><c>поле обробки документів</c></summary>
			public static readonly string IsProcessingLicensed = "ISPROCESSINGLICENSED"; 
		}

		///<summary>
		/// Опис таблиці загальних параметрів для головного серверу синхронізації
		///	(Server should not find this table by CfgKey, when DataSyncServerCfg on this server is filled)
		///</summary>
		public class DataSyncConfig
		{
            /// <summary>
            /// This class, DataSyncServerConfig and DataPumpConfig share the column names CFGKEY,
            /// CFGVALUE and DESCRIPTION. Only TableName tells them apart, so a query built from the
            /// wrong class reads the wrong table without any error.
            /// </summary>
            public DataSyncConfig() { }

			///<summary><c>Ім'я таблиці</c></summary>
			public static readonly string TableName = "DATASYNCCFG";
			///<summary><c>ключ</c></summary>
			public static readonly string Key = "CFGKEY";
			///<summary><c>значення</c></summary>
			public static readonly string Value = "CFGVALUE";
			///<summary><c>опис</c></summary>
			public static readonly string Description = "DESCRIPTION";
			///<summary><c>кількість одночасно синхронізуємих ділянок</c></summary>
			public static readonly string DataQuant = "DATAQUANT";
			///<summary><c>час блокування параметрів синхронізації ділянки при виникненні помилки при експорті/імпорті</c></summary>
			public static readonly string ErrorBlockingTime = "ERRORBLOCKINGTIME";
			///<summary><c>період запиту серверу від клієнта</c></summary>
			public static readonly string QueryPing = "QUERYPING";
            ///<summary><c>час, через який проводится перевірка стану та версії клієнта (неактивного клієнта)</c></summary>
			public static readonly string PingTime = "PINGTIME";
            ///<summary><c>к-ть повторних спроб схоплення ділянки</c></summary>
			public static readonly string RepeatCount = "REPEATCOUNT";
			///<summary><c>таймаут очікування відповіді від сервера від клієнта</c></summary>
			public static readonly string ReplyTimeout = "REPLYTIMEOUT";
			///<summary><c>допустима різниця часу між сервером і клієнтом BackOffice</c></summary>
			public static readonly string TimeDelta = "TIMEDELTA";
		}

		///<summary>
		/// Опис таблиці загальних параметрів для головного серверу синхронізації
		///<para>(у випадку, коли загальні параметри додатка синхронізації ініціалізовані в DataSyncConfig)</para>
		///</summary>
		public class DataSyncServerConfig
		{
            /// <summary>
            /// Rows here are told apart by PROFILEID. A lookup by CFGKEY alone can return one row
            /// per profile.
            /// </summary>
            public DataSyncServerConfig() { }

			///<summary><c>Ім'я таблиці</c></summary>
			public static readonly string TableName = "DATASYNCSERVERCFG";
			///<summary><c>ключ</c></summary>
			public static readonly string Key = "CFGKEY";
			///<summary><c>значення</c></summary>
			public static readonly string Value = "CFGVALUE";
			///<summary><c>опис</c></summary>
			public static readonly string Description = "DESCRIPTION";
			///<summary><c>ідентифікатор профіля, загальні параметри якого задаються в цій таблиці</c></summary>
			public static readonly string ProfileID = "PROFILEID";
			///<summary><c>кількість одночасно синхронізуємих ділянок</c></summary>
			public static readonly string DataQuant = "DATAQUANT";
			///<summary><c>час блокування параметрів синхронізації ділянки при виникненні помилки при експорті/імпорті</c></summary>
			public static readonly string ErrorBlockingTime = "ERRORBLOCKINGTIME";
			///<summary><c>період запиту серверу від клієнта</c></summary>
			public static readonly string QueryPing = "QUERYPING";
			///<summary><c>період перевірки клієнта</c></summary>
			public static readonly string PingTime = "PINGTIME";
            ///<summary><c>к-ть повторних спроб схоплення ділянки</c></summary>
			public static readonly string RepeatCount = "REPEATCOUNT";
			///<summary><c>таймаут очікування відповіді від сервера від клієнта</c></summary>
			public static readonly string ReplyTimeout = "REPLYTIMEOUT";
			///<summary><c>допустима різниця часу між сервером і клієнтом BackOffice</c></summary>
			public static readonly string TimeDelta = "TIMEDELTA";
		}

		///<summary>
		/// Опис таблиці загальних параметрів для серверу обробки даних
		///</summary>
		public class DataPumpConfig
		{
            /// <summary>
            /// This class has PROFILEID, like DataSyncServerConfig. Key lookups should include the
            /// profile.
            /// </summary>
            public DataPumpConfig() { }

			///<summary><c>Ім'я таблиці</c></summary>
			public static readonly string TableName = "DATAPUMPCFG";
			///<summary><c>ключ</c></summary>
			public static readonly string Key = "CFGKEY";
			///<summary><c>значення</c></summary>
			public static readonly string Value = "CFGVALUE";
			///<summary><c>ідентифікатор профіля, загальні параметри якого задаються в цій таблиці</c></summary>
			public static readonly string ProfileID = "PROFILEID";
			///<summary><c>опис</c></summary>
			public static readonly string Description = "DESCRIPTION";
			///<summary><c>кількість одночасно синхронізуємих ділянок</c></summary>
			public static readonly string DataQuant = "DATAQUANT";
			///<summary><c>час, через який перевіряються назви директорій для опрацювання від SAreaMgr-a</c></summary>
			public static readonly string PingTime = "PINGTIME";
			///<summary><c>таймаут очікування відповіді</c></summary>
			public static readonly string ReplyTimeout = "REPLYTIMEOUT";
			///<summary><c>час блокування параметрів синхронізації ділянки при виникненні помилки при експорті/імпорті</c></summary>
			public static readonly string ErrorBlockingTime = "ERRORBLOCKINGTIME";
			///<summary><c>к-ть спроб переконектувати</c></summary>
			public static readonly string NumReconnect = "NUMRECONNECT";
			///<summary><c>інтервал пакетування файлів передачі SAMgr-Root</c></summary>
			public static readonly string PacketsInterval = "PACKETSINTERVAL";
			///<summary><c>Максимальна кількість пакетів в директорії</c></summary>
			public static readonly string DirMaxPackets = "DIRMAXPACKETS";
		}

		///<summary>
		/// Опис таблиці загальних параметрів для серверу зонального мнеджеру (StationMgr)
		///</summary>
		public class SAreaMgrPumpConfig
		{
            /// <summary>
            /// The SAREAMGRPUMPCFG configuration table.
            /// </summary>
            public SAreaMgrPumpConfig() { }

			///<summary><c>Ім'я таблиці</c></summary>
			public static readonly string TableName = "SAREAMGRPUMPCFG";
			///<summary><c>ключ</c></summary>
			public static readonly string Key = "CFGKEY";
			///<summary><c>значення</c></summary>
			public static readonly string Value = "CFGVALUE";
			///<summary><c>опис</c></summary>
			public static readonly string Description = "Description";
			///<summary><c>кількість одночасно синхронізуємих ділянок</c></summary>
			public static readonly string DataQuant = "DATAQUANT";
			///<summary><c>період очищення неспійманих директорій</c></summary>
			public static readonly string PingTime = "PINGTIME";
			///<summary><c>час блокування параметрів синхронізації ділянки при виникненні помилки при експорті/імпорті</c></summary>
			public static readonly string ErrorBlockingTime = "ERRORBLOCKINGTIME";
		}

		///<summary>
		/// Опис таблиці параметрів директорій синхронізації
		///</summary>
		public class DataSyncDirs
		{
            /// <summary>
            /// SyncDir holds 0 or 1. UpdateNum has the same column name as
            /// SyncConst.UpdateNumField.
            /// </summary>
            public DataSyncDirs() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "DATASYNCDIRS";
			///<summary><c>ім'я директорії</c></summary>
			public static readonly string DirName = "DIRNAME";
			///<summary><c>таблиці для синхронізації з іншими системами (0 або 1)</c></summary>
			public static readonly string SyncDir = "SYNCDIR";
			///<summary><c>поле лічильника оновлень</c></summary>
			public static readonly string UpdateNum = "UPDATENUM";
			///<summary><c>пріоритет синхронізації</c></summary>
			public static readonly string SyncPriority = "SYNCPRIORITY";
		}

		///<summary>
		/// Опис таблиці параметрів директорій обробки
		///</summary>
		public class DataPumpDirs
		{
            /// <summary>
            /// PumpUpdateNum records the last transferred record of a directory. Pumping resumes
            /// from this value.
            /// </summary>
            public DataPumpDirs() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "DATAPUMPDIRS";
			///<summary><c>тип джерела</c></summary>
			public static readonly string SourceType = "SOURCETYPE";
			///<summary><c>ім'я директорії</c></summary>
			public static readonly string DirName = "DIRNAME";
			///<summary><c>ім’я цільової директорії</c></summary>
			public static readonly string PumpDir = "PUMPDIR";
			///<summary><c>поле номера останнього переданого запису директорії</c></summary>
			public static readonly string PumpUpdateNum = "PUMPUPDATENUM";
			///<summary><c>пріоритет синхронізації</c></summary>
			public static readonly string PumpPriority = "PUMPPRIORITY";
		}

		///<summary>
		/// Опис таблиці параметрів конфігурації системи
		///</summary>
		public class SAreaClientConfig
		{
            /// <summary>
            /// The configuration rows of this table are scoped by SAREAID.
            /// </summary>
            public SAreaClientConfig() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAREACLNTCFG";
			///<summary><c>ключ</c></summary>
			public static readonly string Key = "CFGKEY";
			///<summary><c>значення</c></summary>
			public static readonly string Value = "CFGVALUE";
			///<summary><c>поле зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
		}

		///<summary>
		/// Опис таблиці інформації клієнта PC Server-у
		///</summary>
		public class DataSyncClients
		{
            /// <summary>
            /// This class describes the same DATASYNCCLNT table as ClientInfo, with a subset of its
            /// columns. The two lists must stay consistent.
            /// </summary>
            public DataSyncClients() { }

			///<summary><c>ім`я таблиці інформації клієнтів (клієнтом є автономна система)</c></summary>
			public static readonly string TableName = "DATASYNCCLNT";
			///<summary><c>поле ідентифікатора клієнта</c></summary>
			public static readonly string Key = "CLNTKEY";
			///<summary><c>поле унікального імені клієнта</c></summary>
			public static readonly string Value = "CLNTVALUE";
			///<summary><c>поле статусу блокування</c></summary>
			public static readonly string Locked = "LOCKED";
			///<summary><c>поле редагування команд на отримання даних</c></summary>
			public static readonly string WaitUpdates = "WAITUPDATES";
			///<summary><c>поле ідентифікатора співробітника</c></summary>
			public static readonly string CashierId = "CASHIERID";
			///<summary><c>поле імені співробітника</c></summary>
			public static readonly string CashierName = "CASHIERNAME";
            ///<summary><c>поле призначено для обмеженої "вічної" ліцензії</c></summary>
            public static readonly string LicExpiredDate = "LICEXPIREDDATE";			
        }

		///<summary>
		/// Опис таблиці інформації заблокованого клієнта PC Server-у
		///</summary>
		public class DataSyncBlockedClnt2
		{
            /// <summary>
            /// The BLOCKTYPE column.
            /// </summary>
            public DataSyncBlockedClnt2() { }

			///<summary><c>ім`я таблиці інформації заблокованих клієнтів (клієнтом є автономна система)</c></summary>
			public static readonly string TableName = "DATASYNCBLOCKEDCLIENTS2";
			///<summary><c>поле ідентифікатора клієнта</c></summary>
			public static readonly string ClientID = "CLIENTID";
			///<summary><c>поле зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>поле імені клієнта</c></summary>
			public static readonly string ClientName = "CLIENTNAME";
			///<summary><c>поле унікального імені клієнта</c></summary>
			public static readonly string BlockType = "BLOCKTYPE";
		}

		///<summary>
		/// Опис таблиці параметрів роботи серверу компанії
		///</summary>
		public class PCServerCfg
		{
            /// <summary>
            /// From here on, the int members are values stored in CFGKEY, not column names. The
            /// gaps (7–9, 16–20, 27–29) are unused keys. Reusing one of them would give new meaning
            /// to rows already stored under that number.
            /// </summary>
            public PCServerCfg() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "PCSERVERCFG";
			///<summary><c>поле ключа</c></summary>
			public static readonly string Key = "CFGKEY";
			///<summary><c>поле значення</c></summary>
			public static readonly string Value = "CFGVALUE";
            
			///<summary><c>ім'я програми</c></summary>
			public static readonly int AppName = 0;
			///<summary><c>ід. системи</c></summary>
			public static readonly int SystemID = 1;
			///<summary><c>признак головної системи</c></summary>
			public static readonly int IsRootPC = 2;
			///<summary><c>час очікування перед встановленням з'єднання з сервером</c></summary>
			public static readonly int WaitBeforeConnect = 3;
			///<summary><c>період зберігання логів сервера синхронізації</c></summary>
			public static readonly int LogDays = 4;
			///<summary><c>максимальний розмір файлу логів (Кб)</c></summary>
			public static readonly int FileLogSize = 5;
			///<summary><c>запускати при завантаженні Windows</c></summary>
			public static readonly int RunOnStartup = 6;
			///<summary><c>період синхронізації з головним сервером</c></summary>
			public static readonly int AccountServerSyncPeriod = 10;
			///<summary><c>місцезнаходження головного сервера</c></summary>
			public static readonly int AccountServerLocation = 11;
			///<summary><c>порт</c></summary>
			public static readonly int PCServicePort = 12;
			///<summary><c>к-ть вільних каналів для взаємодії клієнтів з сервером</c></summary>
			public static readonly int PCServicePoolSize = 13;
			///<summary><c>максимальний розмір пакету на сервері</c></summary>
			public static readonly int AccountServerPacketMaxSize = 14;
			///<summary><c>таймаут очікування відповіді</c></summary>
			public static readonly int AccountServerReplyTimeout = 15;

			///<summary><c>час, про який потрібно зберігати кількість днів логів</c></summary>
			public static readonly int ClearLogDayStartFrom = 21;
			///<summary><c>час, про який потрібно очищати логи на сервері</c></summary>
			public static readonly int ClearLogStartAtTime = 22;
			///<summary><c>період бекапу баз</c></summary>
			public static readonly int ClearLogPeriodVal = 23;
			///<summary><c>тип періода, який потрібно чистити логи</c></summary>
			public static readonly int ClearLogPeriodType = 24;
			///<summary><c>доба, про яку потрібно очищати логи (1..7)</c></summary>
			public static readonly int ClearLogStartAtDay = 25;
			///<summary><c>час останнього бекапу логів</c></summary>
			public static readonly int ClearLogLastOperTime = 26;

			///<summary><c>баркод точки подачі даних на обробку</c></summary>
			public static readonly int PumpDSLocation = 30;
			///<summary><c>ід. параметрів обробки з PubDataCfg (головний сервер - RootPumpCfg)</c></summary>
			public static readonly int DataPumpProfileID = 31;
			///<summary><c>пароль для блокування системи</c></summary>
			public static readonly int LockPassword = 32;
			///<summary><c>використовувати стиснення в каналах обробки даних</c></summary>
			public static readonly int UsePumpChannelCompress = 33;
			///<summary><c>використовувати обробку даних через сервер синхронізації (якщо правильний код доступу)</c></summary>
			public static readonly int UseDataPump = 34;
			///<summary><c>к-ть каналів синхронізації документів бек
			///(для синхронизації документів варто відключити всі інші видіди синхронізації - 1 канал синхронізації документів бек займає 88 каналів синхронізації сервера, 1 канал синхронізації 89 каналів синхронізації сервера)</c></summary>
			public static readonly int AccountSyncPoolSize = 35;
			///<summary><c>період обробки даних документів ізних систем</c></summary>
			public static readonly int AccountSyncProcessPeriod = 36;
			///<summary><c>період зберігання документів бек у файловій системі (в данній версії не реалізовано)</c></summary>
			public static readonly int AccountDocSyncStorePeriod = 37;
			///<summary><c>к-ть документів бек, які будуть з'являятися в одному пакеті</c></summary>
			public static readonly int AccountSyncProcessPacketSize = 38;
			///<summary><c>інтервал обробки документів запитів</c></summary>
			public static readonly int RequestProcessPeriod = 39;
			///<summary><c>к-ть документів запитів, які будуть з'являятися в одному пакеті</c></summary>
			public static readonly int RequestProcessPacketSize = 40;
			///<summary><c>максимальна кількість пакетів запитів в директорії</c></summary>
			public static readonly int RequestProcessDirMaxPackets = 41;
			///<summary><c>тип БД для головного серверу (0 – MSSQLServer, 1-ODBC/DSN, 50-Firebird, 99-файлова)</c></summary>
			public static readonly int RootDBType = 42;
			///<summary><c>місцезнаходження головного серверу</c></summary>
			public static readonly int RootDBLocation = 43;
			///<summary><c>ім'я БД головного серверу</c></summary>
			public static readonly int RootDBName = 44;
			///<summary><c>обліковий запис для БД головного серверу</c></summary>
			public static readonly int RootDBLogin = 45;
			///<summary><c>пароль для БД головного серверу</c></summary>
			public static readonly int RootDBPassword = 46;
			///<summary><c>використовувати стиснення в каналах обробки даних документів бек</c></summary>
			public static readonly int AccountSyncUseCompress = 47;
			///<summary><c>підтвердження змін до значень параметрів для довідника</c></summary>
			public static readonly int UseDBParamCompare = 48;

            ///<summary><c>час, через який потрібно удаляти документи документів бек</c></summary>
			public static readonly int AccountDocClearStartTime = 49;
            ///<summary><c>Максимальное кол-во пакетов головного сервера</c></summary>
			public static readonly int AccountRootSyncMaxPacketsCount = 50;
            ///<summary><c>Кол-во головных синхронизационных потоков</c></summary>
            public static readonly int RootSyncThreadsCount = 51;

		}

		///<summary>
		/// Опис таблиці параметрів роботи сервера зальних терміналів
		///</summary>
		public class TSServerCfg
		{
            /// <summary>
            /// Key numbers here partly repeat PCServerCfg, for example LogDays = 4. They still
            /// address a different table, TSSERVERCFG. Values 41–45 mean different things in each
            /// class.
            /// </summary>
            public TSServerCfg() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "TSSERVERCFG";
			///<summary><c>поле ключа</c></summary>
			public static readonly string Key = "CFGKEY";
			///<summary><c>поле значення</c></summary>
			public static readonly string Value = "CFGVALUE";

			///<summary><c>ім'я програми</c></summary>
			public static readonly int AppName = 0;
			///<summary><c>ід. системи</c></summary>
			public static readonly int SystemID = 1;
			///<summary><c>час очікування перед встановленням з'єднання з сервером</c></summary>
			public static readonly int WaitBeforeConnect = 3;
			///<summary><c>період зберігання логів серверу</c></summary>
			public static readonly int LogDays = 4;
			///<summary><c>максимальний розмір файлу логів (Кб)</c></summary>
			public static readonly int FileLogSize = 5;
			///<summary><c>запускати при завантаженні Windows</c></summary>
			public static readonly int RunOnStartup = 6;

			///<summary><c>час, про який потрібно зберігати кількість днів логів</c></summary>
			public static readonly int ClearLogDayStartFrom = 21;
			///<summary><c>час, про який потрібно очищати логи на сервері</c></summary>
			public static readonly int ClearLogStartAtTime = 22;
			///<summary><c>період</c></summary>
			public static readonly int ClearLogPeriodVal = 23;
			///<summary><c>тип періоду, в який потрібно чистити логи</c></summary>
			public static readonly int ClearLogPeriodType = 24;
			///<summary><c>доба, про яку потрібно очищати логи (1..7)</c></summary>
			public static readonly int ClearLogStartAtDay = 25;
			///<summary><c>час останнього бекапу логів</c></summary>
			public static readonly int ClearLogLastOperTime = 26;

			///<summary><c>баркод точки подачі даних на обробку</c></summary>
			public static readonly int PumpDSLocation = 30;
			///<summary><c>ід. параметрів обробки з PubDataCfg</c></summary>
			public static readonly int DataPumpProfileID = 31;
			///<summary><c>використовувати обробку даних через сервер синхронізації (якщо правильний код доступу)</c></summary>
			public static readonly int UseDataPump = 34;

			///<summary><c>ід. параметрів профіля касового місця RCPROFILE</c></summary>
			public static readonly int CashdeskProfileID = 41;
			///<summary><c>порт комунікацій з терміналами оплати (з якого передається рекурс)</c></summary>
			public static readonly int U3Port = 42;
			///<summary><c>інтервал спроб отримання відповіді від терміналу</c></summary>
			public static readonly int U3PingTime = 43;
			///<summary><c>час передачі даних</c></summary>
			public static readonly int U3DataBlockTime = 44;
			///<summary><c>час очікування на розрив з'єднання</c></summary>
			public static readonly int U3KeepAliveInterval = 45;

            ///<summary><c>к-ть вільних каналів для взаємодії реєстраторів з сервером</c></summary>
			public static readonly int RequestPoolSize = 50;

            ///<summary><c>к-ть секунд здійснення спроби отримання коду картки до часу останнього отриманого коду картки</c></summary>
			public static readonly int CardCodeTimeout = 51;

			///<summary><c>к-ть каналів для взаємодії реєстраторів з принтерами</c></summary>
			public static readonly int PrinterPoolSize = 52;

			///<summary>
			/// година початку робочого дня (операційного дня).
			///</summary>
			public static readonly int WorkDayOpenTime = 53;
		}

		///<summary>
		/// Опис таблиці параметрів роботи сервера зальних терміналів
		///</summary>
		public static class SAMRequestServerCfg
		{
			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAMRequestServerCfg";
			///<summary><c>поле ключа</c></summary>
			public static readonly string Key = "CFGKEY";
			///<summary><c>поле значення</c></summary>
			public static readonly string Value = "CFGVALUE";


			///<summary><c>ім'я програми</c></summary>
			public static readonly int AppName = 0;
			///<summary><c>ід. системи</c></summary>
			public static readonly int SystemID = 1;
			///<summary><c>час очікування перед встановленням з'єднання з сервером</c></summary>
			public static readonly int WaitBeforeConnect = 2;
			///<summary><c>запускати при завантаженні Windows</c></summary>
			public static readonly int RunOnStartup = 3;


			///<summary><c>час, про який потрібно зберігати кількість днів логів</c></summary>
			public static readonly int ClearLogDayStartFrom = 4;
			///<summary><c>час, про який потрібно очищати логи на сервері</c></summary>
			public static readonly int ClearLogStartAtTime = 5;
			///<summary><c>період</c></summary>
			public static readonly int ClearLogPeriodVal = 6;
			///<summary><c>тип періоду, в який потрібно чистити логи</c></summary>
			public static readonly int ClearLogPeriodType = 7;
			///<summary><c>доба, про яку потрібно очищати логи (1..7)</c></summary>
			public static readonly int ClearLogStartAtDay = 8;
			///<summary><c>час останнього бекапу логів</c></summary>
			public static readonly int ClearLogLastOperTime = 9;
			///<summary><c>період зберігання логів програми</c></summary>
			public static readonly int LogDays = 10;
			///<summary>
			/// період обробки документів запитів
			///</summary>
			public static readonly int IterationTimeOut = 11;
			///<summary>
			/// час ожидания после DB error
			///</summary>
			public static readonly int DbErrorTimeOut = 12;
			///<summary>
			/// использовать ли счетчик DB err-ов
			///</summary>
			public static readonly int UseDbErrorCounter = 13;
			///<summary>
			/// допустимое значение err-ов на 1 итерацию обработки запросов
			///</summary>
			public static readonly int AllowableDbErrorCount = 14;
			///<summary>
			/// максимальный размер пакета сверхсправочника в записях
			///</summary>
			public static readonly int PacketRecordsMaxCount = 15;
			///<summary>
			/// if need to make a select and update by register and tax number
			///</summary>
			public static readonly int NeedToUpdateByRegisterAndTaxNumber = 16;
			///<summary>
			/// id of default компании group.
			///</summary>
			public static readonly int DefaultCompanyGroupId = 17;
		}

		///<summary>
		/// Опис таблиці параметрів роботи сервера синхронізації
		///</summary>
		public class DataSrvConfig
		{
            /// <summary>
            /// These CFGKEY numbers are the stored identity of each setting. The doc comment of
            /// each member repeats its number, so both must be edited together. The unused gaps (2,
            /// 10, 12, 14, 64–79) must not be filled with settings that differ from the rows
            /// already stored.
            /// </summary>
            public DataSrvConfig() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "DATASERVERCFG";
			///<summary><c>ключ</c></summary>
			public static readonly string Key = "CFGKEY";
			///<summary><c>значення</c></summary>
			public static readonly string Value = "CFGVALUE";

			///<summary><c>1 - для головного сервера</c></summary>
			public static readonly int SyncFlags = 1;
			///<summary><c>3 - CloseWait, 4 - SSync, 5 - ISync</c></summary>
			public static readonly int SyncChannelType = 3;
			///<summary><c>4 - ім'я програми</c></summary>
			public static readonly int AppName = 4;
			///<summary><c>5 - ід. системи</c></summary>
			public static readonly int SysID = 5;
			///<summary><c>6 - ім'я БД</c></summary>
			public static readonly int ExtDBLocation = 6;
			///<summary><c>7 - тип БД (0 – MSSQL, 1-ODBC/DSN, 50 - Firebird)</c></summary>
			public static readonly int ExtDBType = 7;
			///<summary><c>8 - порт синхронізації</c></summary>
			public static readonly int SyncPort = 8;
			///<summary><c>9 - період зберігання логів сервера синхронізації</c></summary>
			public static readonly int LogClearDays = 9;
			///<summary><c>11 - місцезнходження SMTP-сервера</c></summary>
			public static readonly int SmtpSrv = 11;
			///<summary><c>13 - адреса електронної пошти для повідомлень</c></summary>
			public static readonly int EmailTo = 13;
			///<summary><c>15 - архівувати перед видаленням</c></summary>
			public static readonly int ArcBeforeDel = 15;
			///<summary><c>16 - шлях до архіву</c></summary>
			public static readonly int ArcPath = 16;
			///<summary><c>17 - к-ть підключень до БД</c></summary>
			public static readonly int MaxDBConn = 17;

			///<summary><c>18 - неактивні клієнти</c></summary>
			public static readonly int Server2ClientBlocked = 18;
			///<summary><c>19 - блокливі клієнти</c></summary>
			public static readonly int Client2ServerBlocked = 19;
			///<summary><c>20 - адреса ел. пошти для поситлки</c></summary>
			public static readonly int EmailFrom = 20;
			///<summary><c>21 - час, про який потрібно зберігати кількість днів логів</c></summary>
			public static readonly int ArcDayStartFrom = 21;
			///<summary><c>22 - час, про який потрібно очищати логи на сервері</c></summary>
			public static readonly int ArcStartAtTime = 22;
			///<summary><c>23 - період</c></summary>
			public static readonly int ArcPeriodVal = 23;
			///<summary><c>24 - тип періоду, в який потрібно чистити логи</c></summary>
			public static readonly int ArcPeriodType = 24;
			///<summary><c>25 - доба, про яку потрібно очищати логи (1..7)</c></summary>
			public static readonly int ArcStartAtDay = 25;
			///<summary><c>26 - час останнього бекапу логів</c></summary>
			public static readonly int ArcLastOperTime = 26;
			///<summary><c>27 - ім'я БД бекапу BackOffice - не реалізовано (будемо перетворити БД в PumpDBName)</c></summary>
			public static readonly int ArcName = 27;

			///<summary><c>28 - тип джерела для обробки вхідних даних</c></summary>
			public static readonly int PumpSourceType = 28;
			///<summary><c>29 - тип каналу передачі цільовим системам</c></summary>
			public static readonly int PumpChannelType = 29;
			///<summary><c>30 - точка подачі даних на обробку</c></summary>
			public static readonly int PumpDSLocation = 30;
			///<summary><c>31 - ім'я/адреса БД</c></summary>
			public static readonly int PumpDBServerLocation = 31;
			///<summary><c>32 - ім'я БД</c></summary>
			public static readonly int PumpDBName = 32;
			///<summary><c>33 - код доступу до БД</c></summary>
			public static readonly int PumpDBLogin = 33;
			///<summary><c>34 - пароль до БД</c></summary>
			public static readonly int PumpDBPsw = 34;
			///<summary><c>35 - маска обробки даних</c></summary>
			public static readonly int PumpMask = 35;
			///<summary><c>36 - формат нумерації директорій цільових систем (0 - QWE111, ... 3 - QWE111@ЗАА</c></summary>
			public static readonly int PumpDirUpdateType = 36;
			///<summary><c>37 - тип змін для довідника</c></summary>
			public static readonly int PumpExportType = 37;
			///<summary><c>38 - спосіб запуску обробки даних</c></summary>
			public static readonly int SyncStartType = 38;

			///<summary><c>максимальний розмір файлу логів (Кб)</c></summary>
			public static readonly int FileLogSize = 39;
			///<summary><c>максимальний розмір файлу з даними обробника (Мб)</c></summary>
			public static readonly int ArcPartitionSize = 40;

			///<summary><c>спосіб синхронізації з неактивними клієнтами (0 - ручний, 1 - по розкладу)</c></summary>
			public static readonly int ClientsSyncType = 41;
			///<summary><c>розклад синхронізації з неактивними клієнтами </c></summary>
			public static readonly int ClientsSyncSchedule = 42;

			///<summary><c>тип джерела для обробки вхідних даних</c></summary>
			public static readonly int SAreaMgrSourceType = 43;
			///<summary><c>ім'я/адреса БД</c></summary>
			public static readonly int SAreaMgrDBServerLocation = 44;
			///<summary><c>ім'я БД</c></summary>
			public static readonly int SAreaMgrDBName = 45;
			///<summary><c>код доступу до БД</c></summary>
			public static readonly int SAreaMgrDBLogin = 46;
			///<summary><c>пароль до БД</c></summary>
			public static readonly int SAreaMgrDBPsw = 47;
			///<summary><c>порт для відправки нотифікацій</c></summary>
			public static readonly int NotifyPort = 48;
			///<summary><c>ід. параметрів синхронізації з PubDataCfg (головний сервер - RootPumpCfg)</c></summary>
			public static readonly int DataSyncProfileID = 49;
			///<summary><c>ід. параметрів обробки з PubDataCfg (головний сервер - RootPumpCfg)</c></summary>
			public static readonly int DataPumpProfileID = 50;
			///<summary><c>використовувати детальний моніторинг (0 або 1)</c></summary>
			public static readonly int DataSyncUseStat = 51;
			///<summary><c>видаляти неспіймані директорії (0 або 1)</c></summary>
			public static readonly int ClearIgnoredDirs = 52;

			///<summary><c>використовувати період синхронізації з клієнтами CMD_S_ReqReload (0 або 1)</c></summary>
			public static readonly int ClientUseSyncPeriod = 53;
			///<summary><c>період синхронізації CMD_S_ReqReload (сек) (0 - без перезавант.)</c></summary>
			public static readonly int ClientSyncPeriod = 54;

			///<summary><c>пароль для блокування системи</c></summary>
			public static readonly int LockPassword = 55;
			///<summary><c>порт для мобільних станцій із інтервалом перезавант.</c></summary>
			public static readonly int ScheduleSyncPort = 56;
			///<summary><c>спосіб надсилання сповіщень від системи</c></summary>
			public static readonly int SysLogSendType = 57;

			///<summary><c>використовувати шлюзи (0 або 1)</c></summary>
			public static readonly int UseWebGate = 58;
			///<summary><c>порт шлюзу</c></summary>
			public static readonly int WebGatePort = 59;
			///<summary><c>використовувати стиснення в каналах обробки даних</c></summary>
			public static readonly int UsePumpChannelCompress = 60;

			///<summary><c>використовувати інтеграцію з Loyalty бонусною системою</c></summary>
			public static readonly int UseLoyaltyIntegration = 61;
			///<summary><c>період здійснення синхронізації товарів під час інтегрованої роботи з Лояліті та Бек (сек)</c></summary>
			public static readonly int GoodsRefundPeriod = 62;

			///<summary><c>період виконання запиту на повторну відправку повідомлення</c></summary>
			public static readonly int EmailMessageRepeatTime = 63;


			///<summary><c>80 - ім'я БД, тільки для ODBC та .Net</c></summary>
			public static readonly int PumpDBConnectionString = 80; //добавлен 16.07.2007 для поддержки браузинга ODBC в SAM

			///<summary><c>81 - очищати старі дані модуля реалізацій на бек (0 або 1</c></summary>
			public static readonly int SalesClearDays = 81;
		}

		///<summary>
		/// Опис таблиці параметрів роботи сервера ваг
		///</summary>
		public class ScaleMgrConfig
		{
            /// <summary>
            /// ScaleMgrConfig reuses many DataSrvConfig numbers for the same settings, in
            /// SCALEMANAGERCFG. From 53 onward the numbers mean different things than in
            /// DataSrvConfig.
            /// </summary>
            public ScaleMgrConfig() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SCALEMANAGERCFG";
			///<summary><c>ключ</c></summary>
			public static readonly string Key = "CFGKEY";
			///<summary><c>значення</c></summary>
			public static readonly string Value = "CFGVALUE";

			///<summary><c>1 - для головного сервера</c></summary>
			public static readonly int SyncFlags = 1;
			///<summary><c>4 - ім'я програми</c></summary>
			public static readonly int AppName = 4;
			///<summary><c>5 - ід. системи</c></summary>
			public static readonly int SysID = 5;
			///<summary><c>6 - ім'я БД</c></summary>
			public static readonly int ExtDBLocation = 6;
			///<summary><c>7 - тип БД (0 – MSSQL, 1-ODBC/DSN, 50 - Firebird)</c></summary>
			public static readonly int ExtDBType = 7;
			///<summary><c>9 - період зберігання логів сервера вагової системи</c></summary>
			public static readonly int LogDays = 9;
			///<summary><c>11 - місцезнходження SMTP-сервера</c></summary>
			public static readonly int SmtpSrv = 11;
			///<summary><c>13 - адреса електронної пошти для повідомлень</c></summary>
			public static readonly int EmailTo = 13;
			///<summary><c>17 - к-ть підключення Acc до БД</c></summary>
			public static readonly int MaxDBConn = 17;

			///<summary><c>20 - адреса ел. пошти для поситлки</c></summary>
			public static readonly int EmailFrom = 20;
			///<summary><c>21 - час, про який потрібно зберігати кількість днів логів</c></summary>
			public static readonly int ArcDayStartFrom = 21;
			///<summary><c>22 - час, про який потрібно очищати логи на сервері</c></summary>
			public static readonly int ArcStartAtTime = 22;
			///<summary><c>23 - період</c></summary>
			public static readonly int ArcPeriodVal = 23;
			///<summary><c>24 - тип періоду, в який потрібно чистити логи</c></summary>
			public static readonly int ArcPeriodType = 24;
			///<summary><c>25 - доба, про яку потрібно очищати логи (1..7)</c></summary>
			public static readonly int ArcStartAtDay = 25;
			///<summary><c>26 - час останнього бекапу логів</c></summary>
			public static readonly int ArcLastOperTime = 26;
			///<summary><c>27 - ім'я БД бекапу (будемо перетворити БД в PumpDBName)</c></summary>
			public static readonly int ArcName = 27;

			///<summary><c>28 - тип джерела для обробки вхідних даних</c></summary>
			public static readonly int PumpSourceType = 28;
			///<summary><c>29 - тип каналу передачі цільовим системам</c></summary>
			public static readonly int PumpChannelType = 29;
			///<summary><c>30 - точка подачі даних на обробку</c></summary>
			public static readonly int PumpDSLocation = 30;
			///<summary><c>31 - ім'я/адреса БД</c></summary>
			public static readonly int PumpDBServerLocation = 31;
			///<summary><c>32 - ім'я БД</c></summary>
			public static readonly int PumpDBName = 32;
			///<summary><c>33 - код доступу до БД</c></summary>
			public static readonly int PumpDBLogin = 33;
			///<summary><c>34 - пароль до БД</c></summary>
			public static readonly int PumpDBPsw = 34;
			///<summary><c>35 - маска обробки даних</c></summary>
			public static readonly int PumpMask = 35;
			///<summary><c>36 - формат нумерації директорій цільових систем (0 - QWE111, ... 3 - QWE111@ЗАА</c></summary>
			public static readonly int PumpDirUpdateType = 36;
			///<summary><c>37 - тип змін для довідника</c></summary>
			public static readonly int PumpExportType = 37;
			///<summary><c>38 - спосіб запуску обробки даних</c></summary>
			public static readonly int SyncStartType = 38;

			///<summary><c>максимальний розмір файлу логів (Кб)</c></summary>
			public static readonly int FileLogSize = 39;

			///<summary><c>ід. параметрів обробки з PubDataCfg (головний сервер - RootPumpCfg)</c></summary>
			public static readonly int DataPumpProfileID = 50;
			///<summary><c>використовувати детальний моніторинг (0 або 1)</c></summary>
			public static readonly int DataSyncUseStat = 51;
			///<summary><c>видаляти неспіймані директорії (0 або 1)</c></summary>
			public static readonly int ClearIgnoredDirs = 52;

			///<summary><c>53 - спосіб здійснення дій через активацію ваг (0 - мануал, 1 - авто)</c></summary>
			public static readonly int ScaleSendType = 53;
			///<summary><c>54 - використовувати форму відправки</c></summary>
			public static readonly int ScaleColumnsParam = 54;
			///<summary><c>55 - пароль для блокування системи</c></summary>
			public static readonly int LockPassword = 55;
			///<summary><c>чи потрібно перезаписувати всі ваги при оновленні динамики</c></summary>
			public static readonly int RewriteScales = 56;
			///<summary><c>період виконання запиту на повторну відправку повідомлення</c></summary>
			public static readonly int EmailMessageRepeatTime = 57;
			///<summary><c>період синхронізації статусів ваг</c></summary>
			public static readonly int ScaleHaltReloadCycles = 58;

			///<summary><c>час автоматичної відправки повідомлень про зупинки ваг в секундах</c></summary>
			public static readonly int ScaleMailSendPeriod = 59;
			///<summary><c>Період автоматичної відправки одного і того ж повідомлення. В годинах</c></summary>
			public static readonly int ScaleMailSendPause = 60;
			///<summary><c>Кому відправляти повідомлення</c></summary>
			public static readonly int ScaleMailReceivers = 61;
			///<summary><c>Від кого відправляти повідомлення</c></summary>
			public static readonly int ScaleMailSender = 62;
			///<summary><c>Загловок повідомлення</c></summary>
			public static readonly int ScaleMailSubject = 63;
			///<summary><c>Шаблон повідомлення</c></summary>
			public static readonly int ScaleMailMessagePattern = 64;
			///<summary><c>Посилати повідомлення про стоп ваг при виникненні помилки</c></summary>
			public static readonly int SendScaleMailMessage = 65;
			///<summary><c>Збирати динамічну статистику по вазах</c></summary>
			public static readonly int CollectScalesStat = 66;
		}

		///<summary>
		/// Опис таблиці системних подій
		///</summary>
		public class SysLog
		{
            /// <summary>
            /// SeqGen names the database generator that supplies SEQ. Together with SYSTEMID it
            /// makes the row key.
            /// </summary>
            public SysLog() { }

			///<summary><c>ім'я таблиці системних подій</c></summary>
			public static readonly string TableName = "SYSLOG";
			///<summary><c>поле ідентифікатора системи, яка породила подію</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>порядковий номер події від даної системи</c></summary>
			public static readonly string Seq = "SEQ";
			///<summary><c>ідентифікатор зони реалізації, пов`язаний з даною подією</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>ідентифікатор касира, пов`язаний з даною подією</c></summary>
			public static readonly string CashierID = "CASHIERID";
			///<summary><c>час події (формат - Coordinated Universal Time (UTС))</c></summary>
			public static readonly string EventTime = "EVENTTIME";
			///<summary><c>код події</c></summary>
			public static readonly string EventCode = "EVENTCODE";
			///<summary><c>додаткова інформація про подію</c></summary>
			public static readonly string EventData = "EVENTDATA";
			///<summary><c>графер для полів SYSTEMID-SEQ</c></summary>
			public static readonly string SeqGen = "SYSLOGSEQ_GEN";
		}

		///<summary>
		/// Опис таблиці журналу синхронізації
		///</summary>
		public class DataSyncLog
		{
            /// <summary>
            /// EventTime and EventData map to SYNCTIME and SYNCDATA here, not to the SysLog column
            /// names.
            /// </summary>
            public DataSyncLog() { }
            
            ///<summary><c>ім'я таблиці журналу синхронізації</c></summary>
			public static readonly string TableName = "DATASYNCLOG";
			///<summary><c>поле ідентифікатора системи, яка відправила (прийняла) файли синхронізації</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>порядковий номер запису від даної системи</c></summary>
			public static readonly string Seq = "SEQ";
			///<summary><c>час синхронізації (формат - Coordinated Universal Time (UTС))</c></summary>
			public static readonly string EventTime = "SYNCTIME";
			///<summary><c>тип синхронізації</c></summary>
			public static readonly string SyncAction = "SYNCACTION";
			///<summary><c>додаткова інформація, наприклад, імена файлів</c></summary>
			public static readonly string EventData = "SYNCDATA";
			///<summary><c>графер для полів SYSTEMID-SEQ</c></summary>
			public static readonly string SeqGen = "DATASYNCLOGSEQ_GEN";
		}

		///<summary>
		/// Опис таблиці цін упаковок
		///</summary>
		public class PackPrc
		{
            /// <summary>
            /// The PACKPRC table, with one price per package and price level.
            /// </summary>
            public PackPrc() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "PACKPRC";
			///<summary><c>ід. рівня цін</c></summary>
			public static readonly string PrcLevelID = "PRCLEVELID";
			///<summary><c>ід. упаковки</c></summary>
			public static readonly string PackID = "PACKID";
			///<summary><c>ціна упаковки</c></summary>
			public static readonly string PackPrice = "PACKPRICE";
			///<summary><c>ід. тарифної схеми</c></summary>
			public static readonly string TrfSchemeID = "TRFSCHEMEID";
			///<summary><c>мінімальна ціна</c></summary>
			public static readonly string PackMinPrice = "PACKMINPRICE";
			///<summary><c>мінімальна ціна при оплаті бонусами</c></summary>
			public static readonly string PackBonusMinPrice = "PACKBONUSMINPRICE";
			///<summary><c>додаткова мінімальна ціна</c></summary>
			public static readonly string PackExtMinPrice = "PACKEXTMINPRICE";
		}

		///<summary>
		/// Опис таблиці рівнів цін
		///</summary>
		public class PrcLevel
		{
            public PrcLevel() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "PRCLEVEL";
			///<summary><c>ід. рівня цін</c></summary>
			public static readonly string PrcLevelID = "PRCLEVELID";
			///<summary><c>назва рівня цін</c></summary>
			public static readonly string PrcLevelName = "PRCLEVELNAME";
			///<summary><c>ключ рівня цін</c></summary>
			public static readonly string PrcLevelKey = "PRCLEVELKEY";
		}

		///<summary>
		/// Опис таблиці зв'язку зон реалізації з рівнями цін
		///</summary>
		public class SAreaPrc
		{
            public SAreaPrc() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAREAPRC";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>ід. рівня цін</c></summary>
			public static readonly string PrcLevelID = "PRCLEVELID";
		}

		///<summary>
		/// Опис таблиці дисконтних карток
		///</summary>
		public class DCard
		{
            public DCard() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "DCARD";
			///<summary><c>ід. картки</c></summary>
			public static readonly string DCardID = "DCARDID";
			///<summary><c>код картки</c></summary>
			public static readonly string DCardCode = "DCARDCODE";
			///<summary><c>назва картки</c></summary>
			public static readonly string DCardName = "DCARDNAME";
			///<summary><c>ід. клієнта</c></summary>
			public static readonly string ClntID = "CLNTID";
			///<summary><c>платіжна картка</c></summary>
			public static readonly string IsPayment = "ISPAYMENT";
			///<summary><c>PIN-код</c></summary>
			public static readonly string PINCode = "PINCODE";
			///<summary><c>картка заблокована</c></summary>
			public static readonly string Locked = "LOCKED";
		}

		///<summary>
		/// Опис таблиці зв'язку дисконтних карток з зонами реалізації
		///</summary>
		public class SAreaDCard
		{
            public SAreaDCard() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAREADCARD";
			///<summary><c>ід. картки</c></summary>
			public static readonly string DCardID = "DCARDID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
		}

		///<summary>
		/// Опис таблиці клієнтів
		///</summary>
		public class Clnt
		{
            public Clnt() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "CLNT";
			///<summary><c>ід. клієнта</c></summary>
			public static readonly string ClntID = "CLNTID";
			///<summary><c>ім'я клієнта</c></summary>
			public static readonly string ClntName = "CLNTNAME";
			///<summary><c>ід. групи клієнтів</c></summary>
			public static readonly string ClntGrpID = "CLNTGRPID";
			///<summary><c>клієнт заблокований</c></summary>
			public static readonly string IsLocked = "LOCKED";
			///<summary><c>дата народження</c></summary>
			public static readonly string ClntBirthday = "CLNTBIRTHDAY";
			///<summary><c>ід. компанії</c></summary>
			public static readonly string CompanyID = "COMPANYID";
			///<summary><c>основна адреса ел. пошти</c></summary>
			public static readonly string PrimaryEmail = "PRIMARYEMAIL";
			///<summary><c>основний телефон</c></summary>
			public static readonly string PrimaryPhone = "PRIMARYPHONE";
			///<summary><c>ід. групи властивостей</c></summary>
			public static readonly string PropertyGrpId = "PROPERTYGRPID";
		}

		///<summary>
		/// Опис таблиці сум клієнтів
		///</summary>
		public class ClntSum
		{
            public ClntSum() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "CLNTSUM";
			///<summary><c>ід. клієнта</c></summary>
			public static readonly string ClntID = "CLNTID";
			///<summary><c>ід. валюти</c></summary>
			public static readonly string CurrencyID = "CURRENCYID";
			///<summary><c>ід. програми лояльності</c></summary>
			public static readonly string LoyaltyClubID = "LOYALTYCLUBID";
			///<summary><c>сума накопичувального рахунку</c></summary>
			public static readonly string Sum = "CLNTSUM";
			///<summary><c>сума бонусного рахунку</c></summary>
			public static readonly string ClntBonus = "CLNTBONUS";
			///<summary><c>час оновлення</c></summary>
			public static readonly string UpdateTime = "UPDATETIME";
		}

		///<summary>
		/// Опис таблиці груп клієнтів
		///</summary>
		public class ClntGrp
		{
            public ClntGrp() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "CLNTGRP";
			///<summary><c>ід. групи клієнтів</c></summary>
			public static readonly string ClntGrpID = "CLNTGRPID";
			///<summary><c>тип групи</c></summary>
			public static readonly string ClntGrpType = "CLNTGRPTYPE";
			///<summary><c>назва групи</c></summary>
			public static readonly string ClntGrpName = "CLNTGRPNAME";
			///<summary><c>ручний вибір групи</c></summary>
			public static readonly string ClntGrpManual = "CLNTGRPMANUAL";
			///<summary><c>ід. знижки</c></summary>
			public static readonly string DiscID = "DISCID";
			///<summary><c>ід. бонусу</c></summary>
			public static readonly string BonusID = "BONUSID";
		}

		///<summary>
		/// Опис таблиці зв'язку груп клієнтів з зонами реалізації
		///</summary>
		public class SAreaClntGrp
		{
            public SAreaClntGrp() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAREACLNTGRP";
			///<summary><c>ід. групи клієнтів</c></summary>
			public static readonly string ClntGrpID = "CLNTGRPID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>ід. знижки</c></summary>
			public static readonly string DiscID = "DISCID";
			///<summary><c>ід. бонусу</c></summary>
			public static readonly string BonusID = "BONUSID";
		}

		///<summary>
		/// Опис таблиці знижок
		///</summary>
		public class Disc
		{
            public Disc() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "DISC";
			///<summary><c>ід. знижки</c></summary>
			public static readonly string DiscID = "DISCID";
			///<summary><c>назва знижки</c></summary>
			public static readonly string DiscName = "DISCNAME";
			///<summary><c>значення знижки</c></summary>
			public static readonly string DiscVal = "DISCVAL";
			///<summary><c>умова знижки</c></summary>
			public static readonly string DiscCond = "DISCCOND";
			///<summary><c>час дії знижки</c></summary>
			public static readonly string DiscTime = "DISCTIME";
			///<summary><c>дата дії знижки</c></summary>
			public static readonly string DiscDate = "DISCDATE";
			///<summary><c>ручне введення знижки</c></summary>
			public static readonly string DiscManualInp = "DISCMANUALINP";
		}

		///<summary>
		/// Опис таблиці пропозицій
		///</summary>
		public class Offer
		{
            public Offer() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "OFFER";
			///<summary><c>ід. пропозиції</c></summary>
			public static readonly string OfferID = "OFFERID";
		}

		///<summary>
		/// Опис таблиці зв'язку пропозицій з зонами реалізації
		///</summary>
		public class SAreaOffer
		{
            public SAreaOffer() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAREAOFFER";
			///<summary><c>ід. пропозиції</c></summary>
			public static readonly string OfferID = "OFFERID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
		}

		///<summary>
		/// Опис таблиці текстових блоків
		///</summary>
		public class TxtBin
		{
            public TxtBin() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "TXTBIN";
			///<summary><c>ід. текстового блоку</c></summary>
			public static readonly string TxtBinID = "TXTBINID";
			///<summary><c>ключ текстового блоку</c></summary>
			public static readonly string TxtBinKey = "TXTBINKEY";
			///<summary><c>текст</c></summary>
			public static readonly string TxtBinText = "TXTBINTEXT";
			///<summary><c>клас текстового блоку</c></summary>
			public static readonly string TxtBinCls = "TXTBINCLS";
		}

		///<summary>
		/// Опис таблиці зв'язку текстових блоків з зонами реалізації
		///</summary>
		public class SAreaTxtBin
		{
            public SAreaTxtBin() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAREATXTBIN";
			///<summary><c>ід. текстового блоку</c></summary>
			public static readonly string TxtBinID = "TXTBINID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
		}

		///<summary>
		/// Опис таблиці додаткових даних реалізацій
		///</summary>
		public class SalesExt
		{
            public SalesExt() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SALESEXT";
			///<summary><c>ід. зміни</c></summary>
			public static readonly string SessID = "SESSID";
			///<summary><c>ід. системи</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>номер реалізації</c></summary>
			public static readonly string SalesNum = "SALESNUM";
			///<summary><c>ключ додаткових даних</c></summary>
			public static readonly string SalesExtKey = "SALESEXTKEY";
			///<summary><c>значення додаткових даних</c></summary>
			public static readonly string SalesExtValue = "SALESEXTVALUE";
		}

		///<summary>
		/// Опис таблиці Z-звітів
		///</summary>
		public class ZRep
		{
            /// <summary>
            /// ZRepUnknownID and UnknownPrnSN are both "?". A stored "?" therefore cannot tell
            /// which of the two was unknown.
            /// </summary>
            public ZRep() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "ZREP";
			///<summary><c>ід. системи</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>ід. Z-звіту</c></summary>
			public static readonly string ZRepID = "ZREPID";
			///<summary><c>фіскальний номер</c></summary>
			public static readonly string ZRepFiscNum = "ZREPFISCNUM";
			///<summary><c>серійний номер фіскального принтера</c></summary>
			public static readonly string ZRepFPSn = "ZREPFPSN";
			///<summary><c>сума повернень</c></summary>
			public static readonly string ZRepRefS = "ZREPREFS";
			///<summary><c>сума реалізацій</c></summary>
			public static readonly string ZRepSales = "ZREPSALES";
			///<summary><c>час Z-звіту</c></summary>
			public static readonly string ZRepTime = "ZREPTIME";
			///<summary><c>ід. касира</c></summary>
			public static readonly string CashierID = "CASHIERID";
			///<summary><c>ід. робочої доби</c></summary>
			public static readonly string WorkDayID = "WORKDAYID";
			///<summary><c>невідомий ід. Z-звіту</c></summary>
			public static readonly string ZRepUnknownID = "?";
			///<summary><c>невідомий серійний номер принтера</c></summary>
			public static readonly string UnknownPrnSN = "?";
			///<summary><c>генератор ід. Z-звіту</c></summary>
			public static readonly string ZRepIDGen = "ZREPID_GEN";
		}

		///<summary>
		/// Опис таблиці реалізацій
		///</summary>
		public class Sales
		{
            /// <summary>
            /// Besides column names, this class holds stored code values. SalesTag uses 0 for
            /// goods, 1 for payment and 2 for prolog. SalesCanc and SalesRefund use 0 for no and 1
            /// for yes. The partial flag is inverted: PartialFalse is 1 and PartialTrue is 0.
            /// Compare against these members rather than treating the field as a boolean.
            /// </summary>
            public Sales() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SALES";
			///<summary><c>номер реалізації</c></summary>
			public static readonly string SalesNum = "SALESNUM";
			///<summary><c>ід. зміни</c></summary>
			public static readonly string SessID = "SESSID";
			///<summary><c>ід. системи</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>ід. рівня цін</c></summary>
			public static readonly string PrcLevelID = "PRCLEVELID";
			///<summary><c>ід. текстового блоку</c></summary>
			public static readonly string TxtBinID = "TXTBINID";
			///<summary><c>тег реалізації</c></summary>
			public static readonly string SalesTag = "SALESTAG";
			///<summary><c>час реалізації</c></summary>
			public static readonly string SalesTime = "SALESTIME";
			///<summary><c>фіскальний номер чеку</c></summary>
			public static readonly string FRecNum = "FRECNUM";
			///<summary><c>номер чеку у зміні</c></summary>
			public static readonly string SRecNum = "SRECNUM";
			///<summary><c>штрих-код</c></summary>
			public static readonly string SalesBarc = "SALESBARC";
			///<summary><c>знижка</c></summary>
			public static readonly string SalesDisc = "SALESDISC";
			///<summary><c>ціна</c></summary>
			public static readonly string SalesPrice = "SALESPRICE";
			///<summary><c>сума</c></summary>
			public static readonly string SalesSum = "SALESSUM";
			///<summary><c>бонусна сума</c></summary>
			public static readonly string BonusSum = "BONUSSUM";
			///<summary><c>кількість</c></summary>
			public static readonly string SalesCount = "SALESCOUNT";
			///<summary><c>код реалізації</c></summary>
			public static readonly string SalesCode = "SALESCODE";
			///<summary><c>тип реалізації</c></summary>
			public static readonly string SalesType = "SALESTYPE";
			///<summary><c>ознака скасування</c></summary>
			public static readonly string SalesCanc = "SALESCANC";
			///<summary><c>прапорці</c></summary>
			public static readonly string SalesFlags = "SALESFLAGS";
			///<summary><c>ознака повернення</c></summary>
			public static readonly string SalesRefund = "SALESREFUND";
			///<summary><c>назва упаковки</c></summary>
			public static readonly string PackName = "PACKNAME";
			///<summary><c>кількість в упаковці</c></summary>
			public static readonly string PackCount = "PACKCOUNT";
			///<summary><c>ід. касира</c></summary>
			public static readonly string CashierID = "CASHIERID";
			///<summary><c>числовий атрибут</c></summary>
			public static readonly string SalesAttrI = "SALESATTRI";
			///<summary><c>строковий атрибут</c></summary>
			public static readonly string SalesAttrS = "SALESATTRS";
			///<summary><c>к-ть додаткових даних</c></summary>
			public static readonly string SalesExtConut = "SALESEXTCOUNT";
			///<summary><c>ід. клієнта</c></summary>
			public static readonly string ClntId = "CLNTID";
			///<summary><c>бонус</c></summary>
			public static readonly string SalesBonus = "SALESBONUS";
			///<summary><c>тип системи</c></summary>
			public static readonly string SystemType = "SYSTEMTYPE";
			///<summary><c>тег - товар</c></summary>
			public static readonly int SalesTagIdGood = 0;
			///<summary><c>тег - оплата</c></summary>
			public static readonly int SalesTagIdPayment = 1;
			///<summary><c>тег - пролог</c></summary>
			public static readonly int SalesTagIdProlog = 2;
			///<summary><c>не скасовано</c></summary>
			public static readonly int SalesCancFalse = 0;
			///<summary><c>скасовано</c></summary>
			public static readonly int SalesCancTrue = 1;
			///<summary><c>не повернення</c></summary>
			public static readonly int SalesRefundFalse = 0;
			///<summary><c>повернення</c></summary>
			public static readonly int SalesRefundTrue = 1;
			///<summary><c>не часткова</c></summary>
			public static readonly int PartialFalse = 1;
			///<summary><c>часткова</c></summary>
			public static readonly int PartialTrue = 0;
			///<summary><c>оплачено готівкою</c></summary>
			public static readonly int PaidByCash = 0;
			///<summary><c>одиниця - штука</c></summary>
			public static readonly string UnitItem = "шт";
			///<summary><c>одиниця - вага</c></summary>
			public static readonly string UnitWeight = "кг";
			///<summary><c>валюта</c></summary>
			public static readonly string CurrencyUA = "грн";
			///<summary><c>невідомий фіскальний номер</c></summary>
			public static readonly string FNumUnknownID = "?";
			///<summary><c>генератор номера реалізації</c></summary>
			public static readonly string SalesNumGen = "SALESNUM_GEN";
		}

		///<summary>
		/// Опис таблиці відкриття змін
		///</summary>
		public class Sess
		{
            /// <summary>
            /// The start and end tables share SESSID and SYSTEMID. SessStartTime maps to SESSSTART,
            /// and SessEnd.SessEndTime maps to SESSEND, which is also that table's name.
            /// </summary>
            public Sess() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SESS";
			///<summary><c>час початку зміни</c></summary>
			public static readonly string SessStartTime = "SESSSTART";
			///<summary><c>ід. зміни</c></summary>
			public static readonly string SessID = "SESSID";
			///<summary><c>ід. системи</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>внесена готівка</c></summary>
			public static readonly string SessCashIn = "SESSCASHIN";
			///<summary><c>початкова готівка</c></summary>
			public static readonly string SessCashInIT = "SESSCASHINIT";
			///<summary><c>ід. касира</c></summary>
			public static readonly string CashierID = "CASHIERID";
			///<summary><c>ід. робочої доби</c></summary>
			public static readonly string WorkDayID = "WORKDAYID";
			///<summary><c>генератор ід. зміни</c></summary>
			public static readonly string SessIDGen = "SESSID_GEN";
		}

		///<summary>
		/// Опис таблиці закриття змін
		///</summary>
		public class SessEnd
		{
            public SessEnd() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SESSEND";
			///<summary><c>час закриття зміни</c></summary>
			public static readonly string SessEndTime = "SESSEND";
			///<summary><c>ід. зміни</c></summary>
			public static readonly string SessID = "SESSID";
			///<summary><c>ід. системи</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>ід. касира</c></summary>
			public static readonly string CashierID = "CASHIERID";
			///<summary><c>кінцева готівка</c></summary>
			public static readonly string SessCashFinal = "SESSCASHFINAL";
			///<summary><c>вилучена готівка</c></summary>
			public static readonly string SessCashOut = "SESSCASHOUT";
			///<summary><c>Z-звіт зміни</c></summary>
			public static readonly string SessZRep = "SESSZREP";
		}

		///<summary>
		/// Опис таблиці внесень/вилучень готівки
		///</summary>
		public class CashIO
		{
            /// <summary>
            /// CashOutKey is 0 and CashInKey is 1. They are the values stored in CASHIOINP.
            /// </summary>
            public CashIO() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "CASHIO";
			///<summary><c>ід. зміни</c></summary>
			public static readonly string SessID = "SESSID";
			///<summary><c>ід. системи</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>ід. текстового блоку</c></summary>
			public static readonly string TxtBinID = "TXTBINID";
			///<summary><c>ід. операції</c></summary>
			public static readonly string CashIoID = "CASHIOID";
			///<summary><c>ознака закриття</c></summary>
			public static readonly string CashIoFinal = "CASHIOFINAL";
			///<summary><c>ід. касира</c></summary>
			public static readonly string CashierID = "CASHIERID";
			///<summary><c>ознака внесення</c></summary>
			public static readonly string CashIoNP = "CASHIOINP";
			///<summary><c>сума</c></summary>
			public static readonly string CashIoSum = "CASHIOSUM";
			///<summary><c>час операції</c></summary>
			public static readonly string CashIoTime = "CASHIOTIME";
			///<summary><c>вилучення</c></summary>
			public static readonly int CashOutKey = 0;
			///<summary><c>внесення</c></summary>
			public static readonly int CashInKey = 1;
			///<summary><c>ід. текстового блоку внесення за замовчуванням</c></summary>
			public static readonly int UserCashInTxtBinIdDef = 1;
			///<summary><c>генератор ід. операції</c></summary>
			public static readonly string CashIOIDGen = "CASHIOID_GEN";
		}

		///<summary>
		/// Опис таблиці інформації про БД
		///</summary>
		public class MPDbInfo
		{
            public MPDbInfo() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "MPDBINFO";
			///<summary><c>ключ</c></summary>
			public static readonly string InfoKey = "INFOKEY";
			///<summary><c>значення</c></summary>
			public static readonly string InfoVal = "INFOVAL";
			///<summary><c>ключ програми</c></summary>
			public static readonly string Appl = "APPLICATION";
			///<summary><c>ключ версії</c></summary>
			public static readonly string Ver = "VERSION";
		}

		///<summary>
		/// Опис таблиці податків товарів
		///</summary>
		public class ArtTax
		{
            public ArtTax() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "ARTTAX";
			///<summary><c>ід. товару</c></summary>
			public static readonly string ArtID = "ARTID";
			///<summary><c>ід. податку</c></summary>
			public static readonly string TaxID = "TAXID";
		}

		///<summary>
		/// Опис таблиці зв'язку касирів з зонами реалізації
		///</summary>
		public class SAreaCashier
		{
            public SAreaCashier() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAREACASHIER";
			///<summary><c>ід. касира</c></summary>
			public static readonly string CashierID = "CASHIERID";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
		}

		///<summary>
		/// Опис таблиці реквізитів каси
		///</summary>
		public class CashReq
		{
            public CashReq() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "CASHREQ";
			///<summary><c>ключ</c></summary>
			public static readonly string ReqKey = "REQKEY";
			///<summary><c>значення</c></summary>
			public static readonly string ReqValue = "REQVALUE";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SareaId = "SAREAID";
			///<summary><c>ід. системи</c></summary>
			public static readonly string SystemId = "SYSTEMID";
			///<summary><c>ключ останнього номера чеку</c></summary>
			public static readonly string LastSRecNumKey = "LASTSRECNUM";
			///<summary><c>ключ останнього номера реалізації</c></summary>
			public static readonly string LastSalesNumKey = "LASTSALESNUM";
		}

		///<summary>
		/// Опис таблиці профілів каси
		///</summary>
		public class CashProfile
		{
            /// <summary>
            /// AdminPswKey, RecFooterKey and the other ...Key members are CASHPROFILEKEY values,
            /// not columns. SyncTimeIndexIndex is a position index, 3.
            /// </summary>
            public CashProfile() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "CASHPROFILE";
			///<summary><c>ключ</c></summary>
			public static readonly string Key = "CASHPROFILEKEY";
			///<summary><c>значення</c></summary>
			public static readonly string Value = "CASHPROFILEVAL";
			///<summary><c>ключ пароля адміністратора</c></summary>
			public static readonly string AdminPswKey = "ADMINPASS";
			///<summary><c>ключ нижнього колонтитулу чеку</c></summary>
			public static readonly string RecFooterKey = "RECFOOTER";
			///<summary><c>ключ верхнього колонтитулу чеку</c></summary>
			public static readonly string RecHeaderKey = "RECHEADER";
			///<summary><c>ключ різниці часу з фіскальним принтером</c></summary>
			public static readonly string FiscTimeDiffKey = "FISCTIMEDIFF";
			///<summary><c>ключ параметрів</c></summary>
			public static readonly string ParamsKey = "PARAMS";
			///<summary><c>ід. профілю</c></summary>
			public static readonly string CashProfileId = "CASHPROFILEID";
			///<summary><c>назва профілю</c></summary>
			public static readonly string CashProfileName = "CASHPROFILENAME";
			///<summary><c>ід. профілю системних подій</c></summary>
			public static readonly string SysLogProfileId = "SYSLOGPROFILEID";
			///<summary><c>індекс часу синхронізації</c></summary>
			public static readonly short SyncTimeIndexIndex = 3;
		}

		///<summary>
		/// Опис таблиці прав касирів
		///</summary>
		public class CashUP
		{
            /// <summary>
            /// These short values are positions inside the CASHUPPVG rights value: 0 refund, 1 open
            /// drawer, 3 extended functions, 4 cash out. Index 2 has no name here. Shifting a
            /// number reassigns a right for every stored rights set.
            /// </summary>
            public CashUP() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "CASHUP";
			///<summary><c>ід. набору прав</c></summary>
			public static readonly string CashUpID = "CASHUPID";
			///<summary><c>права</c></summary>
			public static readonly string CashUpPvg = "CASHUPPVG";
			///<summary><c>назва набору прав</c></summary>
			public static readonly string CashUpName = "CASHUPNAME";
			///<summary><c>індекс права на повернення</c></summary>
			public static readonly short CanRefundIndex = 0;
			///<summary><c>індекс права відкривати грошову скриньку</c></summary>
			public static readonly short CanOpenCashDrawIndex = 1;
			///<summary><c>індекс права на додаткові функції</c></summary>
			public static readonly short HasExtFuncAccessIndex = 3;
			///<summary><c>індекс права на вилучення готівки</c></summary>
			public static readonly short CanCashOutIndex = 4;
		}

		///<summary>
		/// Опис таблиці товарів повернення
		///</summary>
		public class RefArt
		{
            public RefArt() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "REFART";
			/// <summary>
			/// Columns of the REFART table. The names ending in D are separate columns from their
			/// un-suffixed twins.
			/// </summary>
			public static readonly string RefArtNum = "REFARTNUM";
			public static readonly string RefArtDisc = "REFARTDISC";
			public static readonly string RefArtPrice = "REFARTPRICE";
			public static readonly string RefArtSName = "REFARTSNAME";
			public static readonly string RefArtCode = "REFARTCODE";
			public static readonly string RefArtType = "REFARTTYPE";
			public static readonly string RefArtOrgCount = "REFARTORGCOUNT";
			public static readonly string RefArtRefCount = "REFARTREFCOUNT";
			public static readonly string PackName = "PACKNAME";
			public static readonly string PackCount = "PACKCOUNT";
			public static readonly string PackID = "PACKID";
			public static readonly string RefArtBarc = "REFARTBARC";
			public static readonly string RefArtRefPrice = "REFARTREFPRICE";
			public static readonly string RefArtFlags = "REFARTFLAGS";
			public static readonly string DiscID = "DISCID";
			public static readonly string DiscName = "DISCNAME";
			public static readonly string DiscVal = "DISCVAL";
			public static readonly string DiscCond = "DISCCOND";
			public static readonly string RefArtRefCost = "REFARTREFCOST";
			public static readonly string RefArtRefCostD = "REFARTREFCOSTD";
			public static readonly string RefArtRefPriceD = "REFARTREFPRICED";
			public static readonly string RefArtRefCountD = "REFARTREFCOUNTD";
			public static readonly string RefArtOrgCountD = "REFARTORGCOUNTD";
		}

		///<summary>
		/// Опис таблиці чеків повернення
		///</summary>
		public class RefRec
		{
            public RefRec() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "REFREC";
			/// <summary>
			/// Columns of the REFREC table.
			/// </summary>
			public static readonly string RefRecStatus = "REFRECSTATUS";
			public static readonly string RefRecPay = "REFRECPAY";
			public static readonly string RefSRecNum = "REFSRECNUM";
			public static readonly string TxtBinID = "TXTBINID";
			public static readonly string SRecNum = "SRECNUM";
			public static readonly string DiscID = "DISCID";
			public static readonly string DiscName = "DISCNAME";
			public static readonly string DiscVal = "DISCVAL";
			public static readonly string DiscCond = "DISCCOND";
			public static readonly string DiscBarc = "DISCBARC";
			public static readonly string SAreaID = "SAREAID";
			public static readonly string RefFRecNum = "REFFRECNUM";
			public static readonly string Warehouse = "WAREHOUSE";
		}

		///<summary>
		/// Опис таблиці товарів
		///</summary>
		public class ART
		{
            public ART() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "ART";
			///<summary><c>ід. товару</c></summary>
			public static readonly string ArtID = "ARTID";
			///<summary><c>ід. групи</c></summary>
			public static readonly string GrpID = "GRPID";
			///<summary><c>ід. пропозиції</c></summary>
			public static readonly string OfferID = "OFFERID";
			///<summary><c>ід. податкової групи</c></summary>
			public static readonly string TaxGrpID = "TAXGRPID";
			///<summary><c>код товару</c></summary>
			public static readonly string ArtCode = "ARTCODE";
			///<summary><c>назва товару</c></summary>
			public static readonly string ArtName = "ARTNAME";
			///<summary><c>коротка назва товару</c></summary>
			public static readonly string ArtSName = "ARTSNAME";
		}

		///<summary>
		/// Опис таблиці товарів відділів
		///</summary>
		public class ArtSDept
		{
            public ArtSDept() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "ARTSDEPT";
			///<summary><c>ід. товару</c></summary>
			public static readonly string ArtID = "ARTID";
			///<summary><c>ід. відділу</c></summary>
			public static readonly string SDeptID = "SDEPTID";
			///<summary><c>номер товару у відділі</c></summary>
			public static readonly string ArtNum = "ARTNUM";
			///<summary><c>ід. клавіші</c></summary>
			public static readonly string KeyID = "KEYID";
			///<summary><c>термін придатності</c></summary>
			public static readonly string PackShelfLife = "PACKSHELFLIFE";
		}

		///<summary>
		/// Опис таблиці одиниць виміру
		///</summary>
		public class Unit
		{
            public Unit() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "UNIT";
			///<summary><c>ід. одиниці виміру</c></summary>
			public static readonly string UnitID = "UNITID";
			///<summary><c>назва</c></summary>
			public static readonly string UnitName = "UNITNAME";
			///<summary><c>повна назва</c></summary>
			public static readonly string UnitFullName = "UNITFULLNAME";
		}

		///<summary>
		/// Опис таблиці упаковок
		///</summary>
		public class Pack
		{
            public Pack() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "PACK";
			///<summary><c>ід. упаковки</c></summary>
			public static readonly string PackID = "PACKID";
			///<summary><c>ід. товару</c></summary>
			public static readonly string ArtID = "ARTID";
			///<summary><c>ід. штрих-коду</c></summary>
			public static readonly string BarcID = "BARCID";
			///<summary><c>ід. тари</c></summary>
			public static readonly string TareID = "TAREID";
			///<summary><c>ід. одиниці виміру</c></summary>
			public static readonly string UnitID = "UNITID";
			///<summary><c>ід. групи властивостей</c></summary>
			public static readonly string PropertyGrpID = "PROPERTYGRPID";
			///<summary><c>назва упаковки</c></summary>
			public static readonly string PackName = "PACKNAME";
			///<summary><c>кількість в упаковці</c></summary>
			public static readonly string PackQuant = "PACKQUANT";
			///<summary><c>маска кількості</c></summary>
			public static readonly string QuantMask = "QUANTMASK";
			///<summary><c>тип даних кількості</c></summary>
			public static readonly string PackDType = "PACKDTYPE";
			///<summary><c>упаковка за замовчуванням</c></summary>
			public static readonly string IsDefault = "ISDEFAULT";
			///<summary><c>термін придатності</c></summary>
			public static readonly string PackShelfLife = "PACKSHELFLIFE";
		}

		///<summary>
		/// Опис таблиці штрих-кодів
		///</summary>
		public class Barc
		{
            public Barc() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "BARC";
			///<summary><c>ід. штрих-коду</c></summary>
			public static readonly string BarcID = "BARCID";
			///<summary><c>назва</c></summary>
			public static readonly string BarcName = "BARCNAME";
			///<summary><c>маска</c></summary>
			public static readonly string BarcMask = "BARCMASK";
			///<summary><c>довжина префіксу</c></summary>
			public static readonly string PrefixLen = "PREFIXLEN";
		}

		///<summary>
		/// Опис таблиці додаткових штрих-кодів
		///</summary>
		public class Exbarc
		{
            public Exbarc() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "EXBARC";
			///<summary><c>ід. додаткового штрих-коду</c></summary>
			public static readonly string ExBarcID = "EXBARCID";
			///<summary><c>ід. упаковки</c></summary>
			public static readonly string PackID = "PACKID";
			///<summary><c>тип</c></summary>
			public static readonly string ExBarcType = "EXBARCTYPE";
			///<summary><c>тіло штрих-коду</c></summary>
			public static readonly string ExBarcBody = "EXBARCBODY";
		}

		///<summary>
		/// Опис таблиці податків
		///</summary>
		public class TAX
		{
            public TAX() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "TAX";
			///<summary><c>ід. податку</c></summary>
			public static readonly string TaxID = "TAXID";
			///<summary><c>ід. податкової групи</c></summary>
			public static readonly string TaxGrpID = "TAXGRPID";
			///<summary><c>назва податку</c></summary>
			public static readonly string TaxName = "TAXNAME";
			///<summary><c>ставка податку</c></summary>
			public static readonly string TaxRate = "TAXRATE";
		}

		///<summary>
		/// Опис таблиці податкових груп
		///</summary>
		public class TaxGrp
		{
            public TaxGrp() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "TAXGRP";
			///<summary><c>ід. податкової групи</c></summary>
			public static readonly string TaxGrpID = "TAXGRPID";
			///<summary><c>назва</c></summary>
			public static readonly string TaxGrpName = "TAXGRPNAME";
			///<summary><c>ставка</c></summary>
			public static readonly string TaxGrpRate = "TAXGRPRATE";
			///<summary><c>тип</c></summary>
			public static readonly string TaxGrpType = "TAXGRPTYPE";
		}

		///<summary>
		/// Опис таблиці фірм
		///</summary>
		public class Firm
		{
            public Firm() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "FIRM";
			///<summary><c>ід. фірми</c></summary>
			public static readonly string FirmID = "FIRMID";
			///<summary><c>назва фірми</c></summary>
			public static readonly string FirmName = "FIRMNAME";
			///<summary><c>адреса фірми</c></summary>
			public static readonly string FirmAddr = "FIRMADDR";
			///<summary><c>запитувати PIN-код</c></summary>
			public static readonly string AskPINCode = "ASKPINCODE";
			///<summary><c>ід. програми лояльності</c></summary>
			public static readonly string LoyaltyClubID = "LOYALTYCLUBID";
			///<summary><c>ід. валюти</c></summary>
			public static readonly string CurrencyID = "CURRENCYID";
		}

		///<summary>
		/// Опис таблиці груп товарів
		///</summary>
		public class Grp
		{
            public Grp() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "GRP";
			///<summary><c>ід. групи</c></summary>
			public static readonly string GrpID = "GRPID";
			///<summary><c>назва групи</c></summary>
			public static readonly string GrpName = "GRPNAME";
			///<summary><c>ід. пропозиції</c></summary>
			public static readonly string OfferID = "OFFERID";
			///<summary><c>ід. батьківської групи</c></summary>
			public static readonly string ParentGrpID = "PARENTGRPID";
			///<summary><c>зображення групи</c></summary>
			public static readonly string GrpPicture = "GRPPICTURE";
		}

		///<summary>
		/// Опис таблиці груп компаній
		///</summary>
		public class CompanyGrp
		{
            public CompanyGrp() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "COMPANYGRP";
			///<summary><c>ід. групи компаній</c></summary>
			public static readonly string CompanyGrpID = "COMPANYGRPID";
			///<summary><c>назва групи</c></summary>
			public static readonly string CompanyGrpName = "COMPANYGRPNAME";
			///<summary><c>ід. батьківської групи</c></summary>
			public static readonly string ParentCompanyGrpID = "PARENTCOMPANYGRPID";
		}

		///<summary>
		/// Опис таблиці компаній
		///</summary>
		public class Company
		{
            public Company() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "COMPANY";
			///<summary><c>ід. компанії</c></summary>
			public static readonly string CompanyID = "COMPANYID";
			///<summary><c>ід. групи компаній</c></summary>
			public static readonly string CompanyGrpID = "COMPANYGRPID";
			///<summary><c>назва компанії</c></summary>
			public static readonly string CompanyName = "COMPANYNAME";
			///<summary><c>коротка назва компанії</c></summary>
			public static readonly string CompanySName = "COMPANYSNAME";
			///<summary><c>номер свідоцтва</c></summary>
			public static readonly string CertificateNum = "CERTIFICATENUM";
			///<summary><c>поштова адреса</c></summary>
			public static readonly string MailAddr = "MAILADDR";
			///<summary><c>юридична адреса</c></summary>
			public static readonly string JuridicalAddr = "JURIDICALADDR";
			///<summary><c>телефони</c></summary>
			public static readonly string Phones = "PHONES";
			///<summary><c>реєстраційний номер</c></summary>
			public static readonly string RegistryNum = "REGISTRYNUM";
			///<summary><c>податковий номер</c></summary>
			public static readonly string TaxIdentNum = "TAXIDENTNUM";
			///<summary><c>платник ПДВ</c></summary>
			public static readonly string PayVAT = "PAYVAT";
			///<summary><c>ід. рівня закупівельних цін</c></summary>
			public static readonly string PurchPrcLevelID = "PURCHPRCLEVELID";
		}

		///<summary>
		/// Опис таблиці зон реалізації
		///</summary>
		public class SArea
		{
            public SArea() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAREA";
			///<summary><c>ід. зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>ід. рівня цін</c></summary>
			public static readonly string PrcLevelID = "PRCLEVELID";
			///<summary><c>назва зони реалізації</c></summary>
			public static readonly string SAreaName = "SAREANAME";
			///<summary><c>адреса зони реалізації</c></summary>
			public static readonly string SAreaAddr = "SAREAADDR";
			///<summary><c>ід. фірми</c></summary>
			public static readonly string FirmID = "FIRMID";
			///<summary><c>ід. складу</c></summary>
			public static readonly string WarehouseID = "WAREHOUSEID";
			///<summary><c>ід. профілю каси</c></summary>
			public static readonly string CashProfileID = "CASHPROFILEID";
			///<summary><c>запитувати PIN-код</c></summary>
			public static readonly string AskPINCode = "ASKPINCODE";
			///<summary><c>ід. валюти</c></summary>
			public static readonly string CurrencyID = "CURRENCYID";
		}

		///<summary>
		/// Опис таблиці клієнтів синхронізації за розкладом
		///</summary>
		public class ScheduledClients
		{
            public ScheduledClients() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SCHEDULEDCLIENTS";
			///<summary><c>ім'я запису</c></summary>
			public static readonly string EntryName = "ENTRYNAME";
			///<summary><c>тип каналу</c></summary>
			public static readonly string ChannelType = "CHANNELTYPE";
			///<summary><c>параметри з'єднання</c></summary>
			public static readonly string ConnParam = "CONNPARAM";
			///<summary><c>пріоритет</c></summary>
			public static readonly string Priority = "PRIORITY";
			///<summary><c>активність</c></summary>
			public static readonly string IsActive = "ISACTIVE";
		}

		///<summary>
		/// Опис таблиці профілів синхронізації
		///</summary>
		public class SyncProfile
		{
            public SyncProfile() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SYNCPROFILE";
			///<summary><c>ід. профілю</c></summary>
			public static readonly string ProfileID = "PROFILEID";
			///<summary><c>назва профілю</c></summary>
			public static readonly string ProfileName = "PROFILENAME";
		}

		///<summary>
		/// Опис таблиці профілів обробки
		///</summary>
		public class PumpProfile
		{
            public PumpProfile() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "PUMPPROFILE";
			///<summary><c>ід. профілю</c></summary>
			public static readonly string ProfileID = "PROFILEID";
			///<summary><c>назва профілю</c></summary>
			public static readonly string ProfileName = "PROFILENAME";
		}

		///<summary>
		/// Опис таблиці профілю дій зонального менеджера
		///</summary>
		public class SAMgrActionProf
		{
            public SAMgrActionProf() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAMGRACTIONPROF";
			///<summary><c>ключ</c></summary>
			public static readonly string Key = "KEY";
			///<summary><c>значення</c></summary>
			public static readonly string Value = "VALUE";
			///<summary><c>ключ назви профілю</c></summary>
			public static readonly string ProfNameKey = "PROFNAME";
			///<summary><c>ключ опису профілю</c></summary>
			public static readonly string ProfDescrKey = "PROFDESCR";
		}

		///<summary>
		/// Опис таблиці дій зонального менеджера
		///</summary>
		public class SAMgrAction
		{
            public SAMgrAction() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAMGRACTION";
			///<summary><c>ід. дії</c></summary>
			public static readonly string ActionID = "ACTIONID";
			///<summary><c>назва дії</c></summary>
			public static readonly string ActionName = "ACTIONNAME";
			///<summary><c>активність</c></summary>
			public static readonly string IsActive = "ISACTIVE";
		}

		///<summary>
		/// Опис таблиці полів дій зонального менеджера
		///</summary>
		public class SAMgrActionFields
		{
            public SAMgrActionFields() { }

			///<summary><c>ім'я таблиці</c></summary>
			public static readonly string TableName = "SAMGRACTIONFIELDS";
			///<summary><c>ід. дії</c></summary>
			public static readonly string ActionID = "ACTIONID";
			///<summary><c>ім'я директорії</c></summary>
			public static readonly string DirName = "DIRNAME";
			///<summary><c>ім'я поля</c></summary>
			public static readonly string FieldName = "FIELDNAME";
		}

		///<summary>
		/// Опис таблиці Активность клиентов - список
		///</summary>
		public class ClientActivity
		{
            public ClientActivity() { }

			///<summary><c>ім`я таблиці жирналу реєстрації</c></summary>
			public static readonly string TableName = "CLIENTACTIVITY";
			///<summary><c>поле ідентифікатора системи</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>поле зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>код події</c></summary>
			public static readonly string EventCode = "EVENTCODE";
			///<summary><c>час події (UTС-time)</c></summary>
			public static readonly string EventTime = "EVENTTIME";
		}

		///<summary>
		/// Опис таблиці Активность клиентов - синхронизация
		///</summary>
		public class ClntSyncActivity
		{
            public ClntSyncActivity() { }

			///<summary><c>ім`я таблиці жирналу реєстрації</c></summary>
			public static readonly string TableName = "CLNTSYNCACTIVITY";
			///<summary><c>поле ідентифікатора системи</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>поле зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>код події</c></summary>
			public static readonly string EventCode = "EVENTCODE";
			///<summary><c>поле ім’я директорії</c></summary>
			public static readonly string DirName = "DIRNAME";
			///<summary><c>поле напряму передачі даних</c></summary>
			public static readonly string Direction = "DIRECTION";
			///<summary><c>час події (UTС-time)</c></summary>
			public static readonly string EventTime = "EVENTTIME";
		}

		///<summary>
		/// Опис таблиці Активность клиентов - список
		///</summary>
		public class ClntListActivity
		{
            public ClntListActivity() { }

			///<summary><c>ім`я таблиці жирналу реєстрації</c></summary>
			public static readonly string TableName = "CLNTLISTACTIVITY";
			///<summary><c>поле ідентифікатора системи</c></summary>
			public static readonly string SystemID = "SYSTEMID";
			///<summary><c>поле зони реалізації</c></summary>
			public static readonly string SAreaID = "SAREAID";
			///<summary><c>поле типу системи</c></summary>
			public static readonly string SystemType = "SYSTEMTYPE";
			///<summary><c>поле імені системи</c></summary>
			public static readonly string SystemName = "SYSTEMNAME";
		}

		// Опис таблиці ваг
		/// <summary>
		/// Scale's description
		/// </summary>
		public class Scale
		{
            /// <summary>
            /// ScaleID starts from 0, so 0 is a valid scale and not a "none" marker.
            /// </summary>
            public Scale() { }

			/// <summary>
			/// Scales table name
			/// </summary>
			public static readonly string TableName = "SCALE";
			/// <summary>
			/// Scales ID (from 0)
			/// </summary>
			public static readonly string ScaleID = "SCALEID";
			/// <summary>
			/// CashDesk department ID
			/// </summary>
			public static readonly string SDeptID = "SDEPTID";
			/// <summary>
			/// Scales name
			/// </summary>
			public static readonly string ScaleName = "SCALENAME";
			/// <summary>
			/// Scales model
			/// </summary>
			public static readonly string ScaleModel = "SCALEMODEL";
			/// <summary>
			/// Scales connection port type (0-SerialPort, 1-TCP/IP)
			/// </summary>
			public static readonly string PortType = "PORTTYPE";
			/// <summary>
			/// Scales connection port number (only for SerialPort)
			/// </summary>
			public static readonly string PortNumber = "PORTNUMBER";
			/// <summary>
			/// Scales connection port address (only for TCP/IP)
			/// </summary>
			public static readonly string PortAddress = "PORTADDRESS";
			/// <summary>
			/// Scales status (0-StopWork, 1-WorkOk, 2-Error, 3-NoConnection)
			/// </summary>
			public static readonly string ScaleStatus = "SCALESTATUS";
			/// <summary>
			/// Error ID
			/// </summary>
			public static readonly string ErrorNum = "ERRORNUM";
			/// <summary>
			/// Scales error type
			/// </summary>
			public static readonly string ScaleError = "SCALEERROR";
			/// <summary>
			/// Info about error
			/// </summary>
			public static readonly string ScaleInfo = "SCALEINFO";
			/// <summary>
			/// Scales active state (0-Inactive, 1-Active)
			/// </summary>
			public static readonly string IsActive = "ISACTIVE";
			/// <summary>
			/// Time of last synchronization
			/// </summary>
			public static readonly string LastSyncTime = "LASTSYNCTIME";
			/// <summary>
			/// Display name
			/// </summary>
			public static readonly string ScaleFriendlyName = "SCALEFRIENDLYNAME";
		}

		// Опис таблиці статусів ваг
		/// <summary>
		/// Scale's activity description
		/// </summary>
		public class ScaleActivity
		{
            public ScaleActivity() { }

			/// <summary>
			/// Scales activity table name
			/// </summary>
			public static readonly string TableName = "SCALEACTIVITY";
			/// <summary>
			/// CashDesk system ID
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";
			/// <summary>
			/// CashDesk zone ID
			/// </summary>
			public static readonly string SareaID = "SAREAID";
			/// <summary>
			/// Scales ID
			/// </summary>
			public static readonly string ScaleID = "SCALEID";
			/// <summary>
			/// Scales name
			/// </summary>
			public static readonly string ScaleName = "SCALENAME";
			/// <summary>
			/// Error ID
			/// </summary>
			public static readonly string ErrorNum = "ERRORNUM";
			/// <summary>
			/// Error message from scales
			/// </summary>
			public static readonly string ErrorMsg = "ERRORMSG";
			/// <summary>
			/// Scales active state (0-Inactive, 1-Active)
			/// </summary>
			public static readonly string IsActive = "ISACTIVE";
			/// <summary>
			/// Last synchronization time
			/// </summary>
			public static readonly string LastSyncTime = "LASTSYNCTIME";
			/// <summary>
			/// Last pingtime
			/// </summary>
			public static readonly string LastPingTime = "LASTPINGTIME";
			/// <summary>
			/// User friendly name
			/// </summary>
			public static readonly string ScaleFriendlyName = "SCALEFRIENDLYNAME";
		}

		// CashDesk department's description
		/// <summary>
		/// CashDesk department's description
		/// </summary>
		public class SDept
		{
            public SDept() { }

			/// <summary>
			/// CashDesk department's table name
			/// </summary>
			public static readonly string TableName = "SDEPT";
			/// <summary>
			/// CashDesk department's ID
			/// </summary>
			public static readonly string SDeptID = "SDEPTID";
			/// <summary>
			/// CashDesk zone ID
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// CashDesk department's name
			/// </summary>
			public static readonly string SDeptName = "SDEPTNAME";
		}

		// Опис таблиці параметрів директорій синхронізації
		/// <summary>
		/// Scale's sync directories
		/// </summary>
		public class ScaleDirs
		{
            public ScaleDirs() { }

			/// <summary>
			/// Scales sync directories table name
			/// </summary>
			public static readonly string TableName = "SCALEDIRS";
			/// <summary>
			/// Directory name
			/// </summary>
			public static readonly string DirName = "DIRNAME";
			/// <summary>
			/// directories update number
			/// </summary>
			public static readonly string DirUpdateNum = "DIRUPDATENUM";
		}

		// CashDesk zone's description
		/// <summary>
		/// CashDesk zone's description
		/// </summary>
		public class ScaleSArea
		{
            public ScaleSArea() { }

			/// <summary>
			/// CashDesk zone's table name
			/// </summary>
			public static readonly string TableName = "SCALESAREA";
			/// <summary>
			/// CashDesk zone's ID
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// Level of prices ID
			/// </summary>
			public static readonly string PrcLevelID = "PRCLEVELID";
			/// <summary>
			/// Level of price's name
			/// </summary>
			public static readonly string SAreaName = "SAREANAME";
		}

		/// <summary>
		/// CashDesk department's description
		/// </summary>
		public class ScaleSDept
		{
            /// <summary>
            /// UpdateSNum and UpdateKeys track which update a department has reached. ReloadData
            /// tells the cash desk to reload the department.
            /// </summary>
            public ScaleSDept() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "SCALESDEPT";
			/// <summary>
			/// CashDesk department's ID
			/// </summary>
			public static readonly string SDeptID = "SDEPTID";
			/// <summary>
			/// CashDesk zone ID
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// CashDesk department's name
			/// </summary>
			public static readonly string SDeptName = "SDEPTNAME";
			/// <summary>
			/// Flag determine if articles count forced on the scales or on normal mode
			/// </summary>
			public static readonly string ArtForceNum = "ARTFORCENUM";
			/// <summary>
			/// Flag determine that CashDesk should reload this CashDesk department
			/// </summary>
			public static readonly string ReloadData = "RELOADDATA";
			/// <summary>
			/// Number of current update
			/// </summary>
			public static readonly string UpdateSNum = "UPDATESNUM";
			/// <summary>
			/// Set of friendly keys on the scales: for all products, only for changed
			/// </summary>
			public static readonly string KeysSetType = "KEYSSETTYPE";
			/// <summary>
			/// List of articles update key ID's
			/// </summary>
			public static readonly string UpdateKeys = "UPDATEKEYS";
		}

		// Опис таблиці товарів
		/// <summary>
		/// Articles description table
		/// </summary>
		public class ScaleArt
		{
            public ScaleArt() { }

			/// <summary>
			/// Article table name
			/// </summary>
			public static readonly string TableName = "SCALEART";
			/// <summary>
			/// Article's unique code
			/// </summary>
			public static readonly string ArtCode = "ARTCODE";
			/// <summary>
			/// Article ID
			/// </summary>
			public static readonly string ArtID = "ARTID";
			/// <summary>
			/// Packing ID are correspondig to article
			/// </summary>
			public static readonly string PackID = "PACKID";
			/// <summary>
			/// Property group ID
			/// </summary>
			public static readonly string PropertyGrpID = "PROPERTYGRPID";
			/// <summary>
			/// ID of tare, corresponding to the article
			/// </summary>
			public static readonly string TareID = "TAREID";
			/// <summary>
			/// Article's length name
			/// </summary>
			public static readonly string ArtName = "ARTNAME";
			/// <summary>
			/// Article's short name
			/// </summary>
			public static readonly string ArtSName = "ARTSNAME";
			/// <summary>
			/// Data type of article that is selling on weight in accordance containing in the pack
			///     (0 - Quantity, 1 - Weight, ... look at PackNum.PackDType property)
			/// </summary>
			public static readonly string PackDType = "PACKDTYPE";
			///<summary><c>Shelf life</c></summary>
			public static readonly string PackShelfLife = "PACKSHELFLIFE";
		}

		// Опис таблиці параметрів групи властивостей
		/// <summary>
		/// Property group description table
		/// </summary>
		public class ScalePropertyGrp
		{
            public ScalePropertyGrp() { }

			/// <summary>
			/// Attributes group table name
			/// </summary>
			public static readonly string TableName = "SCALEPROPERTYGRP";
			/// <summary>
			/// Property group ID
			/// </summary>
			public static readonly string PropGrpID = "PROPERTYGRPID";
			/// <summary>
			/// Article's barcode value
			/// </summary>
			public static readonly string StringID = "STRINGID";
		}

		/// <summary>
		/// Tares description table
		/// </summary>
		public class ScaleTare
		{
            public ScaleTare() { }

			/// <summary>
			/// Instruments table name
			/// </summary>
			public static readonly string TableName = "SCALETARE";
			/// <summary>
			/// Tare's ID
			/// </summary>
			public static readonly string TareID = "TAREID";
			/// <summary>
			/// Tare's name
			/// </summary>
			public static readonly string TareName = "TARENAME";
			/// <summary>
			/// Tare's weight
			/// </summary>
			public static readonly string TareWeight = "TAREWEIGHT";
		}

		/// <summary>
		/// Extended text table description
		/// </summary>
		public class ScaleETxt
		{
            public ScaleETxt() { }

			/// <summary>
			/// Extended text table name
			/// </summary>
			public static readonly string TableName = "SCALEETXT";
			/// <summary>
			/// String main ID
			/// </summary>
			public static readonly string StringID = "STRINGID";
			/// <summary>
			/// Extended text
			/// </summary>
			public static readonly string ETxtText = "ETXTTEXT";
		}

		/// <summary>
		/// Article description table
		/// </summary>
		public class ScaleArtEx
		{
            public ScaleArtEx() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "SCALEARTEX";
			/// <summary>
			/// Article's unique code
			/// </summary>
			public static readonly string ArtCode = "ARTCODE";
			/// <summary>
			/// CashDesk department ID
			/// </summary>
			public static readonly string SDeptID = "SDEPTID";
			/// <summary>
			/// Article's number in dept
			/// </summary>
			public static readonly string ArtNum = "ARTNUM";
			/// <summary>
			/// Packing price
			/// </summary>
			public static readonly string PackPrice = "PACKPRICE";
			/// <summary>
			/// Expired date
			/// </summary>
			public static readonly string PackShelfLife = "PACKSHELFLIFE";
		}

		/// <summary>
		/// Table of tares description
		/// </summary>
		public class ScaleTareEx
		{
            public ScaleTareEx() { }

			/// <summary>
			/// Table of instruments name
			/// </summary>
			public static readonly string TableName = "SCALETAREEX";
			/// <summary>
			/// Tare's ID
			/// </summary>
			public static readonly string TareID = "TAREID";
			/// <summary>
			/// CashDesk department ID
			/// </summary>
			public static readonly string SDeptID = "SDEPTID";
			/// <summary>
			/// Tare's number in department
			/// </summary>
			public static readonly string TareNum = "TARENUM";
		}

		/// <summary>
		/// Extended text table description
		/// </summary>
		public class ScaleETxtEx
		{
            public ScaleETxtEx() { }

			/// <summary>
			/// Extended text table name
			/// </summary>
			public static readonly string TableName = "SCALEETXTEX";
			/// <summary>
			/// String bond ID
			/// </summary>
			public static readonly string StringID = "STRINGID";
			/// <summary>
			/// CashDesk department ID
			/// </summary>
			public static readonly string SDeptID = "SDEPTID";
			/// <summary>
			/// Extended text number in other dept
			/// </summary>
			public static readonly string ETxtNum = "ETXTNUM";
		}

		/// <summary>
		/// Опис таблиці Articles mapping
		/// </summary>
		public class ScaleArtMap
		{
            /// <summary>
            /// DIRTY holds the match state: 0 means the scale content differs from the reference, 1
            /// means it matches. The same convention holds for the tare, extended-text and
            /// fixed-key maps.
            /// </summary>
            public ScaleArtMap() { }

			/// <summary>
			/// Таблицы сопоставленя товаров
			/// </summary>
			public static readonly string TableName = "SCALEARTMAP";
			/// <summary>
			/// Scales id
			/// </summary>
			public static readonly string ScaleID = "SCALEID";
			/// <summary>
			/// UID of article lying in this scale
			/// </summary>
			public static readonly string ArtCode = "ARTCODE";
			/// <summary>
			/// Scales content state (0 - content doesn't match with reference, 1 - content matched)
			/// </summary>
			public static readonly string Dirty = "DIRTY";
		}

		/// <summary>
		/// -------------------------------- TARE MAPPING DESCRIPTION -------------------------------
		/// </summary>
		public class ScaleTareMap
		{
            public ScaleTareMap() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "SCALETAREMAP";
			/// <summary>
			/// Scale's ID
			/// </summary>
			public static readonly string ScaleID = "SCALEID";
			/// <summary>
			/// Tare's ID
			/// </summary>
			public static readonly string TareID = "TAREID";
			/// <summary>
			/// Pattern correspondence flag (0 - doesn't match, 1 - identical)
			/// </summary>
			public static readonly string Dirty = "DIRTY";
		}

		/// <summary>
		/// -------------------------------- EXTEND TEXT MAPPING DESCRIPTION -------------------------------
		/// </summary>
		public class ScaleETxtMap
		{
            public ScaleETxtMap() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "SCALEETXTMAP";
			/// <summary>
			/// Scale's ID
			/// </summary>
			public static readonly string ScaleID = "SCALEID";
			/// <summary>
			/// Composite ID
			/// </summary>
			public static readonly string StringID = "STRINGID";
			/// <summary>
			/// Pattern correspondence flag (0 - doesn't match, 1 - identical)
			/// </summary>
			public static readonly string Dirty = "DIRTY";
		}

		//-------------------------------------------------------------------------
		/// <summary>
		/// -------------------------------- FIXED KEYS MAPPING DESCRIPTION -------------------------------
		/// </summary>
		public class ScaleFixedKeysMap
		{
            public ScaleFixedKeysMap() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "SCALEFIXEDKEYSMAP";
			/// <summary>
			/// Scale's ID
			/// </summary>
			public static readonly string ScaleID = "SCALEID";
			/// <summary>
			/// Composite ID
			/// </summary>
			public static readonly string ArtCode = "ARTCODE";
			/// <summary>
			/// Friendly key ID
			/// </summary>
			public static readonly string KeyID = "KEYID";
			/// <summary>
			/// Pattern correspondence flag (0 - doesn't match, 1 - identical)
			/// </summary>
			public static readonly string Dirty = "DIRTY";
		}

		////////////////////////////////////////////////////////////////////////////
		#region User system tables

		// Опис таблиці Робочих діб
		/// <summary>
		/// Workday's description
		/// </summary>
		public class WorkDay
		{
            public WorkDay() { }

			/// <summary>
			/// Workday's table name
			/// </summary>
			public static readonly string TableName = "WORKDAY";
			/// <summary>
			/// Workday's ID
			/// </summary>
			public static readonly string WorkDayID = "WORKDAYID";
			/// <summary>
			/// CashDesk zone ID
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// CashDesk system ID
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";
			/// <summary>
			/// Workday's date in UTС time (date of work day's start)
			/// </summary>
			public static readonly string WorkDayStart = "WORKDAYSTART";
			/// <summary>
			/// Cashier's ID
			/// </summary>
			public static readonly string CashierID = "CASHIERID";
		}

		// Опис таблиці закриття Робочих діб
		/// <summary>
		/// Workday's close description
		/// </summary>
		public class WorkDayEnd
		{
            public WorkDayEnd() { }

			/// <summary>
			/// Workday's table name
			/// </summary>
			public static readonly string TableName = "WORKDAYEND";
			/// <summary>
			/// Workday's ID
			/// </summary>
			public static readonly string WorkDayID = "WORKDAYID";
			/// <summary>
			/// CashDesk zone ID
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// CashDesk system ID
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";
			/// <summary>
			/// Workday's date in UTС time (date of work day's finish)
			/// </summary>
			public static readonly string WorkDayEndTime = "WORKDAYEND";
			/// <summary>
			/// Cashier's ID
			/// </summary>
			public static readonly string CashierID = "CASHIERID";
		}

		/// <summary>
		/// Tares description table
		/// </summary>
		public class Tare
		{
            public Tare() { }

			/// <summary>
			/// Instruments table name
			/// </summary>
			public static readonly string TableName = "TARE";
			/// <summary>
			/// Tare's ID
			/// </summary>
			public static readonly string TareID = "TAREID";
			/// <summary>
			/// Tare's name
			/// </summary>
			public static readonly string TareName = "TARENAME";
			/// <summary>
			/// Tare's weight
			/// </summary>
			public static readonly string TareWeight = "TAREWEIGHT";
		}
		/// <summary>
		/// Property group description table
		/// </summary>
		public class PropertyGrp
		{
            public PropertyGrp() { }

			/// <summary>
			/// Attributes group table name
			/// </summary>
			public static readonly string TableName = "PROPERTYGRP";
			/// <summary>
			/// Property group ID
			/// </summary>
			public static readonly string PropertyGrpID = "PROPERTYGRPID";
			/// <summary>
			/// Name of property group
			/// </summary>
			public static readonly string PropertyGrpName = "PROPERTYGRPNAME";
			/// <summary>
			/// This atrributes group type
			/// </summary>
            public static readonly string PropertyGrpType = "PROPERTYGRPTYPE";

			/// <summary>
			/// Property group types
			/// </summary>
			public enum PropertyGrpTypes : int
			{
				/// <summary>
				/// Packing's property group
				/// </summary>
				Pack = 0,
			}
		}
		/// <summary>
		/// Strings description table
		/// </summary>
		public class Strings
		{
            public Strings() { }

			/// <summary>
			/// Strings table name
			/// </summary>
			public static readonly string TableName = "STRINGS";
			/// <summary>
			/// StringID**
			/// </summary>
			public static readonly string StringID = "STRINGID";
			/// <summary>
			/// String's value
			/// </summary>
			public static readonly string StringVal = "STRINGVALUE";
			/// <summary>
			/// String's name
			/// </summary>
			public static readonly string StringName = "STRINGNAME";
		}

		/// <summary>
		/// Properties of strings description table
		/// </summary>
		public class StrProperty
		{
			/// <summary>
			/// Attributes string
			/// </summary>
			public static string GetKeyDescription(PropertyKey key)
			{
				// This maps each property key to its localized description in CultureStrings. A
				// member added to PropertyKey needs its own case here, or the UI shows the raw
				// enum name instead of a translated text.
				switch(key)
				{
					case PropertyKey.keyETxt:
						return CultureStrings.StrPropertyETxt;
					case PropertyKey.keyPackExtText:
						return CultureStrings.StrPropertyPackExtText;
					case PropertyKey.OnlineArticleServerName:
						return CultureStrings.StrPropertyOnlineArticleServerName;
					case PropertyKey.OnlineArticleServiceId:
						return CultureStrings.StrPropertyOnlineArticleServiceId;
					case PropertyKey.OnlineArticlePrintInfo:
						return CultureStrings.StrPropertyOnlineArticlePrintInfo;
					case PropertyKey.OnlineArticleMarkup:
						return CultureStrings.StrPropertyOnlineArticleMarkup;
					case PropertyKey.OnlineArticleAdditionalItemCost:
						return CultureStrings.StrPropertyOnlineArticleAdditionalItemCost;
					case PropertyKey.OrderGroupName:
						return CultureStrings.StrPropertyOrderGroupName;
					case PropertyKey.ClntMessage:
						return CultureStrings.StrPropertyClntMessage;
					// Keys without a localized text fall through here. A defined member gives its
					// name, for example OrderGroupName. An integer outside the enum gives its
					// digits, so (PropertyKey)99 yields "99". The method never returns null and
					// never throws.
					default:
						return key.ToString();
				}
			}

            /// <summary>
			/// Property's key
			/// </summary>
			public enum PropertyKey : int
			{
				/// <summary>
				/// Composite
				/// </summary>
				keyETxt = 1,

				/// <summary>
				/// Packing's extended text
				/// </summary>
				keyPackExtText = 2,

				/// <summary>
				/// Имя сервера который конвертирует заказ в электронном продукте
				/// </summary>
				OnlineArticleServerName = 3,

				/// <summary>
				/// Id Сервиса которому нужно загнать товар.
				/// </summary>
				OnlineArticleServiceId = 4,

				/// <summary>
				/// Printer name
				/// </summary>
				OnlineArticlePrintInfo = 5,

				/// <summary>
				/// online article markup
				/// </summary>
				OnlineArticleMarkup = 6,

				/// <summary>
				/// additional online article cost.
				/// </summary>
				OnlineArticleAdditionalItemCost = 7,

				/// <summary>
				/// order group name
				/// </summary>
				OrderGroupName = 8,
				/// <summary>
				/// client message
				/// </summary>
				ClntMessage = 50,
				ARTICLE_PLACES = 51,
				PropertyClientExtMessage = 52,
				NAME = 53,
				USAGEINFO = 54,
				SERVICE_CONTRACT_ITEM_EXTERNALID = 55,
				// pack properties of the online article services (089)
				MarkupAmount = 56,
				Dia = 57
			}

			/// <summary>
			/// Strings property table name
			/// </summary>
			public static readonly string TableName = "STRPROPERTY";
			/// <summary>
			/// String property's key
			/// </summary>
			public static readonly string StrPropertyKey = "STRPROPERTYKEY";
			/// <summary>
			/// Property group's ID
			/// </summary>
			public static readonly string PropertyGrpID = "PROPERTYGRPID";
			/// <summary>
			/// String's ID
			/// </summary>
			public static readonly string StringID = "STRINGID";

		}

		/// <summary>
		/// Properties of numeric description table
		/// </summary>
		public class NumProperty
		{
			/// <summary>
			/// Attributes numeric
			/// </summary>
			public static string GetKeyDescription(PropertyKey key)
			{
				// This maps numeric property keys to their localized descriptions. The case list
				// must grow together with the enum below, or new keys show their identifier.
				switch(key)
				{
					case PropertyKey.SaleNoFiscal:
						return CultureStrings.NumPropertySaleNoFiscal;
					case PropertyKey.NoPrice:
						return CultureStrings.NumPropertyNoPrice;
					case PropertyKey.NoQuantity:
						return CultureStrings.NumPropertyNoQuantity;
					case PropertyKey.IsTariffication:
						return CultureStrings.NumPropertyIsTariffication;
					case PropertyKey.IsAddition:
						return CultureStrings.NumPropertyIsAddition;
					case PropertyKey.AdditionPercent:
						return CultureStrings.NumPropertyAdditionPercent;
					case PropertyKey.IsTicket:
						return CultureStrings.NumPropertyIsTicket;
					case PropertyKey.NeedSerialNumberEnter:
						return CultureStrings.NumPropertyNeedSerialNumberEnter;
					case PropertyKey.WarrantyPeriod:
						return CultureStrings.NumPropertyWarrantyPeriod;
					case PropertyKey.NeedPartyNumberEnter:
						return CultureStrings.NumPropertyNeedPartyNumberEnter;
					case PropertyKey.AdditionalReceiptItemArtCode:
						return CultureStrings.NumPropertyAdditionalReceiptItemArtCode;
					case PropertyKey.AdditionalReceiptItemArtCode2:
						return CultureStrings.NumPropertyAdditionalReceiptItemArtCode2;
					case PropertyKey.HasAntiShopliftingDevice:
						return CultureStrings.NumPropertyHasAntiShopliftingDevice;
					case PropertyKey.HasAgeRestriction:
						return CultureStrings.NumPropertyHasAgeRestriction;
					// Keys without a localized text, including any later enum members, come back
					// as their enum name. Undefined integers come back as digits, so
					// (PropertyKey)15 yields "15".
					default:
						return key.ToString();
				}
			}

			/// <summary>
			/// Property's key
			/// </summary>
			public enum PropertyKey : int
			{
				/// <summary>
				/// Don't take fiscal registrator

				/// </summary>
				SaleNoFiscal = 1,
				
				/// <summary>
				/// During the purchase don't give out price
				/// </summary>
				NoPrice = 2,
				
				/// <summary>
				/// During the purchase don't give out quantity
				/// </summary>
				NoQuantity = 3,
				
				/// <summary>
				/// This article is tarify

				/// </summary>
				IsTariffication = 4,
				
				/// <summary>
				/// This article is surcharge— 

				/// </summary>
				IsAddition = 5,
				
				/// <summary>
				/// Surcharge percent size

				/// </summary>
				AdditionPercent = 6,
				
				/// <summary>
				/// This article is ticket

				/// </summary>
				IsTicket = 7,
				
				/// <summary>
				/// Entering of serial number is necessary
				/// </summary>
				NeedSerialNumberEnter = 8,
				
				/// <summary>
				/// Warranty period in months

				/// </summary>
				WarrantyPeriod = 9,
				
				/// <summary>
				/// Entering of party number is necessary
				/// </summary>
				NeedPartyNumberEnter = 10,
				/// <summary>
				/// Keys 11 to 14 are stored as integers in NUMPROPERTYKEY. Keep the numbers fixed,
				/// because renumbering would reattach existing rows to a different property.
				/// </summary>
				AdditionalReceiptItemArtCode = 11,
				AdditionalReceiptItemArtCode2 = 12,
				HasAntiShopliftingDevice = 13,
				HasAgeRestriction = 14,
				AVAILABLE = 15,
				MODIFICATOR_AVAILABLE = 16,
				Image = 17,
				AUTHORIZE_ZERO_PRICE = 18,
				SI_TYPE = 19,
				IS_ALLOW_DISCOUNT = 20,
				ConfirmPrice = 21,
				ALCOHOL = 22,
				PayInstrument = 23,
				// pack properties of the online article services (089)
				PartnerCommissionRate = 24,
				PartnerFixedCommissionRate = 25,
				// Names the cash desk uses for the keys above (same numbers).
				IS_TARIFFICATION = IsTariffication,
				ANTISHOPLIFTING = HasAntiShopliftingDevice
			}

			/// <summary>
			/// Numeric property table name
			/// </summary>
			public static readonly string TableName = "NUMPROPERTY";
			/// <summary>
			/// Numeric property key
			/// </summary>
			public static readonly string NumPropertyKey = "NUMPROPERTYKEY";
			/// <summary>
			/// Property group's ID
			/// </summary>
			public static readonly string PropertyGrpID = "PROPERTYGRPID";
			/// <summary>
			/// StringID link
			/// </summary>
			public static readonly string NumberID = "NUMBERID";
		}

		/// <summary>
		/// Numeric description table
		/// </summary>
		public class Numbers
		{
            public Numbers() { }

			/// <summary>
			/// Numeric table name
			/// </summary>
			public static readonly string TableName = "NUMBERS";
			/// <summary>
			/// StringID**
			/// </summary>
			public static readonly string NumberID = "NUMBERID";
			/// <summary>
			/// Numeric's value
			/// </summary>
			public static readonly string NumberVal = "NUMBERVALUE";
			/// <summary>
			/// Numerics's name
			/// </summary>
			public static readonly string NumberName = "NUMBERNAME";
		}

		/// <summary>
		/// BinaryData description table
		/// </summary>
		public class BinaryData
		{
            public BinaryData() { }

			/// <summary>
			/// BinaryData table name
			/// </summary>
			public static readonly string TableName = "BINARYDATA";
			/// <summary>
			/// BinaryDataID**
			/// </summary>
			public static readonly string BinaryDataId = "BINARYDATAID";
			/// <summary>
			/// BinaryData's value
			/// </summary>
			public static readonly string BinaryDataVal = "BINARYDATAVALUE";
			/// <summary>
			/// BinaryData's name
			/// </summary>
			public static readonly string BinaryDataName = "BINARYDATANAME";
		}

		/// <summary>
		/// Properties of binaryData description table
		/// </summary>
		public class BinaryProperty
		{
			/// <summary>
			/// Attributes binaryData
			/// </summary>
			public static string GetKeyDescription(BinaryProperty.PropertyKey key)
			{
				// This maps binary property keys to their localized descriptions. Each enum member
				// needs a case, or it appears under its identifier.
				switch(key)
				{
					case PropertyKey.keyImage:
						return CultureStrings.BinPropertyImage;
					case PropertyKey.WarrantyTemplate:
						return CultureStrings.BinPropertyWarrantyTemplate;
					case PropertyKey.ArtInfoImage:
						return CultureStrings.BinPropertyArtInfoImage;
					// Keys without a localized text, and integer values outside the enum, are
					// returned through ToString. The caller therefore always gets a non-null
					// string, even if it is not translated.
					default:
						return key.ToString();
				}
			}

			/// <summary>
			/// Property key
			/// </summary>
			public enum PropertyKey : int
			{
				/// <summary>
				/// Article image
				/// </summary>
				keyImage = 1,
				/// <summary>
				/// Warranty template (text and background image) for printing
				/// </summary>
				WarrantyTemplate = 2,
				/// <summary>
				/// Article info image (for showing on second display)
				/// </summary>
				ArtInfoImage = 3,
				min = 4,
				// Names the cash desk uses for the image key (same number).
				IMAGE = keyImage,
				Image = keyImage
			}

			/// <summary>
			/// BinaryData property table name
			/// </summary>
			public static readonly string TableName = "BINPROPERTY";
			/// <summary>
			/// BinaryData property key
			/// </summary>
			public static readonly string BinPropertyKey = "BINPROPERTYKEY";
			/// <summary>
			/// Property group's ID
			/// </summary>
			public static readonly string PropertyGrpID = "PROPERTYGRPID";
			/// <summary>
			/// BinaryDataID link
			/// </summary>
			public static readonly string BinaryID = "BINARYDATAID";
		}

		/// <summary>
		/// Параметры оборудавания
		/// </summary>
		public class ScaleParam 
		{
            public ScaleParam() { }

			/// <summary>
			/// Scale param table name
			/// </summary>
			public static readonly string TableName = "SCALEPARAM";
			/// <summary>
			/// Column of scale id
			/// </summary>
			public static readonly string ScaleID = "SCALEID";
            /// <summary>
            /// device param key
            /// </summary>
			public static readonly string ParamKey ="PARAMKEY";
            /// <summary>
            /// device param value
            /// </summary>
			public static readonly string ParamValue = "PARAMVALUE";
		}
		/// <summary>
		/// Директории на бэк (не синхронные)
		/// </summary>
		public class BackDirs 
		{
            public BackDirs() { }

			/// <summary>
			/// Таблица
			/// </summary>
			public static readonly string TableName = "BACKDIRS";

			/// <summary>
			/// Название директории
			/// </summary>
			public static readonly string DirName = "DIRNAME";

			/// <summary>
			/// Имя поля
			/// </summary>
			public static readonly string FieldName = "FIELDNAME";

			/// <summary>
			/// Тип поля.
			/// </summary>
			public static readonly string FieldType = "FIELDTYPE";
		}

		/// <summary>
		/// PostponedRec table
		/// </summary>
		public class PostponedRec 
		{
            public PostponedRec() { }

			/// <summary>
			/// PostponedRec table name
			/// </summary>
			public static readonly string TableName = "POSTPONEDREC";
			/// <summary>
			/// PostponedRecNum column name
			/// </summary>
			public static readonly string PostponedRecNum = "POSTPONEDRECNUM";
			/// <summary>
			/// SessId column name
			/// </summary>
			public static readonly string SessID = "SESSID";
			/// <summary>
			/// SystemID column name
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";
			/// <summary>
			/// SAreaID column name
			/// </summary>
			public static readonly string SareaID = "SAREAID";
			/// <summary>
			/// CashierID column name
			/// </summary>
			public static readonly string CashierID = "CASHIERID";
			/// <summary>
			/// CashierName column name
			/// </summary>
			public static readonly string CashierName = "CASHIERNAME";
			/// <summary>
			/// PostponedRecTime column name
			/// </summary>
			public static readonly string PostponedRecTime = "POSTPONEDRECTIME";
			/// <summary>
			/// PostponedRecData column name
			/// </summary>
			public static readonly string PostponedRecData = "POSTPONEDRECDATA";
		}

		/// <summary>
		/// AvansRec Table
		/// </summary>
		public class AvansRec 
		{
            public AvansRec() { }

			/// <summary>
			/// AvansRec table name
			/// </summary>
			public static readonly string TableName = "AVANSREC";
			/// <summary>
			/// AvansRecNum column name
			/// </summary>
			public static readonly string AvansRecNum = "AVANSRECNUM";
			/// <summary>
			/// SessID column name
			/// </summary>
			public static readonly string SessID = "SESSID";
			/// <summary>
			/// SystemID column name
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";
			/// <summary>
			/// SAreaID column name
			/// </summary>
			public static readonly string SareaID = "SAREAID";
			/// <summary>
			/// CashierID column name
			/// </summary>
			public static readonly string CashierID = "CASHIERID";
			/// <summary>
			/// CashierName column name
			/// </summary>
			public static readonly string CashierName = "CASHIERNAME";
			/// <summary>
			/// AvansRecTime column name
			/// </summary>
			public static readonly string AvansRecTime = "AVANSRECTIME";
			/// <summary>
			/// AvansRecData column name
			/// </summary>
			public static readonly string AvansRecData = "AVANSRECDATA";
		}

		/// <summary>
		/// MPDoc Table
		/// </summary>
		public class Doc 
		{
            public Doc() { }

			/// <summary>
			/// Doc table name
			/// </summary>
			public static readonly string TableName = "DOC";
			/// <summary>
			/// SAreaID column name
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// SystemID column name
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";
			/// <summary>
			/// DocID column name
			/// </summary>
			public static readonly string DocID = "DOCID";
			/// <summary>
			/// DocType column name
			/// </summary>
			public static readonly string DocType = "DOCTYPE";
			/// <summary>
			/// DocNum column name
			/// </summary>
			public static readonly string DocNum = "DOCNUM";
			/// <summary>
			/// DocDate column name
			/// </summary>
			public static readonly string DocDate = "DOCDATE";
			/// <summary>
			/// HeaderQty column name
			/// </summary>
			public static readonly string HeaderQty = "HEADERQTY";
			/// <summary>
			/// ItemsQty column name
			/// </summary>
			public static readonly string ItemsQty = "ITEMSQTY";
		}

		/// <summary>
		/// DocHeader table
		/// </summary>
		public class DocHeader 
		{
            public DocHeader() { }

			/// <summary>
			/// DocHeader table name
			/// </summary>
			public static readonly string TableName = "DOCHEADER";
			/// <summary>
			/// SAreaID column name
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// SystemID column name
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";
			/// <summary>
			/// DocID column name
			/// </summary>
			public static readonly string DocID = "DOCID";
			/// <summary>
			/// FieldKey column name
			/// </summary>
			public static readonly string FieldKey = "FIELDKEY";
			/// <summary>
			/// FieldValue column name
			/// </summary>
			public static readonly string FieldValue = "FIELDVALUE";
		}

		/// <summary>
		/// DocItems table
		/// </summary>
		public class DocItems 
		{
            public DocItems() { }

			/// <summary>
			/// DocItems table name
			/// </summary>
			public static readonly string TableName = "DOCITEMS";
			/// <summary>
			/// SAreaID column name
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// SystemID column name
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";
			/// <summary>
			/// DocID column name
			/// </summary>
			public static readonly string DocID = "DOCID";
			/// <summary>
			/// DocItemNum column name
			/// </summary>
			public static readonly string DocItemNum = "DOCITEMNUM";
			/// <summary>
			/// ArtID column name
			/// </summary>
			public static readonly string ArtID = "ARTID";
			/// <summary>
			/// ArtCode column name
			/// </summary>
			public static readonly string ArtCode = "ARTCODE";
			/// <summary>
			/// ArtName column name
			/// </summary>
			public static readonly string ArtName = "ARTNAME";
			/// <summary>
			/// PackID column name
			/// </summary>
			public static readonly string PackID = "PACKID";
			/// <summary>
			/// Quantity column name
			/// </summary>
			public static readonly string Quantity = "QUANTITY";
			/// <summary>
			/// Price column name
			/// </summary>
			public static readonly string Price = "PRICE"; 
			/// <summary>
			/// PriceVAT column name
			/// </summary>
			public static readonly string PriceVAT = "PRICEVAT";
			/// <summary>
			/// TaxGrpRate column name
			/// </summary>
			public static readonly string TaxGrpRate = "TAXGRPRATE";
			/// <summary>
			/// ItemSum column name
			/// </summary>
			public static readonly string ItemSum = "ITEMSUM"; 
			/// <summary>
			/// ItemSumVAT column name
			/// </summary>
			public static readonly string ItemSumVAT = "ITEMSUMVAT";
			/// <summary>
			/// SerialNumber column name
			/// </summary>
			public static readonly string SerialNumber = "SERIALNUMBER";
            /// <summary>
            /// Cell column name
            /// </summary>
			public static readonly string Cell = "CELL";
		}


		#region Синхронизируемые локальные документы

		/// <summary>
		/// Синхронизируемый локальный документ
		/// </summary>
		public class LocalDoc
		{
            /// <summary>
            /// BlockStationMaxLength is 25, the same limit as ActiveStation.StationIDMaxLength.
            /// Longer station names must be cut or rejected before they are written.
            /// </summary>
            public LocalDoc() { }

			/// <summary>
			/// Doc table name
			/// </summary>
			public static readonly string TableName = "LOCALDOC";
			/// <summary>
			/// ID документа
			/// </summary>
			public static readonly string DocID = "DOCID";
			/// <summary>
			/// ID родительского документа (при создании подчиненных документов)
			/// </summary>
			public static readonly string ParentDocID = "PARENTDOCID";
			/// <summary>
			/// ID пользователя, заблокировавшего документ
			/// </summary>
			public static readonly string BlockSAUserID = "BLOCKSAUSERID";
			/// <summary>
			/// Название станции, на которой заблокирован документ
			/// </summary>
			public static readonly string BlockStation = "BLOCKSTATION";
			/// <summary>
			/// Тип документа
			/// </summary>
			public static readonly string DocType = "DOCTYPE";
			/// <summary>
			/// Статус документа
			/// </summary>
			public static readonly string DocStatus = "DOCSTATUS";
			/// <summary>
			/// Номер документа
			/// </summary>
			public static readonly string DocNum = "DOCNUM";
			/// <summary>
			/// Дата документа
			/// </summary>
			public static readonly string DocDate = "DOCDATE";
			/// <summary>
			/// ID подразделения
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// Максимальная длина имени рабочей станции
			/// </summary>
			public static readonly int BlockStationMaxLength = 25;
		}

		/// <summary>
		/// DocHeader table
		/// </summary>
		public class LocalDocHeader
		{
            /// <summary>
            /// DocState is the only mixed-case column name in this class.
            /// </summary>
            public LocalDocHeader() { }

			/// <summary>
			/// DocHeader table name
			/// </summary>
			public static readonly string TableName = "LOCALDOCHEADER";
			/// <summary>
			/// ID документа
			/// </summary>
			public static readonly string DocID = "DOCID";
			/// <summary>
			/// DocState
			/// </summary>
			public static readonly string DocState = "DocState";
			/// <summary>
			/// Поле
			/// </summary>
			public static readonly string FieldKey = "FIELDKEY";
			/// <summary>
			/// Значение поля
			/// </summary>
			public static readonly string FieldValue = "FIELDVALUE";
		}

		/// <summary>
		/// DocItems table
		/// </summary>
		public class LocalDocItems
		{
            public LocalDocItems() { }

			/// <summary>
			/// DocItems table name
			/// </summary>
			public static readonly string TableName = "LOCALDOCITEMS";
			/// <summary>
			/// ID документа
			/// </summary>
			public static readonly string DocID = "DOCID";
			/// <summary>
			/// Номер элемента в документе
			/// </summary>
			public static readonly string DocItemNum = "DOCITEMNUM";
			/// <summary>
			/// ArtID column name
			/// </summary>
			public static readonly string ArtID = "ARTID";
			/// <summary>
			/// ArtCode column name
			/// </summary>
			public static readonly string ArtCode = "ARTCODE";
			/// <summary>
			/// ArtName column name
			/// </summary>
			public static readonly string ArtName = "ARTNAME";
			/// <summary>
			/// PackID column name
			/// </summary>
			public static readonly string PackID = "PACKID";
			/// <summary>
			/// PackName column name
			/// </summary>
			public static readonly string PackName = "PACKNAME";
			/// <summary>
			/// UnitName the column names
			/// </summary>
			public static readonly string UnitName = "UNITNAME";
			/// <summary>
			/// Mask of quantity
			/// </summary>
			public static readonly string QuantMask = "QUANTMASK";
			/// <summary>
			/// Quantity
			/// </summary>
			public static readonly string Quantity = "QUANTITY";
			/// <summary>
			/// Rest quantity
			/// </summary>
			public static readonly string RestQuantity = "RESTQUANTITY";
			/// <summary>
			/// Data type of quantity
			/// </summary>
			public static readonly string PackDType = "PACKDTYPE";
			/// <summary>
			/// UnitID column name
			/// </summary>
			public static readonly string UnitID = "UNITID";
			/// <summary>
			/// Price
			/// </summary>
			public static readonly string Price = "PRICE";
			/// <summary>
			/// Price with VAT
			/// </summary>
			public static readonly string PriceVAT = "PRICEVAT";
			/// <summary>
			/// Tax rate
			/// </summary>
			public static readonly string TaxGrpRate = "TAXGRPRATE";
			/// <summary>
			/// Item Sum
			/// </summary>
			public static readonly string ItemSum = "ITEMSUM";
			/// <summary>
			/// Sum with VAT
			/// </summary>
			public static readonly string ItemSumVAT = "ITEMSUMVAT";
			/// <summary>
			/// Номер серии (партии) товара
			/// </summary>
			public static readonly string SerialNumber = "SERIALNUMBER";
            /// <summary>
            /// Cell column name
            /// </summary>
            public static readonly string Cell = "CELL";
            /// <summary>
            /// Barcode column name
            /// </summary>
			public static readonly string Barcode = "BARCODE";
			/// <summary>
			/// DiscountSum column name
			/// </summary>
			public static readonly string DiscountSum = "DISCSUM"; 
			/// <summary>
			/// ItemSumTotal column name
			/// </summary>
			public static readonly string ItemSumTotal = "ITEMSUMTOTAL"; 
			/// <summary>
			/// ItemSumTotalVAT column name
			/// </summary>
			public static readonly string ItemSumTotalVAT = "ITEMSUMTOTALVAT"; 
		}

		#endregion

        #region Пользователи

		/// <summary>
		/// Привязка общей зоны реализации к пользователю
		/// </summary>
        public class SareaSAUser
        {
            public SareaSAUser() { }

            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "SAREASAUSER";
            /// <summary>
            /// IDzone реализации
            /// </summary>
            public static readonly string SareaID = "SAREAID";
            /// <summary>
            /// ID пользователя
            /// </summary>
            public static readonly string SAUserID = "SAUSERID";
        }

		/// <summary>
		/// Учетная запись пользователя системы MobileSales
		/// </summary>
		public class SAUser
		{
            public SAUser() { }

            /// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "SAUSER";
			/// <summary>
			/// ID пользователя
			/// </summary>
			public static readonly string SAUserID = "SAUSERID";
			/// <summary>
			/// ID профиля пользователя
			/// </summary>
			public static readonly string SAUserProfileID = "SAUSERPROFILEID";
			/// <summary>
			/// Пароль
			/// </summary>
			public static readonly string SAUserPassword = "SAUSERPASSWORD";
			/// <summary>
			/// Имя пользователя
			/// </summary>
			public static readonly string SAUserName = "SAUSERNAME";
			/// <summary>
			/// Разрешено
			/// </summary>
			public static readonly string SAUserDisabled = "SAUSERDISABLED";
			/// <summary>
			/// Контролировать зону реализации чтобы не дать operatorу ввод документов в другой зоне реализации
			/// </summary>
			public static readonly string UserSAreaControl = "USERSAREACONTROL";
		}


		/// <summary>
		/// Профиль пользователя системы MobileSales
		/// </summary>
		public class SAUserProfile
		{
            public SAUserProfile() { }

            /// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "SAUSERPROFILE";
			/// <summary>
			/// ID профиля
			/// </summary>
			public static readonly string SAUserProfileID = "SAUSERPROFILEID";
			/// <summary>
			/// Имя профиля
			/// </summary>
			public static readonly string SAUserProfileName = "SAUSERPROFILENAME";
		}

		/// <summary>
		/// Профиль прав пользователя системы MobileSales
		/// </summary>
		public class SAUserPvg
		{
            public SAUserPvg() { }

            /// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "SAUSERPVG";
			/// <summary>
			/// ID профиля
			/// </summary>
			public static readonly string SAUserProfileID = "SAUSERPROFILEID";
			/// <summary>
			/// Ключ права
			/// </summary>
			public static readonly string SAUserPvgKey = "SAUSERPVGKEY";
			/// <summary>
			/// Значение права
			/// </summary>
			public static readonly string SAUserPvgValue = "SAUSERPVGVALUE";
		}


		/// <summary>
		/// Текущие пользователи
		/// </summary>
		public class CurrentUsers
		{
            /// <summary>
            /// The TABLENAME string here names the current users table, which is separate from
            /// SAUserPvg.TableName.
            /// </summary>
            public CurrentUsers() { }

            /// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "CURRENTUSERS";
			/// <summary>
			/// ID пользователя
			/// </summary>
			public static readonly string SAUserID = "SAUSERID";
			/// <summary>
			/// Activity time.
			/// </summary>
			public static readonly string ActivityTime = "ACTIVITYTIME";
		}

		/// <summary>
		/// Учетная запись QueryView для склада
		/// </summary>
		public class Warehouse
		{
            public Warehouse() { }

            /// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "WAREHOUSE";
			/// <summary>
			/// ID учетной записи
			/// </summary>
			public static readonly string WarehouseID = "WAREHOUSEID";
			/// <summary>
			/// Имя учетной записи
			/// </summary>
			public static readonly string WarehouseName = "WAREHOUSENAME";
			/// <summary>
			/// Привязка пользователя системы MobileSales
			/// </summary>
			public static readonly string SAUserID = "SAUSERID";
		}

		/// <summary>
		/// Задания для пользователей MobileSales
		/// </summary>
		public class Task
		{
            public Task() { }

            /// <summary>
            /// Имя таблицы
            /// </summary>
			public static readonly string TableName = "TASK";
			/// <summary>
			/// ID документа
			/// </summary>
			public static readonly string DocID = "DOCID";
			/// <summary>
			/// Assigned user
			/// </summary>
			public static readonly string TaskUserID = "TASKUSERID";
			/// <summary>
			/// Статус задания
			/// </summary>
			public static readonly string TaskStatus = "TASKSTATUS";
		}

        #endregion

		#region Настройка Мобильного Сервера

		/// <summary>
		/// Конфигурация Мобильного Сервера
		/// </summary>
		public class MDSCfg
		{
            /// <summary>
            /// SystemIDKey (1) and SAreaKey (2) are CFGKEY values. The two aliases are
            /// result-column names used in queries, not stored columns.
            /// </summary>
            public MDSCfg() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "MDSCFG";
			/// <summary>
			/// Поле ключа
			/// </summary>
			public static readonly string CfgKey = "CFGKEY";
			/// <summary>
			/// Поле значения
			/// </summary>
			public static readonly string CfgValue = "CFGVALUE";
			/// <summary>
			/// Ключ "ID системы"
			/// </summary>
			public static readonly int SystemIDKey = 1;
			/// <summary>
			/// Ключ "Площадка внутренней розницы"
			/// </summary>
			public static readonly int SAreaKey = 2;
            /// <summary>
            /// Алиас для поля SystemID
            /// </summary>
            public static readonly string SystemIDAlias = "SystemID";
            /// <summary>
            /// Алиас для поля SArea
            /// </summary>
            public static readonly string SAreaAlias = "SArea";
		}

		/// <summary>
		/// Конфигурация клиента Мобильного Сервера
		/// </summary>
		public class MDSClient
		{
            public MDSClient() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "MDSCLIENT";
			/// <summary>
			/// Device Id
			/// </summary>
			public static readonly string MDSClientID = "MDSCLIENTID";
			/// <summary>
			/// Имя клиента
			/// </summary>
			public static readonly string ClientName = "CLIENTNAME";
			/// <summary>
			/// Состояние клиента
			/// </summary>
			public static readonly string ClientState = "CLIENTSTATE";
			/// <summary>
			/// Ид. торговой зоны клиента
			/// </summary>
			public static readonly string ClientSareaID = "CLIENTSAREAID";
		}
		#endregion
		#region Настройка обработки данных для ServerExchange
		/// <summary>
		/// конфигурация таблицы загрузки главного сервера
		/// </summary>
		public class DataPump
		{
            public DataPump() { }
			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "DATAPUMP";
			/// <summary>
			/// имя обрабатываемой директории
			/// </summary>
			public static readonly string DirName = "DIRNAME";
			/// <summary>
			/// количество обработанных записей
			/// </summary>
			public static readonly string RecordNum = "RECORDNUM";
		}
		/// <summary>
		/// конфигурация таблицы работы с командами загрузки
		/// </summary>
		public class ExportCmd
		{
            public ExportCmd() { }
            
            /// <summary>
            /// Table name
            /// </summary>
			public static readonly string TableName = "COMMAND";
			/// <summary>
			/// номер первого рабочего дня, за который производится загрузка данных
			/// </summary>
			public static readonly string WorkDayBegin = "WDBEGIN";
			/// <summary>
			/// номер последнего рабочего дня, за который производится загрузка данных
			/// </summary>
			public static readonly string WorkDayEnd = "WDEND";
			/// <summary>
			/// дата, начиная с которой производится фильтрация данных
			/// </summary>
			public static readonly string DateBegin = "DATEBEGIN";
			/// <summary>
			/// дата, заканчивая которой производится фильтрация данных
			/// </summary>
			public static readonly string DateEnd = "DATEEND";
			/// <summary>
			/// обработка данных выполнена
			/// </summary>
			public static readonly string Exported = "EXPORTED";
			/// <summary>
			/// код зоны реализации, по которой выполняется фильтрация данных
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// код фирмы, по которой выполняется фильтрация данных
			/// </summary>
			public static readonly string FirmID = "FIRMID";
            /// <summary>
            /// общий тип обработки данных - полная или по фильтру
            /// </summary>
			public static readonly string ExportType = "EXPTYPE";
			/// <summary>
			/// битовая маска транзакционных таблиц
			/// </summary>
			public static readonly string ExportMask = "EXPMASK";
		}

		#endregion

		#region RSHALL
		/// <summary>
		/// RSHALL Table description
		/// </summary>
		public class RSHall
		{
            public RSHall() { }

			///<summary>
			/// RS HALL table name
			///</summary>
			public static readonly string TableName = "RSHALL";            
			#region Table columns names
			
			///<summary>
			/// RS hall id column
			///</summary>
			public static readonly string RSHallId = "RSHALLID";
			/// <summary>
			/// RS place busy updateNum
			/// </summary>
			public static readonly string RSHallBlock = "RSHALLBLOCK";
			#endregion
		}
		/// <summary>
		/// RSPlace Table description
		/// </summary>
		public class RSPlace
		{
            public RSPlace() { }

			///<summary>
			/// RS HALL table name
			///</summary>
			public static readonly string TableName = "RSPLACE";
			#region Table columns names

			///<summary>
			/// RS place id column
			///</summary>
			public static readonly string RSPlaceId = "RSPLACEID";
			///<summary>
			/// RS hall id column
			///</summary>
			public static readonly string RSHallId = "RSHALLID";
			/// <summary>
			/// RS place busy updateNum
			/// </summary>
			public static readonly string RSPlaceBlockNum = "RSPLACEBLOCKNUM";
			/// <summary>
			/// RS place busy date.
			/// </summary>
			public static readonly string RSPlaceBlockDate = "RSPLACEBLOCKDATE";
			#endregion
		}
		/// <summary>
		/// RSOrder Table description
		/// </summary>
		public class RSOrder
		{
            public RSOrder() { }

			///<summary>
			/// RS HALL table name
			///</summary>
			public static readonly string TableName = "RSORDER";
			#region Table columns names

			///<summary>
			/// RS place id column
			///</summary>
			public static readonly string RSPlaceId = "RSPLACEID";
			///<summary>
			/// RS hall id column
			///</summary>
			public static readonly string RSHallId = "RSHALLID";
			///<summary>
			/// RS order number
			///</summary>
			public static readonly string RSOrderNum = "RSORDERNUM";
			///<summary>
			/// RS order's data
			///</summary>
			public static readonly string RSOrderData = "RSORDERDATA";
			///<summary>
			/// RS order's cashier id.
			///</summary>
			public static readonly string RSOrderCashierId = "RSORDERCASHIERID";

			///<summary>
			/// RS order's sum.
			///</summary>
			public static readonly string RSOrderSum = "RSORDERSUM";

			///<summary>
			/// RS order's sum.
			///</summary>
			public static readonly string RSOrderDiscountSum = "RSORDERDISCOUNT";

			///<summary>
			/// RS order's guests cout.
			///</summary>
			public static readonly string RSOrderGuestCount = "RSORDERGUESTCOUNT";

			///<summary>
			/// RS order's status
			///</summary>
			public static readonly string RSOrderStatus = "RSORDERSTATUS";
			/// <summary>
			/// RS order's open time.
			/// </summary>
			public static readonly string RSOrderOpenTime = "RSORDEROPENTIME";
			/// <summary>
			/// RS order's final time.
			/// </summary>
			public static readonly string RSOrderChangeTime= "RSORDERCHANGETIME";
			#endregion
		}
		#endregion
		#region TRMODULE
		/// <summary>
		/// This class describes the table of time-recording devices.
		/// </summary>
		public class TRDevice//TimeRecording Device
		{
            public TRDevice() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "TRDEVICE";
			#region Table columns names

			/// <summary>
			/// TR Device Id column
			/// </summary>
			public static readonly string TRDeviceId = "TRDEVICEID";
			/// <summary>
			/// Device name column
			/// </summary>
			public static readonly string DeviceName = "DEVICENAME";
			/// <summary>
			/// Device type column
			/// </summary>
			public static readonly string DeviceType = "DEVICETYPE";
			/// <summary>
			/// Port type column
			/// </summary>
			public static readonly string PortType = "PORTTYPE";
			/// <summary>
			/// Port number column
			/// </summary>
			public static readonly string PortNumber = "PORTNUMBER";
			/// <summary>
			/// Port address
			/// </summary>
			public static readonly string PortAddress = "PORTADDRESS";
			#endregion
		}
		/// <summary>
		/// TRDeviceId is copied from TRDevice, so renaming that column there renames it here as
		/// well. Reading the field triggers TRDevice's static initialization first.
		/// </summary>
		public class TRDeviceParam
		{
            public TRDeviceParam() { }

			#region Table columns names

			/// <summary>
			/// This is the device-parameter table name.
			/// </summary>
			public static readonly string TableName = "TRDEVICEPARAM";
			///<summary>
			/// TRDeviceId field name
			///</summary>
			public static readonly string TRDeviceId = TRDevice.TRDeviceId;
			/// <summary>
			/// TRDeviceParamKey column
			/// </summary>
			public static readonly string TRDeviceParamKey = "TRDEVICEPARAMKEY";
			/// <summary>
			/// TRDeviceParamValue column
			/// </summary>
			public static readonly string TRDeviceParamValue = "TRDEVICEPARAMVALUE"; 
			#endregion
		}
		/// <summary>
		/// This class describes the channel table, which links a channel name to a hall and a
		/// place.
		/// </summary>
		public class TRChannel
		{
            public TRChannel() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "TRCHANNEL";
			#region Table columns names
			/// <summary>
			/// channel name columns
			/// </summary>
			public static readonly string TRChannelName = "TRCHANNELNAME";
			/// <summary>
			/// Hall id column
			/// </summary>
			public static readonly string HallId = "TRHALLID";
			/// <summary>
			/// Place id column
			/// </summary>
			public static readonly string PlaceId = "TRPLACEID";
            #endregion			
        }
		/// <summary>
		/// TRDeviceId and TRChannelName are taken from TRDevice and TRChannel, so the join columns
		/// always stay equal.
		/// </summary>
		public class TRSession
		{
            public TRSession() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "TRSESSION";
			#region Table columns names
			/// <summary>
			/// TR session id column
			/// </summary>
			public static readonly string TRSessionId = "TRSESSIONID";
			/// <summary>
			/// TR session status id column
			/// </summary>
			public static readonly string TRSessionStatus = "TRSESSIONSTATUS";
			/// <summary>
			/// TR session start date/time
			/// </summary>
			public static readonly string TRSessionStart = "TRSESSIONSTART";
			/// <summary>
			/// Device id column
			/// </summary>
			public static readonly string TRDeviceId = TRDevice.TRDeviceId;
			/// <summary>
			/// Channel name column
			/// </summary>
			public static readonly string TRChannelName = TRChannel.TRChannelName;
			#endregion
		}
		/// <summary>
		/// TRSessionId is taken from TRSession and links each pause to its session.
		/// </summary>
		public class TRPause
		{
            public TRPause() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "TRPAUSE";
			#region Table columns names
			/// <summary>
			/// TR session Id column
			/// </summary>
			public static readonly string TRSessionId = TRSession.TRSessionId;
			/// <summary>
			/// TR pause id column
			/// </summary>
			public static readonly string TRPauseId = "TRPAUSEID";
			/// <summary>
			/// TR pause begin date/time
			/// </summary>
			public static readonly string TRPauseBegin = "TRPAUSEBEGIN";
			/// <summary>
			/// TR pause end date/time column
			/// </summary>
			public static readonly string TRPauseEnd = "TRPAUSEEND";
			/// <summary>
			/// TR pause active flag
			/// </summary>
			public static readonly string TRPauseActive = "TRPAUSEACTIVE";
			#endregion
		}
		/// <summary>
		/// This class describes the time-recording key/value configuration table.
		/// </summary>
		public class TRConfig
		{
            public TRConfig() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "TRCONFIG";
			#region Table columns names
			/// <summary>
			/// TR config key column
			/// </summary>
			public static readonly string TRConfigKey = "TRCONFIGKEY";
			/// <summary>
			/// TR Config value column
			/// </summary>
			public static readonly string TRConfigValue = "TRCONFIGVALUE";
			#endregion
		}
		#endregion
		#region RSONUM
		/// <summary>
		/// RSONUM description
		/// </summary>
		public class RSOrderNum
		{
            /// <summary>
            /// Only the table name is defined for this table.
            /// </summary>
            public RSOrderNum() { }

			///<summary>
			/// RSONUM table name
			///</summary>
			public static readonly string TableName = "RSORDERNUM";
		}
		#endregion

		#region Настройка Мобильных терминалов

        /// <summary>
        /// Конфигурация мобильных терминалов
        /// </summary>
        public class DocMobileCfg
        {
            /// <summary>
            /// ServerAddress through ServerSystemID (1–4) are CFGKEY values.
            /// </summary>
            public DocMobileCfg() { }

            /// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "DOCMOBILECFG";
			/// <summary>
			/// Поле ключа
			/// </summary>
			public static readonly string CfgKey = "CFGKEY";
			/// <summary>
			/// Поле значения
			/// </summary>
			public static readonly string CfgValue = "CFGVALUE";
			/// <summary>
			/// Ключ "Адрес сервера"
			/// </summary>
            public static readonly int ServerAddress = 1;
            /// <summary>
            /// Ключ "Порт сервера"
            /// </summary>
            public static readonly int ServerPort = 2;
            /// <summary>
            /// Ключ "Тип канала устройств"
            /// </summary>
            public static readonly int DeviceChannelType = 3;
            /// <summary>
            /// Ключ "ID системы на сервере"
            /// </summary>
            public static readonly int ServerSystemID = 4;
        }

        /// <summary>
        /// Лог обменов терминальных задач
        /// </summary>
        public class TaskTransLog
        {
            public TaskTransLog() { }

            /// <summary>
            /// Table name
            /// </summary>
            public static readonly string TableName = "TASKTRANSLOG";
            /// <summary>
            /// Код документа.
            /// </summary>
            public static readonly string DocID = "DOCID";
            /// <summary>
            /// Код типа состояния документа обмена.
            /// </summary>
            public static readonly string SyncStatus = "SYNCSTATUS";
            /// <summary>
            /// признак модификации
            /// </summary>
            public static readonly string IsModified = "ISMODIFIED";
        }

		/// <summary>
		/// DocRequest table
		/// </summary>
		public class DocRequest
		{
            public DocRequest() { }

			/// <summary>
			/// DocRequest table name
			/// </summary>
			public static readonly string TableName = "DOCREQUEST";
			/// <summary>
			/// DocID column name
			/// </summary>
			public static readonly string DocID = "DOCID";
			/// <summary>
			/// SAreaID column name
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// DocType column name
			/// </summary>
			public static readonly string DocType = "DOCTYPE";
			/// <summary>
			/// DocNum column name
			/// </summary>
			public static readonly string DocNum = "DOCNUM";
			/// <summary>
			/// DocDate column name
			/// </summary>
			public static readonly string DocDate = "DOCDATE";
			/// <summary>
			/// PriceType column name
			/// </summary>
			public static readonly string PriceType = "PRICETYPE";
			/// <summary>
			/// HeaderQty column name
			/// </summary>
			public static readonly string HeaderQty = "HEADERQTY";
			/// <summary>
			/// ItemsQty column name
			/// </summary>
			public static readonly string ItemsQty = "ITEMSQTY";
		}

		/// <summary>
		/// DocRequestHeader table
		/// </summary>
		public class DocRequestHeader
		{
            public DocRequestHeader() { }

			/// <summary>
			/// DocRequestHeader table name
			/// </summary>
			public static readonly string TableName = "DOCREQUESTHEADER";
			/// <summary>
			/// DocID column name
			/// </summary>
			public static readonly string DocID = "DOCID";
			/// <summary>
			/// SAreaID column name
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// FieldKey column name
			/// </summary>
			public static readonly string FieldKey = "FIELDKEY";
			/// <summary>
			/// FieldValue column name
			/// </summary>
			public static readonly string FieldValue = "FIELDVALUE";
		}

		/// <summary>
		/// DocRequestItems table
		/// </summary>
		public class DocRequestItems
		{
            public DocRequestItems() { }

			/// <summary>
			/// DocItems table name
			/// </summary>
			public static readonly string TableName = "DOCREQUESTITEMS";
			/// <summary>
			/// DocID column name
			/// </summary>
			public static readonly string DocID = "DOCID";
			/// <summary>
			/// SAreaID column name
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// DocItemNum column name
			/// </summary>
			public static readonly string DocItemNum = "DOCITEMNUM";
			/// <summary>
			/// PackID column name
			/// </summary>
			public static readonly string PackID = "PACKID";
			/// <summary>
			/// Quantity column name
			/// </summary>
			public static readonly string Quantity = "QUANTITY";
			/// <summary>
			/// Price column name
			/// </summary>
			public static readonly string Price = "PRICE";
		}

        /// <summary>
        /// ProblemDoc table
        /// </summary>
        public class ProblemDoc
        {
            public ProblemDoc() { }

            /// <summary>
            /// ProblemDoc table name
            /// </summary>
            public static readonly string TableName = "PROBLEMDOC";
            /// <summary>
            /// DocID column name
            /// </summary>
            public static readonly string DocID = "DOCID";
            /// <summary>
            /// SAreaID column name
            /// </summary>
            public static readonly string SAreaID = "SAREAID";
            /// <summary>
            /// TimeParsed column name
            /// </summary>
            public static readonly string TimeParsed = "TIMEPARSED";
            /// <summary>
            /// ParseMsg column name
            /// </summary>
            public static readonly string ParseMsg = "PARSEMSG";
        }

		/// <summary>
		/// Active station description table
		/// </summary>
		public class ActiveStation
		{
            public ActiveStation() { }

			/// <summary>
			/// Active work station's table name
			/// </summary>
			public static readonly string TableName = "ACTIVESTATION";
			/// <summary>
			/// StationID**
			/// </summary>
			public static readonly string StationID = "STATIONID";
            /// <summary>
            /// Station type
            /// </summary>
			public static readonly string StationType = "STATIONTYPE";
			/// <summary>
			/// Last activity's time
			/// </summary>
			public static readonly string ActivityTime = "ACTIVITYTIME";
			/// <summary>
			/// Maximal StationID length.
			/// </summary>
			public static readonly int StationIDMaxLength = 25;
		}

		/// <summary>
		/// MDSDoc manager description table
		/// </summary>
		public class MDSDocManagerCfg
		{
            /// <summary>
            /// The keys start at 100, not 1.
            /// </summary>
            public MDSDocManagerCfg() { }

			/// <summary>
			/// CashDesk configuration's table name
			/// </summary>
			public static readonly string TableName = "MDSDOCMANAGERCFG";
			/// <summary>
			/// Key field name
			/// </summary>
			public static readonly string Key = "CFGKEY";
			/// <summary>
			/// Value field name
			/// </summary>
			public static readonly string Value = "CFGVALUE";

			/// <summary>
			/// Use mobile document number prefix
			/// </summary>
			public static readonly int UseMDSDocPrefix = 100;
			/// <summary>
			/// Mobile document number prefix
			/// </summary>
			public static readonly int MDSDocPrefix = 101;
			/// <summary>
			/// Currency name
			/// </summary>
            public static readonly int CurrencyName = 102;
		}

		#endregion

		#region iCheck
		/// <summary>
		/// MDSICheck configuration
		/// </summary>
		public class MDSICheckCfg
		{
            /// <summary>
            /// The keys start at 100, as in MDSDocManagerCfg.
            /// </summary>
            public MDSICheckCfg() { }

			/// <summary>
			/// CashDesk configuration's table name
			/// </summary>
			public static readonly string TableName = "MDSICHECKCFG";
			/// <summary>
			/// Key field name
			/// </summary>
			public static readonly string Key = "CFGKEY";
			/// <summary>
			/// Value field name
			/// </summary>
			public static readonly string Value = "CFGVALUE";

			/// <summary>
			/// Server port
			/// </summary>
			public static readonly int ServerPort = 100;
			/// <summary>
			/// Cash profile ID
			/// </summary>
			public static readonly int CashProfileID = 101;
		}
		#endregion

        #region CMGR-835
        /// <summary>
        /// LocalCompanyRequest table
        /// </summary>
        public class LocalCompanyRequest
        {
            public LocalCompanyRequest() { }

            /// <summary>
            /// LocalCompanyRequest table name
            /// </summary>
            public static readonly string TableName = "LOCALCOMPANYREQUEST";

            /// <summary>
            /// CompanyRequestID column name
            /// </summary>
            public static readonly string CompanyRequestID = "COMPANYREQUESTID";

            /// <summary>
            /// CompanyName column name
            /// </summary>
            public static readonly string CompanyName = "COMPANYNAME";

            /// <summary>
            /// CompanySName column name
            /// </summary>
            public static readonly string CompanySName = "COMPANYSNAME";

            /// <summary>
            /// CertificateNum column name
            /// </summary>
            public static readonly string CertificateNum = "CERTIFICATENUM";

            /// <summary>
            /// MailAddr column name
            /// </summary>
            public static readonly string MailAddr = "MAILADDR";

            /// <summary>
            /// JuridicalAddr column name
            /// </summary>
            public static readonly string JuridicalAddr = "JURIDICALADDR";

            /// <summary>
            /// Phones column name
            /// </summary>
            public static readonly string Phones = "PHONES";

            /// <summary>
            /// RegistryNum column name
            /// </summary>
            public static readonly string RegistryNum = "REGISTRYNUM";

            /// <summary>
            /// TaxIdentNum column name
            /// </summary>
            public static readonly string TaxIdentNum = "TAXIDENTNUM";

            /// <summary>
            /// RequestSendTime column name
            /// </summary>
            public static readonly string RequestSendTime = "REQUESTSENDTIME";

            /// <summary>
            /// SAUserID column name
            /// </summary>
            public static readonly string SAUserID = "SAUSERID";

            /// <summary>
            /// SAUserName column name
            /// </summary>
            public static readonly string SAUserName = "SAUSERNAME";
            /// <summary>
            /// IsSent column name
            /// </summary>
            public static readonly string IsSent = "ISSENT";            
        }

        /// <summary>
        /// CompanyBackRequest table
        /// </summary>
        public class CompanyBackRequest
        {
            public CompanyBackRequest() { }

            /// <summary>
            /// CompanyBackRequest table name
            /// </summary>
            public static readonly string TableName = "COMPANYBACKREQUEST";

            /// <summary>
            /// CompanyRequestID column name
            /// </summary>
            public static readonly string CompanyRequestID = "COMPANYREQUESTID";

            /// <summary>
            /// SAreaID column name
            /// </summary>
            public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// SystemID column name
            /// </summary>
            public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// CompanyName column name
            /// </summary>
            public static readonly string CompanyName = "COMPANYNAME";

            /// <summary>
            /// CompanySName column name
            /// </summary>
            public static readonly string CompanySName = "COMPANYSNAME";

            /// <summary>
            /// CertificateNum column name
            /// </summary>
            public static readonly string CertificateNum = "CERTIFICATENUM";

            /// <summary>
            /// MailAddr column name
            /// </summary>
            public static readonly string MailAddr = "MAILADDR";

            /// <summary>
            /// JuridicalAddr column name
            /// </summary>
            public static readonly string JuridicalAddr = "JURIDICALADDR";

            /// <summary>
            /// Phones column name
            /// </summary>
            public static readonly string Phones = "PHONES";

            /// <summary>
            /// RegistryNum column name
            /// </summary>
            public static readonly string RegistryNum = "REGISTRYNUM";

            /// <summary>
            /// TaxIdentNum column name
            /// </summary>
            public static readonly string TaxIdentNum = "TAXIDENTNUM";

            /// <summary>
            /// RequestSendTime column name
            /// </summary>
            public static readonly string RequestSendTime = "REQUESTSENDTIME";

            /// <summary>
            /// SAUserID column name
            /// </summary>
            public static readonly string SAUserID = "SAUSERID";

            /// <summary>
            /// SAUserName column name
            /// </summary>
            public static readonly string SAUserName = "SAUSERNAME";
        }
        #endregion

		#region EC10_Modules
		/// <summary>
		/// Description of Hall objects
		/// </summary>
		public class Hall
		{
            public Hall() { }

			/// <summary>
			/// Hall's table name
			/// </summary>
			public static readonly string TableName = "HALL";
			/// <summary>
			/// Hall's ID
			/// </summary>
			public static readonly string HallId = "HALLID";
			/// <summary>
			/// CashDesk zone ID
			/// </summary>
			public static readonly string SAreaId = "SAREAID";
			/// <summary>
			/// Hall's name
			/// </summary>
			public static readonly string HallName = "HALLNAME";
		}

		/// <summary>
		/// Description places
		/// </summary>
		public class Place
		{
            public Place() { }

			/// <summary>
			/// Place's table name
			/// </summary>
			public static readonly string TableName = "PLACE";
			/// <summary>
			/// Place's ID
			/// </summary>
			public static readonly string PlaceId = "PLACEID";
			/// <summary>
			/// Place's hall ID
			/// </summary>
			public static readonly string HallId = "HALLID";
			/// <summary>
			/// Place's name
			/// </summary>
			public static readonly string PlaceName = "PLACENAME";
			/// <summary>
			/// Place's tariff
			/// </summary>
			public static readonly string PlaceTariff = "PLACETARIFF";
		}
		#endregion

		#region WgPlugin
		/// <summary>
		/// WgPlugin Connection.
		/// </summary>
		public class WGPluginCon
		{
            public WGPluginCon() { }

			/// <summary>
			/// Connection tables name.
			/// </summary>
			public static readonly string TableName = "WGPLUGINCON";
			/// <summary>
			/// Connection's ID.
			/// </summary>
			public static readonly string PluginConID = "PLUGINCONID";
			/// <summary>
			/// Conneсtion's name.
			/// </summary>
			public static readonly string ConName = "CONNAME";
		}

		/// <summary>
		/// Description WgPlugin group.
		/// </summary>
		public class WGPluginGrp
		{
            public WGPluginGrp() { }

			/// <summary>
			/// WgPlugin group;s table name.
			/// </summary>
			public static readonly string TableName = "WGPLUGINGRP";
			/// <summary>
			/// UID - WgPlugin group's ID.
			/// </summary>
			public static readonly string PluginGrpID = "PLUGINGRPID";
			/// <summary>
			/// WG plugin group's name.
			/// </summary>
			public static readonly string PluginGrpName = "PLUGINGRPNAME";
			/// <summary>
			/// WgPlugin connection ID.
			/// </summary>
			public static readonly string PluginConID = "PLUGINCONID";
			/// <summary>
			/// WgPlugin function's state (active/inactive).
			/// </summary>
			public static readonly string IsActive = "ISACTIVE";
		}

		/// <summary>
		/// Description WgPlugin functon.
		/// </summary>
		public class WGPluginFunc
		{
            public WGPluginFunc() { }

			/// <summary>
			/// WgPlugin function's table name.
			/// </summary>
			public static readonly string TableName = "WGPLUGINFUNC";
			/// <summary>
			/// UID - WgPlugin function's ID.
			/// </summary>
			public static readonly string FuncID = "FUNCID";
			/// <summary>
			/// User abstract WgPlugin function's name.
			/// </summary>
			public static readonly string FuncName = "FUNCNAME";
			/// <summary>
			/// WgPlugin group's ID.
			/// </summary>
			public static readonly string PluginGrpID = "PLUGINGRPID";
			/// <summary>
			/// WgPlugin function's query.
			/// </summary>
			public static readonly string QueryText = "QUERYTEXT";
			/// <summary>
			/// Query type.
			/// </summary>
			public static readonly string QueryType = "QUERYTYPE";
			/// <summary>
			/// Query is shared by connection.
			/// </summary>
			public static readonly string SharedConnection = "SHAREDCONNECTION";
		}

		/// <summary>
		/// WgPlugin description param.
		/// </summary>
		public class WGPluginParam
		{
            public WGPluginParam() { }

			/// <summary>
			/// WgPlugin param's table name.
			/// </summary>
			public static readonly string TableName = "WGPLUGINPARAM";
			/// <summary>
			/// WgPlugin param's ID.
			/// </summary>
			public static readonly string ParamID = "PARAMID";
			/// <summary>
			/// WgPlugin param's name.
			/// </summary>
			public static readonly string ParamName = "PARAMNAME";
			/// <summary>
			/// Function's ID.
			/// </summary>
			public static readonly string FuncID = "FUNCID";
			/// <summary>
			/// Table's name.
			/// </summary>
			public static readonly string ParamTableName = "TABLENAME";
			/// <summary>
			/// Field's name.
			/// </summary>
			public static readonly string FieldName = "FIELDNAME";
		}
		#endregion

		#region WebGate
		/// <summary>
		/// Web gate table
		/// </summary>
		public class WebGateCfg
		{
            public WebGateCfg() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "WEBGATECFG";
			/// <summary>
			/// Ключ
			/// </summary>
			public static readonly string CfgKey = "CFGKEY";
			/// <summary>
			/// Значение
			/// </summary>
			public static readonly string CfgValue = "CFGVALUE";
		}

		/// <summary>
		/// This class describes the web gate plugin table: plugin id, active flag and pool size.
		/// </summary>
		public class WebGatePluginCfg
		{
            public WebGatePluginCfg() { }

			/// <summary>
			/// Web gate plugin table
			/// </summary>
			public static readonly string TableName = "WEBGATEPLUGINCFG";
			/// <summary>
			/// plugin ID
			/// </summary>
			public static readonly string PluginID = "PLUGINID";
			/// <summary>
			/// active state
			/// </summary>
			public static readonly string IsActive = "ISACTIVE";
			/// <summary>
			/// pool size
			/// </summary>
			public static readonly string PoolSize = "POOLSIZE";
		}
		#endregion

        #region Покупка. Киоск

		/// <summary>
		/// Настройки пакетного режима
		/// </summary>
		public class MDSKioskTermNetCfg
		{
            /// <summary>
            /// Keys 100–103 are CFGKEY values. CashProfileID = 103 matches
            /// MDSKioskTermComCfg.CashProfileIDKey.
            /// </summary>
            public MDSKioskTermNetCfg() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "MDSKIOSKTERMNETCFG";
			/// <summary>
			/// Поле ключа
			/// </summary>
            public static readonly string Key = "CFGKEY";
			/// <summary>
			/// Поле значения
			/// </summary>
			public static readonly string Value = "CFGVALUE";
            /// <summary>
            /// Порт входящих заявок
            /// </summary>
            public static readonly int ServerPort = 100;
            /// <summary>
            /// Параметр подключения к серверу данных
            /// </summary>
            public static readonly int DataServerParam = 101;
            /// <summary>
            /// Добавка к списку ид. касс для работы в отложенном режиме
            /// </summary>
            public static readonly int PostponeModePrefix = 102;
            /// <summary>
            /// Ид. профиля кассы
            /// </summary>
            public static readonly int CashProfileID = 103;
		}

		/// <summary>
		/// MDS Kiosk					
		/// MDS Terminal conguration table - базовое оборудование терминалов киоска Проезд
		/// </summary>
		public class MDSKioskTerm
		{
            public MDSKioskTerm() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "MDSKIOSKTERM";
			/// <summary>
			/// Идентификатор
			/// </summary>
			public static readonly string DeviceID = "DEVICEID";
			/// <summary>
			/// Номер порта (СОМ-, LPT-) для соответствующих устройств
			/// </summary>
			public static readonly string PortNumber = "PORTNUMBER";
		}

		/// <summary>
		/// MDS Terminal configuration
		/// </summary>
		public class MDSKioskTermCfg
		{
            public MDSKioskTermCfg() { }
            
            /// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "MDSKIOSKTERMCFG";
			/// <summary>
			/// ID терминала
			/// </summary>
			public static readonly string DeviceID = "DEVICEID";
			/// <summary>
			/// Ключ
			/// </summary>
			public static readonly string Key = "CFGKEY";
			/// <summary>
			/// Значение
			/// </summary>
			public static readonly string Value = "CFGVALUE";
		}
		/// <summary>
		/// MDSKIosk			
		/// MDS Terminal configuration
		/// </summary>
		public class MDSKioskTermComCfg
		{
            /// <summary>
            /// CashProfileIDKey is 103, the same key number as MDSKioskTermNetCfg.CashProfileID.
            /// </summary>
            public MDSKioskTermComCfg() { }
            
            /// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "MDSKIOSKTERMCOMCFG";
			/// <summary>
			/// Идентификатор
			/// </summary>
			public static readonly string DeviceID = "DEVICEID";
			/// <summary>
			/// Ключ
			/// </summary>
            public static readonly string Key = "CFGKEY";
			/// <summary>
			/// Значение
			/// </summary>
			public static readonly string Value = "CFGVALUE";
            /// <summary>
            /// Ключ идентификатора профиля кассы
            /// </summary>
            public static readonly int CashProfileIDKey = 103;
		}

        #endregion

        #region Покупка. ПДТ
		/// <summary>
		/// Настройки пакетного режима
		/// </summary>
		public class PDTPluginCfg
		{
            public PDTPluginCfg() { }

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "PDTPLUGINCFG";
			/// <summary>
			/// Поле ключа
			/// </summary>
			public static readonly string PluginID = "PLUGINID";
			/// <summary>
			/// Поле значения
            /// Активность
			/// </summary>
			public static readonly string IsActive = "ISACTIVE";
		}
        #endregion

        #region REST
		/// <summary>
		/// Остатки
		/// </summary>
		public class Rest
		{
            public Rest() { }
            
            /// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "REST";

			/// <summary>
			/// Ид. зоны реализации
			/// </summary>
			public static readonly string SAreaID = "SAREAID";

			/// <summary>
			/// Ид. склада
			/// </summary>
			public static readonly string WarehouseID = "WAREHOUSEID";

			/// <summary>
			/// Ид. упаковки товара
			/// </summary>
			public static readonly string PackID = "PACKID";

			/// <summary>
			/// Дата
			/// </summary>
			public static readonly string RestDate = "RESTDATE";

			/// <summary>
			/// Количество
			/// </summary>
			public static readonly string RestQuant = "RESTQUANT";
		}
        #endregion

		#region Плагины
		/// <summary>
		/// WgPluginSettings Table
		/// </summary>
		public class WGPluginSettings
		{
            public WGPluginSettings() { }

			/// <summary>
			/// WgPluginSettings Table name
			/// </summary>
			public static readonly string TableName = "WGPLUGINSETTINGS";
			/// <summary>
			/// PluginID
			/// </summary>
			public static readonly string PluginIdFieldName = "PLUGINID";
			/// <summary>
			/// Version
			/// </summary>
			public static readonly string VersionFieldName = "VERSION";
			/// <summary>
			/// Settings data
			/// </summary>
			public static readonly string SettingsDataFieldName = "DATA";
		}
		#endregion

		#region MARKETING

		/// <summary>
		/// Реалізації на бек (SalesBonus)
		/// SalesBonus description
		/// </summary>
		public class SalesBonus
		{
            public SalesBonus() { }

            /// <summary>
			/// Bonus Transaction table name
			/// </summary>
			public static readonly string TableName = "SALESBONUS";
			/// <summary>
			/// Bonus Transaction ID**
			/// </summary>
			public static readonly string BonusTransID = "BONUSTRANSID";
			/// <summary>
			/// CashDesk system ID
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";
			/// <summary>
			/// Ид. зоны реализации
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// Session ID
			/// </summary>
			public static readonly string SessID = "SESSID";
            /// <summary>
            /// Receipt number in session
            /// </summary>
			public static readonly string SRecNum = "SRECNUM";
			/// <summary>
			/// Operator ID
			/// </summary>
			public static readonly string UserID = "USERID";
            /// <summary>
            /// Client ID
            /// </summary>
			public static readonly string ClientID = "CLIENTID";
            /// <summary>
            /// Discount Card ID
            /// </summary>
			public static readonly string DCardID = "DCARDID";
			/// <summary>
			/// Currency ID
			/// </summary>
			public static readonly string CurrencyID = "CIRRENCYID";
			/// <summary>
			/// Account type
			/// </summary>
			public static readonly string AccountType = "ACCOUNTTYPE";
			/// <summary>
			/// Transaction type
			/// </summary>
			public static readonly string TransType = "TRANSTYPE";
			/// <summary>
			/// Transaction sum
			/// </summary>
			public static readonly string BonusSum = "BONUSSUM";
			/// <summary>
			/// Операция подтверждена
			/// CheckDigit confirm
			/// </summary>
			public static readonly string Signature = "SIGNATURE";
			/// <summary>
			/// End transaction time (UTС-time)
			/// </summary>
			public static readonly string TransTime = "TRANSTIME";
			/// <summary>
			/// Transaction type
			/// </summary>
			public static readonly string AccountDocSource = "ACCOUNTDOCSOURCE";
		}

        /// <summary>
        /// Таблица картки складу
        /// </summary>
		public class ComposCard
		{
            public ComposCard() { }

            /// <summary>
            /// Имя таблицы
            /// </summary>
			public static readonly string TableName = "COMPOSCARD";
            /// <summary>
            /// Ид. картки складу
            /// </summary>
            public static readonly string ComposCardID = "COMPOSCARDID";
            /// <summary>
            /// Смак
            /// </summary>
            public static readonly string Taste = "TASTE";
            /// <summary>
            /// Вигляд
            /// </summary>
            public static readonly string Appearence = "APPEARENCE";
            /// <summary>
            /// Норма МБ
            /// </summary>
            public static readonly string NormMB = "NORMMB";
            /// <summary>
            /// Норма FX
            /// </summary>
            public static readonly string NormFX = "NORMFX";
            /// <summary>
            /// Номер картки
            /// </summary>
            public static readonly string ComposCardNum = "COMPOSCARDNUM";
            /// <summary>
            /// Дата створення картки
            /// </summary>
            public static readonly string ComposCardDate = "ComposcardDate";
            /// <summary>
            /// Коментар
            /// </summary>
            public static readonly string CardComment = "CARDCOMMENT";
            /// <summary>
            /// Льоцт (колір)
            /// </summary>
            public static readonly string Production = "PRODUCTION";
            /// <summary>
            /// Особливості ціни
            /// </summary>
            public static readonly string Feature = "FEATURE";
            /// <summary>
            /// Ціна за кг в меню
            /// </summary>
            public static readonly string MenuWeight = "MENUWEIGHT";
		}

        /// <summary>
        /// Таблица составляющих картки складу
        /// </summary>
        public class ComposIngr
        {
            public ComposIngr() { }

            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "COMPOSINGR";
            /// <summary>
            /// Ид. картки складу
            /// </summary>
            public static readonly string ComposIngrID = "COMPOSINGRID";
            /// <summary>
            /// Ид. картки складу
            /// </summary>
            public static readonly string ComposCardID = "COMPOSCARDID";
            /// <summary>
            /// Ид. товару
            /// </summary>
            public static readonly string ArtID = "ARTID";
            /// <summary>
            /// Вага нетто
            /// </summary>
            public static readonly string NetWeight = "NETWEIGHT";
            /// <summary>
            /// Вага брутто
            /// </summary>
            public static readonly string GrossWeight = "GROSSWEIGHT";
            /// <summary>
            /// Вага
            /// </summary>
            public static readonly string Weight = "WEIGHT";
            /// <summary>
            /// Ціна закупівлі
            /// </summary>
            public static readonly string PurchPrice = "PURCHPRICE";
            /// <summary>
            /// Дата ціни закупівлі
            /// </summary>
            public static readonly string ComposIngrDate = "COMPOSINGRDATE";
        }

        #endregion

        #region ACCOUNTING

        /// <summary>
        /// Keys of the request items of an account request; the processing server reads them as
        /// AccountRequestKey, so each has that key's number.
        /// </summary>
        public enum AccParamName
        {
            AccountTypeId = AccountRequestKey.AccountType,
            ClientID = AccountRequestKey.ClientID,
            CurrencyID = AccountRequestKey.CurrencyID,
            AccountSum = AccountRequestKey.AccountSum,
            MaxCredit = AccountRequestKey.MaxCredit,
            IsBlocked = AccountRequestKey.IsBlocked,
            Comment = AccountRequestKey.Comment,
            EntityType = AccountRequestKey.AuSummValue + 1
        }

        /// <summary>
        /// The account tables come in three variants: local (TableName), sync (SyncTableName) and
        /// root server (RootTableName). The column names are the same in all three. Ids are split
        /// into two parts, ...ID1 and ...ID2, so a key lookup needs both.
        /// </summary>
        public class Account
        {
            /// <summary>
			/// Account table name
			/// </summary>
			public static readonly string TableName = "ACCOUNT";
			/// <summary>
			/// Имя таблицы синхронизации
			/// </summary>
			public static readonly string SyncTableName = "ACCOUNTSYNC";
			/// <summary>
			/// Имя таблицы синхронизации на головном сервере
			/// </summary>
            public static readonly string RootTableName = "ACCOUNTROOT";
			/// <summary>
			/// Account identifier
			/// </summary>
			public static readonly string AccountID1 = "ACCOUNTID1";
			/// <summary>
			/// Second part of the individual account identifier
			/// </summary>
			public static readonly string AccountID2 = "ACCOUNTID2";
			/// <summary>
			/// Account type ID
			/// </summary>
			public static readonly string AccountTypeID = "ACCOUNTTYPEID";
			/// <summary>
			/// Client ID
			/// </summary>
			public static readonly string ClntID = "CLNTID";
			/// <summary>
			/// Currency ID
			/// </summary>
			public static readonly string CurrencyID = "CURRENCYID";
			/// <summary>
			/// Account balance sum
			/// </summary>
			public static readonly string AccountSum = "ACCOUNTSUM";
			/// <summary>
			/// Maximum credit size
			/// </summary>
			public static readonly string MaxCredit = "MAXCREDIT";
			/// <summary>
			/// Account is locked
			/// </summary>
			public static readonly string IsBlocked = "ISBLOCKED";
			/// <summary>
			/// Account that was created on the server "Local"
			/// (for synchronization it's necessary to set flag IsLocal=2)
			/// </summary>
			public static readonly string IsLocal = "ISLOCAL";
			/// <summary>
			/// Account is closed
			/// </summary>
			public static readonly string IsClosed = "ISCLOSED";
			/// <summary>
			/// Account opening time (UTС-time)
			/// </summary>
			public static readonly string OpenTime = "OPENTIME";
			/// <summary>
			/// Account closing time (UTС-time)
			/// </summary>
            public static readonly string CloseTime = "CLOSETIME";

			/// <summary>
			/// Description of document
			/// </summary>
			public static readonly string Description = "DESCRIPTION";

			/// <summary>
			/// Признак статуса синхронизации
			/// </summary>
            public static readonly string SyncStatusFlag = "SYNCSTATUSFLAG";
        }

		/// <summary>
		/// Accouning Document Table Description
		/// </summary>
        public class AccountDoc
        {
            /// <summary>
			/// AccountDoc table name
			/// </summary>
			public static readonly string TableName = "ACCOUNTDOC";
			/// <summary>
			/// Имя таблицы синхронизации
			/// </summary>
			public static readonly string SyncTableName = "ACCOUNTDOCSYNC";
			/// <summary>
			/// Имя таблицы синхронизации на головном сервере
			/// </summary>
            public static readonly string RootTableName = "ACCOUNTDOCROOT";
			/// <summary>
			/// ID документа
			/// </summary>
			public static readonly string AccountDocID1 = "ACCOUNTDOCID1";
			/// <summary>
			/// Второй часть ID документа
			/// </summary>
			public static readonly string AccountDocID2 = "ACCOUNTDOCID2";
			/// <summary>
			/// ID валюты
			/// </summary>
			public static readonly string CurrencyID = "CURRENCYID";
			/// <summary>
			/// Текущий курс валюты на момент записи документа
			/// </summary>
			public static readonly string CurrencyRate = "CURRENCYRATE";
			/// <summary>
			/// Сумма документа
			/// </summary>
			public static readonly string DocSum = "DOCSUM";
			/// <summary>
			/// Номер дисконтной карточки
			/// </summary>
			public static readonly string DCardID = "DCARDID";
			/// <summary>
			/// ID зоны реализации, где сформирован документ
			/// </summary>
			public static readonly string SAreaID = "SAREAID";
			/// <summary>
			/// ID рабочей станции, где сформирован документ
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";
			/// <summary>
			/// Время возникновения документа (UTС-time)
			/// </summary>
			public static readonly string AccountDocTime = "ACCOUNTDOCTIME";
			/// <summary>
			/// Источник документа (идентификатор документа в головной системе)
			/// </summary>
            public static readonly string AccountDocSource = "ACCOUNTDOCSOURCE";
			/// <summary>
			/// Тип документа
			/// </summary>
			public static readonly string AccountDocType = "ACCOUNTDOCTYPE";
			/// <summary>
			/// Ид. родительского документа
			/// </summary>
			public static readonly string ParentDocID1 = "PARENTDOCID1";
			/// <summary>
			/// Ид. родительского документа
			/// </summary>
			public static readonly string ParentDocID2 = "PARENTDOCID2";
			/// <summary>
			/// Кол-во записей в трансакции
			/// </summary>
			public static readonly string TransItemsCount = "TRANSITEMSCOUNT";
		}

		/// <summary>
		/// Accouning Transaction Table Description
		/// </summary>
        public class AccountTrans
        {
            /// <summary>
			/// AccountTrans table name
			/// </summary>
			public static readonly string TableName = "ACCOUNTTRANS";
			/// <summary>
			/// Имя таблицы синхронизации
			/// </summary>
			public static readonly string SyncTableName = "ACCOUNTTRANSSYNC";
			/// <summary>
			/// Имя таблицы синхронизации на головном сервере
			/// </summary>
            public static readonly string RootTableName = "ACCOUNTTRANSROOT";
			/// <summary>
			/// ID документа
			/// </summary>
			public static readonly string AccountDocID1 = "ACCOUNTDOCID1";
			/// <summary>
			/// Второй часть ID документа
			/// </summary>
			public static readonly string AccountDocID2 = "ACCOUNTDOCID2";
			/// <summary>
			/// Порядок записи в трансакции
			/// </summary>
			public static readonly string ItemOrder = "ITEMORDER";
			/// <summary>
			/// Account identifier
			/// </summary>
			public static readonly string AccountID1 = "ACCOUNTID1";
			/// <summary>
			/// Second part of the individual account identifier
			/// </summary>
			public static readonly string AccountID2 = "ACCOUNTID2";
			/// <summary>
			/// Transaction sum
			/// </summary>
			public static readonly string TransSum = "TRANSSUM";
			/// <summary>
			/// Transaction sum
			/// </summary>
			public static readonly string DocTransSum = "DOCTRANSSUM";
			/// <summary>
			/// Тип действия 
			/// </summary>
			public static readonly string ActionType = "ACTIONTYPE";
			/// <summary>
			/// Текущий курс валюты на момент записи документа
			/// </summary>
			public static readonly string CurrencyRate = "CURRENCYRATE";
		}

		/// <summary>
		/// Description currency
		/// </summary>
        public class Currency
        {
            /// <summary>
			/// Currency table name
			/// </summary>
			public static readonly string TableName = "CURRENCY";
			/// <summary>
			/// ID currency table
			/// </summary>
			public static readonly string CurrencyID = "CURRENCYID";
			/// <summary>
			/// Currency name
			/// </summary>
			public static readonly string CurrencyName = "CURRENCYNAME";
			/// <summary>
			/// Currency rate
			/// </summary>
			public static readonly string CurrencyRate = "CURRENCYRATE";
		}

		/// <summary>
		/// Description account types
		/// </summary>
        public class AccountType
        {
            /// <summary>
			/// Account types table name
			/// </summary>
			public static readonly string TableName = "ACCOUNTTYPE";
			/// <summary>
			/// ID account type
			/// </summary>
			public static readonly string AccountTypeID = "ACCOUNTTYPEID";
			/// <summary>
			/// Account type's name
			/// </summary>
			public static readonly string AccountTypeName = "ACCOUNTTYPENAME";
			/// <summary>
			/// Account type
			/// </summary>
			public static readonly string AccountTypeValue = "ACCOUNTTYPEVALUE";
			/// <summary>
			/// Account kind
			/// </summary>
			public static readonly string AccountKindValue = "ACCOUNTKINDVALUE";
			/// <summary>
			/// Maximum credit size
			/// </summary>
			public static readonly string MaxCredit = "MAXCREDIT";
		}

		/// <summary>
		/// Описывает таблицу PaymentScheme
		/// </summary>
		public class PaymentScheme 
		{
            public PaymentScheme() { }
            
            /// <summary>
			/// PaymentScheme
			/// </summary>
			public static readonly string TableName = "PAYMENTSCHEME";

			/// <summary>
			/// PaymentSchemeID
			/// </summary>
			public static readonly string PaymentSchemeID = "PAYMENTSCHEMEID";

			/// <summary>
			/// PaymentSchemeName
			/// </summary>
			public static readonly string PaymentSchemeName = "PAYMENTSCHEMENAME";
		}

		/// <summary>
		/// Описывает таблицу PaymentSchemeItems
		/// </summary>
		public class PaymentSchemeItems 
		{
            public PaymentSchemeItems() { }

			/// <summary>
			/// PaymentSchemeItems
			/// </summary>
			public static readonly string TableName = "PAYMENTSCHEMEITEMS";

			/// <summary>
			/// PaymentSchemeID
			/// </summary>
			public static readonly string PaymentSchemeID = "PAYMENTSCHEMEID";

			/// <summary>
			/// AccountTypeID
			/// </summary>
			public static readonly string AccountTypeID = "ACCOUNTTYPEID";

			/// <summary>
			/// CurrencyID
			/// </summary>
			public static readonly string CurrencyID = "CURRENCYID";
			/// <summary>
			/// OrderKey
			/// </summary>
			public static readonly string OrderKey = "ORDERKEY"; 
		}

		/// <summary>
		/// PCDataSyncDirs table
		/// </summary>
        public class PCDataSyncDirs
        {
            public PCDataSyncDirs() { }

            /// <summary>
			/// PCDataSyncDirs table name
			/// </summary>
			public static readonly string TableName = "PCDATASYNCDIRS";
			/// <summary>
			/// DirName column
			/// </summary>
			public static readonly string DirName = "DIRNAME";
		}

		/// <summary>
		/// Таблица клубов лояльности
		/// </summary>
        public class LoyaltyClub
        {
            public LoyaltyClub() { }

            /// <summary>
            /// LoyaltyClub
            /// </summary>
			public static readonly string TableName = "LOYALTYCLUB";

            /// <summary>
            /// LoyaltyClubID
            /// </summary>
			public static readonly string LoyaltyClubID = "LOYALTYCLUBID";

			/// <summary>
			/// Имя клиентской группы
			/// </summary>
			public static readonly string LoyaltyClubName = "LOYALTYCLUBNAME";
			/// <summary>
			/// Запрашивать ли PINCode
			/// </summary>
			public static readonly string AskPINCode = "ASKPINCODE";
			/// <summary>
			/// ID валюты
			/// </summary>
			public static readonly string CurrencyID = "CURRENCYID";
			/// <summary>
			/// ID типа накопительного счета
			/// </summary>
			public static readonly string AccumAccountTypeID = "ACCUMACCOUNTTYPEID";
			/// <summary>
			/// ID типа бонусного счета
			/// </summary>
			public static readonly string BonusAccountTypeID = "BONUSACCOUNTTYPEID";
		}

		/// <summary>
		/// Бонусные транзакции на бэк
		/// </summary>
		public class BackAccountTrans
		{
            public BackAccountTrans() { }

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "BACKACCOUNTTRANS";

			/// <summary>
			/// Ид. бонусной транзакции
			/// </summary>
			public static readonly string BackAccountTransID = "BACKACCOUNTTRANSID";

			/// <summary>
			/// Ид. зоны реализации
			/// </summary>
			public static readonly string SAreaID = "SAREAID";

			/// <summary>
			/// Ид. системы
			/// </summary>
			public static readonly string SystemID = "SYSTEMID";

			/// <summary>
			/// Ид. клиента
			/// </summary>
			public static readonly string ClientID = "CLNTID";

			/// <summary>
			/// Ид. валюты
			/// </summary>
			public static readonly string CurrencyID = "CURRENCYID";

			/// <summary>
			/// Ид. типа счета
			/// </summary>
			public static readonly string AccountTypeID = "ACCOUNTTYPEID";

			/// <summary>
			/// Тип транзакции
			/// </summary>
			public static readonly string TransType = "TRANSTYPE";

			/// <summary>
			/// Время транзакции
			/// </summary>
			public static readonly string TransTime = "TRANSTIME";

			/// <summary>
			/// Сумма транзакции
			/// </summary>
			public static readonly string TransSum = "TRANSSUM";
			
			/// <summary>
			/// Создавать ли счет автоматически в случае его отсутствия
			/// </summary>
			public static readonly string AutoCreateAccount = "AUTOCREATEACCOUNT";

			/// <summary>
			/// Документы обработанные из программы сбора накоплений
			/// </summary>
			public static readonly string AccountDocSource = "ACCOUNTDOCSOURCE";

		}

		/// <summary>
		/// Лог на бек
		/// </summary>
		public class ImportTransLog
		{
            public ImportTransLog() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "IMPORTTRANSLOG";
			/// <summary>
			/// Идентификатор транзакции
			/// </summary>
			public static readonly string TransLogID = "TRANSLOGID";
			/// <summary>
			/// Код ошибки
			/// </summary>
			public static readonly string ErrorCode = "ERRORCODE";
			/// <summary>
			/// Само сообщение
			/// </summary>
			public static readonly string Message = "LOGMESSAGE";
			/// <summary>
			/// Время обработки
			/// </summary>
			public static readonly string TimeParsed = "TIMEPARSED";
		}

		/// <summary>
		/// Бонусные остатки на головном сервере для передачи на кассу
		/// </summary>
		public class PCClntSum
		{
            public PCClntSum() { }

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "PCCLNTSUM";

			/// <summary>
			/// Ид. клиента
			/// </summary>
			public static readonly string ClntID = "CLNTID";

            /// <summary>
            /// Ид. валютного счета
            /// </summary>
            public static readonly string CurrencyID = "CURRENCYID";

			/// <summary>
			/// Ид. программы лояльности
			/// </summary>
			public static readonly string LoyaltyClubID = "LOYALTYCLUBID";

			/// <summary>
			/// Сумма накпоительного счета
			/// </summary>
			public static readonly string Sum = "CLNTSUM";

			/// <summary>
			/// Сумма бонусного счета
			/// </summary>
			public static readonly string ClntBonus = "CLNTBONUS";

			/// <summary>
			/// Время обновления
			/// </summary>
			public static readonly string UpdateTime = "UPDATETIME";
		}
        #endregion

        #region ProcessPump
		/// <summary>
		/// конфигурация таблицы обработки данных
		/// </summary>
		public class ProcessingPumpConfig 
		{
            public ProcessingPumpConfig() { }

			/// <summary>
			/// Table name
			/// </summary>
			public static readonly string TableName = "PROCESSINGPUMPCFG";
			/// <summary>
			/// Поле ключа
			/// </summary>
			public static readonly string Key = "CFGKEY";
			/// <summary>
			/// Поле значения
			/// </summary>
			public static readonly string Value = "CFGVALUE";
			/// <summary>
			/// Поле описания
			/// </summary>
			public static readonly string Description = "Description";
			/// <summary>
			/// кол-во одновременно обрабатываемых участков
			/// </summary>
			public static readonly string DataQuant = "DATAQUANT";
			/// <summary>
			/// период очищения неотловленных директорий
			/// </summary>
			public static readonly string DataProcessPeriod = "DATAPROCESSPERIOD";
			/// <summary>
			/// Максимальное кол-во пакетов в директории
			/// </summary>
			public static readonly string DirMaxPackets = "DIRMAXPACKETS";
		}
        #endregion

		#region SAREAMGR

        #region Анкетирование клиентов

		/// <summary>
		/// Описывает таблицу LocalClntFormResult
		/// </summary>
        public class LocalClntFormResult 
        {
            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "LOCALCLNTFORMRESULT";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид записи о заполнении анкеты
            /// </summary>
			public static readonly string ClntFormResultID = "CLNTFORMRESULTID";

            /// <summary>
            /// Анкета для какой системы предназначена
            /// </summary>
			public static readonly string TargetSystem = "TARGETSYSTEM";

            /// <summary>
            /// Ид. формы
            /// </summary>
			public static readonly string ClntFormID = "CLNTFORMID";

            /// <summary>
            /// Количество полей в этой записи о заполнении
            /// </summary>
			public static readonly string ItemsCount = "ITEMSCOUNT";

            /// <summary>
            /// Время заполнения
            /// </summary>
			public static readonly string FillTime = "FILLTIME";

            /// <summary>
            /// ID client
            /// </summary>
            public static readonly string ClntID = "CLNTID";
        }

		/// <summary>
		/// Описывает таблицу LocalClntFormResultItems
		/// </summary>
        public class LocalClntFormResultItems 
        {
            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "LOCALCLNTFORMRESULTITEMS";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид записи о заполнении анкеты
            /// </summary>
			public static readonly string ClntFormResultID = "CLNTFORMRESULTID";

            /// <summary>
            /// Ид. поля
            /// </summary>
			public static readonly string ClntFormItemID = "CLNTFORMITEMID";

            /// <summary>
            /// Значение поля
            /// </summary>
			public static readonly string ClntFormItemVal = "CLNTFORMITEMVAL";
        }
		/// <summary>
		/// Описывает таблицу SAMClntFormResult
		/// </summary>
		public class SAMClntFormResult
		{
		   /// <summary>
		   /// The form-result tables on the zonal manager side. Their column names equal those of
		   /// LocalClntFormResult.
		   /// </summary>
		   public SAMClntFormResult() {}

		   /// <summary>
		   /// Имя таблицы
		   /// </summary>
		   public static readonly string TableName = "SAMCLNTFORMRESULT";

		   /// <summary>
		   /// SAreaID, SystemID and ClntFormResultID together identify one filled form.
		   /// </summary>
		   public static readonly string SAreaID = "SAREAID";
		   public static readonly string SystemID = "SYSTEMID";

		   /// <summary>
		   /// Ид записи о заполнении анкеты
		   /// </summary>
		   public static readonly string ClntFormResultID = "CLNTFORMRESULTID";

		   /// <summary>
		   /// Columns of the form result.
		   /// </summary>
		   public static readonly string ClntFormID = "CLNTFORMID";

		   /// <summary>
		   /// Количество полей в записи о заполнении
		   /// </summary>
		   public static readonly string ItemsCount = "ITEMSCOUNT";
		   /// <summary>
		   /// The fill time and client columns.
		   /// </summary>
		   public static readonly string FillTime = "FILLTIME";
		   public static readonly string ClntID = "CLNTID";
		}

		/// <summary>
		/// Описывает таблицу SAMClntFormResultItems
		/// </summary>
		public class SAMClntFormResultItems
		{
		   /// <summary>
		   /// The item rows of a form result, keyed like SAMClntFormResult plus CLNTFORMITEMID.
		   /// </summary>
		   public SAMClntFormResultItems() {}

		   /// <summary>
		   /// Имя таблицы
		   /// </summary>
		   public static readonly string TableName = "SAMCLNTFORMRESULTITEMS";
		   /// <summary>
		   /// These two columns, together with the result id, link each item to its form result.
		   /// </summary>
		   public static readonly string SAreaID = "SAREAID";	
		   public static readonly string SystemID = "SYSTEMID";

		   /// <summary>
		   /// Ид записи о заполнении анкеты
		   /// </summary>
		   public static readonly string ClntFormResultID = "CLNTFORMRESULTID";
		   /// <summary>
		   /// The field id and its value.
		   /// </summary>
		   public static readonly string ClntFormItemID = "CLNTFORMITEMID";
		   public static readonly string ClntFormItemVal = "CLNTFORMITEMVAL";
		}

        #endregion
        #region Запросы клиентов
		/// <summary>
		/// Описывает таблицу LocalRequest
		/// </summary>
        public class LocalRequest 
        {
            public LocalRequest() { }

            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "LOCALREQUEST";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид записи о запросе
            /// </summary>
			public static readonly string RequestID = "REQUESTID";

            /// <summary>
            /// Система которой нужно передать запрос (CashDesk - обмен с клиентскими системами)
            /// </summary>
            public static readonly string TargetSystem = "TARGETSYSTEM";

            /// <summary>
            /// Тип запроса
            /// </summary>
			public static readonly string RequestType = "REQUESTTYPE";

            /// <summary>
            /// Время запроса
            /// </summary>
			public static readonly string RequestTime = "REQUESTTIME";

            /// <summary>
            /// Количество полей a текущей записи о запросе
            /// </summary>
			public static readonly string ItemsCount = "ITEMSCOUNT";
        }

		/// <summary>
		/// Описывает таблицу LocalRequestItems
		/// </summary>
        public class LocalRequestItems 
        {
            public LocalRequestItems() { }

            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "LOCALREQUESTITEMS";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид записи о запросе
            /// </summary>
			public static readonly string RequestID = "REQUESTID";

            /// <summary>
            /// Ключ элемента запроса
            /// </summary>
			public static readonly string RequestKey = "REQUESTKEY";

            /// <summary>
            /// Значение элемента запроса
            /// </summary>
			public static readonly string RequestVal = "REQUESTVAL";
        }

        #region Backreq
		/// <summary>
		/// Описывает таблицу BackRequest
		/// </summary>
        public class BackRequest 
        {
            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "BACKREQUEST";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид записи о запросе
            /// </summary>
			public static readonly string RequestID = "REQUESTID";

            /// <summary>
            /// Ид. типа запроса (0 - продажа или партия, 1 - вызов такси, 2 - заказ столика в зале форумов, 3 - анкетирование клиента)
            /// </summary>
			public static readonly string RequestType = "REQUESTTYPE";

            /// <summary>
            /// Время создания запроса (заполнения анкеты клиентом)
            /// </summary>
			public static readonly string RequestTime = "REQUESTTIME";

            /// <summary>
            /// Количество полей в 
            /// </summary>
			public static readonly string ItemsCount = "ITEMSCOUNT";
        }

		/// <summary>
		/// Описывает таблицу BackRequestItems
		/// </summary>
        public class BackRequestItems 
        {
            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "BACKREQUESTITEMS";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид записи о запросе
            /// </summary>
			public static readonly string RequestID = "REQUESTID";

            /// <summary>
            /// Ключ поля запроса
            /// </summary>
			public static readonly string RequestKey = "REQUESTKEY";

            /// <summary>
            /// Значение запроса
            /// </summary>
			public static readonly string RequestVal = "REQUESTVAL";
        }
        #endregion
        #region Não Usado
        #region RequestSync (isn't in use)
		/// <summary>
		/// Описывает таблицу PCRequestSync
		/// </summary>
        public class RequestSync
        {
            public RequestSync() { }

            /// <summary>
            /// Имя таблицы для головного сервера
            /// </summary>
            public static readonly string PCTableName = "PCREQUESTSYNC";

            /// <summary>
            /// Имя таблицы для зонального менеджера
            /// </summary>
            public static readonly string SAMTableName = "SAMREQUESTSYNC";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид записи о запросе
            /// </summary>
			public static readonly string RequestID = "REQUESTID";

            /// <summary>
            /// Ид. типа запроса (0 - продажа или партия, 1 - вызов такси, 2 - заказ столика в зале форумов, 3 - анкетирование клиента)
            /// </summary>
			public static readonly string RequestType = "REQUESTTYPE";

            /// <summary>
            /// Время создания запроса (заполнения анкеты клиентом)
            /// </summary>
			public static readonly string RequestTime = "REQUESTTIME";

            /// <summary>
            /// Количество полей в 
            /// </summary>
			public static readonly string ItemsCount = "ITEMSCOUNT";
            
        }

		/// <summary>
		/// Описывает таблицу PCRequestItemsSync
		/// </summary>
        public class RequestItemsSync 
        {
            /// <summary>
            /// Имя таблицы для головного сервера
            /// </summary>
            public static readonly string PCTableName = "PCREQUESTITEMSSYNC";

            /// <summary>
            /// Имя таблицы для зонального менеджера
            /// </summary>
            public static readonly string SAMTableName = "SAMREQUESTITEMSSYNC";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид записи о запросе
            /// </summary>
			public static readonly string RequestID = "REQUESTID";

            /// <summary>
            /// Ключ поля запроса
            /// </summary>
			public static readonly string RequestKey = "REQUESTKEY";

            /// <summary>
            /// Значение запроса
            /// </summary>
			public static readonly string RequestVal = "REQUESTVAL";
        }
        #endregion
        #endregion
		/// <summary>
		/// Описывает таблицу ImportClntFormLog
		/// </summary>
        public class ImportClntFormLog 
        {
            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "IMPORTCLNTFORMLOG";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид анкетирования
            /// </summary>
			public static readonly string ClientFormResultID = "CLIENTFORMRESULTID";

            /// <summary>
            /// Код ошибки
            /// </summary>
			public static readonly string ErrorCode = "ERRORCODE";

            /// <summary>
            /// Само сообщение
            /// </summary>
			public static readonly string Message = "LOGMESSAGE";

            /// <summary>
            /// Время обработки
            /// </summary>
			public static readonly string TimeParsed = "TIMEPARSED";
        }

		/// <summary>
		/// Описывает таблицу ImportRequestLog
		/// </summary>
        public class ImportRequestLog 
        {
            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "IMPORTREQUESTLOG";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
            public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
            public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид. запроса
            /// </summary>
            public static readonly string RequestID = "REQUESTID";

            /// <summary>
            /// Код ошибки
            /// </summary>
            public static readonly string ErrorCode = "ERRORCODE";

            /// <summary>
            /// Само сообщение
            /// </summary>
            public static readonly string Message = "LOGMESSAGE";

            /// <summary>
            /// Время обработки
            /// </summary>
            public static readonly string TimeParsed = "TIMEPARSED";
        }

		/// <summary>
		/// Описывает таблицу ClntFormResult
		/// </summary>
        public class ClntFormResult 
        {
            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "CLNTFORMRESULT";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид. записи анкетирования
            /// </summary>
			public static readonly string ClntFormResultID = "CLNTFORMRESULTID";

            /// <summary>
            /// Ид. формы
            /// </summary>
			public static readonly string ClntFormID = "CLNTFORMID";

            /// <summary>
            /// Дата и время заполения анкеты клиентом
            /// </summary>
			public static readonly string FillTime = "FILLTIME";

            /// <summary>
            /// Кол-во полей в форме
            /// </summary>
			public static readonly string ItemsCount = "ITEMSCOUNT";
            /// <summary>
            /// ID client
            /// </summary>
            public static readonly string ClntID = "CLNTID";
        }

		/// <summary>
		/// Описывает таблицу ClntFormResultItems
		/// </summary>
        public class ClntFormResultItems 
        {
            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "CLNTFORMRESULTITEMS";

            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
			public static readonly string SAreaID = "SAREAID";

            /// <summary>
            /// Ид. системы
            /// </summary>
			public static readonly string SystemID = "SYSTEMID";

            /// <summary>
            /// Ид. записи анкетирования
            /// </summary>
			public static readonly string ClntFormResultID = "CLNTFORMRESULTID";

            /// <summary>
            /// Ид. поля
            /// </summary>
			public static readonly string ClntFormItemID = "CLNTFORMITEMID";

            /// <summary>
            /// Значение поля
            /// </summary>
			public static readonly string ClntFormItemVal = "CLNTFORMITEMVAL";
        }

		/// <summary>
		/// Описывает таблицу ClntForm
		/// </summary>
        public class ClntForm 
        {
            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "CLNTFORM";

            /// <summary>
            /// Ид. формы
            /// </summary>
            public static readonly string ClntFormID = "CLNTFORMID";

            /// <summary>
            /// Имя формы
            /// </summary>
            public static readonly string ClntFormName = "CLNTFORMNAME";

            /// <summary>
            /// Позиция в списке
            /// </summary>
            public static readonly string OrderNum = "ORDERNUM";

            /// <summary>
            /// Флажок "Контролировать принадлежность анкеты зоне реализации РП при печати"
            /// </summary>
            public static readonly string UseSArea = "USESAREA";

            /// <summary>
			/// Дата и время, с которой форма активна
            /// </summary>
			public static readonly string ActiveFrom = "ACTIVEFROM";

            /// <summary>
            /// Дата и время, до которой форма активна
            /// </summary>
			public static readonly string ActiveTo = "ACTIVETO";
        }

		/// <summary>
		/// Описывает таблицу ClntFormItems
		/// </summary>
        public class ClntFormItems 
        {
            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "CLNTFORMITEMS";

            /// <summary>
            /// Ид. формы
            /// </summary>
            public static readonly string ClntFormID = "CLNTFORMID";

            /// <summary>
            /// Ид. поля
            /// </summary>
			public static readonly string ClntFormItemID = "CLNTFORMITEMID";

            /// <summary>
            /// Имя поля
            /// </summary>
            public static readonly string ClntFormItem = "CLNTFORMITEM";

            /// <summary>
            /// Позиция в списке
            /// </summary>
            public static readonly string OrderNum = "ORDERNUM";

            /// <summary>
            /// Признак обязательности ввода этого поля
            /// </summary>
			public static readonly string IsRequired = "ISREQUIRED";
        }

		/// <summary>
		/// Описывает таблицу ClntFormProperty
		/// </summary>
        public class ClntFormProperty
        {
            public ClntFormProperty() { }

            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "CLNTFORMPROPERTY";

            /// <summary>
            /// Ид. формы
            /// </summary>
            public static readonly string ClntFormID = "CLNTFORMID";

            /// <summary>
            /// Ид. поля
            /// </summary>
			public static readonly string ClntFormItemID = "CLNTFORMITEMID";

            /// <summary>
            /// Ид. клиента
            /// </summary>
            public static readonly string ClntID = "CLNTID";

            /// <summary>
            /// Значение по умолчанию
            /// </summary>
            public static readonly string ClntPropertyVal = "CLNTPROPERTYVAL";
        }

		/// <summary>
		/// Описывает таблицу SAreaClntForm
		/// </summary>
		public class SAreaClntForm
		{
		   /// <summary>
		   /// Имя таблицы
		   /// </summary>
		   public static readonly string TableName = "SAREACLNTFORM";

		   /// <summary>
		   /// Ид. формы
		   /// </summary>
		   public static readonly string ClntFormID = "CLNTFORMID";

		   /// <summary>
		   /// Ид. зоны реализации
		   /// </summary>
		   public static readonly string SAreaID = "SAREAID";
		}

		/// <summary>
		/// Таблица реестра запросов для бэк-офиса
		/// </summary>
		public class RequestRegistry
		{
			/// <summary>
			/// ParentRequestID links a request to its parent request in the same table.
			/// </summary>
			public RequestRegistry() {}

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "REQUESTREGISTRY";

			/// <summary>
			/// Ид. запроса
			/// </summary>
			public static readonly string RequestID = "REQUESTID";

			/// <summary>
			/// Ид. родительского запроса
			/// </summary>
			public static readonly string ParentRequestID = "PARENTREQUESTID";

			/// <summary>
			/// Система, которой назначен запрос (CashDesk - все системы, AccountMgr - только бэк)
			/// </summary>
			public static readonly string TargetSystem = "TARGETSYSTEM";

			/// <summary>
			/// Тип запроса
			/// </summary>
			public static readonly string RequestType = "REQUESTTYPE";

			/// <summary>
			/// Время отправки запроса
			/// </summary>
			public static readonly string RequestSendTime = "REQUESTSENDTIME";

			/// <summary>
			/// Кол-во стрічок у запиті
			/// </summary>
			public static readonly string ItemsCount = "ITEMSCOUNT";

			/// <summary>
			/// Признак отправки
			/// </summary>
			public static readonly string IsSent = "ISSENT";
		}

		/// <summary>
		/// Таблица реестра полей запросов для бэк-офиса
		/// </summary>
		public class RequestRegistryItems
		{
			public RequestRegistryItems() {}

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "REQUESTREGISTRYITEMS";

			/// <summary>
			/// Ид. запроса
			/// </summary>
			public static readonly string RequestID = "REQUESTID";

			/// <summary>
			/// Ключ элемента запроса
			/// </summary>
			public static readonly string RequestKey = "REQUESTKEY";

			/// <summary>
			/// Значение элемента запроса
			/// </summary>
			public static readonly string RequestVal = "REQUESTVAL";
		}


        #endregion

		#endregion

		#region RPART

		/// <summary>
		/// Описывает таблицу RPARTDIR
		/// </summary>
		public class RPArtDir 
		{
            public RPArtDir() { }

            /// <summary>
			/// PackStore table name
			/// </summary>
			public static readonly string TableName = "RPARTDIR";
			/// <summary>
			/// Артикул
			/// </summary>
			public static readonly string ArtKey = "ARTKEY";
			/// <summary>
			/// Ид. ассоциации
			/// </summary>
			public static readonly string ArtNum = "ARTNUM";
		}

		#endregion

        #region Касса
		/// <summary>
		/// Описывает таблицу CashProfileColor
		/// </summary>
        public class CashProfileColor 
        {
            public CashProfileColor() { }
            
			/// <summary>
			/// The cash-profile colour table, keyed by key and profile id.
			/// </summary>
			public static readonly string TableName = "CASHPROFILECOLOR";
            /// <summary>
            /// CashProfileColorKey
            /// </summary>
			public static readonly string CashProfileColorKey = "CASHPROFILECOLORKEY";
            /// <summary>
            /// CashProfileId
            /// </summary>
			public static readonly string CashProfileId = "CASHPROFILEID";
            /// <summary>
            /// CashprofileColorValue
            /// </summary>
			public static readonly string CashProfileColorValue = "CASHPROFILECOLORVALUE";
        }

		/// <summary>
		/// Описывает таблицу CashProfileKey
		/// </summary>
        public class CashProfileKey 
        {
            public CashProfileKey() { }

			/// <summary>
			/// The cash-profile key table.
			/// </summary>
			public static readonly string TableName = "CASHPROFILEKEY";

			/// <summary>
			/// The key column.
			/// </summary>
			public static readonly string CashProfileKeyKey = "CASHPROFILEKEYKEY";

			/// <summary>
			/// The profile id column.
			/// </summary>
			public static readonly string CashProfileId = "CASHPROFILEID";

			/// <summary>
			/// The value column.
			/// </summary>
			public static readonly string CashProfileKeyValue = "CASHPROFILEKEYVALUE";
        }

		/// <summary>
		/// Описывает таблицу CashierGrp
		/// </summary>
        public class CashierGrp 
        {
            public CashierGrp() { }

			/// <summary>
			/// The cashier group table.
			/// </summary>
			public static readonly string TableName = "CASHIERGRP";

			/// <summary>
			/// The group id column.
			/// </summary>
			public static readonly string CashierGrpId = "CASHIERGRPID";

			/// <summary>
			/// The group name column.
			/// </summary>
			public static readonly string CashierGrpName = "CASHIERGRPNAME";

			/// <summary>
			/// The disabled flag column.
			/// </summary>
			public static readonly string CashierGrpDisabled = "CASHIERGRPDISABLED";
        }

		/// <summary>
		/// Описывает таблицу Cashier
		/// </summary>
        public class Cashier 
        {
            public Cashier() { }

			/// <summary>
			/// The cashier table.
			/// </summary>
			public static readonly string TableName = "CASHIER";
			/// <summary>
			/// Идентификатор кассира (записи в таблице)
			/// </summary>
			public static readonly string CashierID = "CASHIERID";

			/// <summary>
			/// Идентификатор группы кассира (записи в таблице)
			/// </summary>
			public static readonly string CashierGrpId = "CASHIERGRPID";

			/// <summary>
			/// Поле имени кассира
			/// </summary>
			public static readonly string CashierName = "CASHIERNAME";

			/// <summary>
			/// Флаг того, что кассир отключен
			/// </summary>
			public static readonly string CashierDisabled = "CASHIERDISABLED";

			/// <summary>
			/// Ключ (идентификатор)
			/// </summary>
			public static readonly string CashierKey = "CASHIERKEY";

			/// <summary>
			/// Контролировать зону реализации чтобы не дать кассиру ввод документов в другой зоне реализации
			/// </summary>
            public static readonly string CashierSareaControl = "CASHIERSAREACONTROL";
			/// <summary>
			/// The rights-set id, matching CashUP.CashUpID.
			/// </summary>
			public static readonly string CashUpID = "CASHUPID";

			/// <summary>
			/// The password column.
			/// </summary>
			public static readonly string CashierPass = "CASHIERPASS";

			/// <summary>
			/// The same column as CashierDisabled, under a second name.
			/// </summary>
			public static readonly string IsDisabled = "CASHIERDISABLED";

			/// <summary>
			/// The administrator has cashier id 0, so 0 cannot be used for a regular cashier.
			/// </summary>
			public static readonly int AdminCashierID = 0;
            /// <summary>
            /// The administrator's display name.
            /// </summary>
            public static readonly string AdminCashierName = "Адміністратор";
        }

		/// <summary>
		/// Описывает таблицу LocalCashDevice
		/// </summary>
        public class LocalCashDevice 
        {
            public LocalCashDevice() { }

			/// <summary>
			/// The local device table of a cash profile.
			/// </summary>
			public static readonly string TableName = "LOCALCASHDEVICE";

			/// <summary>
			/// The device id and the local profile it belongs to.
			/// </summary>
			public static readonly string LocalCashDeviceId = "LOCALCASHDEVICEID";
			public static readonly string LocalCashProfileId = "LOCALCASHPROFILEID";

			/// <summary>
			/// The device name.
			/// </summary>
			public static readonly string DeviceName = "DEVICENAME";

			/// <summary>
			/// The device type.
			/// </summary>
			public static readonly string DeviceType = "DEVICETYPE";

			/// <summary>
			/// The port type, which decides whether PortNumber or PortAddress applies.
			/// </summary>
			public static readonly string PortType = "PORTTYPE";

			/// <summary>
			/// The port number.
			/// </summary>
			public static readonly string PortNumber = "PORTNUMBER";

			/// <summary>
			/// The port address.
			/// </summary>
			public static readonly string PortAddress = "PORTADDRESS";
        }
		/// <summary>
		/// Параметры профиля касового места
		/// </summary>
		public class LocalCashProfile
		{
			public LocalCashProfile() { }

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "LOCALCASHPROFILE";

			/// <summary>
			/// Ид. локального профиля
			/// </summary>
			public static readonly string LocalCasProfileId = "LOCALCASHPROFILEID";

			/// <summary>
			/// Ид. профиля касового места
			/// </summary>
			public static readonly string LocalCashProfileName = "LOCALCASHPROFILENAME";

			/// <summary>
			/// Признак активности профиля
			/// </summary>
			public static readonly string IActive = "ISACTIVE";

			/// <summary>
			/// Ид. кассоаого места
			/// </summary>
			public static readonly string CashDeskId = "CASHDESKID";
			/// <summary>
			/// Название кассового места
			/// </summary>
			public static readonly string CashDeskName = "CASHDESKNAME";

			/// <summary>
			/// GUI касового места
			/// </summary>
			public static readonly string GuiName = "GUINAME";

			/// <summary>
			/// Торговая зона
			/// </summary>
			public static readonly string SareaId = "SAREAID";

			/// <summary>
			/// Сервер данных
			/// </summary>
			public static readonly string DataServerName = "DATASERVERNAME";

			/// <summary>
			/// Флаг - учебный режим
			/// </summary>
			public static readonly string TrainingMode = "TRAININGMODE";

			/// <summary>
			/// Флаг - работа в режиме проводника
			/// </summary>
			public static readonly string AsExplorer = "ASEXPLORER";

			/// <summary>
			/// Флаг - выключать ПК после закрытия программы
			/// </summary>
			public static readonly string ShotDownComp = "SHOTDOWNCOMP";

			/// <summary>
			/// The external cash desk id.
			/// </summary>
			public static readonly string CashDeskExtId = "CASHDESKEXTID";
		}

		/// <summary>
		/// Описывает таблицу CashierPvg
		/// </summary>
        public class CashierPvg 
        {
            public CashierPvg() { }

			/// <summary>
			/// The cashier rights table, keyed by rights key and cashier group.
			/// </summary>
			public static readonly string TableName = "CASHIERPVG";

			/// <summary>
			/// The rights key.
			/// </summary>
			public static readonly string CashierPvgKey = "CASHIERPVGKEY";

			/// <summary>
			/// The cashier group.
			/// </summary>
			public static readonly string CashierGrpId = "CASHIERGRPID";

			/// <summary>
			/// The rights value.
			/// </summary>
			public static readonly string CashierPvgValue = "CASHIERPVGVALUE";
        }

		/// <summary>
		/// Описывает таблицу CashProfilePvg
		/// </summary>
        public class CashProfilePvg 
        {
            public CashProfilePvg() { }
            
			/// <summary>
			/// The profile rights table.
			/// </summary>
			public static readonly string TableName = "CASHPROFILEPVG";

			/// <summary>
			/// The rights key.
			/// </summary>
			public static readonly string CashProfilePvgKey = "CASHPROFILEPVGKEY";

			/// <summary>
			/// The profile id.
			/// </summary>
			public static readonly string CashProfileId = "CASHPROFILEID";

			/// <summary>
			/// The rights value.
			/// </summary>
			public static readonly string CashProfilePvgValue = "CASHPROFILEPVGVALUE";
        }

		/// <summary>
		/// Описывает таблицу CashProfileSPvg
		/// </summary>
        public class CashProfileSPvg 
        {
            public CashProfileSPvg() { }

			/// <summary>
			/// The SPvg profile table.
			/// </summary>
			public static readonly string TableName = "CASHPROFILESPVG";

			/// <summary>
			/// The key.
			/// </summary>
			public static readonly string CashProfileSPvgKey = "CASHPROFILESPVGKEY";

			/// <summary>
			/// The profile id.
			/// </summary>
			public static readonly string CashProfileId = "CASHPROFILEID";

			/// <summary>
			/// The value.
			/// </summary>
			public static readonly string CashProfileSPvgValue = "CASHPROFILESPVGVALUE";
        }

		/// <summary>
		/// Описывает таблицу CashProfileBPvg
		/// </summary>
        public class CashProfileBPvg 
        {
            public CashProfileBPvg() { }

			/// <summary>
			/// The BPvg profile table.
			/// </summary>
			public static readonly string TableName = "CASHPROFILEBPVG";

			/// <summary>
			/// The key.
			/// </summary>
			public static readonly string CashProfileBPvgKey = "CASHPROFILEBPVGKEY";

			/// <summary>
			/// The profile id.
			/// </summary>
			public static readonly string CashProfileId = "CASHPROFILEID";

			/// <summary>
			/// The value.
			/// </summary>
			public static readonly string CashProfileBPvgValue = "CASHPROFILEBPVGVALUE";
        }

		/// <summary>
		/// Таблица параметров устройств
		/// </summary>
		public class LocalCashDeviceParam 
		{
            public LocalCashDeviceParam() { }

            /// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "LOCALCASHDEVICEPARAM";
			/// <summary>
			/// Ид. устройства
			/// </summary>
			public static readonly string LocalCashDeviceId = "LOCALCASHDEVICEID";
			/// <summary>
			/// Ключ параметра устройства
			/// </summary>
			public static readonly string LocalCashDeviceParamKey = "LOCALCASHDEVICEPARAMKEY";
			/// <summary>
			/// Значение параметра устройства
			/// </summary>
			public static readonly string LocalCashDeviceParamValue = "LOCALCASHDEVICEPARAMVALUE";
		}
		/// <summary>
		/// Таблица Терминалов Оплаты, принятых данным кассовым местом
		/// </summary>
		public class LocalCashSysType 
		{
            public LocalCashSysType() { }

            /// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "LOCALCASHSYSTYPE";
			/// <summary>
			/// Ид. устройства
			/// </summary>
			public static readonly string LocalCashDeviceId = "LOCALCASHDEVICEID";
			/// <summary>
			/// Ключ параметра устройства
			/// </summary>
			public static readonly string LocalCashSysTypeId = "LOCALCASHSYSTYPEID";
		}
        #endregion

		#region Терминальный сервер
		/// <summary>
		/// Описывает таблицу TSDevice
		/// </summary>
		public class TSDevice 
		{
            public TSDevice() { }

            /// <summary>
			/// Имя таблицы TSDevice
			/// </summary>
			public static readonly string TableName = "TSDEVICE";
			/// <summary>
			/// Columns of TSDEVICE. PortType decides which of PortNumber and PortAddress applies.
			/// </summary>
			public static readonly string DeviceID = "DEVICEID";
			/// <summary>
			/// The device name.
			/// </summary>
			public static readonly string DeviceName = "DEVICENAME";
			/// <summary>
			/// The device type.
			/// </summary>
			public static readonly string DeviceType = "DEVICETYPE";
			/// <summary>
			/// The description.
			/// </summary>
			public static readonly string Description = "DESCRIPTION";
			/// <summary>
			/// The group mask.
			/// </summary>
			public static readonly string GroupMask = "GROUPMASK";
			/// <summary>
			/// The port type.
			/// </summary>
			public static readonly string PortType = "PORTTYPE";
			/// <summary>
			/// The port number.
			/// </summary>
			public static readonly string PortNumber = "PORTNUMBER";
			/// <summary>
			/// The port address.
			/// </summary>
			public static readonly string PortAddress = "PORTADDRESS";
		}

		/// <summary>
		/// Описывает таблицу TSDeviceParam
		/// </summary>
		public class TSDeviceParam 
		{
            public TSDeviceParam() { }

			/// <summary>
			/// Имя таблицы TSDeviceParam
			/// </summary>
			public static readonly string TableName = "TSDEVICEPARAM";
			/// <summary>
			/// The device id, matching TSDevice.DeviceID.
			/// </summary>
			public static readonly string DeviceID = "DEVICEID";
			/// <summary>
			/// The parameter key.
			/// </summary>
			public static readonly string DeviceParamKey = "DEVICEPARAMKEY";
			/// <summary>
			/// The parameter value.
			/// </summary>
			public static readonly string DeviceParamValue = "DEVICEPARAMVALUE";
		}

		/// <summary>
		/// Описывает таблицу TSVirtualDevice
		/// </summary>
		public class TSVirtualDevice 
		{
            public TSVirtualDevice() { }

			/// <summary>
			/// Имя таблицы TSVirtualDevice
			/// </summary>
			public static readonly string TableName = "TSVIRTUALDEVICE";
			/// <summary>
			/// The columns from MessageDeviceID to TicketDeviceID hold ids of TSDevice rows.
			/// </summary>
			public static readonly string DeviceID = "DEVICEID";
			/// <summary>
			/// The virtual device name.
			/// </summary>
			public static readonly string DeviceName = "DEVICENAME";
			/// <summary>
			/// The package id.
			/// </summary>
			public static readonly string PackID = "PACKID";
			/// <summary>
			/// The payment type.
			/// </summary>
			public static readonly string PaymentType = "PAYMENTTYPE";
			/// <summary>
			/// The active flag.
			/// </summary>
			public static readonly string IsActive = "ISACTIVE";
			/// <summary>
			/// The event block time.
			/// </summary>
			public static readonly string EventBlockTime = "EVENTBLOCKTIME";
			/// <summary>
			/// The message device id.
			/// </summary>
			public static readonly string MessageDeviceID = "MESSAGEDEVICEID";
			/// <summary>
			/// The display device id.
			/// </summary>
			public static readonly string DisplayDeviceID = "DISPLAYDEVICEID";
			/// <summary>
			/// The action device id.
			/// </summary>
			public static readonly string ActionDeviceID = "ACTIONDEVICEID";
			/// <summary>
			/// The payment device id.
			/// </summary>
			public static readonly string PaymentDeviceID = "PAYMENTDEVICEID";
			/// <summary>
			/// The receipt device id.
			/// </summary>
			public static readonly string ReceiptDeviceID = "RECEIPTDEVICEID";
			/// <summary>
			/// The ticket device id.
			/// </summary>
			public static readonly string TicketDeviceID = "TICKETDEVICEID";
		}

		/// <summary>
		/// Описывает таблицу TSTransLog
		/// </summary>

		public class TSTransLog 
		{
            public TSTransLog() { }

			/// <summary>
			/// Имя таблицы TSTransLog
			/// </summary>
			public static readonly string TableName = "TSTRANSLOG";
			/// <summary>
			/// Columns of TSTRANSLOG. VirtualDeviceId links a row to TSVirtualDevice.
			/// </summary>
			public static readonly string TransLogID = "TRANSLOGID";
			/// <summary>
			/// The transaction id.
			/// </summary>
			public static readonly string TransID = "TRANSID";
			/// <summary>
			/// The transaction type.
			/// </summary>
			public static readonly string TransType = "TRANSTYPE";
			/// <summary>
			/// The card number.
			/// </summary>
			public static readonly string CardNumber = "CARDNUMBER";
			/// <summary>
			/// The ACODE column.
			/// </summary>
			public static readonly string ACode = "ACODE";
            /// <summary>
            /// The RCODE column.
            /// </summary>
            public static readonly string RCode = "RCODE";
			/// <summary>
			/// The MFO column.
			/// </summary>
			public static readonly string Mfo = "MFO";
			/// <summary>
			/// The transaction sum.
			/// </summary>
			public static readonly string TransSum = "TRANSSUM";
			/// <summary>
			/// The transaction info.
			/// </summary>
			public static readonly string TransInfo = "TRANSINFO";
			/// <summary>
			/// The virtual device id.
			/// </summary>
			public static readonly string VirtualDeviceId = "VIRTUALDEVICEID";
		}
        #endregion

        #region Новые таблицы
        /// <summary>
        /// Описывает таблицу ExtGrp
        /// </summary>
        public class ExtGrp
        {
            public ExtGrp() { }

            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "EXTGRP";
            /// <summary>
            /// Ид. группы
            /// </summary>
            public static readonly string ExtGrpID = "EXTGRPID";
            /// <summary>
            /// Ид. зоны реализации
            /// </summary>
            public static readonly string SAreaID = "SAREAID";
            /// <summary>
            /// Ид. родительской группы
            /// </summary>
            public static readonly string ParentExtGrpID = "PARENTEXTGRPID";
            /// <summary>
            /// Наименование
            /// </summary>
            public static readonly string ExtGrpName = "EXTGRPNAME";
            /// <summary>
            /// Картинка товарной группы
            /// </summary>
            public static readonly string ExtGrpPicture = "EXTGRPPICTURE";
        }

        /// <summary>
        /// Описывает таблицу ArtExtGrp
        /// </summary>
        public class ArtExtGrp
        {
            public ArtExtGrp() { }

            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "ARTEXTGRP";
            /// <summary>
            /// Ид. группы
            /// </summary>
            public static readonly string ExtGrpID = "EXTGRPID";
            /// <summary>
            /// Артикул товара
            /// </summary>
            public static readonly string ArtID = "ARTID";
        }

        /// <summary>
		/// Описывает таблицу BONUS
		/// </summary>
		public class Bonus 
		{
            public Bonus() { }

            /// <summary>
            /// Имя таблицы
            /// </summary>
            public static readonly string TableName = "BONUS";
            /// <summary>
            /// Код бонуса
            /// </summary>
            public static readonly string BonusID = "BONUSID";
            /// <summary>
            /// Наименование бонуса
            /// </summary>
            public static readonly string BonusName = "BONUSNAME";
            /// <summary>
            /// Значение бонуса
            /// </summary>
            public static readonly string BonusVal = "BONUSVAL";
            /// <summary>
            /// Условие бонуса
            /// </summary>
            public static readonly string BonusCond = "BONUSCOND";
            /// <summary>
            /// Дата и время действия бонуса (время)
            /// </summary>
            public static readonly string BonusTime = "BONUSTIME";
            /// <summary>
            /// Дата и время действия бонуса (дата)
            /// </summary>
            public static readonly string BonusDate = "BONUSDATE";
        }

		/// <summary>
		/// Описывает таблицу CashSlot
		/// </summary>
		public class CashSlot 
		{
            public CashSlot() { }

			/// <summary>
			/// Имя таблицы CashSlot
			/// </summary>
			public static readonly string TableName = "CASHSLOT";
			/// <summary>
			/// Идентификатор слота денег
			/// </summary>
			public static readonly string CashSlotID = "CASHSLOTID";
			/// <summary>
			/// Чек
			/// </summary>
			public static readonly string Receipt = "RECEIPT";
		}
        
		/// <summary>
		/// Описывает таблицу FirmWarehouse
		/// </summary>
		public class FirmWarehouse 
		{
            public FirmWarehouse() { }

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "FIRMWAREHOUSE";
			/// <summary>
			/// Ид. фірми
			/// </summary>
			public static readonly string FirmID = "FIRMID";
			/// <summary>
			/// Ид. складу
			/// </summary>
			public static readonly string WarehouseID = "WAREHOUSEID";
		}

		/// <summary>
		/// Описывает таблицу MSGSUB
		/// </summary>
		public class MSGSUB 
		{
            public MSGSUB() { }

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "MSGSUB";
			/// <summary>
			/// Идентификатор печати
			/// </summary>
			public static readonly string MsgSubID = "MSGSUBID";
			/// <summary>
			/// Идентификатор условия печати
			/// </summary>
			public static readonly string MsgSubCondID = "MSGSUBCONDID";
			/// <summary>
			/// Активность печати
			/// </summary>
			public static readonly string IsActive = "ISACTIVE";
		}

		/// <summary>
		/// Описывает таблицу MSGSUBCOND
		/// </summary>
		public class MSGSUBCOND 
		{
            public MSGSUBCOND() { }

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "MSGSUBCOND";
			/// <summary>
			/// Наименование условия печати
			/// </summary>
			public static readonly string MsgSubCondName = "MSGSUBCONDNAME";
			/// <summary>
			/// Идентификатор условия печати
			/// </summary>
			public static readonly string MsgSubCondID = "MSGSUBCONDID";
			/// <summary>
			/// Тип печати
			/// </summary>
			public static readonly string MsgSubType = "MSGSUBTYPE";
		}

		/// <summary>
		/// Описывает таблицу MSGSUBPARAM
		/// </summary>
		public class MSGSUBPARAM
		{
            public MSGSUBPARAM() { }

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "MSGSUBPARAM";
			/// <summary>
			/// Идентификатор параметра печати
			/// </summary>
			public static readonly string MsgSubParamID = "MSGSUBPARAMID";
			/// <summary>
			/// Идентификатор условия печати
			/// </summary>
			public static readonly string MsgSubCondID = "MSGSUBCONDID";
			/// <summary>
			/// Идентификатор печати
			/// </summary>
			public static readonly string CashMsgSubID = "CASHMSGSUBID";
			/// <summary>
			/// Условие печати
			/// </summary>
			public static readonly string ParamCond = "PARAMCOND";
			/// <summary>
			/// Текст печати
			/// </summary>
			public static readonly string ParamText = "PARAMTEXT";
			/// <summary>
			/// Активность печати
			/// </summary>
			public static readonly string IsActive = "ISACTIVE";
		}

		/// <summary>
		/// Описывает таблицу SAREAMSGSUB
		/// </summary>
		public class SAREAMSGSUB 
		{
            public SAREAMSGSUB() { }

			/// <summary>
			/// Имя таблицы
			/// </summary>
			public static readonly string TableName = "SAREAMSGSUB";
			/// <summary>
			/// Идентификатор зоны реализации
			/// </summary>
			public static readonly string SareaID = "SAREAID";
			/// <summary>
			/// Идентификатор печати
			/// </summary>
			public static readonly string MsgSubID = "MSGSUBID";
			/// <summary>
			/// Идентификатор условия печати
			/// </summary>
			public static readonly string MsgSubCondID = "MSGSUBCONDID";
			/// <summary>
			/// Активность печати
			/// </summary>
			public static readonly string IsActive = "ISACTIVE";
		}

		/// <summary>
		/// Таблица PluginCfg
		/// </summary>
		public class PluginCfg 
		{
            public PluginCfg() { }

			/// <summary>
			/// PluginCfg
			/// </summary>
			public static readonly string TableName = "PLUGINCFG";

			/// <summary>
			/// PluginID
			/// </summary>
			public static readonly string PluginID = "PLUGINID";

			/// <summary>
			/// PluginData
			/// </summary>
			public static readonly string PluginData = "PLUGINDATA";
		}

        #endregion

		#endregion
    }
} 

using System;
using System.Data;
using System.Collections;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders
{
/// <summary>
/// Класс, реализующий интерфейсы для работы с хранилищем данных.
/// Это mediator для работы с конкретной БД.
/// </summary>
public class MPBaseMediator : IMPDataBase, IMPDataBaseReadStream, IMPDataBaseWriteStream, IMPBaseKeysHolder, IMPDbCommandExecuter, IMPDataBaseService
{
	#region Поля
		/// <summary>
        /// Провайдер данных для работы с хранилищем данных.
		/// </summary>
		protected IMPDataBase dataBase;

        /// <summary>
        /// dataBase провайдер данных для работы со стримом данных
		/// </summary>
		protected IMPDataBaseReadStream baseRS;

        /// <summary>
        /// dataBase - провайдер данных для отработки записи
		/// </summary>
		protected IMPDataBaseWriteStream baseWS;
		
		/// <summary>
		/// dataBase - провайдер для работы с ключами
		/// </summary>
		protected IMPBaseKeysHolder baseKeyHolder;
		/// <summary>
		/// dataBase - провайдер для работы с комманднами
		/// </summary>
		protected IMPDbCommandExecuter baseCmdExecuter;
		/// <summary>
		/// dataBase - провайдер для работы с схемой данных
		/// </summary>
		protected IMPDataBaseService baseService;

		/// <summary>
		/// Параметры подключения к хранилищу данных
		/// </summary>
		protected Hashtable dbParam;
	#endregion Поля

		#region Конструкторы
		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public MPBaseMediator()
		{
		}
		#endregion Конструкторы

		#region Интерфейс IMPDataBase
		/// <summary>
		/// Открывает хранилище данных.
		/// </summary>
		/// <param name="conParam">Параметры подключения к хранилищу данных. Определенные параметры - <see cref="QuaneRen.MP2003.Globals.DBConst DBConst"/>.</param>
		/// <exception cref="MPDbException">При ошибке открытия хранилища данных.</exception>
		public void Open(Hashtable conParam)
		{
			// Both shorter overloads default to true, so a plain Open uses the connection pool and
			// allows logging to the event subsystem.
			Open(conParam, true);
		}

		/// <summary>
		/// Открывает хранилище данных.
		/// </summary>
		/// <param name="conParam">Параметры подключения к хранилищу данных. Определенные параметры - <see cref="QuaneRen.MP2003.Globals.DBConst DBConst"/>.</param>
		/// <param name="usePool">Признак отработки провайдера данных через Connection Pool</param>
		/// <exception cref="MPDbException">При ошибке открытия хранилища данных.</exception>
		public void Open(Hashtable conParam, bool usePool)
		{
            Open(conParam, usePool, true);
        }

		/// <summary>
		/// Открывает хранилище данных.
		/// </summary>
		/// <param name="conParam">Параметры подключения к хранилищу данных. Определенные параметры - <see cref="QuaneRen.MP2003.Globals.DBConst DBConst"/>.</param>
		/// <param name="usePool">Признак отработки провайдера данных через Connection Pool</param>		
        /// <param name="useSysLog">Если true, то возможно использование подсистемы учета событий для записи событий об ошибках (при необходимости)</param>		
        /// <exception cref="MPDbException">При ошибке открытия хранилища данных.</exception>
        public void Open(Hashtable conParam, bool usePool, bool useSysLog)
		{
			// Reopening first closes the current provider, so an earlier connection is never left
			// open behind a new one.
			if(dataBase != null)
			{
				Close();
			}
			if(conParam == null)
			{
                // Null parameters make the mediator load its connection settings itself.
                conParam = RDMSCommon.LoadConnectionParams();
			}

			// The storage type is the one parameter the mediator needs itself, to pick a provider;
			// every other key is left for the provider to check.
			if(!conParam.ContainsKey(DBConst.dbType))
			{
				string sLogMsg = CultureStrings.ParamNotFound + DBConst.dbType.ToString();
				Log.Write(sLogMsg, Log.MessageType.Critical, this);
				throw new MPDbException(sLogMsg);
			}				
			
			// The value must be a string, matched to a DBType name ignoring case; a value of
			// another type fails the cast, and an unknown name makes Enum.Parse throw before any
			// provider is created.
			DBType dbType = (DBType)Enum.Parse(typeof(DBType), (string)conParam[DBConst.dbType], true);
			
			try
			{
				// Replaces every cached interface reference with casts of one newly created
				// provider object.
				CreateDBComponent( dbType );
                // The parameters are copied only after the provider opened, so DBParam stays empty
                // after a failed open.
                dataBase.Open(conParam, usePool, useSysLog);
				// Provider parameters
				dbParam = new Hashtable();
				// A shallow copy of the keys, so later changes to the caller's table do not change
				// DBParam, though the values are the same objects.
				foreach( DictionaryEntry de in conParam )
				{
					dbParam[de.Key] = de.Value;	
				}
			}
			catch(Exception)
			{
				// Any failure, including an unmatched DBType from the factory, leaves the mediator
				// fully reset, so IsOpened returns false and the checks throw.
				Close();
				throw;
			}
		}

		/// <summary>
		/// Закрывает хранилище данных и освобождает занимаемые им ресурсы.
		/// </summary>
		public void Close()
		{
			// The try/finally clears every reference even if the provider's Close throws, and the
			// exception still reaches the caller.
			try
			{
				if(dataBase != null)
				{
					dataBase.Close();
				}
			}
			finally
			{
				this.dataBase = null;
				this.baseRS = null;
				this.baseWS = null;
				this.baseKeyHolder = null;
				this.baseCmdExecuter = null;
				this.baseService = null;
				this.dbParam = null;
			}
		}

		/// <summary>
		/// Параметры подключения к хранилищу данных.
		/// </summary>
		public Hashtable DBParam
		{
			get
			{
				// Null before a successful Open and after Close.
				return dbParam;
			}
		}

		/// <summary>
		/// Начинает новую транзакцию - поддержка одного уровня вложенности.
		/// </summary>
		/// <exception cref="QuaneRen.MP2003.Globals.MPDbTransactionException"/>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public void BeginTransaction()
		{
			CheckMPBase();
			dataBase.BeginTransaction();
		}

		/// <summary>
		/// Начинает новую транзакцию с указанным уровнем изоляции.
		/// </summary>
		/// <remarks>
		/// см. http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpguide/html/cpconchangingisolationlevelsadonet.asp
		/// </remarks>
		/// <param name="isolationLevel">Уровень изоляции транзакции</param>
		/// <exception cref="QuaneRen.MP2003.Globals.MPDbTransactionException" />
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public void BeginTransaction(IsolationLevel isolationLevel)
		{
			CheckMPBase();
			dataBase.BeginTransaction(isolationLevel);
		}

		/// <summary>
		/// Заканчивает последнюю транзакцию - фиксирует или отменяет изменения в зависимости от значения параметра.
		/// </summary>
		/// <exception cref="QuaneRen.MP2003.Globals.MPDbTransactionException" />
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public void EndTransaction(bool commit)
		{
			// Only a commit requires an open store; a rollback without a provider is quietly
			// ignored, so cleanup code can call EndTransaction(false) after a failed Open.
			if(commit)
			{
				CheckMPBase();
			}
			if(dataBase != null)
			{
				dataBase.EndTransaction(commit);
			}
		}

		/// <summary>
		/// Изменяет справочник задачи в хранилище данных. В качестве параметра передается таблица с изменениями.
		/// </summary>
		/// <param name="tableSource">Таблица с изменениями, триггер на справочнике, в котором нужно производить изменения и справочник с такими же именами должны быть в хранилище данных.</param>
		/// <returns>Количество обработанных записей</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public virtual int UpdateDir(DataTable tableSource)
		{
			CheckMPBase();
			return dataBase.UpdateDir( tableSource );
		}

		/// <summary>
		/// Изменяет справочник задачи в хранилище данных. В качестве параметра передается таблица с изменениями.
		/// </summary>
		/// <param name="tableSource">Таблица с изменениями, таблица на стороне клиента, дерево на стороне сервера.</param>		
		/// <param name="fieldsToIgnore">Перечень полей для игнорирования</param>		
		/// <returns>Количество обработанных записей</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public virtual int UpdateDir(DataTable tableSource, Hashtable fieldsToIgnore)
		{
			CheckMPBase();
			return dataBase.UpdateDir( tableSource, fieldsToIgnore );
		}

		/// <summary>
		/// Получает описание структуры справочника в виде таблицы DataTable.
		/// </summary>
		/// <param name="dirName">Имя справочника</param>
		/// <returns>Справочных</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public DataTable GetDirSchema(string dirName)
		{
			CheckMPBase();
			return dataBase.GetDirSchema(dirName);
		}

		/// <summary>
		/// Получает справочник в виде таблицы ADO.NET
		/// </summary>
		/// <param name="dirName">Имя справочника</param>
		/// <returns>Справочных</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public DataTable GetDir(String dirName)
		{
			CheckMPBase();
			return dataBase.GetDir(dirName);
		}
		

		/// <summary>
		/// Получает справочник в виде таблицы ADO.NET
		/// </summary>
		/// <param name="dirName">Имя справочника</param>
		/// <param name="topCount">Количество верхних строчек, которые будут получены с хранилища данных</param>
		/// <returns>Справочных</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public DataTable GetDir(string dirName, int topCount)
		{
			CheckMPBase();
			return dataBase.GetDir(dirName, topCount);
		}
		
		/// <summary>
		/// Получает условие, отфильтрованное по условиям
		/// </summary>
		/// <param name="dirName">Имя справочника</param>
		/// <param name="topCount">Количество верхних строчек, которые будут получены с хранилища данных</param>
		/// <param name="condWhere">Условие отбора (без слова WHERE)</param>
		/// <param name="condOrder">Условие сортировки (без слова ORDER BY)</param>
		/// <returns>Справочных</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public DataTable GetDir(string dirName, int topCount, string condWhere, string condOrder)
		{
			CheckMPBase();
			return dataBase.GetDir(dirName, topCount, condWhere, condOrder);
		}
		
		/// <summary>
		/// Получает справочник в виде таблицы ADO.NET
		/// </summary>
		/// <param name="dirName">Имя справочника</param>
		/// <param name="condWhere">Условие отбора (без слова WHERE)</param>
		/// <param name="condOrder">Условие сортировки (без слова ORDER BY)</param>
		/// <param name="saleAreaID">Код точки продаж, относительно которой следует проводить перебор</param>
		/// <param name="markRecordsAsRead">Флаг пометки записей как считанных</param>
		/// <returns>Справочник</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public DataTable GetDir(string dirName, string condWhere, string condOrder, string saleAreaID, bool markRecordsAsRead)
		{
			CheckMPBase();
			return dataBase.GetDir( dirName, condWhere, condOrder, saleAreaID, markRecordsAsRead );
		}

		/// <summary>
		/// Возвращает справочник согласно с параметрами запроса
		/// </summary>
		/// <param name="prepQuery">Структура, определяющая параметры запроса</param>
		/// <param name="needSchema">Нужно ли (true/false) добавлять установки колонок(польностью) в результирующий DataTable</param>		
		/// <returns>Справочных</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		DataTable IMPDataBase.GetDir(PrepQuery prepQuery, bool needSchema)
		{
			CheckMPBase();
			return dataBase.GetDir( prepQuery, needSchema );
		}

		/// <summary>
		/// Возвращает справочник согласно с параметрами запроса
		/// </summary>
		/// <param name="prepQuery">Структура, определяющая параметры запроса</param>
		/// <param name="topCount">Количество верхних строчек, которые будут получены с хранилища данных</param>
		/// <returns>Справочных</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		DataTable IMPDataBase.GetDir(PrepQuery prepQuery, int topCount)
		{
			CheckMPBase();
			return dataBase.GetDir( prepQuery, topCount );
		}

		/// <summary>
		///  Возвращает справочник согласно с параметрами запроса
		/// </summary>
		/// <param name="prepQuery">Структура, определяющая параметры запроса</param>
		/// <param name="needSchema">Нужно ли (true/false) добавлять установки колонок(польностью) в результирующий DataTable</param>		
		/// <param name="topCount">Количество верхних строчек, которые будут получены с хранилища данных</param>
		/// <returns>Справочных</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public DataTable GetDir(PrepQuery prepQuery, bool needSchema, int topCount)
		{
			CheckMPBase();
			return dataBase.GetDir( prepQuery, needSchema, topCount );
		}

		/// <summary>
		/// Модифицирует справочник.
		/// </summary>
		/// <remarks>В случае невозможности осуществления изменений необходимо кидать exception</remarks>
		/// <param name="dirName">Имя справочника</param>
		/// <param name="dirFields">Таблица полей, которые необходинмо поменять. В качестве названий полей выступают названия полей из dirName и соответственно значения</param>
		/// <param name="cond">Условия поиска записей, которые нужно поменять</param>
		/// <returns>Количество обработанных записей</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public int ModifyDir(string dirName, Hashtable dirFields, string cond)
		{
			CheckMPBase();
			return dataBase.ModifyDir(dirName, dirFields, cond);
		}

		/// <summary>
		/// Проверяет, что в хранилище данных существует таблица tableName
		/// </summary>
		/// <param name="dirName">Название справочника</param>
		/// <returns>Результат проверки.</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public bool HasDir(string dirName)
		{
			CheckMPBase();
			return dataBase.HasDir(dirName);
		}

		/// <summary>
		/// Метод очистки таблицы
		/// </summary>
		/// <param name="dirName">Имя справочника, который нужно очистить</param>
		/// <param name="deleteAll">При true - удаляем с таблицы все, false - удаляем все с DELFLAG = 'T'</param>
		/// <returns>Количество обработанных записей</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public int ClearDir(string dirName, bool deleteAll)
		{
			CheckMPBase();
			return dataBase.ClearDir(dirName, deleteAll);
		}

		/// <summary>
		/// Метод очистки таблицы
		/// </summary>
		/// <param name="dirName">Имя справочника, который нужно очистить</param>
		/// <param name="condWhere">Условие удаления (без слова WHERE)</param>
		/// <returns>Количество обработанных записей</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public int ClearDir(string dirName, string condWhere)
		{
			CheckMPBase();
			return dataBase.ClearDir(dirName, condWhere);
		}

		/// <summary>
		/// Перегруженный метод очистки таблицы, очищает входной DataTable. Тип входной таблицы DataTable
		/// </summary>
		/// <param name="dirToDel">Definition</param>
		/// <param name="delMarked">Удалять только с DELFLAG = 'T'</param>
		/// <returns>Количество обработанных записей</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public int ClearDir(DataTable dirToDel, bool delMarked)
		{
			CheckMPBase();
			return dataBase.ClearDir(dirToDel, delMarked);
		}

		/// <summary>
		/// Проверяет наличие транзакции
		/// </summary>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public bool InTransaction()
		{
			CheckMPBase();
			return dataBase.InTransaction();
		}

		/// <summary>
		/// Поддерживает ли провайдер потоковую запись/чтение
		/// </summary>
		/// <returns>Результат проверки. True - поддерживает, false - не поддерживает потоковашение.</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public bool SupportsStreamIO()
		{
			CheckMPBase();
			return dataBase.SupportsStreamIO();
		}

		/// <summary>
		/// Метод проверки соединения, возвращает true если соединение открыто
		/// </summary>
		/// <returns>Результат проверки. True - Хранилище открыто, false - закрыто.</returns>
		public bool IsOpened()
		{
			// Returns false instead of throwing when no provider exists, unlike most members here.
			if(this.dataBase == null) 
			{
				return false; 
			}
			return dataBase.IsOpened();
		}

		/// <summary>
		/// Устанавливает время ожидания в секундах при операциях с данными
		/// </summary>
		/// <param name="timeout">Новый таймаут</param>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public void SetTimeout(int timeout)
		{
			CheckMPBase();
			dataBase.SetTimeout(timeout);
		}

		/// <summary>
		/// Получает время ожидания в секундах при операциях с данными
		/// </summary>
		/// <returns>Время ожидания в секундах</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public int GetTimeout()
		{
			CheckMPBase();
			return dataBase.GetTimeout();
		}

		/// <summary>
		/// Возвращяет имя используемой СУРБД
		/// </summary>
		/// <returns>Имя СУРБД</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public string GetRDMSName()
		{
			CheckMPBase();
			return dataBase.GetRDMSName();
		}

		/// <summary>
		/// Возвращяет версию используемой СУРБД
		/// </summary>
		/// <returns>Версия СУРБД</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public string GetRDMSVersion()
		{
			CheckMPBase();
			return dataBase.GetRDMSVersion();
		}

		/// <summary>
		/// Получает тип хранилища данных
		/// </summary>
		/// <returns>Значение - <see cref="DBType"/>.</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public DBType GetEngineType()
		{
			CheckMPBase();
			return dataBase.GetEngineType();
		}
				

		/// <summary>
		/// Сохраняет запись в журнал событий.
		/// </summary>
		/// <param name="systemID">Код ПК</param>
		/// <param name="sAreaID">Код торговой точки</param>
		/// <param name="cashierID">Код считавшего с ПК</param>
		/// <param name="eventCode">Код события (MP2003.Globals.DBConst.SystemLog.Codes)</param>
		/// <param name="eventData">Текст события</param>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public void SaveToSysLog(Int32 systemID, Int32 sAreaID, Int32 cashierID, Int32 eventCode, string eventData)
		{
			// Unlike CheckMPBase, this throws without writing a log entry, so a failure to write
			// the event log does not lead to another logging attempt.
			if(this.dataBase == null) 
			{
				throw new MPDbException(CultureStrings.DBProviderNotCreated);
			}
			
			dataBase.SaveToSysLog(systemID, sAreaID, cashierID, eventCode, eventData);
		}

		/// <summary>
		/// Записывает в журнал событий синхронизации событие синхронизации данных
		/// </summary>
		/// <param name="systemID">Код ПК, на котором случилось событие синхронизации данных.</param>
		/// <param name="eventCode">Код события синхронизации данных (<see cref="DataSyncLogEvent"/>)</param>
		/// <param name="eventData">Доп. текст события</param>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>
		public void SaveToDataSyncLog(Int32 systemID, Int32 eventCode, string eventData)
		{
			// Same as SaveToSysLog: it throws without logging.
			if(this.dataBase == null) 
			{
				throw new MPDbException(CultureStrings.DBProviderNotCreated);
			}
			
			dataBase.SaveToDataSyncLog(systemID, eventCode, eventData);
		}

		/// <summary>
		/// Создает объект-провайдер для работы с SQL-схемой объекта БД
		/// </summary>	
		/// <returns>Объект-провайдер для работы с SQL-схемой БД</returns>
		/// <exception cref="MPDbException">При ошибке в работе, например - не открытое хранилище данных.</exception>		
		public ISchemaProvider CreateSchemaProvider()
		{
			CheckMPBase();
			return dataBase.CreateSchemaProvider();
		}
		#endregion Интерфейс IMPDataBase

		#region Интерфейс IMPDataBaseReadStream
		public void FinishReading()
		{
			// With no provider this does nothing, so it can be called during cleanup without a
			// check.
			if(this.baseRS != null)
			{
				this.baseRS.FinishReading();
			}
		}

		public DataTable OpenReadStream(string dirName, string condWhere, string condOrder, string saleAreaID, bool markRecordsAsRead)
		{
			// All stream, writer and key references come from the same provider object, so a null
			// check on any one of them means the same as the dataBase check.
			CheckMPBaseRS();
			return baseRS.OpenReadStream(dirName, condWhere, condOrder,saleAreaID, markRecordsAsRead);

		}

		public DataTable OpenReadStream(PrepQuery prepQuery)
		{
			CheckMPBaseRS();
			return baseRS.OpenReadStream(prepQuery);
		}

		public void OpenReadStream(PrepQuery prepQuery, DataTable schema)
		{
			CheckMPBaseRS();
			baseRS.OpenReadStream(prepQuery, schema);
		}

		public bool IsReadStreamOpened()
		{
			if(this.baseRS == null) 
			{
				return false; 
			}

			return baseRS.IsReadStreamOpened();
		}

		public DataTable ReadRecords(Int32 maxRecCount, out bool isEof)
		{
			CheckMPBaseRS();
			return baseRS.ReadRecords(maxRecCount, out isEof);
		}
		#endregion Интерфейс IMPDataBaseReadStream

		#region Интерфейс IMPDataBaseWriteStream
		/// <summary>
		/// Does nothing when no provider exists, so it can be called during cleanup.
		/// </summary>
		public virtual void FinishWriting()
		{
			if(this.baseWS != null)
			{
				this.baseWS.FinishWriting();
			}
		}

		public virtual int WriteRecords(DataTable tableSource)
		{
			CheckMPBaseWS();
			return baseWS.WriteRecords(tableSource);
		}
		
		public int WriteRecords(DataTable tableSource, Hashtable fieldsToIgnore, bool proceedDelflag)
		{
			CheckMPBaseWS();
			return baseWS.WriteRecords(tableSource, fieldsToIgnore, proceedDelflag);
		}

		public int WriteRecords(DataTable tableSource, Hashtable fieldsToIgnore)
		{
			CheckMPBaseWS();
			return baseWS.WriteRecords(tableSource, fieldsToIgnore);
		}

		public virtual void OpenWriteStream(DataTable tableSchema)
		{
			CheckMPBaseWS();
			baseWS.OpenWriteStream(tableSchema);
		}
		
		/// <summary>
		/// Returns false instead of throwing when no provider exists.
		/// </summary>
		public virtual bool IsWriteStreamOpened()
		{
			if(this.baseWS == null) 
			{
				return false; 
			}

			return baseWS.IsWriteStreamOpened();
		}
		#endregion Интерфейс IMPDataBaseWriteStream

		#region Реализация интерфейса IMPBaseKeysHolder
		public void SyncKeys()
		{
			CheckMPBaseKeysHolder();
			baseKeyHolder.SyncKeys();
		}

		public Int32[] ReservePK(String tableName, String fieldName, Int32 count)
		{
			CheckMPBaseKeysHolder();
			return baseKeyHolder.ReservePK(tableName, fieldName, count);
		}

		public Int32 ReservePK(String tableName, String fieldName)
		{
			CheckMPBaseKeysHolder();
			return baseKeyHolder.ReservePK(tableName, fieldName);
		}
		#endregion Реализация интерфейса IMPBaseKeysHolder

		#region Реализация интерфейса IMPDbCommandExecuter

		public void AddAndPrepare(PrepQuery prepQuery)
		{
			// CheckMPBase stands guard for baseCmdExecuter as well, which holds because both are
			// set to the same object in CreateDBComponent and cleared together in Close.
			CheckMPBase();
			baseCmdExecuter.AddAndPrepare(prepQuery);
		}

		public void SetQueryCodePage(DBConst.CodePages codePage)
		{
			CheckMPBase();
			baseCmdExecuter.SetQueryCodePage(codePage);
		}

		public object GetScalar(String query)
		{
			CheckMPBase();
			return baseCmdExecuter.GetScalar(query);
		}
		
		public object GetScalar(PrepQuery prepQuery)
		{
			CheckMPBase();
			return baseCmdExecuter.GetScalar(prepQuery);
		}

		DataTable IMPDbCommandExecuter.GetDir(String query)
		{
			CheckMPBase();
			return baseCmdExecuter.GetDir(query);
		}
		
		DataTable IMPDbCommandExecuter.GetDir(PrepQuery prepQuery, bool needSchema)
		{
			CheckMPBase();
			return baseCmdExecuter.GetDir(prepQuery, needSchema);
		}

		DataTable IMPDbCommandExecuter.GetDir(PrepQuery prepQuery, int topCount)
		{
			CheckMPBase();
			return baseCmdExecuter.GetDir(prepQuery, topCount);
		}
		
		public Int32 ExecuteNonQuery(String query)
		{
			CheckMPBase();
			return baseCmdExecuter.ExecuteNonQuery(query);
		}

		public Int32 ExecuteNonQuery(PrepQuery prepQuery)
		{
			CheckMPBase();
			return baseCmdExecuter.ExecuteNonQuery(prepQuery);
		}
		
		public IMPDataBaseReadStream GetReadStream(String query)
		{
			CheckMPBase();
			return baseCmdExecuter.GetReadStream(query);
		}

		public IMPDataBaseReadStream GetReadStream(String query, out DataTable tableSchema)
		{
			CheckMPBase();
			return baseCmdExecuter.GetReadStream(query, out tableSchema);
		}
		
		public IMPDataBaseReadStream GetReadStream(PrepQuery prepQuery)
		{
			CheckMPBase();
			
			// The schema the provider returns through the out parameter is discarded here.
			DataTable tableSchema = null;
			return baseCmdExecuter.GetReadStream(prepQuery, out tableSchema);
		}

		public IMPDataBaseReadStream GetReadStream(PrepQuery prepQuery, out DataTable tableSchema)
		{
			CheckMPBase();
			return baseCmdExecuter.GetReadStream(prepQuery, out tableSchema);
		}
		#endregion Реализация интерфейса IMPDbCommandExecuter

		#region Реализация интерфейса IMPDataBaseService
		/// <summary>
		/// Works without Open: it creates its own provider from param, replacing any provider
		/// already held here without closing it first.
		/// </summary>
		public void CreateDatabase(Hashtable param)
		{
			// A null param makes ContainsKey throw a NullReferenceException; there is no fallback
			// to stored settings as in Open.
			if(!param.ContainsKey(DBConst.dbType))
			{
				string sLogMsg = CultureStrings.ParamNotFound + DBConst.dbType.ToString();
				Log.Write(sLogMsg, Log.MessageType.Critical, this);
				throw new MPDbException(sLogMsg);
			}				
			
			DBType dbType = (DBType)Enum.Parse(typeof(DBType), (string)param[DBConst.dbType], true);
			
			CreateDBComponent( dbType );
			baseService.CreateDatabase( param );
		}

		/// <summary>
		/// The same rules as CreateDatabase apply: the provider is replaced without being closed,
		/// and a null param throws.
		/// </summary>
		public void DeleteDatabase(Hashtable param)
		{
			if(!param.ContainsKey(DBConst.dbType))
			{
				string sLogMsg = CultureStrings.ParamNotFound + DBConst.dbType.ToString();
				Log.Write(sLogMsg, Log.MessageType.Critical, this);
				throw new MPDbException(sLogMsg);
			}				
			
			DBType dbType = (DBType)Enum.Parse(typeof(DBType), (string)param[DBConst.dbType], true);

			CreateDBComponent( dbType );
			baseService.DeleteDatabase(param);
		}
		#endregion Реализация интерфейса IMPDataBaseService

		#region Private & Protected

		/// <summary>
		/// Метод создает dataBase на копно узнав информацию по DBType.
		/// </summary>
		/// <param name="dbType">Тип хранилища данных.</param>
		/// <exception cref="MPDbException">При невозможности создать провайдер для указанного типа хранилища данных</exception>
		private void CreateDBComponent( DBType dbType )
		{
			// The references are cleared first, so if the factory throws, none of them still
			// points at the provider from before; baseService is not cleared here, so it keeps its
			// old value in that case.
			this.dataBase = null;
			this.baseRS = null;
			this.baseWS = null;
			this.baseKeyHolder = null;
			this.baseCmdExecuter = null;
			
			this.dataBase = DatabaseFactory.CreateComponent(dbType);
			// These casts throw InvalidCastException if the provider implements IMPDataBase but
			// not the other interfaces; dataBase has already been assigned when that happens.
			this.baseRS = (IMPDataBaseReadStream)this.dataBase;
			this.baseWS = (IMPDataBaseWriteStream)this.dataBase;
			this.baseKeyHolder = (IMPBaseKeysHolder)this.dataBase;
			this.baseCmdExecuter = (IMPDbCommandExecuter)this.dataBase;
			this.baseService = (IMPDataBaseService)this.dataBase;
		}

		/// <summary>
		/// Проверяет, что создан dataBase
		/// </summary>
		/// <exception cref="MPDbException">Если provider не создан.</exception>
		private void CheckMPBase()
		{
			// Every forwarding member that requires an open store calls this check first, so a
			// missing provider shows up as a logged MPDbException and not as a
			// NullReferenceException.
			if( this.dataBase == null )
			{
				string sLogMsg = CultureStrings.DBProviderNotCreated;
				Log.Write(sLogMsg, Log.MessageType.Critical, this);
				throw new MPDbException(sLogMsg);
			}
		}

		/// <summary>
		/// Проверяет, что создан dataBase
		/// </summary>
		/// <exception cref="MPDbException">Если provider не создан.</exception>
		private void CheckMPBaseRS()
		{
			if( this.baseRS == null )
			{
				string sLogMsg = CultureStrings.DBProviderNotCreated;
				Log.Write(sLogMsg, Log.MessageType.Critical, this);
				throw new MPDbException(sLogMsg);
			}
		}

		/// <summary>
		/// Проверяет, что создан dataBase
		/// </summary>
		/// <exception cref="MPDbException">Если provider не создан.</exception>
		private void CheckMPBaseWS()
		{
			if( this.baseWS == null)
			{
				string sLogMsg = CultureStrings.DBProviderNotCreated;
				Log.Write(sLogMsg, Log.MessageType.Critical, this);
				throw new MPDbException(sLogMsg);
			}
		}

		/// <summary>
		/// Проверяет, что создан dataBase
		/// </summary>
		/// <exception cref="MPDbException">Если provider не создан.</exception>
		private void CheckMPBaseKeysHolder()
		{
			if( this.baseKeyHolder == null)
			{
				string sLogMsg = CultureStrings.DBProviderNotCreated;
				Log.Write(sLogMsg, Log.MessageType.Critical, this);
				throw new MPDbException(sLogMsg);
			}
		}
		#endregion
	}
}

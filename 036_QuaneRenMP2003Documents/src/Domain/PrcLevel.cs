using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Описывает ценовой уровень
	/// </summary>
	public class PrcLevel : SessionContextObject
	{
		/// <summary>
		/// These values are copied from the row once, so a PrcLevel does not see later changes in
		/// the database.
		/// </summary>
		private int prcLevelID;
		private string prcLevelName;
		private int delflag;

		internal PrcLevel(CompanyDataSet.PRCLEVELRow row, Session session) : base(session)
		{
			prcLevelID = row.PRCLEVELID;
			prcLevelName = row.PRCLEVELNAME;
			// A nonzero DELFLAG means the price level is deleted (see IsDeleted).
			delflag = row.DELFLAG;
		}

		#region Реализация поведения класса

		/// <summary>
		/// Загружает ценовой уровень с указанным идентификатором
		/// </summary>
		/// <param name="prcLevelID">Идентификатор ценового уровня, который следует загрузить</param>
		/// <param name="session">Экземпляр класса Session, инициализированный соответствующей базой данных</param>
		/// <returns>Загруженый экземпляр класса PrcLevel</returns>
		/// <exception cref="ArgumentNullException">Возникает, когда Session равен null</exception>
		/// <exception cref="PermissionException">Возникает, когда у пользователя нет прав на доступ к указанному объекту</exception>
		/// <exception cref="NotFoundException">Возникает, когда объект с указанным prcLevelID не найден</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public static PrcLevel Load(int prcLevelID, Session session)
		{
			try
			{
				// Load includes deleted price levels. LoadAlive uses FindAlive, which applies the
				// gateway's active-only filter.
				PrcLevel priceLevel = Find(prcLevelID, session);
				if (priceLevel == null)
					throw new NotFoundException(string.Format(CultureStrings.PrcLevelNotFound, prcLevelID));
				return priceLevel;
			}
			catch (NotFoundException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Загружает действующий ценовой уровень с указанным идентификатором
		/// </summary>
		/// <param name="prcLevelID">Идентификатор действующего ценового уровня, который следует загрузить</param>
		/// <param name="session">Экземпляр класса Session, инициализированный соответствующей базой данных</param>
		/// <returns>Загруженый экземпляр класса PrcLevel</returns>
		/// <exception cref="ArgumentNullException">Возникает, когда Session равен null</exception>
		/// <exception cref="PermissionException">Возникает, когда у пользователя нет прав на доступ к указанному объекту</exception>
		/// <exception cref="NotFoundException">Возникает, когда объект с указанным prcLevelID не найден</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public static PrcLevel LoadAlive(int prcLevelID, Session session)
		{
			try
			{
				PrcLevel priceLevel = FindAlive(prcLevelID, session);
				if (priceLevel == null)
					throw new NotFoundException(string.Format(CultureStrings.PrcLevelNotFound, prcLevelID));
				return priceLevel;
			}
			catch (NotFoundException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Загружает все действующие ценовые уровни, разрешенные для подключенного пользователя
		/// </summary>
		/// <param name="session">Экземпляр класса Session, инициализированный соответствующей базой данных</param>
		/// <returns>Массив загруженных загруженных экземпляров класса PrcLevel</returns>
		/// <exception cref="ArgumentNullException">Возникает, когда Session равен null</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public static PrcLevel[] LoadAllAlive(Session session)
		{
			try
			{
				// If session is null, this throws inside the try block, and the catch handlers
				// then dereference session.
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);

				PrcLevelGateway gateway = new PrcLevelGateway(session.DataProvider);
				CompanyDataSet.PRCLEVELDataTable dataTable = new CompanyDataSet.PRCLEVELDataTable();
				// Every row the gateway returns becomes one instance. An empty table gives an
				// empty array, not null.
				gateway.LoadAllAlive(dataTable);
				List<PrcLevel> result = new List<PrcLevel>();
				foreach (CompanyDataSet.PRCLEVELRow row in dataTable.Rows)
				{
					result.Add(new PrcLevel(row, session));
				}
				return result.ToArray();
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Ищет ценовой уровень по указанному идентификатору
		/// </summary>
		/// <param name="prcLevelID">Идентификатор ценового уровня, который следует найти</param>
		/// <param name="session">Экземпляр класса Session, инициализированный соответствующей базой данных</param>
		/// <returns>Найденный экземпляр класса PrcLevel</returns>
		/// <exception cref="ArgumentNullException">Возникает, когда Session равен null</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public static PrcLevel Find(int prcLevelID, Session session)
		{
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);

				PrcLevelGateway gateway = new PrcLevelGateway(session.DataProvider);
				CompanyDataSet.PRCLEVELDataTable dataTable = new CompanyDataSet.PRCLEVELDataTable();
				gateway.Load(prcLevelID, dataTable);
				// This returns null instead of throwing, so that callers such as IsAlive can test
				// for existence.
				if (dataTable.Rows.Count == 0)
					return null;

				// Only the first row is used when the gateway returns more than one.
				CompanyDataSet.PRCLEVELRow row = (CompanyDataSet.PRCLEVELRow)dataTable.Rows[0];
				return new PrcLevel(row, session);
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Ищет действующий ценовой уровень по указанному идентификатору
		/// </summary>
		/// <param name="prcLevelID">Идентификатор действующего ценового уровня, который следует найти</param>
		/// <param name="session">Экземпляр класса Session, инициализированный соответствующей базой данных</param>
		/// <returns>Найденный экземпляр класса PrcLevel</returns>
		/// <exception cref="ArgumentNullException">Возникает, когда Session равен null</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public static PrcLevel FindAlive(int prcLevelID, Session session)
		{
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);

				PrcLevelGateway gateway = new PrcLevelGateway(session.DataProvider);
				CompanyDataSet.PRCLEVELDataTable dataTable = new CompanyDataSet.PRCLEVELDataTable();
				// The alive filter is applied by the gateway query, not checked here.
				gateway.LoadAlive(prcLevelID, dataTable);
				if (dataTable.Rows.Count == 0)
					return null;

				CompanyDataSet.PRCLEVELRow row = (CompanyDataSet.PRCLEVELRow)dataTable.Rows[0];
				return new PrcLevel(row, session);
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Определяет будет ли действующим ценовой уровень с указанным идентификатором
		/// </summary>
		/// <param name="prcLevelID">Идентификатор ценового уровня, который надо проверить</param>
		/// <param name="session">Экземпляр класса Session, инициализированный соответствующей базой данных</param>
		/// <returns>true, если ценовой уровень с указанным id найден и активен, иначе - false</returns>
		/// <exception cref="ArgumentNullException">Возникает, когда Session равен null</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public static bool IsAlive(int prcLevelID, Session session)
		{
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);

				// An active price level is one that FindAlive returns, which costs a database
				// query on each call.
				return FindAlive(prcLevelID, session) != null;
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, session.CurUser.UserID));
				throw;
			}
		}

        #endregion

		#region Сравнения экземпляров

		/// <summary>
		/// Проверяет, равен ли текущий экземпляр объекту PrcLevel
		/// </summary>
		/// <param name="obj">Объект, который следует сравнить с текущим</param>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			// Objects of different runtime types are never equal, even when their IDs match.
			if (GetType() != obj.GetType())
				return false;

			PrcLevel p = (PrcLevel)obj;
			// Equality depends only on PrcLevelID, so a deleted row and a live row with the same
			// ID compare as equal.
			if (PrcLevelID != p.PrcLevelID)
				return false;

			return true;
		}

		/// <summary>
		/// Рассчитывает хэш-код для текущего экземпляра объекта PrcLevel
		/// </summary>
		/// <returns>Хэш-код</returns>
		public override int GetHashCode()
		{
			// The hash uses the ID only, to stay consistent with Equals.
			return PrcLevelID.GetHashCode();
		}

		/// <summary>
		/// Реализует операцию сравнения равенства для объектов типа PrcLevel
		/// </summary>
		/// <param name="obj1">Объект, находящийся слева от оператора ==</param>
		/// <param name="obj2">Объект, находящийся справа от оператора ==</param>
		/// <returns>true, если Equals(obj1,obj2), иначе - false</returns>
		public static bool operator ==(PrcLevel obj1, PrcLevel obj2)
		{
			// This uses static object.Equals, which handles null on either side before calling the
			// override.
			return Equals(obj1, obj2);
		}

		/// <summary>
		/// Реализует операцию сравнения неравенства для объектов типа PrcLevel
		/// </summary>
		/// <param name="obj1">Объект, находящийся слева от оператора !=</param>
		/// <param name="obj2">Объект, находящийся справа от оператора !=</param>
		/// <returns>true, если !Equals(obj1, obj2), иначе - false</returns>
		public static bool operator !=(PrcLevel obj1, PrcLevel obj2)
		{
			// This is defined through == so that the two operators cannot disagree.
			return !(obj1 == obj2);
		}
		#endregion

		/// <summary>
		/// Идентификатор ценового уровня
		/// </summary>
		public int PrcLevelID
		{
			get { return prcLevelID; }
		}

		/// <summary>
		/// Отображаемое имя ценового уровня
		/// </summary>
		public string PrcLevelName
		{
			get { return prcLevelName; }
		}

		/// <summary>
		/// true, если ценовой уровень удален, иначе - false
		/// </summary>
		public bool IsDeleted
		{
			get { return delflag != 0; }
		}

        /// <summary>
        /// true, если текущий экземпляр класса PrcLevel создан для существующего ценового уровня, и он действующий, иначе - false
        /// </summary>
        public bool IsEntityAlive
        {
            // IsDeleted comes from the cached flag, while the IsAlive check queries the database
            // again.
            get { return (!IsDeleted) && (IsAlive(PrcLevelID, Session)); }
        }
	}
}

using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Единица измерения
	/// </summary>
	public class Unit : SessionContextObject
	{
		/// <summary>
		/// Внутренний Конструктор. Создает объект "Единица измерения" на основе строки.
		/// </summary>
		/// <param name="row">Строка таблицы, соответствующей единицам измерения.</param>
		/// <param name="session">Сессия, контекст которой будет присвоен объекту.</param>
		internal Unit(ArticleDataSet.UNITRow row, Session session):base(session)
		{
			unitID = row.UNITID;
			unitName = row.UNITNAME;
			if (!row.IsUNITFULLNAMENull())
			{
				unitFullName = row.UNITFULLNAME;
			}
		}

		/// <summary> 
		/// Загружает единицу измерения по идентификатору. 
		/// </summary> 
		/// <param name="unitID">Идентификатор единицы измерения, по которому будет произведен поиск.</param>
		/// <returns>Загруженная единица измерения.</returns>
		public static Unit Load(int unitID, Session session)
		{
			try
			{
				Unit unit = Find(unitID, session); 
				if (unit == null) 
				{ 
					throw new NotFoundException(string.Format(CultureStrings.UnitNotFound, unitID)); 
				} 

				return unit;
			}
			catch (NotFoundException nfEx)
			{
				// A missing unit is logged at Information level and then rethrown to the caller.
				Log.Write(nfEx, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException pEx)
			{
				Log.Write(pEx, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (Exception Ex)
			{
				Log.Write(Ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.UnitLoad, session.CurUser.UserID));
				throw;
			}
		}


		/// <summary>
		/// Загружает все единицы измерения
		/// </summary>
		/// <param name="session">Сессия, в рамках которой будут загружены документы.</param>
		/// <returns>Массив документов с загруженными данными.</returns>
		public static Unit[] LoadAll(Session session)
		{
			try
			{
				/// Проверка входных данных
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}

				/// Загрузка данных
				ArticleGateway gateway = new ArticleGateway(session.DataProvider);
				ArticleDataSet.UNITDataTable dataSetUnits = new ArticleDataSet.UNITDataTable();
				List<Unit> unitsList = new List<Unit>();
				gateway.LoadAllUnit(dataSetUnits);

				/// Создание и возвращение массива объектов
				foreach (ArticleDataSet.UNITRow row in dataSetUnits.Rows)
				{
					unitsList.Add(new Unit(row, session));
				}

				/// Возвращение результата
				return unitsList.ToArray();
			}
			catch (NotFoundException nfEx)
			{
				Log.Write(nfEx, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException pEx)
			{
				Log.Write(pEx, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (Exception Ex)
			{
				Log.Write(Ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.UnitLoad, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary> 
		/// Загружает единицу измерения 
		/// </summary> 
		/// <param name="unitID">уникальный идентификатор.</param> 
		/// <returns>Возвращает объект Unit соответствующий записи в БД. Если запись не найдена  возвращает null.</returns> 
		public static Unit Find(int unitID, Session session)
		{
			try
			{
				if (session == null)
				{
					// Note that session is also used by the catch blocks to log, so a null session
					// there throws again when logging.
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}

				ArticleGateway gatway = new ArticleGateway(session.DataProvider);
				ArticleDataSet.UNITDataTable dataTable = new ArticleDataSet.UNITDataTable();
				gatway.LoadUnit(unitID, dataTable);
				if (dataTable.Rows.Count == 0)
				{
					// Unlike Load, a missing unit gives null instead of an exception.
					return null;
				}
				else
				{
					return new Unit((ArticleDataSet.UNITRow)dataTable.Rows[0], session);
				}
			}
			catch (PermissionException pEx)
			{
				Log.Write(pEx, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (Exception Ex)
			{
				Log.Write(Ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.UnitLoad, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Кэшированный из БД неизвестный объект.
		/// </summary>
		private static Unit unknownUnit = null;
		private static readonly object guard = new object();

		/// <summary>
		/// Создает новый объект, соответствующий неизвестному товару, в случае если он еще не создан, иначе возвращает закэшированный ранее объект.
		/// </summary>
		/// <param name="session">Сессия, в рамках которой ведется обработка.</param>
		/// <returns>Неизвестный объект на текущем фоне.</returns>
		public static Unit CreateUnknownUnit(Session session)
		{
			// The lock makes sure only one unknown unit is built when several threads call this at
			// the same time.
			lock (guard)
			{
				// The unit is cached in a static field for the whole process, so it keeps the
				// session of the first caller; later sessions get the same object.
				if (unknownUnit == null)
				{
					ArticleDataSet.UNITRow unitRow = new ArticleDataSet().UNIT.NewUNITRow();
					// This row is built in memory only and never saved; its ID is the one
					// IsUnknown checks for.
					unitRow.UNITID = DocumentHelper.UnknownID;
					unitRow.UNITNAME = CultureStrings.UnknownItemName;
					unitRow.UNITFULLNAME = CultureStrings.UnknownItemName;
					unitRow.DELFLAG = 0;
					unitRow.UPDATENUM = 0;
					unknownUnit = new Unit(unitRow, session);
				}

				return unknownUnit;
			}
		}

		/// <summary>
		/// Two units are equal when they are of the same runtime type and have the same UnitID;
		/// names are not compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (GetType() != obj.GetType())
			{
				return false;
			}

			Unit unit = (Unit)obj;
			if (UnitID != unit.UnitID)
			{
				return false;
			}
			return true;
		}

		public static bool operator ==(Unit obj1, Unit obj2)
		{
			// object.Equals handles null on either side, so comparing with null works without a
			// NullReferenceException.
			return object.Equals(obj1, obj2);
		}

		public static bool operator !=(Unit obj1, Unit obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Hashes by UnitID alone so that it agrees with Equals.
			return UnitID.GetHashCode();
		}

		#region Свойства
		/// <summary>
		/// Определятет, является ли объект "Неизвестная единица измерения."
		/// </summary>
		public bool IsUnknown
		{
			get
			{
				return (UnitID == DocumentHelper.UnknownID);
			}
		}

		/// <summary>
		/// Идентификатор единицы измерения.
		/// </summary>
		public int UnitID
		{
			get
			{
				return unitID;
			}
		}

		/// <summary>
		/// Сокращенное наименование единицы измерения.
		/// </summary>
		public string UnitName
		{
			get
			{
				return unitName;
			}
		}

		/// <summary>
		/// Полное наименование единицы измерения.
		/// </summary>
		public string UnitFullName
		{
			get
			{
				return unitFullName;
			}
		}

		/// <summary>
		/// Полное наименование единицы измерения, если оно присутствует, иначе - короткое.
		/// </summary>
		public string UnitAnyName
		{
			get
			{
				// unitFullName starts as an empty string and stays empty when the column is null,
				// so the short name is returned in that case.
				if (unitFullName.Length == 0)
				{
					return unitName;
				}
				else
				{
					return unitFullName;
				}
			}
		}
		#endregion Свойства
		#region ПОЛЯ
		/// <summary> 
		/// Идентификатор единицы измерения. 
		/// </summary> 
		private int unitID;
		/// <summary> 
		/// Сокращенное наименование единицы измерения. 
		/// </summary> 
		private string unitName;
		/// <summary> 
		/// Полное наименование единицы измерения. 
		/// </summary> 
		private string unitFullName = "";
		#endregion ПОЛЯ
	}
}

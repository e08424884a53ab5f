namespace QuaneRen.MP2003.Documents.Domain
{
	using System;
	using QuaneRen.MP2003.Documents.Gateways;
	using CultureStrings = QuaneRen.MP2003.Documents.CultureStrings;
	using QuaneRen.MP2003.Documents.Services;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.Globals;
	using QuaneRen.Globals.Units;
	using System.Collections.Generic;

	#region Types TaxGrp

	/// <summary>
	/// Класс TaxGrp для работы с гр. налогов
	/// </summary>
	public class TaxGrp : SessionContextObject
	{
		/// <summary>
		/// Конструктор объекта TaxGrp
		/// </summary>
		/// <param name="row">Строчка таблицы ArticleDataSet.TAXGRP</param>
		/// <param name="session">сессия</param>
		private TaxGrp(ArticleDataSet.TAXGRPRow row, Session session)
			: base(session)
		{		
			taxGrpID = row.TAXGRPID;
			// A null name leaves the field at its empty-string default, so TaxGrpName is never
			// null.
			if (!row.IsTAXGRPNAMENull()) taxGrpName = row.TAXGRPNAME;
			// The double rate is cast to uint, so any fraction is dropped before it becomes a
			// Percent: a stored 18.5 becomes 18, and 0.0 becomes 0.
			taxGrpRate = new Percent((uint)row.TAXGRPRATE);
		}

		#region Private Members
		private int taxGrpID;
        private static TaxGrp unknownTaxGrp = null;
		private Percent taxGrpRate;
		private string taxGrpName = "";
        private static object guard = new object();
		#endregion

		#region Public Methods

		/// <summary>
		/// Загружает объект TaxGrp из БД
		/// </summary>
		/// <param name="taxGrpID">ID объекта</param>
		/// <param name="session">сессия</param>
		/// <returns>объект TaxGrp</returns>
		public static TaxGrp Load(int taxGrpID, Session session)
		{
			try
			{
				TaxGrp taxGrp = Find(taxGrpID, session);
				// Find has already logged any database or permission error, so those failures are
				// logged once in Find and once again here before being rethrown.
				if (taxGrp == null)
				{
					throw new NotFoundException(
						string.Format(CultureStrings.TaxGrpNotFound, taxGrpID));
				}

				return taxGrp;
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ELC_Dom_TaxGrp_TaxGrpNotFind,
					session.CurUser.UserID));
				// Each handler logs and then rethrows the same exception, so callers still see the
				// original type and stack.
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ELC_Dom_TaxGrp_TaxGrpNotFind,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex,
					MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ELC_Dom_Common_Error,
					session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Загружает ВСЕ объекты TaxGrp из БД
		/// </summary>
		/// <param name="session">сессия</param>
		/// <returns>массив объектов TaxGrp</returns>
		public static TaxGrp[] LoadAll(Session session)
		{
			try
			{
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}
				ArticleDataSet.TAXGRPDataTable objTable =
					new ArticleDataSet.TAXGRPDataTable();

				// Загружаем все группы налогов
				TaxGateway loader = new TaxGateway(session.DataProvider);
				loader.LoadAll(objTable);

				List<TaxGrp> col = new List<TaxGrp>();
				foreach (ArticleDataSet.TAXGRPRow row in objTable.Rows)
				{
					col.Add(new TaxGrp(row, session));
				}

				// With no rows in the table this returns an empty array, never null.
				return col.ToArray();
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ELC_Dom_TaxGrp_TaxGrpNotFind,
					session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ELC_Dom_TaxGrp_TaxGrpNotFind,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex,
					MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ELC_Dom_Common_Error,
					session.CurUser.UserID));
				throw;
			}		
		}

		/// <summary>
		/// Загружает объект TaxGrp из БД
		/// </summary>
		/// <param name="taxGrpID">ID объекта TaxGrp</param>
		/// <param name="session">сессия</param>
		/// <returns>ищет объект TaxGrp</returns>
		public static TaxGrp Find(int taxGrpID, Session session)
		{
			try
			{
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}
				ArticleDataSet.TAXGRPDataTable table = 
					new ArticleDataSet.TAXGRPDataTable();
				
				// Загружаем строчку по ID
				TaxGateway loader = new TaxGateway(session.DataProvider);
				loader.LoadTaxGrp(taxGrpID, table);
				// An unknown ID is not an error here: Find returns null, and Load turns that into
				// NotFoundException.
				if (table.Rows.Count == 0)
				{
					return null;
				}
				
				// Only the first row is used; any further rows returned for the ID are ignored.
				return new TaxGrp(table.Rows[0] as ArticleDataSet.TAXGRPRow, session);
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ELC_Dom_TaxGrp_TaxGrpNotFind,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex,
					MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ELC_Dom_Common_Error,
					session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Определяет существует ли TaxGrp с данным ID  
		/// </summary>
		/// <param name="taxGrpID">ID</param>
		/// <param name="session">сессия</param>
		/// <returns>существует или нет</returns>
		public static bool IsAlive(int taxGrpID, Session session)
		{
			// Loads the full row just to test existence, and logs and rethrows the same errors
			// Find does.
			return Find(taxGrpID, session) != null;
		}
		#endregion

		#region Public Members

        /// <summary>
        /// Проверяет, является ли группа налога неизвестной
        /// </summary>
        public bool IsUnknown
        {
            get
            {
                return (TaxGrpID == DocumentHelper.UnknownID);
            }
        }

        /// <summary>
		/// Сравнивает текущий объект с другим
		/// </summary>
		/// <param name="obj">объект для сравнения</param>
		/// <returns>равен или нет</returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// An exact type check, so a derived type with the same ID is never equal to a TaxGrp.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			TaxGrp taxGrp = (TaxGrp)obj;
			
			if (TaxGrpID != taxGrp.TaxGrpID)
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// Создает экземпляр неизвестного объекта TaxGrp
        /// </summary>
        /// <param name="session">Текущая сессия.</param>
        /// <returns>Неизвестный объект TaxGrp.</returns>
        public static TaxGrp CreateUnknownTaxGrp(Session session)
        {
            // так как метод повторно вызывается,
            // используем механизм отложенной инициализации
            lock (guard)
            {
                // The shared placeholder is built only once under the lock; every later call
                // returns the same instance, whichever session it passes.
                if (unknownTaxGrp == null)
                {
                    // заполняем все поля в значения по умолчанию
                    ArticleDataSet.TAXGRPRow taxgrpRow = new ArticleDataSet().TAXGRP.NewTAXGRPRow();
                    // IsUnknown depends on this ID, so the placeholder reports itself as unknown
                    // while loaded groups do not, unless one is stored under the same ID.
                    taxgrpRow.TAXGRPID = DocumentHelper.UnknownID;
                    taxgrpRow.TAXGRPNAME = CultureStrings.UnknownItemName;
                    taxgrpRow.TAXGRPRATE = 0.0D;
                    taxgrpRow.TAXGRPTYPE = 0;
                    taxgrpRow.DELFLAG = 0;
                    taxgrpRow.UPDATENUM = 0;

                    // The placeholder keeps the session of the first caller that created it.
                    unknownTaxGrp = new TaxGrp(taxgrpRow, session);
                }

                return unknownTaxGrp;
            }
        }

		/// <summary>
		/// Перегруженный оператор == для объекта укзанного типа
		/// </summary>
		/// <param name="obj1">Объект1</param>
		/// <param name="obj2">Объект2</param>
		/// <returns>Равно или не равно</returns>
		public static bool operator ==(TaxGrp obj1, TaxGrp obj2)
		{
			// This is the static object.Equals, not a recursive call to this operator: two nulls
			// compare equal, one null compares unequal, and otherwise the overridden Equals
			// compares by TaxGrpID.
			return Equals(obj1, obj2);
		}

		/// <summary>
		/// Перегруженный оператор != для объекта укзанного типа
		/// </summary>
		/// <param name="obj1">Объект1</param>
		/// <param name="obj2">Объект2</param>
		/// <returns>Равно или не равно</returns>
		public static bool operator !=(TaxGrp obj1, TaxGrp obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Matches Equals, which compares only by ID, so equal groups always hash alike.
			return TaxGrpID.GetHashCode();
		}

		/// <summary>
		/// Gets ID объекта TaxGrp
		/// </summary>
		public int TaxGrpID
		{
			get
			{
				return taxGrpID;
			}
		}

		/// <summary>
		/// Gets Название объекта TaxGrp
		/// </summary>
		public string TaxGrpName
		{
			get
			{
				return taxGrpName;
			}
		}

		/// <summary>
		/// Gets Размер налога TaxGrp
		/// </summary>
		public Percent TaxGrpRate
		{
			get
			{
				return taxGrpRate;
			}
		}
		#endregion
	}
	#endregion
}

using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Запись об остатке ТМЦ
	/// </summary>
	public class Rest : SessionContextObject
	{
		/// <summary>
		/// Конструктор загрузки из БД
		/// </summary>
		/// <param name="sarea">Склад, для которого делается запись</param>
		/// <param name="warehouse">Подразделение, для которого делается запись</param>
		/// <param name="pack">Единица учета товара, для которого делается запись</param>
		/// <param name="quantity">Количество товара</param>
		/// <param name="restDate">Дата остатка</param>
		/// <param name="delflag">Флаг удаления остатка</param>
		/// <param name="session">Сессия, в рамках которой загружается ТМЦ</param>
		internal Rest(SArea sarea, Warehouse warehouse, Pack pack, Quantity quantity, DateTime restDate, int delflag, Session session):base(session)
		{
			this.sarea = sarea;
			this.warehouse = warehouse;
			this.pack = pack;
			this.quantity = quantity;
			this.restDate = restDate;
			this.delflag = delflag;
		}

		/// <summary>
		/// Выборка записей по заданному складу и подразделению.
		/// </summary>
		/// <param name="sarea">Склад, для которого определяется перечень записей о наличии</param>
		/// <param name="warehouse">Подразделение, для которого определяется перечень записей о наличии</param>
		/// <param name="session">Сессия, в рамках которой работает метод</param>
		/// <returns>Перечень записей о наличии товаров</returns>
		public static Rest[] LoadRest(SArea sarea, Warehouse warehouse, Session session)
		{
			try
			{
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}
				if (sarea == null)
				{
					throw new ArgumentNullException("sarea");
				}
				if (warehouse == null)
				{
					throw new ArgumentNullException("warehouse");
				}

				List<Rest> restList = new List<Rest>();
				RestGateway gateway = new RestGateway(session.DataProvider);
				ArticleDataSet.RESTDataTable restDataTable = new ArticleDataSet.RESTDataTable();
				// Only records the gateway treats as alive are loaded, for the given warehouse and
				// division.
				gateway.LoadAliveRest(sarea.SAreaID, warehouse.WarehouseID, restDataTable);
				foreach (ArticleDataSet.RESTRow row in restDataTable.Rows)
				{
					// Each row costs one pack lookup; a row whose pack is not found is silently
					// skipped, so the result can be shorter than the table.
					Pack pack = Pack.FindByID(row.PACKID, session);
					if (pack == null)
					{
						continue;
					}
					// The stored quantity is read using the pack's data type and mask, so the same
					// number can be shown differently for different packs.
					Quantity quantity = new Quantity(row.RESTQUANT, pack.PackDType, pack.QuantMask);
					// RESTDATE is stored in the log date format and is converted to a DateTime
					// here.
					DateTime restDate = DateTimeHelper.LogToDate(row.RESTDATE);
					Rest rest = new Rest(sarea, warehouse, pack, quantity, restDate, row.DELFLAG, session);
					restList.Add(rest);
				}

				return restList.ToArray();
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
				Log.Write(Ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.RestLoad, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Выборка записей по заданному складу, подразделению и группе.
		/// </summary>
		/// <param name="sarea">Склад, для которого определяется перечень записей о наличии</param>
		/// <param name="warehouse">Подразделение, для которого определяется перечень записей о наличии</param>
		/// <param name="grp">Группа, в которую входят ТМЦ, записи о наличии которых входят в перечень</param>
		/// <param name="session">Сессия, в рамках которой работает метод</param>
		/// <returns>Перечень записей о наличии товаров</returns>
		public static Rest[] LoadRest(SArea sarea, Warehouse warehouse, GrpBase grp, Session session)
		{
			try
			{
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}
				if (sarea == null)
				{
					throw new ArgumentNullException("sarea");
				}
				if (warehouse == null)
				{
					throw new ArgumentNullException("warehouse");
				}

				List<Rest> restList = new List<Rest>();
				RestGateway gateway = new RestGateway(session.DataProvider);
				ArticleDataSet.RESTDataTable restDataTable = new ArticleDataSet.RESTDataTable();
				// grp is not checked for null, so a null group throws NullReferenceException here,
				// which is logged as a rest load error.
				gateway.LoadAliveRestByGrp(sarea.SAreaID, warehouse.WarehouseID, grp.GrpID, restDataTable);
				foreach (ArticleDataSet.RESTRow row in restDataTable.Rows)
				{
					Pack pack = Pack.FindByID(row.PACKID, session);
					if (pack == null)
					{
						continue;
					}
					Quantity quantity = new Quantity(row.RESTQUANT, pack.PackDType, pack.QuantMask);
					DateTime restDate = DateTimeHelper.LogToDate(row.RESTDATE);
					Rest rest = new Rest(sarea, warehouse, pack, quantity, restDate, row.DELFLAG, session);
					restList.Add(rest);
				}

				return restList.ToArray();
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
				Log.Write(Ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.RestLoad, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Поиск записи об остатке ТМЦ по его id упаковки
		/// </summary>
		/// <param name="sarea">Склад, для которого делается запись</param>
		/// <param name="warehouse">Подразделение, для которого делается запись</param>
		/// <param name="pack">Единица учета товара, для которого делается запись</param>
		/// <param name="session">Сессия, в рамках которой загружается ТМЦ</param>
		/// <returns>Объект записи об остатке ТМЦ</returns>
		public static Rest FindRest(SArea sarea, Warehouse warehouse, Pack pack, Session session)
		{
			try
			{
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}
				if (sarea == null)
				{
					throw new ArgumentNullException("sarea");
				}
				if (warehouse == null)
				{
					throw new ArgumentNullException("warehouse");
				}
				if (pack == null)
				{
					throw new ArgumentNullException("pack");
				}

				RestGateway gateway = new RestGateway(session.DataProvider);
				ArticleDataSet.RESTDataTable restDataTable = new ArticleDataSet.RESTDataTable();
				// This overload also filters by pack; if several rows come back, only the first
				// one is used.
				gateway.LoadAliveRest(sarea.SAreaID, warehouse.WarehouseID, pack.PackID, restDataTable);
				if (restDataTable.Rows.Count == 0)
				{
					// null means the pack has no live balance record for this warehouse and
					// division.
					return null;
				}

				ArticleDataSet.RESTRow row = (ArticleDataSet.RESTRow)restDataTable.Rows[0];
				// The pack that was passed in is used as is, with no lookup by ID, so no rows are
				// skipped here.
				Quantity quantity = new Quantity(row.RESTQUANT, pack.PackDType, pack.QuantMask);
				DateTime restDate = DateTimeHelper.LogToDate(row.RESTDATE);
				return new Rest(sarea, warehouse, pack, quantity, restDate, row.DELFLAG, session);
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
				Log.Write(Ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.RestLoad, session.CurUser.UserID));
				throw;
			}
		}
		#region Свойства
		/// <summary>
		/// Склад, которому принадлежит запись об остатке ТМЦ
		/// </summary>
		public SArea SArea
		{
			get
			{
				return sarea;
			}
		}

		/// <summary>
		/// Подразделение, которому принадлежит запись об остатке ТМЦ
		/// </summary>
		public Warehouse Warehouse
		{
			get
			{
				return warehouse;
			}
		}

		/// <summary>
		/// Упаковка ТМЦ
		/// </summary>
		public Pack Pack
		{
			get
			{
				return pack;
			}
		}

		/// <summary>
		/// Количество остатка ТМЦ, для которого делается запись
		/// </summary>
		public Quantity Quantity
		{
			get
			{
				return quantity;
			}
		}

		/// <summary>
		/// Дата остатка ТМЦ
		/// </summary>
		public DateTime RestDate
		{
			get
			{
				return restDate;
			}
		}

		/// <summary>
		/// помечена ли запись об остатке как удаленная (не участвует в расчете)
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				// Any nonzero flag counts as deleted, not only 1.
				return delflag != 0;
			}
		}
		#endregion Свойства
		#region Поля класса
		/// <summary>
		/// Склад, для которого делается запись 
		/// </summary>
		private SArea sarea;

		/// <summary>
		/// Подразделение, для которого делается запись
		/// </summary>
		private Warehouse warehouse;

		/// <summary>
		/// Упаковка, для которой делается запись
		/// </summary>
		private Pack pack;

		/// <summary>
		/// Количество
		/// </summary>
		private Quantity quantity;

		/// <summary>
		/// Дата остатка
		/// </summary>
		private DateTime restDate;

		/// <summary>
		/// Флаг удаления остатка
		/// </summary>
		private int delflag;

		#endregion Поля класса
	}
}

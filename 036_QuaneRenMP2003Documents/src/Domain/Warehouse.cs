/*
 * Looks up warehouse records through WarehouseGateway and wraps each row in an immutable Warehouse
 * bound to the caller's Session. Find and FindAlive return null when the gateway fills no rows.
 * Load and LoadAlive call them and turn that null into a NotFoundException, and LoadAllAlive
 * builds one object per returned row. Every public static method logs a failure under the current
 * user's ID and then rethrows it. Two instances are equal when their WarehouseID values match,
 * whatever their name or delflag.
 */
namespace QuaneRen.MP2003.Documents.Domain {
	using System;
	
	using QuaneRen.Globals;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.MP2003.Documents.Gateways;
	using CultureStrings = QuaneRen.MP2003.Documents.CultureStrings;
	using QuaneRen.MP2003.Documents.Services;
	using static QuaneRen.MP2003.Documents.Gateways.CompanyDataSet;


	public class Warehouse: SessionContextObject
	{
		private int warehouseID;
		private string warehouseName;
		private int delflag;

		/// <summary>
		/// Copies the three row values into fields, so later changes to the row are not seen by
		/// this object.
		/// </summary>
		internal Warehouse(WAREHOUSERow row, Session session): base(session)
		{
			this.warehouseID = row.WAREHOUSEID;
			this.warehouseName = row.WAREHOUSENAME;
			this.delflag = row.DELFLAG;
		}

		/// <summary>
		/// The null from Find becomes a NotFoundException here. A permission or other failure
		/// raised inside Find is written to the log by Find and then again by the matching handler
		/// below.
		/// </summary>
		public static Warehouse Load(int warehouseID, Session session) 
		{
			try 
			{
				Warehouse obj = Find(warehouseID, session);
				if (obj == null) 
				{
					throw new NotFoundException(
						string.Format(CultureStrings.WarehouseNotFound, 
						warehouseID) );
				}

				return obj;
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Information, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetWarehouseFailed,
					session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Information, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetWarehouseFailed,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ExceptionOccurred, 
					session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Same flow as Load, but goes through FindAlive and so the gateway's LoadAliveWarehouse
		/// query.
		/// </summary>
		public static Warehouse LoadAlive(int warehouseID, Session session) 
		{
			try 
			{
				Warehouse obj = FindAlive(warehouseID, session);
				if (obj == null) 
				{
					throw new NotFoundException(
						string.Format(CultureStrings.WarehouseNotFound,
						warehouseID) );
				}

				return obj;
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Information, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetWarehouseFailed, 
					session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Information, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetWarehouseFailed, 
					session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ExceptionOccurred, 
					session.CurUser.UserID));
				throw;
			}
		}

		public static Warehouse[] LoadAllAlive(Session session)
		{
			try 
			{

				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}

				WarehouseGateway gateway = new WarehouseGateway(session.DataProvider);

				WAREHOUSEDataTable table = new WAREHOUSEDataTable();

				gateway.LoadAllAliveWarehouses(table);

				// The array is sized from the row count, so no rows gives an empty array, never
				// null.
				Warehouse[] warehouses = new Warehouse[table.Rows.Count];
	
				for (int i = 0; i < warehouses.Length; i++)
				{
					warehouses[i] = new Warehouse(
						(WAREHOUSERow) table.Rows[i], 
						session);
				}

				return warehouses;

			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Information, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetWarehouseFailed, 
					session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Information, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetWarehouseFailed, 
					session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ExceptionOccurred, 
					session.CurUser.UserID));
				throw;
			}
		}


		/// <summary>
		/// Does not throw NotFoundException. When no row comes back it returns null, and Load
		/// relies on that.
		/// </summary>
		public static Warehouse Find(int warehouseID, Session session) 
		{
			try 
			{
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}

				WarehouseGateway gateway = new WarehouseGateway(session.DataProvider);

				WAREHOUSEDataTable table = new WAREHOUSEDataTable();

				gateway.LoadWarehouse(warehouseID, table);
				if (table.Rows.Count == 0) 
				{
					return null;
				}
				else 
				{
					// Only the first row is used if the gateway returns more than one.
					return new Warehouse((WAREHOUSERow) table.Rows[0], session);
				}

			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Information, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetWarehouseFailed, 
					session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ExceptionOccurred, 
					session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Differs from Find only in calling LoadAliveWarehouse.
		/// </summary>
		public static Warehouse FindAlive(int warehouseID, Session session) 
		{
			try 
			{
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}

				WarehouseGateway gateway = new WarehouseGateway(session.DataProvider);

				WAREHOUSEDataTable table = new WAREHOUSEDataTable();

				gateway.LoadAliveWarehouse(warehouseID, table);
				if (table.Rows.Count == 0) 
				{
					return null;
				}
				else 
				{
					return new Warehouse((WAREHOUSERow) table.Rows[0], session);
				}

			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Information, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetWarehouseFailed, 
					session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ExceptionOccurred, 
					session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Runs the same gateway call as FindAlive but only reports whether any row came back,
		/// without building a Warehouse.
		/// </summary>
		public static bool IsAlive(int warehouseID, Session session) 
		{
			try 
			{
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}

				WarehouseGateway gateway = new WarehouseGateway(session.DataProvider);

				WAREHOUSEDataTable table = new WAREHOUSEDataTable();

				gateway.LoadAliveWarehouse(warehouseID, table);
				if (table.Rows.Count == 0) 
				{
					return false;
				}
				else 
				{
					return true;
				}

			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Information, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetWarehouseFailed, 
					session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ExceptionOccurred, 
					session.CurUser.UserID));
				throw;
			}
		}


		#region Object覆盖

		/// <summary>
		/// Needs the exact runtime type, so an instance of a derived class is never equal to a
		/// plain Warehouse with the same ID. Equality uses only WarehouseID.
		/// </summary>
		public override bool Equals(object obj) 
		{
			if (obj == null) return false;

			if (this.GetType() != obj.GetType()) return false;

			Warehouse temp = (Warehouse)obj;

			if (this.WarehouseID != temp.WarehouseID) return false;

			return true;
		}

		public static bool operator == (Warehouse obj1, Warehouse obj2)
		{
			// Object.Equals handles nulls first: two nulls give true, one null gives false.
			// Otherwise it calls the Equals override, so this operator never calls itself.
			return Object.Equals(obj1, obj2);
		}

		public static bool operator != (Warehouse obj1, Warehouse obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			// Hashes the same single field that Equals compares, so equal warehouses share a hash
			// code.
			return this.WarehouseID.GetHashCode();
		}

		#endregion Object覆盖

		#region 属性

		public int WarehouseID
		{
			get { return warehouseID; }
		}

		public string WarehouseName
		{
			get { return warehouseName; }
		}

		public bool IsDeleted
		{
			// Any nonzero delflag counts as deleted. For example, 1 gives true and 0 gives false.
			get { return delflag != 0; }
		}

		public bool IsEntityAlive
		{
			// The && short-circuits. A warehouse already marked deleted in this object returns
			// false without a query, and otherwise each read calls IsAlive and goes through the
			// gateway again.
			get { return !(this.IsDeleted) && IsAlive(this.WarehouseID, this.Session); }
		}
		#endregion
	}
}

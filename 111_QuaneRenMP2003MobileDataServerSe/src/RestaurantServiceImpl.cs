/*
 * Carries out the restaurant operations against one shared database object. Orders and places are
 * read into typed data sets by parameterized queries and written back through that object. Every
 * public call that touches the database locks on it, opens it, checks that the manager reports the
 * service running, and closes it in a finally block, so calls from different clients run one at a
 * time. Places work as a lock between cash desks: reading a place's orders blocks it for the
 * caller, and later calls from other desks that check the block fail. Saving with release, or
 * ReleaseBlock, clears the block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.MobileDataServer.Service.Restaurant
{
	internal class RestaurantServiceImpl : MarshalByRefObject
	{
		/// <summary>
		/// Created lazily by GetUniqueInstance; the facade reaches the database only through this
		/// one instance, so dataBase below is shared by all clients.
		/// </summary>
		private static RestaurantServiceImpl uniqueInstance;
		/// <summary>
		/// Single database object for all operations and also the lock object; each call opens it
		/// at the start and closes it in its finally block.
		/// </summary>
		private IMPDataBase dataBase = new MPBaseMediator();

		private RestaurantServiceImpl()
		{
		}

		/// <summary>
		/// Synchronized on a static method locks on the type, so two first calls at the same time
		/// cannot build two instances.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static RestaurantServiceImpl GetUniqueInstance()
		{
			if(uniqueInstance == null)
			{
				uniqueInstance = new RestaurantServiceImpl();
			}
			return uniqueInstance;
		}

		public bool IsRunning()
		{
			// Reads the manager's flag; fetching the manager may create it first, which also
			// registers the remoting service type.
			return RestaurantServiceManager.GetUniqueInstance().IsRunning;
		}

		public int SaveOrder(int cashDeskId, Order order, bool releaseBlock)
		{
			// The lock is taken before opening, so the open, the work and the close of one call
			// never interleave with another call on the shared connection.
			lock(dataBase)
			{
				try
				{
					OpenDataBase();
					// Checked inside the try, so a stopped service throws here but the connection
					// is still closed by the finally.
					CheckStarted();

					RSDataSet dataSet = new RSDataSet();
					// Throws if another cash desk holds the place; a place missing from the table
					// is created first, so an order can be saved to a new place.
					CheckPlaceBlock(dataSet, cashDeskId, order.Hall, order.Place);
					// Zero marks a new order: a key is reserved and written back into the order
					// object, so the caller gets the stored number both in the object and as the
					// return value.
					if(order.OrderNum == 0)
					{
						order.OrderNum = NextOrderNum;
					}
					// The row is added in Added state and handed to UpdateDir; open and change
					// times go through ToLogDate, and CreateOrder reads them back with LogToDate.
					dataSet.RSORDER.AddRSORDERRow(order.OrderNum, order.Hall, order.Place, 
						order.OrderData, order.CashierId, order.OrderSum.DecimalAmount, order.OrderDiscount.DecimalAmount, 
						order.GuestCount, order.OrderStatus, DateTimeHelper.ToLogDate(order.OpenTime),
						DateTimeHelper.ToLogDate(order.ChangeTime));
					SaveDir(dataSet.RSORDER);

                    // When releaseBlock is false, the place stays blocked by this desk until a
                    // later release.
                    if (releaseBlock)
                    {
                        SetPlaceBlock(cashDeskId, order.Hall, order.Place, false);
                    }

					return order.OrderNum;
				} 
				finally
				{
					dataBase.Close();
				}
			}
		}

		public void DeleteOrder(int cashDeskId, Order order)
		{
			lock(dataBase)
			{
				try
				{
					OpenDataBase();
					CheckStarted();

					RSDataSet dataSet = new RSDataSet();
					CheckPlaceBlock(dataSet, cashDeskId, order.Hall, order.Place);
					// Only the key values matter for deleting; the other columns get placeholder
					// values to fill the typed row.
					dataSet.RSORDER.AddRSORDERRow(order.OrderNum, order.Hall, order.Place, 
						new byte[0], 0, new decimal(0), new Decimal(0), 0, 0, "", "");
					// AcceptChanges makes the new row Unchanged, so Delete marks it Deleted and
					// keeps it in the table. Calling Delete on an Added row would remove it
					// outright and leave nothing to pass to DeleteRecords.
					dataSet.RSORDER.AcceptChanges();
					dataSet.RSORDER[0].Delete();
					DeleteRecords(dataSet.RSORDER);
				} 
				finally
				{
					dataBase.Close();
				}
			}
		}

		public void ReleaseBlock(int cashDeskId, int hallId, int placeId)
		{
			lock(dataBase)
			{
				try
				{
					OpenDataBase();
					CheckStarted();

					RSDataSet dataSet = new RSDataSet();
					// Fails if another desk holds the block, so this overload frees only a place
					// that is free or held by the caller.
					CheckPlaceBlock(dataSet, cashDeskId, hallId, placeId);
					// Desk id 0 has no effect here, because SetPlaceBlock writes a desk id only
					// when block is true.
					SetPlaceBlock(0, hallId, placeId, false);
				} 
				finally
				{
					dataBase.Close();
				}
			}
		}

		public void ReleaseBlock(int hallId, int placeId)
		{
			lock(dataBase)
			{
				try
				{
					OpenDataBase();
					CheckStarted();
					// No ownership check: this frees the place whichever desk holds it.
					SetPlaceBlock(0, hallId, placeId, false);
				} 
				finally
				{
					dataBase.Close();
				}
			}
		}

		public Order[] GetOrders(int cashDeskId, int hallId, int placeId)
		{
			lock(dataBase)
			{
				try
				{
					OpenDataBase();
					CheckStarted();

					List<Order> list = new List<Order>();
					RSDataSet dataSet = new RSDataSet();
					// Also adds the place row if it is missing, so SetPlaceBlock below finds a row
					// to update.
					CheckPlaceBlock(dataSet, cashDeskId, hallId, placeId);
					GetOrdersTable(dataSet, hallId, placeId);
					foreach(RSDataSet.RSORDERRow row in dataSet.RSORDER)
					{
						list.Add(CreateOrder(row));
					}
					// The block is set only after the read succeeds, so a failed read leaves the
					// place as it was. The caller then holds the place until SaveOrder with
					// releaseBlock or ReleaseBlock.
					SetPlaceBlock(cashDeskId, hallId, placeId, true);
					return list.ToArray();
				} 
				finally
				{
					dataBase.Close();
				}
			}
		}

		public Order[] GetOrdersByCashier(int hallId, int cashierId)
		{
			lock(dataBase)
			{
				try
				{
					OpenDataBase();
					CheckStarted();

					List<Order> list = new List<Order>();
					RSDataSet dataSet = new RSDataSet();
					// No place check and no block here, so orders on places held by other desks
					// are returned too; rows come ordered by place id.
					GetOrdersTableByCashier(dataSet, hallId, cashierId);
					foreach(RSDataSet.RSORDERRow row in dataSet.RSORDER)
					{
						list.Add(CreateOrder(row));
					}
					return list.ToArray();
				} 
				finally
				{
					dataBase.Close();
				}
			}
		}

		public Order GetOrder(int cashDeskId, int hallId, int placeId, int orderNumber)
		{
			lock(dataBase)
			{
				try
				{
					OpenDataBase();
					CheckStarted();

					RSDataSet dataSet = new RSDataSet();
					Order order = null;
					CheckPlaceBlock(dataSet, cashDeskId, hallId, placeId);
					GetOrdersTable(dataSet, hallId, placeId, orderNumber);
					// Null is returned when that place has no order with that number.
					if(dataSet.RSORDER.Count > 0)
					{
						order = CreateOrder(dataSet.RSORDER[0]);
					}
					return order;
				} 
				finally
				{
					dataBase.Close();
				}
			}
		}

        public Dictionary<int, PlaceStatus> GetPlacesStatus(int cashDeskId, int hallId)
        {
            lock (dataBase)
            {
                try
                {
                    OpenDataBase();
                    CheckStarted();

                    Dictionary<int, PlaceStatus> result = new Dictionary<int, PlaceStatus>();
                    RSDataSet dataSet = new RSDataSet();
                    GetPlaceTable(dataSet, hallId);
                    // Only places with a row in the place table appear in the result; orders on a
                    // place without a row are not reported.
                    foreach (RSDataSet.RSPLACERow row in dataSet.RSPLACE)
                    {
                        // A block by another desk wins over existing orders, and a place blocked
                        // by the caller itself is judged by its orders. Example: a place blocked
                        // by desk 2 with 3 orders is Busy for desk 5 but HasOrders for desk 2.
                        // Every place that is not Busy costs one count query.
                        if (!row.IsRSPLACEBLOCKNUMNull() && row.RSPLACEBLOCKNUM != cashDeskId)
                        {
                            result.Add(row.RSPLACEID, PlaceStatus.Busy);
                        }
                        else if (GetCountForOrders(hallId, row.RSPLACEID) > 0)
                        {
                            result.Add(row.RSPLACEID, PlaceStatus.HasOrders);
                        }
                        else
                        {
                            result.Add(row.RSPLACEID, PlaceStatus.Free);
                        }
                    }
                    return result;
                }
                finally
                {
                    dataBase.Close();
                }
            }
        }

        public int GetNextOrderNum()
        {
            // No running check is taken here; the number comes from the database's
            // key reservation.
            lock (dataBase)
            {
                try
                {
                    OpenDataBase();
                    return NextOrderNum;
                } 
                finally
                {
                    dataBase.Close();
                }
            }
        }

		public void Ping()
		{
			// Only the running flag is checked; the database is not opened.
			CheckStarted();
		}

		public int GetPlaceNumber(int hallId, int orderNumber)
		{
			lock(dataBase)
			{
				try
				{
					OpenDataBase();
					CheckStarted();

					// The query returns the place id of an order with that number in the hall; -1
					// is returned when the scalar is null or DBNull, that is, when no such order
					// exists.
					string sqlString = string.Format("select {1} from {2} where {3}={0}{3} and {4}={0}{4}",
						QueryParam.ParamsPref, SyncConst.RSOrder.RSPlaceId, SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSOrderNum, SyncConst.RSOrder.RSHallId);
					QueryParamCollection queryParams = new QueryParamCollection();
					queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSOrderNum, SyncConst.RSOrder.RSOrderNum, orderNumber));
					queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSHallId, SyncConst.RSOrder.RSHallId, hallId));
					object result = ((IMPDbCommandExecuter)dataBase).GetScalar(new PrepQuery(sqlString, queryParams));
					if(result is DBNull || result == null)
					{
						return -1;
					}
					return Convert.ToInt32(result);
				} 
				finally
				{
					dataBase.Close();
				}
			}
		}

		private void GetOrdersTable(RSDataSet dataSet, int hallId, int placeId)
		{
			// {0} is the parameter prefix, so each condition compares a column with a parameter
			// named after that same column, and each QueryParam supplies that name and its value.
			string sqlString = string.Format(
				"select * from {1} where {2}={0}{2} and {3}={0}{3}", 
				QueryParam.ParamsPref, SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSPlaceId, SyncConst.RSOrder.RSHallId);

			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSHallId, 
				SyncConst.RSOrder.RSHallId, hallId));
			queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSPlaceId, 
				SyncConst.RSOrder.RSPlaceId, placeId));

			// Merge with preserveChanges false and MissingSchemaAction.Ignore copies the fetched
			// rows into the typed table and drops any columns the typed schema does not have.
			dataSet.Merge(GetDir(new PrepQuery(sqlString, queryParams)), false, MissingSchemaAction.Ignore);
		}

		private void GetOrdersTable(RSDataSet dataSet, int hallId, int placeId, int orderNumber)
		{
			string sqlString = string.Format(
				"select * from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4}", 
				QueryParam.ParamsPref, SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSPlaceId, SyncConst.RSOrder.RSHallId, SyncConst.RSOrder.RSOrderNum);

			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSHallId, 
				SyncConst.RSOrder.RSHallId, hallId));
			queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSPlaceId, 
				SyncConst.RSOrder.RSPlaceId, placeId));
			queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSOrderNum, 
				SyncConst.RSOrder.RSOrderNum, orderNumber));

			dataSet.Merge(GetDir(new PrepQuery(sqlString, queryParams)), false, MissingSchemaAction.Ignore);
		}

		private void GetPlaceTable(RSDataSet dataSet, int hallId, int placeId)
		{
			string sqlString = string.Format(
				"select * from {1} where {2}={0}{2} and {3}={0}{3}", 
				QueryParam.ParamsPref, SyncConst.RSPlace.TableName, SyncConst.RSPlace.RSPlaceId, SyncConst.RSPlace.RSHallId);

			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.RSPlace.TableName, SyncConst.RSPlace.RSHallId, 
				SyncConst.RSPlace.RSHallId, hallId));
			queryParams.Add(new QueryParam(SyncConst.RSPlace.TableName, SyncConst.RSPlace.RSPlaceId, 
				SyncConst.RSPlace.RSPlaceId, placeId));

			dataSet.Merge(GetDir(new PrepQuery(sqlString, queryParams)), false, MissingSchemaAction.Ignore);
		}

		private void GetPlaceTable(RSDataSet dataSet, int hallId)
		{
			string sqlString = string.Format(
				"select * from {1} where {2}={0}{2}", 
				QueryParam.ParamsPref, SyncConst.RSPlace.TableName, SyncConst.RSPlace.RSHallId);

			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.RSPlace.TableName, SyncConst.RSPlace.RSHallId, 
				SyncConst.RSPlace.RSHallId, hallId));

			dataSet.Merge(GetDir(new PrepQuery(sqlString, queryParams)), false, MissingSchemaAction.Ignore);
		}

		private void GetOrdersTableByCashier(RSDataSet dataSet, int hallId, int cashierId)
		{
			string sqlString = string.Format(
				"select * from {1} where {2}={0}{2} and {3}={0}{3} order by {4}", 
				QueryParam.ParamsPref, SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSOrderCashierId, 
				SyncConst.RSOrder.RSHallId, SyncConst.RSOrder.RSPlaceId);

			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSHallId, 
				SyncConst.RSOrder.RSHallId, hallId));
			queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSOrderCashierId, 
				SyncConst.RSOrder.RSOrderCashierId, cashierId));

			dataSet.Merge(GetDir(new PrepQuery(sqlString, queryParams)), false, MissingSchemaAction.Ignore);
		}

		private int GetCountForOrders(int hallId, int placeId)
		{
			string sqlString = string.Format(
				"select count(*) from {1} where {2}={0}{2} and {3}={0}{3}", 
				QueryParam.ParamsPref, SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSPlaceId, SyncConst.RSOrder.RSHallId);

			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSHallId, 
				SyncConst.RSOrder.RSHallId, hallId));
			queryParams.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSPlaceId, 
				SyncConst.RSOrder.RSPlaceId, placeId));

			object result = ((IMPDbCommandExecuter)dataBase).GetScalar(new PrepQuery(sqlString, queryParams));
			// A null or DBNull scalar counts as zero orders.
			if(result is DBNull || result == null)
			{
				return 0;
			}
			return Convert.ToInt32(result);
		}

		private void OpenDataBase()
		{
			dataBase.Open(null, true, false);
		}

		private void SetPlaceBlock(int cashDeskId, int hallId, int placeId, bool block)
		{
			RSDataSet dataSet = new RSDataSet();
			GetPlaceTable(dataSet, hallId, placeId);
			// A place with no row is left alone, so no block is set or cleared for it.
			if(dataSet.RSPLACE.Count == 0)
			{
				return;
			}
			// The fetched row is discarded and replaced by a fresh Added row holding only the hall
			// and place ids. When block is false, the block date and desk stay null, and that null
			// row is what a release writes through UpdateDir.
			dataSet.RSPLACE.Clear();
			RSDataSet.RSPLACERow row = dataSet.RSPLACE.NewRSPLACERow();
			row.RSPLACEID = placeId;
			row.RSHALLID = hallId;
			if(block)
			{
				row.RSPLACEBLOCKDATE = DateTimeHelper.ToLogDate(DateTime.Now);
				row.RSPLACEBLOCKNUM = cashDeskId;
			}
			dataSet.RSPLACE.AddRSPLACERow(row);
			SaveDir(dataSet.RSPLACE);
		}

		private void CheckPlaceBlock(RSDataSet dataSet, int cashDeskId, int hallId, int placeId)
		{
			// Loads into the caller's data set, so the place row stays available to the caller
			// after the check.
			GetPlaceTable(dataSet, hallId, placeId);
			if(dataSet.RSPLACE.Count == 0)
			{
				AddPlace(dataSet, hallId, placeId);
			}
			// Example: a block held by desk 3 lets desk 3 pass, while desk 5 gets the exception
			// naming desk 3. A null block, including one on a freshly added place, lets any desk
			// pass.
			if(!dataSet.RSPLACE[0].IsRSPLACEBLOCKNUMNull() && dataSet.RSPLACE[0].RSPLACEBLOCKNUM != cashDeskId)
			{
				throw new MPOnlineException(string.Format(CultureStrings.RSPlaceBlocked, dataSet.RSPLACE[0].RSPLACEBLOCKNUM));
			}
		}

		private void AddPlace(RSDataSet dataSet, int hallId, int placeId)
		{
			if(dataSet.RSPLACE.Count == 0)
			{
				// A hall row is saved before the place row, and both go through UpdateDir as Added
				// rows.
				dataSet.RSHALL.AddRSHALLRow(hallId, 0);
				SaveDir(dataSet.RSHALL);
				RSDataSet.RSPLACERow row = dataSet.RSPLACE.NewRSPLACERow();
				row.RSHALLID = hallId;
				row.RSPLACEID = placeId;
				dataSet.RSPLACE.AddRSPLACERow(row);
				SaveDir(dataSet.RSPLACE);
			}
		}

		private void CheckStarted()
		{
			if(!IsRunning())
			{
				throw new MPOnlineException(CultureStrings.OnlineServiceNotRunning);
			}
		}

		private int NextOrderNum
		{
			get
			{
				// Each read reserves a new key through the key holder, so reading the property
				// twice uses up two numbers.
				return ((IMPBaseKeysHolder)dataBase).ReservePK(SyncConst.RSOrderNum.TableName, SyncConst.RSOrderNum.TableName);
			}
		}

		private Order CreateOrder(RSDataSet.RSORDERRow row)
		{
			// Status 1 maps to true and any other value maps to false.
			return new Order(row.RSORDERDATA, row.RSPLACEID, row.RSHALLID, row.RSORDERNUM, 
				row.RSORDERCASHIERID, new Money(row.RSORDERSUM), new Money(row.RSORDERDISCOUNT), 
				row.RSORDERGUESTCOUNT, row.RSORDERSTATUS == 1, DateTimeHelper.LogToDate(row.RSORDEROPENTIME), 
				DateTimeHelper.LogToDate(row.RSORDERCHANGETIME));
		}

		private DataTable GetDir(PrepQuery prepQuery)
		{
			DataTable dataTable = dataBase.GetDir(prepQuery, true);
			// The binary remoting format makes the table serialize in binary form when it is
			// passed through remoting.
			dataTable.RemotingFormat = SerializationFormat.Binary;
			return dataTable;
		}

		private void SaveDir(DataTable dir)
		{
			dataBase.UpdateDir(dir);
		}

		private void DeleteRecords(DataTable dir)
		{
			dataBase.ClearDir(dir, true);
		}
	}
}

/*
 * Exposes the restaurant operations to remote clients by forwarding each call unchanged to the one
 * shared RestaurantServiceImpl instance, which does the database work, the place blocking and the
 * running checks. The class keeps no state of its own. However many service objects remoting
 * creates, they all reach the same implementation, and so the same database object and lock.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.Globals.Threads;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.MobileDataServer.Service.Restaurant
{
	/// <summary>
	/// Онлайновый сервис, обеспечивающий клиенту доступ к ресторанным сервисам
	/// </summary>
	public class RestaurantService : MarshalByRefObject, IRestaurantService
	{
		#region IRestaurantService Members

		public bool IsRunning()
		{
			return RestaurantServiceImpl.GetUniqueInstance().IsRunning();
		}

		/// <summary>
		/// An order number of zero asks the implementation to reserve a new one; the stored number
		/// comes back as the return value.
		/// </summary>
		public int SaveOrder(int cashDeskId, Order order, bool releaseBlock)
		{
			return RestaurantServiceImpl.GetUniqueInstance().SaveOrder(cashDeskId, order, releaseBlock);
		}

		public void DeleteOrder(int cashDeskId, Order order)
		{
			RestaurantServiceImpl.GetUniqueInstance().DeleteOrder(cashDeskId, order);
		}

		/// <summary>
		/// Frees the place only when no other cash desk holds it; the two-argument overload below
		/// frees it whichever desk holds it.
		/// </summary>
		public void ReleaseBlock(int cashDeskId, int hallId, int placeId)
		{
			RestaurantServiceImpl.GetUniqueInstance().ReleaseBlock(cashDeskId, hallId, placeId);
		}

		public void ReleaseBlock(int hallId, int placeId)
		{
			RestaurantServiceImpl.GetUniqueInstance().ReleaseBlock(hallId, placeId);
		}

		/// <summary>
		/// Besides returning the orders, this call blocks the place for the given cash desk until
		/// it is released.
		/// </summary>
		public Order[] GetOrders(int cashDeskId, int hallId, int placeId)
		{
			return RestaurantServiceImpl.GetUniqueInstance().GetOrders(cashDeskId, hallId, placeId);
		}

		public Order[] GetOrdersByCashier(int hallId, int cashierId)
		{
			return RestaurantServiceImpl.GetUniqueInstance().GetOrdersByCashier(hallId, cashierId);
		}

		public Order GetOrder(int cashDeskId, int hallId, int placeId, int orderNumber)
		{
			return RestaurantServiceImpl.GetUniqueInstance().GetOrder(cashDeskId, hallId, placeId, orderNumber);
		}

        public Dictionary<int, PlaceStatus> GetPlacesStatus(int cashDeskId, int hallId)
        {
            return RestaurantServiceImpl.GetUniqueInstance().GetPlacesStatus(cashDeskId, hallId);
        }

        public int GetNextOrderNum()
        {
            return RestaurantServiceImpl.GetUniqueInstance().GetNextOrderNum();
        }

		public void Ping()
		{
			RestaurantServiceImpl.GetUniqueInstance().Ping();
		}

		public int GetPlaceNumber(int hallId, int orderNumber)
		{
			return RestaurantServiceImpl.GetUniqueInstance().GetPlaceNumber(hallId, orderNumber);
		}

		#endregion
	}
}

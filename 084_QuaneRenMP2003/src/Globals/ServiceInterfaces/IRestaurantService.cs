using System.Collections.Generic;

namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// Restaurant orders and the hall state that the data server's restaurant service keeps for the
	/// cash desks, reached over remoting under ServiceInterfaceNames.RestaurantService.
	/// </summary>
	public interface IRestaurantService
	{
		bool IsRunning();

		int SaveOrder(int cashDeskId, Order order, bool releaseBlock);

		void DeleteOrder(int cashDeskId, Order order);

		void ReleaseBlock(int cashDeskId, int hallId, int placeId);

		void ReleaseBlock(int hallId, int placeId);

		Order[] GetOrders(int cashDeskId, int hallId, int placeId);

		Order[] GetOrdersByCashier(int hallId, int cashierId);

		Order GetOrder(int cashDeskId, int hallId, int placeId, int orderNumber);

		Dictionary<int, PlaceStatus> GetPlacesStatus(int cashDeskId, int hallId);

		int GetNextOrderNum();

		void Ping();

		int GetPlaceNumber(int hallId, int orderNumber);
	}
}

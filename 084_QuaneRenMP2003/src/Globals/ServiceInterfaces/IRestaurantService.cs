using System.Collections.Generic;

namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// Remote restaurant order service (registered under ServiceInterfaceNames.RestaurantService):
	/// orders of the halls' places, their blocks and numbering, as the cash desk client calls it.
	/// </summary>
	public interface IRestaurantService
	{
		bool IsRunning();
		void Ping();
		int SaveOrder(int cashDeskId, Order order, bool releaseBlock);
		void DeleteOrder(int cashDeskId, Order order);
		void ReleaseBlock(int cashDeskId, int hallId, int placeId);
		void ReleaseBlock(int hallId, int placeId);
		Order[] GetOrders(int cashDeskId, int hallId, int placeId);
		Order[] GetOrdersByCashier(int hallId, int cashierId);
		Order GetOrder(int cashDeskId, int hallId, int placeId, int orderNumber);
		Dictionary<int, PlaceStatus> GetPlacesStatus(int cashDeskId, int hallId);
		int GetNextOrderNum();
		int GetPlaceNumber(int hallId, int orderNumber);
	}
}

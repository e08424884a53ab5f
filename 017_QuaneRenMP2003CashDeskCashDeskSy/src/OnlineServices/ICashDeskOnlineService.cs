/*
 * Groups the desk's online services as read-only properties: print, AvansRec, RefundRec,
 * PostponedRec, tariffication and restaurant.
 */
namespace QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices
{
	public interface ICashDeskOnlineService
	{
		PrintOnlineService PrintService { get; }
		AvansRecOnlineService AvansRec { get; }
		RefundRecOnlineService RefundRec { get; }
		PostponedRecOnlineService PostponedRec { get; }
		TarifficationOnlineService TarifficationService { get; }
		RestaurantOnlineService RestaurantService { get; }
	}
}

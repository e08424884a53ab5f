using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

namespace QuaneRen.MP2003.Wrappers
{
	/// <summary>
	/// Ресторанный счёт обёртки не сохраняется на сервере ресторана кассы: его хранит вызывающий
	/// (SimpleRestaurantReceipt.SerializeReceipt), поэтому сохранение и удаление ничего не делают.
	/// </summary>
	internal class EmptyRestaurantReceiptService : IRestaurantReceiptService
	{
		public void SaveToServer(RestaurantReceipt receipt)
		{
		}

		public void DeleteFromServer(RestaurantReceipt receipt)
		{
		}
	}
}

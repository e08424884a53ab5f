using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement
{
	/// <summary>
	/// Класс для сохранения и восстановления документа
	/// типа ChargeAccountActionDocument
	/// </summary>
	public class ChargeAccountActionDocumentHolder : ActionDocumentHolder<ChargeAccountActionDocument>
	{
		/// <summary>
		/// И.подключения
		/// </summary>
		/// <param name="cashSlotGateway">шлюз подключения</param>
		public ChargeAccountActionDocumentHolder(ICashSlotGateway cashSlotGateway)
			: base(cashSlotGateway, SlotNumbers.ChargeAccount)
		{
		}

		/// <summary>
		/// Получить документ из БД
		/// </summary>
		/// <returns></returns>
		public ChargeAccountActionDocument Load(IClientLoader clientLoader)
		{
			// The client loader is passed to the loaded document afterwards because it is not
			// stored in the slot; an empty slot yields null.
			ChargeAccountActionDocument obj = base.Load();
			if (obj != null)
			{
				obj.InitAfterDeserialization(clientLoader);
			}
			return obj;
		}
	}
}

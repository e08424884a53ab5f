using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement
{
	/// <summary>
	/// Класс для сохранения и восстановления документа
	/// типа CloseCreditActionDocument(закрытие карты в режиме Credit)
	/// </summary>
	public class CloseCreditActionDocumentHolder : ActionDocumentHolder<CloseCreditActionDocument>
	{
		/// <summary>
		/// И.подключения
		/// </summary>
		/// <param name="cashSlotGateway">шлюз подключения</param>
		public CloseCreditActionDocumentHolder(ICashSlotGateway cashSlotGateway)
			: base(cashSlotGateway, SlotNumbers.CloseCredit)
		{				
		}

		/// <summary>
		/// Получить документ из БД
		/// </summary>
		/// <returns></returns>
		public CloseCreditActionDocument Load(IShowPaymentMessage showPaymentMessage)
		{
			// The message callback is attached only after deserialization; an empty slot returns
			// null without calling InitAfterDeserialization.
			CloseCreditActionDocument obj = base.Load();
			if (obj != null)
			{
				obj.InitAfterDeserialization(showPaymentMessage);
			}
			return obj;
		}
	}
}

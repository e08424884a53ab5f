using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement
{
	/// <summary>
	/// Класс для сохранения и восстановления документа
	/// типа CloseDepositActionDocument(закрытие карты в режиме Deposit)
	/// </summary>
	public class CloseDepositActionDocumentHolder : ActionDocumentHolder<CloseDepositActionDocument>
	{
		/// <summary>
		/// И.подключения
		/// </summary>
		/// <param name="cashSlotGateway">шлюз подключения</param>
		public CloseDepositActionDocumentHolder(ICashSlotGateway cashSlotGateway)
			: base(cashSlotGateway, SlotNumbers.CloseDeposit)
		{				
		}

		/// <summary>
		/// Получить документ из БД
		/// </summary>
		/// <returns></returns>
		public CloseDepositActionDocument Load(IShowPaymentMessage showPaymentMessage)
		{
			// Deserialization alone does not restore everything the document needs; the message
			// callback is attached only after a successful load, and an empty slot returns null.
			CloseDepositActionDocument obj = base.Load();
			if (obj != null)
			{
				obj.InitAfterDeserialization(showPaymentMessage);
			}
			return obj;
		}
	}
}

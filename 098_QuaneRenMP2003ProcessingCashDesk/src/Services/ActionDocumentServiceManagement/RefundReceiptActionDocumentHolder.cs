using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement
{
	/// <summary>
	/// Класс для сохранения и восстановления документа
	/// типа Receipt
	/// </summary>
	public class RefundReceiptActionDocumentHolder : ActionDocumentHolder<Receipt>
	{
		/// <summary>
		/// И.подключения
		/// </summary>
		/// <param name="cashSlotGateway">шлюз подключения</param>
		public RefundReceiptActionDocumentHolder(ICashSlotGateway cashSlotGateway)
			: base(cashSlotGateway, SlotNumbers.RefundReceipt)
		{
		}

		/// <summary>
		/// Получить документ из БД
		/// </summary>
		/// <returns></returns>
		public Receipt Load(IDomainCommon domainCommon)
		{
			// Uses its own slot, separate from the invoice refund receipt, though both store a
			// Receipt.
			Receipt obj = base.Load();
			if (obj != null)
			{
				obj.InitAfterDeserialization(domainCommon, false);
			}
			return obj;
		}
	}
}

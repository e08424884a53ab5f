using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement
{
	/// <summary>
	/// Класс для сохранения и восстановления документа
	/// типа Receipt
	/// </summary>
	public class InvoiceRefundReceiptActionDocumentHolder : ActionDocumentHolder<Receipt>
	{
		/// <summary>
		/// И.подключения
		/// </summary>
		/// <param name="cashSlotGateway">шлюз подключения</param>
		public InvoiceRefundReceiptActionDocumentHolder(ICashSlotGateway cashSlotGateway)
			: base(cashSlotGateway, SlotNumbers.InvoiceRefundReceipt)
		{
		}

		/// <summary>
		/// Получить документ из БД
		/// </summary>
		/// <returns></returns>
		public Receipt Load(IDomainCommon domainCommon)
		{
			// Shares the Receipt type with the refund holder but uses a separate slot, so both
			// refund kinds can be pending at once.
			Receipt obj = base.Load();
			if (obj != null)
			{
				// The same false flag is passed as for a plain refund receipt.
				obj.InitAfterDeserialization(domainCommon, false);
			}
			return obj;
		}
	}
}

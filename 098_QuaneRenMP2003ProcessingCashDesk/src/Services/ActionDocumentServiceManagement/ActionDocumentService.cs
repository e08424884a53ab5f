using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement
{
	/// <summary>
	/// Сервис для сериализации/десериализации документов
	/// </summary>
	public class ActionDocumentService
	{
		static ActionDocumentService uniqueInstance;
		static ICashSlotGateway cashSlotGateway;
		static CloseDepositActionDocumentHolder closeDepositActionDocument;
		static CloseCreditActionDocumentHolder closeCreditActionDocument;
		static OpenDepositActionDocumentHolder openDepositActionDocument;
		static OpenCreditActionDocumentHolder openCreditActionDocument;
		static RefundReceiptActionDocumentHolder refundReceiptActionDocument;
		static InvoiceRefundReceiptActionDocumentHolder invoiceRefundReceiptActionDocument;
		static ChargeAccountActionDocumentHolder chargeAccountActionDocument;

		private ActionDocumentService() { } 

		public static ActionDocumentService UniqueInstance
		{
			get
			{
				// Init must run before any access; until then every caller gets an MPException
				// instead of a null instance.
				if (uniqueInstance == null)
				{
					throw new MPException(CultureStrings.ActionDocumentServiceNotInit);
				}

				return uniqueInstance;
			}
		}

		/// <summary>
		/// Инициализация
		/// </summary>
		/// <param name="cashSlotGateway">Шлюз для хранения документов</param>
		public static void Init(ICashSlotGateway cashSlotGateway)
		{
			// Calling Init again keeps the same instance but rebuilds every holder on the new
			// gateway, dropping the documents they had cached.
			if (uniqueInstance == null)
			{
				uniqueInstance = new ActionDocumentService();
			}			
			ActionDocumentService.cashSlotGateway = cashSlotGateway;
			// Each holder is bound to its own fixed slot number, so two holders must never share a
			// SlotNumbers value or they would overwrite each other's stored document.
			closeDepositActionDocument = new CloseDepositActionDocumentHolder(cashSlotGateway);
			closeCreditActionDocument = new CloseCreditActionDocumentHolder(cashSlotGateway);
			openDepositActionDocument = new OpenDepositActionDocumentHolder(cashSlotGateway);
			openCreditActionDocument = new OpenCreditActionDocumentHolder(cashSlotGateway);
			refundReceiptActionDocument = new RefundReceiptActionDocumentHolder(cashSlotGateway);
			invoiceRefundReceiptActionDocument = new InvoiceRefundReceiptActionDocumentHolder(cashSlotGateway);
			chargeAccountActionDocument = new ChargeAccountActionDocumentHolder(cashSlotGateway);
		}

		/// <summary>
		/// Сериализованный документ Закрытие карты в режиме Депозит
		/// </summary>
		public CloseDepositActionDocumentHolder CloseDepositActionDocument
		{
			get
			{
				return closeDepositActionDocument;
			}
		}

		/// <summary>
		/// Сериализованный документ Закрытие карты в режиме Кредит
		/// </summary>
		public CloseCreditActionDocumentHolder CloseCreditActionDocument
		{
			get
			{
				return closeCreditActionDocument;
			}
		}

		/// <summary>
		/// Сериализованный документ Открытие карты в режиме Депозит
		/// </summary>
		public OpenDepositActionDocumentHolder OpenDepositActionDocument
		{
			get
			{
				return openDepositActionDocument;
			}
		}

		/// <summary>
		/// Сериализованный документ Открытие карты в режиме Кредит
		/// </summary>
		public OpenCreditActionDocumentHolder OpenCreditActionDocument
		{
			get
			{
				return openCreditActionDocument;
			}
		}

		/// <summary>
		/// Сериализованный документ Возврат чека
		/// </summary>
		public RefundReceiptActionDocumentHolder RefundReceiptActionDocument
		{
			get
			{
				return refundReceiptActionDocument;
			}
		}

		/// <summary>
		/// Сериализованный документ Возврат чека-счета
		/// </summary>
		public InvoiceRefundReceiptActionDocumentHolder InvoiceRefundReceiptActionDocument
		{
			get
			{
				return invoiceRefundReceiptActionDocument;
			}
		}

		/// <summary>
		/// Сериализованный документ Пополнение карты в режиме Кредит
		/// </summary>
		public ChargeAccountActionDocumentHolder ChargeAccountActionDocument
		{
			get
			{
				return chargeAccountActionDocument;
			}
		}
	}
}

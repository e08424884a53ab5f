using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument
{
	/// <summary>
	/// Stores a top-up of a client's main and bonus accounts. Each account and the receipt have
	/// separate flags, so a retry does not charge an account twice.
	/// </summary>
	[Serializable()]
	public class ChargeAccountActionDocument
	{
		private Client client;				// клиент
		private Account basicAccount;				// счет клиента
		private Account bonusAccount;				// бонусный счет
		private Money paymentSum = new Money(0);	// сумма пополнения
		private PaymentInfo payment;				// иформация о внесении суммы
		/// <summary>
		/// This defaults to the first-declared value with 0, which is Cash, until it is set.
		/// </summary>
		private PaymentType paymentMode;			// способ внесения суммы
		private Money bonusSum = new Money(0);		// сумма пополнения бонусного счета
		private bool basicAccountCharged;			// основной счет пополнен
		private bool bonusAccountCharged;			// бонусный счет пополнен
		private bool receiptPrinted;				// чек напечатан
		/// <summary>
		/// This is set only after printing, which makes a printed but unsaved document recognisable
		/// on resume.
		/// </summary>
		private bool documentSaved;					// документ сохранен в БД после печати
		private bool isCanCancel = true;            // Возможно ли отменить документ 
		private Guid basicDocID = Guid.NewGuid();	// документ пополнения основного счета
		private Guid bonusDocID = Guid.NewGuid();	// документ пополнения бонусного счета

		/// <summary>
		/// Passes the client loader to the restored client. A null client is skipped.
		/// </summary>
		public void InitAfterDeserialization(IClientLoader clientLoader)
		{
			if (client != null)
			{
				client.InitAfterDeserialization(clientLoader);
			}
		}
		/// <summary>
		/// Клиент
		/// </summary>
		public Client Client
		{
			get { return client; }
			set { client = value; }
		}
		
		/// <summary>
		/// Счет клиента
		/// </summary>
		public Account BasicAccount
		{
			get { return basicAccount; }
			set { basicAccount = value; }
		}
		
		/// <summary>
		/// Бонусный счет клиента
		/// </summary>
		public Account BonusAccount
		{
			get { return bonusAccount; }
			set { bonusAccount = value; }
		}
		/// <summary>
		/// Основной счет пополнен
		/// </summary>
		public bool BasicAccountCharged
		{
			get { return basicAccountCharged; }
			set { basicAccountCharged = value; }
		}
		/// <summary>
		/// Бонусный счет пополнен
		/// </summary>
		public bool BonusAccountCharged
		{
			get { return bonusAccountCharged; }
			set { bonusAccountCharged = value; }
		}
		/// <summary>
		/// Напечатан ли чек действия
		/// </summary>
		public bool ReceiptPrinted
		{
			get { return receiptPrinted; }
			set { receiptPrinted = value; }
		}
		/// <summary>
		/// Можно ли отменить документ
		/// </summary>
		public bool IsCanCancel
		{
			get { return isCanCancel; }
			set { isCanCancel = value; }
		}
		/// <summary>
		/// Информация о внесении суммы
		/// </summary>
		public PaymentInfo Payment
		{
			get { return payment; }
			set { payment = value; }
		}
		/// <summary>
		/// Способ внесения суммы
		/// </summary>
		public PaymentType PaymentMode
		{
			get { return paymentMode; }
			set { paymentMode = value; }
		}
		/// <summary>
		/// Сумма пополнения
		/// </summary>
		public Money PaymentSum
		{
			get { return paymentSum; }
			set { paymentSum = value; }
		}
		/// <summary>
		/// Документ сохранен в БД
		/// </summary>
		public bool DocumentSaved
		{
			get { return documentSaved; }
			set { documentSaved = value; }
		}
		/// <summary>
		/// Сумма пополнения бонусного счета
		/// </summary>
		public Money BonusSum
		{
			get { return bonusSum; }
			set { bonusSum = value; }
		}
		/// <summary>
		/// Документ пополнения основного счета: один на все попытки
		/// </summary>
		public Guid BasicDocID
		{
			get { return basicDocID; }
		}
		/// <summary>
		/// Документ пополнения бонусного счета: один на все попытки
		/// </summary>
		public Guid BonusDocID
		{
			get { return bonusDocID; }
		}
	}
}

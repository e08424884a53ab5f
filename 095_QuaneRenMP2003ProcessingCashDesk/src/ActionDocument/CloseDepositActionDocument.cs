using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument
{
	/// <summary>
	/// Stores the steps of closing a prepaid (deposit) account: a cash-in, a charge receipt, the
	/// refund receipt for the remaining prepayment and bonuses, and the deposit refund receipt.
	/// Each step has its own done flag. When a saved instance is reloaded, the flags show which
	/// steps remain, so printing and saving can resume without doing a step twice.
	/// </summary>
	[Serializable()]
	public class CloseDepositActionDocument
	{
		private Account basicAccount;			// счет предоплаты клиента
		private Account bonusAccount;			// бонусный счет клиента
		private Account pawningAccount;			// счет залога клиента
		private Money cashInSum = new Money(0);	// сумма внесения наличных
		private bool cashInPrinted;				// Внесение наличных распечатано
		private bool bonusAccountClosed;		// признак закрытия бонусного счета 
		private bool pawningAccountClosed;		// признак закрытия счета залога
		private DocumentForPrint refundChargeReceipt;	// чек списания на основе которого предоплата возвращается в кассу
		private DocumentForPrint receipt;			// чек возврата остатка предоплаты и бонусов	

		// чек возврата залога 
		private DocumentForPrint pawningReceipt;
		/// <summary>
		/// Printed and saved are tracked apart, because a receipt can be printed and then fail to
		/// be saved. On resume it should then be saved, not printed again.
		/// </summary>
		private bool receiptPrinted;	// напечатан чек возврата остатка предоплаты и бонусов
		private bool receiptSaved;		// чек возврата остатка предоплаты и бонусов 
										// был сохранен в БД после вывода на печать
		private bool pawningReceiptSaved;		// чек возврата залога был сохранен в БД после вывода на печать
		private bool refundChargeReceiptPrinted;	// напечатан чек списания на основе которого предоплата возвращается в кассу
		private bool refundChargeReceiptSaved;		// чек списания на основе которого предоплата возвращается 
													// в кассу был сохранен в БД после вывода на печать
		private bool basicAccountClosed;				// признак закрытия (возврата) остатка предоплаты
		/// <summary>
		/// This must be called on a restored instance before its receipts are used. Each receipt
		/// that is present gets the message handler. Null receipts are skipped, so it can be called
		/// at any stage of the close.
		/// </summary>
		public void InitAfterDeserialization(IShowPaymentMessage showPaymentMessage)
		{
			if (refundChargeReceipt != null)
			{
				refundChargeReceipt.InitAfterDeserialization(showPaymentMessage);
			}
			if (receipt != null)
			{
				receipt.InitAfterDeserialization(showPaymentMessage);	// Инициализация документа после загрузки
			}
			if (pawningReceipt != null)
			{
				pawningReceipt.InitAfterDeserialization(showPaymentMessage);	
			}
		}
		/// <summary>
		/// Счет предоплаты клиента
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
		public Account PawningAccount
		{
			get { return pawningAccount; }
			set { pawningAccount = value; }
		}
		/// <summary>
		/// Чек возврата остатка предоплаты и бонусов
		/// </summary>
		public DocumentForPrint Receipt
		{
			get { return receipt; }
			set { receipt = value; }
		}
		
		/// <summary>
		/// Чек списания на основе которого предоплата возвращается в кассу
		/// </summary>
		public DocumentForPrint RefundChargeReceipt
		{
			get { return refundChargeReceipt; }
			set { refundChargeReceipt = value; }
		}
		/// <summary>
		/// Чек, построенный на основе списания залога.
		/// </summary>
		public DocumentForPrint PawningReceipt
		{
			get { return pawningReceipt; }
			set { pawningReceipt = value; }
		}
		/// <summary>
		/// Признак закрытия (возврата) остатка предоплаты
		/// </summary>
		public bool BasicAccountClosed
		{
			get { return basicAccountClosed; }
			set { basicAccountClosed = value; }
		}
		/// <summary>
		/// Признак закрытия бонусного счета 
		/// </summary>
		public bool BonusAccountClosed
		{
			get { return bonusAccountClosed; }
			set { bonusAccountClosed = value; }
		}
		/// <summary>
		/// Признак закрытия счета залога
		/// </summary>
		public bool PawningAccountClosed
		{
			get { return pawningAccountClosed; }
			set { pawningAccountClosed = value; }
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
		/// Чек был сохранен в БД после вывода на печать
		/// </summary>
		public bool ReceiptSaved
		{
			get { return receiptSaved; }
			set { receiptSaved = value; }
		}
		/// <summary>
		/// Чек с возвратом залога был сохранен в БД после вывода на печать
		/// </summary>
		public bool PawningReceiptSaved
		{
			get { return pawningReceiptSaved; }
			set { pawningReceiptSaved = value; }
		}
		/// <summary>
		/// Чек списания напечатан
		/// </summary>
		public bool RefundChargeReceiptPrinted
		{
			get { return refundChargeReceiptPrinted; }
			set { refundChargeReceiptPrinted = value; }
		}
		/// <summary>
		/// Чек списания сохранен
		/// </summary>
		public bool RefundChargeReceiptSaved
		{
			get { return refundChargeReceiptSaved; }
			set { refundChargeReceiptSaved = value; }
		}
		/// <summary>
		/// Сумма внесения наличности
		/// </summary>
		public Money CashInSum
		{
			get { return cashInSum; }
			set { cashInSum = value; }
		}
		/// <summary>
		/// Внесения наличности распечатано
		/// </summary>
		public bool CashInPrinted
		{
			get { return cashInPrinted; }
			set { cashInPrinted = value; }
		}
	}
}

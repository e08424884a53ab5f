using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.Entities;
using QuaneRen.Devices.Printers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument
{
	/// <summary>
	/// Stores the steps of closing a customer credit account: closing the main, bonus and deposit
	/// accounts, printing the main and slip receipts, and saving. The flags allow an interrupted
	/// close to resume.
	/// </summary>
	[Serializable()]
	public class CloseCreditActionDocument
	{
		private Account basicAccount;						// счет задолженности клиента
		private Account bonusAccount;						// бонусный счет клиента
		private Account pawningAccount;						// Счет залога
		private DocumentForPrint receipt;					// проведенный чек, являющийся основанием для задолженности клиента
		private bool bonusAccountClosed;					// признак закрытия бонусного счета 
		private bool pawningAccountClosed;					// признак закрытия счета залога
		private bool basicAccountClosed;					// признак закрытия счета
		private bool cashInPrinted;							// Внесение налички напечатано
		/// <summary>
		/// The main and slip receipts have separate flags, so each one can be reprinted on its own
		/// if the other already went through.
		/// </summary>
		private bool primaryReceiptPrinted;					// Основной чек распечатан
		private bool secondaryReceiptPrinted;				// Слайп-чек распечатан
		private bool receiptSaved;							// Проведенный чек сохранен в БД после печати
		/// <summary>
		/// Starts as true. The caller clears it once a step has run that cannot be reversed.
		/// </summary>
		private bool isCanCancel = true;					// Действие можно отменить
		/// <summary>
		/// Starts as true, so a close with no deposit counts as already returned.
		/// </summary>
		private bool pawningReturned = true;				// Залог возвращен

		/// <summary>
		/// Passes the message handler to the restored receipt. A null receipt is skipped.
		/// </summary>
		public void InitAfterDeserialization(IShowPaymentMessage showPaymentMessage)
		{
			if (receipt != null)
			{
				receipt.InitAfterDeserialization(showPaymentMessage);
			}
		}
		/// <summary>
		/// Счет задолженности клиента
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
		/// Счет залога
		/// </summary>
		public Account PawningAccount
		{
			get { return pawningAccount; }
			set { pawningAccount = value; }
		}
		/// <summary>
		/// Проведенный чек, являющийся основанием для задолженности клиента
		/// </summary>
		public DocumentForPrint Receipt
		{
			get { return receipt; }
			set { receipt = value; }
		}
		/// <summary>
		/// Признак закрытия счета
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
		/// Внесение наличности напечатано
		/// </summary>
		public bool СashInPrinted
		{
			get { return cashInPrinted; }
			set { cashInPrinted = value; }
		}
		
		/// <summary>
		/// Основной чек распечатан
		/// </summary>
		public bool PrimaryReceiptPrinted
		{
			get { return primaryReceiptPrinted; }
			set { primaryReceiptPrinted = value; }
		}
		
		/// <summary>
		/// Слайп-чек распечатан
		/// </summary>
		public bool SecondaryReceiptPrinted
		{
			get { return secondaryReceiptPrinted; }
			set { secondaryReceiptPrinted = value; }
		}

		/// <summary>
		/// Проведенный чек сохранен в БД после печати
		/// </summary>
		public bool ReceiptSaved
		{
			get { return receiptSaved; }
			set { receiptSaved = value; }
		}

		/// <summary>
		/// Действие можно отменить?
		/// </summary>
		public bool IsCanCancel
		{
			get { return isCanCancel; }
			set { isCanCancel = value; }
		}
		/// <summary>
		/// Залог возвращен
		/// </summary>
		public bool PawningReturned
		{
			get { return pawningReturned; }
			set { pawningReturned = value; }
		}
	}
}

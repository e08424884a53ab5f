using System;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.Entities;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument
{
	/// <summary>
	/// Opening a deposit adds the payment taken from the client to the shared open-account data.
	/// </summary>
	[Serializable()]
	public class OpenDepositActionDocument: OpenClosedLoopActionDocument
	{
		private Money paymentSum = new Money(0);	// сумма, внесенная клиентом
		private PaymentInfo payment;				// информация о внесении суммы
		private PaymentType paymentMode;			// способ внесения наличности
		/// <summary>
		/// Separate from DocumentSaved in the base class, so printing and saving can resume
		/// independently.
		/// </summary>
		private bool receiptPrinted;				// Чек напечатан	
		/// <summary>
		/// Информация о внесении суммы
		/// </summary>
		public PaymentInfo Payment
		{
			get { return payment; }
			set { payment = value; }
		}
		/// <summary>
		/// Способ внесения наличности
		/// </summary>
		public PaymentType PaymentMode
		{
			get { return paymentMode; }
			set { paymentMode = value; }
		}
		/// <summary>
		/// Сумма, внесенная клиентом
		/// </summary>
		public Money PaymentSum
		{
			get { return paymentSum; }
			set { paymentSum = value; }
		}
		public bool ReceiptPrinted
		{
			get { return receiptPrinted; }
			set { receiptPrinted = value; }
		}
	}
}

using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Проведение операций кассового терминала (оплата, возврат, отмена) учетными документами
	/// службы счетов процессинга.
	/// </summary>
	public class AccountDocumentAdapter
	{
		/// <summary>
		/// Реквизиты операции терминала.
		/// </summary>
		public class TransactionInfo
		{
			public Guid TransactionID;
			public Guid TransactionIDToCancel;
			public Guid TransactionIDToRefund;
			public Money Sum;
			public string DCardCode;
			public string PINCode;
			public int PaymentSchemaID;
		}

		private IAccountService accountService;
		private int sareaID;
		private int systemID;
		private int currencyID;

		public AccountDocumentAdapter(IAccountService accountService)
		{
			this.accountService = accountService;
		}

		public int SareaID
		{
			get { return sareaID; }
			set { sareaID = value; }
		}

		public int SystemID
		{
			get { return systemID; }
			set { systemID = value; }
		}

		public int CurrencyID
		{
			get { return currencyID; }
			set { currencyID = value; }
		}

		public Currency LoadCurrency()
		{
			return accountService.LoadCurrency(currencyID);
		}

		public Account[] LoadAccounts(string dcardCode, int paymentSchemeID)
		{
			return accountService.LoadAccounts(dcardCode, paymentSchemeID, true);
		}

		public void PaymentSum(TransactionInfo transactionInfo)
		{
			PaymentDocument document = new PaymentDocument(AccountDocSource.CashDesk, transactionInfo.TransactionID,
				transactionInfo.DCardCode, currencyID, transactionInfo.PaymentSchemaID, transactionInfo.Sum.DecimalAmount);
			document.PinCode = transactionInfo.PINCode;
			Process(document);
		}

		public void RefundSum(TransactionInfo transactionInfo)
		{
			Process(new PaymentRefundDocument(AccountDocSource.CashDesk, transactionInfo.TransactionID,
				transactionInfo.TransactionIDToRefund, transactionInfo.Sum.DecimalAmount));
		}

		public void CancelTransaction(TransactionInfo transactionInfo)
		{
			Process(new CancelDocument(AccountDocSource.CashDesk, transactionInfo.TransactionID,
				transactionInfo.TransactionIDToCancel));
		}

		private void Process(AccountDocument document)
		{
			document.SAreaID = sareaID;
			document.SystemID = systemID;
			accountService.ProcessDocument(document, false);
		}
	}
}

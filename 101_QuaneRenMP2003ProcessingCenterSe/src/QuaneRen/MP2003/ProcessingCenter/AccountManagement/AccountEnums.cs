namespace QuaneRen.MP2003.ProcessingCenter.AccountManagement
{
	// Enums of the account documents as the processing center's actions and the account tables
	// (ACCOUNTDOC.ACCOUNTDOCTYPE/ACCOUNTDOCSOURCE, ACCOUNTTRANS.ACTIONTYPE) store them.

	/// <summary>
	/// Тип учетного документа (ACCOUNTDOC.ACCOUNTDOCTYPE).
	/// </summary>
	public enum AccountDocType
	{
		AddDocument = 0,
		AddPaym = AddDocument,
		SubDocument = 1,
		PaymentDocument = 2,
		Payment = PaymentDocument,
		CancelDocument = 3,
		Cancel = CancelDocument,
		MoveDocument = 4,
		ConversionDocument = 5,
		PaymentRefundDocument = 6,
		SchemeRefundDocument = 7,
		AccountRefundDocument = 8,
		OpenAccountWithSumDocument = 9,
		OpenAccountWithSum = OpenAccountWithSumDocument
	}

	/// <summary>
	/// Источник учетного документа (ACCOUNTDOC.ACCOUNTDOCSOURCE).
	/// </summary>
	public enum AccountDocSource
	{
		Generated = 0,
		CashDesk = 1,
		Cashdesk = CashDesk,
		Client = 2,
		Refund = 3,
		ActionDocument = 4,
		UserEnterCashSelling = 5,
		clickkassa = 6
	}

	/// <summary>
	/// Направление проводки по счету (ACCOUNTTRANS.ACTIONTYPE): начисление или списание.
	/// </summary>
	public enum AccountActionType
	{
		Sub = 0,
		Subtract = Sub,
		Debet = Sub,
		Debit = Sub,
		Payment = Sub,
		Add = 1,
		Credit = Add,
		Increment = Add
	}

	/// <summary>
	/// Направление проводки в запросах оборотов: дебет - поступления на счет, кредит - списания (так их читает касса).
	/// </summary>
	public enum TransactionActionType
	{
		Debet = AccountActionType.Add,
		Credit = AccountActionType.Sub
	}

	/// <summary>
	/// Состояние сеанса синхронизации счетов филиала с корневым процессингом.
	/// </summary>
	public enum AccountSyncStatus
	{
		None = 0,
		Waiting,
		Active,
		AllowedOut = Active,
		AllowedAll,
		AllowedIn,
		Suspended,
		Stopped
	}

	/// <summary>
	/// Состояние записи синхронизации документа (UPDATENUM записи ACCOUNTDOCSYNC).
	/// </summary>
	public enum AccountSyncStatusCode : long
	{
		Created = 0,
		Processed = 1,
		// обработанный корнем документ филиала уходит в архив с проводками
		SyncTrans = Processed,
		SyncDocOk = 2,
		NotAllTransRecords = 3,
		AccountNotFoundLocal = 4,
		LocalAccountExpected = 5,
		// документы, проведенные самим корнем (ClientAccountSyncService ставит им 1000)
		SyncDoc = 1000
	}
}

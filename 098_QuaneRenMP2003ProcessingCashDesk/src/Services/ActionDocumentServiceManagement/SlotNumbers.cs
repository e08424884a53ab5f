namespace QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement
{
	/// <summary>
	/// Слоты вызова документа
	/// </summary>
	enum SlotNumbers
	{
		/// <summary>
		/// Values start at 2 and are matched by number, so changing them changes which document a
		/// slot calls.
		/// </summary>
		CloseDeposit = 2,
		CloseCredit = 3,
		OpenCredit = 4,
		OpenDeposit = 5,
		RefundReceipt = 6,
		InvoiceRefundReceipt = 7, //*Возврат артикула по накладной
		ChargeAccount = 8
	}
}

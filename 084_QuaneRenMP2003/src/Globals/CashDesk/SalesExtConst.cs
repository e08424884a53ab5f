namespace QuaneRen.MP2003.Globals.CashDesk
{
	/// <summary>
	/// SALESEXTKEY values of the sales extension rows that the data server's refund service reads.
	/// </summary>
	public enum SalesExtConst
	{
		/// <summary> the receipt item went on the fiscal (primary) printer: "1" or "0" </summary>
		PrintedPrimary = 15,
		/// <summary> the receipt item went on the secondary printer: "1" or "0" </summary>
		PrintedSecondary = 16,
		/// <summary> Guid of the payment document the payment row belongs to </summary>
		PaymentDocumentId = 17
	}
}

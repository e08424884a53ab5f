namespace QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices
{
	#region ExtParameterKey
	
	/// <summary>
	/// Keys for extra parameters passed to online article services.
	/// </summary>
	public enum ExtParameterKey
	{
		Article,
		PrinterStringLength,
		ReceiptItemCost,
		ReceiptItemMinPrice,
		AdditionalReceiptItemArtCode,
		AdditionalReceiptItemCost,
		Markup,
		StringsForPrintAfterCheckTransactionInfo,
		ShowMessageAfterCheckTransactionInfo,
		AdditionalReceiptItemArtCode2,
		AdditionalReceiptItemCost2
    }
	#endregion
}

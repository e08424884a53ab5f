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
		AdditionalReceiptItemCost2,
		// Keys the services and the receipt use besides the ones above.
		IS_CANC_REQ,
		AddInfoForCheck,
		PaymentSumm,
		BillSumm,
		СommissionSumm,
		AmountToSupplier,
		AmountToService,
		VariablePayOffRate,
		PayOffAmount,
		FixedPayOffRate,
		CardAmount,
		// Names the receipt and the services use for the keys above.
		ARTICLE = Article,
		ArtObject = Article,
		PRINTER_FEATURES_WIDTH = PrinterStringLength,
		DEPOSIT_PRICE = ReceiptItemCost,
		DEPOSIT_MIN_PRICE = ReceiptItemMinPrice,
		DEPOSIT_ARTCODE = AdditionalReceiptItemArtCode,
		DEPOSIT_ARTPRICE = AdditionalReceiptItemCost,
		MARKUP = Markup,
		PRINTST = StringsForPrintAfterCheckTransactionInfo,
		PromotionStrings = StringsForPrintAfterCheckTransactionInfo,
		FUEL_EXTRA_PRICE = AdditionalReceiptItemArtCode2,
		FUEL_EXTRA_PRICE_AMOUNT = AdditionalReceiptItemCost2
    }

	/// <summary>
	/// Keys for extra values an online article service hands back in its transaction result.
	/// </summary>
	public enum ResultExtParameterKey
	{
	}
	#endregion
}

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
		FUEL_EXTRA_PRICE_AMOUNT = AdditionalReceiptItemCost2,
		// 033's names for the sums 089 counts (calcAllPaymentSum): to the account, the service's markup, the partner's
		// commission; the demo driver prints the top-up as PaymentSumm + СommissionSumm - BillSumm
		PaymentSumm = CardAmount,
		BillSumm = AmountToService,
		СommissionSumm = PayOffAmount
    }

	/// <summary>
	/// Keys for extra values an online article service hands back in its transaction result.
	/// </summary>
	public enum ResultExtParameterKey
	{
	}
	#endregion
}

namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Keys for the text settings, numbered from 1 on their own scale. A number here and the same
    /// number in CashPvg name different settings, so the two enums must not be cast into each
    /// other.
    /// </summary>
    public enum CashSPvg
    {
        ReceiptHeader = 1,
        ReceiptFooter = 2,
        AdminPassword = 3,
        CurrencyName = 4,
        BarCodePrefix = 5,
        DiscountName = 6,
        PrismaPort = 7,
        PrismaAddress = 8,
        CashControlAddress = 9,
        CashControlPort = 10,
        CashControlProtocol = 11,
        PosIntellectAddress = 12,
        PosIntellectPort = 13,
        AppServerPath = 14,
        DiscountMask = 15,
        DiscountMaskPrefixCount = 16,
        PCServerPath = 17,
        DefaultCustomPaymentItem = 18,
        DepositPaymentItem = 19,
        IKInvitationString = 20, 
	    BonusPaymentSum = 21,

        ClientBonuses = 22,
        Bonuses = 23,

        ReceiptFirstHeader = 24,
        ReceiptEndFooter = 25,
        ReceiptNumberForNoFiscalReceipt = 26,
        ReceiptNumberForNoFiscalRefundReceipt = 27,

        RemoteAdminServicePath = 28,
        RemoteAdminServiceLocalPort = 29,

        /// <summary>
        /// There is one name key for each CashDeskPaymentType except None. The order here, 30 to
        /// 38, does not follow the payment type values, so a name key cannot be computed by adding
        /// an offset to a payment type.
        /// </summary>
        CashPaymentName = 30,
        CardPaymentName = 31,
        BonusPaymentName = 32,
        CreditPaymentName = 33,
        NoFiscalPaymentName = 34,
        ProcessingPaymentName = 35,
        Ext1PaymentName = 36,
        Ext2PaymentName = 37,
        Ext3PaymentName = 38,
    }
}

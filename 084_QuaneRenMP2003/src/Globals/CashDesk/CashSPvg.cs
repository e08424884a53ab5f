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
        CashSPvgSumText = 39,
        PaymentType5 = 40,
        PaymentType6 = 41,
        PaymentType7 = 42,
        PaymentType1 = 43,
        PaymentType0 = 44,
        PaymentType3 = 45,
        ItemReceiptPayCashStopM = 46,
        PayOtherMess1 = 47,
        PayOtherMess2 = 48,
        PayOtherMess3 = 49,
        TextPossibleDiscSumPositionItem = 50,
        TextDiscSumPositionItem = 51,
        WebPartServerPath = 52,
        adrServerCashControl = 53,
        portCashControl = 54,
        protocolVerCashControl = 55,
        LoggerRemoteServerPort = 56,
        LoggerRemoteServerAddress = 57,
        POSIntellectIPAddress = 58,
        ITSMNETPPTRSEA = 59,
        ProcessingCenterUrl = 60,
        RemoteHostName = 61,
        SysAdmin = 62,
        FSOWebAccountServiceURL = 63,
        AccountServiceURL = 64,
        ProccessingCenterUrl = 65,
        AccountingService = 66,
        ProcessingCenterHost = 67,
        ProcessingServer = 68,
        ImportImplementation = 69,
        URLOnlineProcessing = 70,
        NameTranzitDiscount = 71,
        ServerName = 72,
        CashNumberSetPassword = 73,
        SbrfServerIp = 74,
        ReceiptAdditionalHeader = 75,
        BadBarcodeCmbPort = 76,
        SiRegex = 77,
        UkzRegex = 78,
        DirectionParamName = 79,
        Directions = 80,
        CurrencyPer10 = 81,
        CurrencyPer100 = 82,
        // Names the callers use for the members above (same numbers).
        POSIntellectPort = PosIntellectPort,
        RemouteAdminServicePath = RemoteAdminServicePath,
        RemouteControlLocalPort = RemoteAdminServiceLocalPort
    }
}

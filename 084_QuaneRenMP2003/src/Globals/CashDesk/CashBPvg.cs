namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Sequential codes from 1 to 0x1D written in hex. Each is one distinct code, not a bit flag,
    /// so don't combine them with |.
    /// </summary>
    public enum CashBPvg
    {
        /// <summary>
        /// Written with eight digits but has the same value, 1.
        /// </summary>
        HallChoosePicture = 0x00000001,
        OrderTemplate = 0x0002,
        PrintOnlineTemplate = 0x0003,
        MCCHappyBirthday = 0x0004,
        MCCArticleFound = 0x0005,
        MCCReceiptItemCount = 0x0006,
        MCCReceiptSum = 0x0007,
        /// <summary>
        /// Шаблон подписи для обнаружения группы
        ///  клиентов (скидка - бонус)
        /// </summary>
        MCCClientGroupFound = 0x0008,
        MCCArticleGroupFound = 0x0009,
        MCCOfferId = 0x000A,
        MCCDiscId = 0x000B,
        TicketTemplate = 0x000C,
        WarrantyTemplate = 0x000D,
        CashCalculatorData = 0x000E,
        MCCBonusId = 0x000F,
        MCCBonusOfferId = 0x0010,
        AvansOutTemplate = 0x0011,

        /// <summary>
        /// The next free code after this block is 0x1E.
        /// </summary>
        AdditionalPrintInfoMask = 0x0012,
        FiscalPrinterLogo = 0x0013,
        RestBonusPaymentFormMask = 0x0014,
        CashPaymentImage = 0x0015,
        CardPaymentImage = 0x0016,
        BonusPaymentImage = 0x0017,
        CreditPaymentImage = 0x0018,
        NoFiscalPaymentImage = 0x0019,
        ProcessingPaymentImage = 0x001A,
        Ext1PaymentImage = 0x001B,
        Ext2PaymentImage = 0x001C,
        Ext3PaymentImage = 0x001D,
        Logo = 30,
        CashDeskCalculatorData = 31,
        CashCalculatorInfo = CashCalculatorData
    }
}

namespace QuaneRen.MP2003.ProcessingCashDesk.Globals
{
    /// <summary>
    /// The numeric values are set explicitly; renumbering changes any stored or compared integer
    /// for a device.
    /// </summary>
    public enum DeviceSubsystems
    {
        /// <summary>
        /// Электронный замок или авторизация
        /// </summary>
        Autorization = 0,
        /// <summary>
        /// Штрихкодовый читатель
        /// </summary>
        Article = 1,
        /// <summary>
        /// Весы
        /// </summary>
        Scale = 2,
        /// <summary>
        /// Банковский терминал
        /// </summary>
        BankTerminal = 3,
        /// <summary>
        /// Сумматор оплаты
        /// </summary>
        SumEnter = 4,
        /// <summary>
        /// Дисконтная карта
        /// </summary>
        Discount = 5,
        /// <summary>
        /// Основной принтер (фискальный регистратор)
        /// </summary>
        PrimaryPrinter = 6,
        /// <summary>
        /// Вторичный принтер (принтер чеков)
        /// </summary>
        SecondaryPrinter = 7,
        /// <summary>
        /// Принтер заказов
        /// </summary>
        OrderPrinter = 8,
        /// <summary>
        /// Принтер отчетов
        /// </summary>
        ReportPrinter = 9,
        /// <summary>
        /// Дисплей
        /// </summary>
        DataOutput = 10,

        // Names the other parts (095, 097, 098, 091) use: aliases where they name a subsystem above,
        // new subsystems numbered after the existing ones.
        Authorization = Autorization,
        Scales = Scale,
        Scanner = Article,
        DisplayDataOut = DataOutput,
        CUSTOMERDISPLAY = DataOutput,
        PrimaryReceiptPrinter = PrimaryPrinter,
        SecondaryReceiptPrinter = SecondaryPrinter,
        Bill = 11,
        KeyboardIndicator = 12,
        PrintManagerReceipt = ReportPrinter,
        StaticDiscount = 14,
        BARCODEREADER = 15,
        BAROCDERREADER = 16,
        BCRFISCALREGISTRATOR = 17,
        CBR = 18,
        FP = 19,
        PRINTER = 20,
        SITEBOX = 21,
        INPUTDEVICE = 22,
        INDICATIONDEVICE = 23,
        OPERATORPASSWORDDEVICE = 24

    }
}

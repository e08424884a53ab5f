namespace QuaneRen.BELVEFEN.ProcessingCashDesk.Globals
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
        DataOutput = 10

    }
}

namespace Brilalor.Arguments
{
    /// <summary>
    ///     Данные с аарегистратора для служб сервиса
    /// </summary>
    public class SsDataArgument
    {
        /// <summary>
        ///     Z отчет
        /// </summary>
        public int Zno { get; set; }
        /// <summary>
        ///     Номер чека
        /// </summary>
        public int ReceiptNo { get; set; }
        /// <summary>
        ///     Сумма чека
        /// </summary>
        public decimal ReceiptSum { get; set; }
        /// <summary>
        ///     Сумма 1ого процента налога
        /// </summary>
        public decimal Tax1Sum { get; set; }
        /// <summary>
        ///     Сумма 2ого процента налога
        /// </summary>
        public decimal Tax2Sum { get; set; }
        /// <summary>
        ///     Сумма 3го процента налога
        /// </summary>
        public decimal Tax3Sum { get; set; }
        /// <summary>
        ///     Сумма 4го процента налога
        /// </summary>
        public decimal Tax4Sum { get; set; }
        /// <summary>
        ///     Сумма 5го процента налога
        /// </summary>
        public decimal Tax5Sum { get; set; }
        /// <summary>
        ///     Сумма 6го процента налога
        /// </summary>
        public decimal Tax6Sum { get; set; }
    }
}

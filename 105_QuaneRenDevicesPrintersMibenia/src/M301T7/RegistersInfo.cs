namespace QuaneRen.Devices.Printers.Mibenia.M301T7
{
    using System;
    using QuaneRen.Globals.Units;

    /// <summary>
    /// Представляет собой описание фискальных регистров принтера (ответ на CFIS): суммы продаж по
    /// группам налогов A-E и без налога, затем суммы возвратов в том же порядке, по 11 цифр.
    /// </summary>
    public class RegistersInfo
    {
        /// <summary>
        /// Источник данных.
        /// </summary>
        private String source;

        /// <summary>
        /// Инициализирует экземпляр класса.
        /// </summary>
        /// <param name="source">Источник данных.</param>
        public RegistersInfo(String source)
        {
            if (source.Length < 132)
            {
                throw new FiscalPrinterException(CultureStrings.CorruptPacket);
            }

            this.source = source;
        }

        public Money SalesA { get { return this.GetSum(0); } }
        public Money SalesB { get { return this.GetSum(1); } }
        public Money SalesC { get { return this.GetSum(2); } }
        public Money SalesD { get { return this.GetSum(3); } }
        public Money SalesE { get { return this.GetSum(4); } }
        public Money SalesFree { get { return this.GetSum(5); } }
        public Money RefundA { get { return this.GetSum(6); } }
        public Money RefundB { get { return this.GetSum(7); } }
        public Money RefundC { get { return this.GetSum(8); } }
        public Money RefundD { get { return this.GetSum(9); } }
        public Money RefundE { get { return this.GetSum(10); } }
        public Money RefundFree { get { return this.GetSum(11); } }

        /// <summary>
        /// Сумма продаж по всем группам.
        /// </summary>
        public Money TolalSales
        {
            get { return SalesA + SalesB + SalesC + SalesD + SalesE + SalesFree; }
        }

        /// <summary>
        /// Сумма возвратов по всем группам.
        /// </summary>
        public Money TolalRefund
        {
            get { return RefundA + RefundB + RefundC + RefundD + RefundE + RefundFree; }
        }

        /// <summary>
        /// Возвращает сумму из строки.
        /// </summary>
        /// <param name="number">Номер суммы.</param>
        /// <returns>Сумма.</returns>
        private Money GetSum(Int32 number)
        {
            Int64 result;

            if (Int64.TryParse(this.source.Substring(11 * number, 11), out result))
            {
                return new Money(result);
            }
            else
            {
                throw new FiscalPrinterException(CultureStrings.CorruptPacket);
            }
        }
    }
}

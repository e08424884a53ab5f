namespace QuaneRen.Devices.Printers.Mibenia.M301T7
{
    using System;
    using QuaneRen.Globals.Units;
    
    /// <summary>
    /// Представляет собой описание информации о последних переводах.
    /// </summary>
    public class MoneyMoveInfo
    {
        /// <summary>
        /// Источник данных.
        /// </summary>
        private String source;

        /// <summary>
        /// Инициализирует экземпляр класса.
        /// </summary>
        /// <param name="source">Источник данных.</param>
        public MoneyMoveInfo(String source)
        {
            // The reply holds eight sums of 11 digits each, at least 88 characters in all.
            if (source.Length < 88)
            {
                throw new FiscalPrinterException(CultureStrings.CorruptPacket);
            }

            this.source = source;
        }

        /// <summary>
        /// Исходное сальдо.
        /// </summary>
        public Money BeginRest
        {
            get { return this.GetSum(0); }
        }

        /// <summary>
        /// Сумма наличных по продажам.
        /// </summary>
        public Money CashIn
        {
            get { return this.GetSum(1); }
        }

        /// <summary>
        /// Сумма наличных по возвратам.
        /// </summary>
        public Money CashOut
        {
            get { return this.GetSum(2); }
        }

        /// <summary>
        /// Сумма внесений.
        /// </summary>
        public Money MoneyIn
        {
            get { return this.GetSum(3); }
        }

        /// <summary>
        /// Сумма изъятий.
        /// </summary>
        public Money MoneyOut
        {
            get { return this.GetSum(4); }
        }

        /// <summary>
        /// Сальдо на конец смены.
        /// </summary>
        public Money EndRest
        {
            get { return this.GetSum(5); }
        }

        /// <summary>
        /// Безналичные продажи.
        /// </summary>
        public Money CashlessPay
        {
            get { return this.GetSum(6); }
        }

        /// <summary>
        /// Безналичные возвраты.
        /// </summary>
        public Money CashlessRefund
        {
            get { return this.GetSum(7); }
        }

        /// <summary>
        /// Возвращает сумму из строки.
        /// </summary>
        /// <param name="number">Номер суммы.</param>
        /// <returns>Сумма.</returns>
        private Money GetSum(Int32 number)
        {
            Int64 result;

            // Sum n is read from offset 11 * n; EndRest, number 5, is characters 55 to 65. Money
            // is built from this whole number as it stands.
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

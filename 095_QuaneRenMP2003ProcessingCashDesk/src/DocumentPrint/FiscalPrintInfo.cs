using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint
{
    /// <summary>
    /// Фискальный номер напечатанного чека
    /// (серийный к.а. + фиск.номер чека + время печати)
    /// </summary>
    [Serializable]
    public class FiscalPrintInfo : ICloneable
    {
        /// <summary>
        /// Both strings start empty rather than null.
        /// </summary>
        private string fiscalNumber = string.Empty;
        /// <summary>
        /// Фискальный номер напечатанного чека.
        /// </summary>
        public string FiscalNumber
        {
            get { return fiscalNumber; }
            set { fiscalNumber = value; }
        }

        /// <summary>
        /// The default is the time the object is created. Printing code is expected to overwrite it
        /// with the actual print time.
        /// </summary>
        private DateTime timePrint = DateTime.Now;
        /// <summary>
        /// Время печати.
        /// </summary>
        public DateTime TimePrint
        {
            get { return timePrint; }
            set { timePrint = value; }
        }

        private string printerSerialNumber = string.Empty;
        /// <summary>
        /// Серийный номер фискального принтера.
        /// </summary>
        public string PrinterSerialNumber
        {
            get { return printerSerialNumber; }
            set { printerSerialNumber = value; }
        }

        /// <summary>
        /// Возвращает копию объекта.
        /// </summary>
        /// <returns>Копия.</returns>
        public object Clone()
        {
            // All fields are immutable or value types, so copying them field by field gives a
            // fully independent copy.
            FiscalPrintInfo fiscalPrintInfo = new FiscalPrintInfo();
            fiscalPrintInfo.fiscalNumber = fiscalNumber;
            fiscalPrintInfo.timePrint = timePrint;
            fiscalPrintInfo.printerSerialNumber = printerSerialNumber;
            return fiscalPrintInfo;
        }
    }
}

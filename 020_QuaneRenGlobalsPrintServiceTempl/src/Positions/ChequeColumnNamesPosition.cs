using System;
using QuaneRen.Globals;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Positions
{
    /// <summary>
    /// Колонка с заголовками
    /// </summary>
    [Serializable]
    class ChequeColumnNamesPosition : ChequeBaseReceiptPosition
    {
        /// <summary>
        /// Возвращает строку, содержащую наименование.
        /// </summary>
        protected override String NameString
        {
            get
            {
                return CultureStrings.NameColumn;
            }
        }

        /// <summary>
        /// Возвращает строку, содержащую цену.
        /// </summary>
        protected override String PriceName
        {
            get
            {
                return CultureStrings.PriceColumn;
            }
        }

        /// <summary>
        /// Возвращает строку, содержащую количество.
        /// </summary>
        protected override String QuantityName
        {
            get
            {
                // The leading space keeps the quantity header apart from the price header before
                // it.
                return " " + CultureStrings.QuantityColumn;
            }
        }

        /// <summary>
        /// Возвращает строку, содержащую стоимость.
        /// </summary>
        protected override String WorthName
        {
            get
            {
                return CultureStrings.WorthColumn;
            }
        }
    }
}

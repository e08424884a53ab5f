/*
 * Receipt position that prints free text. The constructor stores the text and sets
 * SimpleReceiptPosition, and the name, price, quantity and worth parts all return empty strings,
 * so the given text is the only content.
 */
using System;
using QuaneRen.Globals.TemplatePrintInfo;
using QuaneRen.Globals.Units;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Positions
{
    [Serializable()]
    public sealed class ChequeReceiptStringPosition : ChequeBaseReceiptPosition
    {
        public ChequeReceiptStringPosition(string positionText)
        {
            Text = positionText;
            SimpleReceiptPosition = true;
        }

        protected override string NameString
        {
            get { return string.Empty; }
        }

        protected override string PriceName
        {
            get { return string.Empty; }
        }

        protected override string QuantityName
        {
            get { return string.Empty; }
        }

        protected override string WorthName
        {
            get { return string.Empty; }
        }
    }
}

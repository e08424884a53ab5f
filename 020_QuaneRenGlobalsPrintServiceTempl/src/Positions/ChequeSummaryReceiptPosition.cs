/*
 * Receipt line for the discount, sum or total of a receipt. The label comes from the position
 * type, the amount goes into ArticleSum, and the count stays default. GetDataForPrint places the
 * label on the left and the amount on the right of the available width, and also stores the result
 * in Text.
 */
using System;
using QuaneRen.Globals.TemplatePrintInfo;
using QuaneRen.Globals.Units;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Positions
{
    [Serializable()]
    internal sealed class ChequeSummaryReceiptPosition : ChequeReceiptPosition
    {
        private ReceiptSummaryPositionType positionType;

        internal ChequeSummaryReceiptPosition(ReceiptSummaryPositionType positionType, Money price)
            : this(positionType, price, "")
        { }
        
        internal ChequeSummaryReceiptPosition(ReceiptSummaryPositionType positionType, 
            Money price, string groupName) :
            base(GetPositionTypeName(positionType), default(Quantity), groupName)
        {
            ArticleSum = price;
            WorthLength = 10;
            this.positionType = positionType;
        }

        private static string GetPositionTypeName(ReceiptSummaryPositionType type)
        {
            switch (type)
            {
                case ReceiptSummaryPositionType.Discount:
                    return CultureStrings.DiscountReceiptPosition;
                case ReceiptSummaryPositionType.Sum:
                    return CultureStrings.SumReceiptPosition;
                case ReceiptSummaryPositionType.Total:
                    return CultureStrings.TotalSumReceiptPosition;
                default:
                    // Any other ReceiptSummaryPositionType fails here, during construction.
                    throw new NotImplementedException();
            }
        }

        internal ReceiptSummaryPositionType PositionType
        {
            get { return positionType; }
        }

        internal override object GetDataForPrint(FontRatio fontRatio)
        {
            FontRatioSize FRS = TemplateHelper.GetFontRatio(FontSizeType, fontRatio);
            string worth = WorthName;
            if (worth.Length > WorthLength)
                worth = worth.Substring(0, WorthLength);

            // Example: PositionLength 32 and RatioW 2 give 16 columns. With Indent 0, worth "
            // 1500.00" (8 characters) and name "Total" (5 characters), there are 3 spaces, giving
            // "Total   1500.00".
            int spacesCount = (int)Math.Floor(PositionLength / FRS.RatioW) - Indent - worth.Length - NameString.Length;
            string nameString = NameString;

            if (spacesCount < 0 && nameString.Length < Math.Abs(spacesCount))
                //Недопустимая ширина шаблона, формат или размер журнала печати.
                throw new TemplateException("invalid template width");
            if (spacesCount < 0)
            {
                // A shortfall is taken from the end of the label: 16 columns, worth 8 and a
                // 12-character name give -4, and 8 name characters are kept.
                nameString = nameString.Substring(0, nameString.Length - Math.Abs(spacesCount));
                spacesCount = 0;
            }

            Text = nameString + new string(' ', spacesCount) + worth;
            return Text;
        }

        internal override int WorthLength
        {
            get { return base.WorthLength; }
            // Any assigned value is replaced by 10, which also caps the worth text in
            // GetDataForPrint at ten characters.
            set { base.WorthLength = 10; }
        }
    }
}

/*
 * Base for text positions that print a single string cut to a set width, optionally shifted right
 * by an indent. PositionLength starts at -1, meaning unset, and must be assigned before printing.
 * Indent and PositionLength validate each other, so once both are known the indent never exceeds
 * the length.
 */
using System;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Positions
{
    [Serializable()]
    public abstract class ChequeBaseStringPosition : ChequeBasePosition
    {
        private const int defaultLength = -1;

        private int positionLength;
        private int indent;
        private string text;

        public ChequeBaseStringPosition():this("")
        { }

        public ChequeBaseStringPosition(string groupName) :
            base(groupName)
        {
            this.positionLength = defaultLength;
        }

        private void CheckProperties(int ind, int length)
        {
            // The check is skipped while the length is still unset or the indent is zero, so
            // Indent may be set first and is checked when PositionLength is assigned.
            if (length == defaultLength || ind == 0)
                return;
            if (ind > length)
                throw new ChequeTemplateException(CultureStrings.IndentMoreThanLength);
        }

        protected string IndentString(string str, int maxLength)
        {
            // Example: indent 2, "ABCDEFGHIJ" and maxLength 10 give "  ABCDEFGH", because the
            // spaces push the tail past the limit.
            string resultString = new string(' ', indent) + str;
            if (resultString.Length > maxLength)
                return resultString.Substring(0, maxLength);
            return resultString;
        }

        protected virtual string Text
        {
            get { return text; }
            set
            {
                if (value == text) return;
                text = value;
            }
        }

        internal override QuaneRen.Globals.TemplatePrintInfo.PageItemType ItemType
        {
            get { return PageItemType.FormattedAsText; }
        }

        internal override object GetDataForPrint(TemplatePrintInfo.FontRatio fontRatio)
        {
            string resultString = string.Empty;

            // Text must be non-null here. With PositionLength 8, Text "Hello world" and Indent 3,
            // the cut gives "Hello wo" and indenting then gives "   Hello".
            if (text.Length > PositionLength)
                resultString = text.Substring(0, PositionLength);
            else
                resultString = text;

            if (Indent > 0)
                resultString = IndentString(resultString, PositionLength);

            return resultString;
        }

        internal int PositionLength
        {
            get
            {
                if (positionLength == defaultLength)
                    throw new ChequeTemplateException(CultureStrings.LengthNotSet);
                return positionLength;
            }
            set
            {
                // Zero and negative values are rejected, so the unset marker -1 can never be
                // assigned back.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("value");
                if (value == positionLength) return;
                CheckProperties(indent, value);
                positionLength = value;
            }
        }

        internal int Indent
        {
            get { return indent; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value");
                if (value == indent) return;
                CheckProperties(value, positionLength);
                indent = value;
            }
        }
    }
}

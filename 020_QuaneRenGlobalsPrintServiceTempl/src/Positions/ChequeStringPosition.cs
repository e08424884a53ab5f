/*
 * Plain text position that prints with the inherited truncate-and-indent rules, with Text set at
 * construction.
 */
using System;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Positions
{
    [Serializable()]
    public class ChequeStringPosition : ChequeBaseStringPosition
    {
        public ChequeStringPosition(string positionText)
        {
            Text = positionText;
        }
    }
}

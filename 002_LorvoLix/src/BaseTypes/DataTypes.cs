/*
 * Plain data carriers for the results of bank operations: an error block, a printable report made
 * of ordered lines, session totals and a per-transaction result. ReportPrint collects IPrintReport
 * items in the order Add is called, and ReportPrintText is one such item that carries text and an
 * alignment.
 */
using System.Collections.Generic;
using LorvoLix.ProcessingResponse;

namespace LorvoLix.BaseTypes
{
    public class Error
    {
        public int ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
        public bool IsConfiscationCard { get; set; }
    }

    #region Печатный результат

    /// <summary>
    /// The name is set only in the constructor and the list object cannot be replaced, but items
    /// can be added through Add or through the returned list itself. The 30 is only the starting
    /// capacity, not a limit.
    /// </summary>
    public class ReportPrint
    {
        private string _reportName;
        public string ReportName
        {
            get { return _reportName; }
        }
        private List<IPrintReport> _report;
        public List<IPrintReport> Report
        {
            get { return _report; }
        }

        public ReportPrint(string reportName)
        {
            _reportName = reportName;
            _report = new List<IPrintReport>(30);
        }
        public void Add(IPrintReport print)
        {
            _report.Add(print);
        }
    }
    /// <summary>
    /// Text and alignment come only from the constructor, and PrintType always reports Text, so
    /// code that handles IPrintReport can branch on it.
    /// </summary>
    public class ReportPrintText : IPrintReport
    {
        private string _text;
        public string Text
        {
            get { return _text; }
        }
        private ReportPrintTextAlign _align;
        public ReportPrintTextAlign Align
        {
            get { return _align; }
        }

        public ReportPrintText(string text, ReportPrintTextAlign align)
        {
            _text = text;
            _align = align;
        }
        public ReportPrintType PrintType
        {
            get { return ReportPrintType.Text; }
        }
    }

    #endregion

    #region Стандартные блоки данных

    public class SessionResult
    {
        public TransactionResultTypeEnum Result { get; set; }
        public Error Error { get; set; }
        public SessionTotals Totals { get; set; }
        public string Check { get; set; }
    }

    /// <summary>
    /// Counts are held as decimal, like the amounts, rather than as integers.
    /// </summary>
    public class SessionTotals
    {
        public decimal SaleAmt { get; set; }
        public decimal SaleCount { get; set; }
        public decimal ReversalAmt { get; set; }
        public decimal ReversalCount { get; set; }
        public decimal ReturnAmt { get; set; }
        public decimal ReturnCount { get; set; }
        public decimal TotalAmt { get; set; }
        public decimal TotalCount { get; set; }
    }

    public class TransactionResult
    {
        public BankOperationTypeEnum Type { get; set; }
        public TransactionResultTypeEnum Result { get; set; }
        public Error Error { get; set; }
        public string CheckNumber { get; set; }
        public int Summ { get; set; }
        public string Currency { get; set; }
        public int OriginalCode { get; set; }
        public ResponseCode ResponseCode { get; set; }
    }

    #endregion
}

namespace LorvoLix.BaseTypes
{
    /// <summary>
    /// Print options for a bank report: whether to print, the number of copies and the report
    /// content.
    /// </summary>
    public class BankReport
    {
        /// <summary>
        /// Печатать или нет
        /// </summary>
        public bool IsPrint { get; set; }
        /// <summary>
        /// Количество копий
        /// </summary>
        public int CopyCount { get; set; }
        /// <summary>
        /// Печатный отчет
        /// </summary>
        public ReportPrint Report { get; set; }
    }
}

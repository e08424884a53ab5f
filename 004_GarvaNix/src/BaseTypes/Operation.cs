/*
 * Describes one bank operation: scenario, operation kind, optional amount, currency, optional
 * original code and optional receipt-tape print mode.
 */
namespace GarvaNix.BaseTypes
{
    internal class Operation
    {
        internal ScenaryType Scenary { get; set; }
        
        internal OperationType OperationType { get; set; }

        internal decimal? Amount { get; set; }

        internal string Currency { get; set; }

        internal int? OriginalCode { get; set; }

        /// <summary>
        /// Режим печати чековой ленты
        /// </summary>
        internal DetailReportType? DetailReport { get; set; }
    }
}

/*
 * Mutable data holder for a department's name, id, refund value and sales totals.
 */
namespace SyneNo.ReportInfo
{
    public class DepartmentSale
    {
        public string Department { get; set; }
        public int DepartmentId { get; set; }
        public int SalesRefund { get; set; }
        public decimal SalesSum { get; set; }
        public decimal SalesDisc { get; set; }
        /// <summary>
        /// Decimal, unlike the integer counts in the other report types, so fractional quantities
        /// fit.
        /// </summary>
        public decimal SalesCount { get; set; }
    }
}

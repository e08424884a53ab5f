/*
 * Plain data holder for one department's name, id, refund figure and sums.
 */
using System;

namespace CalsaTec.ReportInfo
{
    public class DepartmentSale
    {
        public String Department { get; set; }
        public int DepartmentId { get; set; }
        public int SalesRefund { get; set; }
        public Decimal SalesSum { get; set; }
        public Decimal SalesDisc { get; set; }
        /// <summary>
        /// Decimal, unlike SalesRefund, so fractional counts can be held.
        /// </summary>
        public Decimal SalesCount { get; set; }
    }
}

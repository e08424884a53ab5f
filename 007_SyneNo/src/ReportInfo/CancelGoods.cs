/*
 * Mutable data holder for a decimal sales price, sales and pack counts, and type.
 */
namespace SyneNo.ReportInfo
{
    public class CancelGoods
    {
        public decimal SalesPrice { get; set; }
        public int SalesCount { get; set; }
        public int PackCount { get; set; }
        public int SalesType { get; set; }
    }
}

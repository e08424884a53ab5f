/*
 * Plain data holder pairing an integer id with a name string.
 */
namespace CalsaTec.ReportInfo
{
    public class Cashier
    {
        public int CashierId { get; set; }
        public string CashierName { get; set; }
    }
}

/*
 * Mutable data holder pairing an integer cashier id with a name.
 */
namespace SyneNo.ReportInfo
{
    public class Cashier
    {
        public int CashierId { get; set; }
        public string CashierName { get; set; }
    }
}

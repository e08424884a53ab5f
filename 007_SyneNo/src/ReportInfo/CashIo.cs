/*
 * Mutable data holder pairing a decimal sum with integer IsIn and Count values.
 */
namespace SyneNo.ReportInfo
{
    public class CashIo
    {
        public decimal Sum { get; set; }
        public int IsIn { get; set; }
        public int Count { get; set; }
    }
}

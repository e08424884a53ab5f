/*
 * Plain data holder with a decimal price, three integer fields and no logic.
 */
using System;

namespace CalsaTec.ReportInfo
{
    public class CancelGoods
    {
        public Decimal SalesPrice { get; set; }
        public int SalesCount { get; set; }
        public int PackCount { get; set; }
        public int SalesType { get; set; }
    }
}

/*
 * Plain data holder pairing a decimal sum with two integer fields.
 */
using System;

namespace CalsaTec.ReportInfo
{
    public class CashIo
    {
        public Decimal Sum { get; set; }
        public int IsIn { get; set; }
        public int Count { get; set; }
    }
}

/*
 * Two enums: arithmetic operation kinds, with None first as the default zero, and cash in/out mode
 * bits that can be combined.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement
{
    public enum CalcOperationType
    {
        None,
        Divide,
        Multiply,
        Substract,
        Sum
    }

    /// <summary>
    /// Each member is its own power of two, so modes combine without overlap; for example, CashIn |
    /// UseCashSum gives 9.
    /// </summary>
    [Flags]
    public enum CashIOMode
    {
        CashIn = 1,
        CashOut = 2,
        Cancel = 4,
        UseCashSum = 8,
        /// <summary>
        /// This is an alias with the same value 8 as UseCashSum, so testing either name checks the
        /// same bit.
        /// </summary>
        SumInCashBox = UseCashSum
    }
}

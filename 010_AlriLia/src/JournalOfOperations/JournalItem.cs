/*
 * Plain record for one operation entry: time, UN, RRN, type byte, amount, currency, cancel flag
 * and PAN. It has no behaviour of its own.
 */
using System;

using AlriLia.BaseTypes;

namespace AlriLia.JournalOfOperations
{
    class JournalItem
    {
        internal string Time { get; set; }
        internal string UN { get; set; }
        internal string RRN { get; set; }
        internal byte Type { get; set; }
        internal decimal TransactionAmount { get; set; }
        internal string Currency { get; set; }
        internal bool FlagCancel { get; set; }
        internal string PAN { get; set; }
    }
}

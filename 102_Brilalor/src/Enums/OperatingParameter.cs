/*
 * Bit flags for operating parameters; members combine with |, and Empty (0) means none set.
 */
using System;

namespace Brilalor.Enums
{
    [Flags]
    public enum OperatingParameter
    {
        Empty = 0x0,
        EmptyLinesHeader = 0x01,
        ProductName = 0x02,
        Subtotal= 0x04,        
        AmountTax = 0x08,
        SubtotalBeforeDiscounts = 0x10 
    }
}

/*
 * Bit flags using only 0x10 and 0x20; Empty means neither.
 */
using System;

namespace Brilalor.Enums
{
    [Flags]
    public enum OthersParameters
    {
        Empty = 0x0,
        FiscalLogoPicture = 0x10,
        ElectronicJournalIncluded = 0x20
    }
}

/*
 * Peripheral bit flags; no member uses 0x10 or 0x20, so CutCheck is 0x40 and ManagementCutCheck
 * 0x80.
 */
using System;
namespace Brilalor.Enums
{
    [Flags]
    public enum PeripheryParameter
    {
        Empty = 0x00,
        DisplayMessage = 0x01,
        HorizontalCompression = 0x02,
        VerticalCompression = 0x04,
        PrintNotFiscalText = 0x08,
        CutCheck = 0x40,
        ManagementCutCheck = 0x80
    }
}

/*
 * Bit flags for the printer-and-display parameter byte, plus a port choice where RS232 is 0 and
 * USB 1.
 */
using System;

namespace Brilalor.Enums
{
    [Flags]
    internal enum PrinterAndDisplayParams
    {
        Empty = 0x0000,
        SpeedPrinter1 = 0x01,
        SpeedPrinter2 = 0x2,
        SpeedDisplay1 = 0x04,
        SpeedDisplay2 = 0x08,
        PrinterPort = 0x10
    }

    public enum PrinterPort
    {
        Rs232 = 0x00,
        Usb = 0x01
    }
}

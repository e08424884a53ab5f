/*
 * Lists the error codes a CipherLabException carries; the exception turns each code into a
 * localized message when no message text was given.
 */
using QuaneRen.Devices.IO;
using QuaneRen.Devices.IO.COMPort;

namespace QuaneRen.Devices.DataTerminals.CipherLab
{
    public enum CipherError : int
    {
        None,
        OpenPort,
        PortNotOpend,
        InvalidOperation,
        InvalidCPTAnswer,
        InvalidDataRead,
        DuplicatedRec,
        InvalidSequence,
        InvalidCheckSum,
        InvalidDataFormat,
        Over,
        Unknown
    }
}

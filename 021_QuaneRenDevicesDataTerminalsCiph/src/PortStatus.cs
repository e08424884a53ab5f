using QuaneRen.Devices.IO;
using QuaneRen.Devices.IO.COMPort;

namespace QuaneRen.Devices.DataTerminals.CipherLab
{
    /// <summary>
    /// Rappresenta lo stato della comunicazione della porta seriale.
    /// </summary>
    internal enum PortStatus : int
    {
        /// <summary>
        /// Chiusa
        /// </summary>
        Closed,
        /// <summary>
        /// Aperta in lettura.
        /// </summary>
        OpenedForRead,
        /// <summary>
        /// Aperta in scrittura.
        /// </summary>
        OpenedForWrite,
    }
}

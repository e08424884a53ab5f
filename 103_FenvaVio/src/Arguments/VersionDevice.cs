#region

using System.Runtime.InteropServices;

#endregion

namespace FenvaVio.Arguments
{
    /// <summary>
    /// Версия устройства
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class VersionDevice :ComInterface.IVersionDevice
    {
        /// <summary>
        /// Версия
        /// </summary>
        public string Version { get; internal set; }

        /// <summary>
        /// Контрольная сумма
        /// </summary>
        public string CheckSum { get; internal set; }
    }
}

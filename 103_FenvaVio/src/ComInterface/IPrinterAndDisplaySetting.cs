#region

using System.Runtime.InteropServices;
using FenvaVio.Enums;

#endregion

namespace FenvaVio.ComInterface
{
    /// <summary>
    /// Параметры настройки печати и дисплея
    /// </summary>
    [ComVisible(true)]
    public interface IPrinterAndDisplaySetting
    {
        /// <summary>
        /// Скорость печати
        /// </summary>
        PrinterSpeed PrinterSpeed { get; set; } // Printer speed

        /// <summary>
        /// Скорость дисплея
        /// </summary>
        DisplaySpeed DisplaySpeed { get; set; } // VFD speed

        /// <summary>
        /// Порт принтера
        /// </summary>
        PrinterPort PrinterPort { get; set; } // Printer port
    }
}

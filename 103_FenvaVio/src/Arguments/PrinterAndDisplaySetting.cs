#region

using System.Runtime.InteropServices;

#endregion

namespace FenvaVio.Arguments
{
    /// <summary>
    /// Параметры печати и дисплея
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PrinterAndDisplaySetting : ComInterface.IPrinterAndDisplaySetting
    {
        /// <summary>
        /// Скорость печати
        /// </summary>
        public Enums.PrinterSpeed PrinterSpeed { get; set; }// Printer speed

        /// <summary>
        /// Скорость VFD
        /// </summary>
        public Enums.DisplaySpeed DisplaySpeed { get; set; }// VFD speed

        /// <summary>
        /// Порт принтера
        /// </summary>
        public Enums.PrinterPort PrinterPort { get; set; }// Printer port
    }
}

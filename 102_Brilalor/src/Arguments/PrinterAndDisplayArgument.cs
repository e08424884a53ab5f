using Brilalor.Enums;

namespace Brilalor.Arguments
{
    /// <summary>
    ///     Параметры принтера и дисплея
    /// </summary>
    public class PrinterAndDisplayArgument
    {
        /// <summary>
        ///     Скорость принтера
        /// </summary>
        public PrinterSpeed PrinterSpeed { get; set; }
        /// <summary>
        ///     Скорость дисплея
        /// </summary>
        public DisplaySpeed DisplaySpeed { get; set; }
        /// <summary>
        ///     Порт принтера
        /// </summary>
        public PrinterPort PrinterPort { get; set; }
    }
}

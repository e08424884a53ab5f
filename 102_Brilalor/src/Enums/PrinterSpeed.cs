namespace Brilalor.Enums
{
    /// <summary>
    ///     Скорость принтера
    /// </summary>
    public enum PrinterSpeed
    {
        /// <summary>
        ///     9600
        /// </summary>
        S9600 = 0x00,
        /// <summary>
        ///     19200
        /// </summary>
        S19200 = 0x01,
        /// <summary>
        ///     38400
        /// </summary>
        S38400 = 0x02,
        /// <summary>
        ///     57600
        /// </summary>
        S57600 = 0x04
    }
}

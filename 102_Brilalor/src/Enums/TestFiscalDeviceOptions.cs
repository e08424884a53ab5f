namespace Brilalor.Enums
{
    /// <summary>
    ///     Тесты фискального устройства
    /// </summary>
    public enum TestFiscalDeviceOptions
    {
        /// <summary>
        ///     SD карты выбранные
        /// </summary>
        SdCards = 0x5A,
        /// <summary>
        ///     Принтер
        /// </summary>
        Printer = 0x50,
        /// <summary>
        ///     Дисплей
        /// </summary>
        Display = 0x44,
        /// <summary>
        ///     Денежный ящик
        /// </summary>
        CashDrawer = 0x53,
        /// <summary>
        ///     CPU и CRC-32
        /// </summary>
        CpuCrc32 = 0x59,
        /// <summary>
        ///     ФМ
        /// </summary>
        FiscalRam = 0x46
    }
}

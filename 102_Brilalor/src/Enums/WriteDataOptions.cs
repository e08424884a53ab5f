namespace Brilalor.Enums
{
    /// <summary>
    ///     Параметры записи налогов
    /// </summary>
    public enum WriteDataOptions
    {
        /// <summary>
        ///     Записать установленную ставку налогов на сегодня
        /// </summary>
        WriteTaxRates = 0x01
    }
}

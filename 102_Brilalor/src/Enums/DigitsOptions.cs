namespace Brilalor.Enums
{
    /// <summary>
    ///     Показывать цифры после запятой
    /// </summary>
    public enum DigitsOptions
    {
        /// <summary>
        ///     3 цифры
        /// </summary>
        Digits3 = 0x51,
        /// <summary>
        ///     2 цифры
        /// </summary>
        Digits0 = 0x41
    }
}

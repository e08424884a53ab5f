namespace Brilalor.Enums
{
    /// <summary>
    ///     Управляющие последовательности
    /// </summary>
    public enum Control
    {
        /// <summary>
        ///     Начало команды
        /// </summary>
        StartCommand = 0x02,
        /// <summary>
        ///     Конец команды
        /// </summary>
        EndCommand = 0x03,
        /// <summary>
        ///     Разделитель
        /// </summary>
        FieldSeparator = 0x1C,
        /// <summary>
        ///     Подтверждение
        /// </summary>
        Ask = 0x06,
        /// <summary>
        ///     Отрицание
        /// </summary>
        Nak = 0x15,
        /// <summary>
        ///     Запрос
        /// </summary>
        Syn = 0x16
    }
}

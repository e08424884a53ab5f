namespace LorvoLix.BaseTypes
{
    /// <summary>
    /// Тип печатаемой строчки чека
    /// </summary>
    public enum ReportPrintType
    {
        /// <summary>
        /// Текст
        /// </summary>
        Text,
        /// <summary>
        /// Количество
        /// </summary>
        Quantity,
        /// <summary>
        /// Цена
        /// </summary>
        Price,
        /// <summary>
        /// Целое число
        /// </summary>
        Integer
    }
}

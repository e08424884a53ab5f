namespace LorvoLix.BaseTypes
{
    /// <summary>
    /// Выравнивание при печати
    /// </summary>
    public enum ReportPrintTextAlign
    {
        /// <summary>
        /// Слева
        /// </summary>
        Left,
        /// <summary>
        /// По центру
        /// </summary>
        Center,
        /// <summary>
        /// Справа
        /// </summary>
        Right,
    }
}

namespace LorvoLix.BaseTypes
{
    /// <summary>
    /// Интерфейс для печатаемых строчек чека
    /// </summary>
    public interface IPrintReport
    {
        /// <summary>
        /// Тип печати
        /// </summary>
        ReportPrintType PrintType { get; }
    }
}

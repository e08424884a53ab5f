namespace LorvoLix.BaseTypes
{
    /// <summary>
    /// Тип получаемого отчета о закрытии дня.
    /// </summary>
    public enum SessionReportTypeEnum
    {
        /// <summary>
        /// Сокращенный
        /// </summary>
        ShortReport,
        /// <summary>
        /// Полный
        /// </summary>
        FullReport,
        /// <summary>
        /// Загрузка журнала
        /// </summary>
        OperationRegister,
    }
}

namespace PrinterUserReports
{
    /// <summary>
    /// Тип пользовательского отчета
    /// </summary>
    public enum ExtReportType
    {
        /// <summary>
        /// Values are fixed explicitly; the report parameter form receives them through ReportType.
        /// </summary>
        ReportGoods = 0,
        ReportCashiers = 1,
        ReportDepartment = 2,
        ReportSale = ReportGoods,
    }
}

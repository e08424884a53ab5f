namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    public enum ArticleInputType
    {
        Article,
        Package,
        PackageFromExtSystem
    }

    /// <summary>
    /// None is the zero member, so default(CalcOperationType) means no operation.
    /// </summary>
    public enum CalcOperationType
    {
        None,
        Divide,
        Multiply,
        Substract,
        Sum
    }

    public enum DiscountInputType
    {
        Money,
        Percent,
        PriceLevel,
        AbsMoney,
        Price
    }

    public enum ReportType
    {
        ZReport,
        XReport,
        ZReportByDate,
        ZReportByNumber,
        XReportByArticle,
        SavedSales
    }
}

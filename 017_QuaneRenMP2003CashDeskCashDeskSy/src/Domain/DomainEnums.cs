namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    public enum ArticleInputType
    {
        Article,
        Package,
        PackageFromExtSystem,
        // A pack id typed or handed in by a host (104) is looked up as a package.
        Manual = Package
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
        Price,
        AbsolutSumma = AbsMoney
    }

    public enum ReportType
    {
        ZReport,
        XReport,
        ZReportByDate,
        ZReportByNumber,
        XReportByArticle,
        SavedSales,
        YReport,
        // names of the processing cash desk (091)
        X = XReport,
        ZByDate = ZReportByDate,
        ZByMrchNmb = ZReportByNumber,
        XByPlu = XReportByArticle,
        SavedSalesReport = SavedSales
    }
}

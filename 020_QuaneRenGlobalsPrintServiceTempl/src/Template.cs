/*
 * Shared enums for cheque templates, namely dynamic items, band kinds returned by BandType and
 * expression kinds, plus the interface through which printable items receive an
 * ExpressionDataSource.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    public enum DynamicItem
    {
        PageNumber
    }

    public enum ChequePart
    {
        PageHeader,
        ServiceHeader,
        BodyHeader,
        Body,
        BodyFooter,
        PageFooter,
        CommonPropertyBand,
        CompositeItemBand
    }

    public enum ExpressionType
    {
        Dynamic,
        Static
    }

    interface IChequePrintable
    {
        void SetExpressionDataSource(ExpressionDataSource ds);
    }
}

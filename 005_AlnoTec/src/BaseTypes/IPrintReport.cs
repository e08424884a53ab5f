/*
 * Exposes only which ReportPrintType a report item is printed as.
 */
namespace AlnoTec.BaseTypes
{
    public interface IPrintReport
    {
        ReportPrintType PrintType { get; }
    }
}

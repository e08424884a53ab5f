/*
 * Lists left, center and right alignment for report print text.
 */
namespace AlnoTec.BaseTypes
{
    public enum ReportPrintTextAlign
    {
        Left,
        Center,
        Right
    }
}

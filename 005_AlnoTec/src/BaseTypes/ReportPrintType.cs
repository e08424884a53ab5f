/*
 * Lists four report print kinds: text, quantity, price and integer.
 */
namespace AlnoTec.BaseTypes
{
    public enum ReportPrintType
    {
        Text,
        Quantity,
        Price,
        Integer,
    }
}

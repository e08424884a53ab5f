/*
 * Lists three kinds of bank operation: sale, reversal and return, numbered 0 to 2.
 */
namespace AlnoTec.BaseTypes
{
    public enum BankOperationTypeEnum
    {
        Sale,
        Reversal,
        Return,
    }
}

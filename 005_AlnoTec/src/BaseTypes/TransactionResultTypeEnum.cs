/*
 * Marks a transaction outcome as Success (0) or Error (1).
 */
namespace AlnoTec.BaseTypes
{
    public enum TransactionResultTypeEnum
    {
        Success,
        Error,
    }
}

/*
 * Shared bank-layer types: SettingsParameter numbers match the keys handled by the terminal's
 * Parameters setter, and OperationTypeEnum values are the numbers sent to the external program
 * after /o.
 */
namespace ValvoRio.BaseTypes
{
    enum SettingsParameter
    {
        ArcusPath = 1,
        BankName = 2,
        TimeOutTerminal = 3,
        Mfo = 4,
        TransactionMode = 5,
        DiscountBlock = 6
    }

    enum OperationTypeEnum
    {
        Payment = 1,
        CancelLast = 2,
        Refund = 3,
        Cancel = 4,
        Report = 6,
        CheckTotals = 7,
    }

    /// <summary>
    /// A struct, so every assignment copies it; ErrorInitial takes it by ref so that the Error it
    /// sets reaches the caller.
    /// </summary>
    struct TransactionResult
    {
        public Error Error;

        public string ReferenceNumber;

        public string AuthorizationCode;

        public string Pan;

        public string Check;

        public bool IsSuccessful;
    }

    internal interface IBank
    {
        TransactionResult Payment(int summ, string currency);

        TransactionResult Cancel();

        TransactionResult Refund(int summ, string currency);

        TransactionResult CancelLast();

        bool SessionClose(out string check);

        bool GetReport(out string check);
    }
}

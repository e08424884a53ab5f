/*
 * Declares the card-bank operations the terminal adapter calls: payment, cancellation, return,
 * rollback, session close, reports, connection test and balance query.
 */
namespace GarvaNix.BaseTypes
{
    public interface IBank
    {
        TransactionResult Payment(decimal summ, string currency);

        TransactionResult PaymentCancel(decimal summ, string acode, string currency);
        TransactionResult Return(decimal summ, string currency);

        TransactionResult RollbackTransaction(TransactionResult transactionResult);

        TransactionResult SessionClose();

        TransactionResult Report(ReportType reportType);

        bool TestConnection();
        TransactionResult GetSummAcount(string currency);
    }
}

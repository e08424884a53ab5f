/*
 * Defines the contract for a disposable bank terminal. Payments, cancellations by check number and
 * returns each produce a TransactionResult, and the commit and rollback methods take such a result
 * as input. Session close and reports produce a SessionResult.
 */
using System;

namespace AlnoTec.BaseTypes
{
    public interface IBank : IDisposable
    {
        TransactionResult Payment(int summ, string nationalCurrency);
        TransactionResult PaymentCancel(int summ, string checkNumber, string nationalCurrency);
        TransactionResult Return(int summ, string nationalCurrency);

        TransactionResult CommitTransaction(TransactionResult transactionResult);
        TransactionResult RollbackTransaction(TransactionResult transactionResult);

        SessionResult SessionClose();
        SessionResult SessionReport(SessionReportTypeEnum reportType);

        bool TestConnection();

        int EcrNumber { get; set; }
    }
}

using System;

namespace AlriLia.BaseTypes
{
    public enum ResultType
    {
        Success,
        Error
    }

    /// <summary>
    /// Values match the operation codes sent in the message body and the Type stored in the
    /// journal.
    /// </summary>
    public enum BankOperationTypeEnum : int
    {
        Sale = 0x00,
        Reversal = 0x04,
        Return = 0x01,
        /// <summary>
        /// Отмена, проведенная драйвером по операции журнала.
        /// </summary>
        Completion = 0x02,
        /// <summary>
        /// Незавершенная операция (по факту отмена).
        /// </summary>
        Incomplete = 0x03,
        /// <summary>
        /// Тип не известен (в журнал не пишется).
        /// </summary>
        Unknown = 0xFF,
    }

    public class TransactionResult
    {
        public BankOperationTypeEnum Type { get; set; }
        public ResultType Result { get; set; }
        public Error Error { get; set; }
        public int Summ { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Уникальный Номер Транзакции присваивается ЭТОЙ программой-банком
        /// </summary>
        public ulong Un { get; set; }
        /// <summary>
        /// ResponseCode is defined in ProcessingResponse.
        /// </summary>
        public ProcessingResponse.ResponseCode ResponseCode { get; set; }
        public String Check { get; set;}
    }



    /// <summary>
    /// Интерфейс для взаимодействия с банком/проводником
    /// </summary>
    public interface IBank : IDisposable
    {
        int EcrNumber { get; set; }

        TransactionResult Payment(int summ, string currency);
        /// <summary>
        /// Unlike Payment and Return, a cancellation also takes acode.
        /// </summary>
        TransactionResult PaymentCancel(int summ, string acode, string currency);
        TransactionResult Return(int summ, string currency);
        TransactionResult RollbackTransaction(TransactionResult transactionResult);        
        TransactionResult SessionClose(string bankName, int lineLength);
        TransactionResult SessionReport(ReportType reportType, string bankName, int lineLength);
        bool TestConnection();
    }

    public enum ReportType
    {
        ShortReport = 0x01,
        OperationRegister = 0x02,
        FullReport = 0x03,
    }
}

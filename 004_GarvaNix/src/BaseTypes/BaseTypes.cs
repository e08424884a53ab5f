using System;

namespace GarvaNix.BaseTypes
{
    public enum BankOperationTypeEnum
    {
        Sale,
        Reversal,
        Return,
    }

    public enum ResultType
    {
        Success,
        Error,
    }

    internal enum OperationType
    {
        Sale,
        Reversal,
        Return,
        Balance,
        CloseDay,
        DayReport,
        TestBank,
        ReverseLast,
    }

    internal enum ScenaryType
    {
        Simple,
        Step2,        
    }

    public enum DetailReportType
    {
        ChequeTotals,
        ChequeFull,
    }

    public enum ReportType
    {
        ShortReport,
        FullReport,
        OperationRegister,
    }

    /// <summary>
    /// Команды пользователя терминала (ExecuteUserCommand), с 1.
    /// </summary>
    public enum CustomCommands
    {
        ShortReform = 1,
        FullReform,
        TestBank,
        CloseDay,
        VizitNirdCopy,
        BalanceCommand,
    }

    /// <summary>
    /// IsConfiscationCard is carried along with the error. This driver never reads it.
    /// </summary>
    public class Error
    {
        public int ErrorCode { get; set; }

        public string ErrorDescription {get; set;}

        public bool IsConfiscationCard { get; set; }
    }

    internal class ResultOperation
    {   
        internal ResultType OperationResultType { get; set; }

        internal bool IsException { get; set; }

        internal Exception Exception { get; set; }

        internal int ResultCode { get; set; }

        internal string ResultText { get; set; }

        internal string ChequeText { get; set; }

        internal int ChequeCount { get; set; }

        internal Totals Total { get; set; }
        
        internal int OriginalCode { get; set; }

        internal string CardNumber { get; set; }

        internal string AuthCode { get; set; }
    }

    /// <summary>
    /// Counts are decimals like the amounts. The setters are internal, so only this assembly fills
    /// them in.
    /// </summary>
    public class Totals
    {
        public decimal SaleAmt { get; internal set; }

        public decimal SaleCount { get; internal set; }

        public decimal ReversalAmt { get; internal set; }

        public decimal ReversalCount { get; internal set; }

        public decimal ReturnAmt { get; internal set; }

        public decimal ReturnCount { get; internal set; }

        public decimal TotalAmt { get; internal set; }

        public decimal TotalCount { get; internal set; }
    }

    /// <summary>
    /// The driver prints Check for reports and day closes, and ResponseCode.Check for payments,
    /// cancels and returns.
    /// </summary>
    public class TransactionResult
    {
        public BankOperationTypeEnum Type { get; set; }
        
        public ResultType Result { get; set; }
        
        public Error Error { get; set; }
        
        public decimal Summ { get; set; }
        
        public string Currency { get; set; }
        
        public int OriginalCode { get; set; }

        public ResponseCode ResponseCode {get; set;}
        
        public Totals Totals {get; set;}

        /// <summary>
        /// This slip text goes to ParseCheck before printing. It is also the text saved as the
        /// report copy.
        /// </summary>
        public string Check { get; set; }

        /// <summary>
        /// This is the number of copies the desk prints. Zero or less means no print.
        /// </summary>
        public int CountCheckPrinted { get; set; }
    }
    
    public class ResponseCode
    {
        /// <summary>
        /// Авторизация прошла успешно
        /// </summary>
        internal bool Approved { get; set; }

        /// <summary>
        /// Признак необходимости провести оставшиеся операции из списка ожидающих.
        /// </summary>
        public bool ToNextOperation { get; set; }

        /// <summary>
        /// Признак необходимости провести операции ReverseLast (только для протокола NEW)
        /// </summary>
        internal bool ToAutoCancel { get; set; }

        /// <summary>
        ///Результат выполнения не определен - можно выполнить операцию реверс последней
        /// </summary>
        internal bool NotDefined { get; set; }

        /// <summary>
        /// Ответ с карточного процессинга
        /// <remarks> Передается чистый,без любых модификаций !!</remarks>
        /// </summary>
        internal string VisualHostResponse { get; set; }

        /// <summary>
        ///код авторизации сообщения с карточного процессинга
        /// </summary>
        public string ACode { get; set; }

        /// <summary>
        /// Ссылочный номер операции
        /// </summary>
        public string RCode { get; set; }

        /// <summary>
        /// маскированный PAN карты, с которой совершена операция
        /// </summary>
        public string Pan { get; set; }

        /// <summary>
        /// Чек
        /// </summary>
        public string Check { get; set; }

        /// <summary>
        /// Сопоставление полей REINP_R и SETLIM_R  с соответствующими полями Visa ET (выполнено или нет)
        /// </summary>
        internal bool MatchTags { get; set; }

        /// <summary>
        /// Код сопоставления тегов полей REINP_R и SETLIM.
        /// </summary>
        internal string B9Code { get; set; }

        /// <summary>
        /// После выполнения не нужно увеличивать трассерный номер на единицу (ресайкл)
        /// </summary>
        internal bool NotIncrement { get; set; }
    }
}

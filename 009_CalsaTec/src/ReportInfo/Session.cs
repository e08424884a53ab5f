namespace CalsaTec.ReportInfo
{
    /// <summary> класс отчета для сессии</summary>
    public class Session
    {
        /// <summary> номер сессии</summary>
        public int SessId { get; set; }

        /// <summary> идентификатор кассира</summary>
        public int CashierId { get; set; }

        /// <summary> Была ли закрыта сессия (существует ли Z в ZRep)</summary>
        public bool IsEnd { get; set; }

        /// <summary> Номер Z - отчета</summary>
        public string ZrepFiscNum { get; set; }

        /// <summary> Денежный фонд</summary>
        public decimal SessCashIn { get; set; }
    }
}

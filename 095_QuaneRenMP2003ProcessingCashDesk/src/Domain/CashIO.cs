using System;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain
{
    /// <summary>
    /// Внесение/выплаты
    /// </summary>
    public class CashIO
    {
        /// <summary>
        /// The Money fields and the nullable fields stay at their defaults until their setters are
        /// called. Only the four ids are required by the constructor.
        /// </summary>
        private QuaneRen.Globals.Units.Money cashIOFinal;
        /// <summary>
        /// True or false selects between deposit and withdrawal. The property summary gives no
        /// mapping between the two values and the two operations.
        /// </summary>
        private bool cashIOInp;
        /// <summary>
        /// Null means the time of the operation has not been set yet.
        /// </summary>
        private System.Nullable<System.DateTime> cashIOTime;

        /// <summary>
        /// конструктор
        /// <param name="cashIOID">номер внесения/выплаты</param>
        /// <param name="sessID">номер сессии</param>
        /// <param name="systemID">номер кассы</param>
        /// <param name="sareaID">номер торговой точки</param>
        /// </summary>
        public CashIO(int cashIOID, int sessID, int systemID, int sareaID) 
        {
            // The ids are fixed at construction, and their properties have no setters.
            this.cashIOID = cashIOID;
            this.sessID = sessID;
            this.systemID = systemID;
            this.sareaID = sareaID;
        }

        /// <summary>
        /// дата/время
        /// </summary>
        public System.Nullable<System.DateTime> CashIOTime
        {
            get {return this.cashIOTime;}
            set {this.cashIOTime = value;}
        }

        /// <summary>
        /// внесение/выплата
        /// </summary>
        public bool CashIOInp
        {
            get {return this.cashIOInp;}
            set { this.cashIOInp = value;}
        }

        /// <summary>
        /// конечная сумма
        /// </summary>
        public QuaneRen.Globals.Units.Money CashIOFinal
        {
            get {return this.cashIOFinal;}
            set {this.cashIOFinal = value;}
        }

        /// <summary>
        /// сумма
        /// </summary>
        public QuaneRen.Globals.Units.Money CashIOSum
        {
            get {return this.cashIOSum;}
            set {this.cashIOSum = value;}
        }

        /// <summary>
        /// кассир
        /// </summary>
        public System.Nullable<int> CashierID
        {
            get {return this.cashierID;}
            set {this.cashierID = value;}
        }

        /// <summary>
        /// источник финансирования
        /// </summary>  
        public int? TxtBinID
        {
            get {return this.txtBinID;}
            set {this.txtBinID = value;}
        }

        /// <summary>
        /// номер торговой точки
        /// </summary>
        public int SAreaID
        {
            get {return this.sareaID;}
        }

        /// <summary>
        /// номер кассы
        /// </summary>
        public int SystemID
        {
            get {return this.systemID;}
        }

        /// <summary>
        /// номер сессии	(определяется полным номером кассы: <SystemID>)
        /// </summary>
        public int SessID
        {
            get {return this.sessID;}
        }
        
        /// <summary>
        /// номер внесения/выплаты
        /// </summary>
        public int CashIOID
        {
            get {return this.cashIOID;}
        }

        private int cashIOID;
        private int sessID;
        private int systemID;
        private int sareaID;
        private int? txtBinID;
        private int? cashierID;
        private QuaneRen.Globals.Units.Money cashIOSum;
    }
}

using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals.DAOInterfaces;


namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain
{
	/// <summary>
	/// закрытие сессии
	/// </summary>
	public class SessEnd
	{
        /// <summary>
        /// The three ids are fixed at construction. Cashier, sums and end time come in through
        /// setters, which Sess.Close uses.
        /// </summary>
        private int sessID;
        private int systemID;
        private int sareaID;
        /// <summary>
        /// This stays DateTime.MinValue until it is set. Sess.Close sets it to local time.
        /// </summary>
        private System.DateTime sessEnd;
        private QuaneRen.Globals.Units.Money sessCashOut;
        /// <summary>
        /// Sess.Close fills this from the cash counted in the drawer. SessCashOut comes from the
        /// withdrawals.
        /// </summary>
        private QuaneRen.Globals.Units.Money sessCashFinal;
        private int cashierID;
        /// <summary>
        /// конструктор
        /// <param name="sessID">номер сессии</param>
        /// <param name="systemID">номер кассы</param>
        /// <param name="sareaID">номер торговой точки</param>
        /// </summary>
        public SessEnd(int sessID, int systemID, int sareaID)
        {
            this.sessID = sessID;
            this.systemID = systemID;
            this.sareaID = sareaID;
        }

        /// <summary>
        /// кассир
        /// </summary>
        public int CashierID
        {
            get {return this.cashierID;}
            set {this.cashierID = value;}
        }

        /// <summary>
        /// конечная сумма
        /// </summary>
        public QuaneRen.Globals.Units.Money SessCashFinal
        {
            get {return this.sessCashFinal;}
            set {this.sessCashFinal = value;}
        }

        /// <summary>
        /// сумма выплат
        /// </summary>
        public QuaneRen.Globals.Units.Money SessCashOut
        {
            get {return this.sessCashOut;}
            set {this.sessCashOut = value;}
        }

        /// <summary>
        /// дата/время
        /// </summary>
        public System.DateTime SessionEnd
        {
            get {return this.sessEnd;}
            set {this.sessEnd = value;}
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
        
	}
}

using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.DAOInterfaces;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain
{
	/// <summary>
	/// сессия
	/// </summary>
	public class Sess
	{
        /// <summary>
        /// sessID, systemID and sareaID are fixed at construction. The other fields start at their
        /// defaults, and cashierID starts at 0.
        /// </summary>
        private int sessID;
        private int systemID;
        private int sareaID;
        /// <summary>
        /// This stays null when the three-id constructor is used. Only the WorkDay constructor
        /// fills it.
        /// </summary>
        private int? workDayID;
        private System.DateTime sessStart;
        private QuaneRen.Globals.Units.Money sessCashIn;
        private QuaneRen.Globals.Units.Money sessCashInit;
        private int cashierID;
        /// <summary>
        /// Null means the session is open. The Close method or the setter assigns a value.
        /// </summary>
        private SessEnd sessEnd;

        /// <summary>
        /// конструктор
        /// <param name="sessID">номер сессии</param>
        /// <param name="systemID">номер кассы</param>
        /// <param name="sareaID">номер торговой точки</param>
        /// </summary>
        public Sess(int sessID, int systemID, int sareaID)
        {
            this.sessID = sessID;
            this.systemID = systemID;
            this.sareaID = sareaID;
        }

        /// <summary>
        /// конструктор
        /// <param name="sessID">номер сессии</param>
        /// <param name="workDay">рабочий день</param>
        /// </summary>
        public Sess(int sessID, WorkDay workDay)
        {
            this.sessID = sessID;
            this.systemID = workDay.SystemID;
            this.sareaID = workDay.SAreaID;
            this.workDayID = workDay.WorkDayID;
        }

        /// <summary>
        /// кассир
        /// </summary>
        public int CashierID
        {
            get {return this.cashierID;}
            set { this.cashierID = value; }
        }

        /// <summary>
        /// начальная сумма
        /// </summary>
        public QuaneRen.Globals.Units.Money SessCashInit
        {
            get {return this.sessCashInit;}
            set {this.sessCashInit = value;}
        }

        /// <summary>
        /// сумма
        /// </summary>
        public QuaneRen.Globals.Units.Money SessCashIn
        {
            get {return this.sessCashIn;}
            set {this.sessCashIn = value;}
        }

        /// <summary>
        /// дата/время
        /// </summary>
        public System.DateTime SessionStart
        {
            get {return this.sessStart;}
            set {this.sessStart = value;}
        }

        /// <summary>
        /// рабочий день
        /// </summary>
        public int? WorkDayID
        {
            get {return this.workDayID;}
            set {this.workDayID = value;}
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

        public SessEnd SessEnd
        {
            get { return sessEnd; }
            set { sessEnd = value; }
        }

        /// <summary>
        /// Возвращает true, если сессия закрыта, иначе false.
        /// </summary>
        public bool IsClosed
        {
            // This depends only on sessEnd, so setting SessEnd to null reopens the session.
            get { return sessEnd != null; }
        }

        /// <summary>
        /// Закрывает сессию и возвращает информацию о закрытии.
        /// </summary>
        /// <param name="cashier">Кассир.</param>
        /// <param name="cashFinal">Налично в кассе</param>
        /// <param name="cashOut">Выплаты</param>
        /// <returns>Информация о закрытии сессии.</returns>
        public SessEnd Close(Cashier cashier, Money cashFinal, Money cashOut)
        {
            // The closing record gets the same session, cash desk and trading point ids, so both
            // records refer to one session.
            sessEnd = new SessEnd(sessID, systemID, sareaID);
            sessEnd.CashierID = cashier.Id;
            sessEnd.SessCashFinal = cashFinal;
            sessEnd.SessCashOut = cashOut;
            sessEnd.SessionEnd = DateTime.Now;
            return sessEnd;
        }
    }
}

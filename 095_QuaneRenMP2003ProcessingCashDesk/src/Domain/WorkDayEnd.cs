using System;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain
{
	/// <summary>
	/// Закрытие рабочего дня
	/// </summary>
	public class WorkDayEnd
	{
        /// <summary>
        /// The ids match the WorkDay being closed. Cashier and end time are set afterwards, as
        /// WorkDay.Close does.
        /// </summary>
        private int workDayID;
        private int systemID;
        private int sareaID;
        /// <summary>
        /// This stays DateTime.MinValue until WorkDayEndTime is set.
        /// </summary>
        private System.DateTime workDayEnd;
        private int cashierID;
        /// <summary>
        /// конструктор
        /// <param name="workDayID">номер рабочего дня</param>
        /// <param name="systemID">номер кассы</param>
        /// <param name="sareaID">номер торговой точки</param>
        /// </summary>
        public WorkDayEnd(int workDayID, int systemID, int sareaID)
        {
            this.workDayID = workDayID;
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
        /// дата/время
        /// </summary>
        public System.DateTime WorkDayEndTime
        {
            get {return this.workDayEnd;}
            set {this.workDayEnd = value;}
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
        /// номер рабочего дня	(уникальный в пределах кассы)
        /// </summary>
        public int WorkDayID
        {
            get {return this.workDayID;}
        }

        
	}
}

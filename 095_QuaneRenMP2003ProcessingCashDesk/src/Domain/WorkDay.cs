using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.DAOInterfaces;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain
{
	/// <summary>
	/// рабочий день
	/// </summary>
	public class WorkDay
	{
        /// <summary>
        /// The three ids are fixed at construction. Start time and cashier are set afterwards.
        /// </summary>
        private int workDayID;
        private int systemID;
        private int sareaID;
        private System.DateTime workDayStart;
        private int cashierID;
        /// <summary>
        /// Null means the work day is still open, so IsClosed depends on this field alone.
        /// </summary>
        private WorkDayEnd workDayEnd;

        /// <summary>
        /// конструктор
        /// <param name="workDayID">номер рабочего дня</param>
        /// <param name="systemID">номер кассы</param>
        /// <param name="sareaID">номер торговой точки</param>
        /// </summary>
        public WorkDay(int workDayID, int systemID, int sareaID)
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
        public System.DateTime WorkDayStart
        {
            get {return this.workDayStart;}
            set {this.workDayStart = value;}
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

        public WorkDayEnd WorkDayEnd
        {
            get { return workDayEnd; }
            set { workDayEnd = value; }
        }

        /// <summary>
        /// Возвращает true, если рабочий день закрыт, иначе false.
        /// </summary>
        public bool IsClosed
        {
            // Assigning null through WorkDayEnd makes this false again.
            get { return workDayEnd != null; }
        }

        /// <summary>
        /// Закрывает рабочий день и возвращает информацию о закрытии.
        /// </summary>
        /// <param name="cashier">Кассир.</param>
        /// <returns>Информация о закрытии рабочего дня.</returns>
        public WorkDayEnd Close(Cashier cashier)
        {
            workDayEnd = new WorkDayEnd(workDayID, systemID, sareaID);
            workDayEnd.CashierID = cashier.Id;
            workDayEnd.WorkDayEndTime = DateTime.Now;
            return workDayEnd;
        }
    }
}

using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain
{
	/// <summary>
	/// z-отчет
	/// </summary>
	public class ZRep
	{
        /// <summary>
        /// The ids are fixed at construction. The string fields start empty rather than null, so
        /// they can be read before they are set.
        /// </summary>
        private int zRepID;
        private int workDayID;
        private int systemID;
        private int sareaID;
        private int cashierID;
        /// <summary>
        /// This stays DateTime.MinValue until ZRepTime is set.
        /// </summary>
        private System.DateTime zRepTime;
        private string zRepFPSN = string.Empty;
        private string zRepFiscNum = string.Empty;
        /// <summary>
        /// Sales and refunds are kept as strings. Nothing here defines their format.
        /// </summary>
        private string zRepSales = string.Empty;
        private string zRepRefs = string.Empty;
        /// <summary>
        /// конструктор
        /// <param name="zRepID">номер z-отчета</param>
        /// <param name="workDayID">номер рабочего дня</param>
        /// <param name="systemID">номер кассы</param>
        /// <param name="sareaID">номер торговой точки</param>
        /// </summary>
        public ZRep(int zRepID, int workDayID, int systemID, int sareaID)
        {
            this.zRepID = zRepID;
            this.workDayID = workDayID;
            this.systemID = systemID;
            this.sareaID = sareaID;
        }

        /// <summary>
        /// The work day, cash desk and trading point ids are copied from workDay. A null workDay
        /// throws.
        /// </summary>
        public ZRep(int zRepID, WorkDay workDay)
        {
            this.zRepID = zRepID;
            this.workDayID = workDay.WorkDayID;
            this.systemID = workDay.SystemID;
            this.sareaID = workDay.SAreaID;
        }

        /// <summary>
        /// дата/время формирования z-отчета
        /// </summary>
        public System.DateTime ZRepTime
        {
            get {return this.zRepTime;}
            set {this.zRepTime = value;}
        }

        /// <summary>
        /// возвраты
        /// </summary>
        public string ZRepRefs
        {
            get {return this.zRepRefs;}
            set {this.zRepRefs = value;}
        }

        /// <summary>
        /// продажи
        /// </summary>
        public string ZRepSales
        {
            get {return this.zRepSales;}
            set {this.zRepSales = value;}
        }

        /// <summary>
        /// номер z-отчета (либо на кассовой ленте, либо в накопителе)
        /// </summary>
        public string ZRepFiscNum
        {
            get {return this.zRepFiscNum;}
            set {this.zRepFiscNum = value;}
        }

        /// <summary>
        /// заводской номер фискального модуля
        /// </summary>
        public string ZRepFPSN
        {
            get {return this.zRepFPSN;}
            set {this.zRepFPSN = value;}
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

        /// <summary>
        /// номер z-отчета (уникальный в пределах рабочего дня)
        /// </summary>
        public int ZRepID
        {
            get {return this.zRepID;}
        }
	}
}

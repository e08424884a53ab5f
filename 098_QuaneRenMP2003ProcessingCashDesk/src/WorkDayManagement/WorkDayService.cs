using System;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement
{
	/// <summary>
	/// Открытие рабочего дня кассы в локальной базе.
	/// </summary>
	public static class WorkDayService
	{
		/// <summary>
		/// Новый рабочий день (ключ из PKHOLDER) открывается кассиром сейчас и сохраняется; справочник
		/// товаров отчёта по товарам (RPARTDIR) начинается заново.
		/// </summary>
		public static WorkDay OpenWorkDay(int cashDeskId, int sareaId, int cashierId,
			IWorkDayGateway workDayGateway, ICashReqGateway cashReqGateway, IRPArtDirGateway rpArtDirGateway)
		{
			WorkDay workDay = workDayGateway.CreateNew(cashDeskId, sareaId);
			workDay.CashierID = cashierId;
			workDay.WorkDayStart = DateTime.Now;
			workDayGateway.Save(workDay);
			rpArtDirGateway.DeleteAll();
			return workDay;
		}
	}
}

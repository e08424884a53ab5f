/*
 * Prints an X report when the view is shown: it sends a start event, checks the cashier's X-report
 * permission, runs the printer call behind a wait display, and reports finish or error using the
 * same event table.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports {

	/// <summary>
	/// Контроллер печати X-отчета
	/// </summary>
	public class ReportPrintXController : GuiController<IReportPrintXPresenter> {
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="session">Сессия</param>
		public ReportPrintXController(ISession session)
			: base(session) {
		}

		/// <summary>
		/// Отображение представления
		/// </summary>		
		public override void Show() {
			PrintXReport();
		}

		#region PrintXReport
		/// <summary>
		/// Печать Х-отчета
		/// </summary>
		private void PrintXReport() {
			Hashtable ht = new Hashtable();
			ht.Add(CashDeskEventInfo.ReportType, ReportType.X);
			EventCenter.SendEvent(CashDeskEvents.ReportPrintStart, ht);
			// The permission check comes after the start event, so a refused attempt still logs a
			// start event followed by an error event.
			if(!Session.PermissionChecker.Check(
				CashDeskPermissions.GetPermission(CashierPermissions.XReport))) {
				ht.Add(CashDeskEventInfo.ErrorInfo, CultureStrings.LogPermissionsDenied);
				EventCenter.SendEvent(CashDeskEvents.ReportPrintError, ht);
				return;
			}
			try {
				Presenter.ShowWait(CultureStrings.XReportPrinting,
					delegate {
						DeviceManager.PrintManager.PrintXReport();
					});


				EventCenter.SendEvent(CashDeskEvents.ReportPrintFinish, ht);
			} catch(Exception ex) {
				MessageService.ShowAndLogException(ex);

				ht.Add(CashDeskEventInfo.ErrorInfo, ex.Message);
				EventCenter.SendEvent(CashDeskEvents.ReportPrintError, ht);
			}
		}
		#endregion
	}
}

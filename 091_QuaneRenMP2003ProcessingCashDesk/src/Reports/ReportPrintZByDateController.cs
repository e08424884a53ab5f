/*
 * Controller for printing a Z report over a date range. Show opens the view, and Print does the
 * work for the given dates. Print sends a "before" event and checks the Z report by date
 * permission. It then prints through the print manager inside a wait display and ends with an "on
 * show" or exception event. All events carry report type ZByDate in one shared info table.
 */
using System;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.Devices;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.Globals.CashDesk;
using System.Collections;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports
{
    /// <summary>
    /// Контроллер печати Z отчета по диапазону дат
    /// </summary>
    public class ReportPrintZByDateController : GuiController<IReportPrintZByDatePresenter>
    {
        /// <summary>
        /// Печать Z отчета по диапазону дат
        /// </summary>
        /// <param name="session">Сессия</param>
        public ReportPrintZByDateController(ISession session)
            : base(session)
        {
        }

        public override void Show()
        {
            // Only opens the view; printing happens when Print is called.
            base.Show();
        }

        /// <summary>
        /// Печатает отчет
        /// </summary>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        public void Print(DateTime dateFrom, DateTime dateTo)
        {
            Hashtable info = new Hashtable();
            // The report type goes into the table first, so every event of this call carries it.
            info.Add(CashDeskEventInfo.ReportType, ReportType.ZByDate);
            EventCenter.SendEvent(CashDeskEvents.BeforeShowReportView, info);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.PrintZReportByDate)))
            {
                // Without permission nothing is printed, and only the exception event is sent with
                // the denial text.
                info.Add(CashDeskEventInfo.Exception, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ReportViewException, info);
                return;
            }

            try
            {
                Presenter.ShowWait(CultureStrings.ZReportPrinting, delegate()
                {
                    // Both dates are passed unchanged to the print manager; this code does not
                    // check that dateFrom is not after dateTo.
                    DeviceManager.PrintManager.PrintZReport(dateFrom, dateTo);
                });
                // Sent only when printing returns without an exception.
                EventCenter.SendEvent(CashDeskEvents.OnShowReportView, info);
            }
            catch (Exception exp)
            {
                // Any exception is shown and logged; its message goes into the same table for the
                // exception event, and the method returns.
                MessageService.ShowAndLogException(exp);
                info.Add(CashDeskEventInfo.Exception, exp.Message);
                EventCenter.SendEvent(CashDeskEvents.ReportViewException, info);
                return;
            }
        }
    }
}

/*
 * Controller for printing a Z report over a range of session numbers. Show opens the view, and
 * Print does the work for the given numbers. Print sends a "before" event and checks the Z report
 * by number permission. It then prints through the print manager inside a wait display and ends
 * with an "on show" or exception event. All events carry report type ZByMrchNmb in one shared info
 * table.
 */
using System;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.Devices;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using System.Collections;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports
{
    /// <summary>
    /// Контроллер печати Z отчета по диапазону номеров сессий
    /// </summary>
    public class ReportPrintZByNumberController : GuiController<IReportPrintZByNumberPresenter>
    {
        /// <summary>
        /// Печать Z отчета по диапазону номеров сессий
        /// </summary>
        /// <param name="session">Сессия</param>
        public ReportPrintZByNumberController(ISession session)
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
        /// <param name="numberFrom"></param>
        /// <param name="numberTo"></param>
        public void Print(int numberFrom, int numberTo)
        {
            Hashtable info = new Hashtable();
            // The report type goes into the table first, so every event of this call carries it.
            info.Add(CashDeskEventInfo.ReportType, ReportType.ZByMrchNmb);
            EventCenter.SendEvent(CashDeskEvents.BeforeShowReportView, info);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.PrintZReportByMrchNmb)))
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
                    // Both numbers are passed unchanged to the int overload of PrintZReport; this
                    // code does not check that numberFrom is not above numberTo.
                    DeviceManager.PrintManager.PrintZReport(numberFrom, numberTo);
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

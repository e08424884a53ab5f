/*
 * Prints an X report by articles straight away when the controller is shown, without opening a
 * view. It sends a "before" event, checks the article report permission, then prints through the
 * device manager's print manager inside a wait display. It ends with either an "on show" event or
 * an exception event. All events carry the report type XByPlu in one shared info table.
 */
using System;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.Devices;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using System.Collections;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports
{
    /// <summary>
    /// Контроллер печати X отчета по артикулам
    /// </summary>
    public class ReportPrintXByArticleController : GuiController<IReportPrintXByArticlePresenter>
    {
        /// <summary>
        /// Печать X отчета по артикулам 
        /// </summary>
        /// <param name="session">Сессия</param>
        public ReportPrintXByArticleController(ISession session)
            : base(session)
        {
        }

        public override void Show()
        {
            // Show never calls base.Show(); it only prints.
            PrintReport();
        }

        /// <summary>
        /// Печатает отчет
        /// </summary>
        private void PrintReport()
        {
            Hashtable info = new Hashtable();
            // The same table, with its report type, is passed to every event in this call.
            info.Add(CashDeskEventInfo.ReportType, ReportType.XByPlu);
            EventCenter.SendEvent(CashDeskEvents.BeforeShowReportView, info);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.PrintArtReport)))
            {
                // Without permission nothing is printed and only the exception event is sent.
                info.Add(CashDeskEventInfo.Exception, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ReportViewException, info);
                return;
            }

            try
            {
                // Printing runs inside the presenter's wait display with the article report
                // message.
                Presenter.ShowWait(CultureStrings.ArtReportPrinting, delegate()
                {
                    DeviceManager.PrintManager.PrintArtReport();
                });
                // Sent only if ShowWait returns without throwing.
                EventCenter.SendEvent(CashDeskEvents.OnShowReportView, info);
            }
            catch (Exception exp)
            {
                // On failure the error is shown and logged, and its message is added to the same
                // table for the exception event.
                MessageService.ShowAndLogException(exp);
                info.Add(CashDeskEventInfo.Exception, exp.Message);
                EventCenter.SendEvent(CashDeskEvents.ReportViewException, info);
                return;
            }
        }
    }
}

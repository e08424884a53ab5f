/*
 * Prints the saved sales report for a date range. It tags the event payload with the report type,
 * announces the dialog, checks the print permission, and prints behind a wait indicator. Success
 * or failure is reported through CashDeskEvents, and the same Hashtable is passed to every event
 * of a call.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports
{
    public class ReportPrintSavedSalesController : GuiController<IReportPrintSavedSalesPresenter>
    {
        public ReportPrintSavedSalesController(ISession session) : base(session)
        {
        }

        public override void Show()
        {
            base.Show();
        }

        public void Print(DateTime dateFrom,DateTime dateTo)
        {
            var data = new Hashtable();
            // Added before the first event, so every event of this call, including errors, carries
            // the report type.
            data.Add(CashDeskEventInfo.EventReportType, ReportType.SavedSalesReport);
            EventCenter.SendEvent(CashDeskEvents.SavedSalesReportDialogOpening, data);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.PermissionPrintSavedSales)))
            {
                data.Add(CashDeskEventInfo.EventMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.SavedSalesReportPrintingError, data);
                return;
            }
            
            try
            {
                // The dates reach the print manager as given; this method does not check their
                // order.
                Presenter.ShowWait(CultureStrings.SavedSalesReportPrinting, () => DeviceManager.PrintManager
                    .PrintSavedSalesReport(dateFrom, dateTo));
                EventCenter.SendEvent(CashDeskEvents.SavedSalesReportPrinting, data);
            }
            catch (Exception ex)
            {
                // The exception is shown and logged, and its message goes into the payload of the
                // error event.
                MessageService.ShowAndLogException(ex);
                data.Add(CashDeskEventInfo.EventMessage, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.SavedSalesReportPrintingError, data);
            }
        }
    }
}

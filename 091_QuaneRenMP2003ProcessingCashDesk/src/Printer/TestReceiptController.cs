/*
 * Prints a test receipt when shown. It announces the dialog, checks the print permission, runs the
 * print behind a wait indicator, and reports success or failure through CashDeskEvents. One
 * Hashtable is passed to every event of a call, so listeners see the same payload, with
 * EventMessage added only on a failure.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Printer
{
    public class TestReceiptController : GuiController<ITestReceiptPresenter>
    {
        public TestReceiptController(ISession session)
            : base(session)
        {
        }
        public override void Show()
        {
            // Showing the controller starts the print directly.
            PrintTestReceipt();
        }

        private void PrintTestReceipt()
        {
            Hashtable data = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.TestReceiptDialogOpening, data);
            // If the permission is missing, the permission-denied message is added and only the
            // error event follows; the printer is not touched.
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.PermissionPrintTestReceipt)))
            {
                data.Add(CashDeskEventInfo.EventMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.TestReceiptPrintingError, data);
                return;
            }
            try
            {
                Presenter.ShowWait(CultureStrings.TestReceiptPrinting,
                                   () => DeviceManager.PrintManager.PrintTestReceipt());
                // Sent only if ShowWait returns without throwing.
                EventCenter.SendEvent(CashDeskEvents.TestReceiptPrinting, data);
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
                // The exception text goes into the shared payload so that the error event carries
                // it.
                data.Add(CashDeskEventInfo.EventMessage, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.TestReceiptPrintingError, data);
            }
        }
    }
}

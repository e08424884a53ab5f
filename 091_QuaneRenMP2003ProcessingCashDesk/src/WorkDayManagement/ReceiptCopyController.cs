/*
 * Prints a copy of a receipt when shown. It announces the dialog, checks the receipt copy
 * permission, and prints behind a wait indicator. Success or failure is reported through
 * CashDeskEvents, with one Hashtable passed to every event of a call.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement
{
    public class ReceiptCopyController : GuiController<IReceiptCopyPresenter>
    {
        public ReceiptCopyController(ISession session) : base(session)
        {
        }

        public override void Show()
        {
            PrintRecCopy();
        }

        private void PrintRecCopy()
        {
            Hashtable data=new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.ReceiptCopyDialogOpening, data);
            // On denial, the event sent is ReceiptCopyPrintFininshedCanceled, carrying the denied
            // message; the printer is not called.
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.PermissionReceiptCopyPrint)))
            {
                data.Add(CashDeskEventInfo.EventMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ReceiptCopyPrintFininshedCanceled, data);
                return;
            }
            try
            {
                Presenter.ShowWait(CultureStrings.ReceiptCopyPrinting, () =>DeviceManager.PrintManager.PrintRecCopy());
                // Sent only if ShowWait returns without an exception.
                EventCenter.SendEvent(CashDeskEvents.ReceiptCopyPrinting, data);
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
                // The exception message is added to the same payload before the error event.
                data.Add(CashDeskEventInfo.EventMessage, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.ReceiptCopyPrintError, data);
            }
        }

    }
}

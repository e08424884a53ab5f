/*
 * Opens the cash drawer when shown. It announces the action, checks the open-drawer permission,
 * and opens the drawer through the print manager without a wait indicator. The result is reported
 * through CashDeskEvents, with one Hashtable passed to every event of the call.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement
{
    public class OpenCashBoxController : GuiController<IOpenCashBoxPresenter>
    {
        public OpenCashBoxController(ISession session) : base(session)
        {
        }

        public override void Show()
        {
            OpenDrawer();
        }

        public void OpenDrawer()
        {
            var data = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.OpenDrawerOpening, data);
            // Without the permission, the canceled event is sent with the denied message, not the
            // error event.
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.PermissionOpenDrawer)))
            {
                data.Add(CashDeskEventInfo.EventMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.OpenDrawerCanceled, data);
                return;
            }
            try
            {
                DeviceManager.PrintManager.OpenDrawer();
                // Sent only after OpenDrawer returns without throwing.
                EventCenter.SendEvent(CashDeskEvents.OpenDrawerOpened, data);
            }
            catch (Exception ex)
            {
                // Any failure is shown and logged, and its message is added to the payload of the
                // error event.
                MessageService.ShowAndLogException(ex);
                data.Add(CashDeskEventInfo.EventMessage, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.OpenDrawerError, data);
            }
        }
    }
}

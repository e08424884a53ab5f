/*
 * Opens the printer menu if the PrinterMenuOpen permission is granted, and lists its single
 * sub-entry. Events are raised before the check and after it, on one shared Hashtable. A denial
 * adds a reason to that table, raises the failed event and returns without showing the menu.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu
{
    using System.Collections.Generic;
    using QuaneRen.MP2003.CommonUnits.Permissions;
    using QuaneRen.MP2003.Globals.CashDesk;
    using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Printer;
    using QuaneRen.MP2003.CommonUnits.SessionManagement;
    using QuaneRen.MP2003.CashDesk.CashDeskSys;
    using System.Collections;

    public class PrinterMenuController : MenuController<IPrinterMenuPresenter>
    {
        // Methods
        public PrinterMenuController(ISession session) : base(session)
        {
        }

        public override void Show()
        {
            Hashtable ht = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.BeforePrinterMenuController, ht);

            // On denial, base.Show is never reached, so no sub-menu appears and the normal
            // after-event is not raised.
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.PrinterMenuOpen)))
            {
                ht.Add(CashDeskEventInfo.ReasonDisabled, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.AfterPrinterMenuControllerFailed, ht);
                return;
            }

            base.Show();
            EventCenter.SendEvent(CashDeskEvents.AfterPrinterMenuController, ht);
        }

        // Properties
        public override IGuiController[] MenuControllers
        {
            get
            {
                // The only entry is a test-receipt controller, created anew with this session on
                // every read.
                return new List<IGuiController>(new IGuiController[] { new TestReceiptController(base.Session) }).ToArray();
            }
        }
    }
}

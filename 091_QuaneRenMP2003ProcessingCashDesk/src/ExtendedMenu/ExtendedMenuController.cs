/*
 * Opens the top-level extended menu after a permission check and supplies its four sub-menus. Show
 * raises a before-event, then checks MenuAdminOpen. If that check fails, it adds a denial reason,
 * raises a failed event and returns without showing anything. Otherwise the base MenuController
 * shows the menu and an after-event follows.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu
{
    using System.Collections.Generic;
    using System.Linq;
    using QuaneRen.MP2003.CommonUnits.Permissions;
    using QuaneRen.MP2003.Globals.CashDesk;
    using QuaneRen.MP2003.CommonUnits.SessionManagement;
    using QuaneRen.MP2003.CashDesk.CashDeskSys;
    using System.Collections;

    public class ExtendedMenuController : MenuController<IExtendedMenuPresenter>
    {
        // Methods
        public ExtendedMenuController(ISession session) : base(session)
        {
        }

        public override void Show()
        {
            // The same Hashtable goes to every event raised here, so the failed event receives the
            // reason entry added after the before-event.
            Hashtable ht = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.BeforeExtendedMenuController, ht);
            
            if (!base.Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.MenuAdminOpen)))
            {
                ht.Add(CashDeskEventInfo.ReasonDisabled, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.AfterExtendedMenuControllerFailed, ht);
                return;
            }

            base.Show();
            EventCenter.SendEvent(CashDeskEvents.AfterExtendedMenuController, ht);
        }

        // Properties
        public override IGuiController[] MenuControllers
        {
            get
            {
                // Each read builds new cashier, printer, report and administration controllers on
                // the current session, in that order. The List only wraps and copies the array.
                return new List<IGuiController>(new IGuiController[] { new CashierMenuController(base.Session), new PrinterMenuController(base.Session), new ReportMenuController(base.Session), new AdministrationMenuController(base.Session) }).ToArray();
            }
        }
    }
}

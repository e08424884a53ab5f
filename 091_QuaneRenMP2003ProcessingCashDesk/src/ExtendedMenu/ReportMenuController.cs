/*
 * Opens the report menu if the ReportMenuOpen permission is granted, and lists six report
 * controllers. Show sends a before-event, checks the permission and, on denial, adds a reason and
 * sends the failed event before returning. Only on success does the base MenuController show the
 * menu, followed by the after-event.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu
{
    using System.Collections.Generic;
    using QuaneRen.MP2003.Globals.CashDesk;
    using QuaneRen.MP2003.CommonUnits.Permissions;
    using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
    using QuaneRen.MP2003.CommonUnits.SessionManagement;
    using QuaneRen.MP2003.CashDesk.CashDeskSys;
    using System.Collections;

    public class ReportMenuController : MenuController<IReportMenuPresenter>
    {
        // Methods
        public ReportMenuController(ISession session) : base(session)
        {
        }

        public override void Show()
        {
            Hashtable ht = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.BeforeReportMenuController, ht);

            // When the check fails, the method returns before base.Show, so no report controllers
            // are shown.
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ReportMenuOpen)))
            {
                ht.Add(CashDeskEventInfo.ReasonDisabled, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.AfterReportMenuControllerFailed, ht);
                return;
            }

            base.Show();
            EventCenter.SendEvent(CashDeskEvents.AfterReportMenuController, ht);
        }

        // Properties
        public override IGuiController[] MenuControllers
        {
            get
            {
                // Every read creates six fresh controllers on the current session, in this order:
                // X report, Z by date, Z by number, X by article, saved sales, and the fast-report
                // chooser.
                return new List<IGuiController>(new IGuiController[] { new ReportPrintXController(base.Session), new ReportPrintZByDateController(base.Session), new ReportPrintZByNumberController(base.Session), new ReportPrintXByArticleController(base.Session), new ReportPrintSavedSalesController(base.Session), new ChooseFastReportController(base.Session) }).ToArray();
            }
        }
    }
}

/*
 * Handles the choices of an exit form: end the work day, end the session, block, exit or restart.
 * Every action except a denied Exit hides the form first. End-day and end-session then ask a
 * yes/no question and call the WorkDayController only when it is confirmed. Block, exit and
 * restart go straight to ApplicationConroller.
 */
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.CommonUnits.SessionManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm
{
    public class ExitFormController : GuiController<IExitFormPresenter>
    {
        private WorkDayController workDayController;

        public ExitFormController(ISession session)
            : base(session)
        {
            // One WorkDayController per form, built on the same session, serves both end-day and
            // end-session.
            workDayController = new WorkDayController(session);
        }

        public void EndWorkDay()
        {
            this.Hide();
            // If the answer is no, the form stays hidden and nothing is closed.
            if (MessageService.ShowQuestion(CultureStrings.CloseWorkDay))
            {
                workDayController.EndWorkDay();
            }
        }

        public void Block()
        {
            this.Hide();
            ApplicationConroller.Block();
        }

        public void Exit()
        {
            // Without the CloseApplication permission, Exit returns silently, the form stays shown
            // and no message appears.
            if (!base.Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.CloseApplication)))
                return;

            this.Hide(); 
            // The permission check covers only Exit. Restart and Block run without any check.
            ApplicationConroller.Exit(true);
        }

        public void Restart()
        {
            this.Hide(); 
            ApplicationConroller.Restart(true);
        }

        public void EndSession()
        {
            this.Hide();
            if (MessageService.ShowQuestion(CultureStrings.CloseCashierSmena))
            {
                workDayController.EndSession();
            }
        }
    }
}

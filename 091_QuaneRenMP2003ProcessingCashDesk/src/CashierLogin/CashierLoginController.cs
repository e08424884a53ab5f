/*
 * Logs a cashier in at the cash desk from a typed login and opens a new cashier session with that
 * cashier's permissions. The configured system-admin login gets a fixed administrator identity and
 * permission set. Any other login is loaded through the cashier gateway and rejected if the
 * cashier or its group is disabled, or if it lacks the current sales area. If a work-day session
 * is open for a different cashier, the login must also hold OpenAllSessions. All rejections throw
 * MPControllerException before the existing session is closed, so a failed login leaves it open;
 * on success the old session is replaced and the view is hidden.
 */
#region

using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.MP2003.Gateways;
using CashierPermissions = QuaneRen.MP2003.Globals.CashDesk.CashierPermissions;

#endregion

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.CashierLogin
{
    public class CashierLoginController : GuiController<ICashierLoginPresenter>
    {
        public CashierLoginController(ISession session)
            : base(session)
        {
        }

        public void Authorization(string login, Device device)
        {
            // A null or empty login returns silently, without an exception, and the view stays
            // shown.
            if (string.IsNullOrEmpty(login))
            {
                return;
            }

            Dictionary<CashierPermissions, bool> permissions;
            Cashier cashier;

            // The system-admin login skips the gateway lookup and all of the disabled and
            // sales-area checks.
            if (login == Profile.Parameters[CashSPvg.SysAdmin])
            {
                permissions = AdministratorPermissions();

                // The administrator gets Id 0, so the open-session check below compares 0 with the
                // work-day session's cashier id.
                cashier = new Cashier(0, CultureStrings.Administrator, false, false, string.Empty, 0);
            }
            else
            {
                cashier = Session.GetGateway<ICashierGateway>().Load(login);
                if (cashier.Disabled)
                {
                    throw new MPControllerException(CultureStrings.CashierDisabled);
                }

                if (cashier.CashierGroup.Disabled)
                {
                    throw new MPControllerException(CultureStrings.CashierGroupDisabled);
                }

                // The sales-area restriction applies only when SareaControl is set; the profile's
                // SareaId must then be in the cashier's Sareas.
                if (cashier.SareaControl && (!cashier.Sareas.Contains(Profile.SareaId)))
                {
                    throw new MPControllerException(CultureStrings.CashierNotHavePermissionsForCurrentSarea);
                }

                permissions = cashier.CashierGroup.Permissions;
            }

            var cashierPermissionChecker = new CashierPermissionChecker(permissions, new CashierRisePermissionController(Session), cashier.Id);

            SessionManager sessionManager = SessionManager.Instance;
            WorkDayManager workDayManager = WorkDayManager.GetUniqueInstance();

            // Example: a work-day session is open for cashier 7 and cashier 9 logs in; unless
            // OpenAllSessions is present and true for cashier 9, the login is rejected.
            if ((workDayManager.IsSessionOpen) && (cashier.Id != workDayManager.Session.CashierID))
            {
                // A missing OpenAllSessions key counts as denied, just like an explicit false.
                if (!permissions.ContainsKey(CashierPermissions.OpenAllSessions) ||
                    !permissions[CashierPermissions.OpenAllSessions])
                {
                    throw new MPControllerException(CultureStrings.NotPermissionOpenAllCashierSession);
                }
            }


            if (sessionManager.IsSessionOpened)
            {
                ((BaseSession)sessionManager.CurrentSession).Close();
            }

            sessionManager.OpenSession(cashier, cashierPermissionChecker);

            Hide();
        }

        /// <summary>
        /// The permissions of the configured administrator login.
        /// </summary>
        internal static Dictionary<CashierPermissions, bool> AdministratorPermissions()
        {
            // Only these six keys are present, each set to true.
            Dictionary<CashierPermissions, bool> permissions = new Dictionary<CashierPermissions, bool>();
            permissions.Add(CashierPermissions.CloseAllSessions, true);
            permissions.Add(CashierPermissions.OpenAllSessions, true);
            permissions.Add(CashierPermissions.Supervisor, true);
            permissions.Add(CashierPermissions.AbleToReserved, true);
            permissions.Add(CashierPermissions.CopyPaste, true);
            permissions.Add(CashierPermissions.HaveGoodCashierAccount, true);
            return permissions;
        }
    }
}

/*
 * Raises one permission for a cashier by letting another login authorize it. RisePermission stores
 * the required permission, shows the view and returns whether Authorization succeeded before the
 * view closed. Authorization loads the login's permissions: the administrator set for the
 * configured admin login, otherwise the cashier group's set after the disabled and Sarea checks.
 * It demands the permission through a CashierPermissionChecker, and only then marks it raised and
 * hides the view.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.CashierLogin
{
    public class CashierRisePermissionController : GuiController<ICashierRisePermissionPresenter>, IRisePermission
    {
        bool isRised;
        Permission permission;
        Dictionary<CashierPermissions, bool> permissions;
        Cashier cashier;

        public CashierRisePermissionController(ISession session) :
            base(session)
        {
        }

        /// <summary>
        /// An empty login returns without closing the view. If any check or DemandPermission
        /// throws, isRised stays false and Hide is not reached, so the view stays open for another
        /// attempt.
        /// </summary>
        public void Authorization(string login, Device device)
        {
            if (string.IsNullOrEmpty(login))
                return;
            // The configured admin login gets the administrator's permissions of the main login and
            // a stand-alone cashier with Id 0.
            if (login == this.Profile.Parameters[CashSPvg.SysAdmin])
            {
                permissions = CashierLoginController.AdministratorPermissions();
                cashier = new Cashier(0, CultureStrings.Administrator, false, false, string.Empty, 0);
            }
            else
            {
                cashier = Session.GetGateway<ICashierGateway>().Load(login);
                if (cashier.Disabled)
                    throw new MPControllerException(CultureStrings.CashierDisabled);
                if (cashier.CashierGroup.Disabled)
                    throw new MPControllerException(CultureStrings.CashierGroupDisabled);
                // A cashier with SareaControl set may authorize only when the profile's SareaId is
                // in the cashier's Sareas.
                if (cashier.SareaControl && !cashier.Sareas.Contains(this.Profile.SareaId))
                    throw new MPControllerException(CultureStrings.CashierNotHavePermissionsForCurrentSarea);
                permissions = cashier.CashierGroup.Permissions;
            }
            // The checker is built only from the permissions just loaded, so the result depends on
            // the authorizing login alone.
            CashierPermissionChecker permissionChecker = new CashierPermissionChecker(permissions, null, 0);
            permissionChecker.DemandPermission(permission);
            isRised = true;
            Hide();
        }

        public void Cancel()
        {
            isRised = false;
            Hide();
        }

        public string PermissionDescription
        {
            get
            {
                if (permission != null)
                    return permission.Name;
                return string.Empty;
            }
        }

        /// <summary>
        /// If cashier 5 asks and a login with Id 5 authorizes, newCashierPermissions gets that
        /// login's whole set. Any other Id leaves it null but still returns true. The administrator
        /// has Id 0, so it matches only cashierId 0.
        /// </summary>
        public bool RisePermission(Permission permission, int cashierId, out Dictionary<CashierPermissions, bool> newCashierPermissions)
        {
            newCashierPermissions = null;
            this.permission = permission;
            isRised = false;
            this.Show();
            // cashier.Id is read only when isRised is true, which means Authorization has assigned
            // cashier during this call.
            if (isRised && (cashierId == cashier.Id))
                newCashierPermissions = permissions;
            return isRised;
        }
    }
}

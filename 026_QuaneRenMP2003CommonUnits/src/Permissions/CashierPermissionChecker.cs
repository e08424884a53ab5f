/*
 * Checks permissions against a cashier's table of grants, with an optional elevation service as
 * fallback when the table denies or lacks an entry. The service may return a replacement table,
 * which then serves all later checks. DemandPermission turns a failed check into a
 * PermissionException.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CommonUnits.Permissions
{
	public class CashierPermissionChecker : IPermissionChecker
	{
		IRisePermission risePermission;
		int cashierId;

		Dictionary<Globals.CashDesk.CashierPermissions, bool> cashierPermissions =
			new Dictionary<Globals.CashDesk.CashierPermissions, bool>();

		public CashierPermissionChecker(Dictionary<Globals.CashDesk.CashierPermissions, bool> cashierPermissions, IRisePermission risePermission, int cashierId)
		{
			// A null table keeps the empty default, so every check falls through to the service.
			if(cashierPermissions != null)
				this.cashierPermissions = cashierPermissions;
			this.risePermission = risePermission;
			this.cashierId = cashierId;
		}

		public bool Check(Permission permission)
		{
			Globals.CashDesk.CashierPermissions cashierPermission =
				(Globals.CashDesk.CashierPermissions) permission.Id;
			bool check = cashierPermissions.ContainsKey(cashierPermission) ? cashierPermissions[cashierPermission] : false;

			if(check == false && risePermission != null)
			{
				Dictionary<CashierPermissions, bool> newCashierPermissions;
				check = risePermission.RisePermission(permission, cashierId, out newCashierPermissions);
				// The table is replaced whenever the service returns one, even when the permission
				// was still refused.
				if(newCashierPermissions != null)
					this.cashierPermissions = newCashierPermissions;
			}
			return check;
		}

		public void DemandPermission(Permission permission)
		{
			if(!Check(permission))
				throw new QuaneRen.MP2003.CommonUnits.Permissions.PermissionException(permission);
		}
	}
}

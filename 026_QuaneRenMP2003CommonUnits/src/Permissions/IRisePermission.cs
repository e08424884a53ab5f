/*
 * Contract for trying to grant a cashier a permission, returning success and possibly a
 * replacement permission table.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CommonUnits.Permissions
{
	public interface IRisePermission
	{
		bool RisePermission(Permission permission, int cashierId, out Dictionary<Globals.CashDesk.CashierPermissions, bool> newCashierPermissions);
	}
}

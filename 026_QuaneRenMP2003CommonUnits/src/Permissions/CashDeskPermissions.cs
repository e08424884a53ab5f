/*
 * Turns a cashier permission into a Permission, passing its numeric value, 0, its short
 * description and two empty strings.
 */
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CommonUnits.Permissions
{
    public class CashDeskPermissions
    {
        public static Permission GetPermission(CashierPermissions permission)
        {
            return new Permission((int)permission, 0,
                CashierPermissionDescription.GetShortDescription(permission),
                string.Empty, string.Empty);
        }
    }
}

/*
 * Adds the permission checker to the partial session interface; BaseSession leaves it abstract.
 */
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.CommonUnits.SessionManagement
{
    public partial interface ISession
    {
        IPermissionChecker PermissionChecker { get; }
    }
}

/*
 * Contract for testing a permission with a boolean result, and for demanding one.
 */
namespace QuaneRen.MP2003.CommonUnits.Permissions
{
	public interface IPermissionChecker
	{
		bool Check(Permission permission);
		void DemandPermission(Permission permission);
	}
}

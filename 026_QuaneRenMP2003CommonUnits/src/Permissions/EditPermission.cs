/*
 * A Permission that passes a fixed shift value of 2 to the base constructor; it can only be
 * created within its own assembly.
 */
namespace QuaneRen.MP2003.CommonUnits.Permissions
{
    public class EditPermission : Permission
    {
        private static int shiftValue = 2;

        internal EditPermission(int id, string name, string permissionObjectName, string description):
            base(id, shiftValue, name, permissionObjectName, description)
        { }
    }
}

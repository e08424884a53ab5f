/*
 * A permission kind that passes a shift value of 1 to the Permission base. Its internal
 * constructor limits creation to this assembly.
 */
namespace QuaneRen.MP2003.CommonUnits.Permissions
{
    public class BrowsePermission : Permission
    {
        #region Static Constants

        private static int shiftValue = 1;
        #endregion

        #region Ctor

        internal BrowsePermission(int id, string name, string permissionObjectName, string description)
            : base(id, shiftValue, name, permissionObjectName, description)
        {
        }        
        #endregion
    }
}

/*
 * A permission kind that passes a shift value of 3 to the Permission base, together with id, name,
 * object name and description. Creation is limited to this assembly.
 */
namespace QuaneRen.MP2003.CommonUnits.Permissions
{
    public class DeletePermission : Permission
    {
        #region Static Constants

        static int shiftValue = 3;

        #endregion

        #region Ctor

        internal DeletePermission(int id, string name, string permissionObjectName,
            string description
            )
            :base(id, shiftValue, name, permissionObjectName, description)
        {
        }        

        #endregion
    }
}

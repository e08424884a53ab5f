/*
 * Exception for permission failures, optionally carrying the Permission that was denied. Its
 * message text comes from localized culture strings.
 */
using System;
using QuaneRen.MP2003.CommonUnits;

namespace QuaneRen.MP2003.CommonUnits.Permissions
{
    public class PermissionException : Exception
    {
        #region Fields

        Permission permission;

        #endregion

        #region Ctor

        public PermissionException()
            :base(QuaneRen.MP2003.CommonUnits.CultureStrings.PermissionCommonError)
        {
        }

        /// <summary>
        /// The message is the denied-error text plus a space and the permission's Name. A null
        /// permission throws NullReferenceException while the base message is being built.
        /// </summary>
        public PermissionException(Permission permission)
            : base(QuaneRen.MP2003.CommonUnits.CultureStrings.PermissionDeniedError + " "
            + permission.Name)
        {
            this.permission = permission;
        }

        #endregion

        #region Public Properties

        public Permission Permission
        {
            get { return permission; }
            set { permission = value; }
        }

        #endregion
    }
}

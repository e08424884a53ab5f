/*
 * Abstract base for gateways. It holds a database context manager and a permission checker, both
 * required to be non-null at construction, and exposes them to subclasses.
 */
using System;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.CommonUnits.GatewayManagement
{
	public abstract class BaseDbGateway
	{
		IDbContextManager contextManager;
		IPermissionChecker permissionChecker;

		public BaseDbGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
		{
			if(contextManager == null)
				throw new ArgumentNullException("contextManager");
			if(permissionChecker == null)
				throw new ArgumentNullException("permissionChecker");

			this.contextManager = contextManager;
			this.permissionChecker = permissionChecker;
		}

		protected IDbContextManager ContextManager
		{
			get { return contextManager; }
		}

		protected IPermissionChecker PermissionChecker
		{
			get { return permissionChecker; }
		}

		protected int ReservePK(string tableName, string fieldName)
        {
            // ReservePK opens a fresh context for each call, reserves one key, and disposes the
            // context through using, even if the reservation throws.
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ReservePK(tableName, fieldName);
            }
        }
	}
}

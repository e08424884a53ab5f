/*
 * Reads Group records, either the whole set as an array built by GroupMapper from the full table,
 * or one group by ID with null when it is absent.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Gateways;
using System.Data;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
	public sealed class GroupGateway: BaseDbGateway, IGroupGateway
	{
		private GroupDbExecutor dbExecutor;

		public GroupGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			: base(contextManager, permissionChecker)
		{
			// This executor is built from the context manager alone, with no second constructor
			// argument.
			dbExecutor = new GroupDbExecutor(contextManager);
		}

		#region IGroupGateway Members

		public Group[] LoadAllGroups()
		{
			DataTable sourceTable = this.dbExecutor.LoadAllGroups();
			return GroupMapper.CreateFromTable(sourceTable);
		}

	    public Group LoadById(int id)
	    {
            DataTable dt = dbExecutor.LoadById(id);
            // An empty result gives null; when more than one row comes back, only the first is
            // mapped.
            if (dt.Rows.Count == 0)
                return null;

	        return GroupMapper.CreateFromRow(dt.Rows[0]);
	    }

	    #endregion
	}
}

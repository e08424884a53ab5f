/*
 * Supplies the back-request queries for the two-table clearing in Linked2TablesCleaner.
 * ClearRecords hands the base the request table as parent and the request-items table as child,
 * and the overrides below return the prepared queries for that pair. Parent rows are picked by
 * request time, either up to a high bound or between a low and a high bound, and are keyed by
 * area, system and request IDs. Unless a table is in the force-delete list, the parent queries
 * skip rows with update number 0, while the child count looks only at items with update number 0.
 */
using System.Collections;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	internal class BackRequestsCleaner : Linked2TablesCleaner
	{
		public BackRequestsCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler): base(role, dataBase, forceDelDirs, isTerminatedHandler) {}

		public override void ClearRecords(string actualTime)
		{
			ClearRecords(actualTime, SyncConst.BackRequest.TableName, SyncConst.BackRequestItems.TableName);
		}

		/// <summary>
		/// Returns the latest request time at or below the high-bound parameter, among rows with a
		/// nonzero update number unless the table is force-deleted. In SQL, max yields null when no
		/// row matches.
		/// </summary>
		protected override PrepQuery GetHighBoundQuery()
		{
			//str to not delete dirs with update_id = 0
			string updateIdStr = "";
			if (!IsDirToForceDelete(SyncConst.BackRequest.TableName))
				updateIdStr = string.Format("and {0}!=0", SyncConst.UpdateNumField);

			QueryParamCollection forParams = new QueryParamCollection();
			// {0} is the prefix, {4} the high-bound parameter name and {3} the optional
			// update-number filter. The QueryParam declares that parameter against the RequestTime
			// column, and no value is passed here.
			string commText = string.Format("select max({2}) from {1} where {2}<={0}{4} {3}", 
				QueryParam.ParamsPref, SyncConst.BackRequest.TableName, SyncConst.BackRequest.RequestTime, updateIdStr, PRM_TIME_HIGH);
			forParams.Add(new QueryParam(SyncConst.BackRequest.TableName, SyncConst.BackRequest.RequestTime, PRM_TIME_HIGH));
			return new PrepQuery(commText, forParams);
		}

		/// <summary>
		/// Counts the parent rows that the high-bound query ranges over, using the same time and
		/// update-number filter.
		/// </summary>
		protected override PrepQuery GetRecordsCountQuery()
		{
			//str to not delete dirs with update_id = 0
			string updateIdStr = "";
			if (!IsDirToForceDelete(SyncConst.BackRequest.TableName))
				updateIdStr = string.Format("and {0}!=0", SyncConst.UpdateNumField);

			QueryParamCollection forParams = new QueryParamCollection();
			string commText = string.Format("select count(*) from {1} where {2}<={0}{4} {3}", 
				QueryParam.ParamsPref, SyncConst.BackRequest.TableName, SyncConst.BackRequest.RequestTime, updateIdStr, PRM_TIME_HIGH);
			forParams.Add(new QueryParam(SyncConst.BackRequest.TableName, SyncConst.BackRequest.RequestTime, PRM_TIME_HIGH));
			return new PrepQuery(commText, forParams);
		}

		/// <summary>
		/// Selects the three key columns of every parent row at or below the high bound. These are
		/// the same columns that ParentTableDeleteQuery binds as parameters.
		/// </summary>
		protected override PrepQuery ParentTableSelectPKQuery()
		{
			//str to not delete dirs with update_id = 0
			string updateIdStr = "";
			if (!IsDirToForceDelete(SyncConst.BackRequest.TableName))
				updateIdStr = string.Format("and {0}!=0", SyncConst.UpdateNumField);

			QueryParamCollection forParams = new QueryParamCollection();
			string commText = string.Format("select {2},{3},{4} from {1} where {6}<={0}{7} {5}",
				QueryParam.ParamsPref, 
				SyncConst.BackRequest.TableName, 
				SyncConst.BackRequest.SAreaID,
				SyncConst.BackRequest.SystemID,
				SyncConst.BackRequest.RequestID,						//primary keys
				updateIdStr,
				SyncConst.BackRequest.RequestTime,
				PRM_TIME_HIGH
				);
			forParams.Add(new QueryParam(SyncConst.BackRequest.TableName, SyncConst.BackRequest.RequestTime, PRM_TIME_HIGH));
			return new PrepQuery(commText, forParams);
		}

		/// <summary>
		/// Same key selection, limited to the range from the low-bound to the high-bound parameter.
		/// Both ends are inclusive, so for bounds 10 and 20, rows stamped 10 and 20 are both
		/// returned.
		/// </summary>
		protected override PrepQuery ParentTableSelectPKByBoundsQuery()
		{
			//str to not delete dirs with update_id = 0
			string updateIdStr = "";
			if (!IsDirToForceDelete(SyncConst.BackRequest.TableName))
				updateIdStr = string.Format("and {0}!=0", SyncConst.UpdateNumField);

			QueryParamCollection forParams = new QueryParamCollection();
			string commText = string.Format("select {2},{3},{4} from {1} where {6}>={0}{7} and {6}<={0}{8} {5}",
				QueryParam.ParamsPref, 
				SyncConst.BackRequest.TableName, 
				SyncConst.BackRequest.SAreaID,
				SyncConst.BackRequest.SystemID,
				SyncConst.BackRequest.RequestID,						//primary keys
				updateIdStr,
				SyncConst.BackRequest.RequestTime,
				PRM_TIME_LOW,
				PRM_TIME_HIGH
				);
			forParams.Add(new QueryParam(SyncConst.BackRequest.TableName, SyncConst.BackRequest.RequestTime, PRM_TIME_LOW));
			forParams.Add(new QueryParam(SyncConst.BackRequest.TableName, SyncConst.BackRequest.RequestTime, PRM_TIME_HIGH));
			return new PrepQuery(commText, forParams);
		}

		/// <summary>
		/// Deletes one parent row. The parameters are named after the key columns, so {2}={0}{2}
		/// compares each column with a parameter of its own name. No update-number filter appears
		/// here.
		/// </summary>
		protected override PrepQuery ParentTableDeleteQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string commText = string.Format("delete from {1} where  {2}={0}{2} and {3}={0}{3} and {4}={0}{4}",
				QueryParam.ParamsPref, 
				SyncConst.BackRequest.TableName, 
				SyncConst.BackRequest.SAreaID,
				SyncConst.BackRequest.SystemID,
				SyncConst.BackRequest.RequestID
				);
			queryParams.Add(new QueryParam(SyncConst.BackRequest.TableName, SyncConst.BackRequest.SAreaID,		SyncConst.BackRequest.SAreaID));
			queryParams.Add(new QueryParam(SyncConst.BackRequest.TableName, SyncConst.BackRequest.SystemID,		SyncConst.BackRequest.SystemID));
			queryParams.Add(new QueryParam(SyncConst.BackRequest.TableName, SyncConst.BackRequest.RequestID,		SyncConst.BackRequest.RequestID));
			return new PrepQuery(commText, queryParams);
		}

		/// <summary>
		/// Deletes every item of one request from the items table, matched by the same three-part
		/// key.
		/// </summary>
		protected override PrepQuery ChildTableDeleteQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string commText = string.Format("delete from {1} where  {2}={0}{2} and {3}={0}{3} and {4}={0}{4}",
				QueryParam.ParamsPref, 
				SyncConst.BackRequestItems.TableName, 
				SyncConst.BackRequestItems.SAreaID,
				SyncConst.BackRequestItems.SystemID,
				SyncConst.BackRequestItems.RequestID
				);
			queryParams.Add(new QueryParam(SyncConst.BackRequestItems.TableName, SyncConst.BackRequestItems.SAreaID,		SyncConst.BackRequestItems.SAreaID));
			queryParams.Add(new QueryParam(SyncConst.BackRequestItems.TableName, SyncConst.BackRequestItems.SystemID,		SyncConst.BackRequestItems.SystemID));
			queryParams.Add(new QueryParam(SyncConst.BackRequestItems.TableName, SyncConst.BackRequestItems.RequestID,		SyncConst.BackRequestItems.RequestID));
			return new PrepQuery(commText, queryParams);
		}

		/// <summary>
		/// Counts the items of one request whose update number is 0. When the items table is in the
		/// force-delete list, the filter is dropped and all items of that request are counted.
		/// </summary>
		protected override PrepQuery GetChildTableNotSentCountQuery()
		{
			//str to not delete dirs with update_id = 0
			string updateIdStr = "";
			// The test here is =0, the reverse of the !=0 filter in the parent queries.
			if (!IsDirToForceDelete(SyncConst.BackRequestItems.TableName))
				updateIdStr = string.Format("and {0}=0", SyncConst.UpdateNumField);

			QueryParamCollection forParamP = new QueryParamCollection();
			string commText = string.Format("select count(*) from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4} {5}", 
				QueryParam.ParamsPref, 
				SyncConst.BackRequestItems.TableName, 
				SyncConst.BackRequestItems.SAreaID,
				SyncConst.BackRequestItems.SystemID,
				SyncConst.BackRequestItems.RequestID,
				updateIdStr);
			forParamP.Add(new QueryParam(SyncConst.BackRequestItems.TableName, SyncConst.BackRequestItems.SAreaID,		SyncConst.BackRequestItems.SAreaID));
			forParamP.Add(new QueryParam(SyncConst.BackRequestItems.TableName, SyncConst.BackRequestItems.SystemID,		SyncConst.BackRequestItems.SystemID));
			forParamP.Add(new QueryParam(SyncConst.BackRequestItems.TableName, SyncConst.BackRequestItems.RequestID,		SyncConst.BackRequestItems.RequestID));
			return new PrepQuery(commText, forParamP);
		}
	}
}

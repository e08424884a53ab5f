/*
 * Supplies the SQL for cleaning the LocalRequests table and its LocalRequestItems child rows to a
 * base cleaner that links two tables. Every parent query keeps only rows whose UpdateNum is
 * non-zero and whose request time is at or before a high time bound; the range query also adds a
 * low bound. Rows are addressed by the three key columns SAreaID, SystemID and RequestID, which
 * the delete queries and the not-sent count take as parameters named after those columns. Each
 * method returns a new PrepQuery with no parameter values set.
 */
using System.Collections;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;


namespace QuaneRen.MP2003.DBManager.Cleaner
{
	internal class LocalRequestsCleaner : Linked2TablesCleaner
	{
		public LocalRequestsCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler)
			: base(role, dataBase, forceDelDirs, isTerminatedHandler) {}

		override public void ClearRecords(string actualTime)
		{
			// Passes the parent table name before the child table name to the base overload that
			// takes both.
			this.ClearRecords(actualTime, SyncConst.LocalRequest.TableName, SyncConst.LocalRequestItems.TableName);
		}

		//select max(ReqTime) from  LocalRequests where UpdateNum!=0 and ReqTime<=@time_high
		override protected PrepQuery GetHighBoundQuery()
		{
			QueryParamCollection paramsCollection = new QueryParamCollection();

			// {0} is always the parameter prefix, so the placeholder is that prefix followed by
			// PRM_TIME_HIGH, which matches the name of the QueryParam registered below.
			string query = string.Format("select max({2}) from {1} where {3}!=0 and {2}<={0}{4}", 
				QueryParam.ParamsPref,
				SyncConst.LocalRequest.TableName,
				SyncConst.LocalRequest.RequestTime,
				SyncConst.UpdateNumField,
				PRM_TIME_HIGH);

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequest.TableName, SyncConst.LocalRequest.RequestTime,
				PRM_TIME_HIGH));

			return new PrepQuery(query, paramsCollection);
		}

		//select count(*) from LocalRequests where UpdateNum!=0 and ReqTime<=@time_high
		override protected PrepQuery GetRecordsCountQuery()
		{
			QueryParamCollection paramsCollection = new QueryParamCollection();
			
			// Uses the same filter as the max-time query, so this count covers exactly the rows
			// whose latest time that query returns.
			string query = string.Format("select count(*) from {1} where {3}!=0 and {2}<={0}{4}", 
				QueryParam.ParamsPref,
				SyncConst.LocalRequest.TableName,
				SyncConst.LocalRequest.RequestTime,
				SyncConst.UpdateNumField,
				PRM_TIME_HIGH);

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequest.TableName, SyncConst.LocalRequest.RequestTime,
				PRM_TIME_HIGH));
			
			return new PrepQuery(query, paramsCollection);
		}

		// select SAreaID , SystemID , ReqID from LocalRequests where UpdateNum!=0 and ReqTime<=@time_high 
		override protected PrepQuery ParentTableSelectPKQuery()
		{

			QueryParamCollection paramsCollection = new QueryParamCollection();
			
			// Returns only the three key columns, in the order SAreaID, SystemID, RequestID, which
			// are the columns the delete and count queries below filter on.
			string query = string.Format("select {2},{3},{4} from {1} where {5}!=0 and {6}<={0}{7}",
				QueryParam.ParamsPref,
				SyncConst.LocalRequest.TableName,
				SyncConst.LocalRequest.SAreaID,
				SyncConst.LocalRequest.SystemID,
				SyncConst.LocalRequest.RequestID,
				SyncConst.UpdateNumField,
				SyncConst.LocalRequest.RequestTime,
				PRM_TIME_HIGH);

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequest.TableName, SyncConst.LocalRequest.RequestTime,
				PRM_TIME_HIGH));

			return new PrepQuery(query, paramsCollection);

		}

		//select SAreaID , SystemID , ReqID from LocalRequests 
		//where UpdateNum!=0 and ReqTime>=@time_low AND ReqTime<=@time_high

		override protected PrepQuery ParentTableSelectPKByBoundsQuery()
		{
			
			QueryParamCollection paramsCollection = new QueryParamCollection();

			// Both bounds are inclusive, so a row whose request time equals either bound is
			// selected. The low parameter is registered before the high one, matching their order
			// in the text.
			string query = string.Format("select {2},{3},{4} from {1} where {5}!=0 and {6}>={0}{7} and {6}<={0}{8}",
				QueryParam.ParamsPref,
				SyncConst.LocalRequest.TableName,
				SyncConst.LocalRequest.SAreaID,
				SyncConst.LocalRequest.SystemID,
				SyncConst.LocalRequest.RequestID,
				SyncConst.UpdateNumField,
				SyncConst.LocalRequest.RequestTime,
				PRM_TIME_LOW,
				PRM_TIME_HIGH);

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequest.TableName, SyncConst.LocalRequest.RequestTime,
				PRM_TIME_LOW));

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequest.TableName, SyncConst.LocalRequest.RequestTime,
				PRM_TIME_HIGH));

			return new PrepQuery(query, paramsCollection);
		}

		//
		//Clean records from LocalRequests
		//
		override protected PrepQuery ParentTableDeleteQuery()
		{

			QueryParamCollection paramsCollection = new QueryParamCollection();

			// Deletes a single parent row. Each parameter is named after its column, so {0}{2}
			// gives the prefix plus SAreaID, and values must be set under those column names.
			string query = string.Format("delete from {1} where  {2}={0}{2} and {3}={0}{3} and {4}={0}{4}",
				QueryParam.ParamsPref,
				SyncConst.LocalRequest.TableName,
				SyncConst.LocalRequest.SAreaID,
				SyncConst.LocalRequest.SystemID,
				SyncConst.LocalRequest.RequestID);
			
			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequest.TableName, SyncConst.LocalRequest.SAreaID,
				SyncConst.LocalRequest.SAreaID));

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequest.TableName, SyncConst.LocalRequest.SystemID,
				SyncConst.LocalRequest.SystemID));

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequest.TableName, SyncConst.LocalRequest.RequestID,
				SyncConst.LocalRequest.RequestID));

			return new PrepQuery(query, paramsCollection);

		}

		//
		//Clean records from LocalRequestItems
		//
		override protected PrepQuery ChildTableDeleteQuery()
		{
			QueryParamCollection paramsCollection = new QueryParamCollection();

			// Mirrors the parent delete on the child table and removes every item row that shares
			// the three key values. It has no UpdateNum filter, so both sent and unsent items are
			// removed.
			string query = string.Format("delete from {1} where  {2}={0}{2} and {3}={0}{3} and {4}={0}{4}",
				QueryParam.ParamsPref,
				SyncConst.LocalRequestItems.TableName,
				SyncConst.LocalRequestItems.SAreaID,
				SyncConst.LocalRequestItems.SystemID,
				SyncConst.LocalRequestItems.RequestID);

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequestItems.TableName, SyncConst.LocalRequestItems.SAreaID,
				SyncConst.LocalRequestItems.SAreaID));

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequestItems.TableName, SyncConst.LocalRequestItems.SystemID,
				SyncConst.LocalRequestItems.SystemID));

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequestItems.TableName, SyncConst.LocalRequestItems.RequestID,
				SyncConst.LocalRequestItems.RequestID));

			return new PrepQuery(query, paramsCollection);
		}

		//
		//Count not sent child records from LocalRequestItems
		//
		override protected PrepQuery GetChildTableNotSentCountQuery()
		{

			QueryParamCollection paramsCollection = new QueryParamCollection();

			// Counts the child items of one request whose UpdateNum is zero, the opposite of the
			// parent filter, using the same three column-named parameters as the deletes.
			string query = string.Format("select count(*) from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4} and {5}=0",
				QueryParam.ParamsPref,
				SyncConst.LocalRequestItems.TableName,
				SyncConst.LocalRequestItems.SAreaID,
				SyncConst.LocalRequestItems.SystemID,
				SyncConst.LocalRequestItems.RequestID,
				SyncConst.UpdateNumField);

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequestItems.TableName, SyncConst.LocalRequestItems.SAreaID,
				SyncConst.LocalRequestItems.SAreaID));

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequestItems.TableName, SyncConst.LocalRequestItems.SystemID,
				SyncConst.LocalRequestItems.SystemID));

			paramsCollection.Add(
				new QueryParam(SyncConst.LocalRequestItems.TableName, SyncConst.LocalRequestItems.RequestID,
				SyncConst.LocalRequestItems.RequestID));

			return new PrepQuery(query, paramsCollection);
		}
	}
}

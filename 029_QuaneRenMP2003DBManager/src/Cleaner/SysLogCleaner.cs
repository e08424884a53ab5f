/*
 * Builds the SQL that the bounds-based base cleaner runs to purge the system log by event time.
 * Every query shares one two-branch filter on event code. Rows at or before the high time bound
 * whose code lies in either of two fixed inclusive ranges are removed only when they pass the
 * optional update-number check. Rows whose codes fall outside both ranges are removed without that
 * check. ClearRecords passes the table name to the base class, and the overrides supply the count,
 * maximum-time, fast-delete and windowed-delete queries, each with its time parameters.
 */
using System.Collections;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	/// <summary>
	/// Очиска системного лога, за исключением записей с кодами событий .
	/// </summary>
	internal class SysLogCleaner : TableBoundsCleaner
	{
		private const string PRM_EVTCODE_LOW	= "EVTCODE_LOW";
		private const string PRM_EVTCODE_HIGH	= "EVTCODE_HIGH";

		#region Constructor
		public SysLogCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs,
			IsTerminatedHandler isTerminatedHandler)
			: base(role, dataBase, forceDelDirs, isTerminatedHandler)
		{}
		#endregion
		#region Public methods
		public override void ClearRecords(string actualTime)
		{
			ClearRecords(actualTime, SyncConst.SysLog.TableName);
		}
		#endregion
		#region Protected methods
		/// <summary>
		/// Same filter as SysLogCommonCondition, plus a lower time bound, so only rows whose event
		/// time lies between the low and high parameters inclusive are deleted.
		/// </summary>
		protected override PrepQuery DeleteByBoundsQuery(bool isDirToForceDelete)
		{
			string condDirForceDelete = "";
			// Unless the directory is force-deleted, rows with in-range event codes also need a
			// non-zero update number.
			if (!isDirToForceDelete)
				condDirForceDelete = string.Format(" and {0}!=0", SyncConst.UpdateNumField);
			string query = string.Format("delete from {1} where ({2}>={0}{3} and {2}<={0}{4} {5} and ({6}>={9} and {6}<={10} or {6}>={11} and {6}<={12})) or ({2}>={0}{3} and {2}<={0}{4} and ({6}<{9} or {6}>{10} and {6}<{11} or {6}>{12}))", 
				QueryParam.ParamsPref, SyncConst.SysLog.TableName, SyncConst.SysLog.EventTime, PRM_TIME_LOW, PRM_TIME_HIGH, condDirForceDelete, 
				SyncConst.SysLog.EventCode, PRM_EVTCODE_LOW, PRM_EVTCODE_HIGH, 10000, 99999, 100000, 145000);
			QueryParamCollection queryParams = new QueryParamCollection();
			// Both parameters bind to the event-time column; the collection lists the high bound
			// before the low bound.
			queryParams.Add(new QueryParam(SyncConst.SysLog.TableName, SyncConst.SysLog.EventTime, PRM_TIME_HIGH));
			queryParams.Add(new QueryParam(SyncConst.SysLog.TableName, SyncConst.SysLog.EventTime, PRM_TIME_LOW));
			return new PrepQuery(query, queryParams);
		}
		protected override PrepQuery GetHighBoundQuery(bool isDirToForceDelete)
		{
			// Returns the latest event time among the rows that match the common filter at or
			// below the high bound.
			string query = string.Format("select max({1}) from {0} where {2}", SyncConst.SysLog.TableName,
				SyncConst.SysLog.EventTime, SysLogCommonCondition(isDirToForceDelete));
			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.SysLog.TableName, SyncConst.SysLog.EventTime, PRM_TIME_HIGH));
			return new PrepQuery(query, queryParams);
		}
		protected override PrepQuery GetRecordsCountQuery(bool isDirToForceDelete) 
		{
			string query = string.Format("select count(*) from {0} where {1}", SyncConst.SysLog.TableName, 
				SysLogCommonCondition(isDirToForceDelete));
			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.SysLog.TableName, SyncConst.SysLog.EventTime, PRM_TIME_HIGH));
			return new PrepQuery(query, queryParams);
		}
		protected override PrepQuery FastDeleteQuery(bool isDirToForceDelete) 
		{
			string query = string.Format("delete from {0} where {1}", SyncConst.SysLog.TableName, 
				SysLogCommonCondition(isDirToForceDelete));
			QueryParamCollection queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.SysLog.TableName, SyncConst.SysLog.EventTime, PRM_TIME_HIGH));
			return new PrepQuery(query, queryParams);
		}
		#endregion
		#region Private methods
		/// <summary>
		/// Only the in-range branch carries the update-number test. Example with isDirToForceDelete
		/// false: a row in the first code range with update number 0 is kept, while a row whose
		/// code is below the first range is deleted once its time is within the bound.
		/// </summary>
		private static string SysLogCommonCondition(bool isDirToForceDelete)
		{
			string condDirForceDelete = "";
			if (!isDirToForceDelete)
				condDirForceDelete = string.Format(" and {0}!=0", SyncConst.UpdateNumField);
			string result = string.Format("({1}<={0}{2} {3} and ({4}>={7} and {4}<={8} or {4}>={9} and {4}<={10})) or ({1}<={0}{2} and ({4}<{7} or {4}>{8} and {4}<{9} or {4}>{10}))", 
				QueryParam.ParamsPref, SyncConst.SysLog.EventTime, PRM_TIME_HIGH, condDirForceDelete, 
				SyncConst.SysLog.EventCode, PRM_EVTCODE_LOW, PRM_EVTCODE_HIGH, 10000, 99999, 100000, 145000);
			return result;
		}
		#endregion
	}
}

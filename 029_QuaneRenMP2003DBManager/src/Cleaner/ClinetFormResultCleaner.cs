/*
 * Supplies the parent and child queries for cleaning old client form results: ClntFormResult rows
 * and their ClntFormResultItems, linked by the SAreaID, SystemID and ClntFormResultID columns.
 * Each query is built by String.Format from SyncConst names and returned with a
 * QueryParamCollection matching its placeholders. Parent selections bound rows by FillTime against
 * PRM_TIME_HIGH, and the range query also uses PRM_TIME_LOW. Delete and child-count queries bind
 * one row's three key values. Unless a table is force-deleted, selections are also filtered on the
 * update-number field.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DBManager.Cleaner
{    
	class ClinetFormResultCleaner : Linked2TablesCleaner
	{
		public ClinetFormResultCleaner( RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs,
			CleanerBase.IsTerminatedHandler isTerminatedHandler )
			: base(role, dataBase, forceDelDirs, isTerminatedHandler)
		{
		}

		/// <summary>
		/// Hands the base routine the cut-off time, then the parent and child table names in that
		/// order.
		/// </summary>
		public override void ClearRecords(string actualTime)
		{       
			base.ClearRecords (actualTime, SyncConst.ClntFormResult.TableName, SyncConst.ClntFormResultItems.TableName);
		}

		protected override PrepQuery GetHighBoundQuery()
		{
			// For a table not marked for forced deletion, this clause keeps only rows whose
			// update-number field is non-zero; for a forced table it stays empty and every row up
			// to the time bound qualifies.
			string skip = "";
			if( !IsDirToForceDelete( SyncConst.ClntFormResult.TableName ) )
			{
				skip = String.Format( "and {0}!=0", SyncConst.UpdateNumField );
			}

			QueryParamCollection qPrms = new QueryParamCollection();
			// {0} is the parameter prefix and {4} the parameter name, so "{2}<={0}{4}" compares
			// FillTime with the prefixed PRM_TIME_HIGH parameter, and the skip clause follows as
			// {3}; the result is the latest qualifying FillTime.
			string query = "select max({2}) from {1} where {2}<={0}" +
                "{4} {3}"; // 3 where exp; 4 PRM_TIME
			query = String.Format(query, QueryParam.ParamsPref, 
				SyncConst.ClntFormResult.TableName, 
				SyncConst.ClntFormResult.FillTime,
				skip,
				PRM_TIME_HIGH);

			// The single parameter fills the PRM_TIME_HIGH placeholder and is described by the
			// FillTime column of ClntFormResult.
			qPrms.Add(new QueryParam(SyncConst.ClntFormResult.TableName, SyncConst.ClntFormResult.FillTime, PRM_TIME_HIGH));

			return new PrepQuery(query, qPrms);
		}

		/// <summary>
		/// Counts the parent rows covered by the high-bound query, with the same time and
		/// update-number filter.
		/// </summary>
		protected override PrepQuery GetRecordsCountQuery()
		{

			string skip = "";
			if( !IsDirToForceDelete( SyncConst.ClntFormResult.TableName ) )
			{
				skip = String.Format( "and {0}!=0", SyncConst.UpdateNumField );
			}

			QueryParamCollection qPrms = new QueryParamCollection();
			string query = "select count(*) from {1} where {2}<={0}" +
                "{4} {3}"; // 3 where exp; 4 PRM_TIME
			query = String.Format(query, QueryParam.ParamsPref, 
				SyncConst.ClntFormResult.TableName, 
				SyncConst.ClntFormResult.FillTime,
				skip,
				PRM_TIME_HIGH );

			qPrms.Add(new QueryParam(SyncConst.ClntFormResult.TableName, SyncConst.ClntFormResult.FillTime, PRM_TIME_HIGH));

			return new PrepQuery(query, qPrms);
		}

		protected override PrepQuery ParentTableSelectPKQuery()
		{
			string skip = "";
			if( !IsDirToForceDelete( SyncConst.ClntFormResult.TableName ) )
			{
				skip = String.Format( "and {0}!=0", SyncConst.UpdateNumField );
			}

			QueryParamCollection qPrms = new QueryParamCollection();
			// Returns the three key columns of each qualifying parent row; their names match the
			// parameter names used by the delete and child-count queries.
			string query = "select {2},{3},{4} from {1} where {6}<={0}" +
                "{7} {5}"; // 5 where exp; 7 PRM_TIME
			query = String.Format(query, QueryParam.ParamsPref, 
				SyncConst.ClntFormResult.TableName, 
				SyncConst.ClntFormResult.SAreaID,
				SyncConst.ClntFormResult.SystemID,                
				SyncConst.ClntFormResult.ClntFormResultID,
				skip,
				SyncConst.ClntFormResult.FillTime,
				PRM_TIME_HIGH );

			qPrms.Add(new QueryParam(SyncConst.ClntFormResult.TableName, SyncConst.ClntFormResult.FillTime, PRM_TIME_HIGH));

			return new PrepQuery(query, qPrms);
		}

		protected override PrepQuery ParentTableSelectPKByBoundsQuery()
		{
			string skip = "";
			if( !IsDirToForceDelete( SyncConst.ClntFormResult.TableName ) )
			{
				skip = String.Format( "and {0}!=0", SyncConst.UpdateNumField );
			}

			QueryParamCollection qPrms = new QueryParamCollection();
			// Same key selection over a closed FillTime range: {7} is PRM_TIME_LOW and {8}
			// PRM_TIME_HIGH, and both bounds are inclusive.
			string query = "select {2},{3},{4} from {1} where {6}>={0}" +
                "{7} and {6}<={0}" +
                "{8} {5}"; // 5 where exp; 7-8 PRM_TIME
			query = String.Format(query, QueryParam.ParamsPref, 
				SyncConst.ClntFormResult.TableName, 
				SyncConst.ClntFormResult.SAreaID,
				SyncConst.ClntFormResult.SystemID,                
				SyncConst.ClntFormResult.ClntFormResultID,
				skip,
				SyncConst.ClntFormResult.FillTime,
				PRM_TIME_LOW,
				PRM_TIME_HIGH );

			qPrms.Add(new QueryParam(SyncConst.ClntFormResult.TableName, SyncConst.ClntFormResult.FillTime, PRM_TIME_LOW));
			qPrms.Add(new QueryParam(SyncConst.ClntFormResult.TableName, SyncConst.ClntFormResult.FillTime, PRM_TIME_HIGH));

			return new PrepQuery(query, qPrms);
		}

		protected override PrepQuery ParentTableDeleteQuery()
		{
			QueryParamCollection qPrms = new QueryParamCollection();
			// Each key column is compared with a parameter named after it, e.g. "{2}={0}{2}" gives
			// SAreaID equal to the prefixed SAreaID parameter, so one call targets one parent key.
			string query = "delete from {1} where " +
				" {2}={0}{2} and {3}={0}{3} and {4}={0}{4}";
			query = String.Format(query, 
				QueryParam.ParamsPref, 
				SyncConst.ClntFormResult.TableName, 
				SyncConst.ClntFormResult.SAreaID,
				SyncConst.ClntFormResult.SystemID,                
				SyncConst.ClntFormResult.ClntFormResultID);

			qPrms.Add(new QueryParam(SyncConst.ClntFormResult.TableName, SyncConst.ClntFormResult.SAreaID, SyncConst.ClntFormResult.SAreaID));
			qPrms.Add(new QueryParam(SyncConst.ClntFormResult.TableName, SyncConst.ClntFormResult.SystemID, SyncConst.ClntFormResult.SystemID));
			qPrms.Add(new QueryParam(SyncConst.ClntFormResult.TableName, SyncConst.ClntFormResult.ClntFormResultID, SyncConst.ClntFormResult.ClntFormResultID));

			return new PrepQuery(query, qPrms);
		}

		protected override PrepQuery ChildTableDeleteQuery()
		{
			QueryParamCollection qPrms = new QueryParamCollection();
			// Removes the items of one form result by the same three key columns as named in
			// ClntFormResultItems.
			string query = "delete from {1} where " +
                " {2}={0}{2} and {3}={0}{3} and {4}={0}{4}";
			query = String.Format(query, 
				QueryParam.ParamsPref, 
				SyncConst.ClntFormResultItems.TableName, 
				SyncConst.ClntFormResultItems.SAreaID,
				SyncConst.ClntFormResultItems.SystemID,                
				SyncConst.ClntFormResultItems.ClntFormResultID);

			qPrms.Add(new QueryParam(SyncConst.ClntFormResultItems.TableName, SyncConst.ClntFormResultItems.SAreaID, SyncConst.ClntFormResultItems.SAreaID));
			qPrms.Add(new QueryParam(SyncConst.ClntFormResultItems.TableName, SyncConst.ClntFormResultItems.SystemID, SyncConst.ClntFormResultItems.SystemID));
			qPrms.Add(new QueryParam(SyncConst.ClntFormResultItems.TableName, SyncConst.ClntFormResultItems.ClntFormResultID, SyncConst.ClntFormResultItems.ClntFormResultID));

			return new PrepQuery(query, qPrms);
		}
		
		protected override PrepQuery GetChildTableNotSentCountQuery()
		{
			string skip = "";
			// Inverse of the parent filter: unless the items table is force-deleted, only items
			// whose update-number field is zero are counted; for a forced table every item of the
			// parent counts.
			if( !IsDirToForceDelete( SyncConst.ClntFormResultItems.TableName ) )
			{
				skip = String.Format( "and {0}=0", SyncConst.UpdateNumField );
			}

			QueryParamCollection qPrms = new QueryParamCollection();
			string query = "select count(*) from {1}" +
				" where {2}={0}{2} and {3}={0}{3} and {4}={0}{4}" +
				" {5}"; 
			query = String.Format(query, QueryParam.ParamsPref, 
				SyncConst.ClntFormResultItems.TableName, 
				SyncConst.ClntFormResultItems.SAreaID,
				SyncConst.ClntFormResultItems.SystemID,                
				SyncConst.ClntFormResultItems.ClntFormResultID,
				skip);

			qPrms.Add(new QueryParam(SyncConst.ClntFormResultItems.TableName, SyncConst.ClntFormResultItems.SAreaID, SyncConst.ClntFormResultItems.SAreaID));
			qPrms.Add(new QueryParam(SyncConst.ClntFormResultItems.TableName, SyncConst.ClntFormResultItems.SystemID, SyncConst.ClntFormResultItems.SystemID));
			qPrms.Add(new QueryParam(SyncConst.ClntFormResultItems.TableName, SyncConst.ClntFormResultItems.ClntFormResultID, SyncConst.ClntFormResultItems.ClntFormResultID));

			return new PrepQuery(query, qPrms);
		}
	}
}

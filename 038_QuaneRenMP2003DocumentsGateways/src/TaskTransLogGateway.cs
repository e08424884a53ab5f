/*
 * Reads, checks, deletes and saves rows of the sync task log table on behalf of callers that hold
 * a typed table. Load methods lock the shared data provider, clear the target table and fill it:
 * all rows, rows flagged as modified, rows for one document, or rows with a given sync status. The
 * existence check and the delete run single statements through the same lock. Saving hands the
 * whole caller table to the provider.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// TaskTransLogGateway - класс работы с данными из таблицы задания на синхронизацию
	/// </summary>
	public sealed class TaskTransLogGateway: Gateway
	{
		#region Queries
		/// <summary>
		/// Built once per instance. Queries that take a parameter are reused by overwriting the
		/// value inside the lock before each run.
		/// </summary>
		private PrepQuery loadAllQuery = GetLoadAllQuery();
		private PrepQuery loadByDocIDQuery = GetLoadByDocIDQuery();
		private PrepQuery loadBySyncStatusQuery = GetLoadBySyncStatusQuery();
		private PrepQuery hasSyncStatusQuery = HasSyncStatusQuery();
		private PrepQuery loadAllModifiedQuery = GetLoadAllModifiedQuery();
		private PrepQuery deleteByDocIDQuery = GetDeleteByDocIDQuery();
		#endregion

		#region constructor
		public TaskTransLogGateway(DataProvider dataProvider): base (dataProvider) { }
		#endregion

		#region public методы
		public void LoadAll(DocumentDataSet.TASKTRANSLOGDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				// No deletion-flag or status filter is applied, so every row of the log table is
				// loaded.
				dataProvider.LoadData(table, loadAllQuery);
			}
		}

		public void LoadAllModified(DocumentDataSet.TASKTRANSLOGDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				dataProvider.LoadData(table, loadAllModifiedQuery);
			}
		}

		public void LoadByDocID(int docID, DocumentDataSet.TASKTRANSLOGDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				// Loads through DirectLoad by table name and document key, so the result depends
				// on that provider call rather than on a query built here.
				dataProvider.DirectLoad(table.TableName, docID, table);
			}
		}

		/// <summary>
		/// Leaves any caller-held table untouched. Rows already loaded for this document stay in
		/// memory until the table is reloaded.
		/// </summary>
		public void DeleteByDocID(int docID)
		{
			lock (dataProvider)
			{
				deleteByDocIDQuery.Parameters.SetValue(SyncConst.TaskTransLog.DocID, docID);
				dataProvider.ExecuteNonQuery(deleteByDocIDQuery);
			}
		}

		public void LoadBySyncStatus(PDTSyncStatus syncStatus, DocumentDataSet.TASKTRANSLOGDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				// The enum is cast to int because the status column and its placeholder hold the
				// numeric value.
				loadBySyncStatusQuery.Parameters.SetValue(SyncConst.TaskTransLog.SyncStatus, (int)syncStatus);
				dataProvider.LoadData(table, loadBySyncStatusQuery);
			}
		}
		public bool HasSyncStatus(PDTSyncStatus syncStatus)
		{
			lock (dataProvider)
			{
				hasSyncStatusQuery.Parameters.SetValue(SyncConst.TaskTransLog.SyncStatus, (int)syncStatus);
				object scalarVal = dataProvider.GetScalar(hasSyncStatusQuery);
				// The query yields at most one row holding 1. When nothing matches, the scalar
				// comes back either as null or as DBNull depending on the provider, and both mean
				// false. Any non-empty value means at least one row has the status.
				return scalarVal != null && !(scalarVal is DBNull);
			}
		}

		public void Save(DocumentDataSet.TASKTRANSLOGDataTable dir)
		{
			lock (dataProvider)
			{
				// Runs inside the lock so a save cannot interleave with loads or deletes on the
				// same provider.
				dataProvider.SaveData(dir);
			}
		}
		#endregion

		#region private static запросы
		private static PrepQuery GetLoadAllQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			query = string.Format("select * from {0}", SyncConst.TaskTransLog.TableName);
			return new PrepQuery(query, paramCollection);
		}

		private static PrepQuery GetLoadAllModifiedQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			// Compares the modified flag with the literal 1, so no parameters are registered.
			query = string.Format("select * from {0} where {1}=1", SyncConst.TaskTransLog.TableName, SyncConst.TaskTransLog.IsModified);
			return new PrepQuery(query, paramCollection);
		}

		private static PrepQuery GetLoadByDocIDQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			query = string.Format("select * from {1} where {2}={0}{2}", 
				QueryParam.ParamsPref, 
				SyncConst.TaskTransLog.TableName,
				SyncConst.TaskTransLog.DocID);
			paramCollection.Add(new QueryParam(
			SyncConst.TaskTransLog.TableName, 
			SyncConst.TaskTransLog.DocID, 
			SyncConst.TaskTransLog.DocID));
			return new PrepQuery(query, paramCollection);
		}

		private static PrepQuery GetLoadBySyncStatusQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			query = string.Format("select * from {1} where {2}={0}{2}", 
				QueryParam.ParamsPref, 
				SyncConst.TaskTransLog.TableName,
				SyncConst.TaskTransLog.SyncStatus);
			paramCollection.Add(new QueryParam(
			SyncConst.TaskTransLog.TableName, 
			SyncConst.TaskTransLog.SyncStatus, 
			SyncConst.TaskTransLog.SyncStatus));
			return new PrepQuery(query, paramCollection);
		}

		private static PrepQuery HasSyncStatusQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			// "distinct 1" collapses any number of matching rows to a single constant row, which
			// is enough for the existence test.
			query = string.Format("select distinct 1 from {1} where {2}={0}{2}", 
				QueryParam.ParamsPref, 
				SyncConst.TaskTransLog.TableName,
				SyncConst.TaskTransLog.SyncStatus);
			paramCollection.Add(new QueryParam(
			SyncConst.TaskTransLog.TableName, 
			SyncConst.TaskTransLog.SyncStatus, 
			SyncConst.TaskTransLog.SyncStatus));
			return new PrepQuery(query, paramCollection);
		}

		private static PrepQuery GetDeleteByDocIDQuery()
		{
			QueryParamCollection paramCollection = new QueryParamCollection();
			string query = "";
			// Deletes every log row for the document ID. No deletion-flag test applies, so flagged
			// rows go too.
			query = string.Format("delete from {1} where {2}={0}{2}", 
				QueryParam.ParamsPref, 
				SyncConst.TaskTransLog.TableName,
				SyncConst.TaskTransLog.DocID);
			paramCollection.Add(new QueryParam(
			SyncConst.TaskTransLog.TableName, 
			SyncConst.TaskTransLog.DocID, 
			SyncConst.TaskTransLog.DocID));
			return new PrepQuery(query, paramCollection);
		}
		#endregion
	}
}

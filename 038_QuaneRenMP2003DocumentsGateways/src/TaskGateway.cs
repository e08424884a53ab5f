/*
 * Reads, updates and deletes TASK rows of a DocumentDataSet through the shared DataProvider. Each
 * query is built once per instance from SyncConst names as a PrepQuery. Public methods write
 * parameter values into that query and execute it while holding a lock on the provider, so another
 * thread using the same gateway cannot change the values between setting and running. The read
 * queries join TASK to the local document table on the document id and keep a task only while its
 * document's delete flag is 0; the per-user reads also require an alive parent document. Loaders
 * clear the target table first, whereas SaveTask writes the dataset's TASK table back as it
 * stands.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	public sealed class TaskGateway : Gateway
	{
		private PrepQuery setTaskStatusQuery = GetSetTaskStatusQuery();
		private PrepQuery loadTaskByTaskDocIDQuery = GetTaskByTaskDocIDQuery();
		private PrepQuery loadTaskByParentDocIDQuery = GetTaskByParentDocIDQuery();
		private PrepQuery loadAllTasksQuery = LoadAllTasksQuery();
		private PrepQuery loadAllTasksByUserIDQuery = GetAllTasksByUserIDQuery();
		private PrepQuery loadCurrentTasksByUserIDQuery = GetCurrentTasksByUserIDQuery();
		private PrepQuery deleteTaskByTaskDocIDQuery = GetDeleteTaskByTaskDocIDQuery();

		public TaskGateway(DataProvider dataProvider) : base(dataProvider)
		{
		}

		/// <summary>
		/// Both values must be set before executing: TaskStatus fills the set clause and DocID the
		/// where clause, so only rows with that document id change.
		/// </summary>
		public void SetTaskStatus(int taskDocID, int taskStatus)
		{
			lock (dataProvider)
			{
				setTaskStatusQuery.Parameters.SetValue(SyncConst.Task.DocID, taskDocID);
				setTaskStatusQuery.Parameters.SetValue(SyncConst.Task.TaskStatus, taskStatus);
				dataProvider.ExecuteNonQuery(setTaskStatusQuery);
			}
		}

		public void LoadTaskByTaskDocID(int taskDocID, DocumentDataSet.TASKDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				dataProvider.DirectLoad(table.TableName, taskDocID, table);
			}
		}

		/// <summary>
		/// parentID is matched against ParentDocID of the local document table, so this returns the
		/// tasks whose documents are children of that parent.
		/// </summary>
		public void LoadTasks(int parentID, DocumentDataSet.TASKDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				loadTaskByParentDocIDQuery.Parameters.SetValue(SyncConst.LocalDoc.ParentDocID, parentID);
				dataProvider.LoadData(table, loadTaskByParentDocIDQuery);
			}
		}

		public void LoadAllTasks(DocumentDataSet.TASKDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				dataProvider.LoadData(table, loadAllTasksQuery);
			}
		}

		public void SaveTask(DocumentDataSet dataSet)
		{
			lock(dataProvider)
			{
				// The TASK table is passed to SaveData without clearing or reloading, so whatever
				// state the caller left in it is what gets saved.
				dataProvider.SaveData(dataSet.TASK);
			}
		}

		/// <summary>
		/// Loads every task assigned to userID, whatever its status, as long as its document and
		/// parent document are alive; GetCurrentTasksByUserIDQuery narrows the same result by
		/// status.
		/// </summary>
		public void GetAllTasksByUserIDQuery(int userID, DocumentDataSet.TASKDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				loadAllTasksByUserIDQuery.Parameters.SetValue(SyncConst.Task.TaskUserID, userID);
				dataProvider.LoadData(table, loadAllTasksByUserIDQuery);
			}
		}

		public void GetCurrentTasksByUserIDQuery(int userID, DocumentDataSet.TASKDataTable table)
		{
			lock(dataProvider)
			{
				table.Clear();
				loadCurrentTasksByUserIDQuery.Parameters.SetValue(SyncConst.Task.TaskUserID, userID);
				dataProvider.LoadData(table, loadCurrentTasksByUserIDQuery);
			}
		}

		/// <summary>
		/// The statement deletes from TASK only; the matching local document row is left in place.
		/// </summary>
		public void DeleteTaskByTaskDocID(int taskDocID)
		{
			lock(dataProvider)
			{
				deleteTaskByTaskDocIDQuery.Parameters.SetValue(SyncConst.Task.DocID, taskDocID);
				dataProvider.ExecuteNonQuery(deleteTaskByTaskDocIDQuery);
			}
		}

		private static PrepQuery GetSetTaskStatusQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			qText = String.Format("update {1} set {2}={0}{2} where {3}={0}{3}",
				QueryParam.ParamsPref,
				SyncConst.Task.TableName,
				SyncConst.Task.TaskStatus,
				SyncConst.Task.DocID
				);

			parameters.Add(new QueryParam(SyncConst.Task.TableName, SyncConst.Task.TaskStatus, SyncConst.Task.TaskStatus));
			parameters.Add(new QueryParam(SyncConst.Task.TableName, SyncConst.Task.DocID, SyncConst.Task.DocID));

			return new PrepQuery(qText, parameters);
		}

		private static PrepQuery GetTaskByTaskDocIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			// Filters TASK by document id and joins the local document table on that id, so a task
			// whose document has a nonzero delete flag yields no row.
			qText = String.Format("select {1}.* from {1},{2} where {1}.{3}={0}{3} and {1}.{3}={2}.{4} and {2}.{5}=0",
				QueryParam.ParamsPref,
				SyncConst.Task.TableName,
				SyncConst.LocalDoc.TableName,
				SyncConst.Task.DocID,
				SyncConst.LocalDoc.DocID,
				SyncConst.DelFlagField
				);

			parameters.Add(new QueryParam(SyncConst.Task.TableName, SyncConst.Task.DocID, SyncConst.Task.DocID));
			return new PrepQuery(qText, parameters);
		}

		private static PrepQuery GetTaskByParentDocIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			// The parent-id condition sits on the local document table, so its parameter is
			// registered under that table's name, not under TASK.
			qText = String.Format("select {1}.* from {1},{2} where {2}.{5}={0}{5} and {1}.{3}={2}.{4} and {2}.{6}=0",
				QueryParam.ParamsPref,
				SyncConst.Task.TableName,
				SyncConst.LocalDoc.TableName,
				SyncConst.Task.DocID,
				SyncConst.LocalDoc.DocID,
				SyncConst.LocalDoc.ParentDocID,
				SyncConst.DelFlagField
				);

			parameters.Add(new QueryParam(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.ParentDocID, SyncConst.LocalDoc.ParentDocID));
			return new PrepQuery(qText, parameters);
		}

		private static PrepQuery LoadAllTasksQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			// With no parameters, this returns every task whose local document has delete flag 0.
			qText = String.Format("select {1}.* from {1},{2} where {1}.{3}={2}.{4} and {2}.{5}=0",
				QueryParam.ParamsPref,
				SyncConst.Task.TableName,
				SyncConst.LocalDoc.TableName,
				SyncConst.Task.DocID,
				SyncConst.LocalDoc.DocID,
				SyncConst.DelFlagField
				);

			return new PrepQuery(qText, parameters);
		}

		private static PrepQuery GetAllTasksByUserIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			// The local document table appears twice, once for the task's own document and once
			// under the alias PARENTDOC, joined on ParentDocID equal to PARENTDOC's DocID. Because
			// this is an inner join, a task is also left out when its document has no matching
			// parent row.
			qText = String.Format("select {1}.* from {1},{2} inner join {2} {3} on {2}.{6}={3}.{5} where {1}.{8}={0}{8} and {1}.{4}={2}.{5} and {2}.{7}=0 and {3}.{7}=0",
				QueryParam.ParamsPref,
				SyncConst.Task.TableName,
				SyncConst.LocalDoc.TableName,
				"PARENTDOC",
				SyncConst.Task.DocID,
				SyncConst.LocalDoc.DocID,
				SyncConst.LocalDoc.ParentDocID,
				SyncConst.DelFlagField,
				SyncConst.Task.TaskUserID
				);

			parameters.Add(new QueryParam(SyncConst.Task.TableName, SyncConst.Task.TaskUserID, SyncConst.Task.TaskUserID));
			return new PrepQuery(qText, parameters);
		}

		private static PrepQuery GetCurrentTasksByUserIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			// Same joins as the all-tasks query, plus a status filter: the Denied and Stoped enum
			// values are cast to int and formatted into the SQL as literals, so excluding them
			// needs no extra parameters.
			qText = String.Format("select {1}.* from {1},{2} inner join {2} {3} on {2}.{6}={3}.{5} where {1}.{8}={0}{8} and {9} not in ({10},{11}) and {1}.{4}={2}.{5} and {2}.{7}=0 and {3}.{7}=0",
				QueryParam.ParamsPref,
				SyncConst.Task.TableName,
				SyncConst.LocalDoc.TableName,
				"PARENTDOC",
				SyncConst.Task.DocID,
				SyncConst.LocalDoc.DocID,
				SyncConst.LocalDoc.ParentDocID,
				SyncConst.DelFlagField,
				SyncConst.Task.TaskUserID,
				SyncConst.Task.TaskStatus,
				(int)TaskStatus.Denied,
				(int)TaskStatus.Stoped
				);

			parameters.Add(new QueryParam(SyncConst.Task.TableName, SyncConst.Task.TaskUserID, SyncConst.Task.TaskUserID));
			return new PrepQuery(qText, parameters);
		}

		private static PrepQuery GetDeleteTaskByTaskDocIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			string qText = null;

			// Matches on DocID only, so every TASK row carrying that document id is removed.
			qText = String.Format("delete from {1} where {2}={0}{2}",
				QueryParam.ParamsPref,
				SyncConst.Task.TableName,
				SyncConst.Task.DocID
				);

			parameters.Add(new QueryParam(SyncConst.Task.TableName, SyncConst.Task.DocID, SyncConst.Task.DocID));
			return new PrepQuery(qText, parameters);
		}
	} //class TaskGateway
} //namespace QuaneRen.MP2003.Documents.Gateways

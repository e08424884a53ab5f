/*
 * Keeps the server-side sync bookkeeping for task documents: it records each task's sync status in
 * a transaction log table, decides whether a task may be received, and deletes tasks, documents,
 * log rows and reference tables that are no longer needed. The task, document and log gateways are
 * created on first use and share this instance's DataProvider. Prepared queries are built once per
 * instance, and their parameters are set again on each call under a lock on the DataProvider.
 * Multi-step deletes open their own transaction only when none is active, so a caller can wrap
 * several calls in one transaction.
 */
using System;
using QuaneRen.MP2003.Documents;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using SM = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways
{
	/// <summary>
	/// Every public operation calls CheckDisposed first, so none of them works on a disposed
	/// gateway.
	/// </summary>
	public class DocumentGateway : ServiceGatewayBase
	{
		#region Fields
		/// <summary>
		/// Created on first use by whichever method needs it, then reused for the rest of this
		/// instance's life.
		/// </summary>
		private TaskTransLogGateway taskTransLogGateway;
		private QuaneRen.MP2003.Documents.Gateways.DocumentGateway docGateway;
		private TaskGateway taskGateway;
		/// <summary>
		/// Each prepared query is built once per instance by a static builder. Its parameter values
		/// are changed on every call, so setting them and running the query must stay under one
		/// lock.
		/// </summary>
		private readonly PrepQuery loadAllUserTaskQuery = GetAllUserTaskQuery();
		private readonly PrepQuery loadAllTaskQuery = GetAllTaskQuery();
		private readonly PrepQuery loadAllLocalDocQuery = GetAllLocalDocQuery();
		private readonly PrepQuery loadLocalDocByDocIDQuery = GetLocalDocByDocIDQuery();
		private readonly PrepQuery loadLocalDocItemsByDocIDQuery = GetLocalDocItemsByDocIDQuery();
		private readonly PrepQuery loadLocalDocByParentDocIDQuery = GetLocalDocByParentDocIDQuery();
		/// <summary>
		/// This query takes no parameters, so it can run without the lock used by the Load helpers.
		/// </summary>
		private readonly PrepQuery deleteGarbageTaskSyncStatusQuery = GetDeleteGarbageTaskSyncStatusQuery();
		#endregion

		#region .ctor

		public DocumentGateway()
		{
		}

		#endregion

		#region Operations

		/// <summary>
		/// ForPDT is an alias with the same value as Task (0), so the two compare equal.
		/// </summary>
		public enum ReceiveType
		{
			Task = 0,
			TaskList = 1,
			ForPDT = Task
		}

		/// <summary>
		/// Returns true when the task has no log row, when its row has ISMODIFIED 0, or when its
		/// status is TaskSent. For example, a row with ISMODIFIED 1 and status TaskReceived returns
		/// false. Only the first loaded row is checked, and receiveType does not affect the result.
		/// </summary>
		public bool AllowReceive(int taskDocID, ReceiveType receiveType)
		{
			CheckDisposed();

			if (taskTransLogGateway == null)
				taskTransLogGateway = new TaskTransLogGateway(DataProvider);

			DocumentDataSet.TASKTRANSLOGDataTable table = new DocumentDataSet.TASKTRANSLOGDataTable();
			taskTransLogGateway.LoadByDocID(taskDocID, table);

			// A task with no log entry has never been synced, so nothing blocks receiving it.
			if (table.Rows.Count == 0)
				return true;

			DocumentDataSet.TASKTRANSLOGRow row = (DocumentDataSet.TASKTRANSLOGRow)table.Rows[0];
			if (row.ISMODIFIED == 0)
				return true;

			if (row.SYNCSTATUS == (int)PDTSyncStatus.TaskSent)
				return true;

			return false;			
		}

		/// <summary>
		/// Writes TaskPreparedForReceive to the task's log row, creating the row if it does not
		/// exist.
		/// </summary>
		public void PrepareTaskForReceive(int taskDocID)
		{
			CheckDisposed();
			SetTaskStatus(taskDocID, PDTSyncStatus.TaskPreparedForReceive);
		}

		/// <summary>
		/// After this call, DeleteTaskList skips the task and both ClearArtGarbage and ClearCompany
		/// do nothing while the row keeps this status.
		/// </summary>
		public void SetTaskReceived(int taskDocID)
		{
			CheckDisposed();
			SetTaskStatus(taskDocID, PDTSyncStatus.TaskReceived);
		}

		public void PrepareTaskForSend(int taskDocID)
		{
			CheckDisposed();
		}

		/// <summary>
		/// Marks the task as sent. AllowReceive then returns true for it even if ISMODIFIED is set.
		/// </summary>
		public void SetTaskSent( int taskDocID )
		{
			CheckDisposed();
			SetTaskStatus(taskDocID, PDTSyncStatus.TaskSent);
		}

		/// <summary>
		/// Deletes every task whose log rows have no TaskReceived status, together with its
		/// document and its log rows. Tasks with no log row at all are deleted too. Tasks the
		/// device has received are kept.
		/// </summary>
		public void DeleteTaskList()
		{
			CheckDisposed();

			if (taskGateway == null)
				taskGateway = new TaskGateway(DataProvider);
	
			if (docGateway == null)
				docGateway = new QuaneRen.MP2003.Documents.Gateways.DocumentGateway(DataProvider);

			if (taskTransLogGateway == null)
				taskTransLogGateway = new TaskTransLogGateway(DataProvider);

			DocumentDataSet.TASKTRANSLOGDataTable taskTransLogTable = new DocumentDataSet.TASKTRANSLOGDataTable();
			taskTransLogGateway.LoadAll(taskTransLogTable);

			DocumentDataSet.TASKDataTable taskTable = new DocumentDataSet.TASKDataTable();
			LoadAllTask(taskTable);
			
			foreach(DocumentDataSet.TASKRow taskRow in taskTable.Rows)
			{				
				// A task stays deletable unless one of its matching log rows has the TaskReceived
				// status. The inner loop scans the whole log table for each task.
				bool needCheck = true;
				foreach (DocumentDataSet.TASKTRANSLOGRow taskTransLogRow in taskTransLogTable.Rows)
				{
					if (taskTransLogRow.DOCID == taskRow.DOCID)
					{
						if (taskTransLogRow.SYNCSTATUS == (int)PDTSyncStatus.TaskReceived)                        
						{
							needCheck = false;
							break;
						}                        
					}                                        
				}                
				
				if (needCheck)
				{
					bool needCommit = false;
					try 
					{
						// Each task is deleted in its own transaction when no outer one is active.
						// A failure rolls back only the current task: earlier tasks stay deleted
						// and the exception goes on to the caller.
						if (!DataProvider.InTransaction)
						{
							DataProvider.BeginTransaction();
							needCommit = true;
						}
						
						// The task, its document and its log rows are deleted together, so a
						// failure partway through leaves none of the three half-removed when this
						// method owns the transaction.
						taskGateway.DeleteTaskByTaskDocID(taskRow.DOCID);
						docGateway.DeleteDocument(taskRow.DOCID);
						taskTransLogGateway.DeleteByDocID(taskRow.DOCID);
						if (needCommit)
							DataProvider.Commit();
					}
					catch(Exception)
					{
						if (needCommit)
							DataProvider.Rollback();
						throw;
					}					
				}				
			}							
		}

		/// <summary>
		/// The order matters. Log rows of vanished tasks go first. Child documents whose parent is
		/// missing or flagged deleted go next. Deleting those children can leave a parent with no
		/// children, and the last step then removes that parent.
		/// </summary>
		public void ClearDocGarbage()
		{
			CheckDisposed();
			DeleteGarbageTaskTransLog();
			DeleteGarbageTaskDoc();
      DeleteGarbageParentDoc();
		}

		/// <summary>
		/// Does nothing while any log row has the TaskReceived status. Otherwise it empties the
		/// EXBARC, PACK, ART, GRP and Unit tables in that order.
		/// </summary>
		public void ClearArtGarbage()
		{
			CheckDisposed();

			TaskTransLogGateway taskTransLogGateway =
				new TaskTransLogGateway( DataProvider );
			DocumentDataSet.TASKTRANSLOGDataTable table =
				new DocumentDataSet.TASKTRANSLOGDataTable();
			taskTransLogGateway.LoadBySyncStatus(PDTSyncStatus.TaskReceived, table);
			if (table.Rows.Count != 0)
				return;

			DataProvider.ClearTable( SM.Exbarc.TableName );
			DataProvider.ClearTable( SM.Pack.TableName );
			DataProvider.ClearTable( SM.ART.TableName );
			DataProvider.ClearTable( SM.Grp.TableName );
			DataProvider.ClearTable( SM.Unit.TableName );
		}

		public void CreateExbarcIndexes()
		{
		}

		public void CreatePackIndexes()
		{
		}

		public void CreateArtIndexes()
		{
		}

		public void CreateGrpIndexes()
		{
		}

		/// <summary>
		/// Uses the same TaskReceived check as ClearArtGarbage, so the company table is kept while
		/// any task is still marked as received.
		/// </summary>
		public void ClearCompany()
		{
			CheckDisposed();

			if (!AllowArtGarbageAction)
				return;

            DataProvider.ClearTable(SM.Company.TableName);
		}

		/// <summary>
		/// Sets the shared items query to the given document ID and returns a read stream of the
		/// matching LocalDocItems rows. The parameter is set on the instance's single query object,
		/// so each call replaces the previous value.
		/// </summary>
		public ITableReadStream GetLocalDocItems(int docID)
		{
			CheckDisposed();
			
			loadLocalDocItemsByDocIDQuery.Parameters.SetValue(SM.LocalDocItems.DocID, docID);

			ITableReadStream resultStream = DataProvider.GetReadStream(loadLocalDocItemsByDocIDQuery);
            
			return resultStream;
		}
		#endregion

		#region Properties
		
		/// <summary>
		/// True only when no log row has the TaskReceived status. The log gateway is created here
		/// if no earlier call has created it.
		/// </summary>
		private bool AllowArtGarbageAction
		{
			get
			{
				if (taskTransLogGateway == null)
					taskTransLogGateway = new TaskTransLogGateway(DataProvider);

				return ! taskTransLogGateway.HasSyncStatus(PDTSyncStatus.TaskReceived);
			}
		}
		#endregion

		#region Help methods
		
		//Drop/create
		private PrepQuery DropTableSQL(string tableName)
		{
			// The table name is joined straight into the SQL text. Every call in this class passes
			// a table-name constant.
			string commandText = "drop table " + tableName;
			QueryParamCollection parameters = new QueryParamCollection();

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);
			return prepQuery;
		}

		/// <summary>
		/// Drops and recreates the EXBARC table with the schema from CreateExbarcSQL. A transaction
		/// is opened only when none is active; when one is active, the caller commits or rolls
		/// back.
		/// </summary>
		private void RecreateExbarc()
		{
			bool needCommit = false;
			try 
			{
				if (!DataProvider.InTransaction)
				{
					DataProvider.BeginTransaction();
					needCommit = true;
				}
				DataProvider.ExecuteNonQuery(DropTableSQL(SM.Exbarc.TableName));
				DataProvider.ExecuteNonQuery(CreateExbarcSQL());
				if (needCommit)
					DataProvider.Commit();
			}
			catch(Exception)
			{
				if (needCommit)
					DataProvider.Rollback();
				throw;
			}			
		}

		/// <summary>
		/// Opens a transaction before calling RecreateExbarc. RecreateExbarc then sees
		/// InTransaction and leaves the commit to this method, so the drop, create and index steps
		/// share one transaction.
		/// </summary>
		private void ClearExbarc()
		{
			bool needCommit = false;
			try 
			{
				if (!DataProvider.InTransaction)
				{
					DataProvider.BeginTransaction();
					needCommit = true;
				}
                RecreateExbarc();
                CreateExbarcIndexes();
				if (needCommit)
					DataProvider.Commit();
			}
			catch(Exception)
			{
				if (needCommit)
					DataProvider.Rollback();
				throw;
			}			
		}

		/// <summary>
		/// Same pattern as RecreateExbarc, applied to the PACK table with CreatePackSQL.
		/// </summary>
		private void RecreatePack()
		{
			bool needCommit = false;
			try 
			{
				if (!DataProvider.InTransaction)
				{
					DataProvider.BeginTransaction();
					needCommit = true;
				}
				DataProvider.ExecuteNonQuery(DropTableSQL(SM.Pack.TableName));
				DataProvider.ExecuteNonQuery(CreatePackSQL());
				if (needCommit)
					DataProvider.Commit();
			}
			catch(Exception)
			{
				if (needCommit)
					DataProvider.Rollback();
				throw;
			}
		}

		/// <summary>
		/// Wraps RecreatePack and CreatePackIndexes in one transaction when none is already active.
		/// </summary>
		private void ClearPack()
		{
			bool needCommit = false;
			try 
			{
				if (!DataProvider.InTransaction)
				{
					DataProvider.BeginTransaction();
					needCommit = true;
				}
                RecreatePack();
                CreatePackIndexes();
				if (needCommit)
					DataProvider.Commit();
			}
			catch(Exception)
			{
				if (needCommit)
					DataProvider.Rollback();
				throw;
			}			
		}

		/// <summary>
		/// Same pattern as RecreateExbarc, applied to the ART table with CreateArtSQL.
		/// </summary>
		private void RecreateArt()
		{
			bool needCommit = false;
			try 
			{
				if (!DataProvider.InTransaction)
				{
					DataProvider.BeginTransaction();
					needCommit = true;
				}
				DataProvider.ExecuteNonQuery(DropTableSQL(SM.ART.TableName));
				DataProvider.ExecuteNonQuery(CreateArtSQL());
				if (needCommit)
					DataProvider.Commit();
			}
			catch(Exception)
			{
				if (needCommit)
					DataProvider.Rollback();
				throw;
			}
		}

		/// <summary>
		/// Wraps RecreateArt and CreateArtIndexes in one transaction when none is already active.
		/// </summary>
		private void ClearArt()
		{
			bool needCommit = false;
			try 
			{
				if (!DataProvider.InTransaction)
				{
					DataProvider.BeginTransaction();
					needCommit = true;
				}
                RecreateArt();
                CreateArtIndexes();
				if (needCommit)
					DataProvider.Commit();
			}
			catch(Exception)
			{
				if (needCommit)
					DataProvider.Rollback();
				throw;
			}			
		}

		/// <summary>
		/// Same pattern as RecreateExbarc, applied to the GRP table with CreateGrpSQL.
		/// </summary>
		private void RecreateGrp()
		{
			bool needCommit = false;
			try 
			{
				if (!DataProvider.InTransaction)
				{
					DataProvider.BeginTransaction();
					needCommit = true;
				}
				DataProvider.ExecuteNonQuery(DropTableSQL(SM.Grp.TableName));
				DataProvider.ExecuteNonQuery(CreateGrpSQL());
				if (needCommit)
					DataProvider.Commit();
			}
			catch(Exception)
			{
				if (needCommit)
					DataProvider.Rollback();
				throw;
			}
		}

		/// <summary>
		/// Wraps RecreateGrp and CreateGrpIndexes in one transaction when none is already active.
		/// </summary>
		private void ClearGrp()
		{
			bool needCommit = false;
			try 
			{
				if (!DataProvider.InTransaction)
				{
					DataProvider.BeginTransaction();
					needCommit = true;
				}
                RecreateGrp();
                CreateGrpIndexes();
				if (needCommit)
					DataProvider.Commit();
			}
			catch(Exception)
			{
				if (needCommit)
					DataProvider.Rollback();
				throw;
			}
		}


		/// <summary>
		/// Upserts the task's log row. If none exists, a new row is added with ISMODIFIED 0 and
		/// status DocNotSync, and that status is then overwritten with syncStatus. If rows exist,
		/// only the first is changed and ISMODIFIED keeps its stored value.
		/// </summary>
		private void SetTaskStatus(int taskDocID, PDTSyncStatus syncStatus)
		{
			DocumentDataSet.TASKTRANSLOGRow row = null;
			if (taskTransLogGateway == null)
				taskTransLogGateway = new TaskTransLogGateway(DataProvider);

			DocumentDataSet.TASKTRANSLOGDataTable table = new DocumentDataSet.TASKTRANSLOGDataTable();
			taskTransLogGateway.LoadByDocID( taskDocID, table );
			
			if (table.Rows.Count == 0)
			{
				row = table.NewTASKTRANSLOGRow();
				row.DOCID = taskDocID;
				row.ISMODIFIED = 0;
				row.SYNCSTATUS = (int)PDTSyncStatus.DocNotSync;
				table.Rows.Add(row);
			}
			else
				row = (DocumentDataSet.TASKTRANSLOGRow)table.Rows[0];

			// Set after the branch so that both new and existing rows get the requested status
			// before Save writes the table back.
			row.SYNCSTATUS = (int)syncStatus;
						
			taskTransLogGateway.Save(table);
		}

		private void DeleteGarbageTaskTransLog()
		{
			// Removes log rows whose DocID no longer appears in the task table, for example after
			// DeleteTaskList or other code removed the tasks.
			DataProvider.ExecuteNonQuery(deleteGarbageTaskSyncStatusQuery);
		}

		/// <summary>
		/// A document with a PARENTDOCID is deleted when its parent row is missing or has
		/// DelFlagField equal to 1. Documents without a parent are left for DeleteGarbageParentDoc.
		/// </summary>
		private void DeleteGarbageTaskDoc()
		{						
			DocumentDataSet.LOCALDOCDataTable mainDocTable = new DocumentDataSet.LOCALDOCDataTable();

			if (docGateway == null)
				docGateway = new QuaneRen.MP2003.Documents.Gateways.DocumentGateway(DataProvider);

			LoadAllLocalDoc(mainDocTable);
			foreach(DocumentDataSet.LOCALDOCRow mainDocRow in mainDocTable.Rows)
			{
				if (! mainDocRow.IsPARENTDOCIDNull())
				{
          DocumentDataSet.LOCALDOCDataTable docTable = new DocumentDataSet.LOCALDOCDataTable();
          LoadLocalDocByDocID(mainDocRow.PARENTDOCID, docTable);
					// Count 0 means the parent row no longer exists. Otherwise the parent's delete
					// flag is read from the first returned row.
					if (docTable.Rows.Count == 0 || (Convert.ToInt32(docTable.Rows[0][SM.DelFlagField]) == 1))
					{
						docGateway.DeleteDocument(mainDocRow.DOCID);
					}					
				}
			}			
		}

    /// <summary>
    /// A document with no PARENTDOCID is deleted when no document names it as parent. This runs
    /// after DeleteGarbageTaskDoc, so it also catches parents whose children were just removed.
    /// </summary>
    private void DeleteGarbageParentDoc()
    {						
      DocumentDataSet.LOCALDOCDataTable mainDocTable = new DocumentDataSet.LOCALDOCDataTable();

      if (docGateway == null)
        docGateway = new QuaneRen.MP2003.Documents.Gateways.DocumentGateway(DataProvider);

      LoadAllLocalDoc(mainDocTable);
      foreach(DocumentDataSet.LOCALDOCRow mainDocRow in mainDocTable.Rows)
      {
        if (mainDocRow.IsPARENTDOCIDNull())
        {
          DocumentDataSet.LOCALDOCDataTable docTable = new DocumentDataSet.LOCALDOCDataTable();
          LoadLocalDocByParentDocID(mainDocRow.DOCID, docTable);
          if (docTable.Rows.Count == 0)
          {
            docGateway.DeleteDocument(mainDocRow.DOCID);
          }					
        }
      }			
    }

		/// <summary>
		/// Clears the table first so each load replaces earlier rows instead of merging with them.
		/// The lock keeps other loads on the same DataProvider from running at the same time.
		/// </summary>
		private void LoadAllLocalDoc(DocumentDataSet.LOCALDOCDataTable table)
		{
			lock(DataProvider)
			{
				table.Clear();
				DataProvider.LoadData(table, loadAllLocalDocQuery);
			}
		}

		/// <summary>
		/// The lock covers both setting the parameter and loading, so another thread cannot change
		/// the shared query's user ID in between.
		/// </summary>
		private void LoadAllUserTask(DocumentDataSet.TASKDataTable table, int userID)
		{
			lock(DataProvider)
			{
				table.Clear();
				loadAllUserTaskQuery.Parameters.SetValue(SM.Task.TaskUserID, userID);
				DataProvider.LoadData(table, loadAllUserTaskQuery);
			}
		}

		private void LoadAllTask(DocumentDataSet.TASKDataTable table)
		{
			lock(DataProvider)
			{
				table.Clear();
				DataProvider.LoadData(table, loadAllTaskQuery);
			}
		}        

		/// <summary>
		/// The lock covers both setting the parameter and loading, so another thread cannot change
		/// the shared query's DocID in between. The result is zero rows or the matching rows for
		/// docID.
		/// </summary>
		private void LoadLocalDocByDocID(int docID, DocumentDataSet.LOCALDOCDataTable table)
		{
			lock(DataProvider)
			{
				table.Clear();
				loadLocalDocByDocIDQuery.Parameters.SetValue(SM.LocalDoc.DocID, docID);
				DataProvider.LoadData(table, loadLocalDocByDocIDQuery);
			}
		}

    /// <summary>
    /// Loads the documents whose PARENTDOCID equals the given ID. An empty result tells
    /// DeleteGarbageParentDoc that the document has no children.
    /// </summary>
    private void LoadLocalDocByParentDocID(int parentDocID, DocumentDataSet.LOCALDOCDataTable table)
    {
      lock(DataProvider)
      {
        table.Clear();
        loadLocalDocByParentDocIDQuery.Parameters.SetValue(SM.LocalDoc.ParentDocID, parentDocID);
        DataProvider.LoadData(table, loadLocalDocByParentDocIDQuery);
      }
    }
    #endregion
		
		#region Cteate parametrized queries

		/// <summary>
		/// Selects every row of the LocalDoc table. The query has no parameters.
		/// </summary>
		private static PrepQuery GetAllLocalDocQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			string commandText = "";
			commandText = String.Format("select * from {0}", SM.LocalDoc.TableName);

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		/// <summary>
		/// Builds "select * from T where C=" followed by ParamsPref and C, where T is the task
		/// table and C is the task user column. The parameter name is the column name, which is the
		/// key later passed to SetValue.
		/// </summary>
		private static PrepQuery GetAllUserTaskQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			string commandText = "";
			commandText = String.Format("select * from {1} where {2}={0}{2}",
					QueryParam.ParamsPref,
					SM.Task.TableName,
					SM.Task.TaskUserID);

			parameters.Add(new QueryParam(SM.Task.TableName, SM.Task.TaskUserID, SM.Task.TaskUserID));
			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;			
		}

		/// <summary>
		/// Only the table name is used by the format string. ParamsPref is passed as argument 0 but
		/// never appears in it, so the query has no parameter.
		/// </summary>
		private static PrepQuery GetAllTaskQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			string commandText = "";
			commandText = String.Format("select * from {1}",
				QueryParam.ParamsPref,
				SM.Task.TableName);

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;			
		}

		/// <summary>
		/// Same pattern as the user query: LocalDoc rows filtered on DocID, with the parameter
		/// named after the column.
		/// </summary>
		private static PrepQuery GetLocalDocByDocIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			string commandText = "";
			commandText = String.Format("select * from {1} where {2}={0}{2}",
				QueryParam.ParamsPref,
				SM.LocalDoc.TableName,
				SM.LocalDoc.DocID);

			parameters.Add(new QueryParam(SM.LocalDoc.TableName, SM.LocalDoc.DocID, SM.LocalDoc.DocID));
			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;			
		}

		/// <summary>
		/// LocalDocItems rows filtered on their DocID column. GetLocalDocItems fills in the value
		/// before each read.
		/// </summary>
		private static PrepQuery GetLocalDocItemsByDocIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			string commandText = "";
			commandText = String.Format("select * from {1} where {2}={0}{2}",
				QueryParam.ParamsPref,
				SM.LocalDocItems.TableName,
				SM.LocalDocItems.DocID);

			parameters.Add(new QueryParam(SM.LocalDocItems.TableName, SM.LocalDocItems.DocID, SM.LocalDocItems.DocID));
			
            PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;			
		}

		/// <summary>
		/// LocalDoc rows filtered on ParentDocID. The parameter key is the ParentDocID column name.
		/// </summary>
		private static PrepQuery GetLocalDocByParentDocIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			string commandText = "";
			commandText = String.Format("select * from {1} where {2}={0}{2}",
				QueryParam.ParamsPref,
				SM.LocalDoc.TableName,
				SM.LocalDoc.ParentDocID);

			parameters.Add(new QueryParam(SM.LocalDoc.TableName, SM.LocalDoc.ParentDocID, SM.LocalDoc.ParentDocID));
			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;			
		}

		/// <summary>
		/// Expands to "delete from L where D not in (select E from T)": L is the log table, D its
		/// DocID column, T the task table and E the task DocID column.
		/// </summary>
		private static PrepQuery GetDeleteGarbageTaskSyncStatusQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			string commandText = "";
			commandText = String.Format("delete from {0} where {2} not in (select {3} from {1})",
				SM.TaskTransLog.TableName,
				SM.Task.TableName,
				SM.TaskTransLog.DocID,
				SM.Task.DocID);

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;			
		}

		#endregion
    
		#region DDL queries
		/// <summary>
		/// Schema used when GRP is recreated. The primary key is a separate statement in
		/// CreateGrpPK.
		/// </summary>
		private static PrepQuery CreateGrpSQL()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "CREATE TABLE GRP ( " +
                "GRPID                integer NOT NULL, " +
                "OFFERID              integer, " +
                "PARENTGRPID          integer, " +
                "GRPNAME              nvarchar(50) NOT NULL, " +
                "GRPPICTURE           image NULL, " +
                "DELFLAG              smallint NOT NULL, " +
                "UPDATENUM            integer NOT NULL )";     
			
			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		private static PrepQuery CreateGrpPK()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "ALTER TABLE GRP ADD CONSTRAINT " +
				" GRP_PK PRIMARY KEY " +
				" (GRPID);";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		/// <summary>
		/// Schema used when ART is recreated. GRPID and TAXGRPID are NOT NULL; OFFERID,
		/// COMPOSCARDID and MODGRPID may be null.
		/// </summary>
		private static PrepQuery CreateArtSQL()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "CREATE TABLE ART ( " +
				"ARTID                integer NOT NULL, " +
				"GRPID                integer NOT NULL, " +
				"OFFERID              integer, " +
				"COMPOSCARDID         integer, " +
				"TAXGRPID             integer NOT NULL, " +
				"MODGRPID             integer, " +
				"ARTNAME              nvarchar(50) NOT NULL, " +
				"ARTSNAME             nvarchar(50), " +
				"ARTCODE              integer NOT NULL, " +
				"DELFLAG              smallint NOT NULL, " +
				"UPDATENUM            integer NOT NULL )";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		private static PrepQuery CreateArtPK()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "ALTER TABLE ART ADD CONSTRAINT " +
				"ART_PK PRIMARY KEY (ARTID)";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		/// <summary>
		/// The unique index means two ART rows cannot share an ARTCODE once it exists.
		/// </summary>
		private static PrepQuery Create_IDX_ARTCODE()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "CREATE UNIQUE " +
				"INDEX XAK1ART ON ART(ARTCODE ASC)";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		/// <summary>
		/// Schema used when EXBARC is recreated. Each barcode row refers to a PACKID.
		/// </summary>
		private static PrepQuery CreateExbarcSQL()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "CREATE TABLE EXBARC ( " +
                "EXBARCID             integer NOT NULL, " +
                "PACKID               integer NOT NULL, " +
                "EXBARCTYPE           nvarchar(30) NOT NULL, " +
                "EXBARCBODY           nvarchar(30) NOT NULL, " +
                "DELFLAG              smallint NOT NULL, " +
                "UPDATENUM            integer NOT NULL )";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		/// <summary>
		/// Unlike the other primary key statements, this one does not name its constraint.
		/// </summary>
		private static PrepQuery CreateExbarcPK()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "ALTER TABLE EXBARC ADD " +
                "PRIMARY KEY (EXBARCID)";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		/// <summary>
		/// A non-unique index on the barcode body, so several rows may carry the same body.
		/// </summary>
		private static PrepQuery Create_IDX_EXBARCBODY()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "CREATE INDEX " +
                "IDX_EXBARCBODY ON EXBARC(EXBARCBODY ASC)";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		/// <summary>
		/// Schema used when PACK is recreated. Each pack refers to an ARTID and a UNITID.
		/// </summary>
		private static PrepQuery CreatePackSQL()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "CREATE TABLE PACK ( " +
				"PACKID               integer NOT NULL, " +
				"ARTID                integer NOT NULL, " +
				"BARCID               integer, " +
				"TAREID               integer, " +
				"UNITID               integer NOT NULL, " +
				"OFFERID              integer, " +
				"PROPERTYGRPID        integer, " +
				"PACKNAME             nvarchar(50), " +
				"PACKQUANT            integer NOT NULL, " +
				"QUANTMASK            integer NOT NULL, " +
				"PACKSHELFLIFE        integer NOT NULL, " +
				"PACKDTYPE            integer NOT NULL, " +
				"ISDEFAULT            smallint NOT NULL, " +
				"DELFLAG              smallint NOT NULL, " +
				"UPDATENUM            integer NOT NULL )";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		private static PrepQuery CreatePackPK()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = 
				"ALTER TABLE PACK " +
				" ADD CONSTRAINT  PACK_PK PRIMARY KEY  (PACKID)";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		/// <summary>
		/// A non-unique index on ARTID for looking up packs by article.
		/// </summary>
		private static PrepQuery Create_IDX_PACK_ARTID()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "CREATE INDEX " +
				"IDX_PACK_ARTID ON PACK(ARTID ASC)";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}

		/// <summary>
		/// A non-unique index on BARCID. The column is nullable.
		/// </summary>
		private static PrepQuery Create_IDX_PACK_BARCID()
		{
			QueryParamCollection parameters = new QueryParamCollection();

			const string commandText = "CREATE INDEX " +
				"IDX_PACK_BARCID ON PACK(BARCID ASC)";

			PrepQuery prepQuery = new PrepQuery(commandText, parameters);

			return prepQuery;
		}
		#endregion
		
	}

}

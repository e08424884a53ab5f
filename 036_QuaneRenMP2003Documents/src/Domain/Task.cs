/*
 * Models a task attached to a parent document: a TASK row holding the assigned user, date and
 * status, plus a TaskDocument that is loaded by DOCID when first needed. The static Create, Load,
 * LoadTasks and LoadAll methods build instances through a TaskGateway on the session's data
 * provider, and each instance keeps its own detached copy of the row. Instance operations first
 * check permissions and then act through TaskDocument. Save writes the document first and the task
 * row second inside one transaction. Each public method logs a failure with the current user's ID
 * and rethrows it unchanged.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Documents.Gateways;

namespace QuaneRen.MP2003.Documents.Domain
{
	public sealed class Task : SessionContextObject
	{
		/// <summary>
		/// Created in Construct from the session's data provider; used by SaveTask to write the
		/// row.
		/// </summary>
		private TaskGateway gateway;
		/// <summary>
		/// Cached task document. It stays null until a constructor supplies it or TaskDocument
		/// loads it on first read.
		/// </summary>
		private TaskDocument taskDocument;
		/// <summary>
		/// The task's own row, made from a throwaway DocumentDataSet and never added to its table.
		/// Construct fills it column by column, so later edits here do not touch the caller's
		/// table.
		/// </summary>
		private DocumentDataSet.TASKRow taskRow = new DocumentDataSet().TASK.NewTASKRow();

		/// <summary>
		/// Leaves taskDocument null, so the document is loaded on first access.
		/// </summary>
		private Task(DocumentDataSet.TASKRow taskRow, Session session)
			: base(session)
		{
			Construct(taskRow, session);
		}

		private Task(DocumentDataSet.TASKRow taskRow, TaskDocument taskDocument, Session session)
			: base(session)
		{
			// Refuses a document that belongs to a different row, so the cached taskDocument
			// always matches taskRow.DOCID.
			if (taskRow.DOCID != taskDocument.DocID)
				throw new System.ArgumentException("documentID mismatch");
			Construct(taskRow, session);
			this.taskDocument = taskDocument;
		}

		private void Construct(DocumentDataSet.TASKRow taskRow, Session session)
		{
			if (session == null) throw new System.ArgumentNullException(CultureStrings.SessionIsNull);

			gateway = new TaskGateway(session.DataProvider);
			// Copies values by column index; both rows are TASK rows of the same typed schema, so
			// the indexes line up.
			for (int i = 0; i < taskRow.Table.Columns.Count; i++)
				this.taskRow[i] = taskRow[i];
		}

		/// <summary>
		/// Checks the session, the parent and the create permission. It then rejects read-only
		/// parents, expenditures that already have a bill, and parents whose existing imported task
		/// is still live. Only after that does it create the TaskDocument and a new task row. This
		/// method does not call Save; writing the document and row is left to Save.
		/// </summary>
		public static Task Create(
			ITaskProvider taskProvider,
			bool copyItems,
			User taskUser,
			Session session)
		{
			try
			{
				//type checkings
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				if (taskProvider == null)
					throw new ArgumentNullException(CultureStrings.ParentDocIsNull);

				//permission checking
				session.DemandPermission(DocumentHelper.ConvertToPermissionObject(taskProvider.Document.DocType), UserPermission.Permission.docCreate);

				//Если документ _помечен на удаление_ или неизменяем, то нужно кидать ошибку
				if (taskProvider.Document.IsReadonly)
					throw new DocumentException(string.Format(CultureStrings.DocIsReadonly, taskProvider.Document.DocName, taskProvider.Document.DocNumber));

				//Business rule №8639
				Expenditure expenditure = taskProvider as Expenditure;
				// An expenditure that already has a bill may not get a new task.
				if (expenditure != null)
					if (expenditure.Bill != null)
						throw new DocumentException(string.Format(CultureStrings.ExpenditureNewTaskDenied, taskProvider.Document.DocNumber));

				//Если импортированная задача существует и не помечен на удаление,
				//то кидается исключение
				Task[] tasks = LoadTasks(taskProvider, session);
				// An imported task blocks creation only while its document is not marked deleted.
				foreach (Task existingTask in tasks)
				{
					if (existingTask.Status == TaskStatus.Imported && !existingTask.TaskDocument.MarkedDeleted)
						throw new DocumentException(CultureStrings.ErrTaskCreateHasImportedTask);
				}

				TaskGateway gateway = new TaskGateway(session.DataProvider);
				//No document modifying...
				TaskDocument taskDocument = TaskDocument.Create(taskProvider, copyItems, session);

				// The new row starts with status code 0; Status maps stored codes through
				// TypeConverter.ToTaskStatus.
				DocumentDataSet.TASKRow taskRow = new DocumentDataSet().TASK.NewTASKRow();
				taskRow.DOCID = taskDocument.DocID;
				taskRow.TASKUSERID = taskUser.UserID;
				taskRow.TASKUSERFULLNAME = taskUser.FullName;
				// Stored in log-date form; TaskDate converts it back with LogToDate.
				taskRow.TASKDATE = DateTimeHelper.ToLogDate(DateTime.Now);
				taskRow.TASKSTATUS = 0;
				// This constructor checks DOCID against taskDocument and caches the document, so
				// it is not loaded again.
				Task task = new Task(taskRow, taskDocument, session);
				// Links the document back to this task before its number is assigned.
				task.TaskDocument.Task = task;

				// The number comes from CreateTaskDocumentNumber, which skips values already used
				// by non-deleted documents.
				task.TaskDocument.DocNumber = CreateTaskDocumentNumber(session);

				return task;
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (System.Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Reads the TASK row for a task document ID and throws NotFoundException if there is none.
		/// With checkParentAlive set, the parent is loaded and must not be marked deleted. The
		/// returned Task is a separate instance built from the same row, so its TaskDocument is
		/// loaded again on first access.
		/// </summary>
		public static Task Load(int taskDocID, bool checkParentAlive, Session session)
		{
			try
			{
				if (session == null) throw new System.ArgumentNullException(CultureStrings.SessionIsNull);

				TaskGateway gateway = new TaskGateway(session.DataProvider);
				DocumentDataSet.TASKDataTable taskTable = new DocumentDataSet.TASKDataTable();
				gateway.LoadTaskByTaskDocID(taskDocID, taskTable);

				if (taskTable.Rows.Count == 0)
					throw new NotFoundException(string.Format(CultureStrings.TaskNotFound, taskDocID));

				Task task = new Task((DocumentDataSet.TASKRow) taskTable.Rows[0], session);
				if (checkParentAlive)
				{
					if (task.TaskDocument.ParentDocument.MarkedDeleted)
						throw new NotFoundException(string.Format(CultureStrings.ParentDocNotFound, task.TaskDocument.ParentDocument.DocID));
					task.taskDocument = null;
				}

				return new Task((DocumentDataSet.TASKRow) taskTable.Rows[0], session);
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (System.Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, session.CurUser.UserID));
				throw;
			}
		}
		/// <summary>
		/// Returns one Task for each TASK row found under the parent's DocID, in the order the
		/// gateway fills the table, or an empty array when there are none. Each task loads its
		/// document on demand.
		/// </summary>
		public static Task[] LoadTasks(ITaskProvider taskProvider, Session session)
		{
			try
			{
				if (taskProvider == null) throw new System.ArgumentNullException(CultureStrings.ParentDocIsNull);

				TaskGateway gateway = new TaskGateway(session.DataProvider);
				DocumentDataSet.TASKDataTable taskTable = new DocumentDataSet.TASKDataTable();
				gateway.LoadTasks(taskProvider.Document.DocID, taskTable);

				Task[] foundTasks = new Task[taskTable.Rows.Count];
				for (int i = 0; i < taskTable.Rows.Count; i++)
				{
					DocumentDataSet.TASKRow taskRow = (DocumentDataSet.TASKRow) taskTable.Rows[i];

					foundTasks[i] = new Task(taskRow, session);
				}

				return foundTasks;
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (System.Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Same construction as LoadTasks, but over every TASK row the gateway returns.
		/// </summary>
		public static Task[] LoadAll(Session session)
		{
			try
			{
				TaskGateway gateway = new TaskGateway(session.DataProvider);
				DocumentDataSet.TASKDataTable taskTable = new DocumentDataSet.TASKDataTable();
				gateway.LoadAllTasks(taskTable);

				Task[] foundTasks = new Task[taskTable.Rows.Count];
				for (int i = 0; i < taskTable.Rows.Count; i++)
				{
					DocumentDataSet.TASKRow taskRow = (DocumentDataSet.TASKRow) taskTable.Rows[i];
					foundTasks[i] = new Task(taskRow, session);
				}

				return foundTasks;
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (System.Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, session.CurUser.UserID));
				throw;
			}
		}

		public int TaskDocumentID
		{
			get {return taskRow.DOCID;}
		}

		/// <summary>
		/// Loads through DomainDocumentHelper.Load, passing false as its second argument, and casts
		/// the result. A document of another type therefore fails with InvalidCastException, which
		/// is logged as a system error.
		/// </summary>
		public TaskDocument TaskDocument
		{
			get
			{
				try
				{
					if (taskDocument==null)
					{
						taskDocument =  (TaskDocument) DomainDocumentHelper.Load(taskRow.DOCID, false, Session);
					}
					return taskDocument;
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, Session.CurUser.UserID));
					throw;
				}
				catch (System.Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Built as prefix, parent number, " - ", task number. With prefix "T", parent number "15"
		/// and task number "42" the code is "T15 - 42".
		/// </summary>
		public string TaskCode
		{
			get
			{
				string stringCode = string.Format("{0}{1} - {2}", TaskDocument.DocTypePrefix
					, TaskDocument.ParentDocument.DocNumber, TaskDocument.DocNumber);

				return stringCode;
			}
		}

		public int TaskAuthorID
		{
			get {return TaskDocument.OwnerUserID.Value;}
		}

		public string TaskAuthorFullName
		{
			get {return TaskDocument.OwnerUserFullName;}
		}

		public int TaskUserID
		{
			get {return taskRow.TASKUSERID;}
		}

		public string TaskUserFullName
		{
			get {return taskRow.TASKUSERFULLNAME;}
		}

		/// <summary>
		/// Converts the stored log-date value. A conversion failure is logged as a system error and
		/// rethrown.
		/// </summary>
		public DateTime TaskDate
		{
			get
			{
				try
				{
					return DateTimeHelper.LogToDate(taskRow.TASKDATE);
				}
				catch (System.Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Maps the stored integer code; an unmappable code is logged and rethrown.
		/// </summary>
		public TaskStatus Status
		{
			get
			{
				try
				{
					return TypeConverter.ToTaskStatus(taskRow.TASKSTATUS);
				}
				catch (System.Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Finishing a task that is already finished returns without doing anything. Otherwise the
		/// method refuses documents with unknown items, imported tasks, unmodifiable documents and
		/// parents marked deleted. The checks run in that order.
		/// </summary>
		public void FinishTask()
		{
			try
			{
				DemandModifyPermission();

				//Если статус не менялся, то не менять
				if(Status == TaskStatus.Finished)
					return;

				//Если докИтем является неизвестным документом, то исключение
				if(TaskDocument.HasUnknownDocumentItems)
					throw new DocumentException(string.Format(CultureStrings.TaskDocHasUnknownDocumentItems, TaskCode));

				// The target status is fixed here so both error messages can show the old and new
				// status.
				TaskStatus newTaskStatus = TaskStatus.Finished;
				if (Status == TaskStatus.Imported)
					throw new DocumentException(string.Format(CultureStrings.TaskStatusChange, Status, newTaskStatus));

				TaskDocument.CheckModifiable();

				//Если родитель помечен на удаление, то кидается исключение
				if (TaskDocument.ParentDocument.MarkedDeleted)
					throw new DocumentException(string.Format(CultureStrings.TaskStatusChangeParentDeleted, Status, newTaskStatus));

				// The status is written through DomainDocumentHelper.SetTaskStatus rather than
				// Save. The local row is updated only after that call returns, so Status keeps the
				// old value if it throws.
				DomainDocumentHelper.SetTaskStatus(TaskDocument, newTaskStatus, Session);
				taskRow.TASKSTATUS = (int) newTaskStatus;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, Session.CurUser.UserID));
				throw;
			}
			catch (System.Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Persists the document and the task row together under the permission rules in
		/// DemandModifyPermission.
		/// </summary>
		public void Save()
		{
			try
			{
				DemandModifyPermission();
				// Serialises writers that share this data provider, so the transaction check and
				// the begin are not interleaved with another Save.
				lock(Session.DataProvider)
				{
					bool isTransaction = false;
					try
					{
						// When a caller already holds a transaction, this method joins it and
						// leaves commit or rollback to that caller.
						if (!Session.DataProvider.InTransaction)
						{
							Session.DataProvider.BeginTransaction();
							isTransaction = true;
						}
						// The document is saved before the task row.
						TaskDocument.Save();
						SaveTask();
						if (isTransaction)
							Session.DataProvider.Commit();
					}
					catch (System.Exception)
					{
						// Rolls back only a transaction this method began; the exception is then
						// rethrown to the outer handler for logging.
						if (isTransaction)
							Session.DataProvider.Rollback();
						throw;
					}
				}
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, Session.CurUser.UserID));
				throw;
			}
			catch (System.Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Delegates to TaskDocument.Delete; failures are logged and rethrown.
		/// </summary>
		public void Delete()
		{
			try
			{
				TaskDocument.Delete();
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, Session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, Session.CurUser.UserID));
				throw;
			}
			catch (System.Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Requires delete permission on the parent document's firm and type, not on the task
		/// document's own type.
		/// </summary>
		public void MarkDeleted()
		{
			try
			{
				UserPermission.PermissionObject permissionObject = DocumentHelper.ConvertToPermissionObject(TaskDocument.ParentDocument.DocType);
				Session.DemandPermission(TaskDocument.ParentDocument.Firm, permissionObject, UserPermission.Permission.docDelete);
				TaskDocument.MarkDeleted();
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, Session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, Session.CurUser.UserID));
				throw;
			}
			catch (System.Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Works like the public Load but starts from a TaskDocument already in memory, and the
		/// parent check uses that document. The returned task is a new instance without that
		/// document cached.
		/// </summary>
		internal static Task Load(TaskDocument taskDocument, bool checkParentAlive, Session session)
		{
			try
			{
				if (session == null) throw new System.ArgumentNullException(CultureStrings.SessionIsNull);

				TaskGateway gateway = new TaskGateway(session.DataProvider);
				DocumentDataSet.TASKDataTable taskTable = new DocumentDataSet.TASKDataTable();
				gateway.LoadTaskByTaskDocID(taskDocument.DocID, taskTable);

				if (taskTable.Rows.Count == 0)
					throw new NotFoundException(string.Format(CultureStrings.TaskNotFound, taskDocument.DocID));

				// This constructor also throws ArgumentException when the row's DOCID differs from
				// taskDocument.DocID.
				Task task = new Task((DocumentDataSet.TASKRow) taskTable.Rows[0], taskDocument, session);
				if (checkParentAlive && taskDocument.ParentDocument.MarkedDeleted)
					throw new NotFoundException(string.Format(CultureStrings.ParentDocNotFound, task.TaskDocument.ParentDocument.DocID));

				return new Task((DocumentDataSet.TASKRow) taskTable.Rows[0], session);
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Permission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NotFound, session.CurUser.UserID));
				throw;
			}
			catch (System.Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SystemError, session.CurUser.UserID));
				throw;
			}
		}

		//Для задачи номер документа - уникальное в пределах фирмы целое положительное значение без пробелов
		private static string CreateTaskDocumentNumber(Session session)
		{
			try
			{
				if (session == null) throw new System.ArgumentNullException(CultureStrings.SessionIsNull);

				string nextNumber;
				// Keeps drawing IDs until one is not taken. If GetNextID yields 42 and a
				// non-deleted document numbered "42" exists, the loop asks for the next ID.
				do
				{
					nextNumber = DomainDocumentHelper.GetNextID(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID, session).ToString();
				}
				while (IsTaskDocumentNumberExists(nextNumber, true, session));

				return nextNumber;
			}
			catch (System.Exception ex)
			{
				QuaneRen.Globals.Log.Write(ex);
				throw;
			}
		}

		//Проверяет уникальность номера документа у родительского документа
		private static bool IsTaskDocumentNumberExists(string docNumber, bool checkDeleted, Session session)
		{
			try
			{
				if (session == null) throw new System.ArgumentNullException(CultureStrings.SessionIsNull);

				//НЕ использовать проку, т.к. номер документа уникален для фирмы
				DocumentGateway documentGateway = new DocumentGateway(session.DataProvider);
				DocumentDataSet documents = new DocumentDataSet() ;

				// Filters by document number only; no parent or document type is added to the
				// filter.
				DocumentFilter filter = new DocumentFilter();
				filter.DocNumber = docNumber;
				// With checkDeleted true, only documents whose Delflag is False count. A number
				// used only by deleted documents is therefore treated as free.
				if (checkDeleted)
					filter.Delflag = DocumentFilter.DelflagStatus.False;
				System.Data.DataTable filteredDocs = documentGateway.FindDocuments(filter);

				if (filteredDocs.Rows.Count == 0)
					return false;
				else
					return true;
			}
			catch (System.Exception ex)
			{
				QuaneRen.Globals.Log.Write(ex);
				throw;
			}
		}

		/// <summary>
		/// The assigned user and the author may modify the task without further checks. Anyone else
		/// needs docModify on the parent document's firm and type.
		/// </summary>
		private void DemandModifyPermission()
		{
			if (Session.CurUser.UserID != TaskUserID && Session.CurUser.UserID != TaskAuthorID)
				Session.DemandPermission(TaskDocument.ParentDocument.Firm,
					DocumentHelper.ConvertToPermissionObject(TaskDocument.ParentDocument.DocType),
					UserPermission.Permission.docModify);
		}

		private void SaveTask()
		{
			try
			{
				// Copies the row into a fresh dataset, so the gateway receives exactly one TASK
				// row.
				DocumentDataSet taskTableDatasetWrapper = new DocumentDataSet();
				DocumentDataSet.TASKRow taskRow = taskTableDatasetWrapper.TASK.NewTASKRow();
				for (int i = 0; i < this.taskRow.Table.Columns.Count; i++)
					taskRow[i] = this.taskRow[i];
				// Adding the copy to the table gives it the Added row state before it is passed to
				// the gateway.
				taskTableDatasetWrapper.TASK.Rows.Add(taskRow);
				gateway.SaveTask(taskTableDatasetWrapper);
			}
			catch (System.Exception ex)
			{
				Log.Write(ex);
				throw;
			}
		}
	}//class
}//namespace

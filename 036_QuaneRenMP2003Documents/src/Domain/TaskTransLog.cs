/*
 * Wraps one row of the TASKTRANSLOG table, which stores a sync status and a modified flag for each
 * task document ID. Static members create, look up, list and delete rows through
 * TaskTransLogGateway, and HasReceivedTasks checks whether any row is in the SentToBOSS status.
 * Property setters change only the wrapped in-memory row, and nothing is written until Save runs.
 * The usual order is therefore Create or Load, then set properties, then Save.
 */
using System;


using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Documents.Domain
{
	public class TaskTransLog: SessionContextObject
	{
        /// <summary>
        /// The one row this object reads and writes; it stays in the table it was created or loaded
        /// into, not the table Save builds.
        /// </summary>
        private DocumentDataSet.TASKTRANSLOGRow rowTransLog;


        private TaskTransLog(DocumentDataSet.TASKTRANSLOGRow row, Session session)
            : base(session)
        {
            rowTransLog = row;
        }


        public static TaskTransLog Create(int taskDocID, Session session)
        {
            try
            {

                // Allows one log per document: an existing row for taskDocID raises
                // DocumentException, which is logged and rethrown.
                if (Find(taskDocID, session) != null)
                    throw new DocumentException(string.Format(CultureStrings.TaskTransLogAlreadyExists, taskDocID));

                // The row goes into a fresh local table, so its RowState is Added and it is not
                // stored until Save. New rows start in the Insert status with the modified flag
                // cleared.
                DocumentDataSet.TASKTRANSLOGDataTable table = new DocumentDataSet.TASKTRANSLOGDataTable();
                DocumentDataSet.TASKTRANSLOGRow row = table.NewTASKTRANSLOGRow();
                row.DOCID = taskDocID;
                row.SYNCSTATUS = (int)PDTSyncStatus.Insert;
                row.ISMODIFIED = 0;
                table.Rows.Add(row);

                return new TaskTransLog(row, session);
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, session.CurUser.UserID));
                throw;
            }

        }


        public static TaskTransLog[] LoadAll(Session session)
        {
            try
            {
                if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);

                TaskTransLogGateway gateway = new TaskTransLogGateway(session.DataProvider);

                DocumentDataSet.TASKTRANSLOGDataTable data = new DocumentDataSet.TASKTRANSLOGDataTable();

                // Every returned row is wrapped; an empty table gives an empty array.
                gateway.LoadAll(data);

                List<TaskTransLog> arTranslog = new List<TaskTransLog>();

                foreach (DocumentDataSet.TASKTRANSLOGRow rowTransLog in data.Rows)
                    arTranslog.Add(new TaskTransLog(rowTransLog, session));


                return arTranslog.ToArray();
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.Alert, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SQLKeyNotFoundInRegistry, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, session.CurUser.UserID));
                throw;
            }
        }


        public static TaskTransLog Load(int taskDocID, Session session)
        {
            // Same as Find, but absence becomes a NotFoundException, logged as an alert and
            // rethrown.
            try
            {
                if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);

                TaskTransLog transLog = Find(taskDocID, session);

                if (transLog == null)
                    throw new NotFoundException(string.Format(CultureStrings.TaskTransLogNotFound, taskDocID));

                return transLog;
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.Alert, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SQLKeyNotFoundInRegistry, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, session.CurUser.UserID));
                throw;
            }
        }


        public static TaskTransLog Find(int taskDocID, Session session)
        {
            try
            {
                if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);


                TaskTransLogGateway gateway = new TaskTransLogGateway(session.DataProvider);
                DocumentDataSet.TASKTRANSLOGDataTable data = new DocumentDataSet.TASKTRANSLOGDataTable();
                gateway.LoadByDocID(taskDocID, data);

                // Only the first row for the document ID is used; none gives null.
                if (data.Rows.Count == 0)
                    return null;

                return new TaskTransLog((DocumentDataSet.TASKTRANSLOGRow)data.Rows[0], session);
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.Alert, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.SQLKeyNotFoundInRegistry, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, session.CurUser.UserID));
                throw;
            }
        }

        public static void Delete(int taskDocID, Session session)
        {
            try
            {

                // Deletes through the gateway by document ID; TaskTransLog objects already in
                // memory for that ID keep their rows unchanged.
                TaskTransLogGateway gateway = new TaskTransLogGateway(session.DataProvider);
                gateway.DeleteByDocID(taskDocID);
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, session.CurUser.UserID));
                throw;
            }

        }


        public static bool HasReceivedTasks(Session session)
        {
            try
            {
                TaskTransLogGateway gateway = new TaskTransLogGateway(session.DataProvider);

                DocumentDataSet.TASKTRANSLOGDataTable data = new DocumentDataSet.TASKTRANSLOGDataTable();

                // True as soon as at least one row has the SentToBOSS status.
                gateway.LoadBySyncStatus(PDTSyncStatus.SentToBOSS, data);

                return data.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, session.CurUser.UserID));
                throw;
            }
        }



        public int TaskDocID
        {
            get
            {
                return this.rowTransLog.DOCID;
            }
        }


        public PDTSyncStatus SyncStatus
        {
            get
            {
                // An unknown stored code raises DocumentException instead of yielding an undefined
                // enum value; the setter writes any value without this check.
                if (!Enum.IsDefined(typeof(PDTSyncStatus), rowTransLog.SYNCSTATUS))
                    throw new DocumentException(CultureStrings.UnknownTransSyncStatus);
                return (PDTSyncStatus)rowTransLog.SYNCSTATUS;
            }
            set
            {

                rowTransLog.SYNCSTATUS = (int)value;
            }
        }

        public bool IsModified
        {
            get
            {
                // Stored as 1 or 0; any other stored number reads as false.
                return rowTransLog.ISMODIFIED == 1;
            }

            set
            {

                if (value)
                    rowTransLog.ISMODIFIED = 1;
                else
                    rowTransLog.ISMODIFIED = 0;
            }

        }

 

        public void Save()
        {
            try
            {
                TaskTransLogGateway gateway = new TaskTransLogGateway(Session.DataProvider);
                DocumentDataSet.TASKTRANSLOGDataTable data = new DocumentDataSet.TASKTRANSLOGDataTable();

                // ImportRow copies the row with its RowState and original values into a new table.
                // A row from Create therefore reaches the gateway as Added, and a loaded row with
                // changed fields as Modified. The wrapped row itself is left as it was.
                data.ImportRow(rowTransLog);

                gateway.Save(data);
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.GetPDTExchange_Error, Session.CurUser.UserID));
                throw;
            }
        }

    }
}

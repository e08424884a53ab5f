/*
 * Drains a queue of back account transactions in packets: Process fetches up to packetSize queued
 * rows at a time and hands each one to ProcessDocument. It stops on an empty or short packet, on a
 * packet where no row left the queue, or once maxPacketsCount packets have run (0 means no limit).
 * ProcessDocument applies a row through BackDocumentAction unless the row's delete flag is set,
 * then deletes it from the queue, so the queue itself holds the progress between packets and
 * between runs. Termination is polled before each fetch and before each row; an abort propagates
 * to the caller, while any other failure is logged and reported through SendInfo without being
 * rethrown.
 */
using System;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    sealed class BackDocumentProcessor: IntegrationServiceBase
    {
        #region Fields
        /// <summary>
        /// Used through IMPDataBase for fetching and cast to IMPDbCommandExecuter for deletes and
        /// log writes, so the object passed in has to implement both.
        /// </summary>
        IMPDataBase dataBase;
        /// <summary>
        /// Maximum rows per fetch; a packet that returns fewer rows than this is treated as the
        /// last one.
        /// </summary>
        int packetSize;
        /// <summary>
        /// Upper bound on packets per Process call; 0 disables the limit.
        /// </summary>
        int maxPacketsCount;

        #endregion

        #region Static

        #endregion

        #region Constructors
        public BackDocumentProcessor(IMPDataBase dataBase,  int packetSize, int maxPacketsCount, CheckTerminatedHandler checkTerminatedHandler, EventHandler<ProcessingInfoEventArgs> sendInfoEventHandler): base(checkTerminatedHandler, sendInfoEventHandler)
        {
            this.dataBase = dataBase;
            this.packetSize = packetSize;
            this.maxPacketsCount = maxPacketsCount;
        }

        #endregion

        #region Public
        public override void Process()
        {
            try
            {
                bool endProcessForAccounts = false;
                // Starts at 1 and is incremented after each packet, so the check below stops after
                // exactly maxPacketsCount packets: with a limit of 3 the count reaches 4 after the
                // third packet and the loop breaks.
                int packetCount = 1;
                int totalDocumentCount = 0;

                DateTime startTime = DateTime.Now;

                SendInfo(CultureStrings.BackDocumentProcessingStarted);

                while (!endProcessForAccounts)
                {
                    if (IsTerminated)
                    {
                        throw new AbortException(CultureStrings.OperationAborted);
                    }

                    DataTable backTransDir = dataBase.GetDir(DocSyncQueryBuilder.GetCheckedBackAccountTransQuery(), packetSize);

                    // An empty queue ends the loop before the start entry is logged, so a run with
                    // nothing to do produces only the SendInfo start and finish messages.
                    if (backTransDir.Rows.Count == 0)
                    {
                        break;
                    }

                    if (totalDocumentCount == 0)
                    {
                        Log.Write(CultureStrings.BackDocumentProcessingStarted, Log.MessageType.Information,
                            MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.BackDocumentProcessingStarted)
                            );
                    }

                    // A short packet means the queue is drained, but its rows are still processed
                    // before the loop ends.
                    if (backTransDir.Rows.Count < packetSize)
                    {
                        endProcessForAccounts = true;
                    }

                    int leftRowCount = 0;
                    foreach (DataRow rowBackTrans in backTransDir.Rows)
                    {
                        if (IsTerminated)
                        {
                            throw new AbortException(CultureStrings.OperationAborted);
                        }

                        if (!ProcessDocument(rowBackTrans))
                        {
                            leftRowCount++;
                        }
                    }

                    // A batch whose rows all stayed in the queue would come back unchanged; this
                    // batch is the last one and its rows are tried again on the next run.
                    if (leftRowCount == backTransDir.Rows.Count)
                    {
                        endProcessForAccounts = true;
                    }


                    packetCount++;
                    // Counts every fetched row, including rows that stayed in the queue, so the
                    // totals report attempts rather than successful deletions.
                    totalDocumentCount += backTransDir.Rows.Count;

                    SendInfo(String.Format(CultureStrings.BackDocumentProcessing, totalDocumentCount));

                    if (packetCount > maxPacketsCount && maxPacketsCount != 0)
                    {
                        Log.Write(CultureStrings.BackDocMaxPacketsExceed, Log.MessageType.Warning,
                            MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.BackTransMaxPacketsExceed)
                            );

                        break;
                    }
                }

                TimeSpan duration = DateTime.Now - startTime;

                string message = CultureStrings.BackDocumentProcessingFinished;

                // The document total is the first format argument, followed by only the hours,
                // minutes and seconds of the elapsed time.
                string nominationStr = String.Format(message, totalDocumentCount,
                                duration.Hours, duration.Minutes, duration.Seconds
                                );

                if (totalDocumentCount > 0)
                {
                    Log.Write(nominationStr, Log.MessageType.Information,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.BackDocumentProcessingStarted)
                        );
                }

                SendInfo(nominationStr);

            }
            catch (AbortException)
            {
                // тут не пишем в лог - он уже записан
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.UnhandledException)
                    );

                // The failure is reported but not rethrown, so the caller sees Process return
                // normally.
                SendInfo(ex.Message);
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Returns false when the row stays in the queue: a timeout or an unexpected error.
        /// </summary>
        private bool ProcessDocument(DataRow rowBackTrans)
        {
            try
            {
                // A nonzero delete flag skips the account action; the row is still removed from
                // the queue below.
                if (Convert.ToInt32(rowBackTrans[SyncConst.DelFlagField]) == 0)
                {
                    BackDocumentAction action = new BackDocumentAction(rowBackTrans, /*UseInCash*/false, /*UseInLoyalty*/true);

                    action.ProcessAccount(dataBase);
                }


                // The delete by the row's own ID runs only after ProcessAccount has returned
                // without throwing, so a failed action leaves the row queued.
                PrepQuery delTransQuery = DocSyncQueryBuilder.DeleteBackAccountTransByIDQuery();
                delTransQuery.Parameters[SyncConst.BackAccountTrans.BackAccountTransID].ParamValue = rowBackTrans[SyncConst.BackAccountTrans.BackAccountTransID];

                IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;
                commandExecuter.ExecuteNonQuery(delTransQuery);
                return true;
            }
            catch (TimeoutException ex)
            {
                // A timeout leaves the row queued and falls through to return false, which counts
                // toward leftRowCount.
                Log.Write(ex, Log.MessageType.Warning);
            }
            catch (ProcessingException ex)
            {
                Log.Write(ex, Log.MessageType.Warning);
                // BackDocumentAction has written the row to the import log, so the queue no longer
                // returns it.
                return true;
            }
            catch (Exception ex)
            {
                // Any other error, including a failed delete, is logged and reported, and the row
                // counts as left.
                Log.Write(ex,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.UnhandledException)
                    );

                SendInfo(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Converts the event code to its integer value and forwards to the overload below.
        /// </summary>
        private void SaveTransLog(DataRow rowBackTrans, String msg, LogEventCodes.ProcessingServer errorCode)
        {

            SaveTransLog(rowBackTrans, msg, (int)errorCode);
        }

        /// <summary>
        /// Writes one import-log entry keyed by the queue row's BackAccountTransID, carrying the
        /// message, the error code and the current time formatted by DateTimeHelper.ToLogDate.
        /// </summary>
        private void SaveTransLog(DataRow rowBackTrans, String msg, int errorCode)
        {
            PrepQuery saveTransLogByTransIDQuery = DocSyncQueryBuilder.CreateImportTransLogQuery();
            saveTransLogByTransIDQuery.Parameters[SyncConst.ImportTransLog.TransLogID].ParamValue = rowBackTrans[SyncConst.BackAccountTrans.BackAccountTransID];
            saveTransLogByTransIDQuery.Parameters[SyncConst.ImportTransLog.Message].ParamValue = msg;
            saveTransLogByTransIDQuery.Parameters[SyncConst.ImportTransLog.ErrorCode].ParamValue = errorCode;
            saveTransLogByTransIDQuery.Parameters[SyncConst.ImportTransLog.TimeParsed].ParamValue = DateTimeHelper.ToLogDate(DateTime.Now);
            IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;
            commandExecuter.ExecuteNonQuery(saveTransLogByTransIDQuery);
        }
        #endregion
    }
}

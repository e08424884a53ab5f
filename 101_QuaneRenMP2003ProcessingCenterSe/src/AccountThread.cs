/*
 * Runs one pooled worker thread that drains two shared action queues. Each pass makes sure the
 * worker's own database connection is open, takes an item from the primary queue or else from the
 * common one, runs its action on that connection and signals the item's waiter. Errors from an
 * action are stored on the item before signalling, while a database error closes the connection so
 * the next pass reopens it. Start binds the queues and launches the thread; Stop sets a flag and
 * blocks until the thread has exited.
 */
using System;
using System.Threading;
using Exception = System.Exception;
using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using Log=QuaneRen.Globals.Log;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal sealed class AccountThread
    {
        /// <summary>
        /// Shared with the other workers of the pool; this worker always tries the primary queue
        /// before the common one.
        /// </summary>
        private ActionQueue<AccountAction> primaryActionQueue;
        private ActionQueue<AccountAction> commonActionQueue;
        private bool isTerminated;
        private Thread thread;
        /// <summary>
        /// Each worker owns its own connection, opened lazily inside the worker thread and closed
        /// when that thread ends.
        /// </summary>
        private IMPDataBase dataBase = new MPBaseMediator();

        public void Start(ActionQueue<AccountAction> primaryActionQueue, ActionQueue<AccountAction> commonActionQueue)
        {
            if (IsRunning)
                throw new ProcessingException(CultureStrings.AccountThreadAlreadyRunning);

            this.primaryActionQueue = primaryActionQueue;
            this.commonActionQueue = commonActionQueue;
            isTerminated = false;
            thread = new Thread(new ThreadStart(this.ThreadProc));
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            if (!IsRunning)
                return;

            // The loop checks this flag only between items, so an action already running is
            // finished before the thread exits; Stop blocks, polling every 100 ms, until then.
            isTerminated = true;
            while (IsRunning)
            {
                Thread.Sleep(100);
            }
        }

        public bool IsRunning
        {
            get
            {
                return thread != null && thread.IsAlive;
            }
        }

        private void ThreadProc()
        {
        
            try
            {

                while (!isTerminated)
                {
                    ActionQueue<AccountAction>.ActionItem actionItem = null;
                    try
                    {
                    
                        // Without a connection the worker takes nothing from the queues, so items
                        // stay queued for another worker or until the connection returns; Stop
                        // cuts the 3000 ms wait short.
                        if (!RefreshDBConnection())
                        {
                            Sleep(3000);
                            continue;
                        }
                        
                        actionItem = this.primaryActionQueue.Dequeue();
                        if (actionItem == null)
                            actionItem = this.commonActionQueue.Dequeue();

                        if (actionItem == null)
                        {
                            //if there are no messages in the queue,
                            //go to the sleep
                            Thread.Sleep(10);
                            continue;
                        }

                        //the action process itself
                        actionItem.Action.ProcessAccount(dataBase);
                        //some notification about action completion
                        actionItem.NotifyActionFinished();
                    }
                    catch (ThreadAbortException e)
                    {
                        Log.Write(e, Log.MessageType.Error);
                        break;
                    }
                    catch (AbortException e)
                    {
                        Log.Write(e,Log.MessageType.Error);
                        break;
                    }
                    catch (MPDbException e)
                    {
                        Log.Write(e);
                        dataBase.Close();
                    }
                    catch (Exception e)
                    {
                        // A ProcessingException is logged as a plain error; any other exception is
                        // logged with the synchronization error event code.
                        if (e is ProcessingException)
                            Log.Write(e, Log.MessageType.Error);
                        else
                            Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.DocumentSyncronizationErrorEventCode));
                        if (actionItem != null)
                        {
                            actionItem.RuntimeException = e;
                            actionItem.NotifyActionFinished();
                        }
                    }
                }
            }
            finally
            {
                dataBase.Close();
            }
        }

        private bool RefreshDBConnection()
        {
            try
            {
                if (!dataBase.IsOpened())
                    dataBase.Open(null, false, false);
                return true;
            }
            catch (Exception e)
            {
                Log.Write(e);
                return false;
            }
        }

        private void Sleep(int time)
        {
            // Slices the wait into 50 ms steps that check the stop flag; 3000 ms is up to 60
            // polls, but a Stop ends it within about 50 ms.
            DateTime triger = DateTime.UtcNow + new TimeSpan(0, 0, 0, 0, time);
            while (!this.isTerminated && DateTime.UtcNow < triger)
            {
                System.Threading.Thread.Sleep(50);
            }
        }
    }
}

/*
 * Runs one background loop that synchronizes loyalty data in cycles. Each cycle waits
 * ProcessingPeriod (not before the first), makes sure the connection is open, asks
 * ProcessingStartCycle subscribers for permission until none cancels, runs the request,
 * back-document and client-sum processors in turn, and finally raises ProcessingStopCycle.
 * Progress goes out through ProcessingInfo, whose handler the processors also receive together
 * with a callback that reads the stop flag. Start records the parameters and launches the thread;
 * Stop sets the flag and waits for the thread to end, which happens when an abort exception
 * reaches the loop.
 */
using System;
using System.Threading;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using Log = QuaneRen.Globals.Log;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal class LoyaltyIntegrationService
    {
        #region Static Part
        private static LoyaltyIntegrationService service;
        /// <summary>
        /// This lock also guards Start and Stop, so while Stop waits for the thread to exit,
        /// Instance callers on other threads block too.
        /// </summary>
        private static object guard = new object();
        #endregion


        #region Member Vars
        /// <summary>
        /// Serializes only subscribing and unsubscribing; raising an event copies the delegate
        /// field without this lock.
        /// </summary>
        private readonly object eventGuard = new object();
        private IMPDataBase dataBase = new MPBaseMediator();

        /// <summary>
        /// Parameters for processing.
        /// </summary>
        private LoyaltyIntegrationParam syncParam;
        
        /// <summary>
        /// Thread that cycle-process documents.
        /// </summary>
        private Thread thread;

        private bool isTerminated;

        /// <summary>
        /// Created once in the constructor and passed to every processor so they can poll the stop
        /// flag during long work.
        /// </summary>
        private CheckTerminatedHandler checkTerminatedHandler;

        private EventHandler<ProcessingInfoEventArgs> sendInfoEventHandler;

        private EventHandler<ProcessingStartCycleEventArgs> startCycleEventHandler;

        private EventHandler<ProcessingStopCycleEventArgs> stopCycleEventHandler;

        #endregion


        #region Events

        /// <summary>
        /// This handler is also handed straight to the processors, each of which gets the
        /// subscriber list as it stood when that processor was created.
        /// </summary>
        public event EventHandler<ProcessingInfoEventArgs> ProcessingInfo
        {
            add
            {
                lock (eventGuard)
                {
                    this.sendInfoEventHandler += value;
                }
            }
            
            remove
            {
                lock (eventGuard)
                {
                    this.sendInfoEventHandler -= value;
                }
            }
        }

        /// <summary>
        /// A subscriber can set Cancel to hold a cycle back; the thread then asks again every
        /// second.
        /// </summary>
        public event EventHandler<ProcessingStartCycleEventArgs> ProcessingStartCycle
        {
            add
            {
                lock (eventGuard)
                {
                    this.startCycleEventHandler += value;
                }
            }
            
            remove
            {
                lock (eventGuard)
                {
                    this.startCycleEventHandler -= value;
                }
            }
        }

        /// <summary>
        /// Raised at the end of every cycle attempt, including ones that failed or never got
        /// permission.
        /// </summary>
        public event EventHandler<ProcessingStopCycleEventArgs> ProcessingStopCycle
        {
            add
            {
                lock (eventGuard)
                {
                    this.stopCycleEventHandler += value;
                }
            }
            
            remove
            {
                lock (eventGuard)
                {
                    this.stopCycleEventHandler -= value;
                }
            }
        }

        #endregion


        #region Constructor
        private LoyaltyIntegrationService()
        {
            this.checkTerminatedHandler = new CheckTerminatedHandler(this.GetIsTerminated);
        }
        #endregion
       

        #region Public Interface
        public static LoyaltyIntegrationService Instance
        {
            get
            {
                lock (guard)
                {
                
                    if (service == null)
                        service = new LoyaltyIntegrationService();

                    return service;
                }
            }
        }

        /// <summary>
        /// Start the service.
        /// </summary>
        /// <param name="syncParam">Parameters of processing.</param>
        public void Start(LoyaltyIntegrationParam syncParam)
        {
            lock (guard)
            {
                if (this.IsRunning)
                    throw new MPSyncException(CultureStrings.DocumentServiceAlreadyRunning);

                Log.Write(
                    CultureStrings.LoyaltyIntegrationServiceStarting, 
                    Log.MessageType.Info,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountingServerEventCode));

                this.syncParam = syncParam;
                isTerminated = false;
                this.thread = new Thread(new ThreadStart(this.ThreadProc));
                this.thread.IsBackground = true;
                this.thread.Start();

                Log.Write(
                    CultureStrings.LoyaltyIntegrationServiceStarted, 
                    Log.MessageType.Info,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountingServerEventCode));
            }
        }

        /// <summary>
        /// Stop the service.
        /// </summary>
        public void Stop()
        {
            lock (guard)
            {
                if (!this.IsRunning)
                    return;

                Log.Write(
                    CultureStrings.LoyaltyIntegrationServiceStopping, 
                    Log.MessageType.Info,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountingServerEventCode));

                // The worker leaves its loop only through an abort exception, which Sleep throws
                // once this flag is set; the loop below then waits, polling every 100 ms, for the
                // thread to exit.
                this.isTerminated = true;
                while (this.IsRunning)
                    Thread.Sleep(100);

                Log.Write(
                    CultureStrings.LoyaltyIntegrationServiceStopped, 
                    Log.MessageType.Info,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountingServerEventCode));
            }
        }

        /// <summary>
        /// Get a value indicating whether the service is running.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return this.thread != null && this.thread.IsAlive;
            }
        }

        /// <summary>
        /// Thread procedure. Cycle-process accounts.
        /// </summary>
        void ThreadProc()
        {
            bool isFirstTime = true;
            try
            {
                while (true)
                {
                    try
                    {
                        //never before this time
                        SendInfo(CultureStrings.InfoSyncCycleWait);
                        // The first cycle starts at once; later ones wait ProcessingPeriod
                        // milliseconds, and Sleep throws if Stop was requested.
                        if (!isFirstTime)
                            Sleep(this.syncParam.ProcessingPeriod);
                        // Cleared before the connection check, so a failed connect is retried only
                        // after a full period; with a period of 60000 the next try comes about a
                        // minute later.
                        isFirstTime = false;

                        // On failure the cycle is skipped, but the finally block still raises
                        // ProcessingStopCycle.
                        if (!RefreshDBConnection())
                            continue;

                        //wait while server is working
                        while (true)
                        {
                            SendInfo(CultureStrings.InfoSyncCycleAskPermission);
                            // Permission is retried every second until granted; apart from that,
                            // only Stop, through Sleep, ends this wait.
                            if (SendStartCycle())
                                break;

                            Sleep(1000);
                        }

                        SendInfo(CultureStrings.InfoSyncCycleConfirmed);

                        //Now synchronize

                        this.ProcessRequest();
                        // Back documents are handled after requests and before client sums, all
                        // over this thread's single connection.
                        this.ProcessDocument();
                        this.ProcessClientSum();
                    }
                    catch (ThreadAbortException e)
                    {
                        Log.Write(e, Log.MessageType.Error);
                        // Leaving the loop lands in the outer finally, which closes the connection
                        // and reports the stop.
                        break;
                    }
                    catch (AbortException e)
                    {
                        Log.Write(e, Log.MessageType.Error);
                        break;
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.DocumentSyncronizationErrorEventCode));
                        // Any other failure ends only this cycle; closing the connection makes the
                        // next cycle reopen it.
                        dataBase.Close();
                    }
                    finally
                    {
                        // Runs for every cycle, so subscribers that granted permission always get
                        // a matching stop notice; it is also raised when permission was never
                        // asked.
                        SendEndCycle();
                    }
                }
            }
            finally
            {
                dataBase.Close();
                SendInfo(CultureStrings.InfoServiceStopped);
            }
        }

        private void ProcessRequest()
        {
            // Unlike the other two processors, this one receives no MaxPacketsCount.
            RequestProcessor processor = new RequestProcessor(
                this.dataBase, 
                this.syncParam.PacketSize, 
                this.checkTerminatedHandler, 
                this.sendInfoEventHandler);
            processor.Process(); 
        }

        private void ProcessDocument()
        {
            BackDocumentProcessor processor = new BackDocumentProcessor(
                this.dataBase, 
                this.syncParam.PacketSize, 
                this.syncParam.MaxPacketsCount,
                this.checkTerminatedHandler, 
                this.sendInfoEventHandler);
            processor.Process();
        }


        private void ProcessClientSum()
        {
            ClientSumProcessor processor = new ClientSumProcessor(
                this.dataBase,
                this.syncParam.PacketSize,
                this.syncParam.MaxPacketsCount,
                this.checkTerminatedHandler,
                this.sendInfoEventHandler);
            processor.Process();
        }


        #endregion

        #region Utils

        private bool RefreshDBConnection()
        {
            try
            {
                if (!dataBase.IsOpened())
                {
                    // The info message is sent only when a reconnect is actually attempted.
                    SendInfo(CultureStrings.RefreshDBConnection);
                    dataBase.Open(null, false, true);
                }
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
            // Sleeps in 50 ms steps that check the stop flag; Sleep(1000) is up to 20 polls.
            DateTime triger = DateTime.UtcNow + new TimeSpan(0, 0, 0, 0, time);
            while (!this.isTerminated && DateTime.UtcNow < triger)
            {
                System.Threading.Thread.Sleep(50);
            }
            // Unlike the account workers' sleep, this one throws once Stop is requested, which is
            // how ThreadProc leaves its loop; it throws even when the flag was already set before
            // the call.
            if (isTerminated)
                throw new AbortException(CultureStrings.OperationAborted);
        }

        private bool GetIsTerminated()
        {
            return this.isTerminated;
        }


        protected void SendInfo(string msg)
        {
            // Copying the delegate first means a subscriber removed on another thread cannot make
            // it null between the check and the call.
            EventHandler<ProcessingInfoEventArgs> handler = this.sendInfoEventHandler;
            if (handler != null)
                handler(
                    this, 
                    new ProcessingInfoEventArgs(ProcessingServiceTypes.LoyaltyIntegration, msg));
        }

        private bool SendStartCycle()
        {
            EventHandler<ProcessingStartCycleEventArgs> handler = this.startCycleEventHandler;
            if (handler != null)
            {
                ProcessingStartCycleEventArgs e = new ProcessingStartCycleEventArgs(ProcessingServiceTypes.LoyaltyIntegration);
                handler(this, e);
                // All subscribers share one args object, so the Cancel value left after the last
                // subscriber runs decides; with no subscribers the cycle always proceeds.
                return !e.Cancel;
            }
            return true;
        }

        private void SendEndCycle()
        {
            EventHandler<ProcessingStopCycleEventArgs> handler = this.stopCycleEventHandler;
            if (handler != null)
            {
                ProcessingStopCycleEventArgs e = new ProcessingStopCycleEventArgs(ProcessingServiceTypes.LoyaltyIntegration);
                handler(this, e);
            }
        }
        #endregion
    }



}

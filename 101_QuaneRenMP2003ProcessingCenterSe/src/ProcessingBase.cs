/*
 * Base for processing servers. It exposes three lock-guarded events, info, cycle start and cycle
 * stop, which subclasses raise through the On* methods, and it leaves Start, Stop, IsRunning and
 * IsRoot to subclasses. RegisterServerChannel keeps one process-wide remoting TCP server channel,
 * found under a fixed name. It re-registers that channel when a different port is requested. The
 * static flags are shared by all instances and are not locked.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    /// <summary>
    /// Processing base class.
    /// </summary>
    abstract class ProcessingBase
    {
        /// <summary>
        /// Fixed channel name used both to register the TCP server channel and to look it up again
        /// for unregistering.
        /// </summary>
        private const string TcpServerChannelName = "7FC6FFC3-5B04-4843-8C09-6C618D08AB24";
        private readonly object eventGuard = new object();
        private EventHandler<ProcessingInfoEventArgs> infoEventHandler;
        private EventHandler<ProcessingStartCycleEventArgs> startCycleEventHandler;
        private EventHandler<ProcessingStopCycleEventArgs> stopCycleEventHandler;

        /// <summary>
        /// isConfigured ensures the remoting error settings are applied only once per process.
        /// prevPort holds the last port requested and starts at 0.
        /// </summary>
        private static bool isConfigured;
        private static int prevPort;

        #region public members
        /// <summary>
        /// Processing info event.
        /// </summary>
        public event EventHandler<ProcessingInfoEventArgs> ProcessingInfo
        {
            // Subscribe and unsubscribe run under eventGuard, so concurrent changes to the handler
            // list do not lose each other.
            add { lock (eventGuard) { infoEventHandler += value; } }
            remove { lock (eventGuard) { infoEventHandler -= value; } }
        }

        /// <summary>
        /// Start processing cycle event.
        /// </summary>
        public event EventHandler<ProcessingStartCycleEventArgs> ProcessingStartCycle
        {
            add { lock (eventGuard) { startCycleEventHandler += value; } }
            remove { lock (eventGuard) { startCycleEventHandler -= value; } }
        }

        /// <summary>
        /// Stop processing cycle event.
        /// </summary>
        public event EventHandler<ProcessingStopCycleEventArgs> ProcessingStopCycle
        {
            add { lock (eventGuard) { stopCycleEventHandler += value; } }
            remove { lock (eventGuard) { stopCycleEventHandler -= value; } }
        }

        /// <summary>
        /// The base returns a new empty list each call; subclasses may override it to supply their
        /// sync clients.
        /// </summary>
        public virtual List<ProcessingSyncInfo> CreateProcessingSyncClientsList()
        {
            return new List<ProcessingSyncInfo>();
        }
		#endregion
        #region protected members

        #region Events
        protected virtual void OnInfoEvent(object sender, ProcessingInfoEventArgs args)
        {
            // The delegate is copied before the null check, so an unsubscribe on another thread
            // cannot null it between the check and the call. Handlers always receive this as
            // sender, not the sender argument.
            EventHandler<ProcessingInfoEventArgs> handler = infoEventHandler;
            if(handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// On processing cycle event handler
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="args">Arguments</param>
        protected virtual void OnStartCycleEvent(object sender, ProcessingStartCycleEventArgs args)
        {
            EventHandler<ProcessingStartCycleEventArgs> handler = startCycleEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        protected virtual void OnStopCycleEvent(object sender, ProcessingStopCycleEventArgs args)
        {
            EventHandler<ProcessingStopCycleEventArgs> handler = stopCycleEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }
        #endregion

        /// <summary>
        /// Calling again with the same port does nothing. A different port first removes the
        /// existing channel, then registers a new one, so only one channel with this name exists at
        /// a time.
        /// </summary>
        protected static void RegisterServerChannel(int port)
        {
            if (!isConfigured)
            {
                // Remote callers are sent full exception details rather than generic errors.
                RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;
                RemotingConfiguration.CustomErrorsEnabled(false);
                isConfigured = true;
            }
            if (prevPort != port)
            {
                UnRegisterServerChannel();
                ChannelServices.RegisterChannel(new TcpServerChannel(TcpServerChannelName, port), false);
            }
            prevPort = port;
        }

        private static void UnRegisterServerChannel()
        {
            // A missing channel is ignored, which makes the first registration work when nothing
            // was registered yet.
            IChannel serverChannel = ChannelServices.GetChannel(TcpServerChannelName);
            if (serverChannel != null)
            {
                ChannelServices.UnregisterChannel(serverChannel);
            }
        }
        #endregion

        #region abstract members
        /// <summary>
        /// Subclasses define the start and stop lifecycle and report whether they are running and
        /// whether they act as the root server.
        /// </summary>
        public abstract void Start();
        public abstract void Stop();
        public abstract bool IsRunning { get; }
        public abstract bool IsRoot { get; }

        #endregion
    }
}

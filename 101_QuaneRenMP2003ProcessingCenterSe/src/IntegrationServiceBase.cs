/*
 * Common base for the processors: it keeps the termination callback and the progress event handler
 * passed to its constructor, exposes the callback as IsTerminated and raises progress messages
 * through SendInfo, while each subclass supplies Process.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{

    #region IntegrationServiceBase
    abstract class IntegrationServiceBase
    {
        #region Fileds

        private CheckTerminatedHandler checkTerminatedHandler;
        private EventHandler<ProcessingInfoEventArgs> sendInfoEventHandler;

        #endregion

        #region Static

        #endregion

        #region Constructors
        public IntegrationServiceBase(CheckTerminatedHandler checkTerminatedHandler, EventHandler<ProcessingInfoEventArgs> sendInfoEventHandler)
        {
            this.checkTerminatedHandler = checkTerminatedHandler;
            this.sendInfoEventHandler = sendInfoEventHandler;
        }
        #endregion

        #region IIntegrationService Members
        /// <summary>
        /// Invokes the callback on every read, so each poll reflects the request state at that
        /// moment.
        /// </summary>
        public bool IsTerminated
        {
            get { return checkTerminatedHandler(); }
        }

        public abstract void Process();

        /// <summary>
        /// Tags each message as coming from the integration service; nothing is raised when no
        /// handler was given.
        /// </summary>
        protected void SendInfo(string msg)
        {
            EventHandler<ProcessingInfoEventArgs> handler = sendInfoEventHandler;
            if (handler != null)
            {
                sendInfoEventHandler(this,
                    new ProcessingInfoEventArgs(ProcessingServiceTypes.IntegrationService, msg));
            }
        }
        #endregion
    }
    #endregion
}

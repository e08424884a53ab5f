/*
 * Controls tariffication sessions on a remote service over .NET Remoting, all keyed by a session
 * Guid. It can start a session on a hall and place, pause or stop it, and read its state. Each
 * method gets a fresh ITarifService proxy and runs the remote call asynchronously through a
 * private delegate. It waits with SleepComplete for up to replyTimeout milliseconds, then returns
 * or rethrows through EndInvoke, turning every failure into a logged MPDomainException.
 */
using System;
using System.Runtime.Remoting;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.Globals;
using System.Threading;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices
{
    public class TarifficationOnlineService
    {
        private string dataServerPath;

        private int replyTimeout;

        #region  Делегаты
        /// <summary>
        /// There is one delegate for each remote ITarifService method used here. Each signature
        /// must match its method so the method-group conversions in the public methods compile.
        /// </summary>
        private delegate TarifficationInfo GetTarifficationInfoSrv(Guid session);
        private delegate TarifficationInfo PauseSrv(Guid session);
        private delegate void StartSrv(Guid session, int hallNumber, int placeNumber);
        private delegate TarifficationInfo StopSrv(Guid session);
        #endregion

        #region Конфигурация сервиса

        public TarifficationOnlineService(string dataServerPath, int replyTimeout)
        {
            this.dataServerPath = dataServerPath;
            this.replyTimeout = replyTimeout;
        }

        /// <summary>
        /// Сервер для доступа к удаленному сервису
        /// </summary>
        private ITarifService Server
        {
            get
            {
                try
                {
                    string url = string.Format("tcp://{0}/{1}"
                        , dataServerPath
                        , ServiceInterfaceNames.TarifficationService);
                    return (ITarifService)Activator.GetObject(typeof(ITarifService), url);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new MPDomainException(CashDeskSysStrings.GetString(1105), ex);
                }
            }
        }

        private void SleepComplete(IAsyncResult asyncResult)
        {
            // The deadline is now plus replyTimeout milliseconds, and the 10 ms sleep keeps the
            // wait from spinning. A zero or negative timeout throws message 1106 at once unless
            // the call has already finished.
            DateTime endDateTime = DateTime.Now + new TimeSpan(0, 0, 0, 0, replyTimeout);
            while (!asyncResult.IsCompleted && (DateTime.Now < endDateTime))
            {
                Thread.Sleep(10);
            }
            if (!asyncResult.IsCompleted)
            {
                throw new MPDomainException(CashDeskSysStrings.GetString(1106));
            }
        }
        #endregion

        /// <summary>
        /// Возвращает информацию о состоянии тарификации сессии.
        /// </summary>
        /// <param name="session">Уникальный идентификатор сессии в системе.</param>
        public TarifficationInfo GetTarifficationInfo(Guid session)
        {
            try
            {
                // The session Guid is forwarded unchanged, with no local check.
                GetTarifficationInfoSrv srv = new GetTarifficationInfoSrv(Server.GetTarifficationInfo);
                IAsyncResult asyncR = srv.BeginInvoke(session, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        /// <param name="session">Уникальный идентификатор сессии в системе.</param>
        public TarifficationInfo Pause(Guid session)
        {
            try
            {
                // This returns the TarifficationInfo produced by the remote Pause, passed back
                // unchanged.
                PauseSrv srv = new PauseSrv(Server.Pause);
                IAsyncResult asyncR = srv.BeginInvoke(session, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }
        
        /// <param name="session">Уникальный идентификатор сессии в системе.</param>
        /// <param name="hallNumber">Номер зала.</param>
        /// <param name="placeNumber">Номер места.</param>        
        public void Start(Guid session, int hallNumber, int placeNumber)
        {
            try
            {
                // Start returns nothing, but EndInvoke is still called so server-side errors are
                // rethrown here and logged.
                StartSrv srv = new StartSrv(Server.Start);
                IAsyncResult asyncR = srv.BeginInvoke(session, hallNumber, placeNumber, null, null);
                SleepComplete(asyncR);
                srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        /// <param name="session">Уникальный идентификатор сессии в системе.</param>
        public TarifficationInfo Stop(Guid session)
        {
            try
            {
                // This returns the remote Stop result. On timeout it throws while the remote call
                // keeps running on its pool thread, because SleepComplete does not wait beyond
                // replyTimeout.
                StopSrv srv = new StopSrv(Server.Stop);
                IAsyncResult asyncR = srv.BeginInvoke(session, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.Globals;
using System.Threading;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices
{
    public class RestaurantOnlineService
    {
        private string dataServerPath;

        /// <summary>
        /// This is the number of milliseconds each call may take before SleepComplete gives up.
        /// </summary>
        private int replyTimeout;

        #region  Делегаты

        /// <summary>
        /// These signatures copy IRestaurantService methods so BeginInvoke and EndInvoke can run
        /// them asynchronously. Each must stay in step with its interface method, or the
        /// method-group conversion will not compile.
        /// </summary>
        private delegate void DeleteOrderSrv(int cashDeskId, Order order);
        
        private delegate int GetNextOrderNumSrv();
        
        private delegate Order GetOrderSrv(int cashDeskId, int hallId, int placeId, int orderNumber);

        private delegate Order[] GetOrdersByCashierSrv(int hallId, int cashierId);

        private delegate Order[] GetOrdersSrv(int cashDeskId, int hallId, int placeId);

        private delegate int GetPlaceNumberSrv(int hallId, int orderNumber);
        
        private delegate Dictionary<int, PlaceStatus> GetPlacesStatusSrv(int cashDeskId, int hallId);
                
        private delegate bool IsRunningSrv();
        
        private delegate void PingSrv();
        
        private delegate void ReleaseBlockSrv(int cashDeskId, int hallId, int placeId);
        
        private delegate void ReleaseBlockSrv2(int hallId, int placeId);

        private delegate int SaveOrderSrv(int cashDeskId, Order order, bool releaseBlock);

        #endregion

        #region Конфигурация сервиса

        public RestaurantOnlineService(string dataServerPath, int replyTimeout)
        {
            this.dataServerPath = dataServerPath;
            this.replyTimeout = replyTimeout;
        }

        /// <summary>
        /// Сервер для доступа к удаленному сервису
        /// </summary>
        private IRestaurantService Server
        {
            get
            {
                try
                {
                    // The endpoint name comes from ServiceInterfaceNames.RestaurantService. A
                    // failure creating the proxy is logged and rethrown with message 1105.
                    string url = string.Format("tcp://{0}/{1}", dataServerPath, ServiceInterfaceNames.RestaurantService);
                    return (IRestaurantService)Activator.GetObject(typeof(IRestaurantService), url);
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
            // Polls every 10 ms until the call is done or replyTimeout milliseconds pass; 2000
            // gives about 200 polls. On expiry it throws message 1106 without ending the call, and
            // the caller's catch rewraps that exception.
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
        /// Состояние мест зала (свободно, занято, есть заказы, заблокировано).
        /// </summary>
        public Dictionary<int, PlaceStatus> GetPlacesStatus(int cashDeskId, int hallId)
        {
            try
            {
                // Whatever dictionary the server sends is returned as is; a timeout or remote
                // error throws instead of returning an empty one.
                GetPlacesStatusSrv srv = new GetPlacesStatusSrv(Server.GetPlacesStatus);
                IAsyncResult asyncR = srv.BeginInvoke(cashDeskId, hallId, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Заказы места.
        /// </summary>
        public Order[] GetOrders(int cashDeskId, int hallId, int placeId)
        {
            try
            {
                // The result array is passed through unchanged, so callers see exactly what the
                // server returned.
                GetOrdersSrv srv = new GetOrdersSrv(Server.GetOrders);
                IAsyncResult asyncR = srv.BeginInvoke(cashDeskId, hallId, placeId, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Заказ места по номеру.
        /// </summary>
        public Order GetOrder(int cashDeskId, int hallId, int placeId, int orderNumber)
        {
            try
            {
                // orderNumber is the fourth argument after cashDeskId, hallId and placeId. All
                // four are int, so the compiler does not catch a reordering.
                GetOrderSrv srv = new GetOrderSrv(Server.GetOrder);
                IAsyncResult asyncR = srv.BeginInvoke(cashDeskId, hallId, placeId, orderNumber, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Сохранить заказ; возвращает его номер.
        /// </summary>
        public int SaveOrder(int cashDeskId, Order order, bool releaseBlock)
        {
            try
            {
                // releaseBlock is forwarded to the server unchanged, and the returned int comes
                // straight from the remote SaveOrder.
                SaveOrderSrv srv = new SaveOrderSrv(Server.SaveOrder);
                IAsyncResult asyncR = srv.BeginInvoke(cashDeskId, order, releaseBlock, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Удалить заказ.
        /// </summary>
        /// <summary>
        /// Снимает блокировку места, поставленную этой кассой.
        /// </summary>
        public void ReleaseBlock(int cashDeskId, int hallId, int placeId)
        {
            try
            {
                // EndInvoke is still called on this void call so an exception thrown by the server
                // reaches the catch below.
                ReleaseBlockSrv srv = new ReleaseBlockSrv(Server.ReleaseBlock);
                IAsyncResult asyncR = srv.BeginInvoke(cashDeskId, hallId, placeId, null, null);
                SleepComplete(asyncR);
                srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public void DeleteOrder(int cashDeskId, Order order)
        {
            try
            {
                // The whole Order object is sent to the remote DeleteOrder. As with ReleaseBlock,
                // EndInvoke surfaces server-side errors.
                DeleteOrderSrv srv = new DeleteOrderSrv(Server.DeleteOrder);
                IAsyncResult asyncR = srv.BeginInvoke(cashDeskId, order, null, null);
                SleepComplete(asyncR);
                srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }
    }
}

/*
 * Extends the nested RestaurantManager with order handling for the current hall and place: it
 * creates blank payment receipts, polls the online restaurant service for place statuses and
 * raises PlacesStatusChanged, and reloads the current order from the server. It also declares the
 * event-args classes the domain uses to ask the interface to run an action, show a message or
 * report its screen state. Handlers answer by writing into Result or State, which the raiser reads
 * after the event returns.
 */
using System;
using System.Collections.Generic;

using QuaneRen.Devices;
using QuaneRen.Devices.Printers;

using QuaneRen.Globals;



using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    public sealed partial class CashDeskDomainService : IDomainCommon, ICashDeskRemoteControl, IRestaurantReceiptService
    {
        public partial class RestaurantManager : ISlotManager
        {
            public delegate void GrpTreeChangedEventHandler(object sender, EventArgs e);
            public delegate void PlacesStatusChangedEventHandler(object sender, EventArgs e);
            public event CashDeskDomainService.RestaurantManager.PlacesStatusChangedEventHandler PlacesStatusChanged;

            /// <summary>
            /// Builds an empty payment receipt bound to the current hall and place with order
            /// number 0, the same form ReloadCurrentOrder falls back to. CurrentHall and
            /// CurrentPlace must be set, or this throws.
            /// </summary>
            internal void CreateNewOrderForDevide()
            {
                var or = new RestaurantReceipt(domainCommon, restaurantReceiptService, Receipt.ReceiptType.Payment, 0);
                or.SetOrderData(CurrentHall.HallNumber, CurrentPlace.PlaceNumber, 0);
                OrderForDevide = or;
            }

            /// <summary>
            /// The loop has no exit, and Thread.Sleep blocks its caller, so this must run on its
            /// own thread. Any exception, including a failed service call, is logged and polling
            /// goes on. A null CurrentHall skips the request but still waits.
            /// </summary>
            private void UpdatePlaceStatusExecute()
            {
                while (true)
                {
                    try
                    {
                        if (CurrentHall != null)
                        {
                            RestaurantOnlineService service = domainCommon.CashDeskOnlineService.RestaurantService;
                            CashProfile profile = domainCommon.CurrentCashProfile;
                            Dictionary<int, PlaceStatus> newState = service.GetPlacesStatus(profile.CashDeskId, CurrentHall.HallNumber);
                            // The whole dictionary is swapped by reference, so readers never see a
                            // half-filled status set.
                            lock (newState) placesStatus = newState;

                            OnPlacesStatusChanged();
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Write(e, this);
                    }

                    // The interval is read from the profile in seconds on every pass, so a changed
                    // setting applies at the next wait; for example, 5 gives Sleep(5000). A value
                    // of 0 makes the loop poll with no pause.
                    System.Threading.Thread.Sleep(domainCommon.CurrentCashProfile.Parameters.UpdatePlaceStatusTime * 1000);
                }
            }

            internal void ReloadCurrentOrder()
            {
                // With no orders there is nothing to refresh, and CurrentOrder is left as it is.
                if (OrdersCount == 0) return;

                RestaurantOnlineService service = domainCommon.CashDeskOnlineService.RestaurantService;
                CashProfile profile = domainCommon.CurrentCashProfile;
                // CurrentHall, CurrentPlace and CurrentOrder must all be set here.
                Order o = service.GetOrder(profile.CashDeskId, CurrentHall.HallNumber,
                    CurrentPlace.PlaceNumber, CurrentOrder.OrderNumber);
                RestaurantReceipt receipt;
                if (o != null)
                {
                    // The receipt is rebuilt from the server's saved order data, then tagged with
                    // the server's hall, place and order number.
                    receipt = GetSavedReceipt(o.OrderData, true);
                    receipt.SetOrderData(o.Hall, o.Place, o.OrderNum);
                }
                else
                {
                    // When the server no longer has the order, the current order is replaced by a
                    // blank receipt for the same hall and place.
                    receipt = new RestaurantReceipt(domainCommon, restaurantReceiptService, Receipt.ReceiptType.Payment, 0);
                    receipt.SetOrderData(CurrentHall.HallNumber, CurrentPlace.PlaceNumber, 0);
                }
                CurrentOrder = receipt;
            }

            private void OnPlacesStatusChanged()
            {
                // Raised with a null sender. When called from UpdatePlaceStatusExecute, handlers
                // run on the polling thread, not the caller's.
                if (PlacesStatusChanged != null) PlacesStatusChanged(null, EventArgs.Empty);
            }
        }

        private enum FindNumberType
        {
            None,
            Fiscal,
            System,
            ArtAndDate
        }

        public delegate void ChooseArtGrpTreeChangedEventHandler(object sender, EventArgs e);

        public delegate void GetRemoteStateEventHandler(object sender, GetRemoteStateEventArgs e);

        public delegate void RunActionEventHandler(object sender, RunActionEventArgs e);

        public delegate void ShowMessageEventHandler(object sender, ShowMessageEventArgs e);
    }

    /// <summary>
    /// Действие домена для интерфейса: Result - ответ интерфейса (null, если никто не ответил).
    /// </summary>
    public class RunActionEventArgs : EventArgs
    {
        public RunActionEventArgs(DomainActions action, object extData)
        {
            Action = action;
            ExtData = extData;
        }
        public DomainActions Action { get; }
        public object ExtData { get; }
        public object[] Result { get; set; }
    }

    /// <summary>
    /// Сообщение домена: Result - ответ пользователя на вопрос (true, если никто не ответил).
    /// </summary>
    public class ShowMessageEventArgs : EventArgs
    {
        public ShowMessageEventArgs(MessageType messageType, bool useStackMsg, string message)
        {
            MessageType = messageType;
            UseStackMsg = useStackMsg;
            Message = message;
            Result = true;
        }
        public MessageType MessageType { get; }
        public bool UseStackMsg { get; }
        public string Message { get; }
        public bool Result { get; set; }
    }

    /// <summary>
    /// Запрос состояния экрана кассы для удалённого управления.
    /// </summary>
    public class GetRemoteStateEventArgs : EventArgs
    {
        /// <summary>
        /// Stays null unless a handler sets it.
        /// </summary>
        public CashDeskRemoteState State { get; set; }
    }
}

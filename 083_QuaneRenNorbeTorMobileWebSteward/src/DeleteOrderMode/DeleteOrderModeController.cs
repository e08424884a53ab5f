/*
 * Keeps the state of the order deletion screen for one table. DeleteOrder stores the table, the
 * hall and the shown orders, starts an empty list of orders marked for deletion, loads the cancel
 * reasons and makes this controller the current mode. Callers of the interface then mark and
 * unmark orders with AddToDeletedList and RestoreOrder. They finish with ApplyChanges, which
 * deletes each marked order through the order gateway and shows the hall, or with CancelChanges,
 * which goes back to the table view. DeleteOrder has to run before the other members, because
 * these fields are only set there.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.LoginMode;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.HallViewMode;
using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.NorbeTor.MobileWebSteward.TableViewMode;

namespace QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderMode
{
    /// <summary>
    /// Контроллер состояния удаления заказа.
    /// </summary>
    public class DeleteOrderModeController : InternalSessionSingleton<DeleteOrderModeController>, IDeleteOrderModeController, IMobileStewardController
    {
        private Table table;
        private Hall hall;
        private IEnumerable<OrderInfo> orders;
        private List<OrderInfo> deletedOrders;
        private IEnumerable<CancelReason> reasons;
        
        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public DeleteOrderModeController()
        {
        }

        /// <summary>
        /// Метод, переводящий приложение в состояние удаления заказа.
        /// </summary>
        /// <param name="table">Текущий стол.</param>
        /// <param name="hall">Холл, в котором находится стол.</param>
        /// <param name="orders">Заказы, отображаемые оператору.</param>
        /// <exception cref="System.ArgumentNullException">Если одни из параметров null</exception>
        public void DeleteOrder(Table table, Hall hall, IEnumerable<OrderInfo> orders)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            if (hall == null)
            {
                throw new ArgumentNullException("hall");
            }
            if (orders == null)
            {
                throw new ArgumentNullException("orders");
            }
            this.table = table;
            this.hall = hall;
            this.orders = orders;
            // A fresh list on each entry drops any orders marked during an earlier visit to this
            // mode.
            deletedOrders = new List<OrderInfo>();
            // Reasons are loaded once per entry and kept for the whole stay, so GetCancelReasons
            // makes no further gateway call.
            reasons = ServicesFactory.Instance.CancelReasonsGateway.LoadCancelReasons();
            // This runs after every field is set, so the mode is made current only once its data
            // is in place.
            MobileStewardModesController.Instance.SetMode(this);
        }

        #region IBaseModeController members
        Guid IBaseModeController.Guid
        {
            get 
            { 
                // A new Guid is built on each read, but it always has the same value, so it serves
                // as a fixed identity for this mode.
                return new Guid("E8A0D07A-94D6-4b9b-938C-BD1143CDDDD1");
            }
        }
        string IBaseModeController.Name
        {
            get 
            {
                return "Удаление заказа";
            }
        }

        #endregion

        #region IContentController members
        System.Web.UI.Control IContentController.CreateControl(System.Web.UI.TemplateControl parentControl)
        {
            return parentControl.LoadControl(UrlHelper.DeleteOrderModeControl);
        }

        /// <summary>
        /// Does nothing, because all state lives in the fields that DeleteOrder sets.
        /// </summary>
        void IContentController.SetState()
        {
        }

        void IContentController.Unload()
        {
        }
        #endregion

        #region IDeleteOrderModeController members
        Hall IDeleteOrderModeController.Hall
        {
            get 
            { 
                return hall;
            }
        }

        Table IDeleteOrderModeController.Table
        {
            get 
            { 
                return table;
            }
        }

        Steward IDeleteOrderModeController.CurrentUser
        {
            get 
            {
                return LoginModeController.Instance.CurrentUser;
            }
        }

        IEnumerable<OrderInfo> IDeleteOrderModeController.GetOrders()
        {
            return orders;
        }

        List<OrderInfo> IDeleteOrderModeController.GetDeletedOrders()
        {
            // Returns the live list rather than a copy, so a caller's changes to it change what
            // ApplyChanges deletes.
            return deletedOrders;
        }

        IEnumerable<CancelReason> IDeleteOrderModeController.GetCancelReasons()
        {
            return reasons;
        }

        void IDeleteOrderModeController.AddToDeletedList(OrderInfo order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }
            // Duplicates are not checked. Adding the same order twice puts it in the list twice,
            // and ApplyChanges then sends two delete calls for it.
            deletedOrders.Add(order);
        }

        void IDeleteOrderModeController.RestoreOrder(OrderInfo order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }
            // List.Remove drops only the first equal entry, so an order added twice stays marked
            // after one restore. An order that was never marked gives an ArgumentException.
            if (!deletedOrders.Remove(order))
            {
                throw new ArgumentException();
            }
        }

        void IDeleteOrderModeController.ApplyChanges(CancelReason reason)
        {
            bool isError = false;
            string errorMessage = string.Empty;
            // The foreach casts each OrderInfo to OrderBase. With no marked orders the loop does
            // nothing, and the hall is shown without a message.
            foreach (OrderBase order in deletedOrders)
            {
                try
                {
                    ServicesFactory.Instance.OrderGateway.DeleteOrder(order.OrderBasePrimaryKey, reason);
                }
                catch (PrintingFailedException pfe)
                {
                    // Only printing failures are caught, and the loop goes on with the next order.
                    // If several orders fail, only the last message is kept. Any other exception
                    // leaves the loop, which skips the remaining orders and the hall view.
                    Log.Write(pfe, this);
                    isError = true;
                    errorMessage = pfe.Message;
                }
            }
            // Both branches return to the hall with the current table's key, and the error branch
            // also passes the message to show.
            if(isError)
            {
                HallViewModeController.Instance.ShowHall(hall, table.TablePrimaryKey, errorMessage);
            }
            else
            {
                HallViewModeController.Instance.ShowHall(hall, table.TablePrimaryKey);
            }
        }

        void IDeleteOrderModeController.CancelChanges()
        {
            // The marks are discarded. TableViewModeController reloads the table's orders and, if
            // none remain, starts creating a new order instead of showing the table.
            TableViewModeController.Instance.ReturnToTableViewMode();
        }
        #endregion
    }
}

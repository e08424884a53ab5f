/*
 * Drives the order-editing screen for one session. EditOrder stores the order, table and hall,
 * enters the order-edit state for the order number through the services gateway, caches the
 * order's pack items and makes itself the active mode. The explicit interface members hand the
 * stored order, table and hall to the invoice selection, quantity editor and item deletion
 * controllers, or change an item's state or tariffication status and then reload the cache. Every
 * path that leads to the hall or table view exits the order-edit state first.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.MP2003.Web.WebSupport.MasterPageServices;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using System.Web;
using QuaneRen.MP2003.Web.WebSupport;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;

namespace QuaneRen.NorbeTor.MobileWebSteward.EditOrderMode
{
    public class EditOrderModeController : InternalSessionSingleton<EditOrderModeController>, 
        IEditOrderModeController,IMobileStewardController,IBaseModeController,IContentController
    {
        #region Fields

        /// <summary>
        /// The order, table and hall are set only by EditOrder and stay null until it runs, so the
        /// members that use them depend on that call coming first.
        /// </summary>
        private OrderBase orderBase;
        private Table table;
        private Hall hall;
        /// <summary>
        /// Cached pack items. They are refilled from the gateway on entry and after each item state
        /// change or tariffication update, and LoadOrderItems returns this cache without a new
        /// query.
        /// </summary>
        private IEnumerable<OrderedArticlePackItem> orderItems;
        /// <summary>
        /// The pack chosen by SetActiveTarificationItem. While it is null, the start, pause and
        /// stop members throw InvalidOperationException.
        /// </summary>
        private OrderedArticlePack activeTarificationItem;
        #endregion

        #region Constructors

        public EditOrderModeController()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// All three arguments are checked before anything is stored. A null argument therefore
        /// leaves the previous order, table and hall in place, and the edit state is not entered.
        /// </summary>
        public void EditOrder(OrderBase orderBase, Table table, Hall hall)
        {
            if (orderBase == null)
                throw new ArgumentNullException("orderBase");

            if (table == null)
                throw new ArgumentNullException("table");

            if (hall == null)
                throw new ArgumentNullException("hall");

            this.orderBase = orderBase;
            this.table = table;
            this.hall = hall;
            // The edit state is entered before ReturnToOrderEditMode loads the items. That load
            // passes no order number to the gateway.
            InternalSessionSingleton<ServicesFactory>.Instance.StatesManagementGateway.EnterOrderEditState(orderBase.OrderNumber);
            ReturnToOrderEditMode();
        }

        /// <summary>
        /// Reloads the cache, then makes this controller the current mode, so the screen reads
        /// fresh items. It does not re-enter the edit state or change the stored order.
        /// </summary>
        public void ReturnToOrderEditMode()
        {
            orderItems = InternalSessionSingleton<ServicesFactory>.Instance.OrderGateway.LoadOrderPackItems();
            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);            
        }

        /// <summary>
        /// The accept callback for invoice selection. It leaves the edit state and shows the stored
        /// hall with the stored table's key.
        /// </summary>
        public void AcceptInvoiceSelecting()
        {
            InternalSessionSingleton<ServicesFactory>.Instance.StatesManagementGateway.ExitOrderEditState();
            InternalSessionSingleton<HallViewMode.HallViewModeController>.Instance.ShowHall(hall, table.TablePrimaryKey);
        }

        /// <summary>
        /// The cancel callback does the same as the accept path, so accepting and cancelling
        /// invoice selection both end the edit and return to the hall view.
        /// </summary>
        public void CancelInvoiceSelecting()
        {
            InternalSessionSingleton<ServicesFactory>.Instance.StatesManagementGateway.ExitOrderEditState();
            InternalSessionSingleton<HallViewMode.HallViewModeController>.Instance.ShowHall(hall, table.TablePrimaryKey);
        }

        #endregion

        #region IBaseModeController Members

        Guid IBaseModeController.Guid
        {
            // A new Guid is built from the same fixed string on each read, so the value is equal
            // across calls.
            get { return new Guid("77C950E5-EF88-4cd7-A10B-F59E0C4FA960"); }
        }

        string IBaseModeController.Name
        {
            get { return "Редактирование заказа"; }
        }

        #endregion

        #region IContentController Members

        System.Web.UI.Control IContentController.CreateControl(System.Web.UI.TemplateControl parentControl)
        {
            // Renders this mode by loading the user control at the path given by UrlHelper into
            // parentControl.
            return parentControl.LoadControl(UrlHelper.EditOrderModeControl);
        }

        /// <summary>
        /// SetState and Unload do nothing for this mode.
        /// </summary>
        void IContentController.SetState()
        {
        }

        void IContentController.Unload()
        {
        }

        #endregion

        #region IEditOrderModeController Members

        OrderBase IEditOrderModeController.OrderBase
        {
            get { return orderBase; }
        }

        Table IEditOrderModeController.Table
        {
            get { return table; }
        }

        Hall IEditOrderModeController.Hall
        {
            get { return hall; }
        }

        IEnumerable<OrderedArticlePackItem> IEditOrderModeController.LoadOrderItems()
        {
            // Returns the items from the last reload, not a fresh query.
            return orderItems;
        }

        void IEditOrderModeController.EditOrder()
        {
            // Opens invoice selection for the stored order, passing the two callbacks defined
            // above. Both of them exit the edit state.
            InternalSessionSingleton<InvoiceSelectMode.InvoiceSelectModeController>.Instance.SelectInvoices(
                AcceptInvoiceSelecting,
                CancelInvoiceSelecting,orderBase, table, hall);
        }

        void IEditOrderModeController.EditQuantity()
        {
            // Hands the stored hall, table and order to the quantity editor without leaving the
            // edit state.
            InternalSessionSingleton<QuantityEditorMode.QuantityEditorModeController>.Instance.SetOrderItemsQuantity(hall, table,orderBase); 
        }

        void IEditOrderModeController.DeleteOrderItems()
        {
            // Also passes the cached items, so deletion starts from the list as of the last
            // reload.
            InternalSessionSingleton<DeleteOrderItemsMode.DeleteOrderItemsModeController>.Instance.EditOrder(
                orderBase,
                table,
                hall,orderItems);            
        }

        void IEditOrderModeController.BackToTableViewMode()
        {
            // Exits the edit state before switching back to the table view.
            InternalSessionSingleton<ServicesFactory>.Instance.StatesManagementGateway.ExitOrderEditState();
            InternalSessionSingleton<TableViewMode.TableViewModeController>.Instance.ReturnToTableViewMode();
        }

        OrderedArticlePack IEditOrderModeController.ChangeItemState(OrderedArticlePack item)
        {
            // The gateway's result is returned to the caller. The cache is reloaded afterwards, so
            // LoadOrderItems reflects the new state.
            OrderedArticlePack result = InternalSessionSingleton<ServicesFactory>.Instance.OrderGateway.SetItemState(item);
            orderItems = InternalSessionSingleton<ServicesFactory>.Instance.OrderGateway.LoadOrderPackItems();
            return result;
        }

        void IEditOrderModeController.SetActiveTarificationItem(OrderedArticlePack item)
        {
            // Rejecting null here means the tariffication members see a non-null item once one has
            // been set. It stays active until it is replaced.
            if (item == null)
                throw new ArgumentNullException("item");

            activeTarificationItem = item;
        }

        void IEditOrderModeController.StartTariffication()
        {
            if (activeTarificationItem == null)
                throw new InvalidOperationException();

            // Sets the active item's status to in process by its ItemID, then reloads the items
            // and re-enters this mode so the screen shows the new status.
            InternalSessionSingleton<ServicesFactory>.Instance.OrderGateway.SetTarifficationItemStatus(
                activeTarificationItem.ItemID, 
                SimpleReceiptItem.ReceiptItemTarifficationStatus.TarifficationInProcess);

            ReturnToOrderEditMode();
        }

        void IEditOrderModeController.PauseTariffication()
        {
            if (activeTarificationItem == null)
                throw new InvalidOperationException();

            // Same steps as start, with the paused status.
            InternalSessionSingleton<ServicesFactory>.Instance.OrderGateway.SetTarifficationItemStatus(
                activeTarificationItem.ItemID,
                SimpleReceiptItem.ReceiptItemTarifficationStatus.TarifficationPaused);

            ReturnToOrderEditMode();
        }

        void IEditOrderModeController.StopTariffication()
        {
            if (activeTarificationItem == null)
                throw new InvalidOperationException();

            // Same steps as start, with the finished status.
            InternalSessionSingleton<ServicesFactory>.Instance.OrderGateway.SetTarifficationItemStatus(
                activeTarificationItem.ItemID,
                SimpleReceiptItem.ReceiptItemTarifficationStatus.TarifficationFinished);

            ReturnToOrderEditMode();
        }

        #endregion
    }
}

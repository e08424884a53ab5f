using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.LoginMode;
using QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderMode;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.EditOrderMode;
using QuaneRen.NorbeTor.MobileWebSteward.HallViewMode;
using QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode;
using QuaneRen.NorbeTor.MobileWebSteward.Support;

namespace QuaneRen.NorbeTor.MobileWebSteward.TableViewMode
{
    /// <summary>
    /// Класс, реализующий логику работы страницы выбора столов.
    /// </summary>
    public class TableViewModeController : InternalSessionSingleton<TableViewModeController>, ITableViewModeController, IMobileStewardController
    {
        /// <summary>
        /// Set only by ShowTable; every other member assumes ShowTable ran first in this session,
        /// otherwise table and hall are null.
        /// </summary>
        private Table table;
        private Hall hall;
        private List<OrderInfo> orders;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public TableViewModeController()
        {
        }

        /// <summary>
        /// Метод, устанавливающий состояние просмотра заказов стола.
        /// </summary>
        /// <param name="table">Выбранный пользователем стол.</param>
        /// <param name="hall">Холл, в котором находится стол.</param>
        /// <exception cref="System.ArgumentNullException">Если один из переданных параметров null.</exception>
        public void ShowTable(Table table, Hall hall)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            if (hall == null)
            {
                throw new ArgumentNullException("hall");
            }
            this.table = table;
            this.hall = hall;
            // The server is told about the table view state before the orders are loaded, so the
            // load in ReturnToTableViewMode runs in that state.
            ServicesFactory.Instance.StatesManagementGateway.EnterTableViewState(hall.HallPrimaryKey.HallId,
                table.TablePrimaryKey.TableId);
            // Loads the orders and switches the mode; it also starts a new order when the table
            // has none.
            ReturnToTableViewMode();
        }
        #region ITableViewModeController members
        /// <summary>
        /// Метод, возвращающий текущего пользователя.
        /// </summary>
        Steward ITableViewModeController.CurrentUser
        {
            get 
            { 
                return LoginModeController.Instance.CurrentUser;
            }
        }
        /// <summary>
        /// Метод, возвращающий выбранный стол.
        /// </summary>
        Table ITableViewModeController.Table
        {
            get
            {
                return table;
            }
        }
        /// <summary>
        /// Метод, возвращающий холл, в котором находится стол.
        /// </summary>
        Hall ITableViewModeController.Hall
        {
            get
            {
                return hall;
            }
        }
        /// <summary>
        /// Метод, возвращающий заказы стола.
        /// </summary>
        IEnumerable<OrderInfo> ITableViewModeController.LoadOrdersInfo()
        {
            // Returns the list loaded by the last ReturnToTableViewMode call, not a fresh server
            // read.
            return orders;
        }
        /// <summary>
        /// Метод, переводящий приложение в состояние редактирования заказа.
        /// </summary>
        /// <param name="orderBase">
        /// Заказ, выбранный пользователем для редактирования.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// Если orderBase является null.
        /// </exception>
        void ITableViewModeController.EditOrder(OrderBase orderBase)
        {
            if (orderBase == null)
            {
                throw new ArgumentNullException("orderBase");
            }
            EditOrderModeController.Instance.EditOrder(orderBase, table, hall);
        }
        /// <summary>
        /// Метод, переводящий приложение в состояние выбора столов.
        /// </summary>
        void ITableViewModeController.BackToSelectTableMode()
        {
            // Passes the table key so the hall view can show which table was just left.
            HallViewModeController.Instance.ShowHall(hall, table.TablePrimaryKey);
        }
        /// <summary>
        /// Метод, переводящий приложение в состояние удаления заказа.
        /// </summary>
        void ITableViewModeController.DeleteOrders()
        {
            // Hands over the same list the table view shows, so the delete screen lists exactly
            // what the operator saw.
            DeleteOrderModeController.Instance.DeleteOrder(table, hall, orders);
        }
        /// <summary>
        /// Метод, создающий новый заказ.
        /// </summary>
        /// <param name="needToExitToHallViewState">
        /// Значение, указывающее, требуется ли переходить в состояние выбора холла по завершении создания заказа.
        /// </param>
        void ITableViewModeController.CraeteOrder(bool needToExitToHallViewState)
        {
            // Must come before SelectInvoices: the flag tells the server whether finishing the
            // order returns to the hall view.
            ServicesFactory.Instance.StatesManagementGateway.EnterOrderCreateState(needToExitToHallViewState);
            // Both callbacks leave the order edit state and go to the hall, so accepting or
            // cancelling ends in the same place.
            InvoiceSelectModeController.Instance.SelectInvoices(AcceptInvoiceSelecting, CancelInvoiceSelecting, table, hall);
        }
        #endregion
        #region Interface implementations
        /// <summary>
        /// Метод, устанавливающий состояние просмотра заказов на текущем столе.
        /// </summary>
        /// <remarks>
        /// Данный метод загружает заказы для текущего стола, а после этого 
        /// устанавливает состояние отображения заказов за столом. Если после загрузки выясняется,
        /// что заказов на столе нет, то сразу начинается создание нового заказа.
        /// </remarks>
        public void ReturnToTableViewMode()
        {
            // The gateway result is copied into a new list, so later changes to it do not affect
            // the stored orders.
            orders = new List<OrderInfo>(ServicesFactory.Instance.OrderGateway.LoadTableOrders());
            // An empty table goes straight to creating an order with exit-to-hall set to true.
            if (orders.Count == 0)
            {
                ((ITableViewModeController)this).CraeteOrder(true);
                return;
            }
            // SetMode runs only when the table has orders, so the invoice selection mode set by
            // CraeteOrder stays in place for an empty table.
            MobileStewardModesController.Instance.SetMode(this);
        }
        Guid IBaseModeController.Guid
        {
            get 
            { 
                // A fixed identity for this mode; it must stay unique among the mode controllers.
                return new Guid("7FD76A61-DDFF-48d9-AA95-7413AA2A9827");
            }
        }
        string IBaseModeController.Name
        {
            get 
            { 
                return "Заказы на столе";
            }
        }
        System.Web.UI.Control IContentController.CreateControl(System.Web.UI.TemplateControl parentControl)
        {
            return parentControl.LoadControl(UrlHelper.TableViewModeControl);
        }
        void IContentController.SetState()
        { 
        }
        void IContentController.Unload()
        { 
        }
        #endregion

        #region Invoice selecting callback methods
        /// <summary>
        /// Метод, вызываемый по нажатию кнопки "Подтвердить выбор накладных".
        /// </summary>
        private void AcceptInvoiceSelecting()
        {
            // Leaves the order edit state that CraeteOrder entered before the hall view is shown.
            ServicesFactory.Instance.StatesManagementGateway.ExitOrderEditState();
            HallViewModeController.Instance.ShowHall(hall, table.TablePrimaryKey);
        }

        /// <summary>
        /// Метод, вызываемый по нажатию на кнопку "Отменить".
        /// </summary>
        private void CancelInvoiceSelecting()
        {
            ServicesFactory.Instance.StatesManagementGateway.ExitOrderEditState();
            HallViewModeController.Instance.ShowHall(hall, table.TablePrimaryKey);
        }
        #endregion
    }
}

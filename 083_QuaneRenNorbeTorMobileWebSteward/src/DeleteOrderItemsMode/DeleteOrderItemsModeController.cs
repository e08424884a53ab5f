/*
 * Runs the session-scoped mode for removing items from an existing order. EditOrder must be called
 * first: it stores the order, table, hall and current items, loads the cancel reasons and makes
 * this controller the active mode. The view then reads that state through the interface members,
 * picks a pack with SetItemToDelete and confirms it with ProceedPackDeleting and a reason, which
 * deletes through OrderGateway, reloads the items and shows the mode again. ApplyChanges saves the
 * order and goes either to the hall view or back to order editing, and CancelChanges discards the
 * gateway's pending changes and returns to order editing.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.EditOrderMode;
using QuaneRen.NorbeTor.MobileWebSteward.HallViewMode;
using QuaneRen.NorbeTor.MobileWebSteward.MessagesViewMode;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderItemsMode {
    public class DeleteOrderItemsModeController: InternalSessionSingleton<DeleteOrderItemsModeController>,
                                                 IDeleteOrderItemsModeController, IMobileStewardController {
        #region IDeleteOrderItemsModeController Members

        /// <summary>
        /// OrderBase, Table and Hall only return what EditOrder stored, so they are null until
        /// EditOrder has run in this session.
        /// </summary>
        OrderBase IDeleteOrderItemsModeController.OrderBase {
            get { return orderBase; }
        }

        Table IDeleteOrderItemsModeController.Table {
            get { return table; }
        }

        Hall IDeleteOrderItemsModeController.Hall {
            get { return hall; }
        }

        /// <summary>
        /// Returns the cached list set by EditOrder or refreshed by ProceedPackDeleting; it does
        /// not query the gateway.
        /// </summary>
        IEnumerable<OrderedArticlePackItem> IDeleteOrderItemsModeController.GetOrderItems() {
            return orderItems;
        }

        /// <summary>
        /// The reasons are loaded once per EditOrder call, not on every read.
        /// </summary>
        IEnumerable<CancelReason> IDeleteOrderItemsModeController.LoadCancelReasons() {
            return cancelReasons;
        }

        /// <summary>
        /// The caller chooses the destination: true leaves the order edit state and shows the hall
        /// at this table, and false returns to EditOrderModeController without leaving that state.
        /// </summary>
        void IDeleteOrderItemsModeController.ApplyChanges(bool returnToHallViewModeAfterEditing) {
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            try {
                services.OrderGateway.SaveOrder();
            } catch(PrintingFailedException ex) {
                Log.Write(ex, this);
                services.StatesManagementGateway.ExitOrderEditState();
                InternalSessionSingleton<HallViewModeController>.Instance.ShowHall(hall, table.TablePrimaryKey, ex.Message);
                return;
            }

            if (returnToHallViewModeAfterEditing) {
                services.StatesManagementGateway.ExitOrderEditState();
                InternalSessionSingleton<HallViewModeController>.Instance.ShowHall(hall, table.TablePrimaryKey);
            } else {
                InternalSessionSingleton<EditOrderModeController>.Instance.ReturnToOrderEditMode();
            }
        }

        void IDeleteOrderItemsModeController.CancelChanges() {
            // Pending gateway changes are dropped before going back, so the edit mode does not see
            // the deletions made here.
            InternalSessionSingleton<ServicesFactory>.Instance.OrderGateway.CancelOrderChanges();

            InternalSessionSingleton<EditOrderModeController>.Instance.ReturnToOrderEditMode();
        }

        /// <summary>
        /// Only records the pack; nothing is deleted until ProceedPackDeleting runs.
        /// </summary>
        void IDeleteOrderItemsModeController.SetItemToDelete(OrderedArticlePack pack) {
            if (pack == null) {
                throw new ArgumentNullException("pack");
            }

            packToDelete = pack;
        }

        void IDeleteOrderItemsModeController.ProceedPackDeleting(CancelReason reason) {
            // Without a prior SetItemToDelete there is no pack to delete.
            if (packToDelete == null) {
                throw new InvalidOperationException();
            }

            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            services.OrderGateway.DeleteOrderItem(packToDelete, reason);

            // reload pack items
            orderItems = services.OrderGateway.LoadOrderPackItems();

            // Sets this mode again so it is shown with the reloaded list.
            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        #endregion

        #region IContentController Members

        /// <summary>
        /// Loads the user control found at UrlHelper.DeleteOrderItemsModeControl into the given
        /// parent.
        /// </summary>
        Control IContentController.CreateControl(TemplateControl parentControl) {
            return parentControl.LoadControl(UrlHelper.DeleteOrderItemsModeControl);
        }

        /// <summary>
        /// This mode keeps nothing to set up or release in SetState and Unload.
        /// </summary>
        void IContentController.SetState() {}

        void IContentController.Unload() {}

        #endregion

        #region IBaseModeController Members

        /// <summary>
        /// A new Guid is parsed from the same literal on each read, so every read yields an equal
        /// value for this mode.
        /// </summary>
        Guid IBaseModeController.Guid {
            get { return new Guid("7E960EC9-D98C-463d-B08C-306209CE8351"); }
        }

        String IBaseModeController.Name {
            get { return "Удаление позиций из заказа"; }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Entry point of the mode; every argument is required and a null throws before any field
        /// changes.
        /// </summary>
        public void EditOrder(OrderBase orderBase, Table table, Hall hall, IEnumerable<OrderedArticlePackItem> orderItems) {
            if (orderBase == null) {
                throw new ArgumentNullException("orderBase");
            }

            if (table == null) {
                throw new ArgumentNullException("table");
            }

            if (hall == null) {
                throw new ArgumentNullException("hall");
            }

            if (orderItems == null) {
                throw new ArgumentNullException("orderItems");
            }

            this.orderBase = orderBase;
            this.table = table;
            this.hall = hall;
            this.orderItems = orderItems;
            cancelReasons = InternalSessionSingleton<ServicesFactory>.Instance.CancelReasonsGateway.LoadCancelReasons();

            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        #endregion

        #region Fields

        private OrderBase orderBase;
        private Table table;
        private Hall hall;
        private IEnumerable<OrderedArticlePackItem> orderItems;
        private IEnumerable<CancelReason> cancelReasons;

        /// <summary>
        /// Written by SetItemToDelete and read by ProceedPackDeleting.
        /// </summary>
        private OrderedArticlePack packToDelete;

        #endregion
    }
}

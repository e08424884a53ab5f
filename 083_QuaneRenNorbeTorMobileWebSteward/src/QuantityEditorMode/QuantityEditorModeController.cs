/*
 * Controls the screen where the quantities of items in the current order are changed.
 * SetOrderItemsQuantity stores the hall, the table and the order, loads the order's pack items and
 * the cancel reasons, and makes this controller the current mode. A change is staged with
 * SetItemToSet and sent with AcceptChangesAction, which reloads the items and sets the mode again.
 * SetNeedCancelReason raises a flag that NeedToSelectCancelReason hands out only once.
 * ApplyQuantityEditing saves the order and then goes either to the hall or back to order editing,
 * while Cancel drops the changes and returns to order editing.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Gateways;
using QuaneRen.NorbeTor.MobileWebSteward.EditOrderMode;
using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.NorbeTor.MobileWebSteward.HallViewMode;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;

namespace QuaneRen.NorbeTor.MobileWebSteward.QuantityEditorMode
{
    /// <summary>
    /// Класс-контроллер для состояния установки новых значений количества товара в заказе.
    /// </summary>
    public class QuantityEditorModeController: InternalSessionSingleton<QuantityEditorModeController> ,IQuantityEditorModeController, IMobileStewardController
    {
        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public QuantityEditorModeController()
        {
        }

        /// <summary>
        /// Метод, переводящий приложение в состояние установки количества товара в заказе.
        /// </summary>
        /// <param name="hall">Холл, в котором находится текущий стол.</param>
        /// <param name="table">Текущий стол.</param>
        /// <param name="orderBase">Текущий заказ.</param>
        public void SetOrderItemsQuantity(Hall hall, Table table, OrderBase orderBase)
        {
            if (hall == null)
            {
                throw new ArgumentNullException("hall");
            }
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            if (orderBase == null)
            {
                throw new ArgumentNullException("orderBase");
            }
            this.hall = hall;
            this.table = table;
            this.orderBase = orderBase;
            // No order is passed to the gateway, so the gateway itself decides which order's items
            // come back.
            packs = ServicesFactory.Instance.OrderGateway.LoadOrderPackItems();
            reasons = ServicesFactory.Instance.CancelReasonsGateway.LoadCancelReasons();
            // The mode becomes current only after both loads, so the items and the reasons are
            // already in place.
            MobileStewardModesController.Instance.SetMode(this);
        }

        Guid IBaseModeController.Guid
        {
            get 
            { 
                return new Guid("1E470A2D-41AE-4873-B99B-4A49A730C630");
            }
        }

        string IBaseModeController.Name
        {
            get 
            { 
                return "Изменение кол-ва товара";
            }
        }

        System.Web.UI.Control IContentController.CreateControl(System.Web.UI.TemplateControl parentControl)
        {
            return parentControl.LoadControl(UrlHelper.QuantityEditorModeControl);
        }

        void IContentController.SetState()
        { 
        }

        void IContentController.Unload()
        { 
        }

        #region Private fields
        private Hall hall;
        private Table table;
        private OrderBase orderBase;
        private IEnumerable<OrderedArticlePackItem> packs;
        private IEnumerable<CancelReason> reasons;
        private Quantity changedQuantity;
        private OrderedArticlePack packToBeSet;
        /// <summary>
        /// A read-once flag. SetNeedCancelReason sets it, and the first read of
        /// NeedToSelectCancelReason clears it.
        /// </summary>
        private bool needToChoeCancelReason = false;
        #endregion

        Hall IQuantityEditorModeController.Hall
        {
            get
            {
                return hall;
            }
        }
        IEnumerable<CancelReason> IQuantityEditorModeController.GetCancelReasons()
        {
            return reasons;
        }
        Table IQuantityEditorModeController.Table
        {
            get
            {
                return table;
            }
        }

        OrderBase IQuantityEditorModeController.OrderBase
        {
            get
            {
                return orderBase;
            }
        }
        IEnumerable<OrderedArticlePackItem> IQuantityEditorModeController.GetPacks()
        {
            return packs;
        }

        void IQuantityEditorModeController.ApplyQuantityEditing(bool returnToHallViewModeAfterEditing)
        {
            try
            {
                // Sends the accumulated changes. A printing failure is the only exception handled
                // here, and any other exception passes to the caller.
                ServicesFactory.Instance.OrderGateway.SaveOrder();
            }
            catch (PrintingFailedException pfe)
            {
                Log.Write(pfe, this);
                // On a printing failure the order edit state is left and the hall is shown with
                // the error, whatever returnToHallViewModeAfterEditing says. The return then skips
                // the normal branches.
                ServicesFactory.Instance.StatesManagementGateway.ExitOrderEditState();
                HallViewModeController.Instance.ShowHall(hall, table.TablePrimaryKey, pfe.Message);
                return;
            }
            // When true, the edit state is left and the hall is shown with the table's key. When
            // false, the edit state stays and control goes back to the order editor.
            if (returnToHallViewModeAfterEditing)
            {
                ServicesFactory.Instance.StatesManagementGateway.ExitOrderEditState();
                HallViewModeController.Instance.ShowHall(hall, table.TablePrimaryKey);
            }
            else
            {
                EditOrderModeController.Instance.ReturnToOrderEditMode();
            }
        }
      
        void IQuantityEditorModeController.Cancel()
        {
            // Drops the changes kept by the order gateway, then returns to order editing without
            // leaving the edit state.
            ServicesFactory.Instance.OrderGateway.CancelOrderChanges();
            EditOrderModeController.Instance.ReturnToOrderEditMode();
        }

        void IQuantityEditorModeController.SetItemToSet(OrderedArticlePack pack, Quantity changedQuantity)
        {
            if (pack == null)
            {
                throw new ArgumentNullException("pack");
            }
            // Only stores the pending change, and nothing reaches the gateway yet.
            // AcceptChangesAction reads these two fields, so it must follow this call.
            packToBeSet = pack;
            this.changedQuantity = changedQuantity;
        }

        void IQuantityEditorModeController.AcceptChangesAction(CancelReason reason)
        {
            // Applies the pack and quantity staged by SetItemToSet, together with the reason
            // passed in.
            ServicesFactory.Instance.OrderGateway.SetItemQuantity(packToBeSet, changedQuantity, reason);
            // The items are reloaded so that GetPacks returns them as they stand after the change.
            packs = ServicesFactory.Instance.OrderGateway.LoadOrderPackItems();
            // Clears the staged change. A second AcceptChangesAction without a new SetItemToSet
            // would pass null and a default Quantity.
            packToBeSet = null;
            changedQuantity = new Quantity();
            // Setting the same mode again makes it current afresh with the reloaded items.
            MobileStewardModesController.Instance.SetMode(this);
        }

        void IQuantityEditorModeController.SetNeedCancelReason()
        {
            needToChoeCancelReason = true;
            // The mode is set again after raising the flag, so the next read of
            // NeedToSelectCancelReason returns true.
            MobileStewardModesController.Instance.SetMode(this);
        }

        bool IQuantityEditorModeController.NeedToSelectCancelReason
        {
            get
            {
                // For example, after SetNeedCancelReason the first read returns true and resets
                // the field. A second read returns false until the flag is raised again.
                bool returnValue = needToChoeCancelReason;
                needToChoeCancelReason = false;
                return returnValue;
            }
        }
    }
}

/*
 * Runs the mode that lists the packs added during invoice selection so the waiter can confirm
 * them. InvoiceSelectModeController enters it through ConfirmSelection, which stores the order,
 * table and hall, loads the packs and activates this mode. Quantity changes and removals go
 * through OrderGateway, then ReloadPacks and SetMode(this) show the updated list. SelectedPack
 * must be set by the view before AddModificators, which hands that pack to the modifiers mode and
 * comes back through ReturnToMode. SetSelectMode, ApplySelect and CancelSelect return control to
 * InvoiceSelectModeController, which owns the save and the accept and cancel callbacks.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ModificatorsSelectMode;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Support;

namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceConfirmMode {
    public class InvoiceConfirmModeController: InternalSessionSingleton<InvoiceConfirmModeController>,
                                               IInvoiceConfirmModeController, IMobileStewardController {
        #region IInvoiceConfirmModeController Members

        OrderBase IInvoiceConfirmModeController.OrderBase {
            get { return orderBase; }
        }

        Table IInvoiceConfirmModeController.Table {
            get { return table; }
        }

        Hall IInvoiceConfirmModeController.Hall {
            get { return hall; }
        }

        /// <summary>
        /// Passes true so the selection mode forgets its last added pack when it is shown again.
        /// </summary>
        void IInvoiceConfirmModeController.SetSelectMode() {
            InternalSessionSingleton<InvoiceSelectMode.InvoiceSelectModeController>.Instance.ReturnToSelectionMode(true);
        }

        /// <summary>
        /// Returns the list built by the latest ReloadPacks; the same instance is returned until
        /// the next reload.
        /// </summary>
        List<OrderedArticlePackItem> IInvoiceConfirmModeController.LoadOrderItems() {
            return packs;
        }

        /// <summary>
        /// The view stores the pack here before calling AddModificators, which reads it.
        /// </summary>
        OrderedArticlePack IInvoiceConfirmModeController.SelectedPack {
            get { return selectedPack; }
            set { selectedPack = value; }
        }

        /// <summary>
        /// The gateway applies the new quantity first, then the packs are reloaded so the list
        /// shows the server's values.
        /// </summary>
        void IInvoiceConfirmModeController.AcceptQuantityChangesAction(OrderedArticlePack pack, Quantity changedQuantity) {
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            services.OrderGateway.SetItemQuantity(pack, changedQuantity);

            ReloadPacks();
            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        /// <summary>
        /// Deletes through DeleteCreatedOrderItem, then reloads and shows the mode again.
        /// </summary>
        void IInvoiceConfirmModeController.RemovePack(OrderedArticlePack pack) {
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            services.OrderGateway.DeleteCreatedOrderItem(pack);

            ReloadPacks();
            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        void IInvoiceConfirmModeController.AddModificators() {
            // ReturnToMode is the callback, so coming back from the modifiers mode reloads the
            // packs before this mode is shown.
            ModificatorsSelectModeController.ReturnDelegate returnDelegate = ReturnToMode;
            InternalSessionSingleton<ModificatorsSelectModeController>.Instance.AddModificators(
                selectedPack, false, returnDelegate);
        }

        /// <summary>
        /// Saving and the accept callback are handled by InvoiceSelectModeController.ApplySelect.
        /// </summary>
        void IInvoiceConfirmModeController.ApplySelect() {
            InternalSessionSingleton<InvoiceSelectMode.InvoiceSelectModeController>.Instance.ApplyPacksConfirm();
        }

        /// <summary>
        /// Cancelling runs the cancel callback held by InvoiceSelectModeController.
        /// </summary>
        void IInvoiceConfirmModeController.CancelSelect() {
            InternalSessionSingleton<InvoiceSelectMode.InvoiceSelectModeController>.Instance.CancelPacksConfirm();
        }

        #endregion

        #region IContentController Members

        Control IContentController.CreateControl(TemplateControl parentControl) {
            return parentControl.LoadControl(UrlHelper.InvoiceConfirmModeControl);
        }

        void IContentController.SetState() {}

        void IContentController.Unload() {}

        #endregion

        #region IBaseModeController Members

        Guid IBaseModeController.Guid {
            get { return new Guid("{7919D6F1-F693-4090-B811-1C0628430BE7}"); }
        }

        String IBaseModeController.Name {
            get { return "Подтверждение выбора"; }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Table and hall are required, but orderBase is stored without a check and may be null, as
        /// the shorter SelectInvoices overload passes null.
        /// </summary>
        public void ConfirmSelection(OrderBase orderBase, Table table, Hall hall) {
            if (table == null) {
                throw new ArgumentNullException("table");
            }

            if (hall == null) {
                throw new ArgumentNullException("hall");
            }

            this.orderBase = orderBase;
            this.table = table;
            this.hall = hall;

            ReloadPacks();
            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Copies the gateway's items into a new list, so later changes in the gateway do not reach
        /// packs until the next reload.
        /// </summary>
        private void ReloadPacks() {
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            packs = new List<OrderedArticlePackItem>(services.OrderGateway.LoadOrderPackItems());
        }

        /// <summary>
        /// Used as the return callback from the modifiers mode.
        /// </summary>
        private void ReturnToMode() {
            ReloadPacks();
            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        #endregion

        #region Fields

        private OrderBase orderBase;
        private Table table;
        private Hall hall;
        private List<OrderedArticlePackItem> packs;
        private OrderedArticlePack selectedPack;

        #endregion
    }
}

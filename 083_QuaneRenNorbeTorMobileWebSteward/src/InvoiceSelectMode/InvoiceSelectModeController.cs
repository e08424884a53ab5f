/*
 * Runs the mode where the waiter browses article groups and adds packs to an order. SelectInvoices
 * stores the accept and cancel callbacks and the order context, loads the group tree, starts at
 * the root and activates the mode. A null currentGroup means the root: LoadGroups, GetGroupsTrack
 * and LevelUp all branch on it. SelectPack adds a pack through OrderGateway and records the added
 * amount and the server's total, so AcceptQuantityChanges and CancelQuantityChanges can change or
 * undo just that addition. ApplySelect saves the order and runs the accept callback, and
 * InvoiceConfirmModeController returns here through ReturnToSelectionMode, ApplyPacksConfirm and
 * CancelPacksConfirm.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.NorbeTor.MobileWebSteward.EditOrderMode;
using QuaneRen.NorbeTor.MobileWebSteward.HallViewMode;
using QuaneRen.NorbeTor.MobileWebSteward.InvoiceConfirmMode;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ModificatorsSelectMode;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.NorbeTor.MobileWebSteward.Support;

namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode {
    public class InvoiceSelectModeController: InternalSessionSingleton<InvoiceSelectModeController>,
                                               IInvoiceSelectModeController, IMobileStewardController {
        /// <summary>
        /// The delegates are supplied by the caller of SelectInvoices; ApplySelect runs the accept
        /// one after a successful save and CancelSelect runs the cancel one.
        /// </summary>
        public delegate void AcceptInvoiceSelectingDelegate();
        public delegate void CancelInvoiceSelectingDelegate();

        #region IInvoiceSelectModeController Members

        OrderBase IInvoiceSelectModeController.OrderBase {
            get { return orderBase; }
        }

        Table IInvoiceSelectModeController.Table {
            get { return table; }
        }

        Hall IInvoiceSelectModeController.Hall {
            get { return hall; }
        }

        /// <summary>
        /// At the root the top-level groups are listed, otherwise the subgroups of the current
        /// group.
        /// </summary>
        IEnumerable<Group> IInvoiceSelectModeController.LoadGroups() {
            if (currentGroup == null) {
                return groups.GetRootGroups();
            } else {
                return groups.GetSubgroups(currentGroup);
            }
        }

        /// <summary>
        /// Passing null returns to the root; the modes controller then reloads so the new group's
        /// contents are shown.
        /// </summary>
        void IInvoiceSelectModeController.SetCurrentGroup(Group group) {
            currentGroup = group;
            SessionSingleton<MobileStewardModesController>.Instance.Reload();
        }

        /// <summary>
        /// Moves to the entry before the last one in the track; for a track A, B, C it selects B,
        /// and a track of one entry or none goes to the root.
        /// </summary>
        void IInvoiceSelectModeController.LevelUp() {
            List<Group> tracks = ((IInvoiceSelectModeController)this).GetGroupsTrack();
            if (tracks.Count > 1) {
                ((IInvoiceSelectModeController)this).SetCurrentGroup(tracks[tracks.Count - 2]);
            } else {
                ((IInvoiceSelectModeController)this).SetCurrentGroup(null);
            }
        }

        bool IInvoiceSelectModeController.IsRoot {
            get { return currentGroup == null; }
        }

        /// <summary>
        /// At the root the track is empty, which makes LevelUp fall back to the root.
        /// </summary>
        List<Group> IInvoiceSelectModeController.GetGroupsTrack() {
            if (currentGroup == null) {
                return new List<Group>();
            }

            return groups.GetGroupTrack(currentGroup);
        }

        /// <summary>
        /// Reads currentGroup.GroupPrimaryKey, so a group must have been chosen with
        /// SetCurrentGroup first.
        /// </summary>
        List<ExtendedArticleBase> IInvoiceSelectModeController.GetGroupArticles() {
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            return new List<ExtendedArticleBase>(services.InvoiceGateway.LoadGroupArticles(currentGroup.GroupPrimaryKey));
        }

        /// <summary>
        /// Cleared by SelectInvoices, CancelQuantityChanges and ReturnToSelectionMode(true).
        /// </summary>
        OrderedArticlePack IInvoiceSelectModeController.LastAddedItem {
            get { return addedPack; }
        }

        /// <summary>
        /// Chooses the starting quantity by type: a weight pack gets an amount of 1000 with its
        /// PartialType and may be edited, a partial pack gets 1000 without editing, and any other
        /// pack gets 1. It returns true only when the caller should let the user edit the quantity
        /// just added.
        /// </summary>
        bool IInvoiceSelectModeController.SelectPack(StockArticlePack pack) {
            CapturedArticlePack capturedArticlePack;
            bool editQuantity = false;
            if (pack.QuantityType == Quantity.QuantityTypes.Weight) {
                lastPackAddedQuantity = new Quantity(1000, pack.QuantityType, pack.PartialType);
                capturedArticlePack = new CapturedArticlePack(pack, lastPackAddedQuantity);
                editQuantity = true;

            } else if (pack.QuantityType == Quantity.QuantityTypes.Partial) {
                capturedArticlePack = new CapturedArticlePack(pack, new Quantity(1000, pack.QuantityType, pack.PartialType));
            } else {
                capturedArticlePack = new CapturedArticlePack(pack, new Quantity(1, pack.QuantityType));
            }
            addedPack = InternalSessionSingleton<ServicesFactory>.Instance.OrderGateway.AddPackToOrder(capturedArticlePack);
            // The total the gateway reports after the add; both quantity methods below use it as
            // the base for their arithmetic.
            lastPackServerTotalQuantity = addedPack.Quantity;
            // Editing is offered only for weight packs that are not tariffication items and only
            // when the profile enables it.
            wasLastItemQuantitySet = editQuantity && !addedPack.IsTariffication &&
                                     InternalSessionSingleton<ServicesFactory>.Instance.ProfileParameters.EditQuantityForPartialTypes;
            // The local pack is set to show only the amount just added instead of the server
            // total.
            if (wasLastItemQuantitySet) {
                addedPack.Quantity = lastPackAddedQuantity;
                addedPack = addedPack.CloneWithChangedCountView(lastPackAddedQuantity);
            }
            return wasLastItemQuantitySet;
        }

        /// <summary>
        /// Without the edit flag the new quantity is sent as is. With it, only the added part is
        /// replaced: a server total of 3000 with 1000 just added, changed to 500, sends 3000 - 1000
        /// + 500 = 2500.
        /// </summary>
        void IInvoiceSelectModeController.AcceptQuantityChanges(OrderedArticlePack pack, Quantity changedQuantity) {
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            if (!wasLastItemQuantitySet) {
                addedPack = services.OrderGateway.SetItemQuantity(addedPack, changedQuantity);
            } else {
                addedPack = services.OrderGateway.SetItemQuantity(addedPack,
                    lastPackServerTotalQuantity - lastPackAddedQuantity + changedQuantity);
            }

            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        /// <summary>
        /// Undoes the last addition: without the edit flag the item is deleted. With it, a total of
        /// 3000 minus 1000 added restores 2000, while a total of 1000 leaves 0, so the item is
        /// deleted instead.
        /// </summary>
        void IInvoiceSelectModeController.CancelQuantityChanges() {
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            if (!wasLastItemQuantitySet) {
                services.OrderGateway.DeleteCreatedOrderItem(addedPack);
            } else {
                Quantity returnToQuantity = lastPackServerTotalQuantity - lastPackAddedQuantity;

                if (returnToQuantity.Amount > 0) {
                    services.OrderGateway.SetItemQuantity(addedPack, returnToQuantity);
                }
                else {
                    services.OrderGateway.DeleteCreatedOrderItem(addedPack);
                }
            }
            // Resetting both fields makes LastAddedItem null and stops a later change from reusing
            // the old quantities.
            addedPack = null;
            wasLastItemQuantitySet = false;

            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        void IInvoiceSelectModeController.SetConfirmMode() {
            InternalSessionSingleton<InvoiceConfirmModeController>.Instance.ConfirmSelection(orderBase, table, hall);
        }

        void IInvoiceSelectModeController.ApplySelect() {
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            // A printing failure leaves the edit state and shows the hall with the message; the
            // accept callback is then skipped.
            try {
                services.OrderGateway.SaveOrder();
            } catch(PrintingFailedException ex) {
                Log.Write(ex, this);
                services.StatesManagementGateway.ExitOrderEditState();
                InternalSessionSingleton<HallViewModeController>.Instance.ShowHall(hall, table.TablePrimaryKey, ex.Message);
                return;
            }

            acceptInvoiceSelectingDelegate();
        }

        void IInvoiceSelectModeController.CancelSelect() {
            cancelInvoiceSelectingDelegate();
        }

        void IInvoiceSelectModeController.AddModificators() {
            // Returns with resetLastAddedItem false so the pack stays as LastAddedItem after the
            // modifiers are chosen.
            ModificatorsSelectModeController.ReturnDelegate returnDelegate = () => ReturnToSelectionMode(false);
            InternalSessionSingleton<ModificatorsSelectModeController>.Instance.AddModificators(
                addedPack, true, returnDelegate);
        }

        /// <summary>
        /// Only valid for a table with a tariffication pack; its TarifArtId is then read through
        /// Value.
        /// </summary>
        void IInvoiceSelectModeController.AddTarificationItem() {
            if (!table.HasTarifficationPack) {
                throw new InvalidOperationException();
            }
            int selectedArticleID = table.TarifArtId.Value;
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            addedPack = services.OrderGateway.AddTarificationItemToOrder(selectedArticleID);
        }

        #endregion

        #region IContentController Members

        Control IContentController.CreateControl(TemplateControl parentControl) {
            return parentControl.LoadControl(UrlHelper.InvoiceSelectModeControl);
        }

        void IContentController.SetState() {}

        void IContentController.Unload() {}

        #endregion

        #region IBaseModeController Members

        Guid IBaseModeController.Guid {
            get { return new Guid("D97AA7D3-E35F-48c2-B0AA-29139C7FC1C3"); }
        }

        String IBaseModeController.Name {
            get { return "Выбор товара"; }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Same as the longer overload with a null orderBase.
        /// </summary>
        public void SelectInvoices(AcceptInvoiceSelectingDelegate acceptInvoiceSelectingDelegate,
                                   CancelInvoiceSelectingDelegate cancelInvoiceSelectingDelegate, Table table, Hall hall) {
            SelectInvoices(acceptInvoiceSelectingDelegate, cancelInvoiceSelectingDelegate, null, table, hall);
        }

        /// <summary>
        /// The callbacks, table and hall are required; a null among them throws before any field is
        /// written.
        /// </summary>
        public void SelectInvoices(AcceptInvoiceSelectingDelegate acceptInvoiceSelectingDelegate,
                                   CancelInvoiceSelectingDelegate cancelInvoiceSelectingDelegate,
                                   OrderBase orderBase, Table table, Hall hall) {
            if (acceptInvoiceSelectingDelegate == null) {
                throw new ArgumentNullException("acceptInvoiceSelectingDelegate");
            }

            if (cancelInvoiceSelectingDelegate == null) {
                throw new ArgumentNullException("cancelInvoiceSelectingDelegate");
            }

            if (table == null) {
                throw new ArgumentNullException("table");
            }

            if (hall == null) {
                throw new ArgumentNullException("hall");
            }

            this.acceptInvoiceSelectingDelegate = acceptInvoiceSelectingDelegate;
            this.cancelInvoiceSelectingDelegate = cancelInvoiceSelectingDelegate;

            this.orderBase = orderBase;
            this.table = table;
            this.hall = hall;

            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;
            // The group tree is loaded again on each entry, browsing restarts at the root and no
            // last added pack is kept.
            groups = services.GroupGateway.LoadGroups();
            currentGroup = null;
            addedPack = null;

            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        /// <summary>
        /// True clears the last added pack, as InvoiceConfirmModeController.SetSelectMode requests;
        /// false keeps it, as the modifiers return does.
        /// </summary>
        public void ReturnToSelectionMode(bool resetLastAddedItem) {
            if (resetLastAddedItem) {
                addedPack = null;
            }

            SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        /// <summary>
        /// Called by InvoiceConfirmModeController so confirming there saves and accepts exactly as
        /// ApplySelect does.
        /// </summary>
        public void ApplyPacksConfirm() {
            ((IInvoiceSelectModeController) this).ApplySelect();
        }

        /// <summary>
        /// Called by InvoiceConfirmModeController so cancelling there runs the stored cancel
        /// callback.
        /// </summary>
        public void CancelPacksConfirm() {
            ((IInvoiceSelectModeController) this).CancelSelect();
        }

        #endregion

        #region Fields

        private OrderBase orderBase;
        private Table table;
        private Hall hall;
        private Group currentGroup;
        private GroupsCollection groups;
        private OrderedArticlePack addedPack;
        /// <summary>
        /// Amount set by SelectPack for a weight pack; it is the part the quantity methods replace
        /// or subtract.
        /// </summary>
        private Quantity lastPackAddedQuantity;
        /// <summary>
        /// Server total after the last SelectPack, the base for the quantity arithmetic.
        /// </summary>
        private Quantity lastPackServerTotalQuantity;
        /// <summary>
        /// True only when the last SelectPack allowed editing its quantity; it selects the
        /// arithmetic in both quantity methods.
        /// </summary>
        private bool wasLastItemQuantitySet;

        private AcceptInvoiceSelectingDelegate acceptInvoiceSelectingDelegate;
        private CancelInvoiceSelectingDelegate cancelInvoiceSelectingDelegate;

        #endregion
    }
}

/*
 * Drives the article picker used to add items to an order. Each load rebuilds the header (group
 * navigator, then order info), a grid of group tiles and, below the root, one tile per article's
 * default pack, plus a strip showing the last added item and a quantity editor in the footer. Pack
 * tiles call back SelectPack, which asks the controller to add the pack and then either opens the
 * quantity popup or refreshes the strip and the order info. The other buttons forward to
 * controller actions, and every entry point logs failures and reports them as a warning or an
 * error.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using CommonControls;
    using ModesManagment;
    using POSWebPanels;
    using QuantityEditor;
    using ServicesSupport;
    using QuaneRen.Globals;
    using QuaneRen.Globals.Units;
    using QuaneRen.MP2003.Wrappers;

    public partial class InvoiceSelectModeControl : MobileStewardModeControl<InvoiceSelectModeController, IInvoiceSelectModeController>
    {
        /// <summary>
        /// Created on each load and placed in the footer; SelectPack reuses it to open the quantity
        /// popup with the accept and cancel callbacks defined below.
        /// </summary>
        private QuantityEditControl quantityEditControl;
        /// <summary>
        /// Created on each load in the header and reloaded after an item is added, so the shown
        /// totals include it.
        /// </summary>
        private OrderInfoControl orderInfoControl;
        /// <summary>
        /// Shows the controller's LastAddedItem and is hidden when there is none; it must exist
        /// before RefreshLastAddedPack runs.
        /// </summary>
        private OrderItemControl lastAddedPackControl;

        /// <summary>
        /// Entry point for PackArticleControl when one of its tiles is clicked.
        /// </summary>
        public void SelectPack(StockArticlePack pack)
        {
            try
            {
                // A true result means a quantity must still be asked for, so the popup is bound to
                // the new item and the two private callbacks. A false result means the order has
                // already changed, so only the strip and the order info are refreshed.
                if (Controller.SelectPack(pack))
                {
                    quantityEditControl.SetCanceledPack(Controller.LastAddedItem, AcceptQuantityChanges, CancelQuantityChanges);
                    quantityEditControl.ModalPopupExtender.Show();
                }
                else
                {
                    // если дошли структура была изменена с клавиатуры
                    RefreshLastAddedPack();
                    orderInfoControl.ReloadOrderInfo();
                }
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        /// <summary>
        /// Runs on every request, so all dynamic controls are recreated each time.
        /// lastAddedPackControl is created before SetGroupsControls because that method ends by
        /// calling RefreshLastAddedPack, which uses it.
        /// </summary>
        protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
        {
            try
            {
                // показываем и заполняем согласно текущей ветке
                addTarificationItemPanel.Visible = Controller.Table.HasTarifficationPack;

                // The column count comes from application settings.
                invoiceSelectModePlaceHolder.ColumnsCount = Properties.Settings.Default.ColumnsCountInvoiceSelect;
                // создаем контрол показывающий последнюю добавленную позицию
                lastAddedPackControl = (OrderItemControl)LoadControl(UrlHelper.OrderItemControl);
                lastAddedPackPlaceHolder.Controls.Add(lastAddedPackControl);
                // чистим панель
                invoiceSelectModeHeaderPlaceHolder.Controls.Clear();
                // подгружаем группы в панель
                SetGroupsControls();
                // создаем контрол с информацией о заказе
                AddOrderInfoControl();

                // создем контрол для изменения количества(понадобиться после, он в другом аскс)
                quantityEditControl =
                    (QuantityEditControl)LoadControl(UrlHelper.QuantityEditControl);
                // Added on every load so that its popup exists whenever a later click in the same
                // request calls SelectPack.
                invoiceSelectModeFooterPlaceHolder.Controls.Add(quantityEditControl);

                // подгружаем параметры
                invoiceSelectApplyPanel.Visible = Properties.Settings.Default.ShowApplyButtonInInvoiceSelector;
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        /// <summary>
        /// Called after SetGroupsControls, so the order info is placed after the group navigator in
        /// the header.
        /// </summary>
        private void AddOrderInfoControl()
        {
            orderInfoControl = (OrderInfoControl)LoadControl(UrlHelper.OrderInfoControl);
            invoiceSelectModeHeaderPlaceHolder.Controls.Add(orderInfoControl);
        }

        /// <summary>
        /// Fills the grid for the controller's current group: group tiles first, then, away from
        /// the root, one tile per article using its default pack. It finishes by refreshing the
        /// last added strip. At the root only groups are shown and the level up panel is hidden.
        /// </summary>
        private void SetGroupsControls()
        {
            // на корень некуда выходить
            levelUpPanel.Visible = !Controller.IsRoot;

            // добавляем нвигатор
            GroupNavigateControl groupNavigateControl =
                (GroupNavigateControl)LoadControl(UrlHelper.InvoiceSelectGroupNavigateControl);
            invoiceSelectModeHeaderPlaceHolder.Controls.Add(groupNavigateControl);

            // очищаем панель с группамии и позициями
            invoiceSelectModePlaceHolder.Controls.Clear();

            // добавляем в панель группы
            var groups = Controller.LoadGroups();
            foreach (Group group in groups)
            {
                // для каждой группы добавляем контрол
                GroupControl groupControl = (GroupControl)LoadControl(UrlHelper.InvoiceSelectGroupControl);
                // Each group tile receives this control as its parent.
                groupControl.SetGroup(group, this);

                // добавляем контрол на панель
                invoiceSelectModePlaceHolder.Controls.Add(groupControl);
            }

            // если корень не загружаем артикули
            if (!Controller.IsRoot)
            {
                // Articles are fetched only below the root, so LoadGroups is the only content
                // query made at the root.
                List<ExtendedArticleBase> articles = Controller.GetGroupArticles();
                foreach (ExtendedArticleBase article in articles)
                {
                    // для каждой позиции добавляем контрол
                    PackArticleControl packArticleControl =
                        (PackArticleControl) LoadControl(UrlHelper.InvoiceSelectPackArticleControl);
                    // добавляем позицию пакета по умолчанию
                    packArticleControl.SetPack(article.DefaultPack, this);

                    // добавляем контрол на панель
                    invoiceSelectModePlaceHolder.Controls.Add(packArticleControl);
                }
            }
            
            // устанавливаем последнюю добавленну и отображаем
            RefreshLastAddedPack();
        }

        /// <summary>
        /// Reads the controller's last added item once and derives both the modifiers button and
        /// the strip from it; a null item hides both.
        /// </summary>
        private void RefreshLastAddedPack()
        {
            OrderedArticlePack pack = Controller.LastAddedItem;

            // показываем кнопку с добавлением модификаторов
            addModificatorsButton.Visible = pack != null && pack.HasModificators;
            if (addModificatorsButton.Visible)
            {
                // For example, an item with modifiers that is neither saved nor first saved gets
                // an enabled button with the active image. If either flag is true, the button
                // stays visible but disabled with the inactive image.
                if (!pack.IsSaved && !pack.IsFirstSaved)
                {
                    addModificatorsButton.Enabled = true;
                    addModificatorsButton.ImageUrl = UrlImagesHelper.SymbolAdd2;
                }
                else
                {
                    addModificatorsButton.Enabled = false;
                    addModificatorsButton.ImageUrl = UrlImagesHelper.SymbolAdd2Inactive;
                }
            }

            // обновляем последнюю добавленную позицию
            if (pack != null)
            {
                // The strip is made visible again here, because an earlier call may have hidden it
                // when there was no item.
                lastAddedPackControl.Visible = true;
                lastAddedPackControl.Initialize(pack);
                lastAddedPackControl.SetItemFirstSavedStateImage(true);
            }
            else
                lastAddedPackControl.Visible = false;
        }

        /// <summary>
        /// Only switches the controller to confirm mode; any change of content is left to the
        /// controller.
        /// </summary>
        protected void confirmModeButton_Click(object sender, EventArgs e)
        {
            try
            {
            Controller.SetConfirmMode();
        }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        /// <summary>
        /// Forwards the whole selection to the controller to apply; this button's panel may be
        /// hidden by settings.
        /// </summary>
        protected void invoiceSelectApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.ApplySelect();
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        /// <summary>
        /// Asks the controller to cancel the current selection.
        /// </summary>
        protected void invoiceSelectCancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.CancelSelect();
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        /// <summary>
        /// Moves the controller one group up; the button's panel is hidden at the root.
        /// </summary>
        protected void levelUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.LevelUp();
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        /// <summary>
        /// Passed to the quantity editor as its accept callback in SelectPack; forwards the pack
        /// and the entered quantity to the controller.
        /// </summary>
        private void AcceptQuantityChanges(OrderedArticlePack pack, Quantity changedQuantity)
        {
            try
            {
                Controller.AcceptQuantityChanges(pack, changedQuantity);
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        /// <summary>
        /// Passed to the quantity editor as its cancel callback; the controller decides what
        /// happens to the pending item.
        /// </summary>
        private void CancelQuantityChanges()
        {
            try
            {
                Controller.CancelQuantityChanges();
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        /// <summary>
        /// Reachable only while RefreshLastAddedPack has enabled the button, that is, for an
        /// unsaved item that has modifiers.
        /// </summary>
        protected void addModificatorsButton_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.AddModificators();
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        protected void addTarificationItemButtom_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike most handlers, it refreshes the strip and the order info itself after the
                // controller adds the item, so the new item appears in this same response.
                Controller.AddTarificationItem();
                // обновляем последнюю добавленную позицию
                RefreshLastAddedPack();
                // обновляем информацию о заказе
                orderInfoControl.ReloadOrderInfo(); 
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }
    }
}

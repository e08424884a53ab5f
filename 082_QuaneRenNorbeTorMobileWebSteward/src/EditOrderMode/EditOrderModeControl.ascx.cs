/*
 * Shows one order of a table: the hall, table and order number in the header, an order info
 * control, and each ordered pack as an item control in a multicolumn table. Packs with
 * modificators are grouped with them in one panel. All button handlers delegate to the mode
 * controller and share the same handling: a ServerOperationFailedException is logged and its
 * message shown as a warning, and any other exception is logged and shown as an error. Clicking a
 * plain item or a modificator changes its served state through the controller and redraws that
 * control. Clicking an unfinished tariffication item makes it the controller's active item and
 * opens a popup whose start, pause and stop buttons match its status.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using QuaneRen.Globals;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.POSWebPanels;
using QuaneRen.NorbeTor.MobileWebSteward.CommonControls;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;

namespace QuaneRen.NorbeTor.MobileWebSteward.EditOrderMode
{
    public class EditOrderModeControl
        : MobileStewardModeControl<EditOrderModeController, IEditOrderModeController>
    {
        /// <summary>
        /// Loaded anew on every page load and added to the header placeholder after all items are
        /// built.
        /// </summary>
        private OrderInfoControl orderInfoControl;

        protected LightBlueTopDockedPanel LightBlueTopDockedPanel1;
        protected Label hallNameLable;
        protected Label tableNameLabel;
        protected Label orderNumberLabel;

        protected PlaceHolder editOrderModeHeaderPlaceHolder;
        protected MulticolumnTableControl editOrderPlaceHolder;

        protected WhitePanel addButtonPanel;

        protected ImageButton addItemButton;
        protected ImageButton editItemButton;
        protected ImageButton removeItemButton;
        protected ImageButton backToTableViewModeButton;
        protected Panel actionSelectPanel;
        protected LinkButton startItemButton;
        protected LinkButton pauseButton;
        protected LinkButton stopButton;
        protected Button closeButton;
        protected ModalPopupExtender modalPopupExtender;
        protected Button invisibleButton;
        protected PlaceHolder invoiceConfirmModeQuantityEditPlaceHolder;

        protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
        {
            try
            {
                // The number of columns comes from application settings and is set before any item
                // is added.
                editOrderPlaceHolder.ColumnsCount = Properties.Settings.Default.ColumnsCountOrderView;

                hallNameLable.Text = Controller.Hall.Name;
                tableNameLabel.Text = Controller.Table.Name;
                orderNumberLabel.Text = Controller.OrderBase.OrderNumber.ToString();

                // Item controls are built and wired on every load, postbacks included. ASP.NET
                // raises events only for dynamically added controls that are recreated in the
                // request that handles them.
                IEnumerable<OrderedArticlePackItem> packs = Controller.LoadOrderItems();

                foreach (OrderedArticlePackItem pack in packs)
                {
                    OrderItemControl itemControl = (OrderItemControl)LoadControl(UrlHelper.OrderItemControl);

                    itemControl.Initialize(pack.Pack);
                    // The click handler depends on the pack. Non-tariffication packs get the
                    // served-state handler. Tariffication packs get the tariffication handler only
                    // while their status is not Finished, so finished ones get no click handler.
                    itemControl.SetItemServedStateImage();
                    // Обработка нажатия на блюдо или якщото
                    if (!pack.Pack.IsTariffication)
                        itemControl.OnClick += new EventHandler<OrderItemControlEventArgs>(itemControl_OnClick);
                    else if (pack.Pack.TarifficationStatus != MP2003.Wrappers.SimpleReceiptItem.ReceiptItemTarifficationStatus.Finished)
                        itemControl.OnClick += new EventHandler<OrderItemControlEventArgs>(tarificationItemControl_OnClick);

                    // A pack without modificators goes straight into the table. Otherwise the item
                    // and all its modificators are added to the table together as a single panel.
                    if (!pack.HasModificators)
                        editOrderPlaceHolder.Controls.Add(itemControl);
                    else
                    {
                        Panel itemWithModifPanel = new Panel();
                        itemWithModifPanel.Controls.Add(itemControl);

                        foreach (OrderedArticlePack modif in pack.Modificators)
                        {
                            ModificatorControl modificatorControl = (ModificatorControl)LoadControl(UrlHelper.ModificatorControl);
                            modificatorControl.Initialize(modif);
                            modificatorControl.SetItemServedStateImage();
                            // Modificators always get the served-state handler, even when their
                            // parent item is a tariffication pack.
                            modificatorControl.OnClick += new EventHandler<OrderItemControlEventArgs>(itemControl_OnClick);

                            itemWithModifPanel.Controls.Add(modificatorControl);
                        }

                        editOrderPlaceHolder.Controls.Add(itemWithModifPanel);
                    }
                }

                // The order info control is added after the items; it reads the order total on its
                // own load.
                orderInfoControl = (OrderInfoControl)LoadControl(UrlHelper.OrderInfoControl);
                editOrderModeHeaderPlaceHolder.Controls.Add(orderInfoControl);
            }
            catch(ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }

        protected void addItemButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Adding items is left entirely to the controller's EditOrder; this control passes
                // no data.
                Controller.EditOrder();
            }
            catch (ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }

        protected void removeItemButton_Click(object sender, EventArgs e)
        {
            try
            {
                // No item is passed to DeleteOrderItems, so which items are removed is decided
                // inside the controller.
                Controller.DeleteOrderItems();
            }
            catch (ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }
        protected void backToTableViewModeButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaving this mode is delegated to the controller, which is handed nothing from
                // this page.
                Controller.BackToTableViewMode();
            }
            catch (ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }
        protected void editItemButton_Click(object sender, EventArgs e)
        {
            try
            {
                // EditQuantity also gets no pack from here; the pack to edit is chosen by the
                // controller.
                Controller.EditQuantity();
            }
            catch (ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }

        protected void startItemButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Start, pause and stop pass no item. In this control, the only tariffication item
                // handed to the controller is the one given to SetActiveTarificationItem before
                // the popup opens.
                Controller.StartTariffication();
            }
            catch (ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }
        protected void pauseButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Pause follows the same pattern as start: the controller acts without an item
                // from this handler.
                Controller.PauseTariffication();
            }
            catch (ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }
        protected void stopButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Stop likewise passes nothing; the popup buttons only call the matching
                // controller method.
                Controller.StopTariffication();
            }
            catch (ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }

        void itemControl_OnClick(object sender, OrderItemControlEventArgs e)
        {
            try
            {
                // При нажатии на блюдо изменения на сервере уже проиходят
                OrderedArticlePack pack = Controller.ChangeItemState(e.OrderItem);
                (sender as OrderItemBaseControl).Initialize(pack);
                (sender as OrderItemBaseControl).SetItemServedStateImage();
            }
            catch (ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }

        void tarificationItemControl_OnClick(object sender, OrderItemControlEventArgs e)
        {
            try
            {
                // The clicked item is stored in the controller first, so the popup buttons pressed
                // afterwards act on the item the controller now holds.
                Controller.SetActiveTarificationItem(e.OrderItem);

                // Button visibility follows the status. Idle shows start only, Active shows pause
                // and stop, and Paused shows start and stop. Finished items never reach this
                // handler because they get no click handler.
                startItemButton.Visible =
                    e.OrderItem.TarifficationStatus == MP2003.Wrappers.SimpleReceiptItem.ReceiptItemTarifficationStatus.Idle
                    || e.OrderItem.TarifficationStatus == MP2003.Wrappers.SimpleReceiptItem.ReceiptItemTarifficationStatus.Paused;

                pauseButton.Visible = e.OrderItem.TarifficationStatus == MP2003.Wrappers.SimpleReceiptItem.ReceiptItemTarifficationStatus.Active;

                stopButton.Visible = e.OrderItem.TarifficationStatus == MP2003.Wrappers.SimpleReceiptItem.ReceiptItemTarifficationStatus.Active
                    || e.OrderItem.TarifficationStatus == MP2003.Wrappers.SimpleReceiptItem.ReceiptItemTarifficationStatus.Paused;

                // The popup is shown only after all three buttons have their visibility set.
                modalPopupExtender.Show();
            }
            catch (ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }
    }
}

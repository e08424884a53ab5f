/*
 * Builds the screen for removing unprinted orders from one table and turns its button clicks into
 * controller calls. Each load fills the hall and table labels, adds one tile per order the
 * controller returns, and loads the cancel reasons into a popup. Applying does one of three
 * things, depending on whether any orders are marked and whether any reasons exist: it opens that
 * popup, applies with no reason, or discards the changes. Every entry point logs failures, shows
 * ServerOperationFailedException text as a warning and passes other exceptions to ShowError.
 */
using System;
using System.Collections.Generic;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;

namespace QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderMode
{
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using ModesManagment;
    using POSWebPanels;
    using QuaneRen.Globals;

    public partial class DeleteOrderModeControl : MobileStewardModeControl<DeleteOrderModeController, IDeleteOrderModeController>
    {
        /// <summary>
        /// Rebuilt on every load; the apply handler reads its Count, so it depends on the load
        /// having filled it earlier in the same request.
        /// </summary>
        private List<CancelReason> cancelReasons;

        protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
        {
            try
            {
                // The grid width comes from application settings, not from the number of orders.
                deleteOrderPlaceHolder.ColumnsCount = Properties.Settings.Default.ColumnsCountDeleteOrders;
           
                IEnumerable<OrderInfo> orders = Controller.GetOrders();
                List<OrderInfo> deletedOrders = Controller.GetDeletedOrders();

                hallNameLabel.Text = Controller.Hall.Name;
                tableNameLabel.Text = Controller.Table.Name;

                foreach (var order in orders)
                {
                    // Both kinds of tile go into the same placeholder in the controller's order;
                    // only the unprinted ones get a control that takes the marked state and this
                    // parent.
                    if (!order.WasPrinted)
                    {
                        bool isDeleted = deletedOrders.Contains(order);
                        DeleteOrderItemControl deleteOrderItemControl =
                            (DeleteOrderItemControl) LoadControl(UrlHelper.DeleteOrderModeItemControl);
                        // The current steward's id goes to each tile together with this control as
                        // its parent.
                        deleteOrderItemControl.SetItem(order, isDeleted, this,
                                                       Controller.CurrentUser.StewardPrimaryKey.StewardId);
                        deleteOrderPlaceHolder.Controls.Add(deleteOrderItemControl);
                    }
                    else
                    {
                        // если печатался ведь уже не изменишь заливку
                        var printedToRemove =
                            (TableViewMode.PrintedOrderControl)LoadControl(UrlHelper.TableViewPrintedOrderControl);
                        printedToRemove.SetOrderBase(order, Controller.CurrentUser.StewardPrimaryKey.StewardId);
                        deleteOrderPlaceHolder.Controls.Add(printedToRemove);
                    }

                }

                // A copy of the controller's reasons is kept so that the apply handler can test
                // whether any exist without asking the controller again.
                cancelReasons = new List<CancelReason>(Controller.GetCancelReasons());
                foreach (CancelReason cancelReason in cancelReasons)
                {
                    DeleteOrderCancelReasonControl deleteOrderCancelReasonControl =
                        (DeleteOrderCancelReasonControl) LoadControl(UrlHelper.DeleteOrderCancelReasonControl);
                    // Each reason tile receives this control, whose public ApplyChanges takes the
                    // chosen reason.
                    deleteOrderCancelReasonControl.SetCancelReason(cancelReason, this);
                    cancelReasonModelPanelPlaceHolder.Controls.Add(deleteOrderCancelReasonControl);
                }
            }
            catch (ServerOperationFailedException ex)
            {
                // This catch has to stay ahead of the general one, because only server failures
                // are shown as a plain warning with their message.
                Log.Write(ex, this);
                ShowWarning(ex.Message);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        protected void deleteOrderApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // For example, two marked orders and three reasons open the reason popup without
                // applying anything yet. Two marked orders and no reasons apply at once with a
                // null reason. No marked orders discard the changes.
                if (Controller.GetDeletedOrders().Count > 0)
                {
                    if (cancelReasons.Count > 0)
                        modalPopupExtender.Show();
                    else
                        ApplyChanges(null);

                }
                else
                    Controller.CancelChanges();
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

        protected void deleteOrderCancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops any marks made on this screen through the controller.
                Controller.CancelChanges();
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
        /// Public so that the popup's reason tiles can finish the apply; a null reason is passed
        /// when no reasons are configured.
        /// </summary>
        public void ApplyChanges(CancelReason reason)
        {
            try
            {
                Controller.ApplyChanges(reason);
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

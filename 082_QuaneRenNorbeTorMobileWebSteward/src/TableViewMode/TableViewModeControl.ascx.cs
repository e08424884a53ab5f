/*
 * Shows the orders of the controller's current table in a grid, under the table and hall names,
 * and routes the create, delete, back and edit actions to the controller. Orders not yet printed
 * get an OrderControl, which also receives this control; printed orders get a PrintedOrderControl,
 * which receives only the order data and steward id. Each handler logs its failure and shows
 * server operation failures as warnings with their message; anything else is shown as an error.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.POSWebPanels;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.Properties;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward.TableViewMode
{
    public partial class TableViewModeControl : MobileStewardModeControl<TableViewModeController,ITableViewModeController>
    {
        #region Event Handlers

        protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
        {
            try
            {
                // The grid width comes from the ColumnsCountOrderSelect setting.
                tableViewPlaceHolder.ColumnsCount = Settings.Default.ColumnsCountOrderSelect;
                tableNameLabel.Text = Controller.Table.Name;
                hallNameLabel.Text = Controller.Hall.Name;

                var ordersCollection = new System.Collections.Generic.List<OrderInfo>(Controller.LoadOrdersInfo());

                foreach (var orderInfo in ordersCollection)
                {
                    // WasPrinted picks the control type: for example, an order with WasPrinted
                    // false becomes an OrderControl, and one with WasPrinted true becomes a
                    // PrintedOrderControl.
                    if (!orderInfo.WasPrinted)
                    {
                        var orderControl = (OrderControl)LoadControl(UrlHelper.TableViewOrderControl);
                        // Both kinds receive the steward id of the controller's current user.
                        orderControl.SetOrderBase(orderInfo, this,Controller.CurrentUser.StewardPrimaryKey.StewardId);
                        tableViewPlaceHolder.Controls.Add(orderControl);
                    }
                    else
                    {
                        var orderControl = (PrintedOrderControl)LoadControl(UrlHelper.TableViewPrintedOrderControl);
                        orderControl.SetOrderBase(orderInfo,Controller.CurrentUser.StewardPrimaryKey.StewardId);
                        tableViewPlaceHolder.Controls.Add(orderControl);
                    }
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

        protected void createOrderButton_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.CraeteOrder(false);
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
        /// No order is passed from this screen; the controller alone decides which orders are
        /// deleted.
        /// </summary>
        protected void deleteOrderButton_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.DeleteOrders();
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
        /// A failure to go back is logged and shown here instead of propagating.
        /// </summary>
        protected void backToHallViewModeButton_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.BackToSelectTableMode();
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
        /// Public so code outside this control can request editing an order; the order is passed
        /// unchanged to the controller, and failures are handled the same way as in the button
        /// handlers.
        /// </summary>
        public void EditOrder(OrderBase orderBase)
        {
            try
            {
                Controller.EditOrder(orderBase);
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

        #endregion
    }
}

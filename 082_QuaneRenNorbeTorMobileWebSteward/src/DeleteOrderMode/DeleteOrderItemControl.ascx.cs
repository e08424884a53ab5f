/*
 * Shows one order in the delete-orders mode as two prepared panels, a delete view and a restore
 * view, filled with the same number, cost, open time and date. SetItem fills both and shows the
 * one matching isDeleted. The two buttons call the mode controller to mark or restore the order
 * and then swap which panel is visible.
 */
using System;
using System.Web.UI.WebControls;
using QuaneRen.POSWebPanels;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;

namespace QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderMode
{
	public class DeleteOrderItemControl
        : MobileStewardControl<DeleteOrderModeController, IDeleteOrderModeController>
	{
	    private OrderInfo order;
	    private bool isDeleted;
	    private DeleteOrderModeControl parentControl;

	    protected LinkButton orderDeleteButton;
	    protected LightGreenPanel deleteOrderPanel;
	    protected Label orderNumberLabel;
	    protected Label costLabel;
	    protected Label dateLabel;
	    protected Label creationTimeLabel;
	    protected Image ownerImage;
	    protected Panel backPanel;
	    protected LinkButton restoreOrderButton;
	    protected InactivePanel restoreOrderPanel;
	    protected Label restoreOrderNumberLabel;
	    protected Label restoreCostLabel;
	    protected Label restoreDateLabel;
	    protected Label restoreCreationTimeLabel;
	    protected Image restoreOwnerImage;
	    protected Panel restoreBackPanel;

	    protected override void ProceedPageLoad(object sender, EventArgs e)
	    {
		}

	    /// <summary>
	    /// Must run before either button is clicked, since both click handlers pass the stored
	    /// order to the controller.
	    /// </summary>
	    public void SetItem(OrderInfo order, bool isDeleted, DeleteOrderModeControl parentControl, int userId)
	    {
	        this.order = order;
	        this.isDeleted = isDeleted;
	        this.parentControl = parentControl;
            orderNumberLabel.Text = order.OrderNumber.ToString();
            // The culture's currency format is followed by a fixed suffix; the labels below show
            // the time as 24-hour HH:mm and the date as day.month.year.
            costLabel.Text = (order.TotalCost.ToString("C") + "грн.");
            creationTimeLabel.Text = order.OpenTime.ToString("HH:mm");
	        dateLabel.Text = order.OpenTime.ToString("dd.MM.yyyy");
	        // The owner icon appears only when the viewing user is the order's cashier; otherwise
	        // the back panel takes its place.
	        ownerImage.Visible = userId == order.CashierId;
	        backPanel.Visible = !ownerImage.Visible;

            restoreOrderNumberLabel.Text = order.OrderNumber.ToString();
            restoreCostLabel.Text = (order.TotalCost.ToString("C") + "грн.");
            restoreCreationTimeLabel.Text = order.OpenTime.ToString("HH:mm");
            restoreDateLabel.Text = order.OpenTime.ToString("dd.MM.yyyy");
            restoreOwnerImage.Visible = userId == order.CashierId;
            restoreBackPanel.Visible = !ownerImage.Visible;

	        deleteOrderPanel.Visible = !isDeleted;
	        restoreOrderPanel.Visible = isDeleted;
	    }

	    protected void orderDeleteButton_Click(object sender, EventArgs e)
        {
            Controller.AddToDeletedList(order);
            // The controller call comes first, so if it throws, the panels are left as they were.
            deleteOrderPanel.Visible = false;
            restoreOrderPanel.Visible = true;
        }

        protected void restoreOrderButton_Click(object sender, EventArgs e)
        {
            Controller.RestoreOrder(order);
            deleteOrderPanel.Visible = true;
            restoreOrderPanel.Visible = false;
        }
    }


}

/*
 * Renders one order tile for the table view. SetOrderBase shows the number, the total, the opening
 * time and the date, and marks whether the given user is the order's cashier; a click passes the
 * stored order to the parent's EditOrder.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward.TableViewMode
{
    using System;
    using System.Web.UI;

    public partial class OrderControl : UserControl
    {
        private OrderBase order;
        private TableViewModeControl parentControl;

        public void SetOrderBase(OrderInfo order, TableViewModeControl parentControl, int userId)
        {
            if (order == null)
                throw new ArgumentNullException("order");
            if (parentControl == null)
                throw new ArgumentNullException("parentControl");

            this.order = order;
            this.parentControl = parentControl;

            orderNumberLabel.Text = order.OrderNumber.ToString();
            // The currency format comes from the current culture, and a fixed suffix is appended.
            costLabel.Text = order.TotalCost.ToString("C") + "грн.";

            // Time is shown on a 24-hour clock and the date as day.month.year, both taken from the
            // same OpenTime.
            creationTimeLabel.Text = order.OpenTime.ToString("HH:mm");
            dateLabel.Text = order.OpenTime.ToString("dd.MM.yyyy");

            // Exactly one of the two is visible. For example, userId 7 with CashierId 7 shows the
            // owner image and hides the back panel; any other id does the reverse.
            ownerImage.Visible = userId == order.CashierId;
            backPanel.Visible = !ownerImage.Visible;
        }

        protected void orderSelectButton_Click(object sender, EventArgs e)
        {
            parentControl.EditOrder(order);
        }
    }
}

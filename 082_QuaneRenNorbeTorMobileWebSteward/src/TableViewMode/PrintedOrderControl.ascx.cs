/*
 * Shows a summary of one order: its number, its total cost and the date and time it was opened.
 * SetOrderBase also marks ownership. The owner image is visible only when the given user id equals
 * the order's cashier id. The back panel is visible in exactly the opposite case.
 */
using System;
using System.Web.UI.WebControls;
using QuaneRen.NorbeTor.MobileWebSteward.CommonControls;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;

namespace QuaneRen.NorbeTor.MobileWebSteward.TableViewMode
{
    public class PrintedOrderControl
        : System.Web.UI.UserControl
    {
        private OrderBase order;

        protected Label orderNumberLabel;
        protected Label costLabel;
        protected Label dateLabel;
        protected Label creationTimeLabel;
        protected Image Image1;
        protected Image ownerImage;
        protected Panel backPanel;

        public void SetOrderBase(OrderInfo order, int userId)
        {
            if (order == null)
                throw new ArgumentNullException("order");

            this.order = order;

            orderNumberLabel.Text = order.OrderNumber.ToString();
            costLabel.Text = order.TotalCost.ToString("C") + "грн.";
            // The time and date labels both come from OpenTime, formatted once as HH:mm and once
            // as dd.MM.yyyy.
            creationTimeLabel.Text = order.OpenTime.ToString("HH:mm");
            dateLabel.Text = order.OpenTime.ToString("dd.MM.yyyy");

            ownerImage.Visible = (userId == order.CashierId);
            // Deriving the panel from the image keeps the two mutually exclusive: exactly one of
            // them is shown.
            backPanel.Visible = !ownerImage.Visible;
        }
    }
}

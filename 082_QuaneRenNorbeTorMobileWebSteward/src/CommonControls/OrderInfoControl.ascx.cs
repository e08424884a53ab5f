/*
 * Refreshes the receipt price label on every page load by asking the controller for the order info
 * and showing its total cost in the current culture's currency format. ReloadOrderInfo is public
 * so other code can redo this outside page load.
 */
using System;
using System.Web.UI;
using QuaneRen.NorbeTor.MobileWebSteward.CommonControllers;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using System.Web.UI.WebControls;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
    public class OrderInfoControl
        : MobileStewardControl<OrderInfoController, IOrderInfoController>
    {
        protected Label receiptPriceLabel;
        protected Label receiptDiscountLabel;

        protected override void ProceedPageLoad(object sender, EventArgs e)
        {
            ReloadOrderInfo();
        }

        public void ReloadOrderInfo()
        {
            OrderInfo orderInfo = Controller.LoadOrderInfo();

            receiptPriceLabel.Text = orderInfo.TotalCost.ToString("C");
        }
    }
}

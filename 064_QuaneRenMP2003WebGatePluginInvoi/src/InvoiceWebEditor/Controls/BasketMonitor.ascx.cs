/*
 * Renders the session basket as a compact summary: one BasketMonitorItem per estimated pack, the
 * full price, and the discount and discounted price only when there is a discount. ReflectControls
 * rebuilds all of this from BasketController's EstimatedBasket on every load. It runs again after
 * a clear or a save, so the summary shows the basket state reached within the same request.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using InvoiceWebEditor.Controllers;
    using Web.WebSupport.Common;
    using InvoiceEntities;

    public class BasketMonitor : UserControl
    {
        protected Panel Panel1;
        protected LinkButton basketButton;
        protected Panel itemsPanel;
        protected LinkButton clearButton;
        protected Label Label1;
        protected Label accuratePrice;
        protected Label discountTextLabel;
        protected Label discountLabel;
        protected Label estimatePriceTextLabel;
        protected Label estimatedPrice;
        protected LinkButton saveReceiptButton;

        protected void Page_Load(object sender, EventArgs e)
        {
            ReflectControls();
        }

        private void ReflectControls()
        {
            var basket = SessionSingleton<BasketController>.Instance.EstimatedBasket;
            // Clearing first keeps two calls in one request, Page_Load followed by a clear or save
            // click, from listing the items twice.
            itemsPanel.Controls.Clear();
            foreach (var estimatedPack in basket)
            {
                var control = (BasketMonitorItem)LoadControl(UrlHelper.BasketmonitorItemControl);
                control.SetCapturedPack( estimatedPack);
                itemsPanel.Controls.Add(control);
            }
            accuratePrice.Text = basket.AccuratePrice.ToString() + "грн.";
            // A discount equal to a default Money value counts as no discount. In that case all
            // four discount labels are blanked rather than showing a zero amount.
            if (basket.DiscountValue == new QuaneRen.Globals.Units.Money())
            {
                estimatePriceTextLabel.Text = string.Empty;
                discountTextLabel.Text = string.Empty;
                discountLabel.Text = string.Empty;
                estimatedPrice.Text = string.Empty;
            }
            else
            {
                estimatePriceTextLabel.Text = "С учетом скидок:";
                discountTextLabel.Text = "Скидка:";
                discountLabel.Text = basket.DiscountValue.ToString() + "грн.";
                estimatedPrice.Text = basket.EstimatedPrice.ToString() + "грн.";
            }
        }

        protected void basketButton_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(UrlHelper.Basket);
        }

        protected void clearButton_Click(object sender, EventArgs e)
        {
            // The basket is changed before the summary is redrawn; there is no redirect, so the
            // monitor updates in place.
            SessionSingleton<BasketController>.Instance.Clear();
            ReflectControls();
        }

        protected void saveReceiptButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<BasketController>.Instance.SaveReceipt();
            ReflectControls();
        }
    }
}

/*
 * Compact basket summary placed in the master page. On each load it clears its items and totals,
 * then, if the user is authenticated and a receipt is returned, lists each item through
 * BasketMonitorItem and shows the full price, the discount and the amount due. Clear and save act
 * through BasketController and redraw at once, while the payment and basket buttons navigate away.
 * The receipt field is filled during Page_Load, which runs before click handlers, so the save and
 * payment guards test the basket read in this request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
    public partial class BasketMonitor : System.Web.UI.UserControl
    {
        // Переменные
        //
        private ReceiptTotal receipt;

        // Обработчики
        //
        protected void Page_Load(object sender, EventArgs e)
        {
            ReflectControls();
        }

        /// <summary>
        /// Настроить вид контролов
        /// </summary>
        private void ReflectControls()
        {
            // Reset first so an unauthenticated user or a missing receipt leaves the panel and all
            // three totals blank, and so redrawing after a click does not duplicate items.
            itemsPanel.Controls.Clear();

            accuratePrice.Text = String.Empty;
            discountLabel.Text = String.Empty;
            estimatedPrice.Text = String.Empty;

            // проверка состояния авторизации
            if (!SessionSingleton<LoginController>.Instance.IsAuthenticated)
                return;

            // чтение коллекции элементов корзины
            receipt = SessionSingleton<BasketController>.Instance.ReadBasket();
            if (receipt == null) return;

            BasketMonitorItem control;
            foreach (ReceiptItem receiptItem in receipt.Items)
            {
                control = (BasketMonitorItem)LoadControl(UrlHelper.BasketmonitorItemControl);
                control.SetReceiptItem(receiptItem);

                itemsPanel.Controls.Add(control);
            }

            // The price before discount is rebuilt by adding the discount back: a ReceiptSum of 90
            // with a DiscountSum of 10 shows 100 here, 10 as the discount and 90 as due.
            accuratePrice.Text = (receipt.ReceiptSum + receipt.DiscountSum).ToString();
            discountLabel.Text = receipt.DiscountSum.ToString();
            estimatedPrice.Text = receipt.ReceiptSum.ToString();
        }

        protected void basketButton_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(UrlHelper.Basket);
        }

        protected void clearButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<BasketController>.Instance.ClearAll();
            // Redraws within the same request so the cleared basket shows without a redirect.
            ReflectControls();
        }

        protected void saveReceiptButton_Click(object sender, EventArgs e)
        {
            // Skipped when no receipt was read, as happens when the user is not authenticated, or
            // when the basket has no items.
            if (receipt != null && receipt.Items.Count > 0)
            {
                SessionSingleton<BasketController>.Instance.SaveReceipt();
                ReflectControls();
            }
        }

        protected void buttonPayment_Click1(object sender, EventArgs e)
        {
            if (receipt != null && receipt.Items.Count > 0)
            {
                ApplicationGlobal.Instance.Redirect(UrlHelper.PaymentForm);
                ReflectControls();
            }
        }
    }
}

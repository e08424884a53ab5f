/*
 * Renders the full basket: Page_Load reads the receipt from BasketController, builds one
 * BasketItemControl per item, and fills the totals and discount card fields. The buttons then save
 * the receipt, clear the basket or go to payment. Since Page_Load runs before click handlers, the
 * controls show the basket as it was read before the clicked action.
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
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class BasketForm : System.Web.UI.Page
    {
        // Переменные
        //
        private ReceiptTotal receipt;

        // Обработчики
        //
        protected void Page_Load(object sender, EventArgs e)
        {
            Reflect();
        }

        /// <summary>
        /// Отразить состояние
        /// </summary>
        private void Reflect()
        {
            // чтение коллекции элементов корзины
            receipt = SessionSingleton<BasketController>.Instance.ReadBasket();

            // A null receipt leaves every control on the page untouched.
            if (receipt == null) return; 

            // An empty basket hides the totals panel and the clear button but still falls through:
            // the loop adds nothing and the totals are printed as returned.
            if (receipt.Items.Count == 0)
            {
                headerLabel.Text = "Корзина пуста!";
                Panel.Visible = false;
                clearButton.Visible = false;
            }

            // Removes whatever packsPanel already holds before the item controls are added.
            packsPanel.Controls.Clear();

            BasketItemControl control;
            foreach (ReceiptItem receiptItem in receipt.Items)
            {
                // A fresh control is loaded for each item, since one control instance can sit in
                // only one place in the control tree.
                control = (BasketItemControl)LoadControl(UrlHelper.BasketItemControl);
                control.ReceiptItem = receiptItem;

                packsPanel.Controls.Add(control);
            }

            estimatedValue.Text = receipt.ReceiptSum.ToString();
            discountValue.Text = receipt.DiscountSum.ToString();
            // The card number is shown only while the controller reports a card; otherwise both
            // the caption and the value labels are hidden.
            if (SessionSingleton<BasketController>.Instance.IsDCardExisted)
            {
                discountCardNumber.Visible = true;
                discountCardNumberLabel.Visible = true;
                discountCardNumberLabel.Text = SessionSingleton<BasketController>.Instance.DCard.CardCode;
            }
            else
            {
                discountCardNumber.Visible = false;
                discountCardNumberLabel.Visible = false;
            }
        }

        protected void orderButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<BasketController>.Instance.SaveReceipt();
        }

        protected void clearButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<BasketController>.Instance.ClearAll();
            // Redirecting back to the basket makes a new request whose Page_Load shows the emptied
            // basket; the current render was built before ClearAll.
            ApplicationGlobal.Instance.Redirect(UrlHelper.Basket);
        }

        protected void buttonPayment_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(UrlHelper.PaymentForm);
        }
    }
}

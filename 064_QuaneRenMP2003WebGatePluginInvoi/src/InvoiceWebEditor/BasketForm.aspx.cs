/*
 * Renders the session basket: one loaded BasketItemControl per estimated pack, the estimated
 * total, the discount value and, when a card is set, its number. Reflect rebuilds all of this on
 * every load. The order button asks BasketController to save a receipt, and the clear button
 * empties the basket and reloads the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers;
using QuaneRen.Globals.Extensions;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
    public partial class BasketForm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, and before any click handler, so it shows the basket as it
            // was before the click.
            Reflect();
        }


        private void Reflect()
        {
            EstimatedBasket estimatedBasket = SessionSingleton<BasketController>.Instance.EstimatedBasket;

            // An empty basket gets the empty-basket header and a hidden Panel, but the steps below
            // still run and add no item controls.
            if (estimatedBasket.Count == 0)
            {
                headerLabel.Text = "Корзина пуста!";
                Panel.Visible = false;
            }

            // Dynamically loaded controls are not kept between requests, so the list is rebuilt
            // each time, and Clear stops a repeated call from duplicating items.
            packsPanel.Controls.Clear();
            foreach (EstimatedArticlePack item in estimatedBasket)
            {
                BasketItemControl itemControl = (BasketItemControl)LoadControl(UrlHelper.BasketItemControl);
                itemControl.EstimatedArticlePack = item;
                packsPanel.Controls.Add(itemControl);
            }

            estimatedValue.Text = estimatedBasket.EstimatedPrice.ToString();
            discountValue.Text = estimatedBasket.DiscountValue.ToString();

            if (SessionSingleton<BasketController>.Instance.DiscountCardExists)
            {
                discountCardNumber.Visible = true;
                discountCardNumberLabel.Visible = true;
                discountCardNumberLabel.Text = SessionSingleton<BasketController>.Instance.DiscountCard.CardId.ToString();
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
            SessionSingleton<BasketController>.Instance.Clear();
            // Page_Load ran before this handler, so the redirect reloads the page and lets Reflect
            // run again on the now empty basket.
            ApplicationGlobal.Instance.Redirect(UrlHelper.Basket);
        }
    }
}

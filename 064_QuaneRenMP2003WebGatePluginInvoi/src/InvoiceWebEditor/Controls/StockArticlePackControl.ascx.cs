/*
 * Shows one stock pack with its name, stock amount, unit and pack price, and lets the user add a
 * typed quantity to the basket or open the pack's info. A valid quantity goes to BasketController,
 * and the browser then goes to the URL given to SetRedirectUrl, or to the tray form when none was
 * given. An invalid quantity resets the box to 1.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using InvoiceEntities;
    using Web.WebSupport.Common;
    using InvoiceWebEditor.Controllers;

    public class StockArticlePackControl : UserControl
    {
        protected Label Label2;
        protected Label nameLabel;
        protected Label priceLabel;
        protected Label Label3;
        protected Label Label1;
        protected Label countLabel;
        protected LinkButton infoButton;
        protected LinkButton toBasketButton;
        protected TextBox quantityTextBox;
        protected Label unitName;

        private StockArticlePack stockArticlePack;
        private string redirectUrl;
        protected void Page_Load(object sender, EventArgs e)
        {            
        }

        public void SetPack( StockArticlePack eStockArticlePack)
        {
           
            stockArticlePack = eStockArticlePack;
            nameLabel.Text = stockArticlePack.Name;
            // Only the numeric amount of the stock quantity is shown; the unit appears separately
            // in unitName.
            countLabel.Text = stockArticlePack.Quantity.Amount.ToString();
            priceLabel.Text = stockArticlePack.PackPrice.ToString() + "грн.";
            unitName.Text = QuantityHelper.GetShortUnitName( stockArticlePack);
        }

        public void SetRedirectUrl( string eRedirectUrl)
        {
            redirectUrl = eRedirectUrl;
        }

        protected void toBasketButton_Click(object sender, EventArgs e)
        {
            decimal quantity;
            QuaneRen.Globals.Units.Quantity quantityToSet;
            // Text that cannot be parsed and quantities that QuantityHelper rejects both reset the
            // box to "1" and leave the basket unchanged.
            if( !decimal.TryParse( quantityTextBox.Text, out quantity))
                quantityTextBox.Text = "1";
            else
            {
                if (QuantityHelper.TrySetQunatity(stockArticlePack, quantity, out quantityToSet))
                {
                    SessionSingleton<BasketController>.Instance.AddArticlePack(stockArticlePack, quantityToSet);
                    ApplicationGlobal.Instance.Redirect(redirectUrl != null ? redirectUrl : UrlHelper.TrayForm);
                }
                else
                {
                    quantityTextBox.Text = "1";
                }
            }
            
        }

        protected void infoButton_Click(object sender, EventArgs e)
        {
            // The one-argument overload is used, so the info form returns to the tray form.
            SessionSingleton<ArticlePackInfoController>.Instance.ShowArticleInfo( stockArticlePack);
        }
    }
}

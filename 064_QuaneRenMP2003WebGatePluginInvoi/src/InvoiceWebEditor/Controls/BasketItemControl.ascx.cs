/*
 * Shows one estimated basket line with its name, quantity, unit, price and discount, and lets the
 * user change the quantity, remove the line or open its info. Changes go through the session's
 * BasketController and then redirect to the basket page, which shows the updated basket. A
 * rejected quantity only puts the stored quantity back in the text box.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using InvoiceEntities;
    using InvoiceWebEditor.Controllers;
    using Web.WebSupport.Common;

   
    public class BasketItemControl : UserControl
    {
        public EstimatedArticlePack EstimatedArticlePack {
            get { 
                return estimatedArticlePack; 
            }

            // Assigning the pack fills every display field at once, so the child controls must
            // exist before it is set.
            set {
                estimatedArticlePack = value;
                nameLabel.Text = estimatedArticlePack.Name;
                quantityTextBox.Text = QuantityHelper.GetQuantityValue(estimatedArticlePack.Quantity);
                priceLabel.Text = estimatedArticlePack.AccuratePrice.ToString();
                discountValueLabel.Text = estimatedArticlePack.DiscountValue.ToString();
                unitName.Text = QuantityHelper.GetShortUnitName( estimatedArticlePack);
            }
        }

        private EstimatedArticlePack estimatedArticlePack;
        protected LinkButton nameLabel;
        protected Label Label2;
        protected Label priceLabel;
        protected Label Label3;
        protected Label Label4;
        protected Label discountValueLabel;
        protected Label Label6;
        protected Label Label1;
        protected TextBox quantityTextBox;
        protected Label unitName;
        protected LinkButton DeleteButton;
        protected LinkButton deleteItemButton;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void changeButton_Click(object sender, EventArgs e)
        {
            decimal quantity;
            QuaneRen.Globals.Units.Quantity quantityToSet;
            // Text that is not a decimal, or a value below 1 such as "0" or "-2", is rejected: the
            // box is reset to the pack's current quantity and nothing reaches the basket.
            if( !decimal.TryParse( quantityTextBox.Text, out quantity) || quantity < 1)
                quantityTextBox.Text = QuantityHelper.GetQuantityValue( estimatedArticlePack.Quantity);
            else
                if( QuantityHelper.TrySetQunatity( estimatedArticlePack, quantity, out quantityToSet))
                {
                    SessionSingleton<BasketController>.Instance.SetArticlePackQuantity(estimatedArticlePack, quantityToSet);
                    ApplicationGlobal.Instance.Redirect(UrlHelper.Basket);
                }
                else
                {
                    quantityTextBox.Text = QuantityHelper.GetQuantityValue( estimatedArticlePack.Quantity);
                }
        }

        protected void deleteItemButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<BasketController>.Instance.RemoveArticlePack( estimatedArticlePack);
            ApplicationGlobal.Instance.Redirect(UrlHelper.Basket);
        }

        protected void nameLabel_Click(object sender, EventArgs e)
        {
            // Passing the basket URL makes the info form return to the basket rather than to the
            // tray form.
            SessionSingleton<ArticlePackInfoController>.Instance.ShowArticleInfo(estimatedArticlePack, UrlHelper.Basket);
        }


    }
}

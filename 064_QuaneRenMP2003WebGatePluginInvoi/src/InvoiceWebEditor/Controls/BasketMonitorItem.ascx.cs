/*
 * Shows one basket pack in the compact basket summary: its name, its pack price with a fixed
 * currency suffix, and its quantity followed by the short unit name.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using InvoiceEntities;
    public class BasketMonitorItem : UserControl
    {
        protected Label nameLabel;
        protected Label quantityLabel;
        protected Label Label4;
        protected Label Label1;
        protected Label priceLabel;

        private EstimatedArticlePack pack;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void SetCapturedPack( EstimatedArticlePack ePack)
        {
            pack = ePack;
            nameLabel.Text = pack.Name;
            priceLabel.Text = pack.PackPrice.ToString() + "грн.";
            // Quantity and unit are joined without a space, so a formatted quantity "2" and a unit
            // "pc" would appear as "2pc".
            quantityLabel.Text = QuantityHelper.GetQuantityValue( pack.Quantity) + 
                QuantityHelper.GetShortUnitName( pack as ArticlePack);
        }
    }
}

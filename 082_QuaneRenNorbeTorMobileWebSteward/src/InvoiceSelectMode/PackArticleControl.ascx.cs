/*
 * Shows one article pack with its name and price. SetPack must run first and rejects null
 * arguments; a click passes the stored pack to the parent InvoiceSelectModeControl through
 * SelectPack.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode
{
    using System;
    using System.Web.UI;

    public partial class PackArticleControl : UserControl
    {
        private StockArticlePack pack;
        private InvoiceSelectModeControl parentControl;

        protected void packArticleControlSelectButton_Click(object sender, EventArgs e)
        {
            parentControl.SelectPack(pack);
        }
        
        public void SetPack(StockArticlePack pack, InvoiceSelectModeControl parentControl)
        {
            if (pack == null)
                throw new ArgumentNullException("pack");
            if (parentControl == null)
                throw new ArgumentNullException("parentControl");

            this.pack = pack;
            this.parentControl = parentControl;

            packNameLabel.Text = pack.Name;
            // The price uses the current culture's currency format, and a fixed currency suffix is
            // then appended.
            priceLabel.Text = pack.PackPrice.ToString("C") + "грн.";
        }
    }
}

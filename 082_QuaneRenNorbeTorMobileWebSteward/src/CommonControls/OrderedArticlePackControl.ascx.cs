/*
 * Fills one row of labels either for an ordered article pack or, in reduced form, for a
 * modificator. Each setter rejects a null argument with ArgumentNullException. SetModificator
 * fills only the name and hides the quantity, multiplier, price and total labels.
 */
using System;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.Globals.Units;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
    public partial class OrderedArticlePackControl : System.Web.UI.UserControl
    {
        #region Event Handlers

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #endregion

        public void SetOrderedPack(OrderedArticlePack pack)
        {
            if (pack == null) throw new ArgumentNullException("pack");

            orderItemNameLabel.Text = pack.ArticleName;
            // Price and total are formatted with the current culture's currency format, and a
            // fixed hryvnia suffix is then appended.
            orderItemPriceLabel.Text = pack.Price.ToString("C")+"грн.";
            // Packs of the VolumeEach quantity type show CountView instead of the Quantity value;
            // every other type shows Quantity itself, and both are followed by the unit name.
            if (pack.Quantity.Type!=Quantity.QuantityTypes.VolumeEach)
                orderItemQuantityLabel.Text = pack.Quantity.ToString() + pack.UnitName;
            else
                orderItemQuantityLabel.Text = pack.CountView.ToString() + pack.UnitName;
            orderItemTotalCostLabel.Text = pack.TotalCost.ToString("C") + "грн.";
        }

        public void SetModificator(ArtInfoWrapper modificator)
        {
            if (modificator == null) throw new ArgumentNullException("modificator");

	        orderItemNameLabel.Text = modificator.ArticleName;
	        orderItemQuantityLabel.Visible = false;
	        orderItemXLabel.Visible = false;
	        orderItemPriceLabel.Visible = false;
	        orderItemTotalCostLabel.Visible = false;
        }
    }
}

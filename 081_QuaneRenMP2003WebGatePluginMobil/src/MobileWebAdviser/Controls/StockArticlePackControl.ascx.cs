/*
 * Shows one article pack with its name, pack price, pack name and an editable quantity that starts
 * at 1. The basket button parses the quantity and hands the article to BasketController.AddArticle
 * with the set URL or the tray form; the info button stores the quantity on the article and opens
 * ArticlePackInfoController's article info.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using QuaneRen.Globals.Units;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
	public partial class StockArticlePackControl : UserControl
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			
		}

		public void SetArticle(Article article)
		{
			if (article == null)
				throw new ArgumentNullException("article");
			
			this.article = article;
			linkButton.Text = article.Name;
			priceLabel.Text = article.PackPrice.ToString();
			labelUnitName.Text = article.PackName;
			// The default quantity of 1 is built with the article's PackType and PackQuantityMask.
			quantityTextBox.Text = (new Quantity(1, article.PackType, article.PackQuantityMask)).ToString();
		}
		
		public void SetRedirectUrl(string eRedirectUrl)
		{
			redirectUrl = eRedirectUrl; 
		}

		protected void toBasketButton_Click(object sender, EventArgs e)
		{
			if (article == null)
				return;

			decimal quantityValue;

			// Text that decimal.TryParse rejects under the current culture resets the box to 1 and
			// adds nothing.
			if (!decimal.TryParse(quantityTextBox.Text, out quantityValue))
			{
				quantityTextBox.Text = (new Quantity(1, article.PackType, article.PackQuantityMask)).ToString();
				return;
			}

			// A null URL, as when SetRedirectUrl was never called, falls back to
			// UrlHelper.TrayForm; an empty string is passed on unchanged.
			string url = redirectUrl != null ? redirectUrl : UrlHelper.TrayForm;
			Quantity quantity = new Quantity(quantityValue, article.PackType, article.PackQuantityMask);
			SessionSingleton<BasketController>.Instance.AddArticle(article, quantity, url);
		}

		protected void infoButton_Click(object sender, EventArgs e)
		{
			if (article != null)
			{
				decimal quantityValue;

				// Unlike the basket button, unparsable text here falls back to a quantity of 1 and
				// still opens the info view.
				if (!decimal.TryParse(quantityTextBox.Text, out quantityValue))
					article.ArtQuantity = new Quantity(1, article.PackType, article.PackQuantityMask);
				else
					article.ArtQuantity = new Quantity(quantityValue, article.PackType, article.PackQuantityMask);

				SessionSingleton<ArticlePackInfoController>.Instance.ShowArticleInfo(article);
			}
		}

		private Article article;
		private string redirectUrl;
	}
}

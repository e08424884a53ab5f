/*
 * Lets the user fill in the pack properties of the article held by ArticlePackInfoController
 * before adding it to the basket. Page_Load builds one PackPropertyControl per property. The
 * basket button copies each control's text back into the property with the same ID, then calls
 * BasketController.AddOnlineArticle with the article, its quantity and the return URL. The back
 * button redirects to that URL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
	public class PackPropertyForm : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel panelMain;
		protected System.Web.UI.WebControls.LinkButton buttonBack;
		protected System.Web.UI.WebControls.LinkButton linkButtonToBasket;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The panel is emptied and refilled on every request, postbacks included, so the click
			// handler finds the same controls in panelMain.
			panelMain.Controls.Clear();
			// Without an article the panel stays empty.
			if (SessionSingleton<ArticlePackInfoController>.Instance.Article == null)
				return;

			IList<PackProperty> propertyList = SessionSingleton<ArticlePackInfoController>.Instance.Article.PropertyList;
			PackPropertyControl packPropertyControl;
			foreach(PackProperty packProperty in propertyList)
			{
				packPropertyControl = (PackPropertyControl)LoadControl(UrlHelper.PackPropertyControl);
				packPropertyControl.SetProperty(packProperty);
				panelMain.Controls.Add(packPropertyControl);
			}
		}


		protected void linkButtonToBasket_Click(object sender, System.EventArgs e)
		{
			Article article = SessionSingleton<ArticlePackInfoController>.Instance.Article;
			if (article == null)
				return;

			PackProperty property;
			// Children other than PackPropertyControl are skipped.
			foreach (Control control in panelMain.Controls)
			{
				PackPropertyControl packPropertyControl = control as PackPropertyControl;
				if (packPropertyControl == null)
					continue;
				
				// Find returns the first property with the control's ID, or null. For example, the
				// control built for property 7 writes its text into property 7, and a control
				// whose ID matches nothing is ignored.
				property = article.PropertyList.Find(
					delegate(PackProperty propertyToFind)
					{
						return propertyToFind.PropertyID == packPropertyControl.PropertyID;
					}
					);
				if (property != null)	// подстановка значений характиристик упаковки
					property.PropertyValue = packPropertyControl.PropertyValue;
			}

			// Quantity comes from article.ArtQuantity unchanged, and the return URL is handed to
			// the basket; this method does no redirect of its own.
			SessionSingleton<BasketController>.Instance.AddOnlineArticle(article, article.ArtQuantity, SessionSingleton<ArticlePackInfoController>.Instance.PostBackUrl);
		}

		protected void buttonBack_Click(object sender, System.EventArgs e)
		{
			ApplicationGlobal.Instance.Redirect(SessionSingleton<ArticlePackInfoController>.Instance.PostBackUrl);
		}
	}
}

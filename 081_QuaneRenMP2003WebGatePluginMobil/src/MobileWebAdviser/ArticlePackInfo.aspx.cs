/*
 * Shows the pack details of the article held by ArticlePackInfoController and lets the user add it
 * to the basket or go back. Page_Load data-binds the page on every request, and each bound
 * property reads the article from the controller again when it is evaluated. Both buttons rely on
 * the controller's PostBackUrl as the return address.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class ArticlePackInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, so bound values are re-evaluated from the controller's
            // current article on each request.
            this.DataBind();
        }

        //=============================  Свойства  =================================

        public Article Article
        {
            get { return SessionSingleton<ArticlePackInfoController>.Instance.Article; }
        }

        public string PackID
        {
            get { return Article.PackID.ToString(); }
        }

        public string PackPrice
        {
            get { return Article.PackPrice.ToString(); }
        }

        public string Description
        {
            // Always empty; the article's description is not read.
            get { return String.Empty; }
        }

        protected void linkButtonToBasket_Click(object sender, EventArgs e)
        {
            // Adds the article in its own ArtQuantity and passes the controller's PostBackUrl on
            // to the basket controller.
            SessionSingleton<BasketController>.Instance.AddArticle(Article, Article.ArtQuantity, SessionSingleton<ArticlePackInfoController>.Instance.PostBackUrl);
        }

        protected void backButton_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(SessionSingleton<ArticlePackInfoController>.Instance.PostBackUrl);
        }
   }
}

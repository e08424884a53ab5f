/*
 * Shows one article as a link; clicking it stores the article in the session's
 * ArticlePacksController and opens the ArticlePacks page, whose load sends the user away unless
 * that article is set.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
    public partial class ArticleBaseControl : System.Web.UI.UserControl
    {
        private ArticleBase articleBase;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public ArticleBase ArticleBase
        {
            get
            {
                return articleBase;
            }
            set
            {
                // Assigning null throws NullReferenceException on the next line, after the field
                // has already changed.
                articleBase = value;
                linkButton.Text = articleBase.Name;
            }
        }

        protected void infoButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<ArticlePacksController>.Instance.ArticleToShow = articleBase;
            ApplicationGlobal.Instance.Redirect(UrlHelper.ArticlePacks);
        }
    }
}

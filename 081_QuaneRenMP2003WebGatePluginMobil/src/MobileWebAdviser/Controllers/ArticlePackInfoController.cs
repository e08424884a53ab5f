/*
 * Keeps, for each session through SessionSingleton, the article to show and the URL to go back to,
 * and then redirects to a form that reads them through Article and PostBackUrl. Every method sets
 * both fields before it redirects, so the next form finds the current values.
 */
using System;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
    using QuaneRen.MP2003.Web.WebSupport.Common;

    internal class ArticlePackInfoController : SessionSingleton<ArticlePackInfoController>
    {
        private Article article;
        private String postBackUrl;

        public ArticlePackInfoController()
        { }

        public Article Article
        {
            get { return this.article; }
        }

        public String PostBackUrl
        {
            get { return this.postBackUrl; }
        }

        public void ShowArticleInfo(Article article)
        {
            this.article = article;
            // Callers that give no return URL are always sent back to the tray form.
            this.postBackUrl = UrlHelper.TrayForm;
            ApplicationGlobal.Instance.Redirect(UrlHelper.ArticlePackInfoForm);
        }

        public void ShowArticleInfo(Article article, String ePostBackUrl)
        {
            this.article = article;
            this.postBackUrl = ePostBackUrl;
            ApplicationGlobal.Instance.Redirect(UrlHelper.ArticlePackInfoForm);
        }

        /// <summary>
        /// Stores the same state as ShowArticleInfo but opens the pack property form, so both forms
        /// share Article and PostBackUrl.
        /// </summary>
        public void ShowPackPropertyForm(Entities.Article article, String ePostBackUrl)
        {
            this.article = article;
            this.postBackUrl = ePostBackUrl;
            ApplicationGlobal.Instance.Redirect(UrlHelper.PackPropertyForm);
        }
    }
}

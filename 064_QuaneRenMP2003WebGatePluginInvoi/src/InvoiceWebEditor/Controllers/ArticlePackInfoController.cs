/*
 * Holds, per session, which article pack the info form shows and where it returns to, and sends
 * the browser to that form. Each ShowArticleInfo overload stores both values before it redirects,
 * so the info form can read them from the getters on the next request.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers
{
    using System.Web;
    using InvoiceEntities;
    using Web.WebSupport.Common;
    internal class ArticlePackInfoController : SessionSingleton<ArticlePackInfoController>
    {
        private ArticlePack articlePack;
        private string postBackUrl;
        
        public ArticlePackInfoController()
            : base()
        { }

        public ArticlePack ArticlePack
        {
            get {
                return articlePack;
            }
        }

        public string PostBackUrl
        {
            get
            {
                return postBackUrl;
            }
        }

        public void ShowArticleInfo( ArticlePack eArticlePack)
        {
            // Callers that give no return URL, such as the stock pack control's info link, come
            // back to the tray form.
            postBackUrl = UrlHelper.TrayForm;
            articlePack = eArticlePack;
            ApplicationGlobal.Instance.Redirect(UrlHelper.ArticlePackInfoForm);
        }

        public void ShowArticleInfo(ArticlePack eArticlePack, string ePostBackUrl)
        {
            postBackUrl = ePostBackUrl;
            articlePack = eArticlePack;
            ApplicationGlobal.Instance.Redirect(UrlHelper.ArticlePackInfoForm);
        }
    }
}

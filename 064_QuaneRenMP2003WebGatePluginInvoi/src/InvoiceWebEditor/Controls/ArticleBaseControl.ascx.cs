/*
 * Shows one article base by name. Its info link hands that article to the session's
 * ArticlePacksController and then redirects to the article packs page.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using InvoiceEntities;
    using Web.WebSupport.Common;
    using InvoiceWebEditor.Controllers;

    public class ArticleBaseControl : UserControl
    {
        protected Label Label2;
        protected Label nameLabel;
        protected LinkButton infoButton;

        private ArticleBase articleBase;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public ArticleBase ArticleBase
        {
            get { 
                return articleBase; 
            }

            set {
                // The name label is filled as soon as the article is assigned, so nameLabel must
                // already exist when this setter runs.
                articleBase = value;
                nameLabel.Text = articleBase.Name;
            }
        }

        protected void infoButton_Click(object sender, EventArgs e)
        {
            // The article is stored before the redirect so that the article packs page can find it
            // in the session on the new request.
            SessionSingleton<ArticlePacksController>.Instance.ArticleToShow = articleBase;
            ApplicationGlobal.Instance.Redirect( UrlHelper.ArticlePacks);
        }
    }
}

/*
 * Shows one article pack held by the session's ArticlePackInfoController, and on apply returns to
 * the URL stored in that controller.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
    public partial class ArticlePackInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Evaluates the data-binding expressions of the page and its controls on every load,
            // postbacks included.
            this.DataBind();
        }

        public ArticlePack ArticlePack
        {
            get
            {
                return SessionSingleton<ArticlePackInfoController>.Instance.ArticlePack;
            }
        }

        public string PackId
        {
            get
            {
                // Only the first element of PrimaryKey is used as the pack id.
                return ArticlePack.PrimaryKey[0];
            }
        }

        public string PackPrice
        {
			get
			{
				// No format is given, so the price type's default ToString form is shown.
				return ArticlePack.PackPrice.ToString();
			}
        }

        protected void applyButton_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(SessionSingleton<ArticlePackInfoController>.Instance.PostBackUrl);
        }
    }
}

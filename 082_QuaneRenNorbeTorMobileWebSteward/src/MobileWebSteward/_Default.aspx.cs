/*
 * Sends every request for this page to the mobile steward page and ends the response.
 */
using System;
using QuaneRen.NorbeTor.MobileWebSteward;

namespace MobileWebSteward
{
    public class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect(UrlHelper.MobileSteward, true);
        }
    }
}

/*
 * Callbacks for a site area: handling a request inside it, entering it from a previous area, and
 * exiting it toward a target area.
 */
using System.Web.UI;
using System.Web;

namespace QuaneRen.MP2003.Web.WebSupport.PageController
{
    public interface ISiteAreaHandler
    {
        void HandleAreaRequest(HttpRequest request);
        void HandleEnterArea(SiteAreaBase previosArea, HttpRequest request);
        void HandleExitArea(SiteAreaBase targetArea, HttpRequest request);
    }
}

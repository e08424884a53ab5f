using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;

namespace QuaneRen.NorbeTor.MobileWebSteward.ModesManagment
{
    /// <summary>
    /// A mode of the waiter's site: a content controller (its control on the main page) with its
    /// mode identity (Guid and the caption Name).
    /// </summary>
    public interface IMobileStewardController : IBaseModeController, IContentController
    {
    }
}

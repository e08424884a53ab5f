#region

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.Globals.SyncConst.NumProperty;
using QuaneRen.MP2003.Globals.SyncConst.StrProperty;

#endregion

namespace QuaneRen.OnlineArticleServices
{
    /// <summary>
    /// Empty class; it holds no constants and nothing here refers to it.
    /// </summary>
    class OnlineArticleServicesConst
    {
    }
}

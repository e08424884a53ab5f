/*
 * Declares an empty internal class that holds no constants, alongside usings for the SyncConst
 * property scopes.
 */
#region

using QuaneRen.MP2003.Globals;
using static QuaneRen.MP2003.Globals.SyncConst;
using static QuaneRen.MP2003.Globals.SyncConst.NumProperty;
using static QuaneRen.MP2003.Globals.SyncConst.StrProperty;

#endregion

namespace QuaneRen.OnlineArticleServices
{
    class OnlineArticleServicesConst
    {
    }
}

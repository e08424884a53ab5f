/*
 * Gives classes in this assembly a per-session instance of T by forwarding to
 * SessionSingletonBase<T>.Instance.
 */
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.NorbeTor.MobileWebSteward.Support {
    public class InternalSessionSingleton<T> where T: InternalSessionSingleton<T>, new() {
        internal static T Instance {
            get {
                return SessionSingletonBase<T>.Instance;
            }
        }
    }
}

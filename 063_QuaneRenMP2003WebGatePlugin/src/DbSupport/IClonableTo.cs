/*
 * Declares a contract for copying an object's state into an existing target instance.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.DbSupport
{
    public interface IClonableTo<T>
    {
        void CloneTo(T target);
    }
}

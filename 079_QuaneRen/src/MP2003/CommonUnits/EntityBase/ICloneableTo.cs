/*
 * Contract for copying an object's state into an existing instance or into a new one.
 */
namespace QuaneRen.MP2003.CommonUnits.EntityBase {
    public interface ICloneableTo<T> {
        void CloneTo(T target);
        T Clone();
    }
}

/*
 * Self-typed contract for comparing two objects by their data rather than by reference.
 */
namespace QuaneRen.MP2003.CommonUnits.EntityBase {
    public interface IEquatableByContent<T> where T : IEquatableByContent<T> {
        bool EqualsByContent(T target);
    }
}

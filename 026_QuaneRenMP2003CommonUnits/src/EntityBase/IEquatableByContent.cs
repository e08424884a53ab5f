/*
 * Contract for comparing an object's content with that of another object of the same type.
 */
namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
    public interface IEquatableByContent<T>
        where T : IEquatableByContent<T>
    {
        bool EqualsByContent(T target);
    }
}

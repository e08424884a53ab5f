/*
 * Exposes one primary key component's value as an untyped object.
 */
namespace QuaneRen.MP2003.CommonUnits.EntityBase {
    public interface IPrimaryKeyItem {
        object ObjectValue { get; }
    }
}

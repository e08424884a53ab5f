/*
 * Lets an object expose the PrimaryKey that identifies it.
 */
namespace QuaneRen.MP2003.CommonUnits.EntityBase {
    public interface IPrimaryKeySupport {
        PrimaryKey PrimaryKey { get; }
    }
}

/*
 * Contract for entities that carry a readable and writable deletion flag.
 */
namespace QuaneRen.MP2003.CommonUnits.EntityBase {
    public interface IDeletable {
        bool IsDeleted { get; set; }
    }
}

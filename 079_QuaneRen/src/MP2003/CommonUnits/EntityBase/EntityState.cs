/*
 * Lists the three lifecycle states an entity can report: Created, Actual, Changed.
 */
namespace QuaneRen.MP2003.CommonUnits.EntityBase {
    public enum EntityState { Created, Actual, Changed }
}

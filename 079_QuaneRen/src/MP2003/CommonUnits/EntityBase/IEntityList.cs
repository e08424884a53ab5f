/*
 * Entity list that can also report which of its entities were deleted.
 */
using System.Collections.Generic;

namespace QuaneRen.MP2003.CommonUnits.EntityBase {
    public interface IEntityList<T> : IList<T> where T : EntityBaseObject<T> {
        IList<T> GetDeletedEntities();
    }
}

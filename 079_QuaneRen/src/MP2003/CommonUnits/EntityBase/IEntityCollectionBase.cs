/*
 * Read-only, indexed, enumerable view over entities that can be cloned and compared by content.
 * The collection itself is cloned to, and compared with, the concrete EntityCollectionBase of the
 * same element type.
 */
using System.Collections.Generic;

namespace QuaneRen.MP2003.CommonUnits.EntityBase {
    public interface IEntityCollectionBase<T> : IEnumerable<T>,
        ICloneableTo<EntityCollectionBase<T>>, IEquatableByContent<EntityCollectionBase<T>>
        where T : class, ICloneableTo<T>, IEquatableByContent<T> {
        //----------------------------------------------------------------
        int Count { get; }
        //----------------------------------------------------------------
        T this[int index] { get; }
    }
}

/*
 * Indexed, countable entity collection that clones into, and compares by content with,
 * EntityCollectionBase of T, whose items must support the same.
 */
using System.Collections;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
	public interface IEntityCollectionBase<T> : IEnumerable<T>, IClonableTo<EntityCollectionBase<T>>, IEquatableByContent<EntityCollectionBase<T>>
		where T : class, IClonableTo<T>, IEquatableByContent<T>
	{
		int Count { get; }
		T this[int index] { get; }
	}
}

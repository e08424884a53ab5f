/*
 * List of packs whose Clone and CloneTo fill a collection with clones of each pack, so the result
 * shares no Pack instances with the source.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Коллекция упаковок.
	/// </summary>
	[Serializable]
	public sealed class PackCollection : List<Pack>, ICloneable
	{
		public PackCollection(IEnumerable<Pack> packs) : base(packs) { }
		
		PackCollection() {}

		PackCollection(int capacity) : base(capacity) { }

		#region ICloneable Members

		public object Clone()
		{
			PackCollection target = new PackCollection(this.Count);
			foreach (Pack pack in this)
				target.Add((Pack)pack.Clone());
			return target;
		}

		#endregion

		#region Methods

		public void CloneTo(PackCollection target)
		{
			// Existing contents of target are dropped before the clones are added.
			target.Clear();
			foreach (Pack pack in this)
				target.Add((Pack)pack.Clone());
		}

		#endregion
	}
}

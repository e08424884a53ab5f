/*
 * Collection of request items with lookup by integer key.
 */
namespace QuaneRen.MP2003.Entities.RequestEntities {
	using System;
	using System.Collections.Generic;

	using QuaneRen.Globals;
	using QuaneRen.MP2003.CommonUnits.EntityBase;

	[Serializable()]
	public class SAMRequestItemCollection : EntityCollectionBase<SAMRequestItem> {
		public SAMRequestItemCollection(IEnumerable<SAMRequestItem> items) : base(items)
		{ }

		public bool ItemsExists(int key) {
			return (null != GetItemByKey(key));
		}

		/// <summary>
		/// Scans the items in stored order and returns the first one whose key matches, so with
		/// duplicate keys the later items are never returned; gives null when nothing matches.
		/// </summary>
		public SAMRequestItem GetItemByKey(int key) {
			foreach(SAMRequestItem item in this.items)
				if(item.Key == key)
					return item;

			return null;
		}
	}
}

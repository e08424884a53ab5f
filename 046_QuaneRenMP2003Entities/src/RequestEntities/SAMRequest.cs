/*
 * Holds one serializable request made of three ids, a type, a time, a declared item count, a keyed
 * item collection, a delete flag and an update number. The three ids form its identity for Equals
 * and GetHashCode. EqualsByContent also compares every other field and the items. Clone creates an
 * empty instance through the protected constructor and fills it through CloneTo.
 */
namespace QuaneRen.MP2003.Entities.RequestEntities {
	using System;
	using System.Collections.Generic;

	using QuaneRen.Globals;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.MP2003.CommonUnits.EntityBase;

	[Serializable()]
	public class SAMRequest :
		IClonableTo<SAMRequest>,
		ICloneable,
		IEquatableByContent<SAMRequest>
	{

		private int sAreaId;

		private int systemId;

		private int requestId;

		private RequestType type;
		private DateTime time;
		private int itemsCount;
		private SAMRequestItemCollection items;
		private int delflag;
		private int updateNumber;


		/// <summary>
		/// Used by Clone; it starts with an empty item collection so that CloneTo has a target
		/// collection to copy into.
		/// </summary>
		protected SAMRequest()
		{
			this.items = new SAMRequestItemCollection(new SAMRequestItem[0]);
		}

		public SAMRequest(
			int sAreaId,
			int systemId,
			int requestId,
			RequestType type,
			DateTime time,
			int itemsCount,
			IEnumerable<SAMRequestItem> items,
			int delflag,
			int updateNumber
			)
		{
			// Only the items must be non-null; itemsCount is stored as given and is not checked
			// against the number of items here.
			if(items == null)
				throw new ArgumentNullException("items");

			this.sAreaId = sAreaId;
			this.systemId = systemId;
			this.requestId = requestId;

			this.type = type;
			this.time = time;
			this.itemsCount = itemsCount;
			this.items = new SAMRequestItemCollection(items);
			this.delflag = delflag;
			this.updateNumber = updateNumber;
		}

		public int SAreaId { get { return sAreaId; } }
		public int SystemId { get { return systemId; } }
		public int RequestId { get { return requestId; } }
		public RequestType Type { get { return type; } }
		public DateTime Time { get { return time; } }
		public int ItemsCount { get { return itemsCount; } }
		public SAMRequestItemCollection Items { get { return items; } }
		public int Delflag { get { return delflag; } }
		public int UpdateNumber { get { return updateNumber; } }

		/// <summary>
		/// True when the declared count matches the items held; for example, itemsCount 3 with 2
		/// items gives false.
		/// </summary>
		public bool IsInIntegralState { get { return itemsCount == items.Count; } }


		/// <summary>
		/// Copies scalar fields directly, but items go into the target's existing collection
		/// through that collection's CloneTo, so target.items must already exist; both constructors
		/// create it.
		/// </summary>
		public void CloneTo(SAMRequest target)
		{
			if(target == null)
				throw new ArgumentNullException("target");

			target.sAreaId = this.sAreaId;
			target.systemId = this.systemId;
			target.requestId = this.requestId;

			target.type = this.type;
			target.time = this.time;
			target.itemsCount = this.itemsCount;
			this.items.CloneTo(target.items);
			target.delflag = this.delflag;
			target.updateNumber = this.updateNumber;
		}

		/// <summary>
		/// Identity is the triple of area, system and request ids, so type, time, flags and items
		/// are ignored here.
		/// </summary>
		public override bool Equals(object obj)
		{
			SAMRequest request = (obj as SAMRequest);
			if(request == null)
				return false;

			return
				(request.sAreaId == this.sAreaId) &&
				(request.systemId == this.systemId) &&
				(request.requestId == this.requestId);
		}

		/// <summary>
		/// Built only from the three ids that Equals compares, so equal requests always get equal
		/// hash codes.
		/// </summary>
		public override int GetHashCode()
		{
			return (this.sAreaId.GetHashCode() & this.systemId.GetHashCode() & this.requestId.GetHashCode());
		}

		public virtual object Clone()
		{
			SAMRequest result = new SAMRequest();
			CloneTo(result);
			return result;
		}

		/// <summary>
		/// A null target fails the Equals check first, so the field comparisons below never read
		/// from null.
		/// </summary>
		public bool EqualsByContent(SAMRequest target)
		{
			if(!Equals((object)target))
				return false;

			return (
				(target.type == this.type) &&
				(target.time == this.time) &&
				(target.itemsCount == this.itemsCount) &&
				this.items.EqualsByContent(target.items) &&
				(target.delflag == this.delflag) &&
				(target.updateNumber == this.updateNumber));
		}
	}
}

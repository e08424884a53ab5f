/*
 * Holds entity lists that can deep-copy themselves and be compared by content, with an exception
 * type for data access and event arguments carrying one item. Clone makes an empty collection and
 * CloneTo fills it with each item's own Clone result. EqualsByContent compares counts first, then
 * looks for a content match for each item.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
	[Serializable]
	public class EntityCollectionBase<T>:
		IEntityCollectionBase<T>,
		IEnumerable<T>,
		IEnumerable,
		IClonableTo<EntityCollectionBase<T>>,
		ICloneable,
		IEquatableByContent<EntityCollectionBase<T>>
		where T: class, IClonableTo<T>, IEquatableByContent<T>
	{
		/// <summary>
		/// The only storage; publicly it is read only through Count, the indexer and enumeration,
		/// so only subclasses change it.
		/// </summary>
		protected List<T> items;

		protected EntityCollectionBase()
		{
			this.items = new List<T>();
		}

		public EntityCollectionBase(IEnumerable<T> items)
		{
			if(items == null)
				throw new ArgumentNullException("items");

			// Copies the item references into a new list, so later changes to the given sequence
			// do not reach this collection.
			this.items = new List<T>(items);
		}

		public int Count
		{
			get { return this.items.Count; }
		}

		public T this[int index]
		{
			get { return this.items[index]; }
		}

		/// <summary>
		/// Starts at 1 and ORs in each item's GetHashCode; items hashing 4 and 2 give 1|4|2 = 7,
		/// and an empty list gives 1.
		/// </summary>
		protected int GetHashCodeByContent()
		{
			int hash = 1;
			foreach(T item in this.items)
				hash |= item.GetHashCode();

			return hash;
		}

		public virtual IEnumerator<T> GetEnumerator()
		{
			return (IEnumerator<T>)this.items.GetEnumerator();
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return (System.Collections.IEnumerator)this.items.GetEnumerator();
		}

		public virtual void CloneTo(EntityCollectionBase<T> target)
		{
			if(target == null)
				throw new ArgumentNullException("target");

			// Clearing first makes the target end up with exactly the cloned items instead of
			// adding them to what it held.
			target.items.Clear();
			foreach(T item in this.items)
				target.items.Add((T)item.Clone());
		}

		public virtual object Clone()
		{
			EntityCollectionBase<T> newObject = new EntityCollectionBase<T>();
			this.CloneTo(newObject);
			return newObject;
		}

		public virtual bool EqualsByContent(EntityCollectionBase<T> target)
		{
			// Each item here needs some non-null target item equal by content; one target item may
			// match several items here.
			if(target.items.Count != this.items.Count)
				return false;

			foreach(T item in this.items)
			{
				bool founded = false;
				foreach(T targetItem in target.items)
				{
					if(targetItem == null)
						continue;

					if(targetItem.EqualsByContent(item))
					{
						founded = true;
						break;
					}
				}

				if(!founded)
					return false;
			}


			return true;
		}
	}
}

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	[Serializable]
	public class MPDataAccessException : MPException
	{
		/// <summary>
		/// Rebuilds the exception from serialized data by passing it to the base class.
		/// </summary>
		public MPDataAccessException(SerializationInfo si, StreamingContext ctx) : base (si, ctx)
		{
		}

		public MPDataAccessException()
		{

		}
		public MPDataAccessException(string message) : base(message)
		{
		}

		public MPDataAccessException(string message, System.Exception innerException) : base (message, innerException)
		{
		}
	}
}

namespace QuaneRen.MP2003.CommonUnits.UserInterface
{
	public class ListViewReflectorEventArgs<T> : EventArgs
		where T: class
	{
		private T item;
		public ListViewReflectorEventArgs(T item)
		{
			this.item = item;
		}

		public T Item { get{return this.item;} }
	}

}

using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
	/// <summary>
	/// Represents the data that is rquired to uniquely identify the instance of an entity.
	/// </summary>
	public class PrimaryKey : ICloneableTo<PrimaryKey>
	{
		
		#region Instance Initialization
		/// <summary>
		/// Initializes a new instance of the <see cref="PrimaryKey"/> class.
		/// </summary>
		public PrimaryKey()
		{
		}
		#endregion

		#region Class Methods
		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="System.Object"/>.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with the current <see cref="System.Object"/>.</param>
		/// <returns>
		/// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to the current <see cref="System.Object"/>; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			// check for inequality

			PrimaryKey primaryKey = obj as PrimaryKey;

			if(primaryKey == null)
			{
				return false;
			}

			// are the key counts different?

			if(this.ItemList.Count != primaryKey.ItemList.Count || this.ItemList.Count == 0)
			{
				// Two empty keys are never equal, so a key with no items is not even equal to
				// itself.
				return false;
			}

			// are the table names the same?

			if(String.Compare(this.tableName, primaryKey.TableName, StringComparison.CurrentCultureIgnoreCase) != 0)
			{
				// Table names match case-insensitively under the current culture, while key names
				// are looked up with the dictionary's default case-sensitive comparer.
				return false;
			}

			// are the key items equal?

			IPrimaryKeyItem otherPrimaryKeyItem;

			// The counts already match, so finding every name of this key in the other means both
			// hold the same set of names.
			foreach(string keyName in this.itemList.Keys)
			{
				// try to get the other key item
				if(!primaryKey.ItemList.TryGetValue(keyName, out otherPrimaryKeyItem))
				{
					return false;
				}

				// test equality
				if(!otherPrimaryKeyItem.Equals(this.itemList[keyName]))
				{
					return false;
				}
			}

			// these two primary keys are equal
			return true;
		}
		
		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator ==(PrimaryKey obj1, PrimaryKey obj2)
		{
			// object.Equals returns true when both are null and false when only one is, before
			// calling the overridden Equals.
			return object.Equals(obj1, obj2);
		}
		
		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator !=(PrimaryKey obj1, PrimaryKey obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// Only the count and the key names are hashed, so keys differing only in values or
			// table collide. Summing keeps the result independent of enumeration order, and
			// overflow wraps silently.
			int hashCode = this.itemList.Count;
			foreach(string keyName in this.itemList.Keys)
			{
				hashCode += keyName.GetHashCode();
			}
			return hashCode;
		}

		#region ICloneableTo<PrimaryKey> Members

		/// <summary>
		/// Clones to.
		/// </summary>
		/// <param name="primaryKey">The primary key.</param>
		public virtual void CloneTo(PrimaryKey primaryKey)
		{
			if(primaryKey == null)
			{
				throw new ArgumentNullException("articlePrimaryKey");
			}

			// The dictionary is new, so later adds on either key do not affect the other, but the
			// item objects are shared.
			primaryKey.itemList = CreateCopy(this.itemList);			
			primaryKey.tableName = this.tableName;
		}

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns>A new copy of the current instance.</returns>
		public virtual PrimaryKey Clone()
		{
			// The result is a plain PrimaryKey, even when called on a derived type, unless
			// overridden.
			PrimaryKey primaryKey = new PrimaryKey();
			this.CloneTo(primaryKey);

			return primaryKey;
		}

		#endregion
		#endregion

		#region Class Properties
		/// <summary>
		/// Gets the item list.
		/// </summary>
		/// <value>The item list.</value>
		protected internal IDictionary<string, IPrimaryKeyItem> ItemList
		{
			get
			{
				return this.itemList;
			}
		}

		protected internal static IDictionary<string, IPrimaryKeyItem> CreateCopy(IDictionary<string, IPrimaryKeyItem> itemList)
		{
			IDictionary<string, IPrimaryKeyItem> copyItemList = new Dictionary<string, IPrimaryKeyItem>();

			foreach(KeyValuePair<string, IPrimaryKeyItem> keyItemPair in itemList)
			{
				copyItemList.Add(keyItemPair.Key, keyItemPair.Value);
			}

			return copyItemList;
		}

		/// <summary>
		/// Gets or sets the name of the table.
		/// </summary>
		/// <value>The name of the table.</value>
		protected internal string TableName
		{
			get
			{
				return this.tableName;
			}
			protected set
			{
				this.tableName = value;
			}
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Adds the item.
		/// </summary>
		/// <typeparam name="TType">The type of the type.</typeparam>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		protected void AddItem<TType>(string key, TType value)
		{
			PrimaryKeyItem<TType> keyItem = new PrimaryKeyItem<TType>(value);
			// Adding an existing key name throws, so each name can be added only once.
			this.itemList.Add(key, keyItem);
		}

		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <typeparam name="TType">The type of the type.</typeparam>
		/// <param name="key">The key.</param>
		/// <returns>The value of the key item.</returns>
		protected TType GetItem<TType>(string key)
		{
			// A missing name throws, and asking with a type other than the one it was added with
			// fails the cast.
			IPrimaryKeyItem keyItem;

			// try to get the item out of the key
			if (!this.itemList.TryGetValue(key, out keyItem))
			{
				throw new ArgumentOutOfRangeException("primary key item not found");
			}

			// cast it to its underlying type
			PrimaryKeyItem<TType> primaryKeyItem = (PrimaryKeyItem<TType>)keyItem;
			return primaryKeyItem.Value;
		}
		#endregion

		#region Class Members
		IDictionary<string, IPrimaryKeyItem> itemList = new Dictionary<string, IPrimaryKeyItem>();
		string tableName = "";
		#endregion
	}
}

/*
 * Dictionary from SyncConst.NumProperty.PropertyKey to NumberProperty whose Clone copies each
 * entry with a cloned value, so edits to the copy's properties leave the original alone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Словарь числовых свойств.
	/// </summary>
	[Serializable]
	public sealed class NumberPropertyDictionary : Dictionary<SyncConst.NumProperty.PropertyKey, NumberProperty>, ICloneable
	{
		public NumberPropertyDictionary()
		{
		}

		/// <summary>
		/// Deserialization constructor, required because the base Dictionary restores its entries
		/// from SerializationInfo.
		/// </summary>
		private NumberPropertyDictionary(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#region ICloneable Members

		public object Clone()
		{
			NumberPropertyDictionary target = new NumberPropertyDictionary();
			// Every value must be non-null, since Clone is called on each.
			foreach (SyncConst.NumProperty.PropertyKey key in this.Keys)
				target.Add(key, (NumberProperty)this[key].Clone());
			return target;
		}

		#endregion
	}
}

/*
 * Maps binary property keys to binary property objects; Clone gives a new dictionary holding a
 * clone of each value, not the same objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using QuaneRen.MP2003.Globals;

using pk = QuaneRen.MP2003.Globals.SyncConst.BinaryProperty.PropertyKey;

namespace QuaneRen.MP2003.Entities {
	[Serializable]
	public sealed class BinaryPropertyDictionary : Dictionary<pk, BinaryProperty>, ICloneable {
		public BinaryPropertyDictionary() {
		}

		/// <summary>
		/// Lets binary serialization rebuild the dictionary through its base class.
		/// </summary>
		private BinaryPropertyDictionary(SerializationInfo info, StreamingContext context)
			: base(info, context) {
		}

		public object Clone() {
			BinaryPropertyDictionary clone = new BinaryPropertyDictionary();

			foreach(pk key in Keys) {
				clone.Add(key, (BinaryProperty)this[key].Clone());
			}
			return clone;
		}
	}
}

/*
 * Maps string property keys to string property objects; Clone builds a new dictionary holding a
 * clone of each value, so edits to the copy do not reach the source.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using QuaneRen.MP2003.Globals;

using pk = QuaneRen.MP2003.Globals.SyncConst.StrProperty.PropertyKey;

namespace QuaneRen.MP2003.Entities {
	[Serializable]
	public sealed class StringPropertyDictionary : Dictionary<pk, StringProperty>, ICloneable {
		public StringPropertyDictionary() {
		}

		private StringPropertyDictionary(SerializationInfo info, StreamingContext context)
			: base(info, context) {
		}

		public object Clone() {
			StringPropertyDictionary clone = new StringPropertyDictionary();

			foreach(pk key in Keys) {
				clone.Add(key, (StringProperty) this[key].Clone());
			}
			return clone;
		}

	}
}

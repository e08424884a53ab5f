/*
 * Holds one key and string value pair of a request. Equality and the hash code use only the key,
 * while EqualsByContent also compares the value, and Clone copies both into a fresh instance.
 */
namespace QuaneRen.MP2003.Entities.RequestEntities {
	using System;

	using QuaneRen.Globals;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.MP2003.CommonUnits.EntityBase;

	[Serializable()]
	public class SAMRequestItem :
		IClonableTo<SAMRequestItem>,
		ICloneable,
		IEquatableByContent<SAMRequestItem>
	{
		private int key;
		private string value;


		/// <summary>
		/// Used only by Clone, which then sets the fields through CloneTo.
		/// </summary>
		private SAMRequestItem()
		{ }

		public SAMRequestItem(int key, string value)
		{
			// Rejecting null here means any item built with this constructor has a non-null Value.
			if(value == null)
				throw new ArgumentNullException("value");

			this.key = key;
			this.value = value;
		}


		public int Key { get { return key; } }
		public string Value { get { return value; } }


		public override bool Equals(object obj)
		{
			SAMRequestItem item = (obj as SAMRequestItem);
			if(item == null)
				return false;

			return (item.key == this.key);
		}

		public override int GetHashCode()
		{
			return (this.key.GetHashCode());
		}

		public void CloneTo(SAMRequestItem target)
		{
			if(target == null)
				throw new ArgumentNullException("target");

			target.key = this.key;
			target.value = this.value;
		}

		public object Clone()
		{
			SAMRequestItem result = new SAMRequestItem();
			CloneTo(result);
			return result;
		}

		public bool EqualsByContent(SAMRequestItem target)
		{
			// A null target makes Equals false before target.value is read; string == compares the
			// text, not the references.
			return Equals((object)target) && (target.value == this.value);
		}
	}
}

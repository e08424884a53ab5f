/*
 * Named string property with an id, built like NumberProperty: Equals and GetHashCode use the id
 * alone, CompareByContent adds name and value, and Clone fills an empty instance through CloneTo.
 */
using System;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Строковое свойство.
	/// </summary>
	[Serializable]
	public class StringProperty : ICloneable
	{
		private int id;
		private string value;
		private string name;

		public StringProperty(int id, string value, string name)
		{
			this.id = id;
			this.value = value;
			this.name = name;
		}

		public StringProperty()
		{
		}

		#region Properties

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public int Id
		{
			get { return id; }
		}

		public string Value
		{
			get { return value; }
			set { this.value = value; }
		}
		
		/// <summary>
		/// target must not be null; strings compare by ordinal ==, so two null values count as
		/// equal.
		/// </summary>
		public bool CompareByContent(StringProperty target)
		{
			return target.id == this.id
						 && target.name == this.name
						 && target.value == this.value;
		}

	 	/// <summary>
	 	/// Besides the constructor, the only way to set id, since the Id property has no setter.
	 	/// </summary>
	 	public void CloneTo(StringProperty target)
		{
			target.id = this.id;
			target.name = this.name;
			target.value = this.value;
		}

		#endregion

		#region Overrides

		public override bool Equals(object obj)
		{
			StringProperty target = obj as StringProperty;
			return target != null && target.id == this.id;
		}

		public override int GetHashCode()
		{
			return id.GetHashCode();
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			StringProperty target = new StringProperty();
			CloneTo(target);
			return target;
		}

		#endregion
	}
}

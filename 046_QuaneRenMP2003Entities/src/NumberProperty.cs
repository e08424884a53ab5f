/*
 * Named integer property with an id; Equals and GetHashCode use the id alone, while
 * CompareByContent also compares name and value. Clone builds an empty instance and fills it
 * through CloneTo, which besides the three-argument constructor is the only way to set the id.
 */
using System;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Числовое свойство.
	/// </summary>
	[Serializable]
	public class NumberProperty : ICloneable
	{
		public NumberProperty(int id, int value, string name)
		{
			this.id = id;
			this.value = value;
			this.name = name;
		}

		public NumberProperty()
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

		public int Value
		{
			get { return value; }
			set { this.value = value; }
		}

		/// <summary>
		/// target must not be null; for example ids 5 and 5 with values 10 and 20 are Equals but
		/// not equal by content.
		/// </summary>
		public bool CompareByContent(NumberProperty target)
		{
			return target.id == this.id
						 && target.name == this.name
						 && target.value == this.value;
		}

	 	public void CloneTo(NumberProperty target)
		{
			target.id = this.id;
			target.name = this.name;
			target.value = this.value;
		}

		#endregion

		#region Data

		private int id;
		private int value;
		private string name;

		#endregion

		#region Overrides

		public override bool Equals(object obj)
		{
			NumberProperty target = obj as NumberProperty;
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
			NumberProperty target = new NumberProperty();
			CloneTo(target);
			return target;
		}

		#endregion
	}
}

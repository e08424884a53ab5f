/*
 * Property group holding an id, a name and three dictionaries of number, string and binary
 * properties, each starting empty. Equals and GetHashCode use the id, CompareByContent compares id
 * and name only, and Clone copies the group with cloned dictionaries.
 */
using System;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Группа свойств.
	/// </summary>
	[Serializable]
	public class PropertyGrp : ICloneable
	{
		#region Data

		private int id;
		private string name;
		private NumberPropertyDictionary numberProperties = new NumberPropertyDictionary();
		private StringPropertyDictionary stringProperties = new StringPropertyDictionary();
		private BinaryPropertyDictionary binaryProperties = new BinaryPropertyDictionary();

		#endregion

		#region Constructors

		/// <summary>
		/// The parameterless constructor leaves id at zero; only this constructor and CloneTo set
		/// it.
		/// </summary>
		public PropertyGrp(int propertyGrpID)
		{
			this.id = propertyGrpID;
		}

		public PropertyGrp()
		{
		}

		#endregion

		#region Properties

		public int Id
		{
			get { return id; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The setters accept null, which CloneTo carries over as null.
		/// </summary>
		public NumberPropertyDictionary NumberProperties
		{
			get { return numberProperties; }
			set { numberProperties = value; }
		}

		public StringPropertyDictionary StringProperties
		{
			get { return stringProperties; }
			set { stringProperties = value; }
		}

		public BinaryPropertyDictionary BinaryProperties
		{
			get { return binaryProperties; }
			set { binaryProperties = value; }
		}

		#endregion

		#region Overrides

		public override string ToString()
		{
			return this.Name;
		}

		public override bool Equals(object obj)
		{
			PropertyGrp target = obj as PropertyGrp;
			return target != null && target.id == this.id;
		}

		public override int GetHashCode()
		{
			return id.GetHashCode();
		}

		#endregion

		/// <summary>
		/// The three dictionaries are not compared, so groups that differ only in property values
		/// still match; a null target gives false.
		/// </summary>
		public bool CompareByContent(PropertyGrp target)
		{
			if (target == null)
				return false;

			return target.id == this.id
				&& target.name == this.name;
		}

		#region ICloneable Members

		public object Clone()
		{
			PropertyGrp target = new PropertyGrp();
			CloneTo(target);
			return target;
		}

		#endregion

		public void CloneTo(PropertyGrp target)
		{
			target.id = this.id;
			target.name = this.name;
			// Each dictionary is replaced by its own Clone, so the copy does not share dictionary
			// objects with the source.
			target.numberProperties = this.numberProperties == null ? null : (NumberPropertyDictionary)this.numberProperties.Clone();
			target.stringProperties = this.stringProperties == null ? null : (StringPropertyDictionary)this.stringProperties.Clone();
			target.binaryProperties = this.binaryProperties == null ? null : (BinaryPropertyDictionary)this.binaryProperties.Clone();
		}
	}
}

/*
 * Represents grammatical gender as four shared singleton objects. Each nested subclass returns the
 * matching property of an IChangesByGender from ReceiveForm, so a caller holding any gender gets
 * the right word form with one call.
 */
namespace QuaneRen.Globals.Units
{
	public abstract class UnitDescriptionBase : IUnitDescription
	{
		/// <summary>
		/// Rank returns male and Thousand returns female directly from these fields.
		/// </summary>
		public static readonly UnitDescriptionBase male    = new Male();
		public static readonly UnitDescriptionBase female  = new Female();
		public static readonly UnitDescriptionBase neuter  = new Neuter();
		public static readonly UnitDescriptionBase plural  = new Plural();

		internal abstract string ReceiveForm(IChangesByGender word);

		#region IUnitDescription implementation

		/// <summary>
		/// As an IUnitDescription, a gender is its own UnitDescription.
		/// </summary>
		UnitDescriptionBase IUnitDescription.UnitDescription
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// The noun forms are null, so a bare gender used as a unit adds no unit word: Adjust
		/// returns null and StringBuilderWrapper.Append skips it.
		/// </summary>
		string IUnitDescription.NominativeSingular
		{
			get
			{
				return null;
			}
		}

		string IUnitDescription.GenitiveSingular
		{
			get
			{
				return null;
			}
		}

		string IUnitDescription.GenitivePlural
		{
			get
			{
				return null;
			}
		}

		#endregion IUnitDescription implementation

		#region Nested types
		
		class Male : UnitDescriptionBase
		{
			internal override string ReceiveForm(IChangesByGender word)
			{
				return word.Male;
			}
		}

		class Female : UnitDescriptionBase
		{
			internal override string ReceiveForm(IChangesByGender word)
			{
				return word.Female;
			}
		}

		class Neuter : UnitDescriptionBase
		{
			internal override string ReceiveForm(IChangesByGender word)
			{
				return word.Neuter;
			}
		}

		class Plural : UnitDescriptionBase
		{
			internal override string ReceiveForm(IChangesByGender word)
			{
				return word.Plural;
			}
		}

		#endregion Nested types
	}
}

/*
 * Immutable caller-defined unit holding three noun forms and a gender, passed to the
 * NumberConverter Spell overloads to name what is counted.
 */
namespace QuaneRen.Globals.Units
{
	public class UnitDescription : IUnitDescription
	{
		readonly UnitDescriptionBase unitDescription;
		readonly string nominativeSingular;
		readonly string genitiveSingular;
		readonly string genitivePlural;

		/// <summary>
		/// No argument is checked; a null form makes StringBuilderWrapper.Append write nothing for
		/// that word.
		/// </summary>
		public UnitDescription(
			UnitDescriptionBase unitDescription,
			string nominativeSingular,
			string genitiveSingular,
			string genitivePlural)
		{
			this.unitDescription = unitDescription;
			this.nominativeSingular = nominativeSingular;
			this.genitiveSingular = genitiveSingular;
			this.genitivePlural = genitivePlural;
		}

		#region IUnitDescription implementation

		/// <summary>
		/// Members are explicit interface implementations, so they are reachable only through an
		/// IUnitDescription reference.
		/// </summary>
		string IUnitDescription.NominativeSingular
		{
			get
			{
				return this.nominativeSingular;
			}
		}

		string IUnitDescription.GenitiveSingular
		{
			get
			{
				return this.genitiveSingular;
			}
		}

		string IUnitDescription.GenitivePlural
		{
			get
			{
				return this.genitivePlural;
			}
		}

		UnitDescriptionBase IUnitDescription.UnitDescription
		{
			get
			{
				return this.unitDescription;
			}
		}

		#endregion IUnitDescription implementation
	}
}

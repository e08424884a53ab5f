/*
 * Unit forms for a rank word: the nominative singular is the stored initial form, the two genitive
 * forms append suffixes from the DigitWrapper, and the gender is always male.
 */
namespace QuaneRen.Globals.Units
{
	internal class Rank : IUnitDescription
	{
		DigitWrapper digitWrapper;
		readonly string initialForm;

		public Rank(DigitWrapper digitWrapper, string initialForm)
		{
			this.digitWrapper = digitWrapper;
			this.initialForm = initialForm;
		}

		public string NominativeSingular
		{
			get
			{
				return this.initialForm;
			}
		}

		public string GenitiveSingular
		{
			get
			{
				return this.initialForm + this.digitWrapper.RankGenitiveSingular;
			}
		}

		public string GenitivePlural
		{
			get
			{
				return this.initialForm + this.digitWrapper.RankGenitivePlural;
			}
		}

		public UnitDescriptionBase UnitDescription
		{
			get
			{
				return UnitDescriptionBase.male;
			}
		}
	}
}

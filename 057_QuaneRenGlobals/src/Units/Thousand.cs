/*
 * Supplies unit forms read from the DigitWrapper's ThousandNominativeSingular,
 * ThousandGenitiveSingular and GenitivePlural, with female gender, which SpellRank passes to the
 * Ten that spells the count.
 */
namespace QuaneRen.Globals.Units
{
	class Thousand : IUnitDescription
	{
		DigitWrapper digitWrapper;

		public Thousand(DigitWrapper digitWrapper)
		{
			this.digitWrapper = digitWrapper;
		}

		public string NominativeSingular
		{
			get
			{
				return this.digitWrapper.ThousandNominativeSingular;
			}
		}

		public string GenitiveSingular
		{
			get
			{
				return this.digitWrapper.ThousandGenitiveSingular;
			}
		}

		public string GenitivePlural
		{
			get
			{
				return this.digitWrapper.GenitivePlural;
			}
		}

		public UnitDescriptionBase UnitDescription
		{
			get
			{
				return UnitDescriptionBase.female;
			}
		}
	}
}

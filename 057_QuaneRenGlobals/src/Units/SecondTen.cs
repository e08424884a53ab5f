/*
 * Handles a tens digit of 1: writes SpellTeens[countOfOnes] as one word, for example index 3 for
 * 13, and leaves the gender unused.
 */
namespace QuaneRen.Globals.Units
{
	class SecondTen : Ten
	{
		DigitWrapper digitWrapper;

		public SecondTen(DigitWrapper digitWrapper)
		{
			this.digitWrapper = digitWrapper;
		}

		public override void Spell(
			StringBuilderWrapper sb,
			uint					countOfOnes,
			UnitDescriptionBase	unitDescription)
		{
			sb.Append(this.digitWrapper.SpellTeens[countOfOnes]);
		}
	}
}

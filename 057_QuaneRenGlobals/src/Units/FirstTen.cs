/*
 * Spells the ones of a group whose tens digit is zero by appending the digit word; countOfOnes has
 * to be 1 to 9.
 */
namespace QuaneRen.Globals.Units
{
	internal class FirstTen : Ten 
	{
		private DigitWrapper digitWrapper;
		
		public FirstTen(DigitWrapper digitWrapper)
		{
			this.digitWrapper = digitWrapper;
		}

		public override void Spell(StringBuilderWrapper sb, uint countOfOnes, UnitDescriptionBase unitDescription) 
		{
			sb.Append(this.digitWrapper.SpellDigit(countOfOnes, unitDescription));
		}
	}

}

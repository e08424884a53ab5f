/*
 * Spells a group whose tens digit is 2 to 9: first the fixed tens word, then the ones word through
 * SpellDigit, which lets the unit's gender choose the form.
 */
namespace QuaneRen.Globals.Units
{
	internal class GeneralTen : Ten 
	{
		private DigitWrapper digitWrapper;
		private readonly string tenName;

		public GeneralTen(DigitWrapper digitWrapper, string tenName) 
		{
			this.digitWrapper = digitWrapper;
			this.tenName = tenName;
		}

		public override void Spell(StringBuilderWrapper sb, uint countOfOnes, UnitDescriptionBase unitDescription) 
		{
			sb.Append(this.tenName);
			// если есть единицы, то добавляем разрядное слагаемое (40 вообще, а 41 - сорок один)
			if (countOfOnes != 0) 
			{
				sb.Append(this.digitWrapper.SpellDigit(countOfOnes, unitDescription));
			}
		}
	}

}

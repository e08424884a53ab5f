/*
 * Digit word with a single form; Spell ignores the unit and always returns it.
 */
namespace QuaneRen.Globals.Units
{
	internal class DigitNotChangedByGender : Digit 
	{
		private readonly string spell;

		public DigitNotChangedByGender(string spell) 
		{
			this.spell = spell;
		}

		public override string Spell(UnitDescriptionBase unitDescription) 
		{
			return this.spell;
		}
	}

}

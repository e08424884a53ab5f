/*
 * Abstract word for one digit, spelled according to the unit it counts.
 */
namespace QuaneRen.Globals.Units
{
	internal abstract class Digit 
	{
		public abstract string Spell(UnitDescriptionBase unitDescription);
	}

}

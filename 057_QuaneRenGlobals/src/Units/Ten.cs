/*
 * Base for spelling the last two digits of a group, chosen by tens digit, in a given gender.
 */
namespace QuaneRen.Globals.Units
{
	abstract class Ten
	{
		public abstract void Spell(StringBuilderWrapper sb, uint countOfOnes, UnitDescriptionBase unitDescription);
	}
}

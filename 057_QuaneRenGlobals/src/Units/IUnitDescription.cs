/*
 * Declares the three noun forms a counted unit needs, plus its gender.
 */
namespace QuaneRen.Globals.Units
{
	public interface IUnitDescription
	{
		string NominativeSingular { get; }
		string GenitiveSingular { get; }
		string GenitivePlural { get; }
		UnitDescriptionBase UnitDescription { get; }
	}
}

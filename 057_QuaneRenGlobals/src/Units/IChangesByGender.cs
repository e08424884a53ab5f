/*
 * Declares the four gender and number forms of a word, chosen through
 * UnitDescriptionBase.ReceiveForm.
 */
namespace QuaneRen.Globals.Units
{
	internal interface IChangesByGender
	{
		string Male { get; }
		string Female { get; }
		string Neuter { get; }
		string Plural { get; }
	}
}

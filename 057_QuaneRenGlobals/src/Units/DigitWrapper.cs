/*
 * Abstract source of the word tables and forms that the tens, thousand and rank classes read while
 * spelling a number, with DigitRu and DigitUa supplying the languages. SpellDigit is the only
 * member with a body.
 */
namespace QuaneRen.Globals.Units
{
	public abstract class DigitWrapper
	{
        internal abstract Digit[] Digits
        {
            get;
        }

        internal abstract Ten[] Tens
        {
            get;
        }

        internal abstract string[] SpellTeens
        {
            get;
        }

        internal abstract string[] Hundreds
        {
            get;
        }

        /// <summary>
        /// Indexes Digits directly, so digit must be 1 to 9: 0 reaches a null slot and 10 or more
        /// is out of range.
        /// </summary>
        internal string SpellDigit(uint digit, UnitDescriptionBase unitDescription)
        {
            return Digits[digit].Spell(unitDescription);
        }

        internal abstract string ThousandNominativeSingular
        {
            get;
        }

        internal abstract string ThousandGenitiveSingular
        {
            get;
        }

        internal abstract string GenitivePlural
        {
            get;
        }

        internal abstract string RankGenitiveSingular
        {
            get;
        }

        internal abstract string RankGenitivePlural
        {
            get;
        }

        internal abstract IUnitDescription[] RankTypes
        {
            get;
        }
    }
}

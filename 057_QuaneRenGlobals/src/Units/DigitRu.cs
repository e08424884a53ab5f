/*
 * Fills DigitWrapper with the Russian words for spelling numbers: digits, teens, tens, hundreds,
 * the thousand forms, and the higher rank names with their endings. The digit, teen and hundred
 * tables are static and shared. The tens and rank objects are built per instance, because each
 * keeps a reference back to this wrapper for SpellDigit. One and two have four gender forms, three
 * and four have a singular and a plural, and five to nine have one form.
 */
namespace QuaneRen.Globals.Units
{
	public sealed class DigitRu : DigitWrapper
	{
		/// <summary>
		/// Indexed by digit value. Slot 0 is null, so callers must not spell a zero digit, which
		/// GeneralTen avoids.
		/// </summary>
		private static readonly Digit[] digits = new Digit[] 
		{
			null,
			new DigitChangedByGender("один", "одна", "одно", "одни"),
			new DigitChangedByGender("два", "две", "два", "двое"),
			new DigitChangedByGender("три", "трое"),
			new DigitChangedByGender("четыре", "четверо"),
			new DigitNotChangedByGender("пять"),
			new DigitNotChangedByGender("шесть"),
			new DigitNotChangedByGender("семь"),
			new DigitNotChangedByGender("восемь"),
			new DigitNotChangedByGender("девять")
		};

		/// <summary>
		/// Indexed by the tens digit of a group: 0 goes to FirstTen, 1 to SecondTen, and 2 to 9 to
		/// GeneralTen with its word.
		/// </summary>
		private Ten[] tens;
		private IUnitDescription[] rankTypes;
		/// <summary>
		/// Words for 10 to 19, indexed by the ones digit.
		/// </summary>
		private static readonly string[] spellTeens = new string[] 
		{
			"десять",
			"одиннадцать",
			"двенадцать",
			"тринадцать",
			"четырнадцать",
			"пятнадцать",
			"шестнадцать",
			"семнадцать",
			"восемнадцать",
			"девятнадцать"
		};

		private static readonly string[] hundreds = new string[] 
		{
			null,
			"сто",
			"двести",
			"триста",
			"четыреста",
			"пятьсот",
			"шестьсот",
			"семьсот",
			"восемьсот",
			"девятьсот"
		};

		public DigitRu() 
		{
			this.tens = new Ten[] 
			{
				new FirstTen(this), 
				new SecondTen(this),
				new GeneralTen(this, "двадцать"),
				new GeneralTen(this, "тридцать"),
				new GeneralTen(this, "сорок"),
				new GeneralTen(this, "пятьдесят"),
				new GeneralTen(this, "шестьдесят"),
				new GeneralTen(this, "семьдесят"),
				new GeneralTen(this, "восемьдесят"),
				new GeneralTen(this, "девяносто")
			};

			// Entry 0 handles thousands; each following entry is one rank up from million, given
			// its base word.
			this.rankTypes = new IUnitDescription[] 
			{
				new Thousand(this),
				new Rank(this, "миллион"),
				new Rank(this, "миллиард"),
				new Rank(this, "триллион"),
				new Rank(this, "квадрильон"),
				new Rank(this, "квинтиллион"),
				new Rank(this, "секстиллион"),
				new Rank(this, "септиллион"),
				new Rank(this, "октиллион")
			};

		}

        internal override Digit[] Digits
        {
            get { return digits; }
        }

        internal override Ten[] Tens
        {
            get { return this.tens; }
        }

        internal override string[] SpellTeens
        {
            get { return spellTeens; }
        }

        internal override string[] Hundreds
        {
            get { return hundreds; }
        }

        internal override string ThousandNominativeSingular
        {
            get { return "тысяча"; }
        }

        internal override string ThousandGenitiveSingular
        { 
            get { return "тысячи"; } 
        }
        
        internal override string GenitivePlural
        {
            get { return "тысяч"; }
        
        }

        internal override string RankGenitiveSingular
        {
            get { return "а"; }
        }

        internal override string RankGenitivePlural
        {
            get { return "ов"; }
        }

        internal override IUnitDescription[] RankTypes
        {
            get { return this.rankTypes; }
        }
    }

}

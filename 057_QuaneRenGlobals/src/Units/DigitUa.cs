/*
 * Fills DigitWrapper with the Ukrainian words for spelling numbers, in the same layout as DigitRu.
 * The digit, teen and hundred tables are static, and the tens and rank objects are made per
 * instance since each holds this wrapper for SpellDigit. Only one and two change by gender, with
 * the female form also used for neuter and plural. Ranks stop at трильйон, so there are four rank
 * entries against nine in DigitRu.
 */
namespace QuaneRen.Globals.Units
{
	public sealed class DigitUa : DigitWrapper
	{
		/// <summary>
		/// Slot 0 is null, so a zero digit must never reach SpellDigit.
		/// </summary>
		private static readonly Digit[] digits = new Digit[] 
		{
			null,
			new DigitChangedByGender("один", "одна", "одна", "одна"),
			new DigitChangedByGender("два", "дві", "дві", "дві"),
			new DigitNotChangedByGender("три"),
			new DigitNotChangedByGender("чотири"),
			new DigitNotChangedByGender("п'ять"),
			new DigitNotChangedByGender("шість"),
			new DigitNotChangedByGender("сім"),
			new DigitNotChangedByGender("вісім"),
			new DigitNotChangedByGender("дев'ять")
		};

		private Ten[] tens;
		private IUnitDescription[] rankTypes;
		/// <summary>
		/// Words for 10 to 19, indexed by the ones digit.
		/// </summary>
		private static readonly string[] spellTeens = new string[] 
		{
			"десять",
			"одинадцять",
			"дванадцять",
			"тринадцять",
			"чотирнадцять",
			"п'ятнадцять",
			"шістнадцять",
			"сімнадцять",
			"вісімнадцять",
			"дев'ятнадцять"
		};

		private static readonly string[] hundreds = new string[] 
		{
			null,
			"сто",
			"двісті",
			"триста",
			"чотириста",
			"п'ятсот",
			"шістсот",
			"сімсот",
			"вісімсот",
			"дев'ятсот"
		};

		public DigitUa() 
		{
			// Indexed by the tens digit: FirstTen for 0, SecondTen for 1, and GeneralTen for 2 to
			// 9.
			this.tens = new Ten[] 
			{
				new FirstTen(this), 
				new SecondTen(this),
				new GeneralTen(this, "двадцять"),
				new GeneralTen(this, "тридцять"),
				new GeneralTen(this, "сорок"),
				new GeneralTen(this, "п'ятдесят"),
				new GeneralTen(this, "шістдесят"),
				new GeneralTen(this, "сімдесят"),
				new GeneralTen(this, "вісімдесят"),
				new GeneralTen(this, "дев'яносто")
			};

			// Thousand first, then one entry per higher rank.
			this.rankTypes = new IUnitDescription[] 
			{
				new Thousand(this),
				new Rank(this, "мільйон"),
				new Rank(this, "мільярд"),
				new Rank(this, "трильйон")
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
            get { return "тисяча"; }
        }

        internal override string ThousandGenitiveSingular
        { 
            get { return "тисячі"; } 
        }
        
        internal override string GenitivePlural
        {
            get { return "тисяч"; }
        
        }

        internal override string RankGenitiveSingular
        {
            get { return "а"; }
        }

        internal override string RankGenitivePlural
        {
            get { return "ів"; }
        }

        internal override IUnitDescription[] RankTypes
        {
            get { return this.rankTypes; }
        }
    }

}

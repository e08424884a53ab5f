/*
 * Holds a digit word with separate male, female, neuter and plural forms. Spell passes the digit
 * to the unit description's ReceiveForm, which reads one of the four properties back.
 */
namespace QuaneRen.Globals.Units
{
	internal class DigitChangedByGender : Digit, IChangesByGender
	{
		private readonly string male, female, neuter, plural;
		public DigitChangedByGender(string male, string female, string neuter, string plural)
		{
			this.male = male;
			this.female = female;
			this.neuter = neuter;
			this.plural = plural;
		}

		/// <summary>
		/// Uses one word for every gender and a separate plural form.
		/// </summary>
		public DigitChangedByGender(string singular, string plural)
			: this(singular, singular, singular, plural)
		{
		}

		public string Male { get { return this.male; } }

		public string Female { get { return this.female; } }

		public string Neuter { get { return this.neuter; } }

		public string Plural { get { return this.plural; } }

		public override string Spell(UnitDescriptionBase unitDescription)
		{
			return unitDescription.ReceiveForm(this);
		}
	}

}

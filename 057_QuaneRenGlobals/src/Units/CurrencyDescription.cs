/*
 * Pairs the unit words for the whole part and the fractional part of a sum, so that each count can
 * be inflected on its own. UAH and RUB are ready-made pairs. Each unit gets a grammatical gender
 * and three forms, in the same order as the thousand words of the Digit classes (тысяча, тысячи,
 * тысяч).
 */
namespace QuaneRen.Globals.Units
{
	public class CurrencyDescription
	{
		public static readonly CurrencyDescription UAH = new CurrencyDescription(
			new UnitDescription(UnitDescriptionBase.female, "гривня", "гривні", "гривень"),
			new UnitDescription(UnitDescriptionBase.female, "копійка", "копійки", "копійок"));

		public static readonly CurrencyDescription RUB = new CurrencyDescription(
			new UnitDescription(UnitDescriptionBase.male, "рубль", "рубля", "рублей"),
			new UnitDescription(UnitDescriptionBase.female, "копейка", "копейки", "копеек"));

		private readonly IUnitDescription intPart;
		private readonly IUnitDescription fractPart;

		public CurrencyDescription(IUnitDescription intPart, IUnitDescription fractPart) 
		{
			this.intPart = intPart;
			this.fractPart = fractPart;
		}

		public IUnitDescription IntPart 
		{
			get 
			{
				return this.intPart;
			}
		}

		public IUnitDescription FractPart 
		{
			get 
			{
				return this.fractPart;
			}
		}
	}
}

/*
 * Scales a Money value's DecimalAmount down by a factor of one hundred.
 */
using QuaneRen.Globals.Units;

namespace SyneNo
{
	public static class MoneyHelp
	{
		public static decimal GetDecimalAmmount(Money money)
		{
			// Decimal division keeps the fraction, so 1250 yields 12.5.
			return money.DecimalAmount / 100;
		}
	}
}

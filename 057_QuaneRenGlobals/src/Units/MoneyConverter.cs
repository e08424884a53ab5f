/*
 * Spells a sum of money in words. The whole part goes to NumberConverter with the currency's main
 * unit words. The kopecks are then appended as a two-digit number, followed by the fractional unit
 * word inflected for that count. The string overloads start from an empty StringBuilder and pass
 * the result through ApplyCaps, using AllLow when no strategy is given. CheckSum vets a sum
 * beforehand and returns a message, or null if it is acceptable.
 */
using System;
using System.Text;

namespace QuaneRen.Globals.Units
{
	public class MoneyConverter
	{
		private NumberConverter numberConverter;

		public MoneyConverter(DigitWrapper digitWrapper) 
		{
			this.numberConverter = new NumberConverter(digitWrapper);
		}

		public StringBuilder Spell(Money sum, CurrencyDescription currency, StringBuilder result) 
		{
			decimal sumAsDecimal = sum.DecimalAmount;
			// DecimalAmount is divided by 100 first, so 12345 is spelled as 123.45.
			return this.Spell(sumAsDecimal / 100, currency, result);
		}

		public StringBuilder Spell(decimal sum, CurrencyDescription currency, StringBuilder result) 
		{
			decimal intPart = Math.Floor(sum);
			// The cast keeps only two decimals and drops the rest: 5.678 gives 67.
			uint fractPart = (uint)((sum - intPart) * 100);
			numberConverter.Spell(intPart, currency.IntPart, result);
			return AddKopeck(fractPart, currency, result);
		}

		public string Spell(decimal sum, CurrencyDescription currency)
		{
			return numberConverter.ApplyCaps(Spell(sum, currency, new StringBuilder()), CaseStrategyBase.AllLow);
		}

		public string Spell(Money sum, CurrencyDescription currency)
		{
			return numberConverter.ApplyCaps(Spell(sum, currency, new StringBuilder()), CaseStrategyBase.AllLow);
		}

		public string Spell(decimal sum, CurrencyDescription currency, CaseStrategyBase caseStrategy) 
		{
			return numberConverter.ApplyCaps(Spell(sum, currency, new StringBuilder()), caseStrategy);
		}

		public string Spell(Money sum, CurrencyDescription currency, CaseStrategyBase caseStrategy) 
		{
			return numberConverter.ApplyCaps(Spell(sum, currency, new StringBuilder()), caseStrategy);
		}

		public string CheckSum(decimal sum) 
		{
            if (sum < 0m)
            {
                return CultureStrings.SumMustBePositive;
            }
			decimal intPart = Math.Floor(sum);
			decimal fractPart = (sum - intPart) * 100;
			if (Math.Floor(fractPart) != fractPart)
            {
                return CultureStrings.SumFractMaxLenIsTwo;
            }
			return null;
		}


		private StringBuilder AddKopeck(uint fractPart, CurrencyDescription currency, StringBuilder result) 
		{
			result.Append(' ');
			// Always two digits, so 5 kopecks print as 05.
			result.Append(fractPart.ToString("00"));
			result.Append(' ');
			result.Append(numberConverter.Adjust(currency.FractPart, fractPart));
			return result;
		}
	}
}

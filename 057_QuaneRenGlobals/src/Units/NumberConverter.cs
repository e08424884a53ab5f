/*
 * Spells a non-negative whole number as words followed by the fitting form of a unit name. The
 * number is cut into three-digit groups: higher groups are spelled by recursion, highest first,
 * each followed by a form of DigitWrapper.RankTypes[level], and the lowest group by SpellRank with
 * the caller's unit. Adjust picks each noun form from the last two digits, and the string
 * overloads then apply a case strategy.
 */
using System;
using System.Text;

namespace QuaneRen.Globals.Units
{
	internal class NumberConverter
	{
		/// <summary>
		/// Source of the Hundreds, Tens and RankTypes tables used by every spelling step.
		/// </summary>
		DigitWrapper digitWrapper;

		public NumberConverter(DigitWrapper digitWrapper)
		{
			this.digitWrapper = digitWrapper;
		}

		/// <summary>
		/// Appends to result and returns it; negative or fractional input raises ArgumentException.
		/// Values up to ulong.MaxValue go to the integer overloads, larger ones split off the low
		/// three digits here.
		/// </summary>
		public StringBuilder Spell(decimal number, IUnitDescription unitDescription, StringBuilder result)
		{
			string warning = this.CheckNumber(number);
			if (warning != null)
			{
				throw new ArgumentException(warning, CultureStrings.NumberLablel);
			}

			if (number <= uint.MaxValue)
			{
				Spell((uint) number, unitDescription, result);
			}
			else if (number <= ulong.MaxValue)
			{
				Spell((ulong) number, unitDescription, result);
			}
			else
			{
				StringBuilderWrapper temp = new StringBuilderWrapper(result);
				decimal quotientNumber = decimal.Floor(number / 1000);
				this.SpellSuperiorRank(quotientNumber, 0, temp);
				decimal remainder = number - quotientNumber * 1000;
				SpellRank((uint) remainder, unitDescription, temp);
			}

			return result;
		}

		/// <summary>
		/// Above uint.MaxValue, number / 1000 goes to the ulong recursion and the low three digits
		/// to SpellRank.
		/// </summary>
		public StringBuilder Spell(ulong number, IUnitDescription unitDescription, StringBuilder result)
		{
			if (number <= uint.MaxValue)
			{
				Spell((uint) number, unitDescription, result);
			}
			else
			{
				StringBuilderWrapper tempSb = new StringBuilderWrapper(result);
				ulong quotientNumber = number/1000;
				this.SpellSuperiorRank(quotientNumber, 0, tempSb);
				ulong remainder = number - quotientNumber * 1000;
				this.SpellRank((uint) remainder, unitDescription, tempSb);
			}

			return result;
		}

		public StringBuilder Spell(uint number, IUnitDescription unitDescription, StringBuilder result)
		{	
			StringBuilderWrapper sb = new StringBuilderWrapper(result);

			// Zero is the only input spelled without SpellRank: the zero word plus the genitive
			// plural unit form.
			if (number == 0)
			{
				sb.Append(CultureStrings.ZeroNumber);
				sb.Append(unitDescription.GenitivePlural);
			}
			else
			{
				// For 2021005 the quotient 2021 is spelled as 2 at level 1 and 21 at level 0, then
				// 5 with the caller's unit.
				uint quotientNumber = number / 1000;
				this.SpellSuperiorRank(quotientNumber, 0, sb);
				uint remainder = number - quotientNumber * 1000;
				this.SpellRank(remainder, unitDescription, sb);
			}

			return result;
		}

		private void SpellSuperiorRank(decimal number, int rankNumber, StringBuilderWrapper sb)
		{
			if (number == 0)
			{
				return;
			}

			decimal quotientNumber = decimal.Floor(number / 1000);
			// Recursing before appending writes the highest group first; a group equal to zero is
			// skipped together with its rank word.
			this.SpellSuperiorRank(quotientNumber, rankNumber + 1, sb);
			uint remainder = (uint) (number - quotientNumber * 1000);
			if (remainder == 0)
			{
				return;
			}

			this.SpellRank(remainder, this.digitWrapper.RankTypes[rankNumber], sb);
		}

		private void SpellSuperiorRank(ulong number, int rankNumber, StringBuilderWrapper sb)
		{
			if (number == 0)
			{
				return;
			}

			ulong quotientNumber = number/1000;
			this.SpellSuperiorRank(quotientNumber, rankNumber + 1, sb);
			uint remainder = (uint) (number - quotientNumber*1000);
			if (remainder == 0)
			{
				return;
			}

			this.SpellRank(remainder, this.digitWrapper.RankTypes[rankNumber], sb);
		}

		private void SpellSuperiorRank(uint number, int rankNumber, StringBuilderWrapper sb)
		{
			if (number == 0)
			{
				return;
			}

			uint quotientNumber = number / 1000;
			this.SpellSuperiorRank(quotientNumber, rankNumber + 1, sb);
			uint remainder = number - quotientNumber * 1000;
			if (remainder == 0)
			{
				return;
			}

			this.SpellRank(remainder, this.digitWrapper.RankTypes[rankNumber], sb);
		}

		/// <summary>
		/// Writes one three-digit group, then the rank form Adjust selects. For 342: Hundreds[3],
		/// then Tens[4] spells the 2 in the rank's gender, then Adjust gives GenitiveSingular.
		/// </summary>
		private void SpellRank(uint numberUpTo999, IUnitDescription rank, StringBuilderWrapper sb)
		{
			uint digitLowRank = numberUpTo999 % 10;
			uint digitMiddleRank = numberUpTo999 / 10 % 10;
			uint digitSeniorRank = numberUpTo999 / 100 % 10;
			sb.Append(this.digitWrapper.Hundreds[digitSeniorRank]);
			// When the last two digits are zero, as in 300, no tens or ones word is written.
			if (numberUpTo999 % 100 != 0)
			{
				this.digitWrapper.Tens[digitMiddleRank].Spell(sb, digitLowRank, rank.UnitDescription);
			}

			sb.Append(this.Adjust(rank, numberUpTo999));
		}

		public string CheckNumber(decimal number)
		{
			if (number < 0)
			{
				return CultureStrings.NumMustBePositive;
			}

			if (number != decimal.Floor(number))
			{
				return CultureStrings.NumFractMaxLenIsZero;
			}

			return null;
		}

		/// <summary>
		/// Only the last two digits count: tens digit 1 (10 to 19) gives GenitivePlural; otherwise
		/// ones digit 1 gives NominativeSingular, 2 to 4 GenitiveSingular, and 0 or 5 to 9
		/// GenitivePlural. So 21 gives NominativeSingular and 111 GenitivePlural.
		/// </summary>
		public string Adjust(IUnitDescription unitDescription, uint number)
		{
			uint lowRankNumber = number % 10;
			uint middleRankNumber = number / 10 % 10;

			if (middleRankNumber == 1)
			{
				return unitDescription.GenitivePlural;
			}

			switch (lowRankNumber)
			{
				case 1:
					return unitDescription.NominativeSingular;
				case 2:
				case 3:
				case 4:
					return unitDescription.GenitiveSingular;
				default:
					return unitDescription.GenitivePlural;
			}
		}

		public string Adjust(IUnitDescription unitDescription, decimal number)
		{
			return this.Adjust(unitDescription, (uint) (number % 100));
		}

		public string Spell(decimal number, IUnitDescription unitDescription)
		{
			return this.Spell(number, unitDescription, CaseStrategyBase.AllLow);
		}

		public string Spell(decimal number, IUnitDescription unitDescription, CaseStrategyBase caseStrategy)
		{
			return this.ApplyCaps(Spell(number, unitDescription, new StringBuilder()), caseStrategy);
		}

		public string Spell(ulong number, IUnitDescription unitDescription)
		{
			return this.Spell(number, unitDescription, CaseStrategyBase.AllLow);
		}

		public string Spell(ulong number, IUnitDescription unitDescription, CaseStrategyBase caseStrategy)
		{
			return this.ApplyCaps(Spell(number, unitDescription, new StringBuilder()), caseStrategy);
		}

		public string Spell(uint number, IUnitDescription unitDescription)
		{
			return this.Spell(number, unitDescription, CaseStrategyBase.AllLow);
		}

		public string Spell(uint number, IUnitDescription unitDescription, CaseStrategyBase caseStrategy)
		{
			return this.ApplyCaps(Spell(number, unitDescription, new StringBuilder()), caseStrategy);
		}

		/// <summary>
		/// The strategy changes the builder in place; overloads without a strategy pass
		/// CaseStrategyBase.AllLow.
		/// </summary>
		internal string ApplyCaps(StringBuilder sb, CaseStrategyBase caseStrategy)
		{
			caseStrategy.Apply(sb);
			return sb.ToString();
		}
	}
}

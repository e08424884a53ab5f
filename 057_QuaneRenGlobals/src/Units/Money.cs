/*
 * Represents a sum of money as a decimal amount, an internal precision and a currency code, and
 * provides arithmetic and comparisons with other Money values, Percent and Quantity. Amounts are
 * kept in minor units: Amount is documented as kopecks, and ToString divides by 100 for display.
 * Every constructor that takes a decimal, and every arithmetic result, goes through Round(d,
 * precision). That method passes the digit-level decision to Round(d) and the coarse step to
 * RoundToSumm. These helpers read the static RoundFiveDown and RoundSumma settings, and ToString
 * reads DoNotShowCoins and the currency name, so changing a static setting changes the behaviour
 * of every Money value in the process.
 */
using System;
using System.Collections;
using System.Threading;

namespace QuaneRen.Globals.Units
{
	/// <summary>
	/// Структура для операций с деньгами.
	/// </summary>
	[Serializable]
	public struct Money: IComparer, IComparable
	{
		/// <summary>
		/// Код текущей валюты.
		/// </summary>
		private int currency;

		/// <summary>
		/// Сумма.
		/// </summary>
		private decimal amount;

		/// <summary>
		/// Внутренняя точность.
		/// </summary>
		private uint precision;

		/// <summary>
		/// Инициализирует экземпляр <see cref="Money"/>.
		/// </summary>
		/// <param name="amount">Сумма.</param>
		public Money(int amount)
		{
			precision = 0;
			currency  = 0;
			// The integer constructors store the value as is, without Round, so precision and
			// RoundSumma have no effect until an operation or the Precision setter rounds the
			// amount.
			this.amount = new decimal(amount);;
		}

		/// <summary>
		/// Инициализирует экземпляр <see cref="Money"/>.
		/// </summary>
		/// <param name="amount">Сумма.</param>
		public Money(decimal amount)
		{
			precision = 0;
			currency  = 0;
			// Precision is assigned before Round is called because Round reads it. With precision
			// 0 the amount becomes a whole number: 12.5 becomes 13 while RoundFiveDown is false.
			this.amount = Round(amount, precision);
		}

		/// <summary>
		/// Инициализирует экземпляр <see cref="Money"/>.
		/// </summary>
		/// <param name="amount">Сумма.</param>
		/// <param name="precision">Внутренняя точность.</param>
		public Money(int amount, uint precision)
		{
			this.precision = precision;
			currency  = 0;
			this.amount = new decimal(amount);;
		}

		/// <summary>
		/// Инициализирует экземпляр <see cref="Money"/>.
		/// </summary>
		/// <param name="amount">Сумма.</param>
		/// <param name="precision">Внутренняя точность.</param>
		public Money(decimal amount, uint precision)
		{
			this.precision = precision;
			currency  = 0;
			// This takes the same rounding path as the single-argument decimal constructor but
			// uses the caller's precision. For 1234.56 with precision 1 and RoundSumma 0, the
			// stored value is 1234.6.
			this.amount = Round(amount, precision);
		}

		public static implicit operator Money(decimal amount)
		{
			// The implicit conversion goes through the decimal constructor with precision 0, so a
			// value such as 99.4m silently becomes 99 in a Money.
			return new Money(amount);
		}

		/// <summary>
		/// Операция равенства.
		/// </summary>
		/// <param name="m1">Деньги.</param>
		/// <param name="m2">Деньги.</param>
		/// <returns>Равенство.</returns>
		public static bool operator==(Money m1, Money m2)
		{
			// Equality compares currency and amount only, so two values that differ only in
			// precision are equal.
			return m1.Equals(m2);
		}

		/// <summary>
		/// Операция неравенства.
		/// </summary>
		/// <param name="m1">Деньги.</param>
		/// <param name="m2">Деньги.</param>
		/// <returns>Не равно.</returns>
		public static bool operator!=(Money m1, Money m2)
		{
			return !(m1 == m2);
		}

		/// <summary>
		/// Операция больше или рано.
		/// </summary>
		/// <param name="m1">Деньги.</param>
		/// <param name="m2">Деньги.</param>
		/// <returns>Больше или равно.</returns>
		public static bool operator>=(Money m1, Money m2)
		{
			// This is built from > and ==. The > operator calls CurrencyValidation, so mixing
			// currencies throws ArgumentException here, while == on its own just returns false.
			return m1 > m2 || m1 == m2;
		}

		/// <summary>
		/// Операция меньше или равно.
		/// </summary>
		/// <param name="m1">Деньги.</param>
		/// <param name="m2">Деньги.</param>
		/// <returns>Меньше или равно</returns>
		public static bool operator<=(Money m1, Money m2)
		{
			return m1 < m2 || m1 == m2;
		}

		/// <summary>
		/// Проверяет равенство денег.
		/// </summary>
		/// <param name="obj">Деньги.</param>
		/// <returns>Равенство денег.</returns>
		public override bool Equals(Object obj)
		{
			// A boxed value of any other type, or null, yields false rather than an exception.
			if(!(obj is Money)) return false;
			return Equals((Money) obj);
		}

		/// <summary>
		/// Проверяет равенство валюты в обеих валютах.
		/// </summary>
		/// <param name="m1">Деньги.</param>
		/// <param name="m2">Деньги.</param>
		private static void CurrencyValidation(Money m1, Money m2)
		{
			// This guard runs before operations that combine two Money values. The Percent, uint
			// and Quantity operators do not call it.
			if(m1.currency != m2.currency)
                throw new ArgumentException("Валюты отличаются.");
		}

		/// <summary>
		/// Операция сложения.
		/// </summary>
		/// <param name="m1">Деньги.</param>
		/// <param name="m2">Деньги.</param>
		/// <returns>Деньги.</returns>
		public static Money operator+(Money m1, Money m2)
		{
			CurrencyValidation(m1, m2);
			// The result keeps the larger of the two precisions and is rounded again through the
			// constructor. For example, precisions 0 and 2 give a result with precision 2.
			return new Money(m1.amount + m2.amount, m1.Precision > m2.Precision ? m1.Precision : m2.Precision);
		}

		/// <summary>
		/// Операция вычитания.
		/// </summary>
		/// <param name="m1">Деньги.</param>
		/// <param name="m2">Деньги.</param>
		/// <returns>Деньги.</returns>
		public static Money operator-(Money m1, Money m2)
		{
			CurrencyValidation(m1, m2);
			return new Money(m1.amount - m2.amount, m1.Precision > m2.Precision ? m1.Precision : m2.Precision);
		}

		/// <summary>
		/// Операция вычитания процентов.
		/// </summary>
		/// <param name="m">Сумма.</param>
		/// <param name="p">Процент.</param>
		/// <returns>Сумма.</returns>
		public static Money operator-(Money m, Percent p)
		{
            // The amount is scaled by (10000 - p.Amount) / 10000 and rounded at the current
            // precision. With amount 10000 and p.Amount 1500 the result is 8500. The constructor
            // then rounds the already rounded value once more.
            return new Money(Round((m.amount * (10000 - p.Amount)) / 10000, m.Precision), m.Precision);
		}

		/// <summary>
		/// Операция добавления процентов.
		/// </summary>
		/// <param name="m">Сумма.</param>
		/// <param name="p">Процент.</param>
		/// <returns>Сумма.</returns>
		public static Money operator+(Money m, Percent p)
		{
            // This mirrors the subtraction using 10000 + p.Amount. Amount 10000 with p.Amount 1500
            // gives 11500.
            return new Money(Round((m.amount * (10000 + p.Amount)) / 10000, m.Precision), m.Precision);
		}

		/// <summary>
		/// Операция умножения.
		/// </summary>
		/// <param name="money">Деньги.</param>
		/// <param name="quantity">Количество.</param>
		/// <returns>Сумма.</returns>
		public static Money operator*(Money money, uint quantity)
		{
            // Multiplying by zero yields a zero amount with the same precision. A product beyond
            // the decimal range throws OverflowException.
            return new Money(Round(money.amount * quantity, money.Precision), money.Precision);
		}

		/// <summary>
		/// Операция умножения.
		/// </summary>
		/// <param name="money">Деньги.</param>
		/// <param name="quantity">Количество.</param>
		/// <returns>Деньги.</returns>
		public static Money operator*(Money money, Quantity quantity)
		{
			// This delegates to the Quantity-first multiplication operator, whose rounding rules
			// then apply.
			return quantity*money;
		}

		/// <summary>
		/// Операция деления.
		/// </summary>
		/// <param name="money">Деньги.</param>
		/// <param name="quantity">Количество.</param>
		/// <returns>Деньги.</returns>
		public static Money operator/(Money money, Quantity quantity)
		{
			// Quantity.Divide performs the division, so it decides how the result is rounded and
			// how a zero quantity is handled.
			return quantity.Divide(money);
		}

		/// <summary>
		/// Сравнивает 2 количества денег.
		/// </summary>
		/// <param name="m1">Деньги.</param>
		/// <param name="m2">Деньги.</param>
		/// <returns>Во сколько раз 1-е меньше 2-х.</returns>
		public static Quantity operator/(Money m1, Money m2)
		{
			CurrencyValidation(m1, m2);
			// The raw decimal amounts are divided: 300 / 200 gives a Quantity of 1.5 tagged as
			// Weight. A zero divisor throws DivideByZeroException.
			return new Quantity(m1.DecimalAmount / m2.DecimalAmount, Quantity.QuantityTypes.Weight);
		}

		/// <summary>
		/// Операция больше.
		/// </summary>
		/// <param name="m1">Деньги.</param>
		/// <param name="m2">Деньги.</param>
		/// <returns>True - если больше.</returns>
		public static bool operator>(Money m1, Money m2)
		{
			CurrencyValidation(m1, m2);
			return m1.amount > m2.amount ? true : false;
		}

		/// <summary>
		/// Операция меньше.
		/// </summary>
		/// <param name="m1">Деньги.</param>
		/// <param name="m2">Деньги.</param>
		/// <returns>True - если меньше.</returns>
		public static bool operator<(Money m1, Money m2)
		{
			CurrencyValidation(m1, m2);
			return m1.amount < m2.amount ? true : false;
		}

		/// <summary>
		/// Получает хеш.
		/// </summary>
		/// <returns>Хеш.</returns>
		public override int GetHashCode()
		{
			// Only the amount is hashed. This stays consistent with Equals, because equal values
			// always have equal amounts.
			return amount.GetHashCode();
		}

		/// <summary>
		/// Проверяет равенство денег.
		/// </summary>
		/// <param name="obj">Деньги.</param>
		/// <returns>Равенство денег.</returns>
		public bool Equals(Money obj)
		{
			if(!currency.Equals(obj.currency)) return false;
			if(!amount.Equals(obj.amount)) return false;
			return true;
		}

		/// <summary>
		/// Сумма.
		/// </summary>
		public static decimal MaxValue
		{
			get
			{
				// A string of twelve nines is built and parsed, giving 999999999999 in minor
				// units.
				return Decimal.Parse(new string('9', 12));
			}
		}

		/// <summary>
		/// Название валюты.
		/// </summary>
		public static string CurrencyName
		{
			get
			{
				return currencyName;
			}
			set
			{
				currencyName = value;
			}
		}

		/// <summary>
		/// Код валюты.
		/// </summary>
		public static int CurrencyId
		{
			get
			{
				return currencyId;
			}
			set
			{
				currencyId = value;
			}
		}

		/// <summary>
		/// Указывает округлять вниз пятерки.
		/// </summary>
		public static bool RoundFiveDown
		{
			get
			{
				return roundFiveDown;
			}
			set
			{
				// Round(decimal) reads this only when the first discarded digit is exactly 5.
				roundFiveDown = value;
			}
		}

		/// <summary>
		/// Указывает скрывать копейки.
		/// </summary>
		public static bool DoNotShowCoins
		{
			get
			{
				return doNotShowCoins;
			}
			set
			{
				// Only ToString reads this flag; stored amounts are not affected.
				doNotShowCoins = value;
			}
		}
	
		/// <summary>
		/// Множитель округления суммы.
		/// </summary>
		public static uint RoundSumma
		{
			get
			{
				return roundSumma;
			}
			set
			{
				// A value of 0 disables RoundToSumm. Any other value makes every result of
				// Round(d, precision) a multiple of it.
				roundSumma = value;
			}
		}

		/// <summary>
		/// Округление.
		/// </summary>
		/// <param name="d">Число.</param>
		/// <returns>Число.</returns>
		static decimal Round(decimal d)
		{
			// The decision rests on the first fractional digit only. Above 5 the value moves one
			// step away from zero, below 5 it is truncated, and exactly 5 follows RoundFiveDown.
			// So 2.7 gives 3 and -2.3 gives -2. For 2.59 the digit is 5, giving 3 when
			// RoundFiveDown is false and 2 when it is true.
			decimal integral = Decimal.Truncate(d);
			decimal dr = d-integral;

			// Math.Abs makes the digit positive for negative inputs, so -2.7 yields 7 and the sign
			// test below turns the result into -3.
			dr = Math.Abs(Decimal.Truncate(dr*10));

			bool accurancy = false;

			if(dr > 5) accurancy = false;
			else if(dr < 5) accurancy = true;
			else accurancy = RoundFiveDown;

			if(accurancy)
				return integral;

			return integral + (d > Decimal.Zero ? 1 : -1);
		}

		/// <summary>
		/// Округление.
		/// </summary>
		/// <param name="d">Число.</param>
		/// <param name="precision">Внутренняя точность.</param>
		/// <returns>Округленное число.</returns>
		internal static decimal Round(decimal d, uint precision)
		{
			// Dividing by 10 moves the last integer digit into the fraction. The fraction is then
			// scaled by 10^(precision+1) and settled by Round(decimal). For 1234.56 with precision
			// 0, d becomes 123.456 with integral 123, and 0.456 scales to 4.56, which rounds to 5,
			// giving 1230 + 5 = 1235. With precision 1 the fraction scales to 45.6, rounds to 46,
			// and the result is 1234.6.
			d /= 10;
			decimal integral = Decimal.Truncate(d);
			decimal dr = d-integral;

			dr *= (decimal) Math.Pow(10, precision+1);

			dr = Round(dr);

			// Округление по сумме
			return RoundToSumm(integral*10+dr/(decimal) Math.Pow(10, precision));
		}

		/// <summary>
		/// Округление.
		/// </summary>
		/// <param name="value">Число.</param>
		/// <param name="minMoney">Внутренняя точность.</param>
		/// <returns>Округленное число.</returns>
        public static decimal RoundDecimal(decimal value, decimal minMoney)
        {
            // A zero step is replaced by decimal(1, 0, 0, false, 2), which is 0.01.
            if (minMoney == Decimal.Zero)
                minMoney = new decimal(1, 0, 0, false, 2);

            bool negative = value < Decimal.Zero;

            // The absolute value is rounded to the nearest multiple of minMoney, with midpoints
            // going away from zero, and the sign is restored at the end. So 1.234 with step 0.01
            // becomes 1.23, and -1.235 becomes -1.24.
            decimal rounded = Math.Round(Math.Abs(value) / minMoney, 0, MidpointRounding.AwayFromZero) * minMoney;
            rounded += (decimal) ((value - rounded >= minMoney / 2) ? 1 : 0);

            if (!negative)
                return rounded;

            return rounded * Decimal.MinusOne;
        }

		/// <summary>
		/// Округляет на сумму.
		/// </summary>
		/// <param name="d">Число.</param>
		/// <returns>Округленное число.</returns>
		static decimal RoundToSumm(decimal d)
		{
			// A RoundSumma of 0 leaves d untouched. Otherwise d is truncated and snapped to the
			// nearest multiple of RoundSumma, midpoints away from zero: with RoundSumma 10, 1235
			// gives 1240 and 1234 gives 1230.
			if(RoundSumma == 0) return d;
			decimal remains = Decimal.Truncate(d);
			return Decimal.Round(remains/RoundSumma, MidpointRounding.AwayFromZero) * RoundSumma;
		}

		/// <summary>
		/// Добавляет процент.
		/// </summary>
		/// <param name="percent">Процент.</param>
		/// <returns>Деньги.</returns>
		public Money AddPercent(uint percent)
		{
			// The share is amount * percent / 10000, rounded at this value's precision. It is
			// added to this value and returned. For amount 20000 and percent 1000 the share is
			// 2000, and the amount becomes 22000. Because Money is a struct, only the variable the
			// method is called on changes.
			Money m = new Money(Round((amount * percent)/10000, Precision), Precision);
			amount += m.amount;
			return m;
		}

		/// <summary>
		/// Удаляет процент.
		/// </summary>
		/// <param name="percent">Процент.</param>
		/// <returns>Деньги.</returns>
		public Money RemovePercent(uint percent)
		{
			// This computes the same share as AddPercent but subtracts it. The return value is the
			// share, not the new amount.
			Money m = new Money(Round((amount * percent)/10000, Precision), Precision);
			amount -= m.amount;
			return m;
		}

		/// <summary>
		/// Выделяет налоги.
		/// </summary>
		/// <param name="tax">Налог.</param>
		/// <returns>Деньги.</returns>
		public Money GetInTax(Percent tax)
		{
            // This extracts a share already contained in the amount as amount * tax / (10000 +
            // tax). With amount 11800 and tax.Amount 1800 the result is 1800, which leaves 10000
            // as the part without it.
            return new Money(Round((amount * tax.Amount) / (10000 + tax.Amount), Precision), Precision);
		}

		/// <summary>
		/// Округляет.
		/// </summary>
		/// <param name="numberCount">Количество округляемых разрядов.</param>
		public void Round(uint numberCount)
		{
			// The lowest numberCount digits are zeroed, and the highest discarded digit decides
			// the rounding through Round(decimal). For amount 1256 and numberCount 1: 1256 / 100 =
			// 12.56, the integral is 12, and 0.56 * 10 = 5.6 rounds to 6, so the amount becomes
			// 1200 + 60 = 1260. This method uses neither precision nor RoundSumma.
			decimal degreeOf10 = (decimal) Math.Pow(10, numberCount+1);
			amount /= degreeOf10;
			decimal integral = Decimal.Truncate(amount);
			decimal fractional = amount-integral;
			fractional *= 10;
			fractional = Round(fractional);

			amount = integral * degreeOf10 +
				fractional * (decimal) Math.Pow(10, numberCount);
		}

		/// <summary>
		/// Преобразует сумму в строку.
		/// </summary>
		/// <returns>Сумма.</returns>
		public override string ToString()
		{
			return ToString("");
		}

		/// <summary>
		/// Преобразует сумму в строку.
		/// </summary>
		/// <param name="format">Формат.</param>
		/// <returns>Сумма.</returns>
		public string ToString(string format)
		{
			// The default text divides the minor-unit amount by 100 and uses the culture's N
			// format, so 123456 becomes 1,234.56 under an en-US culture.
			string money = (amount / 100).ToString("N");

			if(DoNotShowCoins)
			{
				// Hiding coins cuts the string at the last decimal separator of the current
				// thread's culture, the same culture the N format used.
				int i = money.LastIndexOf(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
				if(i != -1) money = money.Remove(i, money.Length-i);
			}

			// Format F replaces whatever was built above, including any stripped coins, with two
			// fixed decimals. The separator reported by NumHelper is replaced with a dot.
			if(format == "F")
			{
				money = (amount / (decimal) 100).ToString("F2");

				// Делаем разделится точкой по стандарту
				string decimalSeparator = NumHelper.NumberDecimalSeparator;
				if(decimalSeparator != ".")
				{
					money = money.Replace(decimalSeparator, ".");
				}
			}

			if(format.Length > 0 && format[0] == 'S')
			{
				// Format S writes the raw minor-unit amount with no decimals, so 1234 stays 1234.
				// S followed by a number pads the result with leading zeros to that width, so S6
				// gives 001234.
				if(format.Length == 1) money = amount.ToString("F0");
				else
				{
					string l = format.Substring(1, format.Length-1);
					int len = 0;
					try
					{
						len = int.Parse(l);
					}
					catch(Exception exc)
					{
						// A width that does not parse is logged and left at 0, so the amount is
						// returned unpadded instead of failing.
						Log.Write(exc, this);
					}

					money = amount.ToString("F0");
					if(len > 0)
					{
						// An amount with more digits than the width throws OverflowException
						// rather than being cut.
						if(len < money.Length) throw new OverflowException(string.Format("Сумма больше {0} символов.", len));
						money = new string('0', len-money.Length) + money;
					}
				}
			}

			// Only the exact format C appends the static currency name after a space.
			if(format == "C")
				money += " " + currencyName;

			return money;
		}

		/// <summary>
		/// Внутренняя точность.
		/// </summary>
		public uint Precision
		{
			get
			{
				return precision;
			}
			set
			{
				precision = value;
				// Setting Precision re-rounds the stored amount at once, so lowering it loses
				// digits that a later increase cannot restore.
				amount = Round(amount, precision);
			}
		}

		/// <summary>
		/// Возвращает деньги с другой внутренней точностью.
		/// </summary>
		/// <param name="precision">Внутренняя точность.</param>
		/// <returns>Деньги.</returns>
		public Money GetNewPrecision(uint precision)
		{
			// This returns a rounded copy and leaves this value unchanged, unlike the Precision
			// setter.
			return new Money(amount, precision);
		}

		/// <summary>
		/// Сумма в копейках.
		/// </summary>
		public int Amount
		{
			get
			{
				// Convert.ToInt32 rounds a fractional amount to the nearest integer, with ties
				// going to even. It throws OverflowException outside the Int32 range.
				return Convert.ToInt32(amount);
			}
		}

		/// <summary>
		/// Получает сумму.
		/// </summary>
		public decimal DecimalAmount
		{
			get
			{
				return amount;
			}
		}
		
		#region IComparer Members

		/// <summary>
		/// Выполняет сравнение обоих денег.
		/// </summary>
		/// <param name="x">Деньги.</param>
		/// <param name="y">Деньги.</param>
		/// <returns>Результат сравнения.</returns>
		public int Compare(Object x, Object y)
		{
			// The casts unbox the arguments, so anything that is not a boxed Money throws.
			// Differing currencies throw ArgumentException from the comparison operators.
			Money moneyX = (Money) x;
			Money moneyY = (Money) y;
			if(moneyX < moneyY) return -1;
			if(moneyX > moneyY) return 1;
			return 0;
		}

		/// <summary>
		/// Выполняет сравнение денег.
		/// </summary>
		/// <param name="obj">Деньги.</param>
		/// <returns>Результат сравнения.</returns>
		public int CompareTo(Object obj)
		{
			// This value is passed as the first argument, so a negative result means this value is
			// smaller.
			return Compare(this, obj);
		}

		#endregion

		/// <summary>
		/// Название валюты.
		/// </summary>
		private static string currencyName = "";

		/// <summary>
		/// Код валюты.
		/// </summary>
		private static int    currencyId = 0;

		/// <summary>
		/// Указывает округлять вниз пятерки.
		/// </summary>
		private static bool   roundFiveDown = false;

		/// <summary>
		/// Множитель округления суммы.
		/// </summary>
		private static uint   roundSumma = 0;

		/// <summary>
		/// Указывает скрывать копейки.
		/// </summary>
		private static bool   doNotShowCoins = false;
	}
}

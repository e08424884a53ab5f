/*
 * Holds a product quantity as one int plus a kind: NoWeight counts whole pieces, while Weight and
 * Partial count thousandths, so 1.5 is kept as 1500. Every constructor ends in SetQuantity, which
 * checks the value with IsCorrect for its kind and partial step before storing it. Arithmetic
 * needs both operands to share kind and step. Comparisons bring a thousandths value to whole units
 * when it meets a piece count. Products or quotients with Money scale by 1000 for the thousandths
 * kinds. PlusOne and MinusOne move the value by one step in place.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace QuaneRen.Globals.Units
{
	/// <summary>
	/// Вид единиц продукции
	/// </summary>
	[Serializable()]
	public struct Quantity: IComparer, IComparable
	{
		/// <summary>
		/// Типы количества
		/// </summary>
		public enum QuantityTypes
		{
			/// <summary>
			/// Весовой
			/// </summary>
			Weight,
			/// <summary>
			/// Не весовой
			/// </summary>
			NoWeight,
			/// <summary>
			/// Частичный
			/// </summary>
			Partial,
			// Names that callers of other versions use; each is one of the three kinds above,
			// as its callers treat it (whole pieces, thousandths, or steps of a PartialTypes).
			Wieght = Weight, Weigth = Weight, Weighting = Weight, WeighBarcode = Weight,
			/// <summary>
			/// Every alias has the underlying value of its target, so comparisons and switch cases
			/// on Weight, NoWeight or Partial also take it.
			/// </summary>
			Gramm = Weight, kg = Weight, Long = Weight, SINGLE = Weight,
			Piece = NoWeight, Pieces = NoWeight, piece = NoWeight, Sht = NoWeight, Unit = NoWeight,
			Units = NoWeight, Count = NoWeight, Counted = NoWeight, Number = NoWeight,
			Whole = NoWeight, Exact = NoWeight, Quantitative = NoWeight, DISCRETE = NoWeight,
			QUANTITY_TYPE_COUNTABLE = NoWeight, Package = NoWeight, Packaged = NoWeight,
			Fractional = NoWeight, COMPOSITE = NoWeight, Universal = NoWeight, Undefined = NoWeight,
			Transaction = NoWeight, Seconds = NoWeight, RUBL = NoWeight, Amount = NoWeight,
			StandartMeasure = NoWeight, VolumeEach = NoWeight, FErrorCode = NoWeight,
			Packed = Partial, PartialNumber = Partial, PartialUnit = Partial,
			PartialWeight = Partial, COMPLEX = Partial, Liquid = Partial, Discrete = Partial
		}

		/// <summary>
		/// Виды частичного количества
		/// </summary>
		public enum PartialTypes
		{
			/// <summary>
			/// Целое
			/// </summary>
			One,
			/// <summary>
			/// ½
			/// </summary>
			Half,
			/// <summary>
			/// ¼
			/// </summary>
			Quarter,
			/// <summary>
			/// 1/10
			/// </summary>
			Ten,
			/// <summary>
			/// These aliases equal the four steps, so for instance None and Full behave as One.
			/// </summary>
			Tenth = Ten, TenKg = Ten, HalfKg = Half, QuarterKg = Quarter, OneKg = One,
			Full = One, None = One, Integral = One, Fractionless = One
		}

		/// <summary>
		/// Pieces for NoWeight; thousandths for Weight and Partial, so 2.5 is stored as 2500.
		/// </summary>
		private int quantity;
		private QuantityTypes quantityType;
		private PartialTypes partialType;
		/// <summary>
		/// Only a label: no constructor sets anything but empty, and no arithmetic, comparison or
		/// equality reads it.
		/// </summary>
		private string unitName;

		/// <summary>
		/// The int is a raw stored value. For any kind but NoWeight, 1500 means 1.5, so it is
		/// divided by 1000 here and SetQuantity multiplies it back after checking.
		/// </summary>
		public Quantity(int quantity, QuantityTypes quantityType) 
		{
			this.quantityType = quantityType;
			this.partialType = PartialTypes.One;

			// A struct constructor has to assign every field before it may call an instance method
			// such as SetQuantity, hence these placeholders.
			this.quantity = 0;
			this.unitName = "";
			decimal decimalQuantity = quantity;
			if (quantityType != QuantityTypes.NoWeight)
				decimalQuantity /= 1000;
			SetQuantity(decimalQuantity, quantityType, PartialTypes.One);
		}

		/// <summary>
		/// Whole pieces.
		/// </summary>
		public Quantity(int quantity) : this(quantity, QuantityTypes.NoWeight)
		{
		}

		public Quantity(int quantity, QuantityTypes quantityType, PartialTypes partialType) 
		{
			this.quantityType = quantityType;
			this.partialType = partialType;

			this.quantity = 0;
			this.unitName = "";
			decimal decimalQuantity = quantity;
			if (quantityType != QuantityTypes.NoWeight)
				decimalQuantity /= 1000;
			SetQuantity(decimalQuantity, quantityType, partialType);
		}

		/// <summary>
		/// A value above int.MaxValue ends in OverflowException from one of the int casts in
		/// IsCorrect or SetQuantity.
		/// </summary>
		public Quantity(uint quantity, QuantityTypes quantityType) 
		{
			this.quantityType = quantityType;
			this.partialType = PartialTypes.One;

			this.quantity = 0;
			this.unitName = "";
			decimal decimalQuantity = quantity;
			if (quantityType != QuantityTypes.NoWeight)
				decimalQuantity /= 1000;
			SetQuantity(decimalQuantity, quantityType, PartialTypes.One);
		}

		public Quantity(uint quantity, QuantityTypes quantityType, PartialTypes partialType) 
		{
			this.quantityType = quantityType;
			this.partialType = partialType;

			this.quantity = 0;
			this.unitName = "";
			decimal decimalQuantity = quantity;
			if (quantityType != QuantityTypes.NoWeight)
				decimalQuantity /= 1000;
			SetQuantity(decimalQuantity, quantityType, partialType);
		}

		/// <summary>
		/// The decimal overloads take the value in whole units, e.g. 1.5, and SetQuantity scales it
		/// by 1000 for Weight and Partial.
		/// </summary>
		public Quantity(decimal quantity, QuantityTypes quantityType) 
		{
			this.quantityType = quantityType;
			this.partialType = PartialTypes.One;

			this.quantity = 0;
			this.unitName = "";
			SetQuantity(quantity, quantityType, PartialTypes.One);
		}

		public Quantity(decimal quantity, QuantityTypes quantityType, PartialTypes partialType) 
		{
			this.quantityType = quantityType;
			this.partialType = partialType;

			this.quantity = 0;
			this.unitName = "";
			SetQuantity(quantity, quantityType, partialType);
		}

		public static bool operator == (Quantity q1,  Quantity q2) 
		{
			return q1.Equals(q2);
		}

		public static bool operator != (Quantity q1,  Quantity q2) 
		{
			return !(q1 == q2);
		}

		public static bool operator >=(Quantity q1, Quantity q2)
		{
			return q1 > q2 || q1 == q2;
		}

		public static bool operator <=(Quantity q1, Quantity q2)
		{
			return q1 < q2 || q1 == q2;
		}

		/// <summary>
		/// Raw thousandths multiply to millionths, hence the division by 1000000: 1500 × 2000 gives
		/// 3, stored as 3000. NoWeight multiplies whole pieces through the int operator. A Partial
		/// product that misses the step, such as 1.5 × 1.5 = 2.25 with Half, throws
		/// ArgumentException.
		/// </summary>
		public static Quantity operator *(Quantity q1, Quantity q2)
		{
			QuantityValidation(q1, q2);

			if (q1.quantityType == QuantityTypes.NoWeight)
				return q1 * q2.quantity;
			return new Quantity((decimal)q1.quantity * q2.quantity / 1000000, q1.quantityType, q1.partialType);
		}

		/// <summary>
		/// For thousandths kinds the raw quotient is already in units: 3000 / 1500 gives 2, stored
		/// as 2000. NoWeight uses int division, so 7 / 2 gives 3. A zero divisor throws
		/// DivideByZeroException.
		/// </summary>
		public static Quantity operator /(Quantity q1, Quantity q2)
		{
			QuantityValidation(q1, q2);

			if (q1.quantityType == QuantityTypes.NoWeight)
				return q1 / q2.quantity;
			return new Quantity((decimal)q1.quantity / q2.quantity, q1.quantityType, q1.partialType);
		}

		public override bool Equals(object obj)
		{
			if(!(obj is Quantity))
			{
				return false;
			}

			return Equals((Quantity)obj);
		}

		/// <summary>
		/// Partial types must match for every kind here, while IsSimilar only compares them for
		/// Partial.
		/// </summary>
		private static void QuantityValidation(Quantity q1, Quantity q2)
		{
			if (q1.quantityType != q2.quantityType || q1.partialType != q2.PartialType)
				throw new ArgumentException("Типы веса отличаются.");
		}

		public static Quantity operator + (Quantity q1, Quantity q2)
		{
			QuantityValidation(q1, q2);

 			// The raw sum goes through the int constructor, which divides thousandths by 1000 only
 			// for SetQuantity to multiply back. So 1500 + 250 stays 1750 and is rechecked against
 			// the step.
 			return new Quantity(q1.quantity + q2.quantity, q1.quantityType, q1.partialType);
		}

		public static Quantity operator - (Quantity q1, Quantity q2)
		{
			QuantityValidation(q1, q2);

			return new Quantity(q1.quantity - q2.quantity, q1.quantityType, q1.partialType);
		}

		public static Quantity operator /(Quantity q1, int q2)
		{
			// Integer division truncates the raw value: Weight 1001 / 2 gives 500.
			return new Quantity(q1.quantity / q2, q1.quantityType, q1.partialType);
		}

		public static Quantity operator * (Quantity q1, int q2)
		{
			return new Quantity(q1.quantity * q2, q1.quantityType, q1.partialType);
		}

		/// <summary>
		/// For thousandths kinds the raw product is divided by 1000, so 1500 at 10.00 gives 15.00;
		/// Money.Round then applies the money's precision.
		/// </summary>
		public static Money operator *(Quantity q1, Money m1)
		{
			if (q1.quantityType == QuantityTypes.NoWeight)
				return new Money(Money.Round(q1.quantity * m1.DecimalAmount, m1.Precision), m1.Precision);
			else
				return new Money(Money.Round(q1.quantity * m1.DecimalAmount/ 1000, m1.Precision), m1.Precision);
		}

		/// <summary>
		/// A thousandths value against a NoWeight one is first brought to whole units by
		/// RoundForCompare. Any other pair, including Weight against Partial, compares raw values.
		/// </summary>
		public static bool operator > (Quantity q1, Quantity q2)
		{
			int q1val = q1.quantity;
			int q2val = q2.quantity;

			if (q2.quantityType == QuantityTypes.NoWeight && q1.quantityType != QuantityTypes.NoWeight)
				q1val = RoundForCompare(q1val, q2val);
			if (q1.quantityType == QuantityTypes.NoWeight && q2.quantityType != QuantityTypes.NoWeight)
				q2val = RoundForCompare(q2val, q1val);
			return q1val > q2val; 
		}

		public static bool operator < (Quantity q1, Quantity q2)
		{
			return q2 > q1;
		}

		/// <summary>
		/// Gives a whole count that keeps the true order against noWeigthQuantity. A fractional
		/// value rounds away from zero, unless that would tie with the pieces count, in which case
		/// it truncates. 2300 against 2 gives 3 (greater), against 3 gives 2 (less), and 2000
		/// against 2 gives 2 (equal).
		/// </summary>
		private static int RoundForCompare(int weigthQuantity, int noWeigthQuantity)
		{
			int tonna = weigthQuantity / 1000;
			int remains = weigthQuantity % 1000 == 0 ? 0 : (weigthQuantity >= 0 ? 1 : -1);
			if (tonna + remains == noWeigthQuantity)
				return tonna;
			else
				return tonna + remains;
		}
 
		/// <summary>
		/// Uses the same two fields as Equals, so equal values hash alike.
		/// </summary>
		public override int GetHashCode() 
		{
			return quantity ^ (int)quantityType;
		}

		/// <summary>
		/// Partial type and UnitName are ignored, so two quantities with the same raw value and
		/// kind are equal even if their steps differ.
		/// </summary>
		public bool Equals(Quantity obj) 
		{
			if(!quantity.Equals(obj.quantity))
			{
				return false;
			}

			if(quantityType != obj.quantityType)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Пустое количество товара с типом исходного
		/// </summary>
		public Quantity EmptyQuantity
		{
			// Zero passes IsCorrect for every kind and step.
			get { return new Quantity(0, this.quantityType, this.partialType); }
		}

		/// <summary>
		/// Empty
		/// </summary>
		public bool IsEmpty { get { return quantity == 0; } }


		/// <summary>
		/// Adds one step in place: one piece for NoWeight, 1000, 500, 250 or 100 thousandths for
		/// Partial depending on the step, and nothing for Weight. Because this mutates the struct,
		/// calling it on a copy, such as a property's result, leaves the original unchanged.
		/// </summary>
		public void PlusOne()
		{
			switch(quantityType)
			{
				case QuantityTypes.NoWeight: 
				{
					this.quantity++;
					break;
				}
				case QuantityTypes.Weight: 
				{
					break;
				}
				case QuantityTypes.Partial: 
				{
					switch(this.partialType)
					{
						case PartialTypes.One: 
						{
							this.quantity += 1000;
							break;
						}
						case PartialTypes.Half: 
						{
							this.quantity += 500;
							break;
						}
						case PartialTypes.Quarter: 
						{
							this.quantity += 250;
							break;
						}
						case PartialTypes.Ten: 
						{
							this.quantity += 100;
							break;
						}
						default:
						{
							throw new ArgumentException("Не корректный тип делимости количества товара.");
						}
					}

					break;
				}
				default:
				{
					throw new ArgumentException("Не корректный тип количества товара.");
				}
			}
		}

		/// <summary>
		/// Takes a step only when at least a full step remains, so the value never drops below
		/// zero: with Quarter, 300 becomes 50 and 200 stays 200.
		/// </summary>
		public void MinusOne()
		{
			switch(quantityType)
			{
				case QuantityTypes.NoWeight: 
				{
					if(this.quantity > 0)
					{
						this.quantity--;
					}
					break;
				}
				case QuantityTypes.Weight: 
				{
					break;
				}
				case QuantityTypes.Partial: 
				{
					switch(this.partialType)
					{
						case PartialTypes.One: 
						{
							if(this.quantity >= 1000)
							{
								this.quantity -= 1000;
							}
							break;
						}
						case PartialTypes.Half: 
						{
							if(this.quantity >= 500)
							{
								this.quantity -= 500;
							}
							break;
						}
						case PartialTypes.Quarter: 
						{
							if(this.quantity >= 250)
							{
								this.quantity -= 250;
							}
							break;
						}
						case PartialTypes.Ten: 
						{
							if(this.quantity >= 100)
							{
								this.quantity -= 100;
							}
							break;
						}
						default:
						{
							throw new ArgumentException("Не корректный тип делимости количества товара.");
						}
					}

					break;
				}
				default:
				{
					throw new ArgumentException("Не корректный тип количества товара.");
				}
			}
		}

		/// <summary>
		/// Количество
		/// </summary>
		public int Amount
		{
			get
			{
				return this.quantity;
			}
		}

		public QuantityTypes Type
		{
			get
			{
				return this.quantityType;
			}
		}

		/// <summary>
		/// Тип частичного количества
		/// </summary>
		public PartialTypes PartialType
		{
			get
			{
				return this.partialType;
			}
		}

		/// <summary>
		/// Thousandths kinds print three decimals in the current culture, so 1500 shows as 1.500 or
		/// 1,500.
		/// </summary>
		public override string ToString()
		{
			switch(this.quantityType)
			{
				case QuantityTypes.Weight: 
				{
					return (((float) this.quantity) / 1000.0).ToString("F3");
				}
				case QuantityTypes.NoWeight: 
				{
                    return this.quantity.ToString();
				}
				case QuantityTypes.Partial: 
				{
					return (((float)this.quantity) / 1000.0).ToString("F3");
				}
				default:
				{
                    return this.quantity.ToString();
				}
			}
		}

		/// <param name="format">"F" - с десятичной точкой, дробная часть без округления</param>
		public string ToString(string format)
		{
			// Any format other than F returns this default text.
			string res = this.ToString();
			if (format == "F")
			{
				switch(this.quantityType)
				{
					case QuantityTypes.Weight: 
					{
						res = (((float) this.quantity) / 1000.0).ToString("F3");
						break;
					}
					case QuantityTypes.NoWeight: 
					{
						res = this.quantity.ToString();
						break;
					}
					case QuantityTypes.Partial: 
					{
						res = (((float)this.quantity) / 1000.0).ToString("F3");
						break;
					}
					default:
					{
						// Reached only by kind values outside the named three, since every alias
						// shares one of their values.
						res = this.quantity.ToString("F");
						break;
					}
				}
				//Replacement of CurrentCulture NumberDecimalSeparator with "."
				string cultureNumberDecimalSeparator = NumHelper.NumberDecimalSeparator;
				if (cultureNumberDecimalSeparator != ".")
					res = res.Replace(cultureNumberDecimalSeparator, ".");
			}
			return res;
		}

        /// <summary>
        /// Имя единицы измерения (грамм, штука)
        /// </summary>
        public string UnitName
        {
            get
            {
                return this.unitName;
            }
            set
            {
                this.unitName = value;
            }
        }

        /// <summary>
        /// Compares the kind, and the step only for Partial, ignoring the raw value.
        /// </summary>
        public bool IsSimilar(Quantity quantity)
        {
            if (this.Type != quantity.Type)
                return false;
            if (this.Type == QuantityTypes.Partial && this.partialType != quantity.PartialType)
                return false;
            return true;
        }

        /// <summary>
        /// Превращает кол-во в любые другие типы кол-ва.
        /// </summary>
        public void ConvertType(QuantityTypes quantityType)
        {
            ConvertType(quantityType, this.partialType);
        }

        /// <summary>
        /// Rescales the raw value for the new kind. Weight to NoWeight truncates to pieces (2700
        /// gives 2), and Weight to Partial truncates to whole thousands (2700 gives 2000). NoWeight
        /// to a thousandths kind multiplies by 1000, and Partial to NoWeight divides by 1000.
        /// Weight to Weight reaches the default branch and throws ArgumentException. The new step
        /// is stored without an IsCorrect check.
        /// </summary>
        public void ConvertType(QuantityTypes quantityType, PartialTypes partialType)
        {
            switch (this.Type)
            {
                case QuantityTypes.Weight:
                    {
                        switch (quantityType)
                        {
                            case QuantityTypes.NoWeight:
                                {
                                    this.quantity = (int)this.quantity / 1000;
                                    break;
                                }
                            case QuantityTypes.Partial:
                                {
                                    this.quantity = ((int)this.quantity / 1000) * 1000;
                                    break;
                                }
                            default:
                                {
                                    throw new ArgumentException("Не корректный тип количества товара.");
                                }
                        }
                        break;
                    }
                case QuantityTypes.NoWeight:
                    {
                        if(quantityType != QuantityTypes.NoWeight)
                            this.quantity = (int)this.quantity * 1000;
                        break;
                    }
                case QuantityTypes.Partial:
                    {
                        if (quantityType == QuantityTypes.NoWeight)
                            this.quantity = (int)this.quantity / 1000;
                        break;
                    }
                default:
                    {
                        throw new ArgumentException("Не корректный тип количества товара.");
                    }
            }
            this.quantityType = quantityType;
            this.partialType = partialType;
        }

		/// <summary>
		/// Корректно количество или нет
		/// </summary>
		/// <param name="quantity">Количество</param>
		public static bool IsCorrect(decimal quantity, QuantityTypes quantityType, PartialTypes partialType) 
		{
			// The int cast truncates toward zero, so the remainder keeps the sign (2.75 gives
			// 0.75, -2.75 gives -0.75). A value outside int range throws OverflowException.
			decimal remainder = quantity - (int)quantity;
			switch(quantityType)
			{
				case QuantityTypes.NoWeight: 
				{
					if(remainder == 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				case QuantityTypes.Weight: 
				{
					return true;
				}
				case QuantityTypes.Partial: 
				{
					switch(partialType)
					{
						case PartialTypes.One: 
						{
							if(remainder == 0)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
						case PartialTypes.Half: 
						{
							if(remainder == 0 || remainder == 0.5m)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
						case PartialTypes.Quarter: 
						{
							if(remainder == 0 || remainder == 0.5m 
								|| remainder == 0.25m || remainder == 0.75m)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
						case PartialTypes.Ten: 
						{
							// The modulo is zero only with at most one decimal place: 0.3 passes,
							// 0.35 does not.
							if(remainder % 0.1m == 0)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
						default:
						{
							throw new ArgumentException("Не корректный тип делимости количества товара.");
						}
					}
				}
				default:
				{
					throw new ArgumentException("Не корректный тип количества товара.");
				}
			}
		}

		/// <summary>
		/// Корректно количество или нет
		/// </summary>
		/// <param name="quantity">Количество</param>
		public static bool IsCorrect(int quantity, QuantityTypes quantityType, PartialTypes partialType) 
		{
			// The raw int is thousandths for every kind but NoWeight, so 1250 with Quarter is
			// checked as 1.25.
			decimal decimalQuantity = quantity;
			if (quantityType != QuantityTypes.NoWeight)
				decimalQuantity /= 1000;
			return IsCorrect(decimalQuantity, quantityType, partialType);

		}

        /// <summary>
        /// Корректно количество или нет
        /// </summary>
        /// <param name="quantity">Количество</param>
        public static bool IsCorrect(uint quantity, QuantityTypes quantityType, PartialTypes partialType)
        {
            decimal decimalQuantity = quantity;
            if (quantityType != QuantityTypes.NoWeight)
                decimalQuantity /= 1000;
            return IsCorrect(decimalQuantity, quantityType, partialType);

        }

        /// <summary>
        /// Корректно количество или нет, можно с "," - не в инвариантной культуре
        /// </summary>
        /// <param name="quantity">Количество</param>
        public static bool IsCorrectDecimalString(string quantity, QuantityTypes quantityType, PartialTypes partialType)
        {
            // Parses with the current culture and returns false for text that does not parse or
            // exceeds int.MaxValue. NoWeight only checks that the text has no culture decimal
            // separator, so "3" passes and "3,0" fails where the comma is the separator. Weight
            // accepts any parsed value.
            string cultureNumberDecimalSeparator = NumHelper.NumberDecimalSeparator;

            decimal logicalQuantity;
            try
            {
                logicalQuantity = decimal.Parse(quantity);
            }
            catch (Exception)
            {
                return false;
            }
            // Keeps the int cast below in range for large values.
            if (logicalQuantity > int.MaxValue)
                return false;

            decimal remainder = logicalQuantity - (int)logicalQuantity;
            switch (quantityType)
            {
                case QuantityTypes.NoWeight:
                    {
                        if ((quantity.IndexOf(cultureNumberDecimalSeparator) == -1))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case QuantityTypes.Weight:
                    {
                        return true;
                    }
                case QuantityTypes.Partial:
                    {
                        switch(partialType)
                        {
                            case PartialTypes.One:
                            {
                                if(remainder == 0)
                                    return true;
                                return false;
                            }
                            case PartialTypes.Half:
                            {
                                if(remainder == 0 || remainder == 0.5m)
                                    return true;
                                return false;
                            }
                            case PartialTypes.Quarter:
                            {
                                if(remainder == 0 || remainder == 0.5m || remainder == 0.25m || remainder == 0.2m || 
                                    remainder == 0.7m || remainder == 0.75m)
                                    return true;
                                return false;
                            }
                            case PartialTypes.Ten:
                            {
                                if(remainder % 0.1m == 0)
                                    return true;
                                return false;
                            }
                            default:
                            {
                                throw new ArgumentException("Не корректный тип делимости количества товара.");
                            }

                        }
                    }
                default:
                {
                    throw new ArgumentException("Не корректный тип количества товара.");
                }
            }
        }

		/// <summary>
		/// Price per unit: the money is divided by the piece count, or for thousandths kinds by the
		/// raw value scaled back to units, so 30.00 over 1500 gives 20.00. A zero quantity throws
		/// DivideByZeroException.
		/// </summary>
		internal Money Divide(Money money) 
		{
			if(this.quantityType == QuantityTypes.NoWeight)
				return new Money(Money.Round(money.DecimalAmount / this.quantity, money.Precision), money.Precision);
			else
				return new Money(Money.Round(money.DecimalAmount * 1000 / this.quantity, money.Precision), money.Precision);
		}

		#region QUANTITY

		/// <summary>
		/// Validates before storing, so an invalid value throws ArgumentException. NoWeight keeps
		/// the whole number, and the thousandths kinds store value × 1000 truncated, so a Weight of
		/// 1.2345 becomes 1234.
		/// </summary>
		private void SetQuantity(decimal quantity, QuantityTypes quantityType, PartialTypes partialType)
		{
			//  Устанавливать можно только корректные значения
			if (!IsCorrect(quantity, quantityType, partialType)) 
				throw new ArgumentException("Не корректное значение количества товара.");

			this.quantityType = quantityType;
			this.partialType = partialType;

			this.quantity = 0;
			switch(quantityType)
			{
				case QuantityTypes.NoWeight: 
				{
					this.quantity = (int)quantity;
					break;
				}
				case QuantityTypes.Weight:
				{
					this.quantity = (int)(quantity * 1000);
					break;
				}
				case QuantityTypes.Partial: 
				{
					this.quantity = (int)(quantity * 1000);
					break;
				}
				default: 
				{
					throw new ArgumentException("Не корректный тип количества товара.");
				}
			}
		}
		#endregion

		#region IComparer Members

        /// <summary>
        /// Returns 0 whenever neither side is greater, which also covers values Equals calls
        /// different, such as 2 pieces against 2000 of Weight.
        /// </summary>
        public int Compare(object x, object y)
        {
            Quantity q1 = (Quantity)x;
            Quantity q2 = (Quantity)y;
            if (q1 < q2)
            {
                return -1;
            }
            else if (q1 > q2)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

		#endregion

		#region IComparable Members

        /// <summary>
        /// Puts this on the left, so the sign matches this compared with obj.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.Compare(this, obj);
        }

		#endregion
	}

}

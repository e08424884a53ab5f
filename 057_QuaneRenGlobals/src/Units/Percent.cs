/*
 * Keeps a percentage as an unsigned count of hundredths, so 1250 stands for 12.50 and MaxValue
 * 10000 for 100.00. Equality, ordering, hashing and both comparison interfaces read only that
 * field. ToString(format) builds several text forms, some of which force a dot as the decimal
 * separator.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace QuaneRen.Globals.Units
{
	/// <summary>
	/// Вид процента
	/// </summary>
	[Serializable()]
	public struct Percent: IComparer, IComparable
	{
		private uint percent;

		public Percent(uint percent) 
		{
			this.percent = percent;
		}

		public static implicit operator Percent(uint percent)
		{
			return new Percent(percent);
		}

		public static bool operator == (Percent p1,  Percent p2) 
		{
			return p1.Equals(p2);
		}

		public static bool operator != (Percent p1,  Percent p2) 
		{
			return !(p1 == p2);
		}

		public static bool operator >=(Percent p1, Percent p2)
		{
			return p1 > p2 || p1 == p2;
		}

		public static bool operator <=(Percent p1, Percent p2)
		{
			return p1 < p2 || p1 == p2;
		}

		public override bool Equals(object obj)
		{
			if(!(obj is Percent))
			{
				return false;
			}

			return Equals((Percent)obj);
		}

		public static Percent operator +(Percent p1, Percent p2)
		{
			return new Percent(p1.percent + p2.percent);
		}

		public static Percent operator -(Percent p1, Percent p2)
		{
			// With uint arithmetic, a larger p2 wraps around in an unchecked context and throws
			// OverflowException in a checked one.
			return new Percent(p1.percent - p2.percent);
		}
		public static bool operator > (Percent p1, Percent p2)
		{
			return p1.percent > p2.percent; 
		}

		public static bool operator < (Percent p1, Percent p2)
		{
			return p1.percent < p2.percent;
		}

		public override int GetHashCode() 
		{
			return percent.GetHashCode();
		}

		public bool Equals(Percent obj) 
		{
			if(!this.percent.Equals(obj.percent))
				return false;
			return true;
		}

		/// <summary>
		/// Значение процента
		/// </summary>
		public uint Amount
		{
			get
			{
				return this.percent;
			}
		}

		public override string ToString()
		{
			// 1250 becomes 12.5 and is printed in the current culture's fixed-point style.
			return (((float) this.percent) / 100.0).ToString("F");
		}

		public string ToString(string format)
		{
			// Result for formats not matched below: the culture's number style with group
			// separators.
			string res = ((float) this.percent/100).ToString("N");
			if (format == "D")
			{
				// Integer division drops the fraction: 1250 gives 12.
				res = (this.percent/100).ToString();
				//Replacement of CurrentCulture NumberDecimalSeparator with "."
				string cultureNumberDecimalSeparator = NumHelper.NumberDecimalSeparator;
				if (cultureNumberDecimalSeparator != ".")
					res = res.Replace(cultureNumberDecimalSeparator, ".");
			}

			if (format == "F")
			{
				// Always two decimals: 1250 gives 12.50 after the separator swap.
				res = ((float) this.percent/100).ToString("F2");
				//Replacement of CurrentCulture NumberDecimalSeparator with "."
				string cultureNumberDecimalSeparator = NumHelper.NumberDecimalSeparator;
				if (cultureNumberDecimalSeparator != ".")
					res = res.Replace(cultureNumberDecimalSeparator, ".");
			}

			// S alone returns the raw stored count. S with a width, such as S6, left-pads with
			// zeros (1250 becomes 001250) and throws OverflowException if the count is wider.
			if (format.Length > 0 && format[0] == 'S')
			{
				if (format.Length == 1)//Без округлений
				{
					res = this.percent.ToString();
				}
				else
				{
					string lenFormat =format.Substring(1, format.Length - 1);
					int maxLen = 0;
					try
					{
						maxLen = int.Parse(lenFormat);
					}

					catch(Exception e)
					{
                        // A width that cannot be parsed is logged and left at 0, which returns the
                        // count unpadded.
                        Log.Write(e, this);
					}

					res = this.percent.ToString();
					if (maxLen > 0)
					{
						if (maxLen < res.Length)//цифра больше формата строки
						{
							throw new OverflowException(string.Format("Процент больше {0} символов.", maxLen));
						}
						else
							res = (new string('0', maxLen - res.Length)) + res;
					}

				}
            }

            // C falls past every other branch, so the space and percent sign follow the N result.
            if (format == "C")
            {
                res += " %";
            }

            return res;
		}

		/// <summary>
		/// Максимальное значение процента
		/// </summary>
		static public uint MaxValue
		{
			get
			{
				return 10000;
			}
		}

        #region IComparer Members

        /// <summary>
        /// Unboxes both arguments, so anything that is not a Percent makes the cast throw.
        /// </summary>
        public int Compare(object x, object y)
        {
            Percent p1 = (Percent)x;
            Percent p2 = (Percent)y;

            if (p1 < p2)
            {
                return -1;
            }
            else if (p1 > p2)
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

        public int CompareTo(object obj)
        {
            return this.Compare(this, obj);
        }

        #endregion
    }

}

/*
 * Represents a two-part version "hi.low", held as two unsigned 16-bit numbers and parsed from and
 * formatted to dot-separated text. Equality compares both parts, and the ordering operators
 * compare the high part first, then the low part. CompareTo is built on those operators, so
 * versions can be sorted.
 */
using System;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.DBManager.Updater
{ 
	/// <summary>
	/// Класс описывающий версию обновления
	/// </summary>
	public class BaseVersion : System.IComparable
	{
		#region Constants

		private const char Delimiter='.';

		#endregion

		#region Fields
		
		private ushort lowVer=0;
		private ushort hiVer=1;

		#endregion

		#region Constructors
		
		public BaseVersion(ushort hi, ushort low)
		{
			this.hiVer=hi;
			this.lowVer=low;
		}

		public BaseVersion(string val)
		{
			Ver=val;
		}

		#endregion

		#region Properties
		
		public ushort HiVer
		{
			set
			{
				this.hiVer = value;
			}
			get
			{
				return this.hiVer;
			}
		}

		public ushort LowVer
		{
			set
			{
				this.lowVer = value;
			}
			get
			{
				return this.lowVer;
			}
		}

		public string Ver
		{
			get
			{
				return HiVer.ToString() + Delimiter + LowVer.ToString();
			}

			set
			{
				string msg=CultureStrings.VersionFormatInvalid;

				// "3" parses as 3.0 and "3.7" as high 3, low 7; "3.7.1" gives three parts and is
				// rejected.
				string[] splStr=value.Trim().Split(Delimiter);

				if( splStr.Length==0 || splStr.Length>2 )
					throw new FormatException(msg);
				
				if(!StringHelper.IsNumeric(splStr[0]))
					throw new  FormatException(msg);

				if(splStr.Length==2)
				{
					if(!StringHelper.IsNumeric(splStr[1]) )
						throw new  FormatException(msg);
					// Convert.ToUInt16 throws OverflowException for numeric text above 65535.
					this.lowVer=Convert.ToUInt16(splStr[1]);
				}
				else
					this.lowVer=0;

				this.hiVer=Convert.ToUInt16(splStr[0]);
			}
		}

		#endregion

		#region public methods

		// переопределенные методы
		// для сравнения элементов

		public override string ToString()
		{
			return Ver;
		}

		public override bool Equals(object obj)
		{
			if(obj == null)
				return false;
			if(GetType() != obj.GetType())
				return false;

			BaseVersion vObj=(BaseVersion)obj;

			if(this.HiVer!=vObj.HiVer || this.LowVer!=vObj.LowVer)
				return false;
			
			return true;
		}

		public static bool operator==(BaseVersion obj1, BaseVersion obj2)
		{
			// The casts to object keep the null tests from recursing into this operator.
			if((object)obj1 == null)
				return (object)obj2 == null;
			return obj1.Equals(obj2);
		}

		public static bool operator!=(BaseVersion obj1, BaseVersion obj2)
		{
			return !(obj1==obj2);
		}

		/// <summary>
		/// The ordering operators read both operands directly, so both must be non-null.
		/// </summary>
		public static bool operator>(BaseVersion obj1, BaseVersion obj2)
		{
			if(obj1.HiVer>obj2.HiVer)
				return true;
			if(obj1.HiVer==obj2.HiVer && obj1.LowVer>obj2.LowVer)
				return true;

			return false;
		}

		public static bool operator<(BaseVersion obj1, BaseVersion obj2)
		{
			if(obj1.HiVer<obj2.HiVer)
				return true;
			if(obj1.HiVer==obj2.HiVer && obj1.LowVer<obj2.LowVer)
				return true;

			return false;
		}

		public static bool operator>=(BaseVersion obj1, BaseVersion obj2)
		{
			if(obj1.HiVer>obj2.HiVer)
				return true;
			if(obj1.HiVer==obj2.HiVer && obj1.LowVer>=obj2.LowVer)
				return true;

			return false;	
		}

		public static bool operator<=(BaseVersion obj1, BaseVersion obj2)
		{
			if(obj1.HiVer<obj2.HiVer)
				return true;
			if(obj1.HiVer==obj2.HiVer && obj1.LowVer<=obj2.LowVer)
				return true;

			return false;	
		}

		public override int GetHashCode()
		{
			// The hash comes from the "hi.low" text, so two versions that are equal under Equals
			// also hash equally.
			return this.Ver.GetHashCode();
		}

		#endregion

		#region implementation IComparable

		public int CompareTo(object obj)
		{
			// A null or non-BaseVersion argument throws ArgumentException; the null test uses the
			// overloaded == operator, which handles null.
			BaseVersion objVer=obj as BaseVersion;

			if(objVer==null)
				throw new System.ArgumentException("object is not a BaseVersion");

			if(this>objVer)
				return 1;
			
			if(this<objVer)
				return -1;

			return 0;
		}

		#endregion
	}
}

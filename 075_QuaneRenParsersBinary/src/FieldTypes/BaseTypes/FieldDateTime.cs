/*
 * Stores a date and time as its tick count in a long and reads or writes those eight bytes at a
 * given offset in a byte array or FileStream. Value converts between DateTime and ticks, so the
 * DateTime Kind is not kept and a value read back comes out as Unspecified. A new instance
 * defaults to the current local time, and the strEncoding overloads ignore the encoding.
 */
using System;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Summary description for FieldDateTime.
	/// </summary>
	public class FieldDateTime : Field
	{
		#region Members

		private long val;

		#endregion

		#region Constructor
		public FieldDateTime():this(System.DateTime.Now)
		{}
		public FieldDateTime(DateTime val)
		{
			Value = val;
		}

		#endregion

		#region Virtual Methods

		#region TypeField

		public override object ObjectValue
		{
			get{return Value;}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentException(CultureStrings.NullNotSupported);
				}
				// This is a direct cast: null is refused above, and any boxed value that is not a
				// DateTime throws InvalidCastException instead of being converted.
				Value = (System.DateTime)value;
			}
		}

		public override bool SupportNull
		{
			get{return false;}
		}

		#endregion
		#region SaveBytes

		public override void SaveBytes(byte[] arr, int pos)
		{
			BitConverter.GetBytes(val).CopyTo(arr, pos);
		}

		public override void SaveBytes(byte[] arr, int pos, int strEncoding)
		{
			SaveBytes(arr, pos);
		}
		#endregion

		#region Load

		public override void LoadVal(byte[] arr, int pos)
		{
			val = BitConverter.ToInt64(arr, pos);
		}

		public override void LoadVal(byte[] arr, int pos, int strEncoding)
		{
			LoadVal(arr, pos);
		}

		#endregion

		#region Save
		public override void SaveBytes(System.IO.FileStream fileStream, int pos)
		{
			byte[] v = BitConverter.GetBytes(val);
			fileStream.Seek(pos, System.IO.SeekOrigin.Begin);
			fileStream.Write(v, 0, v.Length);
		}

		public override void SaveBytes(System.IO.FileStream fileStream, int pos, int strEncoding)
		{
			SaveBytes(fileStream, pos);
		}
		#endregion

		#region Load
		public override void LoadVal(FileStream fileStream, int pos)	
		{
			byte[] v = new byte[8];
			fileStream.Seek(pos, SeekOrigin.Begin);
			fileStream.Read(v, 0, 8);
			val = BitConverter.ToInt64(v, 0);
		}

		public override void LoadVal(System.IO.FileStream fileStream, int pos, int strEncoding)
		{
			LoadVal(fileStream, pos);
		}
	#endregion

		#endregion

		#region Member Access

		public DateTime Value
		{
			// new DateTime(ticks) throws ArgumentOutOfRangeException if the loaded bytes give
			// ticks outside DateTime's range, for example a negative count.
			get{return new System.DateTime(val);}
			set{val = value.Ticks;}
		}
		#endregion Member Access
		

		public override FieldTypeEnum FieldType
		{
			get{return FieldTypeEnum.eDateTime;}
		}
		
		public static new int GetByteSize()
		{
			return qWordSize;
		}
	}
}

/*
 * Holds a nullable unsigned 32-bit integer laid out as a null flag at pos and four value bytes at
 * pos+1, five bytes in all as GetByteSize reports. The flag is handled by the base SetIsNull and
 * LoadIsNull helpers. Saving a null field writes only the flag, and loading one returns before
 * reading the value, leaving val as it was. Value throws ParserException on null, while
 * ObjectValue returns null and treats null or DBNull input as a request to set the flag.
 */
using System;
using System.Text;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	public class FieldU32Null : Field
	{
		private uint  val;
		private bool  isNull = false;

		public FieldU32Null(): this(default(uint))
		{}

		public FieldU32Null(uint val)
		{
			Value = val;
		}

		public override object ObjectValue 
		{
			get
			{
				if (isNull) return null;
				else return Value; 
			}
			set 
			{
				if (value == null || value is DBNull) 
				{
					isNull = true;
					return;
				}
				// Convert.ToUInt32 rejects values outside 0 to 4294967295, so -1 throws
				// OverflowException instead of wrapping.
				Value = Convert.ToUInt32(value); 
			}
		}

		public override bool SupportNull 
		{
			get{ return true;}
		}

		public override void SaveBytes(Byte[] arr, int pos) 
		{	
			SetIsNull(arr, pos, isNull);
			if (!isNull) BitConverter.GetBytes(val).CopyTo(arr, pos+1);
		}
		
		public override void SaveBytes(Byte[] arr, int pos, int strEncoding) 
		{ SaveBytes(arr, pos); }

		public override void LoadVal(Byte[] arr, int pos)
		{  
			isNull = LoadIsNull(arr, pos);
			if (!isNull) val = BitConverter.ToUInt32 (arr, pos + 1); 
		}

		public override void LoadVal(Byte[] arr, int pos, int strEncoding)
		{ LoadVal(arr, pos); }

		// запись в файл и чтение из него
		public override void SaveBytes(FileStream fileStream, int pos)	
		{
			SetIsNull(fileStream, pos, isNull);
			if (isNull) return;

			Byte[] arr = BitConverter.GetBytes(val);
			fileStream.Seek(pos + 1, SeekOrigin.Begin);
			fileStream.Write(arr, 0, arr.Length);
		}
		
		public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)	
		{ SaveBytes(fileStream, pos); }
			
		public override void LoadVal(FileStream fileStream, int pos)
		{  
			isNull = LoadIsNull(fileStream, pos);
			if (isNull) return;
				
			Byte[] arr = new Byte[4];
			fileStream.Seek(pos + 1, SeekOrigin.Begin);
			fileStream.Read(arr, 0, 4);
			val = BitConverter.ToUInt32 (arr, 0); 
		}

		public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
		{ LoadVal(fileStream, pos); }
		
		// свойства класса
		public UInt32 Value
		{ 
			get { if (isNull) throw new ParserException(CultureStrings.RequestedFieldIsNull);
				return val; } 
			// Assigning a value always clears the null flag; the constructors rely on this to
			// start non-null.
			set	{ val = value; isNull=false; }
		}  

		public override FieldTypeEnum FieldType
		{ get{ return FieldTypeEnum.eUInt32Null; }}
		
		public bool IsNull
		{ 
			get { return isNull; } 
			// Clearing the flag here leaves the value at 0, since val is reset on every
			// assignment.
			set	{ isNull = value; val = default(uint); }
		}
 
		/// <summary>
		///  Размер поля типа UInt32 в записи байтового представления
		/// </summary>
		public static int GetByteSize()
		{ return sizeof(uint) + 1; }
	}
}

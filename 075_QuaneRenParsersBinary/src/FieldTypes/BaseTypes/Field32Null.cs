/*
 * Holds a nullable 32-bit integer and reads or writes it at a given offset in a byte array or
 * file. The layout is one null-flag byte at pos, followed by the value's four bytes at pos+1. The
 * flag is written and read through the base SetIsNull and LoadIsNull helpers, and the value bytes
 * are touched only when the field is not null. Value throws ParserException while null, whereas
 * ObjectValue returns null and accepts null or DBNull to set the flag.
 */
using System;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	public class Field32Null : Field
	{
		private int   val;
		private bool  isNull = false;

		public Field32Null(): this(default(int))
		{}

		public Field32Null(Int32 val)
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
				// Other inputs go through Convert.ToInt32, so the string "12" gives 12 while "abc"
				// throws FormatException; val keeps its previous contents when null is set.
				if (value == null || value is DBNull) 
				{
					isNull = true;
					return;
				}
				Value = Convert.ToInt32(value); 
			}
		}

		public override bool SupportNull 
		{
			get{ return true;}
		}

		public override void SaveBytes(byte[] arr, int pos) 
		{	
			SetIsNull(arr, pos, isNull);
			// Example: pos 10 puts the flag at 10 and the value at 11 to 14, in the machine's byte
			// order.
			if (!isNull) BitConverter.GetBytes(val).CopyTo(arr, pos+1);
		}
		
		public override void SaveBytes(byte[] arr, int pos, int strEncoding) 
		{ SaveBytes(arr, pos); }

		public override void LoadVal(byte[] arr, int pos)
		{  
			isNull = LoadIsNull(arr, pos);
			if (!isNull) val = BitConverter.ToInt32 (arr, pos + 1); 
		}

		public override void LoadVal(byte[] arr, int pos, int strEncoding)
		{ LoadVal(arr, pos); }

		// запись в файл и чтение из него
		public override void SaveBytes(FileStream fileStream, int pos)	
		{
			SetIsNull(fileStream, pos, isNull);
			if (isNull) return;

			byte[] arr = BitConverter.GetBytes(val);
			fileStream.Seek(pos + 1, SeekOrigin.Begin);
			fileStream.Write(arr, 0, arr.Length);
		}
		
		public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)	
		{ SaveBytes(fileStream, pos); }
			
		public override void LoadVal(FileStream fileStream, int pos)
		{  
			isNull = LoadIsNull(fileStream, pos);
			if (isNull) return;
				
			byte[] arr = new byte[4];
			fileStream.Seek(pos + 1, SeekOrigin.Begin);
			fileStream.Read(arr, 0, 4);
			val = BitConverter.ToInt32 (arr, 0); 
		}

		public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
		{  LoadVal(fileStream, pos); }
		
		// свойства класса
		public Int32 Value
		{ 
			get { if (isNull) throw new ParserException(CultureStrings.RequestedFieldIsNull);
									return val; } 
			set	{ val = value; isNull=false; }
		}  

		public override FieldTypeEnum FieldType
		{ get{ return FieldTypeEnum.eInt32Null; }}
		
		public bool IsNull
		{ 
			get { return isNull; } 
			set	{ isNull = value; val = default(int); }
		}
 
		/// <summary>
		///  Размер поля типа Int32 в записи байтового представления
		/// </summary>
		public static int GetByteSize()
		{ return sizeof(Int32) + 1; }
	}
}

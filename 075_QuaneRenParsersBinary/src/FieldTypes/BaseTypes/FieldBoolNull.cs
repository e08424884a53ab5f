/*
 * Holds a nullable Boolean stored as two bytes: a null flag at pos, set and read by the base
 * SetIsNull and LoadIsNull helpers, and the value byte at pos+1. When the flag is set, saving
 * leaves the value byte unwritten and loading leaves val unchanged. Value throws ParserException
 * on a null field, while ObjectValue maps null and DBNull to the flag and returns null.
 */
using System;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{

	public class FieldBoolNull : Field
	{
		private bool  val;
		private bool  isNull = false;

		// Конструкторы класса
		public FieldBoolNull(): this(default(bool))
		{}

		public FieldBoolNull(bool val)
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
				// Non-null input goes through Convert.ToBoolean: numbers are true when nonzero,
				// the strings "True" and "False" parse in any case, and other strings throw
				// FormatException.
				if (value == null || value is DBNull) 
				{
					isNull = true;
					return;
				}
				Value = Convert.ToBoolean(value); 
			}
		}

		// true или false, можно ли присваивать полю значение null
		public override bool SupportNull 
		{
			get{ return true;}
		}

		// запись в массив и чтение из него
		public override void SaveBytes(byte[] arr, int pos, int strEncoding)
		{ this.SaveBytes(arr, pos);}

		public override void SaveBytes(byte[] arr, int pos) 
		{	
			SetIsNull(arr, pos, isNull);
			if (!isNull) BitConverter.GetBytes(val).CopyTo(arr, pos+1);
		}
		
		public override void LoadVal(byte[] arr, int pos, int strEncoding)
		{ this.LoadVal(arr, pos);}

		public override void LoadVal(byte[] arr, int pos)
		{  
			isNull = LoadIsNull(arr, pos);
			if (!isNull) val = BitConverter.ToBoolean (arr, pos + 1); 
		}
				
		// запись в файл и чтение из него
		public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)
		{ this.SaveBytes(fileStream, pos);}

		public override void SaveBytes(FileStream fileStream, int pos)	
		{
			SetIsNull(fileStream, pos, isNull);
			if (isNull) return;

			byte[] arr = BitConverter.GetBytes(val);
			fileStream.Seek(pos + 1, SeekOrigin.Begin);
			fileStream.Write(arr, 0, arr.Length);
		}

		public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
		{ this.LoadVal(fileStream, pos);}

		public override void LoadVal(FileStream fileStream, int pos)
		{  
			isNull = LoadIsNull(fileStream, pos);
			if (isNull) return;
			
			byte[] arr = new byte[1];
			fileStream.Seek(pos + 1, SeekOrigin.Begin);
			fileStream.Read(arr, 0, arr.Length);
			// BitConverter.ToBoolean reads any nonzero byte as true, so only 0 loads as false.
			val = BitConverter.ToBoolean (arr, 0); 
		}
		
		// свойства класса
		public bool Value
		{ 
			get { if (isNull) throw new ParserException(CultureStrings.RequestedFieldIsNull);
									return val; } 
			set	{ val = value; isNull=false; }
		}  

		public override FieldTypeEnum FieldType
		{ get{ return FieldTypeEnum.eBooleanNull; }}
		
		public bool IsNull
		{ 
			get { return isNull; } 
			// Setting IsNull to false also clears val, so the field then reads false rather than
			// its earlier value.
			set	{ isNull = value; val = false; }
		}
 
		/// <summary>
		///  Размер поля типа Boolean в записи байтового представления
		/// </summary>
		public static int GetByteSize()
		{ return sizeof(bool) + 1; }
	}
}

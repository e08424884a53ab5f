using System;
using System.IO;
namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Nullable UInt16: a null flag byte at pos, then two value bytes at pos + 1, three bytes in
	/// all.
	/// </summary>
	public class FieldU16Null : Field
	{
		private ushort val;
		private bool   isNull = false;

		// Конструкторы класса
		public FieldU16Null(): this(default(ushort))
		{}

		public FieldU16Null(ushort val)
		{
			Value = val;
		}

		/// <summary>
		/// Перегруженное свойство из базового класса. Для автоматического преобразования 
		/// типов значения поля целочисленного типа.
		/// </summary>
		public override object ObjectValue 
		{
			get
			{
				if (isNull) return null;
				else return Value; 
			}
			set 
			{
				// Null and DBNull both mark the field null, and the old value stays in val until
				// IsNull is set.
				if (value == null || value is DBNull) 
				{
					isNull = true;
					return;
				}
				// Convert.ToUInt16 throws OverflowException for values outside 0..65535, such as
				// -1 or 70000.
				Value = Convert.ToUInt16(value); 
			}
		}

		// true или false, можно ли присваивать полю значение null
		public override bool SupportNull 
		{
			get{ return true;}
		}

		// запись в массив и чтение из него
		public override void SaveBytes(byte[] arr, int pos) 
		{	
			// When null, only the flag byte is written; the two value bytes are not cleared.
			SetIsNull(arr, pos, isNull);
			if (!isNull) BitConverter.GetBytes(val).CopyTo(arr, pos+1);
		}
		
		public override void SaveBytes(byte[] arr, int pos, int strEncoding) 
		{ SaveBytes(arr, pos); }

		public override void LoadVal(byte[] arr, int pos)
		{  
			isNull = LoadIsNull(arr, pos);
			// Offset + 1 skips the flag byte; a null field leaves val unchanged.
			if (!isNull) val = BitConverter.ToUInt16 (arr, pos + 1); 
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
		{ this.SaveBytes(fileStream, pos); }
			
		public override void LoadVal(FileStream fileStream, int pos)
		{  
			isNull = LoadIsNull(fileStream, pos);
			if (isNull) return;
				
			// Two bytes, matching sizeof(ushort); the byte order is BitConverter's machine order.
			byte[] arr = new byte[2];
			fileStream.Seek(pos + 1, SeekOrigin.Begin);
			fileStream.Read(arr, 0, 2);
			val = BitConverter.ToUInt16 (arr, 0); 
		}

		public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
		{  LoadVal(fileStream, pos); }
		
		// свойства класса
		public UInt16 Value
		{ 
			// Throws on a null field; ObjectValue returns null instead.
			get { if (isNull) throw new ParserException(CultureStrings.RequestedFieldIsNull);
									return val; } 
			set	{ val = value; isNull=false; }
		}  

		public override FieldTypeEnum FieldType
		{ get{ return FieldTypeEnum.eUInt16Null; }}
		
		public bool IsNull
		{ 
			get { return isNull; } 
			// Any assignment to IsNull zeroes the value, so IsNull = false yields 0, not the
			// earlier value.
			set	{ isNull = value; val = default(ushort); }
		}
 
		/// <summary>
		///  Размер поля типа UInt16 в записи байтового представления
		/// </summary>
		public static int GetByteSize()
		{ return sizeof(ushort) + 1; }
	}
}

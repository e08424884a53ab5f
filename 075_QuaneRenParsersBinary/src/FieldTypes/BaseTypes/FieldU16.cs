using System;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Non-nullable 16-bit unsigned field, two bytes in BitConverter's machine byte order.
	/// </summary>
	public class FieldU16 : Field
	{
		private ushort val;

		// Конструкторы класса
		public FieldU16(): this(default(ushort)) 
		{}

		public FieldU16(ushort val)
		{
			Value = val;
		}

		/// <summary>
		/// Перегруженное свойство из базового класса. Для автоматического преобразования 
		/// типов значения поля целочисленного типа.
		/// </summary>
		public override object ObjectValue  
		{
			get	{ return Value; }

			set	
			{
				// Null is refused because this type has no null flag byte; use FieldU16Null for
				// nullable data.
				if (value == null)
					throw new ArgumentException(CultureStrings.NullNotSupported);

				// Out-of-range numbers make Convert.ToUInt16 throw OverflowException, for example
				// 65536.
				Value = Convert.ToUInt16(value);
			}
		}

		// true или false, можно ли присваивать полю значение null
		public override bool SupportNull
		{ 
			get{ return false; }
		}

		// запись в массив и чтение из него
		public override void SaveBytes(Byte[] arr, int pos)	
		{   BitConverter.GetBytes(val).CopyTo(arr, pos); }

		/// <summary>
		/// The encoding argument does not apply to integers and is ignored.
		/// </summary>
		public override void SaveBytes(Byte[] arr, int pos, int strEncoding)	
		{ this.SaveBytes(arr, pos);}

		public override void LoadVal(Byte[] arr, int pos)
		{  val = BitConverter.ToUInt16 (arr, pos); }

		public override void LoadVal(Byte[] arr, int pos, int strEncoding)
		{  this.LoadVal(arr, pos); }

		// запись в файл и чтение из него
		public override void SaveBytes(FileStream fileStream, int pos)	
		{
			Byte[] arr = BitConverter.GetBytes(val);
			fileStream.Seek(pos, SeekOrigin.Begin);
			fileStream.Write(arr, 0, arr.Length);
		}

		public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)	
		{ this.SaveBytes(fileStream, pos); }
		
		public override void LoadVal(FileStream fileStream, int pos)
		{  
			// The read count is not checked; a short read leaves the missing bytes as zero.
			Byte[] arr = new Byte[2];
			fileStream.Seek(pos, SeekOrigin.Begin);
			fileStream.Read(arr, 0, arr.Length);
			val = BitConverter.ToUInt16 (arr, 0); 
		}

		public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
		{  this.LoadVal(fileStream, pos); }

		// свойства класса
		public UInt16 Value
		{ 
			get { return val; } 
			set	{ val = value; }
		}
 
		public override FieldTypeEnum FieldType
		{ get{ return FieldTypeEnum.eUInt16; }}
 
		/// <summary>
		///  Размер поля типа UInt16 в записи байтового представления
		/// </summary>
		public static int GetByteSize()
		{ return sizeof(ushort); }
	}
}

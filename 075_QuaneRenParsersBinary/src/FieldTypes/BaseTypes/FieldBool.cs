using System;
using QuaneRen.Parsers.Binary;
using QuaneRen.Globals;
using System.Text;
using System.IO;
namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Non-nullable boolean field stored as one byte; any nonzero byte reads back as true.
	/// </summary>
	public class FieldBool : Field
	{
		private bool val;

		// Конструкторы класса
		public FieldBool(): this(default(bool)) 
		{}

		/// <summary>
		/// Goes through Value so that all setting paths share one place.
		/// </summary>
		public FieldBool(bool val)
		{
			Value = val;
		}

		/// <summary>
		/// Перегруженное свойство из базового класса. Для автоматического преобразования 
		/// типов значения поля логического типа.
		/// </summary>
		public override object ObjectValue  
		{
			get	{ return Value; }

			// Null is rejected because this field has no null marker byte; other values go through
			// Convert.ToBoolean, so strings like "true" or nonzero numbers are accepted.
			set	
			{
				if (value == null)
					throw new ArgumentException(CultureStrings.NullNotSupported);
				Value = Convert.ToBoolean(value);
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
		/// The encoding argument has no meaning for a boolean and is ignored.
		/// </summary>
		public override void SaveBytes(Byte[] arr, int pos, int strEncoding)	
		{ SaveBytes(arr, pos); }

		public override void LoadVal(Byte[] arr, int pos)
		{  val = BitConverter.ToBoolean (arr, pos); }

		public override void LoadVal(Byte[] arr, int pos, int strEncoding)
		{  LoadVal(arr, pos); }

		// запись в файл и чтение из него
		public override void SaveBytes(FileStream fileStream, int pos)	
		{
			Byte[] arr = BitConverter.GetBytes(val);
			fileStream.Seek(pos, SeekOrigin.Begin);
			fileStream.Write(arr, 0, arr.Length);
		}

		public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)	
		{ this.SaveBytes(fileStream, pos); }
		
		/// <summary>
		/// Reads exactly one byte, the size GetByteSize reports; the read count is not checked, so
		/// bytes past the end of the file leave the buffer at zero, which reads as false.
		/// </summary>
		public override void LoadVal(FileStream fileStream, int pos)
		{  
			Byte[] arr = new Byte[1];
			fileStream.Seek(pos, SeekOrigin.Begin);
			fileStream.Read(arr, 0, arr.Length);
			val = BitConverter.ToBoolean (arr, 0); 
		}

		public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
		{  LoadVal(fileStream, pos); }

		// свойства класса
		public bool Value
		{ 
			get { return val; } 
			set	{ val = value; }
		}
 
		public override FieldTypeEnum FieldType
		{ 
			get{ return FieldTypeEnum.eBoolean; }
		}

		/// <summary>
		///  Размер поля типа Boolean в записи байтового представления
		/// </summary>
		public static int GetByteSize()
		{ return sizeof(bool); }
	}
}

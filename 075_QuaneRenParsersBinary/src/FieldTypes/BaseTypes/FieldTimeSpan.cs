using System;
using QuaneRen.Parsers.Binary;
using QuaneRen.Globals;
using System.Text;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Класс, обертка для TimeSpan - Int64
	/// </summary>
	public class FieldTimeSpan : Field
	{
		/// <summary>
		/// Stored as ticks; one tick is 100 ns, so one second is stored as 10 000 000.
		/// </summary>
		private long val;

		// Конструкторы класса
		public FieldTimeSpan(): this(TimeSpan.FromTicks(0)) 
		{}

		public FieldTimeSpan(TimeSpan val)
		{
			Value = val;
		}
		
		// Перегруженное свойство из базового класса. Для автоматического преобразования типов значения поля типа TimeSpan.
		public override object ObjectValue
		{
			get { return Value; }
			
			set												
			{
				// Only a TimeSpan is accepted; numbers or strings raise ArgumentException rather
				// than being converted.
				if (value == null) throw new ArgumentException(CultureStrings.NullNotSupported);
				if (!(value is TimeSpan))	throw new ArgumentException(string.Format(CultureStrings.InvalidDataType, value.GetType()));
			
				Value = (TimeSpan) value;
			}
		}

		// true или false: возможно ли присваивать полю значение null
		public override bool SupportNull
		{ 
			get{ return false; }
		}

		// запись в массив и чтение из него
		public override void SaveBytes(Byte[] arr, int pos)	
		{   BitConverter.GetBytes(val).CopyTo(arr, pos); }

		public override void SaveBytes(Byte[] arr, int pos, int strEncoding)	
		{ SaveBytes(arr, pos); }

		public override void LoadVal(Byte[] arr, int pos)
		{  val = BitConverter.ToInt64 (arr, pos); }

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
		
		public override void LoadVal(FileStream fileStream, int pos)
		{  
			// Eight bytes, the size of the Int64 tick count.
			Byte[] arr = new Byte[8];
			fileStream.Seek(pos, SeekOrigin.Begin);
			fileStream.Read(arr, 0, 8);
			val = BitConverter.ToInt64 (arr, 0); 
		}

		public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
		{ LoadVal(fileStream, pos); }

		// свойства класса
		public TimeSpan Value
		{ 
			// Converted from ticks on every read, so Value keeps full tick precision.
			get { return TimeSpan.FromTicks(val); } 
			// Only the ticks are kept; TimeSpan carries no other state.
			set	{ val = value.Ticks; }
		}
 
		public override FieldTypeEnum FieldType
		{ 
			get{ return FieldTypeEnum.eTimeSpan; }
		}

		/// <summary>
		///  Размер поля типа TimeSpan в записи байтового представления
		/// </summary>
		public static int GetByteSize()
		{ return sizeof(long); }
	}
}

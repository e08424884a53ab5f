using System;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
        /// Целое беззнаковое восьмибайтовое значение.
	/// </summary>
	public class FieldU64 : Field
	{
		/// <summary>
		/// Значение.
		/// </summary>
		private ulong val;
		/// <summary>
		/// Создает поле со значением инициализации 0.
		/// </summary>
		public FieldU64() : this(0)
		{
		}

		/// <summary>
		/// Создает поле со значением инициализации val.
		/// </summary>
		public FieldU64(ulong val)
		{
			// With no null state, 0 is the initial value.
			this.Value = val;
		}

		/// <summary>
		/// Позволяет работать с полем как с типом object.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// При присваивании свойству ObjectValue объекта, который нельзя 
		/// применить к типу Field64.
		/// </exception>
		public override object ObjectValue
		{
			get
			{
				return this.Value;
			}
			set
			{
				// Null is rejected because this field cannot be null. DBNull reaches
				// Convert.ToUInt64, which throws InvalidCastException.
				if (value == null)
					throw new ArgumentException(CultureStrings.NullNotSupported);
			
				// Negative numbers throw OverflowException, for example -1.
				this.Value = System.Convert.ToUInt64(value);
			}
		}

		/// <summary>
		/// Возможно ли установить клиппер нул сет?
		/// </summary>
		public override bool SupportNull
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Cохраняет значение поля val в массиве arr позиция pos.
		/// </summary>
		/// <param name="arr">Массив в который производится запись.</param>
		/// <param name="pos">Позиция в массиве с которой производится запись.</param>
		public override void SaveBytes(byte [] arr, int pos)
		{
			// Uses BitConverter's machine byte order, which is little-endian on the usual .NET
			// platforms. Files are portable only between machines with the same order.
			System.BitConverter.GetBytes(val).CopyTo(arr, pos);
		}

		/// <summary>
		/// Cохраняет значение поля val в массиве arr позиция pos.
		/// </summary>
		/// <param name="arr">Массив в который производится запись.</param>
		/// <param name="pos">Позиция в массиве с которой производится запись.</param>
		/// <param name="strEncoding">Кодировка строки, поддерживаются предопределённые в eStrEncodingType.</param>
		/// <remarks> Для типов без поддержки пользовательской кодировки используется стандартная кодировка.</remarks>
		public override void SaveBytes(byte [] arr, int pos, int strEncoding)
		{
			// Numeric fields ignore the encoding.
			SaveBytes(arr, pos);
		}
		
		/// <summary>
		/// Загружает из массива значение и устанавливает поле.
		/// </summary>
		/// <param name="arr">Массив из которого производится чтение.</param>
		/// <param name="pos">Позиция в массиве с которой производится чтение.</param>
		public override void LoadVal(byte [] arr, int pos)
		{
			// The array must hold 8 bytes from pos, or ArgumentException is thrown.
			val = System.BitConverter.ToUInt64(arr, pos);
		}

		/// <summary>
		/// Загружает из массива значение и устанавливает поле.
		/// </summary>
		/// <param name="arr">Массив из которого производится чтение.</param>
		/// <param name="pos">Позиция в массиве с которой производится чтение.</param>
		/// <param name="strEncoding">Кодировка строки, поддерживаются предопределённые в eStrEncodingType.</param>
		/// <remarks> Для типов без поддержки пользовательской кодировки используется стандартная кодировка.</remarks>
		public override void LoadVal(byte [] arr, int pos, int strEncoding)
		{
			LoadVal(arr, pos);
		}

		/// <summary>
		/// Cохраняет значение поля в fileStream позиция pos.
		/// </summary>
		/// <param name="fileStream">Поток в который производится запись.</param>
		/// <param name="pos">Позиция в потоке с которой производится запись.</param>
		public override void SaveBytes(System.IO.FileStream fileStream, int pos)
		{
			byte [] arr = System.BitConverter.GetBytes(this.val);
	
			// There is no null flag, so the value starts at pos itself, unlike the Null variants.
			fileStream.Seek(pos, System.IO.SeekOrigin.Begin);
                        fileStream.Write(arr, 0, arr.Length);

		}

		/// <summary>
		/// Cохраняет значение поля в fileStream позиция pos.
		/// </summary>
		/// <param name="fileStream">Поток в который производится запись.</param>
		/// <param name="pos">Позиция в потоке с которой производится запись.</param>
		/// <param name="strEncoding">Кодировка строки, поддерживаются предопределённые в eStrEncodingType.</param>
		/// <remarks> Для типов без поддержки пользовательской кодировки используется стандартная кодировка.</remarks>
		public override void SaveBytes(System.IO.FileStream fileStream, int pos, int strEncoding)
		{
			SaveBytes(fileStream, pos);
		}

		/// <summary>
		/// Загружает из fileStream значение и устанавливает поле.
		/// </summary>
		/// <param name="fileStream">Поток из которого производится чтение.</param>
		/// <param name="pos">Позиция в потоке с которой производится чтение.</param>
		public override void LoadVal(System.IO.FileStream fileStream, int pos)
		{
			byte [] arr=new byte[8];			
			
			fileStream.Seek(pos, System.IO.SeekOrigin.Begin);
			// The number of bytes actually read is not checked. A short read leaves the remaining
			// bytes zero.
			fileStream.Read(arr, 0, 8);

			val = System.BitConverter.ToUInt64(arr, 0);
		}

		/// <summary>
		/// Загружает из fileStream значение и устанавливает поле.
		/// </summary>
		/// <param name="fileStream">Поток из которого производится чтение.</param>
		/// <param name="pos">Позиция в потоке с которой производится чтение.</param>
		/// <param name="strEncoding">Кодировка строки, поддерживаются предопределённые в eStrEncodingType.</param>
		/// <remarks> Для типов без поддержки пользовательской кодировки используется стандартная кодировка.</remarks>
		public override void LoadVal(System.IO.FileStream fileStream, int pos, int strEncoding)
		{
			LoadVal(fileStream, pos);
		}

		/// <summary>
		/// Значение поля.
		/// </summary>
		public ulong Value
		{
			get
			{
				return val;
			}
			set
			{
				val = value;
			}
		}

		/// <summary>
        /// Тип поля, см. FieldTypeEnum.
		/// </summary>
		public override FieldTypeEnum FieldType
		{
			get
			{
				return FieldTypeEnum.eUInt64;
			}
		}

		/// <summary>
		/// Возвращает размер в байтах типа FieldU64.
		/// </summary>
		/// <returns>Размер в байтах типа FieldU64.</returns>
		public static int GetByteSize()
		{
			// Exactly the size of a ulong, with no flag byte.
			return qWordSize;
		}
	}
}

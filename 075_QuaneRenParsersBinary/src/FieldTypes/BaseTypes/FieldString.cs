using System;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Строка с фиксированной максимальной длиной.
	/// </summary>
	public class FieldString : Field
	{
		/// <summary>
		/// Кодировка строки по умолчанию (международная форма записи 
		/// дополнительного языка UNICODE). /// </summary>
		private const int defaultEncoding = 1200;

		/// <summary>
		/// Строка.
		/// </summary>
		private string val;

		/// <summary>
		/// Максимальная длина строки.
		/// </summary>
		private readonly int maxLength;

		/// <summary>
		/// Конструктор по умолчанию, создает пустую строку
		/// </summary>
		/// <param name="maxLength">
		/// Максимально допустимая длинна строки поля.
		/// </param>
		public FieldString(int maxLength) : this(maxLength, "")
		{
		}

		/// <summary>
		/// Создает объект этого типа и устанавливает свойство Value как val.
		/// </summary>
		/// <param name="maxLength">
		/// Максимально допустимая длинна строки поля.
		/// </param>
		/// <param name="val">
		/// Значение поля.
		/// </param>
		/// <remarks>Если длина val больше maxLength, строка обрезается справа.</remarks>
		public FieldString(int maxLength, string val)
		{
			// The length limit is fixed before Value is assigned, because the Value setter
			// truncates against this field.
			this.maxLength = maxLength;
			// Over-long input is cut to maxLength characters, for example "ABCDEFGH" with
			// maxLength 5 becomes "ABCDE". A null val throws NullReferenceException inside
			// Normalize.
			this.Value = Normalize(val, maxLength);
		}

		/// <summary>
		/// Позволяет работать с полем как с типом object.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// При присваивании свойству ObjectValue объекта, который нельзя 
		/// применить к типу FieldString.
		/// </exception>
		/// <remarks>Если пытаться установить свойство ObjectValue как null 
		/// или DBNull.Value, то устанавливается пустая строка.</remarks>
		public override object ObjectValue
		{
			get
			{
				return this.Value;
			}
			set
			{
				// Null and DBNull become an empty string, because this field has no null state
				// (SupportNull is false).
				if (value == null || value is System.DBNull)
					value = "";

				// Only real strings are accepted. Numbers and other objects are not converted with
				// ToString but rejected with ArgumentException.
				if (!(value is string))
					throw new ArgumentException(
						string.Format(CultureStrings.InvalidDataType, value.GetType()));

				// Assigning through Value applies the same truncation as the constructor.
				this.Value = value.ToString();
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
		/// Cохраняет значение поля val в массиве arr позиция pos с использованием кодировки по умолчанию.
		/// </summary>
		/// <param name="arr">Массив в который производится запись.</param>
		/// <param name="pos">Позиция в массиве с которой производится запись.</param>
		public override void SaveBytes(byte [] arr, int pos)
		{
			// The default encoding is code page 1200, which is UTF-16 little-endian in .NET, so
			// each character takes two bytes.
			Field.SaveBytes(this.val, arr, pos, defaultEncoding);
		}
		
		/// <summary>
		/// Cохраняет значение поля val в массиве arr позиция pos.
		/// </summary>
		/// <param name="arr">Массив в который производится запись.</param>
		/// <param name="pos">Позиция в массиве с которой производится запись.</param>
		/// <param name="strEncoding">Кодировка строки, поддерживаются предопределённые в eStrEncodingType.</param>
		public override void SaveBytes(byte [] arr, int pos, int strEncoding)
		{
			Field.SaveBytes(this.val, arr, pos, strEncoding);
		}

		/// <summary>
		/// Загружает из массива значение и устанавливает поле с использованием стандартной кодировки.
		/// </summary>
		/// <param name="arr">Массив из которого производится чтение.</param>
		/// <param name="pos">Позиция в массиве с которой производится чтение.</param>
		public override void LoadVal(byte [] arr, int pos)
		{
			// The loaded text goes straight into val without Normalize. The result depends on what
			// LoadValString returns for maxLength characters.
			this.val = Field.LoadValString(arr, pos, this.maxLength, defaultEncoding);
		}

		/// <summary>
		/// Загружает из массива значение и устанавливает поле.
		/// </summary>
		/// <param name="arr">Массив из которого производится чтение.</param>
		/// <param name="pos">Позиция в массиве с которой производится чтение.</param>
		/// <param name="strEncoding">Кодировка строки, поддерживаются предопределённые в eStrEncodingType.</param>
		public override void LoadVal(byte [] arr, int pos, int strEncoding)
		{
			this.val = Field.LoadValString(arr, pos, this.maxLength, strEncoding);
		}

		/// <summary>
		/// Cохраняет значение поля в fileStream позиция pos с использованием кодировки по умолчанию.
		/// </summary>
		/// <param name="fileStream">Поток в который производится запись.</param>
		/// <param name="pos">Позиция в потоке с которой производится запись.</param>
		public override void SaveBytes(System.IO.FileStream fileStream, int pos)
		{
			// Writing to a file uses the same layout as writing to an array, so both can be read
			// by either LoadVal.
			Field.SaveBytes(this.val, fileStream, pos, defaultEncoding);
		}
		
		/// <summary>
		/// Cохраняет значение поля в fileStream позиция pos.
		/// </summary>
		/// <param name="fileStream">Поток в который производится запись.</param>
		/// <param name="pos">Позиция в потоке с которой производится запись.</param>
		/// <param name="strEncoding">Кодировка строки, поддерживаются предопределённые в eStrEncodingType.</param>
		public override void SaveBytes(System.IO.FileStream fileStream, int pos, int strEncoding)
		{
			Field.SaveBytes(this.val, fileStream, pos, strEncoding);
		}

		/// <summary>
		/// Загружает из fileStream значение и устанавливает поле.
		/// </summary>
		/// <param name="fileStream">Поток из которого производится чтение.</param>
		/// <param name="pos">Позиция в потоке с которой производится чтение.</param>
		public override void LoadVal(System.IO.FileStream fileStream, int pos)
		{
			this.val = Field.LoadValString(fileStream, pos, this.maxLength, defaultEncoding);
		}

		/// <summary>
		/// Загружает из fileStream значение и устанавливает поле.
		/// </summary>
		/// <param name="fileStream">Поток из которого производится чтение.</param>
		/// <param name="pos">Позиция в потоке с которой производится чтение.</param>
		/// <param name="strEncoding">Кодировка строки, поддерживаются предопределённые в eStrEncodingType.</param>
		public override void LoadVal(System.IO.FileStream fileStream, int pos, int strEncoding)
		{
			this.val = Field.LoadValString(fileStream, pos, this.maxLength, strEncoding);
		}

		/// <summary>
		/// Значение поля.
		/// </summary>
		/// <remarks>Если при присваивании Value длина строки больше, чем MaxLength,
		/// то строка обрезается справа.</remarks>
		public string Value
		{
			get 
			{ 
				return this.val;
			}
			set
			{ 
				// Every write through Value is truncated, so val never holds more than maxLength
				// characters unless it was set by LoadVal.
				this.val = Normalize(value, this.maxLength);
			}
		}

		/// <summary>
		/// Максимально возможная длина строки.
		/// </summary>
		public int MaxLength
		{
			get
			{
				return this.maxLength;
			}
		}

		/// <summary>
        /// Тип поля, см. FieldTypeEnum.
		/// </summary>
		public override FieldTypeEnum FieldType
		{
			get
			{
				return FieldTypeEnum.eString;
			}
		}

		/// <summary>
        /// Возвращает размер в байтах типа string принятый по умолчанию (кодировка).
		/// </summary>
        /// <param name="length">Длина строки.</param>
        /// <returns>Размер в байтах типа string.</returns>
        public static int GetByteSize(int length)
		{
			// The byte size depends on the encoding as well as the length. Use the overload with
			// strEncoding when a table uses a non-default encoding.
			return Field.GetStringByteSize(length, defaultEncoding);
		}

        /// <summary>
        /// Возвращает размер в байтах типа string.
        /// </summary>
        /// <param name="length">Длина строки.</param>
        /// <param name="strEncoding">Кодировка строки, поддерживаются предопределённые в eStrEncodingType.</param>
        /// <returns>Размер в байтах типа string.</returns>
        public static int GetByteSize(int length, int strEncoding)
        {
            // Only this overload rejects a negative length. The default-encoding overload passes
            // the length through unchecked.
            if (length < 0)
                throw new System.ArgumentOutOfRangeException("string length-parameter is negative");
            return Field.GetStringByteSize(length, strEncoding);
        }

        /// <summary>
        /// Нормализация строки, с целью работы с массивом фиксированной длины.
        /// </summary>
        /// <param name="value">Входное значение.</param>
        /// <param name="maxLength">Максимально возможная длина строки.</param>
        /// <returns>Нормализованное значение.</returns>
		protected static string Normalize(string value, int maxLength)
		{
			// Truncation is by UTF-16 code units, so a surrogate pair at the boundary can be
			// split. A null value throws NullReferenceException here.
			if (value.Length > maxLength)
				value = value.Substring(0, maxLength);

			return value;
		}
	}
}

using System;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Целое беззнаковое однобайтовое значение, поддерживающее NULL-значения.
	/// </summary>
	public class FieldU8Null : Field
	{
		/// <summary>
		/// Значение.
		/// </summary>
		private byte val;
		/// <summary>
		/// Неопределенность значения.
		/// </summary>
		private bool isNull;

		/// <summary>
		/// Конструктор по умолчанию, создает объект со значением 0.
		/// </summary>
		public FieldU8Null() : this(0)
		{
		}

		/// <summary>
		/// Создает новый объект со значением val.
		/// </summary>
		/// <param name="val">
		/// Целое число в пределах от 0 до 255. 
		/// </param>
		public FieldU8Null(byte val)
		{
			// Going through Value also clears the null flag, so a new field is never null.
			this.Value = val;
		}

		/// <summary>
		/// Позволяет работать с полем как с типом object.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// При присваивании свойству ObjectValue объекта, который нельзя 
		/// применить к типу Field8.
		/// </exception>
		/// <remarks>Если пытаться установить свойство ObjectValue как null 
		/// или DBNull.Value, то поле становится неопределенным.</remarks>
		public override object ObjectValue
		{
			get
			{
				// The getter returns null instead of throwing, unlike Value, which throws when the
				// field is null.
				if (this.isNull) 
					return null;
		
				return this.Value;
			}
			set
			{
				if (value == null || value is System.DBNull)
				{
					// Only the flag is set and val keeps its old value. Value still throws until a
					// new value is assigned.
					this.isNull = true;

					return;
				}

				// Convert.ToByte throws OverflowException outside 0..255, for example for 300, and
				// FormatException for non-numeric strings.
				this.Value = System.Convert.ToByte(value);
			}
		}

		/// <summary>
		/// Возможно ли установить клиппер нул сет?
		/// </summary>
		public override bool SupportNull
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Cохраняет значение поля val в массиве arr позиция pos.
		/// </summary>
		/// <param name="arr">Массив в который производится запись.</param>
		/// <param name="pos">Позиция в массиве с которой производится запись.</param>
		public override void SaveBytes(byte [] arr, int pos)
		{
			// The null flag takes the first byte. When the field is null, the value bytes after it
			// are left untouched.
			Field.SetIsNull(arr, pos, this.isNull);

			if (!this.isNull)
			{
				// The byte is widened to a two-byte ushort, so the value occupies pos+1..pos+2,
				// which gives a total size of 3.
				System.BitConverter.GetBytes((ushort)this.val).CopyTo(arr, pos+1);
			}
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
			// Numeric fields ignore the encoding. The overload exists only so that every Field can
			// be called the same way.
			this.SaveBytes(arr, pos);
		}

		/// <summary>
		/// Загружает из массива значение и устанавливает поле.
		/// </summary>
		/// <param name="arr">Массив из которого производится чтение.</param>
		/// <param name="pos">Позиция в массиве с которой производится чтение.</param>
		public override void LoadVal(byte [] arr, int pos)
		{
			this.isNull = Field.LoadIsNull(arr, pos);

			if (!this.isNull)
			{
				// Only the low byte of the stored ushort survives the cast. For example, a stored
				// 0x0105 loads as 5.
				this.val = (byte)System.BitConverter.ToUInt16(arr, pos+1);
			}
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
			Field.SetIsNull(fileStream, pos, this.isNull);

			if (this.isNull) return;

			byte [] arr = System.BitConverter.GetBytes((ushort)this.val);
	
			// The value is written after the one-byte null flag, mirroring the array layout.
			fileStream.Seek(pos+1, System.IO.SeekOrigin.Begin);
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
			this.SaveBytes(fileStream, pos);
		}

		/// <summary>
		/// Загружает из fileStream значение и устанавливает поле.
		/// </summary>
		/// <param name="fileStream">Поток из которого производится чтение.</param>
		/// <param name="pos">Позиция в потоке с которой производится чтение.</param>
		public override void LoadVal(System.IO.FileStream fileStream, int pos)
		{
			this.isNull = Field.LoadIsNull(fileStream, pos) ;

			if (this.isNull) return;

			byte [] arr=new byte[2];			
			
			fileStream.Seek(pos+1, System.IO.SeekOrigin.Begin);
			// The number of bytes actually read is not checked. At the end of the file the missing
			// bytes stay zero.
			fileStream.Read(arr, 0, 2);

			this.val = (byte)System.BitConverter.ToUInt16(arr, 0);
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
		/// <exception cref="PolLib.ParserException">При чтении из поля, для которого 
		/// IsNull - true.</exception>
		public byte Value
		{
			get
			{
				if (this.isNull)
					throw new ParserException(CultureStrings.RequestedFieldIsNull);

				return this.val;
			}
			set
			{
				// Assigning any value makes the field non-null.
				this.val = value;
				this.isNull = false;
			}
		}

		/// <summary>
        /// Тип поля, см. FieldTypeEnum.
		/// </summary>
		public override FieldTypeEnum FieldType
		{
			get
			{
				return FieldTypeEnum.eUInt8Null;
			}
		}

		/// <summary>
		/// Неопределенное значение.
		/// </summary>
		public bool IsNull
		{
			get
			{
				return isNull;
			}
			set
			{
				// Setting IsNull in either direction resets val to 0, so IsNull = false yields a
				// value of 0 rather than the previous one.
				isNull = value;
				val = 0;
			}
		}

		/// <summary>
		/// Возвращает размер в байтах типа FieldU8Null.
		/// </summary>
		/// <returns>Размер в байтах типа FieldU8Null.</returns>
		public static int GetByteSize()
		{
			// One flag byte plus two value bytes. This must match the offsets used in SaveBytes
			// and LoadVal.
			return wordNullSize;
		}
	}
}

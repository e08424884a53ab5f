namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Целое знаковое двухбайтовое значение, поддерживающее NULL-значения.
	/// </summary>
	public class Field16Null : Field
	{
		/// <summary>
		/// Значение.
		/// </summary>
		private short val;
		/// <summary>
		/// Неопределенность значения.
		/// </summary>
		private bool isNull;

		/// <summary>
		/// Конструктор по умолчанию, создает объект со значением 0.
		/// </summary>
		public Field16Null() : this(0)
		{
		}

		/// <summary>
		/// Создает новый объект со значением val.
		/// </summary>
		/// <param name="val">
		/// Целое число в пределах от -32768 до 32767. 
		/// </param>
		public Field16Null(short val)
		{
			// Going through Value also clears the null flag.
			Value = val;
		}

		/// <summary>
		/// Позволяет работать с полем как с типом object.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// При присваивании свойству ObjectValue объекта, который нельзя 
		/// применить к типу Field16.
		/// </exception>
		/// <remarks>Если пытаться установить свойство ObjectValue как null 
		/// или DBNull.Value, то поле становится неопределенным.</remarks>
		public override object ObjectValue
		{
			get
			{
				if (isNull)
					return null;
		
				return Value;
			}
			set
			{
				if (value == null || value is System.DBNull)
				{
					// Only the flag changes and val keeps its old value.
					isNull = true;

					return;
				}

                // Convert.ToInt16 throws OverflowException outside -32768..32767, for example for
                // 40000.
                Value = System.Convert.ToInt16(value);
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
			// One null-flag byte comes first. For a null field the two value bytes are not
			// written.
			Field.SetIsNull(arr, pos, isNull);

			if (!isNull)
			{
				// The two short bytes go to pos+1..pos+2, giving a total size of 3.
				System.BitConverter.GetBytes(val).CopyTo(arr, pos+1);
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
			SaveBytes(arr, pos);
		}

		/// <summary>
		/// Загружает из массива значение и устанавливает поле.
		/// </summary>
		/// <param name="arr">Массив из которого производится чтение.</param>
		/// <param name="pos">Позиция в массиве с которой производится чтение.</param>
		public override void LoadVal(byte [] arr, int pos)
		{
			isNull = Field.LoadIsNull(arr, pos);

			if (!isNull)
			{
				// When the flag says null, val keeps whatever it held before the load.
				val = System.BitConverter.ToInt16(arr, pos+1);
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
		/// Cохраняет значение поля val в массиве arr позиция pos.
		/// </summary>
		/// <param name="fileStream">Поток в который производится запись.</param>
		/// <param name="pos">Позиция в потоке с которой производится запись.</param>
		public override void SaveBytes(System.IO.FileStream fileStream, int pos)
		{
			Field.SetIsNull(fileStream, pos, isNull);

			if (isNull) return;

			byte [] arr = System.BitConverter.GetBytes(this.val);
			
			fileStream.Seek(pos+1, System.IO.SeekOrigin.Begin);
			fileStream.Write(arr, 0, arr.Length);
		}
		
		/// <summary>
		/// Cохраняет значение поля val в массиве arr позиция pos.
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
			isNull = Field.LoadIsNull(fileStream, pos) ;

			if (this.isNull) return;

			byte [] arr = new byte[2];			
			
			fileStream.Seek(pos+1, System.IO.SeekOrigin.Begin);
			// The number of bytes actually read is not checked.
			fileStream.Read(arr, 0, 2);

			this.val = System.BitConverter.ToInt16(arr, 0);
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
		public short Value
		{
			get
			{
				if (this.isNull)
					throw new ParserException(CultureStrings.RequestedFieldIsNull);

				return val;
			}
			set
			{
				val = value;
				// Assigning any value makes the field non-null.
				isNull = false;
			}
		}

		/// <summary>
        /// Тип поля, см. FieldTypeEnum.
		/// </summary>
		public override FieldTypeEnum FieldType
		{
			get
			{
				return FieldTypeEnum.eInt16Null;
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
				// Setting IsNull in either direction resets val to 0.
				isNull = value;
				val = 0;
			}
		}

		/// <summary>
		/// Возвращает размер в байтах типа Field16Null.
		/// </summary>
		/// <returns>Размер в байтах типа Field16Null.</returns>
		public static int GetByteSize()
		{
			// One flag byte plus two value bytes.
			return wordNullSize;
		}
	}
}

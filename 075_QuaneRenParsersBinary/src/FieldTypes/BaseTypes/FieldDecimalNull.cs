using System;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Десятичное число, поддерживающее NULL-значения.
	/// </summary>
	public class FieldDecimalNull : Field
	{
		/// <summary>
		/// Значение.
		/// </summary>
		private decimal val;
		/// <summary>
		/// Неопределенность значения.
		/// </summary>
		private bool isNull;

		/// <summary>
		/// Конструктор по умолчанию, создает объект со значением 0.
		/// </summary>
		public FieldDecimalNull() : this(0)
		{
		}

		/// <summary>
		/// Создает новый объект со значением val.
		/// </summary>
		/// <param name="val">
		/// Число в пределах от - 79 228 162 514 264 337 593 543 950 335
		/// до 79 228 162 514 264 337 593 543 950 335.
		/// </param>
		public FieldDecimalNull(decimal val)
		{
			// Going through Value also clears the null flag.
			this.Value = val;
		}


		/// <summary>
		/// Позволяет работать с полем как с типом object.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// При присваивании свойству ObjectValue объекта, который нельзя 
		/// применить к типу FieldDecimalNull.
		/// </exception>
		/// <remarks>Если пытаться установить свойство ObjectValue как null 
		/// или DBNull.Value, то поле становится неопределенным.</remarks>
		public override object ObjectValue
		{
			get
			{
				if (this.isNull) 
					return null;
		
				return this.Value;
			}
			set
			{
				if (value == null || value is System.DBNull)
				{
					// Only the flag changes and val keeps its old value.
					this.isNull = true;

					return;
				}

				// Convert.ToDecimal throws OverflowException for doubles beyond the decimal range,
				// and also for NaN.
				this.Value = System.Convert.ToDecimal(value);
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
			// The flag byte comes first. A null field writes nothing else.
			Field.SetIsNull(arr, pos, isNull);

			if (this.isNull)
			{
				return;
			}

			// GetBits returns the three 32-bit mantissa words followed by the scale and sign word.
			// They are stored in that order.
			int [] bits = decimal.GetBits(val);

			if (bits.Length != 4) 
                throw new FormatException("decimal format mismatch");

			// The value starts after the flag byte.
			pos++;

			foreach (int b in bits)
			{
				System.BitConverter.GetBytes(b).CopyTo(arr, pos);
				// Each word takes four bytes, so the value covers pos+1..pos+16.
				pos += 4;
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
			this.isNull = Field.LoadIsNull(arr, pos);

			if (this.isNull)
			{
				return;
			}

			// The words are read in the order they were written. The decimal(int[]) constructor
			// throws ArgumentException if the scale and sign word is invalid.
			int [] bits = new int[4];

			pos++;
			
			for (int i=0; i<4; i++)
			{
				bits[i] = System.BitConverter.ToInt32(arr, pos);
				pos += 4;
			}

			this.val = new decimal(bits);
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

			int [] bits = decimal.GetBits(this.val);

			if (bits.Length != 4) 
                throw new FormatException("decimal format mismatch");

			// The value starts after the flag byte.
			pos++;

			byte [] arr;
	
			foreach (int b in bits)
			{
				arr = System.BitConverter.GetBytes(b);
	
				// Each word is placed with its own seek, so the writes do not depend on the
				// stream's current position.
				fileStream.Seek(pos, System.IO.SeekOrigin.Begin);
                            fileStream.Write(arr, 0, arr.Length);
				pos += 4;
			}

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
			this.isNull = Field.LoadIsNull(fileStream, pos) ;

			if (this.isNull) return;

			int [] bits = new int[4];
			byte [] arr=new byte[16];			
			
			fileStream.Seek(pos+1, System.IO.SeekOrigin.Begin);
			// All 16 value bytes are read at once and then split into four words. The number of
			// bytes actually read is not checked.
			fileStream.Read(arr, 0, 16);
	
			for (int i=0; i<4; i++)
			{
				bits[i] = System.BitConverter.ToInt32(arr, 4*i);
			}

			this.val = new decimal(bits);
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
		public decimal Value
		{
			get
			{
				if (this.isNull)
					throw new ParserException(CultureStrings.RequestedFieldIsNull);

				return this.val;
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
				return FieldTypeEnum.eDecimalNull;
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
		/// Возвращает размер в байтах типа FieldDecimalNull.
		/// </summary>
		/// <returns>Размер в байтах типа FieldDecimalNull.</returns>
		public static int GetByteSize()
		{
			// One flag byte plus four 4-byte words: 1 + 16 = 17.
			return decimalNullSize;
		}
	}
}

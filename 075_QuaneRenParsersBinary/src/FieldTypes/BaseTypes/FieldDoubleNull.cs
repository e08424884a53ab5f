using System;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// 8-байтовое число с плавающей точкой, поддерживающее NULL-значения.
	/// </summary>
	public class FieldDoubleNull : Field
	{
		/// <summary>
		/// Значение.
		/// </summary>
		private double val;
		/// <summary>
		/// Неопределенность значения.
		/// </summary>
		private bool isNull;

		/// <summary>
		/// Конструктор по умолчанию, создает объект со значением 0.
		/// </summary>
		public FieldDoubleNull() : this(0)
		{
		}

		/// <summary>
		/// Создает новый объект со значением val.
		/// </summary>
		public FieldDoubleNull(double val)
		{
			// Going through Value also clears the null flag.
			this.Value = val;
		}

		/// <summary>
		/// Позволяет работать с полем как с типом object.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// При присваивании свойству ObjectValue объекта, который нельзя 
		/// применить к типу FieldDouble.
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

				this.Value = System.Convert.ToDouble(value);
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
			// The flag byte comes first and the eight double bytes follow it. A null field leaves
			// those bytes untouched.
			Field.SetIsNull(arr, pos, this.isNull);

			if (!this.isNull)
			{
				System.BitConverter.GetBytes(this.val).CopyTo(arr, pos+1);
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
				// A null load keeps the previous val.
				this.val = System.BitConverter.ToDouble(arr, pos+1);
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

			byte [] arr = System.BitConverter.GetBytes(this.val);
	
			// Writes after the flag byte, matching the array layout.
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

			byte [] arr=new byte[8];			
			
			fileStream.Seek(pos+1, System.IO.SeekOrigin.Begin);
			// The number of bytes actually read is not checked. A short read leaves the missing
			// bytes zero.
			fileStream.Read(arr, 0, 8);

			this.val = System.BitConverter.ToDouble(arr, 0);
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
		public double Value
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
				return FieldTypeEnum.eDoubleNull;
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
		/// Возвращает размер в байтах типа FieldDoubleNull.
		/// </summary>
		/// <returns>Размер в байтах типа FieldDoubleNull.</returns>
		public static int GetByteSize()
		{
			// One flag byte plus eight value bytes.
			return doubleNullSize;
		}
	}
}

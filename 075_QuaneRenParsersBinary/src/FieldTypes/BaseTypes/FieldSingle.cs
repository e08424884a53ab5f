using System;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// 4-байтовое число с плавающей точкой.
	/// </summary>
	public class FieldSingle : Field
	{
		/// <summary>
		/// Значение.
		/// </summary>
		private float val;

		/// <summary>
		/// Конструктор по умолчанию, создает объект со значением 0.
		/// </summary>
		public FieldSingle() : this(0)
		{
		}

		/// <summary>
		/// Создает новый объект со значением val.
		/// </summary>
		public FieldSingle(float val)
		{
			// The float is widened to double by Value and narrowed back without loss.
			Value = val;
		}

		/// <summary>
		/// Позволяет работать с полем как с типом object.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// При присваивании свойству ObjectValue объекта, который нельзя 
		/// применить к типу FieldFloat.
		/// </exception>
		public override object ObjectValue
		{
			get
			{
				return Value;
			}
			set
			{
				// Null is rejected because this field cannot be null. DBNull reaches
				// Convert.ToSingle, which throws InvalidCastException.
				if (value == null)
					throw new ArgumentException(CultureStrings.NullNotSupported);
			
				Value = System.Convert.ToSingle(value);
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
			// There is no flag byte, so the four float bytes start at pos.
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
			SaveBytes(arr, pos);
		}

		/// <summary>
		/// Загружает из массива значение и устанавливает поле.
		/// </summary>
		/// <param name="arr">Массив из которого производится чтение.</param>
		/// <param name="pos">Позиция в массиве с которой производится чтение.</param>
		public override void LoadVal(byte [] arr, int pos)
		{
			val = System.BitConverter.ToSingle(arr, pos);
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
			byte [] arr = System.BitConverter.GetBytes(val);
	
			// The value starts at pos itself, unlike FieldSingleNull.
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
			byte [] arr=new byte[4];			
			
			fileStream.Seek(pos, System.IO.SeekOrigin.Begin);
			// The number of bytes actually read is not checked.
			fileStream.Read(arr, 0, 4);

			val = System.BitConverter.ToSingle(arr, 0);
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
		public double Value
		{
			get
			{
				return val;
			}
			set
			{
				// Narrowing to float rounds the value. Doubles beyond the float range become
				// infinity.
				val = (float)value;
			}
		}

		/// <summary>
        /// Тип поля, см. FieldTypeEnum.
		/// </summary>
		public override FieldTypeEnum FieldType
		{
			get
			{
				return FieldTypeEnum.eSingle;
			}
		}

		/// <summary>
		/// Возвращает размер в байтах типа FieldSingle.
		/// </summary>
		/// <returns>Размер в байтах типа FieldSingle.</returns>
		public static int GetByteSize()
		{
			// Exactly the size of a float, with no flag byte.
			return singleSize;
		}
	}
}

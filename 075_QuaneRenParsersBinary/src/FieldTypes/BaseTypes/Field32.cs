using System;
using System.IO;
using System.Text;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Базовый класс для всех полей типа Int32.
	/// </summary>
    public class Field32 : Field
    {
        /// <summary>
        /// Stored as four bytes in platform byte order through BitConverter, so a file written on a
        /// machine with the other byte order reads back as a different value.
        /// </summary>
        private int val;

        /// <summary>
        /// Конструктор класса Field32.
        /// </summary>
        public Field32() : this(0){}
            
        /// <summary>
        /// Конструктор класса Field32.
        /// </summary>
        /// <param name="val">Значение для инициализации поля.</param>
        public Field32(int val)
        {
            // This goes through Value, so any check later added to the setter also applies to
            // construction.
            Value = val;
        }
        #region Свойства
            /// <summary>
            /// Значение поля в виде класса Object.
            /// </summary>
            public override object ObjectValue
            {
                get { return Value; }
                set{
                    if (value == null)
                        throw new ArgumentException(CultureStrings.NullNotSupported);
                    // Convert.ToInt32 accepts strings and other numeric types, and throws on text
                    // that does not parse or on a number outside the Int32 range.
                    Value = Convert.ToInt32(value);
                }
            }

            /// <summary>
            /// Индикатор того, поддерживает ли тип поля значение NULL.
            /// </summary>
            public override bool SupportNull{ get{ return false;} }
        #endregion

        #region Методы
            /// <summary>
            /// Сохраняет внутреннее представление поля в массив заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, куда необходимо сохранить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой необходимо начинать сохранение.</param>
            public override void SaveBytes(byte[] arr, int pos)
            {
                // Takes exactly dWordSize bytes from pos; arr must hold pos + 4 bytes or CopyTo
                // throws.
                BitConverter.GetBytes(val).CopyTo(arr, pos);
            }

            /// <summary>
            /// Сохраняет внутреннее представление поля в массив заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, куда необходимо сохранить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой необходимо начинать сохранение.</param>
            /// <param name="strEncoding">Кодировка для строковых полей.</param>
            public override void SaveBytes(byte[] arr, int pos, int strEncoding)
            {
                // Numeric fields ignore the encoding; the overload exists so that every field type
                // can be saved through the same call.
                this.SaveBytes(arr,pos);
            }

            /// <summary>
            /// Загружает внутреннее представление поля из массива заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, откуда необходимо загрузить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой начинается сохраненное внутреннее представление поля.</param>
            public override void LoadVal(byte[] arr, int pos)
            {
                // Reads four bytes from pos without any null flag, because this type does not
                // support null.
                val = BitConverter.ToInt32(arr, pos);
            }

            /// <summary>
            /// Загружает внутреннее представление поля из массива заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, откуда необходимо загрузить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой начинается сохраненное внутреннее представление поля.</param>
            /// <param name="strEncoding">Кодировка для строковых полей.</param>
            public override void LoadVal(byte[] arr, int pos, int strEncoding)
            {
                this.LoadVal(arr,pos);
            }

            /// <summary>
            /// Сохраняет внутреннее представление поля в файл.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, с которой необходимо начинать сохранение.</param>
            public override void SaveBytes(FileStream fileStream, int pos)
            {
                // Same layout as the array form, so a value written to a file can be read back
                // into an array.
                byte[] tmpArr = BitConverter.GetBytes(val);
                fileStream.Seek(pos, SeekOrigin.Begin);
                fileStream.Write(tmpArr, 0 , tmpArr.Length);
            }

            /// <summary>
            /// Сохраняет внутреннее представление поля в файл.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, с которой необходимо начинать сохранение.</param>
            /// <param name="strEncoding">Кодировка для строковых полей.</param>
            public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)
            {
                this.SaveBytes(fileStream,pos);
            }

            /// <summary>
            /// Загружает внутреннее представление поля из файла.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, с которой начинается сохраненное внутреннее представление поля.</param>
            public override void LoadVal(FileStream fileStream, int pos)
            {
                byte[] tmpArr = new byte[dWordSize];
                fileStream.Seek(pos, SeekOrigin.Begin);
                // The count returned by Read is not checked; past the end of the file the missing
                // bytes stay zero.
                fileStream.Read(tmpArr, 0, dWordSize);
                val = BitConverter.ToInt32(tmpArr, 0);
            }

            /// <summary>
            /// Загружает внутреннее представление поля из файла.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, с которой начинается сохраненное внутреннее представление поля.</param>
            /// <param name="strEncoding">Кодировка для строковых полей.</param>
            public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
            {
                this.LoadVal(fileStream,pos);
            }
        #endregion

        #region Специфические свойства и методы
            /// <summary>
            /// Значение поля типа Int32.
            /// </summary>
            public int Value
            {
                get { return val; }
                set{ val = value;}
            }

            /// <summary>
            /// Тип поля.
            /// </summary>
            public override FieldTypeEnum FieldType
            {
                // Callers choose the reader from this type code, so derived fields such as
                // PacketLength are read as plain Int32.
                get { return FieldTypeEnum.eInt32;}
            }
                
            /// <summary>
            /// Производит оценку необходимой длины буфера для сохранения поля.
            /// </summary>
            /// <returns>Длина буфера в байтах.</returns>
            public static int GetByteSize()
            {
                // Fixed size of four bytes; this field never has a null-flag byte.
                return dWordSize;
            }
 
        #endregion
    }
}

using System;
using System.IO;
using System.Text;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Базовый класс для всех полей типа UInt8.
	/// </summary>
    public class FieldU8 : Field
    {
        /// <summary>
        /// One byte of value, but the stored form is two bytes wide, as a UInt16.
        /// </summary>
        private byte val;

        /// <summary>
        /// Конструктор класса FieldU8.
        /// </summary>
        public FieldU8(): this(0){}

        /// <summary>
        /// Конструктор класса FieldU8.
        /// </summary>
        /// <param name="val">Значение для инициализации поля.</param>
        public FieldU8(byte val)
        {
            Value = val;
        }
        #region Свойства
            /// <summary>
            /// Значение поля в виде класса Object.
            /// </summary>
            public override object ObjectValue
            {
                get { return Value;}
                set{
                    if (value == null)
                        throw new ArgumentException(CultureStrings.NullNotSupported);
                    // Convert.ToByte throws for values outside 0..255 instead of cutting them
                    // down.
                    Value = Convert.ToByte(value);
                }
            }

            /// <summary>
            /// Индикатор того, поддерживает ли тип поля значение NULL.
            /// </summary>
            public override bool SupportNull{get{ return false;}}
        #endregion

        #region Методы
            /// <summary>
            /// Сохраняет внутреннее представление поля в массив заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, куда необходимо сохранить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой необходимо начинать сохранение.</param>
            public override void SaveBytes(byte[] arr, int pos)
            {
                // The byte is widened to ushort, so the saved field takes wordSize bytes, two, not
                // one; GetByteSize returns the same two.
                BitConverter.GetBytes((ushort)val).CopyTo(arr, pos);
            }

            /// <summary>
            /// Сохраняет внутреннее представление поля в массив заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, куда необходимо сохранить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой необходимо начинать сохранение.</param>
            /// <param name="strEncoding">Кодировка для строковых полей.</param>
            public override void SaveBytes(byte[] arr, int pos, int strEncoding)
            {
                this.SaveBytes(arr,pos);
            }

            /// <summary>
            /// Загружает внутреннее представление поля из массива заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, откуда необходимо загрузить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой начинается сохраненное внутреннее представление поля.</param>
            public override void LoadVal(byte[] arr, int pos)
            {
                // The high byte of the stored word is dropped by the cast, so a stored 0x0102
                // reads as 0x02 with no error.
                val = (byte)BitConverter.ToUInt16(arr, pos);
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
                // Writes two bytes, as the array form does, so the high byte in the file is always
                // zero.
                byte[] tmpArr = BitConverter.GetBytes((ushort)val);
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
                byte[] tmpArr = new byte[wordSize];
                fileStream.Seek(pos, SeekOrigin.Begin);
                // A short read is not checked; missing bytes stay zero.
                fileStream.Read(tmpArr, 0, wordSize);
                // The same truncation to the low byte as in the array form.
                val = (byte)BitConverter.ToUInt16(tmpArr, 0);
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
            /// Значение поля типа Byte.
            /// </summary>
            public byte Value
            {
                get { return val;}
                set{ val = value;}
            }

            /// <summary>
            /// Тип поля.
            /// </summary>
            public override FieldTypeEnum FieldType
            {
                get { return FieldTypeEnum.eUInt8;}
            }
                
            /// <summary>
            /// Производит оценку необходимой длины буфера для сохранения поля.
            /// </summary>
            /// <returns>Длина буфера в байтах.</returns>
            public static int GetByteSize()
            {
                // Two bytes, matching the ushort widening in SaveBytes, and not the one-byte value
                // size.
                return wordSize;
            }
 
        #endregion
    }
}

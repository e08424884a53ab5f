using System;
using System.IO;
using System.Text;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Базовый класс для всех полей типа Int16.
	/// </summary>
    public class Field16 : Field
    {
        /// <summary>
        /// Stored as two bytes in platform byte order through BitConverter.
        /// </summary>
        private short val;

        /// <summary>
        /// Конструктор класса Field16.
        /// </summary>
        public Field16(): this(0){}

        /// <summary>
        /// Конструктор класса Field16.
        /// </summary>
        /// <param name="val">Значение для инициализации поля.</param>
        public Field16(short val)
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
                    // Convert.ToInt16 throws when the value is outside -32768..32767.
                    Value = Convert.ToInt16(value);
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
                // Writes wordSize bytes at pos; arr must have room for pos + 2.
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
                this.SaveBytes(arr,pos);
            }

            /// <summary>
            /// Загружает внутреннее представление поля из массива заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, откуда необходимо загрузить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой начинается сохраненное внутреннее представление поля.</param>
            public override void LoadVal(byte[] arr, int pos)
            {
                val = BitConverter.ToInt16(arr, pos);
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
                byte[] tmpArr = new byte[wordSize];
                fileStream.Seek(pos, SeekOrigin.Begin);
                // The count returned by Read is not checked; past the end of the file the missing
                // bytes stay zero.
                fileStream.Read(tmpArr, 0, wordSize);
                val = BitConverter.ToInt16(tmpArr, 0);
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
            /// Значение поля типа Int16.
            /// </summary>
            public short Value
            {
                get { return val; }
                set{ val = value;}
            }

            /// <summary>
            /// Тип поля.
            /// </summary>
            public override FieldTypeEnum FieldType
            {
                get { return FieldTypeEnum.eInt16;}
            }
                
            /// <summary>
            /// Производит оценку необходимой длины буфера для сохранения поля.
            /// </summary>
            /// <returns>Длина буфера в байтах.</returns>
            public static int GetByteSize()
            {
                // Two bytes with no null flag; SupportNull is false.
                return wordSize;
            }
 
        #endregion
    }
}

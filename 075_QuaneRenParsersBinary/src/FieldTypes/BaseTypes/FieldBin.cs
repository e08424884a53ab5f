using System;
using System.IO;
using System.Text;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Базовый класс для всех бинарных полей.
	/// </summary>
    public class FieldBin : Field
    {
        /// <summary>
        /// Holds either the data itself or, after the maxLength constructor, a zeroed buffer of
        /// that size.
        /// </summary>
        private byte[] val;
        private int maxLength;

        /// <summary>
        /// Конструктор класса FieldBin с определением минимального размера поля.
        /// </summary>
        /// <remarks>Размер поля переопределяется после определения значения поля. При записи в поле значения, размер которого больше,
        /// чем максимальный, генерируется исключение.</remarks>
        /// <param name="maxLength">Максимальная длина поля, которое можно задать.</param>
        public FieldBin(int maxLength)
        {
            // The buffer is sized for loading, and maxLength keeps the limit for values set later
            // through Value or ObjectValue.
            val = new byte[maxLength];
            //установка максимальной длины поля
            this.maxLength = maxLength;
        }

        /// <summary>
        /// Конструктор класса FieldBin.
        /// </summary>
        /// <param name="val">Значение поля.</param>
        public FieldBin(byte[] val)
        {
            // The caller's array is kept as it is, not copied, so later changes to it change the
            // field.
            this.val = val;
            //установка длины поля в длину данных
            this.maxLength = val.Length;
        }
        #region Свойства
            /// <summary>
            /// Значение поля в виде класса Object.
            /// </summary>
            /// <remarks>Размер поля переопределяется в процессе установки значения. При записи в поле значения, размер которого больше,
            /// чем максимальный, задаенный в конструкторе, генерируется исключение.</remarks>
            public override object ObjectValue
            {
                get { return Value;}
                set{
                    if (value == null || value is DBNull)
                    {
                        // Null or DBNull is stored as an empty array, with no separate null flag;
                        // it saves as length 0.
                        val = new byte[0];
                        return;
                    }
                    byte[] tmpVal = (byte[])value;
                    if (tmpVal.Length > maxLength)
                    {
                        string imputMes = String.Format(CultureStrings.BinValueTooLong, maxLength);
                        throw new ArgumentException(imputMes);
                    }
                    Value = tmpVal;
                }
            }

            /// <summary>
            /// Индикатор того, поддерживает ли тип поля значение NULL.
            /// </summary>
            public override bool SupportNull{ get{ return true;}}
        #endregion

        #region Методы
            /// <summary>
            /// Сохраняет внутреннее представление поля в массив заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, куда необходимо сохранить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой необходимо начинать сохранение.</param>
            public override void SaveBytes(byte[] arr, int pos)
            {
                // Layout: a four-byte length in platform byte order, then exactly that many data
                // bytes. Example: 3 bytes take 4 + 3 = 7, as GetByteSize gives.
                BitConverter.GetBytes(val.Length).CopyTo(arr, pos);
                Array.Copy(val, 0, arr, pos + dWordSize, val.Length);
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

                // The length from the data is checked against the maximum and the bytes left in arr
                // before copying, so a damaged prefix cannot read or write out of bounds.
                int length = BitConverter.ToInt32(arr, pos);
                if (length < 0 || length > maxLength || length > arr.Length - pos - dWordSize)
                    throw new ParserException(String.Format(CultureStrings.BinValueTooLong, maxLength));
                // val is replaced by a buffer of exactly length bytes, so DataLength reports the
                // loaded length.
                val = new byte[length];
                Array.Copy(arr, pos + dWordSize, val, 0, length);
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
                byte[] tmpArr = BitConverter.GetBytes(val.Length);
                fileStream.Seek(pos, SeekOrigin.Begin);
                fileStream.Write(tmpArr, 0, tmpArr.Length);
                // After the length prefix, the stream is already in position, so the data follows
                // without another seek.
                fileStream.Write(val, 0 , val.Length);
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
                fileStream.Read(tmpArr, 0, dWordSize);
                int length = BitConverter.ToInt32(tmpArr, 0);
                // Unlike the array form there is no check against the file's remaining size; a
                // short file gives a partial read.
                if (length < 0 || length > maxLength)
                    throw new ParserException(String.Format(CultureStrings.BinValueTooLong, maxLength));
                // The return value of Read is not checked; as with the array load, val is replaced
                // by a buffer of exactly length bytes.
                val = new byte[length];
                fileStream.Read(val, 0 , length);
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
            /// Значение бинарного поля.
            /// </summary>
            /// <remarks>Размер поля переопределяется в процессе установки значения. При записи в поле значения, размер которого больше,
            /// чем максимальный, задаенный в конструкторе, генерируется исключение.</remarks>
            public byte[] Value
            {
                get { return val; }
                set{
                    // A null value throws NullReferenceException here, whereas ObjectValue turns
                    // null into an empty array.
                    if (value.Length > maxLength)
                    {
                        string tmpMes = String.Format(CultureStrings.BinValueTooLong, maxLength);
                        throw new ArgumentException(tmpMes);
                    }
                    val = value;
                }
            }            

            /// <summary>
            /// Длина, которую занимают данные в поле.
            /// </summary>
            public int DataLength
            {
                get{return val.Length;}
            }

            /// <summary>
            /// Длина, выделенная под буфер данных.
            /// </summary>
            public int MaxLength
            {
                get{return maxLength;}                
            }

            /// <summary>
            /// Тип поля.
            /// </summary>
            public override FieldTypeEnum FieldType
            {
                get { return FieldTypeEnum.eBin;}
            }
            
            /// <summary>
            /// Возвращает количество байт, необходимых для хранения указанного значения поля.
            /// </summary>
            /// <param name="length">Длина значения для сохранения.</param>
            /// <returns>Длина сохраняемого значения в байтах.</returns>
            public static int GetByteSize(int length)
            {
                // The four-byte length prefix plus the data. Example: length 10 gives 14.
                return dWordSize + length;
            }

            /// <summary>
            /// Возвращает длину значения, при его сохранении указанным им количеством байт.
            /// </summary>
            /// <param name="byteSize">Размер значения при сохранении в байтах.</param>
            /// <returns>Длина сохраняемого значения.</returns>
            public static int GetLength(int byteSize)
            {
                // The inverse of GetByteSize. Example: 14 gives 10; a byteSize under 4 gives a
                // negative result.
                return byteSize - dWordSize;
            }
        #endregion
    }
}

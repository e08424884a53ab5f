using System;
using System.IO;
using System.Text;
namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
    /// <summary>
    /// Класс, представляющий одно поле из записи.
    /// </summary>
    public abstract class Field
    {
        #region Константы
            /// <summary>
            /// Максимальная длина строкового представления значения поля типа Bool.
            /// </summary>
            protected const int boolStringLength = 5;
        
             /// <summary>
            /// Максимальная длина строкового представления значения поля типа Byte.
            /// </summary>
            protected const int byteStringLength = 4;

            /// <summary>
            /// Максимальная длина строкового представления значения поля типа Word.
            /// </summary>
            protected const int wordStringLength = 6;

            /// <summary>
            /// Максимальная длина строкового представления значения поля типа DWord.
            /// </summary>
            protected const int dWordStringLength = 11;

            /// <summary>
            /// Максимальная длина строкового представления значения поля типа QWord.
            /// </summary>
            protected const int qWordStringLength = 20;

            /// <summary>
            /// Максимальная длина строкового представления значения поля типа Single.
            /// </summary>
            protected const int singleStringLength = 12;

            /// <summary>
            /// Максимальная длина строкового представления значения поля типа Double.
            /// </summary>
            protected const int doubleStringLength = 21;
        
            /// <summary>
            /// Максимальная длина строкового представления значения поля типа Decimal.
            /// </summary>
            protected const int decimalStringLength = 30;
        
            /// <summary>
            /// Размер поля Bool в байтах.
            /// </summary>
            protected const int boolSize = 1;

            /// <summary>
            /// Размер поля Word в байтах.
            /// </summary>
            protected const int wordSize = 2;

            /// <summary>
            /// Размер поля DWord в байтах.
            /// </summary>
            protected const int dWordSize = 4;

            /// <summary>
            /// Размер поля QWord в байтах.
            /// </summary>
            protected const int qWordSize = 8;

            /// <summary>
            /// Размер поля Single в байтах.
            /// </summary>
            protected const int singleSize = 4;

            /// <summary>
            /// Размер поля Double в байтах.
            /// </summary>
            protected const int doubleSize = 8;

            /// <summary>
            /// Размер поля Decimal в байтах.
            /// </summary>
            protected const int decimalSize = 16;

            /// <summary>
            /// Размер индикатора отсутствия значения.
            /// </summary>
            protected const int nullSize = 1;
            /// <summary>
            /// Размер поля Bool с учетом индикатора отсутствия значения.
            /// </summary>
            protected const int boolNullSize = boolSize + nullSize;

            /// <summary>
            /// Размер поля Word с учетом индикатора отсутствия значения.
            /// </summary>
            protected const int wordNullSize = wordSize + nullSize;

            /// <summary>
            /// Размер поля DWord с учетом индикатора отсутствия значения.
            /// </summary>
            protected const int dWordNullSize = dWordSize + nullSize;

            /// <summary>
            /// Размер поля QWord с учетом индикатора отсутствия значения.
            /// </summary>
            protected const int qWordNullSize = qWordSize + nullSize;

            /// <summary>
            /// Размер поля Single с учетом индикатора отсутствия значения.
            /// </summary>
            protected const int singleNullSize = singleSize + nullSize;

            /// <summary>
            /// Размер поля Double с учетом индикатора отсутствия значения.
            /// </summary>
            protected const int doubleNullSize = doubleSize + nullSize;

            /// <summary>
            /// Размер поля Decimal с учетом индикатора отсутствия значения.
            /// </summary>
            protected const int decimalNullSize = decimalSize + nullSize;

            /// <summary>
            /// Strings are stored as their encoded bytes followed by one encoded NUL character;
            /// readers cut the decoded text at its first occurrence.
            /// </summary>
            private const string stringTerminator = "\x00";
        #endregion

        #region Свойства
            /// <summary>
            /// Тип поля.
            /// </summary>
            public abstract FieldTypeEnum FieldType{get;}
            /// <summary>
            /// Значение поля в виде класса Object.
            /// </summary>
            public abstract object ObjectValue{get; set;}

            /// <summary>
            /// Индикатор того, поддерживает ли тип поля значение NULL.
            /// </summary>
            public abstract bool SupportNull{get;}
        #endregion

        #region Методы
            /// <summary>
            /// Сохраняет внутреннее представление поля в массив заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, куда необходимо сохранить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой необходимо начинать сохранение.</param>
            public abstract void SaveBytes(byte[] arr, int pos);

            /// <summary>
            /// Сохраняет внутреннее представление поля в массив заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, куда необходимо сохранить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой необходимо начинать сохранение.</param>
            /// <param name="strEncoding">Кодировка для строковых полей.</param>
            public abstract void SaveBytes(byte[] arr, int pos, int strEncoding);

            /// <summary>
            /// Загружает внутреннее представление поля из массива заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, откуда необходимо загрузить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой начинается сохраненное внутреннее представление поля.</param>
            public abstract void LoadVal(byte[] arr, int pos);

            /// <summary>
            /// Загружает внутреннее представление поля из массива заданной длины.
            /// </summary>
            /// <param name="arr">Массив байт, откуда необходимо загрузить внутреннее представление поля.</param>
            /// <param name="pos">Позиция в массиве, с которой начинается сохраненное внутреннее представление поля.</param>
            /// <param name="strEncoding">Кодировка для строковых полей.</param>
            public abstract void LoadVal(byte[] arr, int pos, int strEncoding);

            /// <summary>
            /// Сохраняет внутреннее представление поля в файл заданной длины.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, с которой необходимо начинать сохранение.</param>
            public abstract void SaveBytes(FileStream fileStream, int pos);

            /// <summary>
            /// Сохраняет внутреннее представление поля в файл заданной длины.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, с которой необходимо начинать сохранение.</param>
            /// <param name="strEncoding">Кодировка для строковых полей.</param>
            public abstract void SaveBytes(FileStream fileStream, int pos, int strEncoding);

            /// <summary>
            /// Загружает внутреннее представление поля из файла.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, с которой начинается сохраненное внутреннее представление поля.</param>
            public abstract void LoadVal(FileStream fileStream, int pos);

            /// <summary>
            /// Загружает внутреннее представление поля из файла.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, с которой начинается сохраненное внутреннее представление поля.</param>
            /// <param name="strEncoding">Кодировка для строковых полей.</param>
            public abstract void LoadVal(FileStream fileStream, int pos, int strEncoding);
        #endregion

        #region Вспомогательные методы
            /// <summary>
            /// Сохраняет строку произвольной длины в массиве байт.
            /// </summary>
            /// <param name="val">Строковое значение поля.</param>
            /// <param name="arr">Массив, в который необходимо его сохранить.</param>
            /// <param name="pos">Позиция в массиве, с которой необходимо начинать сохранение.</param>
            /// <param name="encoding">Кодировка строкового поля.</param>
            protected static void SaveBytes(string val, byte[] arr, int pos,int encoding)
            {
                //определение кодировки
                Encoding curEnc = System.Text.Encoding.GetEncoding(encoding);
                // Encodes straight into the caller's array, so arr must already have room from pos
                // for the encoded text plus the terminator; GetStringByteSize gives that room.
                int strByteLength = curEnc.GetBytes(val,0,val.Length,arr,pos);
                // The terminator is written at the byte offset just past the text, so for a
                // two-byte encoding it takes two bytes rather than one.
                curEnc.GetBytes(stringTerminator, 0, stringTerminator.Length, arr, pos + strByteLength);  
            }

            /// <summary>
            /// Загружает строку произвольной длины из массива байт.
            /// </summary>
            /// <param name="arr">Массив, из которого необходимо ее загрузить.</param>
            /// <param name="pos">Позиция в массиве, с которой начинается сохраненное внутреннее представление поля.</param>
            /// <param name="length">Длина поля.</param>
            /// <param name="encoding">Кодировка строкового поля.</param>
            /// <returns>Загруженная строка.</returns>
            protected static string LoadValString(byte[] arr, int pos, int length,int encoding)
            {
                // The whole reserved block is decoded, not only up to the terminator, so the bytes
                // after the terminator are decoded too and then dropped.
                Encoding curEnc = System.Text.Encoding.GetEncoding(encoding);
                // The field length here is in characters; it is turned into the same byte budget
                // the writer used, so reader and writer must agree on length and encoding.
                int byteLength = GetStringByteSize(length,encoding);
                string val = curEnc.GetString(arr, pos, byteLength);
                // If no terminator is found, IndexOf returns -1 and Substring throws, so a block
                // without a NUL inside its reserved size cannot be read.
                int terminatorPos = val.IndexOf(stringTerminator, StringComparison.Ordinal);
                return val.Substring(0,terminatorPos);
            }

            /// <summary>
            /// Сохраняет строку произвольной длины в файл.
            /// </summary>
            /// <param name="val">Строковое значение поля.</param>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, с которой необходимо начинать сохранение.</param>
            /// <param name="encoding">Кодировка строкового поля.</param>
            protected static void SaveBytes(string val, FileStream fileStream, int pos, int encoding)
            {
                // The file form writes only the encoded text and terminator, with no padding up to
                // GetStringByteSize, so the bytes after it in the file are left untouched.
                Encoding curEnc = System.Text.Encoding.GetEncoding(encoding);
                byte[] tmpArr = curEnc.GetBytes(val);
                // Each write seeks first, so pos is absolute from the start of the file and does
                // not depend on where the stream was left.
                fileStream.Seek(pos, SeekOrigin.Begin);
                fileStream.Write(tmpArr, 0, tmpArr.Length);   
                tmpArr = curEnc.GetBytes(stringTerminator);
                fileStream.Write(tmpArr, 0, tmpArr.Length);
            }

            /// <summary>
            /// Загружает строку произвольной длины из файла.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, с которой начинается сохраненное внутреннее представление поля.</param>
            /// <param name="length">Длина поля.</param>
            /// <param name="encoding">Кодировка строкового поля.</param>
            /// <returns>Загруженная строка.</returns>
            protected static string LoadValString(FileStream fileStream, int pos, int length, int encoding)
            {
                // The read takes a full GetStringByteSize block even if the stored text is
                // shorter, so the file must extend that far past pos or the tail stays zero.
                Encoding curEnc = System.Text.Encoding.GetEncoding(encoding);
                int byteLength = GetStringByteSize(length,encoding);
                byte[] arr = new byte[byteLength];
                fileStream.Seek(pos, SeekOrigin.Begin);
                // The count returned by Read is not checked; a short read leaves the rest of the
                // buffer at zero, and those zeros decode as a terminator.
                fileStream.Read(arr, 0, byteLength);
                string val = curEnc.GetString(arr, 0, byteLength);
                int terminatorPos = val.IndexOf(stringTerminator, StringComparison.Ordinal);
                return val.Substring(0,terminatorPos); 
            }

            /// <summary>
            /// Вычисляет необходимый размер для сохранения строки произвольной длины.
            /// </summary>
            /// <param name="fieldLength">Длина поля.</param>
            /// <param name="encoding">Кодировка строкового поля.</param>
            /// <returns>Размер строки при сохранении в байтах.</returns>
            protected static int GetStringByteSize(int fieldLength,int encoding)
            {
                Encoding curEnc = System.Text.Encoding.GetEncoding(encoding);
                // Two extra bytes are reserved beyond the maximum for fieldLength characters,
                // which leaves room for the terminator even in a two-byte encoding. Example: 10
                // characters in a single-byte code page give 11 + 2 = 13 bytes, because
                // GetMaxByteCount itself adds one for a leftover surrogate.
                int byteLength = curEnc.GetMaxByteCount(fieldLength) + 2;
                return byteLength;
            } 

            /// <summary>
            /// Устанавливает индикатор наличия или отсутствия значения поля NLL в массиве байт.
            /// </summary>
            /// <param name="arr">Массив байт, в котором должен быть сохранен индикатор.</param>
            /// <param name="pos">Позиция в массиве, по которой должен быть сохранен индикатор.</param>
            /// <param name="isNull">Индикатор отсутствия значения NULL, который необходимо сохранить.</param>
            protected static void SetIsNull(byte[] arr, int pos, bool isNull)
            {
                // The flag byte is 1 for null and 0 for a value; LoadIsNull accepts only these two
                // bytes.
                if (isNull == true)
                    //устанавливается 1
                    arr[pos] = 1; 
                else
                    arr[pos] = 0; //записывается 0
            }
        
            /// <summary>
            /// Устанавливает индикатор наличия или отсутствия значения поля NLL в файле.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, по которой должен быть сохранен индикатор.</param>
            /// <param name="isNull">Индикатор отсутствия значения NULL, который необходимо сохранить.</param>
            protected static void SetIsNull(FileStream fileStream, int pos, bool isNull)
            {
                fileStream.Seek(pos, SeekOrigin.Begin);
                // A new array starts out zeroed, so the not-null case writes 0 without an explicit
                // branch.
                byte[] tmpArr = new byte[nullSize];
                if (isNull == true)
                     //устанавливается 1
                    tmpArr[0] = 1;  
                fileStream.Write(tmpArr, 0, tmpArr.Length);
            }

            /// <summary>
            /// Загружает значение индикатора наличия или отсутствия значения поля NLL из массива байт.
            /// </summary>
            /// <param name="arr">Массив байт, из которого необходимо загрузить индикатор.</param>
            /// <param name="pos">Позиция в массиве, по которой он начинается.</param>
            /// <returns>Значение признака отсутствия значения.</returns>
            protected static bool LoadIsNull(byte[] arr, int pos)
            {
                if (arr[pos] == 0 )
                    return false;
                else if (arr[pos] == 1)
                    return true;
                // Any byte other than 0 or 1 is treated as corrupt data rather than read as true.
                throw new ParserException(CultureStrings.InvalidNullFlag);                
            }
        
            /// <summary>
            /// Загружает значение индикатора наличия или отсутствия значения поля NLL из файла.
            /// </summary>
            /// <param name="fileStream">Поток, указывающий на файл.</param>
            /// <param name="pos">Позиция в файле, по которой он начинается.</param>
            /// <returns>Значение признака отсутствия значения.</returns>
            protected static bool LoadIsNull(FileStream fileStream, int pos)
            {
                byte[] tmpArr = new byte[nullSize];
                fileStream.Seek(pos, SeekOrigin.Begin);
                fileStream.Read(tmpArr, 0, tmpArr.Length);
                if (tmpArr[0] == 0 )
                    return false;
                else if (tmpArr[0] == 1)
                    return true;
                // As in the array form, any other byte means the data is broken, and a short read
                // at end of file shows up here as 0, that is, not null.
                throw new ParserException(CultureStrings.InvalidNullFlag);
            }

            /// <summary>
            /// Производит проверку строкового значения на соответствие заданной максимальной длине.
            /// </summary>
            /// <remarks>Если строка имеет больше дял,чем указана, генерируется исключение.</remarks>
            /// <param name="val">Проверяемая строка.</param>
            /// <param name="maxLength">Максимальное количество символов.</param>
            protected static void CheckMaxLength(string val, int maxLength)
            {
                // The limit counts characters, not encoded bytes, in line with GetStringByteSize
                // taking a character count.
                if (val.Length > maxLength)
                {
                    // The string that is too long is put into the message in full.
                    string mes = String.Format(CultureStrings.StringValueTooLong, val, maxLength);
                    throw new ArgumentException(mes);
                }
            }
            #endregion
    }
}

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
    using System;
    using System.Data;
    using System.IO;

    /// <summary>
    /// Класс для работы с знаковым однобайтовым полем, способным иметь значение NULL.
    /// </summary>
    public class Field8Null : Field
    {
        ///<summary>
        /// Значение поля.
        ///</summary>
        private sbyte val;

        /// <summary>
        /// Является ли поле NULL.
        /// </summary>
        private bool isNull;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public Field8Null()
                : this(0)
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="val">Значение.</param>
        public Field8Null(sbyte val)
        {
            // Goes through the property so a new field starts non-null with value 0.
            this.Value = val;
        }

        /// <summary>
        /// Значение поля.
        /// </summary>
        public override object ObjectValue
        {
            get
            {
                return this.isNull ? null : (object)this.Value;
            }

            set
            {
                if (value == null || value is System.DBNull)
                {
                    this.isNull = true;
                    return;
                }

                // Convert.ToSByte accepts any convertible value, such as an int or a numeric
                // string, and throws OverflowException outside -128..127; for example, 200 fails.
                this.Value = Convert.ToSByte(value);
            }
        }

        /// <summary>
        /// Поддерживает ли поле значения NULL.
        /// </summary>
        public override bool SupportNull
        {
            get
            {
                return true;
            }
        }

        ///<summary>
        /// Сохранить значение в буффер.
        ///</summary>
        ///<param name="arr">Буффер.</param>
        ///<param name="pos">Смещение.</param>
        public override void SaveBytes(byte[] arr, int pos)
        {
            SetIsNull(arr, pos, this.isNull);
            if (!this.isNull)
            {
                // The sbyte is widened to Int16 and stored in 2 bytes after the flag, so -1 is
                // written as FF FF on a little-endian machine. This matches the 3-byte size.
                BitConverter.GetBytes((Int16)this.val).CopyTo(arr, pos + 1);
            }
        }

        /// <summary>
        /// Сохранить значение в буффер.
        /// </summary>
        /// <param name="arr">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        /// <param name="strEncoding">Кодировка строковых данных.</param>
        public override void SaveBytes(byte[] arr, int pos, int strEncoding)
        {
            this.SaveBytes(arr, pos);
        }

        ///<summary>
        /// Загрузить значение из буффера.
        ///</summary>
        ///<param name="arr">Буффер.</param>
        ///<param name="pos">Смещение.</param>
        public override void LoadVal(byte[] arr, int pos)
        {
            this.isNull = LoadIsNull(arr, pos);
            if (!this.isNull)
            {
                // Only the low byte of the stored Int16 survives the cast back; for example,
                // 0x0105 reads as 5.
                this.val = (sbyte)BitConverter.ToInt16(arr, pos + 1);
            }
        }

        /// <summary>
        /// Загрузить значение из буффера.
        /// </summary>
        /// <param name="arr">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        /// <param name="strEncoding">Кодировка строковых данных.</param>
        public override void LoadVal(byte[] arr, int pos, int strEncoding)
        {
            this.LoadVal(arr, pos);
        }

        /// <summary>
        /// Сохранить значение в буффер.
        /// </summary>
        /// <param name="fileStream">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        public override void SaveBytes(FileStream fileStream, int pos)
        {
            SetIsNull(fileStream, pos, this.isNull);
            if (this.isNull)
            {
                return;
            }

            byte[] temp = BitConverter.GetBytes((Int16)this.val);
            fileStream.Seek(pos + 1, SeekOrigin.Begin);
            fileStream.Write(temp, 0, temp.Length);
        }

        /// <summary>
        /// Сохранить значение в буффер.
        /// </summary>
        /// <param name="fileStream">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        /// <param name="strEncoding">Кодировка строковых данных.</param>
        public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)
        {
            this.SaveBytes(fileStream, pos);
        }

        /// <summary>
        /// Загрузить значение из буффера.
        /// </summary>
        /// <param name="fileStream">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        public override void LoadVal(FileStream fileStream, int pos)
        {
            this.isNull = LoadIsNull(fileStream, pos);
            if (this.isNull)
            {
                return;
            }

            // The 2 bytes match the Int16 written by SaveBytes, not the 1-byte sbyte.
            byte[] temp = new byte[2];
            fileStream.Seek(pos + 1, SeekOrigin.Begin);
            fileStream.Read(temp, 0, 2);
            this.val = (sbyte)BitConverter.ToInt16(temp, 0);
        }

        /// <summary>
        /// Загрузить значение из буффера.
        /// </summary>
        /// <param name="fileStream">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        /// <param name="strEncoding">Кодировка строковых данных.</param>
        public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
        {
            this.LoadVal(fileStream, pos);
        }

        ///<summary>
        ///Значение
        ///</summary>
        public sbyte Value
        {
            get
            {
                if (this.isNull)
                {
                    throw new ParserException(CultureStrings.RequestedFieldIsNull);
                }

                return this.val;
            }

            set
            {
                this.val = value;
                this.isNull = false;
            }
        }

        ///<summary>
        /// Тип поля.
        ///</summary>
        public override FieldTypeEnum FieldType
        {
            get
            {
                return FieldTypeEnum.eInt8Null;
            }
        }

        /// <summary>
        /// Является ли поле NULL.
        /// </summary>
        public bool IsNull
        {
            get
            {
                return this.isNull;
            }

            set
            {
                // Any change to IsNull resets the value to 0.
                this.isNull = value;
                this.val = 0;
            }
        }

        ///<summary>
        /// Размер поля.
        ///</summary>
        public static int GetByteSize()
        {
            // 1 flag byte plus the sbyte widened to 2 bytes.
            return wordNullSize;   // 1 + 2 байта
        }
    }
}

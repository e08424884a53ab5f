namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
    using System;
    using System.Data;
    using System.IO;

    /// <summary>
    /// Класс для работы с TimeSpan полем, способным иметь значения NULL.
    /// </summary>
    public class FieldTimeSpanNull : Field
    {
        /// <summary>
        /// Значение как TimeSpan Ticks.
        /// </summary>
        private long val;

        /// <summary>
        /// Является ли поле NULL.
        /// </summary>
        private bool isNull;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public FieldTimeSpanNull()
            : this(TimeSpan.FromTicks(0))
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="val">Значение поля.</param>
        public FieldTimeSpanNull(TimeSpan val)
        {
            // The value is set through the property so isNull is cleared; the default constructor
            // gives a zero, non-null span.
            this.Value = val;
        }

        ///<summary>
        /// Значение поля (TimeSpan).
        ///</summary>
        public override object ObjectValue
        {
            get
            {
                return this.isNull ? null : (object)this.Value;
            }

            set
            {
                // Null and DBNull both mark the field null. The stored ticks are left unchanged
                // and are not written while the field is null.
                if (value == null || value is DBNull)
                {
                    this.isNull = true;
                    return;
                }

                // Only a boxed TimeSpan is accepted; unlike Field8Null, no conversion is tried.
                if (!(value is TimeSpan))
                {
                    throw new ArgumentException(string.Format(CultureStrings.InvalidDataType, value.GetType()));
                }

                this.Value = (TimeSpan)value;
            }
        }

        /// <summary>
        /// Поддерживает ли поле значения NULL.
        /// </summary>
        public override bool SupportNull
        {
            // The field stores nulls, so callers that check SupportNull treat this type as
            // nullable.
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
            // Layout: byte 0 is the null flag and bytes 1 to 8 hold the Int64 ticks in the
            // machine's byte order. Nine bytes are reserved even when the field is null.
            SetIsNull(arr, pos, this.isNull);
            if (!this.isNull)
            {
                // When the field is null, the 8 value bytes are not written, so whatever the
                // buffer already held stays there.
                BitConverter.GetBytes(this.val).CopyTo(arr, pos + 1);
            }
        }

        /// <summary>
        /// Сохранить значение в буффер.
        /// </summary>
        /// <param name="arr">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        /// <param name="strEncoding">Кодировка строковых данных.</param>
        /// <remarks>Для TimeSpan не имеет смысла.</remarks>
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
                // When the flag says null, val keeps its previous value, but Value throws while
                // isNull is set.
                this.val = BitConverter.ToInt64(arr, pos + 1);
            }
        }

        /// <summary>
        /// Загрузить значение из буффера.
        /// </summary>
        /// <param name="arr">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        /// <param name="strEncoding">Кодировка строковых данных.</param>
        /// <remarks>Для TimeSpan не имеет смысла.</remarks>
        public override void LoadVal(byte[] arr, int pos, int strEncoding)
        {
            this.LoadVal(arr, pos);
        }

        ///<summary>
        /// Сохранить значение в буффер.
        ///</summary>
        ///<param name="fileStream">Буффер.</param>
        ///<param name="pos">Смещение.</param>
        public override void SaveBytes(FileStream fileStream, int pos)
        {
            SetIsNull(fileStream, pos, this.isNull);
            if (this.isNull)
            {
                return;
            }

            byte[] temp = BitConverter.GetBytes(this.val);
            // The stream is positioned explicitly after the flag byte. This relies on SetIsNull
            // having written just one byte at pos.
            fileStream.Seek(pos + 1, SeekOrigin.Begin);
            fileStream.Write(temp, 0, temp.Length);
        }

        /// <summary>
        /// Сохранить значение в буффер.
        /// </summary>
        /// <param name="fileStream">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        /// <param name="strEncoding">Кодировка строковых данных.</param>
        /// <remarks>Для TimeSpan не имеет смысла.</remarks>
        public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)
        {   
            this.SaveBytes(fileStream, pos);
        }

        ///<summary>
        /// Загрузить значение из буффера.
        ///</summary>
        ///<param name="fileStream">Буффер.</param>
        ///<param name="pos">Смещение.</param>
        public override void LoadVal(FileStream fileStream, int pos)
        {
            this.isNull = LoadIsNull(fileStream, pos);
            if (this.isNull)
            {
                return;
            }

            byte[] temp = new byte[8];
            fileStream.Seek(pos + 1, SeekOrigin.Begin);
            // The number of bytes read is not checked, so a short file leaves trailing zeros in
            // temp.
            fileStream.Read(temp, 0, 8);
            this.val = BitConverter.ToInt64(temp, 0);
        }

        /// <summary>
        /// Загрузить значение из буффера.
        /// </summary>
        /// <param name="fileStream">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        /// <param name="strEncoding">Кодировка строковых данных.</param>
        /// <remarks>Для TimeSpan не имеет смысла.</remarks>
        public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
        {
            this.LoadVal(fileStream, pos);
        }

        ///<summary>
        ///Значение
        ///</summary>
        public TimeSpan Value
        {
            get
            {
                if (this.isNull)
                {
                    throw new ParserException(CultureStrings.RequestedFieldIsNull);
                }

                // Ticks are 100 ns units; for example, 10,000,000 ticks is 1 second.
                return TimeSpan.FromTicks(this.val);
            }

            set
            {
                this.val = value.Ticks;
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
                return FieldTypeEnum.eTimeSpanNull;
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
                // Setting IsNull to false also resets the value to zero, so IsNull = false gives
                // TimeSpan.Zero, not the old value.
                this.isNull = value;
                this.val = 0;
            }
        }

        ///<summary>
        /// Размер поля.
        ///</summary>
        public static int GetByteSize()
        {
            // 1 flag byte plus 8 bytes of Int64 ticks.
            return qWordNullSize; // byte + 8 byte
        }
    }
}

/*
 * Stores a 64-bit integer that may be null and copies it to and from byte arrays or file streams
 * at a given offset. Each record is a null marker at pos, handled by the base helpers, followed by
 * the eight BitConverter bytes of the value at pos+1, which are written or read only when not
 * null. Value and ObjectValue share the same private number and null flag, and the encoding
 * overloads ignore the encoding.
 */
using System;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
    /// <summary>
    /// ’десятичное число типа Int64 или null
    /// </summary>
    public class Field64Null : Field
	{
        private Int64 val;
        /// <summary>
        /// Null flag; setting Value clears it, so a new field holds 0 and is not null.
        /// </summary>
        private Boolean isNull = false;

        /// <summary>
        /// ’десятичное целое число типа Int64 или null
        /// </summary>
        public Field64Null() : this(0)
        {
        }

        /// <summary>
        /// ’ешированное десятичное целое число типа Int64 или null
        /// </summary>
        /// <param name="val"></param>
        public Field64Null(Int64 val)
        {
            this.Value = val;
        }

        public override Object ObjectValue
        {
            get { return isNull ? null : (Object)Value; }
            set { 
                // Both null and DBNull mark the field null; the stored number is kept, but Value
                // throws until a new value is set.
                if (value == null || value is DBNull) {
                    isNull = true;
                } else {
                    // Other input goes through Convert.ToInt64, so the string "42" becomes 42 and
                    // the double 3.7 rounds to 4.
                    this.Value = Convert.ToInt64(value);
                }
            }
        }

        public override Boolean SupportNull { get { return true; } }

        public override void SaveBytes(Byte[] arr, Int32 pos)
        {
            SetIsNull(arr, pos, isNull);
            // When null, the eight value bytes at pos+1 are left as they were.
            if (!isNull)
                BitConverter.GetBytes(val).CopyTo(arr, pos+1);
        }

        public override void SaveBytes(Byte[] arr, Int32 pos, Int32 strEncoding)
        {
            SaveBytes(arr, pos);
        }

        public override void LoadVal(Byte[] arr, Int32 pos)
        {
            isNull = LoadIsNull(arr, pos);
            if (!isNull)
                val = BitConverter.ToInt64(arr, pos+1);
        }

        public override void LoadVal(Byte[] arr, Int32 pos, Int32 strEncoding)
        {
            LoadVal(arr, pos);
        }

        public override void SaveBytes(System.IO.FileStream fileStream, Int32 pos) 
		{
            SetIsNull(fileStream, pos, this.isNull);
			if (this.isNull )
				return;

			byte[] arr = BitConverter.GetBytes(this.val);
			fileStream.Seek(pos+1, System.IO.SeekOrigin.Begin);
            fileStream.Write(arr,0,arr.Length);

		}

        public override void SaveBytes(System.IO.FileStream fileStream, Int32 pos, Int32 strEncoding)
        {
            SaveBytes(fileStream, pos);
        }

        public override void LoadVal(System.IO.FileStream fileStream, Int32 pos)
        {
			this.isNull = LoadIsNull(fileStream, pos);
			if (this.isNull)
				return;

			byte[] arr = new byte[8];
			fileStream.Seek(pos+1, System.IO.SeekOrigin.Begin);
			// Reads eight bytes and decodes them in the machine's byte order, the same order
			// BitConverter uses when saving.
			fileStream.Read(arr, 0, 8);
			this.val = BitConverter.ToInt64(arr, 0);
		}

        public override void LoadVal(System.IO.FileStream fileStream, Int32 pos, Int32 strEncoding)
        {
            LoadVal(fileStream, pos);
        }

        /// <summary>
        /// «начение
        /// </summary>
        public Int64 Value
        {
            set { this.val = value; this.isNull = false; }
            get { 
                if (this.isNull)
                    throw new ParserException(CultureStrings.RequestedFieldIsNull);

                return this.val; 
            }
        }

        /// <summary>
        /// ќпределение типа пол€
        /// </summary>
        public override FieldTypeEnum FieldType { get { return FieldTypeEnum.eInt64Null; } }

        /// <summary>
        /// ”станавливает или получает признак неинициализированного значени€ пол€ единицей
        /// </summary>
        public Boolean IsNull
        {
            get { return this.isNull; }
            // Setting the flag either way resets the stored number to 0.
            set { this.isNull = value; this.val = 0; }
        }

        /// <summary>
        /// ¬ерносит байтовый размер значени€
        /// </summary>
        public static Int32 GetByteSize()
        {
            // The size comes from the base class constant rather than being computed here.
            return qWordNullSize;
        }
    }
}

/*
 * Stores a nullable DateTime as a tick count plus a null flag. It copies both to or from a byte
 * array or a FileStream at an absolute offset. The base-class helpers handle the null indicator at
 * pos, and the 8 tick bytes follow at pos + 1. When the field is null, only the indicator is
 * written or read, so the tick bytes in the target are left as they were. The overloads that take
 * strEncoding forward unchanged, because a date needs no text encoding.
 */
using System;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
    // 1 - null indicator + 8 - DateTime
    public class FieldDateTimeNull : Field
    {
        /// <summary>
        /// Ticks of the held DateTime. They are meaningful only while isNull is false; a null field
        /// still keeps the last ticks here.
        /// </summary>
        private long val;
        private bool isNull;

        /// <summary>
        /// A default instance holds the current local time, not null.
        /// </summary>
        public FieldDateTimeNull()
            : this(DateTime.Now)
        {
        }

        public FieldDateTimeNull(DateTime val)
        {
            Value = val;
        }

        public override object ObjectValue
        {
            get
            {
                if (isNull)
                {
                    return null;
                }
                return Value;
            }
            set
            {
                // Null or DBNull only raises the flag and leaves val alone. Any other value must
                // cast to DateTime, or the cast throws InvalidCastException.
                if ((value == null) || (value is DBNull))
                {
                    isNull = true;
                    return;
                }
                Value = (DateTime)value;
            }
        }

        public override bool SupportNull
        {
            get
            {
                return true;
            }
        }

        public override void SaveBytes(byte[] arr, int pos)
        {
            SetIsNull(arr, pos, isNull);
            // A null field writes no tick bytes, so pos + 1 to pos + 8 keep whatever the array
            // already held.
            if (!isNull)
            {
                // BitConverter uses machine byte order for the 8 tick bytes.
                BitConverter.GetBytes(val).CopyTo(arr, pos + 1);
            }
        }

        public override void SaveBytes(byte[] arr, int pos, int strEncoding)
        {
            SaveBytes(arr, pos);
        }

        public override void LoadVal(byte[] arr, int pos)
        {
            isNull = LoadIsNull(arr, pos);
            if (!isNull)
            {
                // On a null indicator, val keeps its previous ticks instead of being reset.
                val = BitConverter.ToInt64(arr, pos + 1);
            }
        }

        public override void LoadVal(byte[] arr, int pos, int strEncoding)
        {
            LoadVal(arr, pos);
        }

        public override void SaveBytes(FileStream fileStream, int pos)
        {
            SetIsNull(fileStream, pos, isNull);
            if (isNull)
            {
                return;
            }

            byte[] arr = BitConverter.GetBytes(val);

            fileStream.Seek(pos + 1, SeekOrigin.Begin);
            fileStream.Write(arr, 0, arr.Length);
        }

        public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)
        {
            SaveBytes(fileStream, pos);
        }

        public override void LoadVal(FileStream fileStream, int pos)
        {
            isNull = LoadIsNull(fileStream, pos);
            if (isNull)
            {
                return;
            }

            // Reads the 8 tick bytes that follow the indicator byte.
            byte[] arr = new byte[8];

            fileStream.Seek(pos + 1, SeekOrigin.Begin);
            fileStream.Read(arr, 0, 8);
            val = BitConverter.ToInt64(arr, 0);
        }

        public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
        {
            LoadVal(fileStream, pos);
        }

        public DateTime Value
        {
            get
            {
                if (isNull)
                {
                    throw new ParserException(CultureStrings.RequestedFieldIsNull);
                }
                // The DateTime is rebuilt from ticks alone, so its Kind is Unspecified whatever
                // Kind was stored.
                return new DateTime(val);
            }
            set
            {
                // Only Ticks is kept, so the incoming DateTime.Kind is dropped.
                val = value.Ticks;
                isNull = false;
            }
        }

        public override FieldTypeEnum FieldType
        {
            get { return FieldTypeEnum.eDateTimeNull; }
        }

        public bool IsNull
        {
            get
            {
                return isNull;
            }
            // Either assignment also overwrites val with the current time. So IsNull = false
            // yields "now" rather than the value held before it was nulled.
            set
            {
                isNull = value;
                val = DateTime.Now.Ticks;
            }
        }

        /// <summary>
        /// Static, so callers can size a layout without creating an instance.
        /// </summary>
        public static int GetByteSize()
        {
            return qWordNullSize;
        }
    }

}

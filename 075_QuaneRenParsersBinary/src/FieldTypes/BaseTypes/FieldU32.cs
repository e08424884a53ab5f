/*
 * Wraps a non-nullable 32-bit unsigned integer and copies its 4 BitConverter bytes to or from a
 * byte array or a FileStream at an absolute offset. ObjectValue rejects null and narrows other
 * inputs with Convert.ToUInt32. The overloads that take strEncoding forward unchanged.
 */
using System;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
    public class FieldU32 : Field
    {
        private uint val;

        public FieldU32()
            : this(0)
        {
        }

        public FieldU32(uint val)
        {
            Value = val;
        }

        public override object ObjectValue
        {
            get
            {
                return Value;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException(CultureStrings.NullNotSupported);
                }
                // Throws OverflowException for values outside 0..uint.MaxValue, such as -1.
                // Fractional values are rounded to the nearest even integer, so 2.5 gives 2 and
                // 3.5 gives 4. DBNull throws InvalidCastException.
                Value = Convert.ToUInt32(value);
            }
        }

        public override bool SupportNull
        {
            get
            {
                return false;
            }
        }

        public override void SaveBytes(byte[] arr, int pos)
        {
            // Writes 4 bytes in machine byte order at pos, with no null indicator.
            BitConverter.GetBytes(val).CopyTo(arr, pos);
        }

        public override void SaveBytes(byte[] arr, int pos, int strEncoding)
        {
            SaveBytes(arr, pos);
        }

        public override void LoadVal(byte[] arr, int pos)
        {
            val = BitConverter.ToUInt32(arr, pos);
        }

        public override void LoadVal(byte[] arr, int pos, int strEncoding)
        {
            LoadVal(arr, pos);
        }

        public override void SaveBytes(FileStream fileStream, int pos)
        {
            byte[] arr = BitConverter.GetBytes(val);

            fileStream.Seek(pos, SeekOrigin.Begin);
            fileStream.Write(arr, 0, arr.Length);
        }

        public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)
        {
            SaveBytes(fileStream, pos);
        }

        public override void LoadVal(FileStream fileStream, int pos)
        {
            // 4 bytes, the width of a uint.
            byte[] arr = new byte[4];

            fileStream.Seek(pos, SeekOrigin.Begin);
            fileStream.Read(arr, 0, 4);
            val = BitConverter.ToUInt32(arr, 0);
        }

        public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
        {
            LoadVal(fileStream, pos);
        }

        public UInt32 Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }

        public override FieldTypeEnum FieldType
        {
            get { return FieldTypeEnum.eUInt32; }
        }

        public static int GetByteSize()
        {
            return dWordSize;
        }
    }
}

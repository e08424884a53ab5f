using System;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
    public class FieldDouble : Field
    {
        private double val;

        public FieldDouble()
            : this(0)
        {
        }

        public FieldDouble(double val)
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
                // Strings are parsed with the current culture. For example, "1,5" becomes 1.5
                // under a culture whose decimal separator is a comma.
                Value = Convert.ToDouble(value);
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
            // Writes 8 bytes in machine byte order starting at pos, with no null indicator in
            // front.
            BitConverter.GetBytes(val).CopyTo(arr, pos);
        }

        public override void SaveBytes(byte[] arr, int pos, int strEncoding)
        {
            SaveBytes(arr, pos);
        }

        public override void LoadVal(byte[] arr, int pos)
        {
            val = BitConverter.ToDouble(arr, pos);
        }

        public override void LoadVal(byte[] arr, int pos, int strEncoding)
        {
            LoadVal(arr, pos);
        }

        public override void SaveBytes(FileStream fileStream, int pos)
        {
            byte[] arr = BitConverter.GetBytes(val);

            // Seeks from the start of the stream, so pos is the same absolute offset used by the
            // array overload.
            fileStream.Seek(pos, SeekOrigin.Begin);
            fileStream.Write(arr, 0, arr.Length);
        }

        public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)
        {
            SaveBytes(fileStream, pos);
        }

        public override void LoadVal(FileStream fileStream, int pos)
        {
            // 8 bytes, the width of a double.
            byte[] arr = new byte[8];

            fileStream.Seek(pos, SeekOrigin.Begin);
            fileStream.Read(arr, 0, 8);
            val = BitConverter.ToDouble(arr, 0);
        }

        public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
        {
            LoadVal(fileStream, pos);
        }

        public Double Value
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
            get { return FieldTypeEnum.eDouble; }
        }

        /// <summary>
        /// Static, so callers can size a layout without creating an instance.
        /// </summary>
        public static int GetByteSize()
        {
            return doubleSize;
        }

    }
}

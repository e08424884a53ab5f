/*
 * Holds one signed 64-bit integer and copies it to and from byte arrays or file streams at a
 * caller-given offset through BitConverter, so byte order follows the machine's endianness. The
 * overloads taking strEncoding ignore it and forward to the plain ones. ObjectValue converts input
 * with Convert.ToInt64 and rejects null.
 */
namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
    public class Field64 : Field
    {
        long val;

        public Field64()
            : this(0)
        {
        }

        public Field64( long val )
        {
            Value = val;
        }

        override public object ObjectValue
        {
            get
            {
                return Value;
            }
            set
            {
                // SupportNull is false, so a null cannot be stored and is rejected here instead.
                if ( null == value )
                    throw new System.ArgumentException(CultureStrings.NullNotSupported);

                // Accepts any convertible input: the string "42" becomes 42, and the double 2.5
                // becomes 2 because Convert rounds halves to even.
                Value = System.Convert.ToInt64(value);
            }
        }

        override public bool SupportNull
        {
            get
            {
                return false;
            }
        }

        override public void SaveBytes( byte[] arr, int pos )
        {
            // Writes eight bytes from pos onward; CopyTo throws if arr has fewer than pos + 8
            // bytes.
            System.BitConverter.GetBytes( val ).CopyTo( arr, pos );
        }

        override public void SaveBytes(byte[] arr, int pos, int strEncoding)
        {
            SaveBytes(arr, pos);
        }

        override public void LoadVal( byte[] arr, int pos )
        {
            val = System.BitConverter.ToInt64( arr, pos );
        }

        override public void LoadVal(byte[] arr, int pos, int strEncoding)
        {
            LoadVal(arr, pos);
        }

        override public void SaveBytes( System.IO.FileStream fileStream, int pos )
        {
            byte[] arr = System.BitConverter.GetBytes( val );
            // Seeks from the start of the stream, so pos is an absolute offset, not relative to
            // the current position.
            fileStream.Seek( pos, System.IO.SeekOrigin.Begin );
            fileStream.Write( arr, 0, arr.Length );
        }

        override public void SaveBytes(System.IO.FileStream fileStream, int pos, int strEncoding)
        {
            SaveBytes(fileStream, pos);
        }

        override public void LoadVal( System.IO.FileStream fileStream, int pos )
        {
            // Eight bytes is the width of a long, matching what SaveBytes writes.
            byte[] arr = new byte[ 8 ];
            fileStream.Seek( pos, System.IO.SeekOrigin.Begin );
            fileStream.Read( arr, 0, 8 );
            val = System.BitConverter.ToInt64( arr, 0 );
        }

        override public void LoadVal(System.IO.FileStream fileStream, int pos, int strEncoding)
        {
            LoadVal(fileStream, pos);
        }

        public long Value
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
            get
            {
                return FieldTypeEnum.eInt64;
            }
        }

        static public int GetByteSize()
        {
            return qWordSize;
        }
    }
}

/*
 * Holds an unsigned 64-bit value that may be null, laid out as a null flag byte at pos followed by
 * the eight value bytes at pos+1. Saving writes the flag through Field.SetIsNull and skips the
 * value bytes when null, so those bytes keep whatever the buffer or file already held. Loading
 * reads the flag and leaves val unchanged when it says null. Value throws ParserException while
 * the field is null, and setting Value clears the null state.
 */
using System;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Summary description for FieldU64Null.
	/// </summary>
	public class FieldU64Null : Field
	{	
		private ulong val;
		private bool isNull;
		public FieldU64Null():this(0)
		{}
		public FieldU64Null(ulong val)
		{
			Value = val;
		}
		#region Base Nethods

		public override object ObjectValue
		{
			get
			{
				if (isNull)
					return null;
				return Value;
			}
			set
			{
				// Both null and DBNull mark the field null but leave val as it was. The IsNull
				// setter differs here, because it also zeroes val.
				if (value == null || value is System.DBNull)
				{
					isNull = true;
					return;
				}
				Value = System.Convert.ToUInt64(value);
			}
		}

		public override bool SupportNull
		{
			get
			{
				return true;
			}
		}

		#region SaveBytes

		public override void SaveBytes(byte[] arr, int pos)
		{
			Field.SetIsNull(arr, pos, isNull);
			if (!isNull)
				BitConverter.GetBytes(val).CopyTo(arr, pos+1);
		}

		public override void SaveBytes(byte[] arr, int pos, int strEncoding)
		{
			SaveBytes(arr, pos);
		}
		#endregion

		#region Load

		public override void LoadVal(byte[] arr, int pos)
		{
			// The flag is read before the value, so a null slot is never decoded as a number.
			isNull = Field.LoadIsNull(arr, pos);
			if (!isNull)
				val = BitConverter.ToUInt64(arr, pos+1);
		}

		public override void LoadVal(byte[] arr, int pos, int strEncoding)
		{
			LoadVal(arr, pos);
		}

		#endregion

		#region Save
		public override void SaveBytes(FileStream fileStream, int pos)
		{
			Field.SetIsNull(fileStream, pos, isNull);
			if (isNull)
				return;
			byte[] v = BitConverter.GetBytes(val);
			fileStream.Seek(pos+1, SeekOrigin.Begin);
			fileStream.Write(v, 0, v.Length);
		}

		public override void SaveBytes(FileStream fileStream, int pos, int strEncoding)
		{
			SaveBytes(fileStream, pos);
		}
		#endregion

		#region Load
		public override void LoadVal(FileStream fileStream, int pos)	
		{
			isNull = Field.LoadIsNull(fileStream, pos);
			if (isNull)
				return;
			byte[] v = new byte[8];
			fileStream.Seek(pos+1, SeekOrigin.Begin);
			fileStream.Read(v, 0, 8);
			this.val = BitConverter.ToUInt64(v, 0);

		}

		public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
		{
			LoadVal(fileStream, pos);
		}
	#endregion


		#endregion

		public ulong Value
		{
			get
			{
				if (isNull)
					throw new ParserException(CultureStrings.RequestedFieldIsNull);
				return val;
			}
			set
			{
				val = value;
				isNull = false;
			}
		}
		
		public override FieldTypeEnum FieldType
		{
			get
			{
				return FieldTypeEnum.eUInt64Null;
			}
		}
		
		public bool IsNull
		{
			get
			{
				return isNull;
			}
			set
			{
				// Setting IsNull to either value zeroes val, so setting IsNull = false on a field
				// that held 7 makes Value read 0.
				isNull = value;
				val = 0;
			}
		}
		
		public static new int GetByteSize()
		{
			// Reports 9 bytes: the leading null flag byte plus the 8-byte value.
			return qWordNullSize;
		}
	}
}

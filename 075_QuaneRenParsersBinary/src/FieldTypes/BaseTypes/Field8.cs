/*
 * Holds one signed byte as a packet field and moves it to and from a byte array or a FileStream at
 * a given offset. On the wire the value always takes two bytes: it is widened to short when
 * written and narrowed back after a 16-bit read, so neighbouring offsets must come from
 * GetByteSize, not from the size of sbyte. Every strEncoding overload ignores the encoding and
 * forwards to the plain overload.
 */
using System;
using System.IO;

namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Summary description for Field8.
	/// </summary>
	public class Field8 : Field
	{
		private sbyte val;
		public Field8():this(0)
		{}
		public Field8(sbyte val)
		{
			Value = val;
		}

		#region Protected methods
		public override object ObjectValue
		{
			get{return Value;}
			set
			{
				// Null is refused because this kind has no null flag, and Convert.ToSByte throws
				// OverflowException for values outside -128..127, for example 200.
				if (value == null)
				{
					throw new System.ArgumentException(CultureStrings.NullNotSupported);
				}
				Value = System.Convert.ToSByte(value);
			}
		}

		public override bool SupportNull
		{
			get{return false;}
		}

	#region SaveBytes

		public override void SaveBytes(byte[] arr, int pos)
		{
			// The sign is kept when widening: -1 becomes the short -1, and both of its bytes are
			// written in BitConverter's machine byte order.
			BitConverter.GetBytes((short)val).CopyTo(arr, pos);
		}

		public override void SaveBytes(byte[] arr, int pos, int strEncoding)
		{
			SaveBytes(arr, pos);
		}
		#endregion

		#region Load

		public override void LoadVal(byte[] arr, int pos)
		{
			val = (sbyte)BitConverter.ToInt16(arr, pos);
		}

		public override void LoadVal(byte[] arr, int pos, int strEncoding)
		{
			LoadVal(arr, pos);
		}

		#endregion

		#region Save
		public override void SaveBytes(FileStream fileStream, int pos)
		{
			byte[] v = BitConverter.GetBytes((short)val);
			fileStream.Seek(pos, SeekOrigin.Begin);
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
			byte[] v = new byte[2];
			fileStream.Seek(pos, SeekOrigin.Begin);
			fileStream.Read(v, 0, 2);
			this.val = (sbyte)BitConverter.ToInt16(v, 0);
		}

		public override void LoadVal(FileStream fileStream, int pos, int strEncoding)
		{
			LoadVal(fileStream, pos);
		}
	#endregion

		#endregion

		public sbyte Value
		{
			get{return val;}
			set{val = value;}
		}
		public override FieldTypeEnum FieldType
		{
			get{return FieldTypeEnum.eInt8;}
		}
		
		public static new int GetByteSize()
		{
			return wordSize;
		}
	}
}

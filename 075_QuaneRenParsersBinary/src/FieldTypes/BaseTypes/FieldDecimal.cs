/*
 * Moves a decimal to and from a byte array or FileStream as the four 32-bit integers from
 * decimal.GetBits, sixteen bytes in all. The first three are the low, middle and high words of the
 * 96-bit integer, and the fourth is the flags word holding the sign and scale. Loading rebuilds
 * the value with the decimal(int[]) constructor from the same four words, so a round trip keeps
 * the scale: 1.50 stays 1.50 rather than becoming 1.5. The strEncoding overloads ignore the
 * encoding.
 */
using System;
using System.IO;
namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	/// <summary>
	/// Summary description for fieldDecimal.
	/// </summary>
	public class FieldDecimal : Field
	{
		#region Members

		private decimal val;

		#endregion

		#region Constructor
		public FieldDecimal():this(0)
		{}
		public FieldDecimal(decimal val)
		{
			Value = val;
		}

		#endregion

		#region Overrides

		public override object ObjectValue
		{
			get{return Value;}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentException(CultureStrings.NullNotSupported);
				}
				Value = System.Convert.ToDecimal(value);
			}
		}

		public override bool SupportNull
		{
			get{return false;}
		}
		#region SaveBytes

		public override void SaveBytes(byte[] arr, int pos)
		{
			int[] parts = decimal.GetBits(val);
			if (parts.Length != 4)
			{
				throw new FormatException("decimal format mismatch");
			}
			foreach (int part in parts)
			{
				// Each part goes into the next four bytes. For example, 1.5m gives {15, 0, 0,
				// 65536}, where 65536 puts scale 1 in bits 16 to 23 of the flags word.
				BitConverter.GetBytes(part).CopyTo(arr, pos);
				pos += 4;
			}
		}

		public override void SaveBytes(byte[] arr, int pos, int strEncoding)
		{
			SaveBytes(arr, pos);
		}
		#endregion

		#region Load

		public override void LoadVal(byte[] arr, int pos)
		{
			int[] parts = new int[4];
			for (int i=0; i<4; i++)
			{
				parts[i] = BitConverter.ToInt32(arr, pos);
				pos+=4;
			}
			// The decimal(int[]) constructor throws ArgumentException if the fourth word is not a
			// valid flags word, for example when the bytes read were not written by SaveBytes.
			val = new decimal(parts);
		}

		public override void LoadVal(byte[] arr, int pos, int strEncoding)
		{
			LoadVal(arr, pos);
		}

		#endregion

		#region Save
		public override void SaveBytes(System.IO.FileStream fileStream, int pos)
		{
			int[] parts = decimal.GetBits(val);
			if (parts.Length != 4)
			{
				throw new FormatException("decimal format mismatch");
			}
			foreach (int part in parts)
			{
				byte[] v = BitConverter.GetBytes(part);
				fileStream.Seek(pos, System.IO.SeekOrigin.Begin);
				fileStream.Write(v, 0, v.Length);
				pos += 4;
			}
		}

		public override void SaveBytes(System.IO.FileStream fileStream, int pos, int strEncoding)
		{
			SaveBytes(fileStream, pos);
		}
		#endregion

		#region Load
		public override void LoadVal(System.IO.FileStream fileStream, int pos)	
		{
			int[] parts = new int[4];
			byte[] mem = new byte[16];
			fileStream.Seek(pos, SeekOrigin.Begin);
			fileStream.Read(mem, 0, mem.Length);
			for (int i=0; i<4; i++)
			{
				parts[i] = BitConverter.ToInt32(mem, 4*i);
			}
			val = new decimal(parts);
		}

		public override void LoadVal(System.IO.FileStream fileStream, int pos, int strEncoding)
		{
			LoadVal(fileStream, pos);
		}
	#endregion

		#endregion

		public decimal Value
		{
			get
			{return val;}
			set
			{val = value;}
		}
		
		public override FieldTypeEnum FieldType
		{
			get
			{
				return FieldTypeEnum.eDecimal;
			}
		}
		
		
		public static new int GetByteSize()
		{
			return decimalSize;
		}
	}
}

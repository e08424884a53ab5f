using System;
using System.Threading;

namespace QuaneRen.Globals
{
	public class NumHelper
	{
		public static string NumberDecimalSeparator
		{
			get
			{
				return Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			}
		}

		/// <summary>
		/// Make a word from two bytes.
		/// </summary>
		/// <param name="low">Low byte</param>
		/// <param name="hi">Hi byte</param>
		/// <returns>Returns word</returns>
		public static UInt16 MakeWord(byte low, byte hi)
		{
			// Low byte fills bits 0-7 and the high byte bits 8-15, e.g. low 0x34, hi 0x12 gives
			// 0x1234.
			return Convert.ToUInt16((low & 0xFF) |  ((hi & 0xFF) << 8));
		}

		/// <summary>
		/// Make long from two words.
		/// </summary>
		/// <param name="low">Low word</param>
		/// <param name="hi">Hi word</param>
		/// <returns>Returns long</returns>
		public static uint MakeLong(UInt16 low, UInt16 hi)
		{
			// Low word fills bits 0-15 and the high word bits 16-31, e.g. low 0x5678, hi 0x1234
			// gives 0x12345678.
			return Convert.ToUInt32(low & 0xFFFFu | ((hi & 0xFFFFu) << 16));
		}

		/// <summary>
		/// Returns the low word.
		/// </summary>
		/// <param name="val">Value</param>
		/// <returns>Returns the low word</returns>
		public static ushort LowWord(uint val)
		{
			return Convert.ToUInt16(val & 0xFFFF);
		}

		/// <summary>
		/// Returns the high word.
		/// </summary>
		/// <param name="val">Value</param>
		/// <returns>Returns the high word</returns>
		public static ushort HiWord(uint val)
		{
			return Convert.ToUInt16(val >> 16);
		}


		/// <summary>
		/// Returns the low byte.
		/// </summary>
		/// <param name="val">Value</param>
		/// <returns>Returns the low byte</returns>
		public static byte LowByte(UInt16 val)
		{
			return Convert.ToByte(val & 0xFF);
		}

		/// <summary>
		/// Returns the high byte.
		/// </summary>
		/// <param name="val">Value</param>
		/// <returns>Returns the high byte</returns>
		public static byte HiByte(UInt16 val)
		{
			return Convert.ToByte(val >> 8);
		}

		public static byte[] Int16ToByteArray(Int16 value)
		{
			return IntToByteArray(value, 2);
		}

		public static byte[] UInt16ToByteArray(UInt16 value)
		{
			return IntToByteArray((Int64) value, 2);
		}

		public static byte[] Int32ToByteArray(Int32 value)
		{
			return IntToByteArray(value, 4);
		}

		public static byte[] UInt32ToByteArray(UInt32 value)
		{
			return IntToByteArray((Int64) value, 4);
		}

		public static byte[] Int64ToByteArray(Int64 value)
		{
			return IntToByteArray(value, 8);
		}

		public static byte[] UInt64ToByteArray(UInt64 value)
		{
			return IntToByteArray(value, 8);
		}

		/// <summary>
		/// Reads little-endian bytes starting at index; throws when fewer than 2 bytes remain.
		/// </summary>
		public static Int16 ByteArrayToInt16(byte[] data, int index)
		{
			if (data.Length - index < 2)
				throw new ArgumentException();
			return (Int16) ByteArrayToInt(data, index, 2);
		}

		public static Int32 ByteArrayToInt32(byte[] data, int index)
		{
			if (data.Length - index < 4)
				throw new ArgumentException();
			return ByteArrayToInt(data, index, 4);
		}

		public static UInt16 ByteArrayToUInt16(byte[] data, int index)
		{
			if (data.Length - index < 2)
				throw new ArgumentException();
			return (UInt16) ByteArrayToUInt(data, index, 2);
		}

		public static UInt32 ByteArrayToUInt32(byte[] data, int index)
		{
			if (data.Length - index < 4)
				throw new ArgumentException();
			return ByteArrayToUInt(data, index, 4);
		}

		//private static methods.
		private static byte[] IntToByteArray(Int64 value, byte count)
		{
			// Bytes are written little-endian, least significant first, e.g. 0x0102 with count 2
			// gives {0x02, 0x01}; negative values keep their two's complement bits.
			if (count > 8)
				count = 8;
			byte[] data = new byte[count];
			for (int i = 0; i < count; i++)
				data[i] = (byte) ((value >> (i * 8)) & 0xFF);
			return data;
		}

		private static byte[] IntToByteArray(UInt64 value, byte count)
		{
			if (count > 8)
				count = 8;
			byte[] data = new byte[count];
			for (int i = 0; i < count; i++)
				data[i] = (byte) ((value >> (i * 8)) & 0xFF);
			return data;
		}

		/// <summary>
		/// Little-endian read of at most 4 bytes; callers cast the result down, so a 2-byte read of
		/// {0xFF, 0xFF} gives 65535 as int and -1 once cast to Int16.
		/// </summary>
		private static int ByteArrayToInt(byte[] data, int index, int count)
		{
			int result = 0;
			if (count > 4)
				count = 4;
			for (int i = 0; i < count; i++)
			{
				result |= data[index + i] << (i * 8);
			}
			return result;
		}

		private static uint ByteArrayToUInt(byte[] data, int index, int count)
		{
			uint result = 0;
			if (count > 4)
				count = 4;
			for (int i = 0; i < count; i++)
			{
				result |= (uint) data[index + i] << (i * 8);
			}
			return result;
		}
	}
}

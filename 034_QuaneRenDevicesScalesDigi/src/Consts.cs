using System;

namespace QuaneRen.Devices.Scales.Digi
{
	/// <summary>
	/// Table numbers, reply codes and packing helpers of the scale's native TCP protocol.
	/// </summary>
	static class Consts
	{
		/// <summary>
		/// A scale table, named as the host's ScaleDirs tables are (Article, ETxt, FixedKey) or by
		/// the scale's own tables, and sent as the scale's table number ((byte)table). Article and
		/// Ingridient carry the numbers DigiScale uses (PluTable, IngredientTable); ETxt, the host's
		/// texts, are kept in the Ingridient table.
		/// </summary>
		public struct Tables
		{
			public const string Article = ScaleDirs.Article.TableName;
			public const string ETxt = ScaleDirs.ExtendedText.TableName;
			public const string FixedKey = ScaleDirs.FixedKey.TableName;
			public const string Ingridient = "INGREDIENT";
			public const string PrintFormat = "PRINTFORMAT";
			public const string Text = "TEXT";

			readonly byte number;

			Tables(byte number)
			{
				this.number = number;
			}

			public static implicit operator Tables(string name)
			{
				switch (name)
				{
					case Article: return new Tables(37);
					case ETxt:
					case Ingridient: return new Tables(58);
					case FixedKey: return new Tables(65);
					case PrintFormat: return new Tables(52);
					case Text: return new Tables(56);
					default: throw new ArgumentException(name);
				}
			}

			public static explicit operator byte(Tables table)
			{
				return table.number;
			}
		}

		/// <summary>
		/// First byte of the scale's reply.
		/// </summary>
		public enum Response
		{
			Ok = 0x00,
			E1 = 0xE1,
			E2 = 0xE2,
			E3 = 0xE3
		}

		/// <summary>
		/// No built-in label: the print format and texts come from the files the parameters name.
		/// </summary>
		public static readonly byte[] PrintFormatData = new byte[0];
		public static readonly byte[] TextData = new byte[0];

		/// <summary>
		/// value as packed BCD in length bytes, high digits first: 1234 in 4 bytes is 00 00 12 34.
		/// </summary>
		public static byte[] ConvertDECToBCB(int value, int length)
		{
			return ConvertDECToBCB(value.ToString().PadLeft(length * 2, '0'));
		}

		/// <summary>
		/// A digit string as packed BCD, two digits a byte; an odd count gets a leading zero.
		/// </summary>
		public static byte[] ConvertDECToBCB(string digits)
		{
			if (digits.Length % 2 != 0)
				digits = "0" + digits;
			byte[] result = new byte[digits.Length / 2];
			for (int i = 0; i < result.Length; i++)
				result[i] = (byte)(((digits[2 * i] - '0') << 4) | (digits[2 * i + 1] - '0'));
			return result;
		}

		/// <summary>
		/// value in length bytes, high byte first.
		/// </summary>
		public static byte[] ConvertIntToByteArray(int value, int length)
		{
			byte[] result = new byte[length];
			for (int i = length - 1; i >= 0; i--, value >>= 8)
				result[i] = (byte)value;
			return result;
		}
	}
}

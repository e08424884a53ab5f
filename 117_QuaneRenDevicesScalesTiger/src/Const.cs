/*
 * Holds the protocol constants for the Tiger scale driver and one text encoder. Nested classes and
 * enums group frame flag bytes, per-field limits, command codes, status codes, access modes and
 * language choices. The only behaviour is StringToArmenian, which turns a string into one byte per
 * character. It looks each character up in the Armenian table and falls back to code page 866 for
 * everything else.
 */
using System;
using System.Text;
using System.Collections;

namespace QuaneRen.Devices.Scales.Tiger
{
	internal class Const
	{
		#region Constants

		/// <summary>
		/// Byte-typed so they can go into a frame without a cast; Stx and Ack equal the ASCII STX
		/// and ACK control codes.
		/// </summary>
		public class Flags
		{
			public const byte Stx = 0x02;
			public const byte Ack = 0x06;
			public const byte Crcerror = 0x15; 
			public const byte OkAndHasRsp = 0x66; 
		}

		/// <summary>
		/// The members mix all-nines values such as 999999 and 9999999 with small counts such as 28
		/// or 60. ArtId is the only uint member, so comparing it with the int members mixes signed
		/// and unsigned types.
		/// </summary>
		public class FieldLength
		{
			public const uint ArtId = 999999;
			public const int PriceV1 = 999999;
			public const int PriceV2 = 9999999;
			public const int TareId = 16;
			public const int ShelfLife = 999;
			public const int ETxtId = 2000;
			public const int ArtNameV1 = 28;
			public const int ArtNameV2 = 60;
			public const int TareWeigth = 9999;
			public const int ETxtText = 200;
			public const int FixedKeyId = 109;
			public const int OperatorId = 4;
			public const int CashierName = 20;
			public const int ArtDescriptionV1 = 28;
			public const int ArtDescriptionV2 = 30;

		}

		/// <summary>
		/// Public static byte array laid out as pairs; it is a plain field rather than a constant
		/// or readonly, so any code can overwrite its elements or replace the array at run time.
		/// </summary>
		public static byte[] CrcTable = new byte[]{
											  0X00,0X00, 0X21,0X10, 0X42,0X20, 0X63,0X30, 0X84,0X40, 0XA5,0X50,
											  0XC6,0X60, 0XE7,0X70, 0X08,0X81, 0X29,0X91, 0X4A,0XA1, 0X6B,0XB1,
											  0X8C,0XC1, 0XAD,0XD1, 0XCE,0XE1, 0XEF,0XF1, 0X31,0X12, 0X10,0X02,
											  0X73,0X32, 0X52,0X22, 0XB5,0X52, 0X94,0X42, 0XF7,0X72, 0XD6,0X62,
											  0X39,0X93, 0X18,0X83, 0X7B,0XB3, 0X5A,0XA3, 0XBD,0XD3, 0X9C,0XC3,
											  0XFF,0XF3, 0XDE,0XE3, 0X62,0X24, 0X43,0X34, 0X20,0X04, 0X01,0X14,
											  0XE6,0X64, 0XC7,0X74, 0XA4,0X44, 0X85,0X54, 0X6A,0XA5, 0X4B,0XB5,
											  0X28,0X85, 0X09,0X95, 0XEE,0XE5, 0XCF,0XF5, 0XAC,0XC5, 0X8D,0XD5,
											  0X53,0X36, 0X72,0X26, 0X11,0X16, 0X30,0X06, 0XD7,0X76, 0XF6,0X66,
											  0X95,0X56, 0XB4,0X46, 0X5B,0XB7, 0X7A,0XA7, 0X19,0X97, 0X38,0X87,
											  0XDF,0XF7, 0XFE,0XE7, 0X9D,0XD7, 0XBC,0XC7, 0XC4,0X48, 0XE5,0X58,
											  0X86,0X68, 0XA7,0X78, 0X40,0X08, 0X61,0X18, 0X02,0X28, 0X23,0X38,
											  0XCC,0XC9, 0XED,0XD9, 0X8E,0XE9, 0XAF,0XF9, 0X48,0X89, 0X69,0X99,
											  0X0A,0XA9, 0X2B,0XB9, 0XF5,0X5A, 0XD4,0X4A, 0XB7,0X7A, 0X96,0X6A,
											  0X71,0X1A, 0X50,0X0A, 0X33,0X3A, 0X12,0X2A, 0XFD,0XDB, 0XDC,0XCB,
											  0XBF,0XFB, 0X9E,0XEB, 0X79,0X9B, 0X58,0X8B, 0X3B,0XBB, 0X1A,0XAB,
											  0XA6,0X6C, 0X87,0X7C, 0XE4,0X4C, 0XC5,0X5C, 0X22,0X2C, 0X03,0X3C,
											  0X60,0X0C, 0X41,0X1C, 0XAE,0XED, 0X8F,0XFD, 0XEC,0XCD, 0XCD,0XDD,
											  0X2A,0XAD, 0X0B,0XBD, 0X68,0X8D, 0X49,0X9D, 0X97,0X7E, 0XB6,0X6E,
											  0XD5,0X5E, 0XF4,0X4E, 0X13,0X3E, 0X32,0X2E, 0X51,0X1E, 0X70,0X0E,
											  0X9F,0XFF, 0XBE,0XEF, 0XDD,0XDF, 0XFC,0XCF, 0X1B,0XBF, 0X3A,0XAF,
											  0X59,0X9F, 0X78,0X8F, 0X88,0X91, 0XA9,0X81, 0XCA,0XB1, 0XEB,0XA1,
											  0X0C,0XD1, 0X2D,0XC1, 0X4E,0XF1, 0X6F,0XE1, 0X80,0X10, 0XA1,0X00,
											  0XC2,0X30, 0XE3,0X20, 0X04,0X50, 0X25,0X40, 0X46,0X70, 0X67,0X60,
											  0XB9,0X83, 0X98,0X93, 0XFB,0XA3, 0XDA,0XB3, 0X3D,0XC3, 0X1C,0XD3,
											  0X7F,0XE3, 0X5E,0XF3, 0XB1,0X02, 0X90,0X12, 0XF3,0X22, 0XD2,0X32,
											  0X35,0X42, 0X14,0X52, 0X77,0X62, 0X56,0X72, 0XEA,0XB5, 0XCB,0XA5,
											  0XA8,0X95, 0X89,0X85, 0X6E,0XF5, 0X4F,0XE5, 0X2C,0XD5, 0X0D,0XC5,
											  0XE2,0X34, 0XC3,0X24, 0XA0,0X14, 0X81,0X04, 0X66,0X74, 0X47,0X64,
											  0X24,0X54, 0X05,0X44, 0XDB,0XA7, 0XFA,0XB7, 0X99,0X87, 0XB8,0X97,
											  0X5F,0XE7, 0X7E,0XF7, 0X1D,0XC7, 0X3C,0XD7, 0XD3,0X26, 0XF2,0X36,
											  0X91,0X06, 0XB0,0X16, 0X57,0X66, 0X76,0X76, 0X15,0X46, 0X34,0X56,
											  0X4C,0XD9, 0X6D,0XC9, 0X0E,0XF9, 0X2F,0XE9, 0XC8,0X99, 0XE9,0X89,
											  0X8A,0XB9, 0XAB,0XA9, 0X44,0X58, 0X65,0X48, 0X06,0X78, 0X27,0X68,
											  0XC0,0X18, 0XE1,0X08, 0X82,0X38, 0XA3,0X28, 0X7D,0XCB, 0X5C,0XDB,
											  0X3F,0XEB, 0X1E,0XFB, 0XF9,0X8B, 0XD8,0X9B, 0XBB,0XAB, 0X9A,0XBB,
											  0X75,0X4A, 0X54,0X5A, 0X37,0X6A, 0X16,0X7A, 0XF1,0X0A, 0XD0,0X1A,
											  0XB3,0X2A, 0X92,0X3A, 0X2E,0XFD, 0X0F,0XED, 0X6C,0XDD, 0X4D,0XCD,
											  0XAA,0XBD, 0X8B,0XAD, 0XE8,0X9D, 0XC9,0X8D, 0X26,0X7C, 0X07,0X6C,
											  0X64,0X5C, 0X45,0X4C, 0XA2,0X3C, 0X83,0X2C, 0XE0,0X1C, 0XC1,0X0C,
											  0X1F,0XEF, 0X3E,0XFF, 0X5D,0XCF, 0X7C,0XDF, 0X9B,0XAF, 0XBA,0XBF,
											  0XD9,0X8F, 0XF8,0X9F, 0X17,0X6E, 0X36,0X7E, 0X55,0X4E, 0X74,0X5E,
											  0X93,0X2E, 0XB2,0X3E, 0XD1,0X0E, 0XF0,0X1E};
		#endregion

		#region Enums

		/// <summary>
		/// Must be wider than byte because ArtSales (0x198), OperatorSales (0x194) and Label
		/// (0x104) are above 255; the other members, for example Article = 0xCF = 207, would fit in
		/// one byte.
		/// </summary>
		public enum Command : int
		{
			Article=0xCF,
			Tare=0xD7,
			ExtText=0xD1,
			FixedKey=0xD8,
			Operator=0xCC,
			ArtSales=0x198,
			OperatorSales=0x194,
			DelArtReports=0x0EC,
			Label=0x104,
			BarcMask=0xD6
		}

		/// <summary>
		/// Byte-backed, so a status byte from a reply can be cast straight to it. Codes 0x07 to
		/// 0x0B have no member, and casting such a byte gives an unnamed Status value rather than
		/// an error.
		/// </summary>
		public enum Status : byte
		{
			Ok = 0x00,
			FileNotCreated = 0X01,
			NotFreeRecord = 0X02,
			FileCorrupt = 0X03,
			RecordNotFound = 0X04,
			KeyCorrupt = 0X05,
			RecordDublicate = 0X06,
			InParameterCorrupt = 0X0C,
			GeneralError = 0X0D,
			UnexpectedCommand = 0X0E,
			Unrealizable = 0X0F
		}
 
		public enum Language : int
		{
			Russian = 0,
			Armenian = 1
		}		
 
		/// <summary>
		/// Values 0 through 8 are contiguous and byte-backed, so each fits in one byte.
		/// </summary>
		public enum AccessMode : byte
		{
			Write = 0,
			Delete=1,
			Read=2,
			ReadCurrentOrNext=3,
			ReadCurrentOrPrevios=4,
			ReadNext=5,
			ReadPrevios=6,
			ReadAll=7,
			DeleteAll=8
		}

		#endregion
	
		public const int ColTryForOldTiger = 3;
		/// <summary>
		/// Two characters long and, despite the name, contains neither CR nor LF, so it is not
		/// interchangeable with Environment.NewLine.
		/// </summary>
		public const string NewLine = "☼}";

		/// <summary>
		/// Maps the Armenian capital letters (U+0531 to U+0556) and small letters (U+0561 to
		/// U+0587) to single bytes from 0xA0 upward. Keys are boxed ints, so lookups must use an
		/// int key: a boxed short or char of the same value is not equal to a boxed int and would
		/// not be found. The byte order is not strictly ascending. 0xCC is skipped after U+0566,
		/// and U+0587 takes 0xEB while U+0585 and U+0586 take 0xEC and 0xED.
		/// </summary>
		static private readonly Hashtable ArmenianCodePage = new Hashtable{
																			  {0x0531, 0xA0}, 
																			  {0x0532, 0xA1}, 
																			  {0x0533, 0xA2}, 
																			  {0x0534, 0xA3}, 
																			  {0x0535, 0xA4}, 
																			  {0x0536, 0xA5}, 
																			  {0x0537, 0xA6}, 
																			  {0x0538, 0xA7}, 
																			  {0x0539, 0xA8}, 
																			  {0x053A, 0xA9}, 
																			  {0x053B, 0xAA}, 
																			  {0x053C, 0xAB}, 
																			  {0x053D, 0xAC}, 
																			  {0x053E, 0xAD}, 
																			  {0x053F, 0xAE},	 
																			  {0x0540, 0xAF}, 
																			  {0x0541, 0xB0}, 
																			  {0x0542, 0xB1}, 
																			  {0x0543, 0xB2}, 
																			  {0x0544, 0xB3}, 
																			  {0x0545, 0xB4}, 
																			  {0x0546, 0xB5}, 
																			  {0x0547, 0xB6}, 
																			  {0x0548, 0xB7}, 
																			  {0x0549, 0xB8}, 
																			  {0x054A, 0xB9}, 
																			  {0x054B, 0xBA}, 
																			  {0x054C, 0xBB}, 
																			  {0x054D, 0xBC}, 
																			  {0x054E, 0xBD}, 
																			  {0x054F, 0xBE}, 
																			  {0x0550, 0xBF}, 
																			  {0x0551, 0xC0}, 
																			  {0x0552, 0xC1}, 
																			  {0x0553, 0xC2},						  
																			  {0x0554, 0xC3}, 
																			  {0x0555, 0xC4}, 
																			  {0x0556, 0xC5}, 
																			  {0x0561, 0xC6}, 
																			  {0x0562, 0xC7}, 
																			  {0x0563, 0xC8}, 
																			  {0x0564, 0xC9}, 
																			  {0x0565, 0xCA},  
																			  {0x0566, 0xCB}, 
																			  {0x0567, 0xCD}, 
																			  {0x0568, 0xCE},
																			  {0x0569, 0xCF}, 
																			  {0x056A, 0xD0}, 
																			  {0x056B, 0xD1}, 
																			  {0x056C, 0xD2}, 
																			  {0x056D, 0xD3}, 
																			  {0x056E, 0xD4}, 
																			  {0x056F, 0xD5}, 													   
																			  {0x0570, 0xD6}, 
																			  {0x0571, 0xD7}, 
																			  {0x0572, 0xD8}, 
																			  {0x0573, 0xD9}, 
																			  {0x0574, 0xDA}, 
																			  {0x0575, 0xDB}, 
																			  {0x0576, 0xDC}, 
																			  {0x0577, 0xDD}, 
																			  {0x0578, 0xDE}, 
																			  {0x0579, 0xDF}, 
																			  {0x057A, 0xE0}, 
																			  {0x057B, 0xE1}, 
																			  {0x057C, 0xE2}, 
																			  {0x057D, 0xE3}, 
																			  {0x057E, 0xE4}, 
																			  {0x057F, 0xE5}, 
																			  {0x0580, 0xE6}, 
																			  {0x0581, 0xE7}, 
																			  {0x0582, 0xE8}, 
																			  {0x0583, 0xE9}, 
																			  {0x0584, 0xEA}, 
																			  {0x0585, 0xEC}, 
																			  {0x0586, 0xED}, 
																			  {0x0587, 0xEB}
																		  };

		/// <summary>
		/// Преобразует обычную строку в строку полученную переключением на кодовую страницу с армянскими символами.
		/// </summary>
		/// <param name="data">Данные для преобразования</param>
		/// <returns></returns>
		static public byte[] StringToArmenian(string data)
		{
			// One output byte per UTF-16 char, so the result length always equals data.Length; a
			// null string throws here and an empty one yields an empty array.
			byte[] d = new byte[data.Length];

			for(int i=0;i<data.Length; i++)
			{
				// Widened to int so the key matches the table's boxed int keys; Convert.ToInt16
				// throws OverflowException for any char above U+7FFF, which aborts the whole
				// conversion.
				int t = Convert.ToInt16(data[i]);
				if(ArmenianCodePage.ContainsKey(t))
				{
					// Table values are boxed ints converted back to a byte; for example U+0531
					// becomes 0xA0 and U+0561 becomes 0xC6.
					d[i] = Convert.ToByte(ArmenianCodePage[t]);
				}
				else
				{
					// Every other character, including digits, Latin and Cyrillic letters, is
					// encoded with code page 866 and only the first encoded byte is kept; for
					// example 'A' gives 0x41. A fresh encoding lookup is made for each such
					// character.
					d[i]= Encoding.GetEncoding(866).GetBytes(new char[]{data[i]})[0];
				}
			}
			return d;
		}
	}
}

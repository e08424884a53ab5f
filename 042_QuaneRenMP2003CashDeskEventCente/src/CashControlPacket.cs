/*
 * Builds one text packet for the cash control event protocol, with every piece encoded in code
 * page 866. The constructor fills userData with a fixed header of fields. Callers then add more
 * fields through the Add methods and set PacketCommand before calling PacketData. PacketData puts
 * the protocol prefix, the optional version and the command number in front of userData, then adds
 * a checksum and a line ending. The useProtVer21 flag also changes how AddString encodes text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.EventCenterClients.ECCCashControl
{
	class CashControlPacket
	{
		/// <summary>
		/// Holds the encoded fields, each starting with ';'. It only grows and is never cleared, so
		/// PacketData can be called many times and gives the same body.
		/// </summary>
		List<byte> userData = new List<byte>();
		/// <summary>
		/// If this is never set it stays None, and the packet then carries command 0.
		/// </summary>
		private Command packetCommand;
		private bool useProtVer21;

		private const int codePage = 866;

		private class Symbols
		{
			public const byte Separator = 0x3B; // ';'
			public const byte CRCSeparator = 0x2A; // '*'
			public const byte StringSeparator = 0x22; // '"'
			public const byte SymbolSeparator = 0x26; // '&'
			public const byte CR = 0x0D;
			public const byte LF = 0x0A;
			public const string ProtocolID = "#CREP";
			public const string ProtocolVersion = "21";
		}

		public CashControlPacket(bool useProtVer21)
		{
			this.useProtVer21 = useProtVer21;
			var ccprof = CashProfile.GetUniqueInstance();
			this.AddSymbset("Астрон ЛТД");
			this.AddSymbset("PowerPOS");
			this.AddString("");
			this.AddSymbset(ccprof.CashDeskId.ToString());
			this.AddDateTime(DateTime.Now);
			this.AddSymbset(ccprof.Cashier.CashierId.ToString());
			this.AddString(ccprof.Cashier.CashierName);
			this.AddInt(-1); // Полномочия пользователя
		}

		public Command PacketCommand
		{
			set { packetCommand = value; }
			get { return packetCommand; }
		}

		/// <summary>
		/// XORs every byte from beginPos to the end and returns the result as two uppercase hex
		/// digits. For example, bytes 0x3B and 0x31 give 0x0A, which becomes "0A".
		/// </summary>
		private byte[] CaclCRC(byte[] data, int beginPos)
		{
			byte result=0;
			for (int i=beginPos; i<data.Length; i++)
				result ^= data[i];
			return Encoding.GetEncoding(codePage).GetBytes(result.ToString("X2"));
		}

		public byte[] PacketData()
		{
			var packet = new List<byte>();
			packet.AddRange(Encoding.GetEncoding(codePage).GetBytes(Symbols.ProtocolID.ToCharArray()));
			if (useProtVer21)
			{
				packet.Add(Symbols.Separator);
				packet.AddRange(Encoding.GetEncoding(codePage).GetBytes(Symbols.ProtocolVersion.ToCharArray()));
			}
			packet.Add(Symbols.Separator);
			packet.AddRange(Encoding.GetEncoding(codePage).GetBytes(((int)this.packetCommand).ToString()));
			packet.AddRange(userData.ToArray());
			// The count starts after "#CREP", so the checksum covers everything from the first ';'
			// up to the end of the user data. It leaves out the '*' and the line ending.
			byte[] crc = CaclCRC(packet.ToArray(), Symbols.ProtocolID.Length);
			packet.Add(Symbols.CRCSeparator);
			packet.AddRange(crc);
			packet.Add(Symbols.CR);
			packet.Add(Symbols.LF);
			return packet.ToArray();
		}

		public void AddString(string data)
		{
			userData.Add(Symbols.Separator);
			userData.Add(Symbols.StringSeparator);
			// In version 21, every character except letters, digits, ',' and '.' is escaped. For
			// example, a space becomes "&20" and a '"' becomes "&22", so a quote inside the text
			// cannot end the field early.
			if (useProtVer21)
			{
				foreach (var ch in data)
				{
					if (!Char.IsLetterOrDigit(ch) && ch!=',' && ch!='.')
					{
						userData.Add(Symbols.SymbolSeparator);
						// The two hex digits come from the character's byte in code page 866, not
						// from its Unicode value.
						var hex=Encoding.GetEncoding(codePage).GetBytes(new char[]{ch})[0].ToString("X2");
						userData.AddRange(Encoding.GetEncoding(codePage).GetBytes(hex.ToCharArray()));
					}
					else
					{
						userData.Add(Encoding.GetEncoding(codePage).GetBytes(new char[]{ch})[0]);
					}
				}
			}
			else
			{
				// Without version 21 the text is copied as is, so a '"' or ';' inside it goes into
				// the packet unescaped.
				userData.AddRange(Encoding.GetEncoding(codePage).GetBytes(data));
			}
			userData.Add(Symbols.StringSeparator);
		}

		public void AddInt(int data)
		{
			userData.Add(Symbols.Separator);
			userData.AddRange(Encoding.GetEncoding(codePage).GetBytes(data.ToString()));
		}

		public void AddSymbset(string data)
		{
			userData.Add(Symbols.Separator);
			userData.AddRange(Encoding.GetEncoding(codePage).GetBytes(data));
		}

		public void AddDateTime(DateTime data)
		{
			userData.Add(Symbols.Separator);
			// Gives a fixed 14-digit stamp, for example 05032021143007.
			userData.AddRange(Encoding.GetEncoding(codePage).GetBytes(data.ToString("ddMMyyyyHHmmss")));
		}

		public void AddMoney(Money data)
		{
			userData.Add(Symbols.Separator);
			userData.AddRange(Encoding.GetEncoding(codePage).GetBytes(data.ToString("F")));
		}

		public void AddQuant(Quantity data)
		{
			userData.Add(Symbols.Separator);
			userData.AddRange(Encoding.GetEncoding(codePage).GetBytes(data.ToString("F")));
		}

		public override string ToString()
		{
			// Decodes the complete packet, including the checksum and CR LF, so the result is only
			// a text view of the bytes that are sent.
			return Encoding.GetEncoding(codePage).GetString(PacketData());
		}

		public enum CardType
		{
			Credit = 1,
			Discount = 3
		}

		public enum Command
		{
			None = 0,
			LogOn = 1001,
			LogOff = 1003,
			ChoiceFiscalPrn = 1005,
			OpenSmena = 1006,
			CloseSmena = 1007,
			BeginDoc = 2000,
			EndDoc = 2001,
			AddArt = 2002,
			ChangeArtCount = 2003,
			DeleteArt = 2006,
			ChangeArtPrice = 2009,
			SetArtDiscount = 2012,
			CancelDoc = 2015,
			PosponDoc = 2016,
			RestoreDoc = 2017,
			PriorTotal = 2018,
			Total = 2022,
			Payment = 2024,
			PrintDoc = 2025,
			FiscalRegistration = 2026,
			SetDocDiscount = 2027,
			Rest = 2031,
			SetArtTax = 2032,
			SetDocTax = 2033,
			OpenCashBox = 3000,
			CashOut = 3001,
			CashIn = 3002,
			/// <summary>
			/// These names are aliases, so they send the same numbers as CashOut and CashIn.
			/// </summary>
			MoneyRemove = CashOut,
			MoneyPut = CashIn,
			FiscalReport = 4040,
			RegisterCard = 5000,
			CashActive = 7000,
			FreeFormat = 9000,
			PrintString = 9001,
			Message = 9002
		}

		public enum DocumentType
		{
			Payment = 1,
			Refund = 2,
			XRep = 4,
			ZRep = 5,
			CashOut = 8,
			CashId = 9
		}

		public enum InputKind
		{
			Scaner = 1,
			Keyboard = 2,
			FastKey = 3
		}

		public enum PayType
		{
			Cash = 1,
			Card = 2,
			Credit = 3,
			Slip = 4
		}
	}
}

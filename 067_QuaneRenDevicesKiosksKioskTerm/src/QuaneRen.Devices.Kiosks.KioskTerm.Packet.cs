/*
 * Builds and parses the byte packets exchanged with a kiosk terminal, plus a small struct holding
 * four timeout bytes. Each builder writes a length byte at index 0 that counts the bytes after it,
 * then a command code at index 1, then a command-specific payload. Text is encoded in code page
 * 866 and is usually followed by a zero terminator. The Is methods classify a packet by its code
 * at index 1 and a minimum or exact length. The field parsers run the matching Is check first and
 * throw ArgumentException if it fails, then read fields at fixed offsets. Numbers go through
 * BitConverter in both directions, so builders and parsers agree on byte order; the class keeps no
 * state.
 */
namespace QuaneRen.Devices.Kiosks.KioskTerm
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Net;

	internal class Packet
	{
		/// <summary>
		/// Limits on text sizes, used to truncate input or reject it. The single-letter symbols
		/// mark which kind of Goods payload follows, in the first payload byte at index 2.
		/// </summary>
		internal const int PromoMaxLength = 255;
		internal const int PromoStringMaxLength = 1024;
		internal const int ArtNameMaxLength = 40;
		internal const int PrintSetupTextMaxLength = 1024;
		internal const int StoreNameMaxLength = 20;
		internal const int UserNameMaxLength = 20;
		internal const int BarcodeMaxLength = 20;
		internal const string NotFoundSymbol = "N";
		internal const string DiscInfoSymbol = "C";
		internal const string WeightGoodSymbol = "V";
		internal const string PieceGoodSymbol = "P";
		internal const string GroupModeSymbol = "GROUP";
		internal const char SumInfoDataDelimiter = '\n';

		/// <summary>
		/// Decodes count bytes from index as code page 866 and drops one trailing zero if the last
		/// byte in the range is zero. For example, bytes 'A','B',0 with count 3 decode as "AB". A
		/// range that is empty, or holds only a zero, gives an empty string.
		/// </summary>
		public static string CreateString866(byte[] data, int index, int count)
		{
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException("count is negative");
			}
			// index + count may equal data.Length, which lets the range end exactly at the last
			// byte.
			if (data.Length < index + count)
			{
				throw new ArgumentOutOfRangeException("index is out of range");
			}
			if (count == 0)
			{
				return "";
			}
			if (data[index + count - 1] == 0)
			{
				count--;
			}
			if (count == 0)
			{
				return "";
			}
			return Encoding.GetEncoding(866).GetString(data, index, count);
		}

		/// <summary>
		/// Code page 866 is single-byte, so the result has one byte per character.
		/// </summary>
		public static byte[] CreateASCIIBytes866(string sourceString)
		{
			return Encoding.GetEncoding(866).GetBytes(sourceString);
		}
	
		/// <summary>
		/// Returns the command code; byte 0 holds the length, not the command.
		/// </summary>
		public static byte GetPacketCode(byte[] packet)
		{
			if (packet.Length < 2)
			{
				throw new ArgumentOutOfRangeException("packet length less than 2 byte");
			}
			return packet[1];
		}

		public static byte[] CreateNop()
		{
			return CreateSimpleCommand(CommandCode.Nop);
		}

 		/// <summary>
 		/// The Nop, ResSum, ACK, ReadTimeout and Reset checks require exactly two bytes, so a
 		/// packet with any payload is not matched.
 		/// </summary>
 		public static bool  IsNop(byte[] packet)
		{
			if (packet.Length != 2)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.Nop)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Layout is [len, Label, barcode..., 0]; for a 3-character barcode that gives 6 bytes with
		/// len 5.
		/// </summary>
		public static byte[] CreateLabel(string barcode)
		{
			List<byte> bytes = new List<byte>();
			bytes.Add(0);
			bytes.Add((byte)CommandCode.Label);
			AddToList(bytes, CreateASCIIBytes866(barcode));

			bytes.Add(0);  // границы фразы (0-конец строки)
			// The length byte is written last, once the terminator is in place, so it counts
			// everything after index 0.
			bytes[0] = (byte)(bytes.Count - 1);
			return bytes.ToArray();
		}

		public static bool  IsLabel(byte[] packet)
		{
			if (packet.Length < 2)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.Label)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the text after the command byte; CreateString866 drops the trailing terminator.
		/// </summary>
		public static string GetLabelData(byte[] packet)
		{
			if (!IsLabel(packet))
			{
				throw new ArgumentException("the packet is not a Label-command");
			}
			int index = 2;
			return Packet.CreateString866(packet, index, packet.Length - index);
		}

		/// <summary>
		/// The payload-carrying checks require at least three bytes, so a bare [len, code] packet
		/// is rejected.
		/// </summary>
		public static bool IsGoodData(byte[] packet)
		{
			if (packet.Length < 3)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.Goods)
			{
				return false;
			}
			return true;
		}

		public static bool IsGroupMode(byte[] packet)
		{
			if (packet.Length < 3)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.GroupMode)
			{
				return false;
			}
			return true;
		}

		public static bool IsPrintSetup(byte[] packet)
		{
			if (packet.Length < 3)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.PrintSetup)
			{
				return false;
			}
			return true;
		}

		public static bool IsPrintSetupAdd(byte[] packet)
		{
			if (packet.Length < 3)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.PrintSetupAdd)
			{
				return false;
			}
			return true;
		}

		public static bool IsPrintData(byte[] packet)
		{
			if (packet.Length < 3)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.PrintData)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the layout that CreatePrintData writes: a sum at 2..5, then day, month, year, hour
		/// and minute at 6..10, then zero-terminated store and cashier names, a 16-bit item count,
		/// a 32-bit discount sum and the barcode. The result is a readable summary line.
		/// </summary>
		public static string GetPrintData(byte[] packet)
		{
			if (!IsPrintData(packet))
			{
				throw new ArgumentException("the packet is not a GoodData-command");
			}

			int sumsarray = BitConverter.ToInt32(packet, 2);
			byte day = packet[6];
			byte mon = packet[7];
			byte yea = packet[8];
			byte hou = packet[9];
			byte min = packet[10];
			// GetStringLength counts up to the zero terminator and returns 0 if none is found, so
			// a missing terminator gives an empty name.
			int storeNameLength = GetStringLength(packet, 11);
			string storeName = Packet.CreateString866(packet, 11, storeNameLength);
			int userLength = GetStringLength(packet, 12 + storeNameLength);
			string user =  Packet.CreateString866(packet, 12 + storeNameLength, userLength);
			// Skips both names and their terminators. With a 2-byte store name and a 3-byte
			// cashier name, index = 11 + 2 + 1 + 3 + 1 = 18.
			int index = 11 + storeNameLength + 1 + userLength + 1;
			Int16 itemsCount = BitConverter.ToInt16(packet, index);
			index += sizeof(Int16);
			Int32 discountSum = BitConverter.ToInt32(packet, index);
			index += sizeof(Int32);
			int barcodeLength = GetStringLength(packet, index);
			string barcode = Packet.CreateString866(packet, index, barcodeLength);
			return String.Format("{0} {1}.{2}.{3} {4}:{5} storeName:{6} cashier:{7} itemsCount:{8} discSum:{9} barcode:{10}",
				sumsarray, day, mon, yea, hou, min, storeName, user, itemsCount, discountSum, barcode);
		}

		/// <summary>
		/// Turns a Goods packet into a readable line, chosen by the symbol at index 2 (compared in
		/// upper case): not found, discount text, piece good, or otherwise a weight good.
		/// </summary>
		public static string GetGoodData(byte[] packet)
		{
			if (!IsGoodData(packet))
			{
				throw new ArgumentException("the packet is not a GoodData-command");
			}
			string artSymbol = (Packet.CreateString866(packet, 2, 1)).ToUpper();
			if (artSymbol.Equals(Packet.NotFoundSymbol))
			{
				return "товар или карточка не найдены";
			}
			if (artSymbol.Equals(Packet.DiscInfoSymbol))
			{
                return Packet.CreateString866(packet, 3, packet.Length - 3);
			}
			int ArtPrice = 0;

			if (artSymbol.Equals(Packet.PieceGoodSymbol))
			{
				// A piece packet is [len, Goods, 'P', name..., 0, price]. The price is the last
				// four bytes, and the name slice ends at the zero, which CreateString866 drops.
				ArtPrice = BitConverter.ToInt32(packet, packet.Length - 4);
				return String.Format("{0}; цена: {1}", 
					Packet.CreateString866(packet, 3, packet.Length - 3 - 4), ArtPrice);
			}
			// A weight packet ends with three 32-bit values (price, weight, cost) taking the last
			// 12 bytes. The name occupies bytes 3 up to those 12.
			ArtPrice = BitConverter.ToInt32(packet, packet.Length - 12);
			int weight = BitConverter.ToInt32(packet, packet.Length - 8);
			int cost = BitConverter.ToInt32(packet, packet.Length - 4);
			return String.Format("{0}; {1}x{2}={3}",
					Packet.CreateString866(packet, 3, packet.Length - 3 - 12), weight, ArtPrice, cost);
		}        

		/// <summary>
		/// Produces [2, Goods, 'N'], which GetGoodData reports as "not found".
		/// </summary>
		public static byte[] CreateGoodsDataNotFound()
		{
			byte[] buff = new byte[3];
			buff[0] = (byte)(buff.Length - 1);
			buff[1] = (byte)CommandCode.Goods;
			buff[2] = Packet.CreateASCIIBytes866(Packet.NotFoundSymbol)[0];
			return buff;
		}

		/// <summary>
		/// The message is cut to ArtNameMaxLength characters, and the 'C' symbol is put in front of
		/// it. For "Hi" the encoded text is 3 bytes, so res has 6 bytes with len 5 and a zero at
		/// the end.
		/// </summary>
		public static byte[] CreateGoodsDataDiscount(string msg)
		{
			if (msg.Length > ArtNameMaxLength)
			{
				msg = msg.Substring(0, ArtNameMaxLength);
			}
			byte[] buff = Packet.CreateASCIIBytes866(Packet.DiscInfoSymbol + msg);

			byte[] res = new byte[2 + buff.Length + 1];
			res[0] = (byte)(res.Length - 1);
			res[1] = (byte)CommandCode.Goods;
			if (buff.Length > 0)
			{
				buff.CopyTo(res, 2);
			}
			res[res.Length - 1] = 0;
			return res;
		}

		/// <summary>
		/// Layout is [len, Goods, 'P'+name, 0, price]. For the name "AB", buff has 3 bytes and res
		/// has 10: len 9, terminator at index 5, price at 6..9. A negative price throws before any
		/// bytes are built.
		/// </summary>
		public static byte[] CreateGoodsDataPiece(string msg, int price)
		{
			if (price < 0)
			{
				throw new ArgumentOutOfRangeException("price is negative");
			}
			if (msg.Length > ArtNameMaxLength)
			{
				msg = msg.Substring(0, ArtNameMaxLength);
			}
			byte[] buff = Packet.CreateASCIIBytes866(Packet.PieceGoodSymbol + msg);

			byte[] res = new byte[2 + buff.Length + 1 + 4];
			res[0] = (byte)(res.Length - 1);
			res[1] = (byte)CommandCode.Goods;
			if (buff.Length > 0)
			{
				buff.CopyTo(res, 2);
			}
			res[res.Length - 1 - 4] = 0;
			byte[] priceBytes = BitConverter.GetBytes(price);
			priceBytes.CopyTo(res, res.Length - 4);
			return res;
		}

		/// <summary>
		/// Layout is [len, Goods, 'V'+name, 0, price, weight, cost], with each number taking 4
		/// bytes from the end. Only price is checked for being negative.
		/// </summary>
		public static byte[] CreateGoodsDataWeight(string msg, int price, int weight, int cost)
		{
			if (price < 0)
			{
				throw new ArgumentOutOfRangeException("price is negative");
			}
			if (msg.Length > ArtNameMaxLength)
			{
				msg = msg.Substring(0, ArtNameMaxLength);
			}
			byte[] buff = Packet.CreateASCIIBytes866(Packet.WeightGoodSymbol + msg);

			byte[] res = new byte[2 + buff.Length + 1 + 12];
			res[0] = (byte)(res.Length - 1);
			res[1] = (byte)CommandCode.Goods;
			if (buff.Length > 0)
			{
				buff.CopyTo(res, 2);
			}
			res[res.Length - 1 - 4] = 0;
			byte[] priceBytes = BitConverter.GetBytes(price);
			priceBytes.CopyTo(res, res.Length - 12);
			byte[] weightBytes = BitConverter.GetBytes(weight);
			weightBytes.CopyTo(res, res.Length - 8);
			byte[] costBytes = BitConverter.GetBytes(cost);
			costBytes.CopyTo(res, res.Length - 4);
			return res;
		}

		public static byte[] CreateResSum()
		{
			return Packet.CreateSimpleCommand(CommandCode.ResSum);
		}

 		public static bool  IsResSum(byte[] packet)
		{
			if (packet.Length != 2)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.ResSum)
			{
				return false;
			}
			return true;
		}

        public static byte[] CreateACK()
		{
			return Packet.CreateSimpleCommand(CommandCode.Ack);
		}

		public static bool IsACK(byte[] packet)
		{
			if (packet.Length != 2)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.Ack)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Produces [2, Nak, errorCode]; GetNAKCode reads the code back from index 2.
		/// </summary>
		public static byte[] CreateNAK(ErrorCode errorCode)
		{
			byte[] buff = new byte[3];
			buff[0] = (byte)(buff.Length - 1);
			buff[1] = (byte)CommandCode.Nak;
			buff[2] = (byte)errorCode;
			return buff;
		}

		public static bool IsNAK(byte[] packet)
		{
			if (packet.Length < 3)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.Nak)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The byte at index 2 must be a defined ErrorCode value; any other value raises
		/// DeviceException rather than being cast.
		/// </summary>
		public static ErrorCode GetNAKCode(byte[] packet)
		{
			if (!IsNAK(packet))
			{
				throw new ArgumentException("the packet is not a NAK-command");
			}
			byte code = packet[2];
            if (!Globals.EnumHelper.IsValueDefined(typeof(ErrorCode), code))
			{
                throw new QuaneRen.Devices.DeviceException(
                    String.Format(CultureStrings.UnknownErrorCode, code));
 			}
			return (ErrorCode)code;
		}

		public static bool IsSendSetup(byte[] packet)
		{
			if (packet.Length < 12)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.SendSetup)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the kiosk IP, the server IP (4 bytes each), the kiosk port and the server port (2
		/// bytes each) in that order, starting at index 2. Ports are decoded with BitConverter,
		/// matching how CreateWriteSetup encodes them.
		/// </summary>
		public static NetParam GetSendSetupData(byte[] packet)
		{
			if (!IsSendSetup(packet))
			{
				throw new ArgumentException("the packet is not a SendSetup-command");
			}
			byte[] kioskIP = new byte[4];
			byte[] serverIP = new byte[4];
			byte[] kioskPort = new byte[2];
			byte[] serverPort = new byte[2];
			int index = 2;
			Array.Copy(packet, index, kioskIP, 0, kioskIP.Length); index += kioskIP.Length;
			Array.Copy(packet, index, serverIP, 0, serverIP.Length); index += serverIP.Length;
			Array.Copy(packet, index, kioskPort, 0, kioskPort.Length); index += kioskPort.Length;
			Array.Copy(packet, index, serverPort, 0, serverPort.Length);
			NetParam netParam;
			netParam.KioskIP = new IPAddress(kioskIP);
			netParam.KioskPort = BitConverter.ToUInt16(kioskPort, 0);
			netParam.ServerIP = new IPAddress(serverIP);
			netParam.ServerPort = BitConverter.ToUInt16(serverPort, 0);
			return netParam;
		}

		/// <summary>
		/// Writes the same 12-byte layout that GetSendSetupData reads. Both addresses must be IPv4:
		/// a 16-byte IPv6 address does not fit the buffer, and CopyTo throws.
		/// </summary>
		public static byte[] CreateWriteSetup(NetParam netParam)
		{
			byte[] buff = new byte[2 + 12];
			buff[0] = (byte)(buff.Length - 1);
			buff[1] = (byte)CommandCode.WriteSetup;
			int index = 2;
			netParam.KioskIP.GetAddressBytes().CopyTo(buff, index); index += 4;
			netParam.ServerIP.GetAddressBytes().CopyTo(buff, index); index += 4;
			BitConverter.GetBytes(netParam.KioskPort).CopyTo(buff, index); index += 2;
			BitConverter.GetBytes(netParam.ServerPort).CopyTo(buff, index);
			return buff;
		}

		public static byte[] CreateReadPromo()
		{
			return Packet.CreateSimpleCommand(CommandCode.ReadPromo);
		}

		public static bool IsSendPromo(byte[] packet)
		{
			if (packet.Length < 2)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.SendPromo)
			{
				return false;
			}
			return true;
		}

		public static bool IsReadPromo(byte[] packet)
		{
			if (packet.Length < 2)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.ReadPromo)
			{
				return false;
			}
			return true;
		}

		public static bool IsWritePromo(byte[] packet)
		{
			if (packet.Length < 2)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.WritePromo)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Splits a SendPromo or WritePromo payload into plain text runs and escape items. Any byte
		/// that is a defined EscapeType value ends the current text run and starts an escape. A
		/// Pause escape also takes the byte after it as its argument; a Pause in the last byte is
		/// skipped without adding an item.
		/// </summary>
		public static List<PromoData> GetPromoData(byte[] packet)
		{
			if (!IsSendPromo(packet) && !IsWritePromo(packet))
			{
				throw new ArgumentException("invalid Promo-packet");
			}
			List<PromoData> promoData = new List<PromoData>();
			List<byte> strBytes = new List<byte>();
			for (int i = 2; i < packet.Length; i++)
			{
				byte cmdB = packet[i];
				if (!Globals.EnumHelper.IsValueDefined(typeof(EscapeType),cmdB))
				{
					strBytes.Add(cmdB);
					continue;
				}			
				string str;
				// Text collected so far is emitted before the escape, so the items keep their
				// order in the packet.
				if (strBytes.Count > 0)
				{
					str = CreateString866(strBytes.ToArray(), 0, strBytes.Count);
					promoData.Add(new MessageData(str));
					strBytes.Clear();
				}
				byte cmd = packet[i];
                if (!Globals.EnumHelper.IsValueDefined(typeof(EscapeType), cmd))
				{
                    throw new QuaneRen.Devices.DeviceException(
                        String.Format(CultureStrings.UnknownEscapeType, cmd));
				}
				EscapeType escapeType = (EscapeType)cmd;
				PromoData pd;
				if (escapeType == EscapeType.Pause)
				{
					if (i == packet.Length - 1)
					{
						continue;
					}
					i++;
					pd = new PauseEscapeData(packet[i]);
				}
				else
				{
					pd = new EscapeData(escapeType);
				}
				promoData.Add(pd);
			}
			return promoData;
		}

		/// <summary>
		/// PromoMaxLength is checked before the terminator is added, so the text may be at most 253
		/// bytes. The packet then has up to 256 bytes, and its length byte is at most 255.
		/// </summary>
		public static byte[] CreateSendPromo(string promo)
		{
			List<byte> bytes = new List<byte>();
			bytes.Add(0);  
			bytes.Add((byte)CommandCode.SendPromo);
			AddToList(bytes, CreateASCIIBytes866(promo));
			if (bytes.Count > Packet.PromoMaxLength)
			{
				throw new ArgumentException("invalid promo length");
			}
			bytes.Add(0);  // границы фразы (0-конец строки)
			bytes[0] = (byte)(bytes.Count - 1);
			return bytes.ToArray();
		}

		public static byte[] CreateWritePromo(string promo)
		{
			List<byte> bytes = new List<byte>();
			bytes.Add(0);  // длина пакета
			bytes.Add((byte)CommandCode.WritePromo);
			AddToList(bytes, CreateASCIIBytes866(promo));
			if (bytes.Count > Packet.PromoMaxLength)
			{
				throw new ArgumentException("invalid promo length");
			}
			bytes.Add(0);  // границы фразы (0-конец строки)
			bytes[0] = (byte)(bytes.Count - 1);
			return bytes.ToArray();
		}

		public static byte[] CreateReset()
		{
			return Packet.CreateSimpleCommand(CommandCode.Reset);
		}

		public static byte[] CreateOn()
		{
			return Packet.CreateSimpleCommand(CommandCode.On);
		}

		public static byte[] CreateOff()
		{
			return Packet.CreateSimpleCommand(CommandCode.Off);
		}

		public static byte[] CreateReqStatus()
		{
			return Packet.CreateSimpleCommand(CommandCode.ReqStatus);
		}

		public static bool IsStatus(byte[] packet)
		{
			if (packet.Length < 3)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.Status)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Byte 2 must be a defined KioskStatus value; otherwise DeviceException is thrown.
		/// </summary>
		public static KioskStatus GetStatus(byte[] packet)
		{
			if (!IsStatus(packet))
			{
				throw new ArgumentException("the packet is not a SendPromo-command");
			}
            if (!Globals.EnumHelper.IsValueDefined(typeof(KioskStatus), packet[2]))
			{
                throw new QuaneRen.Devices.DeviceException(
                    String.Format(CultureStrings.UnknownKioskStatus, packet[2]));
			}
            return (KioskStatus)packet[2];
		}

		public static bool IsKioskReqSum(byte[] packet)
		{
			if (packet.Length < 2)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.KioskReqSum)
			{
				return false;
			}
			return true;
		}

		public static byte[] CreateReqSum()
		{
			return Packet.CreateSimpleCommand(CommandCode.ReqSum);
		}

		public static byte[] CreateKioskReqSum()
		{
			return Packet.CreateSimpleCommand(CommandCode.KioskReqSum);
		}

		public static bool IsDispSum(byte[] packet)
		{
			if (packet.Length < 3)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.DispSum)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The sum is the 32-bit value at indexes 2..5, as CreateDispSum writes it.
		/// </summary>
		public static int GetDispSumData(byte[] packet)
		{
			if (!IsDispSum(packet))
			{
				throw new ArgumentException("the packet is not a DispSum-command");
			}
			return BitConverter.ToInt32(packet, 2);
		}

		/// <summary>
		/// Produces 6 bytes: len 5, DispSum, then the four sum bytes.
		/// </summary>
		public static byte[] CreateDispSum(int sum)
		{
			byte[] sumBytes = BitConverter.GetBytes(sum);
			byte[] data = new byte[2 + sumBytes.Length];
			data[0] = (byte)(data.Length - 1);
			data[1] = (byte)CommandCode.DispSum;
			sumBytes.CopyTo(data, 2);
			return data;
		}

		public static byte[] CreateReadTimeout()
		{
			return Packet.CreateSimpleCommand(CommandCode.ReadTimeout);
		}

		/// <summary>
		/// Timeout packets need at least six bytes: len, code and four timeout bytes.
		/// </summary>
		public static bool IsSendTimeout(byte[] packet)
		{
			if (packet.Length < 6)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.SendTimeout)
			{
				return false;
			}
			return true;
		}

		public static bool IsReadTimeout(byte[] packet)
		{
			if (packet.Length != 2)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.ReadTimeout)
			{
				return false;
			}
			return true;
		}

		public static bool IsWriteTimeout(byte[] packet)
		{
			if (packet.Length < 6)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.WriteTimeout)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Accepts either a SendTimeout or a WriteTimeout packet. Both carry the four timeout bytes
		/// at indexes 2..5 in the order shown.
		/// </summary>
		public static KioskTimeout GetTimeout(byte[] packet)
		{
			if (!IsSendTimeout(packet) && !IsWriteTimeout(packet))
			{
				throw new ArgumentException("invalid timeout-packet");
			}
			KioskTimeout t;
			t.ServerWaitTimeout = packet[2];
			t.ReconnectTimeout = packet[3];
			t.PromoStartShowTimeout = packet[4];
			t.PingTimeout = packet[5];
			return t;
		}

		/// <summary>
		/// The send and write builders share one layout and differ only in the command code, so
		/// GetTimeout reads either one.
		/// </summary>
		public static byte[] CreateSendTimeout(KioskTimeout kioskTimeout)
		{
			byte[] data = new byte[6];
			data[0] = (byte)(data.Length - 1);
			data[1] = (byte)CommandCode.SendTimeout;
			data[2] = kioskTimeout.ServerWaitTimeout;
			data[3] = kioskTimeout.ReconnectTimeout;
			data[4] = kioskTimeout.PromoStartShowTimeout;
			data[5] = kioskTimeout.PingTimeout;
			return data;
		}

		public static byte[] CreateWriteTimeout(KioskTimeout kioskTimeout)
		{
			byte[] data = new byte[6];
			data[0] = (byte)(data.Length - 1);
			data[1] = (byte)CommandCode.WriteTimeout;
			data[2] = kioskTimeout.ServerWaitTimeout;
			data[3] = kioskTimeout.ReconnectTimeout;
			data[4] = kioskTimeout.PromoStartShowTimeout;
			data[5] = kioskTimeout.PingTimeout;
			return data;
		}

		/// <summary>
		/// Layout is [2, SetMode, mode]; CreateSendMode uses the same layout under the SendMode
		/// code.
		/// </summary>
		public static byte[] CreateSetMode(BasketMode basketMode)
		{
			byte[] buff = new byte[3];
			buff[0] = (byte)(buff.Length - 1);
			buff[1] = (byte)CommandCode.SetMode;
			buff[2] = (byte)basketMode;
			return buff;
		}

		public static byte[] CreateSendMode(BasketMode basketMode)
		{
			byte[] buff = new byte[3];
			buff[0] = (byte)(buff.Length - 1);
			buff[1] = (byte)CommandCode.SendMode;
			buff[2] = (byte)basketMode;
			return buff;
		}

		public static byte[] CreateReadMode()
		{
			return CreateSimpleCommand(CommandCode.ReadMode);
		}

		public static bool IsSendMode(byte[] packet)
		{
			if (packet.Length < 3)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.SendMode)
			{
				return false;
			}
			return true;
		}

		public static bool IsSetMode(byte[] packet)
		{
			if (packet.Length < 3)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.SetMode)
			{
				return false;
			}
			return true;
		}

		public static bool IsReadMode(byte[] packet)
		{
			if (packet.Length < 2)
			{
				return false;
			}
			if (packet[1] != (byte)CommandCode.ReadMode)
			{
				return false;
			}
			return true;
		}

        public static bool IsReset(byte[] packet)
        {
            if (packet.Length != 2)
            {
                return false;
            }
            if (packet[1] != (byte)CommandCode.Reset)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts either a SendMode or a SetMode packet, and rejects an undefined mode byte with
        /// DeviceException.
        /// </summary>
        public static BasketMode GetBasketMode(byte[] packet)
		{
			if (!IsSendMode(packet) && !IsSetMode(packet))
			{
                throw new ArgumentException("invalid basketMode-packet");
			}
			if (!Globals.EnumHelper.IsValueDefined(typeof(BasketMode), packet[2]))
			{
				throw new QuaneRen.Devices.DeviceException(
					String.Format(CultureStrings.UnknownBasketMode, packet[2]));
			}
			return (BasketMode)packet[2];
		}

		/// <summary>
		/// The third byte selects whether the group mode is being set or read.
		/// </summary>
		public static byte[] CreateGroupMode(bool isSetMode)
		{
			byte[] buff = new byte[3];
			buff[0] = (byte)(buff.Length - 1);
			buff[1] = (byte)CommandCode.GroupMode;
			buff[2] = (byte)(isSetMode ? (byte)GroupMode.SetMode : (byte)GroupMode.ReadMode);
			return buff;
		}

		/// <summary>
		/// Layout is [len, PrintSetup, template..., 0]. An empty template throws. The 1024-byte
		/// limit is larger than the length byte can express, so templates over 253 bytes are
		/// rejected as well.
		/// </summary>
		public static byte[] CreatePrintSetup(string setupData)
		{
			if (setupData.Length == 0)
			{
				throw new ArgumentOutOfRangeException(CultureStrings.InvalidPrintSetupDataLength);
			}
			List<byte> bytes = new List<byte>();
			bytes.Add(0);  // длина пакета
			bytes.Add((byte)CommandCode.PrintSetup);
			AddToList(bytes, CreateASCIIBytes866(setupData));
			// bytes.Count - 2 is the number of encoded text bytes. The second condition keeps the
			// length byte from wrapping once the terminator is added.
			if (bytes.Count - 2 > PrintSetupTextMaxLength || bytes.Count > byte.MaxValue)
			{
				throw new ArgumentOutOfRangeException(CultureStrings.InvalidPrintSetupDataLength);
			}
			bytes.Add(0);  // границы фразы (0-конец строки)
			bytes[0] = (byte)(bytes.Count - 1);
			return bytes.ToArray();
		}

		/// <summary>
		/// Writes the layout that GetPrintData parses. Store and cashier names are cut to 20
		/// characters, while a barcode longer than 20 characters throws. The order of the appends
		/// must match the parser's fixed offsets.
		/// </summary>
		public static byte[] CreatePrintData(int sum, DateTime sellDateTime, string storeName, string userName,
			Int16 itemsCount, int discoutSum, string barCode)
		{
			if (storeName.Length > StoreNameMaxLength)
			{
				storeName = storeName.Substring(0, StoreNameMaxLength);
			}
			if (userName.Length > UserNameMaxLength)
			{
				userName = userName.Substring(0, UserNameMaxLength);
			}
			if (barCode.Length > BarcodeMaxLength)
			{
				throw new ArgumentOutOfRangeException("invalid barcode length");
			}
			List<byte> bytes = new List<byte>();
			bytes.Add(0);  // длина пакета
			bytes.Add((byte)CommandCode.PrintData);
			AddToList(bytes, BitConverter.GetBytes(sum));
			bytes.Add((byte)sellDateTime.Day);
			bytes.Add((byte)sellDateTime.Month);
			// The year is stored as one byte holding the year minus 2000, so only years 2000 to
			// 2255 fit without wrapping.
			bytes.Add((byte)(sellDateTime.Year - 2000));
			bytes.Add((byte)sellDateTime.Hour);
			bytes.Add((byte)sellDateTime.Minute);
			AddToList(bytes, Packet.CreateASCIIBytes866(storeName));
			bytes.Add(0);
			AddToList(bytes, Packet.CreateASCIIBytes866(userName));
			bytes.Add(0);
			AddToList(bytes, BitConverter.GetBytes(itemsCount));
			AddToList(bytes, BitConverter.GetBytes(discoutSum));
			AddToList(bytes, Packet.CreateASCIIBytes866(barCode));
			bytes.Add(0);

			bytes[0] = (byte)(bytes.Count - 1);
			return bytes.ToArray();
		}

		/// <summary>
		/// Produces the two-byte form [1, code] used by every command that has no payload.
		/// </summary>
		private static byte[] CreateSimpleCommand(CommandCode commandCode)
		{
			byte[] buff = new byte[2];
			buff[0] = (byte)(buff.Length - 1);
			buff[1] = (byte)commandCode;
			return buff;
		}

		private static void AddToList(List<byte> list, byte[] buf)
		{
			foreach (byte data in buf)
			{
				list.Add(data);
			}
		}

		/// <summary>
		/// Returns the number of bytes from startIndex up to the first zero. If no zero follows, it
		/// returns 0 rather than the remaining length. A startIndex at or past the end throws.
		/// </summary>
		private static int GetStringLength(byte[] packet, int startIndex)
		{
			if (startIndex >= packet.Length)
			{
				throw new ArgumentOutOfRangeException("startIndex");
			}
			bool isFinded = false;
			int length = 0;
			for (int i = startIndex; i < packet.Length; i++)
			{
				if (packet[i] == 0) 
				{
					isFinded = true;
					break;
				}
				length ++;
			}
			if (!isFinded)
			{
				return 0;
			}
			return length;
		}
	}

		/// <summary>
		/// Holds four one-byte timeouts in the order they travel at packet indexes 2..5; Equals
		/// compares all four fields one by one.
		/// </summary>
		internal struct KioskTimeout
		{
			public byte ServerWaitTimeout;
			public byte ReconnectTimeout;
			public byte PromoStartShowTimeout;
			public byte PingTimeout;

			public bool Equals(KioskTimeout timeouts)
			{
				if (ServerWaitTimeout != timeouts.ServerWaitTimeout)
				{
					return false;
				}
				if (ReconnectTimeout != timeouts.ReconnectTimeout)
				{
					return false;
				}
				if (PromoStartShowTimeout != timeouts.PromoStartShowTimeout)
				{
					return false;
				}
				if (PingTimeout != timeouts.PingTimeout)
				{
					return false;
				}
				return true;
			}
		}
}

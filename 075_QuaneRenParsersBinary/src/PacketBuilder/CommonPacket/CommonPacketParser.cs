/*
 * Defines the fixed header at the start of a packet byte array and reads or writes its fields
 * there. The static constructor lays the fields end to end from offset 0, each position being the
 * previous one plus its field's byte size, in this order: length, CRC-16, PDTID, station, context,
 * packet ID and packet type. Each Get method loads one field from its offset. Fill writes all the
 * fields and then the checksum, and CheckCrc16 recomputes that checksum to verify a received
 * packet.
 */
using System;
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.CommonTypes;

namespace QuaneRen.Parsers.Binary.PacketBuilder.CommonPacket
{
	public class CommonPacketParser
	{
		static CommonPacketParser()
		{
			packLenSize = Field32.GetByteSize();

			int packCrc16Size	= FieldU16.GetByteSize();
			int pdtIdSize		= PDTID.GetByteSize();
			int stationIdSize	= StationID.GetByteSize();
			int contextIdSize	= Field32.GetByteSize();
			int packIdSize		= Field32.GetByteSize(); // может быть и меньше, но читальность падает
			int packTypeSize	= FieldU8.GetByteSize();

			firstPos		= 0;
			packLenPos		= firstPos;
			packCrc16Pos	= packLenPos	+ packLenSize;
			pdtIdPos		= packCrc16Pos	+ packCrc16Size;
			stationIdPos	= pdtIdPos		+ pdtIdSize;
			contextIdPos	= stationIdPos	+ stationIdSize;
			packIdPos		= contextIdPos	+ contextIdSize;
			packTypePos		= packIdPos		+ packIdSize;
			// afterCrcPos equals pdtIdPos, so the length field and the checksum itself lie before
			// the region handed to the checksum routine.
			afterCrcPos		= packCrc16Pos	+ packCrc16Size;

			// size is the sum of every header field, equal to packTypePos plus packTypeSize; for
			// example, if Field32 takes 4 bytes, the checksum occupies bytes 4 to 5 and the PDTID
			// starts at 6.
			size = firstPos;
			size += packLenSize + packCrc16Size;
			size += pdtIdSize + stationIdSize + contextIdSize + packIdSize;
			size += packTypeSize;
		}

		// загрузчик параметров пакета
		public static PacketLength GetPacketLength(Byte[] packet)
		{
			PacketLength ret = new PacketLength();
			ret.LoadVal(packet, packLenPos);

			return ret;
		}

		public static PDTID GetPacketPDTID(Byte[] packet)
		{
			PDTID ret = new PDTID();
			ret.LoadVal(packet, pdtIdPos);

			return ret;
		}

		public static StationID GetPacketStationID(Byte[] packet)
		{
			StationID ret = new StationID();
			ret.LoadVal(packet, stationIdPos);

			return ret;
		}

		public static ContextID GetPacketContextID(Byte[] packet)
		{
			ContextID ret = new ContextID();
			ret.LoadVal(packet, contextIdPos);

			return ret;
		}

		public static PacketID GetPacketID(Byte[] packet)
		{
			PacketID ret = new PacketID();
			ret.LoadVal(packet, packIdPos);
 
			return ret;
		}

		public static PacketType GetPacketType(Byte[] packet)
		{
			PacketType ret = new PacketType();
			ret.LoadVal(packet, packTypePos);

			return ret;
		}

		// заполняем пакет
		public static void Fill(Byte[] packet, PDTID packetPDTID, StationID packetStationID, 
			ContextID packetContextID, PacketID packetID, PacketType packetType)
		{
			// заполняем параметры пакета
			PacketLength pack = new PacketLength(packet.Length);
			// The stored length is the whole array's length, so the array must be exactly the
			// packet's size before Fill is called.
			pack.SaveBytes(packet, packLenPos);

			packetPDTID.SaveBytes(packet, pdtIdPos);
			packetStationID.SaveBytes(packet, stationIdPos);
			packetContextID.SaveBytes(packet, contextIdPos);
			packetID.SaveBytes(packet, packIdPos);
			packetType.SaveBytes(packet, packTypePos);

			//  подсчитываем контрольную сумму пакета
			PacketCrc16 packetCrc16 = new PacketCrc16();
			// The checksum must be computed last, after every header field is written, or it would
			// cover stale bytes.
			packetCrc16.Value = Globals.CRC.crc16(packet, afterCrcPos);
			packetCrc16.SaveBytes(packet, packCrc16Pos);
		}

		// проверка целостности пакета
		public static bool CheckCrc16(Byte[] packet)
		{
			PacketCrc16 crc16 = new PacketCrc16();
			crc16.LoadVal(packet, packCrc16Pos);

			return (crc16.Value == Globals.CRC.crc16(packet, afterCrcPos));
		}
		
		public static int PacketLenSize()
		{ return packLenSize; }

		// позиции полей пакета
		private static readonly int firstPos;
		private static readonly int packLenPos;
		private static readonly int packCrc16Pos;
		private static readonly int pdtIdPos;
		private static readonly int stationIdPos;
		private static readonly int contextIdPos;
		private static readonly int packIdPos;
		private static readonly int packTypePos;
		private static readonly int afterCrcPos;

		// размер пакета
		private static readonly int size;
		public static int Size {get{return size;}}
		private static readonly int packLenSize;
	}
}

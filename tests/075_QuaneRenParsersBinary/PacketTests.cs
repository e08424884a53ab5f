using System.Data;
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.CommonTypes;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using Xunit;

namespace QuaneRen.Tests.ParsersBinary
{
	public class PacketTests
	{
		[Fact]
		public void ServicePacketReadsBackAndItsCrcGuardsIt()
		{
			byte[] packet = SrvPackParser.CreatePacket(new PDTID("PDT-7"), new StationID("ST1"),
				new ContextID(42), new PacketID(3), new ServiceCode(ServiceCodeEnum.CliRepeatDataReq));

			Assert.True(CommonPacketParser.CheckCrc16(packet));
			Assert.Equal(packet.Length, CommonPacketParser.GetPacketLength(packet).Value);
			Assert.Equal(PacketTypeEnum.Service, CommonPacketParser.GetPacketType(packet).Value);
			Assert.Equal(ServiceCodeEnum.CliRepeatDataReq, SrvPackParser.GetServiceCode(packet).Value);
			Assert.Equal("PDT-7", CommonPacketParser.GetPacketPDTID(packet).Value);
			Assert.Equal("ST1", CommonPacketParser.GetPacketStationID(packet).Value);
			Assert.Equal(42, CommonPacketParser.GetPacketContextID(packet).Value);
			Assert.Equal(3, CommonPacketParser.GetPacketID(packet).Value);

			packet[packet.Length - 1] ^= 0x10;
			Assert.False(CommonPacketParser.CheckCrc16(packet));
		}

		[Fact]
		public void ErrorPacketCarriesItsMessage()
		{
			byte[] packet = ErrPackParser.CreatePacket(new PDTID("PDT-7"), new StationID("ST1"),
				new ContextID(1), new PacketID(9), new ErrMessage("Нет связи с сервером"));

			Assert.Equal(PacketTypeEnum.Error, CommonPacketParser.GetPacketType(packet).Value);
			Assert.Equal("Нет связи с сервером", ErrPackParser.GetErrMessage(packet).Value);
		}

		[Fact]
		public void MessagePacketReadsBack()
		{
			byte[] packet = MessageDataPackParser.CreatePacket("Чек закрыт", 6, 2, 1251);

			Assert.Equal("Чек закрыт", MessageDataPackParser.GetMessage(packet));
			Assert.Equal(6, DataCommonPackParser.GetOperationType(packet).Value);
			Assert.True(DataCommonPackParser.GetIsEof(packet).Value);
		}

		[Fact]
		public void TablePacketBecomesADataTableWithNulls()
		{
			TableDataParser parser = new TableDataParser(DataCommonPackParser.Size);
			PacketFieldProp[] props = new PacketFieldProp[] {
				new PacketFieldProp("NAME", FieldTypeEnum.eString, 10),
				new PacketFieldProp("QTY", FieldTypeEnum.eInt32Null, 0) };
			int encoding = 1251;
			int[] sizes = parser.FieldSizeList(props, encoding);
			int recordSize = parser.RecordSize(props, encoding);
			byte[] packet = new byte[parser.Size(2, encoding, props)];
			parser.SetTableDataHeader(packet, new PacketTableName("ART"), new PacketEncoding(encoding), new PacketRecNumber(2), props);
			parser.SetRecord(packet, new Field[] { new FieldString(10, "Хлеб"), new Field32Null(5) }, 0, encoding, sizes, recordSize);
			Field32Null empty = new Field32Null();
			empty.IsNull = true;
			parser.SetRecord(packet, new Field[] { new FieldString(10, "Молоко"), empty }, 1, encoding, sizes, recordSize);

			DataTable table = TableParser.GetTable(packet);

			Assert.Equal("ART", table.TableName);
			Assert.Equal(2, table.Rows.Count);
			Assert.Equal("Хлеб", table.Rows[0]["NAME"]);
			Assert.Equal(5, table.Rows[0]["QTY"]);
			Assert.Equal("Молоко", table.Rows[1]["NAME"]);
			Assert.Equal(System.DBNull.Value, table.Rows[1]["QTY"]);
		}

		/// <summary>
		/// A table sent in parts: the second packet holds only its own rows, and a nullable
		/// UInt32 column leaves the name after it intact.
		/// </summary>
		[Fact]
		public void TableSentInPartsReadsBackEachPart()
		{
			DataTable table = new DataTable("STOCK");
			table.Columns.Add("QTY", typeof(uint));
			table.Columns.Add("NAME", typeof(string)).MaxLength = 10;
			table.Rows.Add(7u, "Хлеб");
			table.Rows.Add(12u, "Молоко");
			table.Rows.Add(3u, "Сыр");

			byte[] packet = new TableParser(new PacketEncoding(1251)).CreatePacket(new OperationType(1), new DataType(1),
				new PacketCurNumber(1), new PacketIsEof(true), table, 1, 2);
			DataTable part = TableParser.GetTable(packet);

			Assert.Equal(2, part.Rows.Count);
			Assert.Equal(12u, part.Rows[0]["QTY"]);
			Assert.Equal("Молоко", part.Rows[0]["NAME"]);
			Assert.Equal(3u, part.Rows[1]["QTY"]);
			Assert.Equal("Сыр", part.Rows[1]["NAME"]);
		}
	}
}

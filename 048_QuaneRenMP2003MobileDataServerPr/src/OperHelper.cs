using System.Data;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;

namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy
{
	/// <summary>
	/// Packets the DocService operations share.
	/// </summary>
	internal static class OperHelper
	{
		/// <summary>
		/// Confirms a received packet, so the server sends the next one: the common data header
		/// only, data type Confirm, with the number of the packet confirmed.
		/// </summary>
		public static byte[] CreateConfirmPacket(OperationType operationType, byte[] packet)
		{
			byte[] confirm = new byte[DataCommonPackParser.Size];
			DataCommonPackParser.Fill(confirm, operationType, new DataType((int)DocReaderDataType.Confirm),
				DataCommonPackParser.GetCurNumber(packet), new PacketIsEof(false));
			return confirm;
		}

		/// <summary>
		/// The table that a query result packet carries.
		/// </summary>
		public static DataTable GetQueryData(byte[] packet)
		{
			return TableParser.GetTable(packet);
		}
	}
}

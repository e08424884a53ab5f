/*
 * Builds and reads error packets, each a common header from CommonPacketParser followed directly
 * by one ErrMessage field. The static constructor sets the message offset to the header size and
 * the packet size to the header size plus the message size. CreatePacket and GetErrMessage both
 * use that same offset.
 */
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.CommonTypes;

namespace QuaneRen.Parsers.Binary.PacketBuilder.CommonPacket
{
	/// <summary>
	/// Summary description for ErrPackParser.
	/// </summary>
	public class ErrPackParser
	{
		#region Membervariables
		static readonly int firstPos;
		static readonly int errMessagePos;
		static readonly int size;
		#endregion 
		#region Constructor
		static ErrPackParser()
		{
            int errorMessageSize = ErrMessage.GetByteSize();
			firstPos = CommonPacketParser.Size;
			errMessagePos = firstPos;
			size = firstPos+errorMessageSize;
		}
		#endregion
		#region Get Fields
		public static ErrMessage GetErrMessage(byte[] packet)
		{
			ErrMessage errMessage = new ErrMessage();
			errMessage.LoadVal(packet, errMessagePos);
			return errMessage;
		}
		#endregion
		#region CreatePacket
		public static byte[] CreatePacket(PDTID packetPDTID, 
			                              StationID packetStationID,
			                              ContextID packetContextID,			                              
										  PacketID packetID,
										  ErrMessage errMessage)
		{
			byte[] packet = new byte[Size];
			// The message goes at errMessagePos, which starts where the header ends, so filling
			// the header afterwards leaves it intact. The packet type written into the header is
			// eErr.
			errMessage.SaveBytes(packet, errMessagePos);
			//fill common packet part
			CommonPacketParser.Fill(packet, packetPDTID, packetStationID, packetContextID, packetID,
				new PacketType(PacketTypeEnum.eErr));
			return packet;
		}
		#endregion
		#region Properties
		static int Size{get{return size;}}
		#endregion
	}
}

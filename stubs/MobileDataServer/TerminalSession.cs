// Stand-in for the MobileDataServer terminal endpoint: one terminal connection.
using System;
using System.IO;
using System.Net.Sockets;
using QuaneRen.Parsers.Binary.FieldTypes.CommonTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonPacket;

namespace QuaneRen.MP2003.MobileDataServer.StandIn
{
    /// <summary>
    /// Reads the terminal's packets until it reports that its operation is over. A data packet is
    /// answered with the reply of the receipt service (kiosks) or the document service under the
    /// same packet header; the service
    /// packet that ends the operation is confirmed and the connection closed.
    /// </summary>
    internal class TerminalSession
    {
        private TcpClient client;
        private DocService docService;
        private ReceiptService receiptService;

        public TerminalSession(TcpClient client, ServerDatabase database)
        {
            this.client = client;
            this.docService = new DocService(database);
            this.receiptService = new ReceiptService(database);
        }

        public void Run()
        {
            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] packet;
                    while ((packet = ReadPacket(stream)) != null)
                    {
                        PDTID pdtID = CommonPacketParser.GetPacketPDTID(packet);
                        StationID stationID = CommonPacketParser.GetPacketStationID(packet);
                        ContextID contextID = CommonPacketParser.GetPacketContextID(packet);
                        PacketID packetID = CommonPacketParser.GetPacketID(packet);

                        if (!CommonPacketParser.CheckCrc16(packet))
                        {
                            Write(stream, SrvPackParser.CreatePacket(pdtID, stationID, contextID, packetID, new ServiceCode(ServiceCodeEnum.CliRepeatDataReq)));
                            continue;
                        }

                        PacketTypeEnum packetType = CommonPacketParser.GetPacketType(packet).Value;
                        if (packetType == PacketTypeEnum.Error)
                            break;
                        if (packetType == PacketTypeEnum.Service)
                        {
                            if (SrvPackParser.GetServiceCode(packet).Value == ServiceCodeEnum.SrvReadyStatus)
                            {
                                Write(stream, SrvPackParser.CreatePacket(pdtID, stationID, contextID, packetID, new ServiceCode(ServiceCodeEnum.CliReadyStatus)));
                                break;
                            }
                            continue;
                        }

                        int operationType = DataCommonPackParser.GetOperationType(packet).Value;
                        byte[] reply = operationType == ReceiptService.ReceiptOperation || operationType == ReceiptService.PropertyGetOperation || operationType == ReceiptService.ScrSaverOperation
                            ? receiptService.Process(packet, pdtID.Value) : docService.Process(packet);
                        CommonPacketParser.Fill(reply, pdtID, stationID, contextID, packetID, new PacketType(PacketTypeEnum.Answer));
                        Write(stream, reply);
                    }
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(error);
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary>
        /// A whole packet: its length comes first. null when the terminal has closed the connection.
        /// </summary>
        private static byte[] ReadPacket(Stream stream)
        {
            byte[] lengthBytes = new byte[CommonPacketParser.PacketLenSize()];
            if (!ReadExactly(stream, lengthBytes, 0, lengthBytes.Length))
                return null;
            int length = CommonPacketParser.GetPacketLength(lengthBytes).Value;
            byte[] packet = new byte[length];
            lengthBytes.CopyTo(packet, 0);
            if (!ReadExactly(stream, packet, lengthBytes.Length, length - lengthBytes.Length))
                return null;
            return packet;
        }

        private static bool ReadExactly(Stream stream, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int read = stream.Read(buffer, offset, count);
                if (read <= 0)
                    return false;
                offset += read;
                count -= read;
            }
            return true;
        }

        private static void Write(Stream stream, byte[] packet)
        {
            stream.Write(packet, 0, packet.Length);
            stream.Flush();
        }
    }
}

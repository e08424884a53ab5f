/*
 * Runs one client's packet exchange over a device stream on its own thread, pairing each outgoing
 * packet with a validated reply. SessionClient connects the DeviceClient and sends either the
 * BusinessLogicClient answer, stamped with this session's ids, or a ready-status service packet.
 * It then reads until a CRC-valid packet arrives, honouring the client's resend requests and
 * asking for resends of its own. Every protocol breach goes through ProcessErr, which sends an
 * error packet and throws SessionException, ending the thread. The finally block records the final
 * state text that EndComment and ErrComment report, then releases the stream, device and business
 * logic.
 */
using System;
using System.Runtime.Serialization;
using System.Net.Sockets;
using System.Text;
using System.Net.NetworkInformation;

using QuaneRen.MP2003.MobileDataServer.Devices.IO.Device;

using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.CommonTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonPacket;

using QuaneRen.Globals.Threads;

using QuaneRen.MP2003.MobileDataServer.Proxy;

namespace QuaneRen.MP2003.MobileDataServer.ProxyManager
{
	[Serializable]
	public class SessionException : Exception
	{
		/// <summary>
		/// The runtime uses this constructor when deserializing the exception.
		/// </summary>
		public SessionException( SerializationInfo si, StreamingContext ctx )
			: base( si, ctx )
		{ }

		public SessionException() : base()
		{}

		public SessionException( string message )
			: base( message )
		{ }

        public SessionException( string message, Exception innerException ) : base(message, innerException)
        {}
	}

	/// <summary>
	/// A client session class.
	/// </summary>
	public class SessionClient : SafeThread
	{
		//operation timeout
		private const int readTimeout = 60 * 1000 * 1000 ; 
		private const int writeTimeout = 60 * 1000 * 1000 ; 

        /// <summary>
        /// Allows three CliRepeatDataReq requests for one packet; a fourth bad CRC ends the
        /// session.
        /// </summary>
        private const int repeatMaxAmount = 3;

        // initial receive buffer size; the buffer grows as packet data arrives
        private const int readChunkSize = 64 * 1024;

        /// <summary>
        /// Stays null until FillState runs in ThreadProc's finally block; EndComment and ErrComment
        /// return it.
        /// </summary>
        private string state = null;

        DeviceClient deviceClient;
        BusinessLogicClient businessLogic;
        
        string clientID;
        string stationID;
        int contextID;
        int packetID;

        /// <summary>
        /// ReadPacket reuses this array when the next packet has exactly the same length, so a
        /// previously returned packet is overwritten.
        /// </summary>
        private byte[] packetBuff = null;
        /// <summary>
        /// Holds the length field of the packet being read; its size is also the offset where the
        /// rest of the packet's data starts.
        /// </summary>
        private byte[] bytePacketLength = new byte[CommonPacketParser.PacketLenSize()];
		
		/// <summary>
		/// A client session constructor
		/// </summary>
		/// <param name="device"> a client's </param>
        public SessionClient( DeviceClient device, BusinessLogicClient businessLogic, string clientID, string stationID, int contextID )
		{
            deviceClient = device;
            this.businessLogic = businessLogic;
            this.clientID = clientID;
            this.stationID = stationID;
            this.contextID = contextID;
		}

        public BusinessLogicClient BusinessLogicClient
        {
            get { return businessLogic; }
        }

        /// <summary>
        /// Combines the client id with the device and business logic states; StartComment calls it
        /// live and FillState calls it at the end.
        /// </summary>
        public string GetState()
        {
            StringBuilder stateBuffer = new StringBuilder();

            stateBuffer.Append( CultureStrings.ClientID );
            stateBuffer.Append( clientID );
            stateBuffer.Append( " " );
            stateBuffer.Append( deviceClient.GetState() );
            stateBuffer.Append( " " );
            stateBuffer.Append( businessLogic.GetState() );

            return stateBuffer.ToString();
        }
		/// <summary>
		/// Run client session as separate thread proc
		/// </summary>
		protected override void ThreadProc() 
		{
			DeviceStream stream = null;

			try
			{   
				deviceClient.Connect();
                stream = deviceClient.GetStream();

				//Attention! Packet lost identification version !!!;
                packetID = 0;

                // Null on the first pass, so the first Process call gets no input; afterwards it
                // holds the last validated client packet.
                byte[] inPacket = null;
                byte[] outPacket = null;
				//Loop while session started !!!;
				while ( true )
				{
                    // Process runs before the stop check, so a stop request takes effect only
                    // after the current business step, and the error packet replaces its answer.
                    outPacket = businessLogic.Process( inPacket );

                    if (stopEvent.WaitOne(0, false))
                    {
                        ProcessErr( stream, CultureStrings.ClientStopSession );
                    }   

                    // With no business answer a SrvReadyStatus packet is sent and kept as
                    // outPacket, so a later resend request repeats that same packet.
                    if( outPacket == null )
					{
                        // @since 1.70 - support of packet resending into client
                        outPacket = SendSrvPacket(stream, clientID, stationID, contextID, packetID, ServiceCodeEnum.SrvReadyStatus);
                    }
                    else
                    {
					    // Writes the session ids, the current packetID and the Answer type into
					    // the business packet's header.
					    CommonPacketParser.Fill( outPacket,
					        new PDTID(clientID), new StationID(stationID), new ContextID(contextID), new PacketID(packetID), new PacketType(PacketTypeEnum.Answer) );
						
                        WritePacket(stream, outPacket);
                    }

					//Check Packet during Session;
					while( true )
					{
						//Read Chanel till valid Packet
						int repeatCount = 0;
                        // On bad CRCs, failures 1 to 3 each send a CliRepeatDataReq carrying the
                        // current packetID; the fourth ends the session with InvalidCrc.
                        bool crcChecked = false;
                        do
                        {
                            inPacket = ReadPacket(stream);
                            crcChecked = CommonPacketParser.CheckCrc16(inPacket);

                            if (!crcChecked)
                            {
                                if (repeatCount < repeatMaxAmount)
                                {
                                    // Send Repeat Request:
                                    SendSrvPacket(stream, clientID, stationID, contextID, packetID, 
                                        ServiceCodeEnum.CliRepeatDataReq);

                                    repeatCount ++;
                                }
                                else
                                {
                                    ProcessErr(stream, CultureStrings.InvalidCrc);
                                    // Stop call of following code
                                }
                            }
                        }
                        while (!crcChecked);

                        // An error packet from the client ends the session with the client's own
                        // message and sends no error reply.
                        if( CommonPacketParser.GetPacketType(inPacket).Value == PacketTypeEnum.Error )
						{
                            string errMsg = ((FieldString)ErrPackParser.GetErrMessage(inPacket)).Value;
							throw new SessionException( errMsg );
						}
                        else if (CommonPacketParser.GetPacketType(inPacket).Value == PacketTypeEnum.Service &&
                            SrvPackParser.GetServiceCode(inPacket).Value == ServiceCodeEnum.CliRepeatDataReq )
                        {
                            // A resend is honoured only for the current packetID. Afterwards the
                            // loop reads again with the CRC retry count back at zero.
                            if( packetID !=  ((Field32)CommonPacketParser.GetPacketID(inPacket)).Value  )
					        {
                                ProcessErr(stream, CultureStrings.InvalidPacketId);
					        }

                            // Write Back Reply:
                            WritePacket( stream, outPacket );
                        }
						else
						    break;
					}

					//Check State of Client;
                    if (((FieldString)CommonPacketParser.GetPacketPDTID(inPacket)).Value != clientID)
					{
                        // Each header field of the accepted packet must echo this session's
                        // values; the first mismatch ends the session through ProcessErr's throw.
                        ProcessErr(stream, CultureStrings.InvalidPdtId);
					}
                    
                    if (((FieldString)CommonPacketParser.GetPacketStationID(inPacket)).Value != stationID)
					{
                        ProcessErr(stream, CultureStrings.InvalidPdtStationId);
					}

                    if (((Field32)CommonPacketParser.GetPacketContextID(inPacket)).Value != contextID)
					{
                        ProcessErr(stream, CultureStrings.InvalidContextId);
					}

                    // The reply must carry the packetID just sent: 0 for the first exchange, 1 for
                    // the next.
                    if (packetID != ((Field32)CommonPacketParser.GetPacketID(inPacket)).Value)
                    {
                        ProcessErr(stream, CultureStrings.InvalidPacketId);
                    }
					//Control service packets;
					if( CommonPacketParser.GetPacketType(inPacket).Value == PacketTypeEnum.Service &&
                        SrvPackParser.GetServiceCode(inPacket).Value == ServiceCodeEnum.CliReadyStatus) 
                        
					{
						//Breake Packet Communication;
						break;
					}

					// Advanced only after a validated exchange that did not end the session, so
					// the final state shows the id reached.
					packetID++;
				}
			}
			finally
			{
                // Runs on every exit path, including a failed Connect, so state is always set.
                FillState();

				//Conformity with Industrial Standard;
				if( stream != null )
					stream.Close () ;

                deviceClient.Close();
                businessLogic.SyncDispose();
            }
		}

		/// <summary>
		/// Reads the length field first, then fills the rest of a buffer that starts at up to
		/// readChunkSize and doubles up to the declared length. For a declared length of 200000 the
		/// buffer grows from 65536 to 131072 to 200000, and the last read asks for 68928 bytes. The
		/// returned packet begins with its length field.
		/// </summary>
		protected byte[] ReadPacket( DeviceStream stream )
		{
			stream.Read( bytePacketLength, 0, bytePacketLength.Length, readTimeout );

            PacketLength packetLength = CommonPacketParser.GetPacketLength(bytePacketLength);
            int length = ((Field32)packetLength).Value;
            // A declared length smaller than the length field cannot hold a packet.
            if (length < bytePacketLength.Length)
            {
                throw new SessionException(CultureStrings.Packet + length.ToString());
            }

            byte[] packetInBuffer = null;
			// The returned buffer always ends up exactly as long as its packet, so an equal length
			// means the whole array can be reused.
			if( packetBuff == null || 
                packetBuff.Length != length)
			{
                packetInBuffer = new byte[Math.Max(bytePacketLength.Length, Math.Min(length, readChunkSize))];
            }
			else 
			{
                packetInBuffer = packetBuff;
			}
			
			bytePacketLength.CopyTo( packetInBuffer, 0 );

            int offset = bytePacketLength.Length;
            while (offset < length)
            {
                // Grows only when the buffer is full, doubling but never past the declared length.
                if (packetInBuffer.Length == offset)
                {
                    Array.Resize(ref packetInBuffer, (int)Math.Min((long)length, (long)offset * 2));
                }
                int count = packetInBuffer.Length - offset;
                // The offset advances by the full requested count, whatever Read returns.
                stream.Read( packetInBuffer, offset, count, readTimeout );
                offset += count;
            }

            packetBuff = packetInBuffer;
            return packetInBuffer;
		}

		protected void WritePacket( DeviceStream stream,  byte[] packet )
		{
			stream.Write( packet, 0, packet.Length, writeTimeout );
		}
        /// <summary>
        /// Sends a header-only service packet and returns it so ThreadProc can keep it for
        /// resending.
        /// </summary>
        protected byte[] SendSrvPacket(DeviceStream stream, string clientID, string stationID, int contextID, int packetID, ServiceCodeEnum serviceCode)
		{
            byte[] packet = SrvPackParser.CreatePacket(
                new PDTID(clientID),
                new StationID(stationID),
                new ContextID(contextID),
                new PacketID(packetID),
                new ServiceCode(serviceCode));

            WritePacket(stream, packet);
            return packet;
		}

        /// <summary>
        /// Sends an error packet with empty header fields and always throws, so callers never
        /// continue past this call.
        /// </summary>
        protected void ProcessErr(DeviceStream stream, string errMessage)
		{
            byte[] packet = ErrPackParser.CreatePacket(
                new PDTID(),
                new StationID(),
                new ContextID(),
                new PacketID(),
                new ErrMessage(errMessage));

            WritePacket(stream, packet);

			throw new SessionException( errMessage );
		}

        protected override string StartComment() 
        {
            StringBuilder startBuffer = new StringBuilder();
            startBuffer.Append(CultureStrings.ClientSessionStarted);
            startBuffer.Append(" ");
            startBuffer.Append(GetState());
            
            return startBuffer.ToString();
        }

        /// <summary>
        /// Uses the state captured by FillState rather than the live GetState text.
        /// </summary>
        protected override string EndComment() 
        {
            StringBuilder endBuffer = new StringBuilder();
            endBuffer.Append(CultureStrings.ClientSessionEnded);
            endBuffer.Append(" ");
            endBuffer.Append(state);
            return endBuffer.ToString();
        }

        protected override string ErrComment() 
        {
            return state;
        }

        /// <summary>
        /// Appends the last packetID to the GetState text.
        /// </summary>
        protected void FillState() 
        {
            StringBuilder stateBuffer = new StringBuilder();

            stateBuffer.Append( GetState() );
            stateBuffer.Append(CultureStrings.Packet);
            stateBuffer.Append(packetID.ToString());

            state = stateBuffer.ToString();
        }
	}
}

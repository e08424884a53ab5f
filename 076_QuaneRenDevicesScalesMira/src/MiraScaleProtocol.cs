/*
 * Frames commands for a networked scale and checks its replies. Open works out the scale's own
 * address from the port address and the scale number, then opens the IDataIO transport. WriteData,
 * DeleteData and DeleteDir go through SendData, while ReadData also acknowledges the reply and
 * returns its payload. Every request is the 14-byte array from the nested Header class followed by
 * the caller's data. Every reply must begin with the original last address octet kept in
 * ipLowbyte. Open must run before any other call, since the transport and the derived port are set
 * only there.
 */
using System;
using System.Collections;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.Devices;

namespace QuaneRen.Devices.Scales.Mira
{
	internal class MiraScaleProtocol
	{	

		private IDataIO dataIO;
		private Port port;
		private int scaleNumber;

		/// <summary>
		/// Last octet of the configured address before the scale number is added; replies are
		/// accepted only when their first byte equals it.
		/// </summary>
		private byte ipLowbyte;
        #region Конвертеры
        /// <summary>
        /// Little-endian, low byte first: 0x1234 gives {0x34, 0x12}.
        /// </summary>
        public static byte[] Int16ToByteArray(Int16 data)
        {
            byte[] bytes = new byte[2];
            bytes[0] = (byte)data;
            bytes[1] = (byte)(data >> 8);
            return bytes;
        }
        /// <summary>
        /// Little-endian: 0x01020304 gives {0x04, 0x03, 0x02, 0x01}.
        /// </summary>
        public static byte[] Int32ToByteArray(Int32 data)
        {
            byte[] bytes = new byte[4];
            bytes[0] = (byte)data;
            bytes[1] = (byte)(data >> 8);
            bytes[2] = (byte)(data >> 16);
            bytes[3] = (byte)(data >> 24);
            return bytes;
        }
        public static byte[] Int16ToByteArray(UInt16 data)
        {
            byte[] bytes = new byte[2];
            bytes[0] = (byte)data;
            bytes[1] = (byte)(data >> 8);
            return bytes;
        }
        public static byte[] Int32ToByteArray(UInt32 data)
        {
            byte[] bytes = new byte[4];
            bytes[0] = (byte)data;
            bytes[1] = (byte)(data >> 8);
            bytes[2] = (byte)(data >> 16);
            bytes[3] = (byte)(data >> 24);
            return bytes;
        }
        /// <summary>
        /// Reads at most the first two bytes, low byte first, so {0x34, 0x12} gives 0x1234; an
        /// empty array gives 0 and a one-byte array gives just that byte.
        /// </summary>
        public static Int16 ByteArrayToInt16(byte[] data)
        {
            Int16 result = 0;
            for (int i = 0; i < data.Length; ++i)
            {
                if (i == 2) break;
                result |= (Int16)(data[i] << (i * 8));
            }
            return result;
        }
        /// <summary>
        /// Same scheme over at most four bytes; any further bytes are ignored.
        /// </summary>
        public static Int32 ByteArrayToInt32(byte[] data)
        {
            Int32 result = 0;
            for (int i = 0; i < data.Length; ++i)
            {
                if (i == 4) break;
                result |= (Int32)(data[i] << (i * 8));
            }
            return result;
        }
        /// <summary>
        /// Encodes text in code page 866 after turning Cyrillic і and І into Latin i and I.
        /// </summary>
        public static byte[] StringToByteArray(string data)
        {
            data = data.Replace('і', 'i');
            data = data.Replace('І', 'I');
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(866);
            return encoding.GetBytes(data);
        }
        #endregion

        #region Конструктор
        public MiraScaleProtocol()
		{ }
        #endregion

        public void Open(Port port, IDataIO dataIO, int scaleNumber)
        {
            // Stored before the address is checked, so Close after a failed Open still reaches the
            // transport.
            this.dataIO = dataIO;
            this.scaleNumber = scaleNumber;
            string ip = port.IPAddress;
            string[] ips = ip.Split('.');
            if (ips.Length != 4) 
                throw new ScaleException(MiraStrings.GetString((int)Message.PortDataCorrupt));
            try
            {
                this.ipLowbyte = byte.Parse(ips[3]);
                ips[3] = (ipLowbyte + scaleNumber).ToString();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new ScaleException(MiraStrings.GetString((int)Message.PortDataCorrupt));
            }
            string scaleIp = String.Format("{0}.{1}.{2}.{3}", ips[0], ips[1], ips[2], ips[3]);
            this.port = new Port(port.Type, port.Number, scaleIp);
            dataIO.Open(this.port);
        }
		
		public void Close()
		{
			if (this.dataIO != null)
				this.dataIO.Close();			
		}
		
		/// <summary>
		/// Reopens the port built by Open; calling it before Open fails because the transport and
		/// port are still unset.
		/// </summary>
		public void Reconnect()
		{
            this.dataIO.Open(port);
		}

		public void WriteData(Const.Command command, byte[] data)
		{
			SendData(command, data, Const.AccessMode.Write);
		}
		
		public void DeleteData(Const.Command command, byte[] data)
		{
			SendData(command, data, Const.AccessMode.Delete);
		}
		
		public void DeleteDir(Const.Command command)
		{
			// Sends 45 zero bytes as the page with DeleteAll, which makes the header length field
			// 55.
			SendData(command, new byte[45], Const.AccessMode.DeleteAll);
		}

		/// <summary>
		/// Sends header and data, reads the reply and sends ACK before validating it, so the scale
		/// is acknowledged even when the reply is then rejected. A reply shorter than the header,
		/// or one not starting with ipLowbyte, raises CorruptResponse. RecordNotFound gives an
		/// empty array and any other nonzero status raises its description. Otherwise the bytes
		/// after the header are returned.
		/// </summary>
		public byte[] ReadData(Const.Command command, byte[] data, Const.AccessMode accessMode)
		{
			ArrayList dw = new ArrayList();
			Header header = new Header();
			header.Command = command;
			header.PageLength = (Int16)data.Length;
			header.AccessMode = accessMode;
			header.ScaleNumber = (byte)this.scaleNumber;
			dw.AddRange(header.HeaderData);
			dw.AddRange(data);
			this.dataIO.WriteData((byte[])dw.ToArray(typeof(byte)));
			byte[] cnt = this.dataIO.ReadData(1);
			this.dataIO.WriteData(new byte[] {Const.Flags.ACK});
			if ((cnt.Length<Const.HeaderLength) ||(cnt[0]!=this.ipLowbyte))
				throw new ScaleException(MiraStrings.GetString((int)Message.CorruptResponse));
			header = new Header(cnt);
			if (header.Status == Const.Status.RecordNotFound)
				return new byte[0];
			if ((byte)header.Status != 0)
				throw new ScaleException(header.StatusDescription);
			byte[] result = new byte[cnt.Length-Const.HeaderLength];
			Array.Copy(cnt, Const.HeaderLength, result, 0, cnt.Length-Const.HeaderLength);
			// Only successful reads reach this pause; empty and failed results return earlier.
			System.Threading.Thread.Sleep(50);
			return result;
		}

		/// <summary>
		/// Shared by the write and delete calls: no ACK is sent and the reply length is not
		/// checked. A nonzero status raises its description, except RecordNotFound in Delete mode,
		/// so deleting a missing record succeeds while a write or DeleteAll with that status fails.
		/// </summary>
		private void SendData(Const.Command command, byte[] data, Const.AccessMode accessMode)
		{
			ArrayList dw = new ArrayList();
			Header header = new Header();
			header.Command = command;
			header.PageLength = (Int16)data.Length;
			header.AccessMode = accessMode;
			header.ScaleNumber = (byte)this.scaleNumber;
			dw.AddRange(header.HeaderData);
			dw.AddRange(data);
			this.dataIO.WriteData((byte[])dw.ToArray(typeof(byte)));
			byte[] cnt=this.dataIO.ReadData(1);
			if (cnt[0]!=this.ipLowbyte)
				throw new ScaleException(MiraStrings.GetString((int)Message.CorruptResponse));
			header = new Header(cnt);
			if ((byte)header.Status !=0)
				if (header.Status != Const.Status.RecordNotFound || accessMode != Const.AccessMode.Delete)
					throw new ScaleException (header.StatusDescription);
		}

		/// <summary>
		/// Builds the outgoing header bytes and parses the status out of a reply.
		/// </summary>
		private class Header
		{
			private short            pageLength;
			private Const.Command    command;
			private Const.AccessMode accessMode;
			private Const.Status     status;
			private byte scaleNumber;
			/// <summary>
			/// Reused by every HeaderData read; bytes 12 and 13 are never written and stay zero.
			/// </summary>
			private byte[] headerData = new byte[14];

			public Header()
			{}

			/// <summary>
			/// Parses a reply: page length from bytes 5 and 6 and command from bytes 8 and 9, both
			/// low byte first, and status from the high nibble of byte 11, so 0xA1 gives status 10.
			/// Input shorter than HeaderLength raises PacketNotCorrect.
			/// </summary>
			public Header(byte[] header)
			{
				if (header.Length < Const.HeaderLength)
					throw new Devices.DeviceException(MiraStrings.GetString((int)Message.PacketNotCorrect));
				this.PageLength = ByteArrayToInt16(new byte[] {header[5], header[6]});
				this.Command = (Const.Command)ByteArrayToInt16(new byte[]{header[8], header[9]});
				this.status = (Const.Status)(byte)((header[11] >> 4) & 0xF);
			}
            
			public byte ScaleNumber
			{
				set { this.scaleNumber = value;}
				get { return this.scaleNumber;}
			}

			public Const.Command Command
			{
				set { this.command = value;}
				get { return this.command;}
			}

			public short PageLength
			{
				set { this.pageLength = value;}
				get { return this.pageLength;}
			}

			public Const.AccessMode AccessMode
			{
				set { this.accessMode = value;}
				get { return this.accessMode;}
			}

			/// <summary>
			/// Set only by the parsing constructor; a header built for sending keeps status 0.
			/// </summary>
			public Const.Status Status
			{
				get { return this.status;}
			}

			/// <summary>
			/// Layout is ST1, scale number, total length as 10 plus page length (low byte first),
			/// ST2, ST3, 0, command (low byte first), access mode, 0, 1. A 45-byte page gives
			/// length 55, written as 0x37, 0x00.
			/// </summary>
			public byte[] HeaderData
			{
				get 
				{
					this.headerData[0] = Const.Flags.ST1;
					this.headerData[1] = this.ScaleNumber;
					byte[] len=Int16ToByteArray((short)(10+PageLength));
					this.headerData[2] = len[0];
					this.headerData[3] = len[1];
					this.headerData[4] = Const.Flags.ST2;
					this.headerData[5] = Const.Flags.ST3;
					this.headerData[6] = 0x00;
					len=Int16ToByteArray((short)this.Command);
					this.headerData[7] = len[0];
					this.headerData[8] = len[1];
					this.headerData[9] = (byte)this.AccessMode;
					this.headerData[10] = 0x00;
					this.headerData[11] = 0x01;
					return this.headerData;
				}
			}

			/// <summary>
			/// Known statuses map to their own message text; any other appends the numeric status
			/// to the UnnownStatus text.
			/// </summary>
			public string StatusDescription
			{
				get 
				{
					switch (this.Status)
					{
						case Const.Status.FileCorrupt:
							return MiraStrings.GetString((int)Message.FileCorrupt);
						case Const.Status.FileNotCreated:
							return MiraStrings.GetString((int)Message.FileNotCreated);
						case Const.Status.GeneralError:
							return MiraStrings.GetString((int)Message.GeneralError);
						case Const.Status.InParameterCorrupt:
							return MiraStrings.GetString((int)Message.InParameterCorrupt);
						case Const.Status.KeyCorrupt:
							return MiraStrings.GetString((int)Message.KeyCorrupt);
						case Const.Status.NotFreeRecord:
							return MiraStrings.GetString((int)Message.NotFreeRecord);
						case Const.Status.RecordDublicate:
							return MiraStrings.GetString((int)Message.RecordDublicate);
						case Const.Status.RecordNotFound:
							return MiraStrings.GetString((int)Message.RecordNotFound);
						case Const.Status.UnexpectedCommand:
							return MiraStrings.GetString((int)Message.UnexpectedCommand);
						case Const.Status.Unrealizable:
							return MiraStrings.GetString((int)Message.Unrealizable);
						default:
							return MiraStrings.GetString((int)Message.UnnownStatus) + ((byte)this.Status).ToString();
					}
				}
			}
		}
	}
}

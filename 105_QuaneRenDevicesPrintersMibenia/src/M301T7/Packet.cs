/*
 * Builds outgoing command frames and parses incoming replies for a serial printer protocol whose
 * text is encoded in code page 866. An outgoing frame is Begin, the command text, any body text, a
 * length byte and End, optionally followed by a two-byte CRC stored low byte first. The baud-rate
 * command is sent as one bare marker byte instead. A reply is parsed when it is constructed: the
 * CRC is checked and stripped, the framing is validated, and the text is split into a command echo
 * and a body when it starts with the sent command's characters. Callers add body text with
 * AddString before reading PacketData.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Collections.Generic;

namespace QuaneRen.Devices.Printers.Mibenia.M301T7
{
    public class Packet
    {
        public class Symbols
        {
            public const byte Begin = 0xFD;
            public const byte End = 0xFE;
            public const byte SetBaudrate = 0x55;

            public Symbols()
            {
            }
        };
        
        private Command command;
        /// <summary>
        /// Encoded body bytes from AddString; they sit between the command text and the length
        /// byte.
        /// </summary>
        private List<byte> packetBody = new List<byte>();
        private string responseBody = String.Empty;
        private ResponseInfo responseInfo;
        private bool useCRC;

        public Packet(Command command)
        {
            this.command = command;
        }

        public Packet(Command command, bool useCRC)
        {
            this.command = command;
            this.useCRC = useCRC;
        }

        /// <summary>
        /// Parses a reply to a sent packet, taking its command and CRC setting so that the reply's
        /// leading characters can be matched against that command.
        /// </summary>
        public Packet(byte[] receivedData, Packet sendedPacket)
        {
            this.command = sendedPacket.command;
            this.useCRC = sendedPacket.useCRC;
            ParsePacket(receivedData);
        }

        /// <summary>
        /// With no command to match, the whole reply text goes to ResponseInfo and ResponseBody
        /// stays empty.
        /// </summary>
        public Packet(byte[] receivedData, bool useCRC)
        {
            this.command = null;
            this.useCRC = useCRC;
            ParsePacket(receivedData);
        }

        public Command Command
        {
            get
            {
                return this.command;
            }
        }

        public string ResponseBody
        {
            get
            {
                return this.responseBody;
            }
        }

        public byte[] PacketData
        {
            get
            {
                // A new array is built on each read, so body text added after an earlier read is
                // included.
                List<byte> packetData = new List<byte>();

                // The baud-rate command is sent as its single marker byte, with no framing, length
                // byte or CRC.
                if (this.command == Command.SetBaudrate)
                {
                    packetData.Add(Symbols.SetBaudrate);
                }
                else
                {
                    packetData.Add(Symbols.Begin);
                    packetData.AddRange(StringToByteArray(this.command.CommandData));
                    packetData.AddRange(this.packetBody);
                    // The length byte equals the frame length minus two. For example, command "AB"
                    // with a 3-byte body gives 2 + 3 + 1 = 6 in an 8-byte frame of Begin, 5 data
                    // bytes, length and End, which is the value ParsePacket checks. Command length
                    // is counted in characters, and each character is one byte in code page 866.
                    packetData.Add((byte)(this.command.CommandData.Length + this.packetBody.Count + 1));
                    packetData.Add(Symbols.End);
                    if (this.useCRC)
                    {
                        // The CRC covers every byte from Begin through End.
                        packetData.AddRange(CalculateCRC(packetData.ToArray()));
                    }
                }

                return packetData.ToArray();
            }
        }

        public ResponseInfo ResponseInfo
        {
            get
            {
                return this.responseInfo;
            }
        }

        public bool UseCRC
        {
            get
            {
                return this.useCRC;
            }
            set
            {
                this.useCRC = value;
            }
        }

        public void AddString(string data)
        {
            this.packetBody.AddRange(StringToByteArray(data));
        }

        public static byte[] ResetConnectionBytes
        {
            get
            {
                return new byte[] { 0xFD, 0xFD, 0xFE, 0xFE, 0xFE, 0xFE };
            }
        }

        public static byte ResetConnectionResponse
        {
            get
            {
                return 0xFD;
            }
        }

        public static byte SetBaudrate
        {
            get
            {
                return Symbols.SetBaudrate;
            }
        }

        private void ParsePacket(byte[] receivedData)
        {
            int minPacketLength =
                this.useCRC
                ? 8
                : 6;
            if (receivedData.Length < minPacketLength)
            {
                throw new DeviceException(CultureStrings.CorruptPacket);
            }
            if (this.useCRC)
            {
                // Проверяем CRC и отрезаем его.
                byte[] crc = CalculateCRC(receivedData, 0, receivedData.Length - 2);
                // The stored CRC is compared low byte first, the order that Int16ToByteArray
                // produces.
                if (crc[0] != receivedData[receivedData.Length - 2]
                    || crc[1] != receivedData[receivedData.Length - 1])
                {
                    throw new DeviceException(CultureStrings.CorruptPacket);
                }
                byte[] temp = new byte[receivedData.Length - 2];
                Array.Copy(receivedData, temp, receivedData.Length - 2);
                receivedData = temp;
            }
            // After the CRC is stripped, the frame must start with Begin and end with End, and its
            // length byte must equal the total length minus two.
            if (receivedData[0] != Symbols.Begin
                || receivedData[receivedData.Length - 1] != Symbols.End
                || receivedData[receivedData.Length - 2] != receivedData.Length - 2)
            {
                throw new DeviceException(CultureStrings.CorruptPacket);
            }

            // The text runs from just after Begin to just before the length byte. For example, in
            // an 8-byte frame the length byte is 6, so 5 bytes are decoded starting at index 1.
            string fullString = ByteArrayToString(receivedData, 1, receivedData[receivedData.Length - 2] - 1);
            // If the text does not begin with the sent command's characters, or is shorter than
            // them, the whole text becomes the response info.
            if (this.command != null && fullString.Length >= this.command.CommandData.Length)
            {
                string commandSymbols = fullString.Substring(0, this.command.CommandData.Length);
                if (commandSymbols == this.command.CommandData)
                {
                    this.responseInfo = new ResponseInfo(commandSymbols);
                    this.responseBody = fullString.Substring(this.command.CommandData.Length, fullString.Length - this.command.CommandData.Length);
                    return;
                }
            }
            this.responseInfo = new ResponseInfo(fullString);
        }

        private byte[] CalculateCRC(byte[] data)
        {
            return CalculateCRC(data, 0, data.Length);
        }

        private byte[] CalculateCRC(byte[] data, int index, int count)
        {
            UInt16 x;
            UInt16 crc = 0;

            // The loop stops after count bytes or at the end of data, whichever comes first, so a
            // count that is too large cannot read past the array.
            for (int i = 0; i < count && index + i < data.Length; ++i)
            {
                crc ^= data[index + i];
                // This is the byte-wise form of the reflected CRC-16-CCITT update, starting from 0
                // with no final XOR.
                x = (UInt16)((crc ^ (UInt16)(crc << 4)) & (UInt16)0xFF);
                crc = (ushort)((((crc >> 8) ^ (UInt16)(x << 8)) ^ (UInt16)(x << 3)) ^ (UInt16)(x >> 4));
            }

            return Int16ToByteArray((short)crc);
        }

        private byte[] StringToByteArray(string source)
        {
            source = source.Replace('І', 'I');
            source = source.Replace('і', 'i');
            return Encoding.GetEncoding(866).GetBytes(source);
        }

        private string ByteArrayToString(byte[] source)
        {
            return ByteArrayToString(source, 0, source.Length);
        }

        private string ByteArrayToString(byte[] source, int index, int count)
        {
            return Encoding.GetEncoding(866).GetString(source, index, count);
        }

        /// <summary>
        /// The result is little-endian, with the low byte at index 0.
        /// </summary>
        private byte[] Int16ToByteArray(short source)
        {
            byte[] result = new byte[2];
            result[1] = (byte)((source >> 8) & 0xFF);
            result[0] = (byte)(source & 0xFF);
            return result;
        }

        private byte[] Int32ToByteArray(int source)
        {
            byte[] result = new byte[4];
            result[3] = (byte)((source >> 24) & 0xFF);
            result[2] = (byte)((source >> 16) & 0xFF);
            result[1] = (byte)((source >> 8) & 0xFF);
            result[0] = (byte)(source & 0xFF);
            return result;
        }
    }
}

/*
 * Frames and exchanges binary packets with a Tiger scale over an IDataIo channel, and provides the
 * little-endian and text encoding helpers used to build packet payloads. Open must be called
 * first, because it stores the port and channel that WriteData, DeleteData, DeleteDir, ReadData
 * and Reconnect all use. Each outgoing packet is the 15-byte header from the nested Header class,
 * then the payload, then a two-byte CRC from CalcCrc. SendData expects a single Ack byte back,
 * while ReadData parses a full response packet, checks its CRC and status, and returns its
 * payload.
 */
using System;
using System.Collections;
using System.Text;
using QuaneRen.Devices;

namespace QuaneRen.Devices.Scales.Tiger {
    internal class TigerScaleProtocol {
        private IDataIo _dataIo;
        private Port _port;
        /// <summary>
        /// This field is static, so every instance shares it; it selects the text encoding used by
        /// StringToByteArray.
        /// </summary>
        private static Const.Language _language;
        public TigerScaleProtocol() {
        }
        static TigerScaleProtocol() {
        }
        public static Const.Language Language {
            get {
                return _language;
            }
            set {
                _language = value;
            }
        }
        /// <summary>
        /// The checksum is table-driven and two bytes long. Each byte is XORed with the low result
        /// byte to index a pair in Const.CrcTable, and that pair is folded with the previous high
        /// byte. Counting stops early at the end of the array instead of throwing, and a zero count
        /// returns {0, 0}.
        /// </summary>
        private static byte[] CalcCrc(byte[] message, int start, int count) {
            var result = new byte[2];
            for (int i = 0; i < count; i++) {
                if (start + i >= message.Length)
                    break;
                byte p = (byte) (message[start + i] ^ result[0]);
                result[0] = (byte) (Const.CrcTable[p*2 + 1] ^ result[1]);
                result[1] = Const.CrcTable[p*2];
            }
            return result;
        }

        /// <summary>
        /// The string length is passed as the byte count, which matches only because code page 1251
        /// encodes each char as one byte.
        /// </summary>
        private byte[] CalcCrc(string message) {
            return CalcCrc(Encoding.GetEncoding(1251).GetBytes(message), 0, message.Length);
        }

        /// <summary>
        /// Little-endian, with the low byte first, so 0x1234 gives {0x34, 0x12}; the signed and
        /// unsigned overloads below give the same bytes for the same bit pattern.
        /// </summary>
        public static byte[] Int16ToByteArray(short data) {
            return new[] {(byte) data, (byte) (data >> 8)};
        }

        public static byte[] Int32ToByteArray(int data) {
            return new[] {(byte) data, (byte) (data >> 8), (byte) (data >> 16), (byte) (data >> 24)};
        }

        public static byte[] Int16ToByteArray(ushort data) {
            return new[] {(byte) data, (byte) (data >> 8)};
        }

        public static byte[] Int32ToByteArray(uint data) {
            return new[] {(byte) data, (byte) (data >> 8), (byte) (data >> 16), (byte) (data >> 24)};
        }

        /// <summary>
        /// Reads at most the first two bytes as little-endian, so {0x34, 0x12} gives 0x1234; a
        /// one-byte array fills only the low byte, and an empty one gives 0.
        /// </summary>
        public static short ByteArrayToInt16(byte[] data) {
            short result = 0;
            for (int i = 0; i < data.Length; i++) {
                if (i == 2)
                    break;
                result |= (short) (data[i] << (i*8));
            }
            return result;
        }

        /// <summary>
        /// Works like ByteArrayToInt16 but for up to four bytes; any bytes past the fourth are
        /// ignored.
        /// </summary>
        public static int ByteArrayToInt32(byte[] data) {
            int result = 0;
            for (int i = 0; i < data.Length; i++) {
                if (i == 4)
                    break;
                result |= (data[i] << (i*8));
            }
            return result;
        }

        public static byte[] StringToByteArray(string data) {
            // Replaces the two listed letters, and folds both CRLF and LFCR line ends to a single
            // LF before encoding.
            data = data.Replace('і', 'i');
            data = data.Replace('І', 'I');
            data = data.Replace("\r\n", "\n");
            data = data.Replace("\n\r", "\n");

            // Armenian text goes through the mapping in Const; every other language is encoded in
            // code page 866.
            if (Language == Const.Language.Armenian)
                return Const.StringToArmenian(data);
            return Encoding.GetEncoding(866).GetBytes(data);
        }

        /// <summary>
        /// Must come before every other instance call, since it stores the channel and port they
        /// use; Reconnect reopens this same port.
        /// </summary>
        public void Open(Port port, IDataIo dataIo) {
            _port = port;
            _dataIo = dataIo;
            dataIo.Open(port);
        }

        /// <summary>
        /// Does nothing if Open was never called.
        /// </summary>
        public void Close() {
            if (_dataIo != null)
                _dataIo.Close();
        }

        public void WriteData(Const.Command command, byte[] data) {
            SendData(command, data, Const.AccessMode.Write);
        }

        public void DeleteData(Const.Command command, byte[] data) {
            SendData(command, data, Const.AccessMode.Delete);
        }

        /// <summary>
        /// Sends an all-zero 45-byte payload with the DeleteAll mode.
        /// </summary>
        public void DeleteDir(Const.Command command) {
            SendData(command, new byte[45], Const.AccessMode.DeleteAll);
        }

        /// <summary>
        /// Sends a request packet, then reads the reply and writes Ack back before any check, so a
        /// reply is acknowledged even when it is then rejected. A valid reply has a flag byte, the
        /// 15-byte header at bytes 1..15, the payload, and two CRC bytes; for a 20-byte reply the
        /// payload is bytes 16..17 and the CRC covers bytes 2..17.
        /// </summary>
        public byte[] ReadData(Const.Command command, byte[] data, Const.AccessMode accessMode) {
            var packetData = new ArrayList();
            var header = new Header {
                Command = command,
                PageConut = 1,
                PageLength = (short) data.Length,
                AccessMode = accessMode
            };

            packetData.AddRange(header.HeaderData);
            packetData.AddRange(data);
            // The CRC skips the first header byte and covers the rest of the header plus the
            // payload; it is appended after them.
            packetData.AddRange(CalcCrc((byte[]) packetData.ToArray(typeof (byte)), 1, (packetData.Count - 1)));

            _dataIo.WriteData((byte[]) packetData.ToArray(typeof (byte)));

            var packet = _dataIo.ReadData(1);
            _dataIo.WriteData(new byte[] {Const.Flags.Ack});

            // A reply shorter than 18 bytes (flag, header and CRC) cannot be valid, and its first
            // byte must signal success with a response.
            if ((packet.Length < 18) || (packet[0] != Const.Flags.OkAndHasRsp))
                throw new ScaleException(TigerStrings.GetString((int) Message.CorruptResponse));

            byte[] crc = CalcCrc(packet, 2, packet.Length - 4);
            if (packet[packet.Length - 2] != crc[0] || packet[packet.Length - 1] != crc[1])
                throw new ScaleException(TigerStrings.GetString((int) Message.CorruptResponse));
            var h = new byte[15];
            Array.Copy(packet, 1, h, 0, 15);
            header = new Header(h);
            // RecordNotFound is not treated as an error, so the caller gets an empty array; any
            // other non-zero status raises a ScaleException with its text.
            if (header.Status == Const.Status.RecordNotFound)
                return new byte[] {};
            if ((byte) header.Status != 0)
                throw new ScaleException(header.StatusDescription);

            var answerData = new byte[packet.Length - 18];
            Array.Copy(packet, 16, answerData, 0, packet.Length - 18);

            return answerData;
        }

        /// <summary>
        /// Builds the packet the same way as ReadData but expects only a single Ack byte back; any
        /// other byte raises a ScaleException.
        /// </summary>
        private void SendData(Const.Command command, byte[] data, Const.AccessMode accessMode) {
            var packetData = new ArrayList();
            var header = new Header {
                Command = command,
                PageConut = 1,
                PageLength = (short) data.Length,
                AccessMode = accessMode
            };

            packetData.AddRange(header.HeaderData);
            packetData.AddRange(data);
            packetData.AddRange(CalcCrc((byte[]) packetData.ToArray(typeof (byte)), 1, (packetData.Count - 1)));

            _dataIo.WriteData((byte[]) packetData.ToArray(typeof (byte)));
            if ((_dataIo.ReadData(1))[0] != Const.Flags.Ack)
                throw new ScaleException(TigerStrings.GetString((int) Message.CorruptResponse));
        }

        /// <summary>
        /// Reopens the stored channel on the stored port; it throws if Open has not been called,
        /// since both fields are unset until then.
        /// </summary>
        internal void Reconnect() {
            _dataIo.Open(_port);
        }

        #region Nested type: Header

        /// <summary>
        /// Either builds an outgoing header from the settable properties or parses a received
        /// 15-byte header; only Status can be read from outside.
        /// </summary>
        private class Header {
            private readonly Const.Status _status;
            private readonly byte[] _headerData = new byte[15];

            public Header() {
            }

            public Header(byte[] header) {
                if (header.Length != 15)
                    throw new DeviceException(TigerStrings.GetString((int) Message.PacketNotCorrect));

                PageConut = ByteArrayToInt16(new[] {header[3], header[4]});
                PageLength = ByteArrayToInt16(new[] {header[5], header[6]});
                Command = (Const.Command) ByteArrayToInt16(new[] {header[8], header[9]});
                // Status is the upper four bits of byte 11, so a byte of 0x30 gives status 3;
                // AccessMode and byte 7 are not parsed.
                _status = (Const.Status) ((header[11] >> 4) & 0xF);
            }

            public Const.Command Command { private get; set; }
            public short PageConut { private get; set; }
            public short PageLength { private get; set; }
            public Const.AccessMode AccessMode { private get; set; }
            public Const.Status Status {
                get { return _status; }
            }

            /// <summary>
            /// Each get fills and returns the same 15-byte buffer, so a later get overwrites
            /// earlier results; callers here copy it into an ArrayList at once. Bytes 1-2 hold 8
            /// plus page count times page length, so one 45-byte page gives 53. Page count, page
            /// length and command follow as little-endian shorts, then the access mode at byte 10,
            /// with byte 12 set to 1 and the others zero.
            /// </summary>
            public byte[] HeaderData {
                get {
                    _headerData[0] = Const.Flags.Stx;
                    var l = Int16ToByteArray((short) (8 + PageConut*PageLength));
                    _headerData[1] = l[0];
                    _headerData[2] = l[1];
                    l = Int16ToByteArray(PageConut);
                    _headerData[3] = l[0];
                    _headerData[4] = l[1];
                    l = Int16ToByteArray(PageLength);
                    _headerData[5] = l[0];
                    _headerData[6] = l[1];
                    _headerData[7] = 0x00;
                    l = Int16ToByteArray((short) Command);
                    _headerData[8] = l[0];
                    _headerData[9] = l[1];
                    _headerData[10] = (byte) AccessMode;
                    _headerData[11] = 0x00;
                    _headerData[12] = 0x01;
                    _headerData[13] = 0x00;
                    _headerData[14] = 0x00;

                    return _headerData;
                }
            }

            /// <summary>
            /// Maps each known status to its localized text; an unknown status gets the
            /// UnnownStatus text followed by its number.
            /// </summary>
            public string StatusDescription {
                get {
                    switch (Status) {
                        case Const.Status.FileCorrupt:
                            return TigerStrings.GetString((int) Message.FileCorrupt);
                        case Const.Status.FileNotCreated:
                            return TigerStrings.GetString((int) Message.FileNotCreated);
                        case Const.Status.GeneralError:
                            return TigerStrings.GetString((int) Message.GeneralError);
                        case Const.Status.InParameterCorrupt:
                            return TigerStrings.GetString((int) Message.InParameterCorrupt);
                        case Const.Status.KeyCorrupt:
                            return TigerStrings.GetString((int) Message.KeyCorrupt);
                        case Const.Status.NotFreeRecord:
                            return TigerStrings.GetString((int) Message.NotFreeRecord);
                        case Const.Status.RecordDublicate:
                            return TigerStrings.GetString((int) Message.RecordDublicate);
                        case Const.Status.RecordNotFound:
                            return TigerStrings.GetString((int) Message.RecordNotFound);
                        case Const.Status.UnexpectedCommand:
                            return TigerStrings.GetString((int) Message.UnexpectedCommand);
                        case Const.Status.Unrealizable:
                            return TigerStrings.GetString((int) Message.Unrealizable);
                        default:
                            return TigerStrings.GetString((int) Message.UnnownStatus) + (byte) Status;
                    }
                }
            }
        }
        #endregion
    }
}

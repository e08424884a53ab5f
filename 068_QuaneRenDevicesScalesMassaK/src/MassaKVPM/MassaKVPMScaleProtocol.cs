#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

using QuaneRen.Devices;

#endregion

namespace QuaneRen.Devices.Scales.MassaK.MassaKVPM {
    /// <summary>
    /// Команды обмена с весами; ответы несут коды подтверждения
    /// </summary>
    public enum MassaKVPMScaleCommand : byte {
        WriteFile = 0x01,
        ReadFile = 0x02,
        WriteFiles = 0x03,
        ACKWriteFile = 0x41,
        ACKReadFile = 0x42,
        ACKResetFiles = 0x43
    }

    /// <summary>
    /// Файлы весов
    /// </summary>
    public enum MassaKVPMScaleFiles : byte {
        FileArticle = 1,
        FileFixedKey = 2,
        FileArticleSales = 3
    }

    /// <summary>
    /// Маска файлов для очистки
    /// </summary>
    [Flags]
    public enum MassaKVPMScaleFilesMask {
        Article = 1,
        Keyboard = 2,
        Total = 4
    }

    /// <summary>
    /// Пакет обмена с весами. Кадр: 0x02, длина тела (2 байта), тело, контрольная сумма (XOR тела).
    /// Тело запроса: команда, номер записи (2 байта), файл, данные; тело ответа: команда, данные.
    /// Числа передаются младшим байтом вперёд, строки в cp1251 с завершающим нулём.
    /// </summary>
    public class MassaKVPMScalePacket {
        internal const byte Stx = 0x02;
        private static readonly Encoding encoding = Encoding.GetEncoding(1251);

        private readonly List<byte> data = new List<byte>();

        public MassaKVPMScalePacket(MassaKVPMScaleCommand command, int index, MassaKVPMScaleFiles file) {
            Command = command;
            AddInt16(index);
            AddByte((byte) file);
        }

        private MassaKVPMScalePacket(MassaKVPMScaleCommand command, byte[] responseData) {
            Command = command;
            ResponseData = responseData;
        }

        public MassaKVPMScaleCommand Command { get; private set; }

        /// <summary>
        /// Данные ответа (тело без кода команды)
        /// </summary>
        public byte[] ResponseData { get; private set; }

        public void AddByte(byte value) {
            data.Add(value);
        }

        public void AddInt16(int value) {
            data.AddRange(BitConverter.GetBytes((short) value));
        }

        public void AddInt32(int value) {
            data.AddRange(BitConverter.GetBytes(value));
        }

        public void AddFilesMask(MassaKVPMScaleFilesMask mask) {
            AddInt32((int) mask);
        }

        public void AddFixedString(string value) {
            data.AddRange(encoding.GetBytes(value));
        }

        public void AddString(string value) {
            AddFixedString(value);
            data.Add(0);
        }

        public int ByteArrayToInt16(byte[] buffer, int offset) {
            return BitConverter.ToInt16(buffer, offset);
        }

        public int ByteArrayToInt32(byte[] buffer, int offset) {
            return BitConverter.ToInt32(buffer, offset);
        }

        /// <summary>
        /// Собирает кадр запроса
        /// </summary>
        public byte[] ToFrame() {
            var body = new List<byte> { (byte) Command };
            body.AddRange(data);
            return Frame(body.ToArray());
        }

        internal static byte[] Frame(byte[] body) {
            var frame = new byte[body.Length + 4];
            frame[0] = Stx;
            frame[1] = (byte) body.Length;
            frame[2] = (byte) (body.Length >> 8);
            body.CopyTo(frame, 3);
            frame[frame.Length - 1] = Checksum(body);
            return frame;
        }

        internal static byte Checksum(byte[] body) {
            byte sum = 0;
            foreach (byte b in body) {
                sum ^= b;
            }
            return sum;
        }

        /// <summary>
        /// Разбирает тело ответа
        /// </summary>
        internal static MassaKVPMScalePacket FromBody(byte[] body) {
            var responseData = new byte[body.Length - 1];
            Array.Copy(body, 1, responseData, 0, responseData.Length);
            return new MassaKVPMScalePacket((MassaKVPMScaleCommand) body[0], responseData);
        }
    }

    /// <summary>
    /// Связь с весами "Масса-К ТВ ПВМ" по TCP или COM-порту
    /// </summary>
    internal class MassaKVPMScaleProtocol {
        private const int Timeout = 3000;

        private TcpClient tcpClient;
        private System.IO.Ports.SerialPort comPort;
        private Stream stream;

        public void Open(Port port) {
            if (port.Type == PortType.Tcp) {
                tcpClient = new TcpClient();
                tcpClient.Connect(port.IPAddress, port.Number);
                tcpClient.ReceiveTimeout = Timeout;
                stream = tcpClient.GetStream();
            }
            else if (port.Type == PortType.Com) {
                comPort = new System.IO.Ports.SerialPort(port.ToString()) { ReadTimeout = Timeout };
                comPort.Open();
                stream = comPort.BaseStream;
            }
            else {
                throw new ScaleException(CultureStrings.PortTypeCorrupt);
            }
        }

        public void Close() {
            if (tcpClient != null) {
                tcpClient.Close();
            }
            if (comPort != null) {
                comPort.Close();
            }
            tcpClient = null;
            comPort = null;
            stream = null;
        }

        /// <summary>
        /// Посылает пакет и ждёт ответ; неверный кадр ответа даёт DeviceException
        /// </summary>
        public MassaKVPMScalePacket SendPacket(MassaKVPMScalePacket request) {
            if (stream == null) {
                throw new ScaleException(CultureStrings.DeviceNotOpen);
            }
            byte[] frame = request.ToFrame();
            stream.Write(frame, 0, frame.Length);

            byte[] head = Read(3);
            if (head[0] != MassaKVPMScalePacket.Stx) {
                throw new DeviceException(CultureStrings.ErrorSendCommand);
            }
            byte[] body = Read(head[1] | (head[2] << 8));
            byte[] sum = Read(1);
            if (body.Length == 0 || sum[0] != MassaKVPMScalePacket.Checksum(body)) {
                throw new DeviceException(CultureStrings.ErrorSendCommand);
            }
            return MassaKVPMScalePacket.FromBody(body);
        }

        private byte[] Read(int count) {
            var buffer = new byte[count];
            int done = 0;
            while (done < count) {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) {
                    throw new DeviceException(CultureStrings.ErrorSendCommand);
                }
                done += n;
            }
            return buffer;
        }
    }
}

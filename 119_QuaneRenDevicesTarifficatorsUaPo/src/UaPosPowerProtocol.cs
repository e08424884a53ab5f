/*
 * Frames commands for the switch device and exchanges them over a COM port. Each operation builds
 * a Packet from a command and payload, and SendPacket writes its bytes and collects the reply
 * until the port read stops returning data. The reply is parsed back into a Packet whose first
 * payload byte is the status. A frame is a start byte, a length byte equal to the frame length
 * minus one, the command or status byte, payload bytes, and a final checksum over everything
 * between the start byte and the checksum. Open must come before any send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneRen.Devices.IO;
using QuaneRen.Devices.IO.COMPort;

namespace QuaneRen.Devices.Tarifficators.UaPos
{
    internal class UaPosPowerProtocol
    {
        private IComPort comPort = new ComPort();

        /// <summary>
        /// Port settings are applied with Init before the port with the given number is opened.
        /// </summary>
        public void Open(Port port, uint baudrate, FlowControl flowControl, Parity parity, byte databits, StopBits stopbits, SerialTimeouts timeouts)
        {
            var settings = new ComPortSettings()
            {
                baudrate = baudrate,
                databits = databits,
                flowControl = flowControl,
                parity = parity,
                stopbits = stopbits,
                timeouts = timeouts
            };
            comPort.Init(settings);
            comPort.Open(port.Number);
        }

        public void Close()
        {
            comPort.Close();
        }

        public void SwithOn(int channel)
        {
            var command = Command.SwitchOn;
            // Example: channel 2 yields the frame E2 04 44 02, followed by the checksum of 04 44
            // 02.
            var result = SendPacket(new Packet(command, new byte[] { (byte)channel }));
            if (result.IsError)
                throw new DeviceException(result.ErrorDescription);
        }

        public void SwithOff(int channel)
        {
            var command = Command.SwitchOff;
            var result = SendPacket(new Packet(command, new byte[] { (byte)channel }));
            if (result.IsError)
                throw new DeviceException(result.ErrorDescription);
        }

        public void SwithOffAll()
        {
            // The payload bytes are sent as given; any reply with a non-zero status raises
            // DeviceException.
            var result = SendPacket(new Packet(Command.SwitchOffCannels, new byte[] { 0x00, 0xFF, 0xFF, 0xFF, 0xFF }));
            if (result.IsError)
                throw new DeviceException(result.ErrorDescription);
        }

        public void Reset()
        {
            SendPacket(new Packet(Command.Reset, new byte[] { }));
        }

        private Packet SendPacket(Packet packet)
        {
            var buffer = new List<byte>();
            // The port is reset before writing, and reading goes on as long as Read reports a
            // byte. An empty reply throws here, while a malformed one throws from the parsing
            // constructor.
            comPort.Reset();
            comPort.Write(packet.PacketData);
            byte data = 0;
            while (comPort.Read(out data))
                buffer.Add(data);
            if (buffer.Count == 0)
                throw new DeviceException(CultureStrings.NoReciveFromDevice);
            return new Packet(buffer.ToArray());
        }

        private class Packet
        {
            const byte beginByte = 0xE2;

            List<byte> packetData = new List<byte>();
            private byte[] extData = new byte[] { };

            /// <summary>
            /// Checks run in order: at least 4 bytes, then the start byte, the length byte and the
            /// checksum. The payload kept is the bytes between the length byte and the checksum, so
            /// a 4-byte frame yields one byte, the status.
            /// </summary>
            public Packet(byte[] packet)
            {
                if (packet.Length < 4)
                    throw new DeviceException(CultureStrings.CorruptPacket);
                if (packet[0] != beginByte)
                    throw new DeviceException(CultureStrings.CorruptPacket);
                if (packet.Length - 1 != packet[1])
                    throw new DeviceException(CultureStrings.CorruptPacket);
                if (GetCRC(packet, 1, (packet.Length - 2)) != packet[packet.Length - 1])
                    throw new DeviceException(CultureStrings.CorruptPacket);
                extData = new byte[packet.Length - 3];
                Array.Copy(packet, 2, extData, 0, extData.Length);
            }

            public Packet(Command command, byte[] extData)
            {
                packetData.Add(beginByte);
                // The length counts the length byte, command byte, payload and checksum, so a
                // one-byte payload gives 4, one less than the 5-byte frame.
                packetData.Add((byte)(extData.Length + 3));
                packetData.Add((byte)command);
                packetData.AddRange(extData);
                packetData.Add(GetCRC(packetData.ToArray(), 1, packetData.Count - 1));
            }

            public byte[] ExtData { get { return extData; } }

            public byte[] PacketData { get { return packetData.ToArray(); } }

            /// <summary>
            /// A reply counts as failed when it has no payload or its status byte is not zero.
            /// </summary>
            public bool IsError { get { return extData.Length <= 0 || extData[0] != 0x00; } }

            public String ErrorDescription
            {
                get
                {
                    ErrorCode errorCode;
                    if (extData.Length > 0)
                        errorCode = (ErrorCode)extData[0];
                    else
                        return CultureStrings.UnknownError;
                    switch (errorCode)
                    {
                        case ErrorCode.Ok: return CultureStrings.ErrorOk;
                        case ErrorCode.CommandNotSupport: return CultureStrings.ErrorCommandNotSupport;
                        case ErrorCode.CorruptParameters: return CultureStrings.ErrorCorruptParameters;
                    }
                    return CultureStrings.UnknownError;
                }
            }

            /// <summary>
            /// Starts at 0xFF and handles each byte least-significant bit first, shifting right and
            /// XORing in 0x8C whenever the CRC's low bit differs from the current data bit.
            /// </summary>
            private byte GetCRC(byte[] data, int startPosition, int count)
            {
                byte crc = 0xff;
                for (int i = startPosition; i < startPosition + count; i++)
                {
                    byte inbyte = data[i];
                    for (byte j = 0; j < 8; j++)
                    {
                        if (((crc ^ inbyte) & 1) != 0)
                        {
                            crc = (byte)(crc >> 1);
                            crc ^= 0x8C;
                        }
                        else
                            crc = (byte)(crc >> 1);
                        inbyte >>= 1;
                    }
                }
                return crc;
            }
        }

        private enum Command : byte
        {
            SwitchOn = 0x44,
            SwitchOff = 0x45,
            SwitchOffCannels = 0x43,
            Reset = 0x05,
            GetStatus = 0x47,
        }

        private enum ErrorCode
        {
            Ok = 0x00,
            CommandNotSupport = 0x96,
            CorruptParameters = 0x98,
        }
    }
}

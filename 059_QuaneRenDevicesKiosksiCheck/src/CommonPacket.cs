/*
 * Builds and recognises the general frames of the kiosk link: acknowledgements, refusals, command
 * requests, the force-request, device reset, parameter query and the timeout parameter set. Every
 * frame built here puts its total length in byte 0, a command code in byte 1 and the values 4 and
 * 0 in bytes 2 and 3, with any payload from byte 4 on. The Is* checks look only at the array
 * length and byte 1. The timeout path runs GetTimeouts to pick a preset, Validate to check how the
 * four values relate, and CreateSendParam to encode them as semicolon-separated text in code page
 * 866, which GetTimeoutParameters parses back.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.Devices.Kiosks.iCheck
{
    class CommonPacket : Packet
    {
        public enum NakType
        {
            /// <summary>
            /// Members take the values 0 to 3 in declaration order, and CreateNAK writes that
            /// number into byte 4 of the refusal.
            /// </summary>
            Unknown, Denied, Syntax, Range
        }

        #region Checkors

        /// <summary>
        /// True for a 5-byte frame with code 3 whose byte 4 is 1. IsCmdRequest also accepts such a
        /// frame, so a caller that must tell them apart has to test this one first.
        /// </summary>
        public static bool IsCmdFirstRequest(byte[] packet)
        {
            if (packet.Length != 5) return false;

            if ((packet[1] == 3) && (packet[4] == 1)) return true;

            return false;
        }

        /// <summary>
        /// Any 5-byte frame with code 3 passes, whatever byte 4 holds.
        /// </summary>
        public static bool IsCmdRequest(byte[] packet)
        {
            if (packet.Length != 5) return false;

            if (packet[1] == 3) return true;

            return false;
        }

        public static bool IsACK(byte[] packet)
        {
            if (packet.Length != 4) return false;

            if (packet[1] == 1) return true;

            return false;
        }

        /// <summary>
        /// A refusal is 5 bytes long because byte 4 carries the reason code, which SendCmdPacket in
        /// the client logs.
        /// </summary>
        public static bool IsNAK(byte[] packet)
        {
            if (packet.Length != 5) return false;

            if (packet[1] == 2) return true;

            return false;
        }

        #endregion

        #region Creators

        public static byte[] CreateACK()
        {
            byte[] packet = new byte[4];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 1;
            packet[2] = 4;
            packet[3] = 0;

            return packet;
        }

        public static byte[] CreateNAK(NakType nakType)
        {
            byte[] packet = new byte[5];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 2;
            packet[2] = 4;
            packet[3] = 0;
            packet[4] = Convert.ToByte(nakType);

            return packet;
        }

        /// <summary>
        /// Code 10. The client sends this before each command and then waits for the device's
        /// command request.
        /// </summary>
        public static byte[] CreateForceCmdRequest()
        {
            byte[] packet = new byte[4];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 10;
            packet[2] = 4;
            packet[3] = 0;

            return packet;
        }

        /// <summary>
        /// Five bytes with code 13 and a single zero payload byte.
        /// </summary>
        public static byte[] CreateDeviceReset()
        {
            byte[] packet = new byte[5];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 13;
            packet[2] = 4;
            packet[3] = 0;
            packet[4] = 0;

            return packet;
        }

        public static byte[] CreateGetParam()
        {
            byte[] packet = new byte[4];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 6;
            packet[2] = 4;
            packet[3] = 0;

            return packet;
        }

        #endregion

        #region Send-param processing

        /// <summary>
        /// Four timeout values, each kept as a single byte. In the client, HLRT, IPT2 and HCRT are
        /// compared against elapsed seconds, and IPT1 sets the socket timeout.
        /// </summary>
        public struct TimeoutParam
        {
            public byte HCRT;
            public byte HLRT;
            public byte IPT1;
            public byte IPT2;
        }

        /// <summary>
        /// Needs the four header bytes plus at least one more, and code 7. The payload length is
        /// not checked against byte 0.
        /// </summary>
        public static bool IsSendParam(byte[] packet)
        {
            if (packet.Length < 5) return false;

            if (packet[1] == 7) return true;

            return false;
        }

        /// <summary>
        /// По пакету SEND_PARAM вычленяет таймаутные данные
        /// </summary>
        /// <param name="packet">Пакет SEND_PARAM</param>
        public static TimeoutParam GetTimeoutParameters(byte[] packet)
        {
            if (!IsSendParam(packet))
                throw new ArgumentException("the packet is not of SEND_PARAM-type");

            // The payload starts after the four header bytes. For a Level2 set it reads
            // "1;6;10;2".
            string str = CreateString866(packet, 4, packet.Length - 4);

            string[] timeoutsStr = str.Split(';');

            // Exactly four fields are required. Convert.ToByte then throws on any field that is
            // not a whole number from 0 to 255.
            if (timeoutsStr.Length != 4)
                throw new QuaneRen.Devices.DeviceException("Invalid SEND_PARAM-data");

            TimeoutParam timeoutParam;

            timeoutParam.HCRT = Convert.ToByte(timeoutsStr[0]);
            timeoutParam.HLRT = Convert.ToByte(timeoutsStr[1]);
            timeoutParam.IPT1 = Convert.ToByte(timeoutsStr[2]);
            timeoutParam.IPT2 = Convert.ToByte(timeoutsStr[3]);

            return timeoutParam;
        }

        public static byte[] CreateSendParam(TimeoutParam timeoutParam)
        {
            // Only parameter sets that pass Validate can be encoded.
            if(!Validate(timeoutParam))
                throw new ArgumentOutOfRangeException("timeoutParam is out of range");

            string valuesStr = String.Format("{0};{1};{2};{3}",
                timeoutParam.HCRT, timeoutParam.HLRT, timeoutParam.IPT1, timeoutParam.IPT2);

            byte[] valuesBytes = CreateBytes866(valuesStr);

            byte[] packet = new byte[4];
            // Byte 0 holds the header plus the text length, so "1;6;10;2" (8 bytes) gives 12. Four
            // byte values joined by semicolons are at most 15 bytes, so Convert.ToByte cannot
            // overflow here.
            packet[0] = Convert.ToByte(packet.Length + valuesBytes.Length);
            packet[1] = 7;
            packet[2] = 4;
            packet[3] = 0;

            List<byte> body = new List<byte>();
            AddToList(body, packet);
            AddToList(body, valuesBytes);

            return body.ToArray();
        }

        /// <summary>
        /// Used when no level is configured or the configured level is not defined. It gives HCRT
        /// 1, HLRT 6, IPT1 10 and IPT2 2.
        /// </summary>
        public static TimeoutLevel DefaultTimeoutLevel
        { 
            get
            { 
                return TimeoutLevel.Level2;
            }
        }

        /// <summary>
        /// The six presets differ only in HLRT, which rises by 2 from 4 at Level1 to 14 at Level6.
        /// HCRT stays 1, IPT1 stays 10 and IPT2 stays 2. Any other level throws.
        /// </summary>
        public static TimeoutParam GetTimeouts(TimeoutLevel timeoutLevel)
        {
            TimeoutParam timeoutParam;

            switch (timeoutLevel)
            { 
                case TimeoutLevel.Level1:
                    timeoutParam.HCRT = 1;
                    timeoutParam.HLRT = 4;
                    timeoutParam.IPT1 = 10;
                    timeoutParam.IPT2 = 2;
                    break;
                case TimeoutLevel.Level2:
                    timeoutParam.HCRT = 1;
                    timeoutParam.HLRT = 6;
                    timeoutParam.IPT1 = 10;
                    timeoutParam.IPT2 = 2;
                    break;
                case TimeoutLevel.Level3:
                    timeoutParam.HCRT = 1;
                    timeoutParam.HLRT = 8;
                    timeoutParam.IPT1 = 10;
                    timeoutParam.IPT2 = 2;
                    break;
                case TimeoutLevel.Level4:
                    timeoutParam.HCRT = 1;
                    timeoutParam.HLRT = 10;
                    timeoutParam.IPT1 = 10;
                    timeoutParam.IPT2 = 2;
                    break;
                case TimeoutLevel.Level5:
                    timeoutParam.HCRT = 1;
                    timeoutParam.HLRT = 12;
                    timeoutParam.IPT1 = 10;
                    timeoutParam.IPT2 = 2;
                    break;
                case TimeoutLevel.Level6:
                    timeoutParam.HCRT = 1;
                    timeoutParam.HLRT = 14;
                    timeoutParam.IPT1 = 10;
                    timeoutParam.IPT2 = 2;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("timeoutLevel");
            }

            return timeoutParam;
        }

        /// <summary>
        /// Requires HCRT of at least 1, HCRT &lt; IPT2 &lt; HLRT, HLRT &gt; HCRT + IPT2, HCRT &lt;
        /// IPT1, and both HLRT and IPT1 below 60. Level2 passes: 1 &lt; 2 &lt; 6, 6 &gt; 3, and 1
        /// &lt; 10 &lt; 60. An IPT2 of 1 would fail because it must exceed HCRT.
        /// </summary>
        public static bool Validate(TimeoutParam timeoutParam)
        {
            if (timeoutParam.HCRT < 1 || timeoutParam.HCRT >= timeoutParam.IPT1) return false;

            if (timeoutParam.HLRT <= (timeoutParam.HCRT + timeoutParam.IPT2) || timeoutParam.HLRT >= 60) return false;

            if (timeoutParam.IPT1 <= timeoutParam.HCRT || timeoutParam.IPT1 >= 60) return false;

            if (timeoutParam.IPT2 <= timeoutParam.HCRT || timeoutParam.IPT2 >= timeoutParam.HLRT) return false;

            return true;
        }
            

        #endregion
    }
}

/*
 * Builds the scanner and beeper on and off commands, extracts barcode text from scanned-label
 * frames, and wraps a display body from DisplayPacket into the label response sent back after a
 * scan. Frames share the header used by the other packet classes: length, command code, 4, 0.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.Devices.Kiosks.iCheck
{
    class ScannerPacket : Packet
    {
        public static byte[] CreateScannerDisable()
        {
            byte[] packet = new byte[4];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 66;
            packet[2] = 4;
            packet[3] = 0;

            return packet;
        }

        public static byte[] CreateScannerEnable()
        {
            byte[] packet = new byte[4];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 67;
            packet[2] = 4;
            packet[3] = 0;

            return packet;
        }

        public static byte[] CreateBeeperEnable()
        {
            byte[] packet = new byte[4];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 69;
            packet[2] = 4;
            packet[3] = 0;

            return packet;
        }

        public static byte[] CreateBeeperDisable()
        {
            byte[] packet = new byte[4];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 68;
            packet[2] = 4;
            packet[3] = 0;

            return packet;
        }

        /// <summary>
        /// Code 65 with at least the four header bytes. The client treats such a frame as a scan.
        /// </summary>
        public static bool IsScannerLabelCmd(byte[] packet)
        {
            if (packet.Length < 4) return false;

            if (packet[1] == 65) return true;

            return false;
        }

        public static string GetLabelData(byte[] packet)
        {
            if (!IsScannerLabelCmd(packet))
                throw new ArgumentException("the packet is not of ScannerLabel-type");

            int dataBegin = 4; //STX,LEN,TC0,TC1

            string fullData = CreateString866(packet, dataBegin, packet.Length - dataBegin);
            //в дате, приходящем извне, присутствуют ограничители "?"
            //по протоколу их надо отрезать;
            if (fullData.Length < 3) return fullData;            
            // Strips one character from each end, so "?123?" gives "123". Text shorter than 3
            // characters is returned as is, so "??" stays "??".
            return fullData.Substring(1, fullData.Length - 2); 
        }

        /// <summary>
        /// Code 34 carrying the body from CreateLabelResponseBody. Convert.ToByte throws if the
        /// header plus body exceeds 255 bytes, as it would with four 60-column lines (4 + 4 + 4 ×
        /// 66 = 272).
        /// </summary>
        public static byte[] CreateLabelResponse(string text, byte columnsCount, byte linesCount)
        {
            byte[] body = DisplayPacket.CreateLabelResponseBody(text, columnsCount, linesCount);
            byte[] packet = new byte[4 + body.Length];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 34;
            packet[2] = 4;
            packet[3] = 0;
            if (body.Length > 0) body.CopyTo(packet, 4);

            return packet;
        }
    }
}

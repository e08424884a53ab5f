/*
 * Builds and parses the byte frames exchanged with numbered terminals over the serial line: a poll
 * request, two-byte ACK and NAK replies, a response frame ending in a two-byte CRC, and the
 * extraction of a barcode field from a received frame. A received frame runs from 0x0A to 0x0D,
 * followed by two CRC bytes. One bit-shifting CRC routine fills the trailing bytes of outgoing
 * frames, and the same routine checks incoming ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Globals;

namespace QuaneRen.Devices.Kiosks.KioskTerm
{
	class Packet
	{
		private struct CRC
		{
			public byte S1;
			public byte S0;
		}

		/// <summary>
		/// Pads device numbers below 10 with a leading zero, so 5 becomes the text "05" between
		/// five and eight 0xFF bytes; 100 to 255 are written as three digits.
		/// </summary>
		public static byte[] CreateTake(byte deviceNum)
		{
			List<byte> data = new List<byte>();

			AddFF(data, 5);
			data.Add(0x11);
			data.Add(0x11);
			string sDeviceNum = deviceNum.ToString();
			if (deviceNum < 10 ) sDeviceNum = "0" + deviceNum.ToString();
			AddString(data, sDeviceNum);
			AddFF(data, 8);
			
			return data.ToArray();
		}

		public static string TryGetBarcode(byte[] buf)
		{
            List<byte> data = new List<byte>();
            bool hasStart = false;
			bool hasEnd = false;
			for (int i=0; i<buf.Length; i++)
			{
				if (buf[i] == 0x0A) // Start
				{
					// A repeated start byte drops what was collected, so only the last 0x0A before
					// the stop byte is used.
					if (hasStart) data.Clear();
					data.Add(buf[i]);
					hasStart = true;
				}
				else if (buf[i] == 0x0D) // Stop
				{
					if (!hasStart) continue;
					// The stop byte must be followed by two CRC bytes; if fewer remain, no barcode
					// is returned.
					if (buf.Length < i+3) return "";
					data.Add(buf[i]);
					data.Add(buf[i+1]);
					data.Add(buf[i+2]);
					hasEnd = true;
					break;
				}
				else if (hasStart)
					data.Add(buf[i]);
			}
			if (!hasEnd) return "";
			return GetBarcode(data.ToArray());
		}

		public static byte[] CreateACK()
		{
            List<byte> data = new List<byte>();
   			data.Add(0xFF);	data.Add(0x06);
			return data.ToArray();
		}
		public static byte[] CreateNAK()
		{
            List<byte> data = new List<byte>();
			data.Add(0xFF);	data.Add(0x15);
            return data.ToArray();
		}

        /// <summary>
        /// Посылка ответного пакета
        /// </summary>
        public static byte[] CreateResponse(string data)
        {
            List<byte> response = new List<byte>();

            response.Add(0x0a);
            AddString(response, data);
            response.Add(0x0d);
            response.Add(0x00);
            response.Add(0x00);

            // The CRC is computed with the two zero placeholders in place and then written over
            // them.
            Packet.CRC crc = CreateCRC(response.ToArray());

            //  MSB и LSB CRC пишуться в конец пакета
            response[response.Count - 2] = crc.S1;
            response[response.Count - 1] = crc.S0;
            AddFF(response, 4);

            // The leading 0xFF bytes are added after the CRC, so they lie outside the checksummed
            // bytes.
            for (int i = 0; i < 5; i++)	response.Insert(0, 0xFF);
            return response.ToArray();            
        }

		private static string GetBarcode(byte[] packet)
		{
			if ( false == CheckCRC(packet) ) 
			{
				Log.Write("CRC mismatch", Log.MessageType.Error);
				return "";
			}
			else
			{
				// Skips the 0x0A start byte and the last three bytes (0x0D and the CRC), then
				// returns the fourth ';'-separated field.
				string msg = Encoding.ASCII.GetString(packet, 1, packet.Length - 4);
				string[] parts = msg.Split(Settings.Delimiter);
				if (parts.Length < 4) return "";
				return parts[3];
			}
		}

		private static bool CheckCRC(byte[] packet)
		{
			// A valid frame needs at least 0x0A, one data byte, 0x0D and two CRC bytes, so
			// anything shorter than five bytes fails.
			if (packet.Length < 5) return false;
			CRC crc;
			crc.S1 = 0;
			crc.S0 = 0;

			int x = 0;
			for (int i=1; i<packet.Length; i++)
			{
				byte data = packet[i];
				// The register holds the new byte in bits 0-7, S0 in bits 8-15 and S1 in bits
				// 16-23. Each of the eight shifts XORs in 0x800810 when bit 24 is set. Bytes 1 and
				// 2 of the result become S0 and S1.
				x = BitConverter.ToInt32(new byte[] {data, crc.S0, crc.S1, 0}, 0);
                for (int j = 0; j < 8; j++)
				{
					x <<= 1;
					if ((x & 0x1000000) != 0) x ^= 0x800810;
				}
                byte[] xx = BitConverter.GetBytes(x);
				crc.S1 = xx[2];
				crc.S0 = xx[1];
			}
			return crc.S1 == 0 && crc.S0 == 0;
		}

		private static CRC CreateCRC(byte[] packet)
		{
            CRC crc;
            crc.S1 = 0;
            crc.S0 = 0;

			if (packet.Length < 3 ) throw new ArgumentOutOfRangeException("Invalid packet length");

			int x = 0;
			for (int i=1; i<packet.Length; i++)
			{
				byte data = packet[i];
				x = BitConverter.ToInt32(new byte[] {data, crc.S0, crc.S1, 0}, 0);
				for (int j=0; j<8; j++)
				{
					x <<= 1;
					if ((x & 0x1000000) != 0) x ^= 0x800810;
				}
				byte[] xx = BitConverter.GetBytes(x);
				crc.S1 = xx[2];
				crc.S0 = xx[1];
			}
			return crc;
		}

		private static void AddFF(List<byte> list, int count)
		{
			for (int i=0; i<count; i++) list.Add(0xFF);
		}

		private static void AddString(List<byte> list, string text)
		{
			foreach (char c in text)
			{
				// Each character is encoded separately with code page 1251, and only its first
				// byte is kept.
				list.Add(Encoding.GetEncoding(1251).GetBytes(new char[] {c})[0]);
			}
		}
	}
}

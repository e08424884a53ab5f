// Stand-in for a CipherLab 8xxx data terminal in its IR cradle (the device of 021 CipherLabDriver), on
// the far end of a pty pair from socat. The cradle echoes the speed probe (0x0F) and takes the speed
// command (0x07, speed code, 0x51); the terminal answers READ with ACK and sends its records one frame
// each (sequence 0..9, the record in code page 1251, checksum high and low byte as the driver writes
// its own, CR), the next after the driver's ACK, then OVER.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CipherLabTerminal
{
    public static class Terminal
    {
        /// <summary>
        /// CipherLabTerminal.exe far-pty record... (a record: barcode;quantity)
        /// </summary>
        private static void Main(string[] args)
        {
            string[] records = new string[args.Length - 1];
            Array.Copy(args, 1, records, 0, records.Length);
            // one stream a direction: a FileStream's buffer is one for both
            using (FileStream input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                Console.WriteLine("CipherLab terminal on {0}: {1} records", args[0], records.Length);
                while (Serve(input, output, records))
                    Console.WriteLine("records sent");
            }
        }

        /// <summary>
        /// Serves the cradle and one download; false when the line has closed.
        /// </summary>
        public static bool Serve(Stream input, Stream output, string[] records)
        {
            Encoding encoding = Encoding.GetEncoding(1251);
            string command;
            do
            {
                command = ReadLine(input, output);
                if (command == null)
                    return false;
            } while (command != "READ");
            Send(output, encoding.GetBytes("ACK\r"));
            for (int i = 0; i < records.Length; i++)
            {
                List<byte> frame = new List<byte>();
                frame.Add((byte)(i % 10));
                frame.AddRange(encoding.GetBytes(records[i]));
                ushort sum = 0;
                foreach (byte b in frame)
                    sum += b;
                // a checksum byte never reads as the CR that ends the frame
                frame.Add((sum >> 8) == 13 ? (byte)14 : (byte)(sum >> 8));
                frame.Add((sum & 0xff) == 13 ? (byte)14 : (byte)(sum & 0xff));
                frame.Add(13);
                Send(output, frame.ToArray());
                ReadLine(input, output);
            }
            Send(output, encoding.GetBytes("OVER\r"));
            return true;
        }

        /// <summary>
        /// A command up to its CR, answering the cradle's speed probe and taking its speed command on the way.
        /// </summary>
        private static string ReadLine(Stream input, Stream output)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = input.ReadByte()) != 13)
            {
                if (b < 0)
                    return null;
                if (b == 0x0f)
                {
                    // the probe starts a new session
                    Send(output, new byte[] { 0x0f });
                    line.Length = 0;
                }
                else if (b == 0x07)
                {
                    input.ReadByte();
                    input.ReadByte();
                }
                else
                    line.Append((char)b);
            }
            return line.ToString();
        }

        private static void Send(Stream output, byte[] data)
        {
            output.Write(data, 0, data.Length);
            output.Flush();
        }
    }
}

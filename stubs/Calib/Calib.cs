// Stand-in for the Casio terminal SDK (Calib) that the Casio IT-600 driver (019) calls. There is no
// scanner engine on this machine: the file Scanner.txt beside the program stands for it. Each line
// appended to it while the reader is open is one good read (a code a line), returned once with a
// carriage return suffix; the device ID is the machine name.
using System;
using System.IO;

namespace Calib.OBReadLibNet
{
	public static class Api
	{
		private static readonly string scanFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scanner.txt");
		private static bool opened;
		private static long position;

		public static int OBRLoadConfigFile() { return 0; }

		public static int OBRSetDefaultSymbology() { return 0; }

		public static int OBRSetBuffType(int type) { return 0; }

		/// <summary>
		/// Lines written before the reader opens are not read.
		/// </summary>
		public static int OBROpen(IntPtr hwnd, int mode)
		{
			opened = true;
			position = File.Exists(scanFile) ? new FileInfo(scanFile).Length : 0;
			return 0;
		}

		public static int OBRClose() { opened = false; return 0; }

		public static int OBRClearBuff() { return 0; }

		/// <summary>
		/// The next whole line of the scan file with its suffix (code is its length in the buffer);
		/// len = -1 when no line was appended since the last read.
		/// </summary>
		public static int OBRGets(byte[] buffer, ref int len, ref byte code)
		{
			len = -1;
			code = 0;
			if (!opened)
				return -1;
			if (!File.Exists(scanFile))
				return 0;
			using (FileStream file = new FileStream(scanFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				file.Position = position;
				int count = 0, b;
				while ((b = file.ReadByte()) != -1 && b != '\n')
					if (b != '\r')
						buffer[count++] = (byte)b;
				if (b != '\n')
					return 0;
				position = file.Position;
				if (count == 0)
					return 0;
				buffer[count++] = (byte)'\r';
				len = count;
				code = (byte)count;
			}
			return 0;
		}

		/// <summary>
		/// One suffix byte (a carriage return) ends each read.
		/// </summary>
		public static int OBRGetSuffixChar(ref byte suffix) { suffix = 0; return 0; }
	}
}

namespace Calib.SystemLibNet
{
	public static class Api
	{
		public static int SysGetDeviceIDCode(char[] idCode)
		{
			string id = Environment.MachineName;
			id.CopyTo(0, idCode, 0, Math.Min(id.Length, idCode.Length));
			return 0;
		}
	}
}

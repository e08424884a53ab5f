// Stand-in for the Casio terminal SDK (Calib) that the Casio IT-600 driver (019) calls. There is no
// scanner engine on this machine: the reader opens, holds no data and reports nothing read; the
// device ID is the machine name.
using System;

namespace Calib.OBReadLibNet
{
	public static class Api
	{
		private static bool opened;

		public static int OBRLoadConfigFile() { return 0; }

		public static int OBRSetDefaultSymbology() { return 0; }

		public static int OBRSetBuffType(int type) { return 0; }

		public static int OBROpen(IntPtr hwnd, int mode) { opened = true; return 0; }

		public static int OBRClose() { opened = false; return 0; }

		public static int OBRClearBuff() { return 0; }

		/// <summary>
		/// Returns 0 with len = -1: nothing was read.
		/// </summary>
		public static int OBRGets(byte[] buffer, ref int len, ref byte code)
		{
			len = -1;
			code = 0;
			return opened ? 0 : -1;
		}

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

// Stand-in for the PC/SC wrapper module ModWinsCard (winscard.dll on Windows).
// Only the members SmartCardReader calls; each hands on to libpcsclite (the PC/SC library on
// Linux, served by the pcscd daemon). Handles keep the int form of the callers.
using System;
using System.Runtime.InteropServices;

public class ModWinsCard
{
	public const int SCARD_S_SUCCESS = 0;
	public const int SCARD_PROTOCOL_T0 = 1;
	public const int SCARD_PROTOCOL_T1 = 2;
	public const int T0_or_T1 = SCARD_PROTOCOL_T0 | SCARD_PROTOCOL_T1;

	public enum Scope
	{
		SCARD_SCOPE_USER = 0,
		SCARD_SHARE_EXCLUSIVE = 1,
		SCARD_SHARE_SHARED = 2,
		SCARD_SCOPE_SYSTEM = 2
	}

	public enum Release
	{
		SCARD_LEAVE_CARD = 0,
		SCARD_RESET_CARD = 1,
		SCARD_UNPOWER_CARD = 2,
		SCARD_EJECT_CARD = 3
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct SCARD_IO_REQUEST
	{
		public int dwProtocol;
		public int cbPciLength;
	}

	[StructLayout(LayoutKind.Sequential)]
	struct IoRequest
	{
		public IntPtr dwProtocol;
		public IntPtr cbPciLength;
	}

	public static int SCardEstablishContext(int dwScope, int pvReserved1, int pvReserved2, ref int phContext)
	{
		IntPtr ctx = IntPtr.Zero;
		int ret = (int)L.SCardEstablishContext(new IntPtr(dwScope), IntPtr.Zero, IntPtr.Zero, out ctx);
		phContext = (int)ctx.ToInt64();
		return ret;
	}

	public static int SCardReleaseContext(int hContext)
	{
		return (int)L.SCardReleaseContext(new IntPtr(hContext));
	}

	public static int SCardConnect(int hContext, string szReaderName, int dwShareMode, int dwPrefProtocol, ref int phCard, ref int ActiveProtocol)
	{
		IntPtr card, proto;
		int ret = (int)L.SCardConnect(new IntPtr(hContext), szReaderName, new IntPtr(dwShareMode), new IntPtr(dwPrefProtocol), out card, out proto);
		phCard = (int)card.ToInt64();
		ActiveProtocol = (int)proto.ToInt64();
		return ret;
	}

	public static int SCardDisconnect(int hCard, Release Disposition)
	{
		return (int)L.SCardDisconnect(new IntPtr(hCard), new IntPtr((int)Disposition));
	}

	/// <summary>
	/// A send request with protocol 0 takes the protocol of the connection, as the callers set it.
	/// </summary>
	public static int SCardTransmit(int hCard, ref SCARD_IO_REQUEST pioSendRequest, ref byte SendBuff, int SendBuffLen,
		ref SCARD_IO_REQUEST pioRecvRequest, ref byte RecvBuff, ref int RecvBuffLen)
	{
		IoRequest send = new IoRequest();
		send.dwProtocol = new IntPtr(pioSendRequest.dwProtocol == 0 ? T0_or_T1 : pioSendRequest.dwProtocol);
		send.cbPciLength = new IntPtr(Marshal.SizeOf(typeof(IoRequest)));
		IntPtr len = new IntPtr(RecvBuffLen);
		int ret = (int)L.SCardTransmit(new IntPtr(hCard), ref send, ref SendBuff, new IntPtr(SendBuffLen), IntPtr.Zero, ref RecvBuff, ref len);
		RecvBuffLen = (int)len.ToInt64();
		return ret;
	}

	public static int SCardListReaders(int hContext, byte[] Groups, byte[] Readers, ref int pcchReaders)
	{
		IntPtr len = new IntPtr(pcchReaders);
		int ret = (int)L.SCardListReaders(new IntPtr(hContext), Groups, Readers, ref len);
		pcchReaders = (int)len.ToInt64();
		return ret;
	}

	public static string GetScardErrMsg(int ReturnCode)
	{
		switch ((uint)ReturnCode)
		{
			case 0x00000000: return "No error.";
			case 0x80100002: return "The action was cancelled by an SCardCancel request.";
			case 0x80100003: return "The supplied handle was invalid.";
			case 0x80100004: return "One or more of the supplied parameters could not be properly interpreted.";
			case 0x80100006: return "Not enough memory available to complete this command.";
			case 0x80100008: return "The data buffer to receive returned data is too small for the returned data.";
			case 0x80100009: return "The specified reader name is not recognized.";
			case 0x8010000A: return "The user-specified timeout value has expired.";
			case 0x8010000B: return "The smart card cannot be accessed because of other connections outstanding.";
			case 0x8010000C: return "The operation requires a smart card, but no smart card is currently in the device.";
			case 0x8010000F: return "The requested protocols are incompatible with the protocol currently in use with the smart card.";
			case 0x8010001D: return "The Smart card resource manager is not running.";
			case 0x8010002E: return "Cannot find a smart card reader.";
			case 0x80100066: return "The smart card is not responding to a reset.";
			case 0x80100069: return "The smart card has been removed, so further communication is not possible.";
			default: return "Error code 0x" + ReturnCode.ToString("X8") + ".";
		}
	}

	// pcsclite: LONG, DWORD and handles are the platform's long (pointer-sized here).
	static class L
	{
		const string Lib = "libpcsclite.so.1";
		[DllImport(Lib)] public static extern IntPtr SCardEstablishContext(IntPtr dwScope, IntPtr r1, IntPtr r2, out IntPtr phContext);
		[DllImport(Lib)] public static extern IntPtr SCardReleaseContext(IntPtr hContext);
		[DllImport(Lib)] public static extern IntPtr SCardConnect(IntPtr hContext, string szReader, IntPtr dwShareMode, IntPtr dwPreferredProtocols, out IntPtr phCard, out IntPtr pdwActiveProtocol);
		[DllImport(Lib)] public static extern IntPtr SCardDisconnect(IntPtr hCard, IntPtr dwDisposition);
		[DllImport(Lib)] public static extern IntPtr SCardTransmit(IntPtr hCard, ref IoRequest pioSendPci, ref byte pbSendBuffer, IntPtr cbSendLength, IntPtr pioRecvPci, ref byte pbRecvBuffer, ref IntPtr pcbRecvLength);
		[DllImport(Lib)] public static extern IntPtr SCardListReaders(IntPtr hContext, byte[] mszGroups, byte[] mszReaders, ref IntPtr pcchReaders);
	}
}

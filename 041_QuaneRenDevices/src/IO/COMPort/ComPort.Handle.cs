using System.IO.Ports;
using System.Threading;

namespace QuaneRen.Devices.IO.COMPort
{
	/// <summary>
	/// The comm-API form of ComPort that serial drivers written over the port handle call
	/// (021 IrComPort): the handle is the open SerialPort, a DCB's settings apply to it.
	/// </summary>
	public partial class ComPort
	{
		/// <summary>
		/// The comm-API device control block (the members the drivers set). fRtsControl and
		/// fDtrControl: 0 line off, 1 line on; StopBits: 0 one, 1 one and a half, 2 two.
		/// </summary>
		public struct DCB
		{
			public int DCBlength;
			public uint BaudRate;
			public byte ByteSize;
			public byte Parity;
			public byte StopBits;
			public int fRtsControl;
			public int fDtrControl;
			public int fOutxCtsFlow;
			public int fOutX;
		}

		/// <summary>
		/// Called by Open once the port is open: a subclass sets the line up here.
		/// </summary>
		protected virtual void SetCOMPortProperties()
		{
		}

		protected SerialPort HFile
		{
			get { return port; }
		}

		protected bool SetCommState(SerialPort hFile, ref DCB dcb)
		{
			hFile.BaudRate = (int)dcb.BaudRate;
			hFile.DataBits = dcb.ByteSize;
			hFile.Parity = (System.IO.Ports.Parity)dcb.Parity;
			hFile.StopBits = dcb.StopBits == 1 ? System.IO.Ports.StopBits.OnePointFive
				: dcb.StopBits == 2 ? System.IO.Ports.StopBits.Two : System.IO.Ports.StopBits.One;
			hFile.RtsEnable = dcb.fRtsControl == 1;
			hFile.DtrEnable = dcb.fDtrControl == 1;
			return true;
		}

		/// <summary>
		/// SerialPort keeps its own buffers: the sizes are only a recommendation, as in the comm API.
		/// </summary>
		protected bool SetupComm(SerialPort hFile, uint inQueue, uint outQueue)
		{
			return true;
		}

		protected bool GetCommTimeouts(SerialPort hFile, ref SerialTimeouts timeouts)
		{
			timeouts = settings.timeouts;
			return true;
		}

		protected bool SetCommTimeouts(SerialPort hFile, ref SerialTimeouts timeouts)
		{
			settings.timeouts = timeouts;
			hFile.ReadTimeout = timeouts.ReadTotalTimeoutConstant > 0 ? timeouts.ReadTotalTimeoutConstant : SerialPort.InfiniteTimeout;
			hFile.WriteTimeout = timeouts.WriteTotalTimeoutConstant > 0 ? timeouts.WriteTotalTimeoutConstant : SerialPort.InfiniteTimeout;
			return true;
		}

		protected unsafe bool WriteFile(SerialPort hFile, byte* buffer, uint count, out uint written, NativeOverlapped* overlapped)
		{
			byte[] data = new byte[count];
			for (int i = 0; i < count; i++)
				data[i] = buffer[i];
			hFile.Write(data, 0, data.Length);
			written = count;
			return true;
		}

		/// <summary>
		/// Takes what has come, up to count bytes, and returns at once (the comm API's reading with
		/// the interval timeout MAXDWORD and no total timeouts, the ones the drivers set).
		/// </summary>
		protected unsafe bool ReadFile(SerialPort hFile, byte* buffer, uint count, out uint read, NativeOverlapped* overlapped)
		{
			read = 0;
			while (read < count && hFile.BytesToRead > 0)
				buffer[read++] = (byte)hFile.ReadByte();
			return true;
		}
	}
}

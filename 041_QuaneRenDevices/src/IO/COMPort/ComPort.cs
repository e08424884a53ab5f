using System;
using System.IO;
using System.IO.Ports;

namespace QuaneRen.Devices.IO.COMPort
{
	/// <summary>
	/// IComPort over System.IO.Ports.SerialPort. Open takes the port number and names the port as
	/// Port does (/dev/ttyS&lt;n&gt; on Unix, COM&lt;n&gt; elsewhere); Init's settings apply from then on.
	/// </summary>
	public partial class ComPort : IComPort
	{
		private SerialPort port;
		private ComPortSettings settings;

		public ComPort()
		{
			settings.baudrate = 9600;
			settings.databits = 8;
		}

		public void Init(ComPortSettings settings)
		{
			this.settings = settings;
		}

		public void Open(int portNumber)
		{
			Close();
			SerialPort p = new SerialPort(new Port(PortType.COM, portNumber).ToString());
			p.BaudRate = (int)settings.baudrate;
			p.DataBits = settings.databits == 0 ? 8 : settings.databits;
			p.Parity = (System.IO.Ports.Parity)(int)settings.parity;
			switch (settings.stopbits)
			{
				case StopBits.OneAndHalf: p.StopBits = System.IO.Ports.StopBits.OnePointFive; break;
				case StopBits.Two: p.StopBits = System.IO.Ports.StopBits.Two; break;
				// One and None (the default the drivers' settings lists offer) are one stop bit.
				default: p.StopBits = System.IO.Ports.StopBits.One; break;
			}
			switch (settings.flowControl)
			{
				case FlowControl.XOnXOff: p.Handshake = Handshake.XOnXOff; break;
				case FlowControl.Hardware:
				case FlowControl.OutxCtsFlow:
				case FlowControl.RtsDtr: p.Handshake = Handshake.RequestToSend; break;
				case FlowControl.RequestToSendXOnXOff: p.Handshake = Handshake.RequestToSendXOnXOff; break;
				default: p.Handshake = Handshake.None; break;
			}
			p.DtrEnable = settings.DTRControlEnable || settings.flowControl == FlowControl.DtrDsr || settings.flowControl == FlowControl.RtsDtr;
			p.ReadTimeout = settings.timeouts.ReadTotalTimeoutConstant > 0 ? settings.timeouts.ReadTotalTimeoutConstant : SerialPort.InfiniteTimeout;
			p.WriteTimeout = settings.timeouts.WriteTotalTimeoutConstant > 0 ? settings.timeouts.WriteTotalTimeoutConstant : SerialPort.InfiniteTimeout;
			try
			{
				p.Open();
			}
			catch (Exception ex)
			{
				throw new COMPortException(p.PortName + ": " + ex.Message, ex);
			}
			port = p;
			SetCOMPortProperties();
		}

		/// <summary>
		/// Reads one byte. Without a read timeout only a byte already received is taken;
		/// otherwise it waits up to the timeout. False when nothing came.
		/// </summary>
		public bool Read(out byte data)
		{
			data = 0;
			if (!IsOpen)
				throw new COMPortException();
			try
			{
				if (port.ReadTimeout == SerialPort.InfiniteTimeout && port.BytesToRead == 0)
					return false;
				data = (byte)port.ReadByte();
				return true;
			}
			catch (TimeoutException)
			{
				return false;
			}
		}

		public void Write(byte[] data)
		{
			if (!IsOpen)
				throw new COMPortException();
			try
			{
				port.Write(data, 0, data.Length);
			}
			catch (Exception ex)
			{
				throw new COMPortException(ex.Message, ex);
			}
		}

		public void Close()
		{
			if (port != null)
			{
				port.Close();
				port = null;
			}
		}

		/// <summary>
		/// Drops what is waiting in both directions.
		/// </summary>
		public void Reset()
		{
			if (IsOpen)
			{
				port.DiscardInBuffer();
				port.DiscardOutBuffer();
			}
		}

		public bool IsOpen
		{
			get { return port != null && port.IsOpen; }
		}

		public void SetDTR(bool setDTR)
		{
			if (IsOpen)
				port.DtrEnable = setDTR;
		}

		public void SetRTS(bool setRTS)
		{
			if (IsOpen && port.Handshake != Handshake.RequestToSend && port.Handshake != Handshake.RequestToSendXOnXOff)
				port.RtsEnable = setRTS;
		}
	}
}

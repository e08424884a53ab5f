/*
 * Serial-port implementation of IDataIo. Open accepts only a Port whose Type is COM, throws a
 * DeviceException with a localized message for any other type, and for a COM port returns without
 * further work.
 */
using System;
using QuaneRen.Devices;

namespace QuaneRen.Devices.Scales.Tiger
{
	internal class ComPortDataIo : IDataIo
	{
		#region IDataIo Members

		public void Open(Port port)
		{
			// The message comes from TigerStrings entry 1, the same entry the TCP version uses for
			// a wrong port type.
			if(port.Type != PortType.COM)
				throw new DeviceException(TigerStrings.GetString(1));//IncorectPortType
		
		}

		public void Close()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void WriteData(string data)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void WriteData(byte[] data)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public byte[] ReadData(int length)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool IsOpen
		{
			get { return false; }
		}

		#endregion
	}
}

/*
 * Byte transport to a scale: open a Port, write, read, close.
 */
namespace QuaneRen.Devices.Scales.Mira
{
	internal interface IDataIO
	{	
		void Open(Port port);
		void Close();
		void WriteData(string data);
		void WriteData(byte[] data);
		byte[] ReadData(int length);	

		bool IsOpen { get; }
	}
}

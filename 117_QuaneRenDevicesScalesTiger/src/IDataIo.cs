/*
 * Byte channel to the scale: opened on a Port, written as text or bytes, read by length.
 */
using QuaneRen.Devices;

namespace QuaneRen.Devices.Scales.Tiger
{
    internal interface IDataIo
    {
        void Open(Port port);
        void Close();
        void WriteData(string data);
        void WriteData(byte[] data);
        byte[] ReadData(int length);
        bool IsOpen { get; }
    }
}

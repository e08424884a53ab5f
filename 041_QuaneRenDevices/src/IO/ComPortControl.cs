/*
 * ICOMPortFactory creates IComPort objects, and IPortFactorySupport lets a driver be given such a
 * factory. IComPort and ILptPort share the init, open, single-byte read, write and reset shape,
 * and IComPort adds DTR and RTS control.
 */
namespace QuaneRen.Devices.IO
{
	public interface ICOMPortFactory
	{
		IComPort Create();
	}

	public interface IPortFactorySupport
	{
		void SetFactory(ICOMPortFactory factory);
	}

	public interface IComPort
	{
		void Init(ComPortSettings settings);
		void Open(int portNumber);
		bool Read(out byte data);
		void Write(byte[] data);
		void Close();
		void Reset();
		bool IsOpen{ get; }

		void SetDTR(bool setDTR);
		void SetRTS(bool setRTS);
	}

	public interface ILptPort
	{
		void Init(ComPortSettings settings);
		void Open(int portNumber);
		bool Read(out byte data);
		void Write(byte[] data);
		void Close();
		void Reset();
		bool IsOpen{ get; }
	}

	/// <summary>
	/// Read with a ref argument, as some drivers call it; same as IComPort.Read(out).
	/// </summary>
	public static class ComPortExtensions
	{
		/// <summary>
		/// A ref argument can't bind to the out parameter, so calls passing ref reach this method.
		/// The out call overwrites whatever the caller had stored in data.
		/// </summary>
		public static bool Read(this IComPort comPort, ref byte data)
		{
			return comPort.Read(out data);
		}
	}
}

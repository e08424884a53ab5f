using System;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Globals.Windows;

namespace QuaneRen.Devices
{
	/// <summary>
	/// Values are implicit ordinals, so None is 0 and also the default. Inserting a member
	/// renumbers every later one.
	/// </summary>
	public enum DeviceType
	{
		None,
		FiscalPrinter,
		BarCodeScaner,
		CardReader,
		TMReader,
		InputScale,
		BankTerminal,
		KeyBoard,
		ProximityReader,
		LabelPrintScale,
		DataTerminal,
		Tarifficator,
		KioskServer,
		WinPrinter,
		Indicator,
		GateDevice,
		CompositeDevice,
		RemoteDevice
	}

	/// <summary>
	/// Implicit ordinals from 0. Append new port kinds at the end so stored numbers keep their
	/// meaning.
	/// </summary>
	public enum PortType 
	{
		COM,
		LPT,
		KEYBOARD,
		ETHERNET,
		VIRTUAL,
		USB,
		COMAdapter
	}

	/// <summary>
	/// Numbering starts at 1, so 0 is not a defined message.
	/// </summary>
	enum Message
	{
		DeviceParamOutOfRange		= 1,
		DeviceParamTypeCorrupt		= 2
	}

	public delegate void StringDataInputedEventHandler(object sender, StringDataInputedEventArgs e);

	public interface IConnectionStateNotify
	{
		event EventHandler<EventArgs> Connected;
		event EventHandler<EventArgs> Disconnected;

		bool IsConnectionNotificationSupported { get; }
		bool UseConnectionNotification { get; set;}
	}

	public interface IDevice
	{
		string				DeviceName { get; }
		string				DeviceFriendlyName { get; }
		Port				DefaultPort { get; }
		PortType[]			PortTypes { get; }
		Parameter[]			Parameters { get; set; }

		void				Open(Port port);
		void				Close();
		bool 				IsOpened { get; }

		Parameter[]			GetParameters(PortType portType);
		Parameter[]			GetDefaultParameters(PortType portType);

		bool		        IsPortSupported(PortType portType);
	}

	public interface IDataIO
	{
		bool				IsOpen { get; }

		void				Open();
		void				Close();
		void				Reset();
		byte[]				Read();
		void				Write(byte[] data);
	}

	public interface IDeviceMessage
	{
		bool				OnKeyDown(char symbol);

		void				CheckMessage();
		void				ClearMessage();

		event StringDataInputedEventHandler StringDataInputed;
	}

	public interface IPortMessageNotify
	{
		event EventHandler<BinaryDataInputedEventArgs> BinaryDataInputed;

		bool IsMessageNotificationSupported { get; }
		bool UseMessageNotification { get; set;}
	}

	public interface IDeviceMessageNotify
	{
		bool IsMessageNotificationSupported { get; }
		bool UseMessageNotification { get; set; }
	}
}

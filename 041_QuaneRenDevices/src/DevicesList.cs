/*
 * Declares the base device contract and the codes for device and port kinds. A driver reports the
 * port types it supports and their parameters, and is opened on a Port and then closed. The
 * smaller interfaces add optional abilities: connection events, raw byte I/O, keyboard-style
 * string input, and notification switches.
 */
using System;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices
{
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
		RemoteDevice,

		// Names the hosts of other branches use: aliases where they name a type above, new types
		// (without a driver interface) after them.
		Unknown = None,
		Fiscal = FiscalPrinter,
		FiscPrinter = FiscalPrinter,
		DEFAULTFISKALREGISTRATOR = FiscalPrinter,
		BarcodeScaner = BarCodeScaner,
		BarCodeDrv = BarCodeScaner,
		HandScanner = BarCodeScaner,
		PASSWORDREADER = CardReader,
		TMKeyReader = TMReader,
		Scale = InputScale,
		Scales = InputScale,
		Keyboard = KeyBoard,
		RFIDReader = ProximityReader,
		Kiosk = KioskServer,
		PRINTER = WinPrinter,
		CUSTOMERDISPLAY = Indicator,
		LCDDisplay = Indicator,
		DisplayData = Indicator,
		/// <summary>
		/// Set explicitly to 18, one past RemoteDevice (17). Without it, the count would continue
		/// from DisplayData (14) and collide with GateDevice (15) onward; NonFiscPrinter to
		/// AmboxDT585 become 19 to 24.
		/// </summary>
		BCRFISCALREGISTRATOR = 18,
		NonFiscPrinter,
		KitchenPrinter,
		LabelPrinter,
		CashMachine,
		Ambox,
		AmboxDT585
	}

	public enum PortType 
	{
		COM,
		LPT,
		KEYBOARD,
		ETHERNET,
		VIRTUAL,
		USB,
		COMAdapter,
		/// <summary>
		/// None is 7, not 0, so default(PortType), as in an unset field, is COM.
		/// </summary>
		None,
		WinGraph,
		UDP,
		VirtualCom,
		External,
		SAP,
		RawSerial,
		Custom,
		LinuxFile,
		Unknown,

		// Names the drivers of other branches use for the same ports.
		Com = COM,
		COM_Port = COM,
		ComPort = COM,
		Serial = COM,
		SerialPort = COM,
		RS = COM,
		ttyS = COM,
		Other = COMAdapter,
		PhysicalPort = COMAdapter,
		Keyboard = KEYBOARD,
		KeyboardWedgeInterface = KEYBOARD,
		PS2 = KEYBOARD,
		Tcp = ETHERNET,
		TCP = ETHERNET,
		TCPIP = ETHERNET,
		TCPEx = ETHERNET,
		Lan = ETHERNET,
		LAN = ETHERNET,
		Eth = ETHERNET,
		EthernetPort = ETHERNET,
		IP = ETHERNET,
		Socket = ETHERNET,
		Attached = ETHERNET,
		ApplicationProtocol = ETHERNET,
		MDSKIOSKSERVER = ETHERNET,
		Virtual = VIRTUAL,
		VirtualPort = VIRTUAL,
		ComputerIO = VIRTUAL,
		POSlan = USB,
		NONE = None,
		WINDOWS = WinGraph,
		VCom = VirtualCom
	}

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

		/// <summary>
		/// A read-only capability flag paired with a settable switch; IPortMessageNotify and
		/// IDeviceMessageNotify repeat the same pair.
		/// </summary>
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
		/// <summary>
		/// IDevice names its flag IsOpened, so a class implementing both interfaces needs both
		/// properties.
		/// </summary>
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

	/// <summary>
	/// Has the same members as IPortMessageNotify; a class implementing both meets both with one
	/// pair of properties unless it implements them explicitly.
	/// </summary>
	public interface IDeviceMessageNotify
	{
		bool IsMessageNotificationSupported { get; }
		bool UseMessageNotification { get; set; }
	}
}

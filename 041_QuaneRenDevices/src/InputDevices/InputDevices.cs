namespace QuaneRen.Devices.InputDevices.CardReaders
{
	/// <summary>
	/// Magnetic card reader; card data comes through IDeviceMessage.
	/// </summary>
	public interface ICardReader : IDevice, IDeviceMessage
	{
	}
}

namespace QuaneRen.Devices.InputDevices.TMKeyReaders
{
	/// <summary>
	/// Touch memory (iButton) key reader; key codes come through IDeviceMessage.
	/// </summary>
	public interface ITMKeyReader : IDevice, IDeviceMessage
	{
	}
}

namespace QuaneRen.Devices.InputDevices.Keyboards
{
	/// <summary>
	/// POS keyboard; keystrokes come through IDeviceMessage.
	/// </summary>
	public interface IKeyboard : IDevice, IDeviceMessage
	{
	}
}

namespace QuaneRen.Devices.InputDevices.ProximityReaders
{
	/// <summary>
	/// Proximity (RFID) card reader; card numbers come through IDeviceMessage.
	/// </summary>
	public interface IProximityReader : IDevice, IDeviceMessage
	{
	}
}

namespace QuaneRen.Devices.InputDevices.RemoteDevices
{
	/// <summary>
	/// Input device reached over the network; its data comes through IDeviceMessage.
	/// </summary>
	public interface IRemoteDevice : IDevice, IDeviceMessage
	{
	}
}

namespace QuaneRen.Devices.OutputDevices
{
	/// <summary>
	/// Customer display (indicator).
	/// </summary>
	public interface IIndicator : IOutputDevice
	{
		/// <summary>
		/// True for a customer screen that shows the whole receipt, messages and QR codes
		/// (an additional display); plain text indicators answer false.
		/// </summary>
		bool IsAddDisplay { get; }
		void ShowAddDisplayReceipt(ReceiptInfo info);
		void ShowAddDisplayMessage(System.Drawing.Image image, string message);
		void CloseAddDisplayMessage();
		void ShowAddDisplayQr(string qr, string message);
	}
}

namespace QuaneRen.Devices.ActionDevices
{
	/// <summary>
	/// Device that performs an action on command (gate, lock).
	/// </summary>
	public interface IActionDevice : IDevice
	{
	}
}

namespace QuaneRen.Devices.CompositeDevice
{
	/// <summary>
	/// One box holding a card reader, a gate and an indicator.
	/// </summary>
	public interface ICompositeDevice : InputDevices.CardReaders.ICardReader, ActionDevices.IGateDevice, OutputDevices.IIndicator
	{
	}
}

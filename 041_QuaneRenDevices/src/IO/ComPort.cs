/*
 * Holds the serial-port setting codes: parity, stop bits and flow control, each with alias names,
 * gathered in the ComPortSettings struct that the port Init methods take.
 */
namespace QuaneRen.Devices.IO
{
	public enum Parity
	{
		None,
		Odd,
		Even,
		Mark,
		Space,
		NoParity = None,
		NONE = None,
		OddParity = Odd,
		EvenParity = Even,
		MarkParity = Mark,
		SpaceParity = Space
	};

	public enum StopBits
	{
		One,
		/// <summary>
		/// Pinned to 1, so Two is 2 and None is 3, while One and its aliases are 0.
		/// </summary>
		OneAndHalf = 1,
		Two,
		None,
		OneBit = One,
		OneStopBit = One,
		OnePointFive = OneAndHalf,
		OnePointFiveStopBits = OneAndHalf,
		TwoStopBits = Two
	};

	public enum FlowControl
	{
		None,
		XOnXOff,
		Hardware,
		OutxCtsFlow,
		DtrDsr,
		RtsDtr,
		RequestToSendXOnXOff,
		NoFlowControl = None,
		NoOne = None,
		NONE = None,
		XonXoff = XOnXOff,
		XON_XOFF = XOnXOff,
		Software = XOnXOff,
		RtsCts = Hardware,
		RTS_CTS = Hardware,
		RequestToSend = Hardware
	};

	/// <summary>
	/// As a struct it is passed to Init by value; a default instance has baudrate 0, databits 0 and
	/// the zero members None and One.
	/// </summary>
	public struct ComPortSettings
	{
		public uint baudrate;
		public FlowControl flowControl;
		public Parity parity;
		public byte databits;
		public StopBits stopbits;
		public SerialTimeouts timeouts;
		public bool DTRControlEnable;
	};
}

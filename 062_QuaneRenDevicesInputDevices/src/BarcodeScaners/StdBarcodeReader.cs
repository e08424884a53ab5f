/*
 * Turns a barcode scanner's character stream into whole messages. The characters come either from
 * a serial port or from keystrokes forwarded through OnKeyDown. Open picks the source and resets
 * state, and the characters collect in one shared StringBuilder. CheckMessage, called by the host,
 * drains any waiting serial bytes, cuts off each text that ends in the configured postfix and
 * raises StringDataInputed for it. Serial settings come in through the Parameters setter and must
 * be set before Open, which copies them into the SerialPort. Every buffer access happens under a
 * lock on the buffer itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using QuaneRen.Devices;
using QuaneRen.Devices.IO;
using QuaneRen.Globals;
using Parity = System.IO.Ports.Parity;
using StopBits = System.IO.Ports.StopBits;



namespace QuaneRen.Devices.InputDevices.BarcodeScaners {
	public class StdBarcodeReader: IBarcodeScaner {

		/// <summary>
		/// Numeric keys that tie each Parameter to a setting; the getters emit them and the
		/// Parameters setter switches on them.
		/// </summary>
		protected enum SettingsParameter {
			Baudrate=1,
			Databits,
			FlowControl,
			Parity,
			StopBits,
			Postfix
		}

		protected Port port;
		/// <summary>
		/// Only its first character is used: it marks the start of a keyboard message and is
		/// skipped once when a message is cut. Open sets it to empty for serial ports.
		/// </summary>
		protected string prefix;

		protected SerialPort comPort = null;

		protected bool isOpen = false;

		protected uint baudrate;
		protected FlowControl flowControl;
		protected Parity parity;
		protected byte databits;
		protected StopBits stopbits;
		protected SerialTimeouts timeouts;
		/// <summary>
		/// Maps the readable escape text shown in settings (the verbatim keys) to the actual
		/// line-ending characters that end a message.
		/// </summary>
		protected Hashtable postfixes = new Hashtable();
		protected string postfix = "\r\n";

		protected StringBuilder buffer = new StringBuilder();



		public StdBarcodeReader() {
			baudrate=9600;
			databits=7;
			flowControl=FlowControl.NoOne;
			parity=Parity.Space;
			stopbits=StopBits.One;
			timeouts=new SerialTimeouts(0, 0, 50, 0, 0);
			postfixes.Add(@"\r\n", "\r\n");
			postfixes.Add(@"\r", "\r");
			postfixes.Add(@"\n", "\n");
			postfix = "\r\n";
		}



		// Methods

		protected void ClearBuffer() {
			lock(buffer) {buffer.Remove(0, buffer.Length);};
		}

		/// <summary>
		/// Returns whether the key was taken. A keyboard character is kept only when the prefix is
		/// non-empty and either this character is its first character or the buffer already starts
		/// with it, so typing between scans passes through to the host. With an empty keyboard
		/// prefix nothing is buffered.
		/// </summary>
		protected bool AddToBuffer(char symbol) {
			lock(buffer) {
				if(port.Type!=PortType.Keyboard ||
					port.Type==PortType.Keyboard && prefix.Length>0 && (symbol==prefix[0] || buffer.Length>0 && buffer[0]==prefix[0])
				){
					buffer.Append(symbol);
					return true;
				}else
					return false;
			};
		}

		public bool OnKeyDown(char symbol) {
			if(!isOpen)
				throw new DeviceException(InputDevicesStrings.GetString(Message.DeveceNotOpen));

			// Serial devices ignore keystrokes, so false lets the host handle the key as usual.
			return (port.Type==PortType.Keyboard) ? AddToBuffer(symbol) : false;
		}

		public event StringDataInputedEventHandler StringDataInputed;

		protected void OnStringDataInputed(string message) {
			StringDataInputedEventArgs e=new StringDataInputedEventArgs(message, false);

			if(StringDataInputed!=null){
				StringDataInputed(this, e);
			};
		}

		public void CheckMessage() {
			if(!isOpen)
				throw new DeviceException(InputDevicesStrings.GetString(Message.DeveceNotOpen));

			string message=String.Empty;

			lock(buffer) {


				// Serial bytes are pulled here one at a time until BytesToRead reaches zero, so a
				// call never waits for more. Keyboard input has already arrived through OnKeyDown.
				if(port.Type==PortType.COM || (port.Type==PortType.Other && Environment.OSVersion.Platform==PlatformID.Unix)) {

					char[] buf=new char[1];

					while(comPort.BytesToRead > 0 && comPort.Read(buf, 0, 1) == 1) {
						buffer.Append(buf[0]);
					};

				};

				// Text that does not begin with the prefix character can never become a message,
				// so all of it is dropped.
				if(prefix!="" && buffer.Length>0 && buffer[0]!=prefix[0]){
					buffer.Remove(0, buffer.Length);
					return;
				};

				int pos=buffer.ToString().IndexOf(postfix);

				// No complete message yet; the partial text stays in the buffer for the next call.
				if(pos==-1)
					return;

				int ipref=(prefix!="")?1:0;
				// Example: prefix "%" and buffer "%123\r\n" with postfix "\r\n" give pos 4 and
				// ipref 1, so the message is "123" and Remove drops all 6 characters. Only one
				// prefix character is skipped, whatever the prefix length.
				message=buffer.ToString().Substring(ipref, pos-ipref);
				buffer.Remove(0, pos+postfix.Length);

			};

			// The event fires outside the lock. The recursive call then handles any further
			// complete messages already in the buffer and ends at the first early return above.
			OnStringDataInputed(message);
			CheckMessage();
		}

		public void ClearMessage() {
			lock(buffer) {buffer.Remove(0, buffer.Length);}
		}

		/// <summary>
		/// Other is offered only on Unix, where Open treats it like a COM port.
		/// </summary>
		public PortType[] PortTypes { get {
			List<PortType> l=new List<PortType>();
			l.Add(PortType.COM);
			l.Add(PortType.Keyboard);
			if(Environment.OSVersion.Platform==PlatformID.Unix) {
				l.Add(PortType.Other);
			}
			
			return l.ToArray();
		}}

		public Port DefaultPort { get {
			return new Port(PortType.COM, (Environment.OSVersion.Platform==PlatformID.Unix) ? 0 : 1 );
		}}

		public Parameter[] Parameters { get {
			List<Parameter> PList=new List<Parameter>();

			PList.Add(new Parameter((int)SettingsParameter.Baudrate, (Int32)baudrate, new Int32[]{1200,2400,4800,9600,14400,19200}, InputDevicesStrings.GetString(Message.BaudrateDescription)));
			PList.Add(new Parameter((int)SettingsParameter.Databits, (Int32)databits, 5,8, InputDevicesStrings.GetString(Message.DatabitsDescription)));
			PList.Add(new Parameter((int)SettingsParameter.FlowControl, flowControl.ToString(), new String[]{FlowControl.NoOne.ToString(), FlowControl.RequestToSend.ToString(), FlowControl.RequestToSendXOnXOff.ToString()}, InputDevicesStrings.GetString(Message.FlowControlDescription)));
			PList.Add(new Parameter((int)SettingsParameter.StopBits, stopbits.ToString(), new String[]{QuaneRen.Devices.IO.StopBits.One.ToString(), QuaneRen.Devices.IO.StopBits.OnePointFive.ToString(), QuaneRen.Devices.IO.StopBits.Two.ToString()}, InputDevicesStrings.GetString(Message.StopBitsDescription)));
			PList.Add(new Parameter((int)SettingsParameter.Parity, parity.ToString(), new String[]{QuaneRen.Devices.IO.Parity.Even.ToString(), QuaneRen.Devices.IO.Parity.Mark.ToString(), QuaneRen.Devices.IO.Parity.None.ToString(), QuaneRen.Devices.IO.Parity.Odd.ToString(), QuaneRen.Devices.IO.Parity.Space.ToString()}, InputDevicesStrings.GetString(Message.ParityDescription)));

			// The postfix is reported by its readable key, found by matching the stored value; the
			// key stays empty if nothing matches. The choice list follows Hashtable enumeration
			// order, not insertion order.
			ArrayList list=new ArrayList();
			string key="";
			foreach(DictionaryEntry info in postfixes){
				list.Add(info.Key);
				if((string)info.Value==postfix) key=(string)info.Key;
			};
			
			PList.Add(new Parameter((int)SettingsParameter.Postfix, key, (string[])list.ToArray(typeof(string)), InputDevicesStrings.GetString(Message.PostFixDescription)));

			return PList.ToArray();
		}
		// Unknown keys are ignored. Enum names are parsed case-insensitively, and a name that does
		// not parse makes Enum.Parse throw ArgumentException. A postfix key not in the table
		// leaves the current postfix unchanged.
		set {
			foreach(Parameter param in value)
				switch(param.Key){
					case (int)SettingsParameter.Baudrate:
						baudrate=(uint)param.IntValue;
						break;
					case (int)SettingsParameter.Databits:
						databits=(byte)param.IntValue;
						break;
					case (int)SettingsParameter.FlowControl:
						flowControl=(FlowControl)Enum.Parse(typeof(FlowControl), param.StringValue, true);
						break;
					case (int)SettingsParameter.Parity:
						parity=(Parity)Enum.Parse(typeof(Parity), param.StringValue, true);
						break;
					case (int)SettingsParameter.StopBits:
						stopbits=(StopBits)Enum.Parse(typeof(StopBits), param.StringValue, true);
						break;
					case (int)SettingsParameter.Postfix:
						if(postfixes.Contains(param.StringValue))
							postfix=(string)postfixes[param.StringValue];
						break;
				};
		}}

		public void Open(Port port, string prefix) {
			this.port=port;
			// The settings are copied from the fields at this point, so changes made after Open
			// take effect only on the next Open.
			if(port.Type==PortType.COM || (port.Type==PortType.Other && Environment.OSVersion.Platform==PlatformID.Unix)) {

				this.prefix="";

				comPort=new SerialPort(port.ToString());
				comPort.BaudRate=(Int32)baudrate;
				comPort.DataBits=(Int32)databits;
				comPort.Parity=parity;
				comPort.StopBits=stopbits;
				comPort.ReadTimeout = timeouts.ReadTotalTimeoutConstant;
				

				comPort.Open();

			}else if(port.Type==PortType.Keyboard) {
				// The prefix matters only for keyboard input, where AddToBuffer and CheckMessage
				// use it to pick scans out of ordinary typing.
				this.prefix=prefix;
			}else
				throw new DeviceException(InputDevicesStrings.GetString(Message.PortTypeCorrupt));


			isOpen=true;
			ClearBuffer();
		}

		public void Open(Port port) {
			Open(port, "");
		}

		public void Close() {
			if(port.Type==PortType.COM || (port.Type==PortType.Other && Environment.OSVersion.Platform==PlatformID.Unix)) comPort.Close();
			isOpen=false;
			ClearBuffer();
		}

		public virtual string DeviceName {
			get { return "1CD0EAD0-A3F6-4dbc-B8B9-E841B021E6C1"; }
		}

		#region IBarcodeScaner Members

		public Parameter[] GetParameters(PortType portType){
			List<Parameter> PList=new List<Parameter>();

			// Serial settings are listed only for the port types that Open configures as serial;
			// keyboard use gets just the postfix.
			if(portType==PortType.COM ||
				(portType==PortType.Other && Environment.OSVersion.Platform==PlatformID.Unix )
			){

				PList.Add(new Parameter((int)SettingsParameter.Baudrate, (Int32)baudrate, new Int32[]{1200,2400,4800,9600,14400,19200}, InputDevicesStrings.GetString(Message.BaudrateDescription)));
				PList.Add(new Parameter((int)SettingsParameter.Databits, (Int32)databits, 5,8, InputDevicesStrings.GetString(Message.DatabitsDescription)));
				PList.Add(new Parameter((int)SettingsParameter.FlowControl, flowControl.ToString(), new String[]{FlowControl.NoOne.ToString(), FlowControl.RequestToSend.ToString(), FlowControl.RequestToSendXOnXOff.ToString()}, InputDevicesStrings.GetString(Message.FlowControlDescription)));
				PList.Add(new Parameter((int)SettingsParameter.StopBits, stopbits.ToString(), new String[]{StopBits.One.ToString(), StopBits.OnePointFive.ToString(), StopBits.Two.ToString()}, InputDevicesStrings.GetString(Message.StopBitsDescription)));
				PList.Add(new Parameter((int)SettingsParameter.Parity, parity.ToString(), new String[]{Parity.Even.ToString(), Parity.Mark.ToString(), Parity.None.ToString(), Parity.Odd.ToString(), Parity.Space.ToString()}, InputDevicesStrings.GetString(Message.ParityDescription)));
			};

			ArrayList list=new ArrayList();
			string key="";
			foreach(DictionaryEntry info in postfixes){
				list.Add(info.Key);
				if((string)info.Value==postfix) key=(string)info.Key;
			};
			
			PList.Add(new Parameter((int)SettingsParameter.Postfix, key, (string[])list.ToArray(typeof(string)), InputDevicesStrings.GetString(Message.PostFixDescription)));

			return PList.ToArray();
		}
		
		/// <summary>
		/// The defaults are the current field values, not fresh constructor values.
		/// </summary>
		public Parameter[] GetDefaultParameters(PortType portType){
			return GetParameters(portType);
		}

		public bool IsPortSupported(PortType portType){
			foreach(PortType type in PortTypes)
				if(type==portType) return true;
			return false;
		}

		#endregion


		#region IDevice Members


		public virtual string DeviceFriendlyName {
			get { return InputDevicesStrings.GetString(Message.StdBarcodeReaderFriendlyName); }
		}


		#endregion

		#region IBarcodeScaner Members

		public bool IsOpened{
			get { return isOpen; }
		}

		#endregion
	}
}

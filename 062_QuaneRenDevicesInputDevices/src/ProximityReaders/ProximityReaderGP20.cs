/*
 * Reads card codes from a proximity reader on a serial port, where each code arrives framed as
 * STX, payload, CR, LF, ETX. Open builds the SerialPort from the fields set by the Parameters
 * setter. The host then calls CheckMessage repeatedly: it appends waiting bytes to a shared byte
 * list, discards frames that break the layout, waits on incomplete ones and raises
 * StringDataInputed with the ASCII payload. CheckMessage and ClearMessage serialize on one lock
 * object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using QuaneRen.Devices;
using QuaneRen.Devices.IO;
using QuaneRen.Globals;
using Parity = System.IO.Ports.Parity;
using StopBits = System.IO.Ports.StopBits;

namespace QuaneRen.Devices.InputDevices.ProximityReaders {
	public class ProximityReaderGP20 : IProximityReader {
		#region Internal Types

		protected enum SettingsParameter {
			Baudrate=1,
			Databits,
			FlowControl,
			Parity,
			StopBits
		}

		/// <summary>
		/// Framing bytes checked by CheckMessage.
		/// </summary>
		protected enum Symbols: byte{
			STX=0x02,
			ETX=0x03,
			LF=0x0A,
			CR=0x0D
		};

		protected enum YesNo{
			Yes=0,
			No=1
		};

		#endregion

		#region Fields & Constructors

		protected Port port;

		private object guard=new object();

		protected SerialPort comPort = null;
		protected List<byte> buffer=new List<byte>();

		protected bool isOpen=false;

		protected uint baudrate;
		protected FlowControl flowControl;
		protected Parity parity;
		protected byte databits;
		protected StopBits stopbits;
		protected SerialTimeouts timeouts;

		public ProximityReaderGP20() {
			baudrate=9600;
			databits=8;
			flowControl=FlowControl.NoOne;
			parity=Parity.None;
			stopbits=StopBits.One;
			// Open copies only ReadTotalTimeoutConstant from this into SerialPort.ReadTimeout.
			timeouts=new SerialTimeouts(0, 0, 100, 0, 0);
		}

		#endregion

		#region IDevice Members

		public virtual string DeviceName {
			get { return "F734461B-990E-49bd-AF97-EB4CCF8B128B"; }
		}

		public virtual string DeviceFriendlyName {
			get { return InputDevicesStrings.GetString(Message.ProximityGP20DriverName); }
		}

		#endregion

		#region IDeviceCommunication Members

		public Port DefaultPort {
		  get{return new Port(PortType.COM, (Environment.OSVersion.Platform==PlatformID.Unix) ? 0 : 1);}
		}

		/// <summary>
		/// Other is accepted only on Unix; Open and Close check the port through IsPortSupported,
		/// which reads this list.
		/// </summary>
		public PortType[] PortTypes {
			get {
				List<PortType> l = new List<PortType>();
				l.Add(PortType.COM);
				if (Environment.OSVersion.Platform == PlatformID.Unix) { l.Add(PortType.Other); }

				return l.ToArray();
			}
		}

		public void Open(Port port){
			this.port=port;
			if(IsPortSupported(port.Type)) {
				comPort=new SerialPort(port.ToString());
				comPort.BaudRate=(Int32)baudrate;
				comPort.DataBits=(Int32)databits;
				comPort.Parity=parity;
				comPort.StopBits=stopbits;
				comPort.ReadTimeout = timeouts.ReadTotalTimeoutConstant;
				
				comPort.Open();

			}else
				throw new DeviceException(InputDevicesStrings.GetString(Message.PortTypeCorrupt));

			isOpen=true;
			buffer.Clear();
		}

		public void Close(){
			if(IsPortSupported(port.Type)) comPort.Close();
			isOpen=false;
			buffer.Clear();
		}

		#endregion

		#region IDeviceSetting Members

		public virtual Parameter[] Parameters{
			get{
				// The getter reports no settings, so GetParameters and GetDefaultParameters return
				// an empty array, while the setter still accepts the keys below.
				List<Parameter> parameters=new List<Parameter>();

				return parameters.ToArray();
			}

			// Values take effect on the next Open. Unknown keys are ignored, and enum names are
			// parsed case-insensitively.
			set{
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
					};
			}
		}

		#endregion

		#region IDeviceMessage Members

		public bool OnKeyDown(char symbol){
			if(!isOpen)
				throw new DeviceException(InputDevicesStrings.GetString(Message.DeveceNotOpen));

			// This reader never consumes keystrokes.
			return false;
		}


		public event StringDataInputedEventHandler StringDataInputed;

		protected void OnStringDataInputed(string message) {
			StringDataInputedEventArgs e = new StringDataInputedEventArgs(message, false);
			if(this.StringDataInputed != null) {
				this.StringDataInputed(this, e);
			};
		}


		public void CheckMessage(){
			lock(guard){
				if(!isOpen)
					throw new DeviceException(InputDevicesStrings.GetString(Message.DeveceNotOpen));

				byte[] buf=new byte[1];
				// Reads only bytes already waiting, one at a time, so a call never waits for a
				// full frame; a frame not yet ended by ETX stays buffered.
				while(comPort.BytesToRead>0 && comPort.Read(buf, 0, 1)==1){
					buffer.Add(buf[0]);
				};

				//Проверка наличия хотя бы одного символа 
				if(buffer.Count==0)
					return;

				//Проверка наличия СТХ в начале
				if(buffer[0]!=(byte)Symbols.STX){
					buffer.Clear();
					return;
				}

				// Проверка наличия ETX в конце
				if(buffer[buffer.Count-1]!=(byte)Symbols.ETX)
					return;

				// Минимум 4 символов передачи
				if(buffer.Count<4){
					// At this point STX is first and ETX is last, and fewer than 4 bytes cannot
					// hold all four frame marks.
					buffer.Clear();
					return;
				}

				// Наличие CR LF прямо перед ETX
				if(buffer[buffer.Count-2]!=(byte)Symbols.LF || buffer[buffer.Count-3]!=(byte)Symbols.CR){
					buffer.Clear();
					return;
				}

				// Example: bytes 02 31 32 33 0D 0A 03 give a count of 7, so the 3 bytes from index
				// 1 decode to "123". A frame of exactly STX CR LF ETX decodes to an empty string
				// and raises no event.
				string message=Encoding.ASCII.GetString(buffer.ToArray(), 1, buffer.Count-4);
				if(!String.IsNullOrEmpty(message)){
					buffer.Clear();
					// The event fires while guard is held; a C# lock is reentrant on the same
					// thread, so a handler may call ClearMessage.
					OnStringDataInputed(message);
				}
			}
		}

		public void ClearMessage() {
			lock(guard) {
				buffer.Clear();
			}
		}

		#endregion

		#region IDevice Members


		public Parameter[] GetParameters(PortType portType) {
			return this.Parameters;
		}

		public Parameter[] GetDefaultParameters(PortType portType) {
			return this.GetParameters(portType);
		}

		public bool IsPortSupported(PortType portType) {
			foreach(PortType type in PortTypes)
				if(type == portType) return true;

			return false;
		}

		#endregion

		#region IProximityReader Members

		public bool IsOpened {
			get { return isOpen; }
		}
		#endregion
	}
}

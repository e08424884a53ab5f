/*
 * Turns magnetic card swipes into text events, taking characters either from a serial port (or a
 * physical port on Unix) or from keystrokes passed to OnKeyDown on a keyboard wedge. Open must run
 * first: it stores the port, opens a SerialPort for the serial port types and clears the buffer,
 * and most members read that stored port. Characters collect in one StringBuilder that is locked
 * on every access. CheckMessage drains pending serial bytes, cuts one message at the postfix,
 * splits it into up to three tracks with GetTrack, raises StringDataInputed according to the
 * output mode, and then calls itself for any further message. Settings travel as Parameter objects
 * keyed by SettingsParameter, with enums, characters and the escaped postfix converted to strings
 * and back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using QuaneRen.Devices.IO;
using QuaneRen.Globals;
using Parity = System.IO.Ports.Parity;
using StopBits = System.IO.Ports.StopBits;

#pragma warning disable 67

namespace QuaneRen.Devices.InputDevices.CardReaders
{
    public class StdCardReader : ICardReader
    {
        #region Classes and enums

        /// <summary>
        /// Keys for the Parameter objects; the Parameters setter switches on these numbers, which
        /// start at 1, and silently skips any key it does not know.
        /// </summary>
        protected enum SettingsParameter
        {
            Baudrate = 1,
            Databits,
            FlowControl,
            Parity,
            StopBits,
            Track1Start,
            Track2Start,
            Track3Start,
            TrackEnd,
            UseTrack1,
            UseTrack2,
            UseTrack3,
            OutputMode,
            Postfix,
        }

        /// <summary>
        /// Yes/no choices are exchanged as these member names and parsed back ignoring case.
        /// </summary>
        protected enum YesNo
        {
            Yes,
            No,
        }

        /// <summary>
        /// Chooses what CheckMessage raises: the first enabled non-empty track, each enabled
        /// non-empty track as its own event, all three tracks joined by carriage returns, or the
        /// whole message before the postfix.
        /// </summary>
        protected enum OutputMode
        {
            OneTrack,
            AllTracks,
            AllTracksFormat,
            FullData,
        }

        #endregion

        #region Members

        /// <summary>
        /// Stored by Open; Close, OnKeyDown, AddToBuffer and CheckMessage read its Type, so they
        /// all need Open to have been called first.
        /// </summary>
        protected Port port;
        /// <summary>
        /// Created only when Open is given a serial port type.
        /// </summary>
        protected SerialPort comPort;
        protected bool isOpen = false;
        /// <summary>
        /// Serial settings are copied into the SerialPort only inside Open, so changing them
        /// afterwards affects the next Open, not the current connection.
        /// </summary>
        protected uint baudrate;
        protected FlowControl flowControl;
        protected Parity parity;
        protected byte databits;
        protected StopBits stopbits;
        protected SerialTimeouts timeouts;
        protected OutputMode outputMode;
        /// <summary>
        /// Message terminator. An empty postfix makes the whole buffer one message, which
        /// CheckMessage allows only in the OneTrack and AllTracks modes.
        /// </summary>
        protected string postfix = "\r";
        protected char track1Start = '%';
        /// <summary>
        /// Tracks 2 and 3 share ';' by default. GetTrack still tells them apart because tracks are
        /// taken in order, each consuming its own segment.
        /// </summary>
        protected char track2Start = ';';
        protected char track3Start = ';';
        /// <summary>
        /// When null, a track ends where the next other-track start sentinel appears instead of at
        /// an explicit end character.
        /// </summary>
        protected char? trackEnd = '?';
        protected bool useTrack1 = true;
        protected bool useTrack2 = true;
        protected bool useTrack3 = true;

        /// <summary>
        /// Shared between keyboard input, serial draining and SendMessageTest; every access locks
        /// on this object.
        /// </summary>
        protected System.Text.StringBuilder buffer = new System.Text.StringBuilder();

        #endregion

        #region Constructor

        public StdCardReader()
            : base()
        {
            this.baudrate = 9600;
            this.databits = 8;
            this.flowControl = FlowControl.None;
            this.parity = Parity.None;
            this.stopbits = StopBits.One;
            this.timeouts = new SerialTimeouts(0, 0, 0x64, 0, 0);
        }

        #endregion

        #region Methods

        protected void ClearBuffer()
        {
            lock (buffer)
            {
                this.buffer.Remove(0, buffer.Length);
            }
        }

        /// <summary>
        /// On any port type other than the keyboard wedge, every character is appended. On a wedge,
        /// a character is kept only if it is itself a start sentinel or the buffer already begins
        /// with one, so ordinary typing before a swipe is refused. Example with defaults: with an
        /// empty buffer, 'a' returns false; '%' is appended; a following 'a' returns true because
        /// buffer[0] is '%'. OnKeyDown returns the result unchanged.
        /// </summary>
        protected bool AddToBuffer(char symbol)
        {
            lock (buffer)
            {
                if (port.Type != PortType.KeyboardWedgeInterface ||
                    (port.Type == PortType.KeyboardWedgeInterface && (symbol == track1Start || (buffer.Length > 0 && buffer[0] == track1Start) ||
                                                                      symbol == track2Start || (buffer.Length > 0 && buffer[0] == track2Start) ||
                                                                      symbol == track3Start || (buffer.Length > 0 && buffer[0] == track3Start))))
                {
                    this.buffer.Append(symbol);
                    return true;
                }

                return false;
            }
        }

        #endregion

        #region ICardReader Members

        #region IDevice Members

        public virtual string DeviceName
        {
            get { return "E8D46C46-31DB-4173-8E6E-0A6F52B26C0A"; }
        }

        public virtual string DeviceFriendlyName
        {
            get { return InputDevicesStrings.GetString(20); }
        }

        public Port DefaultPort
        {
            get
            {
                // Port number 0 on Unix and 1 elsewhere, always a serial port.
                int defaultNumber = Environment.OSVersion.Platform == PlatformID.Unix ? 0 : 1;
                return new Port(PortType.SerialPort, defaultNumber);
            }
        }

        /// <summary>
        /// A physical port is offered only on Unix, matching the extra branch in Open, Close and
        /// CheckMessage; IsPortSupported searches this list.
        /// </summary>
        public PortType[] PortTypes
        {
            get
            {
                List<PortType> portTypes = new List<PortType>();
                portTypes.Add(PortType.SerialPort);
                portTypes.Add(PortType.KeyboardWedgeInterface);
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    portTypes.Add(PortType.PhysicalPort);
                }

                return portTypes.ToArray();
            }
        }

        /// <summary>
        /// Serial port types get a new SerialPort built from the current fields, with the read
        /// timeout taken from the timeouts' total constant. A keyboard wedge opens nothing and only
        /// marks the reader open. Any other type throws before isOpen is set.
        /// </summary>
        public virtual void Open(Port port)
        {
            this.port = port;
            if (port.Type == PortType.SerialPort || (Environment.OSVersion.Platform == PlatformID.Unix && port.Type == PortType.PhysicalPort))
            {
                comPort = new System.IO.Ports.SerialPort(port.ToString());
                this.comPort.BaudRate = (int)baudrate;
                this.comPort.DataBits = (int)databits;
                this.comPort.Parity = parity;
                this.comPort.StopBits = this.stopbits;
                this.comPort.ReadTimeout = this.timeouts.ReadTotalTimeoutConstant;
                // If this throws, isOpen stays false and the buffer is not cleared.
                comPort.Open();
            }
            else if (port.Type != PortType.KeyboardWedgeInterface)
            {
                throw new DeviceException(InputDevicesStrings.GetString(3));
            }

            isOpen = true;
            // Clearing here drops anything left from a previous session.
            ClearBuffer();
        }

        /// <summary>
        /// Uses the same port test as Open, so comPort is closed only for the types that created
        /// it.
        /// </summary>
        public void Close()
        {
            if (port.Type == PortType.SerialPort || (Environment.OSVersion.Platform == PlatformID.Unix && port.Type == PortType.PhysicalPort))
            {
                this.comPort.Close();
            }

            isOpen = false;

            ClearBuffer();
        }

        /// <summary>
        /// Lists the serial settings for every port type, unlike GetParameters, followed by the
        /// track, postfix and output-mode entries.
        /// </summary>
        public virtual Globals.Parameter[] Parameters
        {
            get
            {
                List<Globals.Parameter> prms = new List<Globals.Parameter>();
                prms.Add(new Globals.Parameter((int)SettingsParameter.Baudrate, (int)this.baudrate, new int[] { 1200, 2400, 4800, 9600, 14400, 19200 }, InputDevicesStrings.GetString(5)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Databits, (int)this.databits, 5, 8, InputDevicesStrings.GetString(6)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.FlowControl, this.flowControl.ToString(),
                    new string[] { FlowControl.None.ToString(), FlowControl.Hardware.ToString(), FlowControl.Software.ToString() }, InputDevicesStrings.GetString(7)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.StopBits, this.stopbits.ToString(),
                    new string[] { StopBits.One.ToString(), StopBits.OnePointFive.ToString(), StopBits.Two.ToString() }, InputDevicesStrings.GetString(8)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Parity, this.parity.ToString(), new string[] { Parity.Even.ToString(), Parity.Mark.ToString(), Parity.None.ToString(),
                    Parity.Odd.ToString(), Parity.Space.ToString() }, InputDevicesStrings.GetString(9)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack1, this.useTrack1 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(15)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack2, this.useTrack2 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(16)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack3, this.useTrack3 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(17)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Track1Start, new string(this.track1Start, 1), 1, 1, InputDevicesStrings.GetString(11)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Track2Start, new string(this.track2Start, 1), 1, 1, InputDevicesStrings.GetString(12)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Track3Start, new string(this.track3Start, 1), 1, 1, InputDevicesStrings.GetString(13)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.TrackEnd, this.trackEnd.HasValue ? new string(this.trackEnd.Value, 1) : string.Empty, 0, 1, InputDevicesStrings.GetString(14)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Postfix, PostfixToString(this.postfix), 0, 4, InputDevicesStrings.GetString(32)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.OutputMode, OutputModeToString(this.outputMode), this.OutputModeStrings, InputDevicesStrings.GetString(30)));
                return prms.ToArray();
            }
            // Entries are applied in array order, so a repeated key ends with its last value. An
            // enum string that does not parse makes Enum.Parse throw, which stops the loop with
            // the earlier entries already applied. An empty start-sentinel value throws the same
            // way when its first character is read.
            set
            {
                foreach (Globals.Parameter prm in value)
                {
                    switch (prm.Key)
                    {
                        case (int)SettingsParameter.Baudrate:
                            this.baudrate = (uint)prm.IntValue;
                            break;
                        case (int)SettingsParameter.Databits:
                            this.databits = (byte)prm.IntValue;
                            break;
                        case (int)SettingsParameter.FlowControl:
                            this.flowControl = (FlowControl)Enum.Parse(typeof(FlowControl), prm.StringValue, true);
                            break;
                        case (int)SettingsParameter.Parity:
                            this.parity = (Parity)Enum.Parse(typeof(Parity), prm.StringValue, true);
                            break;
                        case (int)SettingsParameter.StopBits:
                            this.stopbits = (StopBits)Enum.Parse(typeof(StopBits), prm.StringValue, true);
                            break;
                        case (int)SettingsParameter.Track1Start:
                            this.track1Start = prm.StringValue[0];
                            break;
                        case (int)SettingsParameter.Track2Start:
                            this.track2Start = prm.StringValue[0];
                            break;
                        case (int)SettingsParameter.Track3Start:
                            this.track3Start = prm.StringValue[0];
                            break;
                        case (int)SettingsParameter.TrackEnd:
                            // An empty value switches to the mode without an explicit end
                            // sentinel.
                            this.trackEnd = string.IsNullOrEmpty(prm.StringValue) ? null : (char?)prm.StringValue[0];
                            break;
                        case (int)SettingsParameter.UseTrack1:
                            this.useTrack1 = (YesNo)Enum.Parse(typeof(YesNo), prm.StringValue, true) == YesNo.Yes;
                            break;
                        case (int)SettingsParameter.UseTrack2:
                            this.useTrack2 = (YesNo)Enum.Parse(typeof(YesNo), prm.StringValue, true) == YesNo.Yes;
                            break;
                        case (int)SettingsParameter.UseTrack3:
                            this.useTrack3 = (YesNo)Enum.Parse(typeof(YesNo), prm.StringValue, true) == YesNo.Yes;
                            break;
                        case (int)SettingsParameter.OutputMode:
                            // The value must equal one of the localized display strings, otherwise
                            // StringToOutputMode throws.
                            this.outputMode = StringToOutputMode(prm.StringValue);
                            break;
                        case (int)SettingsParameter.Postfix:
                            // Converts typed backslash escapes into real control characters.
                            this.postfix = StringToPostfix(prm.StringValue);
                            break;
                    }
                }
            }
        }

        #endregion

        #region IMessageDevice Members

        /// <summary>
        /// Throws if the reader is not open. Only a keyboard wedge buffers keystrokes here; for
        /// other ports the key is refused with false. Buffered keys are not processed until
        /// CheckMessage runs.
        /// </summary>
        public bool OnKeyDown(char symbol)
        {
            if (!isOpen)
            {
                throw new DeviceException(InputDevicesStrings.GetString(4));
            }

            if (port.Type == PortType.KeyboardWedgeInterface)
            {
                return AddToBuffer(symbol);
            }

            return false;
        }

        public event StringDataInputedEventHandler StringDataInputed;

        /// <summary>
        /// Builds the event arguments even with no subscriber, then raises the event on the calling
        /// thread.
        /// </summary>
        protected void OnStringDataInputed(string message)
        {
            StringDataInputedEventArgs args = new StringDataInputedEventArgs(message, false);
            if (StringDataInputed != null)
            {
                StringDataInputed(this, args);
            }
        }

        #endregion

        #region IInputInformer Members

        /// <summary>
        /// Processes at most one message per pass and recurses for the next. The open check sits
        /// outside the try block, so that exception reaches the caller, while failures after it are
        /// logged and swallowed.
        /// </summary>
        public void CheckMessage()
        {
            if (!isOpen)
            {
                throw new DeviceException(InputDevicesStrings.GetString(4));
            }

            try
            {
                string track1 = "";
                string track2 = "";
                string track3 = "";

                string fullData = "";

                lock (buffer)
                {

                    // Drains every byte already received, one at a time, casting each byte
                    // straight to a char so values 0–255 map to U+0000–U+00FF.
                    if (port.Type == PortType.SerialPort || (Environment.OSVersion.Platform == PlatformID.Unix && port.Type == PortType.PhysicalPort))
                    {
                        byte[] readData = new byte[1];
                        while (comPort.BytesToRead > 0 && comPort.Read(readData, 0, 1) == 1)
                        {
                            buffer.Append((char)readData[0]);
                        }
                    }

                    if (buffer.Length == 0)
                    {
                        return;
                    }

                    // These two modes need a delimited message, so with no postfix the buffer is
                    // discarded instead of processed.
                    if (outputMode == OutputMode.FullData || outputMode == OutputMode.AllTracksFormat)
                    {
                        if (string.IsNullOrEmpty(postfix))
                        {
                            buffer.Remove(0, buffer.Length);
                            return;
                        }
                    }

                    // A message must begin with a start sentinel; otherwise the whole buffer,
                    // including any valid swipe later in it, is dropped.
                    if (buffer[0] != track1Start && buffer[0] != track2Start && buffer[0] != track3Start)
                    {
                        buffer.Remove(0, buffer.Length);
                        return;
                    }

                    // The message ends at the first postfix. Example with a carriage-return
                    // postfix: for the buffer "%ABC?" + CR + ";1" the postfix is found at index 5,
                    // so fullData is "%ABC?" and ";1" stays for the next pass. If no postfix is in
                    // the buffer yet, the data is kept and the method returns to wait for more.
                    if (!string.IsNullOrEmpty(postfix))
                    {
                        int postfixIndex = buffer.ToString().IndexOf(postfix);
                        if (postfixIndex == -1)
                        {
                            return;
                        }

                        fullData = buffer.ToString().Substring(0, postfixIndex);
                        buffer.Remove(0, postfixIndex + postfix.Length);
                    }
                    else
                    {
                        fullData = buffer.ToString();
                        buffer.Remove(0, buffer.Length);
                    }

                    if (fullData.Length == 0)
                    {
                        return;
                    }

                    // Tracks are taken in the order 1, 2, 3, each from the remainder left by the
                    // previous call. Example with defaults: "%ABC?;123?;456?" gives track1 "ABC"
                    // with remainder ";123?;456?", then track2 "123" with ";456?", then track3
                    // "456". A track whose sentinel is not at the front of its remainder stays
                    // empty.
                    string tmpstring = GetTrack(fullData, track1Start, new char[] { track2Start, track3Start }, out track1);
                    tmpstring = GetTrack(tmpstring, track2Start, new char[] { track3Start, track1Start }, out track2);
                    tmpstring = GetTrack(tmpstring, track3Start, new char[] { track1Start, track2Start }, out track3);
                }

                switch (outputMode)
                {
                    // Only the first enabled, non-empty track in the order 1, 2, 3 is raised; if
                    // none qualifies, no event fires.
                    case OutputMode.OneTrack:
                        if (this.useTrack1 && track1.Length != 0)
                        {
                            OnStringDataInputed(track1);
                        }
                        else
                        {
                            if (this.useTrack2 && track2.Length != 0)
                            {
                                OnStringDataInputed(track2);
                            }
                            else
                            {
                                if (this.useTrack3 && track3.Length != 0)
                                {
                                    OnStringDataInputed(track3);
                                }
                            }
                        }
                        break;

                    // Each enabled, non-empty track becomes a separate event, in track order.
                    case OutputMode.AllTracks:
                        if (this.useTrack1 && track1.Length != 0)
                        {
                            OnStringDataInputed(track1);
                        }
                        if (this.useTrack2 && track2.Length != 0)
                        {
                            OnStringDataInputed(track2);
                        }
                        if (this.useTrack3 && track3.Length != 0)
                        {
                            OnStringDataInputed(track3);
                        }
                        break;

                    case OutputMode.FullData:
                        if (fullData.Length != 0)
                        {
                            OnStringDataInputed(fullData);
                        }
                        break;

                    // The useTrack flags are ignored here and empty tracks keep their place:
                    // tracks "ABC", "" and "456" produce "ABC", two carriage returns, then "456".
                    case OutputMode.AllTracksFormat:
                        if (track1.Length != 0 || track2.Length != 0 || track3.Length != 0)
                        {
                            OnStringDataInputed(string.Format("{0}\r{1}\r{2}", track1, track2, track3));
                        }
                        break;
                }


                // Handles the next message still in the buffer. Recursion stops when the buffer is
                // empty, has no postfix yet, was discarded, or yields an empty message.
                CheckMessage();
            }
            catch (Exception e)
            {
                // Failures from serial reads, parsing or event handlers end up here and are not
                // rethrown, so whatever remains in the buffer waits for the next call.
                Log.Write(e);
            }
        }

        public void ClearMessage()
        {
            lock (buffer)
            {
                this.buffer.Remove(0, buffer.Length);
            }
        }

        #endregion

        #region IAdjustable Members

        /// <summary>
        /// Serial entries are added only for serial port types, while track, postfix and
        /// output-mode entries are listed for every type. All values come from the current fields.
        /// </summary>
        public virtual Globals.Parameter[] GetParameters(QuaneRen.Devices.PortType portType)
        {
            List<Globals.Parameter> prms = new List<Globals.Parameter>();
            if (portType == PortType.SerialPort || (Environment.OSVersion.Platform == PlatformID.Unix && portType == PortType.PhysicalPort))
            {
                prms.Add(new Globals.Parameter((int)SettingsParameter.Baudrate, (int)this.baudrate, new int[] { 1200, 2400, 4800, 9600, 14400, 19200 }, InputDevicesStrings.GetString(5)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Databits, (int)this.databits, 5, 8, InputDevicesStrings.GetString(6)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.FlowControl, this.flowControl.ToString(),
                    new string[] { FlowControl.None.ToString(), FlowControl.Hardware.ToString(), FlowControl.Software.ToString() }, InputDevicesStrings.GetString(7)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.StopBits, this.stopbits.ToString(),
                    new string[] { StopBits.One.ToString(), StopBits.OnePointFive.ToString(), StopBits.Two.ToString() }, InputDevicesStrings.GetString(8)));
                prms.Add(new Globals.Parameter((int)SettingsParameter.Parity, this.parity.ToString(), new string[] { Parity.Even.ToString(), Parity.Mark.ToString(), Parity.None.ToString(),
                    Parity.Odd.ToString(), Parity.Space.ToString() }, InputDevicesStrings.GetString(9)));
            }

            prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack1, this.useTrack1 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(15)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack2, this.useTrack2 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(16)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.UseTrack3, this.useTrack3 ? YesNo.Yes.ToString() : YesNo.No.ToString(), new string[] { YesNo.Yes.ToString(), YesNo.No.ToString() }, InputDevicesStrings.GetString(17)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.Track1Start, new string(this.track1Start, 1), 1, 1, InputDevicesStrings.GetString(11)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.Track2Start, new string(this.track2Start, 1), 1, 1, InputDevicesStrings.GetString(12)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.Track3Start, new string(this.track3Start, 1), 1, 1, InputDevicesStrings.GetString(13)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.TrackEnd, this.trackEnd.HasValue ? new string(this.trackEnd.Value, 1) : string.Empty, 0, 1, InputDevicesStrings.GetString(14)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.Postfix, PostfixToString(this.postfix), 0, 4, InputDevicesStrings.GetString(32)));
            prms.Add(new Globals.Parameter((int)SettingsParameter.OutputMode, OutputModeToString(this.outputMode), this.OutputModeStrings, InputDevicesStrings.GetString(30)));
            return prms.ToArray();
        }

        /// <summary>
        /// Delegates to GetParameters, so it reports the current settings rather than the
        /// constructor values.
        /// </summary>
        public Globals.Parameter[] GetDefaultParameters(QuaneRen.Devices.PortType portType)
        {
            return GetParameters(portType);
        }

        #endregion

        #region Other

        /// <summary>
        /// Linear search over a freshly built PortTypes array.
        /// </summary>
        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType pt in PortTypes)
            {
                if (pt == portType)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsOpened
        {
            get { return isOpen; }
        }

        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Exact, case-sensitive comparison against the localized display strings; anything else
        /// throws a DeviceException.
        /// </summary>
        protected OutputMode StringToOutputMode(string mode)
        {
            if (mode == InputDevicesStrings.GetString(29))
            {
                return OutputMode.AllTracks;
            }
            else if (mode == InputDevicesStrings.GetString(28))
            {
                return OutputMode.FullData;
            }
            else if (mode == InputDevicesStrings.GetString(27))
            {
                return OutputMode.OneTrack;
            }
            else if (mode == InputDevicesStrings.GetString(33))
            {
                return OutputMode.AllTracksFormat;
            }
            else
            {
                throw new QuaneRen.Devices.DeviceException(InputDevicesStrings.GetString(31));
            }
        }

        /// <summary>
        /// Inverse of StringToOutputMode; a value outside the four declared members throws.
        /// </summary>
        protected string OutputModeToString(OutputMode mode)
        {
            switch (mode)
            {
                case OutputMode.OneTrack:
                    return InputDevicesStrings.GetString(27);
                case OutputMode.FullData:
                    return InputDevicesStrings.GetString(28);
                case OutputMode.AllTracks:
                    return InputDevicesStrings.GetString(29);
                case OutputMode.AllTracksFormat:
                    return InputDevicesStrings.GetString(33);
                default:
                    throw new DeviceException(InputDevicesStrings.GetString(31));
            }
        }

        /// <summary>
        /// Listed in enum declaration order: OneTrack, AllTracks, AllTracksFormat, FullData.
        /// </summary>
        protected string[] OutputModeStrings
        {
            get
            {
                List<string> strings = new List<string>();
                foreach (OutputMode value in Enum.GetValues(typeof(OutputMode)))
                {
                    strings.Add(OutputModeToString(value));
                }
                return strings.ToArray();
            }
        }

        /// <summary>
        /// Turns the two-character sequences backslash-r and backslash-n into carriage return and
        /// line feed; other characters pass through. Example: the four characters backslash, r,
        /// backslash, n become CR LF. Null or empty input gives an empty postfix.
        /// </summary>
        protected string StringToPostfix(string postfix)
        {
            if (string.IsNullOrEmpty(postfix))
            {
                return string.Empty;
            }

            postfix = postfix.Replace("\\r", "\r");
            postfix = postfix.Replace("\\n", "\n");
            return postfix;
        }

        /// <summary>
        /// Reverse of StringToPostfix, so a postfix survives a round trip through the settings
        /// text.
        /// </summary>
        protected string PostfixToString(string postfix)
        {
            if (string.IsNullOrEmpty(postfix))
            {
                return string.Empty;
            }

            postfix = postfix.Replace("\r", "\\r");
            postfix = postfix.Replace("\n", "\\n");
            return postfix;
        }

        #endregion

        #region Virtual methods

        /// <summary>
        /// Appends text directly, bypassing the keyboard wedge filter, and processes it while still
        /// holding the lock. CheckMessage re-enters the same lock on this thread, and it throws if
        /// the reader is not open.
        /// </summary>
        public void SendMessageTest(string msg)
        {
            lock (buffer)
            {
                buffer.Append(msg);
                CheckMessage();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Extracts one track from the front of data into trackData and returns what follows. If
        /// data does not start with trackSymbol, data is returned unchanged and trackData is empty;
        /// empty input returns empty.
        /// </summary>
        private string GetTrack(string data, char trackSymbol, char[] endSymbols, out string trackData)
        {
            trackData = string.Empty;
            if (string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }

            if (data[0] == trackSymbol)
            {

                int endsym = -1;
                if (trackEnd.HasValue)
                {
                    // With an explicit end sentinel, a missing end discards the rest of the data
                    // and leaves this track empty.
                    endsym = data.IndexOf(trackEnd.Value);
                    if (endsym == -1)
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    // The first symbol in list order that occurs after index 0 wins, not the
                    // nearest one.
                    foreach (char symbol in endSymbols)
                    {
                        endsym = data.IndexOf(symbol, 1);
                        if (endsym != -1)
                        {
                            break;
                        }
                    }

                    // With no following start sentinel, everything after the sentinel is the track
                    // and nothing remains.
                    if (endsym == -1)
                    {
                        trackData = data.Substring(1, data.Length - 1);
                        return string.Empty;
                    }
                }

                trackData = data.Substring(1, endsym - 1);
                // Without an end sentinel, endsym points at the next track's start, so stepping
                // back one keeps that sentinel in the remainder. Example: "%ABC;123" gives track
                // "ABC", endsym goes from 4 to 3, and ";123" is returned.
                if (!trackEnd.HasValue)
                {
                    endsym--;
                }

                // The end sentinel was the last character, so there is no remainder.
                if (endsym == data.Length - 1)
                {
                    return "";
                }
                else
                {
                    return data.Substring(endsym + 1, data.Length - endsym - 1);
                }
            }

            return data;
        }

        #endregion
    }
}

/*
 * Drives a two-row, 20-column customer display over a serial port by writing raw command and text
 * bytes. Serial settings, the device character set and code page, and the .NET encoding used for
 * text are held in fields. They are exposed and changed through Parameters and applied when the
 * port is opened. The public Open opens the port and sends an initialization sequence. Every
 * ShowMessage then closes and reopens the port without that sequence, updates one of two cached
 * 20-character rows and rewrites both rows to the device. The two dictionaries built in the
 * constructor translate between the numeric codes sent to the device and the strings shown in
 * parameter lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using QuaneRen.Devices.IO;
using Parity = System.IO.Ports.Parity;
using StopBits = System.IO.Ports.StopBits;
using QuaneRen.Globals;


namespace QuaneRen.Devices.OutputDevices
{
    public class NcrIndicator: IIndicator
    {
        /// <summary>
        /// Set only after SerialPort.Open succeeds and cleared by Close; ShowMessage refuses to run
        /// while it is false.
        /// </summary>
        private bool _isOpen;
        private UInt32 _baudrate;
        private FlowControl _flowControl;
        private Parity _parity;
        private byte _databits;
        private StopBits _stopbits;
        /// <summary>
        /// Replaced by a new SerialPort on each open, including the reopen inside every
        /// ShowMessage; _port keeps the last opened Port so that Reopen can reuse it.
        /// </summary>
        private SerialPort _comPort;
        private Port _port;
        /// <summary>
        /// Cached, already padded texts of the two rows. Because each write sends both rows,
        /// updating one row must keep the other's last text.
        /// </summary>
        private string _row1;
        private string _row2;
        
        /// <summary>
        /// Selects which .NET encoding ShowMessage uses to turn text into bytes; it is separate
        /// from _codePage, which is the table number sent to the device.
        /// </summary>
        enum CodePage
        {
            Ansi = 1,
            Cp866 = 2,
            Win1251 = 3
        }

        /// <summary>
        /// Keys of the Parameter objects built by the Parameters getter; the setter matches each
        /// incoming Parameter.Key against these values.
        /// </summary>
        enum SettingsParameter
        {
            Baudrate = 1,
            Databits = 2,
            FlowControl = 3,
            Parity = 4,
            StopBits = 5,
            CharacterSet = 6,
            CodePage = 7,
            CodePageForStrings = 8
        }

        /// <summary>
        /// Соответствие кода кодовой таблице и названия кодовой таблицы
        /// </summary>
        readonly Dictionary<int, string> _codePageInfo;
        /// <summary>
        /// Соответствие набора и названия набора
        /// </summary>
        readonly Dictionary<int, string> _characterSetInfo;

        /// <summary>
        /// Both fields hold dictionary keys and are sent as single bytes in the initialization
        /// commands; the defaults 7 and 12 map to the entries "7 Russia" and "12 Russia".
        /// </summary>
        int _codePage = 7; //Russia 
        int _characterSet = 12;
        /// <summary>
        /// Text is encoded with code page 866 unless the CodePageForStrings parameter changes it.
        /// </summary>
        CodePage _codePageForStrings = CodePage.Cp866;

        #region Реализация интерфейса индикатора

        public void SetDefaultMessage(string message) 
        {
            //Устройство не поддерживает установку сообщений
        }

        public void SetDefaultMessage(string message, int row) 
        {
            //Устройство не поддерживает установку сообщений
        }

        public void SetDefaultMessage(string[] messages) 
        {
            //Устройство не поддерживает установку сообщений
        }

        /// <summary>
        /// The single-message form writes to the first row.
        /// </summary>
        public void ShowMessage(string message) 
        {
            ShowMessage(message, 0);
        }

        /// <summary>
        /// row selects the cached line: 0 is the first row and 1 the second. Any other value
        /// returns without writing text, although the port has already been reopened by then.
        /// </summary>
        public void ShowMessage(string message, int row) 
        {
            if(!IsOpened)
                throw new DeviceException(CultureStrings.DeviceNotOpen);

            // The port is closed and opened again with init false, so the current serial settings
            // apply but the character set and code page commands are not resent.
            Reopen();

            if (row == 0)
            {
                _row1 = PrepareString(message);
            }
            else if (row == 1)
            {
                _row2 = PrepareString(message);
            }
            else 
            {
                return;
            }

            // Both cached rows are encoded together, giving 40 characters. Each encoding below
            // maps one character to one byte, so 40 bytes follow the command.
            List<byte> messageBytes = new List<byte>();

            switch (_codePageForStrings)
            {
                // Encoding.ASCII turns every character outside 0–127, such as Cyrillic, into '?'.
                case CodePage.Ansi:
                    //Ascii
                    messageBytes.AddRange(Encoding.ASCII.GetBytes(_row1 + _row2));
                    break;
                case CodePage.Cp866:
                    //Ibm
                    messageBytes.AddRange(Encoding.GetEncoding(866).GetBytes(_row1 + _row2));
                    break;
                case CodePage.Win1251:
                    //win
                    messageBytes.AddRange(Encoding.GetEncoding(1251).GetBytes(_row1 + _row2));
                    break;
                default:
                    throw new DeviceException(CultureStrings.UnknownCodePageForStrings);
            }

            // A fixed four-byte command is written before the 40 text bytes; both writes go to the
            // freshly reopened port.
            _comPort.Write(new byte[] { 31, 36, 1, 1 }, 0, 4);
            _comPort.Write(messageBytes.ToArray(), 0, messageBytes.ToArray().Length);
        }

        /// <summary>
        /// An empty array writes nothing. One element updates only the first row and leaves the
        /// second as last shown. Elements after the second are ignored. Each updated row costs a
        /// separate reopen and a full write.
        /// </summary>
        public void ShowMessage(string[] messages) 
        {
            if ( messages.Length >= 1)
            {
                ShowMessage(messages[0], 0);
            }
            if (messages.Length > 1)
            {
                ShowMessage(messages[1], 1);
            }
        }

        /// <summary>
        /// Blanking goes through ShowMessage, so it also requires the device to be open and
        /// performs two reopen-and-write cycles; afterwards both cached rows are 20 spaces.
        /// </summary>
        public void Clear() 
        {
            ShowMessage("", 0);
            ShowMessage("", 1);
        }

        public int RowCount 
        {
            get
            {
                return 2;
            }
        }

        public int RowLength 
        {
            get
            {
                return 20;
            }
        }

        #endregion

        #region IDevice Members

        public string DeviceName 
        {
            get
            {
                //Guid текущей версии драйвера
                return "553243FB-FE41-46d3-ABD3-9CEB7D86D32B";
            }
        }

        public string DeviceFriendlyName 
        {
            get 
            {
                return CultureStrings.NCRIndicatorDeviceFriendlyName;
            }
        }

        public Port DefaultPort 
        {
            get 
            {
                // The port number is 0 on Unix and 1 elsewhere; the name handed to SerialPort
                // comes from Port.ToString.
                return new Port(PortType.COM, Environment.OSVersion.Platform == PlatformID.Unix ? 0 : 1);
            }
        }

        /// <summary>
        /// Массив поддерживаемых портов
        /// Первый элемент массива является классом реализации драйвера по умолчанию
        /// </summary>
        public PortType[] PortTypes
        {
            get 
            {
                // COM is always first. RS is added only on Unix, and IsPortSupported checks
                // against this list, so RS is rejected on other platforms.
                List<PortType> portTypes = new List<PortType>();
                portTypes.Add(PortType.COM);
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    portTypes.Add(PortType.RS);
                return portTypes.ToArray();
            }
        }

        /// <summary>
        /// The getter returns eight parameters built from the current field values, each with its
        /// allowed choices. These are a baud-rate list, a 5–8 data-bit range, enum names for flow
        /// control, stop bits, parity and text encoding, and the display strings of the two
        /// dictionaries. The setter has no open-state check. Serial values take effect at the next
        /// open, which ShowMessage performs each time, but the character set and code page reach
        /// the device only through the public Open.
        /// </summary>
        public Parameter[] Parameters 
        {
            get 
            {
                List<Parameter> dev_params = new List<Parameter>();
                dev_params.Add(new Parameter((int)SettingsParameter.Baudrate, (int)_baudrate,
                        new int[] { 1200, 2400, 4800, 9600, 14400, 19200 },
                                 CultureStrings.BaudrateDescription));
                dev_params.Add(new Parameter((int)SettingsParameter.Databits, _databits, 5, 8,
                        CultureStrings.DatabitsDescription));
                dev_params.Add(new Parameter((int)SettingsParameter.FlowControl, _flowControl.ToString(),
                        new string[] {
                            FlowControl.None.ToString(),
                            FlowControl.RtsCts.ToString(),
                            FlowControl.XonXoff.ToString()
                        }, CultureStrings.FlowControlDescription));
                dev_params.Add(new Parameter((int)SettingsParameter.StopBits, _stopbits.ToString(),
                        new string[] { 
                            StopBits.One.ToString(),
                            StopBits.OnePointFive.ToString(),
                            StopBits.Two.ToString()
                        }, CultureStrings.StopBitsDescription));
                dev_params.Add(new Parameter((int)SettingsParameter.Parity, _parity.ToString(),
                        new string[] {
                            Parity.Even.ToString(),
                            Parity.Mark.ToString(),
                            Parity.None.ToString(),
                            Parity.Odd.ToString(),
                            Parity.Space.ToString()
                        }, CultureStrings.ParityDescription));
                dev_params.Add(new Parameter((int)SettingsParameter.CharacterSet, CharacterSetToString(_characterSet),
                        new List<string>(_characterSetInfo.Values).ToArray(),
                        CultureStrings.CharacterSetDescription));
                dev_params.Add(new Parameter((int)SettingsParameter.CodePage, CodePageToString(_codePage),
                        new List<string>(_codePageInfo.Values).ToArray(),
                        CultureStrings.CodePageDescription));
                dev_params.Add(new Parameter((int)SettingsParameter.CodePageForStrings, _codePageForStrings.ToString(),
                        Enum.GetNames(typeof(CodePage)), CultureStrings.CodePageForStringsDescription));
                
                return dev_params.ToArray();
            }
            set 
            {
                // Parameters with unknown keys are skipped. Enum names are parsed ignoring case,
                // and a name that matches no member makes Enum.Parse throw, leaving the parameters
                // before it already applied.
                foreach (Parameter param in value)
                {
                    switch (param.Key)
                    {
                        case (int)SettingsParameter.Baudrate:
                            _baudrate = (UInt32)param.IntValue;
                            break;
                        case (int)SettingsParameter.Databits:
                            _databits = (byte)param.IntValue;
                            break;
                        case (int)SettingsParameter.FlowControl:
                            _flowControl = (FlowControl)Enum.Parse(typeof(FlowControl), param.StringValue, true);
                            break;
                        case (int)SettingsParameter.Parity:
                            _parity = (Parity)Enum.Parse(typeof(Parity), param.StringValue, true);
                            break;
                        case (int)SettingsParameter.StopBits:
                            _stopbits = (StopBits)Enum.Parse(typeof(StopBits), param.StringValue, true);
                            break;
                        case (int)SettingsParameter.CodePageForStrings:
                            _codePageForStrings = (CodePage)Enum.Parse(typeof(CodePage), param.StringValue, true);
                            break;
                        case (int)SettingsParameter.CharacterSet:
                            // The character set and code page arrive as full display strings, e.g.
                            // "12 Russia", and are mapped back to their keys; an unknown string
                            // throws.
                            _characterSet = StringToCharacterSet(param.StringValue);
                            break;
                        case (int)SettingsParameter.CodePage:
                            _codePage = StringToCodePage(param.StringValue);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The public Open always sends the initialization sequence.
        /// </summary>
        public void Open(Port port)
        {
            Open(port, true);
        }

        /// <summary>
        /// Closes the current SerialPort and clears the flag; Reopen calls this before creating a
        /// new SerialPort for the same port.
        /// </summary>
        public void Close() 
        {
            _comPort.Close();
            _isOpen = false;
        }

        public Parameter[] GetParameters(PortType portType) 
        {
            return Parameters;
        }

        /// <summary>
        /// Returns the current settings, so after the setter has run these are no longer the
        /// constructor defaults.
        /// </summary>
        public Parameter[] GetDefaultParameters(PortType portType) 
        {
            return GetParameters(portType);
        }

        public bool IsPortSupported(PortType portType) 
        {
            foreach (PortType curr_portType in PortTypes)
            {
                if (curr_portType == portType)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsOpened 
        {
            get 
            {
                return _isOpen;
            }
        }

        /// <summary>
        /// Maps the FlowControl setting to a SerialPort handshake; None and any other value give
        /// Handshake.None.
        /// </summary>
        Handshake ToHandshake(FlowControl flowControl)
        {
            switch (flowControl)
            {
                case FlowControl.RtsCts:
                    return Handshake.RequestToSend;
                case FlowControl.XonXoff:
                    return Handshake.XOnXOff;
                default:
                    return Handshake.None;
            }
        }

        void Reopen()
        {
            Close();
            Open(_port, false);
        }

        /// <summary>
        /// Validates the type against PortTypes, stores the port for Reopen and configures a new
        /// SerialPort from the fields before opening it; if SerialPort.Open throws, _isOpen stays
        /// false.
        /// </summary>
        void Open(Port port, bool init)
        {
            if (!IsPortSupported(port.Type))
                throw new DeviceException(CultureStrings.PortTypeCorrupt);

            _port = port;

            _comPort = new SerialPort(port.ToString());
            _comPort.BaudRate = (int)_baudrate;
            _comPort.DataBits = _databits;
            _comPort.Parity = _parity;
            _comPort.StopBits = _stopbits;
            _comPort.Handshake = ToHandshake(_flowControl);
            _comPort.ReadTimeout = 60;
            _comPort.Open();

            // The flag is set before initialization, so a failed init write, which is only logged,
            // still leaves the device open.
            _isOpen = true;

            if (init)
            {
                try
                {
                    _comPort.Write(new byte[] { 27, 64 }, 0, 2);						//Hardware initialization
                    // The casts to byte keep the value because every dictionary key is at most
                    // 255.
                    _comPort.Write(new byte[] { 27, 82, (byte)_characterSet }, 0, 3);		//Set character set
                    _comPort.Write(new byte[] { 27, 116, (byte)_codePage }, 0, 3);			//Set codepage
                    _comPort.Write(new byte[] { 0x0c }, 0, 1);                          //Clear
                    _comPort.Write(new byte[] { 0x0c }, 0, 1);                          //Clear
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }
            }
        }

        /// <summary>
        /// Forces text to exactly RowLength characters: null becomes empty, longer text is cut and
        /// shorter text is padded with spaces on the right. For example, the 11-character "Total
        /// 12.50" gets 9 spaces, and a 25-character string keeps its first 20.
        /// </summary>
        string PrepareString(string message)
        {
            if (message == null) message = "";
            if (message.Length > RowLength)
            {
                message = message.Substring(0, RowLength);
            }
            if (message.Length < RowLength)
            {
                message = message + new string(' ', RowLength - message.Length);
            }
            return message;
        }

        /// <summary>
        /// Linear search by value that returns the key whose display string equals the input
        /// exactly, with case-sensitive comparison; StringToCodePage works the same way on the
        /// code-page table.
        /// </summary>
        int StringToCharacterSet(string characterSet)
        {
            foreach (int key in _characterSetInfo.Keys)
            {
                if (_characterSetInfo[key] == characterSet)
                {
                    return key;
                }
            }
            throw new DeviceException(CultureStrings.UnknownCharacterSet);
        }

        int StringToCodePage(string codePage)
        {
            foreach (int key in _codePageInfo.Keys)
            {
                if (_codePageInfo[key] == codePage)
                {
                    return key;
                }
            }
            throw new DeviceException(CultureStrings.UnknownCodePage);
        }

        /// <summary>
        /// Used by the Parameters getter; the fields only ever receive keys taken from the tables,
        /// so these lookups find their entries.
        /// </summary>
        string CharacterSetToString(int characterSet)
        {
            if (_characterSetInfo.ContainsKey(characterSet))
            {
                return _characterSetInfo[characterSet];
            }
            throw new DeviceException(CultureStrings.UnknownCharacterSet);
        }

        string CodePageToString(int codePage)
        {
            if (_codePageInfo.ContainsKey(codePage))
            {
                return _codePageInfo[codePage];
            }
            throw new DeviceException(CultureStrings.UnknownCodePage);
        }


        #endregion

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public NcrIndicator()
        {
            // Defaults are 9600 baud, 8 data bits, no parity, one stop bit and no flow control.
            _baudrate = 9600;
            _databits = 8;
            _flowControl = FlowControl.None;
            _parity = Parity.None;
            _stopbits = StopBits.One;

            // Rows start as 20 spaces, so a first ShowMessage to either row still sends a full 40
            // characters.
            _row1 = new string(' ', RowLength);
            _row2 = new string(' ', RowLength);

            // Each display string starts with its own key, which keeps the values distinct so that
            // the reverse lookups resolve to a single key.
            _codePageInfo = new Dictionary<int, string>();

            _codePageInfo.Add(0, "0 PC-437 (U.S.A., Standard Europe)");
            _codePageInfo.Add(1, "1 Katakana");
            _codePageInfo.Add(2, "2 PC-850 (Multilingual)");
            _codePageInfo.Add(3, "3 PC-860 (Portuguese)");
            _codePageInfo.Add(4, "4 PC-863 (Canadian-French)");
            _codePageInfo.Add(5, "5 PC-865 (Norwegian)");
            _codePageInfo.Add(6, "6 Slawie");
            _codePageInfo.Add(7, "7 Russia");
            _codePageInfo.Add(8, "8 Greek");
            _codePageInfo.Add(9, "9 PC-852 (Hungary)");
            _codePageInfo.Add(10, "10 PC-862 (Hebrew)");
            _codePageInfo.Add(11, "11 PC-866 (Cyrillic)");
            _codePageInfo.Add(12, "12 Win-1251 (Cyrillic)");
            _codePageInfo.Add(13, "13 ");
            _codePageInfo.Add(14, "14 Win-1255 (Hebrew)");
            _codePageInfo.Add(15, "15 Win-1257 (Baltic)");
            _codePageInfo.Add(16, "16 Win-1252");
            _codePageInfo.Add(17, "17 PC-866 (Cyrillic #2)");
            _codePageInfo.Add(18, "18 PC-852 (Latin 2)");
            _codePageInfo.Add(19, "19 PC-858");
            _codePageInfo.Add(254, "254 (user-defined code page)");
            _codePageInfo.Add(255, "255 (user-defined code page)");

            _characterSetInfo = new Dictionary<int, string>();

            _characterSetInfo.Add(0, "0 U.S.A.");
            _characterSetInfo.Add(1, "1 France");
            _characterSetInfo.Add(2, "2 Germany");
            _characterSetInfo.Add(3, "3 U.K.");
            _characterSetInfo.Add(4, "4 Denmark I");
            _characterSetInfo.Add(5, "5 Sweden");
            _characterSetInfo.Add(6, "6 Italy");
            _characterSetInfo.Add(7, "7 Spain I");
            _characterSetInfo.Add(8, "8 Japan");
            _characterSetInfo.Add(9, "9 Norway");
            _characterSetInfo.Add(10, "10 Denmark II");
            _characterSetInfo.Add(11, "11 Slawie");
            _characterSetInfo.Add(12, "12 Russia");
            _characterSetInfo.Add(13, "13 Korea");
            _characterSetInfo.Add(31, "31 User-defined");
        }


        #region IIndicator Members

        /// <summary>
        /// A text indicator is not an additional display: the cash desk sends it no receipt,
        /// message or QR screens.
        /// </summary>
        public bool IsAddDisplay
        {
            get { return false; }
        }

        public void ShowAddDisplayReceipt(ReceiptInfo info)
        {
        }

        public void ShowAddDisplayMessage(System.Drawing.Image image, string message)
        {
        }

        public void CloseAddDisplayMessage()
        {
        }

        public void ShowAddDisplayQr(string qr, string message)
        {
        }

        #endregion
    }
}

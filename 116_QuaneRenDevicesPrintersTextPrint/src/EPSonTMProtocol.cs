/*
 * Drives a receipt printer that takes ESC, GS and DLE command bytes over a COM or LPT port. Open
 * configures the port and resets the printer. While a receipt is open, text lines are formatted
 * and buffered; EndReceipt then sends them line by line, checks the printer status and cuts the
 * paper. Every command is built as a byte list and goes through SendCommand, which picks the
 * serial or parallel port object by the Port stored in Open, so Open must come before any other
 * call. PrintTemplate lays out a template and sends its strings, bitmaps and barcodes straight to
 * the printer instead of buffering them.
 */
using System;
using System.Collections.Generic;
using System.Text;

using QuaneRen.Devices.IO;
using QuaneRen.Devices.IO.COMPort;
using QuaneRen.Devices.Printers.TextPrinters;

using QuaneRen.Globals;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Devices.Printers.TextPrinters
{
    /// <summary>
    /// Receipt state lives in isReceiptOpen and receipt. The IsReceiptOpen setter clears receipt on
    /// every assignment, so beginning, ending, cancelling or re-initialising all discard lines that
    /// have not been sent.
    /// </summary>
    class EpsonTMProtocol : ITextPrinter
    {
        #region enums

        /// <summary>
        /// Byte values written into command sequences, mostly as the byte after ESC, GS or DLE.
        /// Some members also serve as parameter bytes, as in SetStopPaperSensor. Alignment and
        /// SelectJustification share the value 97.
        /// </summary>
        protected enum Commands: byte
        {
            PrintMode = 33,
            CodePage = 116,
            PrinterColor = 114,
            Alignment = 97,
            PrintLine = 10,
            PrintLineWithoutFeed = 13,
            GetStatus = 4,
            OpenDrawer = 112,
            PrinterInfo = 73,
            Cut = 86,
            ESC = 27,
            GS = 29,
            DLE = 16,
            Release = 113,
            PaperSensor = 99,
            PaperSensorStopPrinting = 52,
            SetMotionUnits = 50,

            SelectBitImageMode = 42,
            PrintAndFeedPaper = 74,
            SelectJustification = 97,
            PrintRasterBitImage = 118,
            InitPrinter = 64,

            PrintBarcode = 107,
            SelectBarcodeHeight = 104,
            SelectFontHRI = 102,
            SelectBarcodeWidth = 119,

            UseUserDefinedCharacterSet = 37,
            SetRightSideCharacterSpacing = 32,
        }
        /// <summary>
        /// Parameter byte sent after ESC and Alignment by the TextAlignment setter.
        /// </summary>
        enum Alignments: byte
        {
            Left = 0, 
            Center = 1,
            Right = 2
        }
        /// <summary>
        /// Keys carried in Parameter.Key. The Parameters getter reports only some of them, and the
        /// setter acts only on the keys its switch lists.
        /// </summary>
        protected enum SettingsParameter: int
        {
            Baudrate = 1,
            LineLength = 2,
            LineCut = 3,
            IsMatrixPrinter = 4,
            PageHeight = 5,
            PaperType = 6,
            LinePrintTimeOut = 7,
            FlowControl = 8,
            WriteTimeout = 9,
            CodePage = 10,
            EncodingType = 11,
            UseUserDefinedCharacterSet = 12
        }
        /// <summary>
        /// Bits OR-ed into the single parameter byte of the print-mode command; Font7x9 |
        /// Emphasized | DoubleHeight gives 1 + 8 + 16 = 25, the byte sent for LargeFont.
        /// </summary>
        [Flags]
        protected enum PrintModeFlags: byte
        {
            Font7x9         = 1,
            Font7x9Big      = 2,
            Emphasized      = 8,  
            DoubleHeight    = 16,
            DoubleWidth     = 32,
            UnderLine       = 128
        }
        /// <summary>
        /// Parameter byte for the color command; InitPrinter selects Black after every reset.
        /// </summary>
        protected enum PrinterColors: byte
        {
            Black = 0,
            Red = 1
        }

        /// <summary>
        /// Selects the branch in StringToByteArray; an unset field holds Cyrillic_866, the member
        /// with value 0.
        /// </summary>
        enum EncodingType
        {
            Cyrillic_866,
            Unicode,
            EpsonGeorgian
        }
        #endregion

        #region protected and privagte fields

        /// <summary>
        /// Backing field of IsReceiptOpen; assign through the property so the buffer is cleared
        /// together with it.
        /// </summary>
        private bool isReceiptOpen = false;

        /// <summary>
        /// Both port objects are created up front. Each call uses the one that matches port.Type,
        /// and any type other than COM is treated as LPT.
        /// </summary>
        private IComPort comPort = new ComPort();
        private ILptPort lptPort = new LptPort();

        /// <summary>
        /// Set by Open and read by every send and read, so it is null until Open runs.
        /// </summary>
        private QuaneRen.Devices.Port port;
        /// <summary>
        /// Lines queued by the public PrintLine overloads while a receipt is open; EndReceipt sends
        /// them in order.
        /// </summary>
        protected List<ReceiptLine> receipt = new List<ReceiptLine>();

        /// <summary>
        /// Serial settings are copied into ComPortSettings on each Open, so values changed through
        /// Parameters take effect at the next Open. writeTimeout is in seconds and is multiplied by
        /// 1000 there.
        /// </summary>
        protected uint baudrate = 9600;    
        private int writeTimeout = 30;    
        /// <summary>
        /// Characters per line for every text style. Also used as the template page width and to
        /// derive the thermal character width in MeasureStringDelegate.
        /// </summary>
        protected int lineLength = 56;
        private bool isMatrixPrinter = true;
        private int pageHeight = 50;
        /// <summary>
        /// Number of empty lines Cut feeds before it sends the cut command.
        /// </summary>
        private int lineCut = 5;
        private FlowControl flowControl = FlowControl.RTS_CTS;
        /// <summary>
        /// Page-paper mode. It suppresses the status-error abort in EndReceipt and feeds 0 instead
        /// of 16 after each matrix band. It also marks templates as not tape, sends EndPage after
        /// each template page and enables the paper-sensor stop in InitPrinter.
        /// </summary>
        protected bool isPagePaper = false;

        /// <summary>
        /// Code page number, sent as a byte by InitPrinter after each printer reset.
        /// </summary>
        protected int codePage = 17;
        private EncodingType encodingType;

        /// <summary>
        /// For the table-based encoding, maps the low byte of a character's UTF-16 code to the byte
        /// sent for it. Characters whose low byte is not a key fall back to code page 866.
        /// </summary>
        Dictionary<byte, byte> epsonGeorgianCodePage;
        #endregion

        /// <summary>
        /// Only builds the lookup table; port and printer state stay unset until Open.
        /// </summary>
        public EpsonTMProtocol()
        {
            this.epsonGeorgianCodePage = new Dictionary<byte, byte>
            {
                { 208, 239 }, { 209, 254 }, { 210, 227 }, { 211, 230 },
                { 212, 229 }, { 213, 226 }, { 214, 231 }, { 215, 224 },
                { 216, 242 }, { 217, 234 }, { 218, 228 }, { 219, 232 },
                { 220, 237 }, { 221, 235 }, { 222, 240 }, { 223, 253 },
                { 224, 238 }, { 225, 236 }, { 226, 252 }, { 227, 243 },
                { 228, 244 }, { 229, 225 }, { 230, 233 }, { 231, 241 },
                { 232, 248 }, { 233, 247 }, { 234, 250 }, { 235, 251 },
                { 236, 249 }, { 237, 255 }, { 238, 245 }, { 239, 246 },
                { 240, 184 }
            };
        }

        #region class Status
        /// <summary>
        /// Holds raw bytes returned by the status queries and decodes error conditions from them.
        /// GetStatus fills only ErrorByte and OfflineByte, so the other two stay 0 when the status
        /// comes from there.
        /// </summary>
        protected class Status
        {
            /// <summary>
            /// Masks tested against OfflineByte (CoverOpened, PaperEnd) or ErrorByte (the other
            /// three). Members share values because each is applied to a different byte.
            /// </summary>
            [Flags]
            private enum StatusFlags: int
            {
                CoverOpened = 0x4,
                PaperEnd = 0x20,

                MechanicalError = 0x4,
                AutocutterError = 0x8,
                UnrecoverableError = 0x20,
            }
            /// <summary>
            /// Selector byte sent after DLE and GetStatus to choose which status byte the printer
            /// returns.
            /// </summary>
            public enum StatusByte: byte
            {
                Printer = 1,
                Offline = 2,
                Error = 3,
                RollPaperSensor = 4
            }

            #region Propirties
            private byte printerByte =0;
            public byte PrinterByte
            {
                get { return this.printerByte; } 
                set { this.printerByte = value; }
            }
            
            private byte offlineByte =0;
            public byte OfflineByte
            {
                get { return this.offlineByte; }
                set { this.offlineByte = value; }
            }
            
            private byte errorByte = 0;
            public byte ErrorByte
            {
                get { return this.errorByte; }
                set { this.errorByte = value; }
            }           
            
            private byte rollPaperSensorByte =0;
            public byte RollPaperSensorByte
            {
                get { return this.rollPaperSensorByte; }
                set { this.rollPaperSensorByte = value; }
            }
            #endregion 


            /// <summary>
            /// True when bit 0x20 of OfflineByte is set.
            /// </summary>
            public bool IsPaperEnd
            {
                get { return (this.OfflineByte & (int)StatusFlags.PaperEnd) != 0; }
            }

            /// <summary>
            /// Any error, paper end included; EndReceipt uses this to decide whether to cancel.
            /// </summary>
            public bool IsError
            {
                get {return this.IsErrorWithoutPaperEnd || (this.OfflineByte & (int)StatusFlags.PaperEnd) != 0; }
            }

            /// <summary>
            /// True for cover open (OfflineByte bit 0x4), or for a mechanical, autocutter or
            /// unrecoverable error (ErrorByte bits 0x4, 0x8 and 0x20).
            /// </summary>
            public bool IsErrorWithoutPaperEnd
            {
                get
                {
                    return (this.OfflineByte & (int)StatusFlags.CoverOpened) != 0
                        || (this.ErrorByte & (int)StatusFlags.MechanicalError) != 0 
                        || (this.ErrorByte & (int)StatusFlags.AutocutterError) != 0 
                        || (this.ErrorByte & (int)StatusFlags.UnrecoverableError) != 0;
                }
            }

            /// <summary>
            /// Joins the localized text of every set condition in the order tested, with no
            /// separator, and returns an empty string when none is set. OfflineByte 0x24 yields the
            /// CoverOpened text followed by the PaperEnd text.
            /// </summary>
            public string ErrorDescription
            {
                get 
                {
                    string message = "";
                    if ((this.OfflineByte & (int)StatusFlags.CoverOpened) != 0)
                    {
                        message += CultureStrings.CoverOpened;
                    }
                    if ((this.OfflineByte & (int)StatusFlags.PaperEnd) != 0)
                    {
                        message += CultureStrings.PaperEnd;
                    }
                    if ((this.ErrorByte & (int)StatusFlags.MechanicalError) != 0)
                    {
                        message += CultureStrings.MechanicalError;
                    }
                    if ((this.ErrorByte & (int)StatusFlags.AutocutterError) != 0)
                    {
                        message += CultureStrings.AutocutterError;
                    }
                    if ((this.ErrorByte & (int)StatusFlags.UnrecoverableError) != 0)
                    {
                        message += CultureStrings.UnrecoverableError;
                    }

                    return message;
                }
            }
        }
        #endregion

        #region protected structs
        /// <summary>
        /// Queued line text plus the style to select before it is sent. Alignment is already
        /// applied as space padding inside Line.
        /// </summary>
        protected struct ReceiptLine
        {
            private string line;

            public string Line
            {
                get { return line; }
            }
            private TextStyles textStyles;

            public TextStyles TextStyles
            {
                get { return textStyles; }
            }

            /// <summary>
            /// A default-constructed ReceiptLine has a null Line; build lines through this
            /// constructor.
            /// </summary>
            public ReceiptLine(string line, TextStyles textStyles)
            {
                this.line = line;
                this.textStyles = textStyles;
            }
        }
        #endregion
        #region private functions
        /// <summary>
        /// Every command goes through here. Reset is called on the chosen port before each Write,
        /// and any port type other than COM is written to the LPT object.
        /// </summary>
        protected void SendCommand(byte[] command)
        {
            switch(this.port.Type)
            {
                case PortType.COM:
                    this.comPort.Reset();
                    this.comPort.Write(command);
                    break;
                default:
                    this.lptPort.Reset();
                    this.lptPort.Write(command);
                    break;
            }
        }

        /// <summary>
        /// Converts text to printer bytes according to encodingType. Every branch yields one byte
        /// per character, which PrintBarcode relies on. An encodingType outside the three members
        /// throws FiscalPrinterException.
        /// </summary>
        protected byte[] StringToByteArray(string data)
        {
            switch (this.encodingType)
            {
                case EncodingType.Cyrillic_866:
                    {
                        StringBuilder builder = new StringBuilder(data.Length);
                        for (int i = 0; i < data.Length; ++i)
                        {
                            switch (data[i])
                            {
                                case 'І':
                                    builder.Append('I');
                                    break;
                                case 'і':
                                    builder.Append('i');
                                    break;
                                case '\x00a0': //no break space
                                    builder.Append(' ');
                                    break;
                                default:
                                    {
                                        builder.Append(data[i]);
                                        break;
                                    }
                            }
                        }
                        
                        // Code page 866 maps each character to a single byte.
                        return Encoding.GetEncoding(866).GetBytes(builder.ToString());                        
                    }
                case EncodingType.Unicode:
                    {
                        // Keeps only the first byte of each character's little-endian UTF-16 form,
                        // which is its low byte. 'A' (U+0041) becomes 0x41, and any high byte is
                        // dropped.
                        List<byte> bytesToReturn = new List<byte>();                        
                        foreach (char c in data)
                        {
                            bytesToReturn.Add(Encoding.Unicode.GetBytes(new char[]{c})[0]);
                        }

                        return bytesToReturn.ToArray();
                    }
                case EncodingType.EpsonGeorgian:
                    {
                        List<byte> bytesToReturn = new List<byte>();
                        Encoding cyrillic = Encoding.GetEncoding(866);
                        Encoding unicode = Encoding.Unicode;
                        foreach (char c in data)
                        {
                            // The lookup key is the low byte of the UTF-16 code, so a table match
                            // ignores the character's high byte.
                            byte unicodeByte = unicode.GetBytes(new char[] { c })[0];
                            if (this.epsonGeorgianCodePage.ContainsKey(unicodeByte))
                            {
                                bytesToReturn.Add(this.epsonGeorgianCodePage[unicodeByte]);
                            }
                            else
                            {
                                // Characters without a table entry are encoded with code page 866.
                                bytesToReturn.AddRange(cyrillic.GetBytes(new char[] { c }));
                            }
                        }
                        return bytesToReturn.ToArray();
                    }
                default:
                    throw new FiscalPrinterException(CultureStrings.UnknownEncodingType);
            }
        }

        /// <summary>
        /// Builds a line of exactly maxLen characters: str1 on the left, str2 flush right, at least
        /// one space between, and str1 truncated to fit. With maxLen 56, "Bread" and "12.50", l is
        /// 50 and 46 spaces are inserted, giving 5 + 46 + 5 = 56. str2 is never shortened; if it
        /// has maxLen or more characters, l is negative and Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string ConcatStrings(string str1, string str2, int maxLen)
        {
            int l = maxLen - str2.Length - 1;
            if(str1.Length>l)
            {
                str1=str1.Substring(0,l);
            }
            
            return str1 + new string(' ', l-str1.Length+1) + str2;
        }

        /// <summary>
        /// Queries the error status byte first, then the offline status byte. Each query sends DLE,
        /// GetStatus and a selector, then reads one byte back. Any failed read throws
        /// DeviceException, which EndReceipt catches and treats as if no status were available.
        /// </summary>
        protected Status GetStatus()
        {
            byte data = 0;
            Status status = new Status();
            
            List<byte> command = new List<byte>();
            command.Add((byte)Commands.DLE);
            command.Add((byte)Commands.GetStatus);
            command.Add((byte)Status.StatusByte.Error);
            
            SendCommand(command.ToArray());

            bool readResult;
            if(this.port.Type == PortType.COM)
            {
                readResult = this.comPort.Read(ref data);
            }
            else
            {
                readResult = this.lptPort.Read(ref data);
            }

            if(readResult)
            {
                status.ErrorByte = data;
            }
            else
            {
                throw new DeviceException(CultureStrings.DeviceNotConnect);
            }

            // The list is reused, so it is cleared before the second query is built.
            command.Clear();
            command.Add((byte)Commands.DLE);
            command.Add((byte)Commands.GetStatus);
            command.Add((byte)Status.StatusByte.Offline);

            SendCommand(command.ToArray());
            
            if(this.port.Type == PortType.COM)
            {
                readResult = this.comPort.Read(ref data);
            }
            else
            {
                readResult = this.lptPort.Read(ref data);
            }
            if(readResult)
            {
                status.OfflineByte = data;
            }
            else
            {
                throw new DeviceException(CultureStrings.DeviceNotConnect);
            }
            return status;
        }
        /// <summary>
        /// Reads bytes until the port's Read returns false and decodes them with code page 866; if
        /// the first read already returns false, the result is an empty string.
        /// </summary>
        private string ReadData()
        {
            byte readedByte = 0;
            List<byte> readedData =new List<byte>();

            if(this.port.Type == PortType.COM)
            {
                while(this.comPort.Read(ref readedByte))
                {
                    readedData.Add(readedByte);
                }
            }
            else
            {
                while(this.lptPort.Read(ref readedByte))
                {
                    readedData.Add(readedByte);
                }
            }
            return Encoding.GetEncoding(866).GetString(readedData.ToArray()); 
        }
        #endregion

        #region interface ITextPrinter functions
        /// <summary>
        /// Accepts only COM and LPT ports. The same ComPortSettings configures either kind.
        /// InitPrinter runs last, so code page, font, color and alignment start in a known state.
        /// </summary>
        public void Open(Port port)
        {
            if (port.Type != PortType.COM && port.Type != PortType.LPT)
                throw new DeviceException(CultureStrings.PortTypeCorrupt);

            this.port = port;

            ComPortSettings settings =new ComPortSettings();
            settings.baudrate = this.baudrate;
            settings.databits = 8;
            settings.flowControl = this.flowControl;
            settings.parity = Parity.None;
            settings.stopbits = StopBits.One;
            // With the default writeTimeout of 30 seconds, 30000 goes into two of the timeout
            // slots.
            settings.timeouts = new SerialTimeouts(0, 0, this.writeTimeout * 1000, 0, this.writeTimeout * 1000);
            if (port.Type == PortType.COM)
            {
                this.comPort.Init(settings);
                this.comPort.Open(port.Number);
            }
            else
            {
                this.lptPort.Init(settings);
                this.lptPort.Open(port.Number);
            }

            // If the printer reset throws DeviceException, the error is logged, the port closed
            // and the exception rethrown, so a failed Open leaves no port open. this.port keeps
            // the new value.
            try
            {
                this.InitPrinter();
            }
            catch (DeviceException e)
            {
                Log.Write(e, this);
                if (port.Type == PortType.COM)
                {
                    this.comPort.Close();
                }
                else
                {
                    this.lptPort.Close();
                }
                throw;
            }
        }

        /// <summary>
        /// Closes whichever port Open opened and discards queued lines; requires this.port from
        /// Open.
        /// </summary>
        public void Close()
        {
            if (this.port.Type == PortType.COM)
            {
                this.comPort.Close();
            }
            else
            {
                this.lptPort.Close();
            }
            this.IsReceiptOpen = false;            
        }

        /// <summary>
        /// Setting the property also clears the buffer, so lines queued before this call are
        /// dropped.
        /// </summary>
        public void BeginReceipt()
        {
            this.IsReceiptOpen = true;
        }

        /// <summary>
        /// Sends every queued line, then reads the status. If the status read throws
        /// DeviceException, the error is ignored and the receipt is finished as if the printer were
        /// fine. When an error is reported and isPagePaper is false, CancelReceipt resets the
        /// printer and the status description is thrown. Otherwise the receipt is closed and cut.
        /// </summary>
        public virtual void EndReceipt()
        {
            if (!this.IsReceiptOpen)
            {
                throw new DeviceException(CultureStrings.ReceiptNotOpen);
            }
            foreach (ReceiptLine line in this.receipt)
            {
                this.PrintLine(line);
            }

            Status status = null;
            try
            {
                status = this.GetStatus();
            }
            catch (DeviceException)
            {
            }

            if ((status != null) && status.IsError && !this.isPagePaper)
            {            
                this.CancelReceipt();
                throw new DeviceException(status.ErrorDescription);
            }
            else
            {
                // Clearing the flag empties the buffer, which has already been sent. Cut sends its
                // feed lines directly, so it works with the receipt closed.
                this.IsReceiptOpen = false;
                this.Cut();
            }
        }
        
        /// <summary>
        /// Cancels by resetting through InitPrinter, which also closes the receipt and drops the
        /// queued lines.
        /// </summary>
        public void CancelReceipt()
        {
            this.InitPrinter();
        }

        /// <summary>
        /// Convenience overloads default to SmallFont and left alignment; all single-line text ends
        /// in the three-argument overload below.
        /// </summary>
        public void PrintLine(string line)
        {
            this.PrintLine(line, TextStyles.SmallFont, TextAlignment.Left);
        }

        public void PrintLine(string line ,TextStyles textStyles)
        {
            this.PrintLine(line, textStyles, TextAlignment.Left);
        }

        public void PrintLine(string line, TextAlignment textAlignment)
        {
            this.PrintLine(line, TextStyles.SmallFont, textAlignment);
        }

        /// <summary>
        /// Queues one line and requires an open receipt. Text longer than the line length is cut.
        /// Right and centered lines are then padded with spaces to exactly the line length;
        /// left-aligned lines get no padding.
        /// </summary>
        public void PrintLine(string line ,TextStyles textStyles, TextAlignment textAlignment)
        {
            if (!this.IsReceiptOpen)
            {
                throw new DeviceException(CultureStrings.ReceiptNotOpen);
            }

            if (line.Length > this.GetLineLength(textStyles))
            {
                line = line.Substring(0, this.GetLineLength(textStyles));
            }           

            string finalLine = "";
            switch (textAlignment)
            {
                case TextAlignment.Left:
                    {
                        finalLine = line;
                        break;
                    }
                case TextAlignment.Right:
                    {
                        // With line length 56 and "ABC", 53 spaces are prepended.
                        finalLine = new string(' ', this.GetLineLength(textStyles) - line.Length) + line;
                        break;
                    }
                case TextAlignment.Center:
                    {
                        // Any odd space goes on the left. With line length 56 and a 3-character
                        // line, rightPad is 53 / 2 = 26 and leftPad is 27.
                        int rightPad = (this.GetLineLength(textStyles) - line.Length)/2;
                        int leftPad = this.GetLineLength(textStyles) - line.Length - rightPad;
                        finalLine = new string(' ', leftPad) + line + new string(' ', rightPad);
                        break;
                    }
            }
            
            ReceiptLine receiptLine = new ReceiptLine(finalLine, textStyles);
            this.receipt.Add(receiptLine);
        }

        /// <summary>
        /// Two-column line: line1 on the left and line2 on the right, joined by ConcatStrings to
        /// the full line length and queued left-aligned.
        /// </summary>
        public void PrintLine(string line1, string line2)
        {
            this.PrintLine(line1, line2, TextStyles.SmallFont);
        }
        public void PrintLine(string line1, string line2, TextStyles textStyles)
        {
            string line = this.ConcatStrings(line1, line2, this.GetLineLength(textStyles));
            this.PrintLine(line, textStyles, TextAlignment.Left);
        }

        /// <summary>
        /// Each element is queued separately through the single-line path, so each one is
        /// truncated, padded and checked for an open receipt on its own.
        /// </summary>
        public void PrintLine(string[] line)
        {
            foreach (string tmpLine in line)
            {
                this.PrintLine(tmpLine);
            }
        }
        public void PrintLine(string[] line, TextStyles textStyles)
        {
            foreach (string tmpLine in line)
            {
                this.PrintLine(tmpLine, textStyles);
            }
        }
        public void PrintLine(string[] line, TextAlignment textAlignment)
        {
            foreach (string tmpLine in line)
            {
                this.PrintLine(tmpLine, textAlignment);
            }
        }
        public void PrintLine(string[] line, TextStyles textStyles, TextAlignment textAlignment)
        {
            foreach (string tmpLine in line)
            {
                this.PrintLine(tmpLine, textStyles, textAlignment);
            }
        }

        /// <summary>
        /// Sets barcode height and width, then sends the barcode at once instead of queuing it and
        /// without checking IsReceiptOpen. It therefore reaches the printer before any lines still
        /// waiting in the buffer.
        /// </summary>
        public void PrintBarcode(string barcode)
        {
            this.SetBarcodeHeight(0x64);
            this.SetBarcodeWidth(0x02);

            List<byte> command = new List<byte>();
            command.Add((byte)Commands.GS);
            command.Add((byte)Commands.PrintBarcode);
            command.Add(0x49);
            // The length byte counts the two fixed bytes that follow plus one byte per data
            // character, so "12345" gives 7. The byte cast wraps once the sum passes 255.
            command.Add((byte)(barcode.Length + 2));
            command.Add(0x7B);
            command.Add(0x42);
            command.AddRange(this.StringToByteArray(barcode));
            this.SendCommand(command.ToArray());
        }

        /// <summary>
        /// Fills in page size from lineLength and pageHeight, font ratios and a measuring callback,
        /// lets the template build its pages, then sends every item in page order. Strings go
        /// through the protected PrintLine and are sent at once, not queued. The
        /// BeginReceipt/EndReceipt pair here mostly adds the status check and the final feed and
        /// cut.
        /// </summary>
        public void PrintTemplate(ITemplatePrintInfo template)
        {
            template.IsTape = !this.isPagePaper;
            template.PrinterType = Globals.TemplatePrintInfo.PrinterType.Lexmark_25xx;
            template.PageSize = new System.Drawing.Size(this.lineLength, this.pageHeight);
            template.PrinterColorType = PrinterColorType.Monochrome;
            template.MeasureString = new MeasureStringDelegate(MeasureStringDelegate);
            FontRatio fontRatio = new FontRatio();
            fontRatio.MediumFontRatio.RatioH = 1;
            fontRatio.MediumFontRatio.RatioW = 1;
            fontRatio.LargeFontRatio.RatioH = 2;
            fontRatio.LargeFontRatio.RatioW = 1;
            template.FontRatio = fontRatio;

            this.BeginReceipt();
            {
                template.CreatePages();
                foreach (ITemplatePrintInfoPage page in template.Pages)
                {
                    foreach (ITemplatePrintInfoPageItem item in page.PageItems)
                    {
                        switch (item.PageItemType)
                        {
                            case PageItemType.Bitmap:
                            case PageItemType.Image:
                                {
                                    if(this.isMatrixPrinter)
                                    {
                                        this.PrintMatrixBitmap(item.BitmapItem);
                                    }
                                    else
                                    {
                                        this.PrintThermalBitmap(item.BitmapItem);
                                    }
                                    break;
                                }
                            case PageItemType.String:
                                {
                                    this.PrintLine(new ReceiptLine(item.StringItem, StyleConverter.ConvertFontSizeType(item.FontSizeType)));
                                    break;
                                }
                            case PageItemType.Barcode:
                                {
                                    this.PrintBarcode(item.StringItem);
                                    break;
                                }
                            default:
                                {
                                    // An unknown item type aborts with the receipt still open and
                                    // the earlier items already sent.
                                    throw new DeviceException(CultureStrings.UnderfinedPageItemType);
                                }
                        }
                    }
                    // Page paper gets an EndPage sequence after each page; on roll paper all pages
                    // run together.
                    if(this.isPagePaper)
                    {
                        this.EndPage();
                    }
                }
            }
            this.EndReceipt();
        }

        /// <summary>
        /// The style argument is not used; every style gets lineLength characters.
        /// </summary>
        public int GetLineLength(TextStyles textStyles)
        {
            return this.lineLength;
        }

        /// <summary>
        /// The protected setter clears the buffer on every assignment, whether true or false.
        /// </summary>
        public bool IsReceiptOpen
        {
            get
            {
                return this.isReceiptOpen;
            }
            protected set
            {
                this.isReceiptOpen = value;
                //clear receipt
                this.receipt.Clear();
            }
        }
        
        /// <summary>
        /// Sends count empty lines straight to the printer through the protected PrintLine,
        /// skipping both the buffer and the open-receipt check. A count of zero or less sends
        /// nothing.
        /// </summary>
        public void Feed(int count)
        {
            for(int i = 0; i < count; ++i)
            {
                this.PrintLine(new ReceiptLine("", TextStyles.SmallFont));
            }
        }

        /// <summary>
        /// Sends the drawer command with fixed parameter bytes immediately.
        /// </summary>
        public void OpenDrawer()
        {
            List<byte> command = new List<byte>();
            command.Add((byte)Commands.ESC);
            command.Add((byte)Commands.OpenDrawer);
            command.Add(0);
            command.Add(0x0f);
            command.Add(0);
            
            this.SendCommand(command.ToArray());
        }

        /// <summary>
        /// Fixed string; not read from the device.
        /// </summary>
        public string SerialNumber
        {
            get { return "EpsonTM"; }
        }

        /// <summary>
        /// Lists the configurable settings with their allowed values or ranges. The setter applies
        /// any subset of them in any order.
        /// </summary>
        virtual public Parameter[] Parameters
        {
            get
            {
                List<Parameter> list = new List<Parameter>();
                list.Add(new Parameter((int)SettingsParameter.Baudrate, (int)this.baudrate, new int[] { 4800, 9600,19200, 38400, 115200}, CultureStrings.BaundRate));
                list.Add(new Parameter((int)SettingsParameter.FlowControl, this.flowControl.ToString(), new string[] { FlowControl.None.ToString(), FlowControl.RTS_CTS.ToString(), FlowControl.XON_XOFF.ToString() }, CultureStrings.FlowControlDescription));
                list.Add(new Parameter((int)SettingsParameter.WriteTimeout, this.writeTimeout, 1, 120, CultureStrings.WriteTimeout));
                list.Add(new Parameter((int)SettingsParameter.CodePage, this.codePage, 1, 255, CultureStrings.CodePage));
                list.Add(new Parameter((int)SettingsParameter.EncodingType, this.encodingType.ToString(), Enum.GetNames(typeof(EncodingType)), CultureStrings.EncodingType));
                list.Add(new Parameter((int)SettingsParameter.IsMatrixPrinter, this.isMatrixPrinter? CultureStrings.MatrixPrinter: CultureStrings.ThermalPrinter, new string[]{CultureStrings.MatrixPrinter, CultureStrings.ThermalPrinter}, CultureStrings.IsMatrixPrinter));
                list.Add(new Parameter((int)SettingsParameter.PageHeight, this.pageHeight, 10, 200, CultureStrings.PageHeight));
                list.Add(new Parameter((int)SettingsParameter.LineLength, this.lineLength, 30, 150, CultureStrings.LineLength));
                list.Add(new Parameter((int)SettingsParameter.LineCut, this.lineCut, 0, 20, CultureStrings.LineCut));                
                return list.ToArray();
            }
            // Values are stored without checking the ranges the getter advertises, and keys
            // missing from the switch, such as PaperType, are ignored. Port settings apply at the
            // next Open and codePage at the next InitPrinter. Enum.Parse ignores case and throws
            // on an unknown name.
            set
            {
                foreach (Parameter parameter in value)
                {
                    switch (parameter.Key)
                    {
                        case (int)SettingsParameter.Baudrate:
                            {
                                this.baudrate = (uint)parameter.IntValue;
                                break;
                            }
                        case (int)SettingsParameter.LineLength:
                            {
                                this.lineLength = parameter.IntValue;
                                break;
                            }
                        case (int)SettingsParameter.LineCut:
                            {
                                this.lineCut = parameter.IntValue;
                                break;
                            }
                        case (int)SettingsParameter.IsMatrixPrinter:
                            {
                                // Compares against the localized label, so any other string,
                                // including a label from another culture, selects thermal.
                                this.isMatrixPrinter = (CultureStrings.MatrixPrinter == parameter.StringValue);
                                break;
                            }
                        case (int)SettingsParameter.PageHeight:
                            {
                                this.pageHeight = parameter.IntValue;
                                break;
                            }
                        case (int)SettingsParameter.FlowControl:
                            {
                                this.flowControl = (FlowControl)Enum.Parse(typeof(FlowControl), parameter.StringValue, true);
                                break;
                            }
                        case (int)SettingsParameter.WriteTimeout:
                            {
                                this.writeTimeout = parameter.IntValue;
                                break;
                            }
                        case (int)SettingsParameter.CodePage:
                            {
                                this.codePage = parameter.IntValue;
                                break;
                            }
                        case (int)SettingsParameter.EncodingType:
                            {
                                this.encodingType = (EncodingType)Enum.Parse(typeof(EncodingType), parameter.StringValue, true);
                                break;
                            }
                    }
                }
            }
        }
        #endregion

        #region Protected functions

        /// <summary>
        /// Feeds lineCut empty lines first, then sends GS, Cut and a mode byte of 1. With lineCut 0
        /// it cuts without feeding.
        /// </summary>
        protected void Cut()
        {
            //paper feed for cut
            this.Feed(this.lineCut);

            List<byte> command = new List<byte>();
            command.Add((byte)Commands.GS);
            command.Add((byte)Commands.Cut);
            command.Add(0x01);

            this.SendCommand(command.ToArray());
        }

        /// <summary>
        /// Sends one line now: TextStyle sends the style's mode command first, then byte 10 and the
        /// encoded text go out together in a single write.
        /// </summary>
        protected virtual void PrintLine(ReceiptLine receiptLine)
        {
            this.TextStyle = receiptLine.TextStyles;

            List<byte> command = new List<byte>();
            command.Add((byte)Commands.PrintLine);
            command.AddRange(this.StringToByteArray(receiptLine.Line));
            this.SendCommand(command.ToArray());
        }

        /// <summary>
        /// Prints the bitmap in horizontal bands 8 pixel rows high. Each band is one bit-image
        /// command carrying one byte per column, followed by a feed. The bitmap is disposed at the
        /// end even if sending fails.
        /// </summary>
        private void PrintMatrixBitmap(System.Drawing.Bitmap bmp)
        {
            try
            {
                byte brightnessTreshold = 127;
                int blackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Black).ToArgb();
                int whiteColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.White).ToArgb();

                List<byte> command = new List<byte>();

                // Only changes the bitmap's resolution metadata; the pixel grid read below stays
                // the same.
                bmp.SetResolution(60, 90);

                // Columns beyond 255 are not printed, because the width travels in a single byte.
                byte width = (byte)(bmp.Width > 255 ? 0xFF : (byte)bmp.Width);
                for (int dev = 0; dev < bmp.Height; )
                {
                    command.Add((byte)Commands.ESC);
                    command.Add(0x55);
                    command.Add(0x00);
                    this.SendCommand(command.ToArray());

                    command.Clear();
                    command.Add((byte)Commands.ESC);
                    command.Add((byte)Commands.SelectBitImageMode);
                    command.Add(0x00);
                    //Width
                    command.Add(width);
                    command.Add(0x00);
                    //Data
                    byte[] bits = new byte[8];
                    for (int x = 0; x < width; ++x)
                    {
                        // Each column byte packs the band's 8 vertical pixels, with the top pixel
                        // in the most significant bit. Only the top pixel dark gives 0x80, and
                        // only the bottom pixel dark gives 0x01. Rows past the image in the last
                        // band stay blank.
                        for (int y = 0; y < 8; ++y)
                        {
                            if ((y + dev) < bmp.Height)
                            {
                                System.Drawing.Color c = bmp.GetPixel(x, y + dev);
                                // Exact black and exact white skip the gray test. Any other color
                                // prints when its gray value is 127 or less, so (100,100,100)
                                // prints and (200,200,200) does not.
                                if (c.ToArgb() == blackColor)
                                {
                                    bits[y] = 1;
                                }
                                else
                                    if (c.ToArgb() == whiteColor)
                                    {
                                        bits[y] = 0;
                                    }
                                    else
                                        if (RgbToGray(c.R, c.G, c.B) > brightnessTreshold)
                                        {
                                            bits[y] = 0;
                                        }
                                        else
                                        {
                                            bits[y] = 1;
                                        }
                            }
                            else
                            {
                                bits[y] = 0;
                            }
                        }

                        byte bt = 0;
                        for (int i = 0; i < 8; ++i)
                        {
                            bt <<= 1;
                            bt += bits[i];
                        }
                        command.Add(bt);
                    }
                    // dev moves on by a full band even when fewer than 8 rows remained.
                    dev += 8;
                    this.SendCommand(command.ToArray());

                    command.Clear();
                    //Line Teed after printing
                    command.Add((byte)Commands.ESC);
                    command.Add((byte)Commands.PrintAndFeedPaper);
                    // The feed after each band is 0x10 on roll paper and 0 on page paper.
                    command.Add((byte)(this.isPagePaper ? 0x00 : 0x10));
                    this.SendCommand(command.ToArray());
                    command.Clear();
                }
            }
            finally
            {
                bmp.Dispose();
            }
        }

        /// <summary>
        /// Prints all rows of the image as one raster block centered on the page, then puts
        /// justification back to left. The width is capped at 512 dots and rounded down to a
        /// multiple of 8, since each data byte holds 8 horizontal dots: a 300-pixel image is sent
        /// as 37 bytes per row, 296 dots. The bitmap is always disposed.
        /// </summary>
        private void PrintThermalBitmap(System.Drawing.Bitmap bmp)
        {
            try
            {
                byte brightnessTreshold = 127;
                int blackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Black).ToArgb();
                int whiteColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.White).ToArgb();

                List<byte> command = new List<byte>();

                command.Add((byte)Commands.ESC);
                command.Add((byte)Commands.SelectJustification);
                command.Add(0x01);
                this.SendCommand(command.ToArray());
                
                //Print image
                command.Clear();
                command.Add((byte)Commands.GS);
                command.Add((byte)Commands.PrintRasterBitImage);
                command.Add((byte)('0' + 0));
                command.Add(0x00); //m
                
                //x
                
                int bmpW = (bmp.Width > 512) ? 512 : bmp.Width;
                // xL is at most 512 / 8 = 64, which fits in one byte, so xH is always 0.
                byte xL = (byte)(bmpW / 8);
                bmpW = xL * 8;

                command.Add(xL); //xL                                
                command.Add(0x00); //xH

                int height = bmp.Height;
                // Height is split low byte first: 300 rows give yL 44 and yH 1.
                command.Add((byte)(height % 256)); //yL
                command.Add((byte)(height / 256)); //yH

                // b counts bits filled in the current byte and k counts bytes emitted. Because
                // bmpW is a multiple of 8, b returns to 0 at the end of every row, so no byte
                // spans two rows and k ends at xL * height.
                int b = 0;
                int k = 0;
                byte[] bits = new byte[8];
                for (int y = 0; y < height; ++y)
                {
                    for (int x = 0; x < bmpW; ++x)
                    {
                        // Never false, because bmpW is never greater than bmp.Width.
                        if (x < bmp.Width)
                        {
                            System.Drawing.Color c = bmp.GetPixel(x, y);
                            if (c.ToArgb() == blackColor)
                            {
                                bits[b] = 1;
                            }
                            else
                                if (c.ToArgb() == whiteColor)
                                {
                                    bits[b] = 0;
                                }
                                else
                                    if (RgbToGray(c.R, c.G, c.B) > brightnessTreshold)
                                    {
                                        bits[b] = 0;
                                    }
                                    else
                                    {
                                        bits[b] = 1;
                                    }
                        }   
                        else
                        {
                            bits[b] = 0;
                        }

                        ++b;
                        // The leftmost pixel of each group of 8 lands in the most significant bit.
                        if (b == 8)
                        {
                            byte bt = 0;
                            for (int i = 0; i < 8; ++i)
                            {
                                bt <<= 1;
                                bt += bits[i];
                            }
                            b = 0;
                            command.Add(bt);
                            ++k;
                        }
                    }
                }
                this.SendCommand(command.ToArray());
                
                command.Clear();
                // Restores left justification for the text that follows.
                command.Add((byte)Commands.ESC);
                command.Add((byte)Commands.SelectJustification);
                command.Add(0x00);
                this.SendCommand(command.ToArray());
            }
            finally
            {
                bmp.Dispose();
            }
        }
        /// <summary>
        /// Write-only; each assignment immediately sends ESC, PrintMode and the flag byte.
        /// </summary>
        protected PrintModeFlags PrintMode
        {
            set
            {
                List<byte> command = new List<byte>();
                command.Add((byte)Commands.ESC);
                command.Add((byte)Commands.PrintMode);
                command.Add((byte)value);

                this.SendCommand(command.ToArray());
            }
        }

        /// <summary>
        /// Maps a text style to print-mode flags and sends them. A style other than the three
        /// listed sends nothing, and the previous mode stays in effect.
        /// </summary>
        protected virtual TextStyles TextStyle
        {
            set
            {
                switch (value)
                {
                    // LargeFont sends 25, MediumFont sends 9 and SmallFont sends 1; large text is
                    // double height but not double width.
                    case TextStyles.LargeFont:
                        this.PrintMode = PrintModeFlags.Font7x9 | PrintModeFlags.Emphasized | PrintModeFlags.DoubleHeight;
                        break;
                    case TextStyles.MediumFont:
                        this.PrintMode = PrintModeFlags.Font7x9 | PrintModeFlags.Emphasized;
                        break;
                    case TextStyles.SmallFont:
                        this.PrintMode = PrintModeFlags.Font7x9;
                        break;
                }
            }
        }

        /// <summary>
        /// Sends ESC, CodePage and the table number at once; InitPrinter supplies the configured
        /// codePage.
        /// </summary>
        protected byte CodePage
        {
            set 
            {
                List<byte> command = new List<byte>();
                command.Add((byte)Commands.ESC);
                command.Add((byte)Commands.CodePage);
                command.Add(value);                
                this.SendCommand(command.ToArray());
            }
        }
        /// <summary>
        /// Sends the color selection immediately; InitPrinter sets Black.
        /// </summary>
        protected PrinterColors PrinterColor
        {
            set
            {
                List<byte> command = new List<byte>();
                command.Add((byte)Commands.ESC);
                command.Add((byte)Commands.PrinterColor);
                command.Add((byte)value);

                this.SendCommand(command.ToArray());
            }
        }
        /// <summary>
        /// Sends ESC, Alignment and the matching printer byte: Left 0, Center 1, Right 2. Queued
        /// lines are padded with spaces instead, and InitPrinter leaves this at Left.
        /// </summary>
        protected TextAlignment TextAlignment
        {
            set 
            {
                List<byte> command = new List<byte>();
                command.Add((byte)Commands.ESC);
                command.Add((byte)Commands.Alignment);

                switch (value)
                {
                    case TextAlignment.Left :
                        command.Add((byte)Alignments.Left);
                        break;
                    case TextAlignment.Right :
                        command.Add((byte)Alignments.Right);
                        break;
                    case TextAlignment.Center :
                        command.Add((byte)Alignments.Center);
                        break;
                }

                this.SendCommand(command.ToArray());
            }
        }

        /// <summary>
        /// Sends byte 0x0C, then ESC, Release and three zero bytes, all in one write.
        /// </summary>
        void EndPage()
        {

            List<byte> command = new List<byte>();
            command.Add((byte)0x0C);
            command.Add((byte)Commands.ESC);
            command.Add((byte)Commands.Release);
            command.Add(0x00);
            command.Add(0x00);
            command.Add(0x00);
            this.SendCommand(command.ToArray());
        }

        /// <summary>
        /// Sends two command sequences in one write, using Commands members as parameter bytes.
        /// InitPrinter calls it only when isPagePaper is set.
        /// </summary>
        protected void SetStopPaperSensor()
        {
            List<byte> command = new List<byte>();
            command.Add((byte)Commands.ESC);
            command.Add((byte)Commands.PaperSensor);
            command.Add((byte)Commands.PaperSensorStopPrinting);
            command.Add((byte)Commands.DLE);
            command.Add((byte)13);
            command.Add((byte)Commands.ESC);
            command.Add((byte)70);
            command.Add(1);
                       
            this.SendCommand(command.ToArray());
        }

        /// <summary>
        /// Sends ESC, InitPrinter before anything else, then reapplies code page, small font, black
        /// and left alignment, so those settings are the ones in effect after the reset. It also
        /// closes the receipt and empties the buffer. Open and CancelReceipt both rely on this.
        /// </summary>
        virtual protected void InitPrinter()
        {
            List<byte> command = new List<byte>();
            command.Add((byte)Commands.ESC);
            command.Add((byte)Commands.InitPrinter);
            this.SendCommand(command.ToArray());

            this.IsReceiptOpen = false;
            // The getter advertises 1–255 for codePage, a range that fits the byte cast.
            this.CodePage = (byte)this.codePage;
            this.TextStyle = TextStyles.SmallFont;
            this.PrinterColor = PrinterColors.Black;
            this.TextAlignment = TextAlignment.Left;
            if (this.isPagePaper)
            {
                SetStopPaperSensor();
            }
        }
        /// <summary>
        /// Sends GS, 0x68 and the height; PrintBarcode passes 0x64, which is 100.
        /// </summary>
        private void SetBarcodeHeight(byte height)
        {
            List<byte> command = new List<byte>();
            command.Add((byte)0x1D);
            command.Add((byte)0x68);
            command.Add(height);
            this.SendCommand(command.ToArray());
        }

        /// <summary>
        /// Sends GS, 0x77 and the width; PrintBarcode passes 2.
        /// </summary>
        private void SetBarcodeWidth(byte width)
        {
            List<byte> command = new List<byte>();
            command.Add((byte)0x1D);
            command.Add((byte)0x77);
            command.Add(width);
            this.SendCommand(command.ToArray());
        }

        /// <summary>
        /// Weighted sum 0.3R + 0.59G + 0.11B. The weights add up to 1, so the result stays within
        /// 0–255 and a gray with equal components maps to about that same value. Convert.ToByte
        /// rounds to the nearest integer.
        /// </summary>
        private static byte RgbToGray(byte r, byte g, byte b)
        {
            return Convert.ToByte(r * 0.3 + g * 0.59 + b * 0.11);
        }

        /// <summary>
        /// Callback for template layout. It ignores the text and font and returns a fixed cell
        /// size: 5 by 8 on matrix printers, and 512 / lineLength by 24 on thermal printers. The
        /// division is integer, so a line length of 56 gives 9.
        /// </summary>
        private System.Drawing.SizeF MeasureStringDelegate(string msg, System.Drawing.Font font)
        {
            if(this.isMatrixPrinter)
            {
                return new System.Drawing.SizeF(5, 8);
            }
            else
            {
                return new System.Drawing.SizeF(512/this.lineLength, 24);
            }
        }
        #endregion
    }
}

/*
 * Drives a two-row, 20-character customer display over a serial port for the cash desk's indicator
 * interface. The code page and display type set through Parameters take effect only when Open
 * creates a DiasplayManager at 9600 baud, no parity, 8 data bits and one stop bit, so they must be
 * set before Open. ShowMessage keeps both rows in fields and fits the new row to 20 characters. It
 * then resends both rows together, so changing one row redraws the other unchanged. The
 * default-message, array and additional-display members do nothing. Errors are logged and rethrown
 * with the original exception as the inner one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using QuaneRen.Devices;
using QuaneRen.Devices.OutputDevices;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals;

namespace BradaTix
{
    public class CustomerDisplay : IIndicator
    {
        /// <summary>
        /// Created by Open; while it is null, IsOpened reports the display as closed.
        /// </summary>
        private DiasplayManager _diasplayManager;
        
        /// <summary>
        /// Last text of each row, always exactly RowLength characters, kept so that a one-row
        /// update can resend the other row.
        /// </summary>
        private string _row1;
        private string _row2;

        /// <summary>
        /// These defaults are read only when Open builds the manager, so later changes need another
        /// Open.
        /// </summary>
        private string _encoding = "cp866";
        private string _type = "ABS";
        /// <summary>
        /// Keys that pair the Parameter entries in the Parameters getter with the cases in its
        /// setter.
        /// </summary>
        protected enum SettingsParameter
        {
            Encoding = 1,
            Type = 2
        };

        public CustomerDisplay()
        {
            // Both rows start blank, so the first ShowMessage to row 0 sends twenty spaces as row
            // 1.
            _row1 = new string(' ', RowLength);
            _row2 = new string(' ', RowLength);
        }

        #region IOutputDevice member

        public void Open(Port port)
        {
            Log.Write("Открытие соединения", Log.MessageType.Debug, this);
            try
            {
                // The port's string form is used as the serial port name.
                _diasplayManager = new DiasplayManager(port.ToString(), 9600, Parity.None, 8, StopBits.One, _encoding) { DisplayType = _type };
                _diasplayManager.Connect();
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new Exception(e.Message, e);
            }
        }

        public void Close()
        {
            // Throws both when Open was never called and when the port is already closed.
            if (!IsOpened) throw new Exception("Порт не открыт");
            Log.Write("Закрытие соединения", Log.MessageType.Debug, this);
            try
            {
                _diasplayManager.Disconnect();
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new Exception(e.Message, e);
            }
        }

        #endregion

        #region IDevice member

        /// <summary>
        /// The same list is returned for every port type. It holds the current values, so the
        /// defaults equal whatever is set now.
        /// </summary>
        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType type in PortTypes)
            {
                if (type == portType) return true;
            }
            return false;
        }

        #endregion IDevice member

        #region Properties

        public string DeviceName { get { return "Стандартный дисплей"; } }
        public string DeviceFriendlyName { get { return "Стандартный дисплей"; } }

        public Port DefaultPort
        {
            get
            {
                // On Unix the default is COM port 0, elsewhere COM port 1.
                int portNumber = (Environment.OSVersion.Platform == PlatformID.Unix) ? 0 : 1;
                return new Port(PortType.COM, portNumber);
            }
        }

        public PortType[] PortTypes
        {
            get
            {
                List<PortType> portTypes = new List<PortType> { PortType.COM };
                // A virtual port is offered only on Unix.
                if (Environment.OSVersion.Platform == PlatformID.Unix) portTypes.Add(PortType.VirtualPort);

                return portTypes.ToArray();
            }
        }

        public Parameter[] Parameters
        {
            get
            {
                List<Parameter> parameters = new List<Parameter>();
                // Each entry carries its current value and the allowed choices. The setter copies
                // StringValue as given.
                parameters.Add(new Parameter((int)SettingsParameter.Encoding, _encoding, new[] { "cp866", "windows-1251" }, "Кодовая страница"));
                parameters.Add(new Parameter((int) SettingsParameter.Type, _type, new[] { "ABS", "IBM" }, "Тип дисплея"));
                
                return parameters.ToArray();
            }
            set
            {
                foreach (Parameter parameter in value)
                {
                    // Entries with any other key are ignored.
                    switch (parameter.Key)
                    {
                        case (int)SettingsParameter.Encoding:
                            _encoding = parameter.StringValue;
                            break;
                        case (int) SettingsParameter.Type:
                            _type = parameter.StringValue;
                            break;
                    }
                }
            }
        }

        public bool IsOpened
        {
            get
            {
                try
                {
                    // A null manager yields false without touching the port.
                    return _diasplayManager!=null&&_diasplayManager.IsOpen();
                }
                catch (Exception e)
                {
                    Log.Write(e, this);
                    // Failures here surface as FiscalPrinterException, unlike the plain Exception
                    // used elsewhere in this class.
                    throw new FiscalPrinterException(e.Message, e);
                }
            }
        }

        #endregion

        
        /// <summary>
        /// No-op; the display keeps no default text.
        /// </summary>
        public void SetDefaultMessage(string message) {}
        public void SetDefaultMessage(string message, int row) {}
        public void SetDefaultMessage(string[] messages) { }
        public void ShowMessage(string message)
        {
            if (!IsOpened) throw new Exception("Порт не открыт");
            // The single-argument form always writes the top row.
            this.ShowMessage(message, 0);
        }

        public void ShowMessage(string message, int row) 
        {
            if (!IsOpened) throw new Exception("Порт не открыт");
            // Rows are zero-based; any row other than 0 or 1 returns without changing or sending
            // anything.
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

            // Both rows are always sent. For example, ShowMessage("TOTAL 12.50", 1) stores "TOTAL
            // 12.50" plus 9 spaces as row 2 and resends row 1 as it was.
            _diasplayManager.ShowMessage(_row1, _row2);
        }

        /// <summary>
        /// No-op; this form sends nothing.
        /// </summary>
        public void ShowMessage(string[] messages) { }

        /// <summary>
        /// Only the screen is cleared; the stored rows stay, so the next single-row ShowMessage
        /// redraws the other row's old text.
        /// </summary>
        public void Clear()
        {
            if (!IsOpened) throw new Exception("Порт не открыт");
            _diasplayManager.Clear();
        }

        public int RowCount { get { return 2; } }
        public int RowLength { get { return 20; } }

        /// <summary>
        /// Fits text to RowLength. Null becomes 20 spaces, a 25-character string keeps its first
        /// 20, and "Hello" gets 15 trailing spaces.
        /// </summary>
        private string PrepareString(string message)
        {
            if (message == null) message = new string(' ', RowLength);
            if (message.Length > RowLength) message = message.Substring(0, RowLength);
            if (message.Length < RowLength) message = message + new string(' ', RowLength - message.Length);

            return message;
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

        /// <summary>
        /// No-op, as are the other additional-display members below.
        /// </summary>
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

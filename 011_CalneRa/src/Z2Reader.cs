using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

using QuaneRen.Devices;
using QuaneRen.Devices.InputDevices.ProximityReaders;
using QuaneRen.Globals;

namespace CalneRa
{
    public class Z2Reader : IProximityReader
    {
        #region Protected Fields

        protected SerialPort ComPort;
        protected Port Port;
        protected Boolean IsOpen;

        #endregion

        #region IDevice Members

        /// <summary>
        /// Имя устройства.
        /// </summary>
        public String DeviceName
        {
            get
            {
                return "X2Reader";
            }
        }

        /// <summary>
        /// Дружественное имя устройства.
        /// </summary>
        public String DeviceFriendlyName
        {
            get
            {
                return "Считывать Z2";
            }
        }

        /// <summary>
        /// Порт по умолчанию.
        /// </summary>
        public Port DefaultPort
        {
            get
            {
                // On Unix the default port number is 0, otherwise 1, matching the first serial
                // device name on each platform.
                return new Port(PortType.COM,
                    System.Environment.OSVersion.Platform == PlatformID.Unix ? 0 : 1);
            }
        }

        /// <summary>
        /// Типы поддерживаемых портов.
        /// </summary>
        public PortType[] PortTypes
        {
            get
            {
                List<PortType> list = new List<PortType>{PortType.COM};
                // USB appears only on Unix, where a USB serial adapter shows up as its own port
                // type; elsewhere it goes through COM.
                if (System.Environment.OSVersion.Platform == PlatformID.Unix) list.Add(PortType.USB);
                return list.ToArray();
            }
        }

        /// <summary>
        /// Параметры, необходимые для работы устройства.
        /// </summary>
        public Parameter[] Parameters
        {
            get
            {
                // Create output list.
                List<Parameter> parameters = new List<Parameter>();

                // Return output list.
                return parameters.ToArray();
            }
            // The device has no settable parameters, so assignments are ignored.
            set { }
        }

        /// <summary>
        /// Открывает устройство.
        /// </summary>
        /// <param name="port">Порт.</param>
        public void Open(Port port)
        {
            this.Port = port;

            // Any other port type throws before IsOpen is set, so the device stays closed.
            if (this.IsPortSupported(port.Type))
            {
                // Create serial port.
                this.ComPort = new SerialPort(port.ToString())
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One,
                    ReadTimeout = 100
                };
                // Subscribe before Open so that no bytes arriving at open time go unhandled.
                this.ComPort.DataReceived += new SerialDataReceivedEventHandler(SerialPortDataReceived);

                // Open serial port.
                this.ComPort.Open();
            }
            else
            {
                throw new DeviceException("Не верный тип порта!");
            }

            // Mark IsOpen flag.
            this.IsOpen = true;
        }

        private void SerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Only character data is read; the end-of-file event type is ignored.
            if (e.EventType == SerialData.Chars)
            {
                try
                {
                    // ReadLine blocks until a newline or the 100 ms ReadTimeout. A partial line
                    // times out, the catch swallows it, and the next DataReceived event reads
                    // again.
                    string message = ComPort.ReadLine();

                    ParseCardData(message);
                }
                catch { } // IO Exception, Timeout Exception
            }
        }

        private void ParseCardData(string data)
        {
            try
            {
                // This runs on the serial port's event thread while CheckMessage and ClearMessage
                // run on the host's thread, so _message is only touched under _guard.
                lock (_guard)
                {
                    if (data.Contains("HID"))
                    {
                        // Keeps the last 6 characters after the "HID" marker, then drops trailing
                        // line-ending, space, comma and dot characters and any inner commas. A
                        // line shorter than 6 characters throws here, and the catch below ignores
                        // that line.
                        _message = data.Substring(data.Length - 6, 6).Trim(_charForTrim).Replace(",", string.Empty);
                    }
                    else if (data.Contains("Em-Marine"))
                    {

                        // Same extraction for "Em-Marine", but from the last 10 characters, so ten
                        // digits arrive with at most the trim characters around them. Lines with
                        // neither marker leave the previous _message unchanged.
                        _message = data.Substring(data.Length - 10, 10).Trim(_charForTrim).Replace(",", string.Empty);
                    }
                }
            }
            catch
            {}
        }

        /// <summary>
        /// Закрывает устройство.
        /// </summary>
        public void Close()
        {
            // Close serial port.
            if (this.IsPortSupported(this.Port.Type)) this.ComPort.Close();

            // Mark IsOpen flag.
            this.IsOpen = false;
        }

        /// <summary>
        /// Флаг, указывающий, открыт ли ресурс устройства.
        /// </summary>
        public Boolean IsOpened
        {
            get
            {
                return this.IsOpen;
            }
        }

        /// <summary>
        /// Возвращает параметры, необходимые для соответсвующего типа порта.
        /// </summary>
        /// <param name="portType">Тип порта.</param>
        /// <returns>Параметры.</returns>
        public Parameter[] GetParameters(PortType portType)
        {
            return this.Parameters;
        }

        /// <summary>
        /// Возвращает параметры по умолчанию, необходимые для соответсвующего типа порта.
        /// </summary>
        /// <param name="portType">Тип порта.</param>
        /// <returns>Параметры.</returns>
        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return this.GetParameters(portType);
        }

        /// <summary>
        /// Проверяет, поддерживает ли устройство заданый тип порта.
        /// </summary>
        /// <param name="portType">Тип порта.</param>
        /// <returns>True, если тип порта поддерживается устройством, в обратном случае - false.</returns>
        public Boolean IsPortSupported(PortType portType)
        {
            // Check all ports.
            foreach (PortType port in this.PortTypes)
            {
                // If cross, return true.
                if (port == portType) return true;
            }
            // Else return false.
            return false;
        }

        #endregion

        #region IDeviceMessage Members

        /// <summary>
        /// Событие возникает при каждом вводе данных со считывателя.
        /// </summary>
        public event StringDataInputedEventHandler StringDataInputed;
        protected void OnStringDataInputed(String message)
        {
            // The false flag passes the card number to handlers as unhandled; a handler can mark
            // it checked or discard it.
            StringDataInputedEventArgs e = new StringDataInputedEventArgs(message, false);
            // With no subscriber the card number is dropped, and CheckMessage still clears it.
            if (StringDataInputed != null) StringDataInputed(this, e);
        }

        /// <summary>
        /// Отправляет код нажатой клавиши.
        /// </summary>
        /// <param name="symbol">Нажатая клавиша.</param>
        /// <returns>True, если символ больше ничего не обрабатывает.</returns>
        public Boolean OnKeyDown(Char symbol)
        {
            // The reader takes no keyboard input, so it never consumes a key; it only enforces the
            // open state.
            if (!this.IsOpen)
                throw new DeviceException("Устройство не открыто!");

            // False means the key is left for other handlers.
            return false;
        }

        /// <summary>
        /// Проверяет сообщение, сгенерированное устройством.
        /// </summary>
        public void CheckMessage()
        {
            // Lock access.
            lock (_guard)
            {
                // Check IsOpen flag.
                if (!this.IsOpen)
                    throw new DeviceException("Устройство не открыто!");

                // If message is not empty.
                if (!String.IsNullOrEmpty(_message))
                {
                    // Invoke event.
                    OnStringDataInputed(_message);

                    // Clear message.
                    _message = String.Empty;
                }
            }
        }

        /// <summary>
        /// Очищает сообщение, сгенерированное устройством, и убирает его из очереди.
        /// Применяется, для того чтобы игнорировать сообщения, через определённый интервал времени.
        /// </summary>
        public void ClearMessage()
        {
            // Lock access.
            lock (_guard)
            {
                // Check IsOpen flag.
                if (!this.IsOpen)
                    throw new DeviceException("Устройство не открыто!");

                // Clear message.
                _message = String.Empty;
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Shared lock for the parser thread and the host calls.
        /// </summary>
        private readonly Object _guard = new Object();
        /// <summary>
        /// Holds only the latest card number; a new read before CheckMessage overwrites the one
        /// before it.
        /// </summary>
        private String _message = String.Empty;

        /// <summary>
        /// Trimmed from both ends of the extracted slice; inner commas are removed separately with
        /// Replace.
        /// </summary>
        private readonly Char[] _charForTrim = new Char[] { '\n', '\r', ' ', ',', '.' };

        #endregion
    }
}

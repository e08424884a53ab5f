/*
 * Reads weight from an МК-15 scale over a serial port by polling it on a background thread. Open
 * checks the port type, opens the port at 4800 baud with 8 data bits, even parity and one stop
 * bit, and then starts ThreadFunction. The thread and Close both use the shared _serialPort, so
 * Open must run first. Each poll discards stale input, sends one request byte, waits, and decodes
 * a two-byte reply into grams. When the weight is non-zero it raises WeightInputed on the polling
 * thread. Close closes the port, then aborts and joins the thread.
 */
#region Using directives

using System;
using System.Threading;
using System.IO.Ports;

using QuaneRen.Devices;
using QuaneRen.Devices.Scales;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

#endregion

namespace QuaneRen.Devices.Scales.MassaK {
    /// <summary>
    /// Весы Масса-К. МК-15
    /// </summary>
    public class MassaK15 : IScaleInput {
        private SerialPort _serialPort;

        private bool _isOpen;

        private Thread _scaleThread;

        /// <summary>
        /// Открывает весы
        /// </summary>
        public void Open(Port port) {
            // Only Com, and Serial on Unix, pass this check; any other type throws before an
            // existing session is touched.
            if (IsPortSupported(port.Type) == false) {
                throw new DeviceException("Некорректный тип порта..");
            }
            // An earlier session is shut down first, so a second Open does not leave an old
            // polling thread running on a replaced port.
            if (_scaleThread != null) {
                Close();
            }
            _serialPort = new SerialPort(port.ToString()) { BaudRate = 4800, DataBits = 8, Parity = Parity.Even, StopBits = StopBits.One };
            _serialPort.Open();
            // Background, so a thread still running does not keep the process alive.
            _scaleThread = new Thread(ThreadFunction) { IsBackground = true };
            _scaleThread.Start();
            // Set only after the port has opened and the thread has started; if SerialPort.Open
            // throws, IsOpened stays false.
            _isOpen = true;
        }

        /// <summary>
        /// Закрывает весы
        /// </summary>
        public void Close() {
            _serialPort.Close();
            if (_scaleThread != null) {
                if (_scaleThread.IsAlive) {
                    // Abort stops the endless polling loop, and ThreadFunction catches
                    // ThreadAbortException so the thread ends quietly; Join waits for it before
                    // the reference is dropped.
                    _scaleThread.Abort();
                    _scaleThread.Join();
                }
                _scaleThread = null;
            }
            _isOpen = false;
        }

        /// <summary>
        /// Возвращает параметры устройства
        /// </summary>
        public Parameter[] GetParameters(PortType portType) {
            // Returns an empty array for every port type, since Parameters holds no settings.
            return Parameters;
        }

        /// <summary>
        /// Возвращает параметры устройства по умолчанию
        /// </summary>
        public Parameter[] GetDefaultParameters(PortType portType) {
            return GetParameters(portType);
        }

        /// <summary>
        /// Проверяет, поддерживается ли тип порта устройством
        /// </summary>
        public bool IsPortSupported(PortType portType) {
            foreach (PortType pt in PortTypes) {
                if (pt == portType) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Системное имя устройства
        /// </summary>
        public string DeviceName => "massa_k_mk_15";

        /// <summary>
        /// Пользовательское имя устройства
        /// </summary>
        public string DeviceFriendlyName => "Масса-К v. МК-15";

        /// <summary>
        /// Порт типа устройства по умолчанию
        /// </summary>
        public Port DefaultPort => new Port(PortType.Com, Environment.OSVersion.Platform == PlatformID.Unix ? 0 : 1);

        /// <summary>
        /// Поддерживаемые типы портов
        /// </summary>
        public PortType[] PortTypes {
            get {
                var portTypes = new System.Collections.Generic.List<PortType>
                                    {
                                        PortType.Com
                                    };
                // Serial is offered only on Unix; Com is offered everywhere.
                if (Environment.OSVersion.Platform == PlatformID.Unix) {
                    portTypes.Add(PortType.Serial);
                }
                return portTypes.ToArray();
            }
        }

        /// <summary>
        /// Пареметры
        /// </summary>
        public Parameter[] Parameters {
            // Returns a new empty array on each read; the setter discards whatever is assigned.
            get { return new Parameter[0]; }
            set { }
        }

        /// <summary>
        /// Открыта ли связь с устройством
        /// </summary>
        public bool IsOpened => _isOpen;

        /// <summary>
        /// Возникает при получении данных
        /// </summary>
        public event WeightInputedEventHandler WeightInputed;

        /// <summary>
        /// Возникает при получении данных
        /// </summary>
        protected void OnWeightInputed(Quantity weight) {
            // Called from the polling thread, so handlers run there and not on the thread that
            // called Open.
            WeightInputedEventArgs args = new WeightInputedEventArgs(weight);
            if (WeightInputed != null)
                WeightInputed(this, args);
        }

        /// <summary>
        /// Функция потока
        /// </summary>
        protected void ThreadFunction() {
            try {
                while (true) {
                    try {
                        try {
                            // Drops bytes left over from earlier polls, so the two bytes counted
                            // below belong to this request.
                            ClearBufer();
                            var bts = new byte[2];
                            // Sends the single byte 69, which is the same value as
                            // MassaKScaleInputProtocol.Command.GetDisplayWeight.
                            _serialPort.Write(new byte[] {69}, 0, 1);
                            Thread.Sleep(100);
                            int newBytes = _serialPort.BytesToRead;
                            // Only a reply of exactly two bytes is decoded. Fewer or more bytes
                            // within the 100 ms wait skip this cycle, and the next ClearBufer
                            // discards them.
                            if (newBytes == 2) {
                                _serialPort.Read(bts, 0, newBytes);
                                // Builds a 16-bit binary string with the second byte as the high
                                // half; for bts = {0x34, 0x82} it is "1000001000110100".
                                string bits = Convert.ToString(bts[1], 2).PadLeft(8, '0') +
                                            Convert.ToString(bts[0], 2).PadLeft(8, '0');

                                // Drops the top bit of the high byte, leaving 15 bits; the example
                                // becomes "000001000110100".
                                bits = bits.Remove(0, 1);

                                // Parses the 15 bits as grams; the example gives 0x0234, which is
                                // 564.
                                var weight = (uint) (Convert.ToInt32(bits, 2));
                                // A zero reading raises no event.
                                if (weight != 0) {
                                    OnWeightInputed(new Quantity(weight, Quantity.QuantityTypes.Gramm));
                                }
                            }
                        } catch (Exception ex) {
                            // An error in one cycle is logged and polling continues.
                            Log.Write(ex, this);
                        }
                    } finally {
                        // Runs after every cycle, failed ones included, so together with the
                        // earlier 100 ms wait each poll takes at least about 200 ms.
                        Thread.Sleep(100);
                    }
                }
            } catch (ThreadAbortException) {
            } catch (Exception ex) {
                // Any other exception that escapes the loop is logged and ends the thread.
                Log.Write(ex, this);
            }
        }

        /// <summary>
        /// Reads and discards everything currently buffered; it does not wait for more bytes to
        /// arrive.
        /// </summary>
        private void ClearBufer() {
            int bytesToRead = _serialPort.BytesToRead;
            if (bytesToRead > 0) {
                byte[] result = new byte[bytesToRead];
                _serialPort.Read(result, 0, bytesToRead);}
        }
    }
}

/*
 * Reads weight from a КАСПИЙ-АВТЕЛИ-305 scale over a serial port. MassaKScaleInput is the
 * device-facing class: Open connects a MassaKScaleInputProtocol and starts a background thread. On
 * each cycle that thread sends the GetTotal command, reads the six-digit reply and raises
 * WeightInputed when the grams are non-zero. MassaKScaleInputProtocol owns the SerialPort, frames
 * the commands and decodes the replies; it throws DeviceException when it is not open or a reply
 * is short. Close disconnects the port, then aborts and joins the thread.
 */
#region Using directives

using System;
using System.Threading;

using QuaneRen.Devices;
using QuaneRen.Devices.Scales;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

#endregion

namespace QuaneRen.Devices.Scales.MassaK {

    /// <summary>
    /// КАСПИЙ-АВТЕЛИ-305
    /// </summary>
    public class MassaKScaleInput : IScaleInput {
        /// <summary>
        /// Тред
        /// </summary>
        private Thread _scaleThread;

        /// <summary>
        /// One protocol object serves the whole life of this instance. Each Open reconnects it, and
        /// it also serves as the lock that keeps a command together with its reply.
        /// </summary>
        private readonly MassaKScaleInputProtocol _scale = new MassaKScaleInputProtocol();

        /// <summary>
        /// True from a successful Open until Close.
        /// </summary>
        private bool _isOpen;

        #region IScaleInput Members

        /// <summary>
        /// Системное имя устройства
        /// </summary>
        public string DeviceName => "E4468FDF-30ED-4414-BF9F-B62E6D7AD356";

        /// <summary>
        /// Пользовательское имя устройства
        /// </summary>
        public string DeviceFriendlyName => CultureStrings.MassaKScaleInputFriendlyName;

        /// <summary>
        /// Порт типа устройства по умолчанию
        /// </summary>
        public Port DefaultPort => new Port(PortType.Com, Environment.OSVersion.Platform == PlatformID.Unix ? 0 : 1);

        /// <summary>
        /// Поддерживаемые типы портов
        /// </summary>
        public PortType[] PortTypes {
            get {
                var portTypes = new System.Collections.Generic.List<PortType> {PortType.Com};
                if (Environment.OSVersion.Platform == PlatformID.Unix) {
                    portTypes.Add(PortType.Serial);
                }
                return portTypes.ToArray();
            }
        }

        /// <summary>
        /// Открывает весы
        /// </summary>
        public void Open(Port port) {
            // Closes an earlier session first, so its polling thread does not keep running
            // alongside the new one.
            if (_scaleThread != null) {
                Close();
            }
            // Connect runs before the thread starts; if it throws, no thread is started and
            // IsOpened is not set.
            _scale.Connect(port);
            _scaleThread = new Thread(ThreadFunction) { IsBackground = true };
            _scaleThread.Start();
            _isOpen = true;
        }

        /// <summary>
        /// Закрывает весы
        /// </summary>
        public void Close() {
            _scale.Disconnect();
            if (_scaleThread != null) {
                if (_scaleThread.IsAlive) {
                    // ThreadFunction catches the ThreadAbortException, so the abort ends the loop
                    // without logging; Join waits for the thread to finish.
                    _scaleThread.Abort();
                    _scaleThread.Join();
                }
                _scaleThread = null;
            }
            _isOpen = false;
        }

        /// <summary>
        /// Параметры устройтсва
        /// </summary>
        public Parameter[] Parameters {
            // Always returns an empty array; assignments are ignored.
            get { return new Parameter[0]; }
            set { }
        }

        /// <summary>
        /// Событие - весы получили вес
        /// </summary>
        public event WeightInputedEventHandler WeightInputed;

        /// <summary>
        /// Событие - весы получили вес
        /// </summary>
        protected void OnWeightInputed(Quantity weight) {
            // Called from the polling thread, so handlers run there.
            WeightInputedEventArgs args = new WeightInputedEventArgs(weight);
            if (WeightInputed != null)
                WeightInputed(this, args);
        }

        /// <summary>
        /// Возвращает параметры устройства
        /// </summary>
        public Parameter[] GetParameters(PortType portType) {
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
        /// Открыта ли связь с устройством
        /// </summary>
        public bool IsOpened => _isOpen;

        #endregion

        /// <summary>
        /// Функция потока
        /// </summary>
        protected void ThreadFunction() {
            try {
                while (true) {
                    try {
                        uint weight;
                        // The lock keeps the command and the read of its reply together against
                        // any other code that locks the same protocol object.
                        lock (_scale) {
                            // GetTotal goes out as three bytes: two zeros, then the command value
                            // 3.
                            _scale.SendCommand(MassaKScaleInputProtocol.Command.GetTotal);
                            weight = _scale.GetData();
                        }
                        // Zero readings are not reported.
                        if (weight != 0) {
                            OnWeightInputed(new Quantity(weight, Quantity.QuantityTypes.Gramm));
                        }
                    } catch (DeviceException) {
                    } catch (FormatException) {
                    } catch (System.IO.IOException) { }
                    // Reached after both successful and failed cycles. A timeout or short reply
                    // (DeviceException), a non-digit reply (FormatException) or a port error
                    // (IOException) is dropped silently, and the next poll follows 100 ms later.
                    Thread.Sleep(100);
                }
            } catch (ThreadAbortException) {
            } catch (Exception ex) {
                // Any other exception is logged and ends polling.
                Log.Write(ex, this);
            }
        }
    }

    // Класс взаимодействия с весами КАСПИЙ-АВТЕЛИ-305
    internal class MassaKScaleInputProtocol {
        /// <summary>
        /// Each value is the byte sent on the wire. SendCommand puts it after two zero bytes;
        /// SendCommand1B sends it alone.
        /// </summary>
        public enum Command : byte {
            SetTare = 1,

            SetPrice = 2,

            GetTotal = 3,

            /// <summary>
			/// Запрос состояния
			/// </summary>
            GetState = 68,

            /// <summary>
			/// Запрос веса нетто
			/// </summary>
            GetDisplayWeight = 69
        }

        /// <summary>
        /// Состояние весов
        /// </summary>
        public enum StateFlag {
            SfWeighingCompleted = 0x80
        }

        /// <summary>
        /// Kept by Connect so that Disconnect can check which kind of port to close.
        /// </summary>
        protected Port Port;

        /// <summary>
        /// COM-порт, если используется
        /// </summary>
        protected System.IO.Ports.SerialPort ComPort;

        /// <summary>
        /// Guards SendCommand, SendCommand1B and GetData. Connect sets it after the port opens, and
        /// Disconnect clears it.
        /// </summary>
        private bool _isOpen;

        /// <summary>
        /// Устройство открыто?
        /// </summary>
        public bool IsOpen => _isOpen;

        /// <summary>
        /// Открывает связь с весами
        /// </summary>
        public void Connect(Port port) {
            Port = port;
            // Only Com and Serial are accepted; Port is stored even when this throws.
            if ((port.Type != PortType.Com) && (port.Type != PortType.Serial)) {
                throw new DeviceException(CultureStrings.PortTypeCorrupt);
            }
            ComPort = new System.IO.Ports.SerialPort(port.ToString());

            ComPort.BaudRate = 4800;
            ComPort.DataBits = 8;
            ComPort.Parity = System.IO.Ports.Parity.Even;
            ComPort.StopBits = System.IO.Ports.StopBits.One;
            // Each Read in GetData waits at most 500 ms for a byte, then throws TimeoutException.
            ComPort.ReadTimeout = 500;

            ComPort.Open();
            _isOpen = true;
        }

        /// <summary>
        /// Закрывает связь с весами
        /// </summary>
        public void Disconnect() {
            // Only the serial port types open ComPort in Connect, so only they have a port to
            // close.
            if ((Port.Type == PortType.Com) || (Port.Type == PortType.Serial)) {
                ComPort.Close();
            }
            _isOpen = false;
        }

        /// <summary>
        /// Посылает команду
        /// </summary>
        public void SendCommand(Command cmd) {
            if (!IsOpen) {
                throw new DeviceException(CultureStrings.DeviceNotOpen);
            }

            // Two zero bytes followed by the command byte; GetTotal goes out as 00 00 03.
            byte[] commandsBuffer = {0x00, 0x00, (byte) cmd};
            ComPort.Write(commandsBuffer, 0, commandsBuffer.Length);
        }

        /// <summary>
        /// Передает 1-байтовую команду
        /// </summary>
        public void SendCommand1B(Command cmd) {
            if (!IsOpen) {
                throw new DeviceException(CultureStrings.DeviceNotOpen);
            }

            // The command byte is sent with no zero prefix, e.g. 69 for GetDisplayWeight.
            byte[] commandsBuffer = {(byte) cmd};
            ComPort.Write(commandsBuffer, 0, commandsBuffer.Length);
        }

        /// <summary>
        /// Получает запрошенную величину и возвращает ее
        /// </summary>
        public uint GetData() {
            if (!IsOpen) {
                throw new DeviceException(CultureStrings.DeviceNotOpen);
            }

            var buff = new byte[1];
            string data = "";
            string revData = "";
            // The reply is six bytes, each holding one decimal digit.
            ulong counter = 6;

            // Waits for each byte up to ReadTimeout; a timeout leaves the reply incomplete.
            try {
                // Stops after six bytes, or earlier if a Read returns no byte or times out.
                while ((counter > 0) && (ComPort.Read(buff, 0, 1) == 1)) {
                    // Adding 48 turns a digit value from 0 to 9 into its ASCII character. A byte
                    // above 9 gives a non-digit, and uint.Parse below then throws FormatException.
                    data += System.Text.Encoding.ASCII.GetString(new byte[] { (byte)(buff[0] + 48) });
                    counter--;
                }
            } catch (TimeoutException) { }
            
            // If any byte is missing, counter stays above zero and the partial digits are
            // discarded.
            if (counter > 0) {
                throw new DeviceException(CultureStrings.AnswerNotRecived);
            }
            else {
                // The digits arrive least significant first, so they are reversed: bytes
                // 5,4,3,0,0,0 give "543000", which becomes "000345" and parses as 345.
                for(int i = 0; i < data.Length; i++) {
                    revData += data[data.Length - 1 - i];
                }
                
                return uint.Parse(revData);
            }

        }

        /// <summary>
        /// Получает 2-байтовую команду и возвращает ее
        /// </summary>
        public uint GetData2B() {
            // Reads two bytes that are already in the input buffer, low byte first. It does not
            // wait, and it throws DeviceException if either byte has not arrived yet. Unlike the
            // other reads, it does not check IsOpen.
            byte[] buff = new byte[1];
            if ((ComPort.BytesToRead <= 0) || (ComPort.Read(buff, 0, 1) < 1)) {
                throw new DeviceException(CultureStrings.AnswerNotRecived);
            }
            var res = (uint)buff[0];
            if ((ComPort.BytesToRead <= 0) || (ComPort.Read(buff, 0, 1) < 1)) {
                throw new DeviceException(CultureStrings.AnswerNotRecived);
            }
            // The second byte is the high half: 0x10 followed by 0x02 gives 0x0210, which is 528.
            res |= ((uint)buff[0]) << 8;
            return res;
        }
    }
}

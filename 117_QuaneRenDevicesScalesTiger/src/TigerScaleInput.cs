using System;
using System.Collections.Generic;
using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Globals;

namespace QuaneRen.Devices.Scales.Tiger
{
    /// <summary>
    /// Polls the scale on a background thread and raises WeightInputed for every nonzero reading.
    /// </summary>
    public class TigerScaleInput : IScaleInput
    {
        Thread _scaleThread;
        readonly TigerScaleInputProtocol _scale = new TigerScaleInputProtocol();
        bool _isOpen;

        #region IDevice mепбйт

        /// <summary>
        /// Get device guid
        /// </summary>
        public string DeviceName
        {
            // This fixed identifier is returned as the device name, so it must stay unchanged for
            // the driver to be recognized by the same name.
            get { return "7193713C-FBC7-4c46-99A1-09AEE29B81AB"; }
        }

        /// <summary>
        /// Get driver friendly name
        /// </summary>
        public string DeviceFriendlyName
        {
            get { return TigerStrings.GetString((int) Message.ToledoTiger15FriendlyName); }
        }

        /// <summary>
        /// Get default port 
        /// </summary>
        public Port DefaultPort
        {
            get
            {
                // On Unix the default serial port number is 0, elsewhere it is 1.
                return new Port(PortType.Serial, Environment.OSVersion.Platform == PlatformID.Unix ?
                    0 :
                    1);
            }
        }

        /// <summary>
        /// Get supported port types 
        /// </summary>
        public PortType[] PortTypes
        {
            get
            {
                var portTypes = new List<PortType>(new[]
                    {
                        PortType.Serial
                    });
                // USB is offered only on Unix; on other platforms only serial is supported.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    portTypes.Add(PortType.USB);
                return portTypes.ToArray();
            }
        }

        /// <summary>
        /// Open device
        /// </summary>
        /// <param name="port">Port definition</param>
        public void Open(Port port)
        {
            // Reopening first stops the running poll thread and disconnects, so only one thread
            // ever polls the port.
            if (_scaleThread != null)
                Close();
            _scale.Connect(port);
            _scaleThread = new Thread(ThreadFunction) {IsBackground = true};
            _scaleThread.Start();
            // The flag is set only after Connect succeeds; if Connect throws, the driver stays
            // closed.
            _isOpen = true;
        }

        /// <summary>
        /// Close the device
        /// </summary>
        public void Close()
        {
            // Disconnecting before aborting the thread can make a blocked read in the poll loop
            // fail, so the thread stops sooner.
            _scale.Disconnect();
            if (_scaleThread != null)
            {
                if (_scaleThread.IsAlive)
                {
                    // Join waits until the abort has been handled, so no weight event fires after
                    // Close returns.
                    _scaleThread.Abort();
                    _scaleThread.Join();
                }
                _scaleThread = null;
            }
            _isOpen = false;
        }

        /// <summary>
        /// Get/Set device parameters
        /// </summary>
        public Parameter[] Parameters
        {
            // The driver has no settings: reading gives an empty array, and writing is ignored.
            get { return new Parameter[] { }; }
            set
            {
            }
        }
        #endregion

        #region IScaleInput mепбйт

        /// <summary>
        /// Событие появления полезного веса
        /// </summary>
        public event WeightInputedEventHandler WeightInputed;

        /// <summary>
        /// Формирование&nbsp;вызова&nbsp;события появления полезного веса
        /// </summary>
        /// <param name="weight">Вес</param>
        protected void OnWeightInputed(Globals.Units.Quantity weight)
        {
            // The handler is copied to a local first so an unsubscribe on another thread cannot
            // null it between the check and the call.
            var eventHandler = WeightInputed;
            var args = new WeightInputedEventArgs(weight); 
            if (eventHandler != null)
                eventHandler(this, args);
        }
        #endregion

        /// <summary>
        /// Получить параметры драйвера
        /// </summary>
        /// <param name="portType">Тип порта</param>
        /// <returns>Структура параметров драйвера</returns>
        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        /// <summary>
        /// Получить параметры по умолчанию
        /// </summary>
        /// <param name="portType">Тип порта</param>
        /// <returns>Структура параметров драйвера</returns>
        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        /// <summary>
        /// Проверка существования поддержки данного типа порта
        /// </summary>
        /// <param name="portType">Тип порта</param>
        /// <returns>Истина, если поддержка есть</returns>
        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType portTyp in PortTypes)
                if (portTyp == portType)
                    return true;
            return false;
        }

        /// <summary>
        /// Открыт ли текущий драйвер
        /// </summary>
        public bool IsOpened
        {
            get { return _isOpen; }
        }

        /// <summary>
        /// Опрашивает весы
        /// </summary>
        protected void ThreadFunction()
        {
            // Runs until the thread is aborted; any other unexpected exception is logged and ends
            // polling.
            try
            {
                for (; ; )
                {
                    try
                    {
                        _scale.SendCommand(TigerScaleInputProtocol.Command.Draw100);
                        uint weight = _scale.GetData();
                        // A zero reading raises no event.
                        if (weight != 0)
                            OnWeightInputed(new Globals.Units.Quantity(weight, Globals.Units.Quantity.QuantityTypes.Weight));
                    }
                    catch (DeviceException)
                    {
                    }
                    // This pause sets the interval between polls to roughly 100 ms plus the
                    // exchange time.
                    Thread.Sleep(100);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)  // catch any exception
            {
                Log.Write(ex, this);
            }
        }
    }
}

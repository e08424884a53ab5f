/*
 * A card-reader device on top of DeviceImpl that accepts only COM ports, gets its port from an
 * injected factory, and relays the port's connection and data events. SetFactory must be called
 * before Open, because CreateComPort throws when no factory is registered; the factory and most
 * settings can only be changed while the device is closed. During Open the base class calls
 * CreateComPort and then PortPreOpen, which hooks the port's Connected, Disconnected and
 * BinaryDataInputed events; Close unhooks them in PortPostClose. Bytes pushed by the port go
 * straight through ProcessBuffer and FlushMessage, so subscribers get StringDataInputed without
 * calling CheckMessage.
 */
using System;
using QuaneRen.Devices.IO;
using QuaneRen.Globals;

namespace QuaneRen.Devices.CompositeDevice
{
    /// <summary>
    /// ID card reader.
    /// 빌딩블록 : ID card reader
    /// </summary>
    public sealed class Buu : DeviceImpl, IPortFactorySupport, IConnectionStateNotify, IDeviceMessageNotify
    {
        #region Fields
        /// <summary>
        /// Set only through SetFactory while closed; a new port is created from it on every Open.
        /// </summary>
        private ICOMPortFactory comPortFactory;
        /// <summary>
        /// Starts true, but CreateComPort and PortPreOpen overwrite it from the capabilities of the
        /// port actually created.
        /// </summary>
        private bool useConnectionNotification = true;
        #endregion
        #region Event
        /// <summary>
        /// One lock object serves the accessors of both events, so adding and removing Connected
        /// and Disconnected subscribers is serialized.
        /// </summary>
        private object eventGuard = new Object();
        private EventHandler<EventArgs> connectedHandler;
        /// <summary>
        /// Connected 에 대한 구독자가 추가되거나 제거될때 호출된다.
        /// </summary>
        /// <param name="sender">이벤트를 발생시킨 오브젝트</param>
        /// <param name="args">이벤트에 해당하는 EventArgs 파생클래스 객체</param>
        public event EventHandler<EventArgs> Connected
        {
            add
            {
                lock (eventGuard)
                {
                    connectedHandler += value;
                }
            }
            remove
            {
                lock (eventGuard)
                {
                    connectedHandler -= value;
                }
            }
        }
        private EventHandler<EventArgs> disconnectedHandler;
        /// <summary>
        /// Disconnected 에 대한 구독자가 추가되거나 제거될때 호출된다.
        /// </summary>
        /// <param name="sender">이벤트를 발생시킨 오브젝트</param>
        /// <param name="args">이벤트에 해당하는 EventArgs 파생클래스 객체</param>
        public event EventHandler<EventArgs> Disconnected
        {
            add
            {
                lock (eventGuard)
                {
                    disconnectedHandler += value;
                }
            }
            remove
            {
                lock (eventGuard)
                {
                    disconnectedHandler -= value;
                }
            }
        }
        #endregion
        #region IPortFactorySupport Members
        public void SetFactory(ICOMPortFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }
            if (IsOpened)
            {
                throw new DeviceException(CultureStrings.ParamSetInvalidIsOpened);
            }
            comPortFactory = factory;
        }
        #endregion
        #region IDeviceBase Members
        /// <summary>
        /// Rejects non-COM ports with a message naming the port type, before the base Open creates
        /// any port.
        /// </summary>
        public override void Open(Port port)
        {
            if (port.Type != PortType.COM)
            {
                throw new DeviceException(String.Format(CultureStrings.InvalidPortType, port.Type));
            }
            base.Open(port);
        }
        #endregion
        #region IDeviceIdentity Members
        public override string DeviceName
        {
            get
            {
                return "53E047B5-AB2B-4a48-BD56-A807817D43F7";
            }
        }
        public override string DeviceFriendlyName
        {
            get
            {
                return CultureStrings.BUUDeviceFriendlyName;
            }
        }
        #endregion
        #region IDeviceSettings Members
        public override Port DefaultPort
        {
            // Returns a new Port on each read, COM number 1.
            get { return new Port(PortType.COM, 1); ; }
        }
        public override PortType[] PortTypes
        {
            get { return new PortType[] { PortType.COM }; }
        }
        /// <summary>
        /// The getter reports parameters for the default port type (COM), whatever port is open;
        /// the setter writes into the Settings shared with the base class and is refused while
        /// open.
        /// </summary>
        public override Globals.Parameter[] Parameters
        {
            get
            {
                return GetParameters(DefaultPort.Type);
            }
            set
            {
                if (IsOpened)
                {
                    throw new DeviceException(CultureStrings.ParamSetInvalidIsOpened);
                }
                Settings.Parameters = value;
            }
        }
        #endregion
        #region IDevice Members
        public override Globals.Parameter[] GetParameters(PortType portType)
        {
            return Settings.GetParameters(portType);
        }
        public override Globals.Parameter[] GetDefaultParameters(PortType portType)
        {
            return Settings.GetDefaultParameters(portType);
        }
        /// <summary>
        /// COM is the only supported type; CheckPortSupported and Open both rely on this.
        /// </summary>
        public override bool IsPortSupported(PortType portType)
        {
            if (portType == PortType.COM)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region IConnectionStateNotify Members
        public bool IsConnectionNotificationSupported
        {
            get
            {
                return true;
            }
        }
        public bool UseConnectionNotification
        {
            get
            {
                return useConnectionNotification;
            }
            // The value is stored even while the port is open, but CreateComPort and PortPreOpen
            // may replace it at the next Open.
            set
            {
                if (IsConnectionNotificationSupported == false)
                {
                    if (value)
                    {
                        throw new DeviceException(CultureStrings.NotificationNotSupported);
                    }
                }
                useConnectionNotification = value;
            }
        }
        #endregion
        #region IMessageNotify Members
        public bool IsMessageNotificationSupported
        {
            get
            {
                return true;
            }
        }
        private bool useMessageNotification = true;
        /// <summary>
        /// Applied to a port only when CreateComPort builds it, which is why a change is refused
        /// while the device is open.
        /// </summary>
        public bool UseMessageNotification
        {
            get
            {
                return useMessageNotification;
            }
            set
            {
                if (IsOpened)
                {
                    throw new DeviceException(CultureStrings.ParamSetInvalidIsOpened);
                }
                useMessageNotification = value;
            }
        }
        #endregion
        /// <summary>
        /// Called by the base Open before any port is created, so an unsupported type fails without
        /// touching the factory.
        /// </summary>
        protected override void CheckPortSupported(PortType portType)
        {
            if (IsPortSupported(portType) == false)
            {
                throw new DeviceException(String.Format(CultureStrings.InvalidPortType, portType));
            }
        }
        /// <summary>
        /// Passes the message-notification choice to the new port. A port that does not implement
        /// IPortMessageNotify also has connection notification turned off here.
        /// </summary>
        protected override IComPort CreateComPort()
        {
            if (comPortFactory == null)
            {
                throw new DeviceException(CultureStrings.COMPortFactoryNotRegistered);
            }
            IComPort port = comPortFactory.Create();
            IPortMessageNotify portNotify = port as IPortMessageNotify;
            if (portNotify != null)
            {
                portNotify.UseMessageNotification = useMessageNotification;
            }
            else
            {
                useConnectionNotification = false;
            }
            return port;
        }
        /// <summary>
        /// Runs before the port is initialised and opened, so the handlers are in place before the
        /// port can raise anything. The device copies the port's own connection-notification
        /// support and switches it on in the port. The handlers are attached whether or not that
        /// support is reported.
        /// </summary>
        override protected void PortPreOpen(IComPort comPort)
        {
            IConnectionStateNotify stateNotify = comPort as IConnectionStateNotify;
            IPortMessageNotify messageNotify = comPort as IPortMessageNotify;
            if (stateNotify != null)
            {
                useConnectionNotification = stateNotify.IsConnectionNotificationSupported;
                if (stateNotify.IsConnectionNotificationSupported)
                {
                    stateNotify.UseConnectionNotification = true;
                }
                stateNotify.Connected += OnConnected;
                stateNotify.Disconnected += OnDisconnected;
            }
            if (messageNotify != null)
            {
                messageNotify.BinaryDataInputed += OnBinaryDataInputed;
            }
        }
        /// <summary>
        /// Mirrors PortPreOpen on the port that was just closed. Each Open builds a new port, so
        /// without this the old port would keep calling back into this device.
        /// </summary>
        override protected void PortPostClose(IComPort comPort)
        {
            IConnectionStateNotify stateNotify = comPort as IConnectionStateNotify;
            IPortMessageNotify messageNotify = comPort as IPortMessageNotify;
            if (stateNotify != null)
            {
                stateNotify.Connected -= OnConnected;
                stateNotify.Disconnected -= OnDisconnected;
            }
            if (messageNotify != null)
            {
                messageNotify.BinaryDataInputed -= OnBinaryDataInputed;
            }
        }
        /// <summary>
        /// Re-raises the port's event with the device as sender, so subscribers see the device
        /// rather than the port object.
        /// </summary>
        private void OnConnected(object sender, EventArgs args)
        {
            if (connectedHandler != null)
            {
                connectedHandler(this, args);
            }
        }
        private void OnDisconnected(object sender, EventArgs args)
        {
            if (disconnectedHandler != null)
            {
                disconnectedHandler(this, args);
            }
        }
        /// <summary>
        /// Turns the pushed bytes into card codes and raises StringDataInputed for each one at
        /// once, on whatever thread the port raises its event.
        /// </summary>
        private void OnBinaryDataInputed(object sender, BinaryDataInputedEventArgs args)
        {
            ProcessBuffer(args.Data);
            FlushMessage();
        }
    }
}

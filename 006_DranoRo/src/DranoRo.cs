/*
 * Defines a kiosk server and the client it creates for each accepted socket. The server keeps one
 * Settings object and lets callers read or replace its parameter array. It passes that same object
 * to every client, so a replacement made through the server is visible to clients already created.
 * Clients identify themselves by their remote IP address.
 */
using System;
using QuaneRen.Devices;
using QuaneRen.Devices.Kiosks;
using QuaneRen.Globals;

namespace DranoRo
{
    #region Client
    public class PriceCheckerClient : KioskClient
    {
        internal Settings Settings
        {
            set { _settings = value; }
        }

        private Settings _settings;

        #region Constructor
        public PriceCheckerClient(SocketClient socketClient)
            : base(socketClient, true)
        {
        }
        #endregion

        /// <summary>
        /// Returns true on every call without doing any other work.
        /// </summary>
        protected override Boolean ProcessCycle()
        {
            return true;
        }

        public override String StationID
        {
            get
            {
                try
                {
                    // Only the remote IP address is used, so two connections from one host share
                    // an ID. Any exception while reading the endpoint yields an empty string
                    // instead.
                    return SocketClient.RemoteEndPoint.Address.ToString();
                }
                catch (Exception)
                {
                    return String.Empty;
                }
            }
        }
    }
    #endregion

    #region Server
    public class PriceCheckerServer : KioskServer
    {
        #region Private fields

        /// <summary>
        /// Created with default parameters and shared by reference with every client.
        /// </summary>
        private readonly Settings _settings = new Settings();

        #endregion

        #region Public properties

        public override Boolean IsServerBasketMode
        {
            get { return false; }
        }

        public override String DeviceName
        {
            get { return "NEWLAND-PRICECHECKER"; }
        }

        public override String DeviceFriendlyName
        {
            get { return "Сервер киосков NewLand"; }
        }

        public override Port DefaultPort
        {
            // A new Port is built on each read: TCP, port 9101, host 127.0.0.1.
            get { return new Port(PortType.Tcp, 9101, "127.0.0.1"); }
        }

        public override Parameter[] Parameters
        {
            get { return _settings.Parameters; }
            set { _settings.Parameters = value; }
        }

        /// <summary>
        /// Unsupported port types throw DeviceException. Otherwise this returns the current,
        /// possibly replaced array.
        /// </summary>
        public override Parameter[] GetParameters(PortType portType)
        {
            if (!IsPortSupported(portType))
                throw new DeviceException(String.Format("Порт типа '{0}' не поддерживается", portType));
            return _settings.Parameters;
        }

        public override Parameter[] GetDefaultParameters(PortType portType)
        {
            if (!IsPortSupported(portType))
                throw new DeviceException(String.Format("Порт типа '{0}' не поддерживается", portType));
            return Settings.DefaultParameters;
        }
        #endregion

        #region Private methods
        protected override KioskClient CreateKioskClient(SocketClient socketClient)
        {
            PriceCheckerClient client = new PriceCheckerClient(socketClient);
            client.Settings = _settings;
            return client;
        }
        #endregion
    }
    #endregion
}

/*
 * Defines a device driver that works only through a COM port. Each member that takes a port type
 * checks it with IsPortSupported and throws DeviceException for any other type, and Open checks
 * the port before passing it to the base class. Parameter reads and writes go to the Settings
 * object. Writes are refused while the device is open.
 */
namespace QuaneRen.Devices.CompositeDevice
{
    #region Using Directives

    using System;
    using QuaneRen.Devices;
    using QuaneRen.Devices.IO;
    using QuaneRen.Devices.IO.COMPort;
    using QuaneRen.Globals;

    #endregion

    #region UKU

    /// <summary>
    /// Устройство с замком и индикатором
    /// </summary>
    public sealed class UKU : DeviceImpl
    {
        #region IDriver Members

        // Открывает драйвер
        public override void Open(Port port)
        {
            // The type is checked before base.Open, so a non-COM port is refused before the base
            // class does anything with it.
            if (port.Type != PortType.COM)
            {
                throw new DeviceException(
                    string.Format(
                    CultureStrings.InvalidPortType,
                    port.Type.ToString()));
            }

            base.Open(port);
        }

        // Имя устройства, под которым регистрируется драйвер 
        // в Менеджере драйверов
        public override string DeviceName
        {
            get
            {
                return "C6E17088-518E-4f8a-9B50-D80170B1BE5E";
            }
        }

        // Отображаемое имя устройства
        public override string DeviceFriendlyName
        {
            get
            {
                return CultureStrings.UKUDeviceFriendlyName;
            }
        }

        // Порт подключения устройства по умолчанию
        public override Port DefaultPort
        {
            get
            {
                // The default is COM port number 1.
                return new Port(PortType.COM, 1);
            }
        }

        // Список поддерживаемых типов портов
        public override PortType[] PortTypes
        {
            get
            {
                return new PortType[] { PortType.COM };
            }
        }

        // Параметры драйвера
        public override Parameter[] Parameters
        {
            get
            {
                // This uses the default port's type, COM, for which IsParameterSupported keeps
                // every key, so the full set of current values comes back.
                return GetParameters(DefaultPort.Type);
            }
            set
            {
                // Parameters can change only while the device is closed; an open device throws
                // DeviceException and no value is copied.
                if (IsOpened)
                {
                    throw new DeviceException(
                        CultureStrings.ParamSetInvalidIsOpened);
                }

                // Values are copied by key onto the existing entries, so unknown keys in value are
                // ignored.
                Settings.Parameters = value;
            }
        }

        public override Parameter[] GetParameters(PortType portType)
        {
            // Both lookups throw DeviceException for any port type other than COM before they
            // reach Settings.
            CheckPortSupported(portType);
            return Settings.GetParameters(portType);
        }

        public override Parameter[] GetDefaultParameters(PortType portType)
        {
            CheckPortSupported(portType);
            return Settings.GetDefaultParameters(portType);
        }

        #endregion

        #region Реализация

        #region Inherited

        // Возвращает true если порт поддерживается драйвером.
        public override bool IsPortSupported(PortType portType)
        {
            if (portType == PortType.COM)
            {
                return true;
            }

            return false;
        }

        // создает COM порт
        protected override IComPort CreateComPort()
        {
            // Returns a new ComPort on every call.
            return new ComPort();
        }

        protected override void CheckPortSupported(PortType portType)
        {
            if (!IsPortSupported(portType))
            {
                throw new DeviceException(
                    string.Format(
                    CultureStrings.InvalidPortType,
                    portType.ToString()));
            }
        }

        #endregion

        #endregion
    }

    #endregion
}

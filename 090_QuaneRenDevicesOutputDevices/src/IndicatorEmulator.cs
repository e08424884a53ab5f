/*
 * Stands in for a one-row, 20-character COM-port indicator without touching any hardware. Open
 * only checks that the port type is COM and sets a flag, and Close clears it. Every display call
 * first runs CheckOpened, so it throws a DeviceException before Open or after Close and otherwise
 * does nothing. There are no parameters, and assigning them is rejected while the device is open.
 */
using System;
using QuaneRen.Globals;

namespace QuaneRen.Devices.OutputDevices
{
    public class IndicatorEmulator : IIndicator
    {
        /// <summary>
        /// Set only by Open and cleared by Close; it is the only state the emulator keeps, and
        /// CheckOpened reads it through IsOpened.
        /// </summary>
        private bool isOpened = false;

        #region Реализация интерфейса индикатора

        /// <summary>
        /// Like every display method here, the message is discarded; the call only enforces that
        /// the device is open.
        /// </summary>
        public void SetDefaultMessage(string message)
        {
            CheckOpened();
        }

        public void SetDefaultMessage(string message, int row)
        {
            CheckOpened();
        }

        public void SetDefaultMessage(string[] messages)
        {
            CheckOpened();
        }

        public void ShowMessage(string message)
        {
            CheckOpened();
        }
        public void ShowMessage(string message, int row)
        {
            CheckOpened();
        }

        public void ShowMessage(string[] messages)
        {
            CheckOpened();
        }

        public void Clear()
        {
            CheckOpened();
        }

        /// <summary>
        /// One row is reported although the array overloads accept any number of messages, since
        /// none of them is shown.
        /// </summary>
        public int RowCount
        {
            get
            {
                return 1;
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

        #region Peализация интерфейса устройства

        public string DeviceName
        {
            get
            {
                //Guid текущей версии драйвера
                return "8A81EB89-6E24-40ed-BF4D-BC590B31E460";
            }
        }

        public string DeviceFriendlyName
        {
            get
            {
                return CultureStrings.EmuIndicatorFriendlyName;
            }
        }

        public Port DefaultPort
        {
            get
            {
                return new Port(PortType.COM, 1);
            }
        }

        public PortType[] PortTypes
        {
            get
            {
                PortType[] res = new PortType[1];

                res[0] = PortType.COM;

                return res;
            }
        }

        /// <summary>
        /// The getter always returns an empty array; the setter throws while open and otherwise
        /// stores nothing.
        /// </summary>
        public Parameter[] Parameters
        {
            get
            {
                return new Parameter[0];
            }
            set
            {
                if (IsOpened)
                    throw new DeviceException(CultureStrings.ParamSetInvalidIsOpened);
            }
        }

        /// <summary>
        /// A second Open without Close throws DriverAlreadyOpened. The port number is never
        /// checked, so COM with any number succeeds, and no real port is opened.
        /// </summary>
        public void Open(Port port)
        {
            if (IsOpened)
            {
                throw new DeviceException(CultureStrings.DriverAlreadyOpened);
            }

            if (!IsPortSupported(port.Type))
                throw new DeviceException(String.Format(CultureStrings.InvalidPortType, port.Type.ToString()));


            isOpened = true;
        }

        /// <summary>
        /// Never throws, even when not open, so Close may be called repeatedly.
        /// </summary>
        public void Close()
        {
            isOpened = false;
        }

        public bool IsOpened
        {
            get
            {
                return isOpened;
            }
        }

        public Parameter[] GetParameters(PortType portType)
        {
            return new Parameter[0];
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return new Parameter[0];
        }

        /// <summary>
        /// COM is the only accepted type, matching PortTypes and DefaultPort.
        /// </summary>
        public bool IsPortSupported(PortType portType)
        {
            if (portType != PortType.COM)
                return false;

            return true;
        }

        #endregion

        /// <summary>
        /// Shared guard of all display methods; it throws DeviceNotOpen while the flag is false.
        /// </summary>
        void CheckOpened()
        {
            if (!IsOpened)
                throw new DeviceException(CultureStrings.DeviceNotOpen);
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

/*
 * Reads key numbers from a 1-Wire adapter using the com.dalsemi.onewire library. Open gets the
 * adapter for the given port, takes exclusive access, sets the speed and targets all device
 * families, storing the adapter in keyReader and setting isOpen. Each CheckMessage call raises the
 * address of the first device found. Nothing suppresses repeats, so a key left on the reader is
 * reported on every poll. Close frees the port and ends exclusive access.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuaneRen.Devices;
using QuaneRen.Globals;
using com.dalsemi.onewire;
using com.dalsemi.onewire.adapter;
using com.dalsemi.onewire.container;

namespace QuaneRen.Devices.InputDevices.TMKeyReaders
{
    public class OneWireIButton : ITMKeyReader
    {
        DSPortAdapter keyReader;
        bool isOpen;

        public OneWireIButton()              
        {
        }

        #region IDevice Members

        public string DeviceName
        {
            get { return "64D20438-8B5E-4a62-B329-408586EB60A1"; }
        }

        public string DeviceFriendlyName
        {
            get { return InputDevicesStrings.GetString(24); }
        }

        /// <summary>
        /// Releases only when both isOpen is set and keyReader is non-null. Nulling keyReader makes
        /// the next Open fetch a new adapter.
        /// </summary>
        public void Close()
        {
            if (isOpen && keyReader != null)
            {
                keyReader.freePort();
                keyReader.endExclusive();
                keyReader = null;
            }

            isOpen = false;
        }

        /// <summary>
        /// The port type is checked against PortTypes first, so ttyS is refused except on Unix. A
        /// FileNotFoundException maps to localized message 10, and other exceptions keep their own
        /// message. On both paths keyReader is nulled and isOpen is left as it was.
        /// </summary>
        public void Open(Port port)
        {
            if (!IsPortSupported(port.Type))
                throw new DeviceException(InputDevicesStrings.GetString(3));
            
            try
            {
                keyReader = OneWireAccessProvider.getAdapter("{DS9097E}", port.ToString());
                keyReader.beginExclusive(true);
                keyReader.setSpeed(0);
                keyReader.targetAllFamilies();
            }
            catch (FileNotFoundException ex)
            {
                Log.Write(ex, this);
                keyReader = null;
                throw new DeviceException(InputDevicesStrings.GetString(10));
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                keyReader = null;
                throw new DeviceException(ex.Message);
            }

            isOpen = true;
        }

        /// <summary>
        /// COM is always listed; ttyS is added only when running on Unix. The list is rebuilt on
        /// each read.
        /// </summary>
        public PortType[] PortTypes
        {
            get
            {
                List<PortType> res = new List<PortType>();
                res.Add(PortType.COM);

                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    res.Add(PortType.ttyS);

                return res.ToArray();
            }
        }

        public Port DefaultPort
        {
            // Gives port number 0 on Unix and 1 on every other platform, always with type COM.
            get { return new Port(PortType.COM, Environment.OSVersion.Platform == PlatformID.Unix ? 0 : 1); }
        }

        public Parameter[] Parameters
        {
            get { return new Parameter[0]; }
            set { }
        }
        #endregion

        #region IDeviceMessage Members

        /// <summary>
        /// The symbol is ignored. The only effect is the exception when the device is not open.
        /// </summary>
        public bool OnKeyDown(char symbol)
        {
            if (!isOpen) throw new DeviceException(InputDevicesStrings.GetString(4));
            return false;
        }

        public event StringDataInputedEventHandler StringDataInputed;

        protected void OnStringDataInputed(string message)
        {
            StringDataInputedEventArgs arg = new StringDataInputedEventArgs(message, false);
            if (StringDataInputed != null) StringDataInputed(this, arg);
        }

        /// <summary>
        /// Throws when not open. Errors raised during the search are only logged. A null container
        /// or an empty address string returns without raising an event.
        /// </summary>
        public void CheckMessage()
        {
            if (!isOpen) throw new DeviceException(InputDevicesStrings.GetString(4));
            try
            {
                OneWireContainer key = keyReader.getFirstDeviceContainer();
                if (key == null) return;

                string keyNumber = key.getAddressAsString();
                if (keyNumber.Length != 0) OnStringDataInputed(keyNumber);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
            }
        }

        public void ClearMessage()
        {            
        }

        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        /// <summary>
        /// Follows PortTypes, so the result for ttyS depends on the running platform.
        /// </summary>
        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType pt in PortTypes)
                if (pt == portType)
                    return true;
            return false;

        }

        public bool IsOpened
        {
            get { return isOpen; }
        }

        #endregion
    }
}

/*
 * Emulates a tarifficator without hardware. Its only state is an open flag, which Open sets and
 * Close clears. Start, Stop and Reset only check that flag, and they throw DeviceException when
 * the device is not open. It exposes no parameters and no supported port types, so callers can
 * drive the ITarifficator workflow without a port.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaneRen.Devices.Tarifficators.UaPos
{
    public class TarifficatorEmu : ITarifficator
    {
        private bool isOpen = false;

        public void Start(string channelName)
        {
            if (!isOpen)
                throw new DeviceException(CultureStrings.DeviceNotOpen);
        }

        public void Stop(string channelName)
        {
            if (!isOpen)
                throw new DeviceException(CultureStrings.DeviceNotOpen);
        }

        /// <summary>
        /// Every channel name is accepted, including null or empty ones, since nothing is switched.
        /// </summary>
        public bool CheckChannelName(string channelName)
        {
            return true;
        }

        public void Reset()
        {
            if (!isOpen)
                throw new DeviceException(CultureStrings.DeviceNotOpen);
        }

        public String DeviceName { get { return ("27801A7C-8B77-45e3-B29E-04EAC752674E"); } }

        public String DeviceFriendlyName { get { return (CultureStrings.EmuDeviceFriendlyName); } }

        public Port DefaultPort { get { return new Port(PortType.Virtual); } }

        public QuaneRen.Devices.PortType[] PortTypes { get { return (new QuaneRen.Devices.PortType[] { }); } }

        public QuaneRen.Globals.Parameter[] Parameters
        {
            get 
            {
                var result = new List<QuaneRen.Globals.Parameter>();
                return result.ToArray();
            }
            // Values assigned here are discarded.
            set
            {
            }
        }

        /// <summary>
        /// A second Open without a Close throws; the port argument is ignored.
        /// </summary>
        public void Open(Port port)
        {
            if (isOpen)
                throw new DeviceException(CultureStrings.DeviceAlreadyOpen);
            isOpen = true;
        }

        public void Close()
        {
            isOpen = false;
        }

        public QuaneRen.Globals.Parameter[] GetParameters(PortType portType)
        {
            return (Parameters);
        }

        public QuaneRen.Globals.Parameter[] GetDefaultParameters(PortType portType)
        {
            return (GetParameters(portType));
        }

        /// <summary>
        /// PortTypes is empty, so this returns false for every port type.
        /// </summary>
        public bool IsPortSupported(PortType portType)
        {
            foreach (var item in PortTypes)
            {
                if (item == portType)
                    return (true);
            }
            return (false);
        }

        public bool IsOpened { get { return (isOpen); } }
    }
}

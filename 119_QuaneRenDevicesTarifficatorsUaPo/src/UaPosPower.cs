/*
 * Drives a serial-port power switch through UaPosPowerProtocol, turning 1-based channel names into
 * zero-based channel numbers for switch-on and switch-off commands. Serial and channel-count
 * settings live in fields; the Parameters property exposes them as descriptors and overwrites them
 * by key. The serial settings reach the port only when Open is called, so changes made while open
 * apply after the next Close and Open. Start, Stop and Reset need Open first and otherwise throw
 * DeviceException, while the channel count is read on every name check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneRen.Devices.IO;

namespace QuaneRen.Devices.Tarifficators.UaPos
{
    public class UaPosPower : ITarifficator
    {
        /// <summary>
        /// Keys that identify each setting in the Parameter array; the setter of Parameters
        /// switches on these values.
        /// </summary>
        protected enum SettingsParameter
        {
            Baudrate = 0x01,
            Databits = 0x02,
            FlowControl = 0x03,
            Parity = 0x04,
            StopBits = 0x05,
            ChannelCount = 0x06,
        };

        private uint baudrate = 38400;
        private FlowControl flowControl = FlowControl.NoFlowControl;
        private Parity parity = Parity.NoParity;
        private byte databits = 8;
        private StopBits stopbits = StopBits.OneStopBit;
        private int channelCount = 8;
        /// <summary>
        /// Serial timeouts are fixed here and are not exposed through Parameters.
        /// </summary>
        private SerialTimeouts timeouts = new SerialTimeouts(0, 0, 100, 0, 0);

        private UaPosPowerProtocol device;
        private bool isOpen = false;

        public UaPosPower()
        {
            device = new UaPosPowerProtocol();
        }

        public void Start(string channelName)
        {
            if (!isOpen)
                throw new DeviceException(CultureStrings.DeviceNotOpen);
            device.SwithOn(GetChannelNum(channelName));
        }

        public void Stop(string channelName)
        {
            if (!isOpen)
                throw new DeviceException(CultureStrings.DeviceNotOpen);
            device.SwithOff(GetChannelNum(channelName));
        }

        /// <summary>
        /// Names must be decimal integers from 1 to channelCount: with the default count of 8, "1"
        /// and "8" pass while "0", "9" and "abc" fail.
        /// </summary>
        public bool CheckChannelName(string channelName)
        {
            int channel;
            if (!int.TryParse(channelName, out channel) || (channel > channelCount) || (channel < 1))
                return false;
            return true;
        }

        /// <summary>
        /// Resets by switching every channel off with one command rather than by calling the
        /// protocol's Reset.
        /// </summary>
        public void Reset()
        {
            if (!isOpen)
                throw new DeviceException(CultureStrings.DeviceNotOpen);
            device.SwithOffAll();
        }

        public String DeviceName { get { return ("BFC6685A-E814-454e-9587-CD157FCEE0DF"); } }

        public String DeviceFriendlyName { get { return (CultureStrings.UaPosPowerDeviceFriendlyName); } }

        public Port DefaultPort { get { return new Port(PortType.COM, 1); } }

        public QuaneRen.Devices.PortType[] PortTypes { get { return (new QuaneRen.Devices.PortType[] { PortType.COM }); } }

        /// <summary>
        /// Each descriptor carries the current value plus either a min–max range or a list of
        /// allowed values, for example channel count 8 within 1 to 32 and baudrate 38400 among the
        /// listed rates.
        /// </summary>
        public QuaneRen.Globals.Parameter[] Parameters
        {
            get
            {
                var result = new List<QuaneRen.Globals.Parameter>();
                result.Add(new QuaneRen.Globals.Parameter((int)SettingsParameter.ChannelCount, channelCount, 1, 32, CultureStrings.ChannelCountDescription));
                result.Add(new QuaneRen.Globals.Parameter((int)SettingsParameter.Baudrate, (int)baudrate, new int[] { 1200, 2400, 4800, 9600, 14400, 19200, 38400 }, CultureStrings.BaudrateDescription));
                result.Add(new QuaneRen.Globals.Parameter((int)SettingsParameter.Databits, (int)databits, 5, 8, CultureStrings.DatabitsDescription));
                result.Add(new QuaneRen.Globals.Parameter((int)SettingsParameter.FlowControl, flowControl.ToString(), new string[] { FlowControl.NoFlowControl.ToString(), FlowControl.RtsCts.ToString(), FlowControl.RtsDtr.ToString() }, CultureStrings.FlowControlDescription));
                result.Add(new QuaneRen.Globals.Parameter((int)SettingsParameter.StopBits, stopbits.ToString(), new string[] { StopBits.OneStopBit.ToString(), StopBits.OnePointFiveStopBits.ToString(), StopBits.TwoStopBits.ToString() }, CultureStrings.StopBitsDescription));
                result.Add(new QuaneRen.Globals.Parameter((int)SettingsParameter.Parity, parity.ToString(), new string[] { Parity.EvenParity.ToString(), Parity.MarkParity.ToString(), Parity.NoParity.ToString(), Parity.OddParity.ToString(), Parity.SpaceParity.ToString() }, CultureStrings.ParityDescription));
                return result.ToArray();
            }
            // Items are applied in order by Key, so a later duplicate key overwrites an earlier
            // one and unknown keys are ignored. Enum values are parsed case-insensitively; a name
            // that matches no member makes Enum.Parse throw, and settings applied before it stay
            // in place.
            set
            {
                foreach (var item in value)
                {
                    switch (item.Key)
                    {
                        case (int)SettingsParameter.Baudrate:
                            baudrate = (uint)item.IntValue;
                            break;
                        case (int)SettingsParameter.Databits:
                            databits = (byte)item.IntValue;
                            break;
                        case (int)SettingsParameter.FlowControl:
                            flowControl = (FlowControl)Enum.Parse(typeof(FlowControl), item.StringValue, true);
                            break;
                        case (int)SettingsParameter.Parity:
                            parity = (Parity)Enum.Parse(typeof(Parity), item.StringValue, true);
                            break;
                        case (int)SettingsParameter.StopBits:
                            stopbits = (StopBits)Enum.Parse(typeof(StopBits), item.StringValue, true);
                            break;
                        case (int)SettingsParameter.ChannelCount:
                            channelCount = item.IntValue;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The open flag is set only after the protocol opens the port, so if that call throws the
        /// device stays closed and Open can be retried.
        /// </summary>
        public void Open(Port port)
        {
            if (isOpen)
                throw new DeviceException(CultureStrings.DeviceAlreadyOpen);
            device.Open(port, baudrate, flowControl, parity, databits, stopbits, timeouts);
            isOpen = true;
        }

        /// <summary>
        /// Unlike Open, no state check is made here; the protocol's Close is called every time
        /// before the flag is cleared.
        /// </summary>
        public void Close()
        {
            device.Close();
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

        /// <summary>
        /// Converts a valid 1-based name to the zero-based number sent to the device, so "3"
        /// becomes 2. An invalid name throws DeviceException with the corrupt-channel message
        /// before anything is sent.
        /// </summary>
        private int GetChannelNum(string channelName)
        {
            if (!CheckChannelName(channelName))
                throw new DeviceException(CultureStrings.CorruptChannelName);
            return int.Parse(channelName) - 1;
        }
    }
}

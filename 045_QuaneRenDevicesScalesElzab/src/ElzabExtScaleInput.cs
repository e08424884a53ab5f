/*
 * Polls a scale over a serial port and raises WeightInputed with each weight parsed from its
 * replies. The Parameters getter and setter expose and store the serial settings, and Open copies
 * whatever values are current into the port settings, so changes take effect only on the next
 * Open. Open then starts a background thread that, in a loop, resets the port, writes a request
 * command and passes every received byte to ParseData. ParseData treats the accumulated bytes as a
 * stream of ESC … CR LF frames. Close aborts and joins that thread before closing the port.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Devices.IO;
using QuaneRen.Globals;
using System.Threading;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.IO.COMPort;

namespace QuaneRen.Devices.Scales.Elzab
{
    public class ElzabExtScaleInput : IScaleInput
    {
        #region Parameters

        /// <summary>
        /// Keys that identify each setting in a Parameter array; the getter and the setter both
        /// depend on these values.
        /// </summary>
        protected enum SettingsParameter
        {
            Baudrate = 1,
            Databits = 2,
            FlowControl = 3,
            Parity = 4,
            StopBits = 5
        }

        #endregion
        #region Declarations

        Thread scaleThread;
        uint baudrate;
        FlowControl flowControl;
        Parity parity;
        byte databits;
        StopBits stopbits;
        IComPort comPort;
        bool isOpen;

        public event WeightInputedEventHandler WeightInputed;

        #endregion

        #region IDevice Members

        public string DeviceName
        {
            get { return "35EE6AED-5394-4aa3-9302-8A243A007716"; }
        }

        public string DeviceFriendlyName
        {
            get { return CultureStrings.ElzabExtFriendlyName; }
        }

        public Port DefaultPort
        {
            get { return new Port(PortType.COM, 1); }
        }

        public PortType[] PortTypes
        {
            get
            {
                return new PortType[] { PortType.COM };
            }
        }

        /// <summary>
        /// The getter builds a new array from the current fields each time. Baud rate is limited to
        /// a fixed list, data bits to the range 5–8, and the enum settings are passed as their
        /// names.
        /// </summary>
        public Parameter[] Parameters
        {
            get
            {
                return new Parameter[]
                { 
                    new Parameter((int)SettingsParameter.Baudrate, (int)baudrate,  new int[]{1200,2400,4800,9600,14400,19200}, CultureStrings.BaudrateDescription),
                    new Parameter((int)SettingsParameter.Databits, (int)databits, 5, 8, CultureStrings.DatabitsDescription),
                    new Parameter((int)SettingsParameter.FlowControl, flowControl.ToString(), new string[]{FlowControl.None.ToString(), FlowControl.DtrDsr.ToString(),FlowControl.RtsCts.ToString()}, CultureStrings.FlowControlDescription),
                    new Parameter((int) SettingsParameter.StopBits,stopbits.ToString(),new string[]{StopBits.None.ToString(),StopBits.One.ToString(),StopBits.Two.ToString()},CultureStrings.StopBitsDescription),
                    new Parameter((int) SettingsParameter.Parity,parity.ToString(), new string[]{Parity.None.ToString(),Parity.Odd.ToString(),Parity.Even.ToString(),Parity.Mark.ToString(),Parity.Space.ToString()},CultureStrings.ParityDescription),
                };
            }
            set
            {
                // Keys that are not recognised are ignored. Enum names are parsed
                // case-insensitively, and an unknown name throws partway through, so the entries
                // before it have already been applied.
                foreach (Parameter param in value)
                    switch (param.Key)
                    {
                        case (int)SettingsParameter.Baudrate:
                            baudrate = (uint)param.IntValue;
                            break;
                        case (int)SettingsParameter.Databits:
                            databits = (byte)param.IntValue;
                            break;
                        case (int)SettingsParameter.FlowControl:
                            flowControl = (FlowControl)Enum.Parse(typeof(FlowControl), param.StringValue, true);
                            break;
                        case (int)SettingsParameter.StopBits:
                            stopbits = (StopBits)Enum.Parse(typeof(StopBits), param.StringValue, true);
                            break;
                        case (int)SettingsParameter.Parity:
                            parity = (Parity)Enum.Parse(typeof(Parity), param.StringValue, true);
                            break;
                    }
            }
        }

        #endregion

        #region IScaleInput Members

        /// <summary>
        /// Runs on the polling thread, so handlers run there and not on the thread that called
        /// Open.
        /// </summary>
        private void OnWeightInputed(Quantity weight)
        {
            WeightInputedEventArgs eventArgs = new WeightInputedEventArgs(weight);
            if (WeightInputed != null)
                WeightInputed(this, eventArgs);
        }

        #endregion

        /// <summary>
        /// Defaults: 9600 baud, 8 data bits, no flow control, no parity and StopBits.None.
        /// </summary>
        public ElzabExtScaleInput()
        {
            baudrate = 9600;
            databits = 8;
            flowControl = FlowControl.None;
            parity = Parity.None;
            stopbits = StopBits.None;

            comPort = new ComPort();
        }

        #region IDevice Members


        /// <summary>
        /// If Init or Open throws, no thread is started and isOpen stays false.
        /// </summary>
        public void Open(Port port)
        {
            if (port.Type != PortType.COM)
                throw new DeviceException(CultureStrings.PortTypeCorrupt);

            ComPortSettings comPortSettings = new ComPortSettings();
            comPortSettings.baudrate = baudrate;
            comPortSettings.databits = databits;
            comPortSettings.flowControl = flowControl;
            comPortSettings.parity = parity;
            comPortSettings.stopbits = stopbits;
            comPortSettings.timeouts = new SerialTimeouts(0, 0, 1000, 0, 0);

            comPort.Init(comPortSettings);
            comPort.Open(port.Number);

            // Background, so a thread still running does not keep the process alive.
            scaleThread = new Thread(ThreadFunction);
            scaleThread.IsBackground = true;
            scaleThread.Start();
            isOpen = true;
        }

        /// <summary>
        /// Abort raises ThreadAbortException, which ThreadFunction swallows. Join waits for the
        /// thread to end before the port closes, so the thread never reads from a closed port.
        /// </summary>
        public void Close()
        {

            if (scaleThread != null && scaleThread.IsAlive)
            {
                scaleThread.Abort();
                scaleThread.Join();
            }

            comPort.Close();

            isOpen = false;
        }

        #endregion

        #region IHasParameters Members


        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        /// <summary>
        /// Returns the current values, not the constructor defaults, and ignores portType.
        /// </summary>
        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType pt in PortTypes)
                if (pt == portType)
                    return true;
            return false;
        }

        #endregion

        #region IScaleInput Members


        public bool IsOpened
        {
            get { return isOpen; }
        }

        #endregion

        /// <summary>
        /// Works on the front of the shared buffer and changes it in place. Bytes before an ESC are
        /// dropped one at a time. A second ESC restarts the frame from that byte, and a CR not
        /// followed by LF drops everything through the CR. A CR that is the last byte, or a frame
        /// with no CR yet, returns null and keeps the bytes for the next call. The payload is
        /// rebuilt on each call, so a partial frame is scanned again every time a byte arrives.
        /// </summary>
        private Quantity? ParseData(List<byte> recivedData)
        {
            List<byte> payload = new List<byte>();
            bool frameComplete = false;
            if (recivedData.Count == 0)
                return null;

            if (recivedData[0] != Symbols.ESC)
            {
                recivedData.RemoveAt(0);
                return ParseData(recivedData);
            }

            for (int i = 1; i < recivedData.Count; i++)
                if (recivedData[i] == Symbols.ESC)
                {
                    recivedData.RemoveRange(0, i);
                    return ParseData(recivedData);
                }
                else if (recivedData[i] == Symbols.CR)
                {
                    if (recivedData.Count == i + 1)
                        return null;
                    if (recivedData[i + 1] != Symbols.LF)
                    {
                        recivedData.RemoveRange(0, i + 1);
                        return ParseData(recivedData);
                    }
                    else
                    {
                        // Removes the frame including CR LF, so the same frame is not reported
                        // twice.
                        recivedData.RemoveRange(0, i + 2);
                        frameComplete = true;
                        break;
                    }
                }
                else
                    payload.Add(recivedData[i]);

            if (frameComplete == true)
            {
                // Example: the 8-byte payload "S001.250" passes the length and 'S' checks, and
                // "001.250" parses to 1.250 kg.
                if (payload.Count != 8)
                    return null;

                string value = Encoding.ASCII.GetString(payload.ToArray());

                if (value[0] != 'S')
                    return null;

                // TryParse uses the current culture, so the point is swapped for that culture's
                // decimal separator, for example a comma.
                value = value.Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                decimal result;
                if (decimal.TryParse(value.Substring(1, value.Length - 1), out result))
                    return new Quantity(result, Quantity.QuantityTypes.kg);
            }

            return null;
        }

        /// <summary>
        /// Each cycle clears the buffer, resets the port, sends the request and reads until Read
        /// returns false, reporting every complete frame. Errors inside a cycle are logged and
        /// polling continues after 120 ms.
        /// </summary>
        void ThreadFunction()
        {
            try
            {
                byte[] cmd = new byte[] { Symbols.ESC, Symbols.M, Symbols.ETX, Symbols.GetStableResult, Symbols.LF };
                List<byte> data = new List<byte>();
                while (true)
                {
                    try
                    {
                        data.Clear();
                        comPort.Reset();
                        comPort.Write(cmd);
                        byte recived;
                        while (comPort.Read(out recived))
                        {
                            data.Add(recived);
                            Quantity? result = ParseData(data);
                            if (result != null)
                                OnWeightInputed(result.Value);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                    }
                    Thread.Sleep(120);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
            }
        }
    }
}

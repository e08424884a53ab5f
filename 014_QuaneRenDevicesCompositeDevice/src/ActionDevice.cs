/*
 * Drives one control line of a shared serial port: SendOpen raises DTR, SendClose lowers it, and
 * SendOpenAndClose holds DTR high for a number of milliseconds before lowering it. When no
 * interval is given, it takes the interval from Settings.GateOpenTimeout.
 */
using System;
using QuaneRen.Devices.IO;
using System.Threading;

namespace QuaneRen.Devices.CompositeDevice
{
    internal class ActionDevice
    {
        #region Fields
        private IComPort comPort;
        private Settings settings;
        #endregion
        #region Constructor
        public ActionDevice(IComPort comPort, Settings settings)
        {
            if (comPort == null)
            {
                throw new ArgumentNullException("comPort");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            this.comPort = comPort;
            this.settings = settings;
        }
        #endregion
        #region Operation
        public void SendOpen()
        {
            comPort.SetDTR(true);
        }
        public void SendOpenAndClose(int time)
        {
            SendOpen();
            // Blocks the calling thread for the whole interval; with time 500, DTR stays high for
            // at least half a second before SendClose runs.
            Thread.Sleep(time);
            SendClose();
        }
        public void SendOpenAndClose()
        {
            SendOpenAndClose(settings.GateOpenTimeout);
        }
        public void SendClose()
        {
            comPort.SetDTR(false);
        }
        #endregion
    }
}

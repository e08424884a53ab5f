/*
 * Event data holding a single read-only message, set once by the constructor; null is stored as
 * given.
 */
using System;

namespace QuaneRen.Devices.DataTerminals
{
    public class PDTMessageArgs : EventArgs
    {
        private string msg = "";
        
        public PDTMessageArgs(string msg)
        {
            this.msg = msg;
        }

        public string Message
        {
            get { return msg; }
        }
    }
}

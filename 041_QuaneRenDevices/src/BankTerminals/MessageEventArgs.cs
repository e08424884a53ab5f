using System;

namespace QuaneRen.Devices.BankTerminals
{
    /// <summary>
    /// Carries one status text, fixed when the event is raised.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        private string message;

        public MessageEventArgs(string message)
        {
            this.message = message;
        }

        public string Message
        {
            get { return message; }
        }

        /// <summary>
        /// Picture shown with a status message (e.g. a QR code), or null.
        /// </summary>
        public System.Drawing.Image Image { get; set; }

        /// <summary>
        /// Code of the status the message tells of, or null.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// True for the client's copy of a slip.
        /// </summary>
        public bool IsForClient { get; set; }

    }
}

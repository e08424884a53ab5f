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

    }
}

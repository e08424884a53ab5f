using System;

namespace QuaneRen.Devices.Kiosks.KioskTerm
{
    /// <summary>
    /// Event arguments containing the message sent from a kiosk.
    /// </summary>
    public class KioskEmulatorMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor, so every listener of an event sees the same text; a null
        /// message is stored unchanged.
        /// </summary>
        private string message;

        /// <summary>
        /// Constructor for the event arguments.
        /// </summary>
        /// <param name="message">The message.</param>
        public KioskEmulatorMessageEventArgs( string message )
        {
            this.message = message;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get
            {
                return message;
            }
        }
    } // KioskEmulatorMessageEventArgs
} // QuaneRen.Devices.Kiosks.KioskTerm

using System;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
    /// <summary>
    /// Text that an input device (scanner, keyboard, card reader, scale) sent through DeviceManager.
    /// </summary>
    public class StringMessageEventArgs : EventArgs
    {
        private string message;
        private bool pieceOfMessage;
        private Device device;

        public StringMessageEventArgs(string message, bool pieceOfMessage, Device device)
        {
            this.message = message;
            this.pieceOfMessage = pieceOfMessage;
            this.device = device;
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public bool PieceOfMessage
        {
            get { return pieceOfMessage; }
            set { pieceOfMessage = value; }
        }

        public Device Device
        {
            get { return device; }
        }

        /// <summary>
        /// Сообщение уже обрабатывается одним из окон: остальные его пропускают.
        /// </summary>
        public bool AlreadyWorking
        {
            get { return alreadyWorking; }
            set { alreadyWorking = value; }
        }

        private bool alreadyWorking;
    }
}

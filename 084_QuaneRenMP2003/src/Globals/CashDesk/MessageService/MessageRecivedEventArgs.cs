/*
 * Event arguments carrying one message string, which handlers may read or replace through the
 * settable Message property.
 */
using System;

namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
    public class MessageRecivedEventArgs:EventArgs
    {
        private string message;

        public MessageRecivedEventArgs(string message)
        {
            this.message=message;
        }

        public string Message { get { return message;} set { message = value; } }
    }
}

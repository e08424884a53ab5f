/*
 * Event data carrying a text message, plus an optional image and code that callers set after
 * construction.
 */
using System;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(String message)
        {
            Message = message;
        }
        /// <summary>
        /// Fixed by the constructor, which stores the argument unchecked, so it may be null.
        /// </summary>
        public String Message { get;}
        public System.Drawing.Image Image { get; set;}
        public String Code { get; set; }
    }
}

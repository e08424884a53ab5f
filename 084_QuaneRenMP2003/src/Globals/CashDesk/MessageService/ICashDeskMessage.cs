using System;

namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
    /// <summary>
    /// A cash desk subsystem that shows or prints messages (bottom line, payment window, receipt
    /// print, secondary print).
    /// </summary>
    public interface ICashDeskMessage
    {
        string SubsystemName { get; }

        void SendMessage(string message);

        void SendMessage(MessageInfo msgInfo);

        void Start();

        void Stop();

        /// <summary>
        /// The events of the cash desk that reach this subsystem; its clients check them.
        /// </summary>
        event EventHandler<EventRecivedEventArgs> EventRecived;
    }
}

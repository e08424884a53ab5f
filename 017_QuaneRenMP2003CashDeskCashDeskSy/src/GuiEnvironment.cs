/*
 * Holds GUI state shared across the whole process and tells subscribers about it through static
 * events. Setting HideInTray raises HideInTrayChanged only when the value differs.
 * SendFastKeyForMessageForm passes a key straight to FastKeyForMessageFormRecived handlers without
 * storing it. MessageFormInfo is a plain shared slot with no notification. Both events are raised
 * with a null sender because there is no instance.
 */
using System;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using System.Windows.Forms;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
    /// <summary>
    /// Methods for steuring design
    /// </summary>
    public static class GuiEnviromentService
    {
        #region Private
        private static MessageFormInfo messageFormInfo;
        private static bool hideInTray;
        #endregion

        #region Public
        public static bool HideInTray
        {
            get { return hideInTray; }
            set
            {
                // The comparison suppresses duplicate notifications, so assigning true twice
                // raises the event once.
                if (hideInTray != value)
                {
                    // The field is updated before handlers run, so a handler reading HideInTray
                    // sees the new value.
                    hideInTray = value;

                    OnHideInTrayChanged(value);
                }
            }
        }

        /// <summary>
        /// Replacing this value raises no event, so readers must poll it.
        /// </summary>
        public static MessageFormInfo MessageFormInfo
        {
            get { return messageFormInfo; }
            set { messageFormInfo = value; }
        }

        public static event EventHandler<HideInTrayChangedEventArgs> HideInTrayChanged;
        private static void OnHideInTrayChanged(bool hideInTray)
        {
            // Without subscribers the delegate is null, and this check avoids invoking it then.
            if (HideInTrayChanged != null)
                HideInTrayChanged(null, new HideInTrayChangedEventArgs(hideInTray));
        }

        public static void SendFastKeyForMessageForm(Keys key)
        {
            // Handlers run synchronously on the caller's thread before this method returns.
            OnFastKeyForMessageFormRecived(key);
        }
        public static event EventHandler<FastKeyForMessageFormRecivedEventArgs> FastKeyForMessageFormRecived;
        private static void OnFastKeyForMessageFormRecived(Keys key)
        {
            if (FastKeyForMessageFormRecived != null)
                FastKeyForMessageFormRecived(null, new FastKeyForMessageFormRecivedEventArgs(key));
        }
        #endregion
    }
    #region Event args
    public class HideInTrayChangedEventArgs : EventArgs
    {
        private bool hideInTray;

        public HideInTrayChangedEventArgs(bool hideInTray)
        {
            this.hideInTray = hideInTray;
        }

        public bool HideInTray
        {
            get { return hideInTray; }
        }
    }

    public class FastKeyForMessageFormRecivedEventArgs : EventArgs
    {
        private Keys key;

        public FastKeyForMessageFormRecivedEventArgs(Keys key)
        {
            this.key = key;
        }

        /// <summary>
        /// Key that was pressed by user
        /// </summary>
        public Keys Key
        {
            get { return key; }
        }
    }
    #endregion

    #region Messageform info
    [Serializable]
    public class MessageFormInfo
     {
        private MessageType messageType;
        private string message;

        /// <summary>
        /// This constructor leaves Message null and MessageType at its default enum value.
        /// </summary>
        public MessageFormInfo()
        { }

        public MessageFormInfo(MessageType messageType, string message)
        {           
            this.messageType = messageType;
            this.message = message;
        }

        /// <summary>
        /// Message type.
        /// </summary>
        public MessageType MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        /// <summary>
        /// Message
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
    #endregion
}

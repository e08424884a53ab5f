using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService
{
    /// <summary>
    /// Подсистема сообщений нижней строки кассира ('MessageService\BottomLine\')
    /// </summary>
    internal class BottomLineMessageSubsystem : ICashDeskMessage, IMessageSubsystem, IShowMessage
    {
        /// <summary>
        /// FIFO queue of status-line texts. Index 0 is the message being shown. This list is also
        /// the lock object for every queue change.
        /// </summary>
        private List<string> messages = new List<string>();
        private bool generateEvent = true;

        /// <summary>
        /// Отправить сообщение для отображения на нижней строке
        /// </summary>
        /// <param name="message"></param>
        public void SendMessage(string message)
        {
            SendMessage(new MessageInfo(message));
        }

        /// <summary>
        /// Отправить сообщение для отображения на нижней строке
        /// </summary>
        /// <param name="msgInfo">Информация о сообщении</param>
        public void SendMessage(MessageInfo msgInfo)
        {
            lock (messages)
            {
                try
                {
                    TextMaskParser parser = new TextMaskParser(msgInfo.Mask);
                    // One MessageInfo may expand into several strings, all queued in order. If the
                    // mask fails to parse, nothing from this call is queued, and the current head
                    // can still be raised below.
                    messages.AddRange(parser.GetStrings(msgInfo.Tags));
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }

                // The head of the queue is raised only while generateEvent is true. Once a
                // subscriber receives it, later sends just queue up until MessageComplete, so the
                // status line shows one message at a time.
                if (generateEvent && messages.Count > 0)
                    OnMessageRecived(messages[0]);
            }
        }

        /// <summary>
        /// Название подсистемы
        /// </summary>
        public string SubsystemName
        {
            get { return "BottomLine"; }
        }

        #region Регистрация комманд

        /// <summary>
        /// Событие о приеме команды (нажатия функцизональной кнопки)
        /// </summary>
        public event EventHandler<EventRecivedEventArgs> EventRecived;

        /// <summary>
        /// Отправить команду (нажатие функциональной кнопки)
        /// </summary>
        /// <param name="eventCode">Код функциональной кнопки (команды)</param>
        /// <param name="parameters">Параметры</param>
        void IMessageSubsystem.SendEvent(CashDeskEvents eventCode, System.Collections.Hashtable parameters)
        {
            // Key-press events are not queued. They go straight to EventRecived subscribers on the
            // caller's thread.
            OnEventRecived(new EventRecivedEventArgs(eventCode, parameters));
        }

        #endregion

        #region ICashDeskMessage Members

        public void Start()
        {
            // This publishes this instance to the domain service while started. Stop resets it to
            // null.
            CashDeskDomainService.GetUniqueInstance().BottomLineMessageSubsystem = this;
        }

        public void Stop()
        {
            CashDeskDomainService.GetUniqueInstance().BottomLineMessageSubsystem = null;
        }

        #endregion

        /// <summary>
        /// Событие о сгенерированном сообщении для отображения
        /// </summary>
        public event EventHandler<MessageRecivedEventArgs> MessageRecived;

        /// <summary>
        /// Событие об удалении текущего сообщения для отображения (очистка всех сообщений)
        /// </summary>
        public event EventHandler<EventArgs> RemoveCurrentMessage;

        /// <summary>
        /// Выводимое сообщение обработано
        /// </summary>
        public void MessageComplete()
        {
            lock (messages)
            {
                // This drops the message just shown. Calling it on an empty queue does nothing and
                // only re-arms generateEvent.
                if (messages.Count > 0)
                    messages.RemoveAt(0);

                // This re-arms raising so that the next queued or next sent message reaches the
                // display.
                generateEvent = true;

                if (messages.Count > 0)
                    OnMessageRecived(messages[0]);
            }
        }

        /// <summary>
        /// Очистить все сообщения
        /// </summary>
        public void ClearCurrentMessages()
        {
            // The queue is emptied only when someone listens for RemoveCurrentMessage. Otherwise
            // this call leaves the messages in place.
            if (RemoveCurrentMessage != null)
            {
                lock (messages)
                {
                    messages.Clear();

                    // This is raised inside the lock, so a handler that sends a message on the
                    // same thread re-enters the lock and queues after the clear.
                    RemoveCurrentMessage(this, EventArgs.Empty);
                }
            }
        }

        protected virtual void OnEventRecived(EventRecivedEventArgs args)
        {
            if (EventRecived != null)
                EventRecived(this, args);
        }

        protected virtual void OnMessageRecived(string message)
        {
            if (MessageRecived != null)
            {
                // generateEvent is cleared only when a handler exists. With no subscriber, the
                // next SendMessage or MessageComplete tries the head again.
                generateEvent = false;

                MessageRecived(this, new MessageRecivedEventArgs(message));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService
{
    /// <summary>
    /// Подсистема сообщений, собирающая строки для вывода (окно оплаты, печать чека): сообщения
    /// клиентов разбираются по маске и копятся до очистки; команды передаются подписчикам.
    /// </summary>
    internal abstract class MessageListSubsystem : ICashDeskMessage, IMessageSubsystem
    {
        private readonly List<string> messages = new List<string>();

        public abstract string SubsystemName { get; }

        /// <summary>
        /// Событие о приеме команды (нажатия функциональной кнопки)
        /// </summary>
        public event EventHandler<EventRecivedEventArgs> EventRecived;

        public void SendMessage(string message)
        {
            SendMessage(new MessageInfo(message));
        }

        public void SendMessage(MessageInfo msgInfo)
        {
            lock (messages)
            {
                try
                {
                    messages.AddRange(new TextMaskParser(msgInfo.Mask).GetStrings(msgInfo.Tags));
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }
            }
        }

        /// <summary>
        /// Накопленные строки
        /// </summary>
        public string[] Messages
        {
            get { lock (messages) return messages.ToArray(); }
        }

        void IMessageSubsystem.SendEvent(CashDeskEvents eventCode, System.Collections.Hashtable parameters)
        {
            if (EventRecived != null)
                EventRecived(this, new EventRecivedEventArgs(eventCode, parameters));
        }

        public void Start()
        {
        }

        public void Stop()
        {
            lock (messages) messages.Clear();
        }
    }

    /// <summary>
    /// Подсистема сообщений окна оплаты ('MessageService\PaymentWindow\')
    /// </summary>
    internal class PaymentWindowMessageSubsystem : MessageListSubsystem
    {
        public override string SubsystemName { get { return MessageSubsystemNames.PaymentWindow; } }
    }

    /// <summary>
    /// Подсистема сообщений печати чека ('MessageService\ReceiptPrint\')
    /// </summary>
    internal class ReceiptPrintMessageSubsystem : MessageListSubsystem
    {
        public override string SubsystemName { get { return MessageSubsystemNames.ReceiptPrint; } }
    }

    /// <summary>
    /// Подсистема сообщений печати дополнительного чека ('MessageService\ReceiptSecondaryPrint\')
    /// </summary>
    internal class ReceiptSecondaryPrintMessageSubsystem : MessageListSubsystem
    {
        public override string SubsystemName { get { return MessageSubsystemNames.ReceiptSecondaryPrint; } }
    }

    /// <summary>
    /// Загрузчик параметров клиентов сообщений: центр сообщений передаёт один экземпляр всем клиентам.
    /// </summary>
    internal class ParametersLoader : ICashDeskMessageClientParamLoader
    {
    }
}
